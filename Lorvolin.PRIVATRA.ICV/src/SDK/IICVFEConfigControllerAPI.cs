/*
 * Declares thirty-six configuration operations, numbered 0 to 35 by their ICVAPI attributes, in
 * the same attribute form as the other application API. Almost all are Synchronized and return a
 * ResultCode. Any further data comes back through out parameters such as file paths, XML text,
 * rule objects or an error message string. The exceptions are number 4, which is Synchronized but
 * void, and numbers 22 and 31, the only Asynchronized members, which are also void and so give no
 * ResultCode through the signature.
 */
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using static Lorvolin.PRIVATRA.ICV.FE.Error;
using Lorvolin.PRIVATRA.ICV.FESDK;
using System.Collections.Generic;
using System.Reflection;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    [Obfuscation(Exclude = false, Feature = "-rename")]
    [ICVApplicationAPI]
    public interface IICVFEConfigControllerAPI
    {
        /// <summary>
        /// lastError is an array of FEBase.LastErrorLog. The number of entries is left to the
        /// implementer, and the array comes back beside the ResultCode rather than in place of it.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(0, MsgSyncType.Synchronized)]
        ResultCode VpuControl_ConfigIF_GetLastErrorLog(out FEBase.LastErrorLog[] lastError);

        /// <summary>
        /// LockAppFirm and UnLockAppFirm, numbered 1 and 2, form a pair and take the same
        /// clientType string.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(1, MsgSyncType.Synchronized)]
        ResultCode VpuControl_ConfigIF_LockAppFirm(string clientType);
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(2, MsgSyncType.Synchronized)]
        ResultCode VpuControl_ConfigIF_UnLockAppFirm(string clientType);
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(3, MsgSyncType.Synchronized)]
        ResultCode VpuControl_ConfigIF_DeleteAppFirmInVpu();
        /// <summary>
        /// Unlike its neighbours, number 4 is Synchronized yet void. Its filePath argument is an
        /// array, so several paths can be passed in one call.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(4, MsgSyncType.Synchronized)]
        void VpuControl_ConfigIF_UpdateCamFirmware(string[] filePath);
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(5, MsgSyncType.Synchronized)]
        ResultCode VpuControl_ConfigIF_RestoreConfigFromUSB(string srcFilePath);
        /// <summary>
        /// SetListFile and GetListFile (6 and 7) take the same AppliName, FileType and keyFlag
        /// triple. The getter replaces the setter's file argument with an out localPath.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(6, MsgSyncType.Synchronized)]
        ResultCode VpuControl_ConfigIF_SetListFile(string file, AppliName aplName, FileType type, bool keyFlag);
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(7, MsgSyncType.Synchronized)]
        ResultCode VpuControl_ConfigIF_GetListFile(AppliName aplName, FileType type, bool keyFlag, out string localPath);
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(8, MsgSyncType.Synchronized)]
        ResultCode VpuControl_ConfigIF_FESettingUpdate(string path, AppliName aplName);
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(9, MsgSyncType.Synchronized)]
        ResultCode VpuControl_ConfigIF_SaveServiceLog(string dstFolder, out string dstFilePath);
        /// <summary>
        /// on_off comes back as a SwitchValue array whose length the signature leaves open.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(10, MsgSyncType.Synchronized)]
        ResultCode VpuControl_ConfigIF_DetectVideoChannel(out SwitchValue[] on_off);
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(11, MsgSyncType.Synchronized)]
        ResultCode VpuControl_ConfigIF_RegisterAdmin();
        /// <summary>
        /// Numbers 12 to 17 each take a source file path and pass a diagnostic string out as
        /// errInfo or errMsg alongside the ResultCode.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(12, MsgSyncType.Synchronized)]
        ResultCode VpuControl_ConfigIF_GetAdminInfo(string srcFilePath, out AdminInfo info, out string errInfo);
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(13, MsgSyncType.Synchronized)]
        ResultCode VpuControl_ConfigIF_RegisterOfficer(string srcFilePath, out string errInfo);
        /// <summary>
        /// fieldNo is a plain int, and the signature states no range for it.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(14, MsgSyncType.Synchronized)]
        ResultCode VpuControl_ConfigIF_RegisterField(int fieldNo, string srcFilePath, out string errInfo);
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(15, MsgSyncType.Synchronized)]
        ResultCode VpuControl_ConfigIF_GetClassifyTagList(string srcFilePath, out ClassifyTagList tagList, out DefaultClassifyTag defaultClassify, out string errMsg);
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(16, MsgSyncType.Synchronized)]
        ResultCode VpuControl_ConfigIF_RegisterClassify(string srcFilePath, out string errInfo);
        /// <summary>
        /// Numbers 17, 18 and 19 pass a CFNRule along. Number 17 takes srcFilePath and gives a
        /// CFNRule out, 18 takes a CFNRule and gives out a List of Info, and 19 takes a CFNRule and
        /// hands back a second one through outCfnRule.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(17, MsgSyncType.Synchronized)]
        ResultCode VpuControl_ConfigIF_GetCFNRuleFile(string srcFilePath, out CFNRule cfnRule, out string errMsg);
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(18, MsgSyncType.Synchronized)]
        ResultCode VpuControl_ConfigIF_GetCFNRuleInfo(CFNRule cfnRule, out List<Info> infoList, out string errMsg);
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(19, MsgSyncType.Synchronized)]
        ResultCode VpuControl_ConfigIF_RegisterCFNRule(CFNRule cfnRule, out CFNRule outCfnRule);
        /// <summary>
        /// items is an untyped object array, so the signature does not fix the element types.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(20, MsgSyncType.Synchronized)]
        ResultCode VpuControl_ConfigIF_ExportRecorderSettingForBE(object[] items, string dstFile);
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(21, MsgSyncType.Synchronized)]
        ResultCode VpuControl_ConfigIF_RegisterRadarGun(string[] rgFile);
        /// <summary>
        /// Number 22 is Asynchronized and void, so the call itself returns no ResultCode.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(22, MsgSyncType.Asynchronized)]
        void VpuControl_ConfigIF_UpdateVPUFirmware(string updateFile);
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(23, MsgSyncType.Synchronized)]
        ResultCode VpuControl_ConfigIF_SaveConfigToUSB(string dstFolder, out string dstFilePath);
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(24, MsgSyncType.Synchronized)]
        ResultCode VpuControl_ConfigIF_DeleteAllFiles();
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(25, MsgSyncType.Synchronized)]
        ResultCode VpuControl_ConfigIF_FactoryDefault();
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(26, MsgSyncType.Synchronized)]
        ResultCode VpuControl_ConfigIF_ClearPersonalInformation();
        /// <summary>
        /// FormatMedia (27) and FullFormatMedia (31) both take a slot string. Only 31 is
        /// Asynchronized, and only 31 adds a timeoutSec argument.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(27, MsgSyncType.Synchronized)]
        ResultCode VpuControl_ConfigIF_FormatMedia(string slot);
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(28, MsgSyncType.Synchronized)]
        ResultCode VpuControl_ConfigIF_GetPermissionRuleFile(out Permission permission);
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(29, MsgSyncType.Synchronized)]
        ResultCode VpuControl_ConfigIF_GetSSDInfo(out SSDInfo ssdInfo);
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(30, MsgSyncType.Synchronized)]
        ResultCode VpuControl_ConfigIF_RegisterSSDInfo(SSDInfo ssdInfo);
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(31, MsgSyncType.Asynchronized)]
        void VpuControl_ConfigIF_FullFormatMedia(string slot, int timeoutSec);

        /// <summary>
        /// The four XML members form pairs. The getters 32 and 33 take a tag and return xmlData
        /// through out, while the setters 34 and 35 take only xmlData and no tag.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(32, MsgSyncType.Synchronized)]
        ResultCode VpuControl_ConfigIF_GetConfigXML(string tag, out string xmlData);
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(33, MsgSyncType.Synchronized)]
        ResultCode VpuControl_ConfigIF_GetExtraConfigXML(string tag, out string xmlData);
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(34, MsgSyncType.Synchronized)]
        ResultCode VpuControl_ConfigIF_SetConfigXML(string xmlData);
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(35, MsgSyncType.Synchronized)]
        ResultCode VpuControl_ConfigIF_SetExtraConfigXML(string xmlData);
    }
}
