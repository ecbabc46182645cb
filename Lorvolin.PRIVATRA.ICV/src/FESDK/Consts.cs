namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// 設定で使う番号
    /// </summary>
    public static class Consts
    {
        /// <summary>
        /// ネットワーク設定のポート番号(NetworkInfoVer25: 0:PC接続(ダウンロード) 1:配信LAN 2:無線LAN1 3:VPU4000ではUHD)
        /// </summary>
        public enum NETWORK_INDEX
        {
            DOWNLOAD = 0,
            UHD = 3,
        }

        /// <summary>
        /// 5項目(組織・班・シフト・地域・ソース)の番号
        /// </summary>
        public enum FIVE_FIELD_INDEX
        {
            CLASSIFY1 = 0,
            CLASSIFY2,
            CLASSIFY3,
            CLASSIFY4,
            CLASSIFY5,
        }
    }
}
