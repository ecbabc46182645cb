namespace Lorvolin.PRIVATRA.ICV.APL.UI.Entity
{
    /// <summary>
    /// One file of the archive file list: the text shown for it and its path (or URL).
    /// </summary>
    public class FileInfo
    {
        public string Text { get; private set; }

        public string Path { get; private set; }

        public FileInfo(string text, string path)
        {
            this.Text = text;
            this.Path = path;
        }
    }
}
