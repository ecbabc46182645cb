/*
 * Client-side forwarders for a set of remote configuration calls. Each public method turns its own
 * invocation into a message, hands it to the base sender's SMsg, and rebuilds its declared result
 * from the response. Every method follows the same sequence: trace log, fetch its own MethodInfo
 * through a delegate, pack arguments in parameter order, CreateMessageData, SMsg, then decode. The
 * same MethodInfo therefore drives both encoding the request and decoding the reply. Methods with
 * an out parameter also unpack the response's out data; the setter and the parameterless string
 * getters read only the return value. Every ICVAPIAttribute here is marked SYNC, and the numbers
 * differ per method, running from 185 to 213 in this file.
 */
using System;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.FESDK;
using System.Reflection;
using Lorvolin.PRIVATRA.ICV.APFW.Util;
namespace Lorvolin.PRIVATRA.ICV.SDK
{
	public partial class ICVFEBaseControllerAPIStub : ICVAPISender, IICVFEBaseControllerAPI
	{
		/// <summary>
		/// Fetches a record-info object via an out parameter, which is filled from the response's
		/// out data rather than from the return value.
		/// </summary>
		[ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(185, MsgSyncType.SYNC)]
		public ResultCode VpuControl_ConfigIF_GetProgramedRecordInfoVer25(out ProgramedRecordInfoVer25 info)
		{
			ICVApplication.AppLogger.Trace("");
			// The out parameter must be assigned before it can be read, so it is nulled here and
			// that null then fills the argument slot for the out parameter.
			info = null;
			// Wrapping this method in a delegate and reading Method yields this method's own
			// MethodInfo without a name lookup. The delegate type must match this signature
			// exactly or the line will not compile, so a signature change needs a matching
			// delegate change.
			MethodInfo method = new VpuControl_ConfigIF_GetProgramedRecordInfoVer25Delegate(VpuControl_ConfigIF_GetProgramedRecordInfoVer25).Method;
			// The args array holds one entry per parameter in declaration order. Here that is one
			// slot for the single out parameter, keeping args aligned with the MethodInfo that
			// CreateMessageData reads.
			object[] args = new object[] { info };
			ICVAPIMessage msg = base.CreateMessageData(args, method);
			// The response is kept in a local because both its out data and its return value are
			// decoded from it below.
			ICVAPIResponse resp = base.SMsg(msg);
			// Out values are decoded using the same MethodInfo, so index 0 corresponds to the
			// first out parameter, the only one here.
			object[] outValues = base.CreateResponseOutParam(resp.ApiOutData, method);
			// A reference-type cast lets a null entry pass through as null. An entry of any other
			// type throws InvalidCastException before the return value is decoded.
			info = (ProgramedRecordInfoVer25)outValues[0];
			// The return value arrives in a raw form and is converted to the method's declared
			// return type before being cast to ResultCode.
			return (ResultCode)DataContractUtil.toObject(resp.ApiReturn, method.ReturnType);
		}

		/// <summary>
		/// Unlike the getters, this sends a record-info object outward and reads no out data; only
		/// the ResultCode from the reply is used.
		/// </summary>
		[ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(186, MsgSyncType.SYNC)]
		public ResultCode VpuControl_ConfigIF_SetProgramedRecordInfoVer25(ProgramedRecordInfoVer25 info)
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo method = new VpuControl_ConfigIF_SetProgramedRecordInfoVer25Delegate(VpuControl_ConfigIF_SetProgramedRecordInfoVer25).Method;
			object[] args = new object[] { info };
			ICVAPIMessage msg = base.CreateMessageData(args, method);
			// The response is used inline because only ApiReturn is needed; ApiOutData is never
			// read for this call.
			return (ResultCode)DataContractUtil.toObject(base.SMsg(msg).ApiReturn, method.ReturnType);
		}

