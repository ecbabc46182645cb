using System;

namespace Lorvolin.PRIVATRA.ICV.NETWORK.Local
{
    /// <summary>
    /// Disposableの基底クラスです
    /// しかし new はできない
    /// </summary>
    internal abstract class BesDisprsable : IDisposable
    {

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~BesDisprsable()
        {
            //Falseで呼び出して不測の事態への保険
            Dispose(false);
        }

        /// <summary>
        /// Set only when Dispose(true) reports success. If it returns false, the object stays
        /// usable and the finalizer still runs later.
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// メモリ解放
        /// </summary>
        public void Dispose()
        {
            //DisposeメソッドでDispose(true)を呼び出す。
            if (this.Dispose(true))
            {
                //すでにDisposeされているかを表すフラグを立てる。
                this.disposed = true;
                // Skips the finalizer once cleanup has succeeded, so Dispose(false) is not run a
                // second time.
                GC.SuppressFinalize(this);

            }
        }
        /// <summary>
        /// 例外を発行
        /// </summary>
        protected virtual void ThrowDisposeExcept()
        {
            // Derived classes call this at the start of members to reject use after a successful
            // Dispose.
            if (this.disposed)
            {
                throw new ObjectDisposedException("Disposed");
            }
        }
        /// <summary>
        /// メモリ解放
        /// </summary>
        /// <param name="disposing">finallyによるものか</param>
        /// <returns>解放成功の時はtrue</returns>
        protected virtual bool Dispose(bool disposing)
        {
            // The base has nothing to release. Overrides return false to signal that disposal did
            // not complete.
            return true;
        }

    }
}
