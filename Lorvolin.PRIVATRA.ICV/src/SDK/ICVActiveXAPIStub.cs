using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.FESDK;
using System;
using System.Reflection;
using Lorvolin.PRIVATRA.ICV.APFW.Util;
namespace Lorvolin.PRIVATRA.ICV.SDK
{
	using System;
	using System.Reflection;
	using Lorvolin.PRIVATRA.ICV.APFW.Core;
	using Lorvolin.PRIVATRA.ICV.APFW.Util;
	using Lorvolin.PRIVATRA.ICV.FESDK;
	
	
    /// <summary>
    /// This ActiveX API children is defined.
    /// </summary>
	[global::System.Reflection.Obfuscation(Exclude=false, Feature="-rename")]
	public partial class ICVActiveXAPIStub : ICVAPISender, IICVActiveXAPI
	{
		
		/// <summary>
		/// This constructor is defined.
		/// </summary>
		public ICVActiveXAPIStub(string processId) : 
				base(processId)
		{
		}
		
		/// <summary>
        /// The Create Core Instance method.
        /// </summary>
        /// <param name="actXKey">ActiveX　Indexes.(ActiveX instance created.Initial Value :SDK_ACTIVEX_NO1 = "1")　SDK_ACTIVEX_NO1 = "1"
        ///
        ///　SDK_ACTIVEX_NO2 = "2"
        ///
        ///　SDK_ACTIVEX_NO3 = "3"
        ///
        ///　SDK_ACTIVEX_NO4 = "4"</param>
        /// <param name="vputype">Vpu type.(FS=FS VPU, BITS=infor VPU, NONE=without VPU, BITMETA="BitMeta VPU")FS=FS VPU
        ///BITS=BITS VPU　※use BUFFER redering.
        ///NONE=Not use VPU　※use BUFFER redering.
        ///BITMETA=BitMeta VPU</param>
        /// <param name="screenType">Screen Type NORMAL=For normal screen SMALL=For screen under 350 dots</param>
        /// <return>ResultCode OK=OK
        ///ERROR_QUEUE_IS_FULL=Queue Is Full</return>
        [global::System.Reflection.Obfuscation(Exclude=false, Feature="-rename")]
        [ICVAPIAttribute(0, MsgSyncType.Sync)]
		public ResultCode CreateInstance(string actXKey, VpuType vputype, ScreenType screenType)
		{
            ICVApplication.AppLogger.Trace("");
			// The method description is taken from a delegate bound to this method itself. This
			// gives CreateMessageData the exact overload, its parameter list and its return type,
			// all without a name string that could drift from the method. The description is also
			// what the return value is converted against below.
			MethodInfo methodInfo = new CreateInstanceDelegate(CreateInstance).Method;
			// The values must appear in the same order and number as the method's parameters,
			// because they are packed against the method description taken just above. Reordering
			// the parameters in the signature without reordering this array would send the values
			// under the wrong parameters.
			object[] inParams = new object[] { actXKey, vputype, screenType};
			ICVAPIMessage inMessage = CreateMessageData(inParams, methodInfo);
			// The returned value is converted to the declared return type and then unboxed. If the
			// conversion yields null or a different type, the cast throws an InvalidCastException
			// rather than returning a default ResultCode.
			return ((ResultCode)(DataContractUtil.toObject(SMsg(inMessage).ApiReturn, methodInfo.ReturnType)));
		}
		
		/// <summary>
        /// The Is Create Core Instance method
        /// </summary>
        /// <param name="actXKey">ActiveX　Indexes.(ActiveX instance created.Initial Value :SDK_ACTIVEX_NO1 = "1")　SDK_ACTIVEX_NO1 = "1"
        ///
        ///　SDK_ACTIVEX_NO2 = "2"
        ///
        ///　SDK_ACTIVEX_NO3 = "3"
        ///
        ///　SDK_ACTIVEX_NO4 = "4"</param>
        /// <param name="vputype">Vpu type.(FS=FS VPU, BITS=infor VPU, NONE=without VPU, BITMETA="BitMeta VPU")FS=FS VPU
        ///BITS=BITS VPU　※use BUFFER redering.
        ///NONE=Not use VPU　※use BUFFER redering.
        ///BITMETA=BitMeta VPU</param>
        /// <return>bool TRUE=create Instance　FALSE=not create Instance</return>
        [global::System.Reflection.Obfuscation(Exclude=false, Feature="-rename")]
        [ICVAPIAttribute(1, MsgSyncType.Sync)]
		public bool IsCreateInstance(string actXKey, VpuType vputype)
		{
            ICVApplication.AppLogger.Trace("");
			// As in CreateInstance, the description comes from a delegate bound to this method.
			// The return type read from it (bool) drives the conversion of the reply.
			MethodInfo methodInfo = new IsCreateInstanceDelegate(IsCreateInstance).Method;
			object[] inParams = new object[] { actXKey, vputype};
			ICVAPIMessage inMessage = CreateMessageData(inParams, methodInfo);
			// Unboxing to bool throws if the reply converts to null. A missing reply therefore
			// surfaces as an exception, not as false.
			return ((bool)(DataContractUtil.toObject(SMsg(inMessage).ApiReturn, methodInfo.ReturnType)));
		}
		
		/// <summary>
        /// This method is Release Instance.
        /// </summary>
        /// <param name="actXKey">ActiveX　Indexes.(ActiveX instance created.Initial Value :SDK_ACTIVEX_NO1 = "1")　SDK_ACTIVEX_NO1 = "1"
        ///
        ///　SDK_ACTIVEX_NO2 = "2"
        ///
        ///　SDK_ACTIVEX_NO3 = "3"
        ///
        ///　SDK_ACTIVEX_NO4 = "4"</param>
        [global::System.Reflection.Obfuscation(Exclude=false, Feature="-rename")]
        [ICVAPIAttribute(2, MsgSyncType.Sync)]
		public void ReleaseInstance(string actXKey)
		{
            ICVApplication.AppLogger.Trace("");
			MethodInfo methodInfo = new ReleaseInstanceDelegate(ReleaseInstance).Method;
			object[] inParams = new object[] { actXKey};
			ICVAPIMessage inMessage = CreateMessageData(inParams, methodInfo);
			// The response is assigned but never read, so this method reports nothing back to the
			// caller. Any failure that does not throw from SMsg goes unnoticed here.
			ICVAPIResponse apiRes = SMsg(inMessage);
		}
		
		/// <summary>
        /// This method is Release Instance All.
        /// </summary>
        [global::System.Reflection.Obfuscation(Exclude=false, Feature="-rename")]
        [ICVAPIAttribute(3, MsgSyncType.Sync)]
		public void ReleaseInstanceAll()
		{
            ICVApplication.AppLogger.Trace("");
			MethodInfo methodInfo = new ReleaseInstanceAllDelegate(ReleaseInstanceAll).Method;
			// The array is empty because the method takes no parameters. It still has to be passed
			// so that the message is built the same way as every other call.
			object[] inParams = new object[] {};
			ICVAPIMessage inMessage = CreateMessageData(inParams, methodInfo);
			// As in ReleaseInstance, the result of the call is not examined.
			ICVAPIResponse apiRes = SMsg(inMessage);
		}
		
