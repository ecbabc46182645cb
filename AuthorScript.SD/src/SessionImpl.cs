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
            m_Session = null;
        }

        /// <summary>
        /// Imports the media file at filepath into project.
        /// </summary>
        public unsafe SessionImpl(Project project, String filepath)
        {
            m_Project = project;
            m_Session = Module1.New<AS_Session>();
            fixed (char* chars = filepath)
            {
                AS_String asfile = MarshalUtilities.ASString.From(chars, filepath);
                AuthorScriptException.Check(Module1.AS_Project_ImportMedia(((ProjectImpl)project).get_AS_Project(), &asfile, m_Session));
            }
        }

        /// <summary>
        /// Wraps the project's session at index.
        /// </summary>
        public unsafe SessionImpl(Project project, int index)
        {
            m_Project = project;
            m_Session = Module1.New<AS_Session>();
            AuthorScriptException.Check(Module1.AS_Project_GetSession(((ProjectImpl)project).get_AS_Project(), (uint)index, m_Session));
        }

        public virtual unsafe void Delete()
        {
            AuthorScriptException.Check(Module1.AS_Session_Delete(m_Session));
        }

        public virtual unsafe String File
        {
            get
            {
                AS_String file;
                AuthorScriptException.Check(Module1.AS_Session_GetFile(m_Session, &file));
                return MarshalUtilities.ASString.ToManaged(&file);
            }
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
