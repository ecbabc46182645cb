/*
 * Declares the contracts of the BES service parts: a scheduler, drive checking, the main server,
 * manual import, remote update, file transfer, an HTTP server, and a streaming server and client,
 * plus the structs, enums and delegates that pass between them. Most operations report their
 * outcome as a BesErrorID return value. IFileUploadUpdate reports NTErrorID instead, and the
 * import methods also return a ULErrorID through an out parameter. Callbacks go in through Init,
 * Start, Open or the import calls, and several of them take their event argument by ref. Four
 * interfaces extend IDisposable, so whoever holds one also disposes it.
 */
using System;
using System.Collections.Generic;

using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    /// <summary>
    /// Every member takes no arguments and returns only a BesErrorID, so an implementation must
    /// hold its schedule configuration itself.
    /// </summary>
    public interface IScheduler {
        BesErrorID Start();
        BesErrorID Stop();
        BesErrorID ChangeScheduleTime();
        BesErrorID FirstAllocateEvidenceRule();
    }

    /// <summary>
    /// The handler is given to Init rather than to Start, so Init comes before Start whenever a
    /// handler has to be in place before checks run.
    /// </summary>
    public interface IAutoCheckDrive : IDisposable {

        BesErrorID Init(CheckDriveHandler handler);

        /// <summary>
        /// The interval is a plain int and carries no unit in this signature.
        /// </summary>
        BesErrorID Start(int interval);

        BesErrorID Stop();
    }

    /// <summary>
    /// Matches the standard (sender, args) event shape, with CheckDriveArgs carrying the
    /// drive-check result.
    /// </summary>
    public delegate void CheckDriveHandler(object sender, CheckDriveArgs e);

    /// <summary>
    /// ドライブ制限監視と期限切れファイル削除処理のパラメータ
    /// </summary>
    public struct ServerInfo
    {
        //BEC通信用ポート
        public int portBEC;
        //FE通信用ポート
        public int portFEUpdate;
        //BE通信用ポート
        public int portBEUpdate;
        //アドミン通信用ポート
        public int portBEUpdateAdmin;
        //BC通信用ポート
        public int bcPort;
        //局向け事前検索受付用ポート
        public int portHttp;
        //接続文字列
        public string cnString;
        //ストリーミング中はドライブ制限監視に正常に戻すか
        public bool modeStreaming;
        // 容量制限チェックを行うか
        public bool checkLicense;
        //BES起動後、サーバーを起動するか
        public bool startSW;
        //DBアクセスのタイムアウト値
        public int dbAccessTimeout;
    }

    /// <summary>
    /// Takes its whole configuration as one ServerInfo in Init and exposes it again through
    /// ServInfo.
    /// </summary>
    public interface IBEServer {

        /// <summary>
        /// Lets callers ask whether the server is running without calling Start or Stop.
        /// </summary>
        bool Startting { get; }

        ServerInfo ServInfo { get; }

        BesErrorID Init(ServerInfo info);

        BesErrorID Start();

        BesErrorID Stop();
    };

    /// <summary>
    /// ImportFiles and ImportLogs each come in two overloads, with and without an
    /// ActXStreamOperationDelegate. ImportTrashFiles exists only in the delegate form, and
    /// ImportMP4Files only in the form without it.
    /// </summary>
    public interface IManualImport : IDisposable {

        /// <summary>
        /// Returns two results: the BesErrorID return value and a network-side ULErrorID in err.
        /// The out parameter means err is always assigned, even when the BesErrorID alone reports
        /// the failure.
        /// </summary>
        BesErrorID ImportFiles(ImportInfo info, ImportParamInfo param, ManagerSendingProgressHandler sending, out ULErrorID err);

        BesErrorID ImportLogs(ImportInfo info, ImportLogParamInfo param, ManagerSendingProgressHandler sending, out ULErrorID err);

        BesErrorID ProcStop();

        BesErrorID ImportMP4Files(ImportInfo info, ImportParamInfo param, ManagerSendingProgressHandler sending, out ULErrorID err);

        BesErrorID ImportLogs(ImportInfo info, ImportLogParamInfo param, ManagerSendingProgressHandler sending, out ULErrorID err
            , ActXStreamOperationDelegate actXStrmOpeHandler);

        BesErrorID ImportFiles(ImportInfo info, ImportParamInfo param, ManagerSendingProgressHandler sending, out ULErrorID err
            , ActXStreamOperationDelegate actXStrmOpeHandler);

        /// <summary>
        /// Uses ImportTrashParamInfo, so trash imports have their own parameter type apart from
        /// files and logs.
        /// </summary>
        BesErrorID ImportTrashFiles(ImportInfo info, ImportTrashParamInfo param,
                                ManagerSendingProgressHandler sending, out ULErrorID err,
                                ActXStreamOperationDelegate actXStrmOpeHandler);
    };

    /// <summary>
    /// Connection and sizing values shared by every import call. sendBufferSize and
    /// dataSendUnitSize are separate fields, so the socket buffer and the size of each send can
    /// differ.
    /// </summary>
    public struct ImportInfo {
        public int userID;
        public string host;
        public int port;
        public int sendBufferSize;
        public int dataSendUnitSize;
    };

    /// <summary>
    /// リモートアップデート用ポート情報（FE用）
    /// </summary>
    public struct RemoteForFEInfo
    {
        //アドレス情報
        public string hostName;
        //検索専用ポート
        public int portFESearch;
        //アップデート兼用ポート
        public int portFEUpdate;
        //ストリーミング用ポート
        public int portStreamingTarget;
        //接続文字列
        public string cnString;
    };

    /// <summary>
    /// Each code has an explicit number, so reordering or inserting members does not change the
    /// value of any existing code. The next free value is 18.
    /// </summary>
    internal enum ScheduleCode
    {
        Nothing = 0,
        InvalidVideoDelete = 1,
        AutoMoveContents = 2,
        ReAllocateContents = 3,
        NotifyMachine = 4,
        NotifyDiskSpace = 5,
        DeleteUserLog = 6,
        DeleteErrorLog = 7,
        CleanUpVideoInbox = 8,          //!< ビデオInboxの掃除機能呼出し識別子
        CleanUpInvalid = 9,
        ReconstructParameter = 10,
        CleanUpFELogFolder = 11,        //!< VSG ログ出力設計対応 FeのLogフォルダの掃除機能呼出し識別子
        LicenseCheck = 12,     //!< ライセンスチェック機能呼出し識別子
        DeleteAzureWork = 13,   //!< Azureワーク一時ファイルの削除呼出し識別子
        DeleteInvalidDriveRecord = 14, //!<不正DriveMassageレコードを掃除する
        SSDPasswordRotate = 15,         //!< SDカードパスワード更新呼出し識別子
        DeleteOldBwc = 16,              //!<30日経過したBWC動画を削除する。
        DeleteMP4CSWork = 17,		    // MP4Convert一時ファイルを削除する
    };

    /// <summary>
    /// Carries a file path together with the account and password strings that go with it.
    /// </summary>
    internal struct ScheduleFileInfo
    {
        public string filePath;
        public string account;
        public string password;
    };

    /// <summary>
    /// Explicit values 0 and 1 select the reason a mail is sent.
    /// </summary>
    internal enum ReasonToSendMail
    {
        DriveLimitOver = 0,
        FolderMakeAuthorityError = 1,
    };

    /// <summary>
    /// Numbered phases from Nothing (0) to ContentsList (11). Because the values are explicit, a
    /// new phase needs its own unused number.
    /// </summary>
    internal enum PhaseCode
    {
        Nothing = 0,
        ExeProc = 1,
        FieldName = 2,
        VPUFirmware = 3,
        CameraFw = 4,
        FEApp = 5,
        UserList = 6,
        UserPermissionList = 7,
        LogList = 8,
        TrashList = 9,
        VPUConfig = 10,

        ContentsList = 11,
    };

    /// <summary>
    /// Passes back the Downloading instance that finished, so the receiver can tell which transfer
    /// ended.
    /// </summary>
    internal delegate void EndNotify(Downloading obj);

    /// <summary>
    /// ファイルアップロード、プロセス設定反映用アドミン制限下サーバー
    /// </summary>
    public interface IFileUploadUpdate {

        /// <summary>
        /// Read-only. This interface gives no range or unit for the value.
        /// </summary>
        int Progress { get; }

        /// <summary>
        /// Unlike most interfaces here, it returns NTErrorID from the network error set, so its
        /// results need different checks than BesErrorID results.
        /// </summary>
        NTErrorID Init(int port, UploadUpdateInfo info);
        NTErrorID Start(FileUploadUpdateHandler handler);
        /// <summary>
        /// Takes an explicit address and port in addition to the handler, where Start uses only the
        /// handler.
        /// </summary>
        NTErrorID ManualStart(string address, int port, FileUploadUpdateHandler handler);

        void Stop();
    };

    /// <summary>
    /// The args are passed by ref, so the handler can write values back that the raiser reads after
    /// the call returns.
    /// </summary>
    public delegate void FileUploadUpdateHandler(object sender, ref FileUploadUpdateArgs e);

    /// <summary>
    /// BE⇔FE用アップデートクライアント機能
    /// </summary>
    public interface IRemoteUpdateBEClient {

        /// <summary>
        /// Takes the host and port in Init, and the install path and handler only in Start.
        /// </summary>
        BesErrorID Init(string hostName, int portNumber);

        BesErrorID Start(string instPath, RemoteUpdateHandler handler);

        BesErrorID Stop();
    };

    public delegate void RemoteUpdateHandler(object sender, ref RemoteUpdateArgs e);

    /// <summary>
    /// BE⇔FE用アップデートサーバー機能（BE側）
    /// </summary>
    public interface IRemoteUpdateServForBEC {

        /// <summary>
        /// Takes two ports, one for operators and one for admin use, on the same host.
        /// </summary>
        BesErrorID Init(string hostName, int portOperator, int portAdmin);

        BesErrorID Start(RemoteUpdateHandler handler);

        BesErrorID Stop();
    };

    /// <summary>
    /// BEC⇔FE用サーバー機能（BE側）※BESDKの現システムとは関連無し。
    /// </summary>
    public interface IServiceForBEC {

        /// <summary>
        /// Its configuration is the ServiceForBECInfo struct below, which repeats the BEC and
        /// update ports that ServerInfo also holds.
        /// </summary>
        BesErrorID Init(ServiceForBECInfo info);

        BesErrorID Start(ServiceForBECHandler handler);

        BesErrorID Stop();
    };

    public delegate void ServiceForBECHandler(object sender, ServiceForBECArgs e);

    public struct ServiceForBECInfo
    {
        public string hostName;
        public int portBEC;
        public int portBEUpdate;
        public int portBEUpdateAdmin;
    };

    /// <summary>
    /// BE⇔VPUアップデート関連
    /// </summary>
    public interface IRemoteUpdateVPU {

        /// <summary>
        /// Takes both callbacks at Init: a BERemoteHandler that returns bool and a
        /// FileUploadUpdateHandler with ref args.
        /// </summary>
        BesErrorID Init(UploadUpdateInfoDirectRecorder info, BERemoteHandler remotehandler, FileUploadUpdateHandler uploadhandler);

        /// <summary>
        /// Targets a list of address ranges that share one port.
        /// </summary>
        BesErrorID Start(List<IPAddressRange> range, int port);

        BesErrorID Stop();

        /// <summary>
        /// Three stop paths: Stop with no address for everything, this overload for one address,
        /// and StopForStreaming for one address in the streaming case.
        /// </summary>
        BesErrorID Stop(string address);

        BesErrorID StopForStreaming(string address);
    };

    /// <summary>
    /// ファイルアップロード（進捗更新サーバー無し）
    /// </summary>
    public interface IFileDownloadUpdate {

        /// <summary>
        /// Along with IsLimitOver and GetMaxHandleCount, reports state without starting or stopping
        /// the transfer.
        /// </summary>
        int Progress { get; }

        bool IsLimitOver { get; }

        int GetMaxHandleCount { get; }

        IgnoreInfo GetSetIgnoreInfo { get; set; }

        BesErrorID Init(string hostName, int port, UploadUpdateInfo info);
        /// <summary>
        /// Adds bufferSize and unitSize to the shorter overload, matching the split that ImportInfo
        /// uses between the buffer and the unit size.
        /// </summary>
        BesErrorID Init(string hostName, int port, int bufferSize, int unitSize, UploadUpdateInfo info);

        BesErrorID Start(FileUploadUpdateHandler handler);

        BesErrorID Stop();

        bool CheckFEDownloading(string ipaddress);
    };

    /// <summary>
    /// クラスライブラリ用HTTPサーバー利用（現在、BESDK自体では未使用）
    /// </summary>
    public interface IHttpServer {

        BesErrorID Start(int httpPort);

        BesErrorID Stop();
    }

    /// <summary>
    /// ストリーミングサーバー
    /// </summary>
    public interface IStreamingServer : IDisposable {

        BesErrorID Start();

        BesErrorID Stop();

        /// <summary>
        /// Checks one address, so the caller can ask about a single device while the server keeps
        /// running.
        /// </summary>
        bool IsStreaming(string address);
    };

    /// <summary>
    /// ストリーミングクライアント
    /// </summary>
    public interface IStreamingClient : IDisposable {

        BesErrorID Init(int userID, string userNumber);

        /// <summary>
        /// Sets channel ports, the command handler, the recorder version and the initial bitrate,
        /// resolution and frame rate in one call.
        /// </summary>
        BesErrorID Open(string target, bool vpu, int rcvCommandPort, int rcvVideoPort, int rcvAudioPort, 
            StreamingCommandHandler handler, string recVersion, int rcvMetaPort, StrmBitrate bitrate, StrmResolution resolution, StrmFramerate framerate);

        /// <summary>
        /// The Get members return only a BesErrorID, so these signatures carry no read value back.
        /// </summary>
        BesErrorID GetCameraMode();

        BesErrorID SetCameraMode();

        BesErrorID GetCameraRecordingChannel();

        BesErrorID Close(bool force);

        BesErrorID ZoomIn(StrmVideoChannel videoInCh, int time);

        BesErrorID ZoomOut(StrmVideoChannel videoInCh, int time);

        BesErrorID ZoomStop(StrmVideoChannel videoInCh);

        BesErrorID AutoZoom(StrmVideoChannel videoInCh);

        BesErrorID GetBacklight(StrmVideoChannel videoInCh);

        BesErrorID SetBacklight(StrmVideoChannel videoInCh, bool sw);

        BesErrorID GetIR(StrmVideoChannel videoInCh);

        BesErrorID SetIR(StrmVideoChannel videoInCh, StrmIROption option);

        BesErrorID GetAutoExposure(StrmVideoChannel videoInCh);

        BesErrorID SetAutoExposure(StrmVideoChannel videoInCh, StrmAEShift aeShift);

        BesErrorID NearFocus(StrmVideoChannel videoInCh, int time);

        BesErrorID FarFocus(StrmVideoChannel videoInCh, int time);

        BesErrorID AutoFocus(StrmVideoChannel videoInCh);

        BesErrorID FocusStop(StrmVideoChannel videoInCh);

        BesErrorID GetCameraSelect();

        BesErrorID SetCameraSelect(StrmVideoChannel videoInCh);

        BesErrorID GetAudioSelect();

        BesErrorID SetAudioSelect(StrmAudioChannel audioInCh);

        BesErrorID GetBitrate();

        BesErrorID SetBitrate(StrmBitrate rate);

        BesErrorID GetResolution();

        BesErrorID SetResolution(StrmResolution rslt);

        BesErrorID GetFrameRate();

        BesErrorID SetFrameRate(StrmFramerate rate);

        BesErrorID GetEnableChannel();

        BesErrorID GetImageEnhance(StrmStreamingID id);

        BesErrorID SetImageEnhance(StrmStreamingID id, StrmIEShift ieShift);

        /***************************************************************************
        *		[13-11-18] ADD-START
        ***************************************************************************/
        //オーディオon/offのstatus取得
        BesErrorID GetEnableAudioChannel();
        //警察官情報取得
        BesErrorID GetOfficerInfo();
        //速度単位取得
        BesErrorID GetSpeedUnit();
        //操作ユーザ取得
        BesErrorID GetOperationUser();
        //対象者不機嫌状態取得
        BesErrorID GetTargetStatus();
        //対象者ロケール取得
        BesErrorID GetTargetLocale();
        //GPI情報取得
        BesErrorID GetGPI();
        //RadarGun情報取得
        BesErrorID GetRadarGun();
        //GPIコンフィグ情報の取得
        BesErrorID GetGPIConfig();
        //GPSコンフィグ情報の取得
        BesErrorID GetGPSConfig();
        //RadarGunコンフィグ情報の取得
        BesErrorID GetRadarGunConfig();
        //録画状態取得
        bool IsVpuBackgroundRec();
        //録画開始
        BesErrorID StartRec(StrmVideoChannel videoInCh); //req #410
        /// <summary>
        /// GetStreamingConfig, GetAudioMute and GetCamConnectState follow the same pattern of
        /// returning a status only.
        /// </summary>
        BesErrorID GetStreamingConfig();
        BesErrorID GetAudioMute();
        BesErrorID GetCamConnectState();

        /// <summary>
        /// Returns void, so it reports no status to the caller.
        /// </summary>
        void Error();

        //録画停止
        BesErrorID StopRec();

        /***************************************************************************
        *		[13-11-18] ADD-END
        ***************************************************************************/
    }

    /// <summary>
    /// バックグラウンドでの進捗表示
    /// </summary>
    public delegate bool BERemoteHandler(object sender, ref BERemoteArgs e);


    /// <summary>
    /// Explicit 0 and 1 tell a query of officer information apart from a request to register it on
    /// the device.
    /// </summary>
    public enum ExecuteFunctionType
    {
        GetOfficerInfo = 0,      //該当の記録装置のその時点における警察官情報問合せ
        SetOfficerInfo = 1       //該当の記録装置に対する「現在キープ中の警察官情報」の登録指示
    };
}
