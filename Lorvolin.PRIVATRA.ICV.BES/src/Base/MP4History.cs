namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// MP4履歴 サービス種別
    /// </summary>
    public enum MP4HistorySvcKind
    {
        Clip = 0,
        Redact = 1,
        Publish = 2,
        Export = 3,
        Edit = 4,
    }

    /// <summary>
    /// MP4履歴 クリップ操作種別
    /// </summary>
    public enum MP4HistoryActionClipKind
    {
        /// <summary>
        /// Each action enum numbers from 0 on its own, so Failure is 3 here and in Redact but 1 in
        /// Edit, Export and Publish. Read an action value only together with its MP4HistorySvcKind.
        /// </summary>
        Register = 0,
        Start = 1,
        Finish = 2,
        Failure = 3,
    }

    /// <summary>
    /// MP4履歴 編集操作種別
    /// </summary>
    public enum MP4HistoryActionEditKind
    {
        Edit = 0,
        Failure = 1,
    }

    /// <summary>
    /// MP4履歴 抽出操作種別
    /// </summary>
    public enum MP4HistoryActionExportKind
    {
        Finished = 0,
        Failure = 1,
    }

    /// <summary>
    /// MP4履歴 公開操作種別
    /// </summary>
    public enum MP4HistoryActionPublishKind
    {
        Issued = 0,
        Failure = 1,
    }

    /// <summary>
    /// MP4履歴 墨消し操作種別
    /// </summary>
    public enum MP4HistoryActionRedactKind
    {
        Start = 0,
        ReIngest = 1,
        Cancel = 2,
        Failure = 3,
    }
}