		/// <summary>
        /// This method is Clear Image.<br/>
        /// </summary>
        /// <param name="actXKey">ActiveX　Indexes.(ActiveX instance created.Initial Value :SDK_ACTIVEX_NO1 = "1")　SDK_ACTIVEX_NO1 = "1"
        ///
        ///　SDK_ACTIVEX_NO2 = "2"
        ///
        ///　SDK_ACTIVEX_NO3 = "3"
        ///
        ///　SDK_ACTIVEX_NO4 = "4"</param>
        /// <param name="instance_id">Instance id</param>
        /// <return>bool TRUE=PROC OK　FALSE=PROC NG<br/></return>
        [global::System.Reflection.Obfuscation(Exclude=false, Feature="-rename")]
        [ICVAPIAttribute(4, MsgSyncType.Sync)]
		public bool ClearImage(string actXKey, int instance_id)
		{
            ICVApplication.AppLogger.Trace("");
			MethodInfo methodInfo = new ClearImageDelegate(ClearImage).Method;
			// The order here is actXKey followed by instance_id, matching the signature. Many of
			// the calls below use this same pair.
			object[] inParams = new object[] { actXKey, instance_id};
			ICVAPIMessage inMessage = CreateMessageData(inParams, methodInfo);
			// This unboxes to bool, so a null reply throws rather than reading as false.
			return ((bool)(DataContractUtil.toObject(SMsg(inMessage).ApiReturn, methodInfo.ReturnType)));
		}
		
		/// <summary>
        /// This method is Remove Video Window.<br/>
        /// </summary>
        /// <param name="actXKey">ActiveX　Indexes.(ActiveX instance created.Initial Value :SDK_ACTIVEX_NO1 = "1")　SDK_ACTIVEX_NO1 = "1"
        ///
        ///　SDK_ACTIVEX_NO2 = "2"
        ///
        ///　SDK_ACTIVEX_NO3 = "3"
        ///
        ///　SDK_ACTIVEX_NO4 = "4"</param>
        /// <param name="instance_id">Instance id</param>
        /// <return>bool TRUE=PROC OK　FALSE=PROC NG<br/></return>
        [global::System.Reflection.Obfuscation(Exclude=false, Feature="-rename")]
        [ICVAPIAttribute(5, MsgSyncType.Sync)]
		public bool RemoveVideoWindow(string actXKey, int instance_id)
		{
            ICVApplication.AppLogger.Trace("");
			MethodInfo methodInfo = new RemoveVideoWindowDelegate(RemoveVideoWindow).Method;
			object[] inParams = new object[] { actXKey, instance_id};
			ICVAPIMessage inMessage = CreateMessageData(inParams, methodInfo);
			return ((bool)(DataContractUtil.toObject(SMsg(inMessage).ApiReturn, methodInfo.ReturnType)));
		}
		
		/// <summary>
        /// This method is Delete Meta List.
        /// </summary>
        /// <param name="actXKey">ActiveX　Indexes.(ActiveX instance created.Initial Value :SDK_ACTIVEX_NO1 = "1")　SDK_ACTIVEX_NO1 = "1"
        ///
        ///　SDK_ACTIVEX_NO2 = "2"
        ///
        ///　SDK_ACTIVEX_NO3 = "3"
        ///
        ///　SDK_ACTIVEX_NO4 = "4"</param>
        /// <return>bool TRUE=PROC OK FALSE=PROC NG</return>
        [global::System.Reflection.Obfuscation(Exclude=false, Feature="-rename")]
        [ICVAPIAttribute(6, MsgSyncType.Sync)]
		public bool DeleteMetaList(string actXKey)
		{
            ICVApplication.AppLogger.Trace("");
			MethodInfo methodInfo = new DeleteMetaListDelegate(DeleteMetaList).Method;
			object[] inParams = new object[] { actXKey};
			ICVAPIMessage inMessage = CreateMessageData(inParams, methodInfo);
			return ((bool)(DataContractUtil.toObject(SMsg(inMessage).ApiReturn, methodInfo.ReturnType)));
		}
		
		/// <summary>
        /// This method is Delete Play List.
        /// </summary>
        /// <param name="actXKey">ActiveX　Indexes.(ActiveX instance created.Initial Value :SDK_ACTIVEX_NO1 = "1")　SDK_ACTIVEX_NO1 = "1"
        ///
        ///　SDK_ACTIVEX_NO2 = "2"
        ///
        ///　SDK_ACTIVEX_NO3 = "3"
        ///
        ///　SDK_ACTIVEX_NO4 = "4"</param>
        /// <param name="instance_id">Instance id</param>
        /// <return>bool TRUE=PROC OK FALSE=PROC NG</return>
        [global::System.Reflection.Obfuscation(Exclude=false, Feature="-rename")]
        [ICVAPIAttribute(7, MsgSyncType.Sync)]
		public bool DeletePlayList(string actXKey, int instance_id)
		{
            ICVApplication.AppLogger.Trace("");
			MethodInfo methodInfo = new DeletePlayListDelegate(DeletePlayList).Method;
			object[] inParams = new object[] { actXKey, instance_id};
			ICVAPIMessage inMessage = CreateMessageData(inParams, methodInfo);
			// The unboxing cast throws if the reply is null. A failed call therefore cannot be
			// mistaken for false.
			return ((bool)(DataContractUtil.toObject(SMsg(inMessage).ApiReturn, methodInfo.ReturnType)));
		}
		
		/// <summary>
        /// This method is Remove Play Module.
        /// </summary>
        /// <param name="actXKey">ActiveX　Indexes.(ActiveX instance created.Initial Value :SDK_ACTIVEX_NO1 = "1")　SDK_ACTIVEX_NO1 = "1"
        ///
        ///　SDK_ACTIVEX_NO2 = "2"
        ///
        ///　SDK_ACTIVEX_NO3 = "3"
        ///
        ///　SDK_ACTIVEX_NO4 = "4"</param>
        /// <param name="instance_id">Instance id</param>
        /// <return>bool TRUE=PROC OK FALSE=PROC NG</return>
        [global::System.Reflection.Obfuscation(Exclude=false, Feature="-rename")]
        [ICVAPIAttribute(8, MsgSyncType.Sync)]
		public bool RemovePlayModule(string actXKey, int instance_id)
		{
            ICVApplication.AppLogger.Trace("");
			MethodInfo methodInfo = new RemovePlayModuleDelegate(RemovePlayModule).Method;
			object[] inParams = new object[] { actXKey, instance_id};
			ICVAPIMessage inMessage = CreateMessageData(inParams, methodInfo);
			return ((bool)(DataContractUtil.toObject(SMsg(inMessage).ApiReturn, methodInfo.ReturnType)));
		}
		
