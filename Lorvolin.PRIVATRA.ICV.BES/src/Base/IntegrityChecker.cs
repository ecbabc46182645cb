/*
 * Verifies recorded content files by recomputing their digests and checking them against values
 * stored in meta and bookmark XML files. There are four paths: non-AV files (SHA-256 against a
 * bookmark hash), AV3/MP4 streams (box-based SHA-256, an embedded hash block, and meta and event
 * digests checked through IngestChecker), AV files (MD5 keys checked through a native
 * LOGGING_Output function), and camera file sets checked through PsApiCls. The HashCreator
 * subclasses compute digests either synchronously or on a background thread that polls a file
 * still being written. The single hashCreator field is shared by all paths, and the
 * creator-starting methods other than StartAsyncHashCreate(string) abort and replace whatever
 * creator is present. A typical order is SetInfo or SetInfoNonAV, optionally a background hash
 * start, then Check, CheckNonAV or the stepwise CheckNext methods; results live in
 * FileIntegrityCheckInfo lists and a nullable overall result that the progress and completion
 * queries read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.Utility;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// The non-AV and AV3 regions each keep their own file lists and results, while hashCreator and
    /// abortAsyncHashCreate, declared near the end of the class, are read by both of them and by
    /// the AV path.
    /// </summary>
    internal class IntegrityChecker : IIntegrityChecker
    {
        #region IIntegrityChecker メンバ
        #region 非AV用
        /// <summary>
        /// Full paths of the files to verify. Entries from the bookmark are matched to these by
        /// file name only, ignoring case, so two paths with the same name in different folders
        /// resolve to the first one.
        /// </summary>
        private string[] _nonAVFileList = null;         // 動画以外ファイル名リスト
        private string _nonAVbookmarkFile = null;       // ブックマークファイル
        private bool _isFixedSecurity = false;          // 固定セキュリティ確認
        private string _nonAVadditionalFileExt = string.Empty;          // 追加拡張子
        private List<FileIntegrityCheckInfo> _nonAVResultList = new List<FileIntegrityCheckInfo>();     // 動画以外ファイルの処理結果リスト
        private FileIntegrityCheckInfo _nonAVbookmarkResult = null;     // ブックマークの処理結果
        /// <summary>
        /// Null until a check has judged the results. It is set in the finally blocks of CheckNonAV
        /// and CheckNonAVNextStream from getEventResultNonAV, which returns null while some file is
        /// still unchecked.
        /// </summary>
        private BesErrorID? _resultNonAV = null;                        // 整合性チェック結果
        private Thread _threadNonAV = null;                             // スレッドハンドル

        /// <summary>
        /// 非AV処理結果リスト
        /// </summary>
        public List<FileIntegrityCheckInfo> NonAVResultList
        {
            get { return _nonAVResultList; }
        }
        /// <summary>
        /// 動画以外ファイルの処理結果
        /// </summary>
        public BesErrorID ResultNonAV
        {
            get
            {
                // A null result reads as ErrorGenericElse, so an unfinished check looks the same
                // as a generic failure; IsCompleteNonAV tells the two apart.
                if (_resultNonAV == null)
                    return BesErrorID.ErrorGenericElse;
                else
                    return (BesErrorID)_resultNonAV;
            }
        }
        /// <summary>
        /// 固定セキュリティ確認
        /// </summary>
        public bool IsFixedSecurity
        {
            get { return _isFixedSecurity; }
        }



/// <summary>
        /// 非AV追加
        /// </summary>
        /// <param name="stream">非AVストリーム</param>
        /// <param name="bookmark">ブックマーク</param>
        /// <param name="isFixedSecurity">固定セキュリティ確認</param>
        public void SetInfoNonAV(string[] stream, string bookmark, bool isFixedSecurity)
        {
            _nonAVFileList = stream;                            // 動画以外ファイルのパス
            _nonAVbookmarkFile = bookmark;                      // BWCのブックマーク
            _nonAVadditionalFileExt = string.Empty;
            _isFixedSecurity = isFixedSecurity;
            // Clears the per-file entries and the bookmark marker; _resultNonAV is not touched
            // here.
            clearNonAVResult();
        }

        /// <summary>
        /// 非AV追加
        /// </summary>
        /// <param name="stream">非AVストリーム</param>
        /// <param name="bookmark">ブックマーク</param>
        /// <param name="isFixedSecurity">固定セキュリティ確認</param>
        /// <param name="additionalExt">追加拡張子</param>
        public void SetInfoNonAV(string[] stream, string bookmark, bool isFixedSecurity, string additionalExt )
        {
            SetInfoNonAV(stream, bookmark, isFixedSecurity);
            // The three-argument overload resets the extension to empty, so the extension has to
            // be set after that call. A null extension becomes empty, so the later name
            // concatenation adds nothing.
            _nonAVadditionalFileExt = additionalExt ?? string.Empty;
        }

        /// <summary>
        /// 結果クリア
        /// </summary>
        private void clearNonAVResult()
        {
            _nonAVResultList.Clear();
            _nonAVbookmarkResult = null;
        }

        /// <summary>
        /// Runs CheckNonAV(true, ...) on a background thread; the outcome is read later through
        /// ResultNonAV, IsCompleteNonAV and GetProgressNonAV. Returns false only when creating or
        /// starting the thread throws.
        /// </summary>
        public bool StartAsyncCheckNonAV()
        {
            try
            {
                _threadNonAV = new Thread(CheckNonAV);
                _threadNonAV.Name = "Integrity Check Thread (IntegrityChecker)";
                _threadNonAV.IsBackground = true;
                _threadNonAV.Start();
                return true;
            }
            catch
            {
                _threadNonAV = null;
                return false;
            }
        }

        private void CheckNonAV()
        {
            long[] fileSize;
            // The per-file sizes are not needed when checking in the background, so the array is
            // discarded.
            CheckNonAV(true, out fileSize);
        }

        /// <summary>
        /// 非AV整合性チェック
        /// </summary>
        /// <param name="checkSize">サイズチェック有無</param>
        /// <param name="fileSize">検証中ファイルサイズ</param>
        public BesErrorID CheckNonAV(bool checkSize, out long[] fileSize)
        {
            // Loads the expected hashes, checks the entries in bookmark order, then builds
            // fileSize aligned with _nonAVFileList. The returned code comes from err, while
            // _resultNonAV is judged separately from the per-file results in the finally block.
            BesErrorID err = BesErrorID.ErrorSuccess;
            fileSize = null;

            try
            {
                // ブックマーク読込み
                err = ReadHashInfoNonAV();
                // A failed read is turned into an exception so the catch logs it and the finally
                // still records a result. err keeps the specific code from ReadHashInfoNonAV
                // because the catch only overwrites a success value.
                if (!BesErrorUtl.IsSuccess(err))
                    throw new Exception("Cannot read hash info.");
                // abortAsyncHashCreate is set by AbortAsyncHashCreate. Returning here still runs
                // the finally block, which resets the creator and judges the partial results.
                if (this.abortAsyncHashCreate)
                    return BesErrorID.ErrorSuccessCancel;

                // ハッシュ値作成とハッシュ値との比較
                foreach (FileIntegrityCheckInfo nonAV in _nonAVResultList)
                {
                    // checkNonAVStream throws on the first failing file, which ends this loop.
                    // Later entries stay unchecked, but getEventResultNonAV meets the failed entry
                    // first and reports its error.
                    checkNonAVStream(nonAV, checkSize, out err);
                    if (this.abortAsyncHashCreate)
                        return BesErrorID.ErrorSuccessCancel;
                }

                // ファイルサイズを作成
                fileSize = new long[_nonAVFileList.Length];
                for (int i = 0; i < _nonAVFileList.Length; i++)
                {
                    // Finds the entry whose name equals the file name of the i-th path, ignoring
                    // case. Example: the path "C:\d\A.DAT" and the entry "a.dat" match, so
                    // fileSize[i] gets the hashed size; a path with no match gets -1.
                    FileIntegrityCheckInfo info = _nonAVResultList.Find(delegate(FileIntegrityCheckInfo item) { return item.FileName.Equals(System.IO.Path.GetFileName(_nonAVFileList[i]), StringComparison.OrdinalIgnoreCase); });
                    fileSize[i] = info == null ? -1 : info.FileSize;
                }
            }
            catch (Exception ex)
            {
                // Keeps a detailed code that was set before the throw; only a still-successful err
                // becomes ErrorGenericElse.
                if (BesErrorUtl.IsSuccess(err))
                    err = BesErrorID.ErrorGenericElse;

                // イベントログに出力
                String fileName = System.IO.Path.GetFileName(_nonAVFileList[0]) == null ? "" : System.IO.Path.GetFileName(_nonAVFileList[0]);
                BesOutputLog.OutputElseEventLog(
                    BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>IntegrityCheckClass.IntegrityCheck.Exception"), ex.Message + ",[" + fileName + "]"),
                    false);
            }
            finally
            {
                // Aborts and drops any background creator so it does not keep reading files after
                // the check ends.
                ResetHashCreator();
                // Judged from the per-file entries rather than from err, so the stored result
                // reflects per-file outcomes even when the method returns early for cancellation.
                _resultNonAV = getEventResultNonAV();
            }

            // Hash mismatch and size errors collapse into ErrorContentsIntegrityCheck here; other
            // codes pass through unchanged.
            return getErrorIDForIntegrityCheck(err);
        }

        /// <summary>
        /// イベントログ判定(非AV)
        /// </summary>
        /// <returns>エラーコード</returns>
        private BesErrorID? getEventResultNonAV()
        {
            // ReadHashInfoNonAV creates the bookmark entry only after parsing succeeds and clears
            // it again on a later failure, so its absence means the expected hashes were never
            // loaded.
            if (_nonAVbookmarkResult == null || _nonAVbookmarkResult.FileName == null)
                // ブックマーク情報がない（Exceptionあり）
                return BesErrorID.ErrorGenericElse;

            foreach (FileIntegrityCheckInfo item in _nonAVResultList)
            {
                // Entries are scanned in order: the first unchecked entry yields null (not
                // finished) and the first failed one yields its error. Example: results [success,
                // mismatch, unchecked] return the mismatch code, while [success, unchecked,
                // mismatch] return null.
                if (!item.IsComplete())
                    return null;        // 未チェック
                if (item.IsError())
                    return item.Result; // 失敗
            }

            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// ハッシュ値情報読込み
        /// </summary>
        /// <returns>エラーID</returns>
        public BesErrorID ReadHashInfoNonAV()
        {
            // Starts from empty so a failed read leaves no partial entries behind.
            clearNonAVResult();
            if (string.IsNullOrEmpty(_nonAVbookmarkFile))
                return BesErrorID.ErrorContentsFileName;

            // ブックマークファイルから取得
            if (_isFixedSecurity)
            {
                List<FileFixedSecurityInfo> fixedSecurityInfoList;
                // Fixed-security bookmarks list several files, each with its own expected hash.
                if (!ICV_XML_Parser.GetFixedSecurityHashInfoFromBookmark(_nonAVbookmarkFile, out fixedSecurityInfoList))
                {
                    clearNonAVResult();
                    return BesErrorID.ErrorFileRead;
                }
                //非動画ファイルを取得する
                foreach (FileFixedSecurityInfo item in fixedSecurityInfoList)
                {
                    // The additional extension is appended so the entry name matches the file name
                    // on disk in _nonAVFileList.
                    _nonAVResultList.Add(new FileIntegrityCheckInfo(item.FileName + _nonAVadditionalFileExt, item.Hash));
                }
            }
            else
            {
                string hash;    // ブックマークファイルのハッシュ値
                string file;    // データファイル名
                // Other bookmarks carry one data file name and one expected hash, which gives a
                // single entry.
                if (!ICV_XML_Parser.GetOtherHashInfoFromBookmark(_nonAVbookmarkFile, out hash, out file))
                {
                    clearNonAVResult();
                    return BesErrorID.ErrorFileRead;
                }

                // A null hash from the parser stays null here and later fails the comparison in
                // checkNonAVStream.
                _nonAVResultList.Add(new FileIntegrityCheckInfo(file + _nonAVadditionalFileExt, hash));
            }

            // 以下は後で作成する
            _nonAVbookmarkResult = new FileIntegrityCheckInfo(System.IO.Path.GetFileName(_nonAVbookmarkFile), "");

            // ファイル数と動画以外ファイルの数を合せる
            if (_nonAVFileList.Length != _nonAVResultList.Count)
            {
                // Example: the bookmark lists three files but only two paths were given. The
                // entries are then discarded, including the bookmark marker, and
                // ErrorContentsFileName is returned.
                clearNonAVResult();
                return BesErrorID.ErrorContentsFileName;
            }

            // On success _nonAVbookmarkResult is non-null with an empty hash. It serves as the
            // marker that reading succeeded for the check, progress and completion methods.
            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// 非AV次のストリームの整合性チェック
        /// </summary>
        public BesErrorID CheckNonAVNextStream()
        {
            // Checks one file per call. Unlike CheckNonAV, it does not reset hashCreator, so a
            // running background creator keeps serving later calls.
            BesErrorID err = BesErrorID.ErrorSuccess;
            if (_nonAVbookmarkResult == null || _nonAVbookmarkResult.FileName == null)
                // ブックマーク情報がない（ハッシュ値情報読込みでExceptionあり）
                return BesErrorID.ErrorGenericElse;

            // Takes the first unchecked entry in bookmark order. A failed entry counts as checked,
            // so a failure is not retried.
            FileIntegrityCheckInfo nonAV = _nonAVResultList.Find(delegate(FileIntegrityCheckInfo item) { return item.IsComplete() == false; });
            if (nonAV == null)
                // 全て終わっている
                return BesErrorID.ErrorSuccessNoNeed;

            // ハッシュ値作成とハッシュ値との比較
            try
            {
                // Size checking is forced on here, so a file larger than its hashed content fails.
                checkNonAVStream(nonAV, true, out err);
            }
            catch (Exception ex)
            {
                if (BesErrorUtl.IsSuccess(err))
                    err = BesErrorID.ErrorGenericElse;

                // イベントログに出力
                String fileName = System.IO.Path.GetFileName(nonAV.FileName) == null ? "" : System.IO.Path.GetFileName(nonAV.FileName);
                BesOutputLog.OutputElseEventLog(
                    BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>IntegrityCheckClass.IntegrityCheck.Exception"), ex.Message + ",[" + fileName + "]"),
                    false);
            }
            finally
            {
                // After each step the result stays null until every entry is checked or one has
                // failed.
                _resultNonAV = getEventResultNonAV();
            }

            return getErrorIDForIntegrityCheck(err);
        }

        /// <summary>
        /// 進捗取得
        /// </summary>
        /// <returns>進捗[%]</returns>
        public int GetProgressNonAV()
        {
            try
            {
                // Percent done, with the bookmark marker counted as one more unit. The marker's
                // own Result is not set on this path, so it counts in total but not in complete.
                // Example: three files with two checked give 100 * 2 / 4 = 50; once _resultNonAV
                // is set the method returns 100 instead.
                if (_nonAVbookmarkResult == null)
                    return 0;   // ハッシュ値情報読込み中
                if (_resultNonAV != null)
                    return 100;     // イベントログ判定でエラー

                if (_nonAVResultList.Exists(delegate(FileIntegrityCheckInfo item) { return item.IsError(); }) ||
                    (_nonAVbookmarkResult != null && _nonAVbookmarkResult.IsError()))
                    return 100;     // 整合性チェックに失敗

                // total is at least 1 here, because the marker is non-null at this point.
                int total = _nonAVResultList.Count + (_nonAVbookmarkResult == null ? 0 : 1);
                int complete = _nonAVResultList.FindAll(delegate(FileIntegrityCheckInfo item) { return item.IsComplete(); }).Count +
                    (_nonAVbookmarkResult == null || !_nonAVbookmarkResult.IsComplete() ? 0 : 1);
                // Integer division rounds down: 1 of 3 units gives 33.
                return 100 * complete / total;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// 完了したかどうか
        /// </summary>
        public bool IsCompleteNonAV()
        {
            // True once a result has been judged, whether it is a success or a failure.
            if (_nonAVbookmarkResult == null)
                return false;           // ハッシュ値情報読込み中
            if (_resultNonAV != null)
                return true;            // イベントログ判定済み

            return false;               // 未チェックあり
        }

        /// <summary>
        /// Returns the first path whose file name equals fileName ignoring case, or null. A null
        /// list throws inside the try and also yields null.
        /// </summary>
        private string getFilePath(string fileName)
        {
            try
            {
                foreach (string file in _nonAVFileList)
                {
                    if (System.IO.Path.GetFileName(file).Equals(fileName, StringComparison.OrdinalIgnoreCase))
                        return file;
                }
            }
            catch
            { }
            return null;
        }

        /// <summary>
        /// Resolves the file's path, obtains its SHA-256 digest and hashed size, checks the size on
        /// disk, then compares the digest in hex with the expected hash. Failures are raised as
        /// exceptions with err set first. The finally stores the mapped err as the entry's Result,
        /// which marks the entry checked.
        /// </summary>
        private void checkNonAVStream(FileIntegrityCheckInfo nonAV, bool checkSize, out BesErrorID err)
        {
            err = BesErrorID.ErrorSuccess;

            try
            {
                // ファイル名からファイルパスを取得する
                string av = getFilePath(nonAV.FileName);
                if (string.IsNullOrEmpty(av))
                {
                    err = BesErrorID.ErrorContentsFileName;
                    throw new Exception(string.Format("File not exists.{0}", nonAV.FileName));
                }

                long fileSize;
                byte[] key;
                // The background creator is used only when it is tracking this exact path;
                // otherwise the file is hashed now on the calling thread.
                if (hashCreator == null || !((NonAVHashCreator)hashCreator).Contains(av))
                {
                    // ビューワなどから呼ばれた場合（hashCreatorがnull）・・・すぐにハッシュ値を作成する
                    if (!NonAVHashCreator.CreateHashCodeNonAV(av, out fileSize, out key, out err))
                        throw new Exception("Cannot create hash code." + nonAV.FileName);
                }
                else
                {
                    // プレイヤーから呼ばれた場合・・・現在計算中かもしれないので、ウェイトして、計算結果を返す
                    if (!((NonAVHashCreator)hashCreator).WaitFileCompleteAndGetNonAVHashCode(av, out fileSize, out key, out err))
                        throw new Exception("Cannot create hash code." + nonAV.FileName);
                }
                // Stored before the size check, so the caller's fileSize array shows the hashed
                // size even when the size check fails.
                nonAV.FileSize = fileSize;
                nonAV.Key = key;

                //　ファイルサイズチェック処理
                try
                {
                    var fi = new System.IO.FileInfo(av);
                    // A file on disk shorter than the hashed size always fails; a longer one fails
                    // only when checkSize is true. Example: 1,000 hashed bytes with 1,200 on disk
                    // pass with checkSize false and fail with it true.
                    if ((fi.Length < fileSize) || (checkSize && (fileSize < fi.Length)))
                    {
                        err = BesErrorID.ErrorContentsFileSizeError;
                        throw new Exception(string.Format("Not match size.{0},{1},{2}", nonAV.FileName, fileSize, fi.Length));
                    }
                }
                catch (Exception ex)
                {
                    // The mismatch above already set ErrorContentsFileSizeError. Any other
                    // exception, such as one from FileInfo, becomes ErrorContentsFileSizeCheck.
                    // Both are rethrown so the outer finally records them.
                    if (BesErrorUtl.IsSuccess(err))
                        err = BesErrorID.ErrorContentsFileSizeCheck;

                    throw new Exception("File size check error." + ex.Message);
                }

                // getHexString gives two uppercase digits per byte and the comparison ignores
                // case, so a lowercase expected hash also matches. An empty or null expected hash
                // fails.
                if (string.IsNullOrEmpty(nonAV.Hash) ||
                    !nonAV.Hash.Equals(getHexString(nonAV.Key), StringComparison.OrdinalIgnoreCase))
                {
                    err = BesErrorID.ErrorContentsCannotAgreeWithHashCode;
                    throw new Exception(string.Format("Cannot agree with hash code.{0},nonAV.Hash=[{1}],hash=[{2}]",
                        nonAV.FileName, nonAV.Hash ?? "", getHexString(nonAV.Key)));
                }
            }
            finally
            {
                // err is still ErrorSuccess when nothing threw, so a passing file gets
                // ErrorSuccess here.
                nonAV.Result = getErrorIDForIntegrityCheck(err);
            }
        }

        /// <summary>
        /// 非AV非同期HASH作成を行う
        /// </summary>
        /// <param name="stream">非AVストリーム群</param>
        public void StartAsyncNonAVHashCreate(string[] stream)
        {
            // Sorted so that list position reflects processing order.
            // WaitFileCompleteAndGetNonAVHashCode relies on this to decide whether the thread has
            // reached a file. The default string sort is used.
            var list = new List<string>(stream);
            list.Sort();     // 名前順にソートして末尾ほど後に処理されるようにする（ソート順は通常のstring比較）
            ResetHashCreator();
            hashCreator = new NonAVHashCreator(list.ToArray());
            // With retry off, a waiter whose file was not hashed by the thread gets a failure
            // instead of a synchronous re-hash.
            hashCreator.RetrySync = false;
            hashCreator.Start();
        }

        /// <summary>
        /// 非AV BookmarkFileにストリームのハッシュ値を書き込む
        /// </summary>
        /// <param name="bookmarkPath">非AV非AV BookmarkFile</param>
        /// <param name="stream">非AVストリーム</param>
        public BesErrorID WriteOtherHash(string bookmarkPath, string streamPath)
        {
            // Fills in the bookmark's hash only when it has none, computing the SHA-256 of
            // streamPath; an existing hash is left untouched. Any failure, including a missing
            // tag, is logged, clears the non-AV results, and returns ErrorContents.
            try
            {
                string hash;    // ブックマークファイルのハッシュ値
                string file;    // データファイル名
                if (!ICV_XML_Parser.GetOtherHashInfoFromBookmark(bookmarkPath, out hash, out file))
                    throw new Exception("Cannot find xml tag." + streamPath);
                if (hash == null)
                {
                    long fileSize;
                    byte[] key;
                    BesErrorID errid;
                    if (!NonAVHashCreator.CreateHashCodeNonAV(streamPath, out fileSize, out key, out errid))
                        throw new Exception("Cannot create hash code." + streamPath);
                    // Writes the uppercase hex form, which is the same form checkNonAVStream
                    // compares against.
                    if (!ICV_XML_Parser.SetOtherHashInfoToBookmark(bookmarkPath, getHexString(key)))
                        throw new Exception("Cannot write hash code to bookmark file.");
                }
            }
            catch (Exception e)
            {
                clearNonAVResult();
                BesOutputLog.OutputError(e.Message);
                return BesErrorID.ErrorContents;
            }

            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// 固定セキュリティBookmarkFileにストリームのハッシュ値を書き込む
        /// </summary>
        /// <param name="bookmarkPath">BWCのBookmarkFile</param>
        /// <param name="stream">MP4ストリーム</param>
        public BesErrorID WriteFixedSecurityHash(string bookmarkPath, List<string> streamPath)
        {
            // Only bookmark entries lacking a hash trigger hashing. cnt advances only on those
            // entries, so the n-th hashless entry hashes streamPath[n], which is written to the
            // bookmark together with that path. Example: entries [has hash, none, none] with paths
            // [p0, p1] hash p0 and then p1.
            try
            {
                List<FileFixedSecurityInfo> fixedSecurityInfoList;
                if (!ICV_XML_Parser.GetFixedSecurityHashInfoFromBookmark(bookmarkPath, out fixedSecurityInfoList))
                    throw new Exception("Cannot find xml tag." + streamPath[0]);

                int cnt = 0;
                foreach (FileFixedSecurityInfo item in fixedSecurityInfoList)
                {
                    if (item.Hash == null)
                    {
                        long fileSize;
                        byte[] key;
                        BesErrorID errid;
                        if (!NonAVHashCreator.CreateHashCodeNonAV(streamPath[cnt], out fileSize, out key, out errid))
                            throw new Exception("Cannot create hash code." + streamPath[cnt]);
                        if (!ICV_XML_Parser.SetFixedSecurityHashInfoToBookmark(bookmarkPath, streamPath[cnt],getHexString(key)))
                            throw new Exception("Cannot write hash code to bookmark file.");
                        cnt++;
                    }
                }
            }
            catch (Exception e)
            {
                clearNonAVResult();
                BesOutputLog.OutputError(e.Message);
                return BesErrorID.ErrorContents;
            }

            return BesErrorID.ErrorSuccess;
        }
        #endregion

        #region AV3用
        /// <summary>
        /// Paths of the AV3 stream files. Entries in _av3ResultList come from the meta contents and
        /// are matched to these paths by file name.
        /// </summary>
        private string[] _av3FileList = null;                           // AV3ファイルリスト
        private string[] _metaFileList = null;                          // METAファイルリスト
        private string _bookmarkFile = null;                            // ブックマークファイル
        /// <summary>
        /// Decided by isBackground from the event ID. In background mode there is exactly one meta
        /// file and no bookmark or event-level check.
        /// </summary>
        private bool _isBackGround = false;                             // バックグラウンド制御かどうか
        private ContentsKind _cKind;                                    // コンテンツ種別
        /// <summary>
        /// Certificate key data and its exponent, read from the first stream file by
        /// GetMP4CertData. They feed CompareHashCodeMP4 and stay null for content kinds that do not
        /// read them.
        /// </summary>
        private byte[] _cers = null;                                    // 証明書データ
        private byte[] _exp = null;                                     // 証明書指数部データ
        private FileIntegrityCheckInfo _bookmarkResult = null;          // ブックマークの処理結果
        private BesErrorID? _result = null;                             // 整合性チェック結果
        private Thread _thread = null;                                  // スレッドハンドル
        private string _additionalFileExt = string.Empty;                           // 追加拡張子
        /// <summary>
        /// Filled by readMetaFileAndSetAv3FileList while meta files are read, not from
        /// _av3FileList.
        /// </summary>
        private List<FileIntegrityCheckInfo> _av3ResultList = new List<FileIntegrityCheckInfo>();     // AV3の処理結果リスト
        private List<FileIntegrityCheckInfo> _metaResultList = new List<FileIntegrityCheckInfo>();     // METAの処理結果リスト
        /// <summary>
        /// Set to the kind of the last meta file read; compareHashCode uses it to choose the
        /// comparison routine.
        /// </summary>
        private ICV_XML_Parser.XmlFileKind _fileKind = ICV_XML_Parser.XmlFileKind.Other;                    // 生成段階判定
        /// <summary>
        /// -1 until GetMP4CertData succeeds; after that it holds the exponent length that call
        /// returned.
        /// </summary>
        private int _expLen = -1;                                       // 証明書指数部バイト数
        public List<FileIntegrityCheckInfo> Av3Result { get { return _av3ResultList; } }
        public List<FileIntegrityCheckInfo> MetaResult { get { return _metaResultList; } }

        /// <summary>
        /// 整合性チェック結果
        /// </summary>
        public BesErrorID Result
        {
            get
            {
                // Same convention as ResultNonAV: null, meaning not yet judged, reads as
                // ErrorGenericElse.
                if (_result == null)
                    return BesErrorID.ErrorGenericElse;
                else
                    return (BesErrorID)_result;
            }
        }
        
        /// <summary>
        /// 初期化
        /// </summary>
        public bool Initialize()
        {
            // Gets the IngestChecker instance early so its native library is loaded before
            // checking begins. Returns false if that yields null or throws.
            try
            {
                //DLL読み込みを先に発生させる
                var tmp = IngestChecker.GetInstance();
                if (tmp == null)
                    return false;
                else
                    return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// AV3追加
        /// </summary>
        /// <param name="cKind">コンテンツ種別</param>
        /// <param name="stream">AV3ストリーム</param>
        /// <param name="meta">AV3メタ</param>
        /// <param name="bookmark">ブックマーク</param>
        public void SetInfo(ContentsKind cKind, string[] stream, string[] meta, string bookmark)
        {
            // Also drops certificate data from a previous content set, so ReadHashInfo reads it
            // again for the new files.
            _av3FileList = stream;
            _metaFileList = meta;
            _bookmarkFile = bookmark;
            _additionalFileExt = string.Empty;
            _cKind = cKind;
            _cers = null;
            _exp = null;
            _expLen = -1;
            clearAV3Result();
        }

        /// <summary>
        /// AV3追加
        /// </summary>
        /// <param name="cKind">コンテンツ種別</param>
        /// <param name="stream">AV3ストリーム</param>
        /// <param name="meta">AV3メタ</param>
        /// <param name="bookmark">ブックマーク</param>
        /// <param name="additionalExt">追加拡張子</param>
        public void SetInfo(ContentsKind cKind, string[] stream, string[] meta, string bookmark, string additionalExt)
        {
            SetInfo(cKind, stream, meta, bookmark);
            // Set after the four-argument overload, which resets it to empty.
            _additionalFileExt = additionalExt ?? string.Empty;
        }

        /// <summary>
        /// 結果クリア
        /// </summary>
        private void clearAV3Result()
        {
            // Unlike the non-AV clear, this also resets the overall result and the background
            // flag.
            _isBackGround = false;
            _av3ResultList.Clear();
            _metaResultList.Clear();
            _bookmarkResult = null;
            _result = null;
        }

        /// <summary>
        /// Runs Check(true, ...) on a background thread; results are read through Result,
        /// IsComplete and GetProgress.
        /// </summary>
        public bool StartAsyncCheck()
        {
            try
            {
                _thread = new Thread(check);
                _thread.Name = "Integrity Check Thread (IntegrityChecker)";
                _thread.IsBackground = true;
                _thread.Start();
                return true;
            }
            catch
            {
                _thread = null;
                return false;
            }
        }

        private void check()
        {
            long[] fileSize;
            Check(true, out fileSize);
        }

        /// <summary>
        /// AV3整合性チェック
        /// </summary>
        /// <param name="checkSize">サイズチェック有無</param>
        /// <param name="fileSize">検証中ファイルサイズ</param>
        public BesErrorID Check(bool checkSize, out long[] fileSize)
        {
            // Mirrors CheckNonAV with two more stages: meta files are checked after the streams,
            // then the event-level digest unless in background mode. When isSkipIC is true the
            // method returns success before reading anything, and the finally still runs.
            BesErrorID err = BesErrorID.ErrorSuccess;
            fileSize = null;

            try
            {
                // メタなしCVPのビューワ再生で、Exceptionを発生させない
                if (isSkipIC())
                    return getErrorIDForIntegrityCheck(err);

                // ブックマーク読込み
                err = ReadHashInfo();
                if (!BesErrorUtl.IsSuccess(err))
                    throw new Exception("Cannot read hash info.");
                if (this.abortAsyncHashCreate)
                    return BesErrorID.ErrorSuccessCancel;

                // ハッシュ値作成とハッシュ値との比較
                foreach (FileIntegrityCheckInfo av3 in _av3ResultList)
                {
                    // The first failing stream throws out of the loop, skipping the remaining
                    // streams, the metas and the event check. The catch and finally then record
                    // and judge the results.
                    checkStream(av3, checkSize, out err);
                    if (this.abortAsyncHashCreate)
                        return BesErrorID.ErrorSuccessCancel;
                }
                foreach (FileIntegrityCheckInfo meta in _metaResultList)
                {
                    // Meta checks fill each meta entry's Key, which checkEvent needs.
                    checkMeta(meta, out err);
                    if (this.abortAsyncHashCreate)
                        return BesErrorID.ErrorSuccessCancel;
                }
                // Must follow the meta loop, because the event digest is computed from the meta
                // Keys.
                if (!_isBackGround)
                    checkEvent(out err);     // イベント全体の整合性チェック
                if (this.abortAsyncHashCreate)
                    return BesErrorID.ErrorSuccessCancel;

                // ファイルサイズを作成
                fileSize = new long[_av3FileList.Length];
                for (int i = 0; i < _av3FileList.Length; i++)
                {
                    // Same name lookup as in CheckNonAV: a path with no entry from the meta gets
                    // -1.
                    FileIntegrityCheckInfo info = _av3ResultList.Find(delegate(FileIntegrityCheckInfo item) { return item.FileName.Equals(System.IO.Path.GetFileName(_av3FileList[i]), StringComparison.OrdinalIgnoreCase); });
                    fileSize[i] = info == null ? -1 : info.FileSize;
                }
            }
            catch (Exception ex)
            {
                // Only a successful err is replaced, so the detailed code survives.
                if (BesErrorUtl.IsSuccess(err))
                    err = BesErrorID.ErrorGenericElse;

                // イベントログに出力
                BesOutputLog.OutputElseEventLog(
                    BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>IntegrityCheckClass.IntegrityCheck.Exception"), ex.Message + ",[" + getEventID() + "]"),
                    false);
            }
            finally
            {
                // The creator is dropped before judging, so it does not outlive the check.
                ResetHashCreator();
                _result = getEventResult();
            }

            return getErrorIDForIntegrityCheck(err);
        }

        private BesErrorID? getEventResult()
        {
            // Stream entries are scanned first, then metas, then the bookmark. The first unchecked
            // item gives null and the first failure gives its code. An empty meta list means
            // reading failed or never happened.
            if (_metaResultList.Count == 0)
                return BesErrorID.ErrorGenericElse;     // イベント情報がない（ハッシュ値情報読込みでExceptionあり）

            foreach (FileIntegrityCheckInfo item in _av3ResultList)
            {
                if (!item.IsComplete())
                    return null;        // 未チェック
                if (item.IsError())
                    return item.Result; // 失敗
            }

            foreach (FileIntegrityCheckInfo item in _metaResultList)
            {
                if (!item.IsComplete())
                    return null;        // 未チェック
                if (item.IsError())
                    return item.Result; // 失敗
            }

            // Background mode has no bookmark entry, so success depends only on the streams and
            // metas.
            if (!_isBackGround)
            {
                if (_bookmarkResult == null)
                    return BesErrorID.ErrorGenericElse;     // ブックマーク情報がない（ハッシュ値情報読込みでExceptionあり）
                if (!_bookmarkResult.IsComplete())
                    return null;        // 未チェック
                if (_bookmarkResult.IsError())
                    return _bookmarkResult.Result;  // 失敗
            }

            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// ハッシュ値情報読込み
        /// </summary>
        /// <returns>エラーID</returns>
        public BesErrorID ReadHashInfo()
        {
            // Builds the expected-hash entries for streams, metas and, outside background mode,
            // the bookmark. It also loads certificate data where the content kind needs it. A
            // failure after parsing has begun clears the partial entries.
            clearAV3Result();
            if (_metaFileList == null || _metaFileList.Length == 0)
                return BesErrorID.ErrorContentsFileName;

            // Decided here rather than in SetInfo because it depends on the meta file name and the
            // additional extension.
            _isBackGround = isBackground();
            // Background mode reads one meta file directly, without a bookmark.
            if (_isBackGround)
            {
                // バックグラウンド制御
                if (1 != _metaFileList.Length)
                    return BesErrorID.ErrorContentsFileName;

                // In background mode only Mk4Contents reads certificate data; Bwc4Contents reads
                // it only in the normal branch below.
                if (_cKind == ContentsKind.Mk4Contents)
                {
                    // Mk04の場合のみ、MP4から証明書データ、証明書指数部データを取得しておく
                    if (_av3FileList == null || _av3FileList.Length == 0)
                        return BesErrorID.ErrorContentsFileName;
                    string mp4File = _av3FileList[0];
                    byte[] certData = null;
                    byte[] expData = null;
                    int expLen = 0;
                    // The first stream path is the certificate source.
                    if (!BesErrorUtl.IsSuccess(this.GetMP4CertData(mp4File, out certData, out expData, out expLen)))
                        return BesErrorID.ErrorContentsIntegrityCheck;
                    this._cers = certData;
                    this._exp = expData;
                    this._expLen = expLen; // 内部処理用に保持しておく
                }

                // メタから、メタハッシュとAV3ファイル名を取得
                string metahash;
                // Fills _av3ResultList from the meta and returns the meta's own expected hash.
                if (!readMetaFileAndSetAv3FileList(_metaFileList[0], out metahash))
                {
                    clearAV3Result();
                    return BesErrorID.ErrorFileRead;
                }

                // 検証用ファイル情報にキーを登録
                _metaResultList.Add(new FileIntegrityCheckInfo(System.IO.Path.GetFileName(_metaFileList[0]), metahash));
            }
            else
            {
                // 従来制御
                string bookmarkhash;    // ブックマークファイルのハッシュ値
                List<string> metaList;  // メタファイル名リスト

                // Certificate data comes from the first stream path, as in the background branch.
                if (_cKind == ContentsKind.Bwc4Contents || _cKind == ContentsKind.Mk4Contents)
                {
                    // Bwc04/Mk04の場合のみ、MP4取得対象からMP4を抽出する
                    if (_av3FileList == null || _av3FileList.Length == 0)
                        return BesErrorID.ErrorContentsFileName;
                    string mp4File = _av3FileList[0];
                    byte[] certData = null;
                    byte[] expData = null;
                    int expLen = 0;
                    if (!BesErrorUtl.IsSuccess(this.GetMP4CertData(mp4File, out certData, out expData, out expLen)))
                        return BesErrorID.ErrorContentsIntegrityCheck;
                    this._cers = certData;
                    this._exp = expData;
                    this._expLen = expLen; // 内部処理用に保持しておく
                }
                // ブックマークファイルから取得
                if (string.IsNullOrEmpty(_bookmarkFile))
                    return BesErrorID.ErrorContentsFileName;
                // Reads the bookmark's expected event hash and the list of meta file names. Each
                // name, plus the additional extension, becomes a meta entry without a hash; that
                // hash is filled from the meta itself below.
                if (!ICV_XML_Parser.GetHashInfoFromBookmark(_bookmarkFile, true, true, true, out bookmarkhash, out metaList))
                {
                    clearAV3Result();
                    return BesErrorID.ErrorFileRead;
                }

                // 検証用ファイル情報にキーを登録（メタファイルの数だけ）
                foreach (string item in metaList)
                    _metaResultList.Add(new FileIntegrityCheckInfo(item + _additionalFileExt));

                // 以下は後で作成する
                _bookmarkResult = new FileIntegrityCheckInfo(System.IO.Path.GetFileName(_bookmarkFile), bookmarkhash);

                // メタファイルとAV3ファイルリストを取得する
                foreach (var meta in _metaResultList)
                {
                    // Every meta named in the bookmark must be among the given meta paths; one
                    // missing meta rejects the whole set.
                    string metaPath = getFilePath(meta.FileName, false);
                    if (string.IsNullOrEmpty(metaPath))
                    {
                        clearAV3Result();
                        return BesErrorID.ErrorContentsFileName;
                    }

                    string metahash;
                    if (!readMetaFileAndSetAv3FileList(metaPath, out metahash))
                    {
                        clearAV3Result();
                        return BesErrorID.ErrorFileRead;
                    }

                    // The meta's expected hash is taken from the meta file itself. Reading the
                    // meta also appends its stream entries.
                    meta.Hash = metahash;
                }
            }

            // ファイル数・メタファイル数を合せる
            if (_av3FileList.Length != _av3ResultList.Count || _metaFileList.Length != _metaResultList.Count)
            {
                // Example: two stream paths were given while the metas list three streams, or the
                // bookmark names a different number of metas than were given. Either case clears
                // everything and returns ErrorContentsFileName.
                clearAV3Result();
                return BesErrorID.ErrorContentsFileName;
            }

            return BesErrorID.ErrorSuccess;
        }
        /// <summary>
        /// VPU(metaHash3有)CVPの場合、ファイルが不足していればスキップ
        /// </summary>
        /// <param name="meta"></param>
        /// <returns></returns>
        private bool isSkipIC()
        {
            // True only for Mk3Contents whose first meta is recognised by isVPU4000Meta and when
            // no stream paths were given; Check then returns success without verifying anything.
            if (_metaFileList == null || _metaFileList.Length == 0)
                return false;

            if (_cKind == ContentsKind.Mk3Contents && ICV_XML_Parser.isVPU4000Meta(_metaFileList[0]))
            {
                if (_av3FileList == null || _av3FileList.Length == 0)
                    return true;    //AV3ファイル名比較はなしとする
            }

            return false;
        }

        #region MP4作成者証明書用 データ取得処理
        /// <summary>
        /// MP4から証明書データ及び指数部バイト数を抽出する
        /// </summary>
        /// <param name="mp4File"></param>
        /// <param name="certData"></param>
        /// <param name="certExpData"></param>
        /// <param name="certExpLen"></param>
        /// <returns></returns>
        private BesErrorID GetMP4CertData(string mp4File, out byte[] certData, out byte[] certExpData, out int certExpLen)
        {
            // OUT初期化
            certData = null;
            certExpData = null;
            certExpLen = -1;
            // 処理変数初期化
            IproEvVerifyWrapper.MP4VerifyerWrapper mp4Verifyer = new IproEvVerifyWrapper.MP4VerifyerWrapper();

            // Opens the stream file through MP4VerifyerWrapper to read the public key stored in
            // it. The out values are set only after both calls succeed. Any failure returns
            // ErrorFileRead, and the wrapper is disposed in the finally.
            try
            {
                // キーが含まれているMP4ファイルを設定
                if (mp4Verifyer.SetPublicKeyByMP4File(mp4File) != IproEvVerifyWrapper.MP4VerifyResultW.MP4_RESULT_SUCCESS)
                    return BesErrorID.ErrorFileRead;

                //MP4ファイル内に保存されている署名検証用の公開鍵を取得
                byte[] publicKey = new byte[256];
                // Fixed capacities passed to GetPublicKey: 256 bytes for the key and 8 for the
                // exponent.
                byte[] publicKeyExp = new byte[8];
                int publicKeyExpLength = publicKeyExp.Length;
                // publicKeyExpLength goes in as the buffer capacity and is passed by reference.
                // Whatever value it holds afterwards is stored as certExpLen, which
                // CompareHashCodeMP4 later receives.
                if (mp4Verifyer.GetPublicKey(publicKey, publicKey.Length, publicKeyExp, ref publicKeyExpLength) != IproEvVerifyWrapper.MP4VerifyResultW.MP4_RESULT_SUCCESS)
                    return BesErrorID.ErrorFileRead;

                // データ貸し出し
                certData = publicKey;
                certExpData = publicKeyExp;
                certExpLen = publicKeyExpLength;

                return BesErrorID.ErrorSuccess;
            }
            catch (Exception)
            {
                return BesErrorID.ErrorFileRead;
            }
            finally
            {
                // オブジェクト終了処理
                if (mp4Verifyer != null)
                {
                    mp4Verifyer.Dispose();
                    mp4Verifyer = null;
                }
            }
        }
        #endregion

        /// <summary>
        /// AV3次のストリームの整合性チェック
        /// </summary>
        public BesErrorID CheckNextStream()
        {
            // Checks the next unchecked stream entry; see checkNextFile.
            return checkNextFile(true);
        }

        /// <summary>
        /// AV3次のメタの整合性チェック
        /// </summary>
        /// <returns></returns>
        public BesErrorID CheckNextMeta()
        {
            return checkNextFile(false);
        }

        /// <summary>
        /// One-step check shared by CheckNextStream and CheckNextMeta. An empty meta list returns
        /// ErrorGenericElse, and a list with no unchecked entry returns ErrorSuccessNoNeed.
        /// hashCreator is left running.
        /// </summary>
        private BesErrorID checkNextFile(bool isAv3)
        {
            BesErrorID err = BesErrorID.ErrorSuccess;
            if (_metaResultList.Count == 0)
                return BesErrorID.ErrorGenericElse;     // 「イベント情報がない（ハッシュ値情報読込みでExceptionあり）」もしくは、「BWC/CVP/イベント以外は何もしない」

            // Order follows insertion in ReadHashInfo: meta contents for streams, and the bookmark
            // or the single meta for metas.
            FileIntegrityCheckInfo info = (isAv3 ? _av3ResultList : _metaResultList).Find(delegate(FileIntegrityCheckInfo item) { return item.IsComplete() == false; });
            if (info == null)
                return BesErrorID.ErrorSuccessNoNeed;     // 全て終わっている

            // ハッシュ値作成とハッシュ値との比較
            try
            {
                // Streams are always size-checked strictly here.
                if (isAv3)
                    checkStream(info, true, out err);
                else
                    checkMeta(info, out err);
            }
            catch (Exception ex)
            {
                if (BesErrorUtl.IsSuccess(err))
                    err = BesErrorID.ErrorGenericElse;

                // イベントログに出力
                BesOutputLog.OutputElseEventLog(
                    BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>IntegrityCheckClass.IntegrityCheck.Exception"), ex.Message + ",[" + getEventID() + "]"),
                    false);
            }
            finally
            {
                // Re-judged after each step; the result stays null while anything remains
                // unchecked.
                _result = getEventResult();
            }

            return getErrorIDForIntegrityCheck(err);
        }

        /// <summary>
        /// AV3イベント全体の整合性チェック
        /// </summary>
        public BesErrorID CheckEvent()
        {
            // Runs the event-level check on its own. It must come after every meta has been
            // checked, because it hashes the meta Keys. In background mode there is no event
            // check, and ErrorSuccessNoNeed is returned.
            BesErrorID err = BesErrorID.ErrorSuccess;
            if (!_isBackGround && _bookmarkResult == null)
                return BesErrorID.ErrorGenericElse;     // ブックマーク情報がない（ハッシュ値情報読込みでExceptionあり）
            if (_isBackGround)
                return BesErrorID.ErrorSuccessNoNeed;

            try
            {
                checkEvent(out err);
            }
            catch (Exception ex)
            {
                if (BesErrorUtl.IsSuccess(err))
                    err = BesErrorID.ErrorGenericElse;

                // イベントログに出力
                BesOutputLog.OutputElseEventLog(
                    BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>IntegrityCheckClass.IntegrityCheck.Exception"), ex.Message + ",[" + getEventID() + "]"),
                    false);
            }
            finally
            {
                _result = getEventResult();
            }

            return getErrorIDForIntegrityCheck(err);
        }

        /// <summary>
        /// 進捗取得
        /// </summary>
        /// <returns>進捗[%]</returns>
        public int GetProgress()
        {
            try
            {
                // The units are every stream entry, every meta entry, and the bookmark entry if
                // present; the bookmark entry completes when checkEvent records its result.
                // Example: four streams, one meta and a bookmark, with all streams and the meta
                // checked, give 100 * 5 / 6 = 83.
                if (_metaResultList.Count == 0)
                    return 0;   // ハッシュ値情報読込み中
                if (_result != null)
                    return 100;     // イベントログ判定でエラー

                if (_av3ResultList.Exists(delegate (FileIntegrityCheckInfo item) { return item.IsError(); }) ||
                    _metaResultList.Exists(delegate (FileIntegrityCheckInfo item) { return item.IsError(); }) ||
                    (_bookmarkResult != null && _bookmarkResult.IsError()))
                    return 100;     // 整合性チェックに失敗

                int total = _av3ResultList.Count + _metaResultList.Count + (_bookmarkResult == null ? 0 : 1);
                int complete =
                    _av3ResultList.FindAll(delegate(FileIntegrityCheckInfo item) { return item.IsComplete(); }).Count +
                    _metaResultList.FindAll(delegate(FileIntegrityCheckInfo item) { return item.IsComplete(); }).Count +
                    (_bookmarkResult == null || !_bookmarkResult.IsComplete() ? 0 : 1);
                return 100 * complete / total;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// 完了したかどうか
        /// </summary>
        public bool IsComplete()
        {
            // Same meaning as IsCompleteNonAV: true once judged, whatever the outcome.
            if (_metaResultList.Count == 0)
                return false;           // ハッシュ値情報読込み中
            if (_result != null)
                return true;            // イベントログ判定済み

            return false;               // 未チェックあり
        }

        /// <summary>
        /// バックグラウンド制御かどうか
        /// </summary>
        /// <returns>バックグラウンド制御かどうか</returns>
        private bool isBackground()
        {
            // True when the second-to-last character of the event ID is 'B', ignoring case.
            // Example: the event ID "XY01B7" gives true. An ID shorter than two characters throws
            // and gives false.
            if (_metaFileList == null || _metaFileList.Length == 0)
                return false;

            try
            {
                string evID = getEventID();
                char secondLastDigit = evID[evID.Length - 2];
                return secondLastDigit.ToString().Equals("B", StringComparison.OrdinalIgnoreCase);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Derives the event ID from the first meta path. It removes the additional extension if
        /// one is set, then the file extension, then the last 23 characters. Example: a
        /// 30-character name leaves its first 7 characters. A name shorter than 23 characters
        /// throws, and the full first path is returned.
        /// </summary>
        private string getEventID()
        {
            if (_metaFileList == null || _metaFileList.Length == 0)
                return string.Empty;

            try
            {
                string file = _metaFileList[0];
                if (!string.IsNullOrEmpty(_additionalFileExt))
                    file = DirFileUtil.RemoveFileExtention(file, _additionalFileExt);
                file = System.IO.Path.GetFileNameWithoutExtension(file);
                return file.Substring(0, file.Length - 23); // 刻印日時部を削除
            }
            catch
            {
                return _metaFileList[0];
            }
        }

        /// <summary>
        /// Reads one meta file: its own expected hash, the stream names with their expected hashes,
        /// and its kind, which overwrites _fileKind. Names get the additional extension appended.
        /// </summary>
        private bool readMetaFileAndSetAv3FileList(string metafile, out string metahash)
        {
            List<FileRecInfo> av3List;
            ICV_XML_Parser.XmlFileKind avFileKind;
            if (!ICV_XML_Parser.GetHashInfoFromMeta(metafile, out metahash, out av3List, out avFileKind))
                return false;

            _fileKind = avFileKind;
            foreach (FileRecInfo av3 in av3List)
            {
                // For Mk4Contents, a stream already listed by an earlier meta is skipped, keeping
                // the first entry and its hash. Names are compared exactly, including case.
                if (_cKind == ContentsKind.Mk4Contents && _av3ResultList.Any(tmp => tmp.FileName == av3.FileName + this._additionalFileExt))
                    continue; // メタの内容分割により、AV3に重複出力している可能性がある為(※Mk4以外は、メタ生成時点で一意出力が保証されている)
                _av3ResultList.Add(new FileIntegrityCheckInfo(av3.FileName + _additionalFileExt, av3.Hash));
            }

            return true;
        }

        /// <summary>
        /// Same lookup as the non-AV getFilePath, over either the stream or the meta path list.
        /// </summary>
        private string getFilePath(string fileName, bool isAv3)
        {
            string[] fileList = isAv3 ? _av3FileList : _metaFileList;
            try
            {
                foreach (string file in fileList)
                {
                    if (System.IO.Path.GetFileName(file).Equals(fileName, StringComparison.OrdinalIgnoreCase))
                        return file;
                }
            }
            catch
            { }
            return null;
        }

        /// <summary>
        /// Like checkNonAVStream, but with two checks on the digest. The hash bytes that
        /// AV3HashCreator reads from the file must equal the meta's expected value in hex.
        /// compareHashCode must then accept that value against the computed digest in Key.
        /// </summary>
        private void checkStream(FileIntegrityCheckInfo av3, bool checkSize, out BesErrorID err)
        {
            err = BesErrorID.ErrorSuccess;

            try
            {
                // ファイル名からファイルパスを取得する
                string av = getFilePath(av3.FileName, true);
                if (string.IsNullOrEmpty(av))
                {
                    err = BesErrorID.ErrorContentsFileName;
                    throw new Exception(string.Format("File not exists.{0}", av3.FileName));
                }

                long fileSize;
                byte[] hash;
                byte[] key;
                // As in the non-AV path, a background creator is used only when it tracks this
                // exact path.
                if (hashCreator == null || !((AV3HashCreator)hashCreator).Contains(av))
                {
                    // ビューワなどから呼ばれた場合（hashCreatorがnull）・・・すぐにハッシュ値を作成する
                    if (!AV3HashCreator.CreateHashCodeAV3(_cKind, av, out fileSize, out hash, out key, out err))
                        throw new Exception("Cannot create hash code." + av3.FileName);
                }
                else
                {
                    // プレイヤーから呼ばれた場合・・・現在計算中かもしれないので、ウェイトして、計算結果を返す
                    if (!((AV3HashCreator)hashCreator).WaitFileCompleteAndGetHashCode(av, out fileSize, out hash, out key, out err))
                        throw new Exception("Cannot create hash code." + av3.FileName);
                }
                // Key is the digest computed over the file content; the embedded hash bytes are
                // used only in the comparisons below.
                av3.FileSize = fileSize;
                av3.Key = key;

                //　ファイルサイズチェック処理
                try
                {
                    var fi = new System.IO.FileInfo(av);
                    // Same size rule as checkNonAVStream. For Mk4 and Bwc4 files the hashed size
                    // equals the file length at hashing time, so a file that grew afterwards fails
                    // only when checkSize is true.
                    if ((fi.Length < fileSize) || (checkSize && (fileSize < fi.Length)))
                    {
                        err = BesErrorID.ErrorContentsFileSizeError;
                        throw new Exception(string.Format("Not match size.{0},{1},{2}", av3.FileName, fileSize, fi.Length));
                    }
                }
                catch (Exception ex)
                {
                    if (BesErrorUtl.IsSuccess(err))
                        err = BesErrorID.ErrorContentsFileSizeCheck;

                    throw new Exception("File size check error." + ex.Message);
                }

                // Compares the meta's expected value with the hex of the embedded hash bytes,
                // ignoring case.
                if (string.IsNullOrEmpty(av3.Hash) ||
                    !av3.Hash.Equals(getHexString(hash), StringComparison.OrdinalIgnoreCase))
                {
                    err = BesErrorID.ErrorContentsCannotAgreeWithHashCode;
                    throw new Exception(string.Format("Cannot agree with hash code.{0},av3.Hash=[{1}],hash=[{2}]",
                        av3.FileName, av3.Hash ?? "", getHexString(hash)));
                }

                // A failure inside compareHashCode throws, so a normal return leaves err at
                // ErrorSuccess.
                this.compareHashCode(av3.FileName, av3.Hash, av3.Key, out err);
            }
            finally
            {
                // Marks the entry checked even when an exception propagates.
                av3.Result = getErrorIDForIntegrityCheck(err);
            }
        }

        /// <summary>
        /// Computes the SHA-256 of the meta file's text up to its &lt;METAHash&gt; tag.
        /// compareHashCode then checks that digest against the expected hash, which ReadHashInfo
        /// took from the meta itself.
        /// </summary>
        private void checkMeta(FileIntegrityCheckInfo meta, out BesErrorID err)
        {
            err = BesErrorID.ErrorSuccess;

            try
            {
                string filePath = getFilePath(meta.FileName, false);
                if (string.IsNullOrEmpty(filePath))
                {
                    err = BesErrorID.ErrorContentsFileName;
                    throw new Exception(string.Format("File not exists.{0}", meta.FileName));
                }

                byte[] key;
                // A missing meta or a missing tag yields ErrorContentsFileSizeError.
                if (!AV3HashCreator.CreateHashCodeMeta(filePath, out key, out err))
                    throw new Exception("Cannot create hash code." + meta.FileName);

                meta.Key = key;

                // Key is stored before the comparison; checkEvent later hashes these Keys.
                this.compareHashCode(meta.FileName, meta.Hash, meta.Key, out err);
            }
            finally
            {
                meta.Result = getErrorIDForIntegrityCheck(err);
            }
        }

        /// <summary>
        /// Hashes the meta Keys in list order into one SHA-256 digest and compares it with the
        /// bookmark's expected hash, so changing the order of _metaResultList changes the digest. A
        /// meta without a Key makes CreateHashCodeMetaHash fail.
        /// </summary>
        private void checkEvent(out BesErrorID err)
        {
            err = BesErrorID.ErrorSuccess;

            try
            {
                byte[] key;
                if (!AV3HashCreator.CreateHashCodeMetaHash(_metaResultList.ConvertAll<byte[]>(delegate(FileIntegrityCheckInfo item) { return item.Key; }), out key, out err))
                    throw new Exception("Cannot create hash code." + _bookmarkResult.FileName);

                _bookmarkResult.Key = key;

                // The Result is recorded even when compareHashCode throws.
                this.compareHashCode(_bookmarkResult.FileName, _bookmarkResult.Hash, _bookmarkResult.Key, out err);
            }
            finally
            {
                _bookmarkResult.Result = getErrorIDForIntegrityCheck(err);
            }
        }

        /// <summary>
        /// Chooses the IngestChecker routine from the meta kind and the content kind. MetaBwc2
        /// metas go to the MP4 routine when the first meta is a Bwc4 meta, otherwise to the BWC3 or
        /// BWC routine. Other metas go to the MP4 routine for Mk4Contents and to CompareHashCodeEx
        /// otherwise. Every rejection throws with err set to a mismatch; another exception arrives
        /// with err still successful and is rethrown as ErrorContentsVerifyLoadDll.
        /// </summary>
        private void compareHashCode(string filename, string hash, byte[] key, out BesErrorID err)
        {
            err = BesErrorID.ErrorSuccess;
            try
            {
                //*****※IngestCheckerDll更新の際は、IngestCheck環境で動作確認をお願いします※********
                IngestChecker icheck = null;
                icheck = IngestChecker.GetInstance();

                // Bwc4 and Bwc3 are detected from the first meta path, not from the meta being
                // compared.
                if (_fileKind == ICV_XML_Parser.XmlFileKind.MetaBwc2)
                {
                    bool isBwc4Meta = false;
                    if (_metaFileList != null && _metaFileList.Length != 0)
                        isBwc4Meta = ICV_XML_Parser.isBwc4Meta(_metaFileList[0]);
                    if (isBwc4Meta)
                    {
                        // Only an expected value of exactly 512 characters reaches the MP4
                        // routine.
                        if (hash.Length != 512) // Bwc4のMetaにはData1のハッシュ値が含まれていないため、エラー
                        {
                            err = BesErrorID.ErrorContentsCannotAgreeWithHashCode;
                            // IngestChecker.dllでの例外が発生した場合、処理が固まるトラブルを避ける為（Exceptionでエンドレスを回避）
                            throw new Exception(string.Format("IngestCheckerBWC4 Cannot agree with hash code.{0},hash=[{1}],key=[{2}],len={3}",
                                        filename, hash, getHexString(key), hash.Length));
                        }
                        // Uses the certificate data that ReadHashInfo loaded from the first stream
                        // file.
                        if (!icheck.CompareHashCodeMP4(_cers, _cers.Length, _exp, _expLen, hash, getHexString(key)))
                        {
                            err = BesErrorID.ErrorContentsCannotAgreeWithHashCode;
                            // IngestChecker.dllでの例外が発生した場合、処理が固まるトラブルを避ける為（Exceptionでエンドレスを回避）
                            throw new Exception(string.Format("IngestCheckerBWC4 Cannot agree with hash code.{0},hash=[{1}],key=[{2}]",
                                filename, hash, getHexString(key)));
                        }
                    }
                    else
                    {
                        bool isBwc3Meta = false;
                        if (_metaFileList != null && _metaFileList.Length != 0)
                            isBwc3Meta = ICV_XML_Parser.isBwc3Meta(_metaFileList[0]);
                        if (isBwc3Meta)
                        {
                            // Bwc3 metas use their own routine, which receives the expected and
                            // computed values as hex strings.
                            if (!icheck.CompareHashCodeExBWC3(hash, getHexString(key)))
                            {
                                err = BesErrorID.ErrorContentsCannotAgreeWithHashCode;
                                // IngestChecker.dllでの例外が発生した場合、処理が固まるトラブルを避ける為（Exceptionでエンドレスを回避）
                                throw new Exception(string.Format("IngestCheckerBWC3 Cannot agree with hash code.{0},hash=[{1}],key=[{2}]",
                            filename, hash, getHexString(key)));
                            }
                        }
                        else
                        {
                            if (!icheck.CompareHashCodeExBWC(hash, getHexString(key)))
                            {
                                err = BesErrorID.ErrorContentsCannotAgreeWithHashCode;
                                // IngestChecker.dllでの例外が発生した場合、処理が固まるトラブルを避ける為（Exceptionでエンドレスを回避）
                                throw new Exception(string.Format("IngestCheckerBWC Cannot agree with hash code.{0},hash=[{1}],key=[{2}]",
                            filename, hash, getHexString(key)));
                            }
                        }
                    }
                }
                else
                {
                    // Mk4 is tested by content kind here, whereas Bwc4 above is recognised from
                    // the meta.
                    if (_cKind == ContentsKind.Mk4Contents)
                    {
                        // Mk04時は、独自MP4用ロジックを使用する
                        if (hash.Length != 512) // Mk4のMetaにはData1のハッシュ値が含まれていないため、エラー
                        {
                            err = BesErrorID.ErrorContentsCannotAgreeWithHashCode;
                            // IngestChecker.dllでの例外が発生した場合、処理が固まるトラブルを避ける為（Exceptionでエンドレスを回避）
                            throw new Exception(string.Format("IngestChecker(VPU4000) Cannot agree with hash code.{0},hash=[{1}],key=[{2}],len={3}",
                                        filename, hash, getHexString(key), hash.Length));
                        }
                        if (!icheck.CompareHashCodeMP4(_cers, _cers.Length, _exp, _expLen, hash, getHexString(key)))
                        {
                            err = BesErrorID.ErrorContentsCannotAgreeWithHashCode;
                            // IngestChecker.dllでの例外が発生した場合、処理が固まるトラブルを避ける為（Exceptionでエンドレスを回避）
                            throw new Exception(string.Format("IngestChecker(VPU4000) Cannot agree with hash code.{0},hash=[{1}],key=[{2}]",
                                filename, hash, getHexString(key)));
                        }
                        // Returning here skips the generic CompareHashCodeEx and leaves err at
                        // ErrorSuccess.
                        return; //Mk04の場合、汎用メソッドはCallしない
                    }
                    else
                    {
                        // 旧製品などの通常ロジック
                        if (!icheck.CompareHashCodeEx(hash, getHexString(key)))
                        {
                            err = BesErrorID.ErrorContentsCannotAgreeWithHashCode;
                            // IngestChecker.dllでの例外が発生した場合、処理が固まるトラブルを避ける為（Exceptionでエンドレスを回避）
                            throw new Exception(string.Format("IngestChecker Cannot agree with hash code.{0},hash=[{1}],key=[{2}]",
                                filename, hash, getHexString(key)));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // An err that is still successful means the failure did not come from a
                // comparison, so it is reported as a library loading problem. Comparison failures
                // are rethrown unchanged.
                if (BesErrorUtl.IsSuccess(err))
                {
                    err = BesErrorID.ErrorContentsVerifyLoadDll;
                    throw new Exception("Cannot load function pointer." + e.Message);
                }
                else
                    throw e;
            }
        }

        /// <summary>
        /// Formats each byte as two uppercase hex digits. Example: {0x0A, 0xFF} gives "0AFF", and
        /// an empty array gives "".
        /// </summary>
        private static string getHexString(byte[] key)
        {
            Encoding.Unicode.GetString(key);

            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < key.Length; i++)
                builder.Append(key[i].ToString("X2"));
            return builder.ToString();
        }

        /// <summary>
        /// AV3非同期HASH作成の準備を行う
        /// </summary>
        /// <param name="cKind">コンテンツ種別</param>
        /// <param name="stream">AV3ストリーム群</param>
        public void SetAsyncHashCreate(ContentsKind cKind, string[] stream)
        {
            // Prepares an AV3 creator without starting it. Its files are created with AccessDeny
            // set, so once started the thread waits on each file until
            // StartAsyncHashCreate(string) clears that flag for it.
            ResetHashCreator();
            hashCreator = new AV3HashCreator(cKind, stream, true);
        }

        /// <summary>
        /// AV3非同期HASH作成を行う
        /// </summary>
        /// <param name="cKind">コンテンツ種別</param>
        /// <param name="stream">AV3ストリーム群</param>
        public void StartAsyncHashCreate(ContentsKind cKind, string[] stream)
        {
            var list = new List<string>(stream);
            // Sorted for the same reason as in StartAsyncNonAVHashCreate: list position stands for
            // processing order.
            list.Sort();     // 名前順にソートして末尾ほど後に処理されるようにする
            ResetHashCreator();
            hashCreator = new AV3HashCreator(cKind, list.ToArray());
            hashCreator.RetrySync = false;
            hashCreator.Start();
        }
        #endregion

        /// <summary>
        /// ストリームファイルのチェック結果
        /// </summary>
        public BesErrorID CheckStreamFile
        {
            // These getters read the FileInfo set by the string-based SetInfo overloads and rerun
            // its checks on each access.
            get { return fileInfo.AvFileCheckResult; }
        }

        /// <summary>
        /// メタファイルのチェック結果
        /// </summary>
        public BesErrorID CheckMetaFile
        {
            get { return fileInfo.MetaFileCheckResult; }
        }

        /// <summary>
        /// ブックマークファイルのチェック結果
        /// </summary>
        public BesErrorID CheckBookMarkFile
        {
            get { return fileInfo.BookmarkFileCheckResult; }
        }

        /// <summary>
        /// ストリームファイルのパス
        /// </summary>
        public string StreamFile
        {
            get { return fileInfo.AvFile; }
        }

        /// <summary>
        /// メタファイルのパス
        /// </summary>
        public string MetaFile
        {
            get { return fileInfo.MetaFile; }
        }

        /// <summary>
        /// ブックマークファイルのパス
        /// </summary>
        public string BookMarkFile
        {
            get { return fileInfo.BookmarkFile; }
        }

        /// <summary>
        /// 非同期HASH作成が中断されたかどうか
        /// </summary>
        public bool IsAbortAsyncHashCreate()
        {
            // Reports the flag set by AbortAsyncHashCreate.
            return abortAsyncHashCreate;
        }
        #endregion

        /// <summary>
        /// Used by checkHashCode to load Logging.dll at run time, look up LOGGING_Output, and
        /// release the module afterwards.
        /// </summary>
        [DllImport("kernel32", SetLastError = true, EntryPoint = "LoadLibrary", CharSet = CharSet.Unicode)]
        internal static extern IntPtr LoadLibrary(string lpFileName);

        [DllImport("kernel32", SetLastError = true, EntryPoint = "FreeLibrary")]
        internal static extern bool FreeLibrary(IntPtr hModule);

        [DllImport("kernel32", SetLastError = true, EntryPoint = "GetProcAddress", CharSet = CharSet.Ansi)]
        internal static extern IntPtr GetProcAddress(IntPtr hModule, string lpProcName);

        //****** IngestCheck関数ポインタ ******
        [Obfuscation]
        public delegate bool LOGGING_Output(IntPtr pData1, UInt32 dwSize1, IntPtr pData2, UInt32 dwSize2, UInt32 dwOption);
        
        /// <summary>
        /// ファイル単位の整合性チェック情報
        /// </summary>
        public class FileIntegrityCheckInfo
        {
            /// <summary>
            /// Per-file state: the expected hash from XML, the computed digest in Key, the hashed
            /// size, and a nullable result whose null value means not yet checked.
            /// </summary>
            private string _fileName;
            private string _hash;
            private byte[] _key;
            private long _fileSize;
            private BesErrorID? _result;

            /// <summary>
            /// ファイル名
            /// </summary>
            public string FileName { get { return _fileName; } }
            /// <summary>
            /// ハッシュ値
            /// </summary>
            public string Hash { get { return _hash; } set { _hash = value; } }
            /// <summary>
            /// 計算キー
            /// </summary>
            public byte[] Key { get { return _key; } set { _key = value; } }
            /// <summary>
            /// ファイルサイズ
            /// </summary>
            public long FileSize { get { return _fileSize; } set { _fileSize = value; } }
            /// <summary>
            /// 処理結果
            /// </summary>
            public BesErrorID Result { get { return _result == null ? BesErrorID.ErrorGenericElse : (BesErrorID) _result; } set { _result = value; } }
            /// <summary>
            /// 実行済みかどうか
            /// </summary>
            /// <returns></returns>
            public bool IsComplete()
            {
                // Any recorded result, success or failure, counts as checked.
                return _result == null ? false : true;
            }
            /// <summary>
            /// エラーかどうか
            /// </summary>
            /// <returns>エラーかどうか</returns>
            public bool IsError()
            {
                // Checked and not a success code.
                return _result == null || BesErrorUtl.IsSuccess((BesErrorID) _result) ? false : true;
            }

            /// <summary>
            /// Result starts null, and FileSize starts at 0, its default.
            /// </summary>
            public FileIntegrityCheckInfo(string filename, string hash)
            {
                _fileName = filename;
                _hash = hash;
                _key = null;
                _result = null;
            }
            public FileIntegrityCheckInfo(string filename)
                : this(filename, null) { }
        }

        /// <summary>
        /// ハッシュ値作成クラス
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-constants")]
        private abstract class HashCreator
        {
            /// <summary>
            /// Files are read in 5 MB blocks. A read or open that must wait polls every 500 ms and
            /// gives up after more than 3600 polls, about 30 minutes. A background thread pauses
            /// 200 ms before each full block.
            /// </summary>
            protected const long BLOCK_SIZE = 5 * 1024 * 1024;  // ブロックサイズ(5MB)
            protected const int FILE_READ_WAIT = 500;           // ファイル読込み待ち時間[ms]
            protected const int FILE_READ_WAIT_MAX_COUNT = 3600;// ファイル読込み待ち回数[回]
            protected const int LOAD_BALANCE_WAIT = 200;        // 負荷分散待ち時間[ms]
            /// <summary>
            /// Length of the hash block read after the mdat header when no flag bit selects a
            /// shorter one, and the length of the trailing block in Mk4 and Bwc4 files.
            /// </summary>
            protected const int MP4_SIGNATURE_BYTES = 256;      // MP4作成者証明書添付の署名の該当全体サイズ

            /// <summary>
            /// Worker thread, null for synchronous use; createHashCode uses that null to decide
            /// whether to rethrow.
            /// </summary>
            protected Thread _thread;                           // スレッドハンドル
            /// <summary>
            /// Checked between reads and sleeps; once set, the work methods return without
            /// finishing.
            /// </summary>
            protected bool _abort;                              // 中断要求
            /// <summary>
            /// Set for synchronous hashing and when a caller waits. Reads then fail at once instead
            /// of polling for the file to grow, and load-balancing pauses are skipped.
            /// </summary>
            protected bool _waiting;                            // 待機中
            /// <summary>
            /// Whether a waiter re-hashes synchronously when the thread did not produce a result.
            /// </summary>
            protected bool _retrySync = true;                   // 同期処理再試行有無
            /// <summary>
            /// Reported by the synchronous entry points when hashing throws.
            /// </summary>
            protected BesErrorID _errorId;                      // エラーコード

            protected abstract Thread createAsyncThread();

            public bool RetrySync { get { return _retrySync; } set { _retrySync = value; } }

            /// <summary>
            /// 前処理（クリア処理）
            /// </summary>
            protected virtual void clearResult()
            {
                // Starts as a failure code; a finished file sets ErrorSuccess.
                _errorId = BesErrorID.ErrorContentsCreateHashCode;
            }

            /// <summary>
            /// Hashes the raw bytes of a meta file from its start up to, but not including, the
            /// first occurrence of tag, with SHA-256 or ICVMD5. The byte count comes from encoding
            /// the text before the tag with the encoding detected by ICV_XML_Parser. Example: in an
            /// ASCII-only UTF-8 file with the tag at character 100, the first 100 bytes are hashed.
            /// </summary>
            protected static bool createMetaHash(string meta, string tag, bool sha256, out byte[] key, out BesErrorID err)
            {
                key = null;
                if (string.IsNullOrEmpty(meta) || !System.IO.File.Exists(meta))
                {
                    err = BesErrorID.ErrorContentsFileSizeError;
                    return false;
                }

                System.IO.FileStream fs = null;
                try
                {
                    // The parser is opened only to detect the file's encoding.
                    ICV_XML_Parser icvXML = new ICV_XML_Parser();
                    Encoding encoding;
                    icvXML.Open(meta, out encoding);
                    icvXML.Close();
                    icvXML.Dispose();

                    string metafileAllText = System.IO.File.ReadAllText(meta, encoding);
                    int tagIndex = metafileAllText.IndexOf(tag);
                    if (tagIndex < 0)
                    {
                        err = BesErrorID.ErrorContentsFileSizeError;
                        return false;
                    }
                    int textSize = encoding.GetByteCount(metafileAllText.Substring(0, tagIndex));

                    byte[] text = new byte[textSize];
                    // Reads from the file itself, not from the decoded text.
                    fs = System.IO.File.OpenRead(meta);
                    fs.Seek(0, System.IO.SeekOrigin.Begin);
                    fs.Read(text, 0, textSize);

                    System.Security.Cryptography.HashAlgorithm hashAlg;
                    if (sha256)
                    {
                        hashAlg = new SHA256CryptoServiceProvider();
                        key = hashAlg.ComputeHash(text);
                    }
                    else
                    {
                        ICVMD5 md5 = new ICVMD5();
                        key = md5.ComputeHash(text);
                    }
                    err = BesErrorID.ErrorSuccess;
                    return true;
                }
                catch
                {
                    err = BesErrorID.ErrorContentsCreateHashCode;
                    return false;
                }
                finally
                {
                    closeFileStream(fs);
                    fs = null;
                }
            }

            /// <summary>
            /// 非同期処理開始
            /// </summary>
            /// <returns>成功か</returns>
            public bool Start()
            {
                // Resets the results and both flags before each start, so a creator can be
                // restarted after it has finished.
                clearResult();
                _abort = false;
                _waiting = false;
                try
                {
                    _thread = createAsyncThread();
                    _thread.Name = "Hash Create Thread (HashCreator)";
                    _thread.IsBackground = true;
                    _thread.Start();
                    return true;
                }
                catch
                {
                    _thread = null;
                    return false;
                }
            }
            /// <summary>
            /// スレッド中断
            /// </summary>
            public void Abort()
            {
                // Signals the thread, waits up to 5 seconds for it to finish, then aborts it.
                // Exceptions are swallowed, and the handle is dropped either way.
                if (_thread == null)
                    return;

                _abort = true;
                try
                {
                    if (_thread.IsAlive)
                    {
                        if (!_thread.Join(5000))     // ハッシュ値作成のスレッドが終了するのを最大5秒待つ
                        {
                            _thread.Abort();         // 5秒で終了しなかったら強制終了
                        }
                    }
                }
                catch
                { }
                finally
                {
                    _thread = null;
                }
            }
            /// <summary>
            /// ハッシュ値作成を完了まで待つ
            /// </summary>
            public void WaitComplete()
            {
                // Setting _waiting makes the worker stop polling for data not yet written, so an
                // incomplete file fails soon instead of waiting out the timeout. The join has no
                // time limit.
                if (_thread == null)
                    return;

                _waiting = true;
                try
                {
                    _thread.Join();
                }
                catch
                {
                    // A failed join is treated as an abort request.
                    _abort = true;
                }
                _thread = null;
            }

            protected FileStream getFileStream(string filepath)
            {
                bool accessDeny = false;
                return getFileStream(filepath, ref accessDeny);
            }

            /// <summary>
            /// Waits while the file is missing or accessDeny is set. accessDeny is a reference to
            /// the entry's field, so another thread clearing it ends the wait. In waiting mode, or
            /// after more than 3600 polls, it throws with ErrorContentsFileSizeError; on abort it
            /// returns null.
            /// </summary>
            protected FileStream getFileStream(string filepath, ref bool accessDeny)
            {
                int count = 0;

                // ファイルストリーム取得
                while (accessDeny || !System.IO.File.Exists(filepath))
                {
                    if (_abort)
                        return null;
                    if (_waiting || FILE_READ_WAIT_MAX_COUNT < count)
                    {
                        _errorId = BesErrorID.ErrorContentsFileSizeError;
                        throw new Exception("IntegrityCheckError:File not created.");
                    }
                    sleep(FILE_READ_WAIT);
                    count++;
                }

                // ReadWrite sharing lets a writer keep appending while the file is hashed.
                return new FileStream(filepath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            }

            protected static void closeFileStream(FileStream fs)
            {
                if (fs != null)
                {
                    try
                    {
                        fs.Close();
                        fs.Dispose();
                    }
                    catch
                    { }
                    fs = null;
                }
            }

            /// <summary>
            /// Reads exactly length bytes at offset, first waiting until the file has grown to
            /// offset + length. Example: 5 MB at offset 10 MB on a 12 MB file sleeps until the file
            /// reaches 15 MB. A negative range or a length above int.MaxValue fails at once.
            /// </summary>
            protected byte[] read(FileStream fs, long offset, long length)
            {
                if (offset < 0 || length < 0 || int.MaxValue < length)
                {
                    _errorId = BesErrorID.ErrorContentsFileSizeError;
                    throw new Exception("IntegrityCheckError:File size error.");
                }

                int count = 0;
                while (fs.Length < offset + length)
                {
                    if (_abort)
                        return null;
                    if (_waiting || FILE_READ_WAIT_MAX_COUNT < count)
                    {
                        _errorId = BesErrorID.ErrorContentsFileSizeError;
                        throw new Exception("IntegrityCheckError:File size error.");
                    }
                    this.sleep(FILE_READ_WAIT);
                    count++;
                }

                byte[] buf = new byte[length];

                // ファイルから読込み
                if (fs.Position != offset)
                    fs.Position = offset;
                // A short read is treated as a size error.
                if (fs.Read(buf, 0, (int)length) != length)
                {
                    _errorId = BesErrorID.ErrorContentsFileSizeError;
                    throw new Exception("IntegrityCheckError:File size error.");
                }

                return buf;
            }

            /// <summary>
            /// Sleeps in 50 ms slices so an abort or wait request cuts the pause short. Example:
            /// 200 ms gives 4 slices, and a value under 50 gives none.
            /// </summary>
            protected void sleep(int msec)
            {
                int loopCount = msec / 50;
                for (int i = 0; i < loopCount; i++)
                {
                    if (_abort || _waiting)
                        break;
                    Thread.Sleep(50);
                }
            }
        }

        /// <summary>
        /// ハッシュ値作成クラス(非AV)
        /// </summary>
        private class NonAVHashCreator : HashCreator
        {
            /// <summary>
            /// One entry per file, in the order given to the constructor.
            /// </summary>
            private List<NonAVHashInfo> _hashInfoList;
            /// <summary>
            /// -1 before hashing starts, the index of the file being hashed while running, and the
            /// file count once the loop ends. Waiters compare it with a file's index.
            /// </summary>
            private int _asyncHashPosition;

            /// <summary>
            /// fileSync sets AccessDeny on each file. The one-argument constructor passes false, so
            /// files are hashed as soon as they exist.
            /// </summary>
            public NonAVHashCreator(string[] nonAVFileList, bool fileSync)
            {
                _hashInfoList = new List<NonAVHashInfo>();
                foreach (string file in nonAVFileList)
                    _hashInfoList.Add(new NonAVHashInfo(file, fileSync));
            }

            public NonAVHashCreator(string[] nonAVFileList)
                : this(nonAVFileList, false) { }

            /// <summary>
            /// 前処理（クリア処理）
            /// </summary>
            protected override void clearResult()
            {
                base.clearResult();

                // -1 tells waiters that hashing has not started, so they do not wait.
                _asyncHashPosition = -1;
                foreach (NonAVHashInfo item in _hashInfoList)
                    item.ClearResult();
            }

            /// <summary>
            /// ハッシュ値作成
            /// </summary>
            /// <param name="nonAV">非AVファイルのファイルパス</param>
            /// <param name="filesize">非AVファイルサイズ</param>
            /// <param name="key">非AVハッシュ値</param>
            /// <param name="err">エラーID</param>
            /// <returns>成功か</returns>
            public static bool CreateHashCodeNonAV(string nonAV, out long filesize, out byte[] key, out BesErrorID err)
            {
                // Synchronous hashing of one file on the calling thread. _waiting is set so
                // missing or short data fails immediately, and _thread is null so errors propagate
                // to the catch here.
                filesize = -1;
                key = null;
                err = BesErrorID.ErrorContentsCreateHashCode;

                var info = new NonAVHashCreator(new string[] { nonAV });
                try
                {
                    info._waiting = true;
                    info.createHashCode();
                    filesize = info._hashInfoList[0].FileSize;
                    key = info._hashInfoList[0].Key;

                    err = BesErrorID.ErrorSuccess;
                    return true;
                }
                catch
                {
                    // The creator's error code, set where the failure was detected.
                    err = info._errorId;
                    return false;
                }
            }

            /// <summary>
            /// ハッシュ値作成非同期処理
            /// </summary>
            private void createHashCode()
            {
                // Hashes each file in order, advancing _asyncHashPosition after each one; the loop
                // stops at the first file left unsuccessful.
                clearResult();
                _asyncHashPosition = 0;
                try
                {
                    for (int hash = 0; hash < _hashInfoList.Count; hash++)
                    {
                        FileStream fs = null;
                        try
                        {
                            NonAVHashInfo info = _hashInfoList[hash];
                            // Passed by reference, so clearing the entry's AccessDeny from another
                            // thread releases the wait.
                            fs = getFileStream(info.FilePath, ref info.AccessDeny);
                            createHashCode(fs, ref info);
                            // A file that ended without ErrorSuccess, for example after an abort,
                            // stops the remaining files.
                            if (_errorId != BesErrorID.ErrorSuccess)
                                break;
                        }
                        finally
                        {
                            closeFileStream(fs);
                            fs = null;
                        }
                        _asyncHashPosition = hash + 1;
                    }
                }
                catch (Exception e)
                {
                    // On the background thread errors are swallowed; the unfinished entry stays
                    // incomplete, and waiters see that.
                    if (_thread == null)
                        throw e;
                }
                finally
                {
                    // Moves past the last index in every outcome so no waiter keeps polling.
                    _asyncHashPosition = _hashInfoList.Count;
                }
            }

            /// <summary>
            /// ハッシュ値作成
            /// </summary>
            /// <param name="fs">非AVファイルストリーム</param>
            /// <param name="info">非AVファイル情報（非AVファイルサイズと非AVハッシュ値を設定）</param>
            private void createHashCode(FileStream fs, ref NonAVHashInfo info)
            {
                // SHA-256 of the whole file in 5 MB blocks, with the last block finishing the
                // digest. Example: a 12 MB file is read as 5 MB, 5 MB and a final 2 MB, and a 10
                // MB file as 5 MB and a final 5 MB. For an empty file the loop does not run, so no
                // key is set and _errorId keeps its failure value.
                info.ClearResult();
                _errorId = BesErrorID.ErrorContentsCreateHashCode;
                if (_abort)
                    return;

                SHA256CryptoServiceProvider sha = new SHA256CryptoServiceProvider();

                long readedSize = 0;

                while (readedSize < fs.Length)
                {
                    // The comparison is strict, so the last block is taken by the else branch even
                    // when it is exactly 5 MB.
                    if (readedSize + BLOCK_SIZE < fs.Length)
                    {
                        if (!_waiting && readedSize < fs.Length)
                        {
                            // Only background hashing pauses.
                            this.sleep(LOAD_BALANCE_WAIT);
                            if (_abort)
                                return;
                        }

                        byte[] buf = read(fs, readedSize, BLOCK_SIZE);
                        if (_abort)
                            return;

                        sha.TransformBlock(buf, 0, (int)BLOCK_SIZE, null, 0);

                        readedSize += BLOCK_SIZE;
                    }
                    else
                    {
                        long remainingSize = fs.Length - readedSize;
                        byte[] buf = read(fs, readedSize, remainingSize);
                        if (_abort)
                            return;

                        readedSize += remainingSize;

                        sha.TransformFinalBlock(buf, 0, (int)remainingSize);
                        // The number of bytes hashed, later compared with the size on disk.
                        info.FileSize = readedSize;
                        info.Key = sha.Hash;
                        _errorId = BesErrorID.ErrorSuccess;
                        break;
                    }
                }
            }

            protected override Thread createAsyncThread()
            {
                return new Thread(createHashCode);
            }

            /// <summary>
            /// 該当非AVファイルが存在するか
            /// </summary>
            /// <param name="nonAV">非AVファイルのファイルパス</param>
            /// <returns>存在するかどうか</returns>
            public bool Contains(string nonAV)
            {
                // Exact path match ignoring case, not a file-name match.
                return _hashInfoList.Exists(delegate(NonAVHashInfo item) { return item.FilePath.Equals(nonAV, System.StringComparison.OrdinalIgnoreCase); });
            }

            /// <summary>
            /// ファイル作成(非AV)を完了まで待ち、計算結果を返す
            /// </summary>
            /// <param name="nonAV">非AVファイルのファイルパス</param>
            /// <param name="filesize">非AVファイルサイズ</param>
            /// <param name="key">非AVハッシュ値</param>
            /// <param name="err">エラーID</param>
            /// <returns>成功か</returns>
            public bool WaitFileCompleteAndGetNonAVHashCode(string nonAV, out long filesize, out byte[] key, out BesErrorID err)
            {
                filesize = -1;
                key = null;

                // Tells the worker to stop polling, so it finishes or fails on the data present
                // now.
                _waiting = true;

                int position = _hashInfoList.FindIndex(delegate (NonAVHashInfo item) { return item.FilePath.Equals(nonAV, System.StringComparison.OrdinalIgnoreCase); });
                if (0 > position)
                {
                    err = BesErrorID.ErrorContentsCreateHashCode;
                    return false;
                }

                // Waits while the worker has not moved past this file. Example: the file at index
                // 2 with the worker at 1 keeps sleeping in 50 ms steps until the position reaches
                // 3 or more. A position of -1 means the thread has not started, so there is no
                // wait. An abort or a dropped thread also ends the wait.
                while (0 <= _asyncHashPosition && _asyncHashPosition <= position)
                {
                    Thread.Sleep(50);
                    if (_abort || _thread == null)
                        break;
                }

                // The thread did not hash this file: it failed, was skipped after an earlier
                // failure, or the thread was aborted.
                if (!_hashInfoList[position].IsComplete())
                {
                    // スレッドが完了していない場合は、Sync
                    if (!_retrySync)
                        // HashCreatorからのリクエスト時はSync回避
                        err = (_errorId != BesErrorID.ErrorSuccess) ? _errorId : BesErrorID.ErrorContentsCreateHashCode;
                    else
                        return NonAVHashCreator.CreateHashCodeNonAV(nonAV, out filesize, out key, out err);
                    return false;
                }

                // Values computed by the worker thread.
                filesize = _hashInfoList[position].FileSize;
                key = _hashInfoList[position].Key;
                err = BesErrorID.ErrorSuccess;
                return true;
            }

            /// <summary>
            /// 非AVハッシュ値情報
            /// </summary>
            private class NonAVHashInfo
            {
                /// <summary>
                /// 非AVファイルパス
                /// </summary>
                private string _filePath;
                /// <summary>
                /// 非AVファイルサイズ
                /// </summary>
                protected long _fileSize;
                /// <summary>
                /// 非AVハッシュ
                /// </summary>
                protected byte[] _key;
                /// <summary>
                /// ファイルアクセス不可フラグ
                /// </summary>
                public bool AccessDeny;

                /// <summary>
                /// ファイルパス
                /// </summary>
                public string FilePath { get { return _filePath; } }
                /// <summary>
                /// ファイルサイズ
                /// </summary>
                public long FileSize { get { return _fileSize; } set { _fileSize = value; } }
                /// <summary>
                /// 計算キー
                /// </summary>
                public byte[] Key { get { return _key; } set { _key = value; } }

                /// <summary>
                /// コンストラクタ
                /// </summary>
                /// <param name="filepath">非AVファイルパス</param>
                public NonAVHashInfo(string filepath)
                {
                    // Results start cleared; IsComplete stays false until hashing sets both of
                    // them.
                    _filePath = filepath;
                    AccessDeny = false;
                    ClearResult();
                }

                /// <summary>
                /// コンストラクタ2
                /// </summary>
                /// <param name="filepath">非AVファイルパス</param>
                /// <param name="accessDeny">アクセス不可フラグ</param>
                public NonAVHashInfo(string filepath, bool accessDeny)
                    : this(filepath)
                {
                    AccessDeny = accessDeny;
                }

                /// <summary>
                /// 前処理（クリア処理）
                /// </summary>
                public void ClearResult()
                {
                    _fileSize = -1;
                    _key = null;
                }

                /// <summary>
                /// 実行済みかどうか
                /// </summary>
                /// <returns></returns>
                public bool IsComplete()
                {
                    // A zero-length file never counts as complete.
                    if (_key == null || 0 >= _fileSize)
                        return false;
                    else
                        return true;
                }
            }
        }

        /// <summary>
        /// ハッシュ値作成クラス(AV3)
        /// </summary>
        private class AV3HashCreator : HashCreator
        {
            /// <summary>
            /// Same layout and position rules as NonAVHashCreator.
            /// </summary>
            private List<AV3HashInfo> _hashInfoList;
            private int _asyncHashPosition;

            /// <summary>
            /// Each entry keeps its content kind, which selects the hashing routine for that file.
            /// </summary>
            public AV3HashCreator(ContentsKind cKind, string[] av3FileList, bool fileSync)
            {
                _hashInfoList = new List<AV3HashInfo>();
                foreach (string file in av3FileList)
                    _hashInfoList.Add(new AV3HashInfo(cKind, file, fileSync));
            }

            public AV3HashCreator(ContentsKind cKind, string[] av3FileList)
                : this(cKind, av3FileList, false) { }

            /// <summary>
            /// 前処理（クリア処理）
            /// </summary>
            protected override void clearResult()
            {
                base.clearResult();

                _asyncHashPosition = -1;
                foreach (AV3HashInfo item in _hashInfoList)
                    item.ClearResult();
            }

            /// <summary>
            /// ハッシュ値作成(AV3)
            /// </summary>
            /// <param name="av3">AV3ファイルのファイルパス</param>
            /// <param name="filesize">AV3ファイルサイズ</param>
            /// <param name="hash">AV3ハッシュ値</param>
            /// <param name="key">AV3計算キー</param>
            /// <param name="err">エラーID</param>
            /// <returns>成功か</returns>
            public static bool CreateHashCodeAV3(ContentsKind cKind, string av3, out long filesize, out byte[] hash, out byte[] key, out BesErrorID err)
            {
                // Synchronous counterpart of the background thread for one file; see
                // CreateHashCodeNonAV.
                filesize = -1;
                hash = null;
                key = null;
                err = BesErrorID.ErrorContentsCreateHashCode;

                var info = new AV3HashCreator(cKind, new string[] { av3 });
                try
                {
                    info._waiting = true;
                    info.createHashCode();
                    filesize = info._hashInfoList[0].FileSize;
                    hash = info._hashInfoList[0].Hash;
                    key = info._hashInfoList[0].Key;

                    err = BesErrorID.ErrorSuccess;
                    return true;
                }
                catch
                {
                    err = info._errorId;
                    return false;
                }
            }

            /// <summary>
            /// ハッシュ値作成(METAのストリームファイル)
            /// </summary>
            /// <param name="meta">METAファイルのファイルパス</param>
            /// <param name="key">METAハッシュ値</param>
            /// <param name="err">エラーID</param>
            /// <returns>成功か</returns>
            public static bool CreateHashCodeMeta(string meta, out byte[] key, out BesErrorID err)
            {
                // SHA-256 of the meta text before <METAHash>, which is the value checkMeta
                // expects.
                return HashCreator.createMetaHash(meta, "<METAHash>", true, out key, out err);
            }

            /// <summary>
            /// ハッシュ値作成(METAのイベントファイル)
            /// </summary>
            /// <param name="metaHash">METAハッシュ値リスト</param>
            /// <param name="key">イベント用ハッシュ値</param>
            /// <param name="err">エラーID</param>
            /// <returns>成功か</returns>
            public static bool CreateHashCodeMetaHash(List<byte[]> metaHash, out byte[] key, out BesErrorID err)
            {
                // SHA-256 over the concatenation of the given digests in order. Example: two
                // 32-byte meta digests are hashed as one 64-byte input. A null or empty list, or a
                // null element, returns false with ErrorContentsCreateHashCode.
                key = null;
                err = BesErrorID.ErrorContentsCreateHashCode;
                if (metaHash == null || metaHash.Count == 0)
                {
                    err = BesErrorID.ErrorContentsCreateHashCode;
                    return false;
                }

                try
                {
                    SHA256CryptoServiceProvider sha = new SHA256CryptoServiceProvider();
                    for (int i = 0; i < metaHash.Count; i++)
                    {
                        if (i < metaHash.Count - 1)
                            sha.TransformBlock(metaHash[i], 0, metaHash[i].Length, null, 0);
                        else
                            sha.TransformFinalBlock(metaHash[i], 0, metaHash[i].Length);
                    }
                    key = sha.Hash;
                    err = BesErrorID.ErrorSuccess;
                    return true;
                }
                catch
                {
                    err = BesErrorID.ErrorContentsCreateHashCode;
                    return false;
                }
            }

            /// <summary>
            /// ハッシュ値作成(AV3)
            /// </summary>
            private void createHashCode()
            {
                clearResult();
                _asyncHashPosition = 0;
                try
                {
                    for (int hash = 0; hash < _hashInfoList.Count; hash++)
                    {
                        FileStream fs = null;
                        try
                        {
                            AV3HashInfo info = _hashInfoList[hash];
                            fs = getFileStream(info.FilePath, ref info.AccessDeny);
                            // Mk4 and Bwc4 files use the trailing-signature layout; other kinds
                            // use the box walk in createHashCode.
                            if (info._cKind == ContentsKind.Bwc4Contents || info._cKind == ContentsKind.Mk4Contents)
                                createHashCodeMK4(fs, ref info);
                            else
                                createHashCode(fs, ref info);
                            if (_errorId != BesErrorID.ErrorSuccess)
                                break;
                        }
                        finally
                        {
                            closeFileStream(fs);
                            fs = null;
                        }
                        _asyncHashPosition = hash + 1;
                    }
                }
                catch (Exception e)
                {
                    if (_thread == null)
                        throw e;
                }
                finally
                {
                    _asyncHashPosition = _hashInfoList.Count;
                }
            }

            /// <summary>
            /// ハッシュ値作成(AV3)
            /// </summary>
            /// <param name="fs">AV3ファイルストリーム</param>
            /// <param name="info">AV3ファイル情報（AV3ファイルサイズとAV3ハッシュ値とAV3計算キーを設定）</param>
            private void createHashCode(FileStream fs, ref AV3HashInfo info)
            {
                // Walks the top-level MP4 boxes to the mdat box and reads the embedded hash block
                // after its header. It then hashes the rest of mdat past a fixed header, plus each
                // following box in full, finishing at the first uuid box. FileSize is the end of
                // that uuid box, so data after it is outside the digest.
                info.ClearResult();
                _errorId = BesErrorID.ErrorContentsCreateHashCode;
                if (_abort)
                    return;

                long filesize = fs.Length;
                long size = 0;
                string type = string.Empty;
                long pos = 0;
                while ("mdat" != type)
                {
                    // Box sizes add up to the next box's offset; the first iteration reads at 0.
                    pos += size;
                    readNextBox(fs, pos, out type, out size);
                    if (_abort)
                        return;
                }

                // The first byte of this 4-byte field selects the hash length: bit 0x20 gives 64
                // bytes, otherwise bit 0x10 gives 128, otherwise 256. Example: a first byte of
                // 0x30 has 0x20 set and gives 64.
                byte[] flagdata = read(fs, pos + 8, 4);
                long sign = ((flagdata[0] & 0x20) != 0) ? 64L
                          : ((flagdata[0] & 0x10) != 0) ? 128L
                          : MP4_SIGNATURE_BYTES;
                // The embedded hash block follows the 4-byte field.
                info.Hash = this.read(fs, pos + 12, sign);

                SHA256CryptoServiceProvider sha = null;
                while (true)
                {
                    long index = 0;

                    // The first pass handles the mdat box itself, starting 524 bytes in. Later
                    // passes read the next box and hash it from its header on.
                    if (sha == null)
                    {
                        // mdat発見
                        sha = new SHA256CryptoServiceProvider();

                        index = 8 + 516;    // 8:mdatBoxSize+mdatTypeSize,516:moof
                    }
                    else
                    {
                        pos += size;
                        readNextBox(fs, pos, out type, out size);
                        if (_abort)
                            return;
                    }

                    while (index < size)
                    {
                        // Absolute file offset of the next block within the current box.
                        long startPos = pos + index;

                        // サイズ条件1 指定バッファサイズ以上
                        if (index + BLOCK_SIZE < size)
                        {
                            // サイズ条件2 MP4ファイル以外の場合
                            if (!_waiting && startPos < filesize)
                            {
                                // Background hashing pauses before each full block.
                                this.sleep(LOAD_BALANCE_WAIT);
                                if (_abort)
                                    return;
                            }

                            byte[] buf = read(fs, startPos, BLOCK_SIZE);
                            if (_abort)
                                return;

                            sha.TransformBlock(buf, 0, (int)BLOCK_SIZE, null, 0);

                            index += BLOCK_SIZE;
                        }
                        else
                        {
                            // The tail of the current box, at most one block long.
                            byte[] buf = read(fs, startPos, size - index);
                            if (_abort)
                                return;

                            // The uuid box ends the digest, and its tail is the final block.
                            if ("uuid" == type)
                            {
                                sha.TransformFinalBlock(buf, 0, (int)(size - index));

                                // Offset just past the uuid box.
                                info.FileSize = pos + size;
                                info.Key = sha.Hash;
                                _errorId = BesErrorID.ErrorSuccess;
                                return;
                            }
                            else
                            {
                                sha.TransformBlock(buf, 0, (int)(size - index), null, 0);
                            }

                            index += size - index;
                        }
                    }
                }
            }

            /// <summary>
            /// ハッシュ値作成(AV3)（Mk04用）
            /// </summary>
            /// <param name="fs">AV3ファイルストリーム</param>
            /// <param name="info">AV3ファイル情報（AV3ファイルサイズとAV3ハッシュ値とAV3計算キーを設定）</param>
            private void createHashCodeMK4(FileStream fs, ref AV3HashInfo info)
            {
                // For Mk4 and Bwc4 files: checks for the ASCII text "sibo" just before the
                // trailing 256 bytes, then finds mdat. It hashes from the start of mdat's data to
                // the end of the file, with the trailing 256 bytes taken as zeros. Those trailing
                // bytes become Hash.
                info.ClearResult();
                _errorId = BesErrorID.ErrorContentsCreateHashCode;
                if (_abort)
                    return;

                // Mk04の場合、MP4の最後尾から、「署名」部分を切除する（※切除しないと、生成時に[0]が埋められておりハッシュ値が合致しない）
                long filesize = fs.Length;
                long size = 0;
                string type = string.Empty;
                long pos = 0;

                // 最終端の署名の直前に識別文字が格納されているかどうか
                const long JUDGE_SIGN_OFFSET = 4;
                // Offset of the 4 bytes before the trailing block. Example: with filesize 10,000
                // it is 10,000 - 256 - 4 = 9,740.
                long judgeSignImageOffset = filesize - MP4_SIGNATURE_BYTES - JUDGE_SIGN_OFFSET;
                byte[] judgeSignBlock = read(fs, judgeSignImageOffset, JUDGE_SIGN_OFFSET);
                // A file without the expected text fails; the thrown exception leaves _errorId at
                // ErrorContentsCreateHashCode.
                if (System.Text.Encoding.ASCII.GetString(judgeSignBlock, 0, 4) != "sibo")
                    throw new Exception("IntegrityCheckError:File size error.");

                while (true)
                {
                    // Same box walk as in createHashCode; a file without mdat ends in a read or
                    // size error.
                    pos += size;
                    readNextBox(fs, pos, out type, out size);
                    if (_abort)
                        return;
                    if ("mdat" == type)
                        break;
                }

                // mdat発見
                if ((filesize - (pos + (8)) - MP4_SIGNATURE_BYTES) <= 0)
                {
                    if (_abort)
                        return;
                }
                // Hashing starts at the first byte after the 8-byte mdat header.
                pos += 8;   // mdatボックスヘッダをスキップする

                using (SHA256CryptoServiceProvider sha = new SHA256CryptoServiceProvider())
                {
                    // mdatのデータ部からHash処理する
                    long index = pos;

                    while (true)
                    {
                        // Re-read on each pass because the file may still be growing.
                        filesize = fs.Length;

                        // Stops before a block would reach the trailing area; the rest is read as
                        // one tail. Example: with file length 12,000,000 and data starting at 100,
                        // full blocks are taken at 100 and 5,242,980, then a 1,513,884-byte tail
                        // from 10,485,860 up to 11,999,744.
                        if (index + BLOCK_SIZE >= filesize - MP4_SIGNATURE_BYTES)
                            break;

                        // サイズ条件2 MP4ファイル以外の場合
                        if (!_waiting && index < filesize - MP4_SIGNATURE_BYTES)
                        {
                            this.sleep(LOAD_BALANCE_WAIT);
                            if (_abort)
                                return;
                        }

                        byte[] buf = read(fs, index, BLOCK_SIZE);
                        if (_abort)
                            return;

                        sha.TransformBlock(buf, 0, (int)BLOCK_SIZE, null, 0);

                        index += BLOCK_SIZE;
                    }

                    // 終端
                    long remaining = filesize - MP4_SIGNATURE_BYTES - index;
                    // The tail is at most one block and ends where the trailing block begins.
                    byte[] bufRemaining = read(fs, index, remaining);
                    if (_abort)
                        return;

                    index += remaining;

                    sha.TransformBlock(bufRemaining, 0, (int)remaining, null, 0);

                    byte[] zeroSignature = new byte[MP4_SIGNATURE_BYTES];
                    Array.Clear(zeroSignature, 0, MP4_SIGNATURE_BYTES);

                    if (_abort)
                        return;
                    sha.TransformFinalBlock(zeroSignature, 0, MP4_SIGNATURE_BYTES); // 署名部分を0で埋めたデータ

                    // Equals the file length last read, because index stops where the trailing
                    // block begins.
                    info.FileSize = index + MP4_SIGNATURE_BYTES;//切除後で作成したハッシュ値を使用するため、ファイルサイズ調整
                    info.Key = sha.Hash; // 切除後で作成したハッシュ値

                    // 署名
                    byte[] signature = read(fs, index, MP4_SIGNATURE_BYTES);
                    // The trailing 256 bytes, read after hashing, are the value checkStream
                    // compares.
                    info.Hash = signature;
                    _errorId = BesErrorID.ErrorSuccess;
                }
            }

            /// <summary>
            /// 次のボックス取得（型・サイズを取得する）
            /// </summary>
            /// <param name="fs">AV3ファイルストリーム</param>
            /// <param name="offset">オフセット</param>
            /// <param name="type">ボックスの型</param>
            /// <param name="size">ボックスのサイズ</param>
            private void readNextBox(FileStream fs, long offset, out string type, out long size)
            {
                // Reads an 8-byte box header: a 4-byte big-endian size and a 4-character ASCII
                // type. Example: bytes 00 00 00 18 followed by "ftyp" give size 24 and type
                // "ftyp". A size below 8, which includes 0 and 1, fails; in waiting mode, so does
                // a box reaching past the current end of the file.
                type = string.Empty;
                size = 0;

                byte[] buf = read(fs, offset, 4);
                if (_abort)
                    return;

                // BitConverter reads in the machine's byte order, which is little-endian on x86
                // and x64, so the big-endian field is reversed first.
                Array.Reverse(buf);
                size = BitConverter.ToInt32(buf, 0);

                buf = read(fs, offset + 4, 4);
                if (_abort)
                    return;

                type = Encoding.ASCII.GetString(buf, 0, 4);

                if (8 > size || (_waiting && fs.Length < offset + size))
                {
                    _errorId = BesErrorID.ErrorContentsFileSizeError;
                    throw new Exception("IntegrityCheckError:File size error.");
                }
            }

            protected override Thread createAsyncThread()
            {
                return new Thread(createHashCode);
            }

            /// <summary>
            /// 指定ファイル（AV3）で非同期処理再開する
            /// </summary>
            /// <param name="av3">AV3ファイルのファイルパス</param>
            /// <returns>開始したかどうか</returns>
            public bool Start(string av3)
            {
                // Clears one file's AccessDeny so a prepared thread can read it, and starts the
                // thread on the first such call. Returns false for a path the creator does not
                // track.
                int position = _hashInfoList.FindIndex(delegate(AV3HashInfo item) { return item.FilePath.Equals(av3, StringComparison.OrdinalIgnoreCase); });
                if (0 > position)
                    return false;

                _hashInfoList[position].AccessDeny = false;

                // The thread is already running, so clearing the flag is enough to release it.
                if (null != _thread)
                    return true;

                return Start();
            }

            /// <summary>
            /// 該当AV3ファイルが存在するか
            /// </summary>
            /// <param name="av3">AV3ファイルのファイルパス</param>
            /// <returns>存在するかどうか</returns>
            public bool Contains(string av3)
            {
                // Exact path match ignoring case.
                return _hashInfoList.Exists(delegate(AV3HashInfo item) { return item.FilePath.Equals(av3, System.StringComparison.OrdinalIgnoreCase); });
            }

            /// <summary>
            /// ファイル作成(AV3)を完了まで待ち、計算結果を返す
            /// </summary>
            /// <param name="av3">AV3ファイルのファイルパス</param>
            /// <param name="filesize">AV3ファイルサイズ</param>
            /// <param name="hash">AV3ハッシュ値</param>
            /// <param name="key">AV3計算キー</param>
            /// <param name="err">エラーID</param>
            /// <returns>成功か</returns>
            public bool WaitFileCompleteAndGetHashCode(string av3, out long filesize, out byte[] hash, out byte[] key, out BesErrorID err)
            {
                filesize = -1;
                hash = null;
                key = null;

                // Same waiting logic as WaitFileCompleteAndGetNonAVHashCode; the synchronous retry
                // uses the file's own content kind.
                _waiting = true;

                int position = _hashInfoList.FindIndex(delegate (AV3HashInfo item) { return item.FilePath.Equals(av3, System.StringComparison.OrdinalIgnoreCase); });
                if (0 > position)
                {
                    err = BesErrorID.ErrorContentsCreateHashCode;
                    return false;
                }

                // As in the non-AV version, the file at index 2 waits while the position is 0, 1
                // or 2.
                while (0 <= _asyncHashPosition && _asyncHashPosition <= position)
                {
                    Thread.Sleep(50);
                    if (_abort || _thread == null)
                        break;
                }

                // Completion requires the embedded hash, the key and a positive size.
                if (!_hashInfoList[position].IsComplete())
                {
                    // スレッドが完了していない場合は、Sync
                    if (!_retrySync)
                        // HashCreatorからのリクエスト時はSync回避
                        err = (_errorId != BesErrorID.ErrorSuccess) ? _errorId : BesErrorID.ErrorContentsCreateHashCode;
                    else
                        return AV3HashCreator.CreateHashCodeAV3(_hashInfoList[position]._cKind, av3, out filesize, out hash, out key, out err);
                    return false;
                }

                filesize = _hashInfoList[position].FileSize;
                hash = _hashInfoList[position].Hash;
                key = _hashInfoList[position].Key;
                err = BesErrorID.ErrorSuccess;
                return true;
            }

            /// <summary>
            /// AV3ハッシュ値情報
            /// </summary>
            private class AV3HashInfo
            {
                /// <summary>
                /// AV3ファイルパス
                /// </summary>
                private string _filePath;
                /// <summary>
                /// AV3ファイルサイズ
                /// </summary>
                protected long _fileSize;
                /// <summary>
                /// AV3ハッシュ
                /// </summary>
                protected byte[] _hash;
                /// <summary>
                /// AV3計算キー
                /// </summary>
                protected byte[] _key;
                /// <summary>
                /// ファイルアクセス不可フラグ
                /// </summary>
                public bool AccessDeny;

                /// <summary>
                /// ファイルパス
                /// </summary>
                public string FilePath { get { return _filePath; } }
                /// <summary>
                /// ファイルサイズ
                /// </summary>
                public long FileSize { get { return _fileSize; } set { _fileSize = value; } }
                /// <summary>
                /// ハッシュ値
                /// </summary>
                public byte[] Hash { get { return _hash; } set { _hash = value; } }
                /// <summary>
                /// 計算キー
                /// </summary>
                public byte[] Key { get { return _key; } set { _key = value; } }
                /// <summary>
                /// コンテンツ種別
                /// </summary>
                public ContentsKind _cKind { get; private set; }

                /// <summary>
                /// コンストラクタ
                /// </summary>
                /// <param name="filepath">AV3ファイルパス</param>
                public AV3HashInfo(ContentsKind cKind, string filepath)
                {
                    // Starts cleared, and the kind stays fixed for the entry's lifetime.
                    _filePath = filepath;
                    AccessDeny = false;
                    _cKind = cKind;
                    ClearResult();
                }

                /// <summary>
                /// コンストラクタ2
                /// </summary>
                /// <param name="filepath">AV3ファイルパス</param>
                /// <param name="accessDeny">アクセス不可フラグ</param>
                public AV3HashInfo(ContentsKind cKind, string filepath, bool accessDeny)
                    : this(cKind, filepath)
                {
                    AccessDeny = accessDeny;
                }

                /// <summary>
                /// 前処理（クリア処理）
                /// </summary>
                public void ClearResult()
                {
                    _fileSize = -1;
                    _hash = null;
                    _key = null;
                }

                /// <summary>
                /// 実行済みかどうか
                /// </summary>
                /// <returns></returns>
                public bool IsComplete()
                {
                    // Hash, Key and a positive size are all required.
                    if (_hash == null || _key == null || 0 >= _fileSize)
                        return false;
                    else
                        return true;
                }
            }
        }

        /// <summary>
        /// ファイル情報
        /// </summary>
        private class FileInfo
        {
            /// <summary>
            /// Derives and validates the AV, meta and bookmark paths for the AV path. It shares its
            /// name with System.IO.FileInfo, which is why the rest of the class writes
            /// System.IO.FileInfo in full.
            /// </summary>
            private string avfile;
            private string metafile;
            private string bookmarkfile;
            /// <summary>
            /// True unless the extension starts with lowercase ".a" (case-sensitive). It chooses
            /// between ".XML" and ".xml" and sets the case of the bookmark letter.
            /// </summary>
            private bool upper;
            /// <summary>
            /// True when the seventh character of the lowercased name is 'l'. It chooses "M" or "m"
            /// over "B" or "b" in the bookmark name.
            /// </summary>
            private bool local;

            /// <summary>
            /// Paths are stored without the additional extension, which is appended on read.
            /// </summary>
            public string AvFile { get { return avfile + this.AdditionalFileExt; } }
            public BesErrorID AvFileCheckResult { get { return checkAVFile(); } }
            public string MetaFile
            {
                get
                {
                    // Without an explicit meta path, one is derived from the AV path.
                    if (string.IsNullOrEmpty(metafile)) return createMetaFilePath() + this.AdditionalFileExt;
                    else return metafile + this.AdditionalFileExt;
                }
            }
            public BesErrorID MetaFileCheckResult { get { return checkMetaFile(); } }
            public string BookmarkFile
            {
                get
                {
                    if (string.IsNullOrEmpty(bookmarkfile)) return createBookmarkFilePath() + this.AdditionalFileExt;
                    else return bookmarkfile + this.AdditionalFileExt;
                }
            }
            public BesErrorID BookmarkFileCheckResult { get { return checkBookmarkFile(); } }
            public bool IsLocal
            {
                get
                {
                    return local;
                }
                set
                {
                    local = value;
                }
            }
            // 2016.11.14 Add Activeディスクサムネイル対応
            public string AdditionalFileExt
            {
                get
                {
                    return additionalFileExt ?? string.Empty;
                }
                set
                {
                    additionalFileExt = value ?? string.Empty;
                }
            }
            private string additionalFileExt = string.Empty;    //追加拡張子

            public FileInfo(string stream)
            {
                try
                {
                    string name = System.IO.Path.GetFileNameWithoutExtension(stream).ToLower();
                    // Example: "123456L001.AV" lowercases to "123456l001", whose seventh character
                    // is 'l'.
                    local = (6 < name.Length && 'l' == name[6]);
                    // Example: ".AV" does not start with ".a", so upper is true.
                    upper = System.IO.Path.GetExtension(stream).StartsWith(".a") ? false : true;
                    this.avfile = stream;
                    this.metafile = null;
                    this.bookmarkfile = null;
                }
                catch
                {
                    // A path that makes the parsing throw leaves the AV path empty, which
                    // checkAVFile reports as ErrorGenericParam.
                    this.avfile = string.Empty;
                }
            }

            public FileInfo(string stream, string meta)
                : this(stream)
            {
                this.metafile = meta;
            }

            public FileInfo(string stream, string meta, string bookmark)
                : this(stream)
            {
                this.metafile = meta;
                this.bookmarkfile = bookmark;
            }

            private BesErrorID checkAVFile()
            {
                if (string.IsNullOrEmpty(avfile)) return BesErrorID.ErrorGenericParam;
                try
                {
                    // Accepts an ".av" extension in any case, with a name of six digits optionally
                    // followed by 'l' or '_' and more digits, or exactly six digits. Example:
                    // "123456_12" passes, while "12345a" and "1234567" fail with
                    // ErrorContentsFileName.
                    if (!System.IO.Path.GetExtension(avfile).Equals(".av", StringComparison.OrdinalIgnoreCase))
                        return BesErrorID.ErrorGenericParam;
                    string ava = System.IO.Path.GetFileNameWithoutExtension(avfile).ToLower();
                    if ((6 < ava.Length) && ('l' == ava[6] || '_' == ava[6]))
                    {
                        // ローカルRW
                        uint dummy;
                        if (!uint.TryParse(ava.Substring(0, 6), out dummy))
                            return BesErrorID.ErrorContentsFileName;
                        if (7 < ava.Length && !uint.TryParse(ava.Substring(7, ava.Length - 7), out dummy))
                            return BesErrorID.ErrorContentsFileName;
                    }
                    else if (6 == ava.Length)
                    {
                        // リモートシリアル
                        uint dummy;
                        if (!uint.TryParse(ava.Substring(0, 6), out dummy))
                            return BesErrorID.ErrorContentsFileName;
                    }
                    else
                        return BesErrorID.ErrorContentsFileName;
                }
                catch
                {
                    return BesErrorID.ErrorGenericElse;
                }

                return BesErrorID.ErrorSuccess;
            }

            private BesErrorID checkMetaFile()
            {
                // No explicit meta path means there is nothing to check.
                if (string.IsNullOrEmpty(metafile))
                    return BesErrorID.ErrorSuccess;

                try
                {
                    // The given name must equal the name derived from the AV path, ignoring case.
                    if (!System.IO.Path.GetFileName(metafile).Equals(System.IO.Path.GetFileName(createMetaFilePath()), StringComparison.OrdinalIgnoreCase))
                        return BesErrorID.ErrorContentsFileName;
                }
                catch
                {
                    return BesErrorID.ErrorGenericElse;
                }

                // Existence is tested on the path with the additional extension appended.
                if (!System.IO.File.Exists(MetaFile))
                    return BesErrorID.ErrorFileRead;

                try
                {
                    // If creating or closing an XmlTextReader on the file throws, ErrorFileRead is
                    // reported.
                    var tmp = new System.Xml.XmlTextReader(MetaFile);
                    tmp.Close();
                }
                catch
                {
                    return BesErrorID.ErrorFileRead;
                }

                return BesErrorID.ErrorSuccess;
            }

            private BesErrorID checkBookmarkFile()
            {
                if (string.IsNullOrEmpty(bookmarkfile))
                    return BesErrorID.ErrorSuccess;
                try
                {
                    // Same rules as checkMetaFile, checked against the derived bookmark name.
                    if (!System.IO.Path.GetFileName(bookmarkfile).Equals(System.IO.Path.GetFileName(createBookmarkFilePath()), StringComparison.OrdinalIgnoreCase))
                        return BesErrorID.ErrorContentsFileName;
                }
                catch
                {
                    return BesErrorID.ErrorGenericElse;
                }

                if (!System.IO.File.Exists(BookmarkFile))
                    return BesErrorID.ErrorFileRead;

                try
                {
                    var tmp = new System.Xml.XmlTextReader(BookmarkFile);
                    tmp.Close();
                }
                catch
                {
                    return BesErrorID.ErrorFileRead;
                }

                return BesErrorID.ErrorSuccess;
            }

            private string createMetaFilePath()
            {
                if (string.IsNullOrEmpty(avfile)) return string.Empty;
                try
                {
                    // Example: "D:\v\123456L001.AV" gives "D:\v\123456L001.XML".
                    string metafilename = System.IO.Path.GetFileNameWithoutExtension(avfile) + (upper ? ".XML" : ".xml");
                    return System.IO.Path.Combine(System.IO.Path.GetDirectoryName(avfile), metafilename);
                }
                catch
                {
                    return string.Empty;
                }
            }

            private string createBookmarkFilePath()
            {
                if (string.IsNullOrEmpty(avfile)) return string.Empty;
                try
                {
                    string name = System.IO.Path.GetFileNameWithoutExtension(avfile).ToLower();
                    // The first six characters, a letter chosen from upper and local, the
                    // characters after the seventh, then the extension. Example: "123456l001" with
                    // upper and local gives "123456M001.XML", and "123456" with upper and not
                    // local gives "123456B.XML". A name shorter than six characters throws and
                    // yields "".
                    string bookmarkfilename = name.Substring(0, 6) + (upper ? (local ? "M" : "B") : (local ? "m" : "b")) + (7 < name.Length ? name.Substring(7, name.Length - 7) : "") + (upper ? ".XML" : ".xml");
                    return System.IO.Path.Combine(System.IO.Path.GetDirectoryName(avfile), bookmarkfilename);
                }
                catch
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Set by the string-based SetInfo overloads; the AV checks and the file path and result
        /// properties read it.
        /// </summary>
        private FileInfo fileInfo;                  // ファイル情報
        /// <summary>
        /// The one creator shared by all paths; ResetHashCreator aborts and clears it.
        /// </summary>
        private HashCreator hashCreator;            // ハッシュ値作成
        /// <summary>
        /// Only the constructor sets it false. Once AbortAsyncHashCreate sets it, later CheckNonAV
        /// and Check calls return ErrorSuccessCancel right after reading hash info.
        /// </summary>
        private bool abortAsyncHashCreate;          // 非同期HASH作成中断要求

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IntegrityChecker()
        {
            fileInfo = null;
            hashCreator = null;
            this.abortAsyncHashCreate = false;
        }

        /// <summary>
        /// セットインフォメーション1
        /// </summary>
        /// <param name="stream">ストリームファイルのパス</param>
        public void SetInfo(string stream)
        {
            fileInfo = new FileInfo(stream);
        }

        /// <summary>
        /// セットインフォメーション2
        /// </summary>
        /// <param name="stream">ストリームファイルのパス</param>
        /// <param name="meta">メタファイルのパス</param>
        public void SetInfo(string stream, string meta)
        {
            fileInfo = new FileInfo(stream, meta);
        }

        /// <summary>
        /// セットインフォメーション3
        /// </summary>
        /// <param name="stream">ストリームファイルのパス</param>
        /// <param name="meta">メタファイルのパス</param>
        /// <param name="bookmark">ブックマークファイルのパス</param>
        public void SetInfo(string stream, string meta, string bookmark)
        {
            fileInfo = new FileInfo(stream, meta, bookmark);
        }

        /// <summary>
        /// セットインフォメーション3
        /// </summary>
        /// <param name="stream">ストリームファイルのパス</param>
        /// <param name="meta">メタファイルのパス</param>
        /// <param name="bookmark">ブックマークファイルのパス</param>
        /// <param name="additionalExt">追加拡張子</param>
        public void SetInfo(string stream, string meta, string bookmark, string additionalExt)
        {
            // The extension is removed from each path before FileInfo stores them, and FileInfo
            // appends it again when the paths are read. The name checks therefore see the names
            // without it.
            stream = DirFileUtil.RemoveFileExtention(stream, additionalExt);
            meta = DirFileUtil.RemoveFileExtention(meta, additionalExt);
            bookmark = DirFileUtil.RemoveFileExtention(bookmark, additionalExt);
            fileInfo = new FileInfo(stream, meta, bookmark);
            fileInfo.AdditionalFileExt = additionalExt;
        }

        public BesErrorID Check(AddtoLibCheck check)
        {
            string key1;
            string key2;
            string key3;
            long filesize;
            // Discards the keys and the size.
            return Check(check, out key1, out key2, out key3, out filesize);
        }

        public BesErrorID Check(AddtoLibCheck check, out string key1, out string key2, out string key3, out long fileSize)
        {
            try
            {
                fileSize = -1;
                key1 = null;
                key2 = null;
                key3 = null;

                // NONE skips every step.
                if (AddtoLibCheck.NONE == check)
                    return BesErrorID.ErrorSuccess;

                // ファイルチェック
                BesErrorID err;
                // FLAG_CHECKFILE decides whether a badly formed file name is an error; missing or
                // unreadable files fail either way.
                err = checkFiles((AddtoLibCheck.FLAG_CHECKFILE == (AddtoLibCheck.FLAG_CHECKFILE & check)));
                if (!BesErrorUtl.IsSuccess(err))
                    return err;

                // ハッシュ値の取得
                if (!getHashCode(fileInfo.MetaFile, out key1, out key2, out key3))
                    return BesErrorID.ErrorFileRead;

                // ハッシュ値の作成
                return checkHashCode(check, key1, key2, key3, out fileSize);
            }
            finally
            {
                // Runs after the return value is computed, so a background creator is dropped once
                // it is no longer needed.
                ResetHashCreator();
            }
        }

        public BesErrorID Check(AddtoLibCheck check, string key1, string key2, out long fileSize)
        {
            try
            {
                fileSize = -1;

                if (AddtoLibCheck.NONE == check)
                    return BesErrorID.ErrorSuccess;

                // ファイルチェック
                BesErrorID err;
                err = checkFiles((AddtoLibCheck.FLAG_CHECKFILE == (AddtoLibCheck.FLAG_CHECKFILE & check)));
                if (!BesErrorUtl.IsSuccess(err))
                    return err;

                string dataHash1 = key1;
                string dataHash2 = key2;
                // The caller supplies only two expected keys, and the third stays null. When the
                // file turns out to be beforeV20 and FLAG_KEY3 is requested, compareHashCode
                // therefore rejects it.
                string dataHash3 = null;

                return checkHashCode(check, dataHash1, dataHash2, dataHash3, out fileSize);
            }
            finally
            {
                ResetHashCreator();
            }
        }

        /// <summary>
        /// バックアップ関連の主メソッド
        /// </summary>
        /// <param name="wcamFileList">ファイルパスのリスト形式</param>
        /// <param name="metaFile">MetaFileのファイルパス</param>
        /// <param name="bookmark">ブックマークファイルのファイルパス</param>
        /// <returns></returns>
        public BesErrorID Check(List<string> wcamFileList, string metaFile, string bookmark)
        {
            // Checks a camera file set against its meta: the file count, each file's name and
            // size, the bookmark's readability, then per-file verification through PsApiCls. A
            // failure in the first stages throws and ends as ErrorGenericElse. A PsApiCls
            // rejection is logged and returns ErrorContentsIntegrityCheck.
            BesErrorID err = BesErrorID.ErrorSuccess;
            string fileName = string.Empty;
            int apiResult = 0;
            string camera_SerialNo = string.Empty;
            string rec_End = string.Empty;
            try
            {
                ICV_XML_Parser xml = new ICV_XML_Parser();
                // An unreadable meta ends the check.
                if (!xml.Open(metaFile))
                {
                    fileName = metaFile;
                    err = BesErrorID.ErrorContents;
                    throw new Exception(metaFile);
                }

                List<int> _listSize = new List<int>();
                List<string> _listPath = new List<string>();
                List<long> _listSize64 = new List<long>();
                // The meta gives file names and 64-bit sizes in the same order as the files.
                xml.GetWcamInfo(out _listSize, out _listPath, out _listSize64);
                xml.GetWcamSerialNo(out camera_SerialNo);
                MetaFileInfo metaInfo = new MetaFileInfo();
                xml.GetFileInfo(out metaInfo);
                // Formatted for the finish log, or empty when the meta has no value.
                rec_End = metaInfo.recStart == null ? string.Empty : metaInfo.recStart.Value.ToString("yyyyMMddHHmmss");
                xml.Close();

                // A different count ends the check before any file is compared.
                if (_listPath.Count != wcamFileList.Count)
                {
                    fileName = string.Empty;
                    err = BesErrorID.ErrorGenericElse; // MP4・XMLを同時取得できないカメラ考慮し、metaハッシュ値比較は行わない
                    throw new Exception(metaFile);
                }

                // Each path must exist, and its name with ".par" removed must be listed in the
                // meta. Its size is compared with the meta size at the same index, so the list
                // must follow the meta's order.
                for (int i = 0; !string.IsNullOrEmpty(metaFile) && i < _listPath.Count; i++)
                {
                    // メタに記載されているファイルパス名ごとに整合性チェックを行う
                    if (!System.IO.File.Exists(wcamFileList[i]) //ファイル落ちを事前に除外する
                        || !_listPath.Contains(System.IO.Path.GetFileName(wcamFileList[i].Replace(".par", ""))))
                    {
                        fileName = System.IO.Path.GetFileName(wcamFileList[i]);
                        err = BesErrorID.ErrorContentsFileName;
                        throw new Exception(metaFile);
                    }

                    System.IO.FileInfo fileInfo = new System.IO.FileInfo(wcamFileList[i]);
                    if (_listSize64[i] != fileInfo.Length)
                    {
                        fileName = fileInfo.Name;
                        err = BesErrorID.ErrorContentsFileSizeError;
                        throw new Exception(metaFile);
                    }
                }

                // A bookmark is optional, but when one is given it must exist and open as XML.
                if (!string.IsNullOrEmpty(bookmark))
                {
                    if (System.IO.File.Exists(bookmark))
                    {
                        try
                        {
                            System.Xml.XmlTextReader text = new System.Xml.XmlTextReader(bookmark);
                            text.Close();
                        }
                        catch
                        {
                            err = BesErrorID.ErrorFileRead;
                            throw new Exception(bookmark);
                        }
                    }
                    else
                    {
                        err = BesErrorID.ErrorFileRead;
                        throw new Exception(bookmark);
                    }
                }
                //****** 整合性チェックの追加
                // 各ファイルにおける整合性チェック
                int checkResult = 0;
                foreach (string path in wcamFileList)
                {
                    // Returns 0 when the file passes, a positive PsApiCls result, or -1 for other
                    // failures, with the API's code in apiResult.
                    checkResult = IntegrityCheckforWCAM(path, out apiResult);
                    if (checkResult != 0)
                    {
                        fileName = System.IO.Path.GetFileName(path);
                        err = BesErrorID.ErrorContentsIntegrityCheck;

                        int retErrorCode = apiResult;
                        // A positive result is logged as the error code; otherwise the API code is
                        // logged.
                        if (checkResult > 0)
                        {
                            retErrorCode = checkResult;
                        }

                        BesOutputLog.OutputUploadEventLog(BesOutputLog.StringFormat("<RES>WCAMProcess.Uploading.IntegrityCheck.Error", retErrorCode, camera_SerialNo, fileName), false);
                        break;
                    }
                }
                // Logs completion only when no file failed, since the loop stops at the first
                // failure.
                if (checkResult == 0)
                {
                    BesOutputLog.OutputUploadEventLog(BesOutputLog.StringFormat("<RES>WCAMProcess.Uploading.IntegrityCheck.Finish", camera_SerialNo, rec_End), true);
                }
            }
            catch
            {
                // Exceptions from the earlier stages replace their specific code with
                // ErrorGenericElse.
                if (err != BesErrorID.ErrorContentsIntegrityCheck)
                {
                    err = BesErrorID.ErrorGenericElse;
                }
            }
            return err;
        }

        private static int IntegrityCheckforWCAM(string filePath, out int apiResult)
        {
            // Asks PsApiCls to check one file, then polls for its callback-driven result. The
            // result is -1 if the library is not ready, the call or a callback reports an error,
            // the result is negative or equals 1, or anything throws; otherwise it is
            // OnDetectResult. Example: results 0 and 2 pass through unchanged, and 1 gives -1.
            // PsApiCls is disposed in the finally.
            int ret = 0;
            PsApiCls psApi = null;

			//SCC-003対策 catchかfinally句のDisposeでリソース開放を行う。
            psApi = new PsApiCls();

            apiResult = 0;
            try
            {
                // ストレージデータの中身を検証
                if (psApi.isReady)
                {
                    psApi.SetDetectAlterationListener(CheckAPI_OnDetectAlteration);
                    psApi.SetErrListener(CheckAPI_OnError);
                    psApi.ClearStatus();
                    apiResult = psApi.DetectAlteration(1, filePath);

                    // カメラ側へのリトライ（仕様ルール）なし
                    if (apiResult == 0)
                    {
                        // Up to 3600 polls of 500 ms, about 30 minutes, until OnDetectResult
                        // differs from -99 or OnErrCode is nonzero. A result still at -99
                        // afterwards is negative and gives -1.
                        for (int waitCount = 0; waitCount < 3600; waitCount++)
                        {
                            if (psApi.OnDetectResult != -99 || psApi.OnErrCode != 0)
                            {
                                break;
                            }
                            System.Threading.Thread.Sleep(500);
                        }
                    }
                    ret = (apiResult < 0 || psApi.OnErrCode < 0 || psApi.OnDetectResult < 0 || psApi.OnDetectResult == 1) ? -1 : psApi.OnDetectResult;

                    if (ret < 0)
                    {
                        // When the call itself succeeded, the callback's error code is reported
                        // instead.
                        if (apiResult == 0)
                        {
                            apiResult = psApi.OnErrCode;
                        }
                    }
                }
                else
                {
                    ret = -1;
                }
            }
            catch
            {
                ret = -1;
            }
            finally
            {
				//SCC-003対策 catchかfinally句のDisposeでリソース開放を行う。
				if (psApi != null)
				{
					psApi.Dispose();
					psApi = null;
				}
            }
            return ret;
        }

        /// <summary>
        /// Registered listeners with empty bodies; the outcome is read from OnDetectResult and
        /// OnErrCode instead.
        /// </summary>
        private static void CheckAPI_OnDetectAlteration(int result, IntPtr fName)
        {
            // ログ出力で、簡易動作確認を行ったが、コールバック 効果認められず
        }

        private static void CheckAPI_OnError(int errorCode, string description)
        {
            // ログ出力で、簡易動作確認を行ったが、コールバック 効果認められず
        }

        /// <summary>
        /// ファイルチェック
        /// </summary>
        /// <param name="checkfilename">ファイル名のフォーマットもチェックするかどうか</param>
        /// <returns></returns>
        private BesErrorID checkFiles(bool checkfilename)
        {
            // Checks the AV, meta and bookmark files in that order and returns the first error.
            // With checkfilename false, only ErrorContentsFileName is ignored; other errors are
            // still returned.
            BesErrorID err = fileInfo.AvFileCheckResult;
            if (!BesErrorUtl.IsSuccess(err))
            {
                if (checkfilename || BesErrorID.ErrorContentsFileName != err) return err;
            }

            err = fileInfo.MetaFileCheckResult;
            if (!BesErrorUtl.IsSuccess(err))
            {
                if (checkfilename || BesErrorID.ErrorContentsFileName != err) return err;
            }

            err = fileInfo.BookmarkFileCheckResult;
            if (!BesErrorUtl.IsSuccess(err))
            {
                if (checkfilename || BesErrorID.ErrorContentsFileName != err) return err;
            }

            return BesErrorID.ErrorSuccess;
        }

        private BesErrorID checkHashCode(AddtoLibCheck check, string dataHash1, string dataHash2, string dataHash3, out long filesize)
        {
            // Computes the AV keys, checks the AV file size, then passes each key selected by
            // check to LOGGING_Output in Logging.dll, loaded from the assembly's directory. The
            // option passed is 0 for beforeV20 files and 1 otherwise. The library is freed in the
            // finally.
            BesErrorID err = BesErrorID.ErrorSuccess;
            IntPtr module = IntPtr.Zero;
            IntPtr addr = IntPtr.Zero;
            filesize = -1;
            try
            {
                // ハッシュ値作成
                bool beforeV20;
                byte[] keyHash1;
                byte[] keyHash2;
                byte[] keyHash3;
                // For files that are not beforeV20 the third key is not computed, so FLAG_KEY3 is
                // dropped right after this call.
                if (!createHashCode(out filesize, out beforeV20, out keyHash1, out keyHash2, out keyHash3, out err))
                    throw new Exception("Cannot create hash code");

                // 古いハッシュ値での検証が無効となったので、旧検証を抑制する
                if (!beforeV20) check &= ~AddtoLibCheck.FLAG_KEY3;

                // AVファイルサイズ検証
                try
                {
                    var fileInfo = new System.IO.FileInfo(this.fileInfo.AvFile);
                    // Same size rule as the AV3 path, with FLAG_CHECKFILESIZE deciding whether
                    // extra bytes fail. The local variable hides the field, hence this.fileInfo.
                    if ((fileInfo.Length < filesize) || ((AddtoLibCheck.FLAG_CHECKFILESIZE == (AddtoLibCheck.FLAG_CHECKFILESIZE & check)) && (filesize < fileInfo.Length)))
                    {
                        err = BesErrorID.ErrorContentsFileSizeError;
                        throw new Exception(string.Format("Not match size.{0},{1}", filesize, fileInfo.Length));
                    }
                }
                catch (Exception ex)
                {
                    if (BesErrorUtl.IsSuccess(err))
                        err = BesErrorID.ErrorContentsFileSizeCheck;
                    throw new Exception("File size check error." + ex.Message);
                }

                // CodeBase is a file URI; LocalPath turns it into a path whose directory holds the
                // DLL.
                Uri uri = new Uri(System.Reflection.Assembly.GetExecutingAssembly().CodeBase);
                module = LoadLibrary(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(uri.LocalPath), "Logging.dll"));
                if (IntPtr.Zero == module)
                {
                    err = BesErrorID.ErrorContentsVerifyLoadDll;
                    throw new Exception("Cannot load dll");
                }

                addr = GetProcAddress(module, "LOGGING_Output");
                if (IntPtr.Zero == addr)
                {
                    err = BesErrorID.ErrorContentsVerifyLoadDll;
                    throw new Exception("Cannot load function pointer");
                }

                uint beforeV20_flag = (uint)(beforeV20 ? 0 : 1);

                // Keys are compared in the order 1, 2, 3, and the first rejection stops the check.
                if (AddtoLibCheck.FLAG_KEY1 == (AddtoLibCheck.FLAG_KEY1 & check) &&
                    !compareHashCode(addr, dataHash1, keyHash1, beforeV20_flag))
                {
                    err = BesErrorID.ErrorContentsCannotAgreeWithHashCode;
                    throw new Exception("Cannot agree with hash code1");
                }

                if (AddtoLibCheck.FLAG_KEY2 == (AddtoLibCheck.FLAG_KEY2 & check) &&
                    !compareHashCode(addr, dataHash2, keyHash2, beforeV20_flag))
                {
                    err = BesErrorID.ErrorContentsCannotAgreeWithHashCode;
                    throw new Exception("Cannot agree with hash code2");
                }

                if (AddtoLibCheck.FLAG_KEY3 == (AddtoLibCheck.FLAG_KEY3 & check) &&
                    !compareHashCode(addr, dataHash3, keyHash3, beforeV20_flag))
                {
                    err = BesErrorID.ErrorContentsCannotAgreeWithHashCode;
                    throw new Exception("Cannot agree with hash code3");
                }
            }
            catch (Exception ex)
            {
                // Keeps a specific code that was set before the throw.
                if (BesErrorUtl.IsSuccess(err))
                    err = BesErrorID.ErrorGenericElse;

                // イベントログに出力
                BesOutputLog.OutputElseEventLog(
                    BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>IntegrityCheckClass.IntegrityCheck.Exception"), ex.Message + ",[" + this.fileInfo.AvFile + "]"),
                    false);
            }
            finally
            {
                // Runs whether or not loading succeeded.
                if (IntPtr.Zero != module)
                    FreeLibrary(module);
            }

            return getErrorIDForIntegrityCheck(err);
        }

        /// <summary>
        /// Success codes become plain ErrorSuccess, hash mismatch and size error become
        /// ErrorContentsIntegrityCheck, and other codes pass through unchanged.
        /// </summary>
        private static BesErrorID getErrorIDForIntegrityCheck(BesErrorID detailErr)
        {
            if (BesErrorUtl.IsSuccess(detailErr))
                return BesErrorID.ErrorSuccess;
            if (BesErrorID.ErrorContentsCannotAgreeWithHashCode == detailErr ||
                BesErrorID.ErrorContentsFileSizeError == detailErr)
                return BesErrorID.ErrorContentsIntegrityCheck;

            return detailErr;
        }

        private static bool compareHashCode(IntPtr funcPtr, string data, byte[] key, uint option)
        {
            // An empty or missing expected value fails without calling the DLL.
            if (data == null || data.Length == 0)
                return false;

            // Decodes the hex string two digits per byte; an odd final digit fills the high half
            // of an extra byte. Example: "ABC" gives {0xAB, 0xC0}. A non-hex character throws
            // here, before the try, so the caller's catch handles it.
            byte[] bytes = new byte[data.Length / 2 + (data.Length % 2 == 0 ? 0 : 1)];
            {
                for (int ptr = 0; ptr < data.Length - (data.Length % 2 == 0 ? 0 : 1); ptr += 2)
                    bytes[ptr / 2] = System.Convert.ToByte(data.Substring(ptr, 2), 16);
                if (data.Length % 2 != 0)
                    bytes[bytes.Length - 1] = (byte)(System.Convert.ToByte(data.Substring(data.Length - 1, 1), 16) * 16);
            }

            IntPtr bytesPtr = IntPtr.Zero;
            IntPtr keyPtr = IntPtr.Zero;
            bool ret = false;
            try
            {
                // Both arrays are copied into unmanaged memory and freed in the finally.
                bytesPtr = Marshal.AllocHGlobal(bytes.Length);
                Marshal.Copy(bytes, 0, bytesPtr, bytes.Length);
                keyPtr = Marshal.AllocHGlobal(key.Length);
                Marshal.Copy(key, 0, keyPtr, key.Length);
                // Binds the raw function pointer to the LOGGING_Output delegate signature.
                LOGGING_Output func = (LOGGING_Output)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(LOGGING_Output));
                // The expected bytes go first, the computed key second, then option. Any
                // exception, including one from a null key, leaves the result false.
                if (func(bytesPtr, (uint)bytes.Length, keyPtr, (uint)key.Length, option))
                    ret = true;
            }
            catch
            { }
            finally
            {
                if (IntPtr.Zero != bytesPtr) Marshal.FreeHGlobal(bytesPtr);
                if (IntPtr.Zero != keyPtr) Marshal.FreeHGlobal(keyPtr);
            }

            return ret;
        }

        private static bool getHashCode(string file, out string key1, out string key2, out string key3)
        {
            try
            {
                // Reads the three expected MD5 keys from the meta; any exception returns false
                // with all keys null.
                ICV_XML_Parser parser = new ICV_XML_Parser();
                parser.Open(file);
                HashInfo info;
                parser.GetHashInfo(out info);
                key1 = info.MD5_Key1;
                key2 = info.MD5_Key2;
                key3 = info.MD5_Key3;
                parser.Close();
                parser.Dispose();
                return true;
            }
            catch
            {
                key1 = null;
                key2 = null;
                key3 = null;
                return false;
            }
        }

        private bool createHashCode(out long filesize, out bool beforeV20, out byte[] keyHash1, out byte[] keyHash2, out byte[] keyHash3, out BesErrorID err)
        {
            bool ret;
            // Without a background creator the AV file is hashed synchronously; otherwise the
            // creator's result is awaited. The third key is computed only for beforeV20 files, as
            // ICVMD5 of the meta text before <MD5-Key1>.
            if (hashCreator == null)
            {
                ret = AVHashCreator.CreateHashCode(fileInfo.AvFile, out filesize, out beforeV20, out keyHash1, out keyHash2, out err);
            }
            else
            {
                ret = ((AVHashCreator)hashCreator).WaitCompleteAndGetHashCode(fileInfo.AvFile, out filesize, out beforeV20, out keyHash1, out keyHash2, out err);
            }
            if (ret && beforeV20)
            {
                ret = AVHashCreator.CreateHashCodeKey3(fileInfo.MetaFile, out keyHash3, out err);
            }
            else
            {
                keyHash3 = null;
            }
            return ret;
        }

        /// <summary>
        /// AV非同期HASH作成を行う
        /// </summary>
        /// <param name="stream">AVストリーム</param>
        public void StartAsyncHashCreate(string stream)
        {
            // Starts an AV creator with synchronous retry when none exists. If an AV3 creator was
            // prepared by SetAsyncHashCreate, it releases that stream and starts the thread.
            // Another existing creator is left unchanged.
            if (hashCreator == null)
            {
                hashCreator = new AVHashCreator(stream);
                hashCreator.RetrySync = true;
                hashCreator.Start();
                return;
            }

            if (hashCreator is AV3HashCreator)
            {
                hashCreator.RetrySync = true;
                ((AV3HashCreator)hashCreator).Start(stream);
            }
        }

        /// <summary>
        /// AV非同期HASH作成を行う
        /// </summary>
        /// <param name="stream">AVストリーム</param>
        /// <param name="retrysync">同期処理再試行有無</param>
        public void StartAsyncHashCreate(string stream, bool retrysync)
        {
            // Replaces any existing creator, whatever its type.
            ResetHashCreator();
            hashCreator = new AVHashCreator(stream);
            hashCreator.RetrySync = retrysync;
            hashCreator.Start();
        }

        /// <summary>
        /// 非同期HASH作成を中断する
        /// </summary>
        public void AbortAsyncHashCreate()
        {
            // The flag is set before the reset, so a check running on another thread sees it at
            // its next test.
            this.abortAsyncHashCreate = true;
            ResetHashCreator();
        }

        /// <summary>
        /// ハッシュ値作成を破棄する
        /// </summary>
        public void ResetHashCreator()
        {
            if (hashCreator != null)
            {
                // Abort waits up to 5 seconds for the thread.
                hashCreator.Abort();
                hashCreator = null;
            }
        }

        /// <summary>
        /// 非同期HASH作成の完了を待つ
        /// </summary>
        public void WaitCompleteAsyncHashCreate()
        {
            // Blocks with no time limit and sets _waiting, so a file still being written fails
            // instead of being awaited.
            if (hashCreator != null)
                hashCreator.WaitComplete();
        }

        /// <summary>
        /// ハッシュ値作成クラス(AV)
        /// </summary>
        private class AVHashCreator : HashCreator
        {
            /// <summary>
            /// Single-file creator for the AV path; its results are kept in these fields rather
            /// than in per-file entries.
            /// </summary>
            private string _filePath;
            private long _fileSize;
            private bool _beforeV20;
            private byte[] _key1;
            private byte[] _key2;

            public AVHashCreator(string filepath)
            {
                _filePath = filepath;
                clearResult();
            }

            /// <summary>
            /// 前処理（クリア処理）
            /// </summary>
            protected override void clearResult()
            {
                base.clearResult();

                _fileSize = -1;
                _beforeV20 = false;
                _key1 = null;
                _key2 = null;
            }

            /// <summary>
            /// ハッシュ値作成(AV)
            /// </summary>
            /// <param name="avfile">AVファイルのファイルパス</param>
            /// <param name="filesize">AVファイルサイズ</param>
            /// <param name="beforeV20">VISUAL WORKS 2.0以前のデータか</param>
            /// <param name="key1">AVキー１</param>
            /// <param name="key2">AVキー２</param>
            /// <param name="err">エラーID</param>
            /// <returns>成功か</returns>
            public static bool CreateHashCode(string avfile, out long filesize, out bool beforeV20, out byte[] key1, out byte[] key2, out BesErrorID err)
            {
                // Synchronous hashing on the calling thread, as in CreateHashCodeNonAV. beforeV20
                // stays true when hashing fails.
                filesize = -1;
                beforeV20 = true;
                key1 = null;
                key2 = null;
                err = BesErrorID.ErrorContentsCreateHashCode;

                var info = new AVHashCreator(avfile);
                try
                {
                    info._waiting = true;
                    info.createHashCode();
                    filesize = info._fileSize;
                    beforeV20 = info._beforeV20;
                    key1 = info._key1;
                    key2 = info._key2;

                    err = BesErrorID.ErrorSuccess;
                    return true;
                }
                catch
                {
                    err = info._errorId;
                    return false;
                }
            }

            /// <summary>
            /// ハッシュ値作成(AVの3つめのキー)
            /// </summary>
            /// <param name="meta">METAファイルのファイルパス</param>
            /// <param name="key3">AVの3つめのキーハッシュ値</param>
            /// <param name="err">エラーID</param>
            /// <returns>成功か</returns>
            public static bool CreateHashCodeKey3(string meta, out byte[] key3, out BesErrorID err)
            {
                // ICVMD5 of the meta text before <MD5-Key1>.
                return HashCreator.createMetaHash(meta, "<MD5-Key1>", false, out key3, out err);
            }

            /// <summary>
            /// ハッシュ値作成
            /// </summary>
            private void createHashCode()
            {
                clearResult();
                FileStream fs = null;
                try
                {
                    fs = getFileStream(_filePath);
                    createHashCode(fs);
                }
                catch (Exception e)
                {
                    // Clearing the keys marks the result incomplete for
                    // WaitCompleteAndGetHashCode.
                    _key1 = null;
                    _key2 = null;
                    if (_thread == null)
                        throw e;
                }
                finally
                {
                    closeFileStream(fs);
                    fs = null;
                }
            }

            /// <summary>
            /// ハッシュ値作成
            /// </summary>
            /// <param name="fs">AVファイルストリーム</param>
            private void createHashCode(FileStream fs)
            {
                // Reads a 224-byte header and derives from it the expected data size, a version
                // flag, and the length of the first keyed region, using BitConverter in the
                // machine's byte order. Key1 is ICVMD5 of the first size bytes. Key2 is ICVMD5 of
                // the next size2 bytes, hashed in 5 MB blocks when larger.
                clearResult();
                if (_abort)
                    return;

                long filesize = fs.Length;

                byte[] buf = read(fs, 0, 224);
                if (_abort)
                    return;

                // _fileSize is taken from the header, not from the file length.
                _fileSize = BitConverter.ToInt64(buf, 28);
                // In waiting mode, a file shorter than the header's size fails at once; in the
                // background the reads below wait for it to grow.
                if (_waiting && filesize < _fileSize)
                {
                    _errorId = BesErrorID.ErrorContentsFileSizeError;
                    throw new Exception("IntegrityCheckError:File size error.");
                }
                // The offset must land inside the 224 bytes already read.
                long codeOffset = BitConverter.ToInt64(buf, 4) + 34;
                if (codeOffset < 0 || buf.Length <= codeOffset)
                {
                    _errorId = BesErrorID.ErrorContentsFileSizeError;
                    throw new Exception("IntegrityCheckError:File size error.");
                }
                int codePos = (int)codeOffset;
                // beforeV20 is true when the two bytes at that offset are 1 then 0, or 1 then 1.
                _beforeV20 = (1 == buf[codePos] && (0 == buf[codePos + 1] || 1 == buf[codePos + 1]));

                // Key1 covers the first size bytes of the file.
                int size = BitConverter.ToInt32(buf, 36) + 24;

                //****** Key1を取得
                byte[] buf2 = new byte[size];
                buf2 = read(fs, 0, size);
                if (_abort)
                    return;
                ICVMD5 md5 = new ICVMD5();
                _key1 = md5.ComputeHash(buf2);

                // Example: _fileSize 10,000,000 and size 1,024 give a size2 of 9,998,976 when
                // beforeV20, otherwise 9,998,848, which leaves out the last 128 bytes.
                long size2 = _beforeV20 ? _fileSize - size : _fileSize - size - 128;

                //****** Key2を取得
                // ※ひとつのブロックサイズは5MB
                if (size2 <= BLOCK_SIZE)
                {
                    // Up to one block, so Key2 is computed in a single call.
                    byte[] remaining = read(fs, size, size2);
                    if (_abort)
                        return;
                    _key2 = md5.ComputeHash(remaining);
                    _errorId = BesErrorID.ErrorSuccess;
                    return;
                }

                // Larger regions are hashed in blocks. Example: a size2 of 9,998,848 gives one
                // 5,242,880-byte block and a final 4,755,968-byte block.
                long readedSize2 = 0;

                while (readedSize2 < size2)
                {
                    long pos = size + readedSize2;

                    // サイズ条件1 指定バッファサイズ以上
                    if (readedSize2 + BLOCK_SIZE < size2)
                    {
                        // サイズ条件2 AVファイル以外の場合
                        if (!_waiting && pos < filesize)
                        {
                            // Only background hashing pauses.
                            this.sleep(LOAD_BALANCE_WAIT);
                            if (_abort)
                                return;
                        }

                        byte[] buf3 = read(fs, pos, BLOCK_SIZE);
                        if (_abort)
                            return;

                        md5.TransformBlock(buf3, 0, (int)BLOCK_SIZE, null, 0);

                        readedSize2 += BLOCK_SIZE;
                    }
                    else
                    {
                        byte[] remaining = read(fs, pos, size2 - readedSize2);
                        if (_abort)
                            return;

                        // The final block closes the digest and ends the loop.
                        _key2 = md5.TransformFinalBlock(remaining, 0, (int)(size2 - readedSize2));
                        readedSize2 = size2;
                        _errorId = BesErrorID.ErrorSuccess;
                    }
                }
            }

            protected override Thread createAsyncThread()
            {
                return new Thread(createHashCode);
            }

            /// <summary>
            /// ファイル作成(AV)を完了まで待ち、計算結果を返す
            /// </summary>
            /// <param name="avfile">AVファイルのファイルパス</param>
            /// <param name="filesize">AVファイルサイズ</param>
            /// <param name="beforeV20">VISUAL WORKS 2.0以前のデータか</param>
            /// <param name="key1">AVキー１</param>
            /// <param name="key2">AVキー２</param>
            /// <param name="err">エラーID</param>
            /// <returns>成功か</returns>
            public bool WaitCompleteAndGetHashCode(string avfile, out long filesize, out bool beforeV20, out byte[] key1, out byte[] key2, out BesErrorID err)
            {
                // Waits without a time limit, then returns the thread's keys when both are
                // present. Otherwise, with RetrySync off, it returns false with whatever partial
                // values exist; with it on, it hashes the file again synchronously. avfile is used
                // only for that retry.
                WaitComplete();

                if (_key1 != null && _key2 != null)
                {
                    filesize = _fileSize;
                    beforeV20 = _beforeV20;
                    key1 = _key1;
                    key2 = _key2;
                    err = BesErrorID.ErrorSuccess;
                    return true;
                }

                if (!_retrySync)
                {
                    err = BesErrorID.ErrorContentsCreateHashCode;
                    filesize = _fileSize;
                    beforeV20 = _beforeV20;
                    key1 = _key1;
                    key2 = _key2;
                    return false;
                }

                return CreateHashCode(avfile, out filesize, out beforeV20, out key1, out key2, out err);
            }
        }
    }
}
