/*
 * Every member of the archive-controller interface here calls ICVApplication.AppLogger.Trace() and
 * then throws NotImplementedException, so a subclass gets working behavior only for the virtual
 * members it overrides. The class is abstract but declares no abstract members, so a subclass
 * compiles without overriding any of them, and each one it misses fails only when called. An
 * override must not call the base member, because that member always throws. No member reads its
 * arguments or keeps state, and Trace runs before the throw, so it is reached even when the caller
 * catches the exception.
 */
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using static Lorvolin.PRIVATRA.ICV.FE.Error;
using Lorvolin.PRIVATRA.ICV.FESDK;

namespace Lorvolin.PRIVATRA.ICV.SDK {
	/// <summary>
	/// IICVAVVArchiveControllerAPIの実装です。Feature Extensionが対応していないAPIはNotImplementedExceptionをThrowします。
	/// 応用IFAPIに実装したくないAPIがあった場合、これをオーバーライドし、NotImplementedExceptionをThrowするように上書きすればいいです。
	/// </summary>
	public abstract class ICVAVVArchiveControllerAPIImplBase : ICVAPIReceiver, IICVAVVArchiveControllerAPI
	{
		#region IICVAVVArchiveControllerAPI メンバ
		/// <summary>
		/// The info argument is never read; ICVAVVArchiveUIAPIImplBase.AVViewer_ExecuteResponse
		/// throws the same way unless it is overridden too.
		/// </summary>
		public virtual void AVViewer_ExecuteRequest(AVVDef.AVViewerUIStartupInfo info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void AVViewer_SettingAfter()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// Despite the ASync suffix, this throws synchronously on the calling thread, so the caller
		/// gets the exception directly from this call.
		/// </summary>
		public virtual void AVViewer_SetSDKModeASync(InternalMode mode)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// The out setting is never assigned because the throw comes first; an override must assign
		/// it on every return path, as C# requires for out parameters.
		/// </summary>
		public virtual void ReadPcSettings(out AVVDef.PcSetting setting)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// Overriding only ReadPcSettings or only WritePcSettings leaves the other one throwing.
		/// </summary>
		public virtual void WritePcSettings(AVVDef.PcSetting setting)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void VpuControl_SetViewQualityForAVV(ViewQuality quality)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// No ViewQuality value is ever returned, so callers cannot fall back on a default from the
		/// base; VpuControl_SetViewQualityForAVV also throws.
		/// </summary>
		public virtual ViewQuality VpuControl_GetViewQuality()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// Failure is signalled only by the exception, never by a ResultCode value.
		/// </summary>
		public virtual ResultCode VpuControl_ChangeMode(InternalMode mode)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual VpuType VpuControl_GetVpuVersion()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// There are four version checks (30_30, 30_40, 30_50, 30_51), and each throws on its own,
		/// so overriding one does not answer the others.
		/// </summary>
		public virtual bool VpuControl_IsVpuVer30_30()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void VpuControl_VideoViewMain_Resize(int width, int height)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void VpuControl_VideoViewSub_Resize(int width, int height)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// VpuControl_GetMode and VpuControl_ChangeMode throw separately, so overriding ChangeMode
		/// alone still leaves GetMode failing.
		/// </summary>
		public virtual InternalMode VpuControl_GetMode()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// All 26 arguments are ignored; strFont is the only string among them.
		/// </summary>
		public virtual bool VpuControl_SetPlayOSD(int agency, int unit, int shift, int area, int vehicleID, int officer1_ID, int officer1_Name, int officer2_ID, int officer2_Name, int camera_ID, int gPS_LAT, int gPS_LON, int gPS_SPD, int radar_OWN, int radar_TGT, int fiveFields, int fiveFields_BWC, int trigger, int timeStamp, int textLine, int strColor, int borderColor, int strPos, string strFont, int displayMode, int displayOrder)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool AVViewer_UIStop()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void VpuControl_BWCSnapshopReDraw()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool VpuControl_IsVpuVer30_40()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// Both out handles stay unassigned. ICVActiveXAPIImplBase declares a GetWindowHandle with
		/// the same signature that throws the same way, and overriding it in one class does not
		/// affect the other.
		/// </summary>
		public virtual void GetWindowHandle(out int mainHandle, out int subHandle)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// HideWindow, ShowWindow and MoveWindow take the same handleId and throw independently of
		/// each other.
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
		public virtual bool VpuControl_IsVpuVer30_50()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// The flag is not stored, so no later call can observe it.
		/// </summary>
		public virtual void SetWindowIgnoreEvent(bool isIgnoreEvent)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// The MP4Viewer members are separate virtuals from the AVViewer ones, so overriding the
		/// AVViewer members does not cover these.
		/// </summary>
		public virtual void MP4Viewer_ExecuteSetParam(AVVDef.MP4ViewerUIStartupInfo info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void MP4Viewer_ExecuteSetPlayList()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void MP4Viewer_ExecutePlayPause()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void MP4Viewer_GetWindowHandle(out int mp4Handle)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void MP4Viewer_VideoView_Resize(int width, int height)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// jump_time is a string that is never parsed here, so this class enforces no time format.
		/// </summary>
		public virtual ResultCode MP4Viewer_SetSeek(int instance_id, string jump_time)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// instance_id is never checked, so an invalid id gets the same NotImplementedException as
		/// a valid one.
		/// </summary>
		public virtual ResultCode MP4Viewer_Play(int instance_id)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode MP4Viewer_PlayByTime(int instance_id, string process_time)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool MP4Viewer_IsPlaying()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode MP4Viewer_Pause(int instance_id)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode MP4Viewer_PrevFrame(int instance_id)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode MP4Viewer_NextFrame(int instance_id)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// speed is not range-checked; an override decides which values it accepts.
		/// </summary>
		public virtual ResultCode MP4Viewer_BackwardPlay(int instance_id, int speed)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode MP4Viewer_ForwardPlay(int instance_id, int speed)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode MP4Viewer_SlowBackwardPlay(int instance_id, int speed)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode MP4Viewer_SlowForwardPlay(int instance_id, int speed)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// Neither audioInCh nor mode is validated before the throw.
		/// </summary>
		public virtual ResultCode MP4Viewer_AudioMute(int audioInCh, AudioOutputMode mode)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool MP4Viewer_UIStop()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// It takes the same 26 arguments as VpuControl_SetPlayOSD but is declared to return
		/// ResultCode instead of bool.
		/// </summary>
		public virtual ResultCode MP4Viewer_SetPlayOSD(int agency, int unit, int shift, int area, int vehicleID, int officer1_ID, int officer1_Name, int officer2_ID, int officer2_Name, int camera_ID, int gPS_LAT, int gPS_LON, int gPS_SPD, int radar_OWN, int radar_TGT, int fiveFields, int fiveFields_BWC, int trigger, int timeStamp, int textLine, int strColor, int borderColor, int strPos, string strFont, int displayMode, int displayOrder)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// Like the other version checks, this never returns false; it throws instead, so a caller
		/// cannot read the base result as meaning the version does not match.
		/// </summary>
		public virtual bool VpuControl_IsVpuVer30_51()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		#endregion
	}
}
