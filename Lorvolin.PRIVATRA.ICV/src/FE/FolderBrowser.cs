using System;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Interop;

namespace Lorvolin.PRIVATRA.ICV.FE
{
    /// <summary>
    /// Folder choice dialog over a WPF window: SelectFolder is the folder shown first,
    /// DirectoryPath the folder chosen.
    /// </summary>
    public class FolderBrowser : IDisposable
    {
        private readonly FolderBrowserDialog dialog = new FolderBrowserDialog();

        public string SelectFolder
        {
            get { return this.dialog.SelectedPath; }
            set { this.dialog.SelectedPath = value; }
        }

        public string DirectoryPath
        {
            get { return this.dialog.SelectedPath; }
        }

        public DialogResult ShowDialog(Window owner)
        {
            return this.dialog.ShowDialog(DialogOwner.Of(owner));
        }

        public void Dispose()
        {
            this.dialog.Dispose();
        }
    }

    /// <summary>
    /// A WPF window as the owner of a Windows Forms dialog (null when there is none).
    /// </summary>
    internal class DialogOwner : System.Windows.Forms.IWin32Window
    {
        private readonly IntPtr handle;

        private DialogOwner(IntPtr handle)
        {
            this.handle = handle;
        }

        public IntPtr Handle
        {
            get { return this.handle; }
        }

        internal static System.Windows.Forms.IWin32Window Of(Window window)
        {
            return (window == null) ? null : new DialogOwner(new WindowInteropHelper(window).Handle);
        }
    }
}