		/// <summary>
        /// This method is Set Rcv Meta Binary.
        /// </summary>
        /// <param name="actXKey">ActiveX　Indexes.(ActiveX instance created.Initial Value :SDK_ACTIVEX_NO1 = "1")　SDK_ACTIVEX_NO1 = "1"
        ///
        ///　SDK_ACTIVEX_NO2 = "2"
        ///
        ///　SDK_ACTIVEX_NO3 = "3"
        ///
        ///　SDK_ACTIVEX_NO4 = "4"</param>
        /// <param name="mode">Mode BS2=BS2＆MSG
        ///MSG=MSG
        ///MSG2=MSG2
        ///MSG3=MSG3
        ///MSG4=MSG4
        ///MSG6=MSG6
        ///BS2＆MSG=BS2＆MSG
        ///BS2＆MSG2=BS2＆MSG2
        ///BS2＆MSG3=BS2＆MSG3
        ///BS2＆MSG4=BS2＆MSG4
        ///BS2＆MSG6=BS2＆MSG6
        ///MSG＆NOTIFY=MSG＆NOTIFY
        ///MSG2＆NOTIFY=MSG2＆NOTIFY
        ///MSG3＆NOTIFY=MSG3＆NOTIFY
        ///MSG4＆NOTIFY=MSG4＆NOTIFY
        ///MSG6＆NOTIFY=MSG6＆NOTIFY
        ///BS2＆MSG＆NOTIFY=BS2＆MSG＆NOTIFY
        ///BS2＆MSG2＆NOTIFY=BS2＆MSG2＆NOTIFY
        ///BS2＆MSG3＆NOTIFY=BS2＆MSG3＆NOTIFY
        ///BS2＆MSG4＆NOTIFY=BS2＆MSG4＆NOTIFY
        ///BS2＆MSG6＆NOTIFY=BS2＆MSG6＆NOTIFY</param>
        /// <return>bool TRUE=PROC OK FALSE=PROC NG</return>
        [global::System.Reflection.Obfuscation(Exclude=false, Feature="-rename")]
        [ICVAPIAttribute(9, MsgSyncType.Sync)]
		public bool SetRcvMetaBinary(string actXKey, int mode)
		{
            ICVApplication.AppLogger.Trace("");
			MethodInfo methodInfo = new SetRcvMetaBinaryDelegate(SetRcvMetaBinary).Method;
			// mode is sent as a plain int. No check on its range happens on this side, so any int
			// reaches the other process unchanged.
			object[] inParams = new object[] { actXKey, mode};
			ICVAPIMessage inMessage = CreateMessageData(inParams, methodInfo);
			return ((bool)(DataContractUtil.toObject(SMsg(inMessage).ApiReturn, methodInfo.ReturnType)));
		}
		
		/// <summary>
        /// This method is Set Parameter.<br/>
        /// </summary>
        /// <param name="actXKey">ActiveX　Indexes.(ActiveX instance created.Initial Value :SDK_ACTIVEX_NO1 = "1")　SDK_ACTIVEX_NO1 = "1"
        ///
        ///　SDK_ACTIVEX_NO2 = "2"
        ///
        ///　SDK_ACTIVEX_NO3 = "3"
        ///
        ///　SDK_ACTIVEX_NO4 = "4"</param>
        /// <param name="name">Set Name SET_INFO_INTERVAL SET_INFO_INTERVAL
        ///</param>
        /// <param name="value">Set Value ms ms
        ///</param>
        /// <example>SetParam("SET_INFO_INTERVAL", "250");</example>
        /// <return>bool TRUE=PROC OK　FALSE=OTHER　FALSE=DLL　NOT　LOAD　ERROR<br/>
        /// </return>
        [global::System.Reflection.Obfuscation(Exclude=false, Feature="-rename")]
        [ICVAPIAttribute(10, MsgSyncType.Sync)]
		public bool SetParam(string actXKey, string name, string value)
		{
            ICVApplication.AppLogger.Trace("");
			MethodInfo methodInfo = new SetParamDelegate(SetParam).Method;
			// name and value are both strings and are sent exactly as given. The documented
			// example "SET_INFO_INTERVAL" with "250" passes the interval as text, not as a number.
			object[] inParams = new object[] { actXKey, name, value};
			ICVAPIMessage inMessage = CreateMessageData(inParams, methodInfo);
			return ((bool)(DataContractUtil.toObject(SMsg(inMessage).ApiReturn, methodInfo.ReturnType)));
		}
		
