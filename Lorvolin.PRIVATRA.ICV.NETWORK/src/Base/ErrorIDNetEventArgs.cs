namespace Lorvolin.PRIVATRA.ICV.NETWORK.Base {
    #region ErrorIDNetEventArgs
    /// <summary>エラーID番号：ネットワーク</summary>
    public enum ErrorIDNetEventArgs {
        /// <summary>対象外</summary>
        Other = -1,
        /// <summary>ファイルIOエラー</summary>
        FileIO = -100,
    }
    #endregion
}
