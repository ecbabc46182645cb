namespace Lorvolin.PRIVATRA.ICV.BES.Local
{
    internal partial class DBContentsManager
    {
        /// <summary>Extension a file carries while it is being uploaded (RemoveUploadingExtention takes it off).</summary>
        private const string FILE_EXTENTION_UPLOADING = ".par";
    }
}
