using System;
using Microsoft.VisualC;
using System.Runtime.InteropServices;
using System.Collections;

namespace AuthorScript.SD
{

    /// <summary>
    /// Project defines the content of the new disc.
    /// </summary>
    /// <remarks>
    /// The project class holds the top level data, like video format aspect ratio etc.
    /// </remarks>
    internal class ProjectImpl : Project, IDisposable
    {

        /// <summary>
        /// Owned by this wrapper and released with FreeHGlobal in Finalize.
        /// </summary>
        [ComVisible(false)]
        private unsafe AS_Project* m_Project;

        /// <summary>
        /// The collection properties below return these same instances on every read.
        /// </summary>
        [ComVisible(false)]
        private MovieCollection m_Movies;

        [ComVisible(false)]
        private SlideshowCollection m_Slideshows;

        [ComVisible(false)]
        private StyleMenuCollection m_StyleMenus;

        [ComVisible(false)]
        private StylesetCollection m_Stylesets;

        [ComVisible(false)]
        private MenuCollection m_Menus;

        [ComVisible(false)]
        private SessionCollection m_Sessions;

        /// <summary>
        /// Static, so a handler set here is shared by every project in the process.
        /// </summary>
        [ComVisible(false)]
		public static ProgressHandler m_ProgressHandler;

        /// <summary>
        /// Creates a new project whose work files go to tempPath.
        /// </summary>
        public unsafe ProjectImpl(String tempPath, Project.Type type, Project.TV tv)
        {
            m_Project = Module1.New<AS_Project>();
            fixed (char* temp = tempPath)
            {
                AS_String astemp = MarshalUtilities.ASString.From(temp, tempPath);
                AuthorScriptException.Check(Module1.AS_CreateProject(&astemp, (AS_Project.Type)type, (AS_Project.TV)tv, m_Project));
            }
            CreateCollections();
        }

        /// <summary>
        /// Opens the project saved at projectPath.
        /// </summary>
        public unsafe ProjectImpl(String tempPath, String projectPath)
        {
            m_Project = Module1.New<AS_Project>();
            fixed (char* temp = tempPath, path = projectPath)
            {
                AS_String astemp = MarshalUtilities.ASString.From(temp, tempPath);
                AS_String aspath = MarshalUtilities.ASString.From(path, projectPath);
                AuthorScriptException.Check(Module1.AS_OpenProject(&astemp, &aspath, m_Project));
            }
            CreateCollections();
        }

        private void CreateCollections()
        {
            m_Movies = new MovieCollection(this);
            m_Slideshows = new SlideshowCollection(this);
            m_StyleMenus = new StyleMenuCollection(this);
            m_Stylesets = new StylesetCollection(this);
            m_Menus = new MenuCollection(this);
            m_Sessions = new SessionCollection(this);
        }

        [ComVisible(false)]
        private unsafe void Finalize()
        {
            Marshal.FreeHGlobal((IntPtr)m_Project);
            m_Project = null;
		}

		// public methods

		/// <summary>
        /// Gets the AS_Project object associated with this object.
        /// </summary>
        public virtual unsafe AS_Project* get_AS_Project()
		{
			return m_Project;
		}

        /// <summary>
        /// Creates a new movie within the current project.
        /// </summary>
        /// <remarks>
        /// Only accepts files with a video stream. If no audio stream available or
        /// audio files are unwanted use "no_audio" as the input paramter for that file
        /// </remarks>
        /// <param name="videofile">
        /// A movie file with a video stream. (Audio streams from this file will not be used)
        /// </param>
        /// <param name="audiofile">
        /// A video file with a audio stream, or an audio file. (If no audio is required use no_audio)
        /// </param>
        public virtual Movie CreateMovie(String videofile, String audiofile)
        {
            // The movie exists before any stream is checked, so the failure path below has to
            // Delete it before throwing.
            Movie movie = new MovieImpl(this);
            // Each ImportMedia call builds a new session, so the video file and the audio file are
            // imported separately.
            IEnumerator enumerator = ImportMedia(videofile).Streams.GetEnumerator();
            bool foundvideo = false;
            try
            {
                // Every motion-video stream is appended to the same video track in enumeration
                // order; two video streams give two segments.
                while (enumerator.MoveNext())
                {
                    Stream stream = (Stream)enumerator.Current;
                    if (stream.StreamType == Stream.Type.MotionVideo)
                    {
                        //add video stream
                        foundvideo = true;
                        // The segment runs from zero seconds to the stream's duration, covering
                        // the whole stream.
                        movie.VideoTrack.AppendSegment(stream.GetStreamSegment((Time)new Seconds(), stream.Duration));
                    }
                }
            }
            finally
            {
                // Disposes the enumerator on every exit, as foreach would.
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }

            // Checked only after the whole session is scanned, so any video stream in the file
            // counts.
            if (!foundvideo)
            {
                movie.Delete();
                throw new Exception("No video streams found in asset: " + videofile);
            }
		    
            //add the audio
            enumerator = ImportMedia(audiofile).Streams.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    Stream stream = (Stream)enumerator.Current;
                    // Each audio stream gets its own new audio track.
                    if (stream.StreamType == Stream.Type.Audio)
                    {
                        //add audio stream
                        movie.CreateTrack(Track.Type.Audio).AppendSegment(stream.GetStreamSegment((Time)new Seconds(), stream.Duration));
                    }
                }
            }
            finally
            {
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }

