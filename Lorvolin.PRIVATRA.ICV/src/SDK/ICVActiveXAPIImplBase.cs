/*
 * Every member of the ActiveX interface in this class calls ICVApplication.AppLogger.Trace() and
 * then throws NotImplementedException, so a subclass gives behavior only to the members it
 * overrides. The class is abstract but has no abstract members, so a missing override shows up
 * only when a caller invokes that member. Many members take an actXKey string first, but the base
 * reads neither it nor any other argument, keeps no fields and never assigns out parameters.
 * Members that form open/close, create/release, connect/disconnect or set/get pairs throw
 * independently, so overriding half of a pair leaves the other half failing. An override must not
 * call the base member.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.Authentication;

namespace Lorvolin.PRIVATRA.ICV.SDK {
	/// <summary>
	/// IICVActiveXAPIの実装です。Feature Extensionが対応していないAPIはNotImplementedExceptionをThrowします。
	/// 応用IFAPIに実装したくないAPIがあった場合、これをオーバーライドし、NotImplementedExceptionをThrowするように上書きすればいいです。
	/// </summary>
	public abstract class ICVActiveXAPIImplBase : ICVAPIReceiver, IICVActiveXAPI
	{
		#region IICVActiveXAPI メンバ
		/// <summary>
		/// Nothing is created, so for a create, check and release cycle to work, IsCreateInstance
		/// and ReleaseInstance must be overridden along with this member.
		/// </summary>
		public virtual ResultCode CreateInstance(string actXKey, VpuType vputype, ScreenType screenType)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// This never answers false; a caller that uses it as a guard before CreateInstance gets
		/// the exception instead of a yes or no.
		/// </summary>
		public virtual bool IsCreateInstance(string actXKey, VpuType vputype)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// It throws even for a key that was never created, so cleanup code that calls it
		/// unconditionally needs an override or a catch.
		/// </summary>
		public virtual void ReleaseInstance(string actXKey)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// Nothing is released, and a shutdown path that calls this stops here unless the exception
		/// is caught.
		/// </summary>
		public virtual void ReleaseInstanceAll()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// instance_id is not matched against any created instance, because the base tracks none.
		/// </summary>
		public virtual bool ClearImage(string actXKey, int instance_id)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// AddVideoWindow throws too, so neither side of the window add and remove pair works
		/// without overrides.
		/// </summary>
		public virtual bool RemoveVideoWindow(string actXKey, int instance_id)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// The delete and remove calls for meta lists, play lists and play modules each throw, so
		/// teardown in any order fails at its first call.
		/// </summary>
		public virtual bool DeleteMetaList(string actXKey)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool DeletePlayList(string actXKey, int instance_id)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool RemovePlayModule(string actXKey, int instance_id)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// mode is an int with no range check here.
		/// </summary>
		public virtual bool SetRcvMetaBinary(string actXKey, int mode)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// name and value are not checked for null or empty. SetParams and VpuEvControl_SetParam
		/// are separate virtuals that need their own overrides.
		/// </summary>
		public virtual bool SetParam(string actXKey, string name, string value)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// It takes actXKey followed by the same 26 OSD fields as the controller's
		/// VpuControl_SetPlayOSD, and none of them are read.
		/// </summary>
		public virtual bool SetPlayOSD(string actXKey, int agency, int unit, int shift, int area, int vehicleID, int officer1_ID, int officer1_Name, int officer2_ID, int officer2_Name, int camera_ID, int gPS_LAT, int gPS_LON, int gPS_SPD, int radar_OWN, int radar_TGT, int fiveFields, int fiveFields_BWC, int trigger, int timeStamp, int textLine, int strColor, int borderColor, int strPos, string strFont, int displayMode, int displayOrder)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// No int result is produced, so the base never yields an instance_id for later
		/// per-instance calls such as AddPlayList or Play.
		/// </summary>
		public virtual int AddPlayModule(string actXKey, int source_type, int channel)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// file_path is not validated and no file is read; file_start is passed through unread.
		/// </summary>
		public virtual bool AddPlayList(string actXKey, int instance_id, int file_no, string file_path, string file_start)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// charset is unread, and nothing is decoded here.
		/// </summary>
		public virtual bool AddMetaList(string actXKey, int idNo, string url, string charset)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// hwnd is a long here, while the window-handle getters use int out parameters; the base
		/// converts neither.
		/// </summary>
		public virtual int AddVideoWindow(string actXKey, int id, long hwnd, int width, int height, int left, int top )
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// format is an int with no validation, and no file is written before the throw.
		/// </summary>
		public virtual bool SaveThumbnail(string actXKey, int instanceId, string utc_time, string file_name, int format)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// handle is an int, unlike the long hwnd taken by AddVideoWindow.
		/// </summary>
		public virtual bool RedrawWindow(string actXKey, int handle)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// No double is returned, so there is no fallback ratio such as 0; SetAspectRatio throws
		/// the same way.
		/// </summary>
		public virtual double GetAspectRatio(string actXKey)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// volume and balance have no range checks here; an override sets whatever limits apply.
		/// </summary>
		public virtual bool SetAudioVolume(string actXKey, int instance_id, int volume, int balance)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// The rectangle is given as width, height, left, top, which differs from MoveWindow's x,
		/// y, width, height order.
		/// </summary>
		public virtual bool SetVideoRect(string actXKey, int id, int width, int height, int left, int top)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// No descriptor is returned, so FsRead, FsSeekD and FsClose get no valid fd from the base
		/// to work with.
		/// </summary>
		public virtual int FsOpen(string actXKey, string url, int openflag, string carset)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// Closing throws too, so a finally block that calls FsClose can replace an earlier
		/// exception with this one.
		/// </summary>
		public virtual void FsClose(string actXKey, int fd)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// The interface returns the size as a double; the base returns none.
		/// </summary>
		public virtual double FsGetSizeD(string actXKey, string url)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// len is not checked for zero or negative values, and no array, not even an empty one, is
		/// returned.
		/// </summary>
		public virtual byte[] FsRead(string actXKey, int fd, int len)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// offset is a double and whence an int, unlike FsWriteSeek, which uses long and
		/// System.IO.SeekOrigin.
		/// </summary>
		public virtual bool FsSeekD(string actXKey, int fd, double offset, int whence)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// url and carset are not read, and no URL is built.
		/// </summary>
		public virtual string FsGetURL(string actXKey, string url, string carset)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// status stays unassigned because the throw comes first; an override must set it before
		/// every return.
		/// </summary>
		public virtual bool FsDelete(string actXKey, string url, out int status)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// color is a plain int that the base never reads.
		/// </summary>
		public virtual bool SetBackColor(string actXKey, int instanceId, int color)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// This never returns false, so a liveness poll around it needs a catch or an override.
		/// </summary>
		public virtual bool IsAlive(string actXKey)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// OpenRTP, OpenRTP2 and OpenRTP3 are three separate virtuals with different port
		/// arguments; overriding one leaves the others throwing.
		/// </summary>
		public virtual bool OpenRTP3(string actXKey, int port_no, int range)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// appType is ignored, and VSStop throws on its own.
		/// </summary>
		public virtual bool VSStart(string actXKey, int appType)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool VSStop(string actXKey)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// mode and jumptime are unread; jumptime is a string, so no time format is checked here.
		/// </summary>
		public virtual bool FastBackward(string actXKey, int instanceId, int mode, string jumptime)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool FastForward(string actXKey, int instanceId, int mode, string jumptime)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// utc_time is passed as a string, while JumpMP4 takes process_time instead; both throw.
		/// </summary>
		public virtual bool Jump(string actXKey, int instanceId, string utc_time)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool NextFrame(string actXKey, int instanceId)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// Play, Pause, Stop, NextFrame and PrevFrame each throw separately, so playback control
		/// needs every one of them overridden.
		/// </summary>
		public virtual bool Pause(string actXKey, int instanceId)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool Play(string actXKey, int instanceId)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool PlayByTime(string actXKey, int instanceId, string utc_time)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool PrevFrame(string actXKey, int instanceId)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// direction and mode are ints with no range check.
		/// </summary>
		public virtual bool SlowPlay(string actXKey, int instanceId, int direction, int mode)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// No file is created at file_name before the throw.
		/// </summary>
		public virtual bool SnapShot(string actXKey, int instanceId, string file_name, int format)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool Stop(string actXKey, int instanceId)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// file_no is not bounded, and no string, not even an empty one, comes back.
		/// </summary>
		public virtual string GetPlayList(string actXKey, int instanceId, int file_no)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// play_start and play_end are not compared, so the base does not reject an end time
		/// earlier than the start.
		/// </summary>
		public virtual bool SetPlayTimeRange(string actXKey, int instanceId, string play_start, string play_end)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// time_flg is unread; the MP4 version drops this parameter and takes only instance_id.
		/// </summary>
		public virtual string GetPlayTimeRange(string actXKey, int instanceId, int time_flg)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool PlaySyncJump(string actXKey, int instanceId, string jumptime)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// This never reports inactive; the throw takes the place of any bool answer.
		/// </summary>
		public virtual bool IsActive(string actXKey, int instanceId)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// No flag bits are returned, so callers have no base result to test bits against.
		/// </summary>
		public virtual int PlayFlags(string actXKey, int instanceId)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual string PlayTime(string actXKey, int instanceId)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// GetStartTime, GetEndTime and GetSnapshotTime return strings, but the base produces none,
		/// so nothing here defines their format.
		/// </summary>
		public virtual string GetStartTime(string actXKey, int instanceId)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual string GetEndTime(string actXKey, int instanceId)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual string GetSnapshotTime(string actXKey, int instanceId)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// Note the capital S in SnapShot here against Snapshot in GetSnapshotTime; an override
		/// must match each name exactly.
		/// </summary>
		public virtual int GetSnapShotFrameNumber(string actXKey, int instanceId)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// No upload begins and requestUri and options are unread, so UpGetStatus has nothing to
		/// report.
		/// </summary>
		public virtual bool UpStart(string actXKey, int id, string requestUri, string filepath, int options)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool UpStop(string actXKey, int id, int mode)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// No status int is returned, so a polling loop fails on its first call.
		/// </summary>
		public virtual int UpGetStatus(string actXKey, int id)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// Neither url nor tag is read, and no XML is fetched or parsed.
		/// </summary>
		public virtual string GetXMLElement(string actXKey, string url, string tag)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual string GetMetaList(string actXKey, int idNo)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// StreamingPortOpen and StreamingPortClose throw independently, like the other open and
		/// close pairs.
		/// </summary>
		public virtual bool StreamingPortClose(string actXKey, int instance_id)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool StreamingPortOpen(string actXKey, int instance_id, int port_no)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// Six string settings are passed, and none is checked for null.
		/// </summary>
		public virtual bool SetOsdInfo(string actXKey, string loginInfo, string streamSettings, string triggerSettings, string speedTriggerSettings, string timeSettings, string deviceInformation)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool OpenRTP2(string actXKey, int audio_port1, int audio_port2, int audio_port3, int audio_port4, int video_port1, int video_port2)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// Close takes only actXKey; it releases nothing created through CreateInstance.
		/// </summary>
		public virtual bool Close(string actXKey)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool SelectAudio(string actXKey, int channel, int mode)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// ratio is not checked for zero, negative or NaN values.
		/// </summary>
		public virtual bool SetAspectRatio(string actXKey, double ratio)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool SaveXML(string actXKey, string url, string filename)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// timeoffset is a string, and nothing parses it here.
		/// </summary>
		public virtual bool OpenURL(string actXKey, string url, string timeoffset)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool SetMetaFile(string actXKey, string url, string charset)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// wd and channel are ints with no validation.
		/// </summary>
		public virtual bool SetVideoChannel(string actXKey, int wd, int channel)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool OpenRTP(string actXKey, int audio_port1, int audio_port2, int video_port)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// The VpuEvControl_ members mirror several plain members by name but are separate
		/// virtuals; overriding SetParam does not cover VpuEvControl_SetParam.
		/// </summary>
		public virtual bool VpuEvControl_SetParam(string actXKey, string name, string value)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool VpuEvControl_EVDisconnect(string actXKey)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool VpuEvControl_EVIsAlive(string actXKey)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// vaArgs is left unread and no response object is produced; EvSendRequestEx is a separate
		/// member that takes an extra handle.
		/// </summary>
		public virtual object VpuEvControl_EVSendRequest(string actXKey, object[] vaArgs)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool VpuEvControl_EVSendNotify(string actXKey, object[] vaArgs)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual string VpuEvControl_GetPIOpenAddr(string actXKey)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// The Ex variants take an int handle (ihandle or handle) that the base never checks.
		/// </summary>
		public virtual bool EvDisconnectServerEx(string actXKey, int ihandle)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool EvSendNotifyEx(string actXKey, int ihandle, object[] vaArgs)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual object EvSendRequestEx(string actXKey, int ihandle, object[] vaArgs)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// code and vaArgs are both unread.
		/// </summary>
		public virtual bool EvSendResponseEx(string actXKey, int ihandle, int code, object[] vaArgs)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// This returns long, while EvConnectServerEx returns int; overrides must keep those types.
		/// </summary>
		public virtual long VpuEvControl_EVConnectServer(string actXKey)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool VpuEvControl_EVDisconnectServer(string actXKey)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// ip, port_no and systemname are not validated, and no connection is attempted.
		/// </summary>
		public virtual int EvConnectServerEx(string actXKey, string ip, int port_no, string systemname)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// EvDisconnectEx and EvDisconnectServerEx are distinct virtuals with similar parameters,
		/// and each must be overridden on its own.
		/// </summary>
		public virtual bool EvDisconnectEx(string actXKey, int handle)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// url and charset are unread, and no snapshot is taken.
		/// </summary>
		public virtual bool BWCSnapshot(string actXKey, int instance_id, string url, string charset)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// dataLen is an out long left unassigned; failure comes as the exception, not as a
		/// ResultCode.
		/// </summary>
		public virtual ResultCode FsWriteOpen(string actXKey, string path, out long dataLen)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode FsWriteClose(string actXKey, string path)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// dataLen here is an out int, unlike FsWriteOpen's long, and both stay unassigned.
		/// </summary>
		public virtual ResultCode FsWrite(string actXKey, string path, int fd, int len, out int dataLen)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// origin is System.IO.SeekOrigin, so an override can map Begin, Current and End directly;
		/// the base returns no position.
		/// </summary>
		public virtual long FsWriteSeek(string actXKey, string path, long offset, SeekOrigin origin)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// It takes clientType before actXKey, unlike the members that lead with actXKey, and it
		/// creates nothing.
		/// </summary>
		public virtual bool CreateVPUNet(ClientType clientType, string actXKey)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// The setter and getter throw independently, and the base has no field, so an override
		/// that sets a route must store it itself.
		/// </summary>
		public virtual void VPUNet_SetPrecedeVPUConnectRoute(VPUConnectRoute route)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual VPUConnectRoute VPUNet_GetPrecedeVPUConnectRoute()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// interval has no unit or range check here.
		/// </summary>
		public virtual void VPUNet_SetConnectRetryInterval(int interval)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// flg is not stored, so nothing can observe it through the base.
		/// </summary>
		public virtual void VPUNet_SetExitConnectLoop(bool flg)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// outIpAddress stays unassigned and no VpuType is returned; the only failure signal is the
		/// exception.
		/// </summary>
		public virtual VpuType VPUNet_Connect(string evVersion, string inIpAddress, int port, string systemName, ClientType client, out string outIpAddress)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// Despite the ASync suffix, this throws synchronously, so the caller gets the failure
		/// directly and not through a later completion; authInfo and isFirstCall are unread.
		/// </summary>
		public virtual void VPUNet_ConnectASync(IoTAuthInfoCFG authInfo, string evVersion, string inIpAddress, int port, string systemName, ClientType client, bool isFirstCall)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool VPUNet_Disconnect()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool VPUNet_IsAlive()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// request is not checked for null or empty, and no response array, not even an empty one,
		/// comes back.
		/// </summary>
		public virtual string[] VPUNet_SendRequest(string[] request)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool VPUNet_SendNotify(string[] msg)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// exportLogFile is unassigned; an override must set it on every return path, including
		/// paths that return failure codes.
		/// </summary>
		public virtual ResultCode Notify_SGExportLog(ClientType client, ModuleReadDestination readDestType, RecorderLogType vpuLogType, out string exportLogFile)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode Notify_SGDeleteLog(ClientType client, RecorderLogType vpuLogType)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// param is unread, and a null array passes without any check here.
		/// </summary>
		public virtual ResultCode Notify_VSSetBMxxx(ClientType client, string[] param)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// response stays unassigned; NotifyV25_NWGetNetworkInfo is a separate member with two out
		/// arrays.
		/// </summary>
		public virtual ResultCode Notify_NWGetNetworkInfo(ClientType client, out string[] response)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// Six Notify_UINetLoad…PC members take only client (Area, Copy, RGun, Officer, Source and
		/// Shift), and each throws separately; LoadVUPPC adds an out array.
		/// </summary>
		public virtual ResultCode Notify_UINetLoadAreaPC(ClientType client)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// No wait happens because the throw is immediate, and notifyParam is left unassigned.
		/// </summary>
		public virtual ResultCode Notify_WaitForPCStartedLive(ClientType client, out string[] notifyParam)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// vupFile is not checked for existence, and param stays unassigned.
		/// </summary>
		public virtual ResultCode Notify_SGCheckVUPModule(ClientType client, VpuType vpuVersion, string vupFile, out string[] param)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode Notify_SGStartVUP(ClientType client, VpuType vpuVersion, string vupFile)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// This takes vpuVersion while NotifyV25_SGGetSystemInfo does not, and they are separate
		/// virtuals.
		/// </summary>
		public virtual ResultCode Notify_SGGetSystemInfo(ClientType client, VpuType vpuVersion, out string[] param)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode NotifyV25_SGGetSystemInfo(ClientType client, out string[] param)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode Notify_SGSambaVUP(ClientType client)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode Notify_UINetLoadCopyPC(ClientType client)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode Notify_UINetLoadRGunPC(ClientType client)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode Notify_UINetLoadVUPPC(ClientType client, out string[] param)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// param stays unassigned, as in Notify_UINetLoadVUPPC.
		/// </summary>
		public virtual ResultCode Notify_UINetStartVUPPC(ClientType client, out string[] param)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode Notify_UINetLoadOfficerPC(ClientType client)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode Notify_UINetLoadSourcePC(ClientType client)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode Notify_UINetLoadShiftPC(ClientType client)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// arg1 is left unassigned, and param is unread.
		/// </summary>
		public virtual ResultCode NotifyV25_xxUpdatedXML(ClientType client, string param, out string arg1)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode NotifyV25_xxUpdatedExtraConfig(ClientType client, string param)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode NotifyV25_xxFinishedRemoteUpdate(ClientType client, string param)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// strTime is a string that is never parsed here; BWCNotify_SGSetSysDate takes the same
		/// arguments but is a separate virtual.
		/// </summary>
		public virtual ResultCode NotifyV25_SGSetSysDate(ClientType client, string strTime)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// Both response and response2 stay unassigned.
		/// </summary>
		public virtual ResultCode NotifyV25_NWGetNetworkInfo(ClientType client, out string[] response, out string[] response2)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode NotifyV25_NWGetNetworkExtraInfo(ClientType client, out string[] response)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode NotifyV25_SGGetSysDate(ClientType client, out string[] param)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// clientType here is a string, distinct from the ClientType client argument, and
		/// ResClientType stays unassigned.
		/// </summary>
		public virtual ResultCode NotifyV25_SGStartCAMVUP(ClientType client, string clientType, out string ResClientType)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// There are three delete-record members: this one with vpuVersion,
		/// RequestV25_VSDeleteRecData without it, and BWCRequest_VSDeleteRecData with eventId; each
		/// throws separately.
		/// </summary>
		public virtual ResultCode Request_VSDeleteRecData(ClientType client, VpuType vpuVersion, string file)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode Request_VSCancelToRecover(ClientType client)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// slot and formatType are strings that are not checked, and no format is started.
		/// </summary>
		public virtual ResultCode Request_VSDoP2Format(ClientType client, string slot, string formatType)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// Request_VSDoFormat, RequestV25_VSDoFormat and Request_VSDoFormatASync are three separate
		/// virtuals.
		/// </summary>
		public virtual ResultCode Request_VSDoFormat(ClientType client, string slot)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// request is unread, and no bookmark is set.
		/// </summary>
		public virtual ResultCode Request_UISetBookmarkPC(ClientType client, string[] request)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode RequestV25_VSDeleteRecData(ClientType client, string file)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode RequestV25_VSDoFormat(ClientType client, string slot)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// No BWCScanInfo is returned, not even null; BWCNet_GetSearchResult is a separate member.
		/// </summary>
		public virtual BWCScanInfo VPUNet_GetBWCSearchResult()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// timeout has no range check.
		/// </summary>
		public virtual bool VPUNet_SetPIScanTimeoutToV25(int timeout)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// There are four SetIsDispose members (VPUNet, Request, Notify and BWCNet), and each
		/// throws separately, so disposal code calling all four stops at the first one not
		/// overridden.
		/// </summary>
		public virtual void VPUNet_SetIsDispose(bool flg)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void Request_SetIsDispose(bool flg)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void Notify_SetIsDispose(bool flg)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// This has the same signature as the controller base's GetWindowHandle, and both out
		/// handles stay unassigned.
		/// </summary>
		public virtual void GetWindowHandle(out int mainHandle, out int subHandle)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// force is unread. ReleaseInstanceBWC throws separately, and neither touches instances
		/// from CreateInstance.
		/// </summary>
		public virtual ResultCode CreateInstanceBWC(string actXKey, VpuType vputype, ScreenType screenType, bool force)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void ReleaseInstanceBWC(string actXKey)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// ch is not range-checked, and no rate, not even zero, is returned.
		/// </summary>
		public virtual double GetFrameRate(string actXKey, int ch)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// It throws synchronously, so no completion keyed by callKey ever follows from the base.
		/// </summary>
		public virtual void FsWriteASync(string actXKey, string path, int fd, int len, string callKey)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// sw is not stored.
		/// </summary>
		public virtual void SetOnMetaEventLogEnabled(string actXKey, bool sw)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool SetIntermittentRecord(string actXKey, bool isIntermittentRecord)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// HideWindow, ShowWindow, MoveWindow and SetWindowIgnoreEvent repeat the controller base's
		/// signatures, and overriding them there does not override them here.
		/// </summary>
		public virtual void HideWindow(int handleId)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void ShowWindow(int handleId)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void MoveWindow(int handleId, int x, int y, int width, int height)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void SetWindowIgnoreEvent(bool isIgnoreEvent)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// The MP4 variants mirror the plain playback members but are separate virtuals, so
		/// overriding Jump does not cover JumpMP4.
		/// </summary>
		public virtual bool JumpMP4(string actXKey, int instance_id, string process_time)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool AddPlayListMP4(string actXKey, int instance_id, int file_no, string file_path, string file_start)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool SaveThumbnailMP4(string actXKey, int instance_id, string process_time, string file_name, int format)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool PlaySyncJumpMP4(string actXKey, int instance_id, string jump_time)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool PlayByTimeMP4(string actXKey, int instance_id, string process_time)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// This takes only play_end, with no start time, unlike SetPlayTimeRange, and nothing is
		/// stored.
		/// </summary>
		public virtual bool SetPlayTimeRangeMP4(string actXKey, int instance_id, string play_end)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual string GetPlayTimeRangeMP4(string actXKey, int instance_id)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual string PlayTimeMP4(string actXKey, int instance_id)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual string GetStartTimeMP4(string actXKey, int instance_id)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual string GetEndTimeMP4(string actXKey, int instance_id)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual string GetSnapShotTimeMP4(string actXKey, int instance_id)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// mp4Handle stays unassigned; the controller base's MP4Viewer_GetWindowHandle has the same
		/// shape and also throws.
		/// </summary>
		public virtual void GetWindowHandleMP4(out int mp4Handle)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual string VPUNet_GetFEIPAddress()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// The scan, challenge-code, connect-with-rcode and register members each throw, so code
		/// calling them in turn fails at whichever comes first without an override.
		/// </summary>
		public virtual int EvScanAuthEx(string actXKey, string ip, int port_no, string systemname)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual string EvGetChallengeCodeEx(string actXKey)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// rcode is unread, and no handle int is returned.
		/// </summary>
		public virtual int EvConnectServerEx_Auth(string actXKey, string ip, int port_no, string systemname, string rcode)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual int EvRegisterAuthEx(string actXKey, string ip, int port_no, string systemname)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// This returns long like the other VpuEvControl_ connect and auth members, while their Ex
		/// forms return int.
		/// </summary>
		public virtual long VpuEvControl_EVScanAuth(string actXKey)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual string VpuEvControl_EVGetChallengeCode(string actXKey)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual long VpuEvControl_EVConnectServerAuth(string actXKey, string rcode)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual long VpuEvControl_EVRegisterAuth(string actXKey)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// Like CreateVPUNet, it takes clientType before actXKey and creates nothing for the
		/// BWCNet_ members to use.
		/// </summary>
		public virtual bool CreateBWCNet(ClientType clientType, string actXKey)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void BWCNet_SetIsDispose(bool flg)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// No search runs, and piSearchTime is unread; Trace is called whatever boNoLog holds.
		/// </summary>
		public virtual void BWCNet_SearchDevice(IoTAuthInfoCFG authInfo, string broadCastAddress, int piSearchTime, bool boNoLog)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// boNoLog does not suppress the Trace call here, and no result is returned.
		/// </summary>
		public virtual BWCScanInfo BWCNet_GetSearchResult(bool boNoLog)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void BWCNet_RegisterAuth(IoTAuthInfoCFG authInfo)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// This returns VPUNetConnectRetCD rather than bool, but the base produces no code; the
		/// exception is the only failure signal.
		/// </summary>
		public virtual VPUNetConnectRetCD BWCNet_Connect(string ipAddress, IoTAuthInfoCFG authInfo)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool BWCNet_Disconnect()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool BWCNet_IsAliveBWC()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual string[] BWCNet_SendRequest(string[] request)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// No file list, not even an empty array, is returned for ipAddress.
		/// </summary>
		public virtual string[] BWCNet_GetFileList(string ipAddress)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// Nothing is downloaded or written before the throw.
		/// </summary>
		public virtual bool BWCNet_DownloadBookMarkFile(string ipAddress, string eventName, string filename)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// Each BWCNet getter that takes ipAddress returns a settings object in the interface, but
		/// the base returns none, so callers never get null from it either.
		/// </summary>
		public virtual BWCStreamSetting BWCNet_GetStreamSetting(string ipAddress)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual BWCTimeSetting BWCNet_GetTimeSetting(string ipAddress)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ClassifyTagList BWCNet_GetClassifyTagList(string ipAddress)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool NoiseReductionMode(string actXKey, int instance_id, int effectMode)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// dAngleH and dAngleV are doubles with no range check, and directionNo is unread.
		/// </summary>
		public virtual bool MicBFAngle(string actXKey, int instance_id, double dAngleH, double dAngleV, int directionNo)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// Nothing is stored, so VPUNet_GetLastConnectVPUType has no saved value to return.
		/// </summary>
		public virtual void VPUNet_SetLastConnectVPUType(VpuType lastVPUType)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual VpuType VPUNet_GetLastConnectVPUType()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool SetStreamFormat(string actXKey, int instance_id, int format)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// quick and timeoutSec are unread; the throw is synchronous, so no timeout ever applies.
		/// </summary>
		public virtual void Request_VSDoFormatASync(ClientType client, string slot, bool quick, int timeoutSec)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// aPrmList is not checked for null or empty, and boNoLog does not stop the Trace call;
		/// VpuEvControl_SetParams is a separate member with the same parameters.
		/// </summary>
		public virtual bool SetParams(string actXKey, List<SetParamData> aPrmList, bool boNoLog)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool VpuEvControl_SetParams(string actXKey, List<SetParamData> aPrmList, bool boNoLog)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual BWCmk4ConfigData BWCNet_GetConfigData(string ipAddress)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool BWCNet_SendNotify(string[] notifyMsg)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// judgeStatus stays unassigned; an override must set it even when it returns false.
		/// </summary>
		public virtual bool JudgeNameIsDirectory(string actXKey, string aUrl, out bool judgeStatus)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// judgeStatusList is left unassigned rather than set to an empty list, and aUrlList is not
		/// checked; an override must assign it on every return path.
		/// </summary>
		public virtual bool JudgeNameListIsDirectory(string actXKey, List<string> aUrlList, out List<bool> judgeStatusList)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool JudgeFileIsExist(string actXKey, string aUrl, out bool judgeStatus)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool JudgeFileListIsExist(string actXKey, List<string> aUrlList, out List<bool> judgeStatusList)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// xmlText stays unassigned, and no file is read.
		/// </summary>
		public virtual bool ReadXmlFromFile(string actXKey, string aUrl, out string xmlText)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode BWCNotify_SGSetSysDate(ClientType client, string strTime)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode BWCNotify_xxFinishedRemoteUpdate(ClientType client, string param)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode BWCRequest_VSDeleteRecData(ClientType client, string eventId)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// boForce is unread, and no format starts.
		/// </summary>
		public virtual ResultCode BWCRequest_BWSDFormat(ClientType client, bool boForce)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// type and remain are unread, and remain has no range check.
		/// </summary>
		public virtual ResultCode BWCRequest_BWUploadProgress(ClientType client, BWCmk4ProgressType type, int remain)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// The timeouts aTOmsBEF and aTOmsAFT are unread, and noLog does not suppress the Trace
		/// call.
		/// </summary>
		public virtual bool BWCNet_PIAlive(int aTOmsBEF, int aTOmsAFT, bool noLog)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// This returns a string where FsRead returns byte[], and readLen stays unassigned.
		/// </summary>
		public virtual string FsReadEx(string actXKey, int fd, int len, out int readLen)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// FsClose and FsCloseEx are separate virtuals; overriding one does not cover the other.
		/// </summary>
		public virtual void FsCloseEx(string actXKey, int fd)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// It takes an ip address, event name and file name instead of actXKey and url, and no
		/// descriptor is returned.
		/// </summary>
		public virtual int BWCNet_FsOpen(string ipAddress, string eventName, string filename, int openflag, string carset)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// movement is int? and may be null, but the base never reads it; executionFrag and
		/// viewExecutionFrag are unread too.
		/// </summary>
		public virtual bool SetCameraViewMode(string actXKey, string scrollKey, ViewAreaType viewMode, int? movement, Resolution resolution, bool executionFrag, bool viewExecutionFrag)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// viewMode and movement stay unassigned; here movement is a plain int, unlike the int?
		/// that SetCameraViewMode accepts.
		/// </summary>
		public virtual bool GetCameraViewMode(bool main, out ViewAreaType viewMode, out int movement)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		#endregion
	}
}
