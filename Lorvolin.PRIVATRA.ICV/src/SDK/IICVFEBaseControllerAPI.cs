/*
 * Declares the base controller's command set as one interface, where each method is one command
 * tagged through ICVAPI with a fixed integer and a MsgSyncType that marks it synchronous or
 * asynchronous. Callers reach settings, stored values, device state and long-running jobs through
 * these methods, and many commands must be used in pairs: getter and setter, start and stop, lock
 * and unlock, or connect and disconnect. Every member marked Asynchronism returns void and has no
 * out parameter, so any outcome of such a command can only be observed afterwards through a
 * synchronous command. Synchronous commands report their outcome through a returned ResultCode, a
 * bool or a dedicated type, and pass data back through out parameters, which C# requires every
 * implementation to assign on every return path. Between commands 127 and 186, each configuration
 * section has a plain get and set pair followed by a Ver25 get and set pair.
 */
#region using

using System;
using System.Collections.Generic;
using System.Windows;

using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.Authentication;
using FEDef = Lorvolin.PRIVATRA.ICV.SDK.FEDef;
using FEBase = Lorvolin.PRIVATRA.ICV.SDK.FEBase;
using AVVDef   = Lorvolin.PRIVATRA.ICV.SDK.AVVDef;

#endregion

namespace Lorvolin.PRIVATRA.ICV.SDK
{
	/// <summary>
	/// BaseController API定義
	/// ApplicationControllerユニットの通常制御コマンドに定義
	/// FEBaseController インターフェース
	/// </summary>
    [System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
    [ICVApplicationAPI]
    public interface IICVFEBaseControllerAPI
    {
		#region ユニット要求系Aapi

        /// <summary>
        /// Each member carries a fixed command number in its ICVAPI attribute, and the numbers run
        /// without a gap from 0 here to 361 at the end of the interface. A new command takes the
        /// next free number. An existing number is never reused, renumbered or moved to another
        /// member, because the number, not the method name or its position in the file, is what
        /// identifies the command.
        /// </summary>
        [ICVAPI(0, MsgSyncType.Asynchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		void StealthApplication_ExecuteRequest(FEDef.StealthApplicaitonUIStartupInfo uiStartupInfo);

		#endregion

		#region FE<->VPU間API(Support Ver.2.0)
		// ここから下はFE<->VPU間API

        [ICVAPI(1, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        void VpuControl_SetCameraIROperation(bool CameraIROperation);

        /// <summary>
        /// Quality and frame rate are set together in one call. Each is read back separately
        /// through commands 98 and 99.
        /// </summary>
        [ICVAPI(2, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        void VpuControl_SetViewQuality(ViewQuality quality, FrameRate frameRate);

        /// <summary>
        /// This command is asynchronous. Settings applied through it may not have taken effect when
        /// it returns.
        /// </summary>
        [ICVAPI(3, MsgSyncType.Asynchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        void StealthApplication_SettingAfter();

        /// <summary>
        /// Takes a single bool and returns nothing, so a rejected value is not visible to the
        /// caller. Command 13, with a similar name, takes address arguments and returns a
        /// ResultCode.
        /// </summary>
        [ICVAPI(4, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        void VpuControl_BECommIF_AutoUpdate(bool isAuto);

        /// <summary>
        /// This is the only member with the MainLoop_ prefix. It is synchronous with neither
        /// arguments nor a result, so the caller waits for it but gets nothing back to check.
        /// </summary>
        [ICVAPI(5, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        void MainLoop_Phase_UserListUpdate();

        /// <summary>
        /// Getter for the flag written by command 42. It returns a plain bool with no ResultCode,
        /// so apart from an exception the signature has no separate way to report a failed read.
        /// </summary>
        [ICVAPI(6, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		bool VpuControl_GetRecheckStop();

        /// <summary>
        /// This command is asynchronous. Its effect is not guaranteed to be visible when the call
        /// returns.
        /// </summary>
        [ICVAPI(7, MsgSyncType.Asynchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        void VpuControl_SetOfficerListDynamicUpdate(bool dynamic);

        /// <summary>
        /// Returns the state as a string, and its setter, command 67, takes the same string. The
        /// other DataContainer values at commands 68 to 73 are ints, so only this one is compared
        /// as text.
        /// </summary>
        [ICVAPI(8, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		string LMem_Get_DataContainer_DayNightState();
        
		/// <summary>
		/// One of three commands that take FEDef.BECommSetupBufferingInfo, together with commands
		/// 32 and 47. All three are void, so a caller that builds this structure gets no result
		/// confirming it was accepted.
		/// </summary>
		[ICVAPI(9, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		void StealthApplication_ConnectedVPU_SetupBuffering(FEDef.BECommSetupBufferingInfo appInfo);

		/// <summary>
		/// The address comes back through the out string and the outcome through the ResultCode. C#
		/// forces serverip to be assigned even on failure, so callers read it only after checking
		/// the result. Command 24 has the same shape.
		/// </summary>
		[ICVAPI(10, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_GetServerAddr(out string serverip);

		/// <summary>
		/// A bare bool with no arguments. Nothing in the signature separates a negative answer from
		/// a failed query.
		/// </summary>
		[ICVAPI(11, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		bool VpuControl_IsVpuServerRang();

		/// <summary>
		/// Returns the interval and its enable flag together, so the two cannot be read at
		/// different moments. Command 30 writes the same pair in the same order, the int first and
		/// then the bool.
		/// </summary>
		[ICVAPI(12, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_GetPollInterval(out int pollInterval, out bool pollServerEnabled);

		/// <summary>
		/// Returns a ResultCode. The address pair gives a start and an end address.
		/// </summary>
		[ICVAPI(13, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_BECommIF_AutoUpload(bool isAuto, string ipAddress, string ipAddressTo);

		/// <summary>
		/// The streamId returned here is the key that command 21 takes to look up a video channel.
		/// A caller that wants the channel for the current stream therefore calls this command
		/// first.
		/// </summary>
		[ICVAPI(14, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_LiveOpeIF_GetStreamSelection(out int streamId);

		/// <summary>
		/// Takes no argument, so the caller cannot pass a count here. Command 219 is the only
		/// member that returns a classify max count, and it returns it as a string.
		/// </summary>
		[ICVAPI(15, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		void VpuControl_ConfigIF_SetClassifyMaxCount();

		/// <summary>
		/// UpdateVersionInfo is nested inside ConfigApplication, the same outer type that commands
		/// 101 and 102 take whole. ConfigApplication also nests BwcUploadMode, which command 291
		/// uses.
		/// </summary>
		[ICVAPI(16, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		void VpuControl_BECommIF_SetUpdateVersionInfo(ConfigApplication.UpdateVersionInfo updateVersion);

		/// <summary>
		/// One of two LMem_Save members, together with command 18. Both are synchronous void calls
		/// without parameters, so a failed save is not reported to the caller.
		/// </summary>
		[ICVAPI(17, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		void LMem_Save_VpuLastConnectRoute();

		/// <summary>
		/// Synchronous, so the caller waits for it to return before going on, although it gives no
		/// result to check.
		/// </summary>
		[ICVAPI(18, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		void LMem_Save();

		/// <summary>
		/// Writes without arguments. Its reader, command 38, hands a PcSetting back through an out
		/// parameter, but nothing here lets a caller pass the values to write.
		/// </summary>
		[ICVAPI(19, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		void StealthApplication_WritePcSettings();

		/// <summary>
		/// Reads back the quality that was set through command 2.
		/// </summary>
		[ICVAPI(20, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		InternalMode VpuControl_GetMode();

		/// <summary>
		/// Looks up the video channel for a streamId, usually the one obtained from command 14.
		/// videoCh is meaningful only when the ResultCode reports success, even though C# forces it
		/// to be assigned either way.
		/// </summary>
		[ICVAPI(21, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_LiveOpeIF_GetPresetSelection(int streamId, out int videoCh);

		/// <summary>
		/// Reports an upload server address together with a ResultCode. Command 23 returns an
		/// upload address as a bare string with no result code, and command 251 sets that address.
		/// </summary>
		[ICVAPI(22, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_GetBEServerAddress(out string uploadServerip);

		/// <summary>
		/// Getter paired with command 251. As a bare string it has no failure channel, so callers
		/// cannot tell an unset address from a failed read unless an exception is thrown.
		/// </summary>
		[ICVAPI(23, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		string VpuControl_BECommIF_GetUploadIPAddress();

		/// <summary>
		/// The Ver25 form uses its own structure type. Each Ver25 getter and setter pair must stay
		/// matched with each other, and must not be mixed with the non-Ver25 pair, because their
		/// data types differ.
		/// </summary>
		[ICVAPI(24, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_GetServerAddrAndFlagOffForAdmin(out string serverip);

		/// <summary>
		/// This works like command 12, with the same out parameters as command 12.
		/// </summary>
		[ICVAPI(25, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_GetPollIntervalAndFlagOffForAdmin(out int pollInterval, out bool pollServerEnabled);
		
		/// <summary>
		/// Command 93 is the variant that also reports, through waitupload, whether an upload was
		/// still pending.
		/// </summary>
		[ICVAPI(26, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_BECommIF_StopFileUpload();

		/// <summary>
		/// Returns a ResultCode, while command 20 reads the current mode back.
		/// </summary>
		[ICVAPI(27, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ChangeMode(InternalMode mode);

        /// <summary>
        /// Takes no argument, so it cannot be given the data to register. Its ResultCode is the
        /// only report of whether it worked.
        /// </summary>
        [ICVAPI(28, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_RegisterConfigData();

		/// <summary>
		/// Setter for the address that command 10 reads back through an out string.
		/// </summary>
		[ICVAPI(29, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_SetServerAddr(string ipAddress);

		/// <summary>
		/// Writes the interval and the flag that command 12 reads back. Both are set in one call,
		/// the interval first.
		/// </summary>
		[ICVAPI(30, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_SetPollInterval(int pollInterval, bool pollEnabled);

		/// <summary>
		/// A void, argument-free time sync. Command 77 is the ConfigIF variant, which takes a time
		/// zone flag and returns a ResultCode.
		/// </summary>
		[ICVAPI(31, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		void StealthApplication_TimeSyncFEtoVPU();

		/// <summary>
		/// The second of the three commands that take BECommSetupBufferingInfo, with commands 9 and
		/// 47. Like them, it returns nothing.
		/// </summary>
		[ICVAPI(32, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		void StealthApplication_RemoteVPUSettingCommon_SetupBuffering(FEDef.BECommSetupBufferingInfo appInfo);

		/// <summary>
		/// The address comes back as text, and the signature enforces no format, so parsing and
		/// comparing it is left to the caller.
		/// </summary>
		[ICVAPI(33, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		string VpuControl_BECommIF_GetVPUMacAddress();

		/// <summary>
		/// The list passed in and the list handed back are separate parameters. Callers read the
		/// result only from outDisableSettings, and should not expect inDisableSettings to be
		/// updated in place.
		/// </summary>
		[ICVAPI(34, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_ForceDisableSetting(	System.Collections.Generic.List<string> inDisableSettings, out System.Collections.Generic.List<string> outDisableSettings );
		
		/// <summary>
		/// The bool result is separate from the two out arrays. Callers should check it before
		/// reading filefatr and filefdef.
		/// </summary>
		[ICVAPI(35, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		bool VpuControl_ConfigIF_GetFieldValueFromFiveFieldText(out string[] filefatr, out string[] filefdef);

		/// <summary>
		/// Takes the same pair of arrays that command 35 returns, so the two are meant to be used
		/// as a read-then-write pair.
		/// </summary>
		[ICVAPI(36, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_SetFiveFieldsCoded(string[] filefatr, string[] filefdef);

		/// <summary>
		/// This command is asynchronous and returns nothing, so a failure to create the file cannot
		/// be reported through this call.
		/// </summary>
		[ICVAPI(37, MsgSyncType.Asynchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		void VpuControl_ConfigIF_CreateFiveFieldTextFile(FEBase.OfficerInfo info, string[] filefatr, string[] filefdef);

		/// <summary>
		/// Void with an out parameter. C# makes the implementation assign setting on every path,
		/// but no result tells the caller whether the settings were actually read. Command 19
		/// writes these settings.
		/// </summary>
		[ICVAPI(38, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		void StealthApplication_ReadPcSettings(out PcSetting setting);

		/// <summary>
		/// This command is asynchronous. The flag may not yet be applied when the call returns.
		/// </summary>
		[ICVAPI(39, MsgSyncType.Asynchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		void VpuControl_SetExitConnectLoop(bool value );

		/// <summary>
		/// Takes no key or other argument. The ResultCode is the only sign of whether the unlock
		/// succeeded.
		/// </summary>
		[ICVAPI(40, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_UnlockSDK();

        // 拡張コマンド
        [ICVAPI(41, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        void VpuControl_ExtendCommand(int cmd, string param, int id);

		/// <summary>
		/// This setter is asynchronous while its getter, command 6, is synchronous. Reading the
		/// value straight after setting it can still return the previous value.
		/// </summary>
		[ICVAPI(42, MsgSyncType.Asynchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		void VpuControl_SetRecheckStop(bool value);

		/// <summary>
		/// Reports the lid state as true or false only. There is no third value for an unknown
		/// state.
		/// </summary>
		[ICVAPI(43, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		bool VpuControl_IsOpenFrontLid();

		/// <summary>
		/// Returns the version as a VpuType value. The IsVpuVer commands, starting with 108 to 110,
		/// each answer a single version question as a bool.
		/// </summary>
		[ICVAPI(44, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		VpuType VpuControl_GetVpuVersion();

		//
		// VPU Version 3.0 API
		//
		[ICVAPI(45, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		bool VpuControl_LiveOpeIF_IsMainCameraOn();


		/// <summary>
		/// The object-typed counterpart of command 41. Both cmd and param are interpreted by the
		/// receiver, so a cmd value has to stay paired with the same payload type on both sides.
		/// </summary>
		[ICVAPI(46, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		object VpuControl_ExtendCommandObject(int cmd, object param);

		//
		// VPU Version 3.0 new API
		//
		[ICVAPI(47, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		void ViewFunc_ConfigView_SetApplicationSettings_SetupBuffering(FEDef.BECommSetupBufferingInfo info);

		/// <summary>
		/// Getter for the tag that command 256 sets. Both use a plain string.
		/// </summary>
		[ICVAPI(48, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		string LMem_Get_ForceClassify_Tag();

		#endregion

		#region システム拡張API
		// システム拡張API

		[ICVAPI(49, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		FEDef.LastMemoryOfficerInfo LMem_Get_Login_LastOfficer(int no);

		/// <summary>
		/// The setter for command 49. Both are keyed by the same slot number no.
		/// </summary>
		[ICVAPI(50, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		void LMem_Set_Login_LastOfficer(int no, FEDef.LastMemoryOfficerInfo info);
		
		/// <summary>
		/// Read half of the bool pair with command 52.
		/// </summary>
		[ICVAPI(51, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		bool LMem_Get_Login_OpenOption();

		/// <summary>
		/// Write half of command 51. Like every LMem_Set command in this interface, it returns
		/// nothing that confirms the write.
		/// </summary>
		[ICVAPI(52, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		void LMem_Set_Login_OpenOption(bool value);

		/// <summary>
		/// The setter for command 54. Both are keyed by the same number no. Command 65 returns all
		/// of these values as one array.
		/// </summary>
		[ICVAPI(53, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		void LMem_Set_Login_LastField(int no, string text);

		/// <summary>
		/// Reads one field by number. The valid range of no is not fixed by this signature, so
		/// out-of-range handling depends on the implementation.
		/// </summary>
		[ICVAPI(54, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		string LMem_Get_Login_LastField(int no);

		/// <summary>
		/// Values from IDef_Get commands come back as strings. Callers have to parse numbers and
		/// flags out of them themselves.
		/// </summary>
		[ICVAPI(55, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		string IDef_Get_SynchronizeTimeWithTimeZone();

		/// <summary>
		/// Returns an interval as a string. Compare command 220, an IDef interval that is returned
		/// as an int and so needs different handling.
		/// </summary>
		[ICVAPI(56, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		string IDef_Get_TransInterval();
		
		/// <summary>
		/// A count delivered as text. It sits beside command 58, the timeout read for the same
		/// connection, which is also a string.
		/// </summary>
		[ICVAPI(57, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		string IDef_Get_BESConnectRetryCount();

		/// <summary>
		/// The type does not state the units. Commands 348 and 349, by contrast, name seconds and
		/// return int.
		/// </summary>
		[ICVAPI(58, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		string IDef_Get_BESConnectTimeout();

		/// <summary>
		/// Read half of the location pair with command 60. The window state is kept separately,
		/// through commands 61 and 62.
		/// </summary>
		[ICVAPI(59, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		Point LMem_Get_MainView_Location();

		/// <summary>
		/// Stores the location that command 59 returns. It takes the same Point type, so a value
		/// that was read can be written back unchanged.
		/// </summary>
		[ICVAPI(60, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		void LMem_Set_MainView_Location(Point location);

		/// <summary>
		/// Read half of the WindowState pair with command 62, kept apart from the location in
		/// commands 59 and 60.
		/// </summary>
		[ICVAPI(61, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		WindowState LMem_Get_MainView_WindowState();

		/// <summary>
		/// Write half of command 61.
		/// </summary>
		[ICVAPI(62, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		void LMem_Set_MainView_WindowState(WindowState state);

		/// <summary>
		/// The date comes back as a string, so parsing it is left to the caller.
		/// </summary>
		[ICVAPI(63, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		string VpuControl_GetVpuDateInfo();

		/// <summary>
		/// A plain int with no ResultCode. Command 115 is the DVDOpeIF command that reports the
		/// last error.
		/// </summary>
		[ICVAPI(64, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		int VpuControl_DVDOpeIF_BurnCount();

		/// <summary>
		/// Returns an array, so the caller has to handle an empty array and, because the type
		/// allows it, a null one.
		/// </summary>
		[ICVAPI(65, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		string[] LMem_Get_Login_LastField_Array();

		/// <summary>
		/// This command is asynchronous. Shutdown continues after the call has returned.
		/// </summary>
		[ICVAPI(66, MsgSyncType.Asynchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		void Login_BG_RealTimeAuthenticateOfficer(FEDef.UserAuthParamInfo info);

		/// <summary>
		/// Setter paired with command 8. It takes free text, so the stored value is whatever string
		/// the caller passes, with no enum to limit it.
		/// </summary>
		[ICVAPI(67, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		void LMem_Set_DataContainer_DayNightState(string state);

		/// <summary>
		/// The resolution is a single int, not a width and height pair. Its setter is command 69.
		/// </summary>
		[ICVAPI(68, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		int LMem_Get_DataContainer_VideoResolution();

		/// <summary>
		/// Setter paired with command 68, taking the same int.
		/// </summary>
		[ICVAPI(69, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		void LMem_Set_DataContainer_VideoResolution(int videoResolution);

		/// <summary>
		/// The view mode is stored as an int rather than an enum, so this signature does not
		/// enforce the allowed values. Its setter is command 71.
		/// </summary>
		[ICVAPI(70, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		int LMem_Get_DataContainer_ViewMode();

		/// <summary>
		/// Write half of command 70.
		/// </summary>
		[ICVAPI(71, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		void LMem_Set_DataContainer_ViewMode(int viewMode);

		/// <summary>
		/// Read half of command 73. It is separate from command 14, which returns a streamId
		/// through an out parameter with a ResultCode.
		/// </summary>
		[ICVAPI(72, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		int LMem_Get_DataContainer_VideoStream();

		/// <summary>
		/// Write half of command 72.
		/// </summary>
		[ICVAPI(73, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		void LMem_Set_DataContainer_VideoStream(int videoStream);

		/// <summary>
		/// The version is split into a major part and a minor part, each returned as long, with
		/// command 75 supplying the minor part.
		/// </summary>
		[ICVAPI(74, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		long IDef_Get_SupportMajorVersion();

		/// <summary>
		/// Paired with command 74. Two versions compare on the major part first and on the minor
		/// part only when the major parts are equal. For example, 2.1 against 1.9 is decided by 2
		/// &gt; 1 alone.
		/// </summary>
		[ICVAPI(75, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		long IDef_Get_SupportMinorVersion();

		#endregion

		#region VPU API

		/// <summary>
		/// Returns a ResultCode with the status as an out value. The status is only meaningful when
		/// the result indicates success.
		/// </summary>
		[ICVAPI(76, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_GetRecorderStatus(out RecorderStatus recorderStatus);

		/// <summary>
		/// The bool chooses whether the time zone is adjusted, and the ResultCode carries the
		/// outcome. Command 31, by contrast, starts a time sync and returns nothing.
		/// </summary>
		[ICVAPI(77, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        ResultCode VpuControl_ConfigIF_SynchronizeTime(bool ajustTimeZone);

		/// <summary>
		/// Separate from command 112, the LiveOpeIF recording check. Each is its own bool read.
		/// </summary>
		[ICVAPI(78, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		bool VpuControl_IsVpuBackgroundRec();

		/// <summary>
		/// Takes FEBase.AudioAllocationInfo, while commands 139 and 140 use the unqualified
		/// AudioAllocationInfo. Whether the two names resolve to the same type depends on which
		/// namespace defines the unqualified one, so check that before reusing a value.
		/// </summary>
		[ICVAPI(79, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_SetAudioMuteAllOff(FEBase.AudioAllocationInfo info);

		/// <summary>
		/// Takes the FEBase.DefaultInfo form, as command 79 does for audio. Commands 179 and 180
		/// use the unqualified DefaultInfo, so check the namespace before passing a value read
		/// there.
		/// </summary>
		[ICVAPI(80, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_SetCameraIRModeToInit(FEBase.DefaultInfo info);

		/// <summary>
		/// Void, so an out-of-range max cannot be rejected through a result, and the type states no
		/// range.
		/// </summary>
		[ICVAPI(81, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		void VpuControl_ConfigIF_SetDownloadListFileRetryMax(int max);

		/// <summary>
		/// Command 83 is the variant that reads from an explicit path and also reports an error
		/// text.
		/// </summary>
		[ICVAPI(82, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_GetFieldList(int fieldNo, out FEBase.FieldList fieldList);

		/// <summary>
		/// Has two out values, the FieldList and an error text, and C# forces both to be assigned
		/// on every path. fieldList should be used only when the ResultCode reports success.
		/// </summary>
		[ICVAPI(83, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_GetFieldList_WithPath(int fieldNo, string path, out FEBase.FieldList fieldList, out string errInfo);

		/// <summary>
		/// Returns a directory path as text. Commands 83 and 86 are the members that take an
		/// explicit path.
		/// </summary>
		[ICVAPI(84, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		string VpuControl_ConfigIF_GetConfigDirectory();

		/// <summary>
		/// Command 86 is the variant that takes an explicit path and a maximum count.
		/// </summary>
		[ICVAPI(85, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_GetOfficerList(out FEBase.OfficerNameList nameList);

		/// <summary>
		/// Like command 83, it adds an errInfo out string. max is passed alongside the path, and
		/// the signature does not say what zero or a negative value means.
		/// </summary>
		[ICVAPI(86, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_GetOfficerList_WithPath(string path, int max, out FEBase.OfficerNameList nameList, out string errInfo);

		/// <summary>
		/// This starts the process that command 88 stops. Command 113 reports whether it is still
		/// running.
		/// </summary>
		[ICVAPI(87, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_RestoreIF_StartRestore();

		/// <summary>
		/// Ends the restore started by command 87. It is synchronous, so command 113 can be called
		/// right after it to check whether restoring has ended.
		/// </summary>
		[ICVAPI(88, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_RestoreIF_StopRestore();

		/// <summary>
		/// Takes a display flag and returns a ResultCode, unlike command 15, a classify setting
		/// that returns nothing.
		/// </summary>
		[ICVAPI(89, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_BECommIF_SetClassifyDialogDsp(bool dspflag);

		/// <summary>
		/// Takes the same file argument as command 91. A false result gives no reason, because the
		/// signature carries only the bool.
		/// </summary>
		[ICVAPI(90, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		bool VpuControl_BECommIF_CheckFilePath(string file);

		/// <summary>
		/// Maps a file argument to a key string. Nothing in the signature reports a missing file
		/// except the returned value itself.
		/// </summary>
		[ICVAPI(91, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		string VpuControl_BECommIF_GetFileKey(string file);
		
		/// <summary>
		/// Starts the upload that commands 26 and 93 stop. Command 114 reports whether the upload
		/// is still running.
		/// </summary>
		[ICVAPI(92, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_BECommIF_StartFileUpload(string ipAddress, int port);

		/// <summary>
		/// Gives two results: the ResultCode for the stop, and waitupload for the upload that was
		/// pending. Command 114 can be polled afterwards to see when uploading has ended.
		/// </summary>
		[ICVAPI(93, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_BECommIF_StopFileUpload_WithPrm(out bool waitupload);

		/// <summary>
		/// Stops buffering and returns a ResultCode. The three SetupBuffering commands 9, 32 and
		/// 47, which take the buffering structure, return nothing.
		/// </summary>
		[ICVAPI(94, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_BECommIF_StopBuffering();

		/// <summary>
		/// The implementation sets the array length, so callers iterate over cameraStatus.Length
		/// instead of assuming a fixed count.
		/// </summary>
		[ICVAPI(95, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_LiveOpeIF_GetPhysicalConnectedCameraAudio(out ConnectingStatus[] cameraStatus);

		/// <summary>
		/// Returns only a bool, with no ResultCode or out value.
		/// </summary>
		[ICVAPI(96, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		bool VpuControl_GetVpuUR();

		/// <summary>
		/// Returns a SwitchValueDefaultOff rather than a bool, so the answer is compared against
		/// that type's own values, not read as true or false.
		/// </summary>
		[ICVAPI(97, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		SwitchValueDefaultOff VpuControl_GetUploadDuringRec();

		/// <summary>
		/// Returns only the quality. Command 2 writes quality and frame rate together, so a caller
		/// that changes one must pass the current value of the other, read through command 99.
		/// </summary>
		[ICVAPI(98, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ViewQuality VpuControl_GetViewQuality();

		/// <summary>
		/// Counterpart of command 98 for the frame rate. To change only the quality through command
		/// 2, read this value first and pass it back unchanged.
		/// </summary>
		[ICVAPI(99, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		FrameRate VpuControl_GetFrameRate();
		
		/// <summary>
		/// The three flags choose whether the data is forced to refresh and which side it is
		/// gathered from. Only the returned ResultCode tells the caller whether vpuData was filled.
		/// </summary>
		[ICVAPI(100, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_GetVpuInfo(bool forceGet, bool vpuGetFlag, bool feGetFlag, out VPUSettingData vpuData);

		/// <summary>
		/// Both the per-section objects and the full configuration are passed together in one call.
		/// </summary>
		[ICVAPI(101, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_SetVpuInfo(object[] eachInfo, ConfigApplication configData);

		/// <summary>
		/// Takes only the whole ConfigApplication, while command 101 takes it together with the
		/// per-section objects.
		/// </summary>
		[ICVAPI(102, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_SetConfigApplicationInfo(ConfigApplication configData);

		/// <summary>
		/// Returns two separately typed device descriptions in one synchronous call. Both outs are
		/// assigned on every path, so check the ResultCode before reading either of them.
		/// </summary>
		[ICVAPI(103, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_GetWirelessDeviceInfo(out WLAN1Device wlan1Device, out WLAN2Device wlan2Device);

		/// <summary>
		/// Related by name to the five-field commands 35, 36, 37 and 246, and answers with a bare
		/// bool.
		/// </summary>
		[ICVAPI(104, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		bool VpuControl_IsVpuFiveFields();

		/// <summary>
		/// The LPRModeType returned here is the mode argument that commands 106 and 107 take. A
		/// caller reads it first to ask for the settings of the current mode.
		/// </summary>
		[ICVAPI(105, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_LiveOpeIF_GetLPRMode(out LPRModeType lprMode);

		/// <summary>
		/// Reads a value per mode: the mode picks which setting is read. speed is meaningful only
		/// when the ResultCode reports success.
		/// </summary>
		[ICVAPI(106, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_LiveOpeIF_GetCameraSutterSpeed(LPRModeType mode, out ShutterSpeedValue speed);
		
		/// <summary>
		/// Same per-mode shape as command 106, with the magnification returned as a plain int.
		/// </summary>
		[ICVAPI(107, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_LiveOpeIF_GetCameraZoomTarget(LPRModeType mode, out int magnification);
		
		/// <summary>
		/// None of the IsVpuVer checks says which version is present; command 44 returns that as a
		/// VpuType. Each check answers one version question only.
		/// </summary>
		[ICVAPI(108, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		bool VpuControl_IsVpuVer30_12();

		/// <summary>
		/// Same bool form as command 108, for another version name.
		/// </summary>
		[ICVAPI(109, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		bool VpuControl_IsVpuVer30_20();

		/// <summary>
		/// Same bool form as commands 108 and 109.
		/// </summary>
		[ICVAPI(110, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		bool VpuControl_IsVpuVer30_30();

		[ICVAPI(111, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		bool VpuControl_IsVpuVerGet();

		/// <summary>
		/// A LiveOpeIF bool read. Command 76 returns a full RecorderStatus with a ResultCode
		/// instead.
		/// </summary>
		[ICVAPI(112, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		bool VpuControl_LiveOpeIF_IsRecording();

		/// <summary>
		/// This bool is the only feedback on restore progress in this interface. The start and stop
		/// commands 87 and 88 each return just a ResultCode.
		/// </summary>
		[ICVAPI(113, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		bool VpuControl_RestoreIF_IsRestoring();

		/// <summary>
		/// Covers the file upload started by command 92. Command 287 answers the same kind of
		/// question for the BWC upload.
		/// </summary>
		[ICVAPI(114, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		bool VpuControl_BECommIF_IsUploading();

		/// <summary>
		/// Here the ResultCode is the payload: it reports the last DVDOpeIF error. Besides this
		/// command, command 64 returns only an int count.
		/// </summary>
		[ICVAPI(115, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_DVDOpeIF_LastError();
		
		/// <summary>
		/// Reads into FEBase.OfficerInfo, the same type that command 117 writes and that command 37
		/// takes.
		/// </summary>
		[ICVAPI(116, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_LiveOpeIF_GetOfficerInfo(out FEBase.OfficerInfo info);

		/// <summary>
		/// Setter paired with command 116 on the same FEBase.OfficerInfo type.
		/// </summary>
		[ICVAPI(117, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_SetOfficerInfo(FEBase.OfficerInfo info);

		/// <summary>
		/// The dhcp flag chooses which form of the network information is returned.
		/// </summary>
		[ICVAPI(118, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_GetNetworkInfo(bool dhcp, out NetworkInfo info);
		
		/// <summary>
		/// Unlike its getter, command 118, it takes no dhcp flag, and the value is written as
		/// passed.
		/// </summary>
		[ICVAPI(119, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_SetNetworkInfo(NetworkInfo info);

		/// <summary>
		/// Returns the list and the default tag together. Command 121 returns only the default, and
		/// command 324 returns a ClassifyTagList for a given address without a ResultCode.
		/// </summary>
		[ICVAPI(120, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_GetClassifyTagList(out ClassifyTagList tagList, out DefaultClassifyTag defTag);

		/// <summary>
		/// Reads just the default tag that command 120 also returns, for callers that do not need
		/// the whole list.
		/// </summary>
		[ICVAPI(121, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_GetDefaultClassifyTag(out DefaultClassifyTag defTag);
		
		/// <summary>
		/// One of two rule-file readers, together with command 304 for permissions. Both return
		/// their typed result through an out parameter with a ResultCode.
		/// </summary>
		[ICVAPI(122, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_GetCFNRuleFile(out CFNRule rule);

		/// <summary>
		/// Both speeds come back in one call as plain ints, in the order target then own, the same
		/// order command 124 uses.
		/// </summary>
		[ICVAPI(123, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_LiveOpeIF_GetRadarGunSpeed(out int target, out int own);

		/// <summary>
		/// Takes the two speeds in the order command 123 returns them. Both are int, so a call with
		/// the two swapped still compiles.
		/// </summary>
		[ICVAPI(124, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_LiveOpeIF_SetRadarGunSpeed(int target, int own);
		
		/// <summary>
		/// AdminInfo has no Ver25 form, unlike AdminSetInfo in commands 131 to 134. Its setter is
		/// command 126.
		/// </summary>
		[ICVAPI(125, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_GetAdminInfo(out AdminInfo info);

		/// <summary>
		/// Setter for command 125.
		/// </summary>
		[ICVAPI(126, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_SetAdminInfo(AdminInfo info);

		/// <summary>
		/// Each section from here to command 186 takes four consecutive numbers in the order get,
		/// set, Ver25 get, Ver25 set. For a section that starts at n, the Ver25 getter is n + 2, so
		/// for PCSetInfo it is 127 + 2 = 129.
		/// </summary>
		[ICVAPI(127, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_GetPCSetInfo(out PCSetInfo info);

		/// <summary>
		/// Plain setter for command 127. A value read through the Ver25 getter, command 129, has a
		/// different type and cannot be passed here.
		/// </summary>
		[ICVAPI(128, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_SetPCSetInfo(PCSetInfo info);

		/// <summary>
		/// Ver25 getter, two numbers after the plain getter 127, as in every section of this run.
		/// </summary>
		[ICVAPI(129, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_GetPCSetInfoVer25(out PCSetInfoVer25 info);

		/// <summary>
		/// Ver25 setter matching command 129.
		/// </summary>
		[ICVAPI(130, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_SetPCSetInfoVer25(PCSetInfoVer25 info);
		
		/// <summary>
		/// AdminSetInfo is a separate type from the AdminInfo of commands 125 and 126, and unlike
		/// AdminInfo it also has a Ver25 pair, commands 133 and 134.
		/// </summary>
		[ICVAPI(131, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_GetAdminSetInfo(out AdminSetInfo info);

		/// <summary>
		/// Plain setter for command 131.
		/// </summary>
		[ICVAPI(132, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_SetAdminSetInfo(AdminSetInfo info);

		/// <summary>
		/// Ver25 read of the admin set info. Pair it only with command 134.
		/// </summary>
		[ICVAPI(133, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_GetAdminSetInfoVer25(out AdminSetInfoVer25 info);

		/// <summary>
		/// Ver25 write matching command 133.
		/// </summary>
		[ICVAPI(134, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_SetAdminSetInfoVer25(AdminSetInfoVer25 info);

		/// <summary>
		/// Video allocation section, commands 135 to 138, in the same get, set, Ver25 get, Ver25
		/// set order.
		/// </summary>
		[ICVAPI(135, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_GetVideoAllocationInfo(out VideoAllocationInfo info);
		
		/// <summary>
		/// Plain setter for command 135.
		/// </summary>
		[ICVAPI(136, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_SetVideoAllocationInfo(VideoAllocationInfo info);

		/// <summary>
		/// Ver25 getter for video allocation. Its setter, command 138, takes the same
		/// VideoAllocationInfoVer25 type.
		/// </summary>
		[ICVAPI(137, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_GetVideoAllocationInfoVer25(out VideoAllocationInfoVer25 info);

		
		/// <summary>
		/// Writes the structure that command 137 reads.
		/// </summary>
		[ICVAPI(138, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_SetVideoAllocationInfoVer25(VideoAllocationInfoVer25 info);
		
		/// <summary>
		/// Uses the unqualified AudioAllocationInfo, whereas command 79 takes
		/// FEBase.AudioAllocationInfo. Confirm that they name the same type before passing a value
		/// from here to there.
		/// </summary>
		[ICVAPI(139, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_GetAudioAllocationInfo(out AudioAllocationInfo info);

		/// <summary>
		/// Plain setter for command 139.
		/// </summary>
		[ICVAPI(140, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_SetAudioAllocationInfo(AudioAllocationInfo info);
		
		/// <summary>
		/// Ver25 audio getter, paired with command 142.
		/// </summary>
		[ICVAPI(141, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_GetAudioAllocationInfoVer25(out AudioAllocationInfoVer25 info);
		
		
		/// <summary>
		/// Ver25 audio setter for command 141.
		/// </summary>
		[ICVAPI(142, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_SetAudioAllocationInfoVer25(AudioAllocationInfoVer25 info);

		/// <summary>
		/// Time section, commands 143 to 146, separate from the time sync commands 31 and 77.
		/// </summary>
		[ICVAPI(143, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_GetTimeInfo(out TimeInfo info);

		/// <summary>
		/// Plain setter for command 143.
		/// </summary>
		[ICVAPI(144, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_SetTimeInfo(TimeInfo info);

		/// <summary>
		/// Ver25 getter, paired with command 146.
		/// </summary>
		[ICVAPI(145, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_GetTimeInfoVer25(out TimeInfoVer25 info);

		/// <summary>
		/// Ver25 setter for command 145.
		/// </summary>
		[ICVAPI(146, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_SetTimeInfoVer25(TimeInfoVer25 info);

		/// <summary>
		/// Camera section, commands 147 to 150. Command 80 separately takes a DefaultInfo for the
		/// camera IR mode.
		/// </summary>
		[ICVAPI(147, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_GetCameraInfo(out CameraInfo info);

		/// <summary>
		/// Plain setter for command 147.
		/// </summary>
		[ICVAPI(148, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_SetCameraInfo(CameraInfo info);

		/// <summary>
		/// Ver25 getter, paired with command 150.
		/// </summary>
		[ICVAPI(149, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_GetCameraInfoVer25(out CameraInfoVer25 info);

		/// <summary>
		/// Ver25 setter for command 149.
		/// </summary>
		[ICVAPI(150, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_SetCameraInfoVer25(CameraInfoVer25 info);
		
		/// <summary>
		/// Record section, commands 151 to 154. Programmed recording has its own section, commands
		/// 183 to 186.
		/// </summary>
		[ICVAPI(151, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_GetRecordInfo(out RecordInfo info);

		/// <summary>
		/// Plain setter for command 151.
		/// </summary>
		[ICVAPI(152, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_SetRecordInfo(RecordInfo info);

		/// <summary>
		/// Ver25 getter, paired with command 154.
		/// </summary>
		[ICVAPI(153, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_GetRecordInfoVer25(out RecordInfoVer25 info);

		/// <summary>
		/// Ver25 setter for command 153.
		/// </summary>
		[ICVAPI(154, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_SetRecordInfoVer25(RecordInfoVer25 info);

		/// <summary>
		/// Radar gun configuration, commands 155 to 158, separate from the live speed values of
		/// commands 123 and 124.
		/// </summary>
		[ICVAPI(155, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_GetRadarGunInfo(out RadarGunInfo info);

		/// <summary>
		/// Plain setter for command 155.
		/// </summary>
		[ICVAPI(156, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_SetRadarGunInfo(RadarGunInfo info);

		/// <summary>
		/// Ver25 getter, paired with command 158.
		/// </summary>
		[ICVAPI(157, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_GetRadarGunInfoVer25(out RadarGunInfoVer25 info);

		/// <summary>
		/// Ver25 setter for command 157.
		/// </summary>
		[ICVAPI(158, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_SetRadarGunInfoVer25(RadarGunInfoVer25 info);

		/// <summary>
		/// GPS section, commands 159 to 162.
		/// </summary>
		[ICVAPI(159, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_GetGPSInfo(out GPSInfo info);

		/// <summary>
		/// Plain setter for command 159.
		/// </summary>
		[ICVAPI(160, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_SetGPSInfo(GPSInfo info);

		/// <summary>
		/// Ver25 getter, paired with command 162.
		/// </summary>
		[ICVAPI(161, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_GetGPSInfoVer25(out GPSInfoVer25 info);

		/// <summary>
		/// Ver25 setter for command 161.
		/// </summary>
		[ICVAPI(162, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_SetGPSInfoVer25(GPSInfoVer25 info);

		/// <summary>
		/// GPI section, commands 163 to 166. The GPO section, commands 167 to 170, follows the same
		/// layout with its own types.
		/// </summary>
		[ICVAPI(163, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_GetGPIInfo(out GPIInfo info);

		/// <summary>
		/// Plain setter for command 163.
		/// </summary>
		[ICVAPI(164, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_SetGPIInfo(GPIInfo info);

		/// <summary>
		/// Ver25 getter, paired with command 166.
		/// </summary>
		[ICVAPI(165, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_GetGPIInfoVer25(out GPIInfoVer25 info);

		/// <summary>
		/// Ver25 setter for command 165.
		/// </summary>
		[ICVAPI(166, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_SetGPIInfoVer25(GPIInfoVer25 info);

		/// <summary>
		/// GPO section, commands 167 to 170.
		/// </summary>
		[ICVAPI(167, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_GetGPOInfo(out GPOInfo info);

		/// <summary>
		/// Plain setter for command 167.
		/// </summary>
		[ICVAPI(168, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_SetGPOInfo(GPOInfo info);

		/// <summary>
		/// Ver25 getter, paired with command 170.
		/// </summary>
		[ICVAPI(169, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_GetGPOInfoVer25(out GPOInfoVer25 info);

		/// <summary>
		/// Ver25 setter for command 169.
		/// </summary>
		[ICVAPI(170, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_SetGPOInfoVer25(GPOInfoVer25 info);

		/// <summary>
		/// OSD section, commands 171 to 174.
		/// </summary>
		[ICVAPI(171, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_GetOSDInfo(out OSDInfo info);

		/// <summary>
		/// Plain setter for command 171.
		/// </summary>
		[ICVAPI(172, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_SetOSDInfo(OSDInfo info);

		/// <summary>
		/// Ver25 getter, paired with command 174.
		/// </summary>
		[ICVAPI(173, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_GetOSDInfoVer25(out OSDInfoVer25 info);

		/// <summary>
		/// Ver25 setter for command 173.
		/// </summary>
		[ICVAPI(174, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_SetOSDInfoVer25(OSDInfoVer25 info);

		/// <summary>
		/// WLAN section, commands 175 to 178. Command 103 returns WLAN1Device and WLAN2Device data
		/// through a different call.
		/// </summary>
		[ICVAPI(175, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_GetWLANInfo(out WLANInfo info);

		/// <summary>
		/// Plain setter for command 175.
		/// </summary>
		[ICVAPI(176, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_SetWLANInfo(WLANInfo info);

		/// <summary>
		/// Ver25 getter, paired with command 178.
		/// </summary>
		[ICVAPI(177, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_GetWLANInfoVer25(out WLANInfoVer25 info);

		/// <summary>
		/// Ver25 setter for command 177.
		/// </summary>
		[ICVAPI(178, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_SetWLANInfoVer25(WLANInfoVer25 info);

		/// <summary>
		/// Uses the unqualified DefaultInfo, while command 80 takes FEBase.DefaultInfo. Check that
		/// they are the same type before reusing a value.
		/// </summary>
		[ICVAPI(179, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_GetDefaultInfo(out DefaultInfo info);

		/// <summary>
		/// Plain setter for command 179.
		/// </summary>
		[ICVAPI(180, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_SetDefaultInfo(DefaultInfo info);

		/// <summary>
		/// Ver25 getter, paired with command 182.
		/// </summary>
		[ICVAPI(181, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_GetDefaultInfoVer25(out DefaultInfoVer25 info);

		/// <summary>
		/// Ver25 setter for command 181.
		/// </summary>
		[ICVAPI(182, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_SetDefaultInfoVer25(DefaultInfoVer25 info);	

		/// <summary>
		/// The last section in the four-command pattern: 183 get, 184 set, 185 Ver25 get, 186 Ver25
		/// set.
		/// </summary>
		[ICVAPI(183, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_GetProgramedRecordInfo(out ProgramedRecordInfo info);

		/// <summary>
		/// Plain setter for command 183.
		/// </summary>
		[ICVAPI(184, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_SetProgramedRecordInfo(ProgramedRecordInfo info);

		/// <summary>
		/// Ver25 getter, paired with command 186.
		/// </summary>
		[ICVAPI(185, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_GetProgramedRecordInfoVer25(out ProgramedRecordInfoVer25 info);

		/// <summary>
		/// Ver25 setter for command 185.
		/// </summary>
		[ICVAPI(186, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_SetProgramedRecordInfoVer25(ProgramedRecordInfoVer25 info);

		/// <summary>
		/// From here the pattern changes. System and service info have getters only, each plain
		/// form directly followed by its Ver25 form: 187 and 188, then 189 and 190.
		/// </summary>
		[ICVAPI(187, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_GetSystemInfo(out SystemInfo info);
		
		/// <summary>
		/// Ver25 form of command 187, placed directly after it rather than two numbers later.
		/// </summary>
		[ICVAPI(188, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_GetSystemInfoVer25(out SystemInfoVer25 info);
		
		/// <summary>
		/// Read-only like command 187. No command in this interface sets service info.
		/// </summary>
		[ICVAPI(189, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_GetServiceInfo(out ServiceInfo info);

		/// <summary>
		/// Ver25 form of command 189 and the last command of this region.
		/// </summary>
		[ICVAPI(190, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_GetServiceInfoVer25(out ServiceInfoVer25 info);

		#endregion

		#region ICVFEBaseController API

		/// <summary>
		/// First of four numbered DHCP server addresses. Each address in commands 191 to 194 has
		/// its subnet mask four commands later, so server n uses commands 190 + n and 194 + n; for
		/// server 1 that is 191 and 195.
		/// </summary>
		[ICVAPI(191, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		string IDef_Get_DHCPServer1IP();

		/// <summary>
		/// Server 2: the address here, the mask at command 196.
		/// </summary>
		[ICVAPI(192, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		string IDef_Get_DHCPServer2IP();

		/// <summary>
		/// Server 3: the mask is at command 197.
		/// </summary>
		[ICVAPI(193, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		string IDef_Get_DHCPServer3IP();
		
		/// <summary>
		/// Server 4, the last numbered address. Its mask is command 198.
		/// </summary>
		[ICVAPI(194, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		string IDef_Get_DHCPServer4IP();

		/// <summary>
		/// Mask for the address of command 191. Both come back as text.
		/// </summary>
		[ICVAPI(195, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		string IDef_Get_DHCPServer1Subnetmask();

		/// <summary>
		/// Mask for the address of command 192.
		/// </summary>
		[ICVAPI(196, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		string IDef_Get_DHCPServer2Subnetmask();

		/// <summary>
		/// Mask for the address of command 193.
		/// </summary>
		[ICVAPI(197, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		string IDef_Get_DHCPServer3Subnetmask();
		
		/// <summary>
		/// Mask for the address of command 194.
		/// </summary>
		[ICVAPI(198, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		string IDef_Get_DHCPServer4Subnetmask();

		/// <summary>
		/// The Off address and its mask, commands 199 and 200, stand outside the numbered server
		/// set.
		/// </summary>
		[ICVAPI(199, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		string IDef_Get_DHCPServerOffIP();

		/// <summary>
		/// Mask paired with the address of command 199.
		/// </summary>
		[ICVAPI(200, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		string IDef_Get_DHCPServerOffSubnetmask();

		/// <summary>
		/// The WLAN2 block, commands 201 to 210, repeats the layout of commands 191 to 200 shifted
		/// by ten. So 191 + 10 = 201 here, and the mask for server n is command 204 + n.
		/// </summary>
		[ICVAPI(201, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		string IDef_Get_WLAN2DHCPServer1IP();

		/// <summary>
		/// WLAN2 server 2, matching command 192. Its mask is at command 206.
		/// </summary>
		[ICVAPI(202, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		string IDef_Get_WLAN2DHCPServer2IP();

		/// <summary>
		/// WLAN2 server 3. Its mask is at command 207.
		/// </summary>
		[ICVAPI(203, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		string IDef_Get_WLAN2DHCPServer3IP();
		
		/// <summary>
		/// WLAN2 server 4. Its mask is at command 208.
		/// </summary>
		[ICVAPI(204, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		string IDef_Get_WLAN2DHCPServer4IP();

		/// <summary>
		/// WLAN2 mask for the address of command 201.
		/// </summary>
		[ICVAPI(205, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		string IDef_Get_WLAN2DHCPServer1Subnetmask();

		/// <summary>
		/// WLAN2 mask for the address of command 202.
		/// </summary>
		[ICVAPI(206, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		string IDef_Get_WLAN2DHCPServer2Subnetmask();

		/// <summary>
		/// WLAN2 mask for the address of command 203.
		/// </summary>
		[ICVAPI(207, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		string IDef_Get_WLAN2DHCPServer3Subnetmask();
		
		/// <summary>
		/// WLAN2 mask for the address of command 204.
		/// </summary>
		[ICVAPI(208, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		string IDef_Get_WLAN2DHCPServer4Subnetmask();

		/// <summary>
		/// WLAN2 Off address, matching command 199. Its mask is command 210.
		/// </summary>
		[ICVAPI(209, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		string IDef_Get_WLAN2DHCPServerOffIP();

		/// <summary>
		/// Mask paired with the address of command 209.
		/// </summary>
		[ICVAPI(210, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		string IDef_Get_WLAN2DHCPServerOffSubnetmask();

		/// <summary>
		/// The first SSID and key pair is commands 211 and 212. A second pair exists as commands
		/// 346 and 347.
		/// </summary>
		[ICVAPI(211, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		string IDef_Get_WLAN2SSID();

		/// <summary>
		/// Key paired with the SSID of command 211, returned as plain text.
		/// </summary>
		[ICVAPI(212, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		string IDef_Get_WLAN2KEY();

		/// <summary>
		/// A default value returned as text, like command 214.
		/// </summary>
		[ICVAPI(213, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		string IDef_Get_WLAN2BondingDefault();
		
		/// <summary>
		/// Another WLAN2 default, returned as a string.
		/// </summary>
		[ICVAPI(214, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		string IDef_Get_WLAN2CountryDefault();
		
		/// <summary>
		/// Unlike most IDef getters in commands 191 to 219, this one returns a bool directly, so no
		/// text parsing is needed.
		/// </summary>
		[ICVAPI(215, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		bool IDef_Get_ExportOperation();
		
		/// <summary>
		/// Returned as an int, and the signature does not define the meaning of each value. Command
		/// 217 gives the matching burn path.
		/// </summary>
		[ICVAPI(216, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		int IDef_Get_DVDBurnMode();
		
		/// <summary>
		/// A path as text, read beside the mode from command 216.
		/// </summary>
		[ICVAPI(217, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		string IDef_Get_DVDBurnPath();

		/// <summary>
		/// Another IDef getter in this block that returns a bool directly.
		/// </summary>
		[ICVAPI(218, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		bool IDef_Get_AudioButtonDisableMode();

		/// <summary>
		/// Returns the count as a string, even though command 220 right after it returns its value
		/// as an int.
		/// </summary>
		[ICVAPI(219, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		string IDef_Get_Classify_MaxCount();

		#endregion

		#region 追加API Ver.2.0

		/// <summary>
		/// Returns an interval as an int, while command 56 returns TransInterval as a string, so
		/// the two need different handling.
		/// </summary>
		[ICVAPI(220, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		int IDef_Get_ConnectRetryInterval();

		/// <summary>
		/// Read half with command 222. It uses the same Point type as the main view location in
		/// commands 59 and 60.
		/// </summary>
		[ICVAPI(221, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		Point LMem_Get_Recording_LastLocation();

		/// <summary>
		/// Write half of command 221.
		/// </summary>
		[ICVAPI(222, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		void LMem_Set_Recording_LastLocation(Point location);

		/// <summary>
		/// Day and night brightness are stored separately: commands 223 and 224 for day, 225 and
		/// 226 for night. Command 248 applies a brightness and returns a ResultCode.
		/// </summary>
		[ICVAPI(223, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		int LMem_Get_VideoView_DayBrightness();

		/// <summary>
		/// Setter for command 223.
		/// </summary>
		[ICVAPI(224, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		void LMem_Set_VideoView_DayBrightness(int value);

		/// <summary>
		/// Night counterpart of command 223.
		/// </summary>
		[ICVAPI(225, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		int LMem_Get_VideoView_NightBrightness();

		/// <summary>
		/// Setter for command 225.
		/// </summary>
		[ICVAPI(226, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		void LMem_Set_VideoView_NightBrightness(int value);

		/// <summary>
		/// The ArchiveOperationView audio flags come in get and set pairs. Audio n is read by
		/// command 225 + 2n and written by command 226 + 2n, so audio 3 uses commands 231 and 232.
		/// </summary>
		[ICVAPI(227, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		bool LMem_Get_ArchiveOperationView_audio1Output();

		/// <summary>
		/// Setter for audio 1, read by command 227.
		/// </summary>
		[ICVAPI(228, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		void LMem_Set_ArchiveOperationView_audio1Output(bool value);

		/// <summary>
		/// Audio 2 read, written by command 230.
		/// </summary>
		[ICVAPI(229, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		bool LMem_Get_ArchiveOperationView_audio2Output();

		/// <summary>
		/// Audio 2 write, read back by command 229.
		/// </summary>
		[ICVAPI(230, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		void LMem_Set_ArchiveOperationView_audio2Output(bool value);

		/// <summary>
		/// Audio 3 read, written by command 232.
		/// </summary>
		[ICVAPI(231, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		bool LMem_Get_ArchiveOperationView_audio3Output();

		/// <summary>
		/// Audio 3 write, read back by command 231.
		/// </summary>
		[ICVAPI(232, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		void LMem_Set_ArchiveOperationView_audio3Output(bool value);

		/// <summary>
		/// Audio 4 read, the last of the four plain audio outputs. It is written by command 234.
		/// </summary>
		[ICVAPI(233, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		bool LMem_Get_ArchiveOperationView_audio4Output();

		/// <summary>
		/// Audio 4 write, read back by command 233.
		/// </summary>
		[ICVAPI(234, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		void LMem_Set_ArchiveOperationView_audio4Output(bool value);

		/// <summary>
		/// The camera audio flags follow the same pairing with a different offset. camAudio n is
		/// read by command 233 + 2n and written by command 234 + 2n, so camAudio 4 uses commands
		/// 241 and 242.
		/// </summary>
		[ICVAPI(235, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		bool LMem_Get_ArchiveOperationView_camAudio1Output();

		/// <summary>
		/// Camera audio 1 write, read back by command 235.
		/// </summary>
		[ICVAPI(236, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		void LMem_Set_ArchiveOperationView_camAudio1Output(bool value);

		/// <summary>
		/// Camera audio 2 read, written by command 238.
		/// </summary>
		[ICVAPI(237, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		bool LMem_Get_ArchiveOperationView_camAudio2Output();

		/// <summary>
		/// Camera audio 2 write, read back by command 237.
		/// </summary>
		[ICVAPI(238, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		void LMem_Set_ArchiveOperationView_camAudio2Output(bool value);

		/// <summary>
		/// Camera audio 3 read, written by command 240.
		/// </summary>
		[ICVAPI(239, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		bool LMem_Get_ArchiveOperationView_camAudio3Output();

		/// <summary>
		/// Camera audio 3 write, read back by command 239.
		/// </summary>
		[ICVAPI(240, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		void LMem_Set_ArchiveOperationView_camAudio3Output(bool value);

		/// <summary>
		/// Camera audio 4 read, written by command 242.
		/// </summary>
		[ICVAPI(241, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		bool LMem_Get_ArchiveOperationView_camAudio4Output();

		/// <summary>
		/// Camera audio 4 write, read back by command 241.
		/// </summary>
		[ICVAPI(242, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		void LMem_Set_ArchiveOperationView_camAudio4Output(bool value);

		/// <summary>
		/// Archive view tab flag, with setter 244. The BWC archive view keeps its own copy at
		/// commands 265 and 266.
		/// </summary>
		[ICVAPI(243, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		bool LMem_Get_ArchiveOperationView_openClassifyTab();

		/// <summary>
		/// Setter for command 243.
		/// </summary>
		[ICVAPI(244, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		void LMem_Set_ArchiveOperationView_openClassifyTab(bool value);

		#endregion 

		#region 追加API API Ver.2.1

		/// <summary>
		/// This command is asynchronous, unlike command 27, which changes the mode synchronously
		/// and returns a ResultCode. Callers that need to know whether the change succeeded should
		/// use command 27.
		/// </summary>
		[ICVAPI(245, MsgSyncType.Asynchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		void StealthApplication_SetSDKModeASync(InternalMode mode);

		/// <summary>
		/// This command is asynchronous and returns nothing. The coded fields are read
		/// synchronously through command 35.
		/// </summary>
		[ICVAPI(246, MsgSyncType.Asynchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		void StealthApplication_GetFiveFieldsCodedASync();

		/// <summary>
		/// Void and synchronous, taking an UploadType. The BWC side has its own mode setter,
		/// command 291, which takes ConfigApplication.BwcUploadMode and is asynchronous.
		/// </summary>
		[ICVAPI(247, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		void VpuControl_SetAutoUploadMode(UploadType mode);

		/// <summary>
		/// Applies a brightness and returns a ResultCode. The stored day and night values are
		/// handled by the LMem commands 223 to 226.
		/// </summary>
		[ICVAPI(248, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_SetBrightness(int brightness);

		/// <summary>
		/// The call returns without waiting, and it returns nothing to check.
		/// </summary>
		[ICVAPI(249, MsgSyncType.Asynchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		void StealthApplication_Stop();

		/// <summary>
		/// Returned as a ushort, so the value ranges from 0 to 65535 and cannot be negative.
		/// </summary>
		[ICVAPI(250, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        ushort VpuControl_ConfigIF_GetTimeCamVUP();

		/// <summary>
		/// Setter for the address that command 23 returns. It gives no result, so the only check is
		/// to read the address back through command 23.
		/// </summary>
		[ICVAPI(251, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		void VpuControl_BECommIF_SetUploadIPAddress(string ipAddress);

        /// <summary>
        /// The asynchronous reply path for SDK notifications. The payload is typed as object, so
        /// the sender and the receiver have to agree on the concrete type themselves.
        /// </summary>
        [ICVAPI(252, MsgSyncType.Asynchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        void SDKNotifyCallback_Response(object res);
        
        /// <summary>
        /// The four out arrays describe the same file set. Callers read them side by side by index,
        /// so every implementation has to fill them to the same length and in the same order.
        /// </summary>
        [ICVAPI(253, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        ResultCode VpuControl_BECommIF_GetFileListInSd(out FEBase.StreamFiles[] list, out object[] bufStatus, out object[] upStatus, out long[] sizes);

        /// <summary>
        /// Asynchronous and void. The synchronous file list read is command 253, so a caller that
        /// updates and then reads straight away may still see the earlier list.
        /// </summary>
        [ICVAPI(254, MsgSyncType.Asynchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        void VpuControl_BECommIF_UpdateFileList(bool isBackground);

        /// <summary>
        /// Returns a FEBase.FileTransferProgress directly, without a ResultCode, so each poll is a
        /// single call.
        /// </summary>
        [ICVAPI(255, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        FEBase.FileTransferProgress VpuControl_BECommIF_GetProgress();

        /// <summary>
        /// Setter for command 48, which reads the same tag string back.
        /// </summary>
        [ICVAPI(256, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        void LMem_Set_ForceClassify_Tag(string tag);

        /// <summary>
        /// Resizes the main video view. Command 258 does the same for the sub view.
        /// </summary>
        [ICVAPI(257, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        void VpuControl_VideoViewMain_Resize(int width, int height);

        /// <summary>
        /// Sub view counterpart of command 257. Width and height are ints with no range in the
        /// signature, so a zero or negative size is not rejected at compile time.
        /// </summary>
        [ICVAPI(258, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        void VpuControl_VideoViewSub_Resize(int width, int height);

        /// <summary>
        /// The only Logging_ member. It takes two strings in a fixed order, and because both are
        /// strings, a call with them swapped still compiles.
        /// </summary>
        [ICVAPI(259, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        void Logging_SetUserName(string userA, string userB);

        /// <summary>
        /// This command is asynchronous. It is paired with command 261, which stops what this
        /// starts. The two officer-info arguments are only meaningful when isCopyLoginInfoToBWC is
        /// true.
        /// </summary>
        [ICVAPI(260, MsgSyncType.Asynchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        void StealthApplication_StartBWCMountThread(
            bool isCopyLoginInfoToBWC,
            UpdateBWCOfficerInfo officerInfo4BWC1,
            UpdateBWCOfficerInfo officerInfo4BWC2);

        /// <summary>
        /// The stop command paired with command 260. Because it is asynchronous, it can return
        /// before the work started by command 260 has actually ended.
        /// </summary>
        [ICVAPI(261, MsgSyncType.Asynchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        void StealthApplication_StopBWCMountThread();

        /// <summary>
        /// The only member that uses the AVVDef alias. It takes a show flag and a start parameter,
        /// and the ResultCode reports the outcome.
        /// </summary>
        [ICVAPI(262, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        ResultCode StealthApplication_ChangeBWCUsbMode(bool show, AVVDef.AVViewerStartParam avvPrm);

        /// <summary>
        /// The BWC archive view has only one audio flag, audio 1, unlike the four audio and four
        /// camera audio flags of commands 227 to 242.
        /// </summary>
        [ICVAPI(263, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        bool LMem_Get_BWCArchiveOperationView_audio1Output();

        /// <summary>
        /// Setter for command 263.
        /// </summary>
        [ICVAPI(264, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        void LMem_Set_BWCArchiveOperationView_audio1Output(bool value);

        /// <summary>
        /// BWC copy of the tab flag at commands 243 and 244. The two views are stored separately.
        /// </summary>
        [ICVAPI(265, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        bool LMem_Get_BWCArchiveOperationView_openClassifyTab();

        /// <summary>
        /// Setter for command 265.
        /// </summary>
        [ICVAPI(266, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        void LMem_Set_BWCArchiveOperationView_openClassifyTab(bool value);

        /// <summary>
        /// A tab flag that only the BWC archive view has. Its setter is command 268.
        /// </summary>
        [ICVAPI(267, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        bool LMem_Get_BWCArchiveOperationView_openCaseFileNumberTab();

        /// <summary>
        /// Setter for command 267.
        /// </summary>
        [ICVAPI(268, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        void LMem_Set_BWCArchiveOperationView_openCaseFileNumberTab(bool value);

        /// <summary>
        /// Another tab flag that only the BWC view has. Its setter is command 270.
        /// </summary>
        [ICVAPI(269, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        bool LMem_Get_BWCArchiveOperationView_openSnapshotTab();

        /// <summary>
        /// Setter for command 269.
        /// </summary>
        [ICVAPI(270, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        void LMem_Set_BWCArchiveOperationView_openSnapshotTab(bool value);

        /// <summary>
        /// Void, so the log is the only output. C# makes the implementation assign errorlog, but
        /// the list may still be empty or null, so callers check for both.
        /// </summary>
        [ICVAPI(271, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        void VpuControl_GetBWCLastErrorLog(out System.Collections.Generic.List<string> errorlog);

        /// <summary>
        /// Read half of the BWCFEInfo pair with command 273.
        /// </summary>
        [ICVAPI(272, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        ResultCode VpuControl_ConfigIF_GetBWCFEInfo(out BWCFEInfo info);

        /// <summary>
        /// Write half of command 272.
        /// </summary>
        [ICVAPI(273, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        ResultCode VpuControl_ConfigIF_SetBWCFEInfo(BWCFEInfo info);

        /// <summary>
        /// All twelve connection flags come back from one synchronous call, so they describe a
        /// single moment in time. Callers that need consistent state should read them together here
        /// instead of polling each camera separately.
        /// </summary>
        [ICVAPI(274, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        ResultCode VpuControl_GetBWCState(out bool isConnectBwc1, out bool isConnectBwc2, out bool isConnectBLEBwc1,
            out bool isConnectBLEBwc2, out bool isConnectBLEBwc3, out bool isConnectBLEBwc4, out bool isConnectBLEBwc5,
            out bool isConnectBLEBwc6, out bool isConnectBLEBwc7, out bool isConnectBLEBwc8, out bool isConnectBLEBwc9,
            out bool isConnectBLEBwc10);

        /// <summary>
        /// Returns the scan result directly, without a ResultCode. Because the scan started by
        /// command 315 is asynchronous, a read here can happen before that scan has finished.
        /// </summary>
        [ICVAPI(275, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        BWCScanInfo VpuControl_GetBWCSearchResult();

        /// <summary>
        /// The version checks are spread through the interface rather than grouped: 108 to 110,
        /// 276, 283, 286, 294, 295, 300 to 303, 305 to 307 and 357.
        /// </summary>
        [ICVAPI(276, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        bool VpuControl_IsVpuVer30_40();

        /// <summary>
        /// Takes both credentials as plain strings in one synchronous void call. Command 298 is the
        /// separate bool switch named for setting login info into the BWC.
        /// </summary>
        [ICVAPI(277, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        void StealthApplication_SetBWCLoginOfficerInfo(string username, string password);

        /// <summary>
        /// This command is asynchronous. The restart may still be in progress when the call
        /// returns.
        /// </summary>
        [ICVAPI(278, MsgSyncType.Asynchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        void StealthApplication_BWCRestart();

        /// <summary>
        /// Window handles are passed as int, and commands 280 to 282 take the values returned here
        /// as handleId.
        /// </summary>
        [ICVAPI(279, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        void GetWindowHandle(out int mainHandle, out int subHandle);

        /// <summary>
        /// Paired with command 281, which shows the same handle again. Neither command returns a
        /// result.
        /// </summary>
        [ICVAPI(280, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        void HideWindow(int handleId);

        /// <summary>
        /// Reverses command 280 for the same handleId.
        /// </summary>
        [ICVAPI(281, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        void ShowWindow(int handleId);

        /// <summary>
        /// The position is given by x and y, and the size by width and height, all in one call.
        /// </summary>
        [ICVAPI(282, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        void MoveWindow(int handleId, int x, int y, int width, int height);

        /// <summary>
        /// A bool version check. Command 286 follows it for 30_51.
        /// </summary>
        [ICVAPI(283, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        bool VpuControl_IsVpuVer30_50();

        /// <summary>
        /// This command is asynchronous and takes no arguments. The officer data it uses has to be
        /// set beforehand through the other officer commands.
        /// </summary>
        [ICVAPI(284, MsgSyncType.Asynchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        void StealthApplication_SetOfficerInfo1();

        /// <summary>
        /// This command works like command 284 for the second officer slot.
        /// </summary>
        [ICVAPI(285, MsgSyncType.Asynchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        void StealthApplication_SetOfficerInfo2();

        /// <summary>
        /// Check for 30_51, one step past the 30_50 of command 283. The two are separate questions,
        /// so both have to be asked when both matter.
        /// </summary>
        [ICVAPI(286, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        bool VpuControl_IsVpuVer30_51();

        /// <summary>
        /// The synchronous poll for the upload of command 288. Because command 288 is asynchronous,
        /// a caller cannot rely on this reading true straight after starting an upload.
        /// </summary>
        [ICVAPI(287, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        bool StealthApplication_IsBWCUploading();
        
        /// <summary>
        /// This command is asynchronous. Whether uploading is still in progress is polled through
        /// command 287, and an upload is cancelled through command 289.
        /// </summary>
        [ICVAPI(288, MsgSyncType.Asynchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        void StealthApplication_StartBWCUploading(string excludedEvent, bool boClassifyCheckEnabled, bool boExecFirmwareUpdate);

        /// <summary>
        /// This command is asynchronous. Command 287 may keep reporting true for a while after this
        /// call returns.
        /// </summary>
        [ICVAPI(289, MsgSyncType.Asynchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        void StealthApplication_CancelBWCUploading();

        /// <summary>
        /// Battery state comes back packed into one int rather than as separate values, so callers
        /// have to split the bits as the trailing note describes. Widening the packing or
        /// reordering its fields changes the meaning of every stored or compared value.
        /// </summary>
        [ICVAPI(290, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        int StealthApplication_RefreshBWCBattery();//BatteryRemainTime...Battery8bit&BWCbattery8bit(1bit[Close or open],7bit[remain min])

        /// <summary>
        /// Asynchronous, unlike the synchronous upload mode setter, command 247. The mode type is
        /// nested in ConfigApplication.
        /// </summary>
        [ICVAPI(291, MsgSyncType.Asynchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        void StealthApplication_SetBWCAutoUploadMode(ConfigApplication.BwcUploadMode mode);

        /// <summary>
        /// Read half of the BWCModeInfo pair with command 293.
        /// </summary>
        [ICVAPI(292, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        ResultCode VpuControl_ConfigIF_GetBWCModeInfo(out BWCModeInfo info);

        /// <summary>
        /// Write half of command 292.
        /// </summary>
        [ICVAPI(293, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
        ResultCode VpuControl_ConfigIF_SetBWCModeInfo(BWCModeInfo info);

		/// <summary>
		/// A bool version check for 30_60.
		/// </summary>
		[ICVAPI(294, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		bool VpuControl_IsVpuVer30_60();

		/// <summary>
		/// The only check in this interface that names a 20 series version. The others name 30 or
		/// 40.
		/// </summary>
		[ICVAPI(295, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		bool VpuControl_IsVpuVer20_60();

		/// <summary>
		/// Read half of the trigger filter pair with command 297.
		/// </summary>
		[ICVAPI(296, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_GetTriggerFilterInfo(out TriggerFilterInfo info);

		/// <summary>
		/// Write half of command 296.
		/// </summary>
		[ICVAPI(297, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_SetTriggerFilterInfo(TriggerFilterInfo info);

		/// <summary>
		/// A switch that returns a ResultCode. Command 260 also takes a flag about copying login
		/// info to the BWC, passed when that command starts.
		/// </summary>
		[ICVAPI(298, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode StealthApplication_SetLoginInfoIntoBWC(bool isSetLoginInfoIntoBWC);

		/// <summary>
		/// Void, so a failed write is not reported, and no command in this interface reads this
		/// setting back.
		/// </summary>
		[ICVAPI(299, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		void StealthApplication_WriteBWCUploaderSrvSetting(BWCUploaderSrvSetting bwcsetting);

		/// <summary>
		/// Version checks 300 to 303 raise the second part by ten each time: 30_70, 30_80, 30_90,
		/// 30_100.
		/// </summary>
		[ICVAPI(300, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		bool VpuControl_IsVpuVer30_70();

		/// <summary>
		/// A bool version check for 30_80.
		/// </summary>
		[ICVAPI(301, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		bool VpuControl_IsVpuVer30_80();
		
		/// <summary>
		/// A bool version check for 30_90.
		/// </summary>
		[ICVAPI(302, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		bool VpuControl_IsVpuVer30_90();

		/// <summary>
		/// A bool version check for 30_100.
		/// </summary>
		[ICVAPI(303, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		bool VpuControl_IsVpuVer30_100();

		/// <summary>
		/// The second rule-file reader, together with command 122. It returns a Permission through
		/// an out parameter.
		/// </summary>
		[ICVAPI(304, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_GetPermissionRuleFile(out Permission permission);

		/// <summary>
		/// A bool version check for 30_110.
		/// </summary>
		[ICVAPI(305, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		bool VpuControl_IsVpuVer30_110();

		/// <summary>
		/// A bool version check for 30_120.
		/// </summary>
		[ICVAPI(306, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		bool VpuControl_IsVpuVer30_120();

		/// <summary>
		/// A bool version check for 30_130.
		/// </summary>
		[ICVAPI(307, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		bool VpuControl_IsVpuVer30_130();

		/// <summary>
		/// IoTAuthInfoCFG is shared by commands 308, 309, 315, 317 and 318, so a change to that
		/// type affects registration, scanning and connecting at once.
		/// </summary>
		[ICVAPI(308, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode RegistAuthInfo(IoTAuthInfoCFG authInfo);

		/// <summary>
		/// Takes the same data type as command 308, so registration and later updates share one
		/// structure.
		/// </summary>
		[ICVAPI(309, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode SetAuthInfo(IoTAuthInfoCFG authInfo);

		#endregion

		#region 追加API API Ver.2.2

		/// <summary>
		/// Void, with no result to check. BwcControl_Connect, command 318, takes an address and an
		/// IoTAuthInfoCFG rather than this structure.
		/// </summary>
		[ICVAPI(310, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		void StealthApplication_SetBWCConnectInfo(BWCConnectInfo info);

		/// <summary>
		/// Takes a BWCInfo4FE and returns nothing to confirm it.
		/// </summary>
		[ICVAPI(311, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		void StealthApplication_SetBWCInfo(BWCInfo4FE info);

		/// <summary>
		/// The list holds one entry per angle. An empty list is passed through to the receiver
		/// unchanged.
		/// </summary>
		[ICVAPI(312, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		void StealthApplication_SetBFAngle(List<BFAngle> bfAngle);

		/// <summary>
		/// Set-only: no command in this interface reads the QR code size back.
		/// </summary>
		[ICVAPI(313, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		void StealthApplication_SetQRCodeSize(QRCodeSize qrCodeSize);

		/// <summary>
		/// Set-only, and the int leaves its unit open.
		/// </summary>
		[ICVAPI(314, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		void StealthApplication_SetPIScanTimeout(int piScanTimeout);

		/// <summary>
		/// This command is asynchronous, and command 316 cancels it. Scan results are read
		/// synchronously through command 275.
		/// </summary>
		[ICVAPI(315, MsgSyncType.Asynchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		void BwcControl_ScanBroadCastAsync(IoTAuthInfoCFG authInfo);

		/// <summary>
		/// Cancels the scan started by command 315. Because it is asynchronous, the scan can still
		/// be running when this call returns.
		/// </summary>
		[ICVAPI(316, MsgSyncType.Asynchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		void BwcControl_ScanBroadCastCancel();

		/// <summary>
		/// Void, so unlike command 308, which takes the same type, it reports no outcome.
		/// </summary>
		[ICVAPI(317, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		void BwcControl_RegisterAuth(IoTAuthInfoCFG authInfo);

		/// <summary>
		/// Returns a connection result code rather than a bool. Callers have to distinguish the
		/// individual codes instead of treating the result as plain success or failure.
		/// </summary>
		[ICVAPI(318, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		VPUNetConnectRetCD BwcControl_Connect(string ipAddress, IoTAuthInfoCFG authInfo);

		/// <summary>
		/// Ends the connection opened by command 318.
		/// </summary>
		[ICVAPI(319, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		bool BwcControl_Disconnect();

		/// <summary>
		/// Takes no address, unlike the BwcControl getters in commands 321 to 324, so it cannot be
		/// pointed at a specific address.
		/// </summary>
		[ICVAPI(320, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		bool BwcControl_IsAliveBWC();

		/// <summary>
		/// Takes an explicit address and returns the names directly, with no ResultCode. An empty
		/// or null array is the only sign that nothing came back.
		/// </summary>
		[ICVAPI(321, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		string[] BwcControl_GetFileList(string ipAddress);

		/// <summary>
		/// Same shape as command 321: an address goes in and a value comes out, with no ResultCode.
		/// </summary>
		[ICVAPI(322, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		BWCStreamSetting BwcControl_GetStreamSetting(string ipAddress);

		/// <summary>
		/// Same shape again, with the time settings returned as a BWCTimeSetting.
		/// </summary>
		[ICVAPI(323, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		BWCTimeSetting BwcControl_GetTimeSetting(string ipAddress);

		/// <summary>
		/// Returns a ClassifyTagList like command 120, but directly, without the default tag or a
		/// ResultCode.
		/// </summary>
		[ICVAPI(324, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ClassifyTagList BwcControl_GetClassifyTagList(string ipAddress);

		/// <summary>
		/// Officer and admin authentication are separate commands, 325 and 326, each with its own
		/// credentials and ResultCode.
		/// </summary>
		[ICVAPI(325, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode BwcControl_BWAuthOfficerId(string officerId, string officerPw);

		/// <summary>
		/// Admin counterpart of command 325.
		/// </summary>
		[ICVAPI(326, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode BwcControl_BWAuthAdminId(string adminId, string adminPw);

		/// <summary>
		/// The BWGet commands 327 to 329 share one shape: a ResultCode plus responseData as a
		/// string array.
		/// </summary>
		[ICVAPI(327, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode BwcControl_BWGetCardInfo(out string[] responseData);

		/// <summary>
		/// Same shape as command 327. Command 290 is the other battery read, and it packs its
		/// answer into one int.
		/// </summary>
		[ICVAPI(328, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode BwcControl_BWGetBatteryInfo(out string[] responseData);

		/// <summary>
		/// The third of the BWGet commands, with the same shape.
		/// </summary>
		[ICVAPI(329, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode BwcControl_BWGetHardInfo(out string[] responseData);

		/// <summary>
		/// Takes five strings in a fixed order: id, password, first name, middle name and last
		/// name. All five are strings, so a misordered call still compiles.
		/// </summary>
		[ICVAPI(330, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode BwcControl_BWSetOfficerInfo(string officerID, string password, string firstName, string middleName, string lastName);

		/// <summary>
		/// Takes five field strings, numbered 1 to 5. Compare the array form used by commands 35
		/// and 36.
		/// </summary>
		[ICVAPI(331, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode BwcControl_BWSetFieldInfo(string field1, string field2, string field3, string field4, string field5);

		/// <summary>
		/// Another string-array reply with a ResultCode, like commands 327 to 329.
		/// </summary>
		[ICVAPI(332, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode BwcControl_BWGetSetting_LoginOfficer(out string[] loginOfficerInfo);

		/// <summary>
		/// Void, so the version string is the only output, and no result tells whether it was read.
		/// </summary>
		[ICVAPI(333, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		void StealthApplication_GetBWCVersion(out string BWCVersion);

		/// <summary>
		/// Sets the whole data container at once. The individual commands 67 to 73 set single
		/// fields of it.
		/// </summary>
		[ICVAPI(334, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		void LMem_Set_DataContainer(LastMemoryData_DataContainer dtCntnr);

		/// <summary>
		/// A bulk setter. The ArchiveOperationView flags also have single setters at commands 228
		/// to 244, and no bulk getter exists.
		/// </summary>
		[ICVAPI(335, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		void LMem_Set_ArcOpeView(LastMemoryData_ArcOpeView arcOpeView);

		/// <summary>
		/// BWC counterpart of command 335, beside the single BWC flags at commands 263 to 270.
		/// </summary>
		[ICVAPI(336, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		void LMem_Set_BWCArcOpeView(LastMemoryData_BWCArcOpeView bwcArcOpeView);

		/// <summary>
		/// Takes no values, unlike command 2, which is passed a quality and a frame rate.
		/// </summary>
		[ICVAPI(337, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		void StealthApplication_SetViewQuality();

		/// <summary>
		/// Its name is not in the IsVpuVer form used by the version checks, and it returns only a
		/// bool.
		/// </summary>
		[ICVAPI(338, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		bool VpuControl_IsVpu4000();

		/// <summary>
		/// Read half of the UDEModeInfo pair with command 340. Command 341 sets only a bool mode.
		/// </summary>
		[ICVAPI(339, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_GetUDEModeInfo(out UDEModeInfo info);

		/// <summary>
		/// Write half of command 339.
		/// </summary>
		[ICVAPI(340, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_SetUDEModeInfo(UDEModeInfo info);

		/// <summary>
		/// Sets a single bool rather than the whole UDEModeInfo of command 340.
		/// </summary>
		[ICVAPI(341, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_SetModeUDE(bool mode);

		/// <summary>
		/// Read half of the SSDInfo pair with command 343.
		/// </summary>
		[ICVAPI(342, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_GetSSDInfo(out SSDInfo ssdInfo);

		/// <summary>
		/// Write half of command 342.
		/// </summary>
		[ICVAPI(343, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_SetSSDInfo(SSDInfo ssdInfo);

		/// <summary>
		/// Clears the existing pairing. A device has to be registered again before it can
		/// reconnect.
		/// </summary>
		[ICVAPI(344, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ClearParing();

		/// <summary>
		/// Returns the network list with a ResultCode. Read the list only after success.
		/// </summary>
		[ICVAPI(345, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_GetBWCNetworkInfo(out BWCNetworkList bwcNetworkList);

		/// <summary>
		/// The second SSID, paired with the key of command 347. The first pair is commands 211 and
		/// 212.
		/// </summary>
		[ICVAPI(346, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		string IDef_Get_WLAN2SSID2();

		/// <summary>
		/// Key paired with the SSID of command 346.
		/// </summary>
		[ICVAPI(347, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		string IDef_Get_WLAN2KEY2();

		/// <summary>
		/// The duration and its timeout are both given in seconds, with command 349 supplying the
		/// timeout.
		/// </summary>
		[ICVAPI(348, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		int IDef_Get_FullFormatSec();

		/// <summary>
		/// Paired with command 348. Both are ints named in seconds, so no conversion is needed
		/// between them.
		/// </summary>
		[ICVAPI(349, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		int IDef_Get_FullFormatTimeoutSec();

		/// <summary>
		/// Asynchronous, taking a start and an end address as two strings. Command 13 also takes an
		/// address pair, but synchronously and with a ResultCode.
		/// </summary>
		[ICVAPI(350, MsgSyncType.Asynchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		void BwcControl_PutBesIPAddressFromConnectedVPU(string aIPStart, string aIPEnd);

		#endregion

		#region 追加API API Ver.2.3

		/// <summary>
		/// The serial value identifies the device being asked about, and the answer comes back as a
		/// status value rather than a bool.
		/// </summary>
		[ICVAPI(351, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		BWCUpSvcStatus CanStartUploadByBWCUploadService(string serial);

		/// <summary>
		/// Returns a ResultCode. The configuration data is only usable when that result indicates
		/// success.
		/// </summary>
		[ICVAPI(352, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode BwcControl_GetConfigData(string aIpAddress, out BWCmk4ConfigData cfgData);

		/// <summary>
		/// This command is asynchronous. The child process may not have restarted yet when the call
		/// returns.
		/// </summary>
		[ICVAPI(353, MsgSyncType.Asynchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		void ReStartChildProcess();

		/// <summary>
		/// Read half of the SSLInfo pair with command 355.
		/// </summary>
		[ICVAPI(354, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_GetSSLInfo(out SSLInfo sslInfo);

		/// <summary>
		/// Write half of command 354.
		/// </summary>
		[ICVAPI(355, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_ConfigIF_SetSSLInfo(SSLInfo sslInfo);

		/// <summary>
		/// An IDef value returned directly as a bool, like commands 215 and 218.
		/// </summary>
		[ICVAPI(356, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		bool IDef_Get_WV_VCF41PIsAvailable();

		#endregion

		#region 追加API API Ver.2.4

		/// <summary>
		/// The only version check that names the 40 series.
		/// </summary>
		[ICVAPI(357, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		bool VpuControl_IsVpuVer40_20();

		/// <summary>
		/// Paired with command 359, which unlocks what this locks. Every lock needs a matching
		/// unlock, or upload stays blocked.
		/// </summary>
		[ICVAPI(358, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_UILockUDEUpload();

		/// <summary>
		/// The unlock that pairs with command 358.
		/// </summary>
		[ICVAPI(359, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		ResultCode VpuControl_UIUnlockUDEUpload();

		/// <summary>
		/// Sets the archive mode level. Its value is not returned through this call.
		/// </summary>
		[ICVAPI(360, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		void VpuControl_SetArchiveModeDetail(ArchiveDetailMode archiveDetailMode);

		/// <summary>
		/// Returns no ResultCode, unlike the lock and unlock commands 358 and 359, so its outcome
		/// cannot be checked from the caller.
		/// </summary>
		[ICVAPI(361, MsgSyncType.Synchronism), System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		void VpuControl_UIUnlockUDEUploadSkip();

		#endregion
	}
}
