using System;

namespace AuthorScript.SD
{
    internal class ROMDataImpl : ROMData, IDisposable
    {
        #region Fields
        private Project m_Project;
        private unsafe AS_ROM* m_ROM;
        #endregion
        #region Delete
        private unsafe void delete()
        {
            Module1.delete(m_ROM);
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
