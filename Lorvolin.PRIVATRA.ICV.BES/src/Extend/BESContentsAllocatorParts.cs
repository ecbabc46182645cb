/*
 * Decides, for one stored contents item, which logical drives it should be registered on, removed
 * from or left on. It does this by walking each rule chain of next drives and spending the item's
 * elapsed days against each drive's retention. Init must run first: it reads the case-file
 * retention flag and fills two drive dictionaries (parent drives, and every drive under them) that
 * all later lookups read. Execute and DriveRecompose fill caller-owned lists by ref, and
 * GetReallocateJudgeType turns those lists into no action, move or delete. CanRolloverContents
 * asks the database for related and case-file-linked items and requires each of them to judge as a
 * delete, recursing with ra_RolloverCheck to avoid revisiting pairs. Execute keeps its base date
 * in a field, so these nested checks replace the value left by an earlier Execute.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.Utility;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    /// <summary>
    /// 再配置部品クラス
    /// </summary>
    internal class BESContentsAllocatorParts
    {
        /// <summary >再配置動作</summary>
        private ReallocateMode ra_Mode;

        /// <summary >再配置基準</summary>
        private ReallocateBaseDateType ra_DateType = ReallocateBaseDateType.RecordDate;

        /// <summary >CaseFileデータの再配置</summary>
        private bool ra_CaseFileRetention = true;

        /// <summary >再配置基準DateTime</summary>
        private DateTime ra_ContentsBaseDate = GetNowDateTimeUTC();	// 処理基準日時

        /// <summary >再配置ドライブリスト</summary>
        private Dictionary<int, DriveDetailInfo> ra_DriveInfoDict;

        /// <summary >再配置ドライブリスト（全ドライブ）</summary>
        private Dictionary<int, DriveDetailInfo> ra_DriveInfoAllDict;

        /// <summary >チェック済みのEntityIDを記録するクラス（循環対策）</summary>
        private RolloverCheckExculsion ra_RolloverCheck;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BESContentsAllocatorParts()
        {
        }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="raMode">再配置動作</param>
        /// <returns>基本処理に定義すべきエラーコード</returns>
        public BesErrorID Init(ReallocateMode raMode, int eContentsID)
        {
            // Placeholder only; each step below overwrites it, and the code of the first failing
            // step is returned unchanged.
            BesErrorID ret = BesErrorID.ErrorGenericElse;

            // The mode is stored before anything can fail, so it stays set even when Init returns
            // an error; Execute and calcPastDays both branch on it for every later call.
            ra_Mode = raMode;
            try
            {
                // Decides whether Execute dates the contents by recording start or by library-add
                // time; it is read once here and reused for every Execute call on this instance.
                ra_DateType = BesUtil.GetReallocateBaseDateType();

                // CaseFile分の再配置をするか否かのフラグ取得
                ret = getCaseFileRetensionSetting();
                // A settings failure returns before the drive dictionaries are built, which leaves
                // ra_DriveInfoDict and ra_DriveInfoAllDict null for any later call.
                if (!ret.IsSuccess())
                {
                    return ret;
                }

                // Builds the drive dictionaries that Execute, judgeSaveDrive,
                // getBeforeSaveDriveInfo and the chain builders read; it fails when the search
                // finds no drives.
                ret = createDriveInfoList();
                if (!ret.IsSuccess())
                {
                    return ret;
                }

                // Success requires both the retention flag and at least one drive.
                return BesErrorID.ErrorSuccess;
            }
            catch (Exception err)
            {
                // Any exception, including one thrown from inside the settings or drive search, is
                // logged and turned into a generic error rather than rethrown.
                BesOutputLog.OutputBECEventLog(string.Format("[RA] BESContentsAllocatorParts.Init - Exception occured. ex={0}", err.ToString()), false);
                return BesErrorID.ErrorGenericElse;
            }
        }

        /// <summary>
        /// CaseFileデータの再配置の要否取得
        /// </summary>
        /// <returns>基本処理に定義すべきエラーコード</returns>
        private BesErrorID getCaseFileRetensionSetting()
        {
            try
            {
                ScheduleSetting scheduleSetting = null;
                // The settings object is disposed by the using block before the result is
                // examined; only the out value is used afterwards.
                using (ServerSetting servSetting = new ServerSetting(true))
                {
                    DBErrorInfo dbError = new DBErrorInfo();
                    BesErrorID ret = servSetting.GetScheduleSetting(out scheduleSetting, out dbError);
                    if (!ret.IsSuccess())
                    {
                        BesOutputLog.OutputBECEventLog(string.Format("[RA] getCaseFileRetensionSetting - GetScheduleSetting failer. besErrID={0}, dbErrID={1}, dbErrMsg={2}", ret, dbError.errID, dbError.err), false);
                        return ret;
                    }
                }

                // A missing schedule row is not an error: it is logged and case-file checking
                // stays on.
                if (scheduleSetting == null)
                {
                    BesOutputLog.OutputBECEventLog(string.Format("[RA] getCaseFileRetensionSetting - ScheduleSetting not found.(DefVal=true)"), true);
                    ra_CaseFileRetention = true;
                }
                else
                {
                    // A null caseFileRetension also falls back to true, so case files are checked
                    // unless the setting holds an explicit false.
                    ra_CaseFileRetention = scheduleSetting.caseFileRetension.HasValue ? scheduleSetting.caseFileRetension.Value : true;
                }

                return BesErrorID.ErrorSuccess;
            }
            catch (Exception err)
            {
                BesOutputLog.OutputBECEventLog(string.Format("[RA] getCaseFileRetensionSetting - exception occured. ex={0}", err.ToString()), false);
                return BesErrorID.ErrorGenericElse;
            }
        }

        /// <summary>
        /// 全ドライブのドライブ情報作成
        /// </summary>
        /// <returns>基本処理に定義すべきエラーコード</returns>
        private BesErrorID createDriveInfoList()
        {
            // Both dictionaries are replaced before the search, so a repeated Init discards
            // earlier drives, and a failed search leaves them empty rather than holding old
            // entries.
            ra_DriveInfoDict = new Dictionary<int, DriveDetailInfo>();
            ra_DriveInfoAllDict = new Dictionary<int, DriveDetailInfo>();

            try
            {
                DriveSearchResult srchResult = null;
                using (ISettingsManager setMng = CreateBaseInstance.CreateSettingsManager(true))
                {
                    DriveSearchParam param = new DriveSearchParam();
                    param.sysID = 0;
                    // Searches with sysID 0 and the combined attribute flags; each entry of the
                    // result's info is treated below as a parent drive that exposes its child
                    // drives through AllDrives.
                    param.attribute = DriveAttribute.Capture | DriveAttribute.ContentsInShelf | DriveAttribute.ContentsInBox | DriveAttribute.UseArchiving | DriveAttribute.Rollover;
                    DBErrorInfo dbError = new DBErrorInfo();
                    BesErrorID ret = setMng.SearchDrive(param, out srchResult, out dbError);
                    if (!ret.IsSuccess())
                    {
                        BesOutputLog.OutputBECEventLog(string.Format("[RA] createDriveInfoList - SearchDrive failer. besErrID={0}, dbErrID={1}, dbErrMsg={2}",
                            ret, dbError.errID, dbError.err), false);
                        return ret;
                    }
                }

                // An empty or missing result fails Init, because every later drive lookup would
                // miss.
                if (srchResult == null || srchResult.info == null || srchResult.info.Count == 0)
                {
                    BesOutputLog.OutputBECEventLog(string.Format("[RA] createDriveInfoList - Drive not found."), false);
                    return BesErrorID.ErrorGenericElse;
                }

                // ra_DriveInfoDict is keyed by the parent drives only, and ra_DriveInfoAllDict by
                // every drive listed in any parent's AllDrives; Dictionary.Add throws on a
                // repeated driveID, and the catch below turns that into a generic error.
                foreach (DriveDetailInfo parentDrive in srchResult.info)
                {
                    ra_DriveInfoDict.Add(parentDrive.driveID, parentDrive);
                    foreach (DriveDetailInfo drive in parentDrive.AllDrives)
                    {
                        ra_DriveInfoAllDict.Add(drive.driveID, drive);
                    }
                }

                // Success means at least one parent drive was found.
                return BesErrorID.ErrorSuccess;
            }
            catch (Exception err)
            {
                BesOutputLog.OutputBECEventLog(string.Format("[RA] createDriveInfoList - exception occured. ex={0}", err.ToString()), false);
                return BesErrorID.ErrorGenericElse;
            }
        }

        /// <summary>
        /// 再配置実行
        /// </summary>
        /// <param name="eContentsID">Entity:contents ID</param>
        /// <param name="contentsDetailInfo">契約の詳細情報</param>
        /// <param name="datDrive">登録ドライブリスト</param>
        /// <param name="isAbnormalData">異常データのフラグ</param>
        /// <returns>基本処理に定義すべきエラーコード</returns>
        public BesErrorID Execute(int eContentsID, ContentsDetailInfo contentsDetailInfo, List<LogicalAllocateDrive> datDrive, bool isAbnormalData, ref List<LogicalAllocateDrive> regDriveList, ref List<PhysicalAllocateDrive> delDriveList, ref List<LogicalAllocateDrive> stayDriveList)
        {
            BesErrorID ret = BesErrorID.ErrorGenericElse;
            try
            {
                // Sets the base date from which elapsed days are counted. FromArchive uses the
                // current time; the other modes take it from the contents record as chosen by
                // ra_DateType. A ra_DateType matching neither case leaves the value from the
                // previous Execute or from construction.
                if (ra_Mode == ReallocateMode.FromArchive)
                {
                    ra_ContentsBaseDate = GetNowDateTimeUTC();
                }
                else
                {
                    switch (ra_DateType)
                    {
                        case ReallocateBaseDateType.RecordDate:
                            // Missing file info or a missing recording start is a hard error for
                            // this item; no fallback date is used.
                            if (contentsDetailInfo.fileInfo == null || !contentsDetailInfo.fileInfo.recStart.HasValue)
                            {
                                BesOutputLog.OutputBECEventLog(string.Format("[RA] _getContentsInfoForReallocate - recStart is null. eContentsID={0} ", eContentsID), false);
                                return BesErrorID.ErrorGenericElse;
                            }
                            DateTime wrkRecStart = contentsDetailInfo.fileInfo.recStart.Value;
                            string wrkTimeZone = contentsDetailInfo.fileInfo.timeZone;
                            string wrkTimeZoneGmt = contentsDetailInfo.fileInfo.timeZoneGmt;
                            // recStart is turned into text, shifted to UTC by BesUtil with the
                            // file's two time-zone fields, then parsed back; an empty or
                            // unparsable result fails the item. Both ToString and TryParse use the
                            // current culture.
                            string utcSTR = BesUtil.ConvertToUTC(wrkRecStart.ToString(), wrkTimeZone, wrkTimeZoneGmt);
                            DateTime utcDateTime;
                            if (string.IsNullOrEmpty(utcSTR) || !DateTime.TryParse(utcSTR, out utcDateTime))
                            {
                                BesOutputLog.OutputBECEventLog(string.Format("[RA] _getContentsInfoForReallocate - DateTime.Parse error. eContentsID={0}, utcSTR={1}",
                                            eContentsID, utcSTR), false);
                                return BesErrorID.ErrorGenericElse;
                            }
                            // The parsed UTC value becomes the base date that calcPastDays
                            // measures against.
                            ra_ContentsBaseDate = utcDateTime;
                            break;
                        case ReallocateBaseDateType.AddToDate:
                            // Addtolib
                            if (contentsDetailInfo.entity == null || !contentsDetailInfo.entity.addtoLib.HasValue)
                            {
                                BesOutputLog.OutputBECEventLog(string.Format("[RA] _getContentsInfoForReallocate - addtoLib is null. eContentsID={0} ", eContentsID), false);
                                return BesErrorID.ErrorGenericElse;
                            }
                            // ToUniversalTime treats a value of Unspecified kind as local time
                            // before converting.
                            ra_ContentsBaseDate = contentsDetailInfo.entity.addtoLib.Value.ToUniversalTime();
                            break;
                    }
                }

                // 再配置前ドライブの確保
                List<ContentsDetailInfo.ContentsDriveDetail> raBeforeSaveDrive = contentsDetailInfo.drive;
                Dictionary<int, DriveDetailInfo> raBeforeSaveDriveDict;
                // Maps each physical drive that now holds the item to its parent drive, giving the
                // set of logical drives the item is on before reallocation; a single unknown drive
                // fails the whole call.
                ret = getBeforeSaveDriveInfo(ref raBeforeSaveDrive, out raBeforeSaveDriveDict);
                if (!ret.IsSuccess())
                {
                    return ret;
                }

                // chkNoAutoDel is 1 only when the first parameter entry's param6 equals "1"; a
                // null or empty parameter list yields 0.
                int chkNoAutoDel = (contentsDetailInfo.parameter != null && 0 < contentsDetailInfo.parameter.Count && "1" == contentsDetailInfo.parameter[0].param6)
                                ? 1 : 0;
                // With that flag set the item stays exactly where it is: each current physical
                // drive entry goes to stayDriveList, nothing is registered or deleted, and dates
                // are ignored.
                if (chkNoAutoDel == 1)
                {
                    foreach (ContentsDetailInfo.ContentsDriveDetail beforeSaveDriveOne in raBeforeSaveDrive)
                    {
                        stayDriveList.Add(new LogicalAllocateDrive(beforeSaveDriveOne));
                    }
                    // Returns before day counting, so ra_Mode plays no part for such items.
                    return BesErrorID.ErrorSuccess;
                }

                // 経過日数の算出
                int pastDays = 0;
                // Elapsed whole days depend on ra_Mode: RegistMP4, and Regist with abnormal data,
                // are refused; Scheduler counts days only when the entity is not noAutoDelete;
                // FromArchive counts none.
                if (!calcPastDays(contentsDetailInfo, isAbnormalData, out pastDays).IsSuccess())
                {
                    return ret;
                }

                // 使用ドライブリスト（DB登録用）を元にドライブ数分繰り返し、再配置後ドライブの処理を行う
                Dictionary<int, DriveDetailInfo>	raAfterSaveDriveDict = new Dictionary<int, DriveDetailInfo>();
                // Each rule chain in datDrive is walked separately, and every drive a chain stops
                // on is collected into raAfterSaveDriveDict keyed by driveID, so two chains
                // stopping on the same drive give one entry.
                foreach (LogicalAllocateDrive datDriveOne in datDrive)
                {
                    // A copy per chain is needed because judgeSaveDrive consumes restDays by ref;
                    // with one shared counter, earlier chains' retentions would shorten later
                    // ones.
                    int restDays = pastDays;
                    ret = judgeSaveDrive(datDriveOne, ref restDays, ref raAfterSaveDriveDict);
                    if (!ret.IsSuccess())
                    {
                        return ret;
                    }
                }

                // 処理後ドライブリストが0件ならエラー
                if (raAfterSaveDriveDict == null || raAfterSaveDriveDict.Count == 0)
                {
                    // An empty datDrive list ends here, since no chain could add a drive.
                    BesOutputLog.OutputBECEventLog(string.Format("[RA] ReAllocateContents - ra_ToDriveInfoList is none. eContentsID={0} ", eContentsID), false);
                    return BesErrorID.ErrorGenericElse;
                }

                // 残留登録/削除処理対象ドライブの抽出
                List<int> beforeSaveDriveIDs = new List<int>();
                // Both dictionaries hold parent-level drives (judgeSaveDrive reads
                // ra_DriveInfoDict, getBeforeSaveDriveInfo maps children to parents), so the IDs
                // compare like for like. Example: before {1,2} and after {2,3} give
                // beforeSaveDriveIDs [2] to stay, afterSaveDriveIDs [3] to register, and
                // deleteDriveIDs [1].
                List<int> afterSaveDriveIDs = new List<int>();
                // Each selected target lands in exactly one list: beforeSaveDriveIDs if the item
                // already occupies it, afterSaveDriveIDs if it does not.
                foreach (int saveDriveOne in raAfterSaveDriveDict.Keys)
                {
                    if (raBeforeSaveDriveDict.ContainsKey(saveDriveOne))
                    {
                        beforeSaveDriveIDs.Add(saveDriveOne);
                    }
                    else
                    {
                        afterSaveDriveIDs.Add(saveDriveOne);
                    }
                }

                // Takes each entry of afterSaveDriveIDs that is absent from beforeSaveDriveIDs;
                // since the loop above puts each key in only one list, every new target passes.
                List<int> registDriveIDs = new List<int>();
                foreach (int afterIDOne in afterSaveDriveIDs)
                {
                    if (!beforeSaveDriveIDs.Contains(afterIDOne))
                    {
                        registDriveIDs.Add(afterIDOne);
                    }
                }
                // Drives the item is on now that no chain selected become deletion candidates.
                List<int> deleteDriveIDs = new List<int>();
                foreach (int beforeSaveDriveOne in raBeforeSaveDriveDict.Keys)
                {
                    if (!raAfterSaveDriveDict.ContainsKey(beforeSaveDriveOne))
                    {
                        deleteDriveIDs.Add(beforeSaveDriveOne);
                    }
                }

                // 残留登録対象ドライブ
                foreach (int registDriveOne in registDriveIDs)
                {
                    // 残留登録対象ドライブ情報取得
                    if (!ra_DriveInfoAllDict.ContainsKey(registDriveOne))
                    {
                        // A new target missing from the all-drives dictionary fails the call.
                        BesOutputLog.OutputBECEventLog(string.Format("[RA] ReAllocateContents - RegistDrive not found in ra_DriveInfoAllDict. driveID={0} ", registDriveOne), false);
                        return BesErrorID.ErrorGenericElse;
                    }
                    DriveDetailInfo registDriveInfo = ra_DriveInfoAllDict[registDriveOne];
                    // A new target whose attribute is Deleted is not registered; it joins the
                    // deletion candidates instead, at most once.
                    if (registDriveInfo.attribute != DriveAttribute.Deleted)
                    {
                        regDriveList.Add(new LogicalAllocateDrive(registDriveInfo));
                    }
                    else if (!deleteDriveIDs.Contains(registDriveOne))
                    {
                        deleteDriveIDs.Add(registDriveOne);
                    }
                }

                // 削除対象ドライブ
                List<int> skipDeleteDriveIDs = new List<int>();
                // Deletion candidates must be parent drives in ra_DriveInfoDict; an unknown ID
                // fails the whole call after registrations have already been appended to the
                // caller's regDriveList.
                foreach (int deleteDriveOne in deleteDriveIDs)
                {
                    // 削除対象ドライブ情報取得
                    if (!ra_DriveInfoDict.ContainsKey(deleteDriveOne))
                    {
                        BesOutputLog.OutputBECEventLog(string.Format("[RA] ReAllocateContents - DeleteDrive not found in ra_DriveInfoDict. driveID={0} ", deleteDriveOne), false);
                        return BesErrorID.ErrorGenericElse;
                    }
                    // When a delete target is live, the physical copies of the content on that
                    // logical drive are queued, apart from Unmanaged and Deleted ones.
                    if (ra_DriveInfoDict[deleteDriveOne].attribute != DriveAttribute.Deleted)
                    {
                        // Scans every physical copy in contentsDetailInfo.drive and maps each back
                        // to its logical drive to see whether it sits on this delete target.
                        foreach (ContentsDetailInfo.ContentsDriveDetail driveDetail in contentsDetailInfo.drive)
                        {
                            int copyLogicalDriveID;
                            DriveDetailInfo copyDriveInfo;
                            // A copy whose drive cannot be resolved, or that belongs to another
                            // logical drive, is skipped rather than treated as an error.
                            if (!getLogicalDriveIDFromPhysicalDriveID(driveDetail.driveID, out copyLogicalDriveID, out copyDriveInfo).IsSuccess() || copyLogicalDriveID != deleteDriveOne)
                            {
                                continue;
                            }
                            if (driveDetail.attr != DriveAttribute.Unmanaged && driveDetail.attr != DriveAttribute.Deleted)
                            {
                                // Each of the three paths adds one entry built from driveDetail,
                                // so every remaining copy is queued exactly once whatever its
                                // attribute.
                                if (driveDetail.attr == DriveAttribute.ContentsInBox)
                                {
                                    delDriveList.Add(new PhysicalAllocateDrive(driveDetail));
                                    continue;
                                }
                                if (driveDetail.attr == DriveAttribute.Invalid)
                                {
                                    delDriveList.Add(new PhysicalAllocateDrive(driveDetail));
                                    continue;
                                }
                                delDriveList.Add(new PhysicalAllocateDrive(driveDetail));
                            }
                        }
                    }
                }

                // 残り対象ドライブ
                foreach (int stayDriveOne in beforeSaveDriveIDs)
                {
                    // 残り対象ドライブ情報取得
                    if (!ra_DriveInfoAllDict.ContainsKey(stayDriveOne))
                    {
                        // A kept drive missing from the all-drives dictionary fails the call.
                        BesOutputLog.OutputBECEventLog(string.Format("[RA] ReAllocateContents - StayDrive not found in ra_DriveInfoAllDict. driveID={0} ", stayDriveOne), false);
                        return BesErrorID.ErrorGenericElse;
                    }

                    // Kept drives are re-listed from ra_DriveInfoAllDict as drive-level entries,
                    // so here stayDriveList carries drive data rather than the item's physical
                    // copies, unlike the chkNoAutoDel path.
                    DriveDetailInfo wrkDriveInfo = ra_DriveInfoAllDict[stayDriveOne];
                    stayDriveList.Add(new LogicalAllocateDrive(wrkDriveInfo));
                }

                // 削除スキップ対象ドライブは親ドライブを残留登録するようにする。
                foreach (var skipDeleteDriveOne in skipDeleteDriveIDs)
                {
                    if (!ra_DriveInfoAllDict.ContainsKey(skipDeleteDriveOne))
                    {
                        BesOutputLog.OutputBECEventLog(string.Format("[RA] ReAllocateContents - SkipDrive not found in ra_DriveInfoAllDict. driveID={0} ", skipDeleteDriveOne), false);
                        return BesErrorID.ErrorGenericElse;
                    }
                    var skipDriveInfo = ra_DriveInfoAllDict[skipDeleteDriveOne];
                    if (skipDriveInfo.ParentDriveId != null)
                    {
                        skipDriveInfo = ra_DriveInfoAllDict[skipDriveInfo.ParentDriveId.Value];
                    }

                    stayDriveList.Add(new LogicalAllocateDrive(skipDriveInfo));
                    stayDriveList = stayDriveList.Distinct(new LogicalAllocateDrive.DriveIdComparer()).ToList();

                }

                // regDriveList and delDriveList may both be empty here, which
                // GetReallocateJudgeType reads as no action.
                return BesErrorID.ErrorSuccess;
            }
            catch (Exception err)
            {
                // Any exception is logged with its text and reported as a generic error; entries
                // already added to the ref lists stay in them.
                BesOutputLog.OutputBECEventLog(string.Format("[RA] BESContentsAllocatorParts.Execute - Exception occured. ex={0}", err.ToString()), false);
                return BesErrorID.ErrorGenericElse;
            }
        }

        /// <summary>
        /// Rollover要否判定
        /// </summary>
        /// <param name="boNoAutoDelete"></param>
        /// <param name="regDriveList"></param>
        /// <param name="delDriveList"></param>
        /// <param name="stayDriveList"></param>
        /// <returns>Rollover要否</returns>
        public ReallocateJudgeType GetReallocateJudgeType(bool boNoAutoDelete, ref List<LogicalAllocateDrive> regDriveList, ref List<PhysicalAllocateDrive> delDriveList, ref List<LogicalAllocateDrive> stayDriveList)
        {
            ReallocateJudgeType ret = ReallocateJudgeType.NoAction;
            // Nothing to add and nothing to remove means no action, whatever stayDriveList holds.
            if (regDriveList.Count == 0 && delDriveList.Count == 0)
            {
                ret = ReallocateJudgeType.NoAction;
                return ret;
            }

            // 登録ドライブリストが0件、残留ドライブリストも0件、かつ削除ドライブリストが0件以外
            if ((regDriveList.Count == 0 && stayDriveList.Count == 0) && delDriveList.Count != 0)
            {
                // Here only removals remain and no drive would still hold the item.
                if (boNoAutoDelete)
                {
                    // 自動削除無効の場合は「Rollover対象なし」
                    ret = ReallocateJudgeType.NoAction;
                    return ret;
                }
                else
                {
                    // 自動削除有効の場合は「Rollover(DEL)」
                    ret = ReallocateJudgeType.GoDelete;
                    return ret;
                }
            }

            // 出力値＜処理区分＞
            // 「Rollover(MOVE)」
            ret = ReallocateJudgeType.GoAction;
            // Any other mix is a move. Example: reg 1, del 1, stay 0 gives GoAction; reg 0, del 1,
            // stay 1 also gives GoAction because a drive is still kept. None of the ref lists is
            // modified.
            return ret;
        }

        /// <summary>
        /// Rolloverチェック
        /// </summary>
        /// <param name="eContentsID">契約ID</param>
        /// <returns>
        /// Rollover 可(true)、Rollover 不可(false)
        /// </returns>
        public bool CanRolloverContents(int eContentsID, bool boIncludeVideoInBox)
        {
            try
            {
                // A fresh exclusion list for each top-level check, seeded with this entity, so
                // pairs recorded during an earlier check never suppress this one; the nested
                // helpers add to this field as they recurse.
                ra_RolloverCheck = new RolloverCheckExculsion(eContentsID);
                using (ContentsManager cMng = new ContentsManager(true))
                {
                    ContentsCanMoveCheck chkParam = new ContentsCanMoveCheck();
                    chkParam.sysID = BesEnviroment.SystemID;
                    chkParam.entityID = eContentsID;
                    // ra_CaseFileRetention, read by Init, decides whether linked case files are
                    // checked; if Init never ran it keeps its default of true.
                    if (!canRolloverContents(cMng, chkParam, ra_CaseFileRetention, boIncludeVideoInBox))
                    {
                        return false;
                    }
                }
                return true;
            }
            catch (Exception err)
            {
                BesOutputLog.OutputBECEventLog(string.Format("[RA] CanRolloverContents - Exception occured. eContentsID={0}, ex={1}",
                    eContentsID, err.ToString()), false);
                // Any exception means the item is treated as unable to roll over.
                return false;
            }
        }

        /// <summary>
        /// 再配置処理情報取得(ムーブオーバー機能(Rollover))
        /// </summary>
        /// <param name="cMng"></param>
        /// <param name="eContentsID"></param>
        /// <returns>基本処理に定義すべきエラーコード</returns>
        private BesErrorID executeForMoveOver(ContentsManager cMng, int eContentsID, out ReallocateJudgeType actType, out DBErrorInfo dbErrInfo)
        {
            // Outputs are set first so that every early return, including the catch, leaves
            // actType as NoAction.
            actType = ReallocateJudgeType.NoAction;
            dbErrInfo = new DBErrorInfo();

            try
            {
                ContentsGetInfomation chkParam = new ContentsGetInfomation();
                chkParam.entityID = eContentsID;
                // Loads the entity, file and drive data that Execute reads, plus the evidence
                // rules used to build the chains.
                chkParam.load = (ContentsInfoLoad.Entity | ContentsInfoLoad.File | ContentsInfoLoad.Drive | ContentsInfoLoad.Evidence | ContentsInfoLoad.casefile);
                ContentsDetailInfo info;
                BesErrorID ret = cMng.GetContentsInformation(chkParam, out info, out dbErrInfo);
                if (!ret.IsSuccess())
                {
                    BesOutputLog.OutputBECEventLog(string.Format("[RA] executeForMoveOver - GetContentsInformation failer. eContentsID={0}, besErrID={1}, dbErrID={2}, dbErrMsg={3}",
                        eContentsID, ret, dbErrInfo.errID, dbErrInfo.err), false);
                    return ret;
                }
                if (info == null || info.entity == null)
                {
                    BesOutputLog.OutputBECEventLog(string.Format("[RA] executeForMoveOver - GetContentsInformation detail(entity/evidence) not found. eContentsID={0}",
                        eContentsID), false);
                    // A missing entity is an error because GetReallocateJudgeType below reads its
                    // noAutoDelete flag.
                    return BesErrorID.ErrorGenericElse;
                }
                // No evidence rule at all means nothing keeps the item, so it is judged a delete
                // without running Execute.
                if (info.evidence == null || info.evidence.Count == 0)
                {
                    actType = ReallocateJudgeType.GoDelete;
                    return BesErrorID.ErrorSuccess;
                }
                List<LogicalAllocateDrive> wrkCopyTos = new List<LogicalAllocateDrive>();
                foreach (EvidenceRuleDetailInfo evidenceOne in info.evidence)
                {
                    // Rules with drives disabled add no chain; if every rule is disabled,
                    // wrkCopyTos stays empty and Execute then fails on an empty target set.
                    if (evidenceOne.driveDisabled)
                    {
                        continue;
                    }

                    if (evidenceOne.drives == null || evidenceOne.drives.Count == 0)
                    {
                        BesOutputLog.OutputBECEventLog(string.Format("[RA] executeForMoveOver - GetContentsInformation evidence(drives) not found. eContentsID={0}",
                            eContentsID), false);
                        // An enabled rule with no drives is an error for the whole item.
                        return BesErrorID.ErrorGenericElse;
                    }
                    foreach (var eviDrvOne in evidenceOne.drives)
                    {
                        LogicalAllocateDrive wrkDriveInfo = null;
                        // Each evidence drive gets its own loop-check dictionary, so the same
                        // drive can appear as separate nodes in different chains.
                        Dictionary<int, LogicalAllocateDrive> loopDriveCheckList = new Dictionary<int, LogicalAllocateDrive>();
                        if (!createLogicalAllocateDriveWithTree(eviDrvOne, out wrkDriveInfo, ref loopDriveCheckList))
                        {
                            BesOutputLog.OutputBECEventLog(string.Format("[RA] executeForMoveOver - GetContentsInformation evidence(drives) convert to LogicalAllocateDrive(DriveTree) error. eContentsID={0}, eviDrvOne={1}",
                                eContentsID, eviDrvOne), false);
                            return BesErrorID.ErrorGenericElse;
                        }
                        wrkCopyTos.Add(wrkDriveInfo);
                    }
                }
                bool boNoAutoDelete = false;
                List<LogicalAllocateDrive> registDrive = new List<LogicalAllocateDrive>();
                List<PhysicalAllocateDrive> raDelDrive = new List<PhysicalAllocateDrive>();
                List<LogicalAllocateDrive> stayDrive = new List<LogicalAllocateDrive>();
                // Runs the full reallocation with false for isAbnormalData and throwaway lists;
                // only the judgement derived from them is returned. This Execute also uses this
                // instance's mode and date type and overwrites ra_ContentsBaseDate.
                ret = Execute(eContentsID, info, wrkCopyTos, boNoAutoDelete, ref registDrive, ref raDelDrive, ref stayDrive);
                if (!ret.IsSuccess())
                {
                    BesOutputLog.OutputBECEventLog(string.Format("[RA] executeForMoveOver - Execute call failer. eContentsID={0}, besErrID={1}",
                        eContentsID, ret), false);
                    return ret;
                }
                // The entity's own noAutoDelete flag decides between NoAction and GoDelete when
                // only removals remain.
                actType = GetReallocateJudgeType(info.entity.noAutoDelete, ref registDrive, ref raDelDrive, ref stayDrive);
                return BesErrorID.ErrorSuccess;
            }
            catch (Exception err)
            {
                BesOutputLog.OutputBECEventLog(string.Format("[RA] executeForMoveOver - Exception occured. eContentsID={0}, ex={1}",
                    eContentsID, err.ToString()), false);
                // The catch turns any exception into a generic error, and actType stays NoAction.
                return BesErrorID.ErrorGenericElse;
            }
        }
        
        /// <summary>
        /// LogicalAllocateDrive作成；対象EvidenceDrive階層含む
        /// </summary>
        /// <param name="eviRuleDrive"></param>
        /// <param name="drive"></param>
        /// <param name="loopDriveCheckList"></param>
        /// <returns>成功:True 失敗:False</returns>
        private bool createLogicalAllocateDriveWithTree(EvidenceRuleDetailInfo.EvidenceRuleDrive eviRuleDrive, out LogicalAllocateDrive drive, ref Dictionary<int, LogicalAllocateDrive> loopDriveCheckList)
        {
            drive = null;
            
            try
            {
                if (eviRuleDrive == null)
                {
                    // A null rule drive fails the build and leaves drive null.
                    return false;
                }

                int driveID = eviRuleDrive.driveID;
                // Only parent drives can be chain members; an unknown ID fails the whole chain.
                if (!ra_DriveInfoDict.ContainsKey(driveID))
                {
                    return false;
                }
                DriveDetailInfo driveDetailInfo = ra_DriveInfoDict[driveID];
                drive = new LogicalAllocateDrive(driveDetailInfo, null);
                // Registered before nextDrive is followed so that a chain returning to this drive
                // links back to the existing node instead of recursing without end. Example: rule
                // A→B→A yields A.NextDrive = B and B.NextDrive = A.
                loopDriveCheckList.Add(drive.driveID, drive);

                LogicalAllocateDrive nextDrive = null;
                if (eviRuleDrive.nextDrive != null)
                {
                    int nextDriveID = eviRuleDrive.nextDrive.driveID;
                    if (loopDriveCheckList.ContainsKey(nextDriveID))
                    {
                        // A drive already in this chain is reused as the next node, which closes a
                        // cycle instead of failing.
                        nextDrive = loopDriveCheckList[nextDriveID];
                    }
                    else if (!createLogicalAllocateDriveWithTree(eviRuleDrive.nextDrive, out nextDrive, ref loopDriveCheckList))
                    {
                         // A failure deeper in the chain fails the whole build; the caller
                         // discards the partly built node.
                         return false;
                    }
                }
                // With no next rule drive, NextDrive stays null and the chain ends at this node.
                drive.NextDrive = nextDrive;
                return true;
            }
            catch (Exception err)
            {
                BesOutputLog.OutputBECEventLog(string.Format("[RA] executeForMoveOver - Exception occured. ex={0}",
                    err.ToString()), false);
                return false;
            }
        }

        /// <summary>
        /// ドライブ再配置に必要な経過日数の算出
        /// </summary>
        /// <param name="contentsDetailInfo">契約情報</param>
        /// <param name="isAbnormalData">異常データか否か</param>
        /// <param name="pastDays">経過日数</param>
        private BesErrorID calcPastDays(ContentsDetailInfo contentsDetailInfo, bool isAbnormalData, out int pastDays)
        {
            // pastDays stays 0 on every path that does not compute it, including the refused
            // modes.
            pastDays = 0;
            switch (ra_Mode)
            {
                case ReallocateMode.RegistMP4:
                    BesOutputLog.OutputBECEventLog(string.Format("[RA] BESContentsAllocatorParts.calcPastDays - Cannot be called with ra_Mode={0} (eContentsID={1})", ra_Mode, contentsDetailInfo.entityID), false);
                    return BesErrorID.ErrorGenericElse;

                case ReallocateMode.Regist:
                    if (isAbnormalData)
                    {
                        BesOutputLog.OutputBECEventLog(string.Format("[RA] BESContentsAllocatorParts.calcPastDays - Cannot be called with ra_Mode={0} and isAbnormalData={1} (eContentsID={2})", ra_Mode, isAbnormalData, contentsDetailInfo.entityID), false);
                        return BesErrorID.ErrorGenericElse;
                    }
                    // Regist counts days from the base date that Execute has just set.
                    pastDays = calcPastDays(GetNowDateTimeUTC(), ra_ContentsBaseDate);
                    break;

                // For Scheduler, a noAutoDelete entity keeps pastDays at 0, so judgeSaveDrive
                // stops at the first drive whose retention is above zero.
                case ReallocateMode.Scheduler:
                    if (!contentsDetailInfo.entity.noAutoDelete)
                    {
                        pastDays = calcPastDays(GetNowDateTimeUTC(), ra_ContentsBaseDate);
                    }
                    break;

                // FromArchive falls through with 0 days, as does any mode not listed.
                case ReallocateMode.FromArchive:
                default:
                    break;
            }
            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// 経過日数の算出
        /// </summary>
        /// <param name="nowDT"></param>
        /// <param name="targetDT"></param>
        private int calcPastDays(DateTime nowDT, DateTime targetDT)
        {
            try
            {
                int pastDays = 0;

                // The span is nowDT minus the field ra_ContentsBaseDate; every caller shown here
                // passes that same field as targetDT.
                TimeSpan ts = nowDT - ra_ContentsBaseDate;

                // 経過日数が正の場合のみ算出
                if (ts.TotalDays > 0)
                {
                    // Whole days rounded down: 2.9 days gives 2, and a base date in the future
                    // gives 0 rather than a negative count.
                    pastDays = Convert.ToInt32(Math.Floor(ts.TotalDays));
                }
                return pastDays;

            }
            catch (Exception err)
            {
                BesOutputLog.OutputBECEventLog(string.Format("[RA] calcPastDays - Exception occured. ex={0}", err.ToString()), false);
                return 0;
            }
        }

        /// <summary>
        /// 使用ドライブ（再帰処理）
        /// </summary>
        /// <param name="chkDrive">参照対象ドライブ</param>
        /// <param name="restDays">再配置日数</param>
        /// <param name="saveDriveDict">後処理で使用するドライブ</param>
        private BesErrorID judgeSaveDrive(LogicalAllocateDrive chkDrive, ref int restDays, ref Dictionary<int, DriveDetailInfo> saveDriveDict)
        {
            try
            {
                int driveID = chkDrive.driveID;
                // Drives are looked up in the parent dictionary; one missing from it fails this
                // chain and so the whole Execute.
                if (!ra_DriveInfoDict.ContainsKey(driveID))
                {
                    BesOutputLog.OutputBECEventLog(string.Format("[RA] judgeSaveDrive - DriveDetailInfo not found. driveID={0} ", driveID), false);
                    return BesErrorID.ErrorGenericElse;
                }
                DriveDetailInfo chkDriveInfo = ra_DriveInfoDict[driveID];
                // A Deleted drive ends the walk and is itself selected, whatever days remain.
                if (chkDriveInfo.attribute == DriveAttribute.Deleted)
                {
                    if (!saveDriveDict.ContainsKey(driveID))
                    {
                        saveDriveDict.Add(driveID, chkDriveInfo);
                    }
                    // Added only once; a drive reached by several chains stays a single entry.
                    return BesErrorID.ErrorSuccess;
                }
                RolloverInfo rolloverInfo = chkDriveInfo.DriveRolloverInfo;
                // An Unlimited drive keeps the item without a time limit, so the walk stops here
                // regardless of restDays.
                if (rolloverInfo.Unlimited)
                {
                    if (!saveDriveDict.ContainsKey(driveID))
                    {
                        saveDriveDict.Add(driveID, chkDriveInfo);
                    }
                    return BesErrorID.ErrorSuccess;
                }
                int retention = rolloverInfo.Retention;
                // Each drive consumes its retention from the remaining days, and the walk stops on
                // the first drive where that goes negative. Example: 40 days along A(30)→B(30): A
                // leaves 10, so the walk moves on; B leaves −20, so B is selected. Exactly 30 days
                // on A leaves 0 and moves past A.
                restDays = restDays - retention;
                if (restDays < 0)
                {
                    if (!saveDriveDict.ContainsKey(driveID))
                    {
                        saveDriveDict.Add(driveID, chkDriveInfo);
                    }
                    return BesErrorID.ErrorSuccess;
                }
                LogicalAllocateDrive nextDriveOne = chkDrive.NextDrive;
                // restDays is passed on by ref, so the caller's copy ends holding the days left
                // after the selected drive.
                return judgeSaveDrive(nextDriveOne, ref restDays, ref saveDriveDict);
            }
            catch (Exception err)
            {
                BesOutputLog.OutputBECEventLog(string.Format("[RA] judgeSaveDrive - Exception occured. ex={0}", err.ToString()), false);
                return BesErrorID.ErrorGenericElse;
            }
        }

        /// <summary>
        /// 再配置前ドライブ情報の格納
        /// </summary>
        /// <param name="driveList">再配置前ドライブリスト</param>
        /// <param name="raBeforeSaveDriveDict">格納先Key：DriveID Value：ドライブ情報</param>
        private BesErrorID getBeforeSaveDriveInfo(ref List<ContentsDetailInfo.ContentsDriveDetail> driveList, out Dictionary<int, DriveDetailInfo> raBeforeSaveDriveDict)
        {
            raBeforeSaveDriveDict = new Dictionary<int, DriveDetailInfo>();
            foreach (ContentsDetailInfo.ContentsDriveDetail driveDetailOne in driveList)
            {
                int driveID = driveDetailOne.driveID;
                // Every current copy must be a known drive; one unknown driveID fails the call,
                // leaving the dictionary partly filled.
                if (!ra_DriveInfoAllDict.ContainsKey(driveID))
                {
                    BesOutputLog.OutputBECEventLog(string.Format("[RA] getBeforeSaveDriveInfo - ra_DriveInfoAllDict Drive not found. driveID={0}", driveID), false);
                    return BesErrorID.ErrorGenericElse;
                }
                DriveDetailInfo wrkDriveInfo = ra_DriveInfoAllDict[driveID];
                // A child drive is replaced by its parent from ra_DriveInfoDict, so two copies on
                // children of one parent yield a single entry keyed by the parent's ID.
                if (wrkDriveInfo.ParentDriveId.HasValue)
                {
                    driveID = wrkDriveInfo.ParentDriveId.Value;
                    if (!ra_DriveInfoDict.ContainsKey(driveID))
                    {
                        BesOutputLog.OutputBECEventLog(string.Format("[RA] getBeforeSaveDriveInfo - Drive not found. driveID={0}", driveID), false);
                        return BesErrorID.ErrorGenericElse;
                    }
                    wrkDriveInfo = ra_DriveInfoDict[driveID];
                }
                if (!raBeforeSaveDriveDict.ContainsKey(wrkDriveInfo.driveID))
                {
                    raBeforeSaveDriveDict.Add(wrkDriveInfo.driveID, wrkDriveInfo);
                }
            }
            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// MP4用に再配置対象ドライブ情報の削除対象ドライブ情報を設定
        /// </summary>
        /// <param name="mp4DetailInfo">MP4契約情報</param>
        /// <param name="registDrive">元契約の登録対象ドライブ情報</param>
        /// <param name="raDelDrive">情報取得削除対象ドライブ情報</param>
        /// <param name="delDrive">設定削除対象ドライブ情報</param>
        /// <returns>基本処理に定義すべきエラーコード</returns>
        public BesErrorID SetDelDriveForMP4(int eContentsID, ContentsDetailInfo mp4DetailInfo, ref List<LogicalAllocateDrive> registDrive, ref List<PhysicalAllocateDrive> raDelDrive, ref List<PhysicalAllocateDrive> delDrive)
        {
            try
            {
                Dictionary<int, DriveDetailInfo> raDelDriveDict = new Dictionary<int, DriveDetailInfo>();
                // Collects the logical drives that the original item's deletion list touches,
                // keyed by logical ID and holding the physical drive info of the first copy seen
                // on each.
                foreach (PhysicalAllocateDrive raDelDriveOne in raDelDrive)
                {
                    int lDriveID = 0;
                    DriveDetailInfo raDelDriveInfo = null;
                    if (!getLogicalDriveIDFromPhysicalDriveID(raDelDriveOne.driveID, out lDriveID, out raDelDriveInfo).IsSuccess())
                    {
                        BesOutputLog.OutputBECEventLog(string.Format("[RA] BESContentsAllocatorParts.SetDelDriveForMP4 - data error(chk0). eContentsID={0}, raDelDriveOne.driveID={1}, raDelDriveOne.fullPath={2}",
                        eContentsID, raDelDriveOne.driveID, raDelDriveOne.fullPath), false);
                        return BesErrorID.ErrorGenericElse;
                    }
                    if (!raDelDriveDict.ContainsKey(lDriveID))
                    {
                        raDelDriveDict.Add(lDriveID, raDelDriveInfo);
                    }
                }

                // Each MP4 copy is resolved to its logical drive and queued for deletion unless
                // the original is being registered there; an MP4 copy on a logical drive the
                // original is not losing fails the call.
                foreach (ContentsDetailInfo.ContentsDriveDetail mp4DrvOne in mp4DetailInfo.drive)
                {
                    int lDriveID = 0;
                    DriveDetailInfo weekDriveInfo = null;
                    if (!getLogicalDriveIDFromPhysicalDriveID(mp4DrvOne.driveID, out lDriveID, out weekDriveInfo).IsSuccess())
                    {
                        BesOutputLog.OutputBECEventLog(string.Format("[RA] BESContentsAllocatorParts.SetDelDriveForMP4 - data error(chk1). eContentsID={0}, d.driveID={1}, d.fullPath={2}",
                            eContentsID, mp4DrvOne.driveID, mp4DrvOne.fullPath), false);
                        return BesErrorID.ErrorGenericElse;
                    }
                    // With no registrations the Contains test is skipped. Example: the original
                    // loses logical drive 5 and registers one drive; an MP4 copy on 5 is queued, a
                    // copy on a drive for which a registDrive entry's Contains is true is left
                    // alone, and a copy on drive 6 fails.
                    if (0 < registDrive.Count)
                    {
                        bool chkExec = true;
                        foreach (LogicalAllocateDrive registDriveOne in registDrive)
                        {
                            if (registDriveOne.Contains(lDriveID))
                            {
                                chkExec = false;
                                break;
                            }
                        }
                        if (chkExec)
                        {
                            if (!raDelDriveDict.ContainsKey(lDriveID))
                            {
                                BesOutputLog.OutputBECEventLog(string.Format("[RA] BESContentsAllocatorParts.SetDelDriveForMP4 - data error(chk2). eContentsID={0}, d.driveID={1}, d.fullPath={2}",
                                    eContentsID, mp4DrvOne.driveID, mp4DrvOne.fullPath), false);
                                return BesErrorID.ErrorGenericElse;
                            }
                            // The queued entry is built from the MP4 copy itself, so delDrive
                            // holds the MP4 item's physical paths, not the original's.
                            delDrive.Add(new PhysicalAllocateDrive(mp4DrvOne));
                        }
                    }
                    else
                    {
                        if (!raDelDriveDict.ContainsKey(lDriveID))
                        {
                            BesOutputLog.OutputBECEventLog(string.Format("[RA] BESContentsAllocatorParts.SetDelDriveForMP4 - data error(chk3). eContentsID={0}, d.driveID={1}, d.fullPath={2}",
                                eContentsID, mp4DrvOne.driveID, mp4DrvOne.fullPath), false);
                            return BesErrorID.ErrorGenericElse;
                        }
                        delDrive.Add(new PhysicalAllocateDrive(mp4DrvOne));
                    }
                }

                // delDrive may already have entries added before an error return; the caller's
                // list is appended to, never replaced.
                return BesErrorID.ErrorSuccess;
            }
            catch (Exception err)
            {
                BesOutputLog.OutputBECEventLog(string.Format("[RA] BESContentsAllocatorParts.SetDelDriveForMP4 - Exception occured. ex={0}", err.ToString()), false);
                return BesErrorID.ErrorGenericElse;
            }
        }

        /// <summary>
        /// 物理ドライブIDから論理ドライブIDと物理ドライブ情報を取得
        /// </summary>
        /// <param name="pDriveID"></param>
        /// <param name="lDriveID"></param>
        /// <param name="driveDtlInfo"></param>
        /// <returns></returns>
        private BesErrorID getLogicalDriveIDFromPhysicalDriveID(int pDriveID, out int lDriveID, out DriveDetailInfo driveDtlInfo)
        {
            // Searches every drive's AllDrives list and returns the first physical match; the
            // logical ID is the match's ParentDriveId when set, otherwise its own ID. Example:
            // physical 12 with parent 3 gives lDriveID 3; a drive 3 with no parent gives 3.
            foreach (DriveDetailInfo lDriveInfoOne in ra_DriveInfoAllDict.Values)
            {
                foreach (DriveDetailInfo pDriveInfoOne in lDriveInfoOne.AllDrives)
                {
                    if (pDriveInfoOne.driveID == pDriveID)
                    {
                        int logicalDriveID = pDriveInfoOne.driveID;
                        if (pDriveInfoOne.ParentDriveId.HasValue)
                        {
                            logicalDriveID = pDriveInfoOne.ParentDriveId.Value;
                        }
                        lDriveID = logicalDriveID;
                        driveDtlInfo = pDriveInfoOne;
                        return BesErrorID.ErrorSuccess;
                    }
                }
            }
            // No match sets both outputs to defaults and reports a generic error; Execute skips
            // such copies, while the MP4 and recompose paths fail on them.
            lDriveID = 0;
            driveDtlInfo = null;
            return BesErrorID.ErrorGenericElse;
        }

        /// <summary>
        /// 指定したコンテンツが Rollover 出来るか? (Case File の移送を考えて、DB アクセスを含んだ処理)
        /// </summary>
        /// <param name="manager">アクセスに使用する契約情報</param>
        /// <param name="pContents">対象となるContents</param>
        /// <param name="includeCaseFile">Case File の Rollover も考慮するか否か</param>
        /// <returns>Rollover 可(true)、Rollover 不可(false)</returns>
        private bool canRolloverContents(ContentsManager manager, ContentsCanMoveCheck pContents, bool includeCaseFile, bool boIncludeVideoInBox)
        {
            try
            {

                // The related-item check runs first; its failure is logged with the
                // incomplete-split-file message and ends the check.
                if (!canMoveCheck(manager, pContents, boIncludeVideoInBox))
                {
                    BesOutputLog.OutputScheduleEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Schedule.CannotRollover.IncompleteSplitFile",
                                                                                                               ScheduleCode.AutoMoveContents), true);
                    return false;
                }

                // Linked case files are checked only when requested; nested checks made from
                // case-file recursion always request it.
                if (includeCaseFile)
                {
                    return checkCanRolloverWithCaseFile(manager, pContents);
                }
                else
                {
                    return true;    // TRUE : Rollover 可能
                }
            }
            catch (Exception err)
            {
                BesOutputLog.OutputBECEventLog(string.Format("[RA] canRolloverContents - Exception occured. ex={0}", err.ToString()), false);
                return false;
            }
        }

        /// <summary>
        /// 指定したコンテンツより、リンクされたCase File のリストを取得し、全てのCase FileContentsが Rollover 可能か調べる
        /// </summary>
        /// <param name="cMng">アクセスに使用する契約情報</param>
        /// <param name="chkParam">対象となるContents</param>
        /// <returns>指定したコンテンツの Case File とリンクした全ての契約コンテンツが Rollover 可能なら true</returns>
        private bool checkCanRolloverWithCaseFile(ContentsManager cMng, ContentsCanMoveCheck chkParam)
        {
            DBErrorInfo dbInfo = new DBErrorInfo();

            // 契約コンテンツのCaseFile情報を取得する
            ContentsDetailInfo contInfo = new ContentsDetailInfo();
            ContentsGetInfomation param = new ContentsGetInfomation();
            param.sysID = chkParam.sysID;
            param.entityID = chkParam.entityID;
            // Loads only the merged case-file list for this item.
            param.load = ContentsInfoLoad.MergedCaseFile;
            if (!cMng.GetContentsInformation(param, out contInfo, out dbInfo).IsSuccess())
            {
                BesOutputLog.OutputScheduleEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Schedule.CannotRollover.FailedGetInformation",
                                                                                                           ScheduleCode.AutoMoveContents, dbInfo.errID), false);
                // A failed lookup blocks the rollover and logs the database error ID.
                return false;
            }
            if (contInfo == null || contInfo.casefile == null || contInfo.casefile.Count == 0)
            {
                // CaseFileがリンクされていなければ問題ない
                return true;
            }

            // コンテンツが Rollover 出来るかチェック
            foreach (ContentsDetailInfo.ContentsCaseFileDetail casefile in contInfo.casefile)
            {
                // CaseFile にリンクされている Contents 情報を取得する
                CaseFileLinkContents linkContList;
                GetCaseFileLinkContentsParam getLinkedCont = new GetCaseFileLinkContentsParam();
                getLinkedCont.sysID = chkParam.sysID;
                getLinkedCont.caseFileID = casefile.caseFileID;
                if (!cMng.GetContentsForLinkCaseFile(getLinkedCont, out linkContList, out dbInfo).IsSuccess())
                {
                    BesOutputLog.OutputScheduleEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Schedule.CannotGetContents",
                                                                                                               ScheduleCode.AutoMoveContents, dbInfo.errID), false);
                    return false;
                }

                // Every linked item other than the base item and pairs already recorded must
                // itself judge GoDelete and pass its own rollover check; the first that does not
                // makes the whole answer false.
                foreach (CaseFileLinkContents.CaseFileLinkContentsInfo linkContInfo in linkContList.info)
                {
                    // Contains is true for the base entity on any drive, and for any (entity,
                    // current drive) pair recorded on an earlier GoDelete, which stops cycles
                    // between case files.
                    if (linkContInfo.eContentsID == chkParam.entityID || true == ra_RolloverCheck.Contains(linkContInfo.eContentsID, linkContInfo.currentDriveId))
                    {
                        // 自身またはチェック済みの契約は対象外
                        continue;
                    }
                    if (linkContInfo.unlimited)
                    {
                        // unlimitedの契約がリンクされている場合は Rollover 不可
                        BesOutputLog.OutputScheduleEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Schedule.CannotRollover.CaseFileLinkedUnlimited",
                                                                                                                   linkContInfo.eContentsID, ScheduleCode.AutoMoveContents), true);
                        // An unlimited linked item blocks the rollover before it is judged, so no
                        // Execute runs for it.
                        return false;
                    }

                    // リンクされている契約のムーブオーバー判定
                    ReallocateJudgeType chkValue = ReallocateJudgeType.NoAction;
                    // Judging the linked item runs Execute on it, using this instance's mode and
                    // date type and replacing ra_ContentsBaseDate.
                    if (!executeForMoveOver(cMng, linkContInfo.eContentsID, out chkValue, out dbInfo).IsSuccess())
                    {
                        BesOutputLog.OutputScheduleEventLog(BesOutputLog.StringList(new[]{BesOutputLog.StringFormat("<RES>BESExtendServerClass.Schedule.CannotCanMoveCheck",
                                                                                                                   ScheduleCode.AutoMoveContents, dbInfo.errID),
                                                 dbInfo.err}), false);
                        return false;
                    }

                    switch (chkValue)
                    {
                        case ReallocateJudgeType.NoAction:
                            // NoAction or GoAction on a linked item means that item would still be
                            // kept, so this item cannot roll over.
                            return false;   // FALSE: Rollover 不可
                        case ReallocateJudgeType.GoAction:
                            return false;   // FALSE: Rollover 不可
                        case ReallocateJudgeType.GoDelete:
                        default:
                            // 削除対象の場合は、リンクされている契約が Rollover 可能か再帰で判定する。
                            ra_RolloverCheck.Add(linkContInfo.eContentsID, linkContInfo.currentDriveId);
                            ContentsCanMoveCheck chkParam2 = new ContentsCanMoveCheck();
                            chkParam2.sysID = chkParam.sysID;
                            chkParam2.entityID = linkContInfo.eContentsID;
                            // The nested check always includes case files and uses the lookup
                            // without split contents.
                            if (!canRolloverContents(cMng, chkParam2, true, false))
                            {
                                return false;   // FALSE: Rollover 不可
                            }
                            break;  // CONTINUE : 判定継続
                    }
                }
            }

            // 配下全ての Contents が Rollover 可能
            return true;
        }

        /// <summary>
        /// AUTO-MOVEの条件確認を行います。
        /// 参照契約全てのムーブオーバー判定がGO_DELETEであれば判定ＯＫ。
        /// </summary>
        /// <param name="cMng">アクセスに使用する契約情報</param>
        /// <param name="chkParam">判定条件</param>
        /// <param name="boIncludeVideoInBox">分割契約を含めて参照契約を取得するか否か</param>
        /// <returns></returns>
        private bool canMoveCheck(ContentsManager cMng, ContentsCanMoveCheck chkParam, bool boIncludeVideoInBox)
        {
            DBErrorInfo dbInfo;
            ContentsAllGetSearchParam param = new ContentsAllGetSearchParam();
            param.systemId = chkParam.sysID;
            param.ContentsId = chkParam.entityID;

            // 移動可能な参照契約情報を取得する
            ContentsAllGetSearchParamResult servers;
            BesErrorID errID = BesErrorID.ErrorGenericElse;
            // boIncludeVideoInBox picks the split-aware lookup; nested checks from case files
            // always use the plain one.
            if (boIncludeVideoInBox)
            {
                errID = cMng.GetAllContentsServerForSplit(param, out servers, out dbInfo);
            }
            else
            {
                errID = cMng.GetAllContentsServer(param, out servers, out dbInfo);
            }

            if (!errID.IsSuccess())
            {
                //参照契約取得処理に失敗した場合
                BesOutputLog.OutputScheduleEventLog(BesOutputLog.StringList(new[]{BesOutputLog.StringFormat("<RES>BESExtendServerClass.Schedule.CannotCanMoveCheck",
                                                                                                               ScheduleCode.AutoMoveContents, dbInfo.errID),
                                         dbInfo.err}), false);
                // A failed lookup blocks the rollover and logs both the error ID and its message.
                return false;
            }

            // 参照契約がなければ問題ない
            if (servers == null || servers.info == null || servers.info.Count == 0)
            {
                return true;
            }

            // コンテンツが Rollover 出来るかチェック
            foreach (int serverEntID in servers.info)
            {
                // 契約IDが同じだったら対象外。
                if (serverEntID == chkParam.entityID)
                {
                    continue;
                }

                ReallocateJudgeType chkValue = ReallocateJudgeType.NoAction;
                // Every other returned entity must judge GoDelete; NoAction or GoAction from any
                // one of them blocks the rollover, and judgement values not listed let the loop
                // continue.
                errID = executeForMoveOver(cMng, serverEntID, out chkValue, out dbInfo);
                if (!errID.IsSuccess())
                {
                    //ムーブオーバー判定に失敗した場合
                    BesOutputLog.OutputScheduleEventLog(BesOutputLog.StringList(new[]{BesOutputLog.StringFormat("<RES>BESExtendServerClass.Schedule.CannotCanMoveCheck",
                                                                                                                   ScheduleCode.AutoMoveContents, dbInfo.errID),
                                             dbInfo.err}), false);
                    return false;
                }
                switch (chkValue)
                {
                    case ReallocateJudgeType.GoDelete:
                        break;
                    case ReallocateJudgeType.NoAction:
                        return false;
                    case ReallocateJudgeType.GoAction:
                        return false;
                }
            }

            // 配下全ての 参照Contents が Rollover 可能
            return true;
        }

        /// <summary>
        /// 現在日時をUTCで取得
        /// </summary>
        /// <returns></returns>
        private static DateTime GetNowDateTimeUTC()
        {
            // Local time converted to UTC; it serves the field initializer, the FromArchive base
            // date and elapsed-day counting.
            return DateTime.Now.ToUniversalTime();
        }

        /// <summary>
        /// 階層構造再構築
        /// </summary>
        /// <param name="srcEntityID">加工対象の契約ID</param>
        /// <param name="detail">契約情報</param>
        /// <param name="datDrive">再配置ドライブ情報</param>
        /// <returns></returns>
        public BesErrorID DriveRecompose(int srcEntityID, ContentsDetailInfo detail, List<LogicalAllocateDrive> datDrive, ref  List<LogicalAllocateDrive> regDriveList, ref List<PhysicalAllocateDrive> delDriveList, ref List<LogicalAllocateDrive> stayDriveList)
        {
            // datAllocateDrive作成
            Dictionary<int, DriveDetailInfo> wRecDrive = new Dictionary<int, DriveDetailInfo>();
            // Finds, for each rule chain, the last live drive before a Deleted one; an error here
            // returns before any list is touched.
            BesErrorID errID = getLastSaveDriveFromRule(srcEntityID, datDrive, out wRecDrive);
            if (!errID.IsSuccess())
            {
                BesOutputLog.OutputBECEventLog(string.Format("[RA] BESContentsAllocatorParts.DriveRecompose - GetLastSaveDriveFromRule error(chk0). srcEntityID={0}, besErrorID={1}",
                        srcEntityID, errID), false);
                return errID;
            }

            // Those drives are appended to the caller's regDriveList, keeping whatever it already
            // held.
            foreach (var aOne in wRecDrive.Values)
            {
                regDriveList.Add(new LogicalAllocateDrive(aOne));
            }

            List<PhysicalAllocateDrive> wDelDrives = new List<PhysicalAllocateDrive>();
            // Keeps only deletion entries whose logical drive is not a registration target, so a
            // copy is never removed from a drive it is being registered on. Example: reg [3] with
            // deletion copies on logical drives 3 and 4 leaves only the copy on 4.
            foreach (var delDriveOne in delDriveList)
            {
                int wDriveID = 0;
                DriveDetailInfo wPhysicalDriveInfo = null;
                BesErrorID getDriveInfoErrID = getLogicalDriveIDFromPhysicalDriveID(delDriveOne.driveID, out wDriveID, out wPhysicalDriveInfo);
                if (!getDriveInfoErrID.IsSuccess())
                {
                    BesOutputLog.OutputBECEventLog(string.Format("[RA] BESContentsAllocatorParts.DriveRecompose - Del drive data error(chk2). srcEntityID={0}, besErrID={1}, raDelDriveOne.driveID={2}, raDelDriveOne.fullPath={3}",
                        srcEntityID, getDriveInfoErrID, delDriveOne.driveID, delDriveOne.fullPath), false);
                    // One unresolvable deletion entry fails the call after regDriveList has
                    // already been extended.
                    return BesErrorID.ErrorGenericElse;
                }

                // Matches against every regDriveList entry, including ones the caller passed in.
                var isDeleteSrc = regDriveList.Find(p => p.driveID == wDriveID);

                if (null == isDeleteSrc)
                {
                    wDelDrives.Add(delDriveOne);
                }

            }
            // The caller's delDriveList reference is replaced with the filtered list; on the error
            // above it is left as it was.
            delDriveList = wDelDrives;

            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// 最終保存ドライブの取得
        /// </summary>
        /// <param name="srcEntityID">加工対象の契約ID</param>
        /// <param name="datDrive">再配置ドライブ情報</param>
        /// <param name="lastSaveDriveDict">戻り値ドライブ情報</param>
        private BesErrorID getLastSaveDriveFromRule(int srcEntityID, List<LogicalAllocateDrive> datDrive, out Dictionary<int, DriveDetailInfo> lastSaveDriveDict)
        {
            // Created before any work so the out value is never null, even on failure.
            lastSaveDriveDict = new Dictionary<int, DriveDetailInfo>();

            //チェック対象ドライブの一覧を作る
            foreach (var item in datDrive)
            {
                // 循環参照判定用
                List<int> chkList = new List<int>();

                // 中身を解析してセーブ対象ドライブを取得する
                DriveDetailInfo wDriveDetail = null;
                // Each chain gets its own loop list, so a drive shared by two chains is not taken
                // for a loop.
                BesErrorID wErrID = getLastSaveDriveFromRuleOne(srcEntityID, item, ref chkList, ref wDriveDetail);
                if (!wErrID.IsSuccess())
                {
                    BesOutputLog.OutputBECEventLog(string.Format("[RA] BESContentsAllocatorParts.getLastSaveDriveFromRule - LastSaveDrive error. besErrID={0}, oneCopyTo.driveID={1}", wErrID, item.driveID), false);
                    // Any failing chain discards results from earlier chains before returning.
                    lastSaveDriveDict.Clear();
                    return wErrID;
                }
                // A chain that starts on a Deleted drive leaves wDriveDetail null and contributes
                // nothing; a drive ending several chains is kept once.
                if (wDriveDetail != null && !lastSaveDriveDict.ContainsKey(wDriveDetail.driveID))
                {
                    lastSaveDriveDict.Add(wDriveDetail.driveID, wDriveDetail);
                }
            }

            // もし件数が０件だったら処理を止める
            if (lastSaveDriveDict == null || lastSaveDriveDict.Count == 0)
            {
                BesOutputLog.OutputBECEventLog(string.Format("[RA] BESContentsAllocatorParts.getLastSaveDriveFromRule - LastSaveDrive is none."), false);
                // Zero results, for example when every chain starts on a Deleted drive, is an
                // error.
                return BesErrorID.ErrorGenericElse;
            }

            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// 最終保存ドライブの取得（再帰処理）
        /// </summary>
        /// <param name="srcEntityID">加工対象の契約ID</param>
        /// <param name="chkDrive">参照対象ドライブ</param>
        /// <param name="loopDriveCheckList">循環参照判定用の存在したドライブID</param>
        /// <param name="saveDrive">戻り値ドライブ</param>
        /// <returns></returns>
        private BesErrorID getLastSaveDriveFromRuleOne(int srcEntityID, LogicalAllocateDrive chkDrive, ref List<int> loopDriveCheckList, ref DriveDetailInfo saveDrive)
        {
            // driveID is read before the try block so the catch can log it.
            int driveID = chkDrive.driveID;

            try
            {
                // DriveDetailInfo取得
                if (!ra_DriveInfoDict.ContainsKey(driveID))
                {
                    BesOutputLog.OutputBECEventLog(string.Format("[RA] BESContentsAllocatorParts.getLastSaveDriveFromRuleOne - DriveDetailInfo not found. srcEntityID={0}, driveID={1}", srcEntityID, driveID), false);
                    saveDrive = null;
                    return BesErrorID.ErrorGenericElse;
                }
                DriveDetailInfo chkDriveInfo = ra_DriveInfoDict[driveID];

                // 削除対象ドライブならば終了
                if (chkDriveInfo.attribute == DriveAttribute.Deleted)
                {
                    // Reaching a Deleted drive ends the walk successfully without touching
                    // saveDrive, so it still holds the previous drive. Example: A→B→D with D
                    // Deleted returns B; a chain starting at D returns null.
                    return BesErrorID.ErrorSuccess;
                }

                // Unlimitedが見つかればおかしい
                if (chkDriveInfo.DriveRolloverInfo.Unlimited)
                {
                    // Unlike judgeSaveDrive, an Unlimited drive here is an error, not a stopping
                    // point.
                    BesOutputLog.OutputBECEventLog(string.Format("[RA] BESContentsAllocatorParts.getLastSaveDriveFromRuleOne - Unlimited found. srcEntityID={0}, driveID={1}", srcEntityID, driveID), false);
                    saveDrive = null;
                    return BesErrorID.ErrorGenericElse;
                }

                // ドライブ循環参照があればおかしい
                if (loopDriveCheckList.Contains(driveID))
                {
                    BesOutputLog.OutputBECEventLog(string.Format("[RA] BESContentsAllocatorParts.getLastSaveDriveFromRuleOne - Drive-Loop found. srcEntityID={0}, driveID={1}", srcEntityID, driveID), false);
                    saveDrive = null;
                    return BesErrorID.ErrorGenericElse;
                }
                // Recorded after the checks so that a second visit to the same drive is reported
                // as a loop; the back-links made by createLogicalAllocateDriveWithTree for cyclic
                // rules are caught this way.
                loopDriveCheckList.Add(driveID);


                // 保存対象ドライブ追加
                saveDrive = chkDriveInfo;

                // 次ドライブのチェック
                LogicalAllocateDrive nextDriveOne = chkDrive.NextDrive;
                // saveDrive is overwritten on each live drive before NextDrive is followed, so the
                // last live drive in the chain wins.
                return getLastSaveDriveFromRuleOne(srcEntityID, nextDriveOne, ref loopDriveCheckList, ref saveDrive);
            }
            catch (Exception ex)
            {
                BesOutputLog.OutputBECEventLog(string.Format("[RA] BESContentsAllocatorParts.getLastSaveDriveFromRuleOne - Exception occured. srcEntityID={0}, driveID={1}, ex={2}", srcEntityID, driveID, ex.ToString()), false);
                return BesErrorID.ErrorGenericElse;
            }
        }

        /// <summary >チェック済みのEntityIDを記録するクラス（循環対策）</summary>
        private class RolloverCheckExculsion
        {
            private int _baseEntityID;
            /// <summary>
            /// Pairs are appended without removing duplicates, and lookups scan the list in order.
            /// </summary>
            private List<EntityPathDrive> _checkedList = new List<EntityPathDrive>();

            public RolloverCheckExculsion(int baseEntityID)
            {
                // The base entity is fixed per instance; CanRolloverContents creates a new
                // instance for each top-level check.
                this._baseEntityID = baseEntityID;
            }

            /// <summary>
            /// チェック済みのものを追加する
            /// </summary>
            /// <param name="entityID">対象のContents EntityID</param>
            /// <param name="driveID">対象のEntityIDに紐づくDrive ID</param>
            public void Add(int entityID, int driveID)
            {
                this._checkedList.Add(new EntityPathDrive() { EntityID = entityID, DriveID = driveID });
            }

            /// <summary>
            /// チェック済みのものが含まれるか判定する
            /// </summary>
            /// <param name="entityID">対象のContents EntityID</param>
            /// <param name="driveID">対象のEntityIDに紐づくDrive ID</param>
            /// <returns>既にチェック済みならTrueが返る。EntityIDが最初のものと同じならこれの判定に関わらずTrueが返る。</returns>
            public bool Contains(int entityID, int driveID)
            {
                // The base entity counts as checked on any drive, so the item being judged is
                // never entered again through its own case files.
                if (entityID == this._baseEntityID)
                {
                    return true;
                }
                else
                {
                    // Other entities match only on the exact (entity, drive) pair; the same entity
                    // on a different current drive is checked again.
                    return this._checkedList.Exists(item => (item.EntityID == entityID && item.DriveID == driveID));
                }
            }

            /// <summary>
            /// 対象の契約とドライブの組を保持するクラス
            /// </summary>
            private class EntityPathDrive
            {
                /// <summary>
                /// Contents EntityID
                /// </summary>
                public int EntityID { get; set; }

                /// <summary>
                /// 対象のEntityIDに紐づくDrive ID
                /// </summary>
                public int DriveID { get; set; }
            }
        }
}
}