		/// <summary>
        /// This method is Set Play OSD.<br/>
        /// </summary>
        /// <param name="actXKey">ActiveX　Indexes.(ActiveX instance created.Initial Value :SDK_ACTIVEX_NO1 = "1")　SDK_ACTIVEX_NO1 = "1"
        ///
        ///　SDK_ACTIVEX_NO2 = "2"
        ///
        ///　SDK_ACTIVEX_NO3 = "3"
        ///
        ///　SDK_ACTIVEX_NO4 = "4"</param>
        /// <param name="agency">DISP_BWC_AGENCY_ID</param>
        /// <param name="unit">DISP_ICV_UNIT_ID</param>
        /// <param name="shift">DISP_SHIFT_ID</param>
        /// <param name="area">DISP_AREA_ID</param>
        /// <param name="vehicleID">DISP_VEHICLE_ID</param>
        /// <param name="officer1_ID">DISP_OFFICER1_ID</param>
        /// <param name="officer1_Name">DISP_OFFICER1_NAME</param>
        /// <param name="officer2_ID">DISP_OFFICER2_ID</param>
        /// <param name="officer2_Name">DISP_OFFICER2_NAME</param>
        /// <param name="camera_ID">DISP_CAMERA_ID</param>
        /// <param name="gPS_LAT">PARAM_DISP_GPSLAT</param>
        /// <param name="gPS_LON">PARAM_DISP_GPSLON</param>
        /// <param name="gPS_SPD">PARAM_DISP_GPSSPD</param>
        /// <param name="radar_OWN">PARAM_DISP_RADAROWN</param>
        /// <param name="radar_TGT">PARAM_DISP_RADARTGT</param>
        /// <param name="fiveFields">PARAM_DISP_5FIELDS</param>
        /// <param name="fiveFields_BWC">PARAM_DISP_5FIELDS2</param>
        /// <param name="trigger">PARAM_DISP_TRIGGER</param>
        /// <param name="timeStamp">PARAM_DISP_TIMESTAMP</param>
        /// <param name="textLine">TEXT_LINE</param>
        /// <param name="strColor">STR_COLOR</param>
        /// <param name="borderColor">BORDER_COLOR</param>
        /// <param name="strPos">STR_POS</param>
        /// <param name="strFont">STR_FONT</param>
        /// <param name="displayMode">DISP_MODE_1000 = "1000"
        ///DISP_MODE_500 = "500"
        ///DISP_MODE_250 = "250"
        ///DISP_MODE_125= "125"
        ///</param>
        /// <param name="displayOrder">SDK_DISP_ORDER_SINGLE = "0"
        ///SDK_DISP_ORDER_SELECT = "1"
        ///SDK_DISP_ORDER_MULTI_IND = "2"
        ///SDK_DISP_ORDER_MULTI_SYM = "3"
        ///
        ///</param>
        /// <return>bool TRUE=PROC OK FALSE=PROC NG</return>
        [global::System.Reflection.Obfuscation(Exclude=false, Feature="-rename")]
        [ICVAPIAttribute(11, MsgSyncType.Sync)]
		public bool SetPlayOSD(string actXKey, int agency, int unit, int shift, int area, int vehicleID, int officer1_ID, int officer1_Name, int officer2_ID, int officer2_Name, int camera_ID, int gPS_LAT, int gPS_LON, int gPS_SPD, int radar_OWN, int radar_TGT, int fiveFields, int fiveFields_BWC, int trigger, int timeStamp, int textLine, int strColor, int borderColor, int strPos, string strFont, int displayMode, int displayOrder)
		{
            ICVApplication.AppLogger.Trace("");
			MethodInfo methodInfo = new SetPlayOSDDelegate(SetPlayOSD).Method;
			// The array has 27 entries, and their order must match the 27 parameters of SetPlayOSD
			// exactly. strFont is the only string among the trailing values. A swap between two of
			// the many neighbouring int parameters would still compile and run, but it would
			// deliver each value under the wrong setting.
			object[] inParams = new object[] { actXKey, agency, unit, shift, area, vehicleID, officer1_ID, officer1_Name, officer2_ID, officer2_Name, camera_ID, gPS_LAT, gPS_LON, gPS_SPD, radar_OWN, radar_TGT, fiveFields, fiveFields_BWC, trigger, timeStamp, textLine, strColor, borderColor, strPos, strFont, displayMode, displayOrder};
			ICVAPIMessage inMessage = CreateMessageData(inParams, methodInfo);
			// The reply is unboxed to bool, so a null reply throws here.
			return ((bool)(DataContractUtil.toObject(SMsg(inMessage).ApiReturn, methodInfo.ReturnType)));
		}
		
		/// <summary>
        /// This method is Add Play Module.
        /// </summary>
        /// <param name="actXKey">ActiveX　Indexes.(ActiveX instance created.Initial Value :SDK_ACTIVEX_NO1 = "1")　SDK_ACTIVEX_NO1 = "1"
        ///
        ///　SDK_ACTIVEX_NO2 = "2"
        ///
        ///　SDK_ACTIVEX_NO3 = "3"
        ///
        ///　SDK_ACTIVEX_NO4 = "4"</param>
        /// <param name="source_type">Source Type (SOURCE_AVI_FILE = 0)</param>
        /// <param name="channel">Channel (FS_VIDEO_CHANNEL = 0, FS_AUDIO_CHANNEL = 1)</param>
        /// <return>int instanceID</return>
        [global::System.Reflection.Obfuscation(Exclude=false, Feature="-rename")]
        [ICVAPIAttribute(12, MsgSyncType.Sync)]
		public int AddPlayModule(string actXKey, int source_type, int channel)
		{
            ICVApplication.AppLogger.Trace("");
			MethodInfo methodInfo = new AddPlayModuleDelegate(AddPlayModule).Method;
			object[] inParams = new object[] { actXKey, source_type, channel};
			ICVAPIMessage inMessage = CreateMessageData(inParams, methodInfo);
			// The returned int is unboxed directly. A reply that converts to null throws instead
			// of producing 0.
			return ((int)(DataContractUtil.toObject(SMsg(inMessage).ApiReturn, methodInfo.ReturnType)));
		}
		
		/// <summary>
        /// This method is Add Play List.
        /// </summary>
        /// <param name="actXKey">ActiveX　Indexes.(ActiveX instance created.Initial Value :SDK_ACTIVEX_NO1 = "1")　SDK_ACTIVEX_NO1 = "1"
        ///
        ///　SDK_ACTIVEX_NO2 = "2"
        ///
        ///　SDK_ACTIVEX_NO3 = "3"
        ///
        ///　SDK_ACTIVEX_NO4 = "4"</param>
        /// <param name="instance_id">Instance id</param>
        /// <param name="file_no">file No (1から)</param>
        /// <param name="file_path">file path</param>
        /// <param name="file_start">file start</param>
        /// <return>bool TRUE=PROC OK FALSE=PROC NG</return>
        [global::System.Reflection.Obfuscation(Exclude=false, Feature="-rename")]
        [ICVAPIAttribute(13, MsgSyncType.Sync)]
		public bool AddPlayList(string actXKey, int instance_id, int file_no, string file_path, string file_start)
		{
            ICVApplication.AppLogger.Trace("");
			MethodInfo methodInfo = new AddPlayListDelegate(AddPlayList).Method;
			// file_no is documented as starting from 1. No check on it happens on this side before
			// it is sent.
			object[] inParams = new object[] { actXKey, instance_id, file_no, file_path, file_start};
			ICVAPIMessage inMessage = CreateMessageData(inParams, methodInfo);
			return ((bool)(DataContractUtil.toObject(SMsg(inMessage).ApiReturn, methodInfo.ReturnType)));
		}
		
		/// <summary>
        /// This method is Add Meta List.
        /// </summary>
        /// <param name="actXKey">ActiveX　Indexes.(ActiveX instance created.Initial Value :SDK_ACTIVEX_NO1 = "1")　SDK_ACTIVEX_NO1 = "1"
        ///
        ///　SDK_ACTIVEX_NO2 = "2"
        ///
        ///　SDK_ACTIVEX_NO3 = "3"
        ///
        ///　SDK_ACTIVEX_NO4 = "4"</param>
        /// <param name="idNo">Index</param>
        /// <param name="url">URL</param>
        /// <param name="charset">ShiftJISUnicodeAUTO</param>
        /// <return>bool TRUE=PROC OK FALSE=PROC NG</return>
        [global::System.Reflection.Obfuscation(Exclude=false, Feature="-rename")]
        [ICVAPIAttribute(14, MsgSyncType.Sync)]
		public bool AddMetaList(string actXKey, int idNo, string url, string charset)
		{
            ICVApplication.AppLogger.Trace("");
			MethodInfo methodInfo = new AddMetaListDelegate(AddMetaList).Method;
			object[] inParams = new object[] { actXKey, idNo, url, charset};
			ICVAPIMessage inMessage = CreateMessageData(inParams, methodInfo);
			return ((bool)(DataContractUtil.toObject(SMsg(inMessage).ApiReturn, methodInfo.ReturnType)));
		}
		
