using System;

namespace AuthorScript.SD
{
    internal class RemoteImpl : Remote, IDisposable
    {
        #region private
        private unsafe AS_Remote* m_Remote;
        private Project m_Project;

        private unsafe void delete()
        {
            Module1.delete(m_Remote);
        }
        #endregion

        /// <summary>
        /// Returns the owned native pointer itself; it must not be used after this wrapper is
        /// disposed.
        /// </summary>
        public virtual unsafe AS_Remote* get_AS_Remote()
        {
            return this.m_Remote;
        }
        /// <summary>
        /// Only disposal with true frees the native remote.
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
