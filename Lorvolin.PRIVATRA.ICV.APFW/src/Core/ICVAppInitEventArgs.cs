namespace Lorvolin.PRIVATRA.ICV.APFW.Core
{
    /// <summary>
    /// アプリケーション初期化引数 (AppInit)
    /// </summary>
    public class ICVAppInitEventArgs : ICVAppEventArgs
    {
        /// <summary>trueにするとAppMainを呼ばずに起動を終える</summary>
        public bool Cancel { get; set; }

        /// <summary>Cancel時のプロセス終了コード</summary>
        public ICVAppExitCode ExitCode { get; set; }
    }
}
