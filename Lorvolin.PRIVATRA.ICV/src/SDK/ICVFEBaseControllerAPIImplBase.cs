/*
 * Gives every member of IICVFEBaseControllerAPI a default body, so that a concrete subclass
 * compiles while overriding only the members it supports. Each method calls
 * ICVApplication.AppLogger.Trace() and then throws NotImplementedException. No method reads or
 * writes instance state, so there is no shared state and no call order to keep. Because every
 * member is public virtual, a subclass replaces one by overriding it without calling base; an
 * override that calls base still reaches the throw. Out parameters are never assigned here,
 * because the throw ends each method, so an override must assign them itself.
 */
using System;
using System.Collections.Generic;
using System.Windows;

using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.Authentication;
using FEDef = Lorvolin.PRIVATRA.ICV.SDK.FEDef;
using FEBase = Lorvolin.PRIVATRA.ICV.SDK.FEBase;
using AVVDef   = Lorvolin.PRIVATRA.ICV.SDK.AVVDef;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
	/// <summary>
	/// IICVFEBaseControllerAPIの実装です。Feature Extensionが対応していないAPIはNotImplementedExceptionをThrowします。
	/// 応用IFAPIに実装したくないAPIがあった場合、これをオーバーライドし、NotImplementedExceptionをThrowするように上書きすればいいです。
	/// </summary>
	public abstract class ICVFEBaseControllerAPIImplBase : ICVAPIReceiver, IICVFEBaseControllerAPI
	{
		#region IICVFEBaseControllerAPI メンバ
		/// <summary>
		/// uiStartupInfo is never read, so a null argument and a populated one take the same path:
		/// the trace call, then the exception.
		/// </summary>
		public virtual void StealthApplication_ExecuteRequest(FEDef.StealthApplicaitonUIStartupInfo uiStartupInfo)
		{
			// Trace() runs before the throw, so whatever it records happens even though the caller
			// then receives NotImplementedException.
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// True and false reach the same throw, because the argument is ignored; the setter works
		/// only in a subclass that overrides it.
		/// </summary>
		public virtual void VpuControl_SetCameraIROperation(bool CameraIROperation)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// Neither quality nor frameRate is inspected, so any pairing of the two, including an
		/// out-of-range enum value, ends in NotImplementedException rather than a validation
		/// result.
		/// </summary>
		public virtual void VpuControl_SetViewQuality(ViewQuality quality, FrameRate frameRate)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// With no arguments and no return value, a caller learns that this step is unsupported
		/// only from the exception. Code that calls it unconditionally needs a subclass that
		/// overrides it, or must catch NotImplementedException.
		/// </summary>
		public virtual void StealthApplication_SettingAfter()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void VpuControl_BECommIF_AutoUpdate(bool isAuto)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void MainLoop_Phase_UserListUpdate()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// This bool getter yields neither true nor false. A caller that wants to treat an
		/// unsupported check as false must do so in its own catch block.
		/// </summary>
		public virtual bool VpuControl_GetRecheckStop()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void VpuControl_SetOfficerListDynamicUpdate(bool dynamic)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// No string comes back, not even null or an empty string; the method exits only by
		/// throwing.
		/// </summary>
		public virtual string LMem_Get_DataContainer_DayNightState()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// appInfo is not read. The same BECommSetupBufferingInfo type is also taken by
		/// StealthApplication_RemoteVPUSettingCommon_SetupBuffering and
		/// ViewFunc_ConfigView_SetApplicationSettings_SetupBuffering, which are separate virtuals
		/// that each need their own override.
		/// </summary>
		public virtual void StealthApplication_ConnectedVPU_SetupBuffering(FEDef.BECommSetupBufferingInfo appInfo)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// The throw ends the method before serverip is assigned, which C# allows because a method
		/// that exits by throwing need not assign its out parameters. An override must assign
		/// serverip on every path that returns, including paths that return a failure ResultCode.
		/// </summary>
		public virtual ResultCode VpuControl_ConfigIF_GetServerAddr(out string serverip)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool VpuControl_IsVpuServerRang()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// An override must assign both pollInterval and pollServerEnabled before each return, or
		/// it will not compile. Here neither is set, because the throw comes first.
		/// </summary>
		public virtual ResultCode VpuControl_ConfigIF_GetPollInterval(out int pollInterval, out bool pollServerEnabled)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// No ResultCode is produced, so a caller that compares the result against a success code
		/// never reaches the comparison. ipAddress and ipAddressTo are not checked for null or
		/// format.
		/// </summary>
		public virtual ResultCode VpuControl_BECommIF_AutoUpload(bool isAuto, string ipAddress, string ipAddressTo)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_LiveOpeIF_GetStreamSelection(out int streamId)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void VpuControl_ConfigIF_SetClassifyMaxCount()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// updateVersion is not read, so a null reference and a filled UpdateVersionInfo behave
		/// alike.
		/// </summary>
		public virtual void VpuControl_BECommIF_SetUpdateVersionInfo(ConfigApplication.UpdateVersionInfo updateVersion)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// LMem_Save_VpuLastConnectRoute and LMem_Save are separate virtuals. Overriding one leaves
		/// the other throwing, so a subclass that supports both saves overrides both.
		/// </summary>
		public virtual void LMem_Save_VpuLastConnectRoute()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void LMem_Save()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// StealthApplication_WritePcSettings and StealthApplication_ReadPcSettings are
		/// independent. Overriding only the writer still makes a later read throw.
		/// </summary>
		public virtual void StealthApplication_WritePcSettings()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// If a subclass overrides VpuControl_ChangeMode but not this getter, code that reads the
		/// mode back after a change still lands on this throw.
		/// </summary>
		public virtual InternalMode VpuControl_GetMode()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// streamId is not range-checked: 0, a negative value and int.MaxValue all reach the same
		/// exception, and videoCh stays unassigned.
		/// </summary>
		public virtual ResultCode VpuControl_LiveOpeIF_GetPresetSelection(int streamId, out int videoCh)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// VpuControl_GetBEServerAddress and VpuControl_ConfigIF_GetServerAddr both hand back an
		/// address through an out string, but they are separate members. Overriding one does not
		/// make the other return a value.
		/// </summary>
		public virtual ResultCode VpuControl_GetBEServerAddress(out string uploadServerip)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual string VpuControl_BECommIF_GetUploadIPAddress()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// This AndFlagOffForAdmin variant is its own virtual. Overriding the plain
		/// VpuControl_ConfigIF_GetServerAddr does not route calls here.
		/// </summary>
		public virtual ResultCode VpuControl_ConfigIF_GetServerAddrAndFlagOffForAdmin(out string serverip)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// The same independence holds between this AndFlagOffForAdmin getter and
		/// VpuControl_ConfigIF_GetPollInterval; both out parameters stay unassigned until an
		/// override sets them.
		/// </summary>
		public virtual ResultCode VpuControl_ConfigIF_GetPollIntervalAndFlagOffForAdmin(out int pollInterval, out bool pollServerEnabled)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// VpuControl_BECommIF_StopFileUpload and VpuControl_BECommIF_StopFileUpload_WithPrm are
		/// separate. A caller using either form needs that exact form overridden.
		/// </summary>
		public virtual ResultCode VpuControl_BECommIF_StopFileUpload()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// mode is not inspected, so every InternalMode value ends in the same exception and the
		/// current mode is untouched.
		/// </summary>
		public virtual ResultCode VpuControl_ChangeMode(InternalMode mode)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_RegisterConfigData()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// A null, empty or malformed ipAddress is treated like a well-formed one, because nothing
		/// reads the argument before the throw.
		/// </summary>
		public virtual ResultCode VpuControl_ConfigIF_SetServerAddr(string ipAddress)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// pollInterval is not range-checked: 0, a negative value and a very large value all lead
		/// to the same exception, whatever pollEnabled holds.
		/// </summary>
		public virtual ResultCode VpuControl_ConfigIF_SetPollInterval(int pollInterval, bool pollEnabled)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void StealthApplication_TimeSyncFEtoVPU()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// This takes the same BECommSetupBufferingInfo as the other SetupBuffering entry points,
		/// but an override of one of them does not cover this one.
		/// </summary>
		public virtual void StealthApplication_RemoteVPUSettingCommon_SetupBuffering(FEDef.BECommSetupBufferingInfo appInfo)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual string VpuControl_BECommIF_GetVPUMacAddress()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// inDisableSettings is not enumerated, so a null list, an empty list and a list with
		/// duplicate entries all behave alike. outDisableSettings is left unassigned, and an
		/// override must give it a value, even an empty List, before returning.
		/// </summary>
		public virtual ResultCode VpuControl_ConfigIF_ForceDisableSetting( System.Collections.Generic.List<string> inDisableSettings, out System.Collections.Generic.List<string> outDisableSettings )
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// The method returns a bool and also has two out arrays. An override must assign filefatr
		/// and filefdef on the true path and on the false path alike.
		/// </summary>
		public virtual bool VpuControl_ConfigIF_GetFieldValueFromFiveFieldText(out string[] filefatr, out string[] filefdef)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// Neither array is enumerated. Arrays of different lengths, null arrays and empty arrays
		/// are not told apart before the throw.
		/// </summary>
		public virtual ResultCode VpuControl_ConfigIF_SetFiveFieldsCoded(string[] filefatr, string[] filefdef)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// info, filefatr and filefdef are all unread, so no file is created or touched before the
		/// exception.
		/// </summary>
		public virtual void VpuControl_ConfigIF_CreateFiveFieldTextFile(FEBase.OfficerInfo info, string[] filefatr, string[] filefdef)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// setting is never assigned. An override must set it before returning normally, for
		/// example to a new or default PcSetting.
		/// </summary>
		public virtual void StealthApplication_ReadPcSettings(out PcSetting setting)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void VpuControl_SetExitConnectLoop(bool value )
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_UnlockSDK()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// cmd, param and id are ignored, and no command number is recognised. Every value of cmd,
		/// from 0 to int.MaxValue, ends in the same exception.
		/// </summary>
		public virtual void VpuControl_ExtendCommand(int cmd, string param, int id)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void VpuControl_SetRecheckStop(bool value)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// Neither true nor false is reported. A caller branching on this check must either have it
		/// overridden or handle the exception.
		/// </summary>
		public virtual bool VpuControl_IsOpenFrontLid()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// No VpuType value is returned, not even the enum's default. The exception is the only
		/// outcome.
		/// </summary>
		public virtual VpuType VpuControl_GetVpuVersion()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool VpuControl_LiveOpeIF_IsMainCameraOn()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// Unlike VpuControl_ExtendCommand, this returns an object. Nothing comes back, not even
		/// null, and param is not inspected or cast.
		/// </summary>
		public virtual object VpuControl_ExtendCommandObject(int cmd, object param)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void ViewFunc_ConfigView_SetApplicationSettings_SetupBuffering(FEDef.BECommSetupBufferingInfo info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// LMem_Get_ForceClassify_Tag pairs with LMem_Set_ForceClassify_Tag further down.
		/// Overriding only the setter still leaves reads of the tag throwing.
		/// </summary>
		public virtual string LMem_Get_ForceClassify_Tag()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// no is not bounds-checked: 0, a negative number and a large index all reach the throw. An
		/// override pairing this with LMem_Set_Login_LastOfficer sets its own valid range.
		/// </summary>
		public virtual FEDef.LastMemoryOfficerInfo LMem_Get_Login_LastOfficer(int no)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// Neither no nor info is checked, so a null info at any index is not rejected before the
		/// exception.
		/// </summary>
		public virtual void LMem_Set_Login_LastOfficer(int no, FEDef.LastMemoryOfficerInfo info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool LMem_Get_Login_OpenOption()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void LMem_Set_Login_OpenOption(bool value)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// The field number and text are not stored. A following LMem_Get_Login_LastField with the
		/// same number throws as well unless it is overridden separately.
		/// </summary>
		public virtual void LMem_Set_Login_LastField(int no, string text)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual string LMem_Get_Login_LastField(int no)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// The IDef_Get getters that return strings are not parsed or converted here. Turning such
		/// a string into a number or flag is left to the caller or an override.
		/// </summary>
		public virtual string IDef_Get_SynchronizeTimeWithTimeZone()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual string IDef_Get_TransInterval()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual string IDef_Get_BESConnectRetryCount()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual string IDef_Get_BESConnectTimeout()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// Point is the System.Windows struct brought in by the using directive. No default Point
		/// with coordinates (0,0) is returned in its place.
		/// </summary>
		public virtual Point LMem_Get_MainView_Location()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void LMem_Set_MainView_Location(Point location)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// No WindowState value, such as Normal, is supplied as a fallback. Callers restoring a
		/// window from this getter receive the exception instead.
		/// </summary>
		public virtual WindowState LMem_Get_MainView_WindowState()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void LMem_Set_MainView_WindowState(WindowState state)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual string VpuControl_GetVpuDateInfo()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// No count is returned, not even 0. A caller summing burn counts cannot treat an
		/// unsupported getter as zero without catching the exception.
		/// </summary>
		public virtual int VpuControl_DVDOpeIF_BurnCount()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// The array form is separate from the indexed LMem_Get_Login_LastField. Overriding one
		/// does not supply the other.
		/// </summary>
		public virtual string[] LMem_Get_Login_LastField_Array()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// info is not read and no authentication work starts before the throw.
		/// </summary>
		public virtual void Login_BG_RealTimeAuthenticateOfficer(FEDef.UserAuthParamInfo info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// state, including null or an empty string, is not kept, so a later
		/// LMem_Get_DataContainer_DayNightState cannot read it back here.
		/// </summary>
		public virtual void LMem_Set_DataContainer_DayNightState(string state)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// The DataContainer getters and setters for VideoResolution, ViewMode and VideoStream each
		/// stand alone. LMem_Set_DataContainer, which takes a whole object, is another separate
		/// override point.
		/// </summary>
		public virtual int LMem_Get_DataContainer_VideoResolution()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void LMem_Set_DataContainer_VideoResolution(int videoResolution)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual int LMem_Get_DataContainer_ViewMode()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void LMem_Set_DataContainer_ViewMode(int viewMode)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual int LMem_Get_DataContainer_VideoStream()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void LMem_Set_DataContainer_VideoStream(int videoStream)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// In an expression such as IDef_Get_SupportMajorVersion() * 100 +
		/// IDef_Get_SupportMinorVersion(), C# evaluates left to right, so the throw here stops
		/// evaluation and the minor getter is never called.
		/// </summary>
		public virtual long IDef_Get_SupportMajorVersion()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual long IDef_Get_SupportMinorVersion()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// recorderStatus stays unassigned. An override must assign it before any return, whichever
		/// ResultCode it returns.
		/// </summary>
		public virtual ResultCode VpuControl_GetRecorderStatus(out RecorderStatus recorderStatus)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// ajustTimeZone is not inspected, so both values end in the exception without any time
		/// change.
		/// </summary>
		public virtual ResultCode VpuControl_ConfigIF_SynchronizeTime(bool ajustTimeZone)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool VpuControl_IsVpuBackgroundRec()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// info is not read, so no mute setting changes before the throw.
		/// </summary>
		public virtual ResultCode VpuControl_ConfigIF_SetAudioMuteAllOff(FEBase.AudioAllocationInfo info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_SetCameraIRModeToInit(FEBase.DefaultInfo info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void VpuControl_ConfigIF_SetDownloadListFileRetryMax(int max)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// fieldNo is not range-checked, and fieldList stays unassigned. Any number, for example 0
		/// or 99, gives the same result.
		/// </summary>
		public virtual ResultCode VpuControl_ConfigIF_GetFieldList(int fieldNo, out FEBase.FieldList fieldList)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// path is not checked for null or existence. errInfo, like fieldList, is left unassigned,
		/// so an override must set both out values on every return path.
		/// </summary>
		public virtual ResultCode VpuControl_ConfigIF_GetFieldList_WithPath(int fieldNo, string path, out FEBase.FieldList fieldList, out string errInfo)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual string VpuControl_ConfigIF_GetConfigDirectory()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_GetOfficerList(out FEBase.OfficerNameList nameList)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// max is not applied: with max 0 or max 1000 the outcome is the same exception, and
		/// nameList and errInfo stay unassigned.
		/// </summary>
		public virtual ResultCode VpuControl_ConfigIF_GetOfficerList_WithPath(string path, int max, out FEBase.OfficerNameList nameList, out string errInfo)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// VpuControl_RestoreIF_StartRestore, VpuControl_RestoreIF_StopRestore and
		/// VpuControl_RestoreIF_IsRestoring are three separate virtuals. A subclass that supports
		/// restore overrides each one it expects callers to use.
		/// </summary>
		public virtual ResultCode VpuControl_RestoreIF_StartRestore()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_RestoreIF_StopRestore()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_BECommIF_SetClassifyDialogDsp(bool dspflag)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// file is not examined, so a null or empty path reaches the same throw as a real one.
		/// </summary>
		public virtual bool VpuControl_BECommIF_CheckFilePath(string file)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual string VpuControl_BECommIF_GetFileKey(string file)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// port is not range-checked: 0, 80 and 70000 all lead to the same exception, and no
		/// connection to ipAddress is attempted.
		/// </summary>
		public virtual ResultCode VpuControl_BECommIF_StartFileUpload(string ipAddress, int port)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// waitupload is never assigned. An override must give it true or false before returning.
		/// </summary>
		public virtual ResultCode VpuControl_BECommIF_StopFileUpload_WithPrm(out bool waitupload)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_BECommIF_StopBuffering()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// cameraStatus stays unassigned. An override may assign an empty array, but it must assign
		/// something before returning.
		/// </summary>
		public virtual ResultCode VpuControl_LiveOpeIF_GetPhysicalConnectedCameraAudio(out ConnectingStatus[] cameraStatus)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool VpuControl_GetVpuUR()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual SwitchValueDefaultOff VpuControl_GetUploadDuringRec()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ViewQuality VpuControl_GetViewQuality()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual FrameRate VpuControl_GetFrameRate()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// forceGet, vpuGetFlag and feGetFlag allow 2 x 2 x 2 = 8 combinations. None is examined,
		/// so all 8 reach the throw and vpuData stays unassigned.
		/// </summary>
		public virtual ResultCode VpuControl_ConfigIF_GetVpuInfo(bool forceGet, bool vpuGetFlag, bool feGetFlag, out VPUSettingData vpuData)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// eachInfo is not enumerated and configData is not read. A null array or an array of mixed
		/// object types is not rejected before the exception.
		/// </summary>
		public virtual ResultCode VpuControl_ConfigIF_SetVpuInfo(object[] eachInfo, ConfigApplication configData)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_SetConfigApplicationInfo(ConfigApplication configData)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// Both wlan1Device and wlan2Device stay unassigned. An override has to set both, even when
		/// it returns a failure code.
		/// </summary>
		public virtual ResultCode VpuControl_GetWirelessDeviceInfo(out WLAN1Device wlan1Device, out WLAN2Device wlan2Device)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool VpuControl_IsVpuFiveFields()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_LiveOpeIF_GetLPRMode(out LPRModeType lprMode)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// mode is not inspected and speed stays unassigned, for every LPRModeType value.
		/// </summary>
		public virtual ResultCode VpuControl_LiveOpeIF_GetCameraSutterSpeed(LPRModeType mode, out ShutterSpeedValue speed)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// magnification stays unassigned. A caller reading it after a normal return from an
		/// override gets whatever the override set.
		/// </summary>
		public virtual ResultCode VpuControl_LiveOpeIF_GetCameraZoomTarget(LPRModeType mode, out int magnification)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// Each IsVpuVer check is its own virtual. Overriding this one leaves
		/// VpuControl_IsVpuVer30_20, _30 and the later ones throwing, so code that tests several in
		/// turn stops at the first one not overridden.
		/// </summary>
		public virtual bool VpuControl_IsVpuVer30_12()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool VpuControl_IsVpuVer30_20()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool VpuControl_IsVpuVer30_30()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// VpuControl_IsVpuVerGet is independent of the numbered version checks; an override of
		/// those does not answer this call.
		/// </summary>
		public virtual bool VpuControl_IsVpuVerGet()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// VpuControl_LiveOpeIF_IsRecording, VpuControl_RestoreIF_IsRestoring and
		/// VpuControl_BECommIF_IsUploading give no status here. A polling loop that calls any of
		/// them gets the exception on the first pass.
		/// </summary>
		public virtual bool VpuControl_LiveOpeIF_IsRecording()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool VpuControl_RestoreIF_IsRestoring()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool VpuControl_BECommIF_IsUploading()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// Although the return type is ResultCode, no code is reported. The outcome of the call is
		/// the exception itself.
		/// </summary>
		public virtual ResultCode VpuControl_DVDOpeIF_LastError()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// info stays unassigned. VpuControl_ConfigIF_SetOfficerInfo is separate, so overriding the
		/// setter does not give reads a value.
		/// </summary>
		public virtual ResultCode VpuControl_LiveOpeIF_GetOfficerInfo(out FEBase.OfficerInfo info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_SetOfficerInfo(FEBase.OfficerInfo info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// dhcp is not read, so true and false give the same exception and info stays unassigned.
		/// </summary>
		public virtual ResultCode VpuControl_ConfigIF_GetNetworkInfo(bool dhcp, out NetworkInfo info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_SetNetworkInfo(NetworkInfo info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// Both tagList and defTag are left unassigned. VpuControl_ConfigIF_GetDefaultClassifyTag
		/// also yields a DefaultClassifyTag but is a separate override.
		/// </summary>
		public virtual ResultCode VpuControl_ConfigIF_GetClassifyTagList(out ClassifyTagList tagList, out DefaultClassifyTag defTag)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_GetDefaultClassifyTag(out DefaultClassifyTag defTag)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// rule stays unassigned, whatever the state of any rule file.
		/// </summary>
		public virtual ResultCode VpuControl_ConfigIF_GetCFNRuleFile(out CFNRule rule)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// target and own stay unassigned. Together with VpuControl_LiveOpeIF_SetRadarGunSpeed,
		/// reading and writing speeds needs two overrides.
		/// </summary>
		public virtual ResultCode VpuControl_LiveOpeIF_GetRadarGunSpeed(out int target, out int own)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// Neither speed is range-checked: target -5 and own 200 reach the throw just as 0 and 0
		/// do.
		/// </summary>
		public virtual ResultCode VpuControl_LiveOpeIF_SetRadarGunSpeed(int target, int own)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// From here on, most settings blocks come as a Get/Set pair, many with a second Ver25
		/// Get/Set pair, and each is its own virtual. A subclass that supports only one form leaves
		/// callers of the other forms with NotImplementedException.
		/// </summary>
		public virtual ResultCode VpuControl_ConfigIF_GetAdminInfo(out AdminInfo info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_SetAdminInfo(AdminInfo info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// VpuControl_ConfigIF_GetPCSetInfo and VpuControl_ConfigIF_GetPCSetInfoVer25 take
		/// different out types. An override of one cannot stand in for the other.
		/// </summary>
		public virtual ResultCode VpuControl_ConfigIF_GetPCSetInfo(out PCSetInfo info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_SetPCSetInfo(PCSetInfo info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_GetPCSetInfoVer25(out PCSetInfoVer25 info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_SetPCSetInfoVer25(PCSetInfoVer25 info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_GetAdminSetInfo(out AdminSetInfo info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_SetAdminSetInfo(AdminSetInfo info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_GetAdminSetInfoVer25(out AdminSetInfoVer25 info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_SetAdminSetInfoVer25(AdminSetInfoVer25 info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// info stays unassigned. The Ver25 pair for video allocation further down is independent.
		/// </summary>
		public virtual ResultCode VpuControl_ConfigIF_GetVideoAllocationInfo(out VideoAllocationInfo info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_SetVideoAllocationInfo(VideoAllocationInfo info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_GetVideoAllocationInfoVer25(out VideoAllocationInfoVer25 info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_SetVideoAllocationInfoVer25(VideoAllocationInfoVer25 info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// This getter and VpuControl_ConfigIF_SetAudioAllocationInfo are independent of
		/// VpuControl_ConfigIF_SetAudioMuteAllOff, which takes an FEBase.AudioAllocationInfo rather
		/// than an AudioAllocationInfo.
		/// </summary>
		public virtual ResultCode VpuControl_ConfigIF_GetAudioAllocationInfo(out AudioAllocationInfo info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_SetAudioAllocationInfo(AudioAllocationInfo info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_GetAudioAllocationInfoVer25(out AudioAllocationInfoVer25 info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_SetAudioAllocationInfoVer25(AudioAllocationInfoVer25 info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// info stays unassigned. Time settings also have VpuControl_ConfigIF_SynchronizeTime and
		/// StealthApplication_TimeSyncFEtoVPU, each a separate override point.
		/// </summary>
		public virtual ResultCode VpuControl_ConfigIF_GetTimeInfo(out TimeInfo info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_SetTimeInfo(TimeInfo info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_GetTimeInfoVer25(out TimeInfoVer25 info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_SetTimeInfoVer25(TimeInfoVer25 info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// The CameraInfo getter, its setter and the two Ver25 forms are four separate overrides.
		/// VpuControl_ConfigIF_SetCameraIRModeToInit is a fifth.
		/// </summary>
		public virtual ResultCode VpuControl_ConfigIF_GetCameraInfo(out CameraInfo info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_SetCameraInfo(CameraInfo info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_GetCameraInfoVer25(out CameraInfoVer25 info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_SetCameraInfoVer25(CameraInfoVer25 info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_GetRecordInfo(out RecordInfo info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_SetRecordInfo(RecordInfo info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_GetRecordInfoVer25(out RecordInfoVer25 info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_SetRecordInfoVer25(RecordInfoVer25 info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// RadarGunInfo here is separate from the live speed members
		/// VpuControl_LiveOpeIF_GetRadarGunSpeed and VpuControl_LiveOpeIF_SetRadarGunSpeed.
		/// </summary>
		public virtual ResultCode VpuControl_ConfigIF_GetRadarGunInfo(out RadarGunInfo info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_SetRadarGunInfo(RadarGunInfo info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_GetRadarGunInfoVer25(out RadarGunInfoVer25 info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_SetRadarGunInfoVer25(RadarGunInfoVer25 info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_GetGPSInfo(out GPSInfo info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_SetGPSInfo(GPSInfo info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_GetGPSInfoVer25(out GPSInfoVer25 info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_SetGPSInfoVer25(GPSInfoVer25 info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// GPI and GPO each have four members: Get, Set, GetVer25 and SetVer25. That is eight
		/// overrides in all for full support of both.
		/// </summary>
		public virtual ResultCode VpuControl_ConfigIF_GetGPIInfo(out GPIInfo info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_SetGPIInfo(GPIInfo info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_GetGPIInfoVer25(out GPIInfoVer25 info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_SetGPIInfoVer25(GPIInfoVer25 info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_GetGPOInfo(out GPOInfo info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_SetGPOInfo(GPOInfo info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_GetGPOInfoVer25(out GPOInfoVer25 info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_SetGPOInfoVer25(GPOInfoVer25 info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_GetOSDInfo(out OSDInfo info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_SetOSDInfo(OSDInfo info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_GetOSDInfoVer25(out OSDInfoVer25 info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_SetOSDInfoVer25(OSDInfoVer25 info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_GetWLANInfo(out WLANInfo info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_SetWLANInfo(WLANInfo info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_GetWLANInfoVer25(out WLANInfoVer25 info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_SetWLANInfoVer25(WLANInfoVer25 info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// info stays unassigned. These DefaultInfo members are unrelated to the IDef_Get getters
		/// below.
		/// </summary>
		public virtual ResultCode VpuControl_ConfigIF_GetDefaultInfo(out DefaultInfo info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_SetDefaultInfo(DefaultInfo info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_GetDefaultInfoVer25(out DefaultInfoVer25 info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_SetDefaultInfoVer25(DefaultInfoVer25 info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_GetProgramedRecordInfo(out ProgramedRecordInfo info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_SetProgramedRecordInfo(ProgramedRecordInfo info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_GetProgramedRecordInfoVer25(out ProgramedRecordInfoVer25 info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_SetProgramedRecordInfoVer25(ProgramedRecordInfoVer25 info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// SystemInfo and ServiceInfo have getters only, in plain and Ver25 forms, so there is no
		/// setter to pair with an override here.
		/// </summary>
		public virtual ResultCode VpuControl_ConfigIF_GetSystemInfo(out SystemInfo info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_GetSystemInfoVer25(out SystemInfoVer25 info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_GetServiceInfo(out ServiceInfo info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_GetServiceInfoVer25(out ServiceInfoVer25 info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// The IDef_Get_DHCPServer getters come in ten parts: IP and Subnetmask for Server1 to
		/// Server4, plus an Off IP and an Off Subnetmask. Each is overridden on its own.
		/// </summary>
		public virtual string IDef_Get_DHCPServer1IP()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual string IDef_Get_DHCPServer2IP()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual string IDef_Get_DHCPServer3IP()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual string IDef_Get_DHCPServer4IP()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual string IDef_Get_DHCPServer1Subnetmask()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual string IDef_Get_DHCPServer2Subnetmask()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual string IDef_Get_DHCPServer3Subnetmask()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual string IDef_Get_DHCPServer4Subnetmask()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual string IDef_Get_DHCPServerOffIP()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual string IDef_Get_DHCPServerOffSubnetmask()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// The WLAN2 DHCP getters repeat the same ten-part layout and are independent of the set
		/// above.
		/// </summary>
		public virtual string IDef_Get_WLAN2DHCPServer1IP()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual string IDef_Get_WLAN2DHCPServer2IP()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual string IDef_Get_WLAN2DHCPServer3IP()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual string IDef_Get_WLAN2DHCPServer4IP()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual string IDef_Get_WLAN2DHCPServer1Subnetmask()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual string IDef_Get_WLAN2DHCPServer2Subnetmask()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual string IDef_Get_WLAN2DHCPServer3Subnetmask()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual string IDef_Get_WLAN2DHCPServer4Subnetmask()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual string IDef_Get_WLAN2DHCPServerOffIP()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual string IDef_Get_WLAN2DHCPServerOffSubnetmask()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// IDef_Get_WLAN2SSID and IDef_Get_WLAN2KEY are separate from IDef_Get_WLAN2SSID2 and
		/// IDef_Get_WLAN2KEY2 further down; overriding one pair leaves the other throwing.
		/// </summary>
		public virtual string IDef_Get_WLAN2SSID()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual string IDef_Get_WLAN2KEY()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual string IDef_Get_WLAN2BondingDefault()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual string IDef_Get_WLAN2CountryDefault()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// No flag is returned, so a caller cannot fall back to false without catching the
		/// exception.
		/// </summary>
		public virtual bool IDef_Get_ExportOperation()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// No mode number is returned, not even 0, so a switch on the result never runs.
		/// </summary>
		public virtual int IDef_Get_DVDBurnMode()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual string IDef_Get_DVDBurnPath()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool IDef_Get_AudioButtonDisableMode()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// The count comes back as a string, if at all. Nothing here parses it, and
		/// VpuControl_ConfigIF_SetClassifyMaxCount takes no argument.
		/// </summary>
		public virtual string IDef_Get_Classify_MaxCount()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// No interval is returned. A caller using the result as a delay never reaches its wait.
		/// </summary>
		public virtual int IDef_Get_ConnectRetryInterval()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual Point LMem_Get_Recording_LastLocation()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void LMem_Set_Recording_LastLocation(Point location)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// The day and night brightness members form two Get/Set pairs. Setters do not check range,
		/// so -1 and 1000 are treated like any other value.
		/// </summary>
		public virtual int LMem_Get_VideoView_DayBrightness()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void LMem_Set_VideoView_DayBrightness(int value)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual int LMem_Get_VideoView_NightBrightness()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void LMem_Set_VideoView_NightBrightness(int value)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// The ArchiveOperationView output flags cover audio1 to audio4 and camAudio1 to camAudio4:
		/// eight Get/Set pairs, sixteen overrides in all. LMem_Set_ArcOpeView, which takes a whole
		/// object, is a seventeenth.
		/// </summary>
		public virtual bool LMem_Get_ArchiveOperationView_audio1Output()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void LMem_Set_ArchiveOperationView_audio1Output(bool value)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool LMem_Get_ArchiveOperationView_audio2Output()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void LMem_Set_ArchiveOperationView_audio2Output(bool value)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool LMem_Get_ArchiveOperationView_audio3Output()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void LMem_Set_ArchiveOperationView_audio3Output(bool value)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool LMem_Get_ArchiveOperationView_audio4Output()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void LMem_Set_ArchiveOperationView_audio4Output(bool value)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool LMem_Get_ArchiveOperationView_camAudio1Output()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void LMem_Set_ArchiveOperationView_camAudio1Output(bool value)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool LMem_Get_ArchiveOperationView_camAudio2Output()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void LMem_Set_ArchiveOperationView_camAudio2Output(bool value)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool LMem_Get_ArchiveOperationView_camAudio3Output()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void LMem_Set_ArchiveOperationView_camAudio3Output(bool value)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool LMem_Get_ArchiveOperationView_camAudio4Output()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void LMem_Set_ArchiveOperationView_camAudio4Output(bool value)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// The openClassifyTab pair here is separate from the BWCArchiveOperationView
		/// openClassifyTab pair.
		/// </summary>
		public virtual bool LMem_Get_ArchiveOperationView_openClassifyTab()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void LMem_Set_ArchiveOperationView_openClassifyTab(bool value)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// Despite the ASync in the name, the exception is thrown synchronously on the calling
		/// thread, and mode is not read.
		/// </summary>
		public virtual void StealthApplication_SetSDKModeASync(InternalMode mode)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// Like StealthApplication_SetSDKModeASync, this throws on the calling thread, so no result
		/// from it can ever be awaited or delivered.
		/// </summary>
		public virtual void StealthApplication_GetFiveFieldsCodedASync()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void VpuControl_SetAutoUploadMode(UploadType mode)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// brightness is not range-checked, and this member is unrelated to the LMem VideoView
		/// brightness pairs.
		/// </summary>
		public virtual ResultCode VpuControl_SetBrightness(int brightness)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void StealthApplication_Stop()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// No ushort value is returned, not even 0.
		/// </summary>
		public virtual ushort VpuControl_ConfigIF_GetTimeCamVUP()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// VpuControl_BECommIF_SetUploadIPAddress and VpuControl_BECommIF_GetUploadIPAddress are
		/// independent, so a value passed here cannot be read back unless both are overridden.
		/// </summary>
		public virtual void VpuControl_BECommIF_SetUploadIPAddress(string ipAddress)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// res is not inspected or cast, so null and objects of any type are handled alike.
		/// </summary>
		public virtual void SDKNotifyCallback_Response(object res)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// All four out arrays, list, bufStatus, upStatus and sizes, stay unassigned. An override
		/// must assign all four on every return path, even with empty arrays.
		/// </summary>
		public virtual ResultCode VpuControl_BECommIF_GetFileListInSd(out FEBase.StreamFiles[] list, out object[] bufStatus, out object[] upStatus, out long[] sizes)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void VpuControl_BECommIF_UpdateFileList(bool isBackground)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// No FileTransferProgress is returned, not even null, so a progress display polling this
		/// gets the exception each time.
		/// </summary>
		public virtual FEBase.FileTransferProgress VpuControl_BECommIF_GetProgress()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void LMem_Set_ForceClassify_Tag(string tag)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// width and height are not checked: 0 x 0 and -1 x -1 reach the same throw as 640 x 480.
		/// The Main and Sub resize members are separate.
		/// </summary>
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
		/// userA and userB are not stored or inspected.
		/// </summary>
		public virtual void Logging_SetUserName(string userA, string userB)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// No thread is started, so StealthApplication_StopBWCMountThread has nothing to stop in
		/// this class. Both members throw.
		/// </summary>
		public virtual void StealthApplication_StartBWCMountThread( bool isCopyLoginInfoToBWC, UpdateBWCOfficerInfo officerInfo4BWC1, UpdateBWCOfficerInfo officerInfo4BWC2)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void StealthApplication_StopBWCMountThread()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// show and avvPrm are not read. True and false give the same exception, and no ResultCode
		/// is produced.
		/// </summary>
		public virtual ResultCode StealthApplication_ChangeBWCUsbMode(bool show, AVVDef.AVViewerStartParam avvPrm)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// The BWCArchiveOperationView members are four Get/Set pairs for audio1Output,
		/// openClassifyTab, openCaseFileNumberTab and openSnapshotTab. LMem_Set_BWCArcOpeView is
		/// one more, separate override point.
		/// </summary>
		public virtual bool LMem_Get_BWCArchiveOperationView_audio1Output()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void LMem_Set_BWCArchiveOperationView_audio1Output(bool value)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool LMem_Get_BWCArchiveOperationView_openClassifyTab()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void LMem_Set_BWCArchiveOperationView_openClassifyTab(bool value)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool LMem_Get_BWCArchiveOperationView_openCaseFileNumberTab()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void LMem_Set_BWCArchiveOperationView_openCaseFileNumberTab(bool value)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool LMem_Get_BWCArchiveOperationView_openSnapshotTab()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void LMem_Set_BWCArchiveOperationView_openSnapshotTab(bool value)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// errorlog stays unassigned. An override may assign an empty List, but must assign one
		/// before returning.
		/// </summary>
		public virtual void VpuControl_GetBWCLastErrorLog(out System.Collections.Generic.List<string> errorlog)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_GetBWCFEInfo(out BWCFEInfo info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_SetBWCFEInfo(BWCFEInfo info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// There are twelve out flags: two isConnectBwc and ten isConnectBLEBwc. An override must
		/// assign all twelve before each return, or it will not compile.
		/// </summary>
		public virtual ResultCode VpuControl_GetBWCState(out bool isConnectBwc1, out bool isConnectBwc2, out bool isConnectBLEBwc1, out bool isConnectBLEBwc2, out bool isConnectBLEBwc3, out bool isConnectBLEBwc4, out bool isConnectBLEBwc5, out bool isConnectBLEBwc6, out bool isConnectBLEBwc7, out bool isConnectBLEBwc8, out bool isConnectBLEBwc9, out bool isConnectBLEBwc10)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// No BWCScanInfo is returned. A caller expecting an empty result after no scan gets the
		/// exception instead.
		/// </summary>
		public virtual BWCScanInfo VpuControl_GetBWCSearchResult()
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
		/// Neither username nor password is inspected or kept anywhere in this class.
		/// </summary>
		public virtual void StealthApplication_SetBWCLoginOfficerInfo(string username, string password)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void StealthApplication_BWCRestart()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// mainHandle and subHandle stay unassigned, so HideWindow, ShowWindow and MoveWindow have
		/// no handle from this class to act on.
		/// </summary>
		public virtual void GetWindowHandle(out int mainHandle, out int subHandle)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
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
		/// <summary>
		/// handleId, the position and the size are not checked. A width of 0 or a negative x gives
		/// the same exception.
		/// </summary>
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
		public virtual void StealthApplication_SetOfficerInfo1()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void StealthApplication_SetOfficerInfo2()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool VpuControl_IsVpuVer30_51()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool StealthApplication_IsBWCUploading()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// excludedEvent, boClassifyCheckEnabled and boExecFirmwareUpdate are all ignored, and no
		/// upload starts. StealthApplication_CancelBWCUploading likewise throws, with nothing to
		/// cancel.
		/// </summary>
		public virtual void StealthApplication_StartBWCUploading(string excludedEvent, bool boClassifyCheckEnabled, bool boExecFirmwareUpdate)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void StealthApplication_CancelBWCUploading()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// No battery value is returned, not even 0.
		/// </summary>
		public virtual int StealthApplication_RefreshBWCBattery()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void StealthApplication_SetBWCAutoUploadMode(ConfigApplication.BwcUploadMode mode)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_GetBWCModeInfo(out BWCModeInfo info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_SetBWCModeInfo(BWCModeInfo info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool VpuControl_IsVpuVer30_60()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// VpuControl_IsVpuVer20_60 sits among the 30_x checks but is overridden on its own, like
		/// each of them.
		/// </summary>
		public virtual bool VpuControl_IsVpuVer20_60()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_GetTriggerFilterInfo(out TriggerFilterInfo info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_SetTriggerFilterInfo(TriggerFilterInfo info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// isSetLoginInfoIntoBWC is not read, and no ResultCode is produced for either value.
		/// </summary>
		public virtual ResultCode StealthApplication_SetLoginInfoIntoBWC(bool isSetLoginInfoIntoBWC)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void StealthApplication_WriteBWCUploaderSrvSetting(BWCUploaderSrvSetting bwcsetting)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool VpuControl_IsVpuVer30_70()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool VpuControl_IsVpuVer30_80()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool VpuControl_IsVpuVer30_90()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool VpuControl_IsVpuVer30_100()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_GetPermissionRuleFile(out Permission permission)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool VpuControl_IsVpuVer30_110()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool VpuControl_IsVpuVer30_120()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool VpuControl_IsVpuVer30_130()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// RegistAuthInfo, SetAuthInfo and BwcControl_RegisterAuth all take an IoTAuthInfoCFG, yet
		/// each is a separate virtual. Supporting one does not cover the others.
		/// </summary>
		public virtual ResultCode RegistAuthInfo(IoTAuthInfoCFG authInfo)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode SetAuthInfo(IoTAuthInfoCFG authInfo)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void StealthApplication_SetBWCConnectInfo(BWCConnectInfo info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void StealthApplication_SetBWCInfo(BWCInfo4FE info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// bfAngle is not enumerated, so a null list, an empty list and a list with duplicate
		/// angles behave alike.
		/// </summary>
		public virtual void StealthApplication_SetBFAngle(List<BFAngle> bfAngle)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void StealthApplication_SetQRCodeSize(QRCodeSize qrCodeSize)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// piScanTimeout is not range-checked: 0 and -1 reach the throw like any positive value.
		/// </summary>
		public virtual void StealthApplication_SetPIScanTimeout(int piScanTimeout)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// Although named Async, this throws synchronously before any scan begins, so
		/// BwcControl_ScanBroadCastCancel, which also throws, has no scan to cancel here.
		/// </summary>
		public virtual void BwcControl_ScanBroadCastAsync(IoTAuthInfoCFG authInfo)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void BwcControl_ScanBroadCastCancel()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void BwcControl_RegisterAuth(IoTAuthInfoCFG authInfo)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// No VPUNetConnectRetCD is returned, and neither ipAddress nor authInfo is read, so no
		/// connection attempt is made.
		/// </summary>
		public virtual VPUNetConnectRetCD BwcControl_Connect(string ipAddress, IoTAuthInfoCFG authInfo)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool BwcControl_Disconnect()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool BwcControl_IsAliveBWC()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// ipAddress is not checked. The file list, stream setting, time setting and classify tag
		/// list getters each take one and each throw on their own.
		/// </summary>
		public virtual string[] BwcControl_GetFileList(string ipAddress)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual BWCStreamSetting BwcControl_GetStreamSetting(string ipAddress)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual BWCTimeSetting BwcControl_GetTimeSetting(string ipAddress)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ClassifyTagList BwcControl_GetClassifyTagList(string ipAddress)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// The id and password arguments are not compared or stored. BwcControl_BWAuthOfficerId and
		/// BwcControl_BWAuthAdminId are separate overrides.
		/// </summary>
		public virtual ResultCode BwcControl_BWAuthOfficerId(string officerId, string officerPw)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode BwcControl_BWAuthAdminId(string adminId, string adminPw)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// responseData stays unassigned. An override of this, or of the battery and hard info
		/// getters, must assign the array before returning.
		/// </summary>
		public virtual ResultCode BwcControl_BWGetCardInfo(out string[] responseData)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode BwcControl_BWGetBatteryInfo(out string[] responseData)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode BwcControl_BWGetHardInfo(out string[] responseData)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// None of the five strings is checked for null or length before the throw. The same holds
		/// for the five fields of BwcControl_BWSetFieldInfo.
		/// </summary>
		public virtual ResultCode BwcControl_BWSetOfficerInfo(string officerID, string password, string firstName, string middleName, string lastName)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode BwcControl_BWSetFieldInfo(string field1, string field2, string field3, string field4, string field5)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode BwcControl_BWGetSetting_LoginOfficer(out string[] loginOfficerInfo)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// BWCVersion stays unassigned. An override must give it a value, possibly an empty string,
		/// before returning.
		/// </summary>
		public virtual void StealthApplication_GetBWCVersion(out string BWCVersion)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// dtCntnr is not read. The individual LMem_Set_DataContainer setters above are separate,
		/// so overriding this whole-object setter does not make them work.
		/// </summary>
		public virtual void LMem_Set_DataContainer(LastMemoryData_DataContainer dtCntnr)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void LMem_Set_ArcOpeView(LastMemoryData_ArcOpeView arcOpeView)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void LMem_Set_BWCArcOpeView(LastMemoryData_BWCArcOpeView bwcArcOpeView)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void StealthApplication_SetViewQuality()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool VpuControl_IsVpu4000()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// UDEModeInfo can be read and written through this pair, and
		/// VpuControl_ConfigIF_SetModeUDE is a third, independent entry that takes only a bool.
		/// </summary>
		public virtual ResultCode VpuControl_ConfigIF_GetUDEModeInfo(out UDEModeInfo info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_SetUDEModeInfo(UDEModeInfo info)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_SetModeUDE(bool mode)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// ssdInfo stays unassigned. The SSDInfo setter is separate.
		/// </summary>
		public virtual ResultCode VpuControl_ConfigIF_GetSSDInfo(out SSDInfo ssdInfo)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_SetSSDInfo(SSDInfo ssdInfo)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ClearParing()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// bwcNetworkList stays unassigned whatever the connection state.
		/// </summary>
		public virtual ResultCode VpuControl_GetBWCNetworkInfo(out BWCNetworkList bwcNetworkList)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual string IDef_Get_WLAN2SSID2()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual string IDef_Get_WLAN2KEY2()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// In an expression such as IDef_Get_FullFormatTimeoutSec() - IDef_Get_FullFormatSec(), the
		/// left call throws first, so the right one is never evaluated.
		/// </summary>
		public virtual int IDef_Get_FullFormatSec()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual int IDef_Get_FullFormatTimeoutSec()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// aIPStart and aIPEnd are not compared. A start address above the end address is not
		/// rejected before the exception.
		/// </summary>
		public virtual void BwcControl_PutBesIPAddressFromConnectedVPU(string aIPStart, string aIPEnd)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// serial is not read, and no BWCUpSvcStatus is returned, not even the enum's default.
		/// </summary>
		public virtual BWCUpSvcStatus CanStartUploadByBWCUploadService(string serial)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// cfgData stays unassigned, and aIpAddress is not checked.
		/// </summary>
		public virtual ResultCode BwcControl_GetConfigData(string aIpAddress, out BWCmk4ConfigData cfgData)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void ReStartChildProcess()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// sslInfo stays unassigned. The SSLInfo getter and setter are separate overrides.
		/// </summary>
		public virtual ResultCode VpuControl_ConfigIF_GetSSLInfo(out SSLInfo sslInfo)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_ConfigIF_SetSSLInfo(SSLInfo sslInfo)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool IDef_Get_WV_VCF41PIsAvailable()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual bool VpuControl_IsVpuVer40_20()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// VpuControl_UILockUDEUpload, VpuControl_UIUnlockUDEUpload and
		/// VpuControl_UIUnlockUDEUploadSkip hold no lock state between them. Each throws on its
		/// own, so a lock followed by an unlock fails at the first call.
		/// </summary>
		public virtual ResultCode VpuControl_UILockUDEUpload()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual ResultCode VpuControl_UIUnlockUDEUpload()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		/// <summary>
		/// archiveDetailMode is not inspected, so every ArchiveDetailMode value gives the same
		/// exception.
		/// </summary>
		public virtual void VpuControl_SetArchiveModeDetail(ArchiveDetailMode archiveDetailMode)
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		public virtual void VpuControl_UIUnlockUDEUploadSkip()
		{
			ICVApplication.AppLogger.Trace();
			throw new System.NotImplementedException();
		}
		#endregion
	}
}
