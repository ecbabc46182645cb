/*
 * Every member of the archive-UI interface calls ICVApplication.AppLogger.Trace() and then throws
 * NotImplementedException, so a subclass handles only the members it overrides. All members return
 * void, the base reads none of their arguments, and it keeps no state. An override must not call
 * the base member, which always throws.
 */
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using static Lorvolin.PRIVATRA.ICV.FE.Error;
using Lorvolin.PRIVATRA.ICV.FESDK;

namespace Lorvolin.PRIVATRA.ICV.SDK {
	/// <summary>
	/// IICVAVVArchiveUIAPIの実装です。Feature Extensionが対応していないAPIはNotImplementedExceptionをThrowします。
	/// 応用IFAPIに実装したくないAPIがあった場合、これをオーバーライドし、NotImplementedExceptionをThrowするように上書きすればいいです。
	/// </summary>
	public abstract class ICVAVVArchiveUIAPIImplBase : ICVAPIReceiver, IICVAVVArchiveUIAPI
	{
		#region IICVAVVArchiveUIAPI メンバ
		public virtual void AVViewer_Start(AVVDef.AVViewerStartParam prm)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// result and code arrive together, but neither is read here, so a failure's ErrorCode goes
		/// nowhere unless this member is overridden.
		/// </summary>
		public virtual void AVViewer_ExecuteResponse(bool result, ErrorCode code)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void AVViewer_SettingAfterResponse()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void AVViewer_SetSDKModeASyncResult(ResultCode code)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// param is an object array taken as-is; it is not checked for null or length, and code is
		/// not inspected.
		/// </summary>
		public virtual void AVViewer_SDKNotifyCallback(NotifyCode code, object[] param)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// aspect43 is dropped along with result, so nothing here records the aspect setting.
		/// </summary>
		public virtual void MP4Viewer_ExecuteSetParamResponse(bool result, bool aspect43)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void MP4Viewer_ExecuteSetPlayListResponse(bool result)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void MP4Viewer_ExecutePlayPauseResponse(bool result)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// endTime is a string that is never parsed here.
		/// </summary>
		public virtual void MP4Viewer_NotifyEndTime(string endTime)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		#endregion
	}
}
