using Lorvolin.PRIVATRA.ICV.FESDK;

namespace Lorvolin.PRIVATRA.ICV.SDK.SSD
{
    /// <summary>
    /// SSDフォーマット情報クラス
    /// </summary>
    public class SSDFormatInfo
    {
        /// <summary>
        /// クライアント情報
        /// </summary>
        public ClientType client { get; set; }

        /// <summary>
        /// スロット
        /// </summary>
        public string slot { get; set; }

        /// <summary>
        /// クイックフォーマット情報
        /// </summary>
        public bool quick { get; set; }

        /// <summary>
        /// タイムアウト
        /// </summary>
        public int timeoutSec { get; set; }
    }
}
