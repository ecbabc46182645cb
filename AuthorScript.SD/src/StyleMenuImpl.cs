using System;

using System.Runtime.CompilerServices;//required for unsafe modifier

using ASType = AuthorScript.SD.Program.Type;

namespace AuthorScript.SD
{
	/// <summary>
	/// StyleMenus allow the author to create programs to be played before the start of the actual presentation
	/// </summary>
	/// <remarks>
	/// StyleMenus are very similar to menus, but there are some important differences:
	/// Attempts to interleave other program types to a menu or chapter will not work.
	/// StyleMenus are allowed to have additional tracks in their collections.
	/// </remarks>
	internal class StyleMenuImpl : ProgramImpl, StyleMenu
	{
		//Member variables
		
		/// <summary>The unmanaged pointer to this object.</summary>
		private unsafe AS_Stylemenu* m_StyleMenu;
		
		/// <summary>A reference to the project containing this object</summary>
		private Project m_Project;
		
		/// <summary>A reference to an object that manages this object as a program</summary>
		private ProgramImpl m_ProgramImpl;

		/// <summary>Creates a new menu in project based on style.</summary>
		public unsafe StyleMenuImpl( Project project, Style style )
		{
			m_StyleMenu = Module1.New<AS_Stylemenu>();
			AuthorScriptException.Check( Module1.AS_Project_CreateStylemenu( ((ProjectImpl)project).get_AS_Project(), ((StyleImpl)style).get_AS_Style(), m_StyleMenu ) );
			Bind( project );
		}

		/// <summary>Wraps the project's style menu at index.</summary>
		public unsafe StyleMenuImpl( Project project, int index )
		{
			m_StyleMenu = Module1.New<AS_Stylemenu>();
			AuthorScriptException.Check( Module1.AS_Project_GetStylemenu( ((ProjectImpl)project).get_AS_Project(), (uint)index, m_StyleMenu ) );
			Bind( project );
		}

		private unsafe void Bind( Project project )
		{
			m_Project = project;
			AS_Program* program = Module1.New<AS_Program>();
			program->Id = m_StyleMenu->Id;
			m_ProgramImpl = new ProgramImpl( project, program );
		}

		public override Project Project { get { return m_Project; } }

		/// <summary>Adds a button linking to program.</summary>
		public unsafe StyleButton LinkProgram( Program program )
		{
			uint index;
			AuthorScriptException.Check( Module1.AS_Stylemenu_LinkProgram( m_StyleMenu, ((ProgramImpl)program).AS_Program, &index ) );
			return new StyleButton( m_Project, this, (int)index );
		}

		public unsafe void SetBackground( Stream stream )
		{
			AuthorScriptException.Check( Module1.AS_Stylemenu_SetBackground( m_StyleMenu, ((StreamImpl)stream).get_AS_Stream() ) );
		}

		public unsafe void Delete()
		{
			AuthorScriptException.Check( Module1.AS_Stylemenu_Delete( m_StyleMenu ) );
		}

		public unsafe String Title
		{
			get
			{
				AS_String title;
				AuthorScriptException.Check( Module1.AS_Stylemenu_GetTitle( m_StyleMenu, &title ) );
				return MarshalUtilities.ASString.ToManaged( &title );
			}
			set
			{
				fixed( char* chars = value )
				{
					AS_String title = MarshalUtilities.ASString.From( chars, value );
					AuthorScriptException.Check( Module1.AS_Stylemenu_SetTitle( m_StyleMenu, &title ) );
				}
			}
		}

		/// <summary>Reads the motion settings: duration, motion background, motion thumbnails.</summary>
		private unsafe AS_Time* GetMotion( out bool background, out bool thumbnails )
		{
			bool bg, thumbs;
			AS_Time* duration = Module1.New<AS_Time>();
			AuthorScriptException.Check( Module1.AS_Stylemenu_GetMotion( m_StyleMenu, duration, &bg, &thumbs ) );
			background = bg;
			thumbnails = thumbs;
			return duration;
		}

