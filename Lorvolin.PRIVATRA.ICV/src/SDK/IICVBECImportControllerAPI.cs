/*
 * Declares the message contract a caller uses to drive import of BWC data: listing candidates,
 * registering a chosen list, answering a metadata prompt, cancelling, and handling the viewer and
 * the firmware-update confirmation. Every member carries an ordinal and a MsgSyncType in its
 * ICVAPIAttribute, and the ordinals run 0 to 15 in declaration order with no gaps. Every Async
 * member returns void, so none of them hands a result back to the caller directly. Most calls take
 * a string key first, and the same key parameter appears on the matching callbacks in
 * IICVBECImportUIAPI.
 */
using System.Collections.Generic;
using System.Reflection;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// Ordinals are literal values, not derived from position, so reordering members leaves each
    /// member's number unchanged.
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "-rename")]
    [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVApplicationAPIAttribute]
    public interface IICVBECImportControllerAPI
    {
        /// <summary>
        /// The progress and outcome of this call have matching shapes in IICVBECImportUIAPI, from
        /// ImportList_ProgressStart through ImportList_Result, each taking the same key.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(0, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.Async)]
        void ImportList(string key, string selectpath, bool FirstShow);

        /// <summary>
        /// Takes the ListItem entries to register plus two independent switches. ListItem is the
        /// same type the UI side receives one at a time in ImportList_ProgressStatus.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(1, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.Async)]
        void ImportRegist(string key, System.Collections.Generic.List<ListItem> importlist, bool boClassifyCheckEnabled, bool boExecFirmwareUpdate);

        /// <summary>
        /// isOk carries the answer and metaInputData the Import_MetaInputData, the same type the UI
        /// side receives in ImportRegist_MetaInputRequest.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(2, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.Async)]
        void ImportRegist_MetaInputResult(string key, bool isOk, Import_MetaInputData metaInputData);

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(3, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.Async)]
        void ImportCancel(string key);

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(4, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.Async)]
        void ImportShowStart();

        /// <summary>
        /// Sync, and one of only two members here that return a value; both return ShowErrorInfo.
        /// Unlike the import operations, it takes no key.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(5, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.Sync)]
        Lorvolin.PRIVATRA.ICV.BEC.ShowErrorInfo ScreenChange();

        /// <summary>
        /// The viewer calls are keyed by serial rather than key. BWCAVViewerExit also passes an int
        /// exitCode whose values this interface does not define.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(6, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.Async)]
        void BWCAVViewerShow(string serial);

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(7, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.Async)]
        void BWCAVViewerExit(string serial, int exitCode);

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(8, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.Async)]
        void BWCAVViewerOutputUserLogging(AVVDef.BWCLogInfo logInfo);

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(9, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.Async)]
        void ImportListProgressStart();

        /// <summary>
        /// One of four Sync members in this interface, and the only Sync member that takes an
        /// argument.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(10, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.Sync)]
        void SetImportUserId(string userId);

        /// <summary>
        /// BWCのインポート権限を確認する
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(11, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.Sync)]
        Lorvolin.PRIVATRA.ICV.BEC.ShowErrorInfo IsExistBWCImportPermission();

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(12, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.Sync)]
        void ReleaseInstance();

        /// <summary>
        ///  BWCのデータを取り込む開始、当API　はViewモジュールの「取得開始」ボタン押下する時に呼び出し
        /// </summary>
        /// <param name="key"></param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(13, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.Async)]
        void ImportStart(string key);

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(14, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.Async)]
        void BWCFirmwareUdateConfirmResult(string key, BWCFirmwareUpdateConfirmYesNoResult result);

        /// <summary>
        /// Sends the checkbox state with the same key, separate from the Yes/No answer sent through
        /// ordinal 14.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(15, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.Async)]
        void BWCFirmwareUdateCheckBoxCheckedChanged(string key, bool isChecked);

    }
}