            return movie;
        }

        /// <summary>
        /// Creates a new movie within the current project. Video and optional audio.
        /// </summary>
        public virtual Movie CreateMovie(String filepath, [MarshalAs(UnmanagedType.U1)] bool useAudio)
        {
            // Constant true, so the audio condition below reduces to useAudio.
            bool parameter = true;

            Movie movie = new MovieImpl(this);
            IEnumerator enumerator = ImportMedia(filepath).Streams.GetEnumerator();
            bool foundvideo = false;
            try
            {
                while (enumerator.MoveNext())
                {
                    Stream stream = (Stream)enumerator.Current;
                    // Video and audio are collected in one pass, so audio tracks may already exist
                    // when the missing-video check below deletes the movie.
                    if (stream.StreamType == Stream.Type.MotionVideo)
                    {
                        //add video stream
                        foundvideo = true;
                        movie.VideoTrack.AppendSegment(stream.GetStreamSegment((Time)new Seconds(), stream.Duration));
                    }
                    else if (stream.StreamType == Stream.Type.Audio && useAudio == parameter)
                    {
                        //add audio stream
                        movie.CreateTrack(Track.Type.Audio).AppendSegment(stream.GetStreamSegment((Time)new Seconds(), stream.Duration));
                    }
                }
            }
            finally
            {
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }

            // The file is rejected only after all its streams have been seen.
            if (!foundvideo)
            {
                movie.Delete();
                throw new Exception("No video streams found in asset: " + filepath);
            }

            return movie;
        }

        /// <summary>
        /// Creates a new Movie <see cref="Movie"/> and appends it to <see cref="Movies" />
        /// </summary>
        public virtual Movie CreateMovie()
        {
            // Creates an empty movie; nothing is imported.
            return new MovieImpl(this);
        }

        /// <summary>
        /// Creates a new slideshow <see cref="Slideshow"/> and appends it to <see cref="Slideshows" />
        /// </summary>
        public virtual Slideshow CreateSlideshow()
        {
            return new SlideshowImpl(this);
        }

        /// <summary>
        /// Creates a new <see cref="Menu"/> and appends it to <see cref="Menus"/>.
        /// </summary>
        public virtual Menu CreateMenu()
        {
            return new MenuImpl(this);
        }

        /// <summary>
        /// Creates a new menu based on a styleset <see cref="Menu"/> and appends it to <see cref="StyleMenus"/>.
        /// </summary>
        public virtual StyleMenu CreateStyleMenu(Style style)
        {
            return new StyleMenuImpl(this, style);
        }

        /// <summary>
        /// Imports a media file <see cref="Session"/>.
        /// </summary>
        public virtual Session ImportMedia(String filepath)
        {
            // Each call creates a new session, even for a path already imported.
            return new SessionImpl(this, filepath);
        }

        /// <summary>
        /// Gets the remote object.
        /// </summary>
        public virtual Remote Remote
        {
            get
            {
                // A new wrapper on every get.
                return new RemoteImpl(this);
            }
        }

        /// <summary>
        /// Gets the error code.
        /// </summary>
        public virtual unsafe int ErrorCode
        {
            get
            {
                // Reads the native error state of this project.
                return Module1.AS_Project_GetError(m_Project);
            }
        }

        /// <summary>
        /// Gets the rom data.
        /// </summary>
        public virtual ROMData ROM
        {
            get
            {
                // A new wrapper on every get.
                return new ROMDataImpl(this);
            }
        }

        /// <summary>
        /// Gets the movies for a project.  Read only.
        /// </summary>
        public virtual MovieCollection Movies
        {
            get
            {
                return m_Movies;
            }
        }

        /// <summary>
        /// Gets the slideshows for a project.  Read only.
        /// </summary>
        public virtual SlideshowCollection Slideshows
        {
            get
            {
                return m_Slideshows;
            }
        }

        /// <summary>
        /// Gets the stylesets for a project.  Read only.
        /// </summary>
        public virtual StylesetCollection Stylesets
        {
            get
            {
                return m_Stylesets;
            }
        }

        /// <summary>
        /// Gets the stylemenus for a project.  Read only.
        /// </summary>
        public virtual StyleMenuCollection StyleMenus
        {
            get
            {
                return m_StyleMenus;
            }
        }

        /// <summary>
        /// Gets the menus for a project.  Read only.
        /// </summary>
        public virtual MenuCollection Menus
        {
            get
            {
                return m_Menus;
            }
        }

        /// <summary>
        /// Gets the sessions for a project.  Read only.
        /// </summary>
        public virtual SessionCollection Sessions
        {
            get
            {
                return m_Sessions;
            }
        }

        [ComVisible(false)]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool Dispose)
        {
            // Explicit disposal frees through Finalize.
            if (Dispose)
            {
                // Dispose.
                Finalize();
            }
        }

        /// <summary>
        /// Destroys the project.
        /// </summary>
        public void Dispose()
        {
            // Do not make this method virtual.
            // A derived class should not be able to override this method.
            Dispose(true);
            // This object will be cleaned up by the Dispose method.
            // Therefore, you should call GC.SupressFinalize to
            // take this object off the finalization queue
            // and prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }


        /// <summary>
        /// Saves the project as name in path.
        /// </summary>
        public virtual unsafe void Save(String path, String name, bool overwrite)
        {
            fixed (char* p = path, n = name)
            {
                AS_String aspath = MarshalUtilities.ASString.From(p, path);
                AS_String asname = MarshalUtilities.ASString.From(n, name);
                AuthorScriptException.Check(Module1.AS_Project_Save(m_Project, &aspath, &asname, overwrite));
            }
        }

        /// <summary>
        /// Deletes the project's work files.
        /// </summary>
        public virtual unsafe void CleanUp()
        {
            AuthorScriptException.Check(Module1.AS_Project_Cleanup(m_Project));
        }

        public virtual unsafe void Close(bool erase)
        {
            AuthorScriptException.Check(Module1.AS_Project_Close(m_Project, erase));
        }

        public virtual unsafe void LoadStylesets(String stylesetFolder)
        {
            fixed (char* folder = stylesetFolder)
            {
                AS_String asfolder = MarshalUtilities.ASString.From(folder, stylesetFolder);
                AuthorScriptException.Check(Module1.AS_Project_LoadStylesets(m_Project, &asfolder));
            }
        }

        public virtual unsafe Program GetNullProgram()
        {
            AS_Program* program = Module1.New<AS_Program>();
            AuthorScriptException.Check(Module1.AS_Project_GetNullProgram(m_Project, program));
            return new ProgramImpl(this, program);
        }

        public virtual unsafe Stream GetNullStream()
        {
            AS_Stream* stream = Module1.New<AS_Stream>();
            AuthorScriptException.Check(Module1.AS_Project_GetNullStream(m_Project, stream));
            return new StreamImpl(this, stream);
        }

        public virtual unsafe Segment GetNullSegment()
        {
            AS_Segment* segment = Module1.New<AS_Segment>();
            AuthorScriptException.Check(Module1.AS_Project_GetNullSegment(m_Project, segment));
            return new SegmentImpl(segment);
        }

        /// <summary>
        /// Sets the aspect ratio and display mode of the menus.
        /// </summary>
        public virtual unsafe void SetMenuAspect(Menu.Aspect aspectratio, Menu.DisplayMode displaymode)
        {
            AuthorScriptException.Check(Module1.AS_Project_SetMenuAspect(m_Project, (AS_Menu.Aspect)aspectratio, (AS_Menu.DisplayMode)displaymode));
        }

        /// <summary>
        /// Builds the disc into a folder.
        /// </summary>
        public virtual unsafe void BuildToFolder(String folder, String volname)
        {
            AS_LayerPlan plan = new AS_LayerPlan();
            fixed (char* f = folder, v = volname)
            {
                AS_String asfolder = MarshalUtilities.ASString.From(f, folder);
                AS_String asvolname = MarshalUtilities.ASString.From(v, volname);
                AuthorScriptException.Check(Module1.AS_Project_BuildToFolder(m_Project, &asfolder, &asvolname, &plan));
            }
        }

        /// <summary>
        /// Builds the disc into an image file.
        /// </summary>
        public virtual unsafe void BuildToFile(String file, String volname)
        {
            AS_LayerPlan plan = new AS_LayerPlan();
            fixed (char* f = file, v = volname)
            {
                AS_String asfile = MarshalUtilities.ASString.From(f, file);
                AS_String asvolname = MarshalUtilities.ASString.From(v, volname);
                AuthorScriptException.Check(Module1.AS_Project_BuildToFile(m_Project, &asfile, &asvolname, &plan));
            }
        }

        /// <summary>
        /// Builds the disc onto the media in device.
        /// </summary>
        public virtual unsafe void BuildToDevice(Device device, String discname)
        {
            fixed (char* d = discname)
            {
                AS_String asdiscname = MarshalUtilities.ASString.From(d, discname);
                AuthorScriptException.Check(Module1.AS_Project_BuildToDevice(m_Project, ((DeviceImpl)device).get_AS_Device(), &asdiscname));
            }
        }

        public virtual unsafe void SetJacketPicture(Stream stream)
        {
            AuthorScriptException.Check(Module1.AS_Project_SetJacketPicture(m_Project, ((StreamImpl)stream).get_AS_Stream()));
        }

        public virtual unsafe void SetLanguageCode(UInt16 code)
        {
            AuthorScriptException.Check(Module1.AS_Project_SetLanguageCode(m_Project, code));
        }

        /// <summary>
        /// Sets the handler the engine reports build progress to.
        /// </summary>
        public virtual void SetProgressHandler(ProgressHandler handler)
        {
            m_ProgressHandler = handler;
        }

        public virtual unsafe Project.TV TVSystem
        {
            get
            {
                AS_Project.TV tv;
                AuthorScriptException.Check(Module1.AS_Project_GetTV(m_Project, &tv));
                return (Project.TV)tv;
            }
        }

        /// <summary>
        /// Gets or sets the program that plays when the disc is inserted.
        /// </summary>
        public virtual unsafe Program FirstPlay
        {
            get
            {
                AS_Program* program = Module1.New<AS_Program>();
                AuthorScriptException.Check(Module1.AS_Project_GetFirstPlay(m_Project, program));
                return new ProgramImpl(this, program);
            }
            set
            {
                AuthorScriptException.Check(Module1.AS_Project_SetFirstPlay(m_Project, ((ProgramImpl)value).AS_Program));
            }
        }

        public virtual unsafe String ErrorMessage
        {
            get
            {
                AS_String message;
                Module1.AS_Project_GetErrorMessage(m_Project, &message);
                return MarshalUtilities.ASString.ToManaged(&message);
            }
        }

        /// <summary>
        /// Gets the size in bytes the disc would have if built now.
        /// </summary>
        public virtual unsafe ulong EstimatedSize
        {
            get
            {
                ulong size;
                AuthorScriptException.Check(Module1.AS_Project_EstimateSize(m_Project, &size));
                return size;
            }
        }

        public virtual unsafe Project.Type ProjectType
        {
            get
            {
                AS_Project.Type type;
                AuthorScriptException.Check(Module1.AS_Project_GetType(m_Project, &type));
                return (Project.Type)type;
            }
        }

        /// <summary>
        /// Gets the project's video settings; a change made through them is passed on to the project.
        /// </summary>
        public virtual unsafe Video Video
        {
            get
            {
                bool enabled;
                Video video = new Video(m_Project);
                AuthorScriptException.Check(Module1.AS_Project_GetVideo(m_Project, video.get_AS_Video(), &enabled));
                return video;
            }
            set
            {
                AuthorScriptException.Check(Module1.AS_Project_SetVideo(m_Project, value.get_AS_Video(), true));
            }
        }

        /// <summary>
        /// Gets the project's audio settings; a change made through them is passed on to the project.
        /// </summary>
        public virtual unsafe Audio Audio
        {
            get
            {
                bool enabled;
                Audio audio = new Audio(m_Project);
                AuthorScriptException.Check(Module1.AS_Project_GetAudio(m_Project, audio.get_AS_Audio(), &enabled));
                return audio;
            }
            set
            {
                AuthorScriptException.Check(Module1.AS_Project_SetAudio(m_Project, value.get_AS_Audio(), true));
            }
        }
    }

}
