/*
 * Lists where an item added to the library came from, numbered 0 to 10, with Nothing = 0 as the
 * default value. EXTERNAL is a second name for value 2 (OutsideMedia).
 */
namespace Lorvolin.PRIVATRA.ICV.NETWORK.Base {
    #region AddtoLibSrc
    /// <summary>ライブラリ追加元</summary>
    public enum AddtoLibSrc {
        /// <summary>不明</summary>
        Nothing = 0,
        /// <summary>取込みエリア</summary>
        IngestArea = 1,
        /// <summary>外部メディア</summary>
        OutsideMedia = 2,
        /// <summary>ディレクトリ直接</summary>
        DirectoryDirect = 3,
        /// <summary>外部メディア</summary>
        EXTERNAL = OutsideMedia,
        /// <summary>メディア取込み(リードゲート)</summary>
        Readgate = 4,
        /// <summary>センター</summary>
        Center = 5,
        /// <summary>ストリームデータ</summary>
        StreamData = 6,
        /// <summary>アプリのローカル</summary>
        AppLocal = 7,
        /// <summary>FE経由</summary>
        FEBASE = 8,
        /// <summary>ライブラリ自動追加</summary>
        AddLib = 9,
        /// <summary>
        /// Autoaddtolib shares value 9 with AddLib, so the two cannot both be case labels in one
        /// switch.
        /// </summary>
        Autoaddtolib = AddLib,
        /// <summary>FMのユーザーが追加</summary>
        ADDED_BY_FM_USER = 10,
    }
    #endregion
}
