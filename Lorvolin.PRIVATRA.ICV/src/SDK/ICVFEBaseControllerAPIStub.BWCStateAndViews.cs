/*
 * Client-side proxy methods, one for each remote operation, that turn a method call into a message
 * and read back the reply. Every method follows the same path: it writes a trace entry, gets its
 * own MethodInfo through a delegate, packs its arguments into an object array in parameter order,
 * builds a message with CreateMessageData and passes it to the inherited SMsg. Methods with a
 * return value convert the response's ApiReturn with DataContractUtil.toObject against the
 * declared return type. Methods with out parameters first give those parameters placeholder
 * values, then copy the real values back by position from CreateResponseOutParam. Nothing in this
 * part of the class keeps state between calls, and each attribute pairs a method with a numeric id
 * and a MsgSyncType.
 */
namespace Lorvolin.PRIVATRA.ICV.SDK
{
    using Lorvolin.PRIVATRA.ICV.APFW;
    using Lorvolin.PRIVATRA.ICV.APFW.Core;
    using Lorvolin.PRIVATRA.ICV.APFW.Util;
    using static Lorvolin.PRIVATRA.ICV.SDK.FEBase;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Reflection;

    public partial class ICVFEBaseControllerAPIStub : ICVAPISender, IICVFEBaseControllerAPI
    {
        /// <summary>
        /// Sends brightness as the only argument and returns the ResultCode from the reply; the
        /// value is passed through exactly as given, with no range check in the proxy.
        /// </summary>
        [Obfuscation(Feature="-rename", Exclude=false)]
        [ICVAPI(0xf8L, MsgSyncType.SendSync)]
        public Lorvolin.PRIVATRA.ICV.FESDK.ResultCode VpuControl_SetBrightness(int brightness)
        {
            // The trace entry is written before the message is built, so it comes before any
            // exception that CreateMessageData or SMsg might throw.
            ICVApplication.AppLogger.Trace("");
            // A delegate bound to this very method exposes its MethodInfo through Method, which is
            // the exact member later used both to build the message and to read ReturnType.
            MethodInfo methodBase = new VpuControl_SetBrightnessDelegate(this.VpuControl_SetBrightness).Method;
            // Arguments are boxed into the array in the same order the parameters are declared,
            // which is the order the MethodInfo lists them in.
            object[] p = new object[] { brightness };
            ICVAPIMessage msgData = base.CreateMessageData(p, methodBase);
            // toObject converts ApiReturn using methodBase.ReturnType, and the result is then
            // cast; an object of any other type makes the cast throw InvalidCastException.
            return (Lorvolin.PRIVATRA.ICV.FESDK.ResultCode) DataContractUtil.toObject(base.SMsg(msgData).ApiReturn, methodBase.ReturnType);
        }

        /// <summary>
        /// Takes no arguments, so an empty array is sent; the response returned by SMsg is
        /// discarded, and the attribute marks this id SendAsync rather than SendSync.
        /// </summary>
        [ICVAPI(0xf9L, MsgSyncType.SendAsync), Obfuscation(Feature="-rename", Exclude=false)]
        public void StealthApplication_Stop()
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodBase = new StealthApplication_StopDelegate(this.StealthApplication_Stop).Method;
            object[] p = new object[0];
            ICVAPIMessage msgData = base.CreateMessageData(p, methodBase);
            base.SMsg(msgData);
        }

