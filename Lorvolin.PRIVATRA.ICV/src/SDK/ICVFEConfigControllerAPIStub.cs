/*
 * Client-side proxy for IICVFEConfigControllerAPI: each call is packed into a message, handed to
 * the inherited ICVAPISender, and the response is turned back into return and out values. Every
 * method follows the same steps. It gets its own MethodInfo through a matching private delegate,
 * packs its arguments in declared order (out parameters included, as placeholders), builds the
 * message with CreateMessageData and hands it to SMsg. Methods with out parameters then unpack
 * ret.ApiOutData with CreateResponseOutParam, and methods returning ResultCode convert
 * ret.ApiReturn with DataContractUtil.toObject against the method's return type. The stub keeps no
 * state of its own beyond what the base class receives from the constructor's processId.
 */
namespace Lorvolin.PRIVATRA.ICV.SDK
{
    using System.Collections.Generic;
    using System.Reflection;
    using System.ServiceModel;
    using Lorvolin.PRIVATRA.ICV.APFW.Core;
    using Lorvolin.PRIVATRA.ICV.APFW.Util;
    using Lorvolin.PRIVATRA.ICV.FESDK;
    using static Lorvolin.PRIVATRA.ICV.SDK.FEBase;
    using CFNRule = Lorvolin.PRIVATRA.ICV.FESDK.CFNRule;
    using ClassifyTagList = Lorvolin.PRIVATRA.ICV.FESDK.ClassifyTagList;
    using AdminInfo = Lorvolin.PRIVATRA.ICV.FESDK.AdminInfo;