		/// <summary>
		/// Same out-parameter pattern as the record-info getter, returning a SystemInfo instance
		/// through info alongside a ResultCode.
		/// </summary>
		[ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(187, MsgSyncType.SYNC)]
		public ResultCode VpuControl_ConfigIF_GetSystemInfo(out SystemInfo info)
		{
			ICVApplication.AppLogger.Trace("");
			info = null;
			MethodInfo method = new VpuControl_ConfigIF_GetSystemInfoDelegate(VpuControl_ConfigIF_GetSystemInfo).Method;
			object[] args = new object[] { info };
			ICVAPIMessage msg = base.CreateMessageData(args, method);
			ICVAPIResponse resp = base.SMsg(msg);
			object[] outValues = base.CreateResponseOutParam(resp.ApiOutData, method);
			info = (SystemInfo)outValues[0];
			return (ResultCode)DataContractUtil.toObject(resp.ApiReturn, method.ReturnType);
		}

		/// <summary>
		/// Ver25 counterpart of the SystemInfo getter. It has its own delegate and attribute
		/// number, so both variants can be called independently.
		/// </summary>
		[ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(188, MsgSyncType.SYNC)]
		public ResultCode VpuControl_ConfigIF_GetSystemInfoVer25(out SystemInfoVer25 info)
		{
			ICVApplication.AppLogger.Trace("");
			info = null;
			MethodInfo method = new VpuControl_ConfigIF_GetSystemInfoVer25Delegate(VpuControl_ConfigIF_GetSystemInfoVer25).Method;
			object[] args = new object[] { info };
			ICVAPIMessage msg = base.CreateMessageData(args, method);
			ICVAPIResponse resp = base.SMsg(msg);
			object[] outValues = base.CreateResponseOutParam(resp.ApiOutData, method);
			info = (SystemInfoVer25)outValues[0];
			return (ResultCode)DataContractUtil.toObject(resp.ApiReturn, method.ReturnType);
		}

		/// <summary>
		/// Out-parameter getter for ServiceInfo; the object in info comes from the reply's out
		/// data, cast to ServiceInfo.
		/// </summary>
		[ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(189, MsgSyncType.SYNC)]
		public ResultCode VpuControl_ConfigIF_GetServiceInfo(out ServiceInfo info)
		{
			ICVApplication.AppLogger.Trace("");
			info = null;
			MethodInfo method = new VpuControl_ConfigIF_GetServiceInfoDelegate(VpuControl_ConfigIF_GetServiceInfo).Method;
			object[] args = new object[] { info };
			ICVAPIMessage msg = base.CreateMessageData(args, method);
			ICVAPIResponse resp = base.SMsg(msg);
			object[] outValues = base.CreateResponseOutParam(resp.ApiOutData, method);
			info = (ServiceInfo)outValues[0];
			return (ResultCode)DataContractUtil.toObject(resp.ApiReturn, method.ReturnType);
		}

		/// <summary>
		/// Ver25 counterpart of the ServiceInfo getter, decoded through its own MethodInfo so the
		/// ServiceInfoVer25 cast matches the declared out type.
		/// </summary>
		[ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(190, MsgSyncType.SYNC)]
		public ResultCode VpuControl_ConfigIF_GetServiceInfoVer25(out ServiceInfoVer25 info)
		{
			ICVApplication.AppLogger.Trace("");
			info = null;
			MethodInfo method = new VpuControl_ConfigIF_GetServiceInfoVer25Delegate(VpuControl_ConfigIF_GetServiceInfoVer25).Method;
			object[] args = new object[] { info };
			ICVAPIMessage msg = base.CreateMessageData(args, method);
			ICVAPIResponse resp = base.SMsg(msg);
			object[] outValues = base.CreateResponseOutParam(resp.ApiOutData, method);
			info = (ServiceInfoVer25)outValues[0];
			return (ResultCode)DataContractUtil.toObject(resp.ApiReturn, method.ReturnType);
		}

