using Lorvolin.PRIVATRA.ICV.FE;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// 共有イベント（FEUICommonData.BroadCast）のハンドラ
    /// </summary>
    public delegate void BroadcastEventDelegater(object sender, BroadcastEventType type, params object[] param);
}
