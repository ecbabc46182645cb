using System;

using System.Runtime.CompilerServices;//required for unsafe modifier

using ASType = AuthorScript.SD.Program.Type;
using MenuColorType = AuthorScript.SD.Menu.Colorset.Type;

namespace AuthorScript.SD
{
	/// <summary>
	/// A movie is a video program containing at least one video or subpicture track and
	/// optionally containing multiple tracks of each type. The movie may also define
	/// chapters, which allow an onstage user to jump to arbitrary points within the
	/// movie.
	/// </summary>
	internal class MovieImpl : ProgramImpl, Movie
	{
		//Member variables
		
		/// <summary>The unmanaged pointer to this object</summary>
		private unsafe AS_Movie* m_Movie;
		
		/// <summary>A reference to the project containing this object</summary>
		private Project m_Project;
		
		/// <summary>A reference to an object that manages this object as a program</summary>
		private ProgramImpl m_ProgramImpl;
		
		/// <summary>An object containing the collection of chapters in this movie.</summary>
		private ChapterCollection m_Chapters;
		
		/// <summary>An object containing the collection of audio tracks in this movie.</summary>
		private AudioTrackCollection m_AudioTracks;
		
		/// <summary>An object containing the collection of subpicture tracks in this movie.</summary>
		private SubpictureTrackCollection m_SubpictureTracks;

		/// <summary>Creates a new movie in project.</summary>
		public unsafe MovieImpl( Project project )
		{
			m_Movie = Module1.New<AS_Movie>();
			AuthorScriptException.Check( Module1.AS_Project_CreateMovie( ((ProjectImpl)project).get_AS_Project(), m_Movie ) );
			Bind( project );
		}

		/// <summary>Wraps the project's movie at index.</summary>
		public unsafe MovieImpl( Project project, int index )
		{
			m_Movie = Module1.New<AS_Movie>();
			AuthorScriptException.Check( Module1.AS_Project_GetMovie( ((ProjectImpl)project).get_AS_Project(), (uint)index, m_Movie ) );
			Bind( project );
		}

		/// <summary>The movie is also the engine program with the same ID.</summary>
		private unsafe void Bind( Project project )
		{
			m_Project = project;
			AS_Program* program = Module1.New<AS_Program>();
			program->Id = m_Movie->Id;
			m_ProgramImpl = new ProgramImpl( project, program );
			m_Chapters = new ChapterCollection( project, this );
			m_AudioTracks = new AudioTrackCollection( project, this );
			m_SubpictureTracks = new SubpictureTrackCollection( project, this );
		}

		/// <summary>Adds a break between the segments; addChapter also places a chapter there.</summary>
		public unsafe void AddSeamyBreak( bool addChapter )
		{
			AuthorScriptException.Check( Module1.AS_Movie_AddSeamyBreak( m_Movie, addChapter ) );
		}

		public unsafe void SetLine21Data( String firstField, String secondField )
		{
			fixed( char* first = firstField, second = secondField )
			{
				AS_String asfirst = MarshalUtilities.ASString.From( first, firstField );
				AS_String assecond = MarshalUtilities.ASString.From( second, secondField );
				AuthorScriptException.Check( Module1.AS_Movie_SetLine21Data( m_Movie, &asfirst, &assecond ) );
			}
		}

		public unsafe void Delete()
		{
			AuthorScriptException.Check( Module1.AS_Movie_Delete( m_Movie ) );
		}

		public unsafe Time Duration
		{
			get
			{
				AS_Time* time = Module1.New<AS_Time>();
				AuthorScriptException.Check( Module1.AS_Movie_GetDuration( m_Movie, time ) );
				return new Time( time );
			}
		}

		/// <summary>
		/// Release resources from unmanaged code.
		/// </summary>
		private void Release()
		{
		}

		/// <summary>Access to the unmanaged pointer to this object</summary>
		public unsafe AS_Movie* AS_Movie { get { return m_Movie; } }

