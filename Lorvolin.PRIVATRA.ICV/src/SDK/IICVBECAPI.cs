/*
 * Declares the controller-side calls for WMV export: listing, previewing with channel and OSD
 * settings, tab changes, starting and cancelling output, passing back a confirmation result, and
 * getting, hiding, showing and moving the main and sub windows. Every method carries an ICVAPI
 * attribute that pairs a numeric ID with a sync type. The export and preview calls use MSG_SEND,
 * while GetWindowHandle, HideWindow, ShowWindow and MoveWindow (IDs 10 to 13) use MSG_END. The IDs
 * run from 0 to 14 with no gaps, but they are not declared in that order, so each call is
 * identified by its attribute value and not by where it sits in the source.
 */
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using System.Windows;
using System.Collections.Generic;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Extend;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BEC;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// The ICVApplicationAPI marker applies to the whole interface, and the ICVAPI IDs restart at 0
    /// in every interface in this document. An ID therefore names a call only together with its
    /// interface. For example, ID 0 here is ExportWMVList, but ID 0 in IICVBECWMVUIAPI is
    /// WMVConvertChange.
    /// </summary>
    [ICVApplicationAPI]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public interface IICVBECWMVControllerAPI
    {
        /// <summary>
        /// 出力設定
        /// </summary>
        /// <param name="txtDirectory"></param>
        /// <param name="uiSetInfo"></param>
        [ICVAPI(5, synctype: MsgSyncType.MSG_SEND)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void ExportWMVOutput(string txtDirectory, ExportDVDWMVSettingInfo uiSetInfo);

        /// <summary>
        /// WMV再生ビューイベント受け取り
        /// </summary>
        [ICVAPI(6, synctype: MsgSyncType.MSG_SEND)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void ExportWMVViewClose();

        /// <summary>
        /// 出力キャンセル
        /// </summary>
        [ICVAPI(7, synctype: MsgSyncType.MSG_SEND)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void ExportWMVProgressCancel();

        /// <summary>
        /// 起動時の確認用メッセージの結果受け取り
        /// </summary>
        [ICVAPI(8, synctype: MsgSyncType.MSG_SEND)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void ExportWMVConfirmMessageResult(ICVMsgBoxResult result);

        /// <summary>
        /// Export実行させるための非同期ハンドラ
        /// </summary>
        [ICVAPI(9, synctype: MsgSyncType.MSG_SEND)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void ExportWMVOutput_StartHandlerResponse();

        /// <summary>
        /// WindowHandleを取得する
        /// </summary>
        [ICVAPI(10, synctype: MsgSyncType.MSG_END)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void GetWindowHandle(out int mainHandle, out int subHandle);

        /// <summary>
        /// Windowを隠す
        /// </summary>
        [ICVAPI(11, synctype: MsgSyncType.MSG_END)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void HideWindow(int handleId);

        /// <summary>
        /// Windowを表示する
        /// </summary>
        [ICVAPI(12, synctype: MsgSyncType.MSG_END)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void ShowWindow(int handleId);

        /// <summary>
        /// Windowの位置を移動する
        /// </summary>
        [ICVAPI(13, synctype: MsgSyncType.MSG_END)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void MoveWindow(int handleId, int x, int y, int width, int height);

        /// <summary>
        /// カレント出力設定準備
        /// </summary>
        /// <param name="uiSetInfo"></param>
        /// <param name="kind"></param>
        [ICVAPI(14, synctype: MsgSyncType.MSG_SEND)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void ExportWMVTabChange(ExportDVDWMVSettingInfo uiSetInfo, ConvKind kind);

        /// <summary>
        /// ID 0 begins the numbering even though it is declared after ID 14. Its MultiConvertInfo
        /// argument is the same type that IICVBECWMVUIAPI.WMVConvertChange and
        /// ExportWMVTabChange_Result receive.
        /// </summary>
        [ICVAPI(0, synctype: MsgSyncType.MSG_SEND)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void ExportWMVList(MultiConvertInfo multiConvertInfo);

        /// <summary>
        /// プレビューエリア動画データ再生
        /// </summary>
        /// <param name="prevAreaInfo"></param>
        [ICVAPI(1, synctype: MsgSyncType.MSG_SEND)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void ExportWMVPreview(PreviewAreaInfo prevAreaInfo);

        /// <summary>
        /// プレビューエリア動画再生（前の動画）のAPI送信
        /// </summary>
        [ICVAPI(2, synctype: MsgSyncType.MSG_SEND)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void ExportWMVPreview_Before(bool isStabilize);

        /// <summary>
        /// プレビューエリア動画再生（次の動画）のAPI送信
        /// </summary>
        [ICVAPI(3, synctype: MsgSyncType.MSG_SEND)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void ExportWMVPreview_Next(bool isStabilize);

        /// <summary>
        /// プレビューエリア動画再生のAPI送信
        /// </summary>
        /// <param name="selRadioVCH"></param>
        /// <param name="pos"></param>
        /// <param name="osddatalist"></param>
        /// <param name="isStabilize"></param>
        [ICVAPI(4, synctype: MsgSyncType.MSG_SEND)]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        void ExportWMVPreview_Setting(PreviewVideoCH selRadioVCH, OSDPosition pos, List<OSDDataInfo> osddatalist, bool isStabilize);
    }
}