		/// <summary>
        /// This method is Add Video Window.
        /// </summary>
        /// <param name="actXKey">ActiveX　Indexes.(ActiveX instance created.Initial Value :SDK_ACTIVEX_NO1 = "1")　SDK_ACTIVEX_NO1 = "1"
        ///
        ///　SDK_ACTIVEX_NO2 = "2"
        ///
        ///　SDK_ACTIVEX_NO3 = "3"
        ///
        ///　SDK_ACTIVEX_NO4 = "4"</param>
        /// <param name="id">ID</param>
        /// <param name="hwnd">Handle</param>
        /// <param name="width">Width</param>
        /// <param name="height">Height</param>
        /// <param name="left">Left</param>
        /// <param name="top">Top</param>
        /// <return>int Instance ID</return>
        [global::System.Reflection.Obfuscation(Exclude=false, Feature="-rename")]
        [ICVAPIAttribute(15, MsgSyncType.Sync)]
		public int AddVideoWindow(string actXKey, int id, long hwnd, int width, int height, int left, int top)
		{
            ICVApplication.AppLogger.Trace("");
			MethodInfo methodInfo = new AddVideoWindowDelegate(AddVideoWindow).Method;
			// hwnd is passed as a long, so a 64-bit window handle fits in it without truncation.
			// The value is boxed as long, and the method description expects it as long.
			object[] inParams = new object[] { actXKey, id, hwnd, width, height, left, top};
			ICVAPIMessage inMessage = CreateMessageData(inParams, methodInfo);
			// The int result is the value that the instance-based calls later take as an id. A
			// null reply throws when unboxed.
			return ((int)(DataContractUtil.toObject(SMsg(inMessage).ApiReturn, methodInfo.ReturnType)));
		}
		
		/// <summary>
        /// This method is Save Thumbnail.
        /// </summary>
        /// <param name="actXKey">ActiveX　Indexes.(ActiveX instance created.Initial Value :SDK_ACTIVEX_NO1 = "1")　SDK_ACTIVEX_NO1 = "1"
        ///
        ///　SDK_ACTIVEX_NO2 = "2"
        ///
        ///　SDK_ACTIVEX_NO3 = "3"
        ///
        ///　SDK_ACTIVEX_NO4 = "4"</param>
        /// <param name="instanceId">Instance ID</param>
        /// <param name="utc_time">utc_time</param>
        /// <param name="file_name">file name</param>
        /// <param name="format">format</param>
        /// <return>bool TRUE=PROC OK FALSE=PROC NG</return>
        [global::System.Reflection.Obfuscation(Exclude=false, Feature="-rename")]
        [ICVAPIAttribute(16, MsgSyncType.Sync)]
		public bool SaveThumbnail(string actXKey, int instanceId, string utc_time, string file_name, int format)
		{
            ICVApplication.AppLogger.Trace("");
			MethodInfo methodInfo = new SaveThumbnailDelegate(SaveThumbnail).Method;
			// utc_time is sent as a string, not as a DateTime, so its format is passed to the
			// other process exactly as the caller wrote it.
			object[] inParams = new object[] { actXKey, instanceId, utc_time, file_name, format};
			ICVAPIMessage inMessage = CreateMessageData(inParams, methodInfo);
			return ((bool)(DataContractUtil.toObject(SMsg(inMessage).ApiReturn, methodInfo.ReturnType)));
		}
		
		/// <summary>
        /// This method is Redraw Window.
        /// </summary>
        /// <param name="actXKey">ActiveX　Indexes.(ActiveX instance created.Initial Value :SDK_ACTIVEX_NO1 = "1")　SDK_ACTIVEX_NO1 = "1"
        ///
        ///　SDK_ACTIVEX_NO2 = "2"
        ///
        ///　SDK_ACTIVEX_NO3 = "3"
        ///
        ///　SDK_ACTIVEX_NO4 = "4"</param>
        /// <param name="handle">Handle</param>
        /// <return>bool TRUE=PROC OK FALSE=PROC NG</return>
        [global::System.Reflection.Obfuscation(Exclude=false, Feature="-rename")]
        [ICVAPIAttribute(17, MsgSyncType.Sync)]
		public bool RedrawWindow(string actXKey, int handle)
		{
            ICVApplication.AppLogger.Trace("");
			MethodInfo methodInfo = new RedrawWindowDelegate(RedrawWindow).Method;
			// handle is an int here, while AddVideoWindow takes its handle as a long. Each array
			// entry must keep the type declared in its own signature.
			object[] inParams = new object[] { actXKey, handle};
			ICVAPIMessage inMessage = CreateMessageData(inParams, methodInfo);
			return ((bool)(DataContractUtil.toObject(SMsg(inMessage).ApiReturn, methodInfo.ReturnType)));
		}
		
		/// <summary>
        /// This method is Get Aspect Ratio.
        /// </summary>
        /// <param name="actXKey">ActiveX　Indexes.(ActiveX instance created.Initial Value :SDK_ACTIVEX_NO1 = "1")　SDK_ACTIVEX_NO1 = "1"
        ///
        ///　SDK_ACTIVEX_NO2 = "2"
        ///
        ///　SDK_ACTIVEX_NO3 = "3"
        ///
        ///　SDK_ACTIVEX_NO4 = "4"</param>
        /// <return>double Contents Aspect Ratio (FILE_FORMAT_UNKNOWN = 100)</return>
        [global::System.Reflection.Obfuscation(Exclude=false, Feature="-rename")]
        [ICVAPIAttribute(18, MsgSyncType.Sync)]
		public double GetAspectRatio(string actXKey)
		{
            ICVApplication.AppLogger.Trace("");
			MethodInfo methodInfo = new GetAspectRatioDelegate(GetAspectRatio).Method;
			object[] inParams = new object[] { actXKey};
			ICVAPIMessage inMessage = CreateMessageData(inParams, methodInfo);
			// Unboxing to double throws on a null reply. The documented value 100 is an ordinary
			// result and is returned as is.
			return ((double)(DataContractUtil.toObject(SMsg(inMessage).ApiReturn, methodInfo.ReturnType)));
		}
		
