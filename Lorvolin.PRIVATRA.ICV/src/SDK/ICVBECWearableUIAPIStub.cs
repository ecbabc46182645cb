/*
 * Turns each call on the IICVBECWearableUIAPI interface into a message instead of doing the work
 * here. Every method logs an empty trace entry, takes its own MethodInfo, packs its arguments into
 * an object array, builds an ICVAPIMessage with CreateMessageData from the ICVAPISender base, and
 * passes that message to SMsg. The nine methods carry ICVAPIAttribute numbers 0 to 8, all marked
 * ASYNC, and none returns a value. The private delegates at the end are used only so each method
 * can read its own MethodInfo.
 */
namespace Lorvolin.PRIVATRA.ICV.SDK
{
    using System.Collections.Generic;
    using System.Reflection;
    using Lorvolin.PRIVATRA.ICV.APFW.Core;
    using Lorvolin.PRIVATRA.ICV.BEC;
    [Obfuscation(Exclude = false, Feature = "-rename")]
    public class ICVBECWearableUIAPIStub : ICVAPISender, IICVBECWearableUIAPI {
        /// <summary>
        /// The process id is passed unchanged to the ICVAPISender base, and this class adds no
        /// fields of its own.
        /// </summary>
        public ICVBECWearableUIAPIStub (string processId) : base (processId) {
        }
        /// <summary>
        /// The ICVAPIAttribute below pairs this method with number 0 and the ASYNC sync type;
        /// across the class the numbers run from 0 to 8 without repeats.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(0, MsgSyncType.ASYNC)]
        public void WearableUploadListClear () {
            ICVApplication.AppLogger.Trace("");
            // Building a delegate from the method group and reading its Method gives the
            // MethodInfo of this exact method, checked at compile time, rather than looking it up
            // by a name string.
            MethodInfo methodInfo = new WearableUploadListClearDelegate (this.WearableUploadListClear).Method;
            // A method with no arguments passes an empty array, not null, to CreateMessageData.
            object[] parameters = new object[0];
            ICVAPIMessage message = this.CreateMessageData (parameters, methodInfo);
            this.SMsg (message);
        }
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(1, MsgSyncType.ASYNC)]

        public void WearableUploadListSet(List<WCamInfo> wcamlist) {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new WearableUploadListSetDelegate (this.WearableUploadListSet).Method;
            // The list itself goes into the array. Arguments are placed in the same order as the
            // method's parameters, matching the MethodInfo that is sent with them.
            object[] parameters = new object[] { wcamlist };

            ICVAPIMessage message = this.CreateMessageData (parameters, methodInfo);
            this.SMsg (message);
        }
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(2, MsgSyncType.ASYNC)]
        public void ErrorMessage(ShowErrorInfo resinfo) {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new ErrorMessageDelegate (this.ErrorMessage).Method;
            // A null resinfo is not checked here and is packed into the message as it is.
            object[] parameters = new object[] { resinfo };
            ICVAPIMessage message = this.CreateMessageData (parameters, methodInfo);
            this.SMsg (message);
        }

        /// <summary>
        /// The USB group, numbered 3 to 5, repeats the wearable group's clear, set and error shape
        /// with BWCInfo4BEC lists in place of WCamInfo.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(3, MsgSyncType.ASYNC)]
        public void BWCUSBUploadListClear () {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new BWCUSBUploadListClearDelegate (this.BWCUSBUploadListClear).Method;
            object[] parameters = new object[0];
            ICVAPIMessage message = this.CreateMessageData (parameters, methodInfo);
            this.SMsg (message);
        }
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(4, MsgSyncType.ASYNC)]
        public void BWCUSBUploadListSet(List<BWCInfo4BEC> bwclist) {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new BWCUSBUploadListSetDelegate (this.BWCUSBUploadListSet).Method;
            object[] parameters = new object[] { bwclist };
            ICVAPIMessage message = this.CreateMessageData (parameters, methodInfo);
            this.SMsg (message);
        }
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(5, MsgSyncType.ASYNC)]
        public void ErrorMessageBWCUSB(ShowErrorInfo resinfo) {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new ErrorMessageBWCUSBDelegate (this.ErrorMessageBWCUSB).Method;
            object[] parameters = new object[] { resinfo };
            ICVAPIMessage message = this.CreateMessageData (parameters, methodInfo);
            this.SMsg (message);
        }

        /// <summary>
        /// The wireless group, numbered 6 to 8, follows the same clear, set and error pattern and
        /// shares the USB group's BWCInfo4BEC list type.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(6, MsgSyncType.ASYNC)]
        public void BWCWirelessUploadListClear () {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new BWCWirelessUploadListClearDelegate (this.BWCWirelessUploadListClear).Method;
            object[] parameters = new object[0];
            ICVAPIMessage message = this.CreateMessageData (parameters, methodInfo);
            this.SMsg (message);
        }
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(7, MsgSyncType.ASYNC)]
        public void BWCWirelessUploadListSet(List<BWCInfo4BEC> bwclist) {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new BWCWirelessUploadListSetDelegate (this.BWCWirelessUploadListSet).Method;
            object[] parameters = new object[] { bwclist };
            ICVAPIMessage message = this.CreateMessageData (parameters, methodInfo);
            this.SMsg (message);
        }
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(8, MsgSyncType.ASYNC)]

        public void ErrorMessageBWCWireless(ShowErrorInfo resinfo) {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new ErrorMessageBWCWirelessDelegate (this.ErrorMessageBWCWireless).Method;
            object[] parameters = new object[] { resinfo };
            ICVAPIMessage message = this.CreateMessageData (parameters, methodInfo);
            // The method returns as soon as SMsg does, and no reply is read, which is consistent
            // with the ASYNC marking.
            this.SMsg (message);
        }
        /// <summary>
        /// Each delegate's signature must match its method exactly, or the delegate construction in
        /// that method does not compile; these delegates exist only to obtain a MethodInfo.
        /// </summary>
        private delegate void BWCUSBUploadListClearDelegate();
        private delegate void BWCUSBUploadListSetDelegate(List<BWCInfo4BEC> bwclist);
        private delegate void BWCWirelessUploadListClearDelegate();
        private delegate void BWCWirelessUploadListSetDelegate(List<BWCInfo4BEC> bwclist);
        private delegate void ErrorMessageBWCUSBDelegate(ShowErrorInfo resinfo);
        private delegate void ErrorMessageBWCWirelessDelegate(ShowErrorInfo resinfo);
        private delegate void ErrorMessageDelegate(ShowErrorInfo resinfo);
        private delegate void WearableUploadListClearDelegate();
        private delegate void WearableUploadListSetDelegate(List<WCamInfo> wcamlist);
    }
}
