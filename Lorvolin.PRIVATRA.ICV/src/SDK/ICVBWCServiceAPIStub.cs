/*
 * Turns each call on IICVBWCServiceAPI into an ICVAPIMessage and sends it through the inherited
 * SMsg. GetBWCInfos, SetOfficerInfo and SetLED are tagged MsgSyncType.Sync. Each of them takes
 * ApiReturn from the value SMsg returns and converts it with DataContractUtil.toObject to its
 * declared return type. The other five methods are tagged ASync and ignore what SMsg returns. In
 * every method, the MethodInfo from a self-bound private delegate goes to CreateMessageData, and
 * the Sync methods also use its ReturnType for the conversion.
 */
using System.Reflection;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.APFW.Util;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// Declares no fields of its own; processId goes straight to the ICVAPISender base constructor.
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
	public class ICVBWCServiceAPIStub : ICVAPISender, IICVBWCServiceAPI
	{
		/// <summary>
		/// API番号（API.csのICVBWCServiceAPIの順）
		/// </summary>
		private static class APIEnum
		{
			/// <summary>
			/// These are const fields because attribute arguments must be compile-time values. Each
			/// number is whatever the ICVBWCServiceAPI member it casts holds.
			/// </summary>
			public const int BWCGetBWCInfos = (int)ICVBWCServiceAPI._GetBWCInfos;
			public const int BWCSetOfficerInfo = (int)ICVBWCServiceAPI._SetOfficerInfo;
			public const int BWCSetLED = (int)ICVBWCServiceAPI._SetLED;
			public const int BWCStartImport = (int)ICVBWCServiceAPI._StartImport;
			public const int BWCCancelImport = (int)ICVBWCServiceAPI._CancelImport;
			public const int BWCBWCFirmwareUdateConfirmResult = (int)ICVBWCServiceAPI._BWCFirmwareUdateConfirmResult;
			public const int BWCBWCFirmwareUdateCheckBoxCheckedChanged = (int)ICVBWCServiceAPI._BWCFirmwareUdateCheckBoxCheckedChanged;
			public const int BWCBECLoginLogout = (int)ICVBWCServiceAPI._BECLoginLogout;
		}

		// コンストラクタ
		public ICVBWCServiceAPIStub(string processId)
			: base(processId)
		{
		}

		//--deridget saction--
		private delegate BWCInfo4BEC[] GetBWCInfosDelegate(string uploadMode);
		/// <summary>
		/// The delegates mirror each public method's parameters and return type. Because
		/// GetBWCInfos, SetOfficerInfo and SetLED return values, their delegates do too, so
		/// id.ReturnType is the type used in the conversion.
		/// </summary>
		private delegate bool SetOfficerInfoDelegate(string uploadMode, UpdateBWCOfficerInfo officerInfo);
        private delegate bool SetLEDDelegate(string uploadMode, string serial, int blinkType, int blinkTime);
		private delegate void StartImportDelegate(string uploadMode, string serial, string userId,string password, string encPass, bool boClassifyCheckEnabled, bool boExecFirmwareUpdate);
		private delegate void CancelImportDelegate(string uploadMode, string serial);
		private delegate void BWCFirmwareUdateConfirmResultDelegate(string serial, BWCFirmwareUpdateConfirmYesNoResult result);
		private delegate void BWCFirmwareUdateCheckBoxCheckedChangedDelegate(string serial, bool isChecked);
		private delegate void BECLoginLogoutDelegate(bool flag);

        /// <summary>
        /// Sync call: the returned array is built from the ApiReturn of the value SMsg returns,
        /// converted to BWCInfo4BEC[] using id.ReturnType. If the conversion yields null, the array
        /// cast lets null through to the caller.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(APIEnum.BWCGetBWCInfos, MsgSyncType.Sync)]
		public BWCInfo4BEC[] GetBWCInfos(string uploadMode)
		{
            ICVApplication.AppLogger.Trace("");
			MethodInfo id = new GetBWCInfosDelegate(this.GetBWCInfos).Method;
			object[] arg = { uploadMode };

			// 引数をICVMessageに格納
			ICVAPIMessage msg = this.CreateMessageData(arg, id);

			// 送信
			return (BWCInfo4BEC[])DataContractUtil.toObject(this.SMsg(msg).ApiReturn, id.ReturnType);
		}

        /// <summary>
        /// The (bool) cast unboxes the converted object. If toObject returns null, the cast throws
        /// NullReferenceException instead of returning false.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(APIEnum.BWCSetOfficerInfo, MsgSyncType.Sync)]
		public bool SetOfficerInfo(string uploadMode, UpdateBWCOfficerInfo officerInfo)
		{
            ICVApplication.AppLogger.Trace("");
			MethodInfo id = new SetOfficerInfoDelegate(this.SetOfficerInfo).Method;
			object[] arg = { uploadMode, officerInfo };

			// 引数をICVMessageに格納
			ICVAPIMessage msg = this.CreateMessageData(arg, id);

			// 送信して戻り値を返す
			return (bool)DataContractUtil.toObject(this.SMsg(msg).ApiReturn, id.ReturnType);
		}

        /// <summary>
        /// Sends four arguments and unboxes the reply to bool, the same way as SetOfficerInfo,
        /// including the same behaviour on a null result.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(APIEnum.BWCSetLED, MsgSyncType.Sync)]
        public bool SetLED(string uploadMode, string serial, int blinkType, int blinkTime)
		{
            ICVApplication.AppLogger.Trace("");
			MethodInfo id = new SetLEDDelegate(this.SetLED).Method;
			object[] arg = { uploadMode, serial, blinkType, blinkTime };

			//引数をICVMessageに格納
			ICVAPIMessage msg = this.CreateMessageData(arg, id);

			return (bool)DataContractUtil.toObject(this.SMsg(msg).ApiReturn, id.ReturnType);
		}

        /// <summary>
        /// Asynchronous: the seven arguments, including both password strings and the two flags,
        /// are packed in parameter order and nothing is returned. This method does not report
        /// completion.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(APIEnum.BWCStartImport, MsgSyncType.ASync)]
        public void StartImport(string uploadMode, string serial, string userId, string password, string encPass, bool boClassifyCheckEnabled, bool boExecFirmwareUpdate)
		{
            ICVApplication.AppLogger.Trace("");
			MethodInfo id = new StartImportDelegate(this.StartImport).Method;
            object[] arg = { uploadMode, serial, userId, password, encPass, boClassifyCheckEnabled, boExecFirmwareUpdate };

			//引数をICVMessageに格納
			ICVAPIMessage msg = this.CreateMessageData(arg, id);

            this.SMsg(msg);
		}

        /// <summary>
        /// Sends the mode and serial of the import to cancel. The stub keeps no record of running
        /// imports, so it sends this whether or not StartImport was called before.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(APIEnum.BWCCancelImport, MsgSyncType.ASync)]
        public void CancelImport(string uploadMode, string serial)
		{
            ICVApplication.AppLogger.Trace("");
			MethodInfo id = new CancelImportDelegate(this.CancelImport).Method;
			object[] arg = { uploadMode, serial };

			//引数をICVMessageに格納
			ICVAPIMessage msg = this.CreateMessageData(arg, id);

			//送信
			this.SMsg(msg);
		}

        /// <summary>
        /// Forwards the serial with the BWCFirmwareUpdateConfirmYesNoResult value, boxed in the
        /// array.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(APIEnum.BWCBWCFirmwareUdateConfirmResult, MsgSyncType.ASync)]
        public void BWCFirmwareUdateConfirmResult(string serial, BWCFirmwareUpdateConfirmYesNoResult result)
		{
            ICVApplication.AppLogger.Trace("");
			MethodInfo id = new BWCFirmwareUdateConfirmResultDelegate(this.BWCFirmwareUdateConfirmResult).Method;
			object[] arg = { serial, result };

			//引数をICVMessageに格納
			ICVAPIMessage msg = this.CreateMessageData(arg, id);

			//送信
			this.SMsg(msg);
		}


        /// <summary>
        /// Sends the serial and the new checked state; each change is a separate message.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(APIEnum.BWCBWCFirmwareUdateCheckBoxCheckedChanged, MsgSyncType.ASync)]
        public void BWCFirmwareUdateCheckBoxCheckedChanged(string serial, bool isChecked)
		{
            ICVApplication.AppLogger.Trace("");
			MethodInfo id = new BWCFirmwareUdateCheckBoxCheckedChangedDelegate(this.BWCFirmwareUdateCheckBoxCheckedChanged).Method;
			object[] arg = { serial, isChecked };

			//引数をICVMessageに格納
			ICVAPIMessage msg = this.CreateMessageData(arg, id);

			//送信
			this.SMsg(msg);
		}

        /// <summary>
        /// Forwards the single bool in a one-element array and adds no meaning of its own.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(APIEnum.BWCBECLoginLogout, MsgSyncType.ASync)]
        public void BECLoginLogout(bool flag)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo id = new BECLoginLogoutDelegate(this.BECLoginLogout).Method;
            object[] arg = { flag };

            //引数をICVMessageに格納
            ICVAPIMessage msg = this.CreateMessageData(arg, id);

            //送信
            this.SMsg(msg);
        }

    } // public class ICVBWCServiceAPIStub : ICVAPISender
} // namespace Lorvolin.PRIVATRA.ICV.SDK
