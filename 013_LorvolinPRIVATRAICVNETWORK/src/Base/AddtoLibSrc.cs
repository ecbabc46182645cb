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
    }
    #endregion
}
