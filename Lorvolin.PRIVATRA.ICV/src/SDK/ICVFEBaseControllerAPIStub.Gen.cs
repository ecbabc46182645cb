/*
 * Forwards VPU configuration calls to a remote side as request/response messages, with one public
 * stub per interface method and a uniform path through each. A stub gets its own MethodInfo
 * through a matching delegate and packs its single argument into an object array. It builds a
 * message with CreateMessageData, sends it with SMsg, and reads the response that call returns.
 * Setters decode only response.ApiReturn into a ResultCode, while getters first recover the out
 * value from response.ApiOutData through CreateResponseOutParam. No fields are declared here, so
 * any state the stubs share lives in the inherited sender.
 */
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.APFW.Util;
using Lorvolin.PRIVATRA.ICV.FESDK;
using System.Reflection;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
	// The APIs that vary depending on VPU model.
    public partial class ICVFEBaseControllerAPIStub : ICVAPISender, IICVFEBaseControllerAPI
    {

		/// <summary>
		/// Sends the Ver25 GPS data; this group has no getter in this class. The ICVAPIAttribute
		/// numbers run from 162 here to 184 on the last stub, one per method with no gaps or
		/// repeats, and every stub is marked responseRequired, which fits each one reading
		/// ApiReturn from the response.
		/// </summary>
		[System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
		[ICVAPIAttribute(162, MsgSyncType.responseRequired)]
		public ResultCode VpuControl_ConfigIF_SetGPSInfoVer25(GPSInfoVer25 info)
        {
            ICVApplication.AppLogger.Trace("");
 
			// Generate APIData.
			MethodInfo targetMethod = new VpuControl_ConfigIF_SetGPSInfoVer25Delegate(this.VpuControl_ConfigIF_SetGPSInfoVer25).Method;
			// The array has one element per parameter, in the order targetMethod declares them,
			// and is passed alongside that MethodInfo, so CreateMessageData receives both the
			// values and the signature they belong to.
			object[] param = new object[]{info};
			// Building the delegate from this method lets the compiler pick the exact method for
			// the MethodInfo, with no lookup by name string, so message data and later decoding
			// always refer to this stub's own signature.
			ICVAPIMessage reqApiMsg = CreateMessageData(param, targetMethod);
			// Request API Process to MonitorAP
            ICVAPIResponse response = SMsg(reqApiMsg);
			// Parse return value
			return (ResultCode) DataContractUtil.toObject(response.ApiReturn, targetMethod.ReturnType);
        }

		/// <summary>
		/// Fetches the GPI data; the request carries no real input, and the value comes back only
		/// through the response's out data.
		/// </summary>
		[System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
		[ICVAPIAttribute(163, MsgSyncType.responseRequired)]
		public ResultCode VpuControl_ConfigIF_GetGPIInfo(out GPIInfo info)
        {
            ICVApplication.AppLogger.Trace("");
 
			// C# requires an out parameter to be definitely assigned before it is read, and the
			// array below reads info, so this assignment is needed; the request therefore carries
			// a null in the out parameter's slot.
			info = null;
			// Generate APIData.
			MethodInfo targetMethod = new VpuControl_ConfigIF_GetGPIInfoDelegate(this.VpuControl_ConfigIF_GetGPIInfo).Method;
			// The slot for the out parameter is kept so the array length still equals
			// targetMethod's parameter count of one.
			object[] param = new object[]{info};
			ICVAPIMessage reqApiMsg = CreateMessageData(param, targetMethod);
			// Request API Process to MonitorAP
			ICVAPIResponse response = SMsg(reqApiMsg);
			// Parse response data
			object[] output = CreateResponseOutParam(response.ApiOutData, targetMethod);
			// output[0] is the first value CreateResponseOutParam decodes for this signature; the
			// cast throws InvalidCastException if the element has another type, and a null element
			// leaves info null.
			info = (GPIInfo)output[0];
			// Parse return value
			return (ResultCode) DataContractUtil.toObject(response.ApiReturn, targetMethod.ReturnType);
        }

		/// <summary>
		/// Sends the GPI data as the single argument; no out data is read, so the only result is
		/// the ResultCode decoded from ApiReturn.
		/// </summary>
		[System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
		[ICVAPIAttribute(164, MsgSyncType.responseRequired)]
		public ResultCode VpuControl_ConfigIF_SetGPIInfo(GPIInfo info)
        {
            ICVApplication.AppLogger.Trace("");
 
			// Generate APIData.
			MethodInfo targetMethod = new VpuControl_ConfigIF_SetGPIInfoDelegate(this.VpuControl_ConfigIF_SetGPIInfo).Method;
			object[] param = new object[]{info};
			ICVAPIMessage reqApiMsg = CreateMessageData(param, targetMethod);
			// Request API Process to MonitorAP
            ICVAPIResponse response = SMsg(reqApiMsg);
			// Parse return value
			return (ResultCode) DataContractUtil.toObject(response.ApiReturn, targetMethod.ReturnType);
        }

		/// <summary>
		/// Ver25 getter for GPI data; it follows the same steps as the plain getter and differs
		/// only in the out type, its delegate and its number, 165.
		/// </summary>
		[System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
		[ICVAPIAttribute(165, MsgSyncType.responseRequired)]
		public ResultCode VpuControl_ConfigIF_GetGPIInfoVer25(out GPIInfoVer25 info)
        {
            ICVApplication.AppLogger.Trace("");
 
			// Needed for the same definite-assignment rule as in the other getters, since info is
			// read into the array just below.
			info = null;
			// Generate APIData.
			MethodInfo targetMethod = new VpuControl_ConfigIF_GetGPIInfoVer25Delegate(this.VpuControl_ConfigIF_GetGPIInfoVer25).Method;
			object[] param = new object[]{info};
			ICVAPIMessage reqApiMsg = CreateMessageData(param, targetMethod);
			// Request API Process to MonitorAP
			ICVAPIResponse response = SMsg(reqApiMsg);
			// Parse response data
			object[] output = CreateResponseOutParam(response.ApiOutData, targetMethod);
			// Casting to GPIInfoVer25 ties the decoded element to this getter's out type; a
			// decoded plain GPIInfo here would fail the cast unless it is also a GPIInfoVer25.
			info = (GPIInfoVer25)output[0];
			// Parse return value
			return (ResultCode) DataContractUtil.toObject(response.ApiReturn, targetMethod.ReturnType);
        }

		/// <summary>
		/// Ver25 setter for GPI data, number 166; the response is used only for its return value.
		/// </summary>
		[System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
		[ICVAPIAttribute(166, MsgSyncType.responseRequired)]
		public ResultCode VpuControl_ConfigIF_SetGPIInfoVer25(GPIInfoVer25 info)
        {
            ICVApplication.AppLogger.Trace("");
 
			// Generate APIData.
			MethodInfo targetMethod = new VpuControl_ConfigIF_SetGPIInfoVer25Delegate(this.VpuControl_ConfigIF_SetGPIInfoVer25).Method;
			object[] param = new object[]{info};
			ICVAPIMessage reqApiMsg = CreateMessageData(param, targetMethod);
			// Request API Process to MonitorAP
            ICVAPIResponse response = SMsg(reqApiMsg);
			// Parse return value
			return (ResultCode) DataContractUtil.toObject(response.ApiReturn, targetMethod.ReturnType);
        }

		/// <summary>
		/// GPO getter, number 167, following the same request, out-data and return-value steps as
		/// the GPI getter.
		/// </summary>
		[System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
		[ICVAPIAttribute(167, MsgSyncType.responseRequired)]
		public ResultCode VpuControl_ConfigIF_GetGPOInfo(out GPOInfo info)
        {
            ICVApplication.AppLogger.Trace("");
 
			info = null;
			// Generate APIData.
			MethodInfo targetMethod = new VpuControl_ConfigIF_GetGPOInfoDelegate(this.VpuControl_ConfigIF_GetGPOInfo).Method;
			object[] param = new object[]{info};
			ICVAPIMessage reqApiMsg = CreateMessageData(param, targetMethod);
			// Request API Process to MonitorAP
			ICVAPIResponse response = SMsg(reqApiMsg);
			// Parse response data
			object[] output = CreateResponseOutParam(response.ApiOutData, targetMethod);
			// Decoding the out value before the return value has no data dependency between them;
			// both come from the same response object.
			info = (GPOInfo)output[0];
			// Parse return value
			return (ResultCode) DataContractUtil.toObject(response.ApiReturn, targetMethod.ReturnType);
        }

		/// <summary>
		/// GPO setter; the passed object is handed to CreateMessageData as is, and no null check
		/// happens in this method.
		/// </summary>
		[System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
		[ICVAPIAttribute(168, MsgSyncType.responseRequired)]
		public ResultCode VpuControl_ConfigIF_SetGPOInfo(GPOInfo info)
        {
            ICVApplication.AppLogger.Trace("");
 
			// Generate APIData.
			MethodInfo targetMethod = new VpuControl_ConfigIF_SetGPOInfoDelegate(this.VpuControl_ConfigIF_SetGPOInfo).Method;
			object[] param = new object[]{info};
			ICVAPIMessage reqApiMsg = CreateMessageData(param, targetMethod);
			// Request API Process to MonitorAP
            ICVAPIResponse response = SMsg(reqApiMsg);
			// Parse return value
			return (ResultCode) DataContractUtil.toObject(response.ApiReturn, targetMethod.ReturnType);
        }

		/// <summary>
		/// Ver25 GPO getter, number 169.
		/// </summary>
		[System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
		[ICVAPIAttribute(169, MsgSyncType.responseRequired)]
		public ResultCode VpuControl_ConfigIF_GetGPOInfoVer25(out GPOInfoVer25 info)
        {
            ICVApplication.AppLogger.Trace("");
 
			info = null;
			// Generate APIData.
			MethodInfo targetMethod = new VpuControl_ConfigIF_GetGPOInfoVer25Delegate(this.VpuControl_ConfigIF_GetGPOInfoVer25).Method;
			object[] param = new object[]{info};
			ICVAPIMessage reqApiMsg = CreateMessageData(param, targetMethod);
			// Request API Process to MonitorAP
			ICVAPIResponse response = SMsg(reqApiMsg);
			// Parse response data
			object[] output = CreateResponseOutParam(response.ApiOutData, targetMethod);
			// The out value is set only after SMsg and CreateResponseOutParam return, so until
			// then the caller's variable holds the null assigned earlier.
			info = (GPOInfoVer25)output[0];
			// Parse return value
			return (ResultCode) DataContractUtil.toObject(response.ApiReturn, targetMethod.ReturnType);
        }

		/// <summary>
		/// Ver25 GPO setter, number 170.
		/// </summary>
		[System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
		[ICVAPIAttribute(170, MsgSyncType.responseRequired)]
		public ResultCode VpuControl_ConfigIF_SetGPOInfoVer25(GPOInfoVer25 info)
        {
            ICVApplication.AppLogger.Trace("");
 
			// Generate APIData.
			MethodInfo targetMethod = new VpuControl_ConfigIF_SetGPOInfoVer25Delegate(this.VpuControl_ConfigIF_SetGPOInfoVer25).Method;
			object[] param = new object[]{info};
			// The return value's type comes from targetMethod.ReturnType, so
			// DataContractUtil.toObject produces a ResultCode-typed object, and the cast then only
			// turns that object back into ResultCode.
			ICVAPIMessage reqApiMsg = CreateMessageData(param, targetMethod);
			// Request API Process to MonitorAP
            ICVAPIResponse response = SMsg(reqApiMsg);
			// Parse return value
			return (ResultCode) DataContractUtil.toObject(response.ApiReturn, targetMethod.ReturnType);
        }

		/// <summary>
		/// OSD getter, number 171; like every getter here, it sends one element and expects one
		/// decoded element back.
		/// </summary>
		[System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
		[ICVAPIAttribute(171, MsgSyncType.responseRequired)]
		public ResultCode VpuControl_ConfigIF_GetOSDInfo(out OSDInfo info)
        {
            ICVApplication.AppLogger.Trace("");
 
			info = null;
			// Generate APIData.
			MethodInfo targetMethod = new VpuControl_ConfigIF_GetOSDInfoDelegate(this.VpuControl_ConfigIF_GetOSDInfo).Method;
			object[] param = new object[]{info};
			ICVAPIMessage reqApiMsg = CreateMessageData(param, targetMethod);
			// Request API Process to MonitorAP
			ICVAPIResponse response = SMsg(reqApiMsg);
			// Parse response data
			object[] output = CreateResponseOutParam(response.ApiOutData, targetMethod);
			// If the decoded output array were empty, indexing element 0 would throw
			// IndexOutOfRangeException before any return value is read.
			info = (OSDInfo)output[0];
			// Parse return value
			return (ResultCode) DataContractUtil.toObject(response.ApiReturn, targetMethod.ReturnType);
        }

		/// <summary>
		/// OSD setter, number 172.
		/// </summary>
		[System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
		[ICVAPIAttribute(172, MsgSyncType.responseRequired)]
		public ResultCode VpuControl_ConfigIF_SetOSDInfo(OSDInfo info)
        {
            ICVApplication.AppLogger.Trace("");
 
			// Generate APIData.
			MethodInfo targetMethod = new VpuControl_ConfigIF_SetOSDInfoDelegate(this.VpuControl_ConfigIF_SetOSDInfo).Method;
			object[] param = new object[]{info};
			ICVAPIMessage reqApiMsg = CreateMessageData(param, targetMethod);
			// Request API Process to MonitorAP
            ICVAPIResponse response = SMsg(reqApiMsg);
			// Parse return value
			return (ResultCode) DataContractUtil.toObject(response.ApiReturn, targetMethod.ReturnType);
        }

		/// <summary>
		/// Ver25 OSD getter, number 173.
		/// </summary>
		[System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
		[ICVAPIAttribute(173, MsgSyncType.responseRequired)]
		public ResultCode VpuControl_ConfigIF_GetOSDInfoVer25(out OSDInfoVer25 info)
        {
            ICVApplication.AppLogger.Trace("");
 
			info = null;
			// Generate APIData.
			MethodInfo targetMethod = new VpuControl_ConfigIF_GetOSDInfoVer25Delegate(this.VpuControl_ConfigIF_GetOSDInfoVer25).Method;
			object[] param = new object[]{info};
			ICVAPIMessage reqApiMsg = CreateMessageData(param, targetMethod);
			// Request API Process to MonitorAP
			ICVAPIResponse response = SMsg(reqApiMsg);
			// Parse response data
			object[] output = CreateResponseOutParam(response.ApiOutData, targetMethod);
			info = (OSDInfoVer25)output[0];
			// Parse return value
			return (ResultCode) DataContractUtil.toObject(response.ApiReturn, targetMethod.ReturnType);
        }

		/// <summary>
		/// Ver25 OSD setter, number 174.
		/// </summary>
		[System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
		[ICVAPIAttribute(174, MsgSyncType.responseRequired)]
		public ResultCode VpuControl_ConfigIF_SetOSDInfoVer25(OSDInfoVer25 info)
        {
            ICVApplication.AppLogger.Trace("");
 
			// Generate APIData.
			MethodInfo targetMethod = new VpuControl_ConfigIF_SetOSDInfoVer25Delegate(this.VpuControl_ConfigIF_SetOSDInfoVer25).Method;
			object[] param = new object[]{info};
			ICVAPIMessage reqApiMsg = CreateMessageData(param, targetMethod);
			// Request API Process to MonitorAP
            ICVAPIResponse response = SMsg(reqApiMsg);
			// Parse return value
			return (ResultCode) DataContractUtil.toObject(response.ApiReturn, targetMethod.ReturnType);
        }

		/// <summary>
		/// WLAN getter, number 175.
		/// </summary>
		[System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
		[ICVAPIAttribute(175, MsgSyncType.responseRequired)]
		public ResultCode VpuControl_ConfigIF_GetWLANInfo(out WLANInfo info)
        {
            ICVApplication.AppLogger.Trace("");
 
			info = null;
			// Generate APIData.
			MethodInfo targetMethod = new VpuControl_ConfigIF_GetWLANInfoDelegate(this.VpuControl_ConfigIF_GetWLANInfo).Method;
			object[] param = new object[]{info};
			ICVAPIMessage reqApiMsg = CreateMessageData(param, targetMethod);
			// Request API Process to MonitorAP
			ICVAPIResponse response = SMsg(reqApiMsg);
			// Parse response data
			object[] output = CreateResponseOutParam(response.ApiOutData, targetMethod);
			// Decoding follows targetMethod, so the element type expected here is WLANInfo, the
			// out type in this method's signature.
			info = (WLANInfo)output[0];
			// Parse return value
			return (ResultCode) DataContractUtil.toObject(response.ApiReturn, targetMethod.ReturnType);
        }

		/// <summary>
		/// WLAN setter, number 176.
		/// </summary>
		[System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
		[ICVAPIAttribute(176, MsgSyncType.responseRequired)]
		public ResultCode VpuControl_ConfigIF_SetWLANInfo(WLANInfo info)
        {
            ICVApplication.AppLogger.Trace("");
 
			// Generate APIData.
			MethodInfo targetMethod = new VpuControl_ConfigIF_SetWLANInfoDelegate(this.VpuControl_ConfigIF_SetWLANInfo).Method;
			object[] param = new object[]{info};
			ICVAPIMessage reqApiMsg = CreateMessageData(param, targetMethod);
			// Request API Process to MonitorAP
            ICVAPIResponse response = SMsg(reqApiMsg);
			// Parse return value
			return (ResultCode) DataContractUtil.toObject(response.ApiReturn, targetMethod.ReturnType);
        }

		/// <summary>
		/// Ver25 WLAN getter, number 177.
		/// </summary>
		[System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
		[ICVAPIAttribute(177, MsgSyncType.responseRequired)]
		public ResultCode VpuControl_ConfigIF_GetWLANInfoVer25(out WLANInfoVer25 info)
        {
            ICVApplication.AppLogger.Trace("");
 
			info = null;
			// Generate APIData.
			MethodInfo targetMethod = new VpuControl_ConfigIF_GetWLANInfoVer25Delegate(this.VpuControl_ConfigIF_GetWLANInfoVer25).Method;
			object[] param = new object[]{info};
			ICVAPIMessage reqApiMsg = CreateMessageData(param, targetMethod);
			// Request API Process to MonitorAP
			ICVAPIResponse response = SMsg(reqApiMsg);
			// Parse response data
			object[] output = CreateResponseOutParam(response.ApiOutData, targetMethod);
			info = (WLANInfoVer25)output[0];
			// Parse return value
			return (ResultCode) DataContractUtil.toObject(response.ApiReturn, targetMethod.ReturnType);
        }

		/// <summary>
		/// Ver25 WLAN setter, number 178.
		/// </summary>
		[System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
		[ICVAPIAttribute(178, MsgSyncType.responseRequired)]
		public ResultCode VpuControl_ConfigIF_SetWLANInfoVer25(WLANInfoVer25 info)
        {
            ICVApplication.AppLogger.Trace("");
 
			// Generate APIData.
			MethodInfo targetMethod = new VpuControl_ConfigIF_SetWLANInfoVer25Delegate(this.VpuControl_ConfigIF_SetWLANInfoVer25).Method;
			object[] param = new object[]{info};
			ICVAPIMessage reqApiMsg = CreateMessageData(param, targetMethod);
			// Request API Process to MonitorAP
            ICVAPIResponse response = SMsg(reqApiMsg);
			// Parse return value
			return (ResultCode) DataContractUtil.toObject(response.ApiReturn, targetMethod.ReturnType);
        }

		/// <summary>
		/// Getter for the default data, number 179.
		/// </summary>
		[System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
		[ICVAPIAttribute(179, MsgSyncType.responseRequired)]
		public ResultCode VpuControl_ConfigIF_GetDefaultInfo(out DefaultInfo info)
        {
            ICVApplication.AppLogger.Trace("");
 
			info = null;
			// Generate APIData.
			MethodInfo targetMethod = new VpuControl_ConfigIF_GetDefaultInfoDelegate(this.VpuControl_ConfigIF_GetDefaultInfo).Method;
			object[] param = new object[]{info};
			ICVAPIMessage reqApiMsg = CreateMessageData(param, targetMethod);
			// Request API Process to MonitorAP
			ICVAPIResponse response = SMsg(reqApiMsg);
			// Parse response data
			object[] output = CreateResponseOutParam(response.ApiOutData, targetMethod);
			info = (DefaultInfo)output[0];
			// Parse return value
			return (ResultCode) DataContractUtil.toObject(response.ApiReturn, targetMethod.ReturnType);
        }

		/// <summary>
		/// Setter for the default data, number 180.
		/// </summary>
		[System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
		[ICVAPIAttribute(180, MsgSyncType.responseRequired)]
		public ResultCode VpuControl_ConfigIF_SetDefaultInfo(DefaultInfo info)
        {
            ICVApplication.AppLogger.Trace("");
 
			// Generate APIData.
			MethodInfo targetMethod = new VpuControl_ConfigIF_SetDefaultInfoDelegate(this.VpuControl_ConfigIF_SetDefaultInfo).Method;
			object[] param = new object[]{info};
			ICVAPIMessage reqApiMsg = CreateMessageData(param, targetMethod);
			// Request API Process to MonitorAP
            ICVAPIResponse response = SMsg(reqApiMsg);
			// Parse return value
			return (ResultCode) DataContractUtil.toObject(response.ApiReturn, targetMethod.ReturnType);
        }

		/// <summary>
		/// Ver25 getter for the default data, number 181.
		/// </summary>
		[System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
		[ICVAPIAttribute(181, MsgSyncType.responseRequired)]
		public ResultCode VpuControl_ConfigIF_GetDefaultInfoVer25(out DefaultInfoVer25 info)
        {
            ICVApplication.AppLogger.Trace("");
 
			info = null;
			// Generate APIData.
			MethodInfo targetMethod = new VpuControl_ConfigIF_GetDefaultInfoVer25Delegate(this.VpuControl_ConfigIF_GetDefaultInfoVer25).Method;
			object[] param = new object[]{info};
			ICVAPIMessage reqApiMsg = CreateMessageData(param, targetMethod);
			// Request API Process to MonitorAP
			ICVAPIResponse response = SMsg(reqApiMsg);
			// Parse response data
			object[] output = CreateResponseOutParam(response.ApiOutData, targetMethod);
			info = (DefaultInfoVer25)output[0];
			// Parse return value
			return (ResultCode) DataContractUtil.toObject(response.ApiReturn, targetMethod.ReturnType);
        }

		/// <summary>
		/// Ver25 setter for the default data, number 182.
		/// </summary>
		[System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
		[ICVAPIAttribute(182, MsgSyncType.responseRequired)]
		public ResultCode VpuControl_ConfigIF_SetDefaultInfoVer25(DefaultInfoVer25 info)
        {
            ICVApplication.AppLogger.Trace("");
 
			// Generate APIData.
			MethodInfo targetMethod = new VpuControl_ConfigIF_SetDefaultInfoVer25Delegate(this.VpuControl_ConfigIF_SetDefaultInfoVer25).Method;
			object[] param = new object[]{info};
			ICVAPIMessage reqApiMsg = CreateMessageData(param, targetMethod);
			// Request API Process to MonitorAP
            ICVAPIResponse response = SMsg(reqApiMsg);
			// Parse return value
			return (ResultCode) DataContractUtil.toObject(response.ApiReturn, targetMethod.ReturnType);
        }

		/// <summary>
		/// Getter for the programmed-record data, number 183; this group has no Ver25 variant in
		/// this class.
		/// </summary>
		[System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
		[ICVAPIAttribute(183, MsgSyncType.responseRequired)]
		public ResultCode VpuControl_ConfigIF_GetProgramedRecordInfo(out ProgramedRecordInfo info)
        {
            ICVApplication.AppLogger.Trace("");
 
			info = null;
			// Generate APIData.
			MethodInfo targetMethod = new VpuControl_ConfigIF_GetProgramedRecordInfoDelegate(this.VpuControl_ConfigIF_GetProgramedRecordInfo).Method;
			object[] param = new object[]{info};
			ICVAPIMessage reqApiMsg = CreateMessageData(param, targetMethod);
			// Request API Process to MonitorAP
			ICVAPIResponse response = SMsg(reqApiMsg);
			// Parse response data
			object[] output = CreateResponseOutParam(response.ApiOutData, targetMethod);
			// As with every getter, a null element decoded from ApiOutData is passed to the caller
			// as a null info alongside whatever ResultCode the response holds.
			info = (ProgramedRecordInfo)output[0];
			// Parse return value
			return (ResultCode) DataContractUtil.toObject(response.ApiReturn, targetMethod.ReturnType);
        }

		/// <summary>
		/// Setter for the programmed-record data and the last stub, number 184; a new stub would
		/// follow the same delegate, array, message, send and decode steps.
		/// </summary>
		[System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
		[ICVAPIAttribute(184, MsgSyncType.responseRequired)]
		public ResultCode VpuControl_ConfigIF_SetProgramedRecordInfo(ProgramedRecordInfo info)
        {
            ICVApplication.AppLogger.Trace("");
 
			// Generate APIData.
			MethodInfo targetMethod = new VpuControl_ConfigIF_SetProgramedRecordInfoDelegate(this.VpuControl_ConfigIF_SetProgramedRecordInfo).Method;
			object[] param = new object[]{info};
			ICVAPIMessage reqApiMsg = CreateMessageData(param, targetMethod);
			// Request API Process to MonitorAP
            ICVAPIResponse response = SMsg(reqApiMsg);
			// Parse return value
			return (ResultCode) DataContractUtil.toObject(response.ApiReturn, targetMethod.ReturnType);
        }

		}
}
