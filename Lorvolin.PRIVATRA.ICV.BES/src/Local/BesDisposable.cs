using System;

namespace Lorvolin.PRIVATRA.ICV.BES.Local
{
    /// <summary>
    /// Abstract class to dispose resource disposable.
    /// </summary>
    internal abstract class BesDisposable : IDisposable {

        private bool disposed = false; // 既に Dispose メソッドが呼び出されたかどうかを格納するフラグ
        
        /// <summary>
        /// 解放処理
        /// </summary>
        protected abstract bool Dispose(bool disposing);

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~BesDisposable() {
            Dispose(false);
        }                      

        /// <summary>
        /// パブリック解放処理
        /// </summary>
        public void Dispose() {
            // The finalizer is suppressed only when Dispose(true) returns true, so a subclass
            // returning false is still finalized later with disposing set to false.
            if (Dispose(true))
            {
                this.disposed = true;
                // このオブジェクトのファイナライザが呼び出されないようにします
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// 破棄後の使用対策
        /// </summary>
        protected virtual void ThrowDisposeExcept() {
            // Only Dispose() sets this flag; the finalizer path never does.
            if (this.disposed)
            {
                throw new ObjectDisposedException("Disposed");
            }
        }
    }
}
