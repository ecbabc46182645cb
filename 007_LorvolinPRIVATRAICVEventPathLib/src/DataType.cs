namespace Lorvolin.PRIVATRA.ICV.EventPathLib
{
    /// <summary>
    /// Order matters only if values are stored as numbers; new members are safest added at the end.
    /// </summary>
    public enum DataType
    {
        Undefined,
        /// <summary>映像</summary>
        Video,
        /// <summary>マイク音声</summary>
        MicAudio,
        /// <summary>カメラ内蔵マイク音声</summary>
        CamAudio,
        /// <summary>メタ</summary>
        Meta,
        /// <summary>ブックマーク</summary>
        Bookmark,
        /// <summary>Wave</summary>
        Bwc2Stream,
        /// <summary>スナップショット</summary>
        Snapshot,
        /// <summary>スナップショットサムネイル</summary>
        SnapshotThumbnail,
        /// <summary>MP4</summary>
        Bwc4Stream

    }
}
