/*
 * Forwards each call on the upload-service interface as a message instead of doing the work here.
 * Every public method logs a trace entry and gets its own MethodInfo through a private delegate
 * with the same signature. It packs its arguments into an object array in parameter order and
 * passes both to CreateMessageData from the ICVAPISender base. The message then goes out through
 * SMsg. SYNC methods convert the reply's ApiReturn to the declared return type and cast it, while
 * ASYNC methods return void and ignore the reply.
 */
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.APFW.Util;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// Client stub for IICVBWCUploadServiceAPI with no fields of its own. The ICVAPI numbers below
    /// are distinct and run 0 through 12 in declaration order, each paired with a SYNC or ASYNC
    /// mode.
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "-rename")]
    public class ICVBWCUploadServiceAPIStub : ICVAPISender, IICVBWCUploadServiceAPI
    {
        /// <summary>
        /// Passes processId straight to the ICVAPISender base; the stub does no setup of its own.
        /// </summary>
        public ICVBWCUploadServiceAPIStub(string processId)
            : base(processId)
        {

        }

        /// <summary>
        /// Built from the GetBWCInfos method group, this delegate selects that exact method, and
        /// its Method property yields the MethodInfo describing the call. If the method's
        /// parameters or return type change, this delegate must change too, or the conversion stops
        /// compiling.
        /// </summary>
        private delegate BWCInfo4FE[] GetBWCInfosDelegate(string uploadMode, string serial);
        /// <summary>
        /// Gets the BWC infos.
        /// </summary>
        /// <param name="uploadMode">The upload mode.</param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(0, MsgSyncType.SYNC)]
        public BWCInfo4FE[] GetBWCInfos(string uploadMode, string serial)
        {
            // Logs an entry with an empty message on every call, before the message is built.
            ICVApplication.AppLogger.Trace("");

            // mi has two uses: it describes the call to CreateMessageData, and its ReturnType
            // drives the conversion of the reply below.
            MethodInfo mi = new GetBWCInfosDelegate(GetBWCInfos).Method;
            // Arguments are listed in the same order as the method's parameters, so position i
            // lines up with parameter i of mi.
            object[] args = new object[] 
            {
                uploadMode,
                serial,
            };
            ICVAPIMessage rm = CreateMessageData(args, mi);
            // The return value is read from SMsg's reply, so the caller gets data only once that
            // reply exists. Because BWCInfo4FE[] is an array, a null conversion result is returned
            // as null rather than throwing.
            return (BWCInfo4FE[])DataContractUtil.toObject(SMsg(rm).ApiReturn, mi.ReturnType);
        }

        private delegate bool SetOfficerInfoDelegate(string uploadMode, UpdateBWCOfficerInfo officerInfo);
        /// <summary>
        /// Sets the officer information.
        /// </summary>
        /// <param name="uploadMode">The upload mode.</param>
        /// <param name="officerInfo">The officer information.</param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(1, MsgSyncType.SYNC)]
        public bool SetOfficerInfo(string uploadMode, UpdateBWCOfficerInfo officerInfo)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo mi = new SetOfficerInfoDelegate(SetOfficerInfo).Method;
            object[] args = new object[] 
            {
                uploadMode,
                officerInfo
            };
            ICVAPIMessage rm = CreateMessageData(args, mi);
            // The bool cast unboxes the converted object. If the conversion yields null, it throws
            // instead of returning false.
            return (bool)DataContractUtil.toObject(SMsg(rm).ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// This delegate has six parameters, and the args array below must list all six in this
        /// order, including the two trailing bool flags, to stay consistent with mi.
        /// </summary>
        private delegate void StartImportDelegate(string uploadMode, string serial, bool isBWCmk4, string excludedEventFolder, bool boClassifyCheckEnabled, bool boExecFirmwareUpdate);
        /// <summary>
        /// Starts the import.
        /// </summary>
        /// <param name="uploadMode">The upload mode.</param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(2, MsgSyncType.ASYNC)]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        public void StartImport(string uploadMode, string serial, bool isBWCmk4, string excludedEventFolder, bool boClassifyCheckEnabled, bool boExecFirmwareUpdate)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo mi = new StartImportDelegate(StartImport).Method;
            object[] args = new object[] 
            {
                uploadMode,
                serial,
                isBWCmk4,
                excludedEventFolder,
                boClassifyCheckEnabled,
                boExecFirmwareUpdate
            };
            ICVAPIMessage rm = CreateMessageData(args, mi);
            // This call is ASYNC, so the reply from SMsg is discarded and the caller gets no
            // result or status back for the import.
            SMsg(rm);
        }

        private delegate void CancelImportDelegate(string uploadMode, string serial);
        /// <summary>
        /// Cancels the import.
        /// </summary>
        /// <param name="uploadMode">The upload mode.</param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(3, MsgSyncType.ASYNC)]
        public void CancelImport(string uploadMode, string serial)
        {
            ICVApplication.AppLogger.Trace("");

            // The pattern matches StartImport: the message carries uploadMode and serial, and
            // nothing comes back to the caller.
            MethodInfo mi = new CancelImportDelegate(CancelImport).Method;
            object[] args = new object[] 
            {
                uploadMode,
                serial
            };
            ICVAPIMessage rm = CreateMessageData(args, mi);
            SMsg(rm);
        }

        private delegate int RefreshBWCBatteryDelegate(string uploadMode, string serial);
        /// <summary>
        /// Refreshes the BWC battery.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(4, MsgSyncType.SYNC)]
        public int RefreshBWCBattery(string uploadMode, string serial)
        {
            ICVApplication.AppLogger.Trace("");

            // The int return follows the same unboxing rule as SetOfficerInfo, so a null
            // conversion result throws rather than yielding 0.
            MethodInfo mi = new RefreshBWCBatteryDelegate(RefreshBWCBattery).Method;
            object[] args = new object[] 
            {
                uploadMode,
                serial,
            };
            ICVAPIMessage rm = CreateMessageData(args, mi);
            return (int)DataContractUtil.toObject(SMsg(rm).ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// This has the same parameter types as SetOfficerInfoDelegate but stays separate, because
        /// each delegate is bound to its own method and so yields that method's MethodInfo.
        /// </summary>
        private delegate bool SetFiveFieldInfoDelegate(string uploadMode, UpdateBWCOfficerInfo officerInfo);
        /// <summary>
        /// Sets the Five Field information.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(5, MsgSyncType.SYNC)]
        public bool SetFiveFieldInfo(string uploadMode, UpdateBWCOfficerInfo officerInfo)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo mi = new SetFiveFieldInfoDelegate(SetFiveFieldInfo).Method;
            object[] args = new object[] 
            {
                uploadMode,
                officerInfo
            };
            ICVAPIMessage rm = CreateMessageData(args, mi);
            // Although the arguments look the same as SetOfficerInfo's, mi here is
            // SetFiveFieldInfo's own MethodInfo, with ICVAPI number 5 rather than 1.
            return (bool)DataContractUtil.toObject(SMsg(rm).ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// The delegate only has to match the signature, not the name; it is bound to
        /// BWCFirmwareUdateConfirmResult as that method is spelled.
        /// </summary>
        private delegate void BWCFirmwareUdateConfirmResultDelegate(string serial, BWCFirmwareUpdateConfirmYesNoResult result);
        /// <summary>
        /// Notice BWC firmware result.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(6, MsgSyncType.ASYNC)]
        public void BWCFirmwareUdateConfirmResult(string serial, BWCFirmwareUpdateConfirmYesNoResult result)
        {
            ICVApplication.AppLogger.Trace("");

            // Message Body構築
            MethodInfo mi = new BWCFirmwareUdateConfirmResultDelegate(BWCFirmwareUdateConfirmResult).Method;
            // Here serial comes first and no uploadMode is sent, unlike most of the earlier
            // methods.
            object[] args = new object[]
                            {
                                serial,
                                result
                            };
            ICVAPIMessage rm = CreateMessageData(args, mi);

            // メソッド呼び出し
            SMsg(rm);
        }

        /// <summary>
        /// isChecked is boxed into the args array as a bool next to serial. The call is ASYNC, so
        /// no confirmation returns.
        /// </summary>
        private delegate void BWCFirmwareUdateCheckBoxCheckedChangedDelegate(string serial, bool isChecked);
        /// <summary>
        /// Notice BWC firmware check box changed.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(7, MsgSyncType.ASYNC)]
        public void BWCFirmwareUdateCheckBoxCheckedChanged(string serial, bool isChecked)
        {
            ICVApplication.AppLogger.Trace("");

            // Message Body構築
            MethodInfo mi = new BWCFirmwareUdateCheckBoxCheckedChangedDelegate(BWCFirmwareUdateCheckBoxCheckedChanged).Method;
            object[] args = new object[]
                            {
                                serial,
                                isChecked
                            };
            ICVAPIMessage rm = CreateMessageData(args, mi);

            // メソッド呼び出し
            SMsg(rm);
        }

        /// <summary>
        /// From this method on, most ICVAPI attributes take a third argument: 3 here and on the
        /// later methods except GetServiceInfo, which passes 0.
        /// </summary>
        private delegate BWCUpSvcStatus CanStartUploadDelegate(string serial);
        /// <summary>
        /// Can start upload?
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(8, MsgSyncType.SYNC, 3)]
        public BWCUpSvcStatus CanStartUpload(string serial)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo mi = new CanStartUploadDelegate(CanStartUpload).Method;
            object[] args = new object[] 
            {
                serial,
            };
            ICVAPIMessage rm = CreateMessageData(args, mi);
            // ApiReturn is converted to mi.ReturnType, which is BWCUpSvcStatus itself, and then
            // cast to that same type.
            return (BWCUpSvcStatus)DataContractUtil.toObject(SMsg(rm).ApiReturn, mi.ReturnType);
        }

        private delegate void SetUploadModeDelegate(string uploadMode, string serial);
        /// <summary>
        /// Sets the upload mode.
        /// </summary>
        /// <param name="uploadMode">The upload mode.</param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(9, MsgSyncType.ASYNC, 3)]
        public void SetUploadMode(string uploadMode, string serial)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo mi = new SetUploadModeDelegate(SetUploadMode).Method;
            object[] args = new object[] 
            {
                uploadMode,
                serial
            };
            // Even though this call sets state, it is ASYNC, so the caller cannot tell from the
            // return whether the mode was applied.
            ICVAPIMessage rm = CreateMessageData(args, mi);
            SMsg(rm);
        }

        private delegate BWCInfo4FE[] GetBWCInfosForProgressDelegate();
        /// <summary>
        /// Gets the BWC infos for progress.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(10, MsgSyncType.SYNC, 3)]
        public BWCInfo4FE[] GetBWCInfosForProgress()
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo mi = new GetBWCInfosForProgressDelegate(GetBWCInfosForProgress).Method;
            // A parameterless call still passes an empty array rather than null, so
            // CreateMessageData always gets an args array.
            object[] args = new object[] 
            {
            };
            ICVAPIMessage rm = CreateMessageData(args, mi);
            return (BWCInfo4FE[])DataContractUtil.toObject(SMsg(rm).ApiReturn, mi.ReturnType);
        }

        private delegate BWCUploadServiceInfo GetServiceInfoDelegate();
        /// <summary>
        /// Gets the service information.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(11, MsgSyncType.SYNC, 0)]
        public BWCUploadServiceInfo GetServiceInfo()
        {
            ICVApplication.AppLogger.Trace("");

            // mi comes from a zero-parameter delegate, matching the empty args array below.
            MethodInfo mi = new GetServiceInfoDelegate(GetServiceInfo).Method;
            object[] args = new object[] 
            {
            };
            ICVAPIMessage rm = CreateMessageData(args, mi);
            // The reply is converted to BWCUploadServiceInfo through mi.ReturnType and returned to
            // the caller.
            return (BWCUploadServiceInfo)DataContractUtil.toObject(SMsg(rm).ApiReturn, mi.ReturnType);
        }

        private delegate void NotifyFEStartupTypeDelegate(FEStartupType feStartupType);
        /// <summary>
        /// Notifies the FE startup type.
        /// </summary>
        /// <param name="feStartupType">The FE startup type.</param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(12, MsgSyncType.ASYNC, 3)]
        public void NotifyFEStartupType(FEStartupType feStartupType)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo mi = new NotifyFEStartupTypeDelegate(NotifyFEStartupType).Method;
            object[] args = new object[] 
            {
                feStartupType
            };
            // The single feStartupType argument is boxed into args, like every other argument
            // here.
            ICVAPIMessage rm = CreateMessageData(args, mi);
            // Like the other ASYNC methods, this sends the message and returns without using the
            // reply.
            SMsg(rm);
        }
    }
}
