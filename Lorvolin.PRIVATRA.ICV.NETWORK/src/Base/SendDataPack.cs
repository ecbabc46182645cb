using System;
using System.Net;

namespace Lorvolin.PRIVATRA.ICV.NETWORK.Base
{
    /// <summary>送受信するデータパック (BinaryFormatter でシリアライズされる)</summary>
    [Serializable]
    public class SendDataPack
    {
        /// <summary>通常データ</summary>
        public const int NORMAL_DATA = 1;

        private long kind;
        private int packID;
        private int code;
        private object dataObject;
        private string filePath;
        private long dataOffset;
        private long dataEndPos;
        private EndPoint hostEndPoint;
        private bool encrypt;

        public SendDataPack(long kind, int packID, object dataObject)
        {
            this.kind = kind;
            this.packID = packID;
            this.dataObject = dataObject;
        }

        public SendDataPack(long kind, int packID, int code, object dataObject)
            : this(kind, packID, dataObject)
        {
            this.code = code;
        }

        /// <summary>ファイル送信 (filePath の dataOffset 以降を送る)</summary>
        public SendDataPack(long kind, int packID, string filePath, int code, long dataOffset)
            : this(kind, packID, null, filePath, code, dataOffset)
        {
        }

        /// <summary>データとファイルの送信 (filePath の dataOffset 以降を送る)</summary>
        public SendDataPack(long kind, int packID, object dataObject, string filePath, int code, long dataOffset)
            : this(kind, packID, code, dataObject)
        {
            this.filePath = filePath;
            this.dataOffset = dataOffset;
        }

        /// <summary>データとファイルの送信 (filePath の dataOffset から dataEndPos の手前までを送る)</summary>
        public SendDataPack(long kind, int packID, object dataObject, string filePath, int code, long dataOffset, long dataEndPos)
            : this(kind, packID, dataObject, filePath, code, dataOffset)
        {
            this.dataEndPos = dataEndPos;
        }

        /// <summary>パックID (処理種別)</summary>
        public int PackID
        {
            get { return packID; }
        }

        /// <summary>送信データ</summary>
        public object DataObject
        {
            get { return dataObject; }
        }

        /// <summary>送信ファイルパス (ファイルを送らない時は null)</summary>
        public string FilePath
        {
            get { return filePath; }
        }

        /// <summary>ファイル送信開始位置</summary>
        public long DataOffset
        {
            get { return dataOffset; }
        }

        /// <summary>ファイル送信終了位置 (DataOffset 以下なら末尾まで)</summary>
        public long DataEndPos
        {
            get { return dataEndPos; }
        }

        /// <summary>送信元のローカルエンドポイント (送信時に設定)</summary>
        public EndPoint HostEndPoint
        {
            get { return hostEndPoint; }
            set { hostEndPoint = value; }
        }

        /// <summary>暗号化して送られたか</summary>
        public bool Encrypt
        {
            get { return encrypt; }
            set { encrypt = value; }
        }
    }
}
