/*
 * Declares one contract for hosting any of three in-car video ActiveX players, X3, XS and XW, so
 * callers can hold them through a single type. Members are grouped by control generation. X3
 * members act on one implicit player, take times as DateTime and use window ids. XS and XW members
 * mostly take an instanceId and pass times as strings. The contract also exposes the hosting
 * Windows Forms Control and ties cleanup to IDisposable.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using AxInCarVideoX3Lib;
using AxInCarVideoXSLib;
using AxInCarVideoXWLib;
using InCarVideoXSLib;
using InCarVideoXWLib;

namespace Lorvolin.PRIVATRA.ICV.InCarVideoXWrapper
{
    /// <summary>
    /// This interface is used as a common interface for InCarVideoX3, InCarVideoXS and InCarVideoXW
    /// </summary>
    public interface IInCarVideoInterface : IDisposable
    {
        #region events
        /// <summary>
        /// Each library has its own delegate types, so X3 events keep the plain names and the XS
        /// and XW events below repeat them with Ver25 and VerXW suffixes.
        /// </summary>
        event _DInCarVideoX3Events_OnVpuEvConnectEventHandler OnVpuEvConnect;
        /// <summary>
        /// Unlike its neighbours, this event uses the standard EventHandler, so subscribers receive
        /// only a sender and EventArgs with no connection details.
        /// </summary>
        event EventHandler OnVpuEvDisconnect;
        event _DInCarVideoX3Events_OnVpuEvDisconnectExEventHandler OnVpuEvDisconnectEx;
        event _DInCarVideoX3Events_OnMetaEventEventHandler OnMetaEvent;
        event _DInCarVideoX3Events_OnFrameReceivedEventHandler OnFrameReceived;
        event _DInCarVideoX3Events_OnUTCChangedEventHandler OnUTCChanged;
        event _DInCarVideoX3Events_OnFlagsChangedEventHandler OnFlagsChanged;
        event _DInCarVideoX3Events_OnUpEventEventHandler OnUpEvent;
        event _DInCarVideoX3Events_OnVpuEvNotifyEventHandler OnVpuEvNotify;
        event _DInCarVideoX3Events_OnVpuEvNotifyExEventHandler OnVpuEvNotifyEx;
        #endregion

        /// <summary>
        /// only for X3 interface
        /// </summary>
        bool DisableEV
        {
            // The property is write-only, so callers cannot read back the current setting and must
            // track it themselves if they need it.
            set;
        }

        /// <summary>
        /// Hands back the underlying Control, so callers can reach members that this contract does
        /// not wrap.
        /// </summary>
        Control GetInstance();
        void AddToControl(Control ctl);
        /// <summary>
        /// Named after the Windows Forms ISupportInitialize pair, so callers are expected to call
        /// BeginInit before configuring the control and EndInit afterwards.
        /// </summary>
        void BeginInit();
        void EndInit();

        #region version 3 functions

        bool SetParam(string name, string value);
        bool Play();
        void Pause();
        void Stop();
        bool NextFrame();
        bool PrevFrame();
        bool FastForward(int speed);
        bool FastBackward(int speed);
        bool SlowPlay(int speed);
        /// <summary>
        /// The X3 overload takes a DateTime, while the XS/XW overload further down takes a UTC time
        /// as a string plus an instanceId.
        /// </summary>
        bool Jump(DateTime time);
        DateTime PlayTime();
        bool IsActive();
        int PlayFlags();

        /// <param name="channel">
        /// The audio channel is consisting of 5 bits (bit1-bit5). 
        /// If you want the speaker output the sound of channel A and C mix together, 
        /// you can set channel parameter equal to 0x5, which is the result of 1 + 4 = 5. 
        /// </param>
        /// <param name="mode">
        ///  0: left channel
        ///  1: right channel
        /// </param>
        bool SelectAudio(int channel, int mode);
        string FsGetURL(string url, string charset);
        bool OpenURL(string url, DateTime time_offset);
        /// <summary>
        /// This function supports file format (.nwi/.nwixml) version 3 only.
        /// </summary>
        bool SetMetaFile(string url, string charset);
        /// <summary>
        /// Returns an int, unlike the XS/XW overload which returns bool and instead takes an
        /// instanceId from AddPlayModule.
        /// </summary>
        int AddVideoWindow(long hwnd, int ch, int left, int top, int width, int height);
        bool SetVideoChannel(int wd, int channel);
        bool RemoveVideoWindow(int id);
        bool SetVideoRect(int wd, int left, int top, int width, int height);
        bool RedrawWindow(int handle);
        DateTime GetStartTime();
        DateTime GetEndTime();
        /// <summary>
        /// The returned int is the descriptor that FsRead, FsSeekD and FsClose take as fd, so a
        /// file is opened first, then read or seeked, then closed.
        /// </summary>
        int FsOpen(string url, int openFlags, string charset);
        void FsClose(int fd);

        /// <summary>
        /// read data from opened file
        /// </summary>
        /// <param name="fd">file desriptor</param>
        /// <param name="len">length to read</param>
        /// <returns>read data</returns>
        /// <remarks>指定したファイルから, 指定したサイズ分読み込こみます</remarks>
        object FsRead(int fd, int len);
        /// <summary>
        /// Offsets and sizes are doubles here rather than ints, so they can hold values beyond the
        /// int range.
        /// </summary>
        bool FsSeekD(int fd, double offset, int whence);
        double FsGetSizeD(string url);
        /// <summary>
        /// OpenRTP takes two audio ports and one video port. OpenRTP2 takes four audio ports and
        /// two video ports. The XS/XW OpenRTP3 takes a starting port and a range instead.
        /// </summary>
        bool OpenRTP(int audio_port1, int audio_port2, int video_port);
        bool OpenRTP2(int audio_port1, int audio_port2, int audio_port3, int audio_port4, int video_port1, int video_port2);
        void Close();
        bool SnapShot(string filename);
        DateTime GetSnapShotTime();
        int GetSnapShotFrameNumber();
        bool SaveXML(string url, string filename);
        string GetXMLElement(string filename, string tag);
        bool UpStart(int id, string url, string path, int options);

        /// <summary>
        /// The returned int is the handle passed to EvDisconnectEx, EvSendRequestEx and
        /// EvSendNotifyEx for that connection.
        /// </summary>
        int EvConnectServerEx(string ip, int port, string systemName);
        bool EvDisconnectEx(int handle);
        object EvSendRequestEx(int handle, object args);
        bool EvSendNotifyEx(int handle, object args);

        bool VpuEvControl_SetParam(string name, string value);
        bool VpuEvControl_EVDisconnect();
        bool VpuEvControl_EVIsAlive(params object[] vaArgs);
        object VpuEvControl_EVSendRequest(params object[] vaArgs);
        bool VpuEvControl_EVSendNotify(params object[] vaArgs);
        string VpuEvControl_GetPIOpenAddr();
        #endregion


        #region version 25 Interface
        // InCarVideoXS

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

        // InCarVideoXW

        event _DInCarVideoXWEvents_OnUpEventEventHandler OnUpEventVerXW;
        event _DInCarVideoXWEvents_OnVpuEvConnectEventHandler OnVpuEvConnectVerXW;
        event _DInCarVideoXWEvents_OnVpuEvDisconnectExEventHandler OnVpuEvDisconnectExVerXW;
        event _DInCarVideoXWEvents_OnVpuEvNotifyExEventHandler OnVpuEvNotifyExVerXW;


        // InCarVideoXS & InCarVideoXW

        bool AddVideoWindow(int instanceId, long hWnd, int width, int height);
        /// <summary>
        /// The returned int is the instanceId that most XS/XW members take, so a play module is
        /// added before those members are called and removed with RemovePlayModule afterwards.
        /// </summary>
        int AddPlayModule(int sourceType, int channel);
        bool RemovePlayModule(int instanceId);
        bool SetVideoRect(int instanceId, int width, int height);
        bool RedrawWindow();
        bool SetBackColor(int instanceId, int color);
        bool ClearImage(int instanceId);
        bool SetAudioVolume(int instanceId, int volume, int barance);
        bool SetCameraViewMode(int viewMode, int movement);
        bool EvDisconnectServerEx(int ihandle);
        bool EvSendNotifyEx(int ihandle, params object[] vaArgs);
        /// <summary>
        /// This overload sits beside EvSendRequestEx(int, object). A call with one object argument
        /// binds to that other overload, because its normal form beats this params expanded form. A
        /// call passing an object[] binds here, because object[] is the more specific type.
        /// </summary>
        object EvSendRequestEx(int ihandle, params object[] vaArgs);
        bool EvSendResponseEx(int ihandle, int code, params object[] vaArgs);
        /// <summary>
        /// Returns long, while EvConnectServerEx returns int, so callers storing handles from both
        /// must allow for the wider type.
        /// </summary>
        long VpuEvControl_EVConnectServer();
        bool VpuEvControl_EVDisconnectServer();
        bool VpuEvControl_SetEventWnd(object vWnd);
        bool OpenRTP3(int port_no, int range);
        bool VSStart(int appType);
        bool VSStop();
        bool FastBackward(int instanceId, int mode);
        bool FastForward(int instanceId, int mode);
        /// <summary>
        /// XS/XW times travel as strings, and the per-instance getters below return strings too, so
        /// callers format and parse them rather than using DateTime.
        /// </summary>
        bool Jump(int instanceId, string utc_time);
        bool NextFrame(int instanceId);
        bool Pause(int instanceId);
        bool Play(int instanceId);
        bool PlayByTime(int instanceId, string utc_time);
        bool PrevFrame(int instanceId);
        bool SlowPlay(int instanceId, int direction, int mode);
        bool SnapShot(int instanceId, string file_name, int format);
        bool Stop(int instanceId);
        bool AddPlayList(int instanceId, int file_no, string filepass, string file_start);
        bool DeletePlayList(int instanceId);
        string GetPlayList(int instanceId, int file_no);
        bool SetPlayTimeRange(int instanceId, string play_start, string play_end);
        string GetPlayTimeRange(int instanceId, int time_flg);
        bool PlaySyncJump(int instanceId, string jump_time);
        bool SaveThumbnail(int instanceId, string utc_time, string file_name, int format);
        /// <summary>
        /// Every display option is a separate int or string argument, so a call must supply all 26
        /// in this exact order.
        /// </summary>
        bool SetPlayOSD(int agency, int unit, int shift, int area, int vehicleID, int officer1_ID, int officer1_Name, int officer2_ID, int officer2_Name, int camera_ID, 
            int gps_LAT, int gps_LON, int gps_SPD, int radar_OWN, int radar_TGT, int fiveFields, int fiveFields_BWC, int trigger, int timeStamp, 
            int textLine, int strColor, int borderColor, int strPos, string strFont, int displayMode, int displayOrder);

        // InCarVideoXW 

        bool IsActive(int instanceId);
        /// <summary>
        /// These XW per-instance getters mirror the parameterless X3 members of the same names. The
        /// time getters return strings instead of DateTime.
        /// </summary>
        int PlayFlags(int instanceId);
        string PlayTime(int instanceId);
        string GetStartTime(int instanceId);
        string GetEndTime(int instanceId);
        string GetSnapshotTime(int instanceId);
        int GetSnapShotFrameNumber(int instanceId);

        // InCarVideoXS 

        bool UpStop(int id, int stopMode);
        int UpGetStatus(int id);

        /// <summary>
        /// Reports a status through the ref argument as well as the bool result, so the caller must
        /// pass an initialized int variable.
        /// </summary>
        bool FsDelete(string pszUrl, ref int plStatus);
        bool SetRcvMetaBinary(int mode);
        bool AddMetaList(int idNo, string url, string charset);
        bool DeleteMetaList();
        string GetMetaList(int idNo);
        /// <summary>
        /// Takes a System.IO.SeekOrigin, whereas FsSeekD takes an int whence, so the two seek calls
        /// are not interchangeable.
        /// </summary>
        long FsWriteSeek(string path, long offset, System.IO.SeekOrigin origin);
        long FsWriteOpen(string path);
        bool FsWriteClose(string path);
        int FsReadAndWrite(int fid, int dwSize, string path);

        int EvScanAuthEx(string ip, int port, string systemName);
        string EvGetChallengeCodeEx();
        /// <summary>
        /// Takes the same ip, port and systemName as EvConnectServerEx plus an rcode string.
        /// </summary>
        int EvConnectServerEx_Auth(string ip, int port, string systemName, string rcode);
        int EvRegisterAuthEx(string ip, int port, string systemName);
        long VpuEvControl_EVScanAuth();
        string VpuEvControl_EVGetChallengeCode();
        long VpuEvControl_EVConnectServerAuth(string rcode);
        long VpuEvControl_EVRegisterAuth();
        #endregion


    }

    /// <summary>
    /// Matches any method that takes one string and returns nothing. Being internal, it is usable
    /// only inside this assembly.
    /// </summary>
    internal delegate void SetTextDeligate(string text);
}
