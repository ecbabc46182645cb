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
        public unsafe ProgramImpl(Project project, AS_Program* program)
        {
            m_Project = project;
            // Stores the pointer as given, with no copy.
            m_Program = program;
        }

        /// <summary>
        /// Leaves m_Project and m_Program null; Metadata and AS_Program then work against a
        /// null native program.
        /// </summary>
        public ProgramImpl()
        {
        }

        [ComVisible(false)]
        private unsafe void Finalize()
        {
            // Frees the native program; Dispose(true) also ends up here.
            Marshal.FreeHGlobal((IntPtr)m_Program);
            m_Program = null;
        }

        /// <summary>
        /// Gets the AS_Program object associated with this object.  (only for internal use)
        /// </summary>
        public virtual unsafe AS_Program* AS_Program
        {
            get { return m_Program; }
        }

        /// <summary>
        /// Gets the project this object is a member of.
        /// </summary>
        public virtual Project Project
        {
            get { return m_Project; }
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

        /// <summary>
        /// Compares two programs based on type and ID value.
        /// </summary>
        public virtual unsafe bool Compare(Program program)
        {
            bool same = false;
            AuthorScriptException.Check(Module1.AS_Program_Compare(AS_Program, ((ProgramImpl)program).AS_Program, &same));
            return same;
        }

        /// <summary>
        /// Gets the type of the program.
        /// </summary>
        public virtual unsafe Program.Type ProgramType
        {
            get
            {
                AS_Program.Type type;
                AuthorScriptException.Check(Module1.AS_Program_GetType(AS_Program, &type));
                return (Program.Type)type;
            }
        }

        /// <summary>
        /// Gets or sets the program that plays after this one.
        /// </summary>
        public virtual unsafe Program PostLink
        {
            get
            {
                AS_Program* link = Module1.New<AS_Program>();
                AuthorScriptException.Check(Module1.AS_Program_GetPostLink(AS_Program, link));
                return new ProgramImpl(Project, link);
            }
            set
            {
                AuthorScriptException.Check(Module1.AS_Program_SetPostLink(AS_Program, ((ProgramImpl)value).AS_Program));
            }
        }

        /// <summary>
        /// Sets a palette entry of the program.
        /// </summary>
        public virtual unsafe void SetColor(Byte index, System.Drawing.Color color)
        {
            AS_Color ascolor;
            ascolor.Red = color.R;
            ascolor.Green = color.G;
            ascolor.Blue = color.B;
            ascolor.Alpha = color.A;
            AuthorScriptException.Check(Module1.AS_Program_SetColor(AS_Program, index, &ascolor));
        }

        /// <summary>
        /// Gets a palette entry of the program.
        /// </summary>
        public virtual unsafe System.Drawing.Color GetColor(Byte index)
        {
            AS_Color ascolor;
            AuthorScriptException.Check(Module1.AS_Program_GetColor(AS_Program, index, &ascolor));
            return System.Drawing.Color.FromArgb(ascolor.Alpha, ascolor.Red, ascolor.Green, ascolor.Blue);
        }
    }
}
