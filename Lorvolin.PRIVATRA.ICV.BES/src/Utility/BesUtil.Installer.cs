using System.Runtime.InteropServices;

namespace Lorvolin.PRIVATRA.ICV.BES.Utility
{
    internal partial class BesUtil
    {
        /// <summary>
        /// The Windows Installer automation object (COM class WindowsInstaller.Installer), used
        /// through the WindowsInstaller.Installer interface.
        /// </summary>
        [ComImport, Guid("000C1090-0000-0000-C000-000000000046")]
        internal class Installer
        {
        }
    }
}
