namespace Lorvolin.PRIVATRA.ICV.BEC.Operator
{
    /// <summary>
    /// Azureプロキシアップロードサーバー情報
    /// </summary>
    public class AzureProxyInfo
    {
        /// <summary>
        /// ホスト
        /// </summary>
        public string ip;

        /// <summary>
        /// ポート
        /// </summary>
        public string port;

        /// <summary>
        /// バッファリングのOnOff
        /// </summary>
        public string bufferingOnOff;

        /// <summary>
        /// バッファリングの時間
        /// </summary>
        public int bufferingTime;
    }
}
