namespace Lorvolin.PRIVATRA.ICV.NETWORK.Base {

    #region DownloadStruct
    /// <summary>DownloadInfo</summary>
    public struct DownloadInfo {
        /// <summary>Download Path (local path) </summary>
        public string downPath;
    }
    #endregion
}
