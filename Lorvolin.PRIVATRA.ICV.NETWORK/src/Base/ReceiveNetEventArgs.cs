using System.IO;
using System.Net;

using Lorvolin.PRIVATRA.ICV.COMMON.Local;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;
using Lorvolin.PRIVATRA.ICV.NETWORK.LOG;

namespace Lorvolin.PRIVATRA.ICV.NETWORK.Base
{
    /// <summary>
    /// 受信時引数を管理するクラス
    /// </summary>
    public class ReceiveNetEventArgs
    {

        /// <summary>
        /// 送りデータ
        /// </summary>
        protected SendDataPack dataPack;

        /// <summary>
        /// 送りファイルパス
        /// 同一PCの場合のみに利用
        /// TCP/NTに関わらず入る（ICV-NTは受け渡し方法が違う。ICV-NTは仕様上ファイルパスは入らない）
        /// FilePath　→　実際にファイルのパス
        /// FilePath is Empty　→　実際にファイルパスにいた場合の引数（ICV-NTの場合は入らない）
        /// </summary> 
        protected string filePath = string.Empty;

        /// <summary>
        /// 受信結果
        /// </summary>
        protected bool success = true;

        /// <summary>
        /// 送信サイズ
        /// 同じPC内の場合はファイルサイズを入れる。
        /// </summary>
        protected long size;

        /// <summary>
        /// リモート機器のＩＰアドレス、ポート（送信者側の情報）
        /// </summary>
        protected IPEndPoint remote;



        /// <summary>
        /// を取得
        /// 送りデータ
        /// </summary>
        public SendDataPack DataPack
        {
            get { return dataPack; }
        }

        /// <summary>
        /// を取得
        /// 送りファイルパス
        /// 同一PCの場合のみに利用
        /// </summary>
        public string FilePath
        {
            get { return filePath; }
        }

        /// <summary>
        /// 受信の結果
        /// </summary>
        public bool Success
        {
            get { return success; }
        }

        /// <summary>
        /// 受け渡してきたデータの大きさ
        /// </summary>
        public long Size
        {
            get { return size; }
        }
        /// <summary>
        /// リモート機器の情報
        /// </summary>
        public IPEndPoint Remote
        {
            get { return remote; }
        }






        /// <summary>
        /// 通常の構成
        /// </summary>
        /// <param name="data">送るデータ</param>
        public ReceiveNetEventArgs(SendDataPack data, IPEndPoint remPoint)
        {
            // Network receive with no file path. The remote endpoint is stored as given.
            this.dataPack = data;
            this.filePath = string.Empty;
            this.remote = remPoint;

            //終了したので
            if (data == null)
                success = false;
        }
        /// <summary>
        /// 通常の構成(成功の結果を入れれる)
        /// </summary>
        /// <param name="data">送るデータ</param>
        /// <param name="success">受信の成功と失敗</param>
        public ReceiveNetEventArgs(SendDataPack data, IPEndPoint remPoint, bool success)
        {
            // The caller's flag is used even when data is null.
            this.dataPack = data;
            this.filePath = string.Empty;
            this.remote = remPoint;
            this.success = success;

        }
        /// <summary>
        /// 通常の構成
        /// </summary>
        /// <param name="path">送るデータのパス</param>
        /// <param name="data">送るデータ</param>
        public ReceiveNetEventArgs(SendDataPack data, string path, IPEndPoint remPoint)
        {
            // Init runs first because it clears dataPack, so the pack is kept with the path.
            this.Init(ref path, ref remPoint);
            this.dataPack = data;
        }
        /// <summary>
        /// 通常の構成(成功の結果を入れれる)
        /// </summary>
        /// <param name="path">送るデータのパス</param>
        /// <param name="data">送るデータ</param>
        /// <param name="success">受信の成功と失敗</param>
        public ReceiveNetEventArgs(SendDataPack data, string path, IPEndPoint remPoint, bool success)
        {
            // Init runs first because it clears dataPack, and this order lets the pack be kept.
            // Swapping these lines would lose it.
            this.Init(ref path, ref remPoint);
            this.dataPack = data;
            this.success = success;

        }



        /// <summary>
        /// 通常の構成
        /// </summary>
        /// <param name="path">送るデータのパス</param>
        public ReceiveNetEventArgs(string path, IPEndPoint remPoint)
        {
            // A null or empty path sets Success to false.
            this.Init(ref path, ref remPoint);
        }
        /// <summary>
        /// 通常の構成(成功の結果を入れれる)
        /// </summary>
        /// <param name="path">送るデータのパス</param>
        /// <param name="success">受信の成功と失敗</param>
        public ReceiveNetEventArgs(string path, IPEndPoint remPoint, bool success)
        {
            // The caller's flag replaces any failure that Init set for an empty path.
            this.Init(ref path, ref remPoint);
            this.success = success;

        }




        /// <summary>
        /// ファイルパス指定時の初期化
        /// </summary>
        /// <param name="path">送るデータのパス</param>
        /// <param name="remPoint">リモート機器の情報</param>
        protected void Init(ref string path, ref IPEndPoint remPoint)
        {
            // Path-based receive. Size is taken from the file only if it exists, otherwise it
            // stays 0.
            this.dataPack = null;
            this.filePath = path;
            this.remote = remPoint;
            this.size = 0;


            //ディレクトリがなかったらStop
            if (string.IsNullOrEmpty(path))
            {
                success = false;
                return;
            }


            // A missing file leaves Success true with Size 0.
            if (File.Exists(path))
            {
                try
                {
                    FileInfo inf = new FileInfo(path);
                    size = inf.Length;
                }
                catch
                {
                    // An unreadable file, such as one with denied access, also gives Size 0.
                    size = 0;
                }
            }

        }



    }
}
