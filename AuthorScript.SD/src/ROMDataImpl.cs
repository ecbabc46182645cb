/*
 * Wraps a native ROM object taken from a project and lets callers add, count, read and delete the
 * file and folder entries stored in it. The constructor creates the native holder and fills it
 * from the project. Each later call pins its string arguments, wraps them as native strings, and
 * hands them to the matching native function. Any failure code is turned into an exception by
 * AuthorScriptException.Check. Calling Dispose frees the native object.
 */
using System;

namespace AuthorScript.SD
{
    internal class ROMDataImpl : ROMData, IDisposable
    {
        #region Fields
        private Project m_Project;
        /// <summary>
        /// Owned native ROM object, allocated in the constructor; delete sets it to null.
        /// </summary>
        private unsafe AS_ROM* m_ROM;
        #endregion

        /// <summary>
        /// Gets the ROM (data) part of the project.
        /// </summary>
        public unsafe ROMDataImpl(Project project)
        {
            m_Project = project;
            // Allocates an empty native holder first, because AS_Project_GetROM fills the object
            // it is given rather than returning one.
            m_ROM = Module1.New<AS_ROM>();
            AuthorScriptException.Check(Module1.AS_Project_GetROM(((ProjectImpl)project).get_AS_Project(), m_ROM));
        }

        /// <summary>
        /// Adds the file or folder at path to folder on the disc.
        /// </summary>
        public virtual unsafe void AddEntry(String path, String folder)
        {
            // The AS_String values point into these pinned buffers, so they are only valid inside
            // the fixed block, and every native call must stay in it.
            fixed (char* p = path, f = folder)
            {
                AS_String aspath = MarshalUtilities.ASString.From(p, path);
                AS_String asfolder = MarshalUtilities.ASString.From(f, folder);
                AuthorScriptException.Check(Module1.AS_ROM_AddEntry(m_ROM, &aspath, &asfolder));
            }
        }

        public virtual unsafe Int32 GetEntryCount(String folder)
        {
            uint count;
            fixed (char* f = folder)
            {
                AS_String asfolder = MarshalUtilities.ASString.From(f, folder);
                AuthorScriptException.Check(Module1.AS_ROM_GetEntryCount(m_ROM, &asfolder, &count));
            }
            // The native count is unsigned, so a count above Int32.MaxValue would come out
            // negative after this unchecked cast.
            return (int)count;
        }

        public virtual unsafe ROMEntry GetEntry(String folder, Int32 index)
        {
            AS_ROM.Entry entry;
            fixed (char* f = folder)
            {
                AS_String asfolder = MarshalUtilities.ASString.From(f, folder);
                // The cast is unchecked by default, so an index of -1 reaches native code as
                // 4294967295.
                AuthorScriptException.Check(Module1.AS_ROM_GetEntry(m_ROM, &asfolder, (uint)index, &entry));
            }
            // The native paths are copied into managed strings, so the returned entry holds no
            // native memory.
            return new ROMEntryImpl(MarshalUtilities.ASString.ToManaged(&entry.Path), MarshalUtilities.ASString.ToManaged(&entry.ROMPath), entry.Size, entry.Folder);
        }

        public virtual unsafe void DeleteEntry(String path)
        {
            fixed (char* p = path)
            {
                AS_String aspath = MarshalUtilities.ASString.From(p, path);
                AuthorScriptException.Check(Module1.AS_ROM_DeleteEntry(m_ROM, &aspath));
            }
        }
        #region Delete
        private unsafe void delete()
        {
            // The null check lets delete run more than once without freeing the same pointer
            // twice.
            if (m_ROM != null)
            {
                Module1.delete(m_ROM);
                m_ROM = null;
            }
        }
        #endregion

        /// <summary>
        /// Returns the owned native pointer itself; it must not be used after this wrapper is
        /// disposed.
        /// </summary>
        public virtual unsafe AS_ROM* get_AS_ROM()
        {
            return this.m_ROM;
        }

        /// <summary>
        /// Only disposal with true frees the native data; false releases nothing.
        /// </summary>
        protected virtual void Dispose(bool c)
        {
            if (c)
            {
                delete();
                return;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

    }
}
