/*
 * Supplies a default body for every member of IICVBECImportControllerAPI, on top of
 * ICVAPIReceiver, so a subclass overrides only the calls it handles. Each default writes a trace
 * entry through ICVApplication.AppLogger and then throws NotImplementedException, so a call
 * reaching an unoverridden member is logged before it fails. No state is kept here and no call
 * order is enforced, so each member can be overridden on its own.
 */
using System.Collections.Generic;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.BEC;

namespace Lorvolin.PRIVATRA.ICV.SDK {
	/// <summary>
	/// IICVBECImportControllerAPIの実装です。Feature Extensionが対応していないAPIはNotImplementedExceptionをThrowします。
	/// 応用IFAPIに実装したくないAPIがあった場合、これをオーバーライドし、NotImplementedExceptionをThrowするように上書きすればいいです。
	/// </summary>
	public abstract class ICVBECImportControllerAPIImplBase : ICVAPIReceiver, IICVBECImportControllerAPI
	{
		#region IICVBECImportControllerAPI メンバ
		public virtual void ImportList(string key, string selectpath, bool FirstShow)
		{
			// The trace runs before the throw, so the log records which API was reached even
			// though this member never returns.
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void ImportRegist(string key, List<ListItem> importlist, bool boClassifyCheckEnabled, bool boExecFirmwareUpdate)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void ImportRegist_MetaInputResult(string key, bool isOk, Import_MetaInputData metaInputData)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void ImportCancel(string key)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void ImportShowStart()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// A caller expecting a ShowErrorInfo gets an exception here rather than a null result,
		/// unless a subclass overrides this.
		/// </summary>
		public virtual ShowErrorInfo ScreenChange()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void BWCAVViewerShow(string serial)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void BWCAVViewerExit(string serial, int exitCode)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void BWCAVViewerOutputUserLogging(AVVDef.BWCLogInfo logInfo)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void ImportListProgressStart()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void SetImportUserId(string userId)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// As with ScreenChange, no ShowErrorInfo is produced by default; the permission check only
		/// exists in an override.
		/// </summary>
		public virtual ShowErrorInfo IsExistBWCImportPermission()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// This throws like the others, so a subclass that is released through this call needs its
		/// own override to avoid an exception at release time.
		/// </summary>
		public virtual void ReleaseInstance()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void ImportStart(string key)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void BWCFirmwareUdateConfirmResult(string key, BWCFirmwareUpdateConfirmYesNoResult result)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void BWCFirmwareUdateCheckBoxCheckedChanged(string key, bool isChecked)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		#endregion
	}
}
