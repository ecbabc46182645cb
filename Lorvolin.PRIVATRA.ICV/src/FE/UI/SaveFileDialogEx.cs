/*
 * Wraps a Windows Forms save-file dialog for WPF windows: InitDir, Filter, FileName and DefaultExt
 * are set before ShowDialog, which gets the window's handle as owner, and FileName is read back
 * afterwards.
 */
using System;
using System.Windows;
using System.Windows.Forms;

namespace Lorvolin.PRIVATRA.ICV.FE.UI
{
    /// <summary>
    /// File save dialog over a WPF window; InitDir is the folder shown first.
    /// </summary>
    public class SaveFileDialogEx : IDisposable
    {
        private readonly SaveFileDialog dialog = new SaveFileDialog();

        public string InitDir
        {
            get { return this.dialog.InitialDirectory; }
            set { this.dialog.InitialDirectory = value; }
        }

        public string Filter
        {
            get { return this.dialog.Filter; }
            set { this.dialog.Filter = value; }
        }

        public string FileName
        {
            get { return this.dialog.FileName; }
            // Set before showing, this proposes a name; after OK the getter returns the chosen
            // path.
            set { this.dialog.FileName = value; }
        }

        public string DefaultExt
        {
            get { return this.dialog.DefaultExt; }
            // The dialog appends this extension to a typed name that has none.
            set { this.dialog.DefaultExt = value; }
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
}