		/// <summary>
        /// This method is Set Audio Volume.
        /// </summary>
        /// <param name="actXKey">ActiveX　Indexes.(ActiveX instance created.Initial Value :SDK_ACTIVEX_NO1 = "1")　SDK_ACTIVEX_NO1 = "1"
        ///
        ///　SDK_ACTIVEX_NO2 = "2"
        ///
        ///　SDK_ACTIVEX_NO3 = "3"
        ///
        ///　SDK_ACTIVEX_NO4 = "4"</param>
        /// <param name="instance_id">Instance id</param>
        /// <param name="volume">Volume</param>
        /// <param name="balance">Balance</param>
        /// <return>bool TRUE=PROC OK FALSE=PROC NG</return>
        [global::System.Reflection.Obfuscation(Exclude=false, Feature="-rename")]
        [ICVAPIAttribute(19, MsgSyncType.Sync)]
		public bool SetAudioVolume(string actXKey, int instance_id, int volume, int balance)
		{
            ICVApplication.AppLogger.Trace("");
			MethodInfo methodInfo = new SetAudioVolumeDelegate(SetAudioVolume).Method;
			// volume and balance are sent without a range check on this side.
			object[] inParams = new object[] { actXKey, instance_id, volume, balance};
			ICVAPIMessage inMessage = CreateMessageData(inParams, methodInfo);
			return ((bool)(DataContractUtil.toObject(SMsg(inMessage).ApiReturn, methodInfo.ReturnType)));
		}
		
		/// <summary>
        /// This method is Set Video Rect.
        /// </summary>
        /// <param name="actXKey">ActiveX　Indexes.(ActiveX instance created.Initial Value :SDK_ACTIVEX_NO1 = "1")　SDK_ACTIVEX_NO1 = "1"
        ///
        ///　SDK_ACTIVEX_NO2 = "2"
        ///
        ///　SDK_ACTIVEX_NO3 = "3"
        ///
        ///　SDK_ACTIVEX_NO4 = "4"</param>
        /// <param name="id">Id</param>
        /// <param name="width">Width</param>
        /// <param name="height">Height</param>
        /// <param name="left">Left</param>
        /// <param name="top">Top</param>
        /// <return>bool TRUE=PROC OK FALSE=PROCNG</return>
        [global::System.Reflection.Obfuscation(Exclude=false, Feature="-rename")]
        [ICVAPIAttribute(20, MsgSyncType.Sync)]
		public bool SetVideoRect(string actXKey, int id, int width, int height, int left, int top)
		{
            ICVApplication.AppLogger.Trace("");
			MethodInfo methodInfo = new SetVideoRectDelegate(SetVideoRect).Method;
			// The order of the values is width, height, left, top, which is the same order
			// AddVideoWindow uses after its id.
			object[] inParams = new object[] { actXKey, id, width, height, left, top};
			ICVAPIMessage inMessage = CreateMessageData(inParams, methodInfo);
			return ((bool)(DataContractUtil.toObject(SMsg(inMessage).ApiReturn, methodInfo.ReturnType)));
		}
		
		/// <summary>
        /// This method is Fs Open.
        /// </summary>
        /// <param name="actXKey">ActiveX　Indexes.(ActiveX instance created.Initial Value :SDK_ACTIVEX_NO1 = "1")　SDK_ACTIVEX_NO1 = "1"
        ///
        ///　SDK_ACTIVEX_NO2 = "2"
        ///
        ///　SDK_ACTIVEX_NO3 = "3"
        ///
        ///　SDK_ACTIVEX_NO4 = "4"</param>
        /// <param name="url">URL</param>
        /// <param name="openflag">O_WRONLY=1,O_RDONLY=0,O_CREAT=64 ,O_TRUNC=512</param>
        /// <param name="carset">ShiftJISUnicodeAUTO</param>
        /// <return>int fd</return>
        [global::System.Reflection.Obfuscation(Exclude=false, Feature="-rename")]
        [ICVAPIAttribute(21, MsgSyncType.Sync)]
		public int FsOpen(string actXKey, string url, int openflag, string carset)
		{
            ICVApplication.AppLogger.Trace("");
			MethodInfo methodInfo = new FsOpenDelegate(FsOpen).Method;
			// openflag is passed through as one int. Combinations of the documented values, for
			// example 1 | 64 | 512 = 577 for write, create and truncate, are formed by the caller
			// before the call.
			object[] inParams = new object[] { actXKey, url, openflag, carset};
			ICVAPIMessage inMessage = CreateMessageData(inParams, methodInfo);
			// The returned fd is the value that the FsClose, FsRead and FsSeekD calls expect.
			return ((int)(DataContractUtil.toObject(SMsg(inMessage).ApiReturn, methodInfo.ReturnType)));
		}
		
		/// <summary>
        /// This method is Fs Close.
        /// </summary>
        /// <param name="actXKey">ActiveX　Indexes.(ActiveX instance created.Initial Value :SDK_ACTIVEX_NO1 = "1")　SDK_ACTIVEX_NO1 = "1"
        ///
        ///　SDK_ACTIVEX_NO2 = "2"
        ///
        ///　SDK_ACTIVEX_NO3 = "3"
        ///
        ///　SDK_ACTIVEX_NO4 = "4"</param>
        /// <param name="fd">FD</param>
        [global::System.Reflection.Obfuscation(Exclude=false, Feature="-rename")]
        [ICVAPIAttribute(22, MsgSyncType.Sync)]
		public void FsClose(string actXKey, int fd)
		{
            ICVApplication.AppLogger.Trace("");
			MethodInfo methodInfo = new FsCloseDelegate(FsClose).Method;
			object[] inParams = new object[] { actXKey, fd};
			ICVAPIMessage inMessage = CreateMessageData(inParams, methodInfo);
			// The reply is not examined, so a failed close is invisible to the caller unless SMsg
			// itself throws.
			ICVAPIResponse apiRes = SMsg(inMessage);
		}
		
		/// <summary>
        /// This method is Fs Get Size D.<br/>
        /// </summary>
        /// <param name="actXKey">ActiveX　Indexes.(ActiveX instance created.Initial Value :SDK_ACTIVEX_NO1 = "1")　SDK_ACTIVEX_NO1 = "1"
        ///
        ///　SDK_ACTIVEX_NO2 = "2"
        ///
        ///　SDK_ACTIVEX_NO3 = "3"
        ///
        ///　SDK_ACTIVEX_NO4 = "4"</param>
        /// <param name="url">ファイルのパス</param>
        /// <return>double ファイルサイズ(バイト)<br/>
        /// </return>
        [global::System.Reflection.Obfuscation(Exclude=false, Feature="-rename")]
        [ICVAPIAttribute(23, MsgSyncType.Sync)]
		public double FsGetSizeD(string actXKey, string url)
		{
            ICVApplication.AppLogger.Trace("");
			MethodInfo methodInfo = new FsGetSizeDDelegate(FsGetSizeD).Method;
			object[] inParams = new object[] { actXKey, url};
			ICVAPIMessage inMessage = CreateMessageData(inParams, methodInfo);
			// The size comes back as a double, so sizes above the int range can still be
			// represented.
			return ((double)(DataContractUtil.toObject(SMsg(inMessage).ApiReturn, methodInfo.ReturnType)));
		}
		
