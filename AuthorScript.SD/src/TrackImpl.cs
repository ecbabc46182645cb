using System;
using System.Runtime.InteropServices;

namespace AuthorScript.SD
{
    /// <summary>
    /// Defines track data.
    /// </summary>
    /// <remarks>
    /// Don't normally create track objects explicitly, create a movie and use
    /// that to automatically create them.
    /// </remarks>
    internal class TrackImpl : Track, IDisposable
    {
        [ComVisible(false)]
        private Project m_Project;

        /// <summary>
        /// Owned by this wrapper and released with FreeHGlobal, so it must come from AllocHGlobal.
        /// </summary>
        [ComVisible(false)]
        private unsafe AS_Track* m_Track;

        [ComVisible(false)]
        private unsafe void Finalize()
        {
            // Frees the native track; Dispose(true) also ends up here.
            Marshal.FreeHGlobal((IntPtr)m_Track);
            m_Track = null;
        }

        /// <summary>
        /// Creates a new track of type in program.
        /// </summary>
        public unsafe TrackImpl(Program program, Track.Type type)
        {
            m_Project = ((ProgramImpl)program).Project;
            m_Track = Module1.New<AS_Track>();
            AuthorScriptException.Check(Module1.AS_Program_CreateTrack(((ProgramImpl)program).AS_Program, ConvertTrackType(type), m_Track));
        }

        /// <summary>
        /// Wraps the program's track of type at index.
        /// </summary>
        public unsafe TrackImpl(Program program, Track.Type type, int index)
        {
            m_Project = ((ProgramImpl)program).Project;
            m_Track = Module1.New<AS_Track>();
            AuthorScriptException.Check(Module1.AS_Program_GetTrack(((ProgramImpl)program).AS_Program, ConvertTrackType(type), (uint)index, m_Track));
        }

        public virtual unsafe void Delete()
        {
            AuthorScriptException.Check(Module1.AS_Track_Delete(m_Track));
        }

        /// <summary>
        /// Appends segment to the end of the track.
        /// </summary>
        public virtual unsafe void AppendSegment(Segment segment)
        {
            AuthorScriptException.Check(Module1.AS_Track_AppendSegment(m_Track, ((SegmentImpl)segment).get_AS_Segment()));
        }

        public virtual unsafe void InsertSubtitle(Layout layout, string text, Time start, Time duration, bool forceDisplay)
        {
            fixed (char* chars = text)
            {
                AS_String astext = MarshalUtilities.ASString.From(chars, text);
                AuthorScriptException.Check(Module1.AS_Track_InsertSubtitle(m_Track, layout.get_AS_Layout(), &astext, start.get_AS_Time(), duration.get_AS_Time(), forceDisplay));
            }
        }

        public virtual unsafe void SetSubtitleDisplayMode(Track.DisplayMode displaymode)
        {
            AuthorScriptException.Check(Module1.AS_Track_SetSubtitleDisplayMode(m_Track, (AS_Track.DisplayMode)displaymode));
        }

        public virtual unsafe Track.Type TrackType
        {
            get
            {
                AS_Track.Type type;
                AuthorScriptException.Check(Module1.AS_Track_GetType(m_Track, &type));
                switch (type)
                {
                    case AS_Track.Type.AS_TRACK_TYPE_VIDEO:
                        return Track.Type.Video;
                    case AS_Track.Type.AS_TRACK_TYPE_SUBPICTURE:
                        return Track.Type.Subpicture;
                    case AS_Track.Type.AS_TRACK_TYPE_AUDIO:
                        return Track.Type.Audio;
                }
                return Track.Type.Unknown;
            }
        }

        public virtual unsafe Time Duration
        {
            get
            {
                AS_Time* time = Module1.New<AS_Time>();
                AuthorScriptException.Check(Module1.AS_Track_GetDuration(m_Track, time));
                return new Time(time);
            }
            set
            {
                AuthorScriptException.Check(Module1.AS_Track_SetDuration(m_Track, value.get_AS_Time()));
            }
        }

        public virtual unsafe UInt16 LanguageCode
        {
            get
            {
                ushort code;
                AuthorScriptException.Check(Module1.AS_Track_GetLanguageCode(m_Track, &code));
                return code;
            }
            set
            {
                AuthorScriptException.Check(Module1.AS_Track_SetLanguageCode(m_Track, value));
            }
        }

        /// <summary>
        /// Gets the underlying AS_Track object. (only for internal use)
        /// </summary>
        public unsafe AS_Track* get_AS_Track()
        {
            // Raw native pointer; ownership stays with this track.
            return m_Track;
        }

        /// <summary>
        /// Gets the project this object is a member of.
        /// </summary>
        public Project get_Project()
        {
            return m_Project;
        }
		
        /// <summary>
        /// Converts Track.Type Enum to AS_Track.Type Enum.
        /// </summary>
        /// <param name="type"> Track Type</param>
        [ComVisible(false)]
        public static AS_Track.Type ConvertTrackType(Track.Type type)
        {
            // Track types with no mapping below yield AS_TRACK_TYPE_UNKNOWN instead of throwing.
            AS_Track.Type asType = AS_Track.Type.AS_TRACK_TYPE_UNKNOWN;

            switch (type)
            {
                case Track.Type.Video:
                    // For example, Track.Type.Video maps to AS_TRACK_TYPE_VIDEO.
                    asType = AS_Track.Type.AS_TRACK_TYPE_VIDEO;
                    break;
                case Track.Type.Subpicture:
                    asType = AS_Track.Type.AS_TRACK_TYPE_SUBPICTURE;
                    break;
                case Track.Type.Audio:
                    asType = AS_Track.Type.AS_TRACK_TYPE_AUDIO;
                    break;
                default:
                    break;
            }

            return asType;
        }
		
        /// <summary>
        /// retrieve the text object for the given code and character set. If it does not exist
        /// it will be created in a default state
        /// </summary>
        /// <param name="code">The object's unique code identifier.</param>
        /// <param name="charset">The character set to be used to decode the text.</param>
        /// <returns>The textdata <see cref="TextData"/>.</returns>
        public virtual TextData GetTextData(UInt16 code, TextData.Charset charset)
        {
            // Each call builds a new disposable wrapper, so two calls with the same code never
            // return the same object.
            return new TextDataImpl(m_Project, this, code, charset);
        }
		
        [ComVisible(false)]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool Dispose)
        {
            // Explicit disposal goes through Finalize, so both paths free m_Track.
            if (Dispose)
            {
                // Dispose.
                Finalize();
            }
        }

        /// <summary>
        /// Destroys the track.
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
