using Lorvolin.PRIVATRA.ICV.APFW.Core;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// 認証用SSD制限APIに該当する機能を列挙
    /// </summary>
    [ICVApplicationAPI]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public interface IICVSSDServiceAPI
    {
        #region 認証用SSD制限API
        /// <summary>
        /// <para>ロック状態のSSDのSerialNumberを取得する</para>
        /// <para>一つも無効になっていなければ、要素数0</para>
        /// </summary>
        /// <returns>取得結果</returns>
        [ICVAPI(0, MsgSyncType.Sync)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        string[] GetUnlockFailedSSD();

        #endregion
    }
}
