/*
 * Declares the request contract for producing MP4 output from content. It covers export with
 * preview and OSD settings, publishing and its history, Redact and ReIngest with their cancels and
 * confirmations, and window control. The ordinals in ICVAPIAttribute run 0 to 39 in declaration
 * order. Every Async member returns void, so replies to requests such as GetMP4HistoryRequest or
 * GetRequestType cannot come back as return values. The Sync members are HasExportPermission,
 * which returns a ShowErrorInfo; GetWindowHandle, which hands out two ints through out parameters;
 * and HideWindow, ShowWindow and MoveWindow, which each take an int handleId.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Controls;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// Several flows come as request, cancel and confirm sets that share types. MP4ExportOutput
    /// pairs with MP4ExportOutputCancel and MP4ExportOutputConformResult, and Redact pairs with
    /// RedactCancel and RedactConformResult; both confirm results take ExportConfirmInfo, while
    /// ReIngest has only ReIngestCancel beside it. Many operations identify content by a string
    /// contentsid. GetPublishRuleInfo also takes an int mp4contentsid, and GetMP4HistoryRequest
    /// carries a long requestid beside the id. MP4ConvertInfo appears either singly or as a List
    /// across edit, play, delete, redact and re-ingest calls.
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "-rename")]
    [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVApplicationAPIAttribute]
    public interface IICVBECMP4ControllerAPI
    {
        //エクスポート
        [ Obfuscation(Exclude = false, Feature = "-rename") ]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(0, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.Async)]
        void ExportMP4List(MultiConvertInfo multiConvertInfo);

        //エクスポートプレビュー
        [ Obfuscation(Exclude = false, Feature = "-rename") ]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(1, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.Async)]
        void ExportMP4Preview(PreviewAreaInfo prevAreaInfo);

        //エクスポートプレビュー 設定
        [ Obfuscation(Exclude = false, Feature = "-rename") ]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(2, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.Async)]
        void ExportMP4Preview_Setting(PreviewVideoCH selRadioVCH, Lorvolin.PRIVATRA.ICV.BES.Base.OSDPosition pos, List<Lorvolin.PRIVATRA.ICV.BES.Base.OSDDataInfo> osddatalist);

        //エクスポート 出力
        [ Obfuscation(Exclude = false, Feature = "-rename") ]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(3, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.Async)]
        void ExportMP4Output(string txtDirectory, ExportMP4SettingInfo uiSetInfo);

        //エクスポート終了
        [ Obfuscation(Exclude = false, Feature = "-rename") ]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(4, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.Async)]
        void ExportMP4ViewClose();

        //エクスポート このプログレスの中止
        [ Obfuscation(Exclude = false, Feature = "-rename") ]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(5, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.Async)]
        void ExportMP4ProgressCancel();

        //エクスポート 中止ボタン確認メッセージ
        [ Obfuscation(Exclude = false, Feature = "-rename") ]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(6, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.Async)]
        void ExportMP4ConfirmMessageResult(ICVMsgBoxResult result);

        // リスト→エクスポート エクスポート 出力開始処理
        [ Obfuscation(Exclude = false, Feature = "-rename") ]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(7, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.Async)]
        void ExportMP4Output_StartHandlerResponse();

        // リスト→編集→公開コンテンツメニュー
        [ Obfuscation(Exclude = false, Feature = "-rename") ]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(8, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.Async)]
        void RedactPublishList(List<string> contentsidlist);
        
        // リスト→編集→公開コンテンツセレクタボタン
        [ Obfuscation(Exclude = false, Feature = "-rename") ]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(9, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.Async)]
        void RedactPublishPreview();
        
        // 公開→追加
        [ Obfuscation(Exclude = false, Feature = "-rename") ]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(10, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.Async)]
        void MP4ConvertRequest(List<MP4ConvertInfo> info, ClipHistoryInfo clipInfo);

        // 公開→青色の円
        [ Obfuscation(Exclude = false, Feature = "-rename") ]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(11, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.Async)]
        void MP4StatusMonitorStart(string contentsid);

        // 公開→削除
        [ Obfuscation(Exclude = false, Feature = "-rename") ]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(12, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.Async)]
        void DeleteMP4(List<MP4ConvertInfo> info);

        // 公開→右クリック履歴
        [ Obfuscation(Exclude = false, Feature = "-rename") ]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(13, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.Async)]
        void GetMP4HistoryRequest(string contentsid, long requestid);

        // 公開→エクスポート
        [ Obfuscation(Exclude = false, Feature = "-rename") ]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(14, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.Async)]
        void MP4ExportOutput(string txtDirectory, string contentsid, List<MP4ConvertInfo> info);

        // 公開→エクスポートキャンセルボタン押下
        [ Obfuscation(Exclude = false, Feature = "-rename") ]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(15, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.Async)]
        void MP4ExportOutputCancel();

        // 公開→エクスポート確認メッセージボックスで押しボタンを取る
        [ Obfuscation(Exclude = false, Feature = "-rename") ]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(16, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.Async)]
        void MP4ExportOutputConformResult(ExportConfirmInfo resInfo);

        // 公開→種別行く先を取る
        // サブ画面閉じる、エクスポート確認メッセージ、再取り込み確認メッセージで保存できるかどうか
        [ Obfuscation(Exclude = false, Feature = "-rename") ]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(17, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.Async)]
        void GetRequestType();

        //公開→エクスポートUI初期化→編集情報変更
        [ Obfuscation(Exclude = false, Feature = "-rename") ]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(18, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.Async)]
        void ChangeMP4EditInfo(MP4ConvertInfo info);

        //公開→公開ビューに履歴執行 
        [ Obfuscation(Exclude = false, Feature = "-rename") ]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(19, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.Async)]
        void DeleteHistoryRequest(string contentsID, List<ClipHistoryInfo> clipInfo);

        //公開→プレビュー初期化
        [ Obfuscation(Exclude = false, Feature = "-rename") ]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(20, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.Async)]
        void MP4PreparePlay(MP4ConvertInfo info);

        //公開→エクスポートUI閉じる
        [ Obfuscation(Exclude = false, Feature = "-rename") ]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(21, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.Async)]
        void MP4StatusMonitorStop();

        // 公開→情報表示
        [ Obfuscation(Exclude = false, Feature = "-rename") ]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(22, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.Async)]
        void GetPublishRuleInfo(string contentsID, int mp4contentsid, string ScreenType);

        // 公開→追加 決定のID返す
        [ Obfuscation(Exclude = false, Feature = "-rename") ]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(23, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.Async)]
        void AddPublishInfoRequest(PublishAddInfo addPublishInfo);
        
        // リスト→編集→公開 縮小
        [ Obfuscation(Exclude = false, Feature = "-rename") ]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(24, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.Async)]
        void Redact(string contentsid, List<MP4ConvertInfo> info);

        // リスト→編集→公開 縮小 キャンセルボタン押下
        [ Obfuscation(Exclude = false, Feature = "-rename") ]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(25, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.Async)]
        void RedactCancel();

        // リスト→編集→公開 再取り込み
        [ Obfuscation(Exclude = false, Feature = "-rename") ]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(26, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.Async)]
        void ReIngest(string contentsid, List<MP4ConvertInfo> info);

        // リスト→編集→公開 再取り込み キャンセルボタン押下
        [ Obfuscation(Exclude = false, Feature = "-rename") ]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(27, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.Async)]
        void ReIngestCancel();

        // リスト→編集→公開 縮小取消/処理中止 確認
        [ Obfuscation(Exclude = false, Feature = "-rename") ]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(28, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.Async)]
        void RedactConformResult(ExportConfirmInfo resInfo);

        // リスト→編集→公開 30秒Timer起動
        [ Obfuscation(Exclude = false, Feature = "-rename") ]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(29, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.Async)]
        void MP4PlayTimerStart();

        // リスト→編集→公開 終了
        [ Obfuscation(Exclude = false, Feature = "-rename") ]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(30, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.Async)]
        void MP4PlayExit();

        // リスト エクスポート 右クリック編集情報に存在するかどうか
        [ Obfuscation(Exclude = false, Feature = "-rename") ]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(31, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.Async)]
        void ExistMP4EditInfo(MP4ConvertInfo info);

        //公開→権限を取る
        [ Obfuscation(Exclude = false, Feature = "-rename") ]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(32, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.Sync)]
        Lorvolin.PRIVATRA.ICV.BEC.ShowErrorInfo HasExportPermission(string contentsid);

        //UIハンドルを渡す
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(33, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.Sync)]
        void GetWindowHandle(out int mainHandle, out int subHandle);

        /// <summary>
        /// ウィンドウを隠す
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(34, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.Sync)]
        void HideWindow(int handleId);

        /// <summary>
        /// ウィンドウを表示する
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(35, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.Sync)]
        void ShowWindow(int handleId);

        /// <summary>
        /// ウィンドウを移動
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(36, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.Sync)]
        void MoveWindow(int handleId, int x, int y, int width, int height);

        /// <summary>
        /// ExportMP4 画面の「前」を説明する
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(37, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.Async)]
        void ExportMP4Preview_Before();


        /// <summary>
        /// ExportMP4 画面の「次」を説明する
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(38, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.Async)]
        void ExportMP4Preview_Next();
        /// <summary>
        /// ExportMP4画面で、エクスポート、公開のタブ変更
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIAttribute(39, Lorvolin.PRIVATRA.ICV.APFW.Core.MsgSyncType.Async)]
        void ExportMP4TabChange(ExportMP4SettingInfo uiSetInfo, ConvKind kind);
    }
}
