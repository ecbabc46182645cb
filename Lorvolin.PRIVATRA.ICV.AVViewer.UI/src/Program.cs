/*
 * Process entry point that hands startup over to ICVApplication.Run.
 */
using System;
using Lorvolin.PRIVATRA.ICV.APFW.Core;

namespace Lorvolin.PRIVATRA.ICV.AVViewer.UI
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            ICVApplication.Run();
        }
    }
}
