/*
 * Defines the UDP transport contract: broadcast, addressed and asynchronous sends of a
 * SendDataPack passed by ref, and receiving on a port through a ReceiveDataHandler. The send and
 * receive calls return an NTErrorID, and AsyncDoingCount reports pending asynchronous sends.
 * IgnoreInfo bundles an ignore flag, a counter, a start time and an address list.
 */
using System;
using System.Collections.Generic;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;
using System.Threading;

namespace Lorvolin.PRIVATRA.ICV.NETWORK.Base {
    #region UDP
    #region Interface IUdpCom
    /// <summary>UDP通信 IF</summary>
    public interface IUdpCom : IDisposable {

        /// <summary>受信完了でブロック(受信後直ちにResultさせない)する/しない設定</summary>
        bool BlockReceive { get; set; }
        /// <summary>アプリケーション側で自由に使用可能なクラスオブジェクト</summary>
        ManualResetEvent UserWaitEvent { get; set; }
        /// <summary>アプリケーション側で自由に使用可能なクラスオブジェクト</summary>
        object UserObject { get; set; }

        /// <summary>Async送信数</summary>
        int AsyncDoingCount { get; }

        /// <summary>暗号化をしていれば true、暗号化をしていなければ false、一切の暗号化要求がなければ null</summary>
        bool? UseEncrypt { get; set; }

        /// <summary>クローズ</summary>
        void Close();

        /// <summary>ブロードキャスト送信</summary>
        NTErrorID SendDataBC(ref SendDataPack data, int port);
        /// <summary>送信</summary>
        NTErrorID SendData(ref SendDataPack data, string hostName, int port);
        /// <summary>送信(非同期)</summary>
        NTErrorID SendDataAsync(ref SendDataPack data, string hostName, int port);
        /// <summary>受信設定</summary>
        NTErrorID StartReceive(int port, ReceiveDataHandler handler);
    }
    #endregion
    #endregion

    /// <summary>
    /// Because this is a struct, a copy copies only the list reference, so copies share and modify
    /// one ignoreIPAddress list.
    /// </summary>
    public struct IgnoreInfo {
        public bool isIgnore;
        public int ignoreCount;
        public DateTime ignoreStartTime;
        /// <summary>
        /// Null in a default IgnoreInfo, where ignoreStartTime is also DateTime.MinValue; assign a
        /// list before adding addresses.
        /// </summary>
        public List<System.Net.IPAddress> ignoreIPAddress;
    }
}
