using System;

using System.Runtime.CompilerServices;//required for unsafe modifier
using System.IO;

using ASType = AuthorScript.SD.Program.Type;

namespace AuthorScript.SD
{
	/// <summary>
	/// A slideshow is a video program that contains only slides and optionally
	/// contains tracks of audio and subpicture data. Slides may be interspersed with
	/// slideshow clocks, which may specify pauses or interrupts. Appending an audio or
	/// subpicture track to a slideshow causes it to behave exactly as would the
	/// equivalent-containing movie.
	/// </summary>
	internal class SlideshowImpl : ProgramImpl, Slideshow
	{
		//Member variables;
		
		/// <summary>The unmanaged pointer to this object.</summary>
		private unsafe AS_Slideshow* m_Slideshow;
		
		/// <summary>A reference to the project containing this object</summary>
		private Project m_Project;
		
		/// <summary>A reference to an object that manages this object as a program</summary>
		private ProgramImpl m_ProgramImpl;
		
		/// <summary>A collection of slide objects for this slideshow.</summary>
		private SlideCollection m_Slides;
		
		/// <summary>A collection of audio track objects for this slideshow.</summary>
		private AudioTrackCollection m_AudioTracks;
		
		/// <summary>A collection of subpicture track objects for this slideshow.</summary>
		private SubpictureTrackCollection m_SubpictureTracks;

		/// <summary>Creates a new slideshow in project.</summary>
		public unsafe SlideshowImpl( Project project )
		{
			m_Slideshow = Module1.New<AS_Slideshow>();
			AuthorScriptException.Check( Module1.AS_Project_CreateSlideshow( ((ProjectImpl)project).get_AS_Project(), m_Slideshow ) );
			Bind( project );
		}

		/// <summary>Wraps the project's slideshow at index.</summary>
		public unsafe SlideshowImpl( Project project, int index )
		{
			m_Slideshow = Module1.New<AS_Slideshow>();
			AuthorScriptException.Check( Module1.AS_Project_GetSlideshow( ((ProjectImpl)project).get_AS_Project(), (uint)index, m_Slideshow ) );
			Bind( project );
		}

		private unsafe void Bind( Project project )
		{
			m_Project = project;
			AS_Program* program = Module1.New<AS_Program>();
			program->Id = m_Slideshow->Id;
			m_ProgramImpl = new ProgramImpl( project, program );
			m_Slides = new SlideCollection( project, this );
			m_AudioTracks = new AudioTrackCollection( project, this );
			m_SubpictureTracks = new SubpictureTrackCollection( project, this );
		}

		public unsafe void Delete()
		{
			AuthorScriptException.Check( Module1.AS_Slideshow_Delete( m_Slideshow ) );
		}

		public unsafe Time Duration
		{
			get
			{
				AS_Time* time = Module1.New<AS_Time>();
				AuthorScriptException.Check( Module1.AS_Slideshow_GetDuration( m_Slideshow, time ) );
				return new Time( time );
			}
			set
			{
				AuthorScriptException.Check( Module1.AS_Slideshow_SetDuration( m_Slideshow, value.get_AS_Time() ) );
			}
		}

		/// <summary>
		/// Release resources from unmanaged code.
		/// </summary>
		private void Release()
		{
		}

		/// <summary>Access to the unmanaged pointer to an AS_Program object</summary>
		public unsafe override AS_Program* AS_Program { get { return m_ProgramImpl.AS_Program; } }

		/// <summary>Access to the unmanaged pointer to this object</summary>
		public unsafe AS_Slideshow* AS_Slideshow { get { return m_Slideshow; } }

		/// <summary>Returns the Project object associated with this host.</summary>
		public override Project Project { get { return m_Project; } }

		/// <summary>
		/// Adds a Slide object to the end of the Slideshow; that is, after the last slide in the order of time.
		/// </summary>
		public Slide AppendSlide( Stream stream )
		{
			// Each call builds a new SlideImpl from the stream and returns it; m_Slides is not
			// updated by this method.
			SlideImpl slide = new SlideImpl( m_Project, this, stream );
			return slide;
		}

		/// <summary>
		/// Create a new Track.	The general use case is to clone a track that has already been defined but is being used by another program.
		/// </summary>
		/// <param name="type">The track type to create.</param>
		/// <returns>The new track.</returns>
		public Track CreateTrack( Track.Type type )
		{
			// As in MovieImpl, the track is bound to the program wrapper, not to this slideshow.
			TrackImpl track = new TrackImpl( m_ProgramImpl, type );
			return track;
		}
		
		#region IProgram Members
		/// <summary>Compares two programs based on type and ID value</summary>
		/// <param name="program">The program used for comparison</param>
		/// <returns>true if the programs have the same type and ID value; otherwise false.</returns>
		public override bool Compare( Program program )
		{
			// Equality is decided by the wrapped program, so two SlideshowImpl objects over the
			// same program compare equal.
			return m_ProgramImpl.Compare( program );
		}

		/// <summary>Returns the type of a program</summary>
		public override ASType ProgramType { get { return m_ProgramImpl.ProgramType; } }

		/// <summary>Access to remote behavior information</summary>
		public Remote Remote { get { return new RemoteImpl( m_ProgramImpl ); } }

		/// <summary>Returns a Metadata object containing additional information associated with this Slideshow.</summary>
		public override Metadata Metadata { get { return new MetadataImpl( (Program)m_ProgramImpl ); } }
		#endregion

		/// <summary>Returns a collection of Slide objects.</summary>
		public SlideCollection Slides { get { return m_Slides; } }
		
		/// <summary>Returns a collection of AudioTrack objects.</summary>
		public AudioTrackCollection AudioTracks { get { return m_AudioTracks; } }
		
		/// <summary>Returns a collection of SubpictureTrack objects.</summary>
		public SubpictureTrackCollection SubpictureTracks { get { return m_SubpictureTracks; } }

		#region IDisposable Members
		/// <summary>
		/// Object cleanup and memory deallocation.
		/// This method does nothing when called explicitly from the finalizer.
		/// </summary>
		protected override void Dispose( bool fromDisposeMethod )
		{
			// The finalizer path skips Release; since Release is empty, both paths do the same
			// base work.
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