    /// <summary>
    /// Each public method here only packs arguments and unpacks results, so transport and
    /// conversion behaviour come from ICVAPISender's CreateMessageData, SMsg and
    /// CreateResponseOutParam.
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "-rename")]
    public class ICVFEConfigControllerAPIStub : ICVAPISender, IICVFEConfigControllerAPI
    {

        /// <summary>
        /// Passes processId straight to ICVAPISender; the stub stores nothing itself, so every call
        /// depends only on the base class state set here.
        /// </summary>
        public ICVFEConfigControllerAPIStub(string processId) : base(processId)
        {
        }

        /// <summary>
        /// Each private delegate mirrors one public method's signature exactly, including out
        /// modifiers and return type, so constructing it from that method group binds at compile
        /// time and its Method property yields the matching MethodInfo; if a public signature
        /// changes, its delegate must change with it or the build fails.
        /// </summary>
        private delegate ResultCode VpuControl_ConfigIF_GetLastErrorLogDelegate(out FEBase.LastErrorLog[] lastError);
        private delegate ResultCode VpuControl_ConfigIF_LockAppFirmDelegate(string clientType);
        private delegate ResultCode VpuControl_ConfigIF_UnLockAppFirmDelegate(string clientType);
        private delegate ResultCode VpuControl_ConfigIF_DeleteAppFirmInVpuDelegate();
        /// <summary>
        /// UpdateCamFirmware, UpdateVPUFirmware and FullFormatMedia are the three void signatures,
        /// so their MethodInfo has a void ReturnType and their stubs read nothing back from the
        /// response.
        /// </summary>
        private delegate void VpuControl_ConfigIF_UpdateCamFirmwareDelegate(string[] filePath);
        private delegate ResultCode VpuControl_ConfigIF_RestoreConfigFromUSBDelegate(string srcFilePath);
        private delegate ResultCode VpuControl_ConfigIF_SetListFileDelegate(string file, AppliName aplName, FileType type, bool keyFlag);
        private delegate ResultCode VpuControl_ConfigIF_GetListFileDelegate(AppliName aplName, FileType type, bool keyFlag, out string localPath);
        private delegate ResultCode VpuControl_ConfigIF_FESettingUpdateDelegate(string path, AppliName aplName);
        private delegate ResultCode VpuControl_ConfigIF_SaveServiceLogDelegate(string dstFolder, out string dstFilePath);
        private delegate ResultCode VpuControl_ConfigIF_DetectVideoChannelDelegate(out SwitchValue[] on_off);
        private delegate ResultCode VpuControl_ConfigIF_RegisterAdminDelegate();
        private delegate ResultCode VpuControl_ConfigIF_GetAdminInfoDelegate(string srcFilePath, out AdminInfo info, out string errInfo);
        private delegate ResultCode VpuControl_ConfigIF_RegisterOfficerDelegate(string srcFilePath, out string errInfo);
        private delegate ResultCode VpuControl_ConfigIF_RegisterFieldDelegate(int fieldNo, string srcFilePath, out string errInfo);
        /// <summary>
        /// This delegate carries three out parameters, and its stub fills them from elements 0, 1
        /// and 2 of the unpacked out data in this same order.
        /// </summary>
        private delegate ResultCode VpuControl_ConfigIF_GetClassifyTagListDelegate(string srcFilePath, out ClassifyTagList tagList, out DefaultClassifyTag defaultClassify, out string errMsg);
        private delegate ResultCode VpuControl_ConfigIF_RegisterClassifyDelegate(string srcFilePath, out string errInfo);
        private delegate ResultCode VpuControl_ConfigIF_GetCFNRuleFileDelegate(string srcFilePath, out CFNRule cfnRule, out string errMsg);
        private delegate ResultCode VpuControl_ConfigIF_GetCFNRuleInfoDelegate(CFNRule cfnRule, out List<Info> infoList, out string errMsg);
        private delegate ResultCode VpuControl_ConfigIF_RegisterCFNRuleDelegate(CFNRule cfnRule, out CFNRule outCfnRule);
        private delegate ResultCode VpuControl_ConfigIF_ExportRecorderSettingForBEDelegate(object[] items, string dstFile);
        private delegate ResultCode VpuControl_ConfigIF_RegisterRadarGunDelegate(string[] rgFile);
        private delegate void VpuControl_ConfigIF_UpdateVPUFirmwareDelegate(string updateFile);
        private delegate ResultCode VpuControl_ConfigIF_SaveConfigToUSBDelegate(string dstFolder, out string dstFilePath);
        private delegate ResultCode VpuControl_ConfigIF_DeleteAllFilesDelegate();
        private delegate ResultCode VpuControl_ConfigIF_FactoryDefaultDelegate();
        private delegate ResultCode VpuControl_ConfigIF_ClearPersonalInformationDelegate();
        private delegate ResultCode VpuControl_ConfigIF_FormatMediaDelegate(string slot);
        private delegate ResultCode VpuControl_ConfigIF_GetPermissionRuleFileDelegate(out Permission permission);
        private delegate ResultCode VpuControl_ConfigIF_GetSSDInfoDelegate(out SSDInfo ssdInfo);
        private delegate ResultCode VpuControl_ConfigIF_RegisterSSDInfoDelegate(SSDInfo ssdInfo);
        private delegate void VpuControl_ConfigIF_FullFormatMediaDelegate(string slot, int timeoutSec);
        private delegate ResultCode VpuControl_ConfigIF_GetConfigXMLDelegate(string tag, out string xmlData);
        private delegate ResultCode VpuControl_ConfigIF_GetExtraConfigXMLDelegate(string tag, out string xmlData);
        private delegate ResultCode VpuControl_ConfigIF_SetConfigXMLDelegate(string xmlData);
        private delegate ResultCode VpuControl_ConfigIF_SetExtraConfigXMLDelegate(string xmlData);

        /// <summary>
        /// Reads back an array of FEBase.LastErrorLog entries as its only out value. The first
        /// ICVAPI argument here is 0, and across the class these values run from 0 to 35, one per
        /// method in declaration order.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(0, MsgSyncType.Standard)]
        public ResultCode VpuControl_ConfigIF_GetLastErrorLog(out FEBase.LastErrorLog[] lastError)
        {
            // Records a trace entry on every call before any message is built, so the entry exists
            // even if a later step throws.
            ICVApplication.AppLogger.Trace("");
            // C# requires an out parameter to be assigned before it is read, and the next lines
            // read lastError into the argument array, so this null both satisfies the compiler and
            // fills the out slot.
            lastError = null;

            // Building a delegate from this very method and taking its Method gives the MethodInfo
            // without a name string, so renaming the method keeps reflection in step; the same
            // MethodInfo feeds both CreateMessageData and CreateResponseOutParam, so packing and
            // unpacking use one parameter list.
            MethodInfo mi = (new VpuControl_ConfigIF_GetLastErrorLogDelegate(VpuControl_ConfigIF_GetLastErrorLog)).Method;
            // Arguments go in declared parameter order with out parameters included, one entry per
            // parameter; here the single element is the null placeholder for lastError.
            object[] apiParams = { lastError };
            ICVAPIMessage msg = this.CreateMessageData(apiParams, mi);

            // Everything the caller receives, out values and result code alike, is taken from the
            // ICVAPIResponse returned here; nothing is computed locally.
            ICVAPIResponse ret = this.SMsg(msg);

            // The array returned here holds only the out values, so index 0 is the first out
            // parameter rather than the method's first parameter; with a single out parameter only
            // objs[0] is read.
            object[] objs = this.CreateResponseOutParam(ret.ApiOutData, mi);
            // The direct cast throws InvalidCastException if the element has another type; a null
            // element yields a null array for the caller.
            lastError = (FEBase.LastErrorLog[])objs[0];
            // ApiReturn is converted against mi.ReturnType, which is ResultCode here, then cast
            // back to ResultCode; the same line closes every stub that returns a value.
            return (ResultCode)DataContractUtil.toObject(ret.ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// Sends clientType as the only argument and returns the converted ResultCode; with no out
        /// parameters, ApiOutData is never read.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(1, MsgSyncType.Standard)]
        public ResultCode VpuControl_ConfigIF_LockAppFirm(string clientType)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo mi = (new VpuControl_ConfigIF_LockAppFirmDelegate(VpuControl_ConfigIF_LockAppFirm)).Method;
            object[] apiParams = { clientType };
            ICVAPIMessage msg = this.CreateMessageData(apiParams, mi);

            ICVAPIResponse ret = this.SMsg(msg);

            return (ResultCode)DataContractUtil.toObject(ret.ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// Same shape as LockAppFirm; the two stubs differ only in the MethodInfo handed to
        /// CreateMessageData and in their ICVAPI attribute values.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(2, MsgSyncType.Standard)]
        public ResultCode VpuControl_ConfigIF_UnLockAppFirm(string clientType)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo mi = (new VpuControl_ConfigIF_UnLockAppFirmDelegate(VpuControl_ConfigIF_UnLockAppFirm)).Method;
            object[] apiParams = { clientType };
            ICVAPIMessage msg = this.CreateMessageData(apiParams, mi);

            ICVAPIResponse ret = this.SMsg(msg);

            return (ResultCode)DataContractUtil.toObject(ret.ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// Takes no arguments, so apiParams is empty and the message carries only what
        /// CreateMessageData derives from the MethodInfo.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(3, MsgSyncType.Standard)]
        public ResultCode VpuControl_ConfigIF_DeleteAppFirmInVpu()
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo mi = (new VpuControl_ConfigIF_DeleteAppFirmInVpuDelegate(VpuControl_ConfigIF_DeleteAppFirmInVpu)).Method;
            object[] apiParams = { };

            ICVAPIMessage msg = this.CreateMessageData(apiParams, mi);

            ICVAPIResponse ret = this.SMsg(msg);

            return (ResultCode)DataContractUtil.toObject(ret.ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// Returns void, so after SMsg no result code is converted and the caller gets no status
        /// back from this stub.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(4, MsgSyncType.Standard)]
        public void VpuControl_ConfigIF_UpdateCamFirmware(string[] filePath)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo mi = (new VpuControl_ConfigIF_UpdateCamFirmwareDelegate(VpuControl_ConfigIF_UpdateCamFirmware)).Method;
            // The string array becomes a single element of apiParams, so the whole array counts as
            // one argument, not one argument per path.
            object[] apiParams = { filePath };
            ICVAPIMessage msg = this.CreateMessageData(apiParams, mi);

            ICVAPIResponse ret = this.SMsg(msg);
        }

        /// <summary>
        /// Sends srcFilePath as its one argument and returns only the converted result code.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(5, MsgSyncType.Standard)]
        public ResultCode VpuControl_ConfigIF_RestoreConfigFromUSB(string srcFilePath)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo mi = (new VpuControl_ConfigIF_RestoreConfigFromUSBDelegate(VpuControl_ConfigIF_RestoreConfigFromUSB)).Method;
            object[] apiParams = { srcFilePath };
            ICVAPIMessage msg = this.CreateMessageData(apiParams, mi);

            ICVAPIResponse ret = this.SMsg(msg);

            return (ResultCode)DataContractUtil.toObject(ret.ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// Four in-arguments go in declared order: file, aplName, type, keyFlag; the enum and bool
        /// values are boxed into the object array.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(6, MsgSyncType.Standard)]
        public ResultCode VpuControl_ConfigIF_SetListFile(string file, AppliName aplName, FileType type, bool keyFlag)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo mi = (new VpuControl_ConfigIF_SetListFileDelegate(VpuControl_ConfigIF_SetListFile)).Method;
            object[] apiParams = { file, aplName, type, keyFlag };
            ICVAPIMessage msg = this.CreateMessageData(apiParams, mi);

            ICVAPIResponse ret = this.SMsg(msg);

            return (ResultCode)DataContractUtil.toObject(ret.ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// The out parameter localPath is the fourth argument, yet it is read back from objs[0],
        /// because the unpacked array holds out values only.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(7, MsgSyncType.Standard)]
        public ResultCode VpuControl_ConfigIF_GetListFile(AppliName aplName, FileType type, bool keyFlag, out string localPath)
        {
            ICVApplication.AppLogger.Trace("");
            // This stub starts its out string at string.Empty, where some others start at null;
            // either value only fills the out slot in apiParams and is overwritten from the
            // response.
            localPath = string.Empty;

            MethodInfo mi = (new VpuControl_ConfigIF_GetListFileDelegate(VpuControl_ConfigIF_GetListFile)).Method;
            object[] apiParams = { aplName, type, keyFlag, localPath };
            ICVAPIMessage msg = this.CreateMessageData(apiParams, mi);

            ICVAPIResponse ret = this.SMsg(msg);

            object[] objs = this.CreateResponseOutParam(ret.ApiOutData, mi);
            localPath = (string)objs[0];
            return (ResultCode)DataContractUtil.toObject(ret.ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// Sends path and aplName and returns the converted ResultCode; no out data is read.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(8, MsgSyncType.Standard)]
        public ResultCode VpuControl_ConfigIF_FESettingUpdate(string path, AppliName aplName)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo mi = (new VpuControl_ConfigIF_FESettingUpdateDelegate(VpuControl_ConfigIF_FESettingUpdate)).Method;
            object[] apiParams = { path, aplName };
            ICVAPIMessage msg = this.CreateMessageData(apiParams, mi);

            ICVAPIResponse ret = this.SMsg(msg);

            return (ResultCode)DataContractUtil.toObject(ret.ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// dstFolder goes out as an argument, and the produced file path comes back as dstFilePath
        /// from objs[0].
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(9, MsgSyncType.Standard)]
        public ResultCode VpuControl_ConfigIF_SaveServiceLog(string dstFolder, out string dstFilePath)
        {
            ICVApplication.AppLogger.Trace("");
            // Null placeholder for the out slot; the compiler needs it assigned before it is read
            // into apiParams.
            dstFilePath = null;

            MethodInfo mi = (new VpuControl_ConfigIF_SaveServiceLogDelegate(VpuControl_ConfigIF_SaveServiceLog)).Method;
            object[] apiParams = { dstFolder, dstFilePath };
            ICVAPIMessage msg = this.CreateMessageData(apiParams, mi);

            ICVAPIResponse ret = this.SMsg(msg);

            object[] objs = this.CreateResponseOutParam(ret.ApiOutData, mi);
            dstFilePath = (string)objs[0];
            return (ResultCode)DataContractUtil.toObject(ret.ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// on_off is an out array of SwitchValue; its length is not checked here, so whatever count
        /// or null comes back is handed to the caller as is.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(10, MsgSyncType.Standard)]
        public ResultCode VpuControl_ConfigIF_DetectVideoChannel(out SwitchValue[] on_off)
        {
            ICVApplication.AppLogger.Trace("");
            on_off = null;

            MethodInfo mi = (new VpuControl_ConfigIF_DetectVideoChannelDelegate(VpuControl_ConfigIF_DetectVideoChannel)).Method;
            object[] apiParams = { on_off };
            ICVAPIMessage msg = this.CreateMessageData(apiParams, mi);

            ICVAPIResponse ret = this.SMsg(msg);

            object[] objs = this.CreateResponseOutParam(ret.ApiOutData, mi);
            on_off = (SwitchValue[])objs[0];
            return (ResultCode)DataContractUtil.toObject(ret.ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// No arguments and no out values; the whole result is the converted ResultCode.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(11, MsgSyncType.Standard)]
        public ResultCode VpuControl_ConfigIF_RegisterAdmin()
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo mi = (new VpuControl_ConfigIF_RegisterAdminDelegate(VpuControl_ConfigIF_RegisterAdmin)).Method;
            object[] apiParams = { };

            ICVAPIMessage msg = this.CreateMessageData(apiParams, mi);

            ICVAPIResponse ret = this.SMsg(msg);

            return (ResultCode)DataContractUtil.toObject(ret.ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// Two out values come back: objs[0] becomes info and objs[1] becomes errInfo, matching
        /// their order in the signature.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(12, MsgSyncType.Standard)]
        public ResultCode VpuControl_ConfigIF_GetAdminInfo(string srcFilePath, out AdminInfo info, out string errInfo)
        {
            ICVApplication.AppLogger.Trace("");
            info = null;
            errInfo = string.Empty;

            MethodInfo mi = (new VpuControl_ConfigIF_GetAdminInfoDelegate(VpuControl_ConfigIF_GetAdminInfo)).Method;
            // info and errInfo follow srcFilePath as placeholders (null and string.Empty), keeping
            // one slot per parameter.
            object[] apiParams = { srcFilePath, info, errInfo };
            ICVAPIMessage msg = this.CreateMessageData(apiParams, mi);

            ICVAPIResponse ret = this.SMsg(msg);

            object[] objs = this.CreateResponseOutParam(ret.ApiOutData, mi);
            info = (AdminInfo)objs[0];
            errInfo = (string)objs[1];
            return (ResultCode)DataContractUtil.toObject(ret.ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// errInfo is the only out value, so it is read from objs[0] even though it is the second
        /// parameter.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(13, MsgSyncType.Standard)]
        public ResultCode VpuControl_ConfigIF_RegisterOfficer(string srcFilePath, out string errInfo)
        {
            ICVApplication.AppLogger.Trace("");
            errInfo = string.Empty;

            MethodInfo mi = (new VpuControl_ConfigIF_RegisterOfficerDelegate(VpuControl_ConfigIF_RegisterOfficer)).Method;
            object[] apiParams = { srcFilePath, errInfo };
            ICVAPIMessage msg = this.CreateMessageData(apiParams, mi);

            ICVAPIResponse ret = this.SMsg(msg);

            object[] objs = this.CreateResponseOutParam(ret.ApiOutData, mi);
            errInfo = (string)objs[0];
            return (ResultCode)DataContractUtil.toObject(ret.ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// fieldNo is boxed as an int alongside srcFilePath, and the out errInfo again comes back
        /// at objs[0].
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(14, MsgSyncType.Standard)]
        public ResultCode VpuControl_ConfigIF_RegisterField(int fieldNo, string srcFilePath, out string errInfo)
        {
            ICVApplication.AppLogger.Trace("");
            errInfo = string.Empty;

            MethodInfo mi = (new VpuControl_ConfigIF_RegisterFieldDelegate(VpuControl_ConfigIF_RegisterField)).Method;
            object[] apiParams = { fieldNo, srcFilePath, errInfo };
            ICVAPIMessage msg = this.CreateMessageData(apiParams, mi);

            ICVAPIResponse ret = this.SMsg(msg);

            object[] objs = this.CreateResponseOutParam(ret.ApiOutData, mi);
            errInfo = (string)objs[0];
            return (ResultCode)DataContractUtil.toObject(ret.ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// Three out values: objs[0] goes to tagList, objs[1] to defaultClassify and objs[2] to
        /// errMsg; reordering the out parameters in the signature would require reordering these
        /// reads.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(15, MsgSyncType.Standard)]
        public ResultCode VpuControl_ConfigIF_GetClassifyTagList(string srcFilePath, out ClassifyTagList tagList, out DefaultClassifyTag defaultClassify, out string errMsg)
        {
            ICVApplication.AppLogger.Trace("");
            tagList = null;
            defaultClassify = null;
            errMsg = string.Empty;

            MethodInfo mi = (new VpuControl_ConfigIF_GetClassifyTagListDelegate(VpuControl_ConfigIF_GetClassifyTagList)).Method;
            object[] apiParams = { srcFilePath, tagList, defaultClassify, errMsg };
            ICVAPIMessage msg = this.CreateMessageData(apiParams, mi);

            ICVAPIResponse ret = this.SMsg(msg);

            object[] objs = this.CreateResponseOutParam(ret.ApiOutData, mi);
            tagList = (ClassifyTagList)objs[0];
            defaultClassify = (DefaultClassifyTag)objs[1];
            errMsg = (string)objs[2];
            return (ResultCode)DataContractUtil.toObject(ret.ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// Like RegisterOfficer, takes a file path and returns an error string through objs[0]
        /// along with the result code.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(16, MsgSyncType.Standard)]
        public ResultCode VpuControl_ConfigIF_RegisterClassify(string srcFilePath, out string errInfo)
        {
            ICVApplication.AppLogger.Trace("");
            errInfo = string.Empty;

            MethodInfo mi = (new VpuControl_ConfigIF_RegisterClassifyDelegate(VpuControl_ConfigIF_RegisterClassify)).Method;
            object[] apiParams = { srcFilePath, errInfo };
            ICVAPIMessage msg = this.CreateMessageData(apiParams, mi);

            ICVAPIResponse ret = this.SMsg(msg);

            object[] objs = this.CreateResponseOutParam(ret.ApiOutData, mi);
            errInfo = (string)objs[0];
            return (ResultCode)DataContractUtil.toObject(ret.ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// Returns a CFNRule at objs[0] and an error message at objs[1]; the CFNRule type is the
        /// same one GetCFNRuleInfo and RegisterCFNRule take as input.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(17, MsgSyncType.Standard)]
        public ResultCode VpuControl_ConfigIF_GetCFNRuleFile(string srcFilePath, out CFNRule cfnRule, out string errMsg)
        {
            ICVApplication.AppLogger.Trace("");
            cfnRule = null;
            errMsg = string.Empty;

            MethodInfo mi = (new VpuControl_ConfigIF_GetCFNRuleFileDelegate(VpuControl_ConfigIF_GetCFNRuleFile)).Method;
            object[] apiParams = { srcFilePath, cfnRule, errMsg };
            ICVAPIMessage msg = this.CreateMessageData(apiParams, mi);

            ICVAPIResponse ret = this.SMsg(msg);

            object[] objs = this.CreateResponseOutParam(ret.ApiOutData, mi);
            cfnRule = (CFNRule)objs[0];
            errMsg = (string)objs[1];
            return (ResultCode)DataContractUtil.toObject(ret.ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// The CFNRule goes out as an in-argument; the list comes back at objs[0], cast to
        /// List&lt;Info&gt;, and errMsg at objs[1].
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(18, MsgSyncType.Standard)]
        public ResultCode VpuControl_ConfigIF_GetCFNRuleInfo(CFNRule cfnRule, out List<Info> infoList, out string errMsg)
        {
            ICVApplication.AppLogger.Trace("");
            infoList = null;
            errMsg = string.Empty;

            MethodInfo mi = (new VpuControl_ConfigIF_GetCFNRuleInfoDelegate(VpuControl_ConfigIF_GetCFNRuleInfo)).Method;
            object[] apiParams = { cfnRule, infoList, errMsg };
            ICVAPIMessage msg = this.CreateMessageData(apiParams, mi);

            ICVAPIResponse ret = this.SMsg(msg);

            object[] objs = this.CreateResponseOutParam(ret.ApiOutData, mi);
            infoList = (List<Info>)objs[0];
            errMsg = (string)objs[1];
            return (ResultCode)DataContractUtil.toObject(ret.ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// Sends cfnRule and receives a separate outCfnRule from objs[0]; this stub assigns only
        /// outCfnRule from the response.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(19, MsgSyncType.Standard)]
        public ResultCode VpuControl_ConfigIF_RegisterCFNRule(CFNRule cfnRule, out CFNRule outCfnRule)
        {
            ICVApplication.AppLogger.Trace("");
            outCfnRule = null;

            MethodInfo mi = (new VpuControl_ConfigIF_RegisterCFNRuleDelegate(VpuControl_ConfigIF_RegisterCFNRule)).Method;
            object[] apiParams = { cfnRule, outCfnRule };
            ICVAPIMessage msg = this.CreateMessageData(apiParams, mi);

            ICVAPIResponse ret = this.SMsg(msg);

            object[] objs = this.CreateResponseOutParam(ret.ApiOutData, mi);
            outCfnRule = (CFNRule)objs[0];
            return (ResultCode)DataContractUtil.toObject(ret.ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// items is an object array placed as one element of apiParams, so it travels as a single
        /// argument next to dstFile.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(20, MsgSyncType.Standard)]
        public ResultCode VpuControl_ConfigIF_ExportRecorderSettingForBE(object[] items, string dstFile)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo mi = (new VpuControl_ConfigIF_ExportRecorderSettingForBEDelegate(VpuControl_ConfigIF_ExportRecorderSettingForBE)).Method;
            object[] apiParams = { items, dstFile };
            ICVAPIMessage msg = this.CreateMessageData(apiParams, mi);

            ICVAPIResponse ret = this.SMsg(msg);

            return (ResultCode)DataContractUtil.toObject(ret.ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// rgFile is a string array sent as one argument; only the result code comes back.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(21, MsgSyncType.Standard)]
        public ResultCode VpuControl_ConfigIF_RegisterRadarGun(string[] rgFile)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo mi = (new VpuControl_ConfigIF_RegisterRadarGunDelegate(VpuControl_ConfigIF_RegisterRadarGun)).Method;
            object[] apiParams = { rgFile };
            ICVAPIMessage msg = this.CreateMessageData(apiParams, mi);

            ICVAPIResponse ret = this.SMsg(msg);

            return (ResultCode)DataContractUtil.toObject(ret.ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// This and FullFormatMedia are the only stubs marked MsgSyncType.Async, and both return
        /// void; nothing from the response is read after SMsg.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(22, MsgSyncType.Async)]
        public void VpuControl_ConfigIF_UpdateVPUFirmware(string updateFile)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo mi = (new VpuControl_ConfigIF_UpdateVPUFirmwareDelegate(VpuControl_ConfigIF_UpdateVPUFirmware)).Method;
            object[] apiParams = { updateFile };
            ICVAPIMessage msg = this.CreateMessageData(apiParams, mi);

            ICVAPIResponse ret = this.SMsg(msg);
        }

        /// <summary>
        /// Mirrors SaveServiceLog: dstFolder goes in and dstFilePath comes back from objs[0],
        /// though here the placeholder starts at string.Empty.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(23, MsgSyncType.Standard)]
        public ResultCode VpuControl_ConfigIF_SaveConfigToUSB(string dstFolder, out string dstFilePath)
        {
            ICVApplication.AppLogger.Trace("");
            dstFilePath = string.Empty;

            MethodInfo mi = (new VpuControl_ConfigIF_SaveConfigToUSBDelegate(VpuControl_ConfigIF_SaveConfigToUSB)).Method;
            object[] apiParams = { dstFolder, dstFilePath };
            ICVAPIMessage msg = this.CreateMessageData(apiParams, mi);

            ICVAPIResponse ret = this.SMsg(msg);

            object[] objs = this.CreateResponseOutParam(ret.ApiOutData, mi);
            dstFilePath = (string)objs[0];
            return (ResultCode)DataContractUtil.toObject(ret.ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// DeleteAllFiles, FactoryDefault and ClearPersonalInformation are argument-free calls
        /// whose only result is the converted ResultCode.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(24, MsgSyncType.Standard)]
        public ResultCode VpuControl_ConfigIF_DeleteAllFiles()
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo mi = (new VpuControl_ConfigIF_DeleteAllFilesDelegate(VpuControl_ConfigIF_DeleteAllFiles)).Method;
            object[] apiParams = { };

            ICVAPIMessage msg = this.CreateMessageData(apiParams, mi);

            ICVAPIResponse ret = this.SMsg(msg);

            return (ResultCode)DataContractUtil.toObject(ret.ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// Same empty-argument exchange; only the MethodInfo and the ICVAPI values tell this call
        /// apart from its neighbours.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(25, MsgSyncType.Standard)]
        public ResultCode VpuControl_ConfigIF_FactoryDefault()
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo mi = (new VpuControl_ConfigIF_FactoryDefaultDelegate(VpuControl_ConfigIF_FactoryDefault)).Method;
            object[] apiParams = { };

            ICVAPIMessage msg = this.CreateMessageData(apiParams, mi);

            ICVAPIResponse ret = this.SMsg(msg);

            return (ResultCode)DataContractUtil.toObject(ret.ApiReturn, mi.ReturnType);
        }

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(26, MsgSyncType.Standard)]
        public ResultCode VpuControl_ConfigIF_ClearPersonalInformation()
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo mi = (new VpuControl_ConfigIF_ClearPersonalInformationDelegate(VpuControl_ConfigIF_ClearPersonalInformation)).Method;
            object[] apiParams = { };

            ICVAPIMessage msg = this.CreateMessageData(apiParams, mi);

            ICVAPIResponse ret = this.SMsg(msg);

            return (ResultCode)DataContractUtil.toObject(ret.ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// slot is the only argument; FullFormatMedia sends a slot too but adds a timeout and
        /// returns nothing.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(27, MsgSyncType.Standard)]
        public ResultCode VpuControl_ConfigIF_FormatMedia(string slot)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo mi = (new VpuControl_ConfigIF_FormatMediaDelegate(VpuControl_ConfigIF_FormatMedia)).Method;
            object[] apiParams = { slot };
            ICVAPIMessage msg = this.CreateMessageData(apiParams, mi);

            ICVAPIResponse ret = this.SMsg(msg);

            return (ResultCode)DataContractUtil.toObject(ret.ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// Permission arrives as the single out value at objs[0]; the null placeholder fills its
        /// slot in the outgoing arguments.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(28, MsgSyncType.Standard)]
        public ResultCode VpuControl_ConfigIF_GetPermissionRuleFile(out Permission permission)
        {
            ICVApplication.AppLogger.Trace("");
            permission = null;

            MethodInfo mi = (new VpuControl_ConfigIF_GetPermissionRuleFileDelegate(VpuControl_ConfigIF_GetPermissionRuleFile)).Method;
            object[] apiParams = { permission };
            ICVAPIMessage msg = this.CreateMessageData(apiParams, mi);

            ICVAPIResponse ret = this.SMsg(msg);

            object[] objs = this.CreateResponseOutParam(ret.ApiOutData, mi);
            permission = (Permission)objs[0];
            return (ResultCode)DataContractUtil.toObject(ret.ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// GetSSDInfo and RegisterSSDInfo work on the same SSDInfo type; this one reads it back
        /// from objs[0].
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(29, MsgSyncType.Standard)]
        public ResultCode VpuControl_ConfigIF_GetSSDInfo(out SSDInfo ssdInfo)
        {
            ICVApplication.AppLogger.Trace("");
            ssdInfo = null;

            MethodInfo mi = (new VpuControl_ConfigIF_GetSSDInfoDelegate(VpuControl_ConfigIF_GetSSDInfo)).Method;
            object[] apiParams = { ssdInfo };
            ICVAPIMessage msg = this.CreateMessageData(apiParams, mi);

            ICVAPIResponse ret = this.SMsg(msg);

            object[] objs = this.CreateResponseOutParam(ret.ApiOutData, mi);
            ssdInfo = (SSDInfo)objs[0];
            return (ResultCode)DataContractUtil.toObject(ret.ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// Sends an SSDInfo as an in-argument, such as one obtained from GetSSDInfo, and returns
        /// the result code.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(30, MsgSyncType.Standard)]
        public ResultCode VpuControl_ConfigIF_RegisterSSDInfo(SSDInfo ssdInfo)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo mi = (new VpuControl_ConfigIF_RegisterSSDInfoDelegate(VpuControl_ConfigIF_RegisterSSDInfo)).Method;
            object[] apiParams = { ssdInfo };
            ICVAPIMessage msg = this.CreateMessageData(apiParams, mi);

            ICVAPIResponse ret = this.SMsg(msg);

            return (ResultCode)DataContractUtil.toObject(ret.ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// Marked Async and returning void; slot and timeoutSec are sent as given, with the int
        /// boxed into apiParams, and this stub applies no timeout itself.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(31, MsgSyncType.Async)]
        public void VpuControl_ConfigIF_FullFormatMedia(string slot, int timeoutSec)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo mi = (new VpuControl_ConfigIF_FullFormatMediaDelegate(VpuControl_ConfigIF_FullFormatMedia)).Method;
            object[] apiParams = { slot, timeoutSec };
            ICVAPIMessage msg = this.CreateMessageData(apiParams, mi);

            ICVAPIResponse ret = this.SMsg(msg);
        }

        /// <summary>
        /// tag is the only in-argument, and the XML text comes back as a string at objs[0].
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(32, MsgSyncType.Standard)]
        public ResultCode VpuControl_ConfigIF_GetConfigXML(string tag, out string xmlData)
        {
            ICVApplication.AppLogger.Trace("");
            xmlData = null;

            MethodInfo mi = (new VpuControl_ConfigIF_GetConfigXMLDelegate(VpuControl_ConfigIF_GetConfigXML)).Method;
            object[] apiParams = { tag, xmlData };
            ICVAPIMessage msg = this.CreateMessageData(apiParams, mi);

            ICVAPIResponse ret = this.SMsg(msg);

            object[] objs = this.CreateResponseOutParam(ret.ApiOutData, mi);
            xmlData = (string)objs[0];
            return (ResultCode)DataContractUtil.toObject(ret.ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// Same exchange as GetConfigXML, told apart only by its MethodInfo and ICVAPI values.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(33, MsgSyncType.Standard)]
        public ResultCode VpuControl_ConfigIF_GetExtraConfigXML(string tag, out string xmlData)
        {
            ICVApplication.AppLogger.Trace("");
            xmlData = null;

            MethodInfo mi = (new VpuControl_ConfigIF_GetExtraConfigXMLDelegate(VpuControl_ConfigIF_GetExtraConfigXML)).Method;
            object[] apiParams = { tag, xmlData };
            ICVAPIMessage msg = this.CreateMessageData(apiParams, mi);

            ICVAPIResponse ret = this.SMsg(msg);

            object[] objs = this.CreateResponseOutParam(ret.ApiOutData, mi);
            xmlData = (string)objs[0];
            return (ResultCode)DataContractUtil.toObject(ret.ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// The XML is sent as a plain string; this stub neither parses nor validates it before
        /// packing.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(34, MsgSyncType.Standard)]
        public ResultCode VpuControl_ConfigIF_SetConfigXML(string xmlData)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo mi = (new VpuControl_ConfigIF_SetConfigXMLDelegate(VpuControl_ConfigIF_SetConfigXML)).Method;
            object[] apiParams = { xmlData };
            ICVAPIMessage msg = this.CreateMessageData(apiParams, mi);

            ICVAPIResponse ret = this.SMsg(msg);

            return (ResultCode)DataContractUtil.toObject(ret.ApiReturn, mi.ReturnType);
        }

        /// <summary>
        /// Write counterpart to GetExtraConfigXML: sends xmlData and returns only the converted
        /// result code.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(35, MsgSyncType.Standard)]
        public ResultCode VpuControl_ConfigIF_SetExtraConfigXML(string xmlData)
        {
            ICVApplication.AppLogger.Trace("");

            MethodInfo mi = (new VpuControl_ConfigIF_SetExtraConfigXMLDelegate(VpuControl_ConfigIF_SetExtraConfigXML)).Method;
            object[] apiParams = { xmlData };
            ICVAPIMessage msg = this.CreateMessageData(apiParams, mi);

            ICVAPIResponse ret = this.SMsg(msg);

            return (ResultCode)DataContractUtil.toObject(ret.ApiReturn, mi.ReturnType);
        }
    }
}
