/*
 * Defines the single contract the application uses to drive an in-car video ActiveX player. Its
 * events are typed with delegates from both the InCarVideoX3 and InCarVideoXS interop libraries,
 * so one implementation can expose either control's event set. The members fall into two families:
 * calls with no instance id that take and return DateTime values, and calls keyed by an int
 * instance id that pass times as strings. Alongside these are file access on VPU URLs,
 * event-server connections (including challenge-based variants), uploads, snapshots and metadata
 * lists. A second namespace adds IWaitNotifyCore, which waits for named notifications with a
 * timeout. Implementers must also satisfy IDisposable.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using AxInCarVideoX3Lib;
using Lorvolin.PRIVATRA.ICV.APL.ACTX;
using Lorvolin.PRIVATRA.ICV.FESDK;
using AxInCarVideoXSLib;
using Lorvolin.PRIVATRA.ICV.SDK;

namespace Lorvolin.PRIVATRA.ICV.APL.ACTX
{
    /// <summary>
    /// InCarVideoX3,InCarVideoXSのインターフェース
    /// </summary>
    public interface IInCarVideoInterface : IDisposable
    {
        /// <summary>
        /// Events in this first group use the InCarVideoX3 delegate types. OnVpuEvDisconnect is the
        /// only plain EventHandler, so its handlers get no control-specific arguments.
        /// </summary>
        event _DInCarVideoX3Events_OnVpuEvConnectEventHandler OnVpuEvConnect;
        event EventHandler OnVpuEvDisconnect;
        event _DInCarVideoX3Events_OnVpuEvDisconnectExEventHandler OnVpuEvDisconnectEx;
        event _DInCarVideoX3Events_OnMetaEventEventHandler OnMetaEvent;
        event _DInCarVideoX3Events_OnFrameReceivedEventHandler OnFrameReceived;
        event _DInCarVideoX3Events_OnUTCChangedEventHandler OnUTCChanged;
        event _DInCarVideoX3Events_OnFlagsChangedEventHandler OnFlagsChanged;
        event _DInCarVideoX3Events_OnUpEventEventHandler OnUpEvent;
        event _DInCarVideoX3Events_OnVpuEvNotifyEventHandler OnVpuEvNotify;
        event _DInCarVideoX3Events_OnVpuEvNotifyExEventHandler OnVpuEvNotifyEx;

        /// <summary>
        /// Write-only: the interface gives callers no way to read the value back, so code that
        /// needs it later must keep its own copy.
        /// </summary>
        bool DisableEV { set; }

        /// <summary>
        /// オブジェクト取得
        /// </summary>
        Control GetInstance();

        #region InCarVideoXインターフェース

        /// <summary>
        /// 
        /// オブジェクトをフォームに追加
        /// </summary>
        /// <param name="ctl">フォーム</param>
        void AddToControl( Control ctl );

        /// <summary>
        /// 
        /// オブジェクトの開始
        /// </summary>
        void BeginInit();

        /// <summary>
        /// 
        /// オブジェクトの終了
        /// </summary>
        void EndInit();

        /// <summary>
        /// 
        /// パラメータ設定
        /// </summary>
        bool SetParam( string name, string value );

        /// <summary>
        /// 
        /// 再生開始
        /// </summary>
        bool Play();

        /// <summary>
        /// 
        /// 一時停止
        /// </summary>
        void Pause();

        /// <summary>
        /// 
        /// 停止
        /// </summary>
        void Stop();

        /// <summary>
        /// 
        /// 次コマ
        /// </summary>
        bool NextFrame();

        /// <summary>
        /// 
        /// 前コマ
        /// </summary>
        bool PrevFrame();

        /// <summary>
        /// 
        /// 早送り
        /// </summary>
        bool FastForward( int speed );

        /// <summary>
        /// 
        /// 早戻し
        /// </summary>
        bool FastBackward( int speed );

        /// <summary>
        /// 
        /// コマ送り
        /// </summary>
        bool SlowPlay( int speed );

        /// <summary>
        /// 
        /// 再生時刻移動
        /// </summary>
        bool Jump( System.DateTime time );

        /// <summary>
        /// 再生時刻問い合わせ
        /// </summary>
        System.DateTime PlayTime();

        /// <summary>
        /// 
        /// 再生状態取得
        /// </summary>
        bool IsActive();

        /// <summary>
        /// 再生状態を取得する
        /// </summary>
        int PlayFlags();

        /// <summary>
        /// 音声チャネルを選択する
        /// </summary>
        bool SelectAudio( int channel, int mode );

        /// <summary>
        /// 
        /// 画面の非表示
        /// </summary>
        void Hide();

        /// <summary>
        /// 
        ///  VPU フォルダ情報（URL）の取得
        /// </summary>
        string FsGetURL( string url, string charset );

        /// <summary>
        /// Takes its time offset as a DateTime, unlike the instance-id calls further down, which
        /// pass times as strings.
        /// </summary>
        bool OpenURL( string url, DateTime time_offset );

        bool SetMetaFile( string url, string charset );

        /// <summary>
        /// Returns an int, unlike the bool-returning overload that takes an instanceId. hwnd is a
        /// long, so a full 64-bit window handle value fits.
        /// </summary>
        int AddVideoWindow( long hwnd, int ch, int left, int top, int width, int height );

        bool SetVideoChannel( int wd, int channel );

        bool RemoveVideoWindow( int id );

        bool SetVideoRect( int wd, int left, int top, int width, int height );

        /// <summary>
        /// A parameterless RedrawWindow overload exists in the XS group; a call with an int
        /// argument binds to this one.
        /// </summary>
        bool RedrawWindow( int handle );

        /// <summary>
        /// 
        /// 開始時刻取得
        /// </summary>
        DateTime GetStartTime();

        /// <summary>
        /// 
        /// 終了時刻取得
        /// </summary>
        DateTime GetEndTime();

        /// <summary>
        /// Returns the int descriptor that the fd parameters of FsRead, FsReadEx, FsSeekD, FsWrite,
        /// FsClose and FsCloseEx take.
        /// </summary>
        int FsOpen( string url, int openFlags, string charset );

        void FsClose( int fd );

        /// <summary>
        /// Returns object, so callers must cast the data themselves. FsReadEx is the variant that
        /// returns a string and reports the length actually read through an out parameter.
        /// </summary>
        object FsRead( int fd, int len );

        /// <summary>
        /// The write calls report status as a ResultCode and pass sizes back through out
        /// parameters. FsWriteSeek uses the .NET SeekOrigin enum, while FsSeekD takes an int whence
        /// and a double offset.
        /// </summary>
        ResultCode FsWriteOpen( string path, out long dataLen );

        ResultCode FsWriteClose( string path );

        ResultCode FsWrite( string path, int fd, int len, out int dataLen );

        long FsWriteSeek( string path, long offset, SeekOrigin origin );

        /// <summary>
        /// VPU ファイルを指定したオフセット,origin にシークする
        /// </summary>
        bool FsSeekD( int fd, double offset, int whence );

        /// <summary>
        /// ファイルのサイズを取得する
        /// </summary>
        double FsGetSizeD( string url );

        /// <summary>
        /// OpenRTP, OpenRTP2 and OpenRTP3 differ in how ports are given: three explicit ports, six
        /// explicit ports, or one port number plus a range.
        /// </summary>
        bool OpenRTP( int audio_port1, int audio_port2, int video_port );

        bool OpenRTP2( int audio_port1, int audio_port2, int audio_port3, int audio_port4, int video_port1, int video_port2 );

        void Close();

        bool SnapShot( string filename );

        DateTime GetSnapShotTime();

        int GetSnapShotFrameNumber();

        bool SaveXML( string url, string filename );

        string GetXMLElement( string filename, string tag );

        bool UpStart( int id, string url, string path, int options );

        bool SetAspectRatio( double ratio );

        /// <summary>
        /// Returns the int that the handle/ihandle parameters of EvDisconnectEx,
        /// EvDisconnectServerEx, EvSendRequestEx, EvSendNotifyEx and EvSendResponseEx take.
        /// </summary>
        int EvConnectServerEx( string ip, int port, string systemName );

        bool EvDisconnectEx( int handle );

        /// <summary>
        /// Two overloads share this name (and likewise EvSendNotifyEx at 228 and 278). A call with
        /// one argument typed as object binds here, because C# prefers the normal form over a
        /// params expansion. Passing an object[] instead binds to the params overload.
        /// </summary>
        object EvSendRequestEx( int handle, object args );

        bool EvSendNotifyEx( int handle, object args );

        bool VpuEvControl_SetParam( string name, string value );

        bool VpuEvControl_EVDisconnect();

        /// <summary>
        /// params object[] lets callers pass any number of arguments, which reach the
        /// implementation as one array; a call with no arguments passes an empty array.
        /// </summary>
        bool VpuEvControl_EVIsAlive( params object[] vaArgs );

        object VpuEvControl_EVSendRequest( params object[] vaArgs );

        bool VpuEvControl_EVSendNotify( params object[] vaArgs );

        string VpuEvControl_GetPIOpenAddr();

        double GetFrameRate( int ch );

        /// <summary>
        /// Events suffixed Ver25 use the InCarVideoXS delegate types and mostly mirror names in the
        /// X3 group, so each control's events need their own subscriptions. OnFileStatusVer25,
        /// OnReadFileVer25 and OnTimeChangedMP4 have no X3 counterpart here.
        /// </summary>
        event _DInCarVideoXSEvents_OnFlagsChangedEventHandler OnFlagsChangedVer25;
        event _DInCarVideoXSEvents_OnFrameReceivedEventHandler OnFrameReceivedVer25;
        event _DInCarVideoXSEvents_OnMetaEventEventHandler OnMetaEventVer25;
        event _DInCarVideoXSEvents_OnUpEventEventHandler OnUpEventVer25;
        event _DInCarVideoXSEvents_OnUTCChangedEventHandler OnUTCChangedVer25;
        event _DInCarVideoXSEvents_OnVpuEvConnectEventHandler OnVpuEvConnectVer25;
        event _DInCarVideoXSEvents_OnVpuEvDisconnectExEventHandler OnVpuEvDisconnectExVer25;
        event _DInCarVideoXSEvents_OnVpuEvNotifyExEventHandler OnVpuEvNotifyExVer25;
        event _DInCarVideoXSEvents_OnFileStatusEventHandler OnFileStatusVer25;
        event _DInCarVideoXSEvents_OnReadFileEventHandler OnReadFileVer25;
        event _DInCarVideoXSEvents_OnTimeChangedMP4EventHandler OnTimeChangedMP4;

        bool AddVideoWindow( int instanceId, long hWnd, int width, int height );

        /// <summary>
        /// Returns an int of the kind that the instanceId parameters of the calls below take.
        /// RemovePlayModule accepts that same kind of id.
        /// </summary>
        int AddPlayModule( int sourceType, int channel );

        bool RemovePlayModule( int instanceId );

        bool SetVideoRect( int instanceId, int width, int height );

        bool RedrawWindow();

        bool SetBackColor( int instanceId, int color );

        bool ClearImage( int instanceId );

        bool SetAudioVolume( int instanceId, int volume, int barance );

        bool SetCameraViewMode( int viewMode, int movement );

        bool SetPartialMovePos( int movement );

        bool EvDisconnectServerEx( int ihandle );

        bool EvSendNotifyEx( int ihandle, params object[] vaArgs );

        object EvSendRequestEx( int ihandle, params object[] vaArgs );

        bool EvSendResponseEx( int ihandle, int code, params object[] vaArgs );

        long VpuEvControl_EVConnectServer();

        bool VpuEvControl_EVDisconnectServer();

        bool VpuEvControl_SetEventWnd( object vWnd );

        bool OpenRTP3( int port_no, int range );

        bool VSStart( int appType );

        bool VSStop();

        /// <summary>
        /// These instance-id overloads return bool, whereas the older Pause and Stop return void.
        /// Jump here takes its time as a string, against a DateTime in the older form.
        /// </summary>
        bool FastBackward( int instanceId, int mode );

        bool FastForward( int instanceId, int mode );

        bool Jump( int instanceId, string utc_time );

        bool NextFrame( int instanceId );

        bool Pause( int instanceId );

        bool Play( int instanceId );

        bool PlayByTime( int instanceId, string utc_time );

        bool PrevFrame( int instanceId );

        bool SlowPlay( int instanceId, int direction, int mode );

        bool SnapShot( int instanceId, string file_name, int format );

        bool Stop( int instanceId );

        bool AddPlayList( int instanceId, int file_no, string filepass, string file_start );

        bool DeletePlayList( int instanceId );

        string GetPlayList( int instanceId, int file_no );

        bool SetPlayTimeRange( int instanceId, string play_start, string play_end );

        string GetPlayTimeRange( int instanceId, int time_flg );

        bool PlaySyncJump( int instanceId, string jump_time );

        bool SaveThumbnail( int instanceId, string utc_time, string file_name, int format );

        /// <summary>
        /// Every OSD setting is an int except strFont, so argument order must match exactly:
        /// swapping two int arguments still compiles.
        /// </summary>
        bool SetPlayOSD( int agency, int unit, int shift, int area, int vehicleID, int officer1_ID, int officer1_Name, int officer2_ID, int officer2_Name, int camera_ID, int gps_LAT, int gps_LON, int gps_SPD, int radar_OWN, int radar_TGT, int fiveFields, int fiveFields_BWC, int trigger, int timeStamp, int textLine, int strColor, int borderColor, int strPos, string strFont, int displayMode, int displayOrder );

        bool BWCSnapshot( int instance_id, string url, string charset );

        bool IsActive( int instanceId );

        int PlayFlags( int instanceId );

        /// <summary>
        /// PlayTime, GetStartTime and GetEndTime return strings in this group, against DateTime in
        /// the older forms. Because the older forms take no arguments, passing an int selects
        /// these.
        /// </summary>
        string PlayTime( int instanceId );

        string GetStartTime( int instanceId );

        string GetEndTime( int instanceId );

        string GetSnapshotTime( int instanceId );

        int GetSnapShotFrameNumber( int instanceId );

        bool UpStop( int id, int stopMode );

        int UpGetStatus( int id );

        /// <summary>
        /// plStatus is passed by ref, so callers must assign it before the call and read the
        /// updated value after.
        /// </summary>
        bool FsDelete( string pszUrl, ref int plStatus );

        bool SetRcvMetaBinary( int mode );

        bool AddMetaList( int idNo, string url, string charset );

        bool DeleteMetaList();

        string GetMetaList( int idNo );

        bool StreamingPortOpen( int instance_id, int port_no );

        bool StreamingPortClose( int instance_id );

        bool SetOsdInfo( object pLoginInfo, object pStreamSettings, object pTriggerSettings, object pSpeedTriggerSettings, object pTimeSettings, object pDeviceInformation );

        double GetAspectRatio();

        void SetOnMetaEventLogEnabled( bool sw );

        /// <summary>
        /// The MP4 variants follow the instance-id playback calls with string process times.
        /// SetPlayTimeRangeMP4 takes only an end time, unlike SetPlayTimeRange, which takes a start
        /// and an end.
        /// </summary>
        bool JumpMP4( int instance_id, string process_time );

        bool AddPlayListMP4( int instance_id, int file_no, string filepath, string file_start );

        bool SaveThumbnailMP4( int instance_id, string process_time, string file_name, int format );

        bool PlaySyncJumpMP4( int instance_id, string jump_time );

        bool PlayByTimeMP4( int instance_id, string process_time );

        bool SetPlayTimeRangeMP4( int instance_id, string play_end );

        string GetPlayTimeRangeMP4( int instance_id );

        string PlayTimeMP4( int instance_id );

        string GetStartTimeMP4( int instance_id );

        string GetEndTimeMP4( int instance_id );

        string GetSnapShotTimeMP4( int instance_id );

        int EvScanAuthEx( string ip, int port, string systemName );

        string EvGetChallengeCodeEx();

        int EvConnectServerEx_Auth( string ip, int port, string systemName, string rcode );

        int EvRegisterAuthEx( string ip, int port, string systemName );

        long VpuEvControl_EVScanAuth();

        string VpuEvControl_EVGetChallengeCode();

        long VpuEvControl_EVConnectServerAuth( string rcode );

        long VpuEvControl_EVRegisterAuth();

        int VpuEvControl_GetEVSearchNum( bool boNoLog );

        /// <summary>
        /// Hands back three strings through out parameters, which C# requires every implementation
        /// to assign on each normal return path.
        /// </summary>
        long VpuEvControl_GetEVSearchResult( int num, bool boNoLog, out string ipAddr, out string serialNo, out string camID );

        int VpuEvControl_EVSearchDevice( bool boNoLog );

        bool VpuEvControl_EVIsAliveBWC();

        bool NoiseReductionMode( int instance_id, int EffectMode );

        bool MicBFAngle( int instance_id, double dAngleH, double dAngleV, int DirectionNo );

        bool SetStreamFormat( int instance_id, int format );

        /// <summary>
        /// SetParams and VpuEvControl_SetParams accept a whole List of SetParamData in one call,
        /// alongside the single-pair SetParam and VpuEvControl_SetParam.
        /// </summary>
        bool SetParams( List<SetParamData> aPrmList, bool aLogBulk, bool boNoLog );

        bool VpuEvControl_SetParams( List<SetParamData> aPrmList, bool aLogBulk, bool boNoLog );

        /// <summary>
        /// IsFileExist and IsDirectory return their answer through an out bool, keeping it separate
        /// from the bool return value.
        /// </summary>
        bool IsFileExist( string url, out bool isExist );

        bool IsDirectory( string url, out bool isDirectory );

        bool ReadXMLFile( string url, out string xmlText );

        string FsReadEx( int fd, int len, out int readLen );

        void FsCloseEx( int fd );

        #endregion
    }
}

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// Lets a caller switch notification reception on or off and wait for notifications by name
    /// with a timeout. The notification's parameters come back as a string array, with the status
    /// as a ResultCode.
    /// </summary>
    public interface IWaitNotifyCore
    {
        /// <summary>
        /// Declared directly rather than inherited from IDisposable, so an IWaitNotifyCore variable
        /// cannot be placed directly in a using statement.
        /// </summary>
        void Dispose();

        void EnableReceiveNotify( bool enable );

        /// <summary>
        /// waitingNotify is params string[], so several names can be waited on in one call;
        /// WaitNotifyBM takes exactly one name.
        /// </summary>
        ResultCode WaitNotify( out string[] notifyParam, int timeout, params string[] waitingNotify );

        ResultCode WaitNotifyBM( out string[] notifyParam, int timeout, string waitingNotify );
    }
}
