using System;

namespace Lorvolin.PRIVATRA.ICV.APFW.Core
{
    /// <summary>
    /// アプリケーションイベント引数 (AppMain, AppTerm)
    /// </summary>
    public class ICVAppEventArgs : EventArgs
    {
    }
}
