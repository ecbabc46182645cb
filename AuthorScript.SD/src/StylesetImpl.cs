using System;
using System.Runtime.InteropServices;

namespace AuthorScript.SD
{
    /// <summary>
    /// Styleset Holds the details for a styleset member in a <see cref="Project"/>. 
    /// You do not normally instantiate this directly, use the appropriate overload of the
    /// <see cref="Project.CreateStyleset"/> method.
    /// </summary>
    internal class StylesetImpl : Styleset, IDisposable
    {
        [ComVisible(false)]
        private Project m_Project;

        /// <summary>
        /// Owned by this wrapper and released with FreeHGlobal, so it must come from AllocHGlobal.
        /// </summary>
        [ComVisible(false)]
        private unsafe AS_Styleset* m_Styleset;

        [ComVisible(false)]
        private unsafe void Finalize()
        {
            // Frees the native styleset; Dispose(true) also ends up here.
            Marshal.FreeHGlobal((IntPtr)m_Styleset);
            m_Styleset = null;
        }

        /// <summary>
        /// Wraps the project's styleset at index.
        /// </summary>
        public unsafe StylesetImpl(Project project, int index)
        {
            m_Project = project;
            m_Styleset = Module1.New<AS_Styleset>();
            AuthorScriptException.Check(Module1.AS_Project_GetStyleset(((ProjectImpl)project).get_AS_Project(), (uint)index, m_Styleset));
        }

        /// <summary>
        /// Installs the styleset file into the project.
        /// </summary>
        public virtual unsafe void Install(String file)
        {
            fixed (char* chars = file)
            {
                AS_String asfile = MarshalUtilities.ASString.From(chars, file);
                AuthorScriptException.Check(Module1.AS_Styleset_Install(m_Styleset, &asfile));
            }
        }

        public virtual unsafe String Name
        {
            get
            {
                AS_String name;
                AuthorScriptException.Check(Module1.AS_Styleset_GetName(m_Styleset, &name));
                return MarshalUtilities.ASString.ToManaged(&name);
            }
        }

        /// <summary>
        /// Gets the project this object is a member of.
        /// </summary>
        public virtual Project get_Project()
        {
            return m_Project;
        }

        /// <summary>
        /// Gets the AS_Styleset object associated with this object.
        /// </summary>
        public virtual unsafe AS_Styleset* get_AS_Styleset()
        {
            // Raw native pointer; it must not be used after Dispose.
            return m_Styleset;
        }
        /// <summary>
        /// Gets the Styleset's styles.
        /// </summary>
        public virtual StyleCollection Styles
        {
            get
            {
            // A new collection on every get, so repeated reads give distinct objects.
            return new StyleCollection(m_Project,this);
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
        /// Destroys the styleset.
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
