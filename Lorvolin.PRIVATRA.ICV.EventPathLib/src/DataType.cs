/*
 * Lists the kinds of data an event file carries; ParseDataType yields the first ten members from a
 * name's type suffix, and the later names are aliases sharing those values, so LINK (Bwc4Stream +
 * 1 = 10) is the only extra value.
 */
namespace Lorvolin.PRIVATRA.ICV.EventPathLib
{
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
        Bwc4Stream,
        // FE側の別名
        UNKNOWN = Undefined,
        /// <summary>
        /// Aliases hold the same numbers as the members above, so == treats Movie and Video alike,
        /// and ToString on such a value may print either name.
        /// </summary>
        Movie = Video,
        Voice = MicAudio,
        META = Meta,
        BM = Bookmark,
        AV3 = Bwc2Stream,
        MovieVU = Bwc2Stream,
        MP4 = Bwc4Stream,
        FULLSIZEIMAGE = Snapshot,
        THUMBNAIL = SnapshotThumbnail,
        // 再生リストが映像として選ぶ種別: 名前の種別文字の別名(スナップショットは静止画として表示する)
        MovieSP = Snapshot,
        MovieLRF = Bwc4Stream,
        BE_IN_1 = Video,
        SEI = Bwc2Stream,
        BE_IN_2 = Bwc4Stream,
        BE_IN_3 = Snapshot,
        // ParseDataTypeが返さない種別
        LINK = Bwc4Stream + 1,
    }
}
