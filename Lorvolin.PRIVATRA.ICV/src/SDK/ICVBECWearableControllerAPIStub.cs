/*
 * Turns each wearable and BWC controller call into a message sent through the inherited SMsg, and
 * turns the reply back into an ordinary C# result. Every public method follows one path: it gets
 * its own MethodInfo through a private delegate with the same signature, packs its arguments into
 * an object array in parameter order, and builds an ICVAPIMessage with the inherited
 * CreateMessageData before sending it. Methods with a return value decode the reply's ApiReturn to
 * mi.ReturnType with DataContractUtil.toObject. Methods with out parameters also read ApiOutData
 * back through CreateResponseOutParam. The ICVAPI attribute on each method ties it to an APIParam
 * number and to a Sync or Async mode.
 */
using System.Collections.Generic;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.APFW.Util;
using Lorvolin.PRIVATRA.ICV.BEC;
using System.Reflection;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
	/// <summary>
	/// ICVBECWearableControllerAPIStubクラス。
	/// </summary>
    [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class ICVBECWearableControllerAPIStub : ICVAPISender, IICVBECWearableControllerAPI
	{
        /// <summary>
        /// API番号（API.csのICVBECWearableControllerAPIの順）
        /// </summary>
        private static class APIParam
        {
            /// <summary>
            /// Each constant is the int value of an ICVBECWearableControllerAPI member, so the
            /// ICVAPI attributes below, which need compile-time constants, carry the same numbers
            /// as that enum; a new call needs its own constant here for its attribute.
            /// </summary>
            public const int WearableController_WearableUploadStart = (int)ICVBECWearableControllerAPI._WearableUploadStart;
            public const int WearableController_SetLED = (int)ICVBECWearableControllerAPI._SetLED;
            public const int WearableController_SetOfficer = (int)ICVBECWearableControllerAPI._SetOfficer;
            public const int WearableController_ClearOfficer = (int)ICVBECWearableControllerAPI._ClearOfficer;
            public const int WearableController_WearableUploadStop = (int)ICVBECWearableControllerAPI._WearableUploadStop;
            public const int WearableController_ScreenChange = (int)ICVBECWearableControllerAPI._ScreenChange;
            public const int WearableController_BWCUSBUploadStart = (int)ICVBECWearableControllerAPI._BWCUSBUploadStart;
            public const int WearableController_SetBWCLED = (int)ICVBECWearableControllerAPI._SetBWCLED;
            public const int WearableController_SetOfficerBWC = (int)ICVBECWearableControllerAPI._SetOfficerBWC;
            public const int WearableController_BWCUSBUploadStop = (int)ICVBECWearableControllerAPI._BWCUSBUploadStop;
            public const int WearableController_BWCWirelessUploadStart = (int)ICVBECWearableControllerAPI._BWCWirelessUploadStart;
            public const int WearableController_BWCWirelessUploadStop = (int)ICVBECWearableControllerAPI._BWCWirelessUploadStop;
            /// <summary>
            /// Constant names here do not always follow the enum member they hold: this one carries
            /// _GetOfficerList and is the number used by GetOfficerList, so pair constants with
            /// methods by the enum member, not by the constant's name.
            /// </summary>
            public const int ICVBWC_Officer4BWCList = (int)ICVBECWearableControllerAPI._GetOfficerList;
            public const int WearableController_IsAllowsEditBWCOfficer = (int)ICVBECWearableControllerAPI._IsAllowsEditBWCOfficer;
            public const int WearableController_IsWearableLicense = (int)ICVBECWearableControllerAPI._IsWearableLicense;
            public const int ICVBWC_BWCWirelessUploadCtrl = (int)ICVBECWearableControllerAPI._BWCWirelessUploadCtrl;
            public const int WearableController_GetBWCInfoForSetOfficer = (int)ICVBECWearableControllerAPI._GetBWCInfoForSetOfficer;
            /// <summary>
            /// Holds _SetBWCInfoForSetOfficer and is the number used by SetBWCInfoForSetOfficer,
            /// whatever its own name suggests.
            /// </summary>
            public const int ICVBWC_UpdateBWCOfficerInfo = (int)ICVBECWearableControllerAPI._SetBWCInfoForSetOfficer;
            public const int WearableController_CreateQRCode = (int)ICVBECWearableControllerAPI._CreateQRCode;
            public const int WearableController_GetQRFiveFieldHistories = (int)ICVBECWearableControllerAPI._GetQRFiveFieldHistories;
        }

		/// <summary>
		/// ICVBECWearableControllerAPIStubクラスのコンストラクタです。
		/// </summary>
		/// <param name="processId">プロセスID</param>
		public ICVBECWearableControllerAPIStub(string processId) : base(processId)
		{
		}

		/// <summary>
		/// Sends a call with no arguments and is marked Async in its attribute; the value SMsg
		/// returns is not read, so nothing from the reply reaches the caller. The delegate is
		/// created only so that its Method property yields this method's MethodInfo, which
		/// CreateMessageData receives together with the empty argument array.
		/// </summary>
		[global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPI(APIParam.WearableController_WearableUploadStart, MsgSyncType.Async)]
		public void WearableUploadStart()
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo mi = new WearableUploadStartDelegate(this.WearableUploadStart).Method;
			object[] inPara = new object[] {  };
			ICVAPIMessage sendICVApiMessage = CreateMessageData(inPara, mi);
			SMsg(sendICVApiMessage);

			return;
		}
		/// <summary>
		/// Its signature must match WearableUploadStart exactly, or creating it above fails to
		/// compile; this holds for every private delegate in this class, and it also makes the
		/// compiler pick the exact method whose MethodInfo is sent.
		/// </summary>
		private delegate void WearableUploadStartDelegate();

		/// <summary>
		/// Sends macAddress as the only argument and decodes ApiReturn from the value SMsg returns
		/// into a ShowErrorInfo, using mi.ReturnType as the target type.
		/// </summary>
		[global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPI(APIParam.WearableController_SetLED, MsgSyncType.Sync)]
		public ShowErrorInfo SetLED(string macAddress)
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo mi = new SetLEDDelegate(this.SetLED).Method;
			object[] inPara = new object[] { macAddress };
			ICVAPIMessage sendICVApiMessage = CreateMessageData(inPara, mi);
			return (ShowErrorInfo)DataContractUtil.toObject(SMsg(sendICVApiMessage).ApiReturn, mi.ReturnType);
		}
		private delegate ShowErrorInfo SetLEDDelegate(string macAddress);

		/// <summary>
		/// inPara holds macAddress and then newOfficerID, the same order as the parameters
		/// described by mi; swapping them would put each value in the other's slot.
		/// </summary>
		[global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPI(APIParam.WearableController_SetOfficer, MsgSyncType.Sync)]
		public ShowErrorInfo SetOfficer(string macAddress, string newOfficerID)
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo mi = new SetOfficerDelegate(this.SetOfficer).Method;
			object[] inPara = new object[] { macAddress, newOfficerID };
			ICVAPIMessage sendICVApiMessage = CreateMessageData(inPara, mi);
			return (ShowErrorInfo)DataContractUtil.toObject(SMsg(sendICVApiMessage).ApiReturn, mi.ReturnType);
		}
		private delegate ShowErrorInfo SetOfficerDelegate(string macAddress, string newOfficerID);

		/// <summary>
		/// Same path as SetLED with macAddress alone; the result is the ShowErrorInfo that the
		/// reply's ApiReturn decodes to.
		/// </summary>
		[global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPI(APIParam.WearableController_ClearOfficer, MsgSyncType.Sync)]
		public ShowErrorInfo ClearOfficer(string macAddress)
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo mi = new ClearOfficerDelegate(this.ClearOfficer).Method;
			object[] inPara = new object[] { macAddress };
			ICVAPIMessage sendICVApiMessage = CreateMessageData(inPara, mi);
			return (ShowErrorInfo)DataContractUtil.toObject(SMsg(sendICVApiMessage).ApiReturn, mi.ReturnType);
		}
		private delegate ShowErrorInfo ClearOfficerDelegate(string macAddress);

		/// <summary>
		/// Unlike WearableUploadStart, this method is marked Sync, yet it too discards SMsg's reply
		/// and gives the caller nothing back.
		/// </summary>
		[global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPI(APIParam.WearableController_WearableUploadStop, MsgSyncType.Sync)]
		public void WearableUploadStop()
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo mi = new WearableUploadStopDelegate(this.WearableUploadStop).Method;
			object[] inPara = new object[] {  };
			ICVAPIMessage sendICVApiMessage = CreateMessageData(inPara, mi);
			SMsg(sendICVApiMessage);
			return;
		}
		private delegate void WearableUploadStopDelegate();

		/// <summary>
		/// Sends no arguments; the empty inPara still goes to CreateMessageData together with mi,
		/// and only the decoded ShowErrorInfo comes back.
		/// </summary>
		[global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPI(APIParam.WearableController_ScreenChange, MsgSyncType.Sync)]
		public ShowErrorInfo ScreenChange()
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo mi = new ScreenChangeDelegate(this.ScreenChange).Method;
			object[] inPara = new object[] {  };
			ICVAPIMessage sendICVApiMessage = CreateMessageData(inPara, mi);
			return (ShowErrorInfo)DataContractUtil.toObject(SMsg(sendICVApiMessage).ApiReturn, mi.ReturnType);
		}
		private delegate ShowErrorInfo ScreenChangeDelegate();

		#region BWC
		/// <summary>
		/// Marked Async, while BWCUSBUploadStop below is marked Sync; like WearableUploadStart, it
		/// sends an empty argument list and ignores the reply.
		/// </summary>
		[global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPI(APIParam.WearableController_BWCUSBUploadStart, MsgSyncType.Async)]
		public void BWCUSBUploadStart()
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo mi = new BWCUSBUploadStartDelegate(this.BWCUSBUploadStart).Method;
			object[] inPara = new object[] { };
			ICVAPIMessage sendICVApiMessage = CreateMessageData(inPara, mi);
			SMsg(sendICVApiMessage);

			return;
		}
		private delegate void BWCUSBUploadStartDelegate();

		/// <summary>
		/// Identifies the camera by serial instead of the MAC address that SetLED takes; otherwise
		/// it uses the same send and the same ShowErrorInfo decode.
		/// </summary>
		[global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPI(APIParam.WearableController_SetBWCLED, MsgSyncType.Sync)]
		public ShowErrorInfo SetBWCLED(string serial)
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo mi = new SetBWCLEDDelegate(this.SetBWCLED).Method;
			object[] inPara = new object[] { serial };
			ICVAPIMessage sendICVApiMessage = CreateMessageData(inPara, mi);
			return (ShowErrorInfo)DataContractUtil.toObject(SMsg(sendICVApiMessage).ApiReturn, mi.ReturnType);
		}
		private delegate ShowErrorInfo SetBWCLEDDelegate(string serial);

		/// <summary>
		/// Packs eleven values into inPara in declaration order: serial, newOfficerID, the five
		/// field values, the three name parts and userID, with userID boxed as an int. The array
		/// must stay aligned with the delegate's parameter list, because mi is the only description
		/// of the parameters that CreateMessageData receives alongside the values.
		/// </summary>
		[global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPI(APIParam.WearableController_SetOfficerBWC, MsgSyncType.Sync)]
		public ShowErrorInfo SetOfficerBWC(string serial, string newOfficerID, 
													string field1Value, string field2Value, string field3Value, string field4Value, string field5Value,
													string first, string middle, string last, int userID)
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo mi = new SetOfficerBWCDelegate(this.SetOfficerBWC).Method;
			object[] inPara = new object[] { serial, newOfficerID,
													field1Value, field2Value, field3Value, field4Value, field5Value,
													first, middle, last, userID
			};
			ICVAPIMessage sendICVApiMessage = CreateMessageData(inPara, mi);

			return (ShowErrorInfo)DataContractUtil.toObject(SMsg(sendICVApiMessage).ApiReturn, mi.ReturnType);
		}
		private delegate ShowErrorInfo SetOfficerBWCDelegate(string serial, string newOfficerID,
													string field1Value, string field2Value, string field3Value, string field4Value, string field5Value,
													string first, string middle, string last, int userID);

		/// <summary>
		/// Marked Sync; it sends no arguments and drops the reply, as WearableUploadStop does.
		/// </summary>
		[global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPI(APIParam.WearableController_BWCUSBUploadStop, MsgSyncType.Sync)]
		public void BWCUSBUploadStop()
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo mi = new BWCUSBUploadStopDelegate(this.BWCUSBUploadStop).Method;
			object[] inPara = new object[] { };
			ICVAPIMessage sendICVApiMessage = CreateMessageData(inPara, mi);
			SMsg(sendICVApiMessage);
			return;
		}
		private delegate void BWCUSBUploadStopDelegate();

		/// <summary>
		/// Marked Async like the USB start; BWCWirelessUploadStop below is its Sync counterpart.
		/// </summary>
		[global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPI(APIParam.WearableController_BWCWirelessUploadStart, MsgSyncType.Async)]
		public void BWCWirelessUploadStart()
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo mi = new BWCWirelessUploadStartDelegate(this.BWCWirelessUploadStart).Method;
			object[] inPara = new object[] { };
			ICVAPIMessage sendICVApiMessage = CreateMessageData(inPara, mi);
			SMsg(sendICVApiMessage);
			return;
		}
		private delegate void BWCWirelessUploadStartDelegate();

		/// <summary>
		/// Sends no arguments and returns nothing; no code here reads the value that SMsg returns.
		/// </summary>
		[global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPI(APIParam.WearableController_BWCWirelessUploadStop, MsgSyncType.Sync)]
		public void BWCWirelessUploadStop()
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo mi = new BWCWirelessUploadStopDelegate(this.BWCWirelessUploadStop).Method;
			object[] inPara = new object[] { };
			ICVAPIMessage sendICVApiMessage = CreateMessageData(inPara, mi);
			SMsg(sendICVApiMessage);
			return;
		}
		private delegate void BWCWirelessUploadStopDelegate();

		/// <summary>
		/// The out slot is set to null first because C# does not allow reading an out parameter
		/// before it is assigned, and that null is placed in inPara so the array has one entry per
		/// parameter. The reply is then read twice: ApiOutData becomes outPara through
		/// CreateResponseOutParam using mi, and ApiReturn is decoded as the ShowErrorInfo result.
		/// </summary>
		[global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPI(APIParam.ICVBWC_Officer4BWCList, MsgSyncType.Sync)]
		public ShowErrorInfo GetOfficerList(out List<OfficerInfo4BWC> responselist)
		{
			ICVApplication.AppLogger.Trace("");
			responselist = null;
			MethodInfo mi = new GetOfficerListDelegate(GetOfficerList).Method;
			object[] inPara = new object[] { responselist };
			ICVAPIMessage sendICVApiMessage = CreateMessageData(inPara, mi);

			ICVAPIResponse recvICVApiResponse = SMsg(sendICVApiMessage);
			object[] outPara = CreateResponseOutParam(recvICVApiResponse.ApiOutData, mi);

			// If the decoded value has another type, this cast throws InvalidCastException and the
			// caller gets no result; a null entry passes through as a null list.
			responselist = (List<OfficerInfo4BWC>)outPara[0];
			return (ShowErrorInfo)DataContractUtil.toObject(recvICVApiResponse.ApiReturn, mi.ReturnType);
		}
		private delegate ShowErrorInfo GetOfficerListDelegate(out List<OfficerInfo4BWC> responselist);

		/// <summary>
		/// The decoded reply is unboxed with (bool), so DataContractUtil.toObject must yield a
		/// boxed bool; a null there throws NullReferenceException instead of returning false.
		/// </summary>
		[global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPI(APIParam.WearableController_IsAllowsEditBWCOfficer, MsgSyncType.Sync)]
		public bool IsAllowsEditBWCOfficer()
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo mi = new IsAllowsEditBWCOfficerDelegate(this.IsAllowsEditBWCOfficer).Method;
			object[] inPara = new object[] { };
			ICVAPIMessage sendICVApiMessage = CreateMessageData(inPara, mi);
			return (bool)DataContractUtil.toObject(SMsg(sendICVApiMessage).ApiReturn, mi.ReturnType);
		}
		private delegate bool IsAllowsEditBWCOfficerDelegate();

		/// <summary>
		/// Same pattern as IsAllowsEditBWCOfficer: it sends no arguments and unboxes the decoded
		/// ApiReturn as a bool.
		/// </summary>
		[global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPI(APIParam.WearableController_IsWearableLicense, MsgSyncType.Sync)]
		public bool IsWearableLicense()
		{

			ICVApplication.AppLogger.Trace("");
			MethodInfo mi = new IsWearableLicenseDelegate(this.IsWearableLicense).Method;
			object[] inPara = new object[] { };
			ICVAPIMessage sendICVApiMessage = CreateMessageData(inPara, mi);
			return (bool)DataContractUtil.toObject(SMsg(sendICVApiMessage).ApiReturn, mi.ReturnType);
		}
		private delegate bool IsWearableLicenseDelegate();

		/// <summary>
		/// mode is sent as a boxed int with no range check here, so any int value reaches the
		/// receiving side; the answer is unboxed as a bool.
		/// </summary>
		[global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPI(APIParam.ICVBWC_BWCWirelessUploadCtrl, MsgSyncType.Sync)]
		public bool BWCWirelessUploadCtrl(int mode)
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo mi = new BWCWirelessUploadCtrlDelegate(this.BWCWirelessUploadCtrl).Method;
			object[] inPara = new object[] { mode };
			ICVAPIMessage sendICVApiMessage = CreateMessageData(inPara, mi);
			return (bool)DataContractUtil.toObject(SMsg(sendICVApiMessage).ApiReturn, mi.ReturnType);
		}
		private delegate bool BWCWirelessUploadCtrlDelegate(int mode);

		/// <summary>
		/// inPara holds serial and the null placeholder for bwcInfo, one entry for each parameter
		/// in declared order.
		/// </summary>
		[global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPI(APIParam.WearableController_GetBWCInfoForSetOfficer, MsgSyncType.Sync)]
		public ShowErrorInfo GetBWCInfoForSetOfficer(string serial, out BWCInfo4BEC bwcInfo)
		{
			ICVApplication.AppLogger.Trace("");
			bwcInfo = null;
			MethodInfo mi = new GetBWCInfoForSetOfficerDelegate(this.GetBWCInfoForSetOfficer).Method;
			object[] inPara = new object[] { serial, bwcInfo };
			ICVAPIMessage sendICVApiMessage = CreateMessageData(inPara, mi);

			ICVAPIResponse recvICVApiResponse = SMsg(sendICVApiMessage);
			object[] outPara = CreateResponseOutParam(recvICVApiResponse.ApiOutData, mi);

			// Reads outPara[0] as bwcInfo even though serial is the first parameter, so this code
			// relies on outPara counting out parameters alone, in their declared order.
			bwcInfo = (BWCInfo4BEC)outPara[0];
			return (ShowErrorInfo)DataContractUtil.toObject(recvICVApiResponse.ApiReturn, mi.ReturnType);
		}
		private delegate ShowErrorInfo GetBWCInfoForSetOfficerDelegate(string serial, out BWCInfo4BEC bwcInfo);

		/// <summary>
		/// Sends the UpdateBWCOfficerInfo object, userID and officerID in that order; there are no
		/// out parameters, so only ApiReturn is decoded.
		/// </summary>
		[global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPI(APIParam.ICVBWC_UpdateBWCOfficerInfo, MsgSyncType.Sync)]
		public ShowErrorInfo SetBWCInfoForSetOfficer(UpdateBWCOfficerInfo bwcInfo, int userID, string officerID)
		{
			ICVApplication.AppLogger.Trace("");
			MethodInfo mi = new SetBWCInfoForSetOfficerDelegate(this.SetBWCInfoForSetOfficer).Method;
			object[] inPara = new object[] { bwcInfo, userID, officerID };
			ICVAPIMessage sendICVApiMessage = CreateMessageData(inPara, mi);
			return (ShowErrorInfo)DataContractUtil.toObject(SMsg(sendICVApiMessage).ApiReturn, mi.ReturnType);
		}
		private delegate ShowErrorInfo SetBWCInfoForSetOfficerDelegate(UpdateBWCOfficerInfo bwcInfo, int userID, string officerID);

		/// <summary>
		/// Takes two inputs and returns three out paths; the outs are set to null first so they can
		/// fill the last three of the five inPara slots.
		/// </summary>
		[global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPI(APIParam.WearableController_CreateQRCode, MsgSyncType.Sync)]
		public ShowErrorInfo CreateQRCode(WCAMQRCode officerInfo, int userId, out string bmpPathSmall, out string bmpPathMedium, out string bmpPathLarge)
		{
			ICVApplication.AppLogger.Trace("");
			bmpPathSmall = null;
			bmpPathMedium = null;
			bmpPathLarge = null;
			MethodInfo mi = new CreateQRCodeDelegate(this.CreateQRCode).Method;
			object[] inPara = new object[] { officerInfo, userId, bmpPathSmall, bmpPathMedium, bmpPathLarge };
			ICVAPIMessage sendICVApiMessage = CreateMessageData(inPara, mi);

			ICVAPIResponse recvICVApiResponse = SMsg(sendICVApiMessage);
			object[] outPara = CreateResponseOutParam(recvICVApiResponse.ApiOutData, mi);

			// outPara indices 0, 1 and 2 map to small, medium and large in the order the out
			// parameters are declared, not to their positions 2, 3 and 4 in inPara.
			bmpPathSmall = (string)outPara[0];
			bmpPathMedium = (string)outPara[1];
			bmpPathLarge = (string)outPara[2];

			return (ShowErrorInfo)DataContractUtil.toObject(recvICVApiResponse.ApiReturn, mi.ReturnType);
		}
		private delegate ShowErrorInfo CreateQRCodeDelegate(WCAMQRCode officerInfo, int userId, out string bmpPathSmall, out string bmpPathMedium, out string bmpPathLarge);

		/// <summary>
		/// All five parameters are out, so inPara is five nulls and the histories come only from
		/// ApiOutData, while ApiReturn is still decoded as the ShowErrorInfo result.
		/// </summary>
		[global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPI(APIParam.WearableController_GetQRFiveFieldHistories, MsgSyncType.Sync)]
		public ShowErrorInfo GetQRFiveFieldHistories(out List<string> fiveField1History, out List<string> fiveField2History, out List<string> fiveField3History, out List<string> fiveField4History, out List<string> fiveField5History)
		{
			ICVApplication.AppLogger.Trace("");
			fiveField1History = null;
			fiveField2History = null;
			fiveField3History = null;
			fiveField4History = null;
			fiveField5History = null;
			MethodInfo mi = new GetQRFiveFieldHistoriesDelegate(this.GetQRFiveFieldHistories).Method;
			object[] inPara = new object[] { fiveField1History, fiveField2History, fiveField3History, fiveField4History, fiveField5History };
			ICVAPIMessage sendICVApiMessage = CreateMessageData(inPara, mi);

			ICVAPIResponse recvICVApiResponse = SMsg(sendICVApiMessage);
			object[] outPara = CreateResponseOutParam(recvICVApiResponse.ApiOutData, mi);

			// Each list is taken from outPara by position, 0 through 4; reordering the out
			// parameters in both the method and the delegate would change which history lands in
			// which variable.
			fiveField1History = (List<string>)outPara[0];
			fiveField2History = (List<string>)outPara[1];
			fiveField3History = (List<string>)outPara[2];
			fiveField4History = (List<string>)outPara[3];
			fiveField5History = (List<string>)outPara[4];

			return (ShowErrorInfo)DataContractUtil.toObject(recvICVApiResponse.ApiReturn, mi.ReturnType);
		}
		private delegate ShowErrorInfo GetQRFiveFieldHistoriesDelegate(out List<string> fiveField1History, out List<string> fiveField2History, out List<string> fiveField3History, out List<string> fiveField4History, out List<string> fiveField5History);

		#endregion
	}
}
