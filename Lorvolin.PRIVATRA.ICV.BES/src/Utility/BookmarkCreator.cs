/*
 * Builds bookmark XML for downloads from bookmark rows held in the content database.
 * MergeExportBookmarkDataFromDB loads the Classify bookmarks of each other selected entity and
 * appends them to the merged list of an XMLBookmarkData, reporting whether that list is non-empty;
 * CreateTmpBookmarkFile then writes the data to one path, including merged bookmarks when isMerged
 * is true. CreateBookmarkFromDB separately reloads one content's bookmarks and bookmark file entry
 * and rewrites that file on each destination drive. All DB reads go through
 * IContentsManager.GetContentsInformation with the given detail's system ID.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Local;

namespace Lorvolin.PRIVATRA.ICV.BES.Utility
{
    /// <summary>
    /// DBのブックマーク情報からブックマークXMLを作成するクラス
    /// </summary>
    internal static class BookmarkCreator
    {
        /// <summary>
        /// エクスポート用のダウンロードで、他のコンテンツのブックマークをDBから取得してマージブックマークに加えます
        /// </summary>
        /// <param name="vManager">BES基本サーバのコンテンツマネージャー</param>
        /// <param name="detail">コンテンツの内訳情報</param>
        /// <param name="isLocal">ブックマークをローカルタイムで取得する場合はtrue、BESタイムで取得する場合はfalse</param>
        /// <param name="entityIDList">選択したentityIDのリスト</param>
        /// <param name="bookData">ブックマーク情報が格納されたXML情報</param>
        /// <param name="needCreate">ブックマークファイルを作成する必要がある場合はtrue</param>
        public static void MergeExportBookmarkDataFromDB(ref IContentsManager vManager, ContentsDetailInfo detail,
            bool isLocal, List<int> entityIDList, ref XMLBookmarkData bookData, out bool needCreate)
        {
            // As for the AVV merge, the requested content is skipped (its own bookmarks are in
            // bookData) and the contents listed after it are merged with position true.
            bool position = false;

            // List order decides the position flag: for [3, 7, 9] with detail.entityID 7, entity 3
            // gets false, 7 is skipped and 9 gets true; if the requested ID is absent, every entry
            // gets false.
            foreach (int id in entityIDList)
            {
                if (detail.entityID == id)
                {
                    position = true;
                    continue;
                }
                ContentsDetailInfo tmp;
                ContentsGetInfomation vReq = new ContentsGetInfomation();
                vReq.entityID = id;
                vReq.sysID = detail.sysID;
                vReq.load = ContentsInfoLoad.Entity | ContentsInfoLoad.Book;
                DBErrorInfo vErrInfo;
                // A failed read throws and ends the merge, but bookmarks appended for earlier IDs
                // stay in bookData.
                if (!BesErrorUtl.IsSuccess(vManager.GetContentsInformation(vReq, out tmp, out vErrInfo)))
                {
                    throw new Exception(ConvertErr.GetErrMessage("Cannot get contents info.", vErrInfo, false));
                }
                // A content with no bookmark rows adds nothing and does not stop the loop.
                if (tmp == null || tmp.book == null)
                {
                    continue;
                }

                // The DB time stamp is written as TS in both time modes.
                bool linkPosition = position;
                // Only Classify-kind bookmarks are merged, each tagged with its source entity ID;
                // ConvertAll runs at once, so the captured flag is the value for this iteration.
                bookData.mergedBookmark.AddRange(tmp.book.FindAll(item => ContentsBookmarkKind.Classify == item.bookKind)
                    .ConvertAll(item => new XMLBookmarkData.XMLMergedBookmark(item, linkPosition, id, !isLocal)));
            }

            // Counts the whole merged list, so entries already in bookData before the call also
            // make needCreate true.
            needCreate = (0 < bookData.mergedBookmark.Count);
        }

        /// <summary>
        /// ダウンロードするブックマークファイルを作成します (ファイル内のその他の情報は残します)
        /// </summary>
        /// <param name="bookData">ブックマーク情報</param>
        /// <param name="bookFilePath">作成するファイルのパス</param>
        /// <param name="isLocal">ローカルタイムで書く場合はtrue</param>
        /// <param name="isMerged">複数コンテンツのブックマークをマージした場合はtrue (マージブックマークを書く)</param>
        /// <param name="isExport">エクスポート用のダウンロードの場合はtrue</param>
        /// <param name="createdFilePath">作成したファイルのパス</param>
        /// <returns>エラーコード</returns>
        public static BesErrorID CreateTmpBookmarkFile(XMLBookmarkData bookData, string bookFilePath, bool isLocal,
            bool isMerged, bool isExport, out string createdFilePath)
        {
            // The out path is the input path whether or not the write below succeeds.
            createdFilePath = bookFilePath;
            // The file is a local or already logged-in path, so no protocol wrapper is needed.
            return BesUtil.FWrapWriteXmlBookmark(null, bookFilePath, bookData, isLocal, false, true, true, true, true, isMerged);
        }

        /// <summary>
        /// DBのブックマーク情報で、コピー先ドライブにあるコンテンツのブックマークファイルを書き換えます
        /// </summary>
        /// <param name="detail">コンテンツの内訳情報</param>
        /// <param name="src">コピー元ドライブ</param>
        /// <param name="dstDrives">ブックマークファイルを作成するドライブ</param>
        /// <param name="contManager">コンテンツマネージャー</param>
        /// <param name="bookmarkFileName">ブックマークファイル名</param>
        /// <returns>ErrorSuccessNoNeed: DBにブックマークがなく作成しなかった</returns>
        public static BesErrorID CreateBookmarkFromDB(ContentsDetailInfo detail, PhysicalAllocateDrive src,
            List<PhysicalAllocateDrive> dstDrives, IContentsManager contManager, out string bookmarkFileName)
        {
            // Stays empty when the DB read fails or the content has no bookmark file entry.
            bookmarkFileName = string.Empty;

            ContentsDetailInfo dbDetail;
            ContentsGetInfomation vReq = new ContentsGetInfomation();
            vReq.entityID = detail.entityID;
            vReq.sysID = detail.sysID;
            vReq.load = ContentsInfoLoad.Entity | ContentsInfoLoad.Book | ContentsInfoLoad.File;
            DBErrorInfo vErrInfo;
            // A null detail is treated like a failed read; the error is logged and returned as a
            // code instead of thrown.
            if (!BesErrorUtl.IsSuccess(contManager.GetContentsInformation(vReq, out dbDetail, out vErrInfo)) || dbDetail == null)
            {
                BesOutputLog.OutputError(ConvertErr.GetErrMessage("Cannot get contents info.", vErrInfo, false));
                return BesErrorID.ErrorContentsGetInfo;
            }

            ContentsDetailInfo.ContentsFilesDetail bookFile = (dbDetail.file == null) ? null :
                dbDetail.file.Find(item => ContentsFileKind.Bookmark == item.kind);
            // Without a Bookmark-kind file row there is no file to rewrite on the drives.
            if (bookFile == null)
            {
                return BesErrorID.ErrorSuccessNoNeed;
            }
            // The name is set before the bookmark check, so the caller gets it even when
            // ErrorSuccessNoNeed is returned for an empty bookmark list.
            bookmarkFileName = bookFile.fileName;
            if (dbDetail.book == null || 0 == dbDetail.book.Count)
            {
                return BesErrorID.ErrorSuccessNoNeed;
            }

            XMLBookmarkData bookData = new XMLBookmarkData();
            // Both ts and utcTs take the same timeStamp string; a null frame stays null.
            bookData.bookmark = dbDetail.book.ConvertAll(item => new XMLBookmarkData.XMLBookmark()
            {
                field4 = item.field4,
                field5 = item.field5,
                ts = item.timeStamp.ToString(),
                utcTs = item.timeStamp.ToString(),
                evType = item.eventType,
                desc = item.eventDesc,
                frame = (item.frame == null) ? null : item.frame.ToString(),
                md5Key = item.md5Key,
                bookType = item.eventKind
            });
            // The time mode comes from the content's own detail, not from a caller flag.
            bool isLocal = BesUtil.IsLocalTime(dbDetail);

            // Only the bookmark and snapshot sections are replaced; the rest of the copied file stays.
            foreach (PhysicalAllocateDrive drive in dstDrives)
            {
                // Each drive gets its own WrapperParam; the first failing drive ends the loop,
                // leaving drives already written with the new bookmarks.
                BesErrorID ret = BesUtil.FWrapWriteXmlBookmark(new WrapperParam(drive), Path.Combine(drive.fullPath, bookmarkFileName),
                    bookData, isLocal, false, true, true, false, false, false);
                if (!BesErrorUtl.IsSuccess(ret))
                {
                    return ret;
                }
            }
            return BesErrorID.ErrorSuccess;
        }
    }
}
