namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// DVDバーン用：複数枚書き込みの1枚ごとの進捗状態（DispDVDMultiBurnProgressStatus に渡す値）
    /// </summary>
    public enum DVDBurnMultiStatus
    {
        /// <summary>書き込み待ち</summary>
        Waiting,
        /// <summary>書き込み中</summary>
        Write,
        /// <summary>検証中</summary>
        Verify,
        /// <summary>完了</summary>
        Complete,
    }
}
