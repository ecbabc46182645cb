/*
 * Gives FE objects one dispose pattern: the derived class releases its resources in Dispose(bool),
 * and only a true result marks the object disposed and takes it off the finalizer queue. Derived
 * members call CheckDispose to refuse work once that mark is set.
 */
using System;
using Lorvolin.PRIVATRA.ICV.APFW.Core;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// FE側の破棄処理の基底クラス(BECommunication, FEStreamingClient)
    /// </summary>
    public abstract class FEDisposable : IDisposable
    {
        private bool disposed = false; // 既に Dispose メソッドが呼び出されたかどうか

        /// <summary>
        /// 派生クラスの解放処理。trueを返したときだけ破棄済みとする
        /// </summary>
        protected abstract bool Dispose(bool disposing);

        ~FEDisposable()
        {
            // Exceptions are swallowed because one that escapes a finalizer ends the process.
            try
            {
                Dispose(false);
            }
            catch
            {
            }
        }

        public void Dispose()
        {
            // On false the mark stays clear and finalization stays registered, so a later Dispose
            // call or the finalizer runs the derived cleanup again.
            if (Dispose(true))
            {
                this.disposed = true;
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// 破棄済みでなければtrue。破棄済みならfalse(outputLogがtrueのときはログを出す)
        /// </summary>
        protected bool CheckDispose(bool outputLog)
        {
            if (this.disposed)
            {
                if (outputLog)
                {
                    ICVApplication.AppLogger.Error("Disposed");
                }
                return false;
            }
            return true;
        }
    }
}
