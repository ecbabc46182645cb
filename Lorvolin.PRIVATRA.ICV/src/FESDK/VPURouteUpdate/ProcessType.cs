namespace Lorvolin.PRIVATRA.ICV.FESDK.VPURouteUpdate
{
    /// <summary>
    /// プロセスタイプ(CommonInfo.execute の処理方向)
    /// </summary>
    public enum ProcessType
    {
        /// <summary>VPUへ送信</summary>
        Send,
        /// <summary>VPUから受信</summary>
        Receive,
        /// <summary>BE側の受信(Receive と同じ)</summary>
        RECEIVE = Receive,
        /// <summary>BE側のターゲット情報送信(Send と同じ)</summary>
        TargetInfo = Send,
    }
}
