/*
 * Sender kind for data sent from the FE, equal to the normal-data kind of SendDataPack.
 */
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// 送信元アプリの種別(SendDataPackのkind)。FEからの送信は通常データと同じ値。
    /// </summary>
    public enum AppReleaseID
    {
        FE = SendDataPack.NORMAL_DATA,
    }
}
