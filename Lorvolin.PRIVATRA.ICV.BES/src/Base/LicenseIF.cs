/*
 * Declares the contracts for three database-backed managers (case files, classifications and
 * contents) and the DBErrorID codes used to report database-side outcomes. Each manager interface
 * extends IBaseManager, so an implementation also carries ProcessUserID, the Query handler,
 * IsManualTransaction, Timeout, ProcessContinue and SetDBInfo with host and port, and it is
 * disposable. Nearly every operation has the same shape: a request object goes in, a BesErrorID
 * comes back, the payload arrives through out parameters, and a DBErrorInfo out carries error
 * details. Only SendMagazineMail and ProcStop have no DBErrorInfo. DBErrorID groups its codes in
 * numeric bands and gives several names to some values, which affects name lookup and switch
 * statements.
 */
using System;
using System.Collections.Generic;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// Case-file contract with five operations: add, delete, change, detailed lookup and list
    /// search, each taking one request object. IBaseManager already extends IDisposable, so listing
    /// it again adds no member, and one Dispose satisfies both. Because IBaseManager is inherited,
    /// an implementing class must also provide ProcessUserID, Query, IsManualTransaction, Timeout,
    /// ProcessContinue and SetDBInfo.
    /// </summary>
    public interface ICaseFileManager : IBaseManager, IDisposable
    {
        /// <summary>
        /// The new case file's ID comes back through caseFileID as Int32, which is the same type
        /// written as int elsewhere here. C# requires the implementation to assign caseFileID and
        /// err on every return path, failures included. The caller therefore always receives some
        /// value and must check the returned BesErrorID before it trusts the ID.
        /// </summary>
        BesErrorID Add(CaseFileSet caseFileSet, out Int32 caseFileID, out DBErrorInfo err);
        /// <summary>
        /// Deletion is driven only by the CaseFileDel request and returns no ID, so success is
        /// known only from the BesErrorID and err.
        /// </summary>
        BesErrorID Del(CaseFileDel caseFileDel, out DBErrorInfo err);
        /// <summary>
        /// Changes arrive as one CaseFileChangeInfo object rather than separate arguments, so
        /// making another field changeable means extending that type, not this signature.
        /// </summary>
        BesErrorID ChangeInfo(CaseFileChangeInfo changeInfo, out DBErrorInfo err);

        /// <summary>
        /// ケース情報を合わせて返却する。
        /// </summary>
        BesErrorID GetCaseFileInformation(CaseFileGetInformation param, out CaseFileDetailInfo caseFileInfo, out DBErrorInfo err);
        /// <summary>
        /// Rows come back in a CaseFileSearchResult. Because it is an out parameter it is assigned
        /// even when the search fails, and on that path it holds whatever the implementation set.
        /// </summary>
        BesErrorID SearchList(CaseFileSearchParam param, out CaseFileSearchResult result, out DBErrorInfo err);
    }

    /// <summary>
    /// Classification contract. Add, delete, change and search have the same shape as
    /// ICaseFileManager. Three further file searches return classification names and case-file
    /// details, and two of them also return a list of file IDs. IBaseManager brings in the
    /// connection, timeout and user members and IDisposable.
    /// </summary>
    public interface IClassifyManager : IBaseManager, IDisposable
    {
        /// <summary>
        /// The new classification's ID is returned as int through classifyID and is meaningful only
        /// once the returned BesErrorID has been checked.
        /// </summary>
        BesErrorID Add(ClassifySet classifySet, out int classifyID, out DBErrorInfo err);
        /// <summary>
        /// Removal is keyed by the ClassifyDel request, and the status and err are the only
        /// results.
        /// </summary>
        BesErrorID Del(ClassifyDel classifyDel, out DBErrorInfo err);
        /// <summary>
        /// Same shape as ICaseFileManager.ChangeInfo: one change object in, status and err out.
        /// </summary>
        BesErrorID ChangeInfo(ClassifyChangeInfo changeInfo, out DBErrorInfo err);
        /// <summary>
        /// Plain classification search. ClassifyFileSearch and ClassifyFileSearchForBWC below take
        /// the same parameter list, with a ClassifyFileSearch request, name list, case-file list,
        /// int ID list and err. ClassifyWCamSearch takes the same request type but returns a
        /// WCamClassifyInfo in place of the ID list.
        /// </summary>
        BesErrorID SearchList(ClassifySearchParam param, out ClassifySearchResult result, out DBErrorInfo err);

        /// <summary>
        /// Wcam用の分類検索機能
        /// </summary>
        /// <param name="fileSearch">条件</param>
        /// <param name="classifyInfo">分類情報(分類選択書式・分類番地の列挙範囲の変更を含む)</param>
        /// <param name="classifyList">分類リスト(ファメタのリスト)</param>
        /// <param name="caseFile">ケースファイル（行政区分つき）のリスト</param>
        /// <param name="err">失敗時のエラー情報</param>
        /// <returns></returns>
        BesErrorID ClassifyWCamSearch(ClassifyFileSearch fileSearch,
            out WCamClassifyInfo classifyInfo, out List<string> classifyList,
            out List<ContentsDetailInfo.ContentsCaseFileDetail> caseFile,
            out DBErrorInfo err);

        /// <summary>
        /// 通常分類ファイル検索 Wcam を除く製品用
        /// 分類は、Local ではなく、Nobでの処理とする。
        /// </summary>
        /// <param name="fileSearch">ファイル選択クエリー</param>
        /// <param name="classifyList">分類名称リスト</param>
        /// <param name="caseFile">ケースファイル(行政区分付き)リスト</param>
        /// <param name="baseContentsIdList">ファイルIDリスト</param>
        /// <param name="err">失敗時のエラー情報</param>
        /// <returns></returns>
        BesErrorID ClassifyFileSearch(ClassifyFileSearch fileSearch, out List<string> classifyList,
            out List<ContentsDetailInfo.ContentsCaseFileDetail> caseFile,
            out List<int> baseContentsIdList,
            out DBErrorInfo err);

        /// <summary>
        /// 通常分類ファイル検索
        /// 分類は、Local ではなく、Nobでの処理とする。
        /// </summary>
        /// <param name="fileSearch">ファイル選択クエリー</param>
        /// <param name="classifyList">分類名称リスト</param>
        /// <param name="caseFile">ケースファイル(行政区分付き)リスト</param>
        /// <param name="baseContentsIdList">ファイルIDリスト</param>
        /// <param name="err">失敗時のエラー情報</param>
        /// <returns></returns>
        BesErrorID ClassifyFileSearchForBWC(ClassifyFileSearch fileSearch, out List<string> classifyList,
            out List<ContentsDetailInfo.ContentsCaseFileDetail> caseFile,
            out List<int> baseContentsIdList,
            out DBErrorInfo err);
    }

    #region Main Contents Manager
    /// <summary>
    /// Contents contract, the widest of the three. It covers entity registration, archive moves,
    /// several searches, MP4 and publish data, downloads, verification, locking, evidence numbering
    /// rules, permissions, retention periods and bulk listing. Del, MovetoArchive,
    /// RestorefromArchive, both Verify overloads, both DownloadFile overloads and UpdateMetaFile
    /// take a progress handler next to the request. The other members are plain request-in,
    /// result-out calls.
    /// </summary>
    public interface IContentsManager : IBaseManager, IDisposable
    {
        /// <summary>
        /// Registers a contents entity from a ContentsEntitySet and returns the new entity ID as
        /// int through entityID, alongside the status and err.
        /// </summary>
        BesErrorID Add(ContentsEntitySet contSet, out int entityID, out DBErrorInfo err);
        /// <summary>
        /// ContentsAddInfo is also the request type of both AddMP4Info overloads, so any change to
        /// that type reaches all three calls.
        /// </summary>
        BesErrorID AddInfo(ContentsAddInfo contInfo, out DBErrorInfo err);
        /// <summary>
        /// Takes ContentsChangeInfo, the same request type that ChangeMP4Info takes, so fields
        /// added to it are seen by both.
        /// </summary>
        BesErrorID ChangeInfo(ContentsChangeInfo changeInfo, out DBErrorInfo err);
        /// <summary>
        /// Its request is a ContentsGetLocked, the same type GetLockedContents uses as its query,
        /// yet it returns only a status and err.
        /// </summary>
        BesErrorID MergeCaseFile(ContentsGetLocked param, out DBErrorInfo err);

        /// <summary>
        /// Deletion takes a ManagerWorkingProgressHandler next to the request. The archive moves
        /// and both Verify overloads use the same handler type.
        /// </summary>
        BesErrorID Del(ContentsDel contDel, ManagerWorkingProgressHandler working, out DBErrorInfo err);
        /// <summary>
        /// Archive and restore share the ContentsArchive request type and the working progress
        /// handler. The direction of the move comes from which method is called, not from the
        /// request.
        /// </summary>
        BesErrorID MovetoArchive(ContentsArchive contAcv, ManagerWorkingProgressHandler working, out DBErrorInfo err);
        BesErrorID RestorefromArchive(ContentsArchive contRst, ManagerWorkingProgressHandler working, out DBErrorInfo err);

        /// <summary>
        /// General contents search. SearchKey, SearchUnnecessaryContentsList and SearchMP4List are
        /// separate calls with their own parameter and result types, so their results are not
        /// interchangeable with ContentsSearchResult.
        /// </summary>
        BesErrorID SearchList(ContentsSearchParam param, out ContentsSearchResult result, out DBErrorInfo err);

        /// <summary>
        /// Key search with its own ContentsKeySearchParam in and ContentsSearchKeyResult out.
        /// </summary>
        BesErrorID SearchKey(ContentsKeySearchParam param, out ContentsSearchKeyResult result, out DBErrorInfo err);

        /// <summary>
        /// Returns a ContentsUnnecessaryResult for a ContentsUnnecessary request. Like every result
        /// here, it is assigned on failure paths too.
        /// </summary>
        BesErrorID SearchUnnecessaryContentsList(ContentsUnnecessary param, out ContentsUnnecessaryResult result, out DBErrorInfo err);

        /// <summary>
        /// GetParameter and ReconstructParameter take the same ContentsGetParam. Only GetParameter
        /// hands back a result object, so ReconstructParameter's outcome shows only through its
        /// status and err.
        /// </summary>
        BesErrorID GetParameter(ContentsGetParam param, out ContentsGetParamResult result, out DBErrorInfo err);
        BesErrorID ReconstructParameter(ContentsGetParam param, out DBErrorInfo err);

        /// <summary>
        /// The two AddMP4Info overloads differ only by the out long requestid. C# chooses the
        /// overload from the argument list, so a call passing two arguments, the request and err,
        /// reaches this one and gets no request ID.
        /// </summary>
        BesErrorID AddMP4Info(ContentsAddInfo contInfo, out DBErrorInfo err);

        /// <summary>【拡張】ContentsId指定契約管理に変更したので（20130325確認）暫定対応。
        /// 簡易動画転送以外から使われないようにする。</summary>
        BesErrorID AddMP4Info(ContentsAddInfo contInfo, out long requestid, out DBErrorInfo err);
        /// <summary>
        /// MP4 change uses the general ContentsChangeInfo type, the same as ChangeInfo.
        /// </summary>
        BesErrorID ChangeMP4Info(ContentsChangeInfo changeInfo, out DBErrorInfo err);
        /// <summary>
        /// MP4-specific list search with its own ContentsMP4SearchParam and ContentsMP4SearchResult
        /// types.
        /// </summary>
        BesErrorID SearchMP4List(ContentsMP4SearchParam param, out ContentsMP4SearchResult result, out DBErrorInfo err);
        /// <summary>
        /// Publish information is written through ContentsPublishAddInfo, and the rules are read
        /// back separately by GetPublishRuleInformation.
        /// </summary>
        BesErrorID AddPublishInfo(ContentsPublishAddInfo addPublishInfo, out DBErrorInfo err);
        /// <summary>
        /// Takes no request object. The whole rule list comes back through ruleList as a List of
        /// ContentsPublishRuleInfoDetail.
        /// </summary>
        BesErrorID GetPublishRuleInformation(out List<ContentsPublishRuleInfoDetail> ruleList, out DBErrorInfo err);
        /// <summary>
        /// Looks up one contents item into a ContentsDetailInfo. GetContentsPermission also returns
        /// ContentsDetailInfo objects, but as a list built from a list of requests.
        /// </summary>
        BesErrorID GetContentsInformation(ContentsGetInfomation param, out ContentsDetailInfo detail, out DBErrorInfo err);
        /// <summary>
        /// The request and the result share the ContentsGetDAInfo type. The caller passes one
        /// instance in param and receives a separate instance through ret_Info, so reading param
        /// afterwards does not show the result.
        /// </summary>
        BesErrorID GetContentsDAInformation(ContentsGetDAInfo param, out ContentsGetDAInfo ret_Info, out DBErrorInfo err);
        /// <summary>
        /// One of only two members here with no DBErrorInfo out parameter, so the BesErrorID is the
        /// caller's only sign of failure.
        /// </summary>
        BesErrorID SendMagazineMail(ContentsSendMail param);
        /// <summary>
        /// Takes no request object, and the only outputs are the status and err.
        /// </summary>
        BesErrorID AzureTempFileDelete(out DBErrorInfo err);

        /// <summary>
        /// Both DownloadFile overloads share the request and a ManagerReceivingProgressHandler.
        /// This one also returns a path string through besLocalPathforAzure, and C# chooses it when
        /// the caller supplies that fourth out argument.
        /// </summary>
        BesErrorID DownloadFile(ContentsDownLoadFile dlInfo, ManagerReceivingProgressHandler receiving, out DBErrorInfo err, out string besLocalPathforAzure);
        /// <summary>
        /// The form without the path output. A caller that needs besLocalPathforAzure must call the
        /// overload above.
        /// </summary>
        BesErrorID DownloadFile(ContentsDownLoadFile dlInfo, ManagerReceivingProgressHandler receiving, out DBErrorInfo err);
        /// <summary>
        /// This overload has no timeout argument. The one below adds an int in milliseconds before
        /// err.
        /// </summary>
        BesErrorID Verify(VideoVerify videoVerify, ManagerWorkingProgressHandler working, out DBErrorInfo err);
        /// <summary>
        /// 検証処理を行うメソッド。このメソッドの呼出し契機は以下です。
        /// ・常設エージェント
        /// </summary>
        /// <param name="videoVerify">検証情報</param>
        /// <param name="working">検証処理を要求しているエレメント</param>
        /// <param name="verifyTimeoutMilliseconds">虚偽防止機能のタイムアウト時に指定を上書く場合の時間。指定時間はsettingより長くはできません。（負数を指定で機能無効。0を指定するとsettingの値でOK）</param>
        /// <param name="err">エラー情報</param>
        BesErrorID Verify(VideoVerify videoVerify, ManagerWorkingProgressHandler working, int verifyTimeoutMilliseconds, out DBErrorInfo err);
        /// <summary>
        /// The lock ID comes back as a 64-bit long, unlike the int IDs returned by the Add methods.
        /// Putting it in an int needs a narrowing cast that can drop the upper bits.
        /// </summary>
        BesErrorID LockContents(ContentsLock contLock, out long lockID, out DBErrorInfo err);
        /// <summary>
        /// Unlock takes its own ContentsUnlock request, and the status and err report the outcome.
        /// </summary>
        BesErrorID UnlockContents(ContentsUnlock contUnlock, out DBErrorInfo err);
        /// <summary>
        /// Fills a LockedContentsResult for a ContentsGetLocked query, the same request type
        /// MergeCaseFile takes.
        /// </summary>
        BesErrorID GetLockedContents(ContentsGetLocked contLocked, out LockedContentsResult result, out DBErrorInfo err);
        /// <summary>
        /// Writes meta file data from ContentsUpdateMetaFile and takes a
        /// ManagerSendingProgressHandler, the only sending-side handler type in this interface.
        /// </summary>
        BesErrorID UpdateMetaFile(ContentsUpdateMetaFile metaInfo, ManagerSendingProgressHandler sending, out DBErrorInfo err);

        // ----- 証拠番号自動採番設定情報登録
        BesErrorID AddEvidenceRule(EvidenceRuleSet evidenceSet, out int evidenceID, out DBErrorInfo err);
        // ----- 証拠番号自動採番設定情報検索
        BesErrorID SearchEvidenceRule(EvidenceRuleSearchParam param, out EvidenceRuleSearchResult result, out DBErrorInfo err);
        // ----- 証拠番号自動採番設定情報削除
        BesErrorID DelEvidenceRule(EvidenceRuleDel evidenceDel, out DBErrorInfo err);
        // ----- 証拠番号自動採番設定情報変更
        BesErrorID ChangeEvidenceRule(EvidenceRuleChangeInfo changeInfo, out DBErrorInfo err);

        // --- ファイル権限取得
        BesErrorID GetContentsPermission(List<GetContentsPermissionParam> param, out List<ContentsDetailInfo> result, out DBErrorInfo err);
        // --- フリーフィールド更新
        BesErrorID UpdateFreeField(ContentsInfoUpdate freeInfo, out DBErrorInfo err);
        // --- 警察官情報更新
        BesErrorID UpdateOfficerField(ContentsInfoUpdate officerInfo, out DBErrorInfo err);
        // --- 分類変更確認
        BesErrorID CheckClassifyUpdate(ContentsCheckClassifyUpdate classifyInfo, out DBErrorInfo err);
        /// <summary>
        /// ファイル保存年限期間取得（実化月数の法定年数相当した値を返す）
        /// </summary>
        /// <param name="param">取得条件</param>
        /// <param name="retention">残存期間[実化月数]</param>
        BesErrorID GetRetention(ContentsGetRetention param, out int retention, out DBErrorInfo err);

        /// <summary>
        /// ファイル保存年限期間取得（警告実化月数の法定年数相当した値Settingの値 + 指定月数）
        /// </summary>
        /// <param name="param">取得条件</param>
        /// <param name="retention">残存期間[実化月数]</param>
        BesErrorID GetContentsRetentionRemnant(ContentsGetRetention param, out int retention, out DBErrorInfo err);

        /// <summary>
        /// Verify処理が正しく完了出来なかった場合のBESへの復帰通信のタイムアウト時間の取得。
        /// </summary>
        BesErrorID GetVerifyTimeout(out int timeoutvalue,out DBErrorInfo err);

        /// <summary>処理の停止</summary>
        BesErrorID ProcStop();

        ///<summary>メール送信失敗(インテグリティエラー以外)のContents情報取得</summary>
        BesErrorID SearchUnsentMailIntegrityError(ContentsSearchParam param, out ContentsUnsentResult result, out DBErrorInfo err);

		/// <summary>
		/// Returns a version string through version. As an out string it is assigned on every path,
		/// so the caller checks the status before using it.
		/// </summary>
		BesErrorID GetBESVersion(out string version, out DBErrorInfo err);

        /// <summary>
        /// GetAllContents, GetAllContentsServer and GetAllContentsServerForSplit share
        /// ContentsAllGetSearchParam and ContentsAllGetSearchParamResult. The same request object
        /// can be passed to any of the three, and which one runs is chosen only by the method
        /// called.
        /// </summary>
        BesErrorID GetAllContents(ContentsAllGetSearchParam param ,out ContentsAllGetSearchParamResult result, out DBErrorInfo err);
        /// <summary>
        /// Contentのリスト取得
        /// </summary>
        /// <param name="param">[入]検索プロパティ</param>
        /// <param name="result">[出]検索結果プロパティ配列(BES取得を考慮したList型)</param>
        /// <param name="err">[出]DBエラー情報</param>
        /// <returns>成功:ErrorOk/失敗:パラメータエラー/DBエラー/Listが空</returns>
        BesErrorID GetAllContentsServer(ContentsAllGetSearchParam param ,out ContentsAllGetSearchParamResult result, out DBErrorInfo err);
        /// <summary>
        /// Contentのリスト取得(BSND運用サーバ分割動画取得用)
        /// </summary>
        /// <param name="param">[入]検索プロパティ</param>
        /// <param name="result">[出]検索結果プロパティ配列(BES取得を考慮したList型)</param>
        /// <param name="err">[出]DBエラー情報</param>
        /// <returns>成功:ErrorOk/失敗:パラメータエラー/DBエラー/Listが空</returns>
        BesErrorID GetAllContentsServerForSplit(ContentsAllGetSearchParam param ,out ContentsAllGetSearchParamResult result, out DBErrorInfo err);

        /// <summary>
        /// 移動可能チェック(他機器で移動中チェック)
        /// </summary>
        /// <param name="param"></param>
        /// <param name="result"></param>
        /// <param name="err"></param>
        /// <returns></returns>
        BesErrorID CanMoveCheck(ContentsCanMoveCheck param, out bool result, out DBErrorInfo err);

        /// <summary>
        /// DBメソッドGetContentsForLinkCaseFileを実行する。
        /// </summary>
        /// <param name="param">[入]パラメータ</param>
        /// <param name="result">[出]取得されたソースファイルリスト</param>
        /// <param name="err">[出]エラー情報　失敗時に有効。</param>
        /// <returns>処理結果</returns>
        BesErrorID GetContentsForLinkCaseFile(GetCaseFileLinkContentsParam param, out CaseFileLinkContents result, out DBErrorInfo err);

        /// <summary>
        /// 証拠品ルールのAttachテーブル参照用メソッド
        /// </summary>
        /// <param name="attach">リクエスト・パラメータ</param>
        /// <param name="result">レスポンス・パラメータ</param>
        /// <param name="err">エラー情報</param>
        /// <returns>処理結果</returns>
        BesErrorID SearchEvidenceRuleAttach(ContentsEvidenceRuleAttach attach, out ContentsEvidenceRuleAttachResult result, out DBErrorInfo err);
    }
    #endregion

    /// <summary>
    /// The underlying type is ushort, so every code must fit in 0 to 65535, and casting a negative
    /// or larger int wraps in unchecked context or throws in checked context. Explicit codes sit in
    /// bands: users 1-20, contents 101-175, case files 201-207, groups 301-309, settings 501-528,
    /// logs 601-604, machines 701-729, free fields 801-802, classification 900-911, general
    /// failures 1000-1004, keys 2601 and 2627, connection 3000-3003, query 5000-5002, server and
    /// file 6000-6011, reserves 7000-7002, and an implicit run from 10000. A variable can still
    /// hold an unlisted value, for which Enum.IsDefined returns false.
    /// </summary>
    public enum DBErrorID : ushort
    {
        /// <summary>何もない</summary>
        Nothing = 0,
        /// <summary>Other names of "no error" used by callers</summary>
        OK = Nothing,
        /// <summary>
        /// This name and the next two all equal Nothing, which is 0 and also the default value of
        /// any DBErrorID. A field left at its default therefore compares equal to OK, Success, NULL
        /// and None.
        /// </summary>
        Success = Nothing,
        /// <summary>
        /// NULL is an ordinary member with value 0, not a null reference, so id == DBErrorID.NULL
        /// tests for zero.
        /// </summary>
        NULL = Nothing,
        /// <summary>
        /// Because these aliases share one value, a switch can carry a case label for only one of
        /// Nothing, OK, Success, NULL and None; a second one is a duplicate-case compile error.
        /// </summary>
        None = Nothing,
        /// <summary>UserNoExist ユーザが存在しない</summary>
        UserNoExist = 1,
        /// <summary>UserNoAuthority ユーザに権限が無い</summary>
        UserNoAuthority = 2,
        /// <summary>UserAddErr ユーザの登録失敗</summary>
        UserAddErr = 3,
        /// <summary>UserDelErr ユーザの削除失敗</summary>
        UserDelErr = 4,
        /// <summary>UserUpdErr ユーザの更新失敗</summary>
        UserUpdErr = 5,
        /// <summary>UserNomatchUser ユーザの不一致エラー、ユーザ名あってるがIDが違う</summary>
        UserNomatchUser = 6,
        /// <summary>UserNomatchPasswd ユーザ、パスワード不一致エラー、ユーザ名とパスワードが間違っている</summary>
        UserNomatchPasswd = 7,
        /// <summary>UserAddAutorityErr ユーザへの権限付与登録エラー</summary>
        UserAddAutorityErr = 8,
        /// <summary>UserAddMaxErr ユーザ登録最大数オーバー</summary>
        UserAddMaxErr = 9,
        /// <summary>UserNoUpdateTimeErr ユーザ情報の更新時間がDB上と異なる</summary>
        UserNoUpdateTimeErr = 10,
        /// <summary>UserAddCntSearchErr コンテンツ検索領域登録エラー</summary>
        UserAddCntSearchErr = 11,
        /// <summary>UserExistsCntSearch 同符号の検索領域が存在するエラー</summary>
        UserExistsCntSearch = 12,
        /// <summary>UserNoExistCntSearch 検索領域が存在しないエラー</summary>
        UserNoExistCntSearch = 13,
        /// <summary>UserChgCntSearchErr 検索領域の変更エラー</summary>
        UserChgCntSearchErr = 14,
        /// <summary>UserDelCntSearchErr 検索領域の削除エラー</summary>
        UserDelCntSearchErr = 15,
        /// <summary>UserBelongGroupErr ユーザが所属しているグループが存在しないエラー</summary>
        UserBelongGroupErr = 16,
        /// <summary>UserContSearchMax ユーザが許されている操作に対しての検索数が最大値を超過</summary>
        UserContSearchMax = 17,
        /// <summary>UserContSearchEmpty ユーザが許されている操作に対しての検索数が0の状態で動かそうとした</summary>
        UserContSearchEmpty = 18,
        /// <summary>UserMachineMaxErr ユーザ監視対象機器登録最大数オーバー</summary>
        UserMachineMaxErr = 19,
        /// <summary>UserExceptLoginUser ログイン中のユーザに対しての操作の場合</summary>
        UserExceptLoginUser = 20,



        /// <summary>ContentsNoExist コンテンツが存在しない</summary>
        ContentsNoExist = 101,
        /// <summary>ContentsNoPermit コンテンツに対して許されていない操作</summary>
        ContentsNoPermit = 102,
        /// <summary>ContentsAddEntityErr コンテンツエンティティ登録に失敗</summary>
        ContentsAddEntityErr = 103,
        /// <summary>ContentsNotFindDrive コンテンツのドライブ文字列を見つけれない</summary>
        ContentsNotFindDrive = 104,
        /// <summary>ContentsAddFileErr コンテンツのファイル登録に失敗</summary>
        ContentsAddFileErr = 105,
        /// <summary>ContentsExistEntity コンテンツエンティティが既に存在する</summary>
        ContentsExistEntity = 106,
        /// <summary>ContentsAddBookErr コンテンツのブック登録に失敗</summary>
        ContentsAddBookErr = 107,
        /// <summary>ContentsAddFileInfoErr コンテンツのファイル情報をエンティティに登録に失敗</summary>
        ContentsAddFileInfoErr = 108,
        /// <summary>ContentsExistFileInfo 指定エンティティにファイル情報が追加済。pBES.Add_Fileが呼ばれた場合</summary>
        ContentsExistFileInfo = 109,
        /// <summary>ContentsAddOfficerErr コンテンツの登録に失敗</summary>
        ContentsAddOfficerErr = 110,
        /// <summary>ContentsAddEventErr イベント登録に失敗</summary>
        ContentsAddEventErr = 111,
        /// <summary>ContentsExistGPIO GPIOの情報既に存在</summary>
        ContentsExistGPIO = 112,
        /// <summary>ContentsAddGPIOErr GPIOの情報が</summary>
        ContentsAddGPIOErr = 113,
        /// <summary>ContentsAddOfficerMax 警察官情報が規定より多い</summary>
        ContentsAddOfficerMax = 114,
        /// <summary>ContentsDelEntityErr コンテンツエンティティの削除に失敗</summary>
        ContentsDelEntityErr = 115,
        /// <summary>ContentsChangeFileErr 指定ファイル番號の情報の変更に失敗</summary>
        ContentsChangeFileErr = 116,
        /// <summary>ContentsNoExistFile 指定ファイル番號の情報は存在していない</summary>
        ContentsNoExistFile = 117,
        /// <summary>ContentsChangeBookErr 指定エンティティのプリセットブック情報の変更に失敗</summary>
        ContentsChangeBookErr = 118,
        /// <summary>ContentsNoExistBook 指定エンティティのプリセットブック情報が存在しない</summary>
        ContentsNoExistBook = 119,
        /// <summary>ContentsChangeEntityErr コンテンツの変更に失敗</summary>
        ContentsChangeEntityErr = 120,
        /// <summary>ContentsChangeFInfoErr 指定ファイル番號のファイル情報変更失敗</summary>
        ContentsChangeFInfoErr = 121,
        /// <summary>ContentsNoExistFInfoErr 指定ファイル番號のファイル情報が存在しない</summary>
        ContentsNoExistFInfoErr = 122,
        /// <summary>ContentsChangeOfcrErr コンテンツの変更に失敗</summary>
        ContentsChangeOfcrErr = 123,
        /// <summary>ContentsNoExistOfcrErr 指定ファイルの警察官情報が存在しない</summary>
        ContentsNoExistOfcrErr = 124,
        /// <summary>ContentsChangeEventErr 指定ファイルのイベント情報変更に失敗</summary>
        ContentsChangeEventErr = 125,
        /// <summary>ContentsNoEventErr 指定ファイルのイベント情報存在しません</summary>
        ContentsNoEventErr = 126,
        /// <summary>ContentsChangeGPIOErr 指定ファイルのフルPI情報変更に失敗</summary>
        ContentsChangeGPIOErr = 127,
        /// <summary>ContentsNoGPIOErr 指定ファイルのフルPI情報がありない</summary>
        ContentsNoGPIOErr = 128,
        /// <summary>ContentsErrorSendFile コンテンツデータ転送失敗</summary>
        ContentsErrorSendFile = 129,
        /// <summary>ContentsErrorNoSrvPath サーバーへのパスが存在しない</summary>
        ContentsErrorNoSrvPath = 130,
        /// <summary>ContentsErrorExistFile 既にファイルが存在する</summary>
        ContentsErrorExistFile = 131,
        /// <summary>ContentsErrorCrtSrvPath サーバーへのパスが作れない</summary>
        ContentsErrorCrtSrvPath = 132,
        /// <summary>ContentsNoExistPhsyFile 物理ファイルが存在しない</summary>
        ContentsNoExistPhsyFile = 133,
        /// <summary>ContentsChangePermitErr コンテンツの操作権限付与エラー</summary>
        ContentsChangePermitErr = 134,
        /// <summary>ContentsFileDelErr ファイル削除が失敗</summary>
        ContentsFileDelErr = 135,
        /// <summary>ContentsAddMaxFileErr 登録できるファイル数がオーバー</summary>
        ContentsAddMaxFileErr = 136,
        /// <summary>VideoVerifyErr Verify(動画証拠)登録エラー</summary>
        VideoVerifyErr = 137,
        /// <summary>ContentsLocking ロック中。一時ファイル利用不可　※一時ファイルの場合使わない</summary>
        ContentsLocking = 138,
        /// <summary>ContentsNolock ロックされていない。一時ファイル利用不可　※一時ファイルの場合使わない</summary>
        ContentsNolock = 139,
        /// <summary>ContentsAddDriveErr ドライブ情報の未登録　一時ファイルドライブなし</summary>
        ContentsAddDriveErr = 140,
        /// <summary>ContentsAddCaseFileErr ケースファイル情報の登録エラー</summary>
        ContentsAddCaseFileErr = 141,
        /// <summary>ContentsLinkSetErr リンク設定時のエラー（既存のファイルと被ったとか）</summary>
        ContentsLinkSetErr = 142,
        /// <summary>ContentsChangeDriveErr ドライブ情報の変更に失敗</summary>
        ContentsChangeDriveErr = 143,
        /// <summary>ContentsChangeCaseFLErr ケースファイル情報の変更に失敗</summary>
        ContentsChangeCaseFLErr = 144,
        /// <summary>ファイルの複数操作は現行対応していない</summary>
        ContentsMultiOperateErr = 145,
        /// <summary>証拠品ファイルの操作権限なし</summary>
        ContentsNoPermitForEvd = 146,
        /// <summary>証拠品のファイルの登録に失敗</summary>
        ContentsAddEvdErr = 147,
        /// <summary>証拠品のファイルの検索に失敗</summary>
        ContentsSearchEvdErr = 148,
        /// <summary>証拠品ファイルのステータスの取得に失敗</summary>
        VideoVerifyStatusErr = 149,
        /// <summary>証拠品のファイルの削除に失敗</summary>
        ContentsDelEvdErr = 150,
        /// <summary>証拠品のファイルの移動に失敗</summary>
        ContentsChangeEvdErr = 151,
        /// <summary>証拠品の対象物を特定できない</summary>
        ContentsLockErr = 152,
        /// <summary>証拠品の対象物のLock解除できない</summary>
        ContentsUnlockErr = 153,
        /// <summary>アーカイブ中</summary>
        ContentsArcvStatusErr = 154,
        /// <summary>入力情報の登録に失敗</summary>
        ContentsAddInputInfoErr = 155,
        /// <summary>ストリーム情報の登録に失敗</summary>
        ContentsAddStrmInfoErr = 156,
        /// <summary>プリセット情報の登録に失敗</summary>
        ContentsAddPresetInfoErr = 157,
        /// <summary>入力情報の削除に失敗</summary>
        ContentsDelInputInfoErr = 158,
        /// <summary>ストリーム情報の削除に失敗</summary>
        ContentsDelStrmInfoErr = 159,
        /// <summary>プリセット情報の削除に失敗</summary>
        ContentsDelPresetInfoErr = 160,
        /// <summary>入力情報の変更に失敗</summary>
        ContentsChgInputInfoErr = 161,
        /// <summary>ストリーム情報の変更に失敗</summary>
        ContentsChgStrmInfoErr = 162,
        /// <summary>プリセット情報の変更に失敗</summary>
        ContentsChgPresetInfoErr = 163,
        /// <summary>パラメータ情報の登録に失敗</summary>
        ContentsAddParamInfoErr = 164,
        /// <summary>パラメータ情報の削除に失敗</summary>
        ContentsDelParamInfoErr = 165,
        /// <summary>パラメータ情報の変更に失敗</summary>
        ContentsChgParamInfoErr = 166,
        /// <summary>複数ファイルフリーフィールドの変更に失敗</summary>
        ContentsChgFreeFieldMultiInfoErr = 167,
        /// <summary>複数ファイル警察官情報の変更に失敗</summary>
        ContentsChgOfficerMultiInfoErr = 168,
        /// <summary>ファイルフリーフィールドの変更に失敗</summary>
        ContentsChgFreeFieldInfoErr = 169,
        /// <summary>ファイル警察官情報の変更に失敗</summary>
        ContentsChgOfficerInfoErr = 170,
        /// <summary>エージェント編集処理中/編集完了しておらず編集中書き込み禁止状態</summary>
        ContentsLockReadOnly = 171,
        /// <summary>verify処理に失敗（補充性の取得/ダイレクトバーン記録済みファイル的に隔離していないなど失敗）</summary>
        ContentsVerifyProcessErr = 172,
        /// <summary>証拠品のファイルの登録に失敗(BL限定)</summary>
        ContentsAddEvdMaxErr = 173,
        /// <summary>ファイル容量変更に失敗</summary>
        ContentsChangeBookSpaceErr = 174,

        /// <summary>
        /// The last contents code, 175, directly follows ContentsChangeBookSpaceErr at 174 and
        /// closes the contents band that starts at 101.
        /// </summary>
        ContentsChgClassifyMultiInfoErr = 175,



        /// <summary>コンテンツ情報が存在しない</summary>
        CaseFileNoExists = 201,
        /// <summary>コンテンツ情報が操作できない状態</summary>
        CaseFileNoPermit = 202,
        /// <summary>ケースファイル情報の登録数がすでに128以上</summary>
        CaseFleMaxErr = 203,
        /// <summary>ケースファイル情報の登録に失敗</summary>
        CaseFileAddErr = 204,
        /// <summary>ケースファイル情報の変更に失敗</summary>
        CaseFileChgErr = 205,
        /// <summary>指定コンテンツにすでに割り当てられているケースファイルがある</summary>
        CaseFileExistsAsgn = 206,
        /// <summary>指定のケースファイルが削除できない</summary>
        CaseFileDelErr = 207,

        /// <summary>グループ情報がが存在しない</summary>
        GroupNoExist = 301,
        /// <summary>グループに権限が無い</summary>
        GroupNoAuthority = 302,
        /// <summary>グループの登録失敗</summary>
        GroupAddErr = 303,
        /// <summary>グループの削除失敗</summary>
        GroupDelErr = 304,
        /// <summary>グループの権限付与登録失敗</summary>
        GroupAuthorityErr = 305,
        /// <summary>グループの情報変更失敗</summary>
        GroupChangeErr = 306,
        /// <summary>グループが所属しているデータが削除できない</summary>
        GroupBelongErr = 307,
        /// <summary>グループ情報の登録が最大値を超過</summary>
        GroupAddMaxErr = 308,
        /// <summary>グループ情報の更新時間がDB上と異なるエラー　排他制御</summary>
        GroupNoUpdateTimeErr = 309,

        /// <summary>設定情報が存在しない</summary>
        SettingNoExist = 501,
        /// <summary>設定変更の権限が無い</summary>
        SettingNoPermit = 502,
        /// <summary>ドライブ情報の登録に失敗</summary>
        SettingDriveAddErr = 503,
        /// <summary>ドライブログ情報の登録に失敗</summary>
        SettingDriveLogAddErr = 504,
        /// <summary>ドライブ情報の登録に失敗（情報がすでに存在する）</summary>
        SettingDriveAddDoubleErr = 505,
        /// <summary>ドライブ情報の削除に失敗</summary>
        SettingDriveDelErr = 506,
        /// <summary>ドライブ情報が有効ではない</summary>
        SettingDriveValidErr = 507,
        /// <summary>ドライブ情報の変更に失敗</summary>
        SettingDriveChangeErr = 508,
        /// <summary>ドライブ情報で使われているサーバー情報の登録に失敗</summary>
        SettingServerNetworkAddErr = 509,
        /// <summary>ドライブ情報で使われているスケジュールの登録に失敗</summary>
        SettingScheduleAddErr = 510,
        /// <summary>ドライブ情報で使われているサーバー情報の変更に失敗</summary>
        SettingServerNetworkChengeErr = 511,
        /// <summary>ドライブ情報で使われているスケジュールの変更に失敗</summary>
        SettingScheduleChangeErr = 512,
        /// <summary>物理ドライブの登録数が最大値を超過</summary>
        SettingDriveItemOver = 513,
        /// <summary>論理ドライブ情報の検索に失敗</summary>
        SettingLogicalDriveSearchErr = 514,
        /// <summary>パスワードの登録に失敗</summary>
        SettingPasswordAddErr = 515,
        /// <summary>システム構成情報の登録に失敗</summary>
        SettingSysConfigAddErr = 516,
        /// <summary>ドライブに空き領域がなかった</summary>
        SettingDriveAssign = 517,
        /// <summary>空き領域検索に失敗</summary>
        SettingDriveSearch = 518,
        /// <summary>IPアドレス情報の検索に失敗</summary>
        SettingIPAddressAddErr = 519,
        /// <summary>ドライブを使用中のためDBプロシージャ実行に失敗</summary>
        SettingUsedDB = 520,
        /// <summary>ドライブ情報のCpmzモード情報の登録に失敗</summary>
        SettingOtherAddErr = 521,
        /// <summary>次のドライブのフォルダ作成に失敗</summary>
        SettingNoNextDrive = 522,
        /// <summary>配信規定の登録または更新に失敗</summary>
        SettingStreamingRulesChangeErr = 523,
        /// <summary>配信規定の名称が重複しています</summary>
        SettingStreamingRulesSameNameErr = 524,
        /// <summary>配信規定の配信先（ユーザー）に利用できないユーザーが存在します</summary>
        SettingStreamingRulesUserErr = 525,
        /// <summary>配信規定の配信先（グループ）に利用できないグループが存在します</summary>
        SettingStreamingRulesGroupErr = 526,

        /// <summary>ユーザ情報変更時パスワード変更を求めているが、現在パスワードを指定していない。</summary>
        SettingIgnoreCurrentPassword = 527,
        /// <summary>NWAuthfileRemoteUpdateの登録中にエラーが発生しました。</summary>
        SettingNWAuthFileRemoteUpdateAddErr = 528,


        /// <summary>ログ情報が存在しない</summary>
        LogNoExist = 601,
        /// <summary>ログに権限が無い</summary>
        LogNoAuthority = 602,
        /// <summary>ログの登録に失敗</summary>
        LogAddErr = 603,
        /// <summary>ログの削除に失敗</summary>
        LogDelErr = 604,


        /// <summary>機器情報が存在しない</summary>
        MachineSettingNoExist = 701,
        /// <summary>機器情報を操作できる状態ではない</summary>
        MachineSettingPermit = 702,
        /// <summary>機器情報の登録に失敗</summary>
        MachineSettingAddErr = 703,
        /// <summary>機器グループ情報の登録に失敗</summary>
        MachineGroupSettingAddErr = 704,
        /// <summary>機器ソフトウェア情報の登録に失敗</summary>
        MachineSoftwareAddErr = 705,
        /// <summary>機器リリースソフトウェア情報の登録に失敗</summary>
        MachineReleasedSoftAddErr = 706,
        /// <summary>機器インストール情報の登録に失敗</summary>
        MachineInstallAddErr = 707,
        /// <summary>機器情報の変更に失敗</summary>
        MachineSettingChangeErr = 708,
        /// <summary>機器グループ情報の変更に失敗</summary>
        MachineGroupSettingChangeErr = 709,
        /// <summary>機器ソフトウェア情報の変更に失敗</summary>
        MachineSoftwareChangeErr = 710,
        /// <summary>機器リリースソフトウェア情報の変更に失敗</summary>
        MachineReleasedSoftChangeErr = 711,
        /// <summary>機器インストール情報の変更に失敗</summary>
        MachineInstallChangeErr = 712,
        /// <summary>機器リリースソフトウェア情報が存在する</summary>
        MachineReleasedSoftExistErr = 713,
        /// <summary>機器ソフトウェア情報が存在しない</summary>
        MachineSoftwareNoExistErr = 714,
        /// <summary>機器グループ情報が存在しない</summary>
        MachineMachineGroupNoExist = 715,
        /// <summary>機器リリースソフトウェアが存在しない</summary>
        MachineReleasedSoftNoExist = 716,
        /// <summary>機器担当者情報の追加に失敗</summary>
        MachineSettingAddOfficerErr = 717,
        /// <summary>機器ソフトウェア情報がすでに存在する</summary>
        MachineSoftwareExistErr = 718,
        /// <summary>機器インストール情報がすでに存在する</summary>
        MachineInstallExistErr = 719,
        /// <summary>機器リリースソフトウェアが取得できない</summary>
        MachineReleasedFileNotFind = 720,
        /// <summary>機器リリースソフトウェアの格納先が存在しない</summary>
        MachineReleasedPathNotFindInDB = 721,
        /// <summary>機器リリースソフトをリリースフォルダにコピーできない</summary>
        MachineReleasedCopyErr = 722,
        /// <summary>機器インストール情報がすでに存在しない</summary>
        MachineInstallNoExistErr = 723,
        /// <summary>機器情報削除に失敗</summary>
        MachineSettingDelErr = 724,
        /// <summary>機器グループ情報削除に失敗</summary>
        MachineGroupSettingDelErr = 725,
        /// <summary>機器ソフトウェア情報削除に失敗</summary>
        MachineSoftwareDelErr = 726,
        /// <summary>機器リリースソフトウェアファイルを削除失敗</summary>
        MachineReleasedFileDelErr = 727,
        /// <summary>機器リリースソフトウェア削除に失敗</summary>
        MachineReleasedSoftDelErr = 728,
        /// <summary>機器インストール情報削除に失敗</summary>
        MachineInstallDelErr = 729,


        /// <summary>フリーフィールド情報が存在しない</summary>
        FreeFieldNoExist = 801,
        /// <summary>フリーフィールド情報の変更に失敗</summary>
        FreeFieldSetErr = 802,

        /// <summary>分類情報が存在しない</summary>
        ClassifyNoExist = 900,
        /// <summary>分類情報を操作できない状態</summary>
        ClassifyNoPermit = 901,
        /// <summary>分類情報の登録に失敗</summary>
        ClassifyAddErr = 902,
        /// <summary>分類情報の登録数がすでに４００以上</summary>
        ClassifyAddMaxErr = 903,
        /// <summary>分類情報の削除に失敗</summary>
        ClassifyDelErr = 904,
        /// <summary>分類情報の変更に失敗</summary>
        ClassifyChangeErr = 905,
        /// <summary>番地パターン情報の登録に失敗</summary>
        ClassifyPatternAddErr = 906,
        /// <summary>番地パターン情報の削除に失敗</summary>
        ClassifyPatternDelErr = 907,
        /// <summary>番地パターン情報の変更に失敗</summary>
        ClassifyPatternChangeErr = 908,
        /// <summary>番地パターンが存在しない</summary>
        ClassifyPatternNoExist = 909,
        /// <summary>登録されている表示優先度と重複しているためhwgroupファイル出力の制御情報が設定されていません</summary>
        ClassifyPatternBlngErrForHW = 910,
        /// <summary>番地パターンの番地数が31を超えたためhwgroupファイル出力の制御情報が設定されていません</summary>
        ClassifyPatternBlngErrForHWGroup = 911,

        /// <summary>最大数の越え</summary>
        MaxCountOver = 1000,
        /// <summary>The stored procedure did not do the change it was asked for</summary>
        Failed_NG = 1001,
        /// <summary>
        /// Failed_InsertData, Failed_UpdateData and Failed_DeleteData continue explicitly from
        /// Failed_NG at 1001, giving 1002, 1003 and 1004. This stays below DuplicateKeyErr at 2601.
        /// </summary>
        Failed_InsertData = 1002,
        Failed_UpdateData = 1003,
        Failed_DeleteData = 1004,
        /// <summary>重複キーの値で一意性制約に違反</summary>
        DuplicateKeyErr = 2601,
        /// <summary>正常キーの値で一意性制約に違反</summary>
        DuplicatePKeyErr = 2627,

        /// <summary>接続失敗時のエラー。通信切断しているときは用いません。</summary>
        InvalidConnection = 3000,
        /// <summary>接続のタイムアウト</summary>
        TimeOut = 3001,
        /// <summary>処理の停止要求</summary>
        UserAbort = 3002,
        /// <summary>送信(WCAM独自エラー)</summary>
        SendError = 3003,

        /// <summary>無効なクエリー</summary>
        InvalidQuery = 5000,
        /// <summary>SQL の言語エラー</summary>
        DBTryCatch = 5001,
        /// <summary>DBに接続していない状態</summary>
        InvalidDBConnection = 5002,

        /// <summary> 現在は未対応</summary>
        Nosupport = 6000,
        /// <summary>サーバーエラー</summary>
        ErrorInServer = 6001,
        /// <summary>パラメータが無効</summary>
        InvalidParam = 6002,
        /// <summary>要求が無効</summary>
        InvalidRequest = 6003,
        /// <summary>指定したファイルが見つからないまたは存在しない</summary>
        NotFindFile = 6004,
        /// <summary>指定したパスが見つからないまたは存在しない</summary>
        InvalidFilePath = 6005,
        /// <summary>ファイルを操作中にエラーが発生</summary>
        FileError = 6006,
        /// <summary>BWCからのメッセージを受けて現状のPCを取得しその情報をセットしようとしたらエラーした時に返す</summary>
        NetworkPCGetErr = 6007,
        /// <summary>指定しているパスが見つからないため、</summary>
        PathInvalidAccount = 6008,
        /// <summary>ファイルの書き込みエラー</summary>
        FileWriteError = 6009,
        /// <summary>BESのDBバージョンが古い</summary>
        BESOldVersion = 6010,
        /// <summary>メール送信に失敗</summary>
        MailSendErr = 6011,

        /// <summary>エラー予備</summary>
        ErrorReserv1 = 7000,
        /// <summary>エラー予備</summary>
        ErrorReserv2 = 7001,
        /// <summary>エラー予備</summary>
        ErrorReserv3 = 7002,

        /// <summary>検証結果(014 BECOperatorVerifyForm)が使う名前: 値はその注記の番号</summary>
        DBERR_OK = Nothing,
        /// <summary>
        /// DBERR_AUTH_ILLFORM is 102, the same as ContentsNoPermit, so comparing a value to either
        /// name gives the same result. Turning 102 back into text with ToString or Enum.GetName
        /// yields one of the names sharing it, and which one is not fixed. Code must not depend on
        /// the printed name of an aliased value.
        /// </summary>
        DBERR_AUTH_ILLFORM = ContentsNoPermit,
        /// <summary>
        /// DBERR_VERIFY_NOHASH and ErrStorageDom_NotExists_TheDownloadFile both equal
        /// ContentsNoExistPhsyFile, 133, so three names share that value.
        /// </summary>
        DBERR_VERIFY_NOHASH = ContentsNoExistPhsyFile,
        /// <summary>
        /// Equals VideoVerifyErr, 137, so a check against either name matches the same code.
        /// </summary>
        DBERR_VERIFY_ILLECAL = VideoVerifyErr,
        /// <summary>
        /// E_DB_FILE_VERIFY takes TimeOut's value, 3001, from the connection band rather than from
        /// a contents or verify code.
        /// </summary>
        E_DB_FILE_VERIFY = TimeOut,
        /// <summary>
        /// 6000, identical to Nosupport.
        /// </summary>
        DBERR_SYS_NOTSUPPORTED = Nosupport,
        /// <summary>
        /// 6002, identical to InvalidParam.
        /// </summary>
        DBERR_SYS_BADHANDLE = InvalidParam,
        /// <summary>
        /// 6004, identical to NotFindFile.
        /// </summary>
        DBERR_SYS_RESOURCE = NotFindFile,
        /// <summary>ダウンロード対象のファイルが保存先にない</summary>
        ErrStorageDom_NotExists_TheDownloadFile = ContentsNoExistPhsyFile,

        /// <summary>
        /// BEC(014 BECError_CTRL)が名前で引き戻すエラーID。名前から値へ戻すため、それぞれ別の値を持つ(10000～)
        /// </summary>
        Unkown = 10000, Unexpected, SQLExec, ConnectTimeout, UpdateMultiRecord, SQLSyntax,
        /// <summary>
        /// Only Unkown has an explicit value, 10000. Every later name takes the previous value plus
        /// one in the order written, so Unexpected is 10001, SQLSyntax is 10005, and OverSize,
        /// first on this line, is 10006.
        /// </summary>
        OverSize, AuthDiffHost, User, TransactionErrorTimeOut, TransactionErrorLocked, DBSchemaMiss,
        /// <summary>
        /// Counting on from OverSize, DBDataRowMiss is 10012 and FullStorage is 10017.
        /// </summary>
        DBDataRowMiss, DBTransactionFail, RQDeadLockRetry, TimeTooOld, ServerNotReady, FullStorage,
        /// <summary>
        /// DBLoad is 10018 and SYNC_ERROR is 10019.
        /// </summary>
        DBLoad, SYNC_ERROR, SYNC_BUSY, SYNC_NOT_SET, SYNC_ERROR_CONFIG, SYNC_ERROR_SQL,
        /// <summary>
        /// SYNC_ERROR_DBCONNECT is 10024, and the DLL_ names begin with DLL_INPUT_ERROR at 10026.
        /// </summary>
        SYNC_ERROR_DBCONNECT, SYNC_ERROR_TEST, DLL_INPUT_ERROR, DLL_PKG_ERROR, DLL_FILE_ERROR, DLL_SQL_PARSE_ERROR,
        DLL_SQL_DBRECORD_ERROR, DLL_SQL_OPTION_ERROR, DLL_SQL_PKG_ERROR, DLL_SQL_DBCONNECT_ERROR, DLL_SQL_DBUPDATE_ERROR, DLL_SQL_DBEXEC_ERROR,
        DLL_SQL_SQLFAIL, DLL_SQL_DBMERGEEXEC_ERROR, DLL_MAIL_ERROR, DLL_COMPRESSION_ERROR, DLL_UTILITY_ERROR, DLL_CONFIG_ERROR,
        DLL_PKHAN_ERROR, DLL_UPLOAD_ERROR, DLL_DOWNLOAD_ERROR, DLL_DOWNLOAD_ERROR_001, DLL_DOWNLOAD_ERROR_002, DLL_DOWNLOAD_ERROR_003,
        /// <summary>
        /// DLL_SOCKET_ERROR, with no suffix, is 10051, and its _001 and _002 forms are 10052 and
        /// 10053.
        /// </summary>
        DLL_DOWNLOAD_ERROR_004, DLL_DOWNLOAD_ERROR_006, DLL_DOWNLOAD_ERROR_007, DLL_SOCKET_ERROR, DLL_SOCKET_ERROR_001, DLL_SOCKET_ERROR_002,
        DLL_SOCKET_ERROR_003, DLL_SOCKET_ERROR_005, DLL_SOCKET_ERROR_007, DLL_SOCKET_ERROR_008, DLL_SOCKET_ERROR_050, DLL_SOCKET_ERROR_051,
        DLL_SOCKET_ERROR_052, DLL_SOCKET_ERROR_053, DLL_SOCKET_ERROR_054, DLL_SOCKET_ERROR_055, DLL_SOCKET_ERROR_056, DLL_SOCKET_ERROR_GETCONTINUECONTENTS,
        /// <summary>
        /// The numeric suffixes in these names are not their values. DLL_SOCKET_ERROR_101 is 10066
        /// and DLL_SOCKET_ERROR_106 is 10071, counted by position from Unkown at 10000.
        /// </summary>
        DLL_SOCKET_ERROR_101, DLL_SOCKET_ERROR_102, DLL_SOCKET_ERROR_103, DLL_SOCKET_ERROR_104, DLL_SOCKET_ERROR_105, DLL_SOCKET_ERROR_106,
        DLL_SOCKET_ERROR_107, DLL_SOCKET_ERROR_150, DLL_SOCKET_ERROR_151, DLL_SOCKET_ERROR_152, DLL_SOCKET_ERROR_153, DLL_SOCKET_ERROR_155,
        DLL_SOCKET_ERROR_157, DLL_SOCKET_ERROR_200, DLL_SOCKET_ERROR_201, DLL_SOCKET_ERROR_202, DLL_SOCKET_ERROR_203, DLL_SOCKET_ERROR_204,
        DLL_SOCKET_ERROR_205, DLL_SOCKET_ERROR_206, DLL_SOCKET_ERROR_250, DLL_SOCKET_ERROR_251, DLL_SOCKET_ERROR_252, DLL_SOCKET_ERROR_254,
        DLL_SOCKET_ERROR_256, DLL_SOCKET_ERROR_300, DLL_SOCKET_ERROR_301, DLL_SOCKET_ERROR_302, DLL_SOCKET_ERROR_303, DLL_SOCKET_ERROR_304,
        DLL_SOCKET_ERROR_305, DLL_SOCKET_ERROR_306, DLL_SOCKET_ERROR_307, DLL_SOCKET_ERROR_350, DLL_SOCKET_ERROR_351, DLL_SOCKET_ERROR_352,
        DLL_SOCKET_ERROR_353, DLL_SOCKET_ERROR_354, DLL_SOCKET_ERROR_400, DLL_SOCKET_ERROR_401, DLL_SOCKET_ERROR_402, DLL_SOCKET_ERROR_403,
        /// <summary>
        /// DLL_SOCKET_ERROR_404 is 10108, again unrelated to its suffix.
        /// </summary>
        DLL_SOCKET_ERROR_404, DLL_SOCKET_ERROR_405, DLL_SOCKET_ERROR_406, DLL_SOCKET_ERROR_450, DLL_SOCKET_ERROR_451, DLL_SOCKET_ERROR_452,
        DLL_SOCKET_ERROR_453, DLL_SOCKET_ERROR_454, DLL_SOCKET_ERROR_500, DLL_SOCKET_ERROR_501, DLL_SOCKET_ERROR_502, DLL_SOCKET_ERROR_550,
        DLL_SOCKET_ERROR_551, DLL_SOCKET_ERROR_552, DLL_SOCKET_ERROR_553, DLL_SOCKET_ERROR_554, DLL_SOCKET_ERROR_600, DLL_SOCKET_ERROR_601,
        DLL_SOCKET_ERROR_602, DLL_SOCKET_ERROR_603, DLL_SOCKET_ERROR_604, DLL_SOCKET_ERROR_605, DLL_SOCKET_ERROR_606, DLL_SOCKET_ERROR_650,
        DLL_SOCKET_ERROR_651, DLL_SOCKET_ERROR_652, DLL_SOCKET_ERROR_653, DLL_SOCKET_ERROR_654, DLL_SOCKET_ERROR_700, DLL_SOCKET_ERROR_701,
        /// <summary>
        /// DLL_BES_ERROR, with no suffix, is 10139, immediately after DLL_SOCKET_ERROR_702 at
        /// 10138.
        /// </summary>
        DLL_SOCKET_ERROR_702, DLL_BES_ERROR, DLL_BES_ERROR_001, DLL_BES_ERROR_002, DLL_BES_ERROR_003, DLL_BES_ERROR_013,
        DLL_BES_ERROR_115, DLL_BES_ERROR_116, DLL_BES_ERROR_120, DLL_BES_ERROR_165, DLL_BES_ERROR_166, DLL_BES_ERROR_211,
        /// <summary>
        /// WRONG_VERSION and OLD_VERSION are 10154 and 10155. The DLL_BES_ERROR names around them
        /// are not in suffix order (601, 602, 112, then 604, 603), and each takes its value from
        /// position: _604 is 10156 and _603 is 10157.
        /// </summary>
        DLL_BES_ERROR_326, DLL_BES_ERROR_601, DLL_BES_ERROR_602, DLL_BES_ERROR_112, WRONG_VERSION, OLD_VERSION,
        DLL_BES_ERROR_604, DLL_BES_ERROR_603, DLL_BES_ERROR_605, DLL_BES_ERROR_222, DLL_BES_ERROR_223, DLL_BES_ERROR_117,
        /// <summary>
        /// DLL_BES_ERROR_905 through DLL_BES_ERROR_910 run from 10162 to 10167.
        /// </summary>
        DLL_BES_ERROR_905, DLL_BES_ERROR_906, DLL_BES_ERROR_907, DLL_BES_ERROR_908, DLL_BES_ERROR_909, DLL_BES_ERROR_910,
        /// <summary>
        /// M2MRESULTNODBENTITY, at 10173, starts the first run of M2MRESULT names, which ends at
        /// M2MRESULTTRANSACTIONDBEXCEPTION, 10183.
        /// </summary>
        DLL_BES_ERROR_911, DLL_BES_ERROR_912, DLL_BES_ERROR_913, DLL_BES_ERROR_914, DLL_BES_ERROR_915, M2MRESULTNODBENTITY,
        M2MRESULTINVALIDPARAM, M2MRESULTUNEXCEPTIONAL, M2MRESULTINPUTKEYIDNOTEXIST, M2MRESULTMATERIALCANNOTBEUPLOADED, M2MRESULTMATERIALCANNOTBEUPLOADEDPAGEERROR, M2MRESULTCALLCONVERDLLERROR,
        /// <summary>
        /// DLL_SOCKET_ERROR_207 is 10185, far from DLL_SOCKET_ERROR_206 at 10085, so names that
        /// look adjacent need not have adjacent values.
        /// </summary>
        M2MRESULTMATERIALMUSTBEONLYONEPAGE, M2MRESULTTRANSACTIONTIMEOUT, M2MRESULTTRANSACTIONLOCKED, M2MRESULTTRANSACTIONDBEXCEPTION, DLL_UPLOAD_ERROR_DUPLICATEPATH, DLL_SOCKET_ERROR_207,
        /// <summary>
        /// M2MRESULT names start again here after the DLL_ entries:
        /// M2MRESULT_SYSTEMERROR_CONVERT_FAIL is 10190 and M2MRESULT_EXECUTEERROR_EMIE_EXISTED_DATA
        /// is 10191.
        /// </summary>
        DLL_SOCKET_ERROR_PATH_NOPAGE, DLL_BES_SYNC_ERROR, DLL_BES_SYNC_ERROR_001, DLL_BES_SYNC_ERROR_002, M2MRESULT_SYSTEMERROR_CONVERT_FAIL, M2MRESULT_EXECUTEERROR_EMIE_EXISTED_DATA,
        /// <summary>
        /// DLL_BES_ERROR_700 to DLL_BES_ERROR_702 are 10194 to 10196.
        /// </summary>
        M2MRESULT_EXECUTEERROR_EMIE_DMIE_MIE_ID, M2MRESULT_EXECUTEERROR_MEMBERPOINTEREXIST, DLL_BES_ERROR_700, DLL_BES_ERROR_701, DLL_BES_ERROR_702,
        /// <summary>
        /// The last member, at 10197, is well inside the ushort limit of 65535. Inserting or
        /// removing a name anywhere in this implicit run shifts every value after it, so a code
        /// already stored or sent as a number would then map to a different name. Appending after
        /// this member leaves all earlier values unchanged.
        /// </summary>
        BE2000_COMMON_OTHER_WRITE,
    }
}
