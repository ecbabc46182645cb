/*
 * Forwards each call on the IICVFEBaseControllerAPI interface as a message through ICVAPISender,
 * instead of running it in this process. Every method takes the same steps. It logs an empty trace
 * line, takes its own MethodInfo from a delegate bound to itself, boxes its arguments into an
 * object array in declared order, builds a message with CreateMessageData and sends it with SMsg.
 * Void methods drop the reply. The others convert response_.ApiReturn to the declared return type,
 * and methods with out parameters also unpack response_.ApiOutData through CreateResponseOutParam.
 * Each method is tagged with ICVAPIAttribute, numbered 0 to 29 in this class.
 */
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.APFW.Util;
using Lorvolin.PRIVATRA.ICV.FESDK;
using System;
using System.Reflection;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
	/// <summary>
	/// FEBaseControllerの呼出し用API実装クラス
	/// </summary>
	/// <remarks>
	/// FEBaseControllerの呼出し用API実装クラス
	/// </remarks>
	[global::System.Reflection.Obfuscation(Exclude=false,Feature="-rename")]
	public partial class ICVFEBaseControllerAPIStub : ICVAPISender,IICVFEBaseControllerAPI
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <remarks>
		/// ICVFEBaseControllerAPIStubクラスのコンストラクタです。
		/// </remarks>
		/// <param name="processId">プロセスID</param>
		public ICVFEBaseControllerAPIStub(string processId) 
			: base(processId)
		{
		}

		/// <summary>
		/// Sends uiStartupInfo as the only argument and returns nothing. Only three methods in this
		/// class carry MsgSyncType.NOSYNC: numbers 0, 3 and 7.
		/// </summary>
		[global::System.Reflection.Obfuscation(Exclude=false,Feature="-rename")]
		[ICVAPIAttribute(0, MsgSyncType.NOSYNC)]
		public void StealthApplication_ExecuteRequest(FEDef.StealthApplicaitonUIStartupInfo uiStartupInfo)
		{

			// The trace text is empty, so the log line carries no call-specific text. Every method
			// here logs this way before building its message.
			ICVApplication.AppLogger.Trace("");

			// mi_ feeds both the request (CreateMessageData) and, in methods with results, the
			// reply handling (ReturnType, CreateResponseOutParam), so one MethodInfo drives both
			// directions.
			global::System.Reflection.MethodInfo mi_;
			object[] param_;
			ICVAPIMessage message_;
			// Binding a delegate to this same method and reading its Method yields this method's
			// MethodInfo without a lookup by name. A signature that no longer fits the delegate
			// type fails to compile here rather than at run time.
			mi_ = new ICVFEBaseControllerAPIStub.StealthApplication_ExecuteRequestDelegate(
					this.StealthApplication_ExecuteRequest).Method;
			// Arguments are boxed in the order they are declared, and CreateMessageData receives
			// them together with mi_. The array has to line up with the method's parameters one
			// for one.
			param_ = new object[]{uiStartupInfo};
			message_ = CreateMessageData(param_, mi_);
			// The reply returned by SMsg is ignored because this method returns void.
			SMsg(message_);
		} 

		/// <summary>
		/// Same path as the method above, with a single bool argument and number 1.
		/// </summary>
		[global::System.Reflection.Obfuscation(Exclude=false,Feature="-rename")]
		[ICVAPIAttribute(1, MsgSyncType.ASYNC)]
		public void VpuControl_SetCameraIROperation(bool CameraIROperation)
		{

			ICVApplication.AppLogger.Trace("");

			global::System.Reflection.MethodInfo mi_;
			object[] param_;
			ICVAPIMessage message_;
			mi_ = new ICVFEBaseControllerAPIStub.VpuControl_SetCameraIROperationDelegate(
					this.VpuControl_SetCameraIROperation).Method;
			// The bool is boxed, so param_ holds an object wrapping true or false.
			param_ = new object[]{CameraIROperation};
			message_ = CreateMessageData(param_, mi_);
			SMsg(message_);
		} 

		/// <summary>
		/// Two arguments travel in one message; nothing comes back to the caller.
		/// </summary>
		[global::System.Reflection.Obfuscation(Exclude=false,Feature="-rename")]
		[ICVAPIAttribute(2, MsgSyncType.ASYNC)]
		public void VpuControl_SetViewQuality(FESDK.ViewQuality quality, FESDK.FrameRate frameRate)
		{

			ICVApplication.AppLogger.Trace("");

			global::System.Reflection.MethodInfo mi_;
			object[] param_;
			ICVAPIMessage message_;
			mi_ = new ICVFEBaseControllerAPIStub.VpuControl_SetViewQualityDelegate(
					this.VpuControl_SetViewQuality).Method;
			// quality sits at index 0 and frameRate at index 1, matching the signature. Swapping
			// them would pair each value with the wrong parameter.
			param_ = new object[]{quality, frameRate};
			message_ = CreateMessageData(param_, mi_);
			SMsg(message_);
		} 

		/// <summary>
		/// No arguments and no result; tagged number 3 with NOSYNC.
		/// </summary>
		[global::System.Reflection.Obfuscation(Exclude=false,Feature="-rename")]
		[ICVAPIAttribute(3, MsgSyncType.NOSYNC)]
		public void StealthApplication_SettingAfter()
		{

			ICVApplication.AppLogger.Trace("");

			global::System.Reflection.MethodInfo mi_;
			object[] param_;
			ICVAPIMessage message_;
			mi_ = new ICVFEBaseControllerAPIStub.StealthApplication_SettingAfterDelegate(
					this.StealthApplication_SettingAfter).Method;
			// Even with no parameters an array is built, so every method here hands
			// CreateMessageData a non-null array.
			param_ = new object[]{};
			message_ = CreateMessageData(param_, mi_);
			SMsg(message_);
		} 

		/// <summary>
		/// Sends one bool flag and ignores the reply.
		/// </summary>
		[global::System.Reflection.Obfuscation(Exclude=false,Feature="-rename")]
		[ICVAPIAttribute(4, MsgSyncType.ASYNC)]
		public void VpuControl_BECommIF_AutoUpdate(bool isAuto)
		{

			ICVApplication.AppLogger.Trace("");

			global::System.Reflection.MethodInfo mi_;
			object[] param_;
			ICVAPIMessage message_;
			mi_ = new ICVFEBaseControllerAPIStub.VpuControl_BECommIF_AutoUpdateDelegate(
					this.VpuControl_BECommIF_AutoUpdate).Method;
			// isAuto is the only entry, at index 0.
			param_ = new object[]{isAuto};
			message_ = CreateMessageData(param_, mi_);
			SMsg(message_);
		} 

		/// <summary>
		/// A call with no arguments and no result; only the message itself is sent.
		/// </summary>
		[global::System.Reflection.Obfuscation(Exclude=false,Feature="-rename")]
		[ICVAPIAttribute(5, MsgSyncType.ASYNC)]
		public void MainLoop_Phase_UserListUpdate()
		{

			ICVApplication.AppLogger.Trace("");

			global::System.Reflection.MethodInfo mi_;
			object[] param_;
			ICVAPIMessage message_;
			mi_ = new ICVFEBaseControllerAPIStub.MainLoop_Phase_UserListUpdateDelegate(
					this.MainLoop_Phase_UserListUpdate).Method;
			// The empty array still goes through CreateMessageData, so the message identifies the
			// call by mi_ alone.
			param_ = new object[]{};
			message_ = CreateMessageData(param_, mi_);
			SMsg(message_);
		} 

		/// <summary>
		/// Unlike the void methods, this one keeps the reply so it can return a value.
		/// </summary>
		[global::System.Reflection.Obfuscation(Exclude=false,Feature="-rename")]
		[ICVAPIAttribute(6, MsgSyncType.ASYNC)]
		public Boolean VpuControl_GetRecheckStop()
		{

			ICVApplication.AppLogger.Trace("");

			global::System.Reflection.MethodInfo mi_;
			object[] param_;
			ICVAPIMessage message_;
			ICVAPIResponse response_;
			mi_ = new ICVFEBaseControllerAPIStub.VpuControl_GetRecheckStopDelegate(
					this.VpuControl_GetRecheckStop).Method;
			param_ = new object[]{};
			message_ = CreateMessageData(param_, mi_);
			// The reply is kept because ApiReturn carries the result.
			response_ = SMsg(message_);
			// toObject converts ApiReturn to mi_.ReturnType, here Boolean, and the cast unboxes
			// it. If toObject gave null, the unboxing cast would throw NullReferenceException,
			// since Boolean is a value type.
			return (Boolean)DataContractUtil.toObject(response_.ApiReturn, mi_.ReturnType);
		} 

		/// <summary>
		/// Tagged number 7 with NOSYNC; sends one bool and ignores the reply.
		/// </summary>
		[global::System.Reflection.Obfuscation(Exclude=false,Feature="-rename")]
		[ICVAPIAttribute(7, MsgSyncType.NOSYNC)]
		public void VpuControl_SetOfficerListDynamicUpdate(bool @dynamic)
		{

			ICVApplication.AppLogger.Trace("");

			global::System.Reflection.MethodInfo mi_;
			object[] param_;
			ICVAPIMessage message_;
			mi_ = new ICVFEBaseControllerAPIStub.VpuControl_SetOfficerListDynamicUpdateDelegate(
					this.VpuControl_SetOfficerListDynamicUpdate).Method;
			// @dynamic is a verbatim identifier; its value is boxed and sent like any bool.
			param_ = new object[]{@dynamic};
			message_ = CreateMessageData(param_, mi_);
			SMsg(message_);
		} 

		/// <summary>
		/// Returns a String taken from the reply.
		/// </summary>
		[global::System.Reflection.Obfuscation(Exclude=false,Feature="-rename")]
		[ICVAPIAttribute(8, MsgSyncType.ASYNC)]
		public String LMem_Get_DataContainer_DayNightState()
		{

			ICVApplication.AppLogger.Trace("");

			global::System.Reflection.MethodInfo mi_;
			object[] param_;
			ICVAPIMessage message_;
			ICVAPIResponse response_;
			mi_ = new ICVFEBaseControllerAPIStub.LMem_Get_DataContainer_DayNightStateDelegate(
					this.LMem_Get_DataContainer_DayNightState).Method;
			param_ = new object[]{};
			message_ = CreateMessageData(param_, mi_);
			response_ = SMsg(message_);
			// Casting to String lets a null from toObject pass through as null instead of
			// throwing.
			return (String)DataContractUtil.toObject(response_.ApiReturn, mi_.ReturnType);
		} 

		/// <summary>
		/// Sends appInfo as the only argument and ignores the reply.
		/// </summary>
		[global::System.Reflection.Obfuscation(Exclude=false,Feature="-rename")]
		[ICVAPIAttribute(9, MsgSyncType.ASYNC)]
		public void StealthApplication_ConnectedVPU_SetupBuffering(FEDef.BECommSetupBufferingInfo appInfo)
		{

			ICVApplication.AppLogger.Trace("");

			global::System.Reflection.MethodInfo mi_;
			object[] param_;
			ICVAPIMessage message_;
			mi_ = new ICVFEBaseControllerAPIStub.StealthApplication_ConnectedVPU_SetupBufferingDelegate(
					this.StealthApplication_ConnectedVPU_SetupBuffering).Method;
			// appInfo is placed in the array as given; no copy is made here.
			param_ = new object[]{appInfo};
			message_ = CreateMessageData(param_, mi_);
			SMsg(message_);
		} 

		/// <summary>
		/// Returns a ResultCode and also fills serverip from the reply.
		/// </summary>
		[global::System.Reflection.Obfuscation(Exclude=false,Feature="-rename")]
		[ICVAPIAttribute(10, MsgSyncType.ASYNC)]
		public FESDK.ResultCode VpuControl_ConfigIF_GetServerAddr(out String serverip)
		{

			ICVApplication.AppLogger.Trace("");

			// An out parameter must be assigned before it can be read into param_, so serverip
			// starts as null, and that null is what the request carries for it.
			serverip = null;
			global::System.Reflection.MethodInfo mi_;
			object[] param_;
			ICVAPIMessage message_;
			ICVAPIResponse response_;
			mi_ = new ICVFEBaseControllerAPIStub.VpuControl_ConfigIF_GetServerAddrDelegate(
					this.VpuControl_ConfigIF_GetServerAddr).Method;
			param_ = new object[]{serverip};
			message_ = CreateMessageData(param_, mi_);
			response_ = SMsg(message_);
			// CreateResponseOutParam rebuilds the out values from ApiOutData using mi_. The result
			// replaces param_, so the request arguments are no longer available after this line.
			param_ = CreateResponseOutParam(response_.ApiOutData,mi_);
			// Index 0 of the rebuilt array is the first and only out value.
			serverip = (String)param_[0];
			return (FESDK.ResultCode)DataContractUtil.toObject(response_.ApiReturn, mi_.ReturnType);
		} 

		/// <summary>
		/// Returns a Boolean read from ApiReturn, in the same way as number 6.
		/// </summary>
		[global::System.Reflection.Obfuscation(Exclude=false,Feature="-rename")]
		[ICVAPIAttribute(11, MsgSyncType.ASYNC)]
		public Boolean VpuControl_IsVpuServerRang()
		{

			ICVApplication.AppLogger.Trace("");

			global::System.Reflection.MethodInfo mi_;
			object[] param_;
			ICVAPIMessage message_;
			ICVAPIResponse response_;
			mi_ = new ICVFEBaseControllerAPIStub.VpuControl_IsVpuServerRangDelegate(
					this.VpuControl_IsVpuServerRang).Method;
			param_ = new object[]{};
			message_ = CreateMessageData(param_, mi_);
			response_ = SMsg(message_);
			// A null result from toObject would make this unboxing cast throw.
			return (Boolean)DataContractUtil.toObject(response_.ApiReturn, mi_.ReturnType);
		} 

		/// <summary>
		/// Returns a ResultCode and fills two out values from the reply.
		/// </summary>
		[global::System.Reflection.Obfuscation(Exclude=false,Feature="-rename")]
		[ICVAPIAttribute(12, MsgSyncType.ASYNC)]
		public FESDK.ResultCode VpuControl_ConfigIF_GetPollInterval(out Int32 pollInterval, out Boolean pollServerEnabled)
		{

			ICVApplication.AppLogger.Trace("");

			// Both out values get starting values so they can go into param_. The caller receives
			// what is read back below, not 5 and true.
			pollInterval = 5;
			pollServerEnabled = true;
			global::System.Reflection.MethodInfo mi_;
			object[] param_;
			ICVAPIMessage message_;
			ICVAPIResponse response_;
			mi_ = new ICVFEBaseControllerAPIStub.VpuControl_ConfigIF_GetPollIntervalDelegate(
					this.VpuControl_ConfigIF_GetPollInterval).Method;
			param_ = new object[]{pollInterval, pollServerEnabled};
			message_ = CreateMessageData(param_, mi_);
			response_ = SMsg(message_);
			param_ = CreateResponseOutParam(response_.ApiOutData,mi_);
			// The rebuilt array follows the order of the out parameters: index 0 is pollInterval
			// and index 1 is pollServerEnabled. A missing entry would throw
			// IndexOutOfRangeException, and a null at either index would make the value-type cast
			// throw.
			pollInterval = (Int32)param_[0];
			pollServerEnabled = (Boolean)param_[1];
			return (FESDK.ResultCode)DataContractUtil.toObject(response_.ApiReturn, mi_.ReturnType);
		} 

		/// <summary>
		/// Sends three inputs and returns only a ResultCode, with no out values.
		/// </summary>
		[global::System.Reflection.Obfuscation(Exclude=false,Feature="-rename")]
		[ICVAPIAttribute(13, MsgSyncType.ASYNC)]
		public FESDK.ResultCode VpuControl_BECommIF_AutoUpload(bool isAuto, String ipAddress, String ipAddressTo)
		{

			ICVApplication.AppLogger.Trace("");

			global::System.Reflection.MethodInfo mi_;
			object[] param_;
			ICVAPIMessage message_;
			ICVAPIResponse response_;
			mi_ = new ICVFEBaseControllerAPIStub.VpuControl_BECommIF_AutoUploadDelegate(
					this.VpuControl_BECommIF_AutoUpload).Method;
			// isAuto, ipAddress and ipAddressTo go at indexes 0, 1 and 2 in signature order.
			param_ = new object[]{isAuto, ipAddress, ipAddressTo};
			message_ = CreateMessageData(param_, mi_);
			response_ = SMsg(message_);
			return (FESDK.ResultCode)DataContractUtil.toObject(response_.ApiReturn, mi_.ReturnType);
		} 

		/// <summary>
		/// Returns a ResultCode and fills streamId from the reply.
		/// </summary>
		[global::System.Reflection.Obfuscation(Exclude=false,Feature="-rename")]
		[ICVAPIAttribute(14, MsgSyncType.ASYNC)]
		public FESDK.ResultCode VpuControl_LiveOpeIF_GetStreamSelection(out Int32 streamId)
		{

			ICVApplication.AppLogger.Trace("");

			// streamId starts at 0 so it can be boxed into the request.
			streamId = 0;
			global::System.Reflection.MethodInfo mi_;
			object[] param_;
			ICVAPIMessage message_;
			ICVAPIResponse response_;
			mi_ = new ICVFEBaseControllerAPIStub.VpuControl_LiveOpeIF_GetStreamSelectionDelegate(
					this.VpuControl_LiveOpeIF_GetStreamSelection).Method;
			param_ = new object[]{streamId};
			message_ = CreateMessageData(param_, mi_);
			response_ = SMsg(message_);
			param_ = CreateResponseOutParam(response_.ApiOutData,mi_);
			streamId = (Int32)param_[0];
			return (FESDK.ResultCode)DataContractUtil.toObject(response_.ApiReturn, mi_.ReturnType);
		} 

		/// <summary>
		/// No arguments and no result; number 15.
		/// </summary>
		[global::System.Reflection.Obfuscation(Exclude=false,Feature="-rename")]
		[ICVAPIAttribute(15, MsgSyncType.ASYNC)]
		public void VpuControl_ConfigIF_SetClassifyMaxCount()
		{

			ICVApplication.AppLogger.Trace("");

			global::System.Reflection.MethodInfo mi_;
			object[] param_;
			ICVAPIMessage message_;
			mi_ = new ICVFEBaseControllerAPIStub.VpuControl_ConfigIF_SetClassifyMaxCountDelegate(
					this.VpuControl_ConfigIF_SetClassifyMaxCount).Method;
			param_ = new object[]{};
			message_ = CreateMessageData(param_, mi_);
			SMsg(message_);
		} 

		/// <summary>
		/// Sends one updateVersion object and ignores the reply.
		/// </summary>
		[global::System.Reflection.Obfuscation(Exclude=false,Feature="-rename")]
		[ICVAPIAttribute(16, MsgSyncType.ASYNC)]
		public void VpuControl_BECommIF_SetUpdateVersionInfo(FESDK.ConfigApplication.UpdateVersionInfo updateVersion)
		{

			ICVApplication.AppLogger.Trace("");

			global::System.Reflection.MethodInfo mi_;
			object[] param_;
			ICVAPIMessage message_;
			mi_ = new ICVFEBaseControllerAPIStub.VpuControl_BECommIF_SetUpdateVersionInfoDelegate(
					this.VpuControl_BECommIF_SetUpdateVersionInfo).Method;
			param_ = new object[]{updateVersion};
			message_ = CreateMessageData(param_, mi_);
			SMsg(message_);
		} 

		/// <summary>
		/// No arguments; the reply is dropped.
		/// </summary>
		[global::System.Reflection.Obfuscation(Exclude=false,Feature="-rename")]
		[ICVAPIAttribute(17, MsgSyncType.ASYNC)]
		public void LMem_Save_VpuLastConnectRoute()
		{

			ICVApplication.AppLogger.Trace("");

			global::System.Reflection.MethodInfo mi_;
			object[] param_;
			ICVAPIMessage message_;
			mi_ = new ICVFEBaseControllerAPIStub.LMem_Save_VpuLastConnectRouteDelegate(
					this.LMem_Save_VpuLastConnectRoute).Method;
			param_ = new object[]{};
			message_ = CreateMessageData(param_, mi_);
			SMsg(message_);
		} 

		/// <summary>
		/// No arguments; the reply is dropped.
		/// </summary>
		[global::System.Reflection.Obfuscation(Exclude=false,Feature="-rename")]
		[ICVAPIAttribute(18, MsgSyncType.ASYNC)]
		public void LMem_Save()
		{

			ICVApplication.AppLogger.Trace("");

			global::System.Reflection.MethodInfo mi_;
			object[] param_;
			ICVAPIMessage message_;
			mi_ = new ICVFEBaseControllerAPIStub.LMem_SaveDelegate(
					this.LMem_Save).Method;
			param_ = new object[]{};
			message_ = CreateMessageData(param_, mi_);
			SMsg(message_);
		} 

		/// <summary>
		/// No arguments; the reply is dropped.
		/// </summary>
		[global::System.Reflection.Obfuscation(Exclude=false,Feature="-rename")]
		[ICVAPIAttribute(19, MsgSyncType.ASYNC)]
		public void StealthApplication_WritePcSettings()
		{

			ICVApplication.AppLogger.Trace("");

			global::System.Reflection.MethodInfo mi_;
			object[] param_;
			ICVAPIMessage message_;
			mi_ = new ICVFEBaseControllerAPIStub.StealthApplication_WritePcSettingsDelegate(
					this.StealthApplication_WritePcSettings).Method;
			param_ = new object[]{};
			message_ = CreateMessageData(param_, mi_);
			SMsg(message_);
		} 

		/// <summary>
		/// Returns an InternalMode read from the reply.
		/// </summary>
		[global::System.Reflection.Obfuscation(Exclude=false,Feature="-rename")]
		[ICVAPIAttribute(20, MsgSyncType.ASYNC)]
		public FESDK.InternalMode VpuControl_GetMode()
		{

			ICVApplication.AppLogger.Trace("");

			global::System.Reflection.MethodInfo mi_;
			object[] param_;
			ICVAPIMessage message_;
			ICVAPIResponse response_;
			mi_ = new ICVFEBaseControllerAPIStub.VpuControl_GetModeDelegate(
					this.VpuControl_GetMode).Method;
			param_ = new object[]{};
			message_ = CreateMessageData(param_, mi_);
			response_ = SMsg(message_);
			// The cast to the InternalMode enum unboxes whatever toObject produced for
			// mi_.ReturnType.
			return (FESDK.InternalMode)DataContractUtil.toObject(response_.ApiReturn, mi_.ReturnType);
		} 

		/// <summary>
		/// Mixes an input (streamId) with an out value (videoCh) in one call.
		/// </summary>
		[global::System.Reflection.Obfuscation(Exclude=false,Feature="-rename")]
		[ICVAPIAttribute(21, MsgSyncType.ASYNC)]
		public FESDK.ResultCode VpuControl_LiveOpeIF_GetPresetSelection(Int32 streamId, out Int32 videoCh)
		{

			ICVApplication.AppLogger.Trace("");

			videoCh = 1;
			global::System.Reflection.MethodInfo mi_;
			object[] param_;
			ICVAPIMessage message_;
			ICVAPIResponse response_;
			mi_ = new ICVFEBaseControllerAPIStub.VpuControl_LiveOpeIF_GetPresetSelectionDelegate(
					this.VpuControl_LiveOpeIF_GetPresetSelection).Method;
			// The request array has two entries: streamId as input and videoCh, set to 1 above, in
			// the out slot.
			param_ = new object[]{streamId, videoCh};
			message_ = CreateMessageData(param_, mi_);
			response_ = SMsg(message_);
			param_ = CreateResponseOutParam(response_.ApiOutData,mi_);
			// Worked example: the request array is {streamId, videoCh}, but videoCh is read from
			// index 0 of the rebuilt array. That array therefore holds out values only, counted
			// from 0, and streamId takes no slot in it.
			videoCh = (Int32)param_[0];
			return (FESDK.ResultCode)DataContractUtil.toObject(response_.ApiReturn, mi_.ReturnType);
		} 

		/// <summary>
		/// Returns a ResultCode and fills uploadServerip from the reply.
		/// </summary>
		[global::System.Reflection.Obfuscation(Exclude=false,Feature="-rename")]
		[ICVAPIAttribute(22, MsgSyncType.ASYNC)]
		public FESDK.ResultCode VpuControl_GetBEServerAddress(out String uploadServerip)
		{

			ICVApplication.AppLogger.Trace("");

			// This out value starts as string.Empty, where the similar methods numbered 10 and 24
			// start with null. That starting value is what the request carries for it.
			uploadServerip = string.Empty;
			global::System.Reflection.MethodInfo mi_;
			object[] param_;
			ICVAPIMessage message_;
			ICVAPIResponse response_;
			mi_ = new ICVFEBaseControllerAPIStub.VpuControl_GetBEServerAddressDelegate(
					this.VpuControl_GetBEServerAddress).Method;
			param_ = new object[]{uploadServerip};
			message_ = CreateMessageData(param_, mi_);
			response_ = SMsg(message_);
			param_ = CreateResponseOutParam(response_.ApiOutData,mi_);
			uploadServerip = (String)param_[0];
			return (FESDK.ResultCode)DataContractUtil.toObject(response_.ApiReturn, mi_.ReturnType);
		} 

		/// <summary>
		/// Returns a String straight from ApiReturn, with no out parameters.
		/// </summary>
		[global::System.Reflection.Obfuscation(Exclude=false,Feature="-rename")]
		[ICVAPIAttribute(23, MsgSyncType.ASYNC)]
		public String VpuControl_BECommIF_GetUploadIPAddress()
		{

			ICVApplication.AppLogger.Trace("");

			global::System.Reflection.MethodInfo mi_;
			object[] param_;
			ICVAPIMessage message_;
			ICVAPIResponse response_;
			mi_ = new ICVFEBaseControllerAPIStub.VpuControl_BECommIF_GetUploadIPAddressDelegate(
					this.VpuControl_BECommIF_GetUploadIPAddress).Method;
			param_ = new object[]{};
			message_ = CreateMessageData(param_, mi_);
			response_ = SMsg(message_);
			return (String)DataContractUtil.toObject(response_.ApiReturn, mi_.ReturnType);
		} 

		/// <summary>
		/// Same shape as number 10: one String out value plus a ResultCode.
		/// </summary>
		[global::System.Reflection.Obfuscation(Exclude=false,Feature="-rename")]
		[ICVAPIAttribute(24, MsgSyncType.ASYNC)]
		public FESDK.ResultCode VpuControl_ConfigIF_GetServerAddrAndFlagOffForAdmin(out String serverip)
		{

			ICVApplication.AppLogger.Trace("");

			// serverip must be assigned before it is boxed into param_.
			serverip = null;
			global::System.Reflection.MethodInfo mi_;
			object[] param_;
			ICVAPIMessage message_;
			ICVAPIResponse response_;
			mi_ = new ICVFEBaseControllerAPIStub.VpuControl_ConfigIF_GetServerAddrAndFlagOffForAdminDelegate(
					this.VpuControl_ConfigIF_GetServerAddrAndFlagOffForAdmin).Method;
			param_ = new object[]{serverip};
			message_ = CreateMessageData(param_, mi_);
			response_ = SMsg(message_);
			param_ = CreateResponseOutParam(response_.ApiOutData,mi_);
			serverip = (String)param_[0];
			return (FESDK.ResultCode)DataContractUtil.toObject(response_.ApiReturn, mi_.ReturnType);
		} 

		/// <summary>
		/// Same shape as number 12: two out values read back at indexes 0 and 1.
		/// </summary>
		[global::System.Reflection.Obfuscation(Exclude=false,Feature="-rename")]
		[ICVAPIAttribute(25, MsgSyncType.ASYNC)]
		public FESDK.ResultCode VpuControl_ConfigIF_GetPollIntervalAndFlagOffForAdmin(out Int32 pollInterval, out Boolean pollServerEnabled)
		{

			ICVApplication.AppLogger.Trace("");

			pollInterval = 5;
			pollServerEnabled = true;
			global::System.Reflection.MethodInfo mi_;
			object[] param_;
			ICVAPIMessage message_;
			ICVAPIResponse response_;
			mi_ = new ICVFEBaseControllerAPIStub.VpuControl_ConfigIF_GetPollIntervalAndFlagOffForAdminDelegate(
					this.VpuControl_ConfigIF_GetPollIntervalAndFlagOffForAdmin).Method;
			param_ = new object[]{pollInterval, pollServerEnabled};
			message_ = CreateMessageData(param_, mi_);
			response_ = SMsg(message_);
			param_ = CreateResponseOutParam(response_.ApiOutData,mi_);
			pollInterval = (Int32)param_[0];
			pollServerEnabled = (Boolean)param_[1];
			return (FESDK.ResultCode)DataContractUtil.toObject(response_.ApiReturn, mi_.ReturnType);
		} 

		/// <summary>
		/// No arguments; returns the ResultCode from the reply.
		/// </summary>
		[global::System.Reflection.Obfuscation(Exclude=false,Feature="-rename")]
		[ICVAPIAttribute(26, MsgSyncType.ASYNC)]
		public FESDK.ResultCode VpuControl_BECommIF_StopFileUpload()
		{

			ICVApplication.AppLogger.Trace("");

			global::System.Reflection.MethodInfo mi_;
			object[] param_;
			ICVAPIMessage message_;
			ICVAPIResponse response_;
			mi_ = new ICVFEBaseControllerAPIStub.VpuControl_BECommIF_StopFileUploadDelegate(
					this.VpuControl_BECommIF_StopFileUpload).Method;
			param_ = new object[]{};
			message_ = CreateMessageData(param_, mi_);
			response_ = SMsg(message_);
			return (FESDK.ResultCode)DataContractUtil.toObject(response_.ApiReturn, mi_.ReturnType);
		} 

		/// <summary>
		/// Sends the requested mode and returns a ResultCode.
		/// </summary>
		[global::System.Reflection.Obfuscation(Exclude=false,Feature="-rename")]
		[ICVAPIAttribute(27, MsgSyncType.ASYNC)]
		public FESDK.ResultCode VpuControl_ChangeMode(FESDK.InternalMode mode)
		{

			ICVApplication.AppLogger.Trace("");

			global::System.Reflection.MethodInfo mi_;
			object[] param_;
			ICVAPIMessage message_;
			ICVAPIResponse response_;
			mi_ = new ICVFEBaseControllerAPIStub.VpuControl_ChangeModeDelegate(
					this.VpuControl_ChangeMode).Method;
			// The enum value is boxed as an object for the message.
			param_ = new object[]{mode};
			message_ = CreateMessageData(param_, mi_);
			response_ = SMsg(message_);
			return (FESDK.ResultCode)DataContractUtil.toObject(response_.ApiReturn, mi_.ReturnType);
		} 

		/// <summary>
		/// No arguments; returns the ResultCode from the reply.
		/// </summary>
		[global::System.Reflection.Obfuscation(Exclude=false,Feature="-rename")]
		[ICVAPIAttribute(28, MsgSyncType.ASYNC)]
		public FESDK.ResultCode VpuControl_ConfigIF_RegisterConfigData()
		{

			ICVApplication.AppLogger.Trace("");

			global::System.Reflection.MethodInfo mi_;
			object[] param_;
			ICVAPIMessage message_;
			ICVAPIResponse response_;
			mi_ = new ICVFEBaseControllerAPIStub.VpuControl_ConfigIF_RegisterConfigDataDelegate(
					this.VpuControl_ConfigIF_RegisterConfigData).Method;
			param_ = new object[]{};
			message_ = CreateMessageData(param_, mi_);
			response_ = SMsg(message_);
			return (FESDK.ResultCode)DataContractUtil.toObject(response_.ApiReturn, mi_.ReturnType);
		} 

		/// <summary>
		/// Sends one address string and returns a ResultCode.
		/// </summary>
		[global::System.Reflection.Obfuscation(Exclude=false,Feature="-rename")]
		[ICVAPIAttribute(29, MsgSyncType.ASYNC)]
		public FESDK.ResultCode VpuControl_ConfigIF_SetServerAddr(String ipAddress)
		{

			ICVApplication.AppLogger.Trace("");

			global::System.Reflection.MethodInfo mi_;
			object[] param_;
			ICVAPIMessage message_;
			ICVAPIResponse response_;
			mi_ = new ICVFEBaseControllerAPIStub.VpuControl_ConfigIF_SetServerAddrDelegate(
					this.VpuControl_ConfigIF_SetServerAddr).Method;
			param_ = new object[]{ipAddress};
			message_ = CreateMessageData(param_, mi_);
			response_ = SMsg(message_);
			// The ResultCode is unboxed from toObject's result, so a null there would throw
			// NullReferenceException.
			return (FESDK.ResultCode)DataContractUtil.toObject(response_.ApiReturn, mi_.ReturnType);
		} 

	}

}
