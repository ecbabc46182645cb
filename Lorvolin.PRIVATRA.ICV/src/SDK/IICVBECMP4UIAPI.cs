//==========================================================================
// File Name		: IICVBECMP4UIAPI.cs
//--------------------------------------------------------------------------
// File Type		: C# file(Interface method definition)
// Overview			: IICVBECMP4UIAPI
//--------------------------------------------------------------------------
// Module Type		: BECUI
//==========================================================================
using System;
using System.Collections.Generic;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.BEC;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Base;
namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// MP4変換UI向け
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    [ICVApplicationAPI()]       // API定義されていることを確認        RCVリリース追加
    public interface IICVBECMP4UIAPI
    {
        /// <summary>
        /// 変換中MP4約数変更通知
        /// <param name="multiConvertInfo">変換中MP4約数</param>
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(0, MsgSyncType.Synchronous)]
        void MP4ConvertChange(MultiConvertInfo multiConvertInfo);
        /// <summary>
        /// MP4変換作成リスト結果
        /// </summary>
        /// <param name="result">true：成功　false：失敗(変換要求リストが０の場合も含む)</param>
        /// <param name="resInfo">null：失敗(変換要求リストが０の場合も含む)　その他：成功</param> 
        /// <param name="showErrorInfo">reslut==false時のエラー情報</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(1, MsgSyncType.Synchronous)]
        void ExportMP4List_Result(bool result, ExportMP4ListResultInfo resInfo, ShowErrorInfo showErrorInfo);
        /// <summary>
        /// MP4変換プレビュー結果
        /// </summary>
        /// <param name="result">true：成功　false：失敗</param>
        /// <param name="resInfo">null：失敗　その他：成功</param> 
        /// <param name="showErrorInfo">reslut==false時のエラー情報</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(2, MsgSyncType.Synchronous)]
        void ExportMP4Preview_Result(bool result, ExportMP4PreviewResultInfo resInfo, ShowErrorInfo showErrorInfo);
        /// <summary>
        /// MP4出力結果
        /// </summary>
        /// <param name="result">true：成功 false：失敗</param>
        /// <param name="showErrorInfo">reslut==false時のエラー情報</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(3, MsgSyncType.Synchronous)]
        void ExportMP4Output_Result(bool result, ShowErrorInfo showErrorInfo);
        /// <summary>
        /// MP4出力処理（PC内のファイルを読み込む部分）の進捗を開始
        /// </summary>
        /// <param name="max">Progress Max値</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(4, MsgSyncType.Synchronous)]
        void ExportMP4Download_ProgressStart(int max);
        /// <summary>
        /// MP4出力処理（PC内のファイルを読み込む部分）の進捗を設定
        /// </summary>
        /// <param name="value">progressbar1Value</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(5, MsgSyncType.Synchronous)]
        void ExportMP4Download_ProgressStatus_Prg1Value(int value);
        /// <summary>
        /// MP4出力処理（PC内のファイルを読み込む部分）の進捗を設定
        /// </summary>
        /// <param name="value">progressbar2Value</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(6, MsgSyncType.Synchronous)]
        void ExportMP4Download_ProgressStatus_Prg2Value(int value);
        /// <summary>
        /// MP4出力処理（PC内のファイルを読み込む部分）の進捗を設定
        /// </summary>
        /// <param name="lblMsg">進捗状況Label(Msg)</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(7, MsgSyncType.Synchronous)]
        void ExportMP4Download_ProgressStatus_LabelMsg(string lblMsg);
        /// <summary>
        /// MP4出力処理（PC内のファイルを読み込む部分）の進捗を終了
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(8, MsgSyncType.Synchronous)]
        void ExportMP4Download_ProgressEnd();        
        /// <summary>
        /// MP4出力処理（VBFからの進捗を表示する処理）の進捗を開始
        /// </summary>
        /// <param name="prg1Max">進捗バー１MAX値</param>
        /// <param name="prg2Max">進捗バー２MAX値</param>
        /// <param name="type">進捗ダイアログのタイプ</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(9, MsgSyncType.Synchronous)]
        void ExportMP4Output_ProgressStart(int prg1Max, int prg2Max, MP4ProgressType type);
        /// <summary>
        /// MP4出力処理（VBFからの進捗を表示する処理）の進捗
        /// </summary>
        /// <param name="prgInfo">進捗情報</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(10, MsgSyncType.Synchronous)]
        void ExportMP4Output_ProgressStatus(ExportDVDWMVOutputProgressInfo prgInfo);
        /// <summary>
        /// MP4出力処理（VBFからの進捗を表示する処理）の進捗完了
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(11, MsgSyncType.Synchronous)]
        void ExportMP4Output_ProgressCompleted();
        /// <summary>
        /// MP4出力処理（VBFからの進捗を表示する処理）の進捗終了
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(12, MsgSyncType.Synchronous)]
        void ExportMP4Output_ProgressEnd();
        /// <summary>
        /// MP4変換ダウンロードでキャンセルを押して、ダイアログを閉じるかを設定依頼
        /// </summary>
        /// <param name="enable"></param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(13, MsgSyncType.Synchronous)]
        void ExportMP4Output_ProgressCancelEnable(bool enable);
        /// <summary>
        /// MP4変換時の進捗画面表示
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(14, MsgSyncType.Synchronous)]
        void ExportMP4Output_StartHandler();
        /// <summary>
        /// MP4変換時の進捗画面表示
        /// </summary>
        /// <param name="isCanceled">TRUE：キャンセル FALSE：通常終了</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(15, MsgSyncType.Synchronous)]
        void ExportMP4Output_EndHandler(bool isCanceled, BesErrorID errorID);
        /// <summary>
        /// MP4変換時の進捗終了後のメッセージダイアログ表示
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(16, MsgSyncType.Synchronous)]
        void ExportMP4ConfirmMessage();
        /// <summary>
        /// エラーメッセージダイアログを表示する
        /// </summary>
        /// <param name="resinfo">メッセージ情報</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(17, MsgSyncType.Synchronous)]
        void ErrorMessage(ShowErrorInfo resinfo);
        /// <summary>
        /// MP4変換時の進捗Captionを変える
        /// </summary>
        /// <param name="type">進捗表示画面のCaption</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(18, MsgSyncType.Synchronous)]
        void ExportMP4Output_ProgressCaptionChange(MP4ProgressType type);
        /// <summary>
        /// M&E WebGUI2設計対応
        /// 納品物掲載開始
        /// </summary>
        /// <param name="contentsIdList">contentsID</param>
        /// <param name="kind">納品物の種類(1:編集用 2:宣言用)</param>
        /// <param name="recver">掲載先相手名</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(19, MsgSyncType.Synchronous)]
        void RedactPublishChange(List<string> contentsIdList, ContentsKind kind, string recver);
        /// <summary>
        /// M&E WebGUI2設計対応
        /// 納品物一覧作成結果
        /// </summary>
        /// <param name="result">true：成功　false：失敗</param>
        /// <param name="resInfo">null：失敗　その他：成功</param> 
        /// <param name="showErrorInfo">reslut==false時のエラー情報</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(20, MsgSyncType.Synchronous)]
        void RedactPublishList_Result(bool result, ExportMP4ListResultInfo resInfo, ShowErrorInfo showErrorInfo);
        /// <summary>
        /// M&E WebGUI2設計対応
        /// 納品物プレビュー作成結果
        /// </summary>
        /// <param name="result">true：成功　false：失敗</param>
        /// <param name="resInfo">null：失敗　その他：成功</param> 
        /// <param name="showErrorInfo">reslut==false時のエラー情報</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(21, MsgSyncType.Synchronous)]
        void RedactPublishPreview_Result(bool result, ExportMP4PreviewResultInfo resInfo, MP4PreviewOSDPostion pos, ShowErrorInfo showErrorInfo);
        /// <summary>
        /// M&E WebGUI2設計対応
        /// 納品物詳細情報取得結果
        /// </summary>
        /// <param name="result">MP4情報</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(22, MsgSyncType.Synchronous)]
        void GetMP4Info_Result(List<MP4ConvertInfo> result);
        /// <summary>
        /// M&E WebGUI2設計対応_20130905納品物情報取得API追加
        /// 新納品物依頼の結果
        /// </summary>
        /// <param name="result">true：成功 false：失敗</param>
        /// <param name="resInfo">新規作成依頼結果情報</param>
        /// <param name="showErrorInfo">reslut==false時のエラー情報</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(23, MsgSyncType.Synchronous)]
        void MP4ConvertRequest_Result(bool result, List<MP4ConvertInfo> resInfo, List<ClipHistoryInfo> clipInfo, ShowErrorInfo showErrorInfo);
        /// <summary>
        /// M&E_激特専機追加要望αVer_MP4納品物情報取得
        /// MP4ステータス監視開始要求の結果
        /// </summary>
        /// <param name="mp4ConvertInfo"></param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(24, MsgSyncType.Synchronous)]
        void MP4StatusMonitorStart_Result(List<MP4ConvertInfo> mp4ConvertInfo, List<ClipHistoryInfo> clipInfo, string timezone);
        /// <summary>
        /// M&E_激特専機追加要望αVer_MP4納品物出力
        /// MP4出力結果
        /// </summary>
        /// <param name="result"></param>
        /// <param name="showErrorInfo"></param>
        /// <param name="isCancel"></param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(25, MsgSyncType.Synchronous)]
        void MP4ExportOutput_Result(bool result, ShowErrorInfo showErrorInfo, bool isCancel);
        /// <summary>
        /// M&E_激特専機追加要望αVer_MP4納品物出力
        /// 出力状況表示開始
        /// </summary>
        /// <param name="prg1max">プログレス1の最大値</param>
        /// <param name="prg2max">プログレス2の最大値</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(26, MsgSyncType.Synchronous)]
        void MP4ExportOutput_ProgressStart(int prg1max, int prg2max);
        /// <summary>
        /// M&E_激特専機追加要望αVer_MP4納品物出力
        /// プログレスバー１値更新
        /// </summary>
        /// <param name="min">プログレスバーminimam値</param>
        /// <param name="max">プログレスバーmaximam値</param>
        /// <param name="value">プログレスバー値</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(27, MsgSyncType.Synchronous)]
        void MP4ExportOutput_ProgressStatus_PrgBar1ValueMinMax(int min, int max, int value);
        /// <summary>
        /// M&E_激特専機追加要望αVer_MP4納品物出力
        /// プログレスバー１値更新
        /// </summary>
        /// <param name="value">プログレスバー値</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(28, MsgSyncType.Synchronous)]
        void MP4ExportOutput_ProgressStatus_PrgBar1Value(int value);
        /// <summary>
        /// M&E_激特専機追加要望αVer_MP4納品物出力
        /// プログレスバー２値更新
        /// </summary>
        /// <param name="min">プログレスバーminimam値</param>
        /// <param name="max">プログレスバーmaximam値</param>
        /// <param name="value">プログレスバー値</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(29, MsgSyncType.Synchronous)]
        void MP4ExportOutput_ProgressStatus_PrgBar2ValueMinMax(int min, int max, int value);
        /// <summary>
        /// M&E_激特専機追加要望αVer_MP4納品物出力
        /// プログレスバー２値更新
        /// </summary>
        /// <param name="value">プログレスバー値</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(30, MsgSyncType.Synchronous)]
        void MP4ExportOutput_ProgressStatus_PrgBar2Value(int value);
        /// <summary>
        /// M&E_激特専機追加要望αVer_MP4納品物出力
        /// ラベルメッセージ変更
        /// </summary>
        /// <param name="lblMsg">ラベルメッセージ</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(31, MsgSyncType.Synchronous)]
        void MP4ExportOutput_ProgressLabelMsg(string lblMsg);
        /// <summary>
        /// M&E_激特専機追加要望αVer_MP4納品物出力
        /// 出力ファイル指定依頼
        /// </summary>
        /// <param name="filepath">出力ファイルパス</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(32, MsgSyncType.Synchronous)]
        void MP4ExportOutput_ConformRequest(string filepath);
        /// <summary>
        /// M&E_激特専機追加要望αVer_MP4取得
        /// 要求メニュ取得結果
        /// </summary>
        /// <param name="result"></param>
        /// <param name="requestType"></param>
        /// <param name="showErrorInfo"></param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(33, MsgSyncType.Synchronous)]
        void GetRequestType_Result(bool result, RequestType requestType, ShowErrorInfo showErrorInfo);
        /// <summary>
        /// M&E_激特専機追加要望αVer_MP4編集情報変更
        /// 拡張設定情報変更確定
        /// </summary>
        /// <param name="result"></param>
        /// <param name="showErrorInfo"></param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(34, MsgSyncType.Synchronous)]
        void ChangeMP4EditInfo_Result(bool result, ShowErrorInfo showErrorInfo, bool close);
        /// <summary>
        /// M&E_激特専機追加要望αVer_変換履歴取得
        /// 変更履歴削除要求結果
        /// </summary>
        /// <param name="result"></param>
        /// <param name="clipInfo"></param>
        /// <param name="showErrorInfo"></param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(35, MsgSyncType.Synchronous)]
        void DeleteHistoryRequest_Result(bool result, List<ClipHistoryInfo> clipInfo, ShowErrorInfo showErrorInfo);
        /// <summary>
        /// M&E_激特専機追加要望αVer_MP4納品物取得バージョンアップ対応
        /// 出力MP4削除要求結果
        /// </summary>
        /// <param name="result"></param>
        /// <param name="convinfo"></param>
        /// <param name="showErrorInfo"></param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(36, MsgSyncType.Synchronous)]
        void MP4DeleteRequest_Result(bool result, List<MP4ConvertInfo> convinfo, ShowErrorInfo showErrorInfo);
        /// <summary>
        /// V2.0.0_00_0026_1_2_08対応
        /// 納品物再生前確認
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(37, MsgSyncType.Synchronous)]
        void MP4PreparePlay_Result();
        /// <summary>
        /// テロップ_20140324_v1.5_レビュー反映_掲載情報の取得
        /// 掲載情報取得結果
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(38, MsgSyncType.Synchronous)]
        void GetPublishRuleInfo_Result(bool result, string contentsId, List<PublishRuleInfo> ruleInfo, string ScreenType, ShowErrorInfo showErrorInfo);
        /// <summary>
        /// テロップ_20140324_v1.6_掲載ファイル作成
        /// 掲載ファイル作成確定
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(39, MsgSyncType.Synchronous)]
        void AddPublishInfoRequest_Result(bool result, ShowErrorInfo showErrorInfo, List<MP4ConvertInfo> resInfo);

        /// <summary>
        /// MMクリップ制御_v1.1
        /// 変換履歴取得結果
        /// </summary>
        /// <param name="mp4HistoryInfoList">変換履歴</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(40, MsgSyncType.Synchronous)]
        void GetMP4HistoryRequest_Result(bool result, List<MP4HistoryInfo> mp4HistoryInfoList, ShowErrorInfo showErrorInfo);
        /// <summary>
        /// リダクト詳細設計
        /// リダクト要求の結果
        /// </summary>
        /// <param name="result"></param>
        /// <param name="resInfo"></param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(41, MsgSyncType.Synchronous)]
        void Redact_Result(bool result, List<MP4ConvertInfo> resInfo, ShowErrorInfo showErrorInfo,bool isCancel, long requestid);
        /// <summary>
        /// "リダクト詳細設計"
        /// リダクト中の進捗画面表示
        /// </summary>
        /// <param name="max">MAX値</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(42, MsgSyncType.Synchronous)]
        void Redact_ProgressStart(int max);
        /// <summary>
        /// "リダクト詳細設計"
        /// リダクト中の進捗表示
        /// </summary>
        /// <param name="value">値</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(43, MsgSyncType.Synchronous)]
        void Redact_ProgressStatus_PrgValue(int value);
        /// <summary>
        /// "リダクト詳細設計"
        /// リダクト中の進捗終了
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(44, MsgSyncType.Synchronous)]
        void Redact_ProgressEnd();
        /// <summary>
        /// Declared with API ordinal 45 and the synchronous message type, like every other member
        /// of this interface, whose ordinals run from 0 to 51 with no gaps or repeats; a new member
        /// added here takes a number no other member uses. Like Redact_ProgressStart, it takes a
        /// single maximum for one progress bar. ExportMP4Output_ProgressStart and
        /// MP4ExportOutput_ProgressStart each take two maxima instead.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(45, MsgSyncType.Synchronous)]
        void ReIngest_ProgressStart(int max);
        /// <summary>
        /// Carries one int for the single bar sized by ReIngest_ProgressStart, with ordinal 46
        /// following directly. It has no min and max overload like the
        /// MP4ExportOutput_ProgressStatus_PrgBar1ValueMinMax and PrgBar2ValueMinMax pair, so the
        /// range can only be set through the start call. The interface itself does not check that
        /// the value falls between zero and that maximum.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(46, MsgSyncType.Synchronous)]
        void ReIngest_ProgressStatus_PrgBarValue(int value);
        /// <summary>
        /// Its first four parameters match Redact_Result in type and order: a success flag, the
        /// MP4ConvertInfo list, ShowErrorInfo and the cancel flag. In place of Redact_Result's long
        /// request id it passes five plain strings, msg1 to msg5, in fixed positions. Adding,
        /// removing or reordering any of these changes the signature that every implementer must
        /// match.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(47, MsgSyncType.Synchronous)]
        void ReIngest_Result(bool result, List<MP4ConvertInfo> resInfo, ShowErrorInfo showErrorInfo, bool isCancel, string msg1, string msg2, string msg3, string msg4, string msg5);
        /// <summary>
        /// Takes no arguments, like Redact_ProgressEnd and ExportMP4Download_ProgressEnd. It has
        /// ordinal 48, which ends the group of four re-ingest members numbered 45 to 48 in a row
        /// between the redact group and Redact_ConformRequest. The interface declares these calls
        /// but does not enforce the order in which they are made.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(48, MsgSyncType.Synchronous)]
        void ReIngest_ProgressEnd();
        /// <summary>
        /// リダクト出力ファイル指定依頼
        /// </summary>
        /// <param name="filepath">クリップパス</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(49, MsgSyncType.Synchronous)]
        void Redact_ConformRequest(string filepath);
        /// <summary>
        /// V2.0.0_00_0026_読河_2_0_40対応
        /// MP4編集情報の存在確認結果
        /// </summary>
        /// <param name="result">存在可否</param>
        /// <param name="showErrorInfo">エラー情報</param>
        /// <param name="info">MP4コンバート情報</param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(50, MsgSyncType.Synchronous)]
        void ExistMP4EditInfo_Result(bool result, ShowErrorInfo showErrorInfo, MP4ConvertInfo info);
        /// <summary>
        /// V2.0.0_00_0026_2_0_54対応
        /// タブ変更
        /// </summary>
        /// <param name="result"></param>
        /// <param name="multiConvertInfo"></param>
        /// <param name="showErrorInfo"></param>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPIAttribute(51, MsgSyncType.Synchronous)]
        void ExportMP4TabChange_Result(bool result, MultiConvertInfo multiConvertInfo, ShowErrorInfo showErrorInfo);
    }
}
