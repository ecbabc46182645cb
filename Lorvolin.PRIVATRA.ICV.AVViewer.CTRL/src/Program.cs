using System;
using Lorvolin.PRIVATRA.ICV.APFW.Core;

namespace Lorvolin.PRIVATRA.ICV.AVViewer.CTRL
{
    static class Program
    {
        /// <summary>
        /// メイン関数
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Hands control to the framework, which runs the application class named in the config
            // (AVViewerMainCTRL) and starts the child processes listed there.
            ICVApplication.Run();
        }
    }
}
