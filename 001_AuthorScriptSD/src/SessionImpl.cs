using System;
using System.Runtime.InteropServices;


namespace AuthorScript.SD
{
    /// <summary>
    /// Session Holds the details for a session data. You do not normally instantiate this
    /// directly. use one of the <see cref="Project.ImportMedia" /> method.
    /// </summary>
    internal class SessionImpl : Session, IDisposable
    {
        [ComVisible(false)]
        private Project m_Project;

        /// <summary>
        /// Owned by this wrapper and released with FreeHGlobal, so it must come from AllocHGlobal.
        /// </summary>
        [ComVisible(false)]
        private unsafe AS_Session* m_Session;

        [ComVisible(false)]
        private unsafe void Finalize()
        {
            // Frees the native session; Dispose(true) also ends up here.
            Marshal.FreeHGlobal((IntPtr)m_Session);
        }

	/// <summary>
        /// Gets the AS_Session object associated with this object.
        /// </summary>
	public virtual unsafe AS_Session* get_AS_Session()
        {
            // Raw native pointer; it must not be used after Dispose.
            return m_Session;
        }

        /// <summary>
        /// Gets the Session's streams.
        /// </summary>
        public virtual StreamCollection Streams
        {
            get
            {
                // A new collection on every get, bound to this session and project.
                return new StreamCollection(m_Project, this);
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
        /// Destroys the session.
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
