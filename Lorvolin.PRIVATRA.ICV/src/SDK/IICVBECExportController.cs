/*
 * Declares the two halves of the export exchange: a controller interface the UI calls with
 * requests, and a UI interface through which progress, results, confirmation requests and errors
 * are reported back. Every method carries an ICVAPIAttribute index and a SYNC or ASYNC type.
 * Indices run 0 to 6 in the controller interface and 0 to 16 in the UI interface, each used once.
 * Indices restart per interface, as they do in the other controller and UI pairs. All ASYNC
 * methods return void, so their outcomes can only come back as later UI calls. Those calls carry a
 * bool result and a ShowErrorInfo, or progress values such as a bar maximum followed by its
 * current values. ExportOutput_ConformRequest hands the UI a file path. The user's decision goes
 * back as an ExportConfirmInfo through ExportOutput_ConformResult.
 */
using System.Collections.Generic;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using System.Reflection;
using Lorvolin.PRIVATRA.ICV.BEC;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>書出しコントローラAPI</summary>
    [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
    [ICVApplicationAPIAttribute]
    public interface IICVBECExportControllerAPI
    {
        /// <summary>リスト一覧情報要求</summary>
        [ICVAPIAttribute(0, MsgSyncType.ASYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        void ExportList(List<string> contentsIdList);

        /// <summary>リスト一覧情報取消要求</summary>
        [ICVAPIAttribute(1, MsgSyncType.ASYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        void ExportListCancel();

        /// <summary>出力開始</summary>
        [ICVAPIAttribute(2, MsgSyncType.ASYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        void ExportOutput(string directory, bool chkAVViewer, bool chkAVFilter, bool chkWearable, bool chkNDViewer);

        /// <summary>出力中止要求</summary>
        [ICVAPIAttribute(3, MsgSyncType.ASYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        void ExportOutputCancel();

        /// <summary>画面情報に戻る要求</summary>
        [ICVAPIAttribute(4, MsgSyncType.ASYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        void ExportClose();

        /// <summary>
        /// This is the only SYNC member of the controller interface, so it is the only one that
        /// returns its ShowErrorInfo to the caller directly. It takes no arguments, unlike the base
        /// controller's ScreenChange(ScreenType). Both share a name but live in separate interfaces
        /// with their own indices: 5 here and 8 in the base controller, so the two do not collide.
        /// Any new member must take an index not yet used in this interface, such as 7, so that it
        /// does not clash with this one.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        [ICVAPIAttribute(5, MsgSyncType.SYNC)]
        ShowErrorInfo ScreenChange();

        /// <summary>書出し時の重複警告確認結果取得</summary>
        [ICVAPIAttribute(6, MsgSyncType.ASYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        void ExportOutput_ConformResult(ExportConfirmInfo resInfo);
    }

    /// <summary>書出しUI通知API</summary>
    [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
    [ICVApplicationAPIAttribute]
    public interface IICVBECExportUIAPI
    {
        /// <summary>書出し変更通知</summary>
        [ICVAPIAttribute(0, MsgSyncType.ASYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        void ExportChange(List<string> contentsIdList);

        /// <summary>リスト一覧情報プログレスバー作成通知</summary>
        [ICVAPIAttribute(1, MsgSyncType.ASYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        void ExportList_ProgressStart(int max);

        /// <summary>リスト一覧情報プログレスバー情報通知</summary>
        [ICVAPIAttribute(2, MsgSyncType.ASYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        void ExportList_ProgressStatus(ExportListItem listItem);

        /// <summary>リスト一覧情報プログレスバー１の状態通知</summary>
        [ICVAPIAttribute(3, MsgSyncType.ASYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        void ExportList_ProgressStatus_PrgBar1Value(int value);

        /// <summary>リスト一覧情報プログレスバー２の状態通知</summary>
        [ICVAPIAttribute(4, MsgSyncType.ASYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        void ExportList_ProgressStatus_PrgBar2Value(int value);

        /// <summary>リスト一覧情報結果通知</summary>
        [ICVAPIAttribute(5, MsgSyncType.ASYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        void ExportList_Result(bool result, ExportListStatus status, ShowErrorInfo showErrorInfo);

        /// <summary>出力プログレスバー作成通知</summary>
        [ICVAPIAttribute(6, MsgSyncType.ASYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        void ExportOutput_ProgressStart(int prg1max, int prg2max);

        /// <summary>出力プログレスバー情報通知</summary>
        [ICVAPIAttribute(7, MsgSyncType.ASYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        void ExportOutput_ProgressStatus(ExportListItem listItem);

        /// <summary>出力プログレスバー１の状態通知</summary>
        [ICVAPIAttribute(8, MsgSyncType.ASYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        void ExportOutput_ProgressStatus_PrgBar1ValueMinMax(int min, int max, int value);

        /// <summary>出力プログレスバー１の状態通知</summary>
        [ICVAPIAttribute(9, MsgSyncType.ASYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        void ExportOutput_ProgressStatus_PrgBar1Value(int value);

        /// <summary>出力プログレスバー２の状態通知</summary>
        [ICVAPIAttribute(10, MsgSyncType.ASYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        void ExportOutput_ProgressStatus_PrgBar2ValueMinMax(int min, int max, int value);

        /// <summary>出力プログレスバー２の状態通知</summary>
        [ICVAPIAttribute(11, MsgSyncType.ASYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        void ExportOutput_ProgressStatus_PrgBar2Value(int value);

        /// <summary>出力全体時間の通知</summary>
        [ICVAPIAttribute(12, MsgSyncType.ASYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        void ExportOutput_ProgressStatus_AllTime(string allTime);

        /// <summary>出力処理結果通知</summary>
        [ICVAPIAttribute(13, MsgSyncType.ASYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        void ExportOutput_Result(bool result, ShowErrorInfo showErrorInfo);

        /// <summary>書出し時の重複警告確認要求</summary>
        [ICVAPIAttribute(14, MsgSyncType.ASYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        void ExportOutput_ConformRequest(string filepath);

        /// <summary>書出し途中のコメント表記通知</summary>
        [ICVAPIAttribute(15, MsgSyncType.ASYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        void ExportComment(string msg);

        /// <summary>共通エラー表示通知</summary>
        [ICVAPIAttribute(16, MsgSyncType.ASYNC)]
        [Obfuscation(Exclude = false, Feature = "-rename")] //obfuscation
        void ErrorMessage(ShowErrorInfo resinfo);
    }
}
