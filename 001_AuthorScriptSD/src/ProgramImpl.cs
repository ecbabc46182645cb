using System;
using System.Runtime.InteropServices;

namespace AuthorScript.SD
{
    /// <summary>
    /// Represents a program of a movie.
    /// </summary>
    /// <remarks>
    /// The program class holds the data of a specific program object. Do not instantiate these directly.
    /// </remarks>
    internal class ProgramImpl : Program, IDisposable
    {
        [ComVisible(false)]
        private Project m_Project;

        /// <summary>
        /// Taken from the constructor argument but freed with FreeHGlobal here, so the caller hands
        /// over a pointer allocated with AllocHGlobal and must not free it itself.
        /// </summary>
        [ComVisible(false)]
        private unsafe AS_Program* m_Program;

        /// <summary>
        /// Creates a program wrapper for an existing AS_Program.
        /// </summary>
        [ComVisible(false)]
        public unsafe ProgramImpl(Project project, AS_Program* program)
        {
            m_Project = project;
            // Stores the pointer as given, with no copy.
            m_Program = program;
        }

        /// <summary>
        /// Leaves m_Project and m_Program null; Metadata and get_AS_Program then work against a
        /// null native program.
        /// </summary>
        [ComVisible(false)]
        public ProgramImpl()
        {
        }

        [ComVisible(false)]
        private unsafe void Finalize()
        {
            // Frees the native program; Dispose(true) also ends up here.
            Marshal.FreeHGlobal((IntPtr)m_Program);
        }

        /// <summary>
        /// Gets the AS_Program object associated with this object.  (only for internal use)
        /// </summary>
        public virtual unsafe AS_Program* get_AS_Program()
        {
            return m_Program;
        }

        /// <summary>
        /// Gets the project this object is a member of.
        /// </summary>
        public virtual Project get_Project()
        {
            return m_Project;
        }

        /// <summary>
        /// Gets the Program's metadata class
        /// </summary>
        public virtual Metadata Metadata
        {
            get
            {
                // A new metadata wrapper on every get, bound to this program.
                MetadataImpl metadataimpl = new MetadataImpl(this);
                return metadataimpl;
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
        /// Destroys the program class.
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
