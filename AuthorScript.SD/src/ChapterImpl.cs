using System;

using System.Runtime.CompilerServices;//required for unsafe modifier

using ASType = AuthorScript.SD.Program.Type;

namespace AuthorScript.SD
{
	/// <summary>
	/// A Chapter is a Movie that is played as a result of interleaving two Movies. This
	/// object provides access to the chapter data within a Movie. A chapter is added to
	/// a Movie by interleaving two Movies.
	/// </summary>
	internal class ChapterImpl : ProgramImpl, Chapter
	{
		//Member Variables
		
		/// <summary>The unmanaged pointer to this object</summary>
		private unsafe AS_Chapter* m_Chapter;
		
		/// <summary>A reference to the project containing this object</summary>
		private Project m_Project;
		
		/// <summary>A reference to an object that manages this chapter as a program</summary>
		private ProgramImpl m_ProgramImpl;

		/// <summary>Adds a chapter to movie at time.</summary>
		public unsafe ChapterImpl( Project project, Movie movie, Time time )
		{
			m_Chapter = Module1.New<AS_Chapter>();
			AuthorScriptException.Check( Module1.AS_Movie_AddChapter( ((MovieImpl)movie).AS_Movie, time.get_AS_Time(), m_Chapter ) );
			Bind( project );
		}

		/// <summary>Wraps the movie's chapter at index.</summary>
		public unsafe ChapterImpl( Project project, Movie movie, int index )
		{
			m_Chapter = Module1.New<AS_Chapter>();
			AuthorScriptException.Check( Module1.AS_Movie_GetChapter( ((MovieImpl)movie).AS_Movie, (uint)index, m_Chapter ) );
			Bind( project );
		}

		private unsafe void Bind( Project project )
		{
			m_Project = project;
			AS_Program* program = Module1.New<AS_Program>();
			program->Id = m_Chapter->Id;
			m_ProgramImpl = new ProgramImpl( project, program );
		}

		public override Project Project { get { return m_Project; } }

		public unsafe void Delete()
		{
			AuthorScriptException.Check( Module1.AS_Chapter_Delete( m_Chapter ) );
		}

		public unsafe Time Time
		{
			get
			{
				AS_Time* time = Module1.New<AS_Time>();
				AuthorScriptException.Check( Module1.AS_Chapter_GetTime( m_Chapter, time ) );
				return new Time( time );
			}
		}

		/// <summary>
		/// Release resources from unmanaged code.
		/// </summary>
		private void Release()
		{
			// The only resource this class releases is the program wrapper; m_Chapter and
			// m_Project are left untouched.
			if(m_ProgramImpl != null) m_ProgramImpl.Dispose();
		}

		/// <summary>Access to the unmanaged pointer to an AS_Chapter object</summary>
		public unsafe AS_Chapter* AS_Chapter { get { return m_Chapter; } }

		/// <summary>Access to the unmanaged pointer to an AS_Program object</summary>
		public unsafe override AS_Program* AS_Program
		{
			// Program identity, type and metadata all go to m_ProgramImpl, so it must be set
			// before any of these members are used.
			get { return m_ProgramImpl.AS_Program; }
		}

		/// <summary>Compares two programs based on type and ID value</summary>
		/// <param name="program">The program used for comparison</param>
		/// <returns>true if the programs have the same type and ID value; otherwise false.</returns>
		public override bool Compare( Program program )
		{
			return m_ProgramImpl.Compare( program );
		}

		/// <summary>Returns the type of a program</summary>
		public override ASType ProgramType
		{
			get { return m_ProgramImpl.ProgramType; }
		}

		/// <summary>Returns a Metadata object containing additional information associated with this Chapter.</summary>
		public override Metadata Metadata
		{
			// Each read builds a new MetadataImpl, so two reads never return the same object.
			get { return new MetadataImpl( (Program)m_ProgramImpl ); }
		}

		#region IDisposable Members
		/// <summary>
		/// Object cleanup and memory deallocation.
		/// This method does nothing when called explicitly from the finalizer.
		/// </summary>
		protected override void Dispose( bool fromDisposeMethod )
		{
			// Only an explicit Dispose releases the wrapper; the finalizer path skips Release and
			// goes straight to the base class.
			if( fromDisposeMethod )
			{
				try
				{
					Release();
				}
				finally
				{
					// In finally, so the base cleanup still runs if Release throws.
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