		/// <summary>
        /// This method is Fs Read.
        /// </summary>
        /// <param name="actXKey">ActiveX　Indexes.(ActiveX instance created.Initial Value :SDK_ACTIVEX_NO1 = "1")　SDK_ACTIVEX_NO1 = "1"
        ///
        ///　SDK_ACTIVEX_NO2 = "2"
        ///
        ///　SDK_ACTIVEX_NO3 = "3"
        ///
        ///　SDK_ACTIVEX_NO4 = "4"</param>
        /// <param name="fd">FD</param>
        /// <param name="len">Length</param>
        /// <return>byte[] Data</return>
        [global::System.Reflection.Obfuscation(Exclude=false, Feature="-rename")]
        [ICVAPIAttribute(24, MsgSyncType.Sync)]
		public byte[] FsRead(string actXKey, int fd, int len)
		{
            ICVApplication.AppLogger.Trace("");
			MethodInfo methodInfo = new FsReadDelegate(FsRead).Method;
			// len is the number of bytes requested. The array that comes back may hold a different
			// number of bytes.
			object[] inParams = new object[] { actXKey, fd, len};
			ICVAPIMessage inMessage = CreateMessageData(inParams, methodInfo);
			// A cast to a reference type lets null pass through, so a null reply returns null to
			// the caller instead of throwing. Callers must check for null before reading the data.
			return ((byte[])(DataContractUtil.toObject(SMsg(inMessage).ApiReturn, methodInfo.ReturnType)));
		}
		
		/// <summary>
        /// This method is Fs Seek D.<br/>
        /// </summary>
        /// <param name="actXKey">ActiveX　Indexes.(ActiveX instance created.Initial Value :SDK_ACTIVEX_NO1 = "1")　SDK_ACTIVEX_NO1 = "1"
        ///
        ///　SDK_ACTIVEX_NO2 = "2"
        ///
        ///　SDK_ACTIVEX_NO3 = "3"
        ///
        ///　SDK_ACTIVEX_NO4 = "4"</param>
        /// <param name="fd">ファイルディスクリプタ</param>
        /// <param name="offset">シーク位置(バイト)</param>
        /// <param name="whence">SEEK_CUR = 1
        ///SEEK_END = 2
        ///SEEK_SET = 0
        ///</param>
        /// <return>bool TRUE=PROC OK FALSE=PROCNG</return>
        [global::System.Reflection.Obfuscation(Exclude=false, Feature="-rename")]
        [ICVAPIAttribute(25, MsgSyncType.Sync)]
		public bool FsSeekD(string actXKey, int fd, double offset, int whence)
		{
            ICVApplication.AppLogger.Trace("");
			MethodInfo methodInfo = new FsSeekDDelegate(FsSeekD).Method;
			// offset is a double, which matches the double returned by FsGetSizeD. whence uses the
			// documented values 0, 1 and 2.
			object[] inParams = new object[] { actXKey, fd, offset, whence};
			ICVAPIMessage inMessage = CreateMessageData(inParams, methodInfo);
			return ((bool)(DataContractUtil.toObject(SMsg(inMessage).ApiReturn, methodInfo.ReturnType)));
		}
		
		/// <summary>
        /// This method is Fs Get URL.
        /// </summary>
        /// <param name="actXKey">ActiveX　Indexes.(ActiveX instance created.Initial Value :SDK_ACTIVEX_NO1 = "1")　SDK_ACTIVEX_NO1 = "1"
        ///
        ///　SDK_ACTIVEX_NO2 = "2"
        ///
        ///　SDK_ACTIVEX_NO3 = "3"
        ///
        ///　SDK_ACTIVEX_NO4 = "4"</param>
        /// <param name="url">URL or Path</param>
        /// <param name="carset">ShiftJISUnicodeAUTO</param>
        /// <return>string URL</return>
        [global::System.Reflection.Obfuscation(Exclude=false, Feature="-rename")]
        [ICVAPIAttribute(26, MsgSyncType.Sync)]
		public string FsGetURL(string actXKey, string url, string carset)
		{
            ICVApplication.AppLogger.Trace("");
			MethodInfo methodInfo = new FsGetURLDelegate(FsGetURL).Method;
			object[] inParams = new object[] { actXKey, url, carset};
			ICVAPIMessage inMessage = CreateMessageData(inParams, methodInfo);
			// Like byte[], string is a reference type, so a null reply is returned as null rather
			// than throwing.
			return ((string)(DataContractUtil.toObject(SMsg(inMessage).ApiReturn, methodInfo.ReturnType)));
		}
		
		/// <summary>
        /// This method is Fs Delete.
        /// </summary>
        /// <param name="actXKey">ActiveX　Indexes.(ActiveX instance created.Initial Value :SDK_ACTIVEX_NO1 = "1")　SDK_ACTIVEX_NO1 = "1"
        ///
        ///　SDK_ACTIVEX_NO2 = "2"
        ///
        ///　SDK_ACTIVEX_NO3 = "3"
        ///
        ///　SDK_ACTIVEX_NO4 = "4"</param>
        /// <param name="url">URL</param>
        /// <param name="status">status</param>
        /// <return>bool TRUE=PROC OK FALSE=PROC NG</return>
        [global::System.Reflection.Obfuscation(Exclude=false, Feature="-rename")]
        [ICVAPIAttribute(27, MsgSyncType.Sync)]
		public bool FsDelete(string actXKey, string url, out int status)
		{
            ICVApplication.AppLogger.Trace("");
			// The out parameter must be assigned before it can be read, so it is set to 0 here
			// only so that it can be placed into the parameter array below. The value actually
			// returned to the caller is the one read back from the response further down, not this
			// placeholder.
			status = 0;
			MethodInfo methodInfo = new FsDeleteDelegate(FsDelete).Method;
			// status is included so that the array lines up position by position with the method
			// signature, which has three parameters. Its value at this point is always the 0
			// assigned just above, so nothing the caller held in the variable is sent.
			object[] inParams = new object[] { actXKey, url, status};
			ICVAPIMessage inMessage = CreateMessageData(inParams, methodInfo);
			// The response is kept in a local here, unlike the other methods that return a value,
			// because it is read twice: once for the out data and once for the return value.
			ICVAPIResponse apiRes = SMsg(inMessage);
			// The out values are recovered from the response's out data using the same method
			// description that built the request. The result is therefore expected to follow the
			// order of the method's out parameters.
			object[] outParams = CreateResponseOutParam(apiRes.ApiOutData, methodInfo);
			// Index 0 holds the only out parameter, status. The unboxing cast throws if that slot
			// holds null or anything other than a boxed int, and in that case status keeps the 0
			// assigned at the top. If another out parameter is ever added, this index and the ones
			// that follow must match its position among the out parameters.
			status = (int)outParams[0];
			// The return value is converted from the same response that supplied status, so both
			// values describe a single call. A second request is never sent for the return value.
			return ((bool)(DataContractUtil.toObject(apiRes.ApiReturn, methodInfo.ReturnType)));
		}
		
