using System;

namespace Lorvolin.PRIVATRA.ICV.NETWORK.Base
{
    /// <summary>BES が FE へ UDP ブロードキャストする接続案内 (更新ポートと各処理の間隔)</summary>
    [Serializable]
    public class BroadCastInfo
    {
        /// <summary>接続先(更新)ポート</summary>
        public int port;
        /// <summary>アップデート間隔 (0 以下は変更なし)</summary>
        public int UpdateInterval;
        /// <summary>アップロード間隔 (0 以下は変更なし)</summary>
        public int UploadInterval;
        /// <summary>アップロードエラー時の間隔 (0 以下は変更なし)</summary>
        public int UploadErrInterval;
        /// <summary>ログアップロード間隔 (0 以下は変更なし)</summary>
        public int UploadLogInterval;
        /// <summary>送信元のバージョン</summary>
        public string Version;
    }
}
