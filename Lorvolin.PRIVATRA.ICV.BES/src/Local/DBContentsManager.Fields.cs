namespace Lorvolin.PRIVATRA.ICV.BES.Local
{
    internal partial class DBContentsManager
    {
        /// <summary>Extension a file carries while it is being uploaded (RemoveUploadingExtention takes it off).</summary>
        private const string FILE_EXTENTION_UPLOADING = ".par";

        /// <summary>Extension of an ordinary event bookmark.</summary>
        private const string FILE_EXTENTION_NORMAL_BOOKMARK = ".xml";

        /// <summary>Extension of the bookmark of one part of a divided event.</summary>
        private const string FILE_EXTENTION_DIVIDED_BOOKMARK = ".x_1";

        /// <summary>Extension of the full bookmark of a divided event (renamed to .xml once every file is there).</summary>
        private const string FILE_EXTENTION_FULL_BOOKMARK = ".x_2";

        /// <summary>System ID of the contents this instance registers files of.</summary>
        private short sysID;

        /// <summary>Entity ID of the contents; 0 or less while it is not registered (IsRegistered).</summary>
        private int entityID;

        /// <summary>User the registration is done for; 0 or less for the server itself.</summary>
        private int userID;

        /// <summary>Save folder of the contents, found by GetSavePath and kept.</summary>
        private string savePath;

        /// <summary>Request ID of the MP4 conversion the uploaded files belong to (MP4 contents only).</summary>
        private long requestID;
    }
}
