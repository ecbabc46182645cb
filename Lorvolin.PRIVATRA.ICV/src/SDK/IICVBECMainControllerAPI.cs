/*
 * Declares the request set of the main window's search screen as one interface, with every member
 * tagged with an ICVAPI attribute holding an integer ID and a MsgSyncType. The IDs run from 0 to
 * 56 in declaration order, with no gap or repeat. Every NOWAIT_ONE_SIDE member returns void and
 * has no out parameter, so the caller gets nothing back from those calls. Every member that
 * returns a value or fills an out parameter is WAIT_TWO_SIDE, and most of them report their
 * outcome through a ShowErrorInfo. Several long operations come as a start request plus a matching
 * cancel request, such as PlayVideo and PlayVideoCancel, Archive and ArchiveCancel, and
 * GetThumbnail and ThumbnailCancel. MainStart and MainClosed bracket the window's lifetime, but
 * the interface itself does not enforce any call order.
 */
using System.Collections.Generic;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.BEC;


namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// メインwindowで動作する検索　固有機能　API
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    [ICVApplicationAPI]
    public interface IICVBECMainControllerAPI
    {
#region 検索項目取得要求
        /// <summary>
        /// 検索項目取得要求
        /// </summary>
        [ICVAPI(0, MsgSyncType.NOWAIT_ONE_SIDE)]
        void GetSearchName();
#endregion　検索項目取得要求

        /// <summary>
        /// 検索項目詳細取得
        /// </summary>
        /// <param name="shortcutname">ショートカット名</param>
        [ICVAPI(1, MsgSyncType.WAIT_TWO_SIDE)]
        SearchDetailInfo GetSearchDetailInfo(string shortcutname);

        /// <summary>
        /// 検索要求
        /// </summary>
        /// <param name="shortcutname">ショートカット名</param>
        [ICVAPI(2, MsgSyncType.NOWAIT_ONE_SIDE)]
        void Search(string shortcutname);

        /// <summary>
        /// 簡易検索要求
        /// </summary>
        [ICVAPI(3, MsgSyncType.NOWAIT_ONE_SIDE)]
        void SimpleSearch(SimpleCondition condinfo);

        /// <summary>
        /// サムネイル要求
        /// </summary>
        [ICVAPI(4, MsgSyncType.NOWAIT_ONE_SIDE)]
        void GetThumbnail();

        /// <summary>
        /// アーカイバサーバールート要求
        /// </summary>
        [ICVAPI(5, MsgSyncType.NOWAIT_ONE_SIDE)]
        void GetDataArchiverInformation();

        /// <summary>
        /// ドライブリスト取得要求
        /// </summary>
        [ICVAPI(6, MsgSyncType.WAIT_TWO_SIDE)]
        SelectDriveList GetDriveList(short getAttribute);

        /// <summary>
        /// コンテンツ詳細情報取得要求
        /// </summary>
        [ICVAPI(7, MsgSyncType.WAIT_TWO_SIDE)]
        ContentsDetInfo GetContentsDetInfo(int entityID, uint load);

        /// <summary>
        /// ステータス表示用情報取得要求
        /// </summary>
        [ICVAPI(8, MsgSyncType.WAIT_TWO_SIDE)]
        CntrlDisplayInfo GetCntrlDisplayInfo(List<string> contentsidList);

        /// <summary>
        /// 検索キーワード消去要求
        /// </summary>
        /// <param name="Tag">消去するタグ</param>
        [ICVAPI(9, MsgSyncType.WAIT_TWO_SIDE)]
        void HistoryClear(string Tag);

        /// <summary>
        /// ルール追加要求
        /// </summary>
        /// <param name="addCond">追加するデータ</param>
        [ICVAPI(10, MsgSyncType.WAIT_TWO_SIDE)]
        ShowErrorInfo RuleAdd(AddDetailCondition addCond);

        /// <summary>
        /// ルール全削除要求
        /// </summary>
         [ICVAPI(11, MsgSyncType.WAIT_TWO_SIDE)]
        ShowErrorInfo RuleAllDelete();

        /// <summary>
        /// ルール削除要求
        /// </summary>
        [ICVAPI(12, MsgSyncType.WAIT_TWO_SIDE)]
        ShowErrorInfo RuleDelete(List<int> selectedIdxList);

        /// <summary>
        /// ショートカット切り替え要求
        /// </summary>
        [ICVAPI(13, MsgSyncType.WAIT_TWO_SIDE)]
        bool ShortcutChange(string shortcutname);

        /// <summary>
        /// ショートカット名変更要求
        /// </summary>
        [ICVAPI(14, MsgSyncType.NOWAIT_ONE_SIDE)]
        void ShortcutUpdate(string shortcutname, SearchDetailInfo.ContentsStatus contStatus);

        /// <summary>
        /// ショートカット作成要求
        /// </summary>
        [ICVAPI(15, MsgSyncType.NOWAIT_ONE_SIDE)]
        void ShortcutNew(string shortcutname, SearchDetailInfo.ContentsStatus contStatus);

        /// <summary>
        /// ショートカット削除要求
        /// </summary>
        [ICVAPI(16, MsgSyncType.WAIT_TWO_SIDE)]
        ShowErrorInfo ShortcutDelete(string shortcutname);

        /// <summary>
        /// コンテンツ単一プロパティ参照要求
        /// </summary>
        [ICVAPI(17, MsgSyncType.WAIT_TWO_SIDE)]
        ShowErrorInfo Property(List<string> contentsidList, out List<string> filenameList, out PropertyInfo pinfo);

        /// <summary>
        /// プロパティ外部ファイルの制御
        /// </summary>
        [ICVAPI(18, MsgSyncType.WAIT_TWO_SIDE)]
        ShowErrorInfo PropertyFile(string contentsID, out PropertyInfo pinfo);

        /// <summary>
        /// ログイン履歴取得要求
        /// </summary>
        [ICVAPI(19, MsgSyncType.WAIT_TWO_SIDE)]
        ShowErrorInfo GetLoginHistoryInfo(string contentsID, out List<PropertyAdv.LoginInfo> infolist);

        /// <summary>
        /// 詳細情報反映要求
        /// </summary>
        [ICVAPI(20, MsgSyncType.WAIT_TWO_SIDE)]
        ShowErrorInfo AdvApply(string contentsID, PropertyAdv pAdv);

        /// <summary>
        /// ケースファイル編集可否判定要求
        /// </summary>
        [ICVAPI(21, MsgSyncType.WAIT_TWO_SIDE)]
        ShowErrorInfo CaseFileEditCheck(string contentsID);

        /// <summary>
        /// ケースファイル追加要求
        /// </summary>
        [ICVAPI(22, MsgSyncType.WAIT_TWO_SIDE)]    
        ShowErrorInfo CaseFileAdd(string contentsID, string InCFN);

        /// <summary>
        /// ケースファイル削除要求
        /// </summary>
        [ICVAPI(23, MsgSyncType.WAIT_TWO_SIDE)]
        ShowErrorInfo CaseFileDelete(string contentsID, List<string> selCFNList);

        /// <summary>
        /// 閲覧権限情報取得要求
        /// </summary>
        [ICVAPI(24, MsgSyncType.WAIT_TWO_SIDE)]
        ShowErrorInfo GetUserPermissionInfo(string contentsID, int userID, out EvaluateInfo evInfo);

        /// <summary>
        /// 閲覧要求
        /// </summary>
        [ICVAPI(25, MsgSyncType.NOWAIT_ONE_SIDE)]
        void PlayVideo(List<string> contentsIDList, string controlkey);

        /// <summary>
        /// 閲覧中止要求
        /// </summary>
        [ICVAPI(26, MsgSyncType.NOWAIT_ONE_SIDE)]
        void PlayVideoCancel();

        /// <summary>
        /// 削除要求
        /// </summary>
        [ICVAPI(27, MsgSyncType.NOWAIT_ONE_SIDE)]
        void DeleteVideo(List<string> contentsidList);

        /// <summary>
        /// 削除中止要求
        /// </summary>
        [ICVAPI(28, MsgSyncType.NOWAIT_ONE_SIDE)]
        void DeleteVideoCancel();

        /// <summary>
        /// ベリファイ要求
        /// </summary>
        [ICVAPI(29, MsgSyncType.NOWAIT_ONE_SIDE)]
        void Verify(List<string> contentsidList);

        /// <summary>
        /// ベリファイ開始要求
        /// </summary>
        [ICVAPI(30, MsgSyncType.NOWAIT_ONE_SIDE)]
        void VerifyStart();
        
        /// <summary>
        /// ベリファイ中止要求
        /// </summary>
        [ICVAPI(31, MsgSyncType.NOWAIT_ONE_SIDE)]
        void VerifyCancel();

        /// <summary>
        /// 退避要求
        /// </summary>
        [ICVAPI(32, MsgSyncType.NOWAIT_ONE_SIDE)]
        void Archive(List<string> contentsidList, int driveID);

        /// <summary>
        /// 退避中止要求
        /// </summary>
        [ICVAPI(33, MsgSyncType.NOWAIT_ONE_SIDE)]
        void ArchiveCancel();

        /// <summary>
        /// 取材先メール送信要求
        /// </summary>
        [ICVAPI(34, MsgSyncType.NOWAIT_ONE_SIDE)]
        void SendMagazineMail(List<DAMailInfo> contentsList);

        /// <summary>
        /// MainWindow開始要求
        /// </summary>
        [ICVAPI(35, MsgSyncType.NOWAIT_ONE_SIDE)]
        void MainStart();

        /// <summary>
        /// ユーザーID一覧取得要求
        /// </summary>
        [ICVAPI(36, MsgSyncType.WAIT_TWO_SIDE)]
        ShowErrorInfo GetUserIDList(out List<PropertyRules.UserInfo> idList);

        /// <summary>
        /// コンテンツ一時保管要求
        /// </summary>
        [ICVAPI(37, MsgSyncType.NOWAIT_ONE_SIDE)]
        void ExportExecute(List<string> contentsidList);

        /// <summary>
        /// 検索値履歴取得要求
        /// </summary>
        [ICVAPI(38, MsgSyncType.WAIT_TWO_SIDE)]
        void GetLastSearchItemList(SearchDetailInfo.RuleID id, out List<string> items);

        /// <summary>
        /// BEからDVD
        /// </summary>
        [ICVAPI(39, MsgSyncType.NOWAIT_ONE_SIDE)]
        void DVDBurnExecute(List<string> contentsidList);

        /// <summary>
        /// BEからWMV
        /// </summary>
        [ICVAPI(40, MsgSyncType.NOWAIT_ONE_SIDE)]
        void WMVExecute(List<string> contentsidList);

        /// <summary>
        /// BEからMP4
        /// </summary>
        [ICVAPI(41, MsgSyncType.NOWAIT_ONE_SIDE)]
        void MP4Execute(List<string> contentsidList);

        /// <summary>
        /// 検索結果のポップアップ表示
        /// </summary>
        [ICVAPI(42, MsgSyncType.NOWAIT_ONE_SIDE)]
        void SearchDetail(SearchDetailInfo.ContentsStatus contStatus);

        /// <summary>
        /// サムネイル中止要求
        /// </summary>
        [ICVAPI(43, MsgSyncType.NOWAIT_ONE_SIDE)]
        void ThumbnailCancel();

        /// <summary>
        /// MainWindow終了要求
        /// </summary>
        [ICVAPI(44, MsgSyncType.NOWAIT_ONE_SIDE)]
        void MainClosed();

        /// <summary>
        /// 検索履歴リスト取得要求
        /// </summary>
        [ICVAPI(45, MsgSyncType.WAIT_TWO_SIDE)]
        void GetHistoryList(string tag, out List<string> historyList);

        /// <summary>
        /// Takes no arguments and gives its outcome only through the returned ShowErrorInfo.
        /// Because it is WAIT_TWO_SIDE, it is grouped with the waiting requests rather than the
        /// one-way ones. It holds ID 46, between GetHistoryList at 45 and SeachClear at 47.
        /// </summary>
        [ICVAPI(46, MsgSyncType.WAIT_TWO_SIDE)]
        ShowErrorInfo ScreenChange();

        /// <summary>
        /// デバック用バックアップステータスクリアAPI
        /// </summary>
        [ICVAPI(47, MsgSyncType.WAIT_TWO_SIDE)]
        void SeachClear();

        /// <summary>
        /// AVViewer終了通知
        /// </summary>
        [ICVAPI(48, MsgSyncType.NOWAIT_ONE_SIDE)]
        void AVViewerExit(int exitcode);

        /// <summary>
        /// ケースファイル追加要求(判定情報付き)
        /// </summary>
        [ICVAPI(49, MsgSyncType.WAIT_TWO_SIDE)]
        ShowErrorInfo CaseFileAddEx(string contentsID, string InCFN, out PropertyCF pinfo);

        /// <summary>
        /// ケースファイル削除要求(判定情報付き)
        /// </summary>
        [ICVAPI(50, MsgSyncType.WAIT_TWO_SIDE)]
        ShowErrorInfo CaseFileDeleteEx(string contentsID, List<string> selCFNList, out PropertyCF cfinfo);

        /// <summary>
        /// 分類/管理(クリップ)タブ編集可否判定
        /// </summary>
        [ICVAPI(51, MsgSyncType.WAIT_TWO_SIDE)]
        ShowErrorInfo ClassifyEditCheck(string contentsID);

        /// <summary>
        /// サムネイル位置変更要求
        /// </summary>
        [ICVAPI(52, MsgSyncType.WAIT_TWO_SIDE)]
        void ChangeThumbnailOffset(int index);

        /// <summary>
        /// 検索結果ソート要求通知
        /// </summary>
        [ICVAPI(53, MsgSyncType.WAIT_TWO_SIDE)]
        void Sort(int sortOrder, string column);

        /// <summary>
        /// 編集済素材通知出力
        /// </summary>
        [ICVAPI(54, MsgSyncType.NOWAIT_ONE_SIDE)]
        void RedactPublishExecute(List<string> contentsidList, string recver);

        /// <summary>
        /// 素材削除可否判定
        /// </summary>
        [ICVAPI(55, MsgSyncType.WAIT_TWO_SIDE)]
        bool JudgeDAContents(string contentsID, out JudgeDAContentsResult resInfo);

        /// <summary>
        /// CFNルール取得
        /// </summary>
        [ICVAPI(56, MsgSyncType.WAIT_TWO_SIDE)]
        ShowErrorInfo GetCFNRule(out FEBase.CFNRule cfnrule);
	}


}
