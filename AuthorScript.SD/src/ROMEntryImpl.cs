/*
 * Holds a fixed description of one ROM entry: a path, a ROM path, a size and a folder flag. All
 * four are set once in the constructor and exposed through read-only virtual properties.
 */
using System;

namespace AuthorScript.SD
{
    internal class ROMEntryImpl : ROMEntry, IDisposable
    {
        #region Private
        private string path;
        private string romPath;
        private ulong size;
        private bool folder;

        private void delete()
        {
        }
        #endregion

        /// <summary>
        /// Stores the arguments as given, with no checks; a null path or ROM path is kept and
        /// returned unchanged by Path and ROMPath.
        /// </summary>
        public ROMEntryImpl(string path, string romPath, ulong size, bool folder)
        {
            this.path = path;
            this.romPath = romPath;
            this.size = size;
            this.folder = folder;
        }

        public virtual string Path
        {
            get
            {
                return this.path;
            }
        }

        public virtual string ROMPath
        {
            get
            {
                return this.romPath;
            }
        }

        public virtual ulong Size
        {
            get
            {
                return this.size;
            }
        }

        public virtual bool Folder
        {
            get
            {
                return this.folder;
            }
        }

        /// <summary>
        /// Only the disposing branch calls delete; with c false nothing runs, and the class defines
        /// no finalizer that would pass false.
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
