using System;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;
using System.Net;
using System.Threading;

namespace Lorvolin.PRIVATRA.ICV.NETWORK.Base {
    #region TCP
    #region Interface ITcpCom
    /// <summary>TCP通信 IF</summary>
    public interface ITcpCom : IDisposable {
        /// <summary>ホスト名</summary>
        string Host { get; set; }
        /// <summary>ポート番号</summary>
        int Port { get; set; }
        /// <summary>コネクションの状態</summary>
        bool Connected { get; }

        /// <summary>送信進捗率 0-100 (未送信はマイナス値)</summary>
        int SendPrg { get; set; }
        /// <summary>受信進捗率 0-100 (未受信はマイナス値)</summary>
        int RecPrg { get; set; }

        /// <summary>受信サイズ</summary>
        long RecSize { get; set; }
        /// <summary>送信サイズ</summary>
        long SendSize { get; set; }

        /// <summary>ローカル側アドレス</summary>
        EndPoint EndPoint { get; }
        /// <summary>リモート側アドレス</summary>
        EndPoint RemotePoint { get; }

        /// <summary>テンポラリフォルダ</summary>
        string TempPath { get; set; }
        /// <summary>テンポラリファイルパス</summary>
        string TempFile { get; set; }
        /// <summary>受信完了後にテンポラリファイルの削除要否</summary>
        bool DelFile { get; set; }

        /// <summary>受信完了でブロック(受信後直ちにResultさせない)する/しない設定</summary>
        bool BlockReceive { get; set; }
        /// <summary>アプリケーション側で自由に使用可能なクラスオブジェクト</summary>
        ManualResetEvent UserWaitEvent { get; set; }
        /// <summary>アプリケーション側で自由に使用可能なクラスオブジェクト</summary>
        object UserObject { get; set; }

        /// <summary>転送速度(bps)</summary>
        int TransferRate { get; }

        /// <summary>ソケット送信バッファサイズ</summary>
        int SendBufferSize { get; set; }
        /// <summary>ソケット受信バッファサイズ</summary>
        int ReceiveBufferSize { get; set; }
        /// <summary>受信データ分割サイズ</summary>
        int DataRecvUnitSize { get; set; }
        /// <summary>送信データ分割サイズ</summary>
        int DataSendUnitSize { get; set; }

        /// <summary>暗号化をしていれば true、暗号化をしていなければ false、一切の暗号化要求がなければ null</summary>
        bool? UseEncrypt { get; set; }

        /// <summary>リスナー開始</summary>
        NTErrorID StartListener(ListenerEventHandler notify, object obj);
        /// <summary>リスナー終了</summary>
        NTErrorID StopListener();

        /// <summary>接続</summary>
        NTErrorID Connect();
        /// <summary>クローズ</summary>
        void Close();

        /// <summary>送信キャンセル</summary>
        /// <returns></returns>
        NTErrorID SendCancel();

        /// <summary>送信</summary>
        /// <param name="data"></param>
        /// <param name="bg">送信Thread-BackgroundSetting</param>
        /// <param name="handler">送信完了受けるハンドラ(備忘:bgでない設定だと送信完了までスレッド占有してしまうため、使用の際は自己責任で、必ずnull指定できるように)</param>
        /// <returns></returns>
        NTErrorID SendData(ref SendDataPack data, bool bg, SendResultHandler handler);
        /// <summary>送信</summary>
        /// <param name="datasize"></param>
        /// <param name="sendhandler"></param>
        /// <param name="rlthandler"></param>
        /// <returns></returns>
        NTErrorID SendStreamData(long datasize, SendDataHandler sendhandler, SendResultHandler rlthandler);

        /// <summary>受信設定</summary>
        NTErrorID StartReceive(ReceiveDataHandler handler);

        /// <summary>進捗ゼロにする</summary>
        void ClearPrg();

        /// <summary>指定フォルダが存在する(保存先指定されてる)か否か</summary>
        /// <returns></returns>
        bool IsSetFolder();

        /// <summary>通信暗号化が必要か否か</summary>
        /// <returns></returns>
        bool IsRequiredEncrypt();
    }
    #endregion

    #region Enum ListenerCode
    /// <summary>リスナーのイベントコード(リスナー起動中の自機への接続要求から接続完了を通知する契機です。)</summary>
    public enum ListenerCode {

        /// <summary>接続(Receiveの直後に生じます。受信失敗時エラーID。EventArgsにソケットあり)</summary>
        LCCONNECT = 1,
        /// <summary>切断(TcpCloseの直後に生じます)</summary>
        LCDISCONNECT,
    }
    #endregion

    #region Delegate ListenerEventHandler
    /// <summary>リスナーイベントハンドラデリゲート</summary>
    public delegate void ListenerEventHandler(object sender, ListenerEventArgs e);
    #endregion

    #region Delegate ReceiveDataHandler
    /// <summary>データを受信した際に発火するイベント</summary>
    public delegate void ReceiveDataHandler(object sender, ReceiveNetEventArgs e);
    #endregion

    #region Delegate SendDataHandler
    /// <summary>送信データを要求する際に発火するイベント</summary>
    public delegate void SendDataHandler(object sender, ref SendDataArgs e);
    /// <summary>送信結果を通知するイベント</summary>
    public delegate void SendResultHandler(object sender, SendResultArgs e);
    /// <summary>データを送信した際に発火するイベント</summary>
    public delegate void SendStreamDataHandler(object sender, ref SendStreamDataArgs e);
    #endregion
    #endregion
}
