using System.Windows;
using System.Windows.Controls;

namespace Lorvolin.PRIVATRA.ICV.WPF.CustomControl
{
    /// <summary>
    /// Text box that takes text or a file name dropped on it: the text replaces the box's text,
    /// a dropped file gives its path.
    /// </summary>
    public class DragDropTextBox : TextBox
    {
        public DragDropTextBox()
        {
            this.AllowDrop = true;
        }

        protected override void OnPreviewDragOver(DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop) || e.Data.GetDataPresent(DataFormats.Text))
            {
                e.Effects = DragDropEffects.Copy;
                e.Handled = true;
                return;
            }
            base.OnPreviewDragOver(e);
        }

        protected override void OnPreviewDrop(DragEventArgs e)
        {
            string[] files = e.Data.GetData(DataFormats.FileDrop) as string[];
            string text = (files != null && files.Length > 0) ? files[0] : e.Data.GetData(DataFormats.Text) as string;
            if (text != null && !this.IsReadOnly)
            {
                this.Text = text;
                this.CaretIndex = this.Text.Length;
                e.Handled = true;
                return;
            }
            base.OnPreviewDrop(e);
        }
    }
}