		/// <summary>
		/// First of the parameterless string getters. Each sends an empty argument list and returns
		/// the reply's ApiReturn converted to String.
		/// </summary>
		[ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(191, MsgSyncType.SYNC)]
		public String IDef_Get_DHCPServer1IP()
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo method = new IDef_Get_DHCPServer1IPDelegate(IDef_Get_DHCPServer1IP).Method;
			// An empty array matches the zero parameters in the MethodInfo; passing any element
			// here would misalign the request with the signature.
			object[] args = new object[0];
			ICVAPIMessage msg = base.CreateMessageData(args, method);
			// The decoded value is cast to String, so a null return passes through as null.
			return (String)DataContractUtil.toObject(base.SMsg(msg).ApiReturn, method.ReturnType);
		}

		/// <summary>
		/// Same as the server 1 IP getter; only the delegate and the attribute number differ.
		/// </summary>
		[ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(192, MsgSyncType.SYNC)]
		public String IDef_Get_DHCPServer2IP()
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo method = new IDef_Get_DHCPServer2IPDelegate(IDef_Get_DHCPServer2IP).Method;
			object[] args = new object[0];
			ICVAPIMessage msg = base.CreateMessageData(args, method);
			return (String)DataContractUtil.toObject(base.SMsg(msg).ApiReturn, method.ReturnType);
		}

		[ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(193, MsgSyncType.SYNC)]
		public String IDef_Get_DHCPServer3IP()
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo method = new IDef_Get_DHCPServer3IPDelegate(IDef_Get_DHCPServer3IP).Method;
			object[] args = new object[0];
			ICVAPIMessage msg = base.CreateMessageData(args, method);
			return (String)DataContractUtil.toObject(base.SMsg(msg).ApiReturn, method.ReturnType);
		}

		[ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(194, MsgSyncType.SYNC)]
		public String IDef_Get_DHCPServer4IP()
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo method = new IDef_Get_DHCPServer4IPDelegate(IDef_Get_DHCPServer4IP).Method;
			object[] args = new object[0];
			ICVAPIMessage msg = base.CreateMessageData(args, method);
			return (String)DataContractUtil.toObject(base.SMsg(msg).ApiReturn, method.ReturnType);
		}

		/// <summary>
		/// Subnet-mask getters for servers 1 to 4 repeat the IP getter body unchanged and differ
		/// only in delegate and attribute number.
		/// </summary>
		[ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(195, MsgSyncType.SYNC)]
		public String IDef_Get_DHCPServer1Subnetmask()
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo method = new IDef_Get_DHCPServer1SubnetmaskDelegate(IDef_Get_DHCPServer1Subnetmask).Method;
			object[] args = new object[0];
			ICVAPIMessage msg = base.CreateMessageData(args, method);
			return (String)DataContractUtil.toObject(base.SMsg(msg).ApiReturn, method.ReturnType);
		}

		[ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(196, MsgSyncType.SYNC)]
		public String IDef_Get_DHCPServer2Subnetmask()
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo method = new IDef_Get_DHCPServer2SubnetmaskDelegate(IDef_Get_DHCPServer2Subnetmask).Method;
			object[] args = new object[0];
			ICVAPIMessage msg = base.CreateMessageData(args, method);
			return (String)DataContractUtil.toObject(base.SMsg(msg).ApiReturn, method.ReturnType);
		}

		[ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(197, MsgSyncType.SYNC)]
		public String IDef_Get_DHCPServer3Subnetmask()
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo method = new IDef_Get_DHCPServer3SubnetmaskDelegate(IDef_Get_DHCPServer3Subnetmask).Method;
			object[] args = new object[0];
			ICVAPIMessage msg = base.CreateMessageData(args, method);
			return (String)DataContractUtil.toObject(base.SMsg(msg).ApiReturn, method.ReturnType);
		}

		[ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(198, MsgSyncType.SYNC)]
		public String IDef_Get_DHCPServer4Subnetmask()
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo method = new IDef_Get_DHCPServer4SubnetmaskDelegate(IDef_Get_DHCPServer4Subnetmask).Method;
			object[] args = new object[0];
			ICVAPIMessage msg = base.CreateMessageData(args, method);
			return (String)DataContractUtil.toObject(base.SMsg(msg).ApiReturn, method.ReturnType);
		}

		/// <summary>
		/// Getter for the Off variant's IP, using the same zero-argument string pattern as the
		/// numbered servers.
		/// </summary>
		[ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(199, MsgSyncType.SYNC)]
		public String IDef_Get_DHCPServerOffIP()
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo method = new IDef_Get_DHCPServerOffIPDelegate(IDef_Get_DHCPServerOffIP).Method;
			object[] args = new object[0];
			ICVAPIMessage msg = base.CreateMessageData(args, method);
			return (String)DataContractUtil.toObject(base.SMsg(msg).ApiReturn, method.ReturnType);
		}

		[ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(200, MsgSyncType.SYNC)]
		public String IDef_Get_DHCPServerOffSubnetmask()
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo method = new IDef_Get_DHCPServerOffSubnetmaskDelegate(IDef_Get_DHCPServerOffSubnetmask).Method;
			object[] args = new object[0];
			ICVAPIMessage msg = base.CreateMessageData(args, method);
			return (String)DataContractUtil.toObject(base.SMsg(msg).ApiReturn, method.ReturnType);
		}

		/// <summary>
		/// The WLAN2 getters mirror the preceding DHCP getters one for one, covering server 1 to 4
		/// IPs, subnet masks and the Off pair, each under its own attribute number.
		/// </summary>
		[ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(201, MsgSyncType.SYNC)]
		public String IDef_Get_WLAN2DHCPServer1IP()
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo method = new IDef_Get_WLAN2DHCPServer1IPDelegate(IDef_Get_WLAN2DHCPServer1IP).Method;
			object[] args = new object[0];
			ICVAPIMessage msg = base.CreateMessageData(args, method);
			return (String)DataContractUtil.toObject(base.SMsg(msg).ApiReturn, method.ReturnType);
		}

		[ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(202, MsgSyncType.SYNC)]
		public String IDef_Get_WLAN2DHCPServer2IP()
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo method = new IDef_Get_WLAN2DHCPServer2IPDelegate(IDef_Get_WLAN2DHCPServer2IP).Method;
			object[] args = new object[0];
			ICVAPIMessage msg = base.CreateMessageData(args, method);
			return (String)DataContractUtil.toObject(base.SMsg(msg).ApiReturn, method.ReturnType);
		}

		[ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(203, MsgSyncType.SYNC)]
		public String IDef_Get_WLAN2DHCPServer3IP()
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo method = new IDef_Get_WLAN2DHCPServer3IPDelegate(IDef_Get_WLAN2DHCPServer3IP).Method;
			object[] args = new object[0];
			ICVAPIMessage msg = base.CreateMessageData(args, method);
			return (String)DataContractUtil.toObject(base.SMsg(msg).ApiReturn, method.ReturnType);
		}

		[ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(204, MsgSyncType.SYNC)]
		public String IDef_Get_WLAN2DHCPServer4IP()
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo method = new IDef_Get_WLAN2DHCPServer4IPDelegate(IDef_Get_WLAN2DHCPServer4IP).Method;
			object[] args = new object[0];
			ICVAPIMessage msg = base.CreateMessageData(args, method);
			return (String)DataContractUtil.toObject(base.SMsg(msg).ApiReturn, method.ReturnType);
		}

		/// <summary>
		/// WLAN2 subnet-mask getters follow the same zero-argument pattern as the WLAN2 IP getters.
		/// </summary>
		[ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(205, MsgSyncType.SYNC)]
		public String IDef_Get_WLAN2DHCPServer1Subnetmask()
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo method = new IDef_Get_WLAN2DHCPServer1SubnetmaskDelegate(IDef_Get_WLAN2DHCPServer1Subnetmask).Method;
			object[] args = new object[0];
			ICVAPIMessage msg = base.CreateMessageData(args, method);
			return (String)DataContractUtil.toObject(base.SMsg(msg).ApiReturn, method.ReturnType);
		}

		[ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(206, MsgSyncType.SYNC)]
		public String IDef_Get_WLAN2DHCPServer2Subnetmask()
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo method = new IDef_Get_WLAN2DHCPServer2SubnetmaskDelegate(IDef_Get_WLAN2DHCPServer2Subnetmask).Method;
			object[] args = new object[0];
			ICVAPIMessage msg = base.CreateMessageData(args, method);
			return (String)DataContractUtil.toObject(base.SMsg(msg).ApiReturn, method.ReturnType);
		}

		[ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(207, MsgSyncType.SYNC)]
		public String IDef_Get_WLAN2DHCPServer3Subnetmask()
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo method = new IDef_Get_WLAN2DHCPServer3SubnetmaskDelegate(IDef_Get_WLAN2DHCPServer3Subnetmask).Method;
			object[] args = new object[0];
			ICVAPIMessage msg = base.CreateMessageData(args, method);
			return (String)DataContractUtil.toObject(base.SMsg(msg).ApiReturn, method.ReturnType);
		}

		[ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(208, MsgSyncType.SYNC)]
		public String IDef_Get_WLAN2DHCPServer4Subnetmask()
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo method = new IDef_Get_WLAN2DHCPServer4SubnetmaskDelegate(IDef_Get_WLAN2DHCPServer4Subnetmask).Method;
			object[] args = new object[0];
			ICVAPIMessage msg = base.CreateMessageData(args, method);
			return (String)DataContractUtil.toObject(base.SMsg(msg).ApiReturn, method.ReturnType);
		}

		/// <summary>
		/// WLAN2 counterpart of the Off IP getter; it is independent of the earlier Off getter and
		/// has its own attribute number.
		/// </summary>
		[ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(209, MsgSyncType.SYNC)]
		public String IDef_Get_WLAN2DHCPServerOffIP()
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo method = new IDef_Get_WLAN2DHCPServerOffIPDelegate(IDef_Get_WLAN2DHCPServerOffIP).Method;
			object[] args = new object[0];
			ICVAPIMessage msg = base.CreateMessageData(args, method);
			return (String)DataContractUtil.toObject(base.SMsg(msg).ApiReturn, method.ReturnType);
		}

		[ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(210, MsgSyncType.SYNC)]
		public String IDef_Get_WLAN2DHCPServerOffSubnetmask()
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo method = new IDef_Get_WLAN2DHCPServerOffSubnetmaskDelegate(IDef_Get_WLAN2DHCPServerOffSubnetmask).Method;
			object[] args = new object[0];
			ICVAPIMessage msg = base.CreateMessageData(args, method);
			return (String)DataContractUtil.toObject(base.SMsg(msg).ApiReturn, method.ReturnType);
		}

		/// <summary>
		/// Returns the WLAN2 SSID string exactly as decoded from the response, with no further
		/// processing here.
		/// </summary>
		[ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(211, MsgSyncType.SYNC)]
		public String IDef_Get_WLAN2SSID()
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo method = new IDef_Get_WLAN2SSIDDelegate(IDef_Get_WLAN2SSID).Method;
			object[] args = new object[0];
			ICVAPIMessage msg = base.CreateMessageData(args, method);
			return (String)DataContractUtil.toObject(base.SMsg(msg).ApiReturn, method.ReturnType);
		}

		/// <summary>
		/// Returns the WLAN2 key as a plain String from the response. It is neither logged nor
		/// transformed here; the trace call passes an empty message.
		/// </summary>
		[ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(212, MsgSyncType.SYNC)]
		public String IDef_Get_WLAN2KEY()
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo method = new IDef_Get_WLAN2KEYDelegate(IDef_Get_WLAN2KEY).Method;
			object[] args = new object[0];
			ICVAPIMessage msg = base.CreateMessageData(args, method);
			return (String)DataContractUtil.toObject(base.SMsg(msg).ApiReturn, method.ReturnType);
		}

		/// <summary>
		/// Last call in this group, with attribute number 213. It returns the bonding default as a
		/// String rather than a typed value, so callers must parse it themselves.
		/// </summary>
		[ObfuscationAttribute(Exclude = false, Feature = "-rename")]
		[ICVAPIAttribute(213, MsgSyncType.SYNC)]
		public String IDef_Get_WLAN2BondingDefault()
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo method = new IDef_Get_WLAN2BondingDefaultDelegate(IDef_Get_WLAN2BondingDefault).Method;
			object[] args = new object[0];
			ICVAPIMessage msg = base.CreateMessageData(args, method);
			return (String)DataContractUtil.toObject(base.SMsg(msg).ApiReturn, method.ReturnType);
		}
	}
}
