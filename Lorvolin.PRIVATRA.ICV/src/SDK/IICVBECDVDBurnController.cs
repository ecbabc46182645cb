using System.Collections.Generic;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using System.Reflection;
using Lorvolin.PRIVATRA.ICV.BEC;


namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>DVD書出しコントローラAPI</summary>
    [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
    [ICVApplicationAPIAttribute]
    public interface IICVBECDVDBurnControllerAPI
    {
        /// <summary>書出し対象リスト要求</summary>
        [ICVAPIAttribute(0, MsgSyncType.ASYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        void ExportDVDList(List<string> contentsidlist);

        /// <summary>プレビュー要求</summary>
        [ICVAPIAttribute(1, MsgSyncType.ASYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        void ExportDVDPreview(PreviewAreaInfo prevAreaInfo);

        /// <summary>プレビュー要求前処理</summary>
        [ICVAPIAttribute(2, MsgSyncType.ASYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        void ExportDVDPreview_Before(bool isStabilize);

        /// <summary>プレビュー次要求</summary>
        [ICVAPIAttribute(3, MsgSyncType.ASYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        void ExportDVDPreview_Next(bool isStabilize);

        /// <summary>プレビュー設定要求</summary>
        [ICVAPIAttribute(4, MsgSyncType.ASYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        void ExportDVDPreview_Setting(PreviewVideoCH selRadioVCH, OSDPosition pos, List<OSDDataInfo> osddatalist, bool isStabilize);

        /// <summary>出力開始要求</summary>
        [ICVAPIAttribute(5, MsgSyncType.ASYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        void ExportDVDOutput(string txtDriveName, ExportDVDWMVSettingInfo uiSetInfo);

        /// <summary>書出し画面閉じる</summary>
        [ICVAPIAttribute(6, MsgSyncType.ASYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        void ExportDVDViewClose();

        /// <summary>出力処理中止</summary>
        [ICVAPIAttribute(7, MsgSyncType.ASYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        void ExportDVDProgressCancel();

        /// <summary>確認メッセージボックスのユーザ結果取得応答</summary>
        [ICVAPIAttribute(8, MsgSyncType.ASYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        void ExportDVDConfirmMessageResult(ICVMsgBoxResult result);


        /// <summary>出力処理開始ハンドラ処理応答</summary>
        [ICVAPIAttribute(9, MsgSyncType.ASYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        void ExportDVDOutput_StartHandlerResponse();

        /// <summary>Windowハンドル取得要求</summary>
        [ICVAPIAttribute(10, MsgSyncType.SYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        void GetWindowHandle(out int mainHandle, out int subHandle);

        /// <summary>ウィンドウ非表示</summary>
        [ICVAPIAttribute(11, MsgSyncType.SYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        void HideWindow(int handleId);

        /// <summary>ウィンドウ表示</summary>
        [ICVAPIAttribute(12, MsgSyncType.SYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        void ShowWindow(int handleId);

        /// <summary>ウィンドウ移動</summary>
        [ICVAPIAttribute(13, MsgSyncType.SYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        void MoveWindow(int handleId, int x, int y, int width, int height);
    }

    /// <summary>DVD書出しUI通知API</summary>
    [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
    [ICVApplicationAPIAttribute]
    public interface IICVBECDVDBurnUIAPI
    {
        /// <summary>書出し変更通知</summary>
        [ICVAPIAttribute(0, MsgSyncType.ASYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        void DVDBurnChange(List<string> contentsIdList, ContentsKind kind, long dvdLimitSecondsMin);

        /// <summary>書出し対象リスト通知</summary>
        [ICVAPIAttribute(1, MsgSyncType.ASYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        void ExportDVDList_Result(bool result, ExportDVDListResultInfo resInfo, ShowErrorInfo showErrorInfo);

        /// <summary>プレビュー通知</summary>
        [ICVAPIAttribute(2, MsgSyncType.ASYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        void ExportDVDPreview_Result(bool result, ExportDVDWMVPreviewResultInfo resInfo, ShowErrorInfo showErrorInfo);

        /// <summary>出力通知</summary>
        [ICVAPIAttribute(3, MsgSyncType.ASYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        void ExportDVDOutput_Result(bool result, ShowErrorInfo showErrorInfo);

        /// <summary>ダウンロード処理-プログレスバー開始通知</summary>
        [ICVAPIAttribute(4, MsgSyncType.ASYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        void ExportDVDDownload_ProgressStart(int max, DVDProgressType type);

        /// <summary>ダウンロード処理-ダウンロード中(D3用)プログレスバー状態通知</summary>
        [ICVAPIAttribute(5, MsgSyncType.ASYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        void ExportDVDDownload_ProgressStatus_Prg1Value(int value);

        /// <summary>ダウンロード処理-ダウンロード中(D1/D2用)プログレスバー状態通知</summary>
        [ICVAPIAttribute(6, MsgSyncType.ASYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        void ExportDVDDownload_ProgressStatus_Prg2Value(int value);

        /// <summary>ダウンロード処理-ダウンロード中(D1/D2用)プログレスバー文言通知</summary>
        [ICVAPIAttribute(7, MsgSyncType.ASYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        void ExportDVDDownload_ProgressStatus_LabelMsg(string lblMsg);
       
        /// <summary>ダウンロード処理-完了通知</summary>
        [ICVAPIAttribute(8, MsgSyncType.ASYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        void ExportDVDDownload_ProgressEnd();

        /// <summary>ドライブ一覧通知</summary>
        [ICVAPIAttribute(9, MsgSyncType.ASYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        void ExportDVDDriveList(List<DVDDriveInfo> driveList);

        /// <summary>出力処理実行-プログレスバー開始通知</summary>
        [ICVAPIAttribute(10, MsgSyncType.ASYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        void ExportDVDOutput_ProgressStart(int prg1Max, int prg2Max);

        /// <summary>出力処理実行-プログレスバー状態通知</summary>
        [ICVAPIAttribute(11, MsgSyncType.ASYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        void ExportDVDOutput_ProgressStatus(ExportDVDWMVOutputProgressInfo prgInfo);

        /// <summary>出力処理実行-プログレスバー保存完了通知</summary>
        [ICVAPIAttribute(12, MsgSyncType.ASYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        void ExportDVDOutput_ProgressCompleted();
        
        /// <summary>出力処理実行-プログレスバー要求中断完了通知</summary>
        [ICVAPIAttribute(13, MsgSyncType.ASYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        void ExportDVDOutput_ProgressEnd();

        /// <summary>出力処理実行-プログレスバー中断ボタン状態</summary>
        [ICVAPIAttribute(14, MsgSyncType.ASYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        void ExportDVDOutput_ProgressCancelEnable(bool enable);

        /// <summary>出力開始ハンドラ開始</summary>
        [ICVAPIAttribute(15, MsgSyncType.ASYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        void ExportDVDOutput_StartHandler();

        /// <summary>出力開始ハンドラ終了</summary>
        [ICVAPIAttribute(16, MsgSyncType.ASYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        void ExportDVDOutput_EndHandler(bool isCanceled, BesErrorID errorID);

        /// <summary>書き出し処理確認メッセージ表示通知</summary>
        [ICVAPIAttribute(17, MsgSyncType.ASYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        void ExportDVDConfirmMessage(DVDConfirmMsgType msgType, DVDConfirmMsgParams msgPrms);

        /// <summary>共通エラー表示通知</summary>
        [ICVAPIAttribute(18, MsgSyncType.ASYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        void ErrorMessage(ShowErrorInfo resinfo);

    }

}
