using System.Windows.Forms;

using Lorvolin.PRIVATRA.ICV.BEC.Operator;
using Lorvolin.PRIVATRA.ICV.SDK;

/// <summary>
/// @brief 進捗Controller I/Fから対応する画面View I/F向けに変換した
/// </summary>
namespace Lorvolin.PRIVATRA.ICV.BEC.Operator
{
    /// <summary>
    /// 進捗Controller I/F
    /// </summary>
    public interface ProgressView_UI_API
    {
        /// @brief 進捗バー値を設定
        /// @param			[in] key     監視対象名　[AddProgress FormShow]登録時に指定した値
        /// @param			[in] val     値
        /// @return			なし
        void API_UI_SetPrgBar1ValueMinMax(string key, int min, int max, int val);

        /// @brief 進捗バー値を設定
        /// @param			[in] key     監視対象名　[AddProgress FormShow]登録時に指定した値
        /// @param			[in] val     値
        /// @return			なし
        void API_UI_SetPrgBar2ValueMinMax(string key, int min, int max, int val);

        /// @brief 進捗バー値を設定
        /// @param			[in] key     監視対象名　[AddProgress FormShow]登録時に指定した値
        /// @param			[in] val     値
        /// @return			なし
        void API_UI_SetProgVar1Value(string key, int val);

        /// @brief 進捗バー値を設定
        /// @param			[in] key     監視対象名　[AddProgress FormShow]登録時に指定した値
        /// @param			[in] val     値
        /// @return			なし
        void API_UI_SetProgVar2Value(string key, int val);

        /// @brief      経過時間表示
        /// @return		なし
        void API_UI_SetIndividualTimeLabel(string text);

        /// @brief      残り時間表示
        /// @return		なし
        void API_UI_SetAllTimeLabel(string text);

        /// @brief      経過時間・残り時間表示
        /// @return		なし
        void API_UI_ShowTimerInfomation(string ElapsedTime, string RemainTime, bool hasMainHandler);

        /// @brief      処理が完了した。
        /// @param      なし
        /// @return		なし
        void API_UI_BGWorker_RunWorkerCompleted();

        /// @brief      bgw.にデータを永続的に保存しておくためのメソッド群（対進捗やキャンセルのデータを重複するとおかしくなるため、一時的な保存場所できない）
        /// @return		なし
        void API_UI_SetPresentValueToProgress(int progressPercentage);

        /// @brief      bgw.にデータを永続的に保存しておくためのメソッド群（対進捗やキャンセルのデータを重複するとおかしくなるため、一時的な保存場所できない）
        /// @return		なし
        void API_UI_SetIsComplete(bool isComplete);

        /// @brief      Cancelされたとき、実行する命令
        /// @return		なし
        void API_UI_ProgressViewBtnCancelClick_Response(bool res, bool isComplete);

        /// @brief      エラー後クローズ  [DVD書込みキャンセル画面で閉じる場合二重で聞かないように]
        void API_UI_ProgressView_FormClosingResponse(bool eCancel);

        /// @brief      Labelに文字列を表示する
        void API_UI_SetLabelMsg(string msg);
    };
};
