/*
 * Forwards receiver-side events as asynchronous messages through the ICVAPISender base class, with
 * one public method for each member this class implements from IICVActXAPLReceiverAPI. Each method
 * follows the same steps. It gets its own MethodInfo by wrapping itself in a private delegate of
 * identical signature, packs its parameters into an object array in declaration order, passes both
 * to CreateMessageData and sends the result with SMsg. The class declares no fields, and no method
 * here calls another, so the methods can be called in any order. Each method carries an ICVAPI
 * attribute with a distinct number from 0 through 30 and MsgSyncType.ASync. Four of them add a
 * third argument, true, and those four are exactly the ones that make no trace call.
 */
using System.Reflection;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.FESDK;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// The class implements the receiver interface only by forwarding. No method body acts on its
    /// arguments beyond boxing them into the message, so any behaviour for these events lives
    /// wherever the messages are consumed.
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "-rename")]
    public class ICVActXAPLReceiverAPIStub : ICVAPISender, IICVActXAPLReceiverAPI
    {
        /// <summary>
        /// The process id goes straight to the ICVAPISender constructor. This class keeps no copy,
        /// so anything tied to the target process is decided by the base class.
        /// </summary>
        public ICVActXAPLReceiverAPIStub(string processId) : base(processId) { }

        /// <summary>
        /// The delegate is used only to reach the MethodInfo of ActX_OnMetaData. Its parameter list
        /// must match the method exactly, or the method-group conversion in the body stops
        /// compiling. Any change to the public signature therefore has to be made here as well.
        /// </summary>
        private delegate void ActX_OnMetaDataDelegate(string actXKey, int object_num, string timestamp, string strElements);
        /// <summary>
        /// The number in ICVAPI must stay unique within this class. The existing values run 0
        /// through 30, one per method in declaration order, so a new method should take an unused
        /// value.
        /// </summary>
        [ICVAPI(0, MsgSyncType.ASync), Obfuscation(Exclude = false, Feature = "-rename")]
        public void ActX_OnMetaData(string actXKey, int object_num, string timestamp, string strElements)
        {
            // The trace call comes before the message is built, so an entry is written even if
            // CreateMessageData or SMsg throws afterwards.
            ICVApplication.AppLogger.Trace("");

            // Taking Method from a delegate bound to this method yields the MethodInfo of this
            // exact overload without a string lookup. Renaming the method therefore updates the
            // reflection target automatically.
            MethodInfo method = new ActX_OnMetaDataDelegate(ActX_OnMetaData).Method;
            // The elements follow the parameter order of the method: actXKey, object_num,
            // timestamp, strElements. object_num is boxed as an int, so the array holds three
            // strings and one boxed Int32.
            object[] args = { actXKey, object_num, timestamp, strElements };

            // CreateMessageData receives both the values and the MethodInfo. Keeping args in the
            // same order and count as the MethodInfo parameters is the rule every method in this
            // class follows.
            ICVAPIMessage sendData = CreateMessageData(args, method);
            // Sending is the last step, and the method returns nothing, matching the ASync type
            // declared in the attribute.
            SMsg(sendData);
        }

        private delegate void ActX_OnFrameReceivedDelegate(string actXKey, int object_num, string timestamp);
        /// <summary>
        /// Like ActX_OnUTCChanged, ActX_OnTimeChangedMP4 and BWCNet_ScanBroadCastAsyncResponse,
        /// this method passes true as a third ICVAPI argument and makes no trace call.
        /// </summary>
        [ICVAPI(1, MsgSyncType.ASync, true), Obfuscation(Exclude = false, Feature = "-rename")]
        public void ActX_OnFrameReceived(string actXKey, int object_num, string timestamp)
        {
            MethodInfo method = new ActX_OnFrameReceivedDelegate(ActX_OnFrameReceived).Method;
            // Three values for three parameters. With object_num = 5 and timestamp "t", args
            // becomes { actXKey, boxed 5, "t" }.
            object[] args = { actXKey, object_num, timestamp };

            ICVAPIMessage sendData = CreateMessageData(args, method);
            SMsg(sendData);
        }

        private delegate void ActX_OnFlagsChangedDelegate(string actXKey, int object_num, string timestamp, uint gpi, uint flags);
        [ICVAPI(2, MsgSyncType.ASync), Obfuscation(Exclude = false, Feature = "-rename")]
        public void ActX_OnFlagsChanged(string actXKey, int object_num, string timestamp, uint gpi, uint flags)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo method = new ActX_OnFlagsChangedDelegate(ActX_OnFlagsChanged).Method;
            // gpi and flags are boxed as UInt32, not Int32, so they keep the declared uint type of
            // the matching parameters in the MethodInfo.
            object[] args = { actXKey, object_num, timestamp, gpi, flags };

            ICVAPIMessage sendData = CreateMessageData(args, method);
            SMsg(sendData);
        }

        /// <summary>
        /// The delegate has the same parameter list as ActX_OnFlagsChangedDelegate, but each method
        /// needs its own delegate type, because the conversion is checked against the named method.
        /// </summary>
        private delegate void ActX_OnUTCChangedDelegate(string actXKey, int object_num, string timestamp, uint gpi, uint flags);
        [ICVAPI(3, MsgSyncType.ASync, true), Obfuscation(Exclude = false, Feature = "-rename")]
        public void ActX_OnUTCChanged(string actXKey, int object_num, string timestamp, uint gpi, uint flags)
        {
            MethodInfo method = new ActX_OnUTCChangedDelegate(ActX_OnUTCChanged).Method;
            object[] args = { actXKey, object_num, timestamp, gpi, flags };

            ICVAPIMessage sendData = CreateMessageData(args, method);
            SMsg(sendData);
        }

        private delegate void ActX_OnUpEventDelegate(string actXKey, int id, int code);
        [ICVAPI(4, MsgSyncType.ASync), Obfuscation(Exclude = false, Feature = "-rename")]
        public void ActX_OnUpEvent(string actXKey, int id, int code)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo method = new ActX_OnUpEventDelegate(ActX_OnUpEvent).Method;
            // Unlike the object-based events above, this one carries an id and a code as its two
            // integers after actXKey.
            object[] args = { actXKey, id, code };

            ICVAPIMessage sendData = CreateMessageData(args, method);
            SMsg(sendData);
        }

        private delegate void ActX_OnVpuEvConnectDelegate(string actXKey, int handle, string ip, string mac, string systemName, string version);
        [ICVAPI(5, MsgSyncType.ASync), Obfuscation(Exclude = false, Feature = "-rename")]
        public void ActX_OnVpuEvConnect(string actXKey, int handle, string ip, string mac, string systemName, string version)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo method = new ActX_OnVpuEvConnectDelegate(ActX_OnVpuEvConnect).Method;
            // All six parameters are packed, including the four strings for ip, mac, systemName
            // and version. No value is checked or reformatted before sending.
            object[] args = { actXKey, handle, ip, mac, systemName, version };

            ICVAPIMessage sendData = CreateMessageData(args, method);
            SMsg(sendData);
        }

        private delegate void ActX_OnVpuEvDisconnectDelegate(string actXKey, bool isDialogShow);
        [ICVAPI(6, MsgSyncType.ASync), Obfuscation(Exclude = false, Feature = "-rename")]
        public void ActX_OnVpuEvDisconnect(string actXKey, bool isDialogShow)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo method = new ActX_OnVpuEvDisconnectDelegate(ActX_OnVpuEvDisconnect).Method;
            // isDialogShow is boxed as a Boolean, which makes this the only method here that sends
            // a bool.
            object[] args = { actXKey, isDialogShow };

            ICVAPIMessage sendData = CreateMessageData(args, method);
            SMsg(sendData);
        }

        private delegate void ActX_OnVpuEvDisconnectExDelegate(string actXKey, int handle);
        [ICVAPI(7, MsgSyncType.ASync), Obfuscation(Exclude = false, Feature = "-rename")]
        public void ActX_OnVpuEvDisconnectEx(string actXKey, int handle)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo method = new ActX_OnVpuEvDisconnectExDelegate(ActX_OnVpuEvDisconnectEx).Method;
            // This variant sends a handle in place of the bool taken by ActX_OnVpuEvDisconnect.
            // The two methods have separate ICVAPI numbers and delegates.
            object[] args = { actXKey, handle };

            ICVAPIMessage sendData = CreateMessageData(args, method);
            SMsg(sendData);
        }

        private delegate void ActX_OnErrorMessageDelegate(string actXKey, int error_code, string message);
        [ICVAPI(8, MsgSyncType.ASync), Obfuscation(Exclude = false, Feature = "-rename")]
        public void ActX_OnErrorMessage(string actXKey, int error_code, string message)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo method = new ActX_OnErrorMessageDelegate(ActX_OnErrorMessage).Method;
            // error_code and message are forwarded unchanged. The trace entry above does not
            // include them.
            object[] args = { actXKey, error_code, message };

            ICVAPIMessage sendData = CreateMessageData(args, method);
            SMsg(sendData);
        }

        private delegate void ActX_OnReadFileDelegate(string actXKey, int instance_id, string strFileName, int totalFileNum, int readedFileNum);
        [ICVAPI(9, MsgSyncType.ASync), Obfuscation(Exclude = false, Feature = "-rename")]
        public void ActX_OnReadFile(string actXKey, int instance_id, string strFileName, int totalFileNum, int readedFileNum)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo method = new ActX_OnReadFileDelegate(ActX_OnReadFile).Method;
            // The counts are forwarded as given, and no relation between totalFileNum and
            // readedFileNum is enforced here. For example, 3 of 10 files is sent as boxed 10 and
            // boxed 3 after the file name.
            object[] args = { actXKey, instance_id, strFileName, totalFileNum, readedFileNum };

            ICVAPIMessage sendData = CreateMessageData(args, method);
            SMsg(sendData);
        }

        private delegate void ActX_OnFileStatusDelegate(string actXKey, int instance_id, int status);
        [ICVAPI(10, MsgSyncType.ASync), Obfuscation(Exclude = false, Feature = "-rename")]
        public void ActX_OnFileStatus(string actXKey, int instance_id, int status)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo method = new ActX_OnFileStatusDelegate(ActX_OnFileStatus).Method;
            // status travels as a plain int after the instance id.
            object[] args = { actXKey, instance_id, status };

            ICVAPIMessage sendData = CreateMessageData(args, method);
            SMsg(sendData);
        }

        private delegate void VPUNet_TimeoutDelegate(string actXKey);
        [ICVAPI(11, MsgSyncType.ASync), Obfuscation(Exclude = false, Feature = "-rename")]
        public void VPUNet_Timeout(string actXKey)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo method = new VPUNet_TimeoutDelegate(VPUNet_Timeout).Method;
            // Even a single parameter is wrapped in a one-element array, so CreateMessageData
            // always receives an array whose length equals the parameter count.
            object[] args = { actXKey };

            ICVAPIMessage sendData = CreateMessageData(args, method);
            SMsg(sendData);
        }

        private delegate void VPUNet_NotifyDelegate(string actXKey, string[] msgs);
        [ICVAPI(12, MsgSyncType.ASync), Obfuscation(Exclude = false, Feature = "-rename")]
        public void VPUNet_Notify(string actXKey, string[] msgs)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo method = new VPUNet_NotifyDelegate(VPUNet_Notify).Method;
            // msgs is placed as one element, so args has length 2 whatever the size of msgs. The
            // array is not expanded into separate entries, and a null msgs becomes a null second
            // element.
            object[] args = { actXKey, msgs };

            ICVAPIMessage sendData = CreateMessageData(args, method);
            SMsg(sendData);
        }

        private delegate void VPUNet_IndicatorNotify_ConnectRouteDelegate(string actXKey, VPUConnectRoute route);
        [ICVAPI(13, MsgSyncType.ASync), Obfuscation(Exclude = false, Feature = "-rename")]
        public void VPUNet_IndicatorNotify_ConnectRoute(string actXKey, VPUConnectRoute route)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo method = new VPUNet_IndicatorNotify_ConnectRouteDelegate(VPUNet_IndicatorNotify_ConnectRoute).Method;
            // route is placed by reference or boxed, depending on how VPUConnectRoute is declared.
            // The element keeps the declared parameter type either way.
            object[] args = { actXKey, route };

            ICVAPIMessage sendData = CreateMessageData(args, method);
            SMsg(sendData);
        }

        private delegate void VPUNet_IndicatorNotify_OccupiedStateDelegate(string actXKey, VPUOccupiedState state);
        [ICVAPI(14, MsgSyncType.ASync), Obfuscation(Exclude = false, Feature = "-rename")]
        public void VPUNet_IndicatorNotify_OccupiedState(string actXKey, VPUOccupiedState state)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo method = new VPUNet_IndicatorNotify_OccupiedStateDelegate(VPUNet_IndicatorNotify_OccupiedState).Method;
            // state is packed the same way as route in the method above, as the second of two
            // elements.
            object[] args = { actXKey, state };

            ICVAPIMessage sendData = CreateMessageData(args, method);
            SMsg(sendData);
        }

        private delegate void VPUNet_ConnectASync_ResponseDelegate(VpuType vpuType, string ipAddress, ResultCode resWaitNotify, VPUNetConnectRetCD retDetail);
        [ICVAPI(15, MsgSyncType.ASync), Obfuscation(Exclude = false, Feature = "-rename")]
        public void VPUNet_ConnectASync_Response(VpuType vpuType, string ipAddress, ResultCode resWaitNotify, VPUNetConnectRetCD retDetail)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo method = new VPUNet_ConnectASync_ResponseDelegate(VPUNet_ConnectASync_Response).Method;
            // This method has no actXKey parameter, so the array starts with vpuType. The two
            // result values follow ipAddress in the declared order.
            object[] args = { vpuType, ipAddress, resWaitNotify, retDetail };

            ICVAPIMessage sendData = CreateMessageData(args, method);
            SMsg(sendData);
        }

        private delegate void Form_ClickDelegate(int type);
        [ICVAPI(16, MsgSyncType.ASync), Obfuscation(Exclude = false, Feature = "-rename")]
        public void Form_Click(int type)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo method = new Form_ClickDelegate(Form_Click).Method;
            // None of the Form_ methods take an actXKey, so their args arrays begin with type.
            object[] args = { type };

            ICVAPIMessage sendData = CreateMessageData(args, method);
            SMsg(sendData);
        }

        private delegate void Form_DoubleClickDelegate(int type);
        [ICVAPI(17, MsgSyncType.ASync), Obfuscation(Exclude = false, Feature = "-rename")]
        public void Form_DoubleClick(int type)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo method = new Form_DoubleClickDelegate(Form_DoubleClick).Method;
            // The body matches Form_Click except for the delegate, and so the MethodInfo and
            // ICVAPI number that reach CreateMessageData also differ.
            object[] args = { type };

            ICVAPIMessage sendData = CreateMessageData(args, method);
            SMsg(sendData);
        }

        private delegate void Form_DragDropDelegate(int type, string[] files);
        [ICVAPI(18, MsgSyncType.ASync), Obfuscation(Exclude = false, Feature = "-rename")]
        public void Form_DragDrop(int type, string[] files)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo method = new Form_DragDropDelegate(Form_DragDrop).Method;
            // files is the second element as a whole array, in the same way as msgs in
            // VPUNet_Notify, so args has two entries for any number of files.
            object[] args = { type, files };

            ICVAPIMessage sendData = CreateMessageData(args, method);
            SMsg(sendData);
        }

        private delegate void Form_MouseUpDelegate(int type);
        [ICVAPI(19, MsgSyncType.ASync), Obfuscation(Exclude = false, Feature = "-rename")]
        public void Form_MouseUp(int type)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo method = new Form_MouseUpDelegate(Form_MouseUp).Method;
            // This is another single-int Form_ event that relies only on its own delegate to be
            // told apart.
            object[] args = { type };

            ICVAPIMessage sendData = CreateMessageData(args, method);
            SMsg(sendData);
        }

        private delegate void Form_EscapeKeyPressedDelegate(int type);
        [ICVAPI(20, MsgSyncType.ASync), Obfuscation(Exclude = false, Feature = "-rename")]
        public void Form_EscapeKeyPressed(int type)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo method = new Form_EscapeKeyPressedDelegate(Form_EscapeKeyPressed).Method;
            // The packing is identical to the other Form_ key and mouse events.
            object[] args = { type };

            ICVAPIMessage sendData = CreateMessageData(args, method);
            SMsg(sendData);
        }

        private delegate void Form_AltF4KeyPressedDelegate(int type);
        [ICVAPI(21, MsgSyncType.ASync), Obfuscation(Exclude = false, Feature = "-rename")]
        public void Form_AltF4KeyPressed(int type)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo method = new Form_AltF4KeyPressedDelegate(Form_AltF4KeyPressed).Method;
            // The packing is identical to Form_EscapeKeyPressed, and the same rule applies: the
            // number of elements in args equals the number of parameters.
            object[] args = { type };

            ICVAPIMessage sendData = CreateMessageData(args, method);
            SMsg(sendData);
        }

        private delegate void FsWriteASyncResultDelegate(string actXKey, string path, int fd, int len, int dataLen, ResultCode result, string callKey);
        [ICVAPI(22, MsgSyncType.ASync), Obfuscation(Exclude = false, Feature = "-rename")]
        public void FsWriteASyncResult(string actXKey, string path, int fd, int len, int dataLen, ResultCode result, string callKey)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo method = new FsWriteASyncResultDelegate(FsWriteASyncResult).Method;
            // At seven elements this is the largest array in the class. result sits between
            // dataLen and callKey, matching the parameter order, and it must stay there if
            // parameters are reordered.
            object[] args = { actXKey, path, fd, len, dataLen, result, callKey };

            ICVAPIMessage sendData = CreateMessageData(args, method);
            SMsg(sendData);
        }

        private delegate void API_Timeout_DetectedDelegate(string msg);
        [ICVAPI(23, MsgSyncType.ASync), Obfuscation(Exclude = false, Feature = "-rename")]
        public void API_Timeout_Detected(string msg)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo method = new API_Timeout_DetectedDelegate(API_Timeout_Detected).Method;
            // msg is the only parameter and is forwarded unchanged. The trace call above does not
            // include it.
            object[] args = { msg };

            ICVAPIMessage sendData = CreateMessageData(args, method);
            SMsg(sendData);
        }

        private delegate void ReCreateActiveXDelegate(string actXKey);
        [ICVAPI(24, MsgSyncType.ASync), Obfuscation(Exclude = false, Feature = "-rename")]
        public void ReCreateActiveX(string actXKey)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo method = new ReCreateActiveXDelegate(ReCreateActiveX).Method;
            // This is a single actXKey argument, packed the same way as VPUNet_Timeout.
            object[] args = { actXKey };

            ICVAPIMessage sendData = CreateMessageData(args, method);
            SMsg(sendData);
        }

        private delegate void WindowLockDelegate(string actXKey);
        [ICVAPI(25, MsgSyncType.ASync), Obfuscation(Exclude = false, Feature = "-rename")]
        public void WindowLock(string actXKey)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo method = new WindowLockDelegate(WindowLock).Method;
            // This is packed the same way as WindowUnlock below. Only the delegate, and with it
            // the MethodInfo, tells the two messages apart.
            object[] args = { actXKey };

            ICVAPIMessage sendData = CreateMessageData(args, method);
            SMsg(sendData);
        }

        private delegate void WindowUnlockDelegate(string actXKey);
        [ICVAPI(26, MsgSyncType.ASync), Obfuscation(Exclude = false, Feature = "-rename")]
        public void WindowUnlock(string actXKey)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo method = new WindowUnlockDelegate(WindowUnlock).Method;
            // This has the same single-element array as WindowLock, paired with a different
            // MethodInfo and ICVAPI number.
            object[] args = { actXKey };

            ICVAPIMessage sendData = CreateMessageData(args, method);
            SMsg(sendData);
        }

        private delegate void ActX_OnTimeChangedMP4Delegate(string actXKey, int object_num, string timestamp, uint gpi, uint flags);
        /// <summary>
        /// This method takes the same five parameters as ActX_OnUTCChanged and is also one of the
        /// four with a third ICVAPI argument of true and no trace call.
        /// </summary>
        [ICVAPI(27, MsgSyncType.ASync, true), Obfuscation(Exclude = false, Feature = "-rename")]
        public void ActX_OnTimeChangedMP4(string actXKey, int object_num, string timestamp, uint gpi, uint flags)
        {
            MethodInfo method = new ActX_OnTimeChangedMP4Delegate(ActX_OnTimeChangedMP4).Method;
            object[] args = { actXKey, object_num, timestamp, gpi, flags };

            ICVAPIMessage sendData = CreateMessageData(args, method);
            SMsg(sendData);
        }

        private delegate void BWCNet_ScanBroadCastAsyncResponseDelegate(BWCScanInfo result);
        [ICVAPI(28, MsgSyncType.ASync, true), Obfuscation(Exclude = false, Feature = "-rename")]
        public void BWCNet_ScanBroadCastAsyncResponse(BWCScanInfo result)
        {
            MethodInfo method = new BWCNet_ScanBroadCastAsyncResponseDelegate(BWCNet_ScanBroadCastAsyncResponse).Method;
            // result is the only element. This is one of the two methods, with
            // Request_VSDoFormatASyncResult, whose payload is a single result object.
            object[] args = { result };

            ICVAPIMessage sendData = CreateMessageData(args, method);
            SMsg(sendData);
        }

        private delegate void Request_VSDoFormatASyncResultDelegate(ResultCode result);
        [ICVAPI(29, MsgSyncType.ASync), Obfuscation(Exclude = false, Feature = "-rename")]
        public void Request_VSDoFormatASyncResult(ResultCode result)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo method = new Request_VSDoFormatASyncResultDelegate(Request_VSDoFormatASyncResult).Method;
            // The ResultCode value is boxed as its enum type, so it keeps the declared parameter
            // type.
            object[] args = { result };

            ICVAPIMessage sendData = CreateMessageData(args, method);
            SMsg(sendData);
        }

        private delegate void Send_PartialPositionDelegate(int movement);
        [ICVAPI(30, MsgSyncType.ASync), Obfuscation(Exclude = false, Feature = "-rename")]
        public void Send_PartialPosition(int movement)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo method = new Send_PartialPositionDelegate(Send_PartialPosition).Method;
            // movement is forwarded as given, and no range or sign check happens here.
            object[] args = { movement };

            ICVAPIMessage sendData = CreateMessageData(args, method);
            SMsg(sendData);
        }

    }
}
