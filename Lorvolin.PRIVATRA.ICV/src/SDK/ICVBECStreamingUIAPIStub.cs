/*
 * Turns each streaming UI API call into an outgoing message rather than acting on it. Every
 * interface method runs the same steps: write a trace entry, take its own MethodInfo through a
 * private delegate of matching signature, box its arguments into an object array in parameter
 * order, then hand both to the inherited CreateMessageData and pass the result to SMsg. Each
 * method carries an ICVAPI attribute that pairs it with one message number from the nested
 * constants class and marks it Async. No method here assigns a field of this class or returns a
 * value.
 */
using System.Collections.Generic;

using Lorvolin.PRIVATRA.ICV.APFW.Core;

using Lorvolin.PRIVATRA.ICV.BEC;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Extend;
using Lorvolin.PRIVATRA.ICV.FESDK;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// None of the methods below catches an exception. Anything thrown while building or sending a
    /// message reaches whoever called the interface method.
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class ICVBECStreamingUIAPIStub : ICVAPISender, IICVBECStreamingUIAPI
    {
        /// <summary>
        /// API番号（API.csのICVBECStreamingUIAPIの順）
        /// </summary>
        private static class StreamingUIMessageType
        {
            /// <summary>
            /// Each constant is the matching ICVBECStreamingUIAPI member cast to int. A cast of an
            /// enum constant is itself a constant expression, which lets these names appear as
            /// ICVAPI attribute arguments. The values follow the enum, so renumbering the enum
            /// changes every message number here without an edit in this class.
            /// </summary>
            public const int GetVPUComplete = (int)ICVBECStreamingUIAPI._GetVPUComplete;
            public const int StrmCmdOpen = (int)ICVBECStreamingUIAPI._StrmCmdOpen;
            public const int StrmCmdError = (int)ICVBECStreamingUIAPI._StrmCmdError;
            public const int StrmCmdClose = (int)ICVBECStreamingUIAPI._StrmCmdClose;
            public const int ChgTargetLocale = (int)ICVBECStreamingUIAPI._ChgTargetLocale;
            public const int ChgRecordingChannel = (int)ICVBECStreamingUIAPI._ChgRecordingChannel;
            public const int ChgOperationUser = (int)ICVBECStreamingUIAPI._ChgOperationUser;
            public const int ChgTargetStatus = (int)ICVBECStreamingUIAPI._ChgTargetStatus;
            public const int ChgCameraMode = (int)ICVBECStreamingUIAPI._ChgCameraMode;
            public const int ChgStreamingConfig = (int)ICVBECStreamingUIAPI._ChgStreamingConfig;
            public const int ChgAudioMute = (int)ICVBECStreamingUIAPI._ChgAudioMute;
            public const int ChgCamConnectState = (int)ICVBECStreamingUIAPI._ChgCamConnectState;
            public const int FailedStartRec = (int)ICVBECStreamingUIAPI._FailedStartRec;
            public const int ChgCameraSelect = (int)ICVBECStreamingUIAPI._ChgCameraSelect;
            public const int GetStreamWindowInfo = (int)ICVBECStreamingUIAPI._GetStreamWindowInfo;
            public const int ChgIR = (int)ICVBECStreamingUIAPI._ChgIR;
            public const int ChgBacklight = (int)ICVBECStreamingUIAPI._ChgBacklight;
            public const int ChgAutoExposure = (int)ICVBECStreamingUIAPI._ChgAutoExposure;
            public const int ChgEnableAudioChannel = (int)ICVBECStreamingUIAPI._ChgEnableAudioChannel;
            public const int ChgAudioSelect = (int)ICVBECStreamingUIAPI._ChgAudioSelect;
            public const int ChgImageEnhance = (int)ICVBECStreamingUIAPI._ChgImageEnhance;
            public const int ChgBitrate = (int)ICVBECStreamingUIAPI._ChgBitrate;
            public const int ChgResolution = (int)ICVBECStreamingUIAPI._ChgResolution;
            public const int ChgFrameRate = (int)ICVBECStreamingUIAPI._ChgFrameRate;
            public const int ChgPlayingTime = (int)ICVBECStreamingUIAPI._ChgPlayingTime;
            public const int ChgGPIConfig = (int)ICVBECStreamingUIAPI._ChgGPIConfig;
            public const int ChgOfficerInfo = (int)ICVBECStreamingUIAPI._ChgOfficerInfo;
            public const int ChgSpeedUnit = (int)ICVBECStreamingUIAPI._ChgSpeedUnit;
            public const int ChgGPI = (int)ICVBECStreamingUIAPI._ChgGPI;
            public const int ChgRadarGun = (int)ICVBECStreamingUIAPI._ChgRadarGun;
            public const int ChgGPSConfig = (int)ICVBECStreamingUIAPI._ChgGPSConfig;
            public const int ChgRadarGunConfig = (int)ICVBECStreamingUIAPI._ChgRadarGunConfig;
            public const int ChgGPS = (int)ICVBECStreamingUIAPI._ChgGPS;
            /// <summary>
            /// ErrorMessage and AXErrorMessage are separate numbers. Each has its own method with a
            /// different signature, so the two are not interchangeable.
            /// </summary>
            public const int ErrorMessage = (int)ICVBECStreamingUIAPI._ErrorMessage;
            public const int ChgEnableChannel = (int)ICVBECStreamingUIAPI._ChgEnableChannel;
            public const int AXErrorMessage = (int)ICVBECStreamingUIAPI._AXErrorMessage;
            public const int AudioAfterRefresh = (int)ICVBECStreamingUIAPI._AudioAfterRefresh;
            /// <summary>
            /// There is one constant per method in the region below, in the same order. Methods are
            /// paired with constants by name in their attribute, not by position, so nothing
            /// depends on that order.
            /// </summary>
            public const int StrmForceClose = (int)ICVBECStreamingUIAPI._StrmForceClose;
        }

        /// <summary>
        /// The process id is handed to the base sender unchanged. This class keeps no other state,
        /// so each method below depends only on its own arguments.
        /// </summary>
        public ICVBECStreamingUIAPIStub(string processId) : base(processId)
        {
        }

        #region IICVBECStreamingUIAPI メンバ

        /// <summary>
        /// GetVPUComplete is the only send here whose first argument is not a streamKey. A null
        /// list or null resinfo is stored in args as null, with no check.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(StreamingUIMessageType.GetVPUComplete, MsgSyncType.Async)]
        public void GetVPUComplete(List<VPUListInfo> vpulist, ShowErrorInfo resinfo)
        {
            // Every method logs an empty trace line before sending. The entry is still written by
            // the same logger, so all the send methods stay uniform.
            ICVApplication.AppLogger.Trace("");

            // A delegate over the method itself yields its MethodInfo. This gets a compile-time
            // checked handle instead of a name string. If the method's parameters change without
            // the delegate, the build fails rather than sending a mismatched message.
            System.Reflection.MethodInfo methodInfo = new GetVPUCompleteDelegate(GetVPUComplete).Method;

            // Arguments are boxed in declaration order, matching the parameters described by
            // methodInfo. Reordering this array without reordering the signature would pair values
            // with the wrong parameters. The list and error info are passed as references, not
            // copies.
            object[] args = { vpulist, resinfo };

            // The message is built from the same MethodInfo and argument array, so the two must
            // describe one method. The message type for the send comes from the ICVAPI attribute
            // on this method, marked Async.
            ICVAPIMessage methodMessage = CreateMessageData(args, methodInfo);
            // The send is asynchronous per the attribute, so nothing is returned to the caller
            // here.
            SMsg(methodMessage);
        }

        /// <summary>
        /// StrmCmdOpen has the longest signature, six parameters, with streamKey third rather than
        /// first. Its args array follows the signature, so streamKey must stay at index 2 here too.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(StreamingUIMessageType.StrmCmdOpen, MsgSyncType.Async)]
        public void StrmCmdOpen(int sysID, int machineID, string streamKey, ResultCode resCode, BesErrorID besErrID, bool connect)
        {
            // The trace call runs before any argument is looked at. A send that fails later in
            // this method still leaves its trace entry.
            ICVApplication.AppLogger.Trace("");

            // The delegate type must have exactly this method's signature, or this line does not
            // compile.
            System.Reflection.MethodInfo methodInfo = new StrmCmdOpenDelegate(StrmCmdOpen).Method;

            // Six values in parameter order. sysID and machineID are ints and are boxed here. A
            // null streamKey is packed as null rather than rejected.
            object[] args = { sysID, machineID, streamKey, resCode, besErrID, connect };

            // For sysID 2, machineID 5 and connect true, args reaches this call holding boxed 2
            // and 5, the streamKey reference, resCode and besErrID boxed as their enum types, and
            // boxed true, in that order.
            ICVAPIMessage methodMessage = CreateMessageData(args, methodInfo);
            // Anything SMsg or CreateMessageData throws is not caught and propagates to the caller
            // of StrmCmdOpen.
            SMsg(methodMessage);
        }

        /// <summary>
        /// Reports a BesErrorID against a streamKey, as StrmCmdClose does, and adds a
        /// StreamingCmndType as the third argument.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(StreamingUIMessageType.StrmCmdError, MsgSyncType.Async)]
        public void StrmCmdError(string streamKey, BesErrorID besErrID, StreamingCmndType type)
        {
            ICVApplication.AppLogger.Trace("");

            System.Reflection.MethodInfo methodInfo = new StrmCmdErrorDelegate(StrmCmdError).Method;

            // The command type travels with the error id, so the receiver can tell which streaming
            // command failed.
            object[] args = { streamKey, besErrID, type };

            // The three-element array matches StrmCmdError's three parameters one for one.
            ICVAPIMessage methodMessage = CreateMessageData(args, methodInfo);
            SMsg(methodMessage);
        }

        /// <summary>
        /// A close carries only the key and the error id. There is no ResultCode or connect flag as
        /// in StrmCmdOpen, so its args array has two elements.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(StreamingUIMessageType.StrmCmdClose, MsgSyncType.Async)]
        public void StrmCmdClose(string streamKey, BesErrorID besErrID)
        {
            ICVApplication.AppLogger.Trace("");

            // The delegate is bound to this instance, but only its Method property is read. The
            // delegate object itself is dropped right after this line.
            System.Reflection.MethodInfo methodInfo = new StrmCmdCloseDelegate(StrmCmdClose).Method;

            object[] args = { streamKey, besErrID };

            ICVAPIMessage methodMessage = CreateMessageData(args, methodInfo);
            SMsg(methodMessage);
        }

        /// <summary>
        /// All four parameters are strings, timeDifference included. No offset arithmetic or format
        /// check happens here, and an empty string is sent as it is.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(StreamingUIMessageType.ChgTargetLocale, MsgSyncType.Async)]
        public void ChgTargetLocale(string streamKey, string shortAreaName, string longAreaName, string timeDifference)
        {
            ICVApplication.AppLogger.Trace("");

            System.Reflection.MethodInfo methodInfo = new ChgTargetLocaleDelegate(ChgTargetLocale).Method;

            object[] args = { streamKey, shortAreaName, longAreaName, timeDifference };

            ICVAPIMessage methodMessage = CreateMessageData(args, methodInfo);
            SMsg(methodMessage);
        }

        /// <summary>
        /// The three bool arrays follow streamKey in the order camera, audio, camera audio. The
        /// delegate declaration and the args array list them in that same order.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(StreamingUIMessageType.ChgRecordingChannel, MsgSyncType.Async)]
        public void ChgRecordingChannel(string streamKey, bool[] camStatuslist, bool[] audioStatuslist, bool[] camAudioStatuslist)
        {
            ICVApplication.AppLogger.Trace("");

            System.Reflection.MethodInfo methodInfo = new ChgRecordingChannelDelegate(ChgRecordingChannel).Method;

            // The three flag arrays are sent as given. Nothing here checks that they are non-null
            // or of equal length.
            object[] args = { streamKey, camStatuslist, audioStatuslist, camAudioStatuslist };

            ICVAPIMessage methodMessage = CreateMessageData(args, methodInfo);
            SMsg(methodMessage);
        }

        /// <summary>
        /// ipaddress is a plain string. Nothing here parses it as an address before it is packed.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(StreamingUIMessageType.ChgOperationUser, MsgSyncType.Async)]
        public void ChgOperationUser(string streamKey, string ipaddress, int userID, string userNo)
        {
            ICVApplication.AppLogger.Trace("");

            System.Reflection.MethodInfo methodInfo = new ChgOperationUserDelegate(ChgOperationUser).Method;

            // userID is an int and userNo is a string. Both are sent, and neither is derived from
            // the other.
            object[] args = { streamKey, ipaddress, userID, userNo };

            ICVAPIMessage methodMessage = CreateMessageData(args, methodInfo);
            SMsg(methodMessage);
        }

        /// <summary>
        /// recState is boxed as a StrmTargetStatus, so the value keeps its enum type inside args
        /// rather than becoming a bare int.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(StreamingUIMessageType.ChgTargetStatus, MsgSyncType.Async)]
        public void ChgTargetStatus(string streamKey, StrmTargetStatus recState)
        {
            ICVApplication.AppLogger.Trace("");

            System.Reflection.MethodInfo methodInfo = new ChgTargetStatusDelegate(ChgTargetStatus).Method;

            object[] args = { streamKey, recState };

            ICVAPIMessage methodMessage = CreateMessageData(args, methodInfo);
            SMsg(methodMessage);
        }

        /// <summary>
        /// Unlike the enum-typed settings further down, the camera mode is declared as a plain int.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(StreamingUIMessageType.ChgCameraMode, MsgSyncType.Async)]
        public void ChgCameraMode(string streamKey, int mode)
        {
            ICVApplication.AppLogger.Trace("");

            System.Reflection.MethodInfo methodInfo = new ChgCameraModeDelegate(ChgCameraMode).Method;

            // mode is a raw int with no range check, so any value reaches the receiver.
            object[] args = { streamKey, mode };

            ICVAPIMessage methodMessage = CreateMessageData(args, methodInfo);
            SMsg(methodMessage);
        }

        /// <summary>
        /// The three flags are independent bools, each boxed separately. For false, true, false,
        /// args holds streamKey and then boxed false, true and false.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(StreamingUIMessageType.ChgStreamingConfig, MsgSyncType.Async)]
        public void ChgStreamingConfig(string streamKey, bool camOnlyWhileRec, bool audioOnlyWhileRec, bool remoteRecording)
        {
            ICVApplication.AppLogger.Trace("");

            System.Reflection.MethodInfo methodInfo = new ChgStreamingConfigDelegate(ChgStreamingConfig).Method;

            object[] args = { streamKey, camOnlyWhileRec, audioOnlyWhileRec, remoteRecording };

            ICVAPIMessage methodMessage = CreateMessageData(args, methodInfo);
            SMsg(methodMessage);
        }

        /// <summary>
        /// Mute state travels as two arrays. ChgRecordingChannel carries a similar audio and
        /// camera-audio pair alongside its camera array.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(StreamingUIMessageType.ChgAudioMute, MsgSyncType.Async)]
        public void ChgAudioMute(string streamKey, bool[] audioMutelist, bool[] camAudioMutelist)
        {
            ICVApplication.AppLogger.Trace("");

            System.Reflection.MethodInfo methodInfo = new ChgAudioMuteDelegate(ChgAudioMute).Method;

            // The two mute arrays are not compared in length or checked for null before packing.
            object[] args = { streamKey, audioMutelist, camAudioMutelist };

            ICVAPIMessage methodMessage = CreateMessageData(args, methodInfo);
            SMsg(methodMessage);
        }

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(StreamingUIMessageType.ChgCamConnectState, MsgSyncType.Async)]
        public void ChgCamConnectState(string streamKey, bool[] connectStatelist, string[] cameraModelList)
        {
            ICVApplication.AppLogger.Trace("");

            System.Reflection.MethodInfo methodInfo = new ChgCamConnectStateDelegate(ChgCamConnectState).Method;

            // connectStatelist and cameraModelList are independent arrays. Nothing here enforces
            // that they line up index by index.
            object[] args = { streamKey, connectStatelist, cameraModelList };

            ICVAPIMessage methodMessage = CreateMessageData(args, methodInfo);
            SMsg(methodMessage);
        }

        /// <summary>
        /// FailedStartRec is one of four methods whose only argument is streamKey. The others are
        /// GetStreamWindowInfo, AudioAfterRefresh and StrmForceClose. Only the method itself and
        /// its attribute's message number tell these four apart.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(StreamingUIMessageType.FailedStartRec, MsgSyncType.Async)]
        public void FailedStartRec(string streamKey)
        {
            ICVApplication.AppLogger.Trace("");

            System.Reflection.MethodInfo methodInfo = new FailedStartRecDelegate(FailedStartRec).Method;

            // streamKey is the only argument. A one-element array still goes through the same
            // packing path.
            object[] args = { streamKey };

            ICVAPIMessage methodMessage = CreateMessageData(args, methodInfo);
            SMsg(methodMessage);
        }

        /// <summary>
        /// Pairs one StrmVideoChannel with a bool. ChgEnableChannel further down takes an array of
        /// channels plus a single channel instead, so the two signatures are not interchangeable.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(StreamingUIMessageType.ChgCameraSelect, MsgSyncType.Async)]
        public void ChgCameraSelect(string streamKey, StrmVideoChannel videoCh, bool enable)
        {
            ICVApplication.AppLogger.Trace("");

            System.Reflection.MethodInfo methodInfo = new ChgCameraSelectDelegate(ChgCameraSelect).Method;

            object[] args = { streamKey, videoCh, enable };

            ICVAPIMessage methodMessage = CreateMessageData(args, methodInfo);
            SMsg(methodMessage);
        }

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(StreamingUIMessageType.GetStreamWindowInfo, MsgSyncType.Async)]
        public void GetStreamWindowInfo(string streamKey)
        {
            ICVApplication.AppLogger.Trace("");

            // The name reads like a request, but it is declared void and sent async like the
            // others. No reply value comes back through this call.
            System.Reflection.MethodInfo methodInfo = new GetStreamWindowInfoDelegate(GetStreamWindowInfo).Method;

            object[] args = { streamKey };

            ICVAPIMessage methodMessage = CreateMessageData(args, methodInfo);
            SMsg(methodMessage);
        }

        /// <summary>
        /// option is sent as given. Values outside the enum's named members are not rejected here,
        /// since a C# enum can hold any value of its underlying type.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(StreamingUIMessageType.ChgIR, MsgSyncType.Async)]
        public void ChgIR(string streamKey, StrmIROption option)
        {
            ICVApplication.AppLogger.Trace("");

            System.Reflection.MethodInfo methodInfo = new ChgIRDelegate(ChgIR).Method;

            object[] args = { streamKey, option };

            ICVAPIMessage methodMessage = CreateMessageData(args, methodInfo);
            SMsg(methodMessage);
        }

        /// <summary>
        /// sw is a single bool boxed into args[1] after streamKey.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(StreamingUIMessageType.ChgBacklight, MsgSyncType.Async)]
        public void ChgBacklight(string streamKey, bool sw)
        {
            ICVApplication.AppLogger.Trace("");

            System.Reflection.MethodInfo methodInfo = new ChgBacklightDelegate(ChgBacklight).Method;

            object[] args = { streamKey, sw };

            ICVAPIMessage methodMessage = CreateMessageData(args, methodInfo);
            SMsg(methodMessage);
        }

        /// <summary>
        /// The StrmAEShift is boxed with its enum type. ChgImageEnhance below has the same shape
        /// plus a StrmStreamingID as a third argument.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(StreamingUIMessageType.ChgAutoExposure, MsgSyncType.Async)]
        public void ChgAutoExposure(string streamKey, StrmAEShift shift)
        {
            ICVApplication.AppLogger.Trace("");

            System.Reflection.MethodInfo methodInfo = new ChgAutoExposureDelegate(ChgAutoExposure).Method;

            object[] args = { streamKey, shift };

            ICVAPIMessage methodMessage = CreateMessageData(args, methodInfo);
            SMsg(methodMessage);
        }

        /// <summary>
        /// An empty chlist is packed the same way as a full one. Nothing here treats zero channels
        /// as a special case or rejects null.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(StreamingUIMessageType.ChgEnableAudioChannel, MsgSyncType.Async)]
        public void ChgEnableAudioChannel(string streamKey, StrmAudioChannel[] chlist)
        {
            ICVApplication.AppLogger.Trace("");

            System.Reflection.MethodInfo methodInfo = new ChgEnableAudioChannelDelegate(ChgEnableAudioChannel).Method;

            object[] args = { streamKey, chlist };

            ICVAPIMessage methodMessage = CreateMessageData(args, methodInfo);
            SMsg(methodMessage);
        }

        /// <summary>
        /// command is a free string, not an enum, and its content is not checked before packing.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(StreamingUIMessageType.ChgAudioSelect, MsgSyncType.Async)]
        public void ChgAudioSelect(string streamKey, StrmAudioChannel audioCh, string command, bool own)
        {
            ICVApplication.AppLogger.Trace("");

            System.Reflection.MethodInfo methodInfo = new ChgAudioSelectDelegate(ChgAudioSelect).Method;

            // own is sent alongside the channel and command string, all in parameter order.
            object[] args = { streamKey, audioCh, command, own };

            ICVAPIMessage methodMessage = CreateMessageData(args, methodInfo);
            SMsg(methodMessage);
        }

        /// <summary>
        /// Unlike ChgAutoExposure, this send also carries a StrmStreamingID. The args array
        /// therefore has three elements, with id last.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(StreamingUIMessageType.ChgImageEnhance, MsgSyncType.Async)]
        public void ChgImageEnhance(string streamKey, StrmIEShift shift, StrmStreamingID id)
        {
            ICVApplication.AppLogger.Trace("");

            System.Reflection.MethodInfo methodInfo = new ChgImageEnhanceDelegate(ChgImageEnhance).Method;

            object[] args = { streamKey, shift, id };

            ICVAPIMessage methodMessage = CreateMessageData(args, methodInfo);
            SMsg(methodMessage);
        }

        /// <summary>
        /// ChgBitrate, ChgResolution and ChgFrameRate each take one enum after streamKey. They
        /// share the same two-element args shape and differ only in the enum type and the message
        /// number.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(StreamingUIMessageType.ChgBitrate, MsgSyncType.Async)]
        public void ChgBitrate(string streamKey, StrmBitrate bitrate)
        {
            ICVApplication.AppLogger.Trace("");

            System.Reflection.MethodInfo methodInfo = new ChgBitrateDelegate(ChgBitrate).Method;

            object[] args = { streamKey, bitrate };

            ICVAPIMessage methodMessage = CreateMessageData(args, methodInfo);
            SMsg(methodMessage);
        }

        /// <summary>
        /// rslt is boxed as a StrmResolution at args[1].
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(StreamingUIMessageType.ChgResolution, MsgSyncType.Async)]
        public void ChgResolution(string streamKey, StrmResolution rslt)
        {
            ICVApplication.AppLogger.Trace("");

            System.Reflection.MethodInfo methodInfo = new ChgResolutionDelegate(ChgResolution).Method;

            object[] args = { streamKey, rslt };

            ICVAPIMessage methodMessage = CreateMessageData(args, methodInfo);
            SMsg(methodMessage);
        }

        /// <summary>
        /// frate is boxed as a StrmFramerate at args[1].
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(StreamingUIMessageType.ChgFrameRate, MsgSyncType.Async)]
        public void ChgFrameRate(string streamKey, StrmFramerate frate)
        {
            ICVApplication.AppLogger.Trace("");

            System.Reflection.MethodInfo methodInfo = new ChgFrameRateDelegate(ChgFrameRate).Method;

            object[] args = { streamKey, frate };

            ICVAPIMessage methodMessage = CreateMessageData(args, methodInfo);
            SMsg(methodMessage);
        }

        /// <summary>
        /// The time is passed through without any conversion. Changing datetime to a DateTime would
        /// mean changing this method, its delegate and the args packing together.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(StreamingUIMessageType.ChgPlayingTime, MsgSyncType.Async)]
        public void ChgPlayingTime(string streamKey, string datetime, bool utc)
        {
            ICVApplication.AppLogger.Trace("");

            System.Reflection.MethodInfo methodInfo = new ChgPlayingTimeDelegate(ChgPlayingTime).Method;

            // datetime stays a string and utc only flags how it is meant. No parsing happens
            // before sending.
            object[] args = { streamKey, datetime, utc };

            ICVAPIMessage methodMessage = CreateMessageData(args, methodInfo);
            SMsg(methodMessage);
        }

        /// <summary>
        /// enable is one bool for the whole call, placed between the two arrays. args keeps it at
        /// index 2, with namelist at 1 and type at 3.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(StreamingUIMessageType.ChgGPIConfig, MsgSyncType.Async)]
        public void ChgGPIConfig(string streamKey, string[] namelist, bool enable, ActionType[] type)
        {
            ICVApplication.AppLogger.Trace("");

            System.Reflection.MethodInfo methodInfo = new ChgGPIConfigDelegate(ChgGPIConfig).Method;

            // namelist and type are separate arrays whose lengths are not checked against each
            // other here.
            object[] args = { streamKey, namelist, enable, type };

            ICVAPIMessage methodMessage = CreateMessageData(args, methodInfo);
            SMsg(methodMessage);
        }

        /// <summary>
        /// args holds streamKey at index 0 and the three arrays at indexes 1 to 3. An empty
        /// officerlist is sent like any other array.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(StreamingUIMessageType.ChgOfficerInfo, MsgSyncType.Async)]
        public void ChgOfficerInfo(string streamKey, StrmOfficerInfo[] officerlist, string[] fieldNamelist, string[] fieldValuelist)
        {
            ICVApplication.AppLogger.Trace("");

            System.Reflection.MethodInfo methodInfo = new ChgOfficerInfoDelegate(ChgOfficerInfo).Method;

            // officerlist, fieldNamelist and fieldValuelist are packed as separate arrays. Any
            // pairing of names to values is left to the receiver.
            object[] args = { streamKey, officerlist, fieldNamelist, fieldValuelist };

            ICVAPIMessage methodMessage = CreateMessageData(args, methodInfo);
            SMsg(methodMessage);
        }

        /// <summary>
        /// unit is boxed as a StrmSpdUnit. No conversion between units happens in this method.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(StreamingUIMessageType.ChgSpeedUnit, MsgSyncType.Async)]
        public void ChgSpeedUnit(string streamKey, StrmSpdUnit unit)
        {
            ICVApplication.AppLogger.Trace("");

            System.Reflection.MethodInfo methodInfo = new ChgSpeedUnitDelegate(ChgSpeedUnit).Method;

            object[] args = { streamKey, unit };

            ICVAPIMessage methodMessage = CreateMessageData(args, methodInfo);
            SMsg(methodMessage);
        }

        /// <summary>
        /// portStatlist goes into args[1] as the array reference. A null array is stored as null.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(StreamingUIMessageType.ChgGPI, MsgSyncType.Async)]
        public void ChgGPI(string streamKey, bool[] portStatlist)
        {
            ICVApplication.AppLogger.Trace("");

            System.Reflection.MethodInfo methodInfo = new ChgGPIDelegate(ChgGPI).Method;

            object[] args = { streamKey, portStatlist };

            ICVAPIMessage methodMessage = CreateMessageData(args, methodInfo);
            SMsg(methodMessage);
        }

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(StreamingUIMessageType.ChgRadarGun, MsgSyncType.Async)]
        public void ChgRadarGun(string streamKey, string own, string target)
        {
            ICVApplication.AppLogger.Trace("");

            System.Reflection.MethodInfo methodInfo = new ChgRadarGunDelegate(ChgRadarGun).Method;

            // own and target are strings sent unparsed.
            object[] args = { streamKey, own, target };

            ICVAPIMessage methodMessage = CreateMessageData(args, methodInfo);
            SMsg(methodMessage);
        }

        /// <summary>
        /// ChgGPSConfig and ChgRadarGunConfig have identical signatures, streamKey and a bool. Only
        /// the delegate type and the attribute's message number separate them. Copying one method
        /// to make the other means changing both.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(StreamingUIMessageType.ChgGPSConfig, MsgSyncType.Async)]
        public void ChgGPSConfig(string streamKey, bool enable)
        {
            ICVApplication.AppLogger.Trace("");

            System.Reflection.MethodInfo methodInfo = new ChgGPSConfigDelegate(ChgGPSConfig).Method;

            object[] args = { streamKey, enable };

            ICVAPIMessage methodMessage = CreateMessageData(args, methodInfo);
            SMsg(methodMessage);
        }

        /// <summary>
        /// Same shape as ChgGPSConfig. Using the wrong delegate type here would still compile, but
        /// would yield that other method's MethodInfo.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(StreamingUIMessageType.ChgRadarGunConfig, MsgSyncType.Async)]
        public void ChgRadarGunConfig(string streamKey, bool enable)
        {
            ICVApplication.AppLogger.Trace("");

            System.Reflection.MethodInfo methodInfo = new ChgRadarGunConfigDelegate(ChgRadarGunConfig).Method;

            object[] args = { streamKey, enable };

            ICVAPIMessage methodMessage = CreateMessageData(args, methodInfo);
            SMsg(methodMessage);
        }

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(StreamingUIMessageType.ChgGPS, MsgSyncType.Async)]
        public void ChgGPS(string streamKey, string gpsLAT, string gpsLNG, string gpsSpd)
        {
            ICVApplication.AppLogger.Trace("");

            System.Reflection.MethodInfo methodInfo = new ChgGPSDelegate(ChgGPS).Method;

            // Latitude, longitude and speed stay strings, so no numeric conversion or validation
            // happens before sending.
            object[] args = { streamKey, gpsLAT, gpsLNG, gpsSpd };

            ICVAPIMessage methodMessage = CreateMessageData(args, methodInfo);
            SMsg(methodMessage);
        }

        /// <summary>
        /// Carries the same ShowErrorInfo type as GetVPUComplete, but keyed by streamKey instead of
        /// a VPU list.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(StreamingUIMessageType.ErrorMessage, MsgSyncType.Async)]
        public void ErrorMessage(string streamKey, ShowErrorInfo resinfo)
        {
            ICVApplication.AppLogger.Trace("");

            System.Reflection.MethodInfo methodInfo = new ErrorMessageDelegate(ErrorMessage).Method;

            object[] args = { streamKey, resinfo };

            ICVAPIMessage methodMessage = CreateMessageData(args, methodInfo);
            SMsg(methodMessage);
        }

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(StreamingUIMessageType.ChgEnableChannel, MsgSyncType.Async)]
        public void ChgEnableChannel(string streamKey, StrmVideoChannel[] chlist, StrmVideoChannel enable)
        {
            ICVApplication.AppLogger.Trace("");

            System.Reflection.MethodInfo methodInfo = new ChgEnableChannelDelegate(ChgEnableChannel).Method;

            // The second parameter is named enable but is a single StrmVideoChannel, not a bool.
            // It is packed as given.
            object[] args = { streamKey, chlist, enable };

            ICVAPIMessage methodMessage = CreateMessageData(args, methodInfo);
            SMsg(methodMessage);
        }

        /// <summary>
        /// The error code is a raw int here, unlike the BesErrorID enum used by the StrmCmd
        /// messages.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(StreamingUIMessageType.AXErrorMessage, MsgSyncType.Async)]
        public void AXErrorMessage(string streamKey, int errorCode, string msg)
        {
            ICVApplication.AppLogger.Trace("");

            System.Reflection.MethodInfo methodInfo = new AXErrorMessageDelegate(AXErrorMessage).Method;

            // errorCode and msg are sent together, with no lookup between them here.
            object[] args = { streamKey, errorCode, msg };

            ICVAPIMessage methodMessage = CreateMessageData(args, methodInfo);
            SMsg(methodMessage);
        }

        /// <summary>
        /// A key-only send like FailedStartRec. Its args array has a single element.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(StreamingUIMessageType.AudioAfterRefresh, MsgSyncType.Async)]
        public void AudioAfterRefresh(string streamKey)
        {
            ICVApplication.AppLogger.Trace("");

            System.Reflection.MethodInfo methodInfo = new AudioAfterRefreshDelegate(AudioAfterRefresh).Method;

            object[] args = { streamKey };

            ICVAPIMessage methodMessage = CreateMessageData(args, methodInfo);
            SMsg(methodMessage);
        }

        /// <summary>
        /// Unlike StrmCmdClose, this send carries no BesErrorID, only the key.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(StreamingUIMessageType.StrmForceClose, MsgSyncType.Async)]
        public void StrmForceClose(string streamKey)
        {
            ICVApplication.AppLogger.Trace("");

            System.Reflection.MethodInfo methodInfo = new StrmForceCloseDelegate(StrmForceClose).Method;

            object[] args = { streamKey };

            ICVAPIMessage methodMessage = CreateMessageData(args, methodInfo);
            SMsg(methodMessage);
        }
        #endregion

        /// <summary>
        /// Each private delegate exists only to take its matching method's MethodInfo. Its
        /// parameter list must stay identical to that method's. Adding a parameter to an interface
        /// method means updating its delegate, the args array and the attribute's message type
        /// together.
        /// </summary>
        private delegate void AXErrorMessageDelegate(string streamKey, int errorCode, string msg);
        /// <summary>
        /// The delegates are declared in name order, which is unrelated to the method and constant
        /// order. Their position has no effect.
        /// </summary>
        private delegate void AudioAfterRefreshDelegate(string streamKey);
        private delegate void ChgAudioMuteDelegate(string streamKey, bool[] audioMutelist, bool[] camAudioMutelist);
        private delegate void ChgAudioSelectDelegate(string streamKey, StrmAudioChannel audioCh, string command, bool own);
        private delegate void ChgAutoExposureDelegate(string streamKey, StrmAEShift shift);
        private delegate void ChgBacklightDelegate(string streamKey, bool sw);
        private delegate void ChgBitrateDelegate(string streamKey, StrmBitrate bitrate);
        private delegate void ChgCamConnectStateDelegate(string streamKey, bool[] connectStatelist, string[] cameraModelList);
        private delegate void ChgCameraModeDelegate(string streamKey, int mode);
        private delegate void ChgCameraSelectDelegate(string streamKey, StrmVideoChannel videoCh, bool enable);
        private delegate void ChgEnableAudioChannelDelegate(string streamKey, StrmAudioChannel[] chlist);
        /// <summary>
        /// The last parameter is a StrmVideoChannel, matching the method. Changing it to bool in
        /// only one of the two places makes the delegate creation in ChgEnableChannel fail to
        /// compile.
        /// </summary>
        private delegate void ChgEnableChannelDelegate(string streamKey, StrmVideoChannel[] chlist, StrmVideoChannel enable);
        private delegate void ChgFrameRateDelegate(string streamKey, StrmFramerate frate);
        private delegate void ChgGPIConfigDelegate(string streamKey, string[] namelist, bool enable, ActionType[] type);
        private delegate void ChgGPIDelegate(string streamKey, bool[] portStatlist);
        private delegate void ChgGPSConfigDelegate(string streamKey, bool enable);
        private delegate void ChgGPSDelegate(string streamKey, string gpsLAT, string gpsLNG, string gpsSpd);
        private delegate void ChgIRDelegate(string streamKey, StrmIROption option);
        private delegate void ChgImageEnhanceDelegate(string streamKey, StrmIEShift shift, StrmStreamingID id);
        /// <summary>
        /// This delegate has four parameters, three of them arrays, in the same order as
        /// ChgOfficerInfo.
        /// </summary>
        private delegate void ChgOfficerInfoDelegate(string streamKey, StrmOfficerInfo[] officerlist, string[] fieldNamelist, string[] fieldValuelist);
        private delegate void ChgOperationUserDelegate(string streamKey, string ipaddress, int userID, string userNo);
        private delegate void ChgPlayingTimeDelegate(string streamKey, string datetime, bool utc);
        private delegate void ChgRadarGunConfigDelegate(string streamKey, bool enable);
        private delegate void ChgRadarGunDelegate(string streamKey, string own, string target);
        private delegate void ChgRecordingChannelDelegate(string streamKey, bool[] camStatuslist, bool[] audioStatuslist, bool[] camAudioStatuslist);
        private delegate void ChgResolutionDelegate(string streamKey, StrmResolution rslt);
        private delegate void ChgSpeedUnitDelegate(string streamKey, StrmSpdUnit unit);
        private delegate void ChgStreamingConfigDelegate(string streamKey, bool camOnlyWhileRec, bool audioOnlyWhileRec, bool remoteRecording);
        private delegate void ChgTargetLocaleDelegate(string streamKey, string shortAreaName, string longAreaName, string timeDifference);
        private delegate void ChgTargetStatusDelegate(string streamKey, StrmTargetStatus recState);
        private delegate void ErrorMessageDelegate(string streamKey, ShowErrorInfo resinfo);
        private delegate void FailedStartRecDelegate(string streamKey);
        private delegate void GetStreamWindowInfoDelegate(string streamKey);
        /// <summary>
        /// This delegate needs the List&lt;VPUListInfo&gt; type, which is what the
        /// System.Collections.Generic import serves in this class.
        /// </summary>
        private delegate void GetVPUCompleteDelegate(List<VPUListInfo> vpulist, ShowErrorInfo resinfo);
        private delegate void StrmCmdCloseDelegate(string streamKey, BesErrorID besErrID);
        private delegate void StrmCmdErrorDelegate(string streamKey, BesErrorID besErrID, StreamingCmndType type);
        /// <summary>
        /// Parameter types and their order must match StrmCmdOpen exactly, with streamKey third.
        /// Delegate parameter names do not have to match for the method to bind.
        /// </summary>
        private delegate void StrmCmdOpenDelegate(int sysID, int machineID, string streamKey, ResultCode resCode, BesErrorID besErrID, bool connect);
        private delegate void StrmForceCloseDelegate(string streamKey);
    }
}