        /// <summary>
        /// The cast unboxes the converted value, and unboxing only succeeds for a boxed ushort; a
        /// boxed int, for example, would throw InvalidCastException instead of narrowing.
        /// </summary>
        [Obfuscation(Feature="-rename", Exclude=false), ICVAPI(0xfaL, MsgSyncType.SendSync)]
        public ushort VpuControl_ConfigIF_GetTimeCamVUP()
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodBase = new VpuControl_ConfigIF_GetTimeCamVUPDelegate(this.VpuControl_ConfigIF_GetTimeCamVUP).Method;
            object[] p = new object[0];
            ICVAPIMessage msgData = base.CreateMessageData(p, methodBase);
            return (ushort) DataContractUtil.toObject(base.SMsg(msgData).ApiReturn, methodBase.ReturnType);
        }

        /// <summary>
        /// Although the method is void, its attribute says SendSync, unlike the void methods here
        /// marked SendAsync; the response is still not used.
        /// </summary>
        [Obfuscation(Feature="-rename", Exclude=false), ICVAPI(0xfbL, MsgSyncType.SendSync)]
        public void VpuControl_BECommIF_SetUploadIPAddress(string ipAddress)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodBase = new VpuControl_BECommIF_SetUploadIPAddressDelegate(this.VpuControl_BECommIF_SetUploadIPAddress).Method;
            // ipAddress is forwarded as given, including null or text that is not an address,
            // because the proxy does no parsing.
            object[] p = new object[] { ipAddress };
            ICVAPIMessage msgData = base.CreateMessageData(p, methodBase);
            base.SMsg(msgData);
        }

        /// <summary>
        /// res is typed object, so CreateMessageData receives whatever runtime type the caller
        /// passes.
        /// </summary>
        [ICVAPI(0xfcL, MsgSyncType.SendAsync), Obfuscation(Feature="-rename", Exclude=false)]
        public void SDKNotifyCallback_Response(object res)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodBase = new SDKNotifyCallback_ResponseDelegate(this.SDKNotifyCallback_Response).Method;
            object[] p = new object[] { res };
            ICVAPIMessage msgData = base.CreateMessageData(p, methodBase);
            base.SMsg(msgData);
        }

        /// <summary>
        /// Every parameter is out, so the request carries only placeholders and the four results
        /// come back through the response's out data alongside the ResultCode.
        /// </summary>
        [ICVAPI(0xfdL, MsgSyncType.SendSync), Obfuscation(Feature="-rename", Exclude=false)]
        public Lorvolin.PRIVATRA.ICV.FESDK.ResultCode VpuControl_BECommIF_GetFileListInSd(out StreamFiles[] list, out object[] bufStatus, out object[] upStatus, out long[] sizes)
        {
            ICVApplication.AppLogger.Trace("");
            // C# does not allow an out parameter to be read before it is assigned, and all four
            // are read into p below, so each one is set to null first.
            list = null;
            bufStatus = null;
            upStatus = null;
            sizes = null;
            MethodInfo methodBase = new VpuControl_BECommIF_GetFileListInSdDelegate(this.VpuControl_BECommIF_GetFileListInSd).Method;
            object[] p = new object[] { list, bufStatus, upStatus, sizes };
            ICVAPIMessage msgData = base.CreateMessageData(p, methodBase);
            // The response is kept in a local because both its ApiOutData and its ApiReturn are
            // read from it.
            ICVAPIResponse response = base.SMsg(msgData);
            // The values are indexed by parameter position: 0 is list, 1 is bufStatus, 2 is
            // upStatus and 3 is sizes.
            object[] outValues = base.CreateResponseOutParam(response.ApiOutData, methodBase);
            // A reference cast lets a null entry through as null, so callers can receive null
            // arrays; an entry of the wrong type throws InvalidCastException.
            list = (StreamFiles[]) outValues[0];
            bufStatus = (object[]) outValues[1];
            upStatus = (object[]) outValues[2];
            sizes = (long[]) outValues[3];
            // The out parameters are written before the result code is converted, and because they
            // are passed by reference, the caller's variables already hold them if this conversion
            // throws.
            return (Lorvolin.PRIVATRA.ICV.FESDK.ResultCode) DataContractUtil.toObject(response.ApiReturn, methodBase.ReturnType);
        }

        /// <summary>
        /// isBackground is sent and the response is ignored; the attribute marks this id SendAsync.
        /// </summary>
        [ICVAPI(0xfeL, MsgSyncType.SendAsync), Obfuscation(Feature="-rename", Exclude=false)]
        public void VpuControl_BECommIF_UpdateFileList(bool isBackground)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodBase = new VpuControl_BECommIF_UpdateFileListDelegate(this.VpuControl_BECommIF_UpdateFileList).Method;
            object[] p = new object[] { isBackground };
            ICVAPIMessage msgData = base.CreateMessageData(p, methodBase);
            base.SMsg(msgData);
        }

        /// <summary>
        /// Each call sends a new request, so polling for progress produces one message per call,
        /// and no earlier value is cached here.
        /// </summary>
        [ICVAPI(0xffL, MsgSyncType.SendSync), Obfuscation(Feature="-rename", Exclude=false)]
        public FileTransferProgress VpuControl_BECommIF_GetProgress()
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodBase = new VpuControl_BECommIF_GetProgressDelegate(this.VpuControl_BECommIF_GetProgress).Method;
            object[] p = new object[0];
            ICVAPIMessage msgData = base.CreateMessageData(p, methodBase);
            return (FileTransferProgress) DataContractUtil.toObject(base.SMsg(msgData).ApiReturn, methodBase.ReturnType);
        }

        /// <summary>
        /// tag is the only argument; the method is void even though it is marked SendSync, so no
        /// reply value reaches the caller.
        /// </summary>
        [Obfuscation(Feature="-rename", Exclude=false), ICVAPI(0x100L, MsgSyncType.SendSync)]
        public void LMem_Set_ForceClassify_Tag(string tag)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodBase = new LMem_Set_ForceClassify_TagDelegate(this.LMem_Set_ForceClassify_Tag).Method;
            object[] p = new object[] { tag };
            ICVAPIMessage msgData = base.CreateMessageData(p, methodBase);
            base.SMsg(msgData);
        }

        /// <summary>
        /// width and height are sent in that order, with no check here for zero or negative sizes.
        /// </summary>
        [ICVAPI(0x101L, MsgSyncType.SendSync), Obfuscation(Feature="-rename", Exclude=false)]
        public void VpuControl_VideoViewMain_Resize(int width, int height)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodBase = new VpuControl_VideoViewMain_ResizeDelegate(this.VpuControl_VideoViewMain_Resize).Method;
            object[] p = new object[] { width, height };
            ICVAPIMessage msgData = base.CreateMessageData(p, methodBase);
            base.SMsg(msgData);
        }

        /// <summary>
        /// Differs from the main-view resize only in its delegate and attribute id, so each call
        /// carries its own MethodInfo while the argument layout stays the same.
        /// </summary>
        [ICVAPI(0x102L, MsgSyncType.SendSync), Obfuscation(Feature="-rename", Exclude=false)]
        public void VpuControl_VideoViewSub_Resize(int width, int height)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodBase = new VpuControl_VideoViewSub_ResizeDelegate(this.VpuControl_VideoViewSub_Resize).Method;
            object[] p = new object[] { width, height };
            ICVAPIMessage msgData = base.CreateMessageData(p, methodBase);
            base.SMsg(msgData);
        }

        /// <summary>
        /// userA and userB are sent positionally, so swapping them at a call site swaps which slot
        /// each value fills.
        /// </summary>
        [Obfuscation(Feature="-rename", Exclude=false), ICVAPI(0x103L, MsgSyncType.SendSync)]
        public void Logging_SetUserName(string userA, string userB)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodBase = new Logging_SetUserNameDelegate(this.Logging_SetUserName).Method;
            object[] p = new object[] { userA, userB };
            ICVAPIMessage msgData = base.CreateMessageData(p, methodBase);
            base.SMsg(msgData);
        }

        /// <summary>
        /// This id is written in decimal: 260 equals 0x104, which falls between the hex ids 0x103
        /// and 0x105 of the neighbouring methods. The bool and the two UpdateBWCOfficerInfo objects
        /// are sent in declaration order, and the proxy does not check either object for null.
        /// </summary>
        [ICVAPI(260L, MsgSyncType.SendAsync), Obfuscation(Feature="-rename", Exclude=false)]
        public void StealthApplication_StartBWCMountThread(bool isCopyLoginInfoToBWC, UpdateBWCOfficerInfo officerInfo4BWC1, UpdateBWCOfficerInfo officerInfo4BWC2)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodBase = new StealthApplication_StartBWCMountThreadDelegate(this.StealthApplication_StartBWCMountThread).Method;
            object[] p = new object[] { isCopyLoginInfoToBWC, officerInfo4BWC1, officerInfo4BWC2 };
            ICVAPIMessage msgData = base.CreateMessageData(p, methodBase);
            base.SMsg(msgData);
        }

        /// <summary>
        /// Takes no arguments and, like the start call above, is marked SendAsync, with the
        /// response ignored.
        /// </summary>
        [Obfuscation(Feature="-rename", Exclude=false), ICVAPI(0x105L, MsgSyncType.SendAsync)]
        public void StealthApplication_StopBWCMountThread()
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodBase = new StealthApplication_StopBWCMountThreadDelegate(this.StealthApplication_StopBWCMountThread).Method;
            object[] p = new object[0];
            ICVAPIMessage msgData = base.CreateMessageData(p, methodBase);
            base.SMsg(msgData);
        }

        /// <summary>
        /// show and avvPrm go in one message, with avvPrm passed as it is; only the ResultCode
        /// comes back.
        /// </summary>
        [Obfuscation(Feature="-rename", Exclude=false), ICVAPI(0x106L, MsgSyncType.SendSync)]
        public Lorvolin.PRIVATRA.ICV.FESDK.ResultCode StealthApplication_ChangeBWCUsbMode(bool show, AVVDef.AVViewerStartParam avvPrm)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodBase = new StealthApplication_ChangeBWCUsbModeDelegate(this.StealthApplication_ChangeBWCUsbMode).Method;
            object[] p = new object[] { show, avvPrm };
            ICVAPIMessage msgData = base.CreateMessageData(p, methodBase);
            return (Lorvolin.PRIVATRA.ICV.FESDK.ResultCode) DataContractUtil.toObject(base.SMsg(msgData).ApiReturn, methodBase.ReturnType);
        }

        /// <summary>
        /// The LMem Get and Set pairs below share one pattern: each Get sends no arguments and
        /// unboxes a bool from ApiReturn, and each Set sends one bool and ignores the reply.
        /// Unboxing a null result to bool throws NullReferenceException.
        /// </summary>
        [ICVAPI(0x107L, MsgSyncType.SendSync), Obfuscation(Feature="-rename", Exclude=false)]
        public bool LMem_Get_BWCArchiveOperationView_audio1Output()
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodBase = new LMem_Get_BWCArchiveOperationView_audio1OutputDelegate(this.LMem_Get_BWCArchiveOperationView_audio1Output).Method;
            object[] p = new object[0];
            ICVAPIMessage msgData = base.CreateMessageData(p, methodBase);
            return (bool) DataContractUtil.toObject(base.SMsg(msgData).ApiReturn, methodBase.ReturnType);
        }

        /// <summary>
        /// Each setter's id is one above its getter's id, as with the other three pairs that
        /// follow.
        /// </summary>
        [Obfuscation(Feature="-rename", Exclude=false), ICVAPI(0x108L, MsgSyncType.SendSync)]
        public void LMem_Set_BWCArchiveOperationView_audio1Output(bool value)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodBase = new LMem_Set_BWCArchiveOperationView_audio1OutputDelegate(this.LMem_Set_BWCArchiveOperationView_audio1Output).Method;
            object[] p = new object[] { value };
            ICVAPIMessage msgData = base.CreateMessageData(p, methodBase);
            base.SMsg(msgData);
        }

        /// <summary>
        /// Same Get pattern as above, for openClassifyTab.
        /// </summary>
        [Obfuscation(Feature="-rename", Exclude=false), ICVAPI(0x109L, MsgSyncType.SendSync)]
        public bool LMem_Get_BWCArchiveOperationView_openClassifyTab()
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodBase = new LMem_Get_BWCArchiveOperationView_openClassifyTabDelegate(this.LMem_Get_BWCArchiveOperationView_openClassifyTab).Method;
            object[] p = new object[0];
            ICVAPIMessage msgData = base.CreateMessageData(p, methodBase);
            return (bool) DataContractUtil.toObject(base.SMsg(msgData).ApiReturn, methodBase.ReturnType);
        }

        /// <summary>
        /// Same Set pattern, sending value as the single argument.
        /// </summary>
        [Obfuscation(Feature="-rename", Exclude=false), ICVAPI(0x10aL, MsgSyncType.SendSync)]
        public void LMem_Set_BWCArchiveOperationView_openClassifyTab(bool value)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodBase = new LMem_Set_BWCArchiveOperationView_openClassifyTabDelegate(this.LMem_Set_BWCArchiveOperationView_openClassifyTab).Method;
            object[] p = new object[] { value };
            ICVAPIMessage msgData = base.CreateMessageData(p, methodBase);
            base.SMsg(msgData);
        }

        /// <summary>
        /// Same Get pattern, for openCaseFileNumberTab.
        /// </summary>
        [ICVAPI(0x10bL, MsgSyncType.SendSync), Obfuscation(Feature="-rename", Exclude=false)]
        public bool LMem_Get_BWCArchiveOperationView_openCaseFileNumberTab()
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodBase = new LMem_Get_BWCArchiveOperationView_openCaseFileNumberTabDelegate(this.LMem_Get_BWCArchiveOperationView_openCaseFileNumberTab).Method;
            object[] p = new object[0];
            ICVAPIMessage msgData = base.CreateMessageData(p, methodBase);
            return (bool) DataContractUtil.toObject(base.SMsg(msgData).ApiReturn, methodBase.ReturnType);
        }

        /// <summary>
        /// Same Set pattern, for openCaseFileNumberTab.
        /// </summary>
        [Obfuscation(Feature="-rename", Exclude=false), ICVAPI(0x10cL, MsgSyncType.SendSync)]
        public void LMem_Set_BWCArchiveOperationView_openCaseFileNumberTab(bool value)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodBase = new LMem_Set_BWCArchiveOperationView_openCaseFileNumberTabDelegate(this.LMem_Set_BWCArchiveOperationView_openCaseFileNumberTab).Method;
            object[] p = new object[] { value };
            ICVAPIMessage msgData = base.CreateMessageData(p, methodBase);
            base.SMsg(msgData);
        }

        /// <summary>
        /// Same Get pattern, for openSnapshotTab.
        /// </summary>
        [Obfuscation(Feature="-rename", Exclude=false), ICVAPI(0x10dL, MsgSyncType.SendSync)]
        public bool LMem_Get_BWCArchiveOperationView_openSnapshotTab()
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodBase = new LMem_Get_BWCArchiveOperationView_openSnapshotTabDelegate(this.LMem_Get_BWCArchiveOperationView_openSnapshotTab).Method;
            object[] p = new object[0];
            ICVAPIMessage msgData = base.CreateMessageData(p, methodBase);
            return (bool) DataContractUtil.toObject(base.SMsg(msgData).ApiReturn, methodBase.ReturnType);
        }

        /// <summary>
        /// Same Set pattern, for openSnapshotTab.
        /// </summary>
        [Obfuscation(Feature="-rename", Exclude=false), ICVAPI(0x10eL, MsgSyncType.SendSync)]
        public void LMem_Set_BWCArchiveOperationView_openSnapshotTab(bool value)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodBase = new LMem_Set_BWCArchiveOperationView_openSnapshotTabDelegate(this.LMem_Set_BWCArchiveOperationView_openSnapshotTab).Method;
            object[] p = new object[] { value };
            ICVAPIMessage msgData = base.CreateMessageData(p, methodBase);
            base.SMsg(msgData);
        }

        /// <summary>
        /// The method is void, so the log lines reach the caller only through the out parameter.
        /// </summary>
        [Obfuscation(Feature="-rename", Exclude=false), ICVAPI(0x10fL, MsgSyncType.SendSync)]
        public void VpuControl_GetBWCLastErrorLog(out List<string> errorlog)
        {
            ICVApplication.AppLogger.Trace("");
            // Unlike the null placeholders used earlier, an empty list is sent for the out slot.
            // After the call, errorlog is replaced by whatever outValues[0] holds, so it ends up
            // null rather than empty if that entry is null.
            errorlog = new List<string>();
            MethodInfo methodBase = new VpuControl_GetBWCLastErrorLogDelegate(this.VpuControl_GetBWCLastErrorLog).Method;
            object[] p = new object[] { errorlog };
            ICVAPIMessage msgData = base.CreateMessageData(p, methodBase);
            ICVAPIResponse response = base.SMsg(msgData);
            object[] outValues = base.CreateResponseOutParam(response.ApiOutData, methodBase);
            errorlog = (List<string>) outValues[0];
        }

        /// <summary>
        /// info is out, but a new BWCFEInfo is created first so the parameter is assigned before it
        /// is placed in p.
        /// </summary>
        [Obfuscation(Feature="-rename", Exclude=false), ICVAPI(0x110L, MsgSyncType.SendSync)]
        public Lorvolin.PRIVATRA.ICV.FESDK.ResultCode VpuControl_ConfigIF_GetBWCFEInfo(out Lorvolin.PRIVATRA.ICV.FESDK.BWCFEInfo info)
        {
            ICVApplication.AppLogger.Trace("");
            info = new Lorvolin.PRIVATRA.ICV.FESDK.BWCFEInfo();
            MethodInfo methodBase = new VpuControl_ConfigIF_GetBWCFEInfoDelegate(this.VpuControl_ConfigIF_GetBWCFEInfo).Method;
            object[] p = new object[] { info };
            ICVAPIMessage msgData = base.CreateMessageData(p, methodBase);
            ICVAPIResponse response = base.SMsg(msgData);
            object[] outValues = base.CreateResponseOutParam(response.ApiOutData, methodBase);
            // info is overwritten with the response value, so the object created above is only
            // what the request carried.
            info = (Lorvolin.PRIVATRA.ICV.FESDK.BWCFEInfo) outValues[0];
            return (Lorvolin.PRIVATRA.ICV.FESDK.ResultCode) DataContractUtil.toObject(response.ApiReturn, methodBase.ReturnType);
        }

        /// <summary>
        /// Setter counterpart of the getter above: sends info and returns only a ResultCode, with
        /// no data coming back into info.
        /// </summary>
        [Obfuscation(Feature="-rename", Exclude=false), ICVAPI(0x111L, MsgSyncType.SendSync)]
        public Lorvolin.PRIVATRA.ICV.FESDK.ResultCode VpuControl_ConfigIF_SetBWCFEInfo(Lorvolin.PRIVATRA.ICV.FESDK.BWCFEInfo info)
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodBase = new VpuControl_ConfigIF_SetBWCFEInfoDelegate(this.VpuControl_ConfigIF_SetBWCFEInfo).Method;
            object[] p = new object[] { info };
            ICVAPIMessage msgData = base.CreateMessageData(p, methodBase);
            return (Lorvolin.PRIVATRA.ICV.FESDK.ResultCode) DataContractUtil.toObject(base.SMsg(msgData).ApiReturn, methodBase.ReturnType);
        }

        /// <summary>
        /// Returns twelve connection flags through out parameters plus a ResultCode: two
        /// isConnectBwc flags and ten isConnectBLEBwc flags.
        /// </summary>
        [Obfuscation(Feature="-rename", Exclude=false), ICVAPI(0x112L, MsgSyncType.SendSync)]
        public Lorvolin.PRIVATRA.ICV.FESDK.ResultCode VpuControl_GetBWCState(out bool isConnectBwc1, out bool isConnectBwc2, out bool isConnectBLEBwc1, out bool isConnectBLEBwc2, out bool isConnectBLEBwc3, out bool isConnectBLEBwc4, out bool isConnectBLEBwc5, out bool isConnectBLEBwc6, out bool isConnectBLEBwc7, out bool isConnectBLEBwc8, out bool isConnectBLEBwc9, out bool isConnectBLEBwc10)
        {
            ICVApplication.AppLogger.Trace("");
            // All twelve flags must be assigned before the array below reads them, and false is
            // used as the placeholder.
            isConnectBwc1 = false;
            isConnectBwc2 = false;
            isConnectBLEBwc1 = false;
            isConnectBLEBwc2 = false;
            isConnectBLEBwc3 = false;
            isConnectBLEBwc4 = false;
            isConnectBLEBwc5 = false;
            isConnectBLEBwc6 = false;
            isConnectBLEBwc7 = false;
            isConnectBLEBwc8 = false;
            isConnectBLEBwc9 = false;
            isConnectBLEBwc10 = false;
            MethodInfo methodBase = new VpuControl_GetBWCStateDelegate(this.VpuControl_GetBWCState).Method;
            object[] p = new object[] { 
                isConnectBwc1, isConnectBwc2, isConnectBLEBwc1, isConnectBLEBwc2, isConnectBLEBwc3, isConnectBLEBwc4, isConnectBLEBwc5, isConnectBLEBwc6, isConnectBLEBwc7, isConnectBLEBwc8, 
                isConnectBLEBwc9, isConnectBLEBwc10
             };
            ICVAPIMessage msgData = base.CreateMessageData(p, methodBase);
            ICVAPIResponse response = base.SMsg(msgData);
            // Positions 0 and 1 map to isConnectBwc1 and isConnectBwc2, and positions 2 through 11
            // map to isConnectBLEBwc1 through isConnectBLEBwc10. If an entry is null or not a
            // bool, for example at index 5, its unboxing throws, leaving flags 0 to 4 copied and
            // the later flags still false.
            object[] outValues = base.CreateResponseOutParam(response.ApiOutData, methodBase);
            isConnectBwc1 = (bool) outValues[0];
            isConnectBwc2 = (bool) outValues[1];
            isConnectBLEBwc1 = (bool) outValues[2];
            isConnectBLEBwc2 = (bool) outValues[3];
            isConnectBLEBwc3 = (bool) outValues[4];
            isConnectBLEBwc4 = (bool) outValues[5];
            isConnectBLEBwc5 = (bool) outValues[6];
            isConnectBLEBwc6 = (bool) outValues[7];
            isConnectBLEBwc7 = (bool) outValues[8];
            isConnectBLEBwc8 = (bool) outValues[9];
            isConnectBLEBwc9 = (bool) outValues[10];
            isConnectBLEBwc10 = (bool) outValues[11];
            // The ResultCode is read only after all twelve flags are copied.
            return (Lorvolin.PRIVATRA.ICV.FESDK.ResultCode) DataContractUtil.toObject(response.ApiReturn, methodBase.ReturnType);
        }

        /// <summary>
        /// The BWCScanInfo comes from converting ApiReturn, and each call sends a fresh request.
        /// </summary>
        [Obfuscation(Feature="-rename", Exclude=false), ICVAPI(0x113L, MsgSyncType.SendSync)]
        public BWCScanInfo VpuControl_GetBWCSearchResult()
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodBase = new VpuControl_GetBWCSearchResultDelegate(this.VpuControl_GetBWCSearchResult).Method;
            object[] p = new object[0];
            ICVAPIMessage msgData = base.CreateMessageData(p, methodBase);
            return (BWCScanInfo) DataContractUtil.toObject(base.SMsg(msgData).ApiReturn, methodBase.ReturnType);
        }

        /// <summary>
        /// The answer is taken only from ApiReturn; nothing here checks a version locally.
        /// </summary>
        [Obfuscation(Feature="-rename", Exclude=false), ICVAPI(0x114L, MsgSyncType.SendSync)]
        public bool VpuControl_IsVpuVer30_40()
        {
            ICVApplication.AppLogger.Trace("");
            MethodInfo methodBase = new VpuControl_IsVpuVer30_40Delegate(this.VpuControl_IsVpuVer30_40).Method;
            object[] p = new object[0];
            ICVAPIMessage msgData = base.CreateMessageData(p, methodBase);
            return (bool) DataContractUtil.toObject(base.SMsg(msgData).ApiReturn, methodBase.ReturnType);
        }
    }
}
