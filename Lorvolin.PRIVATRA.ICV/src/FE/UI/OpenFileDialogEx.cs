/*
 * Wraps a Windows Forms open-file dialog so a WPF window can own it: Filter is set before
 * ShowDialog, and FileName is read after it returns.
 */
using System;
using System.Windows;
using System.Windows.Forms;

namespace Lorvolin.PRIVATRA.ICV.FE.UI
{
    /// <summary>
    /// File open dialog over a WPF window.
    /// </summary>
    public class OpenFileDialogEx : IDisposable
    {
        private readonly OpenFileDialog dialog = new OpenFileDialog();

        public string Filter
        {
            get { return this.dialog.Filter; }
            set { this.dialog.Filter = value; }
        }

        public string FileName
        {
            get { return this.dialog.FileName; }
        }

        public DialogResult ShowDialog(Window owner)
        {
            // The WPF window's handle becomes the owner, so the dialog sits over that window.
            return this.dialog.ShowDialog(DialogOwner.Of(owner));
        }

        public void Dispose()
        {
            this.dialog.Dispose();
        }
    }
}