		/// <summary>Adds a Chapter at the specified time location.</summary>
		public Chapter AddChapter( Time time )
		{
			// A new ChapterImpl is built on every call, and this method returns it without keeping
			// it; Chapters is a separate field that this call never touches.
			ChapterImpl chapter = new ChapterImpl( m_Project, this, time );
			return chapter;
		}
		
		#region IProgram Members
		/// <summary>Access to the unmanaged pointer to an AS_Program object</summary>
		public unsafe override AS_Program* AS_Program
		{
			// Program identity and type come from m_ProgramImpl rather than m_Movie, so both
			// fields must refer to the same engine object.
			get { return m_ProgramImpl.AS_Program; }
		}

		/// <summary>Compares two programs based on type and ID value</summary>
		/// <param name="program">The program used for comparison</param>
		/// <returns>true if the programs have the same type and ID value; otherwise false.</returns>
		public override bool Compare( Program program )
		{
			return m_ProgramImpl.Compare( program );
		}

		/// <summary>
		/// Create a new Track.	The general use case is to clone a track that has already been defined
		/// but is being used by another program.
		/// </summary>
		/// <param name="type">The track type to create.</param>
		/// <returns>The new track.</returns>
		public Track CreateTrack( Track.Type type )
		{
			// The new track is tied to m_ProgramImpl, the program wrapper, not to this MovieImpl.
			TrackImpl track = new TrackImpl( m_ProgramImpl, type );
			return track;
		}

		/// <summary>Returns the Project object associated with this host.</summary>
		public override Project Project { get { return m_Project; } }
		#endregion

		/// <summary>Creates a new TextData object.</summary>
		/// <param name="code">The code to associate with this text</param>
		/// <param name="charset">Character set to use for this text data</param>
		/// <returns>The new TextData object</returns>
		public TextData GetTextData( ushort code, TextData.Charset charset )
		{
			// Passes this movie as the owner of the text data, unlike the tracks, which take
			// m_ProgramImpl.
			TextDataImpl textData = new TextDataImpl( this, code, charset );
			return textData;
		}

		/// <summary>Returns a collection of all Chapter objects in this Movie.</summary>
		public ChapterCollection Chapters { get { return m_Chapters; } }
		
		/// <summary>Returns a Track object for the video track.</summary>
		public Track VideoTrack 
		{
			// Each read builds a fresh wrapper for track ID 0, so two reads return different
			// objects for the same track.
			get
			{
				// Set to only track in a movie (ID == 0)
				TrackImpl trackImpl = new TrackImpl( m_ProgramImpl, Track.Type.Video, 0 );
				return (Track)trackImpl;
			}
		}

		/// <summary>Returns a collection of AudioTrack objects.</summary>
		public AudioTrackCollection AudioTracks { get { return m_AudioTracks; } }

		/// <summary>Returns a collection of SubpictureTrack objects.</summary>
		public SubpictureTrackCollection SubpictureTracks { get { return m_SubpictureTracks; } }
		
		/// <summary>Returns the type of a program</summary>
		public override ASType ProgramType 	{ get { return m_ProgramImpl.ProgramType; } }

		/// <summary>Access to remote behavior information</summary>
		public Remote Remote { get { return new RemoteImpl( m_ProgramImpl ); } }

		/// <summary>Returns a Metadata object containing additional information associated with this Movie.</summary>
		public override Metadata Metadata { get { return new MetadataImpl( (Program)m_ProgramImpl ); } }

		#region IDisposable Members
		/// <summary>
		/// Object cleanup and memory deallocation.
		/// This method does nothing when called explicitly from the finalizer.
		/// </summary>
		protected override void Dispose( bool fromDisposeMethod )
		{
			// Release does nothing here, so an explicit Dispose only runs the base cleanup;
			// m_Movie is never freed by this class.
			if( fromDisposeMethod )
			{
				try
				{
					Release();
				}
				finally
				{
					// In finally, so base cleanup still runs if Release is later changed to throw.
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
