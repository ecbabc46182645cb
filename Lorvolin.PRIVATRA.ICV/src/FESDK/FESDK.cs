using System;
using System.Threading;

using Lorvolin.PRIVATRA.ICV.SDK;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.Authentication;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// NotifyEvent引数を定義するクラス。StringにCastできない要素はnullになります。
    /// </summary>
    public class NotifyEventArgs : EventArgs
    {
        /// <summary>
        /// message Message要素を保持
        /// </summary>
        private string[] message;

        /// <summary>
        /// Message Message要素を保持のアクセサ
        /// </summary>
        public string[] Message
        {
            get { return this.message; }
            set { this.message = value; }
        }

        /// <summary>
        /// コンストラクタ。
        /// 引数のEventを保持。
        /// </summary>
        /// <param name="msg">引数Eventオブジェクト</param>
        public NotifyEventArgs(object[] msg)
        {
            // The result has the same length as the input; null entries, and entries that are not
            // strings, become null instead of throwing.
            this.message = new string[msg.Length];
            for (int i = 0; i < msg.Length; i++)
            {
                // "as" gives null instead of an exception for non-string elements, so one bad
                // element does not lose the rest.
                this.message[i] = msg[i] as string;
            }
        }
    }

    /// <summary>
    /// VPUNet通信のスタブ
    /// </summary>
    public class VPUNetStub : IVPUNet
    {
        #region フィールド
        /// <summary>
        /// InCarVideoX
        /// </summary>
        private IICVActiveXAPI inCarVideoX;

        /// <summary>
        /// VPU関連のイベントの同期に使うオブジェクト。
        /// </summary>
        private object _lockObj_VPUNet_Connect = new object();

        private VpuType _vpuNet_Connect_Response_vpuType;
        private string _vpuNet_Connect_Response_ipAddress = string.Empty;
        private ResultCode _vpuNet_Connect_Response_resWaitNotify;
        private VPUNetConnectRetCD _vpuNet_Connect_Response_retDetail;
        private bool _vpuNet_Connect_Response_done;
        #endregion

        #region プロパティ 
        /// <summary>
        /// InCarVideoXの参照を返す。
        /// </summary>
        public IICVActiveXAPI GetInCarVideoX
        {
            get { return this.inCarVideoX; }
        }
        #endregion

        #region コンストラクタ

        /// <summary>上位フレームからのVPU接続先変更に伴うUDPソケットリバインド処理用プロパティを取得／設定する</summary>
        public VPUConnectRoute PrecedeVPUConnectRoute
        {
            // Passes straight through to the network object; the rebind happens on that side.
            get { return inCarVideoX.VPUNet_GetPrecedeVPUConnectRoute(); }
            set { inCarVideoX.VPUNet_SetPrecedeVPUConnectRoute(value); }
        }

        /// <summary>上位フレームからVPU接続試行処理時の接続失敗再試行間隔(ミリ秒)を設定する</summary>
        public int ConnectRetryInterval
        {
            // Value is in milliseconds between connect retries.
            set { inCarVideoX.VPUNet_SetConnectRetryInterval(value); }
        }

        /// <summary>上位フレームからのVPU接続ループ中断要求に伴う切断処理用プロパティを設定する</summary>
        public bool ExitConnectLoop
        {
            // Setting true asks the connect loop on the network side to stop.
            set { inCarVideoX.VPUNet_SetExitConnectLoop(value); }
        }

        /// <summary>
        /// <para>VpuNet用のDispose時の処理を実行します。</para>
        /// <para>DirverモードでのVpuNetDispose時に、別Threadからの接続切断完了待ちを、直ちにキャンセルできるようにする。</para>
        /// </summary>
        /// <param name="flg">true :破棄中。あるいは、破棄のためのVpuNetNormalDiconnect中</param>
        public void SetIsDispose(bool flg)
        {
            // Called with true during disposal so that a wait for disconnect on another thread can
            // be cancelled at once.
            this.inCarVideoX.VPUNet_SetIsDispose(flg);
        }

        /// <summary>
        /// NetStubへ新しいコンストラクタ
        /// InCarVideoX インスタンス生成
        /// </summary>
        /// <param name="client">クライアント種別</param>
        /// <param name="actXApi">ActiveXのAPI</param>
        /// <param name="actXKey">ActiveXのキー</param>
        public VPUNetStub(ClientType client, IICVActiveXAPI actXApi, string actXKey)
        {
            this.inCarVideoX = actXApi;
            // The stub cannot work without its network object, so a failed creation throws instead
            // of leaving an unusable instance.
            if (this.inCarVideoX.CreateVPUNet(client, actXKey) != true)
            {
                throw new ArgumentException(string.Format("Param [{0}] is unknown.", actXKey));
            }
        }
        #endregion

        #region メソッド
        /// <summary>通信タイムアウト時に発生するイベント</summary>
        public event EventHandler Timeout;

        /// <summary>（VPU関連の）イベントが通知されたときに起動する</summary>
        public event NotifyEventHandler Notify;

        /// <summary>アイコン表示に変更があったときに発生するイベント</summary>
        public event IndicatorNotifyDelegate IndicatorNotify;

        /// <summary>
        /// Connect
        /// </summary>
        /// <param name="authInfo">認証情報パック</param>
        /// <param name="evVersion">Evのバージョン</param>
        /// <param name="ipAddress">IPアドレス</param>
        /// <param name="port">ポート番号</param>
        /// <param name="systemName">システム名</param>
        /// <param name="client">クライアント種別</param>
        /// <param name="resWaitNotify">通知待ち結果</param>
        /// <param name="retDetail">接続に失敗したら理由が入る</param>
        /// <returns>VPU種別</returns>
        public VpuType Connect(IoTAuthInfoCFG authInfo, string evVersion, ref string ipAddress, int port, string systemName, ClientType client, out ResultCode resWaitNotify, out VPUNetConnectRetCD retDetail)
        {
            // Clears the previous reply before each call, so an old result can never be returned;
            // the response handler overwrites all four fields.
            this._vpuNet_Connect_Response_vpuType = VpuType.Unknown;
            this._vpuNet_Connect_Response_ipAddress = string.Empty;
            this._vpuNet_Connect_Response_resWaitNotify = ResultCode.Success;
            this._vpuNet_Connect_Response_retDetail = VPUNetConnectRetCD.Unknown;

            // 初回の接続要求のみtrueで送る
            bool doRetry = true;

            do
            {
                // doRetry is true only on the first pass; every repeat caused by an Occupied reply
                // sends false.
                this._vpuNet_Connect_Response_done = false;
                inCarVideoX.VPUNet_ConnectASync(authInfo, evVersion, ipAddress, port, systemName, client, doRetry);

                // 応答を待つ
                lock (this._lockObj_VPUNet_Connect)
                {
                    // Blocks until VPUNet_ConnectASync_Response has set done; there is no timeout,
                    // so the call returns only after a response arrives for each request sent.
                    while (!this._vpuNet_Connect_Response_done) Monitor.Wait(this._lockObj_VPUNet_Connect);
                }

                doRetry = false;
            } while (this._vpuNet_Connect_Response_retDetail == VPUNetConnectRetCD.Occupied);

            VpuType retv = this._vpuNet_Connect_Response_vpuType;
            // ipAddress is a ref parameter and is replaced with the address reported in the reply,
            // which may differ from the one sent.
            ipAddress = this._vpuNet_Connect_Response_ipAddress;
            resWaitNotify = this._vpuNet_Connect_Response_resWaitNotify;
            retDetail = this._vpuNet_Connect_Response_retDetail;

            return retv;
        }

        /// <summary>VPUNet_ConnectASyncメソッドの返答メソッド</summary>
        /// <param name="vpuType">VPU種別</param>
        /// <param name="ipAddress">IPｱﾄﾞﾚｽ</param>
        /// <param name="resWaitNotify">通知待ち結果</param>
        /// <param name="retDetail">接続結果詳細</param>
        public void VPUNet_ConnectASync_Response(VpuType vpuType, string ipAddress, ResultCode resWaitNotify, VPUNetConnectRetCD retDetail)
        {
            // The four fields are written under the lock before the pulse so that Connect, when
            // woken, reads the values of this reply.
            lock (this._lockObj_VPUNet_Connect)
            {
                this._vpuNet_Connect_Response_vpuType = vpuType;
                this._vpuNet_Connect_Response_ipAddress = ipAddress;
                this._vpuNet_Connect_Response_resWaitNotify = resWaitNotify;
                this._vpuNet_Connect_Response_retDetail = retDetail;
                // Pulse wakes one thread waiting in Connect; one that waits later sees done.
                this._vpuNet_Connect_Response_done = true;
                Monitor.Pulse(this._lockObj_VPUNet_Connect);
            }
        }

        /// <summary>
        /// 直近に実行したPI情報通知要求の結果を返す。
        /// </summary>
        /// <returns>１件もなかったら。Listは空になる。</returns>
        public BWCScanInfo GetBWCSearchResult()
        {
            // Returns the result of the last scan request; the list is empty when nothing was
            // found.
            return this.inCarVideoX.VPUNet_GetBWCSearchResult();
        }

        /// <summary>
        /// V25向けにPI情報通知の通知完了タイムアウト時間を変更する。
        /// </summary>
        /// <param name="timeout">タイムアウト時間[msec]</param>
        /// <returns>設定内容が有効化の結果</returns>
        public bool SetPIScanTimeoutToV25(int timeout)
        {
            // Timeout is in milliseconds; the return value says whether the setting took effect.
            return this.inCarVideoX.VPUNet_SetPIScanTimeoutToV25(timeout);
        }

        /// <summary>
        /// Disconnect
        /// </summary>
        /// <returns>bool</returns>
        public bool Disconnect()
        {
            return this.inCarVideoX.VPUNet_Disconnect();
        }

        /// <summary>
        /// VPUNetを認証済の状態にあるか
        /// </summary>
        /// <returns></returns>
        public bool IsAlive()
        {
            return this.inCarVideoX.VPUNet_IsAlive();
        }

        /// <summary>
        /// SendRequest
        /// </summary>
        /// <param name="request">要求メッセージ</param>
        /// <returns>応答メッセージ</returns>
        public string[] SendRequest(params string[] request)
        {
            return this.inCarVideoX.VPUNet_SendRequest(request);
        }

        /// <summary>
        /// SendNotify
        /// </summary>
        /// <param name="notifyMessages">string[] </param>
        /// <returns>bool code </returns>
        public bool SendNotify(params string[] notifyMessages)
        {
            return this.inCarVideoX.VPUNet_SendNotify(notifyMessages);
        }

        /// <summary>
        /// Timeout
        /// </summary>
        /// <param name="actXKey">ActiveXのキー</param>
        public void VPUNet_Timeout(string actXKey)
        {
            // No Timeout subscriber means the callback is ignored.
            if (this.Timeout != null)
            {
                this.Timeout(this, new EventArgs());
            }
        }

        /// <summary>
        /// Notify
        /// </summary>
        /// <param name="actXKey">ActiveXのキー</param>
        /// <param name="args">notify引数 string[]</param>
        public void VPUNet_Notify(string actXKey, NotifyEventArgs args)
        {
            if (this.Notify != null)
            {
                this.Notify(this, args);
            }
        }


        /// <summary>
        /// IndicatorNotifyイベントを発生させる。
        /// </summary>
        /// <param name="actXKey">ActiveXのキー</param>
        /// <param name="code">通知コード</param>
        /// <param name="prm">Object array</param>
        public void VPUNet_IndicatorNotify(string actXKey, NotifyCode code, object[] prm)
        {
            // With no subscriber the indicator change is dropped.
            if (IndicatorNotify != null)
            {
                IndicatorNotify(code, prm);
            }
        }

        /// <summary>
        /// Responseメッセージ破棄用の処理実行に指定する。
        /// </summary>
        /// <param name="flg">false->通常状態へ</param>
        public void Request_SetIsDispose(bool flg)
        {
            // Pass true while disposing so responses are dropped; pass false to return to normal.
            this.inCarVideoX.Request_SetIsDispose(flg);
        }

        /// <summary>
        /// Notifyイベント破棄用の処理実行に指定する。
        /// </summary>
        /// <param name="flg">false->通常状態へ</param>
        public void Notify_SetIsDispose(bool flg)
        {
            // Pass true while disposing so notifications are dropped; pass false to return to
            // normal.
            this.inCarVideoX.Notify_SetIsDispose(flg);
        }

        /// <summary>
        /// FEのIPアドレスを取得する。
        /// </summary>
        /// <returns></returns>
        public string GetFEIPAddress()
        {
            return this.inCarVideoX.VPUNet_GetFEIPAddress();
        }


        /// <summary>
        /// 前回正常に通信確立できたVPUのタイプを取得／設定する。
        /// </summary>
        public VpuType LastConnectVPUType
        {
            get
            {
                return this.inCarVideoX.VPUNet_GetLastConnectVPUType();
            }
            set
            {
                this.inCarVideoX.VPUNet_SetLastConnectVPUType(value);
            }
        }

        #endregion
    }

    /// <summary>
    /// SDK処理FE専用ラッパー
    /// 
    /// This class contains static methods definitions for Creating and Control FrontEnd SDK.
    /// </summary>
    [System.Reflection.Obfuscation(Feature = "-constants", Exclude = false)]
    public class FESDK
    {
        /// <summary>
        /// Avvのキー
        /// </summary>
        public const string ActXID_AVV = "AX_AVV";
        /// <summary>
        /// FE Client ID
        /// </summary>
        public const string ActXID_FE = "AX_FE";
        /// <summary>
        /// BWC ID
        /// </summary>
        public const string AxtXID_FEBWC = "AX_BWC";
        /// <summary>
        /// VPU Control instance.
        /// </summary>
        public static IVpuControl VpuCtrlInstance
        {
            get;
            private set;
        }

        /// <summary>
        /// BWC Control instance.
        /// </summary>
        public static BwcControl BwcCtrlInstance
        {
            get;
            private set;
        }

        /// <summary>
        /// SDK of method for earning an instance of ICVLoggingForFE.
        /// </summary>
        /// <returns></returns>
        public static ICVLoggingForFE GetLogging()
        {
            return FECommon.GetLogging();
        }

        /// <summary>
        /// SDK of method for creating a new instance of VpuControl.
        /// </summary>
        /// <param name="actXApi"></param>
        /// <param name="viewInfoMain">VPU映像の表示先に関する情報(Main)</param>
        /// <param name="viewInfoSub">VPU映像の表示先に関する情報(Sub)</param>
        /// <returns></returns>
        public static IVpuControl CreateObject(IICVActiveXAPI actXApi, FEDef.VideoViewInfo viewInfoMain, FEDef.VideoViewInfo viewInfoSub)
        {
            // Dispose instance if call VpuControl before.
            if (VpuCtrlInstance != null)
            {
                VpuCtrlInstance.Dispose();
                VpuCtrlInstance = null;
            }

            ResultCode resCode = ResultCode.Success;

            // Create instance of VpuControl.
            VpuCtrlInstance = new VpuControl(null, null, string.Empty, 0, ClientType.Frontend, out resCode, VpuType.Unknown, actXApi, FESDK.ActXID_FE, viewInfoMain, viewInfoSub);

            // If an error occurred in the creation of the VpuNet, dispose of the VpuControl.
            if (resCode != ResultCode.Success && VpuCtrlInstance != null)
            {
                VpuCtrlInstance.Dispose();
                VpuCtrlInstance = null;
            }

            // Returns null when creation failed.
            return VpuCtrlInstance;
        }

        /// <summary>
        /// SDK of method for creating a new instance of VpuControl for one recorder, on the BES side.
        /// </summary>
        /// <param name="actXApi"></param>
        /// <param name="evVersion">Evのバージョン</param>
        /// <param name="systemName">システム名</param>
        /// <param name="ipAddress">IPアドレス</param>
        /// <param name="port">ポート番号</param>
        /// <param name="reserve">予約</param>
        /// <param name="vpuType">VPU種別</param>
        /// <param name="authInfo">認証情報パック (null: 認証なし)</param>
        /// <returns></returns>
        public static IVpuControl CreateObject(IICVActiveXAPI actXApi, string evVersion, string systemName, string ipAddress, int port, int reserve, VpuType vpuType, IoTAuthInfoCFG authInfo)
        {
            return CreateObject(actXApi, evVersion, systemName, ipAddress, port, reserve, vpuType, false, authInfo);
        }

        /// <summary>
        /// SDK of method for creating a new instance of VpuControl for one recorder, on the BES side.
        /// Unlike the FE overloads it does not replace VpuCtrlInstance: BES holds one object per recorder.
        /// </summary>
        /// <param name="callFromBES">BESからコールされたか</param>
        /// <returns>null when creation failed</returns>
        public static IVpuControl CreateObject(IICVActiveXAPI actXApi, string evVersion, string systemName, string ipAddress, int port, int reserve, VpuType vpuType, bool callFromBES, IoTAuthInfoCFG authInfo)
        {
            ResultCode resCode = ResultCode.Success;

            VpuControl vpuControl = new VpuControl(evVersion, systemName, ipAddress, port, ClientType.Backend, out resCode, vpuType, actXApi, FESDK.ActXID_FE, null, null);
            if (resCode != ResultCode.Success)
            {
                vpuControl.Dispose();
                return null;
            }
            vpuControl.authInfo = authInfo;
            return vpuControl;
        }


        /// <summary>
        /// SDK of method for creating a new instance of VpuControl for AVV.
        /// </summary>
        /// <param name="actXApi"></param>
        /// <param name="viewInfoMain">VPU映像の表示先に関する情報(Main)</param>
        /// <param name="viewInfoSub">VPU映像の表示先に関する情報(Sub)</param>
        /// <param name="playFiles"></param>
        /// <param name="isBWC"></param>
        /// <returns></returns>
        public static IVpuControl CreateObjectForAVV(IICVActiveXAPI actXApi, FEDef.VideoViewInfo viewInfoMain, FEDef.VideoViewInfo viewInfoSub, StreamFiles playFiles, bool isBWC)
        {
            // Dispose instance if call VpuControl before.
            if (VpuCtrlInstance != null)
            {
                VpuCtrlInstance.Dispose();
                VpuCtrlInstance = null;
            }

            ResultCode resCode = ResultCode.Success;

            // Create instance of VpuControl.
            VpuCtrlInstance = new VpuControlAVV(ClientType.Frontend, out resCode, playFiles, isBWC, actXApi, FESDK.ActXID_AVV, viewInfoMain, viewInfoSub);

            // If an error occurred in the creation of the VpuNet, dispose of the VpuControl.
            if (resCode != ResultCode.Success && VpuCtrlInstance != null)
            {
                VpuCtrlInstance.Dispose();
                VpuCtrlInstance = null;
            }

            return VpuCtrlInstance;
        }

        /// <summary>
        /// SDK of method for creating a new instance of BwcControl.
        /// </summary>
        /// <param name="actXApi"></param>
        /// <returns></returns>
        public static BwcControl CreateObjectBWC(IICVActiveXAPI actXApi)
        {
            // Dispose instance if call BwcControl before.
            if (BwcCtrlInstance != null)
            {
                BwcCtrlInstance.Dispose();
                BwcCtrlInstance = null;
            }

            ResultCode resCode = ResultCode.Success;

            // Create instance of BwcControl.
            BwcCtrlInstance = new BwcControl(ClientType.Frontend, out resCode, actXApi, FESDK.AxtXID_FEBWC);

            // If an error occurred in the creation of the BwcNet, dispose of the BwcControl.
            if (resCode != ResultCode.Success && BwcCtrlInstance != null)
            {
                BwcCtrlInstance.Dispose();
                BwcCtrlInstance = null;
            }

            return BwcCtrlInstance;
        }

        /// <summary>
        /// SDK of method for disposing of instances of VpuControl and BwcControl.
        /// </summary>
        public static void DisposeObject()
        {
            if (VpuCtrlInstance != null)
            {
                // If Dispose throws, the property stays set and the exception is discarded, so the
                // BWC controller is still disposed.
                try { VpuCtrlInstance.Dispose(); VpuCtrlInstance = null; }
                catch { }
            }


            if (BwcCtrlInstance != null)
            {
                // If Dispose throws, the exception is logged and the property keeps its old value.
                try { BwcCtrlInstance.Dispose(); BwcCtrlInstance = null; }
                catch (Exception ex)
                {
                    ICVApplication.AppLogger.Trace(ex);
                }
            }
        }

        /// <summary>ActiveXのVPU向け切断合図</summary>
        /// <param name="actXKey">VPU切断通知があったActiveXのハンドル値</param>
        /// <param name="isDialogShow">VPU切断通知によって親アプリケーションの画面にダイアログを表示する必要があるか否か</param>
        public static void ActX_OnVpuEvDisconnect(string actXKey, bool isDialogShow)
        {
            // The BWC controller gets the disconnect only for the BWC key, but the VPU controller
            // is told for every key, including the BWC key.
            if (null != BwcCtrlInstance && AxtXID_FEBWC.Equals(actXKey))
            {
                BwcCtrlInstance.BwcNet_Disconnect(actXKey, isDialogShow);
            }

            if (null != VpuCtrlInstance)
            {
                VpuCtrlInstance.VpuNet_Disconnect(actXKey, isDialogShow);
            }
        }

        /// <summary>
        /// ActiveXのVPU向け切断合図。
        /// </summary>
        /// <param name="actXKey">actXKey</param>
        /// <param name="handle">ハンドル</param>
        public static void ActX_OnVpuEvDisconnectEx(string actXKey, int handle)
        {
            if (null != VpuCtrlInstance)
            {
                // The handle argument is not forwarded; only the key is.
                VpuCtrlInstance.VpuNet_DisconnectEx(actXKey);
            }
        }

        /// <summary>
        /// ActiveXのメタデータ受け取り
        /// </summary>
        /// <param name="actXKey">ActiveXのハンドル値</param>
        /// <param name="no">番号</param>
        /// <param name="ts">タイムスタンプ</param>
        /// <param name="strElements">データ</param>
        public static void ActX_OnMetaData(string actXKey, int no, string ts, string strElements)
        {
            if (null != VpuCtrlInstance)
            {
                // Only the key and element string are forwarded; the number and timestamp are
                // dropped.
                VpuCtrlInstance.InCarVideoX_OnMetaData(actXKey, strElements);
            }
        }

        /// <summary>
        /// ActiveXのフレーム受け取り
        /// </summary>
        /// <param name="actXKey">ActiveXのハンドル値</param>
        /// <param name="object_num">どこの表示ウインドか</param>
        /// <param name="time_stamp">時刻</param>
        public static void ActX_OnFrameReceived(string actXKey, int object_num, string time_stamp)
        {
            if (null != VpuCtrlInstance)
            {
                // The window number is not forwarded; the receiving controller gets only the key
                // and timestamp.
                VpuCtrlInstance.InCarVideoX_OnFrameReceived(actXKey, time_stamp);
            }
        }

        /// <summary>
        /// ActiveXのUpEventの受け取り
        /// </summary>
        /// <param name="actXKey">activexキー</param>
        /// <param name="id">ストリームＩＤ(AVV)</param>
        /// <param name="event">イベント</param>
        public static void ActX_OnUpEvent(string actXKey, int id, int @event)
        {
            // BWC向け
            if (null != BwcCtrlInstance && AxtXID_FEBWC.Equals(actXKey))
            {
                BwcCtrlInstance.InCarVideoX_OnUpEvent(actXKey, id, @event);
            }
            // VPU向け
            else if (null != VpuCtrlInstance)
            {
                // The event code is not passed to the VPU controller; only the key and stream ID
                // are.
                VpuCtrlInstance.InCarVideoX_OnUpEvent(actXKey, id);
            }
        }

        /// <summary>
        /// ActiveXのUTC変化の受け取り
        /// </summary>
        /// <param name="actXKey">ActiveXのハンドル値</param>
        /// <param name="object_num">不明</param>
        /// <param name="time_stamp">不明</param>
        /// <param name="gpi">不明</param>
        /// <param name="flags">不明</param>
        public static void ActX_OnUTCChanged(string actXKey, int object_num, string time_stamp, uint gpi, uint flags)
        {
            if (null != VpuCtrlInstance)
            {
                // Only the timestamp is forwarded; gpi and flags are dropped.
                VpuCtrlInstance.InCarVideoX_OnUTCChanged(actXKey, time_stamp);
            }
		}

        /// <summary>
        /// ActiveXのフラグ変化の受け取り
        /// </summary>
        /// <param name="actXKey">ハンドル</param>
        /// <param name="object_num">不明</param>
        /// <param name="time_stamp">不明</param>
        /// <param name="gpi">不明</param>
        /// <param name="flags">不明</param>
        public static void ActX_OnFlagsChanged(string actXKey, int object_num, string time_stamp, uint gpi, uint flags)
        {
            if (null != VpuCtrlInstance)
            {
                // Only the flags are forwarded; the timestamp and gpi are dropped.
                VpuCtrlInstance.InCarVideoX_OnFlagsChanged(actXKey, flags);
            }
        }

        /// <summary>
        /// ActiveXのファイル受信完了通知があったとき
        /// </summary>
        /// <param name="actXKey">ActiveXのハンドル値</param>
        /// <param name="instance_id">インスタンスID</param>
        /// <param name="strFileName">受信したファイル名</param>
        /// <param name="totalFileNum">受信が必要なファイルの総数</param>
        /// <param name="readedFileNum">受信が完了したファイル数</param>
        public static void ActX_OnReadFileEvent(
                                    string actXKey,
                                    Int32 instance_id,
                                    string strFileName,
                                    int totalFileNum,
                                    int readedFileNum)
        {
            if (null != VpuCtrlInstance)
            {
                // The argument order changes here: the file name is passed last, after the two
                // counts.
                VpuCtrlInstance.InCarVideoX_OnReadFileEvent(actXKey,
                                        instance_id,
                                        totalFileNum,
                                        readedFileNum,
                                        strFileName);
            }
        }

        /// <summary>
        /// Callback API for errors that occur in ActiveX
        /// Activexでエラー発生。
        /// </summary>
        /// <param name="actXKey">ActiveXのハンドル値</param>
        /// <param name="error_code">エラーコード</param>
        /// <param name="message">エラーメッセージ</param>
        public static void ActX_OnErrorMessage(string actXKey, int error_code, string message)
        {
            // BWC向け
            if (null != BwcCtrlInstance && AxtXID_FEBWC.Equals(actXKey))
            {
                BwcCtrlInstance.InCarVideoX_OnErrorMessage(actXKey, error_code, message);
            }
            else if (null != VpuCtrlInstance)
            {
                VpuCtrlInstance.InCarVideoX_OnErrorMessage(actXKey, error_code, message);
            }
        }

        /// <summary>
        /// MP4の再生位置変更を通知するイベント
        /// </summary>
        public static void ActX_OnTimeChangedMP4(string actXKey, Int32 object_num, string time_stamp, UInt32 gpi, UInt32 flags)
        {
            if (null != VpuCtrlInstance)
            {
                VpuCtrlInstance.InCarVideoX_OnTimeChangedMP4(actXKey, time_stamp);
            }
        }

        /// <summary>
        /// ActiveXのVPU向け通信Timeout
        /// </summary>
        /// <param name="actXKey">ActiveXのハンドル値</param>
        public static void VPUNet_Timeout(string actXKey)
        {
            // Timeouts for the BWC key go only to the BWC controller; all other keys go to the VPU
            // controller.
            if (null != BwcCtrlInstance && AxtXID_FEBWC.Equals(actXKey))
            {
                BwcCtrlInstance.BWCNet_Timeout(actXKey);
            }
            else if (null != VpuCtrlInstance)
            {
                VpuCtrlInstance.VPUNet_Timeout(actXKey);
            }
        }

        /// <summary>
        /// ActiveXのVPU向けNotify
        /// </summary>
        /// <param name="actXKey">ActiveXのハンドル値</param>
        /// <param name="args">Notify引数</param>
        public static void VPUNet_Notify(string actXKey, NotifyEventArgs args)
        {
            // Notifications follow the same key routing as VPUNet_Timeout.
            if (null != BwcCtrlInstance && AxtXID_FEBWC.Equals(actXKey))
            {
                BwcCtrlInstance.BWCNet_Notify(actXKey, args);
            }
            else if (null != VpuCtrlInstance)
            {
                VpuCtrlInstance.VPUNet_Notify(actXKey, args);
            }
        }


        /// <summary>
        /// VPUからのIndicator系Notify
        /// </summary>
        /// <param name="actXKey"></param>
        /// <param name="code"></param>
        /// <param name="prm"></param>
        public static void VPUNet_IndicatorNotify(string actXKey, NotifyCode code, object[] prm)
        {
            // Indicator notifications always go to the VPU controller, whatever the key.
            if (null != VpuCtrlInstance)
            {
                VpuCtrlInstance.VPUNet_IndicatorNotify(actXKey, code, prm);
            }
        }


        /// <summary>GUI側にNotifyする</summary>
        /// <param name="code">通知コード</param>
        /// <param name="prm">通知パラメータ</param>
        public static void VPUNet_GUINotify(NotifyCode code, object[] prm)
        {
            if (null != VpuCtrlInstance)
            {
                VpuCtrlInstance.GUINotify(code, prm);
            }
        }

        /// <summary>VPUNet_ConnectASyncメソッドの返答メソッド</summary>
        /// <param name="vpuType">VPU種別</param>
        /// <param name="ipAddress">IPｱﾄﾞﾚｽ</param>
        /// <param name="resWaitNotify">通知待ち結果</param>
        /// <param name="retDetail">接続結果詳細</param>
        public static void VPUNet_ConnectASync_Response(VpuType vpuType, string ipAddress, ResultCode resWaitNotify, VPUNetConnectRetCD retDetail)
        {
            if (VpuCtrlInstance != null)
            {
                // Does nothing when no VPU controller exists, so a connect waiting on it is never
                // woken by this call.
                VpuCtrlInstance.VPUNet_ConnectASync_Response(vpuType, ipAddress, resWaitNotify, retDetail);
            }
        }

        #region FEWinform からの通知

        /// <summary>画面のクリックをVpuControlへ通知する</summary>
        /// <param name="type">クリック種別</param>
        public static void Form_Click(int type)
        {
            if (VpuCtrlInstance != null)
            {
                VpuCtrlInstance.Form_Click(type);
            }
        }

        /// <summary>画面のダブルクリックをVpuControlへ通知する</summary>
        /// <param name="type">ダブルクリック種別</param>
        public static void Form_DoubleClick(int type)
        {
            if (VpuCtrlInstance != null)
            {
                VpuCtrlInstance.Form_DoubleClick(type);
            }
        }

        /// <summary>画面へのドラッグ＆ドロップをVpuControlへ通知する</summary>
        /// <param name="type">ドラッグ＆ドロップ種別</param>
        /// <param name="path">パス名</param>
        public static void Form_DragDrop(int type, string[] path)
        {
            if (VpuCtrlInstance != null)
            {
                VpuCtrlInstance.Form_DragDrop(type, path);
            }
        }

        /// <summary>画面のマウスアップをVpuControlへ通知する</summary>
        /// <param name="type">マウスアップ種別</param>
        public static void Form_MouseUp(int type)
        {
            if (VpuCtrlInstance != null)
            {
                VpuCtrlInstance.Form_MouseUp(type);
            }
        }

        /// <summary>ESCキー押下をVpuControlへ通知する</summary>
        /// <param name="type">KeyPressed種別</param>
        public static void Form_EscapeKeyPressed(int type)
        {
            if (VpuCtrlInstance != null)
            {
                VpuCtrlInstance.Form_EscapeKeyPressed(type);
            }
        }

        /// <summary>ALT+F4押下をVpuControlへ通知する</summary>
        /// <param name="type">KeyPressed種別</param>
        public static void Form_AltF4KeyPressed(int type)
        {
            if (VpuCtrlInstance != null)
            {
                VpuCtrlInstance.Form_AltF4KeyPressed(type);
            }
        }

        #endregion

        /// <summary>
        /// ActiveX再生成実行
        /// </summary>
        public static void ReCreateActiveX()
        {
            if (VpuCtrlInstance != null)
            {
                VpuCtrlInstance.ReCreateActiveX();
            }
        }

        /// <summary>
        /// VpuControlのWindowLockを実行する。
        /// </summary>
        public static void WindowLock()
        {
            if (VpuCtrlInstance != null)
            {
                VpuCtrlInstance.WindowLock();
            }
        }

        /// <summary>
        /// VpuControlのWindowLockを解除する。
        /// </summary>
        public static void WindowUnlock()
        {
            if (VpuCtrlInstance != null)
            {
                VpuCtrlInstance.WindowUnlock();
            }
        }

        /// <summary>
        /// ActiveXのファイル非同期書込み結果を振り分ける。
        /// </summary>
        public static void ActX_FsWriteASyncResult(string actXKey, string path, int fd, int len, int dataLen, ResultCode result, string callKey)
        {
            // Only a non-empty callKey beginning with "DVD" goes to the VpuControl handler; null,
            // empty and every other key go to DownloadThread.
            if (!String.IsNullOrEmpty(callKey) && callKey.StartsWith("DVD"))
            {
                // DVDファイルのコピー
                VpuControl.inCarVideoX_FsWriteASyncResult(actXKey, path, fd, len, dataLen, result, callKey);
            }
            else
            {
                DownloadThread.inCarVideoX_FsWriteASyncResult(actXKey, path, fd, len, dataLen, result, callKey);
            }
        }

        /// <summary>
        /// 部分再生の送信再生位置要求をVPUへ送信する
        /// </summary>
        public static void Send_PartialPosition(Int32 movement)
        {
            if (null != VpuCtrlInstance)
            {
                VpuCtrlInstance.Send_PartialPosition(movement);
            }
        }
    }

    /// <summary>
    /// 2つの定期タイマーを管理する
    /// </summary>
    class TimerWindow : IDisposable
    {


        private System.Timers.Timer constantlyTimer;
        private System.Timers.Timer currentTimeTimer;

        /// <summary>定期タイマー(30秒)の通知イベント</summary>
        public event EventHandler ConstantlyTimerTick;

        /// <summary>現在時刻タイマー(500ミリ秒)の通知イベント</summary>
        public event EventHandler CurrentTimeTimerTick;

        /// <summary>
        /// Timerの有効－無効を切り替える。
        /// </summary>
        public bool ConstantlyTimer_Enabled
        {
            // Throws NullReferenceException after Dispose, because the timer has been set to null.
            get { return this.constantlyTimer.Enabled; }
            set { this.constantlyTimer.Enabled = value; }
        }

        /// <summary>
        /// Timerの有効－無効を切り替える。
        /// </summary>
        public bool CurrentTimeTimer_Enabled
        {
            // Like ConstantlyTimer_Enabled, this fails after Dispose.
            get { return this.currentTimeTimer.Enabled; }
            set { this.currentTimeTimer.Enabled = value; }
        }

        /// <summary>
        /// 2つのタイマーオブジェクトの初期設定を行う。
        /// </summary>
        public TimerWindow()
        {
            // Timerオブジェクトの生成
            this.constantlyTimer = new System.Timers.Timer();
            this.currentTimeTimer = new System.Timers.Timer();

            // タイマーの初期設定
            this.constantlyTimer.Interval = 30000d;
            // Elapsed is raised on a thread-pool thread, not the UI thread, so handlers must
            // marshal any control access.
            this.constantlyTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.constantlyTimer_Tick);
            // 500 ms gives two ticks per second for the current-time display.
            this.currentTimeTimer.Interval = 500d;
            this.currentTimeTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.currentTimeTimer_Tick);
        }

        /// <summary>
        /// 定期タイマーの通知を行う
        /// </summary>
        private void constantlyTimer_Tick(object sender, EventArgs e)
        {
            // With no subscriber the tick is skipped without setting the culture.
            if (this.ConstantlyTimerTick != null)
            {
                // スレッドのカルチャ情報を設定する
                ICVUtil.SetupThreadCultureInfo(Thread.CurrentThread);

                this.ConstantlyTimerTick(this, e);
            }
        }

        /// <summary>
        /// 現在時刻タイマーの通知を行う
        /// </summary>
        private void currentTimeTimer_Tick(object sender, EventArgs e)
        {       
            if (this.CurrentTimeTimerTick != null)
            {
                // スレッドのカルチャ情報を設定する
                ICVUtil.SetupThreadCultureInfo(Thread.CurrentThread);

                this.CurrentTimeTimerTick(this, e);
            }
        }

        /// <summary>
        /// タイマーを破棄する
        /// </summary>
        public void Dispose()
        {
            if (this.constantlyTimer != null)
            {
                // Each timer is set to null after disposal, so calling Dispose again does nothing.
                this.constantlyTimer.Dispose();
                this.constantlyTimer = null;
            }

            if (this.currentTimeTimer != null)
            {
                this.currentTimeTimer.Dispose();
                this.currentTimeTimer = null;
            }
        }
    }
}
