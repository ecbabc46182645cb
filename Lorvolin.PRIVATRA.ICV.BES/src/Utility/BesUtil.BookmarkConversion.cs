/*
 * Turns a bookmark XML file into the add and change parameter objects for one contents record, by
 * comparing the file's bookmarks and case files with the stored detail in det. Each public FWrap
 * method parses the file through FWrapParseXmlBookmark and then runs
 * CheckBookmarkDiffAndCreateParam and CheckCaseFileDiffAndCreateParam, which both write into the
 * same add and change objects. FWrapconvertBookmarkToData then applies the file's meta changes
 * (title, officer list, file information), while FWrapConvertMetaToData gathers merged bookmarks
 * that belong to other entity IDs and turns empty lists into null. Stored and file bookmarks are
 * paired by a text key built from the timestamp to the second, the frame and the bookmark kind.
 * Both diff helpers create any list they need, but add and change themselves must be non-null
 * before they are called.
 */
using System;
using System.Management;
using System.Windows.Forms;
using System.IO;
using System.Net.Sockets;
using System.Linq;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using System.Net.NetworkInformation;
using System.Collections.Generic;
using System.Security.Authentication;
using System.Text;

namespace Lorvolin.PRIVATRA.ICV.BES.Utility
{
    /// <summary>
    /// BES共通処理クラス
    /// </summary>
    internal partial class BesUtil
    {
        #region private/internal/protected メソッド
       
        private static BesErrorID convertBookmarkToData(string bookPath, string account, string password, bool isLocal, string timeZone, string timeDiff, bool removeSameClassify,
                                                               Lorvolin.PRIVATRA.ICV.BES.Base.ContentsDetailInfo det,
                                                               ref Lorvolin.PRIVATRA.ICV.BES.Base.ContentsAddInfo add,
                                                               ref Lorvolin.PRIVATRA.ICV.BES.Base.ContentsChangeInfo change)
        {
            // Passes a null wrapper parameter and otherwise forwards every argument unchanged,
            // including the caller's add and change objects.
            return FWrapconvertBookmarkToData(null, bookPath, account, password, isLocal, timeZone, timeDiff, removeSameClassify, det, ref add, ref change);
        }

