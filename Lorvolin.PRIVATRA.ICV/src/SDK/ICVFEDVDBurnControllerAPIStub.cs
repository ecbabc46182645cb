/*
 * Forwards DVD burn, on-screen display, preview and progress calls across a process boundary
 * instead of doing the work locally. Each public method follows the same path: it puts its
 * arguments into an object array, passes that array and its own MethodInfo to CreateMessageData,
 * sends the message with SMsg, and turns the response's ApiReturn back into the declared return
 * type with DataContractUtil.toObject. Methods with out parameters also read ApiOutData through
 * CreateResponseOutParam and assign the results in signature order. The private delegate types
 * exist only to supply each method's MethodInfo. The ICVAPI numbers run from 0 to 25, one per
 * method in declaration order, each marked SyncMsg.
 */
using System.Collections.Generic;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.APFW.Util;
using FEB = Lorvolin.PRIVATRA.ICV.FESDK;
using static Lorvolin.PRIVATRA.ICV.SDK.FEBase.DVD;
using static Lorvolin.PRIVATRA.ICV.SDK.FEBase;
using OSDInfo = Lorvolin.PRIVATRA.ICV.SDK.FEBase.DVD.OSDInfo;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// Implements IICVFEDVDBurnControllerAPI entirely through the ICVAPISender base. It declares no
    /// fields, so any shared state lives in the base, which is built from the process id given to
    /// the constructor.
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class ICVFEDVDBurnControllerAPIStub : ICVAPISender, IICVFEDVDBurnControllerAPI
    {
        #region Constructor
        /// <summary>
        /// Only hands processId to the ICVAPISender base constructor; the stub adds no setup of its
        /// own.
        /// </summary>
        public ICVFEDVDBurnControllerAPIStub(string processId) : base(processId)
        {
        }
        #endregion

        #region Method delegatedeclare

        /// <summary>Define delegated type. </summary>
        private delegate FEB.ResultCode VpuControl_DVDOpeIF_DownloadThumbnailFilesDelegate(int limitSize, string source, string destination, out string metaFile, out MetaInfo metaInfo);

        /// <summary>Define delegated type. </summary>
        private delegate long VpuControl_DVDOpeIF_NeedTemporarySizeDelegate();

        /// <summary>Define delegated type. </summary>
        private delegate long VpuControl_DVDOpeIF_MediaByteSizeDelegate();

        /// <summary>Define delegated type. </summary>
        private delegate string VpuControl_DVDOpeIF_DVDSpanDelegate();

        /// <summary>Define delegated type. </summary>
        private delegate byte[] VpuControl_DVDOpeIF_DeviceErrorDelegate();

        /// <summary>Define delegated type. </summary>
        private delegate FEB.ResultCode VpuControl_DVDOpeIF_StopOSDDelegate();

        /// <summary>Define delegated type. </summary>
        private delegate FEB.ResultCode VpuControl_DVDOpeIF_StartOSDWHDelegate(OSDInfo info, int width, int height);

        /// <summary>Define delegated type. </summary>
        private delegate FEB.ResultCode VpuControl_DVDOpeIF_ChangeVideoDelegate(int select, bool updateView);

        /// <summary>Define delegated type. </summary>
        private delegate FEB.ResultCode VpuControl_DVDOpeIF_SetOsdPositionDelegate(Lorvolin.PRIVATRA.ICV.BES.Base.OSDPosition pos, bool updateView);

        /// <summary>Define delegated type. </summary>
        private delegate FEB.ResultCode VpuControl_DVDOpeIF_SetOsdDataInfoDelegate(List<Lorvolin.PRIVATRA.ICV.BES.Base.OSDDataInfo> osddatalist);

        /// <summary>Define delegated type. </summary>
        private delegate FEB.ResultCode VpuControl_DVDOpeIF_StartBurnDelegate(CurrentSetting settingDVD);

        /// <summary>Define delegated type. </summary>
        private delegate void VpuControl_DVDOpeIF_ContinueDelegate();

        /// <summary>Define delegated type. </summary>
        private delegate FEB.ResultCode VpuControl_DVDOpeIF_StopBurnDelegate(bool forceStop);

        /// <summary>Define delegated type. </summary>
        private delegate void VpuControl_DVDOpeIF_StartVerifyDelegate(bool executeVerify);

        /// <summary>Define delegated type. </summary>
        private delegate void VpuControl_DVDOpeIF_ExecuteNextDiskDelegate(bool executeNextDisk);

        /// <summary>Define delegated type. </summary>
        private delegate void VpuControl_DVDOpeIF_ExecuteBurnContinueDelegate(bool executeBurnContinue);

        /// <summary>Define delegated type. </summary>
        private delegate FEB.ResultCode VpuControl_DVDOpeIF_GetTemporaryDelegate(out string temporary);

        /// <summary>Define delegated type. </summary>
        private delegate string VpuControl_DVDOpeIF_DriveNameCreateDelegate(Lorvolin.PRIVATRA.ICV.BES.Base.DVDBurnDeviceInformation info);

        /// <summary>Define delegated type. </summary>
        private delegate void VpuControl_DVDOpeIF_NotifyOwnerMessageDelegate(int hwnd, int uMsg, int wParam, int lParam);

        /// <summary>Define delegated type. </summary>
        private delegate FEB.ResultCode VpuControl_DVDOpeIF_EnumDeviceInfoListDelegate(out List<Lorvolin.PRIVATRA.ICV.BES.Base.DVDBurnDeviceInformation> infoList);

        /// <summary>Define delegated type. </summary>
        private delegate bool SetupPreviewMk25Delegate(int handle, int width, int height, string streamName, int channelNo, string[] metaFiles, int[] osddata);

        /// <summary>Define delegated type. </summary>
        private delegate void CloseActiveXDelegate();

        /// <summary>Define delegated type. </summary>
        private delegate int VpuControl_DVDOpeIF_GetCurrentFileProgressDelegate();

        /// <summary>Define delegated type. </summary>
        private delegate int VpuControl_DVDOpeIF_GetTotalProgressDelegate();

        /// <summary>Define delegated type. </summary>
        private delegate EventData VpuControl_DVDFileOpeIF_ConvertStreamFilesToEventDataDelegate(StreamFiles streamFiles);

        /// <summary>Define delegated type. </summary>
        private delegate bool VpuControl_DVDFileOpeIF_CheckVPUSSDFileDelegate(EventData eventData);
        #endregion

        #region Method FEB.ResultCode VpuControl_DVDOpeIF_DownloadThumbnailFiles(int limitSize, string source, string destination, out string metaFile, out MetaInfo metaInfo)

        /// <summary>
        /// VpuControl_DVDOpeIF_DownloadThumbnailFiles
        /// </summary>
        /// <param name="limitSize"></param>
        /// <param name="source"></param>
        /// <param name="destination"></param>
        /// <param name="metaFile"></param>
        /// <param name="metaInfo"></param>
        /// <returns></returns>
        [ICVAPI(0, MsgSyncType.SyncMsg)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public FEB.ResultCode VpuControl_DVDOpeIF_DownloadThumbnailFiles(int limitSize, string source, string destination, out string metaFile, out MetaInfo metaInfo)
        {
            // Every method begins by tracing with an empty message, so the log shows entry into
            // the stub but not the arguments.
            ICVApplication.AppLogger.Trace("");
            // C# does not allow an out parameter to be read before it is assigned. Both are set to
            // null so they can fill placeholder slots in the argument array; the real values come
            // from the response further down.
            metaFile = null;
            metaInfo = null;
            // The delegate is bound to this same method, but it is never invoked, so no recursion
            // happens. Only its Method property is read. Its signature has to match the public one
            // exactly, so changing the parameters here means changing the delegate declaration
            // too, or this line stops compiling.
            VpuControl_DVDOpeIF_DownloadThumbnailFilesDelegate method = new VpuControl_DVDOpeIF_DownloadThumbnailFilesDelegate(VpuControl_DVDOpeIF_DownloadThumbnailFiles);
            // The order of the array has to follow the declared parameter order, since the message
            // is built against the same MethodInfo. The two out slots travel as nulls, which makes
            // five entries in all.
            object[] param = new object[] { limitSize, source, destination, metaFile, metaInfo };
            // The message combines the argument values with the method's reflection data, so the
            // receiving side can match the call by its signature.
            var message = this.CreateMessageData(param, method.Method);
            // The response is kept in a local here, unlike in the methods without out parameters,
            // because both its out data and its return value are read from it.
            ICVAPIResponse response = this.SMsg(message);
            // CreateResponseOutParam also gets the MethodInfo, so it can rebuild the out values.
            // The casts below read slot 0 as metaFile and slot 1 as metaInfo, the same order as
            // the out parameters in the signature.
            var _out = this.CreateResponseOutParam(response.ApiOutData, method.Method);
            // A reference cast, so a null in slot 0 reaches the caller as a null metaFile instead
            // of throwing.
            metaFile = (string)_out[0];
            metaInfo = (MetaInfo)_out[1];
            // toObject converts ApiReturn to the method's ReturnType, and the cast then unboxes it
            // to ResultCode. If the conversion gave null, this unboxing would throw a
            // NullReferenceException instead of returning a code.
            return (FEB.ResultCode)DataContractUtil.toObject(response.ApiReturn, method.Method.ReturnType);
        }
        #endregion







        #region Method long VpuControl_DVDOpeIF_NeedTemporarySize()
        /// <summary>
        /// VpuControl_DVDOpeIF_NeedTemporarySize
        /// </summary>
        /// <returns></returns>
        [ICVAPI(1, MsgSyncType.SyncMsg)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public long VpuControl_DVDOpeIF_NeedTemporarySize()
        {
            // Takes no arguments, but the call still crosses the boundary with an empty parameter
            // array; nothing about the size is cached on this side.
            ICVApplication.AppLogger.Trace("");
            VpuControl_DVDOpeIF_NeedTemporarySizeDelegate method = new VpuControl_DVDOpeIF_NeedTemporarySizeDelegate(VpuControl_DVDOpeIF_NeedTemporarySize);
            // An empty array, not null, so CreateMessageData always gets an array object even when
            // there is nothing to send.
            object[] param = new object[] { };
            var message = this.CreateMessageData(param, method.Method);
            // The response is not kept, since there is no out data to read. The unboxing cast to
            // long needs the converted object to be a boxed long exactly: a boxed int, for
            // example, would throw InvalidCastException instead of widening.
            return (long)DataContractUtil.toObject(this.SMsg(message).ApiReturn, method.Method.ReturnType);
        }
        #endregion

        #region Method long VpuControl_DVDOpeIF_MediaByteSize()
        /// <summary>
        /// VpuControl_DVDOpeIF_MediaByteSize
        /// </summary>
        /// <returns></returns>
        [ICVAPI(2, MsgSyncType.SyncMsg)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public long VpuControl_DVDOpeIF_MediaByteSize()
        {
            // Follows the same no-argument pattern as NeedTemporarySize: a fresh request and an
            // unboxed long, with no local state.
            ICVApplication.AppLogger.Trace("");
            VpuControl_DVDOpeIF_MediaByteSizeDelegate method = new VpuControl_DVDOpeIF_MediaByteSizeDelegate(VpuControl_DVDOpeIF_MediaByteSize);
            object[] param = new object[] { };
            var message = this.CreateMessageData(param, method.Method);
            // As above, the boxed value must be a long for this cast to succeed; a null result
            // would throw instead of giving zero.
            return (long)DataContractUtil.toObject(this.SMsg(message).ApiReturn, method.Method.ReturnType);
        }
        #endregion

        #region Method string VpuControl_DVDOpeIF_DVDSpan()
        /// <summary>
        /// VpuControl_DVDOpeIF_DVDSpan
        /// </summary>
        /// <returns></returns>
        [ICVAPI(3, MsgSyncType.SyncMsg)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public string VpuControl_DVDOpeIF_DVDSpan()
        {
            // Returns whatever string the other side produces; nothing is checked or trimmed here.
            ICVApplication.AppLogger.Trace("");
            VpuControl_DVDOpeIF_DVDSpanDelegate method = new VpuControl_DVDOpeIF_DVDSpanDelegate(VpuControl_DVDOpeIF_DVDSpan);
            object[] param = new object[] { };
            var message = this.CreateMessageData(param, method.Method);
            // A reference cast, so a null ApiReturn after conversion reaches the caller as null
            // instead of raising an exception.
            return (string)DataContractUtil.toObject(this.SMsg(message).ApiReturn, method.Method.ReturnType);
        }
        #endregion

        #region Method byte[] VpuControl_DVDOpeIF_DeviceError()
        /// <summary>
        /// VpuControl_DVDOpeIF_DeviceError
        /// </summary>
        /// <returns></returns>
        [ICVAPI(4, MsgSyncType.SyncMsg)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public byte[] VpuControl_DVDOpeIF_DeviceError()
        {
            // Hands back the raw bytes from the response. The stub does not read, decode or check
            // their length.
            ICVApplication.AppLogger.Trace("");
            VpuControl_DVDOpeIF_DeviceErrorDelegate method = new VpuControl_DVDOpeIF_DeviceErrorDelegate(VpuControl_DVDOpeIF_DeviceError);
            object[] param = new object[] { };
            var message = this.CreateMessageData(param, method.Method);
            // Like the string case, a null byte array passes through this cast unchanged, so
            // callers must allow for null as well as an empty array.
            return (byte[])DataContractUtil.toObject(this.SMsg(message).ApiReturn, method.Method.ReturnType);
        }
        #endregion

        #region Method FEB.ResultCode VpuControl_DVDOpeIF_StopOSD()
        /// <summary>
        /// VpuControl_DVDOpeIF_StopOSD
        /// </summary>
        /// <returns></returns>
        [ICVAPI(5, MsgSyncType.SyncMsg)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public FEB.ResultCode VpuControl_DVDOpeIF_StopOSD()
        {
            // No arguments. Only the ResultCode shows whether the stop succeeded, because no
            // exception is raised here for a failure code.
            ICVApplication.AppLogger.Trace("");
            VpuControl_DVDOpeIF_StopOSDDelegate method = new VpuControl_DVDOpeIF_StopOSDDelegate(VpuControl_DVDOpeIF_StopOSD);
            object[] param = new object[] { };
            var message = this.CreateMessageData(param, method.Method);
            // Failure is signalled only through the returned enum value; the stub does not branch
            // on it.
            return (FEB.ResultCode)DataContractUtil.toObject(this.SMsg(message).ApiReturn, method.Method.ReturnType);
        }
        #endregion

        #region Method FEB.ResultCode VpuControl_DVDOpeIF_StartOSDWH(OSDInfo info, int width, int height)
        /// <summary>
        /// VpuControl_DVDOpeIF_StartOSDWH
        /// </summary>
        /// <param name="info"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        [ICVAPI(6, MsgSyncType.SyncMsg)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public FEB.ResultCode VpuControl_DVDOpeIF_StartOSDWH(OSDInfo info, int width, int height)
        {
            // Sends the display info together with the width and height as three separate
            // arguments.
            ICVApplication.AppLogger.Trace("");
            VpuControl_DVDOpeIF_StartOSDWHDelegate method = new VpuControl_DVDOpeIF_StartOSDWHDelegate(VpuControl_DVDOpeIF_StartOSDWH);
            // The order info, width, height must match the signature; swapping width and height
            // here would swap them on the receiving side without any compile error, since both are
            // int.
            object[] param = new object[] { info, width, height };
            var message = this.CreateMessageData(param, method.Method);
            return (FEB.ResultCode)DataContractUtil.toObject(this.SMsg(message).ApiReturn, method.Method.ReturnType);
        }
        #endregion

        #region Method FEB.ResultCode VpuControl_DVDOpeIF_ChangeVideo(int select, bool updateView)
        /// <summary>
        /// VpuControl_DVDOpeIF_ChangeVideo
        /// </summary>
        /// <param name="select"></param>
        /// <param name="updateView"></param>
        /// <returns></returns>
        [ICVAPI(7, MsgSyncType.SyncMsg)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public FEB.ResultCode VpuControl_DVDOpeIF_ChangeVideo(int select, bool updateView)
        {
            // Passes the video selection and the view flag through unchanged; the stub does not
            // check the range of select.
            ICVApplication.AppLogger.Trace("");
            VpuControl_DVDOpeIF_ChangeVideoDelegate method = new VpuControl_DVDOpeIF_ChangeVideoDelegate(VpuControl_DVDOpeIF_ChangeVideo);
            // Two arguments in declaration order: select first, then updateView.
            object[] param = new object[] { select, updateView };
            var message = this.CreateMessageData(param, method.Method);
            return (FEB.ResultCode)DataContractUtil.toObject(this.SMsg(message).ApiReturn, method.Method.ReturnType);
        }
        #endregion

        #region Method FEB.ResultCode VpuControl_DVDOpeIF_SetOsdPosition(Lorvolin.PRIVATRA.ICV.BES.Base.OSDPosition pos, bool updateView)
        /// <summary>
        /// VpuControl_DVDOpeIF_SetOsdPosition
        /// </summary>
        /// <param name="pos"></param>
        /// <param name="updateView"></param>
        /// <returns></returns>
        [ICVAPI(8, MsgSyncType.SyncMsg)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public FEB.ResultCode VpuControl_DVDOpeIF_SetOsdPosition(Lorvolin.PRIVATRA.ICV.BES.Base.OSDPosition pos, bool updateView)
        {
            // Forwards a position value and the view flag; the position type comes from the
            // BES.Base namespace, not the FEBase types imported above.
            ICVApplication.AppLogger.Trace("");
            VpuControl_DVDOpeIF_SetOsdPositionDelegate method = new VpuControl_DVDOpeIF_SetOsdPositionDelegate(VpuControl_DVDOpeIF_SetOsdPosition);
            // pos goes first and updateView second, matching the delegate and the public
            // signature.
            object[] param = new object[] { pos, updateView };
            var message = this.CreateMessageData(param, method.Method);
            return (FEB.ResultCode)DataContractUtil.toObject(this.SMsg(message).ApiReturn, method.Method.ReturnType);
        }
        #endregion

        #region Method FEB.ResultCode VpuControl_DVDOpeIF_SetOsdDataInfo(List<Lorvolin.PRIVATRA.ICV.BES.Base.OSDDataInfo> osddatalist)
        /// <summary>
        /// VpuControl_DVDOpeIF_SetOsdDataInfo
        /// </summary>
        /// <param name="osddatalist"></param>
        /// <returns></returns>
        [ICVAPI(9, MsgSyncType.SyncMsg)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public FEB.ResultCode VpuControl_DVDOpeIF_SetOsdDataInfo(List<Lorvolin.PRIVATRA.ICV.BES.Base.OSDDataInfo> osddatalist)
        {
            // Sends the whole display data list as one argument; an empty list and a null list are
            // both passed on without a check.
            ICVApplication.AppLogger.Trace("");
            VpuControl_DVDOpeIF_SetOsdDataInfoDelegate method = new VpuControl_DVDOpeIF_SetOsdDataInfoDelegate(VpuControl_DVDOpeIF_SetOsdDataInfo);
            // The list itself is placed in the array as one element, not spread out, so the
            // receiving side sees one parameter.
            object[] param = new object[] { osddatalist };
            var message = this.CreateMessageData(param, method.Method);
            return (FEB.ResultCode)DataContractUtil.toObject(this.SMsg(message).ApiReturn, method.Method.ReturnType);
        }
        #endregion

        #region Method FEB.ResultCode VpuControl_DVDOpeIF_StartBurn(CurrentSetting settingDVD)
        /// <summary>
        /// VpuControl_DVDOpeIF_StartBurn
        /// </summary>
        /// <returns></returns>
        [ICVAPI(10, MsgSyncType.SyncMsg)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public FEB.ResultCode VpuControl_DVDOpeIF_StartBurn(CurrentSetting settingDVD)
        {
            // Starts a burn with the given setting object. Like every method here it waits for
            // SMsg to return before handing back the ResultCode.
            ICVApplication.AppLogger.Trace("");
            VpuControl_DVDOpeIF_StartBurnDelegate method = new VpuControl_DVDOpeIF_StartBurnDelegate(VpuControl_DVDOpeIF_StartBurn);
            // The setting is the only argument; the stub does not check it for null.
            object[] param = new object[] { settingDVD };
            var message = this.CreateMessageData(param, method.Method);
            // The extra outer parentheses do not change anything; the value is unboxed to
            // ResultCode as in the other methods.
            return ((FEB.ResultCode)DataContractUtil.toObject(this.SMsg(message).ApiReturn, method.Method.ReturnType));
        }
        #endregion

        #region Method void VpuControl_DVDOpeIF_Continue()
        /// <summary>
        /// VpuControl_DVDOpeIF_Continue
        /// </summary>
        [ICVAPI(11, MsgSyncType.SyncMsg)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public void VpuControl_DVDOpeIF_Continue()
        {
            // A void call. The message is still built and sent through SMsg, but nothing is read
            // from the response.
            ICVApplication.AppLogger.Trace("");
            VpuControl_DVDOpeIF_ContinueDelegate method = new VpuControl_DVDOpeIF_ContinueDelegate(VpuControl_DVDOpeIF_Continue);
            object[] param = new object[] { };
            var message = this.CreateMessageData(param, method.Method);
            // The returned ICVAPIResponse is discarded, so any result or error data it carries
            // does not reach the caller.
            this.SMsg(message);
        }
        #endregion

        #region Method FEB.ResultCode VpuControl_DVDOpeIF_StopBurn(bool forceStop)
        /// <summary>
        /// VpuControl_DVDOpeIF_StopBurn
        /// </summary>
        /// <param name="forceStop"></param>
        /// <returns></returns>
        [ICVAPI(12, MsgSyncType.SyncMsg)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public FEB.ResultCode VpuControl_DVDOpeIF_StopBurn(bool forceStop)
        {
            // forceStop is passed through as is; what a forced stop does is decided on the
            // receiving side.
            ICVApplication.AppLogger.Trace("");
            VpuControl_DVDOpeIF_StopBurnDelegate method = new VpuControl_DVDOpeIF_StopBurnDelegate(VpuControl_DVDOpeIF_StopBurn);
            // The single flag fills the only slot of the array.
            object[] param = new object[] { forceStop };
            var message = this.CreateMessageData(param, method.Method);
            // Same unboxing as the other ResultCode methods: a null converted value throws instead
            // of mapping to some default code.
            return ((FEB.ResultCode)DataContractUtil.toObject(this.SMsg(message).ApiReturn, method.Method.ReturnType));
        }
        #endregion

        #region Method void VpuControl_DVDOpeIF_StartVerify(bool executeVerify)
        /// <summary>
        /// VpuControl_DVDOpeIF_StartVerify
        /// </summary>
        /// <param name="executeVerify"></param>
        [ICVAPI(13, MsgSyncType.SyncMsg)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public void VpuControl_DVDOpeIF_StartVerify(bool executeVerify)
        {
            // A void call whose only input is the executeVerify flag; the caller gets no success
            // indication back.
            ICVApplication.AppLogger.Trace("");
            VpuControl_DVDOpeIF_StartVerifyDelegate method = new VpuControl_DVDOpeIF_StartVerifyDelegate(VpuControl_DVDOpeIF_StartVerify);
            object[] param = new object[] { executeVerify };
            var message = this.CreateMessageData(param, method.Method);
            // The response is ignored, as in the other void methods.
            this.SMsg(message);
        }
        #endregion

        #region Method void VpuControl_DVDOpeIF_ExecuteNextDisk(bool executeNextDisk)
        /// <summary>
        /// VpuControl_DVDOpeIF_ExecuteNextDisk
        /// </summary>
        /// <param name="executeNextDisk"></param>
        [ICVAPI(14, MsgSyncType.SyncMsg)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public void VpuControl_DVDOpeIF_ExecuteNextDisk(bool executeNextDisk)
        {
            // Sends the executeNextDisk flag. Any outcome shows up only through other calls, such
            // as the progress queries, not through this method.
            ICVApplication.AppLogger.Trace("");
            VpuControl_DVDOpeIF_ExecuteNextDiskDelegate method = new VpuControl_DVDOpeIF_ExecuteNextDiskDelegate(VpuControl_DVDOpeIF_ExecuteNextDisk);
            object[] param = new object[] { executeNextDisk };
            var message = this.CreateMessageData(param, method.Method);
            // Sent for its effect only; the response is not inspected.
            this.SMsg(message);
        }
        #endregion

        #region Method void VpuControl_DVDOpeIF_ExecuteBurnContinue(bool executeBurnContinue)
        /// <summary>
        /// VpuControl_DVDOpeIF_ExecuteBurnContinue
        /// </summary>
        /// <param name="executeBurnContinue"></param>
        [ICVAPI(15, MsgSyncType.SyncMsg)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public void VpuControl_DVDOpeIF_ExecuteBurnContinue(bool executeBurnContinue)
        {
            // Forwards the executeBurnContinue flag, separate from the parameterless Continue call
            // above, which carries no flag.
            ICVApplication.AppLogger.Trace("");
            VpuControl_DVDOpeIF_ExecuteBurnContinueDelegate method = new VpuControl_DVDOpeIF_ExecuteBurnContinueDelegate(VpuControl_DVDOpeIF_ExecuteBurnContinue);
            object[] param = new object[] { executeBurnContinue };
            var message = this.CreateMessageData(param, method.Method);
            // As with the other void methods, whatever the response contains is dropped.
            this.SMsg(message);
        }
        #endregion

        #region Method FEB.ResultCode VpuControl_DVDOpeIF_GetTemporary(out string temporary)
        /// <summary>
        /// VpuControl_DVDOpeIF_GetTemporary
        /// </summary>
        /// <param name="temporary"></param>
        /// <returns></returns>
        [ICVAPI(16, MsgSyncType.SyncMsg)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public FEB.ResultCode VpuControl_DVDOpeIF_GetTemporary(out string temporary)
        {
            // Follows the same out-parameter pattern as DownloadThumbnailFiles, with one out value
            // instead of two.
            ICVApplication.AppLogger.Trace("");
            // Seeded with string.Empty, not null as in the other out methods, but only so the out
            // value can fill the array slot; it is always overwritten from the response.
            temporary = string.Empty;
            VpuControl_DVDOpeIF_GetTemporaryDelegate method = new VpuControl_DVDOpeIF_GetTemporaryDelegate(VpuControl_DVDOpeIF_GetTemporary);
            // The placeholder travels as the single argument, keeping the array in line with the
            // one parameter of the signature.
            object[] param = new object[] { temporary };
            var message = this.CreateMessageData(param, method.Method);
            ICVAPIResponse response = this.SMsg(message);
            // Slot 0 of the rebuilt out data holds the temporary value.
            var _out = this.CreateResponseOutParam(response.ApiOutData, method.Method);
            // If the response carries null for this slot, the caller receives null, not the empty
            // string set earlier.
            temporary = (string)_out[0];
            // The ResultCode is read from the same response that carried the out value, so both
            // describe one call.
            return (FEB.ResultCode)DataContractUtil.toObject(response.ApiReturn, method.Method.ReturnType);
        }
        #endregion

        #region Method string VpuControl_DVDOpeIF_DriveNameCreate(Lorvolin.PRIVATRA.ICV.BES.Base.DVDBurnDeviceInformation info)
        /// <summary>
        /// VpuControl_DVDOpeIF_DriveNameCreate
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        [ICVAPI(17, MsgSyncType.SyncMsg)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public string VpuControl_DVDOpeIF_DriveNameCreate(Lorvolin.PRIVATRA.ICV.BES.Base.DVDBurnDeviceInformation info)
        {
            // Builds the drive name on the far side from the device information, so the stub adds
            // no formatting of its own.
            ICVApplication.AppLogger.Trace("");
            VpuControl_DVDOpeIF_DriveNameCreateDelegate method = new VpuControl_DVDOpeIF_DriveNameCreateDelegate(VpuControl_DVDOpeIF_DriveNameCreate);
            object[] param = new object[] { info };
            var message = this.CreateMessageData(param, method.Method);
            // A null result passes through the reference cast to the caller.
            return (string)DataContractUtil.toObject(this.SMsg(message).ApiReturn, method.Method.ReturnType);
        }
        #endregion

        #region Method void VpuControl_DVDOpeIF_NotifyOwnerMessage(int hwnd, int uMsg, int wParam, int lParam)
        /// <summary>
        /// VpuControl_DVDOpeIF_NotifyOwnerMessage
        /// </summary>
        /// <param name="hwnd"></param>
        /// <param name="uMsg"></param>
        /// <param name="wParam"></param>
        /// <param name="lParam"></param>
        [ICVAPI(18, MsgSyncType.SyncMsg)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public void VpuControl_DVDOpeIF_NotifyOwnerMessage(int hwnd, int uMsg, int wParam, int lParam)
        {
            // The four int values are passed through as separate array entries, in the order hwnd,
            // uMsg, wParam, lParam.
            ICVApplication.AppLogger.Trace("");
            VpuControl_DVDOpeIF_NotifyOwnerMessageDelegate method = new VpuControl_DVDOpeIF_NotifyOwnerMessageDelegate(VpuControl_DVDOpeIF_NotifyOwnerMessage);
            // Each value is boxed as an int; no narrowing or widening is done here, so the
            // receiving side gets exactly these four numbers.
            object[] param = new object[] { hwnd, uMsg, wParam, lParam };
            var message = this.CreateMessageData(param, method.Method);
            // The call is sent for its effect; the response is discarded.
            this.SMsg(message);
        }
        #endregion

        #region Method FEB.ResultCode VpuControl_DVDOpeIF_EnumDeviceInfoList(out List<Lorvolin.PRIVATRA.ICV.BES.Base.DVDBurnDeviceInformation> infoList)
        /// <summary>
        /// VpuControl_DVDOpeIF_EnumDeviceInfoList
        /// </summary>
        /// <param name="infoList"></param>
        /// <returns></returns>
        [ICVAPI(19, MsgSyncType.SyncMsg)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public FEB.ResultCode VpuControl_DVDOpeIF_EnumDeviceInfoList(out List<Lorvolin.PRIVATRA.ICV.BES.Base.DVDBurnDeviceInformation> infoList)
        {
            // Returns the device list through an out parameter, so it uses the
            // CreateResponseOutParam path, not the plain return path.
            ICVApplication.AppLogger.Trace("");
            // Set to null first because the out parameter must be assigned before it can go into
            // the array below.
            infoList = null;
            VpuControl_DVDOpeIF_EnumDeviceInfoListDelegate method = new VpuControl_DVDOpeIF_EnumDeviceInfoListDelegate(VpuControl_DVDOpeIF_EnumDeviceInfoList);
            // The null placeholder is the only entry, matching the single out parameter.
            object[] param = new object[] { infoList };
            var message = this.CreateMessageData(param, method.Method);
            ICVAPIResponse response = this.SMsg(message);
            var _out = this.CreateResponseOutParam(response.ApiOutData, method.Method);
            // The cast is a reference cast, so a null list in slot 0 reaches the caller as null,
            // even when the ResultCode says success.
            infoList = (List<Lorvolin.PRIVATRA.ICV.BES.Base.DVDBurnDeviceInformation>)_out[0];
            // The result code and the list come from the same response object, read after the out
            // data.
            return (FEB.ResultCode)DataContractUtil.toObject(response.ApiReturn, method.Method.ReturnType);
        }
        #endregion

        #region Method bool SetupPreviewMk25(int handle, int width, int height, string streamName, int channelNo, string[] metaFiles, int[] osddata)
        /// <summary>
        /// SetupPreviewMk25
        /// </summary>
        [ICVAPI(20, MsgSyncType.SyncMsg)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public bool SetupPreviewMk25(int handle, int width, int height, string streamName, int channelNo, string[] metaFiles, int[] osddata)
        {
            // Sends seven arguments, including two arrays, in one message; the stub does not check
            // the arrays for null or length.
            ICVApplication.AppLogger.Trace("");
            SetupPreviewMk25Delegate method = new SetupPreviewMk25Delegate(SetupPreviewMk25);
            // Order is handle, width, height, streamName, channelNo, metaFiles, osddata.
            // Reordering the int entries would still compile but would send the values to the
            // wrong parameters.
            object[] param = new object[] { handle, width, height, streamName, channelNo, metaFiles, osddata };
            var message = this.CreateMessageData(param, method.Method);
            // The unboxing cast needs the converted value to be a boxed bool; a null would throw
            // here instead of reading as false.
            return (bool)DataContractUtil.toObject(this.SMsg(message).ApiReturn, method.Method.ReturnType);
        }
        #endregion

        #region Method void CloseActiveX()
        /// <summary>
        /// CloseActiveX
        /// </summary>
        [ICVAPI(21, MsgSyncType.SyncMsg)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public void CloseActiveX()
        {
            // A parameterless void call; like the other void methods it sends the message and
            // ignores the reply.
            ICVApplication.AppLogger.Trace("");
            CloseActiveXDelegate method = new CloseActiveXDelegate(CloseActiveX);
            // An empty argument array, as in the other no-argument methods.
            object[] param = new object[] { };
            var message = this.CreateMessageData(param, method.Method);
            this.SMsg(message);
        }
        #endregion

        #region Method int VpuControl_DVDOpeIF_GetCurrentFileProgress()
        /// <summary>
        /// VpuControl_DVDOpeIF_GetCurrentFileProgress
        /// </summary>
        /// <returns></returns>
        [ICVAPI(22, MsgSyncType.SyncMsg)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public int VpuControl_DVDOpeIF_GetCurrentFileProgress()
        {
            // Returns the progress value for the current file as the other side reports it; no
            // caching, so each call sends a new message.
            ICVApplication.AppLogger.Trace("");
            VpuControl_DVDOpeIF_GetCurrentFileProgressDelegate method = new VpuControl_DVDOpeIF_GetCurrentFileProgressDelegate(VpuControl_DVDOpeIF_GetCurrentFileProgress);
            object[] param = new object[] { };
            var message = this.CreateMessageData(param, method.Method);
            // Unboxed to int. A boxed long, for example, would throw InvalidCastException instead
            // of being narrowed.
            return (int)DataContractUtil.toObject(this.SMsg(message).ApiReturn, method.Method.ReturnType);
        }
        #endregion

        #region Method int VpuControl_DVDOpeIF_GetTotalProgress()
        /// <summary>
        /// VpuControl_DVDOpeIF_GetTotalProgress
        /// </summary>
        /// <returns></returns>
        [ICVAPI(23, MsgSyncType.SyncMsg)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public int VpuControl_DVDOpeIF_GetTotalProgress()
        {
            // Same shape as GetCurrentFileProgress, but for total progress; the two values come
            // from separate round trips, so they may not be taken at the same moment.
            ICVApplication.AppLogger.Trace("");
            VpuControl_DVDOpeIF_GetTotalProgressDelegate method = new VpuControl_DVDOpeIF_GetTotalProgressDelegate(VpuControl_DVDOpeIF_GetTotalProgress);
            object[] param = new object[] { };
            var message = this.CreateMessageData(param, method.Method);
            // As with the current-file progress, the converted value must be a boxed int for the
            // cast to succeed.
            return (int)DataContractUtil.toObject(this.SMsg(message).ApiReturn, method.Method.ReturnType);
        }
        #endregion

        #region Method EventData VpuControl_DVDFileOpeIF_ConvertStreamFilesToEventData(StreamFiles streamFiles)
        /// <summary>
        /// VpuControl_DVDFileOpeIF_ConvertStreamFilesToEventData
        /// </summary>
        /// <param name="streamFiles"></param>
        /// <returns></returns>
        [ICVAPI(24, MsgSyncType.SyncMsg)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public EventData VpuControl_DVDFileOpeIF_ConvertStreamFilesToEventData(StreamFiles streamFiles)
        {
            // Converts stream files to event data on the far side; the stub only forwards the
            // object and casts the reply.
            ICVApplication.AppLogger.Trace("");
            VpuControl_DVDFileOpeIF_ConvertStreamFilesToEventDataDelegate method = new VpuControl_DVDFileOpeIF_ConvertStreamFilesToEventDataDelegate(VpuControl_DVDFileOpeIF_ConvertStreamFilesToEventData);
            // The streamFiles object is the only argument.
            object[] param = new object[] { streamFiles };
            var message = this.CreateMessageData(param, method.Method);
            // The returned object is cast straight to EventData, with no check of the result.
            return (EventData)DataContractUtil.toObject(this.SMsg(message).ApiReturn, method.Method.ReturnType);
        }
        #endregion

        #region Method bool VpuControl_DVDFileOpeIF_CheckVPUSSDFile(EventData eventData)
        /// <summary>
        /// VpuControl_DVDFileOpeIF_CheckVPUSSDFile
        /// </summary>
        /// <param name="eventData"></param>
        /// <returns></returns>
        [ICVAPI(25, MsgSyncType.SyncMsg)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public bool VpuControl_DVDFileOpeIF_CheckVPUSSDFile(EventData eventData)
        {
            // Checks the given event data on the far side and returns its bool answer.
            ICVApplication.AppLogger.Trace("");
            VpuControl_DVDFileOpeIF_CheckVPUSSDFileDelegate method = new VpuControl_DVDFileOpeIF_CheckVPUSSDFileDelegate(VpuControl_DVDFileOpeIF_CheckVPUSSDFile);
            // The eventData object goes into the single argument slot, with no null check.
            object[] param = new object[] { eventData };
            var message = this.CreateMessageData(param, method.Method);
            // As in SetupPreviewMk25, a null converted value makes this bool unboxing throw
            // instead of giving false.
            return (bool)DataContractUtil.toObject(this.SMsg(message).ApiReturn, method.Method.ReturnType);
        }
        #endregion
    }
}
