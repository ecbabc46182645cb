using System;

using System.Runtime.CompilerServices;//required for unsafe modifier

using WarningType = AuthorScript.SD.StyleMenu.Style.WarningType;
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
        public Style Style
		{
			get
			{
				// Every read builds a new StyleImpl; changes go through the wrapper returned, not
				// through anything held here.
				StyleImpl styleImpl = new StyleImpl( m_Project, this );
				return (Style)styleImpl;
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