        private static BesErrorID FWrapconvertBookmarkToData(WrapperParam wparam, string bookPath, string account, string password, bool isLocal, string timeZone, string timeDiff, bool removeSameClassify,
                                                       Lorvolin.PRIVATRA.ICV.BES.Base.ContentsDetailInfo det,
                                                       ref Lorvolin.PRIVATRA.ICV.BES.Base.ContentsAddInfo add,
                                                       ref Lorvolin.PRIVATRA.ICV.BES.Base.ContentsChangeInfo change)
        {
            //ブックマークファイルパスがない場合は処理を抜ける
            if (string.IsNullOrEmpty(bookPath))
            {
                // add and change are returned exactly as the caller passed them, so nothing is
                // added or changed for a record without a bookmark file.
                return BesErrorID.ErrorSuccess;
            }

            // Any exception from parsing, diffing or the date and integer conversions below is
            // caught at the end of this block, logged, and returned as ErrorGenericCntChg, with
            // add and change possibly already partly filled.
            try
            {
                XMLBookmarkData bookmark = new XMLBookmarkData();
                // This overload also passes removeSameClassify on to the parser, which the
                // meta-data conversion path further down does not.
                BesErrorID pret = FWrapParseXmlBookmark(wparam, bookPath, account, password, isLocal, timeZone, timeDiff, true, removeSameClassify, out bookmark);
                if (!BesErrorUtl.IsSuccess(pret))
                {
                    return pret;
                }
                // utcTs is fixed to false here, so bookmark timestamps always come from the local
                // ts value and no timestamp change is ever produced on this path.
                CheckBookmarkDiffAndCreateParam(det, bookmark, false, ref add, ref change);
                CheckCaseFileDiffAndCreateParam(det, bookmark, ref add, ref change);

                // A non-empty forced note overwrites the entity title, and an entity change object
                // is created first if the diff steps did not make one.
                if (!string.IsNullOrEmpty(bookmark.forceClassifyNote))
                {
                    if (change.entity == null)
                    {
                        change.entity = new ContentsChangeInfo.ContentsEntityChangeInfo();
                    }
                    change.entity.optInfo.title = bookmark.forceClassifyNote;
                }

                // Meta changes are applied only when stored detail exists and the contents kind is
                // one of those listed below; for any other kind the file's meta section is
                // ignored.
                if (!string.IsNullOrEmpty(bookmark.metaChanges) && det != null)
                {
                    if (det.entity.kind == ContentsKind.WCAMContents || det.entity.kind == ContentsKind.AVContents || det.entity.kind == ContentsKind.ElseContents
                        //---------- BEGIN 2014/08/20 MK2/MK3/BWCSECOND対応 ----------
                        || det.entity.kind == ContentsKind.Mk3Contents
                        || det.entity.kind == ContentsKind.Bwc2Contents
                        || det.entity.kind == ContentsKind.Mk4Contents
                        || det.entity.kind == ContentsKind.Bwc4Contents
                        || det.entity.kind == ContentsKind.FixedSecurityContents
                        //---------- END 2014/08/20 MK2/MK3/BWCSECOND対応 ----------
                        )
                    {
                        //---------- BEGIN 2014/08/05  user管理番号登録に伴う官署/所属情報対応 ----------
                        if (add.officer != null)
                        {
                            //---------- BEGIN 2014/08/14   連携機能が選択された場合の処理方式 変更対応 ----------
                            if (change.officer != null)
                            {
                                // Pending officer changes are dropped so that the replacement list
                                // built below is the only officer update that gets sent.
                                change.officer.Clear();
                            }
                            //---------- END 2014/08/14   連携機能が選択された場合の処理方式 変更対応 ----------
                            add.reqInfo.officerClear = true;//2014/09/17 登録済みの官署/所属情報をクリアするように変更
                            // The whole add.officer list is replaced by the file's officer
                            // entries, and officerClear is set as well, so the stored entries are
                            // removed rather than merged with the new ones; this happens only when
                            // add.officer already exists.
                            add.officer.Clear();//2014/10/14 官署所属情報の重複登録防止
                            foreach (ContentsAddInfo.ContentsOfcrSet item in bookmark.xmlMetaChanges.officer)
                            {
                                add.officer.Add(item);
                            }
                        }
                        //---------- END  2014/08/05  user管理番号登録に伴う官署/所属情報対応 ----------

                        //---------- BEGIN 2017/01/05 SDCARDオリジナルプロトコル後追い対応 ----------
                        if (det == null || det.fileInfo == null)
                        {
                            //---------- BEGIN 2015/06/10 外部工程(Encoding)の実行ログが記録できるように修正 ---------- 
                            change.fileInfo = null;
                            // Because det is already non-null here, the branch depends only on
                            // det.fileInfo: with no stored file information the five fields go
                            // into add.fileInfo, and change.fileInfo is set to null so that only
                            // one of the two objects carries file data.
                            if (add.fileInfo == null)
                            {
                                add.fileInfo = new ContentsAddInfo.ContentsFileInfoSet();
                            }
                            //register
                            add.fileInfo.field1 = bookmark.xmlMetaChanges.field1;
                            add.fileInfo.field2 = bookmark.xmlMetaChanges.field2;
                            add.fileInfo.field3 = bookmark.xmlMetaChanges.field3;
                            add.fileInfo.field4 = bookmark.xmlMetaChanges.field4;
                            add.fileInfo.field5 = bookmark.xmlMetaChanges.field5;
                            //---------- END 2015/06/10 外部工程(Encoding)の実行ログが記録できるように修正 ----------
                        }
                        else
                        {
                            //---------- BEGIN 2015/06/10 外部工程(Encoding)の実行ログが記録できるように修正 ---------- 
                            add.fileInfo = null;
                            // With stored file information the fields become a change instead, and
                            // add.fileInfo is nulled; the ElseContents and FixedSecurity blocks
                            // below pick their target by testing which of the two is non-null.
                            if (change.fileInfo == null)
                            {
                                change.fileInfo = new ContentsChangeInfo.ContentsFileInfoChangeInfo();
                            }
                            //---------- BEGIN 2015/06/10 外部工程(Encoding)の実行ログが記録できるように修正 ----------
                            //add（上書き後の値にmetachangeで上書き）
                            change.fileInfo.optInfo.field1 = bookmark.xmlMetaChanges.field1;
                            change.fileInfo.optInfo.field2 = bookmark.xmlMetaChanges.field2;
                            change.fileInfo.optInfo.field3 = bookmark.xmlMetaChanges.field3;
                            change.fileInfo.optInfo.field4 = bookmark.xmlMetaChanges.field4;
                            change.fileInfo.optInfo.field5 = bookmark.xmlMetaChanges.field5;
                            //---------- BEGIN 2015/06/10 外部工程(Encoding)の実行ログが記録できるように修正 ----------
                        }
                        //---------- END 2017/01/05 SDCARDオリジナルプロトコル後追い対応 ----------

                        if (det.entity.kind == ContentsKind.ElseContents)
                        {
                            //---------- BEGIN 2015/06/10 外部工程(Encoding)の実行ログが記録できるように修正 ----------
                            if (add.fileInfo != null)
                            {
                                add.fileInfo.fileName = bookmark.xmlMetaChanges.fileName;
                                // Commas in the record start text are turned into spaces before
                                // parsing; a null recordStart throws here and ends in the catch
                                // block.
                                add.fileInfo.recStart = ParseDateTime(bookmark.xmlMetaChanges.recordStart.Replace(",", " "));
                            }
                            else if (change.fileInfo != null)
                            {
                                change.fileInfo.optInfo.fileName = bookmark.xmlMetaChanges.fileName;
                                change.fileInfo.optInfo.recStart = ParseDateTime(bookmark.xmlMetaChanges.recordStart.Replace(",", " "));
                            }
                            else
                            {
                                //do nothing
                            }
                            //---------- END 2015/06/10 外部工程(Encoding)の実行ログが記録できるように修正 ----------
                        }

                        //---------- BEGIN 2017/01/19  2017年2月初期出荷対応にて、定点機の新規データ受信機能移植を行う。
                        if (det.entity.kind == ContentsKind.FixedSecurityContents
                            && bookmark.xmlXMLFixedSecurityEventInfo != null)
                        {
                            // Only the first fixed-security event entry is used; if the list
                            // exists but is empty, indexing it throws and the call returns
                            // ErrorGenericCntChg.
                            if (add.fileInfo != null)
                            {
                                // Only the base name is kept, so a file name of CLIP01.MP4 is
                                // stored as CLIP01.
                                add.fileInfo.fileName = Path.GetFileNameWithoutExtension(bookmark.xmlXMLFixedSecurityEventInfo[0].fileName);
                                add.fileInfo.recStart = ParseDateTime(bookmark.xmlXMLFixedSecurityEventInfo[0].recST.Replace(",", " "));
                                add.fileInfo.recEnd = ParseDateTime(bookmark.xmlXMLFixedSecurityEventInfo[0].recET.Replace(",", " "));
                                // recDR must be plain integer text; int.Parse throws on anything
                                // else, which also ends in the catch block.
                                add.fileInfo.recTime = int.Parse(bookmark.xmlXMLFixedSecurityEventInfo[0].recDR);
                            }
                            else if (change.fileInfo != null)
                            {
                                change.fileInfo.optInfo.fileName = Path.GetFileNameWithoutExtension(bookmark.xmlXMLFixedSecurityEventInfo[0].fileName);
                                change.fileInfo.optInfo.recStart = ParseDateTime(bookmark.xmlXMLFixedSecurityEventInfo[0].recST.Replace(",", " "));
                                change.fileInfo.optInfo.recEnd = ParseDateTime(bookmark.xmlXMLFixedSecurityEventInfo[0].recET.Replace(",", " "));
                                change.fileInfo.optInfo.recTime = int.Parse(bookmark.xmlXMLFixedSecurityEventInfo[0].recDR);
                            }
                            else
                            {
                                //do nothing
                            }
                        }
                        //---------- END 2017/01/19  2017年2月初期出荷対応にて、定点機の新規データ受信機能移植を行う。
                    }
                }
                return BesErrorID.ErrorSuccess;
            }
            catch (Exception e)
            {
                // 変換失敗のエラー出力
                BesOutputLog.OutputElseEventLog(BesOutputLog.StringList(new string[] { BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotConvertFromBook", bookPath), e.Message }), false);
                // The log entry holds the formatted resource message with the bookmark path and
                // the exception message, and the same error ID is returned for every kind of
                // failure.
                return BesErrorID.ErrorGenericCntChg;
            }
        }

        private static BesErrorID ConvertMetaToData(string bookPath, string account, string password, bool isLocal, string timeZone, string timeDiff, bool utcTs, int entityID, List<int> entityIDList,
                                                           Lorvolin.PRIVATRA.ICV.BES.Base.ContentsDetailInfo det,
                                                           out Lorvolin.PRIVATRA.ICV.BES.Base.ContentsAddInfo add,
                                                           out Lorvolin.PRIVATRA.ICV.BES.Base.ContentsChangeInfo change,
                                                           out Dictionary<int, List<XMLBookmarkData.XMLMergedBookmark>> mergedList, out bool emptyBook)
        {
            // Passes a null wrapper parameter; every out value is produced by the wrapper.
            return FWrapConvertMetaToData(null, bookPath, account, password, isLocal, timeZone, timeDiff, utcTs, entityID, entityIDList, det, out add, out change, out mergedList, out emptyBook);
        }

        /// <!--2014/07/04 JVとCONV同時処理機能追加-->
        public static BesErrorID FWrapConvertMetaToData(WrapperParam wparam, string bookPath, string account, string password, bool isLocal, string timeZone, string timeDiff, bool utcTs, int entityID, List<int> entityIDList,
                                                               Lorvolin.PRIVATRA.ICV.BES.Base.ContentsDetailInfo det,
                                                               out Lorvolin.PRIVATRA.ICV.BES.Base.ContentsAddInfo add,
                                                               out Lorvolin.PRIVATRA.ICV.BES.Base.ContentsChangeInfo change,
                                                               out Dictionary<int, List<XMLBookmarkData.XMLMergedBookmark>> mergedList, out bool emptyBook)
        {
            // All out values are assigned first, so every return path, including the early return
            // and the catch block, hands back non-null objects; on failure they may be partly
            // filled.
            add = new ContentsAddInfo();
            change = new ContentsChangeInfo();
            mergedList = new Dictionary<int, List<XMLBookmarkData.XMLMergedBookmark>>();
            emptyBook = false;

            //ブックマークファイルパスがない場合は処理を抜ける
            if (string.IsNullOrEmpty(bookPath))
            {
                // Unlike the normal path, this early return gives empty but non-null add and
                // change objects, because the emptiness check at the end is skipped.
                return BesErrorID.ErrorSuccess;
            }

            try
            {
                XMLBookmarkData bookmark;
                // This parser overload is called without removeSameClassify.
                BesErrorID pret = FWrapParseXmlBookmark(wparam, bookPath, account, password, isLocal, timeZone, timeDiff, true, out bookmark);
                if (!BesErrorUtl.IsSuccess(pret))
                {
                    return pret;
                }

                //---------- BEGIN 2014/08/01  add.book==null の場合があるので補完しておく ----------
                if (bookmark.bookmark == null || bookmark.bookmark.Count == 0)
                {
                    // emptyBook becomes true only when bookmarks, case files and meta changes are
                    // all empty; processing still continues, so the diff steps can still produce
                    // deletes.
                    if (bookmark.caseFile == null || bookmark.caseFile.Count == 0)
                    {
                        if (string.IsNullOrEmpty(bookmark.metaChanges))
                        {
                            // XMLファイルが空
                            emptyBook = true;
                        }
                    }
                }
                //---------- END 2014/08/01 add.book==null の場合があるので補完しておく ----------

                CheckBookmarkDiffAndCreateParam(det, bookmark, utcTs, ref add, ref change);
                CheckCaseFileDiffAndCreateParam(det, bookmark, ref add, ref change);

                // Merged bookmarks are split by entity: for each ID in entityIDList except the
                // current entityID, the entries that carry that ID are collected.
                if (bookmark.mergedBookmark != null && 0 < bookmark.mergedBookmark.Count)
                {
                    foreach (int id in entityIDList)
                    {
                        if (entityID != id)
                        {
                            // FindAll keeps the file order of the merged entries for each ID.
                            List<XMLBookmarkData.XMLMergedBookmark> items = bookmark.mergedBookmark.FindAll(delegate(XMLBookmarkData.XMLMergedBookmark item)
                            {
                                return item.entityID == id;
                            });

                            //----------2014/07/05-----------
                            //JVとConv同時処理設定、
                            //allerとblueどちらかかのみの場合alerとblue連結場合に備え処理追加
                            //----------2014/07/05-----------
                            if (items.Count != 0)
                            {
                                // Dictionary.Add throws on a repeated key, so the IDs in
                                // entityIDList must be distinct; a duplicate ends in the catch
                                // block and ErrorGenericCntChg.
                                mergedList.Add(id, items);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // 変換失敗のエラー出力
                BesOutputLog.OutputElseEventLog(BesOutputLog.StringList(new string[] { BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotConvertFromBook", bookPath), e.Message }), false);
                return BesErrorID.ErrorGenericCntChg;
            }

            //---------- BEGIN 2014/08/21  登録にいく場合に、登録内容0件はnullにしておく ----------
            if (add.book.Count == 0) add.book = null;
            // Empty lists become null so that callers can test for null instead of checking
            // counts; the diff helpers have created every list tested here, so Count cannot be
            // read on null.
            if (add.caseFile.Count == 0) add.caseFile = null;
            if (add.caseFileNumber.Count == 0) add.caseFileNumber = null;
            // add is nulled only when all three of its lists are null; change is nulled only when
            // both bookmark and case file changes are null.
            if (add.book == null && add.caseFile == null && add.caseFileNumber == null) add = null;
            if (change.book.Count == 0) change.book = null;
            if (change.caseFile.Count == 0) change.caseFile = null;
            if (change.book == null && change.caseFile == null) change = null;
            //---------- END 2014/08/21  登録にいく場合に、登録内容0件はnullにしておく ----------

            return BesErrorID.ErrorSuccess;
        }

        /// <!--主にExtendServerClass/ForBEC/ContentsChangeBec.csに使われている-->
        private static BesErrorID ConvertMetaToData(string bookPath, string account, string password, bool isLocal, string timeZone, string timeDiff, bool utcTs,
                                                           Lorvolin.PRIVATRA.ICV.BES.Base.ContentsDetailInfo det,
                                                           out Lorvolin.PRIVATRA.ICV.BES.Base.ContentsAddInfo add,
                                                           out Lorvolin.PRIVATRA.ICV.BES.Base.ContentsChangeInfo change)
        {
            // Forwards with a null wrapper parameter to the shorter FWrap overload.
            return FWrapConvertMetaToData(null, bookPath, account, password, isLocal, timeZone, timeDiff, utcTs, det, out add, out change);
        }
        
        /// <!--2014/07/04 JVとCONV同時処理機能追加-->
        public static BesErrorID FWrapConvertMetaToData(WrapperParam wparam, string bookPath, string account, string password, bool isLocal, string timeZone, string timeDiff, bool utcTs,
                                                           Lorvolin.PRIVATRA.ICV.BES.Base.ContentsDetailInfo det,
                                                           out Lorvolin.PRIVATRA.ICV.BES.Base.ContentsAddInfo add,
                                                           out Lorvolin.PRIVATRA.ICV.BES.Base.ContentsChangeInfo change)
        {
            // With entityID -1 and an empty ID list the merge loop never runs, so mergedList stays
            // empty; it and emptyBook are thrown away after the call.
            int entityID = -1;
            List<int> entityIDList = new List<int>();    
            Dictionary<int, List<XMLBookmarkData.XMLMergedBookmark>> mergedList;
            bool emptyBook;
            return FWrapConvertMetaToData(wparam, bookPath, account, password, isLocal, timeZone, timeDiff, utcTs, entityID, entityIDList, det, out add, out change, out mergedList, out emptyBook);
        }

        private static string getBookmarkDataKey(DateTime dt, int? frame, ContentsBookmarkKind kind)
        {
            // A frame value is formatted as at least three digits, so 7 becomes 007; a null frame
            // becomes an empty string, so a stored bookmark without a frame matches only a file
            // bookmark whose frame text is also empty.
            return getBookmarkDataKey(dt, frame.HasValue ? frame.Value.ToString("D3") : string.Empty, kind);
        }

        private static string getBookmarkDataKey(DateTime dt, string frame, ContentsBookmarkKind kind)
        {
            int frameNo;
            // Builds the pairing key from the timestamp to the second, the frame and the kind
            // name, separated by commas. Numeric frame text is left-padded to three characters
            // with zeros (7 gives 007, 1234 stays 1234), so stored int frames and file text frames
            // give the same key; non-numeric text is used as it stands.
            return string.Format("{0:MM-dd-yyyy HH:mm:ss},{1},{2}", dt, int.TryParse(frame, out frameNo) ? frame.PadLeft(3, '0') : frame, kind);
        }

        /// <summary>
        /// ブックマーク情報の差異確認及びコンテンツ変更パラメータ作成
        /// </summary>
        /// <param name="det">DBに登録されているブックマーク詳細情報</param>
        /// <param name="book">更新後のブックマーク情報</param>
        /// <param name="add">追加パラメータ</param>
        /// <param name="change">変更パラメータ</param>
        public static void CheckBookmarkDiffAndCreateParam(Lorvolin.PRIVATRA.ICV.BES.Base.ContentsDetailInfo det,
                                                                 XMLBookmarkData book, bool utcTs,
                                                                 ref Lorvolin.PRIVATRA.ICV.BES.Base.ContentsAddInfo add,
                                                                 ref Lorvolin.PRIVATRA.ICV.BES.Base.ContentsChangeInfo change)
        {
            // bookClear is always reset, so this diff never asks for all stored bookmarks to be
            // cleared; removals are sent as single delete entries instead.
            add.reqInfo.bookClear = false;
            if (add.book == null)
            {
                add.book = new List<ContentsAddInfo.ContentsBookSet>();
            }
            if (change.book == null)
            {
                change.book = new List<ContentsChangeInfo.ContentsBookmarkChangeInfo>();
            }
            // With no stored bookmarks, every file bookmark is added as new; a null file bookmark
            // list adds nothing.
            if (det == null || det.book == null)
            {
                if (book.bookmark != null)   // ブックマークなしを除く
                {
                    foreach (XMLBookmarkData.XMLBookmark bm in book.bookmark)
                    {
                        ContentsAddInfo.ContentsBookSet bookset = new ContentsAddInfo.ContentsBookSet();
                        bookset.eventDesc = bm.desc;
                        bookset.eventKind = bm.bookType;
                        bookset.eventType = bm.evType;
                        bookset.field4 = bm.field4;
                        bookset.field5 = bm.field5;
                        // The msec value is preferred over frame whenever it is non-empty; the
                        // same choice is used when building keys, so the stored frame is compared
                        // against the value actually written here.
                        bookset.frame = (int?)(string.IsNullOrEmpty(bm.msec) ? ConvertInt(bm.frame, 32) : ConvertInt(bm.msec, 32));
                        bookset.md5Key = bm.md5Key;
                        // The UTC timestamp is used only when utcTs is on and the file provides
                        // one; otherwise ts is used. If ParseDateTime returns null, reading Value
                        // throws.
                        bookset.timeStamp = utcTs && !string.IsNullOrEmpty(bm.utcTs) ? ParseDateTime(bm.utcTs).Value : ParseDateTime(bm.ts).Value;
                        bookset.bookmarkKind = bm.bookKind;
                        add.book.Add(bookset);
                    }
                }
            }
            else
            {
                if (book.bookmark != null)      // ブックマークファイルが空ではないことを確認追加
                {
                    // When the file's bookmark list is null, nothing below runs, so stored
                    // bookmarks are neither changed nor deleted.
                    List<string> bookmarkKeyList = new List<string>();
                    foreach (ContentsDetailInfo.ContentsBookDetail currentBook in det.book)
                    {
                        // Collects each distinct key of the stored bookmarks once; each key is
                        // then handled as its own group.
                        string key = getBookmarkDataKey(currentBook.timeStamp, currentBook.frame, currentBook.bookKind);
                        if (!bookmarkKeyList.Contains(key))
                        {
                            bookmarkKeyList.Add(key);
                        }
                    }

                    foreach (string key in bookmarkKeyList)
                    {
                        // Stored and file bookmarks that share the current key form one group; a
                        // key holds more than one entry when several bookmarks fall in the same
                        // second with the same frame and kind.
                        List<ContentsDetailInfo.ContentsBookDetail> BookList = (det.book).FindAll(
                            delegate(ContentsDetailInfo.ContentsBookDetail bm)
                            {
                                return key.Equals(getBookmarkDataKey(bm.timeStamp, bm.frame, bm.bookKind));
                            });
                        List<XMLBookmarkData.XMLBookmark> FileBmList = book.bookmark.FindAll(delegate(XMLBookmarkData.XMLBookmark bm)
                            {
                                // File keys are always built from the local ts value, even in UTC
                                // mode, so pairing does not depend on utcTs.
                                return key.Equals(getBookmarkDataKey(ParseDateTime(bm.ts).Value, string.IsNullOrEmpty(bm.msec) ? bm.frame : bm.msec, bm.bookKind));
                            });

                        // ブックマークファイルと変更前ブックマークリストの共通部分
                        for (int listpos = 0; listpos < BookList.Count; listpos++)
                        {
                            // まずブックマークファイルと変更前ブックマークリストの共通部分を確認する

                            bool hitFlag = false;
                            ContentsDetailInfo.ContentsBookDetail next = BookList[listpos];
                            // Each stored entry is paired with the first file entry in the group
                            // whose event type, description, field4, field5 and md5 key are all
                            // unchanged.
                            for (int jj = 0; jj < FileBmList.Count; jj++)
                            {
                                XMLBookmarkData.XMLBookmark currentFile = FileBmList[jj];

                                bool match = false;
                                // 何も変更がなければ一致
                                if (!IsChange(next.eventType, currentFile.evType) &&
                                    !IsChange(next.eventDesc, currentFile.desc) &&
                                    !IsChange(next.field4, currentFile.field4) &&
                                    !IsChange(next.field5, currentFile.field5) &&
                                    !IsChange(next.md5Key, currentFile.md5Key))
                                {
                                    // In UTC mode a file entry that carries a UTC timestamp never
                                    // counts as identical, so it goes on to the change step below,
                                    // where its timestamp can be updated.
                                    if (!utcTs || string.IsNullOrEmpty(currentFile.utcTs))
                                    {
                                        match = true;
                                    }
                                }

                                if (match)
                                {
                                    // 一致
                                    hitFlag = true;
                                    // The matched file entry is removed so it cannot be paired
                                    // with a second stored entry.
                                    FileBmList.RemoveAt(jj);
                                    break;
                                }
                            }

                            if (hitFlag)
                            {
                                // The post-decrement steps listpos back after the removal, so the
                                // element that moves into this slot is not skipped; identical
                                // pairs produce no request at all.
                                BookList.RemoveAt(listpos--);
                            }
                        }

                        // The leftovers are paired by position. With 2 stored and 3 file entries
                        // of which one pair matched, 1 stored and 2 file entries remain: position
                        // 0 becomes a change and position 1 an add.
                        for (int listpos = 0; listpos < Math.Max(BookList.Count, FileBmList.Count); listpos++)
                        {
                            if (listpos >= BookList.Count)
                            {
                                // File entries beyond the number of remaining stored entries are
                                // added as new bookmarks, built the same way as in the no-detail
                                // branch.
                                XMLBookmarkData.XMLBookmark first = FileBmList[listpos];
                                ContentsAddInfo.ContentsBookSet newBook = new ContentsAddInfo.ContentsBookSet();
                                // ※ポインタは見ない(共通部分は削除済み)
                                newBook.eventDesc = first.desc;
                                newBook.eventKind = first.bookType;
                                newBook.eventType = first.evType;
                                newBook.field4 = first.field4;
                                newBook.field5 = first.field5;
                                newBook.frame = (int?)(string.IsNullOrEmpty(first.msec) ? ConvertInt(first.frame, 32) : ConvertInt(first.msec, 32));
                                newBook.md5Key = first.md5Key;
                                newBook.timeStamp = utcTs && !string.IsNullOrEmpty(first.utcTs) ? ParseDateTime(first.utcTs).Value : ParseDateTime(first.ts).Value;
                                newBook.bookmarkKind = first.bookKind;
                                add.book.Add(newBook);
                                continue;
                            }
                            if (listpos >= FileBmList.Count)
                            {
                                // Stored entries beyond the number of remaining file entries are
                                // deleted by their seq; event kind, type and bookmark kind are
                                // copied from the stored entry.
                                ContentsChangeInfo.ContentsBookmarkChangeInfo deleteBook = new ContentsChangeInfo.ContentsBookmarkChangeInfo();
                                deleteBook.reqInfo.seq = BookList[listpos].seq;
                                deleteBook.reqInfo.delete = true;
                                deleteBook.reqInfo.eventKind = BookList[listpos].eventKind;
                                deleteBook.reqInfo.eventType = BookList[listpos].eventType;
                                deleteBook.reqInfo.bookmarkKind = BookList[listpos].bookKind;

                                change.book.Add(deleteBook);
                                continue;
                            }

                            // Both sides exist at this position: the stored seq identifies the
                            // record to update, and only the fields that differ are set on the
                            // change.
                            ContentsDetailInfo.ContentsBookDetail databook = BookList[listpos];
                            XMLBookmarkData.XMLBookmark filebook = FileBmList[listpos];
                            ContentsChangeInfo.ContentsBookmarkChangeInfo changeBook = new ContentsChangeInfo.ContentsBookmarkChangeInfo();

                            changeBook.reqInfo.seq = databook.seq;
                            // Event kind and bookmark kind are always taken from the file, whether
                            // they differ or not.
                            changeBook.optInfo.eventKind = filebook.bookType;
                            changeBook.optInfo.bookmarkKind = filebook.bookKind;

                            if (IsChange(databook.eventType, filebook.evType))
                            {
                                changeBook.optInfo.eventType = filebook.evType;
                            }
                            if (IsChange(databook.eventDesc, filebook.desc))
                            {
                                changeBook.optInfo.eventDesc = filebook.desc;
                            }
                            if (IsChange(databook.field4, filebook.field4))
                            {
                                changeBook.optInfo.field4 = filebook.field4;
                            }
                            if (IsChange(databook.field5, filebook.field5))
                            {
                                changeBook.optInfo.field5 = filebook.field5;
                            }
                            if (IsChange(databook.md5Key, filebook.md5Key))
                            {
                                changeBook.optInfo.md5Key = filebook.md5Key;
                            }
                            // The timestamp is changed only in UTC mode and only when the file has
                            // a UTC value that differs from the stored one, so the pairing key
                            // itself never changes here.
                            if (utcTs && !String.IsNullOrEmpty(filebook.utcTs) && IsChange(databook.timeStamp, filebook.utcTs))
                            {
                                changeBook.optInfo.timeStamp = ParseDateTime(filebook.utcTs).Value;
                            }
                            change.book.Add(changeBook);
                        }
                    }

                    // File bookmarks whose key matches no stored bookmark were not in any group
                    // above, so they are added here and nothing is added twice.
                    foreach (XMLBookmarkData.XMLBookmark filebook in book.bookmark)
                    {
                        bool isStored = false;
                        // The key uses the same msec-before-frame choice and ts timestamp as the
                        // grouping step, so grouping and this lookup always agree.
                        string fileKey = getBookmarkDataKey(ParseDateTime(filebook.ts).Value, string.IsNullOrEmpty(filebook.msec) ? filebook.frame : filebook.msec, filebook.bookKind);
                        foreach (ContentsDetailInfo.ContentsBookDetail databook in det.book)
                        {
                            if (fileKey.Equals(getBookmarkDataKey(databook.timeStamp, databook.frame, databook.bookKind)))
                            {
                                isStored = true; 
                                break;
                            }
                        }
                        // Unstored file bookmarks are added with the same field mapping as the
                        // other add paths.
                        if (!isStored)
                        {
                            ContentsAddInfo.ContentsBookSet newBook = new ContentsAddInfo.ContentsBookSet();
                            // ※ポインタは見ない(共通部分は削除済み)
                            newBook.eventDesc = filebook.desc;
                            newBook.eventKind = filebook.bookType;
                            newBook.eventType = filebook.evType;
                            newBook.field4 = filebook.field4;
                            newBook.field5 = filebook.field5;
                            newBook.frame = (int?)(string.IsNullOrEmpty(filebook.msec) ? ConvertInt(filebook.frame, 32) : ConvertInt(filebook.msec, 32));
                            newBook.md5Key = filebook.md5Key;
                            newBook.timeStamp = utcTs && !string.IsNullOrEmpty(filebook.utcTs) ? ParseDateTime(filebook.utcTs).Value : ParseDateTime(filebook.ts).Value;
                            newBook.bookmarkKind = filebook.bookKind;
                            add.book.Add(newBook);
                        }
                    }
                } // ブックマークファイルが空ではないことを確認追加
            }
        }

        /// <summary>
        /// ケースファイル情報の差異確認及びケースファイル変更パラメータ作成
        /// </summary>
        /// <param name="det">DBに登録されているブックマーク詳細情報</param>
        /// <param name="book">更新後のブックマーク情報</param>
        /// <param name="add">追加パラメータ</param>
        /// <param name="change">変更パラメータ</param>
        public static void CheckCaseFileDiffAndCreateParam(Lorvolin.PRIVATRA.ICV.BES.Base.ContentsDetailInfo det,
                                                                XMLBookmarkData book,
                                                                ref Lorvolin.PRIVATRA.ICV.BES.Base.ContentsAddInfo add,
                                                                ref Lorvolin.PRIVATRA.ICV.BES.Base.ContentsChangeInfo change)
        {
            // caseFileClear is always reset; stored case files are removed one by one through
            // delete entries instead.
            add.reqInfo.caseFileClear = false;
            if (add.caseFile == null)
            {
                add.caseFile = new List<ContentsAddInfo.ContentsCaseFileSet>();
            }
            if (add.caseFileNumber == null)
            {
                add.caseFileNumber = new List<ContentsAddInfo.ContentsCaseFileSet>();
            }
            if (change.caseFile == null)
            {
                change.caseFile = new List<ContentsChangeInfo.ContentsCaseFileChangeInfo>();
            }

            // Without stored case files, every case number in the file is requested for
            // registration; a null file list requests nothing.
            if (det == null || det.casefile == null)
            {
                // DBにケースファイル情報がない場合	
                // ※基本あるはず
                if (book.caseFile != null)
                {
                    foreach (XMLBookmarkData.XMLCaseFile bm in book.caseFile)
                    {
                        // Case numbers go into caseFileNumber; this method never puts anything
                        // into add.caseFile.
                        add.caseFileNumber.Add(new ContentsAddInfo.ContentsCaseFileSet(bm.caseFileNum));
                    }
                }
            }
            else
            {
                if (book.caseFile != null)
                {
                    // Each stored case file is checked against the file's case numbers; one that
                    // is not found is deleted by its caseFileID.
                    foreach (ContentsDetailInfo.ContentsCaseFileDetail databook in det.casefile)
                    {
                        bool inFile = false;
                        foreach (XMLBookmarkData.XMLCaseFile filebook in book.caseFile)
                        {
                            // The comparison ignores case, so a stored number and a file number
                            // that differ only in letter case count as the same case file.
                            if (0 == String.Compare(databook.number, filebook.caseFileNum, true))
                            {
                                inFile = true;
                                break;
                            }
                        }
                        if (!inFile)
                        {
                            // Example: stored A and B with file entries a and C deletes only B.
                            ContentsChangeInfo.ContentsCaseFileChangeInfo bm = new ContentsChangeInfo.ContentsCaseFileChangeInfo();
                            bm.reqInfo.caseFileID = databook.caseFileID;
                            bm.reqInfo.delete = true;
                            change.caseFile.Add(bm);
                        }
                    }

                    // Every case number in the file is requested again, including those already
                    // stored (a and C in the example above), so the receiving side must accept
                    // numbers that already exist. If the file's list is null, nothing is deleted
                    // or added.
                    foreach (XMLBookmarkData.XMLCaseFile filebook in book.caseFile)
                    {
                        add.caseFileNumber.Add(new ContentsAddInfo.ContentsCaseFileSet(filebook.caseFileNum));
                    }
                }
            }
        }

        /// <summary>
        /// ブックマークXMLファイルパース処理（検証機能利用用）
        /// </summary>
        /// <param name="xmlPath">xmlファイル</param>
        /// <param name="aPreST">ブックマークファイル、KED及びOFF検出で取得したプレ撮影開始日時</param>
        /// <param name="aRecET">ブックマークファイル、KED及びOFF検出で取得した撮影終了日時</param>
        /// <returns>成否</returns>
        public static BesErrorID ParseXmlBookmarkForVerifyCheck(string xmlPath, out XMLBookmarkData data, out DateTime? aPreST, out DateTime? aRecET)
        {
            // Forwards to the full ParseXmlBookmark overload with no account, password, time zone
            // or time difference, and returns the parsed data together with the pre-record start
            // and record end times that overload reports.
            return ParseXmlBookmark(xmlPath, null, null, false, null, null, null, false, false, out data, true, out aPreST, out aRecET);
        }

        #endregion		private/internal/protected メソッド
    }
}
