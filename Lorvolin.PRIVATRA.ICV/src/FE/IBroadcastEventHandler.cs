namespace Lorvolin.PRIVATRA.ICV.FE
{
    /// <summary>
    /// ブロ－ドキャストイベントハンドラ
    /// </summary>
    public interface IBroadcastEventHandler
    {
        /// <summary>
        /// ブロ－ドキャストイベントメソッド
        /// </summary>
        /// <param name="sender">FESDKオブジェクト送信者</param>
        /// <param name="type">イベント種別</param>
        /// <param name="param">可変パラメータ</param>
        void BroadcastEvent(
            object sender,
            BroadcastEventType type,
            params object[] param);
    }
}
