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

        [ComVisible(false)]
        private unsafe void Finalize()
        {
            Marshal.FreeHGlobal((IntPtr)m_Project);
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
                return AS_Project.AS_Project_GetError(m_Project);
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

    }

}
