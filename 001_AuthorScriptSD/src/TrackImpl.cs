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
