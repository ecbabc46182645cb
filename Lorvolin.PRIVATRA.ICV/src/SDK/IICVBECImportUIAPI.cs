/*
 * Declares the callback contract through which import progress and results are pushed to the UI
 * side. Every member is Async and returns void, and the ordinals run 0 to 14 in declaration order.
 * The list phase and the register phase share the same five-step shape: ProgressStart with a max,
 * ProgressStatus per item, two progress-bar values, and a Result that carries a bool and a
 * ShowErrorInfo. ImportRegist_MetaInputRequest hands Import_MetaInputData and a CFNRule to the UI,
 * and its reply type matches IICVBECImportControllerAPI.ImportRegist_MetaInputResult.
 */
using System.Reflection;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// Ordinals here are numbered independently of IICVBECImportControllerAPI, so ordinal 0 appears
    /// on both interfaces for different members.
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "-rename")]
    [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVApplicationAPIAttribute]
    public interface IICVBECImportUIAPI
    {
        /// <summary>
        /// max gives the upper bound for the list phase. The PrgBar values that follow are plain
        /// ints, and this contract states no bound for them.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(0, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.Async)]
        void ImportList_ProgressStart(string key, int max);

        /// <summary>
        /// Delivers one ListItem per call, the same type later sent back as a List&lt;ListItem&gt;
        /// to ImportRegist.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(1, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.Async)]
        void ImportList_ProgressStatus(string key, ListItem itemdata);

        /// <summary>
        /// Bar 1 and bar 2 are updated by separate messages, each carrying a single int.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(2, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.Async)]
        void ImportList_ProgressStatus_PrgBar1Value(string key, int value);

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(3, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.Async)]
        void ImportList_ProgressStatus_PrgBar2Value(string key, int value);

        /// <summary>
        /// The success flag and the error details arrive in one message, so a receiver never has to
        /// match them up across calls.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(4, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.Async)]
        void ImportList_Result(string key, bool result, Lorvolin.PRIVATRA.ICV.BEC.ShowErrorInfo showErrorInfo);

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(5, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.Async)]
        void ImportRegist_ProgressStart(string key, int max);

        /// <summary>
        /// Unlike the list phase, register status is reported by filename with an ImportStatus
        /// value rather than as a whole ListItem.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(6, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.Async)]
        void ImportRegist_ProgressStatus(string key, string filename, ImportStatus status);

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(7, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.Async)]
        void ImportRegist_ProgressStatus_PrgBar1Value(string key, int value);

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(8, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.Async)]
        void ImportRegist_ProgressStatus_PrgBar2Value(string key, int value);

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(9, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.Async)]
        void ImportRegist_Result(string key, bool result, Lorvolin.PRIVATRA.ICV.BEC.ShowErrorInfo showErrorInfo);

        /// <summary>
        /// CFNRule travels only with the request. The answer goes back through
        /// ImportRegist_MetaInputResult without it.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(10, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.Async)]
        void ImportRegist_MetaInputRequest(string key, Import_MetaInputData metaInputData, FEBase.CFNRule cfnrule);

        /// <summary>
        /// ErrorMessage and ImportError have the same (key, ShowErrorInfo) shape, so only their
        /// ordinals and names tell them apart.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(11, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.Async)]
        void ErrorMessage(string key, Lorvolin.PRIVATRA.ICV.BEC.ShowErrorInfo showErrorInfo);

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(12, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.Async)]
        void ImportError(string key, Lorvolin.PRIVATRA.ICV.BEC.ShowErrorInfo resinfo);

        /// <summary>
        /// The only member of this interface that takes no key.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(13, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.Async)]
        void ImportChange();

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(14, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.Async)]
        void ConfirmImport(string key);
    }
}