		/// <summary>
        /// This method is Set Back Color.
        /// </summary>
        /// <param name="actXKey">ActiveX　Indexes.(ActiveX instance created.Initial Value :SDK_ACTIVEX_NO1 = "1")　SDK_ACTIVEX_NO1 = "1"
        ///
        ///　SDK_ACTIVEX_NO2 = "2"
        ///
        ///　SDK_ACTIVEX_NO3 = "3"
        ///
        ///　SDK_ACTIVEX_NO4 = "4"</param>
        /// <param name="instanceId">Instance ID</param>
        /// <param name="color">Color</param>
        /// <return>bool TRUE=PROC OK　FALSE=PROCNG</return>
        [global::System.Reflection.Obfuscation(Exclude=false, Feature="-rename")]
        [ICVAPIAttribute(28, MsgSyncType.Sync)]
		public bool SetBackColor(string actXKey, int instanceId, int color)
		{
            ICVApplication.AppLogger.Trace("");
			MethodInfo methodInfo = new SetBackColorDelegate(SetBackColor).Method;
			object[] inParams = new object[] { actXKey, instanceId, color};
			ICVAPIMessage inMessage = CreateMessageData(inParams, methodInfo);
			return ((bool)(DataContractUtil.toObject(SMsg(inMessage).ApiReturn, methodInfo.ReturnType)));
		}
		
		/// <summary>
        /// This method is Is Alive.
        /// </summary>
        /// <param name="actXKey">ActiveX　Indexes.(ActiveX instance created.Initial Value :SDK_ACTIVEX_NO1 = "1")　SDK_ACTIVEX_NO1 = "1"
        ///
        ///　SDK_ACTIVEX_NO2 = "2"
        ///
        ///　SDK_ACTIVEX_NO3 = "3"
        ///
        ///　SDK_ACTIVEX_NO4 = "4"</param>
        /// <return>bool TRUE=ALIVE　FALSE=DIE</return>
        [global::System.Reflection.Obfuscation(Exclude=false, Feature="-rename")]
        [ICVAPIAttribute(29, MsgSyncType.Sync)]
		public bool IsAlive(string actXKey)
		{
            ICVApplication.AppLogger.Trace("");
			MethodInfo methodInfo = new IsAliveDelegate(IsAlive).Method;
			object[] inParams = new object[] { actXKey};
			ICVAPIMessage inMessage = CreateMessageData(inParams, methodInfo);
			// A reply that converts to null throws here. A process that does not reply is
			// therefore not reported as false by this method.
			return ((bool)(DataContractUtil.toObject(SMsg(inMessage).ApiReturn, methodInfo.ReturnType)));
		}
		
		/// <summary>
        /// This method is Open RTP.
        /// </summary>
        /// <param name="actXKey">ActiveX　Indexes.(ActiveX instance created.Initial Value :SDK_ACTIVEX_NO1 = "1")　SDK_ACTIVEX_NO1 = "1"
        ///
        ///　SDK_ACTIVEX_NO2 = "2"
        ///
        ///　SDK_ACTIVEX_NO3 = "3"
        ///
        ///　SDK_ACTIVEX_NO4 = "4"</param>
        /// <param name="port_no">port</param>
        /// <param name="range">[1-9]、ab &lt; range&lt; ab</param>
        /// <return>bool TRUE=PROC OK FALSE=PROC NG</return>
        [global::System.Reflection.Obfuscation(Exclude=false, Feature="-rename")]
        [ICVAPIAttribute(30, MsgSyncType.Sync)]
		public bool OpenRTP3(string actXKey, int port_no, int range)
		{
            ICVApplication.AppLogger.Trace("");
			MethodInfo methodInfo = new OpenRTP3Delegate(OpenRTP3).Method;
			object[] inParams = new object[] { actXKey, port_no, range};
			ICVAPIMessage inMessage = CreateMessageData(inParams, methodInfo);
			// range is passed without any check on this side.
			return ((bool)(DataContractUtil.toObject(SMsg(inMessage).ApiReturn, methodInfo.ReturnType)));
		}
		
		/// <summary>
        /// This method is VS Start.
        /// </summary>
        /// <param name="actXKey">ActiveX　Indexes.(ActiveX instance created.Initial Value :SDK_ACTIVEX_NO1 = "1")　SDK_ACTIVEX_NO1 = "1"
        ///
        ///　SDK_ACTIVEX_NO2 = "2"
        ///
        ///　SDK_ACTIVEX_NO3 = "3"
        ///
        ///　SDK_ACTIVEX_NO4 = "4"</param>
        /// <param name="appType">VIDEO_STUDY_AP_VID_PLAY "VIDEO_STUDY_AP_VID_PLAY"
        ///VIDEO_STUDY_AP_TWIN_VIDEO_PLAY "VIDEO_STUDY_AP_TWIN_VIDEO_PLAY"
        ///</param>
        /// <return>bool TRUE=PROC OK FASLE=PROC NG</return>
        [global::System.Reflection.Obfuscation(Exclude=false, Feature="-rename")]
        [ICVAPIAttribute(31, MsgSyncType.Sync)]
		public bool VSStart(string actXKey, int appType)
		{
            ICVApplication.AppLogger.Trace("");
			MethodInfo methodInfo = new VSStartDelegate(VSStart).Method;
			// appType is sent as an int, not as the documented name strings. The caller must
			// supply the matching numeric value.
			object[] inParams = new object[] { actXKey, appType};
			ICVAPIMessage inMessage = CreateMessageData(inParams, methodInfo);
			return ((bool)(DataContractUtil.toObject(SMsg(inMessage).ApiReturn, methodInfo.ReturnType)));
		}
		
		/// <summary>
        /// This method is VS Stop.
        /// </summary>
        /// <param name="actXKey">ActiveX　Indexes.(ActiveX instance created.Initial Value :SDK_ACTIVEX_NO1 = "1")　SDK_ACTIVEX_NO1 = "1"
        ///
        ///　SDK_ACTIVEX_NO2 = "2"
        ///
        ///　SDK_ACTIVEX_NO3 = "3"
        ///
        ///　SDK_ACTIVEX_NO4 = "4"</param>
        /// <return>bool TRUE=PROC OK FASLE=PROC NG</return>
        [global::System.Reflection.Obfuscation(Exclude=false, Feature="-rename")]
        [ICVAPIAttribute(32, MsgSyncType.Sync)]
		public bool VSStop(string actXKey)
		{
            ICVApplication.AppLogger.Trace("");
			MethodInfo methodInfo = new VSStopDelegate(VSStop).Method;
			object[] inParams = new object[] { actXKey};
			ICVAPIMessage inMessage = CreateMessageData(inParams, methodInfo);
			// This unboxes to bool, so a null reply throws.
			return ((bool)(DataContractUtil.toObject(SMsg(inMessage).ApiReturn, methodInfo.ReturnType)));
		}
	}
}