		public unsafe Time MotionDuration
		{
			get
			{
				bool background, thumbnails;
				return new Time( GetMotion( out background, out thumbnails ) );
			}
			set
			{
				bool background, thumbnails;
				GetMotion( out background, out thumbnails );
				AuthorScriptException.Check( Module1.AS_Stylemenu_SetMotion( m_StyleMenu, value.get_AS_Time(), background, thumbnails ) );
			}
		}

		public unsafe bool MotionBackground
		{
			get
			{
				bool background, thumbnails;
				GetMotion( out background, out thumbnails );
				return background;
			}
			set
			{
				bool background, thumbnails;
				AS_Time* duration = GetMotion( out background, out thumbnails );
				AuthorScriptException.Check( Module1.AS_Stylemenu_SetMotion( m_StyleMenu, duration, value, thumbnails ) );
			}
		}

		public unsafe bool MotionThumbnails
		{
			get
			{
				bool background, thumbnails;
				GetMotion( out background, out thumbnails );
				return thumbnails;
			}
			set
			{
				bool background, thumbnails;
				AS_Time* duration = GetMotion( out background, out thumbnails );
				AuthorScriptException.Check( Module1.AS_Stylemenu_SetMotion( m_StyleMenu, duration, background, value ) );
			}
		}

		/// <summary>
		/// Release resources from unmanaged code.
		/// </summary>
		private void Release()
		{
		}

		/// <summary>Access to the unmanaged pointer to this object</summary>
		public unsafe AS_Stylemenu* AS_Stylemenu { get { return m_StyleMenu; } }

		#region IProgram Members
		/// <summary>Access to the unmanaged pointer to an AS_Program object</summary>
		public unsafe override AS_Program* AS_Program { get { return m_ProgramImpl.AS_Program; } }

		/// <summary>Compares two programs based on type and ID value</summary>
		/// <param name="program">The program used for comparison</param>
		/// <returns>true if the programs have the same type and ID value; otherwise false.</returns>
		public override bool Compare( Program program )
		{
			return m_ProgramImpl.Compare( program );
		}
		#endregion

        /// <summary>Returns the collection of StyleButton objects in this StyleMenu.</summary>
        /// <remarks>Ownership and management of StyleButton objects take place within the StyleButtonCollection class.</remarks>
		public StyleButtonCollection Buttons { get{ return new StyleButtonCollection( m_Project, this ); } }

		/// <summary>Returns the track object for the audio track.</summary>
		public Track AudioTrack
		{
			get
			{
				// Only allowed track ID
				TrackImpl trackImpl = new TrackImpl( m_ProgramImpl, Track.Type.Audio, 0 );
				return (Track)trackImpl;
			}
		}

		/// <summary>Returns the type of a program</summary>
		public override ASType ProgramType 
		{ 
			get { return m_ProgramImpl.ProgramType; } 
		}

		/// <summary>Returns a Metadata object containing additional information associated with this Menu.</summary>
		public override Metadata Metadata { get { return new MetadataImpl( (Program)this ); } }

		/// <summary>Styles are collections of properties that define aspects of a rendered stylemenu.</summary>
        public unsafe Style Style
		{
			get
			{
				// Every read builds a new StyleImpl; changes go through the wrapper returned, not
				// through anything held here.
				StyleImpl styleImpl = new StyleImpl( m_Project, this );
				return (Style)styleImpl;
			}	
			set
			{
				AuthorScriptException.Check( Module1.AS_Stylemenu_SetStyle( m_StyleMenu, ((StyleImpl)value).get_AS_Style() ) );
			}
		}

		#region IDisposable Members
		/// <summary>
		/// Object cleanup and memory deallocation.
		/// This method does nothing when called explicitly from the finalizer.
		/// </summary>
		protected override void Dispose( bool fromDisposeMethod )
		{
			// Release is empty, so both paths only reach base.Dispose, differing only in the flag
			// passed.
			if( fromDisposeMethod )
			{
				try
				{
					Release();
				}
				finally
				{
					base.Dispose( true );
				}
			}
			else
			{
				base.Dispose( false );
			}
		}
		#endregion
	}
}
