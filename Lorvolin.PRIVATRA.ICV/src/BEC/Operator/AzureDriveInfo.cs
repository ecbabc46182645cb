namespace Lorvolin.PRIVATRA.ICV.BEC.Operator
{
    /// <summary>
    /// アップロードファイル情報
    /// </summary>
    public class AzureDriveInfo
    {
        /// <summary>
        /// ドスパス
        /// </summary>
        public string path;

        /// <summary>
        /// アカウント
        /// </summary>
        public string storageAccount;

        /// <summary>
        /// パスワード
        /// </summary>
        public string password;

        /// <summary>
        /// サーバアドレス
        /// </summary>
        public string serverAddress;

        /// <summary>
        /// 書き込みタイムアウト
        /// </summary>
        public int writetimeout;

        /// <summary>
        /// 書き込みリトライ
        /// </summary>
        public int writeretry;

        /// <summary>
        /// 読み込みタイムアウト
        /// </summary>
        public int readtimeout;

        /// <summary>
        /// 読み込みリトライ
        /// </summary>
        public int readretry;

        /// <summary>
        /// APSを使用するか
        /// </summary>
        public bool isUseAzureProxyServer;

        /// <summary>
        /// APSホスト
        /// </summary>
        public string azureProxySertverHost;

        /// <summary>
        /// APSポート
        /// </summary>
        public string azureProxySertverPort;
    }
}
