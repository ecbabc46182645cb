using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics;
using System.Globalization;

using Lorvolin.PRIVATRA.ICV.SDK;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.APFW.Log;
using Lorvolin.PRIVATRA.ICV.APFW.Resource;
using Lorvolin.PRIVATRA.ICV.APFW.Util;
using Lorvolin.PRIVATRA.ICV.FESDK;
using static Lorvolin.PRIVATRA.ICV.SDK.FEDef;
using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.EventPathLib;




namespace Lorvolin.PRIVATRA.ICV.FE.UI
{
    /// <summary>
    /// Base for export and share views: a derived class must override SetFileList, and IsExportView
    /// chooses which file kinds are listed, whether an ICV folder level is added and whether local
    /// event ids are rewritten from C to E.
    /// </summary>
    public class BaseExportView : BaseUploadExportView
    {

        /// <summary>
        /// When false, DeleteFiles returns Success at once and nothing is deleted on the device.
        /// </summary>
        protected bool deleteFileAfterExport = false;
        protected bool isError = false;
        /// <summary>
        /// True selects the export behaviour in GetFileList and the file set constructor: an extra
        /// ICV folder level, Stream/Normal files in the Ver30 list and C-to-E conversion of local
        /// event ids.
        /// </summary>
        protected bool IsExportView = false;          // 出力時:true,共有時:false
        /// <summary>
        /// Current listing from GetFileList; it is replaced on every refresh and cleared when the
        /// view is hidden.
        /// </summary>
        protected List<AvFileSetForExport> exportFile = new List<AvFileSetForExport>();
        protected ProgressTimeWatcher prgTimeWatcher = new ProgressTimeWatcher();
        /// <summary>
        /// Key is the normalized, lowercased event id that had more than one candidate file in the
        /// last listing, value is the raw event id of the colliding file; DeleteFiles refuses to
        /// delete any event whose id is a key here.
        /// </summary>
        protected Dictionary<string, string> noDeleteEventList = new Dictionary<string, string>();

        /// <summary>
        /// Constructor
        /// </summary>
        public BaseExportView()
        {
        }

        /// <summary>
        /// View表示/非表示イベントハンドラ.
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e">イベント引数</param>
        protected override void ExportView_VisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // With no data container nothing is done; every later step reads settings and the file
            // list from it.
            if (this.dataContainer == null)
            {
                return;
            }

            // Showing the view stops a running export, then refreshes the list from the device
            // (cache false) and puts the controls in their initial state.
            if ((bool)e.NewValue == true)
            {
                this.StopExport();

                // ファイルリスト更新
                this.UpdateFileList(false);

                // 表示時設定
                this.SetControlStatus(ControlStatus.Init);
            }
            else
            {
                // 出力で非表示になった時は、ファイルリストを消さない
                this.StopExport();
                if (this.exportFile != null)
                {
                    this.exportFile.Clear();
                }
            }
        }
        /// <summary>
        /// ファイルリスト更新
        /// </summary>
        protected virtual void UpdateFileList(bool cache)
        {
            string caption = ICVResource.GetString("Msg.Information");
            string message = ICVResource.GetString("Msg.Wait");

            // A modal information dialog with no buttons stays up while the list loads and is
            // closed at the end of this method.
            ErrorDialog wnd = new ErrorDialog(caption, message, ErrorDialog.Buttons.None, MessageBoxImage.Information);
            FEUICommonData.ShowModalDialog(wnd, ModalDialogCloseFlag.Always);

            // exportFile is replaced before SetFileList runs, so an override that reads the field
            // sees the new listing.
            this.exportFile = this.GetFileList(cache);

            SetFileList();

            // After loading, the dialog is kept up a further 1000 ms for versions below Ver20 and
            // 500 ms for the rest.
            if (this.dataContainer.VpuVersion < VpuType.Ver20)
            {
                Thread.Sleep(1000);
            }
            else
            {
                Thread.Sleep(500);
            }
            FEUICommonData.CloseModalDialog(wnd);
        }

        /// <summary>
        /// 出力対象のファイルリストを生成する
        /// </summary>
        /// <returns>表示データ</returns>
        protected List<AvFileSetForExport> GetFileList(bool cache)
        {
            // Without viewFunctions there is no source of files, so an empty listing is returned.
            if (FEUICommonData.viewFunctions == null)
            {
                return new List<AvFileSetForExport>();
            }
            List<string> files;
            // cache true reuses the container's last FileList; false asks the device again,
            // passing a timeout value.
            if (cache == true)
            {
                files = this.dataContainer.FileList;
            }
            else
            {
                FEUICommonData.viewFunctions.GetPlayFileList(out files, 60000);
            }

            // Each entry of files is lowercased in place, so lookups in list and names built later
            // match case. list is a lookup set for the older-version constructor; a repeated path
            // makes Add throw, which is logged and the repeat skipped.
            SortedList<string, int> list = new SortedList<string, int>();
            for (int i = 0; i < files.Count; i++)
            {
                files[i] = files[i].ToLower();
                try
                {
                    list.Add(files[i], 0);
                }
                catch (Exception ex)
                {
                    ICVApplication.AppLogger.Error("Cannot add a file to list(" + ex.Message + ") / " + files[i]);
                }
            }

            // CSSID
            string cssid = "00000000";
            //エクスポートフォルダ
            string exportFolder = "";
            // folder keeps the cssid text alone when the settings below are missing; otherwise it
            // becomes the full local target directory.
            string folder = cssid;
            // Only the export view adds the ICV level; for the share view exportFolder stays empty
            // and Path.Combine returns the other part unchanged.
            if (this.IsExportView)
            {
                exportFolder = "ICV";
            }

            // Ver30 listings target a folder named by the local date and time of this call to the
            // second, e.g. ExportFolder/ICV/yyyyMMdd/HHmmss/ for the export view, so two listings
            // get the same folder only if built within the same second.
            if (this.dataContainer.VpuVersion == VpuType.Ver30)
            {
                ConfigApplication app = this.dataContainer.ApplicationSettings;

                if (app != null)
                {
                    //yyyymmdd/hhmmss
                    DateTime t = DateTime.Now;
                    StringBuilder dateSb = new StringBuilder();
                    dateSb.Append(t.ToString("yyyyMMdd"));
                    dateSb.Append("/");
                    dateSb.Append(t.ToString("HHmmss"));
                    dateSb.Append("/");
                    folder = Path.Combine(exportFolder, dateSb.ToString());
                    folder = Path.Combine(app.ExportFolder, folder);
                }
            }
            else
            {
                ConfigApplication app = this.dataContainer.ApplicationSettings;
                SystemInfo info = this.dataContainer.SystemInformation;
                if (app != null && info != null)
                {
                    // Colons are removed and the first four characters dropped: a 17-character
                    // address with colons becomes 12 characters and then its last 8, giving
                    // ExportFolder/[ICV/]<those 8>.
                    cssid = info.RecorderMACAddress1.Replace(":", "");
                    cssid = cssid.Substring(4);
                    folder = Path.Combine(exportFolder, cssid);
                    folder = Path.Combine(app.ExportFolder, folder);
                }
            }
            //ファイル日付をAPのタイムゾーンで判定する
            if (this.dataContainer.TimeSettings != null &&
                this.dataContainer.TimeSettings.CurrentTimeZone != null &&
                this.dataContainer.TimeSettings.CurrentTimeZone.TimeDifference != null)
            {
                // The zone is set once before both branches, so every date converted below uses
                // the same setting.
                TimeZoneInfoEx.SetTimeZone(this.dataContainer.TimeSettings.CurrentTimeZone.TimeDifference);
            }

            // 日時をソートキー(general.xmlの時刻書き変え時の不具合回避)
            SortedDictionary<DateTime, AvFileSetForExport> sorted = new SortedDictionary<DateTime, AvFileSetForExport>(new ComparerDateTime(false));
            // 日付 + EventId + SlotNumber をソートキー
            SortedDictionary<string, AvFileSetForExport> sortedForVpu3Bookmark = new SortedDictionary<string, AvFileSetForExport>();

            // Cleared here so protection reflects only the files of this listing.
            noDeleteEventList.Clear();
            if (this.dataContainer.VpuVersion == VpuType.Ver30)
            {
                //非期間指定のエクスポートでは
                //ブックマーク付き動画ファイルのファイルリストを出力する
                //
                //期間指定のエクスポートでは
                //動画ファイルのファイルリストを出力する
                //

                List<StreamFiles> allFiles = FEUICommonData.viewFunctions.ConvertPlayFileList(files);

                //AVG→OVG、OVG→AVG両方のファイルがある場合
                //最もスロット番号が新しい方のファイルだけをエクスポート対象としたいので
                //ここで優先順位を考慮して絞り込む
                Dictionary<string, StreamFiles> filterStreamFilesListDic = new Dictionary<string, StreamFiles>();
                // Deduplication key is the lowercased event id, with condition ids rewritten at
                // index 23 to 'e' so a condition file and a manual file of the same event collide.
                // On collision a condition file always replaces the entry, a non-condition file
                // never replaces a condition entry and replaces a non-condition one only with a
                // larger SlotNumber. Every collision except non-condition against condition
                // records the key in noDeleteEventList.
                foreach (StreamFiles sFile in allFiles)
                {
                    //ブックマーク付き動画ファイルか判定
                    if (this.IsExportView == true)
                    {
                        //出力ビューは
                        //ブックマーク付き動画
                        //動画
                        //条件付き動画
                        //対象とする
                        if (!((sFile.DividedType == FESDK.DividedType.Stream &&
                            sFile.RecType == RecType.Bookmark) ||
                            (sFile.DividedType == FESDK.DividedType.Stream &&
                            sFile.RecType == RecType.Normal) ||
                            (sFile.DividedType == FESDK.DividedType.Video &&
                            sFile.RecType == RecType.Condition)))
                        {
                            continue;
                        }
                    }
                    else
                    {
                        //共有ビューは
                        //ブックマーク付き動画
                        //条件付き動画
                        //対象とする
                        if (!((sFile.DividedType == FESDK.DividedType.Stream &&
                            sFile.RecType == RecType.Bookmark) ||
                            (sFile.DividedType == FESDK.DividedType.Video &&
                            sFile.RecType == RecType.Condition)))
                        {
                            continue;
                        }
                    }


                    //イベントID(スロット番号込み)を取得
                    EventFolderInfo sFileEventInfo = new EventFolderInfo(sFile.BookmarkFile);
                    // Lowercased so ids that differ only by case share one key.
                    string sFileEventId = sFileEventInfo.EventId.ToLower();

                    //条件付きの場合
                    if (sFile.RecType == RecType.Condition)
                    {
                        //Condition(X) → Manual(C/E) 名寄せ
                        sFileEventId = sFileEventId.Substring(0, 23) + "e" + sFileEventId.Substring(24);

                        //すでに同じイベントIDのファイルがあればそのファイルを候補から消す(どちらか古い方のファイルがあれば候補から消す)
                        if (filterStreamFilesListDic.ContainsKey(sFileEventId))
                        {
                            SetNoDeleteEventList(sFileEventId, sFileEventInfo.EventId);
                            filterStreamFilesListDic.Remove(sFileEventId);
                        }

                        //条件付きは優先
                        filterStreamFilesListDic.Add(sFileEventId, sFile);
                    }
                    else
                    {
                        //条件付き以外
                        if (filterStreamFilesListDic.ContainsKey(sFileEventId) == false)
                        {
                            filterStreamFilesListDic.Add(sFileEventId, sFile);
                        }
                        else
                        {
                            //条件付きかもしれないファイルがすでにずんでいる場合
                            if (!(filterStreamFilesListDic[sFileEventId].RecType == RecType.Condition))
                            {
                                //スロット番号が大きい方が新しいので新しいものを選択する
                                SetNoDeleteEventList(sFileEventId, sFileEventInfo.EventId);
                                // Slot numbers of both files are compared; with equal numbers the
                                // file seen first stays.
                                EventFolderInfo existFileEventInfo = new EventFolderInfo(filterStreamFilesListDic[sFileEventId].BookmarkFile);
                                if (sFileEventInfo.SlotNumber > existFileEventInfo.SlotNumber)
                                {
                                    //今回のファイルのほうが新しい
                                    filterStreamFilesListDic.Remove(sFileEventId);
                                    filterStreamFilesListDic.Add(sFileEventId, sFile);
                                }
                            }
                            else
                            {
                                //条件付きと条件付き以外の場合は条件付きを残す(イベントの判定処理があるので)
                            }
                        }
                    }
                }


                // Each surviving file becomes one row; any failure building it, such as a bad
                // bookmark path or a repeated sort key, is logged and that event left out.
                foreach (StreamFiles ast in filterStreamFilesListDic.Values)
                {
                    try
                    {
                        // EventFolderInfo parses the bookmark path again for trigger time, serial,
                        // event id and slot number.
                        EventFolderInfo eventInfo = new EventFolderInfo(ast.BookmarkFile);
                        DateTime recDate = TimeZoneInfoEx.ConvertTimeFromUtc(eventInfo.TriggerTime, null);
                        // The row label is the trigger time converted from UTC, shown in the
                        // current culture's general date/time format.
                        string item = recDate.ToString("G", System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat);

                        //スロット番号01以上はリスト名称(日時)に02等を付ける
                        int fileSlotNo = Convert.ToInt32(ast.BookmarkFile.Substring(ast.BookmarkFile.LastIndexOf("/") - 1, 1));
                        if (fileSlotNo != 0)
                        {
                            item += "_" + fileSlotNo.ToString();
                        }

                        // With the serial first, rows group by device before time; event id and
                        // slot number keep keys distinct when times match.
                        string sortDateStr = string.Format("{0}{1}{2}{3}",
                                eventInfo.VpuSerial,
                                recDate.ToString("yyyyMMddHHmmss"),
                                eventInfo.EventId,
                                eventInfo.SlotNumber);

                        // IsExportView is passed as isLocalFolderIdConvertCtoE, so only the export
                        // view rewrites C ids to E in local paths.
                        sortedForVpu3Bookmark.Add(sortDateStr, new AvFileSetForExport(item, ast, folder, this.IsExportView));
                    }
                    catch (Exception ex)
                    {
                        ICVApplication.AppLogger.Error("Cannot add a event to list(" + ex.Message + ") / " + ast.BookmarkFile);
                    }
                }

            }
            else
            {
                // Older versions list each AV file whose local time can be read from its path; its
                // companion files are found by name in list.
                foreach (string filename in files)
                {
                    DateTime date;
                    if (IsAvFile(filename) == true &&
                        FEUICommonData.viewFunctions.GetLocalTimeFromFilePath(filename, null, out date) == ResultCode.Success)
                    {
                        string item = date.ToString("G", System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat);
                        try
                        {
                            // The returned value becomes the millisecond part, separating files of
                            // the same second; a value outside 0 to 999 makes the DateTime
                            // constructor throw, which is logged and the file skipped.
                            int HH24MISSMMM = FEUICommonData.viewFunctions.GetAddMsecWhenSortDuplicationAVFile(filename);
                            date = new DateTime(date.Year, date.Month, date.Day, date.Hour, date.Minute, date.Second, HH24MISSMMM);

                            // 付属番号を確認
                            int position = filename.LastIndexOf("/");
                            if (('0' <= filename[position + 8]) && (filename[position + 8] <= '9'))
                            {
                                // 01～99の連続した数字
                                item = item + "_" + filename[position + 8];
                            }

                            // A repeated date key throws, and the file is logged and left out.
                            sorted.Add(date, new AvFileSetForExport(item, filename, list, folder));

                        }
                        catch (Exception ex)
                        {
                            ICVApplication.AppLogger.Error("Cannot add a file to list(" + ex.Message + ") / " + filename + " / " + item);
                        }
                    }
                }
            }

            //戻り値
            List<AvFileSetForExport> avfList = new List<AvFileSetForExport>();

            // Values come out in key order, so the listing follows the sort keys built above.
            if (this.dataContainer.VpuVersion == VpuType.Ver30)
            {
                avfList = sortedForVpu3Bookmark.Values.ToList();
            }
            else
            {
                avfList = sorted.Values.ToList();
            }

            return avfList;
        }

        /// <summary>
        /// Any earlier entry for the key is removed first, because Add alone would throw on a
        /// repeat; the value ends up as the raw id of the last colliding file.
        /// </summary>
        private void SetNoDeleteEventList(string dicKey, string eventId)
        {
            if (noDeleteEventList.ContainsKey(dicKey))
            {
                noDeleteEventList.Remove(dicKey);
            }

            this.noDeleteEventList.Add(dicKey, eventId);
        }

        /// <summary>
        /// リストビュー(ColorとそれにListアイテム)を生成する
        /// </summary>
        protected virtual void SetFileList()
        {
            // The base has no list display; UpdateFileList calls this on every refresh, so a
            // derived view must override it or the refresh throws.
            throw new Exception("BaseUploadExportView:SetFileList");
        }


        /// <summary>
        /// av,av3,mp4ファイルかどうか判定
        /// </summary>
        /// <param name="file">ファイルパス</param>
        /// <returns>true:PAVCファイル.false:上記以外</returns>
        protected virtual bool IsAvFile(string file)
        {
            // A path rejected by CheckFilePath is never treated as an AV file, whatever its
            // extension.
            if (!FEUICommonData.viewFunctions.CheckFilePath(file))
            {
                return false;
            }

            string ext;
            // GetExtension can throw on malformed paths; such paths count as not AV.
            try
            {
                ext = Path.GetExtension(file);
            }
            catch
            {
                return false;
            }

            // Ver30 also accepts .av3, .mp4 and .mp#; .av and .av# are accepted for every version,
            // and all comparisons ignore case.
            if (dataContainer.VpuVersion == VpuType.Ver30)
            {
                if (string.Compare(ext, ".av3", true) == 0 || string.Compare(ext, ".mp4", true) == 0 || string.Compare(ext, ".mp#", true) == 0)
                {
                    return true;
                }
            }

            if (string.Compare(ext, ".av", true) == 0 || string.Compare(ext, ".av#", true) == 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// ファイルの削除
        /// </summary>
        /// <param name="fileSet">対象のファイルセット</param>
        /// <returns>結果コード</returns>
        protected ResultCode DeleteFiles(AvFileSet fileSet)
        {
            // With deletion turned off, Success is returned so callers treat the set as handled.
            if (this.deleteFileAfterExport == false)
            {
                return ResultCode.Success;
            }

            // For Ver30 the event id is normalized as in GetFileList so a condition file finds the
            // key recorded for its event; a listed event is not deleted, a message naming the
            // recorded id is shown and logged, and Success is still returned.
            if (dataContainer.VpuVersion == VpuType.Ver30)
            {
                EventFolderInfo eventInfo = new EventFolderInfo(fileSet.BookmarkFile);
                string eventId = eventInfo.EventId;

                //条件付きの場合
                if (eventInfo.RecType == RecType.Condition)
                {
                    //Condition(X) → Manual(C/E) 名寄せ
                    eventId = eventId.Substring(0, 23) + "e" + eventId.Substring(24);
                }
                if (this.noDeleteEventList.ContainsKey(eventId))
                {
                    //イベント削除防止
                    string errMsg = Error.CodeToMessage((int)Error.ErrorCode.FaildToDeleteTheData, new object[] { this.noDeleteEventList[eventId] });
                    this.SetListErrMsgTextBox(errMsg);
                    ICVApplication.AppLogger.Debug(errMsg);

                    return ResultCode.Success;
                }
            }

            // rc stays FE_RESULT_FILE_NOT_FOUND when the set has no files, when the first name has
            // no dot, or when DeleteFile throws.
            ResultCode rc = ResultCode.FE_RESULT_FILE_NOT_FOUND;
            List<string> flist = fileSet.ToList();
            if (flist.Count > 0)
            {
                try
                {
                    // DeleteFile gets the first file's path cut at its last dot, e.g. x/123456.av
                    // becomes x/123456.
                    int index = flist[0].LastIndexOf(".");
                    if (index != -1)
                    {
                        string delFile = flist[0].Remove(index);
                        rc = FEUICommonData.viewFunctions.DeleteFile(delFile);
                    }
                }
                catch
                {
                }
            }
            return rc;
        }

        /// <summary>
        /// Removes the local copies of a set's members. Each delete error is swallowed so the
        /// remaining files are still tried, and empty paths left by the constructors make
        /// File.Exists false, so absent members are skipped.
        /// </summary>
        protected void DeleteLocalFiles(AvFileSetForExport fileSet)
        {
            if (fileSet == null)
            {
                return;
            }

            // Ver30 sets hold lists of AV and meta files plus an AVG file; other sets hold one AV
            // and one meta file.
            if (dataContainer.VpuVersion == VpuType.Ver30)
            {
                foreach (string af in fileSet.LocalAvFileList)
                {
                    if (File.Exists(af))
                    {
                        try
                        {
                            File.Delete(af);
                        }
                        catch
                        {
                        }
                    }
                }

                foreach (string mf in fileSet.LocalMetaFileList)
                {
                    if (File.Exists(mf))
                    {
                        try
                        {
                            File.Delete(mf);
                        }
                        catch
                        {
                        }
                    }
                }

                if (!string.IsNullOrEmpty(fileSet.LocalAVGFile) && File.Exists(fileSet.LocalAVGFile))
                {
                    try
                    {
                        File.Delete(fileSet.LocalAVGFile);
                    }
                    catch
                    {
                    }
                }

            }
            else
            {
                if (File.Exists(fileSet.LocalAvFile))
                {
                    try
                    {
                        File.Delete(fileSet.LocalAvFile);
                    }
                    catch
                    {
                    }
                }

                if (File.Exists(fileSet.LocalMetaFile))
                {
                    try
                    {
                        File.Delete(fileSet.LocalMetaFile);
                    }
                    catch
                    {
                    }
                }
            }


            // Bookmark and failed files are removed for every version.
            if (File.Exists(fileSet.LocalBookmarkFile))
            {
                try
                {
                    File.Delete(fileSet.LocalBookmarkFile);
                }
                catch
                {
                }
            }

            if (File.Exists(fileSet.LocalFailedFile1))
            {
                try
                {
                    File.Delete(fileSet.LocalFailedFile1);
                }
                catch
                {
                }
            }

            if (File.Exists(fileSet.LocalFailedFile2))
            {
                try
                {
                    File.Delete(fileSet.LocalFailedFile2);
                }
                catch
                {
                }
            }

        }

        /// <summary>
        /// テキストボックスへ適切なデータを表示する
        /// 呼び出し元でのThread停止でリスト表示が途中停止される。
        /// 意図しない表示で紛らわしいので、先頭に日時を挿入する。
        /// </summary>
        /// <param name="str"></param>
        protected override void SetListErrMsgTextBox(string str)
        {
            // Prefixes the current time, e.g. [<time in the culture's general format>] message, so
            // each line shows when it was written.
            string now = DateTime.Now.ToString("G",
                        CultureInfo.CurrentCulture.DateTimeFormat);
            base.SetListErrMsgTextBox(string.Format("[{0}] {1}", now, str));
        }

        /// <summary>
        /// テキストボックスへ適切なデータを表示する
        /// 呼び出し元が日時挿入処理済みの場合に使用する
        /// </summary>
        /// <param name="str"></param>
        protected void SetListErrMsgTextBoxNoTimestump(string str)
        {
            // Calls the base directly to skip the override's prefix; meant for text that already
            // carries a time.
            base.SetListErrMsgTextBox(str);
        }


        /// <summary>
        /// ファイルセット(エクスポート用)
        /// </summary>
        protected class AvFileSetForExport : BaseUploadExportView.AvFileSet
        {
            /// <summary>
            /// av,wav,mp4ファイル
            /// </summary>
            private string localAvFile;
            /// <summary>
            /// メタデータファイル
            /// </summary>
            private string localMetaFile;
            /// <summary>
            /// ブックマークファイル
            /// </summary>
            private string localBookmarkFile;
            /// <summary>
            /// failed1ファイル
            /// </summary>
            private string localFailedFile1;
            /// <summary>
            /// failed2ファイル
            /// </summary>
            private string localFailedFile2;

            /// <summary>
            /// Bit mask of members still to be written: 0x01 AV, 0x02 meta, 0x04 bookmark, 0x08
            /// failed1, 0x10 failed2. A set with AV, meta and bookmark starts at 0x07; after
            /// ExportedAvFile it is 0x06, and IsAllExported is true only at 0.
            /// </summary>
            protected int exportFlag;   // 0: 出力完了, 0以外=未出力

            /// <summary>
            /// Only the StreamFiles/list constructor sets this to Ver30; the single-file
            /// constructor leaves the enum default, which then decides the branch in ToLocalList,
            /// ExportFlagReset, IsAnyExported and ExportedFile.
            /// </summary>
            private VpuType vpuType;

            /// <summary>
            /// AVファイル
            /// </summary>
            public string LocalAvFile { get { return this.localAvFile; } }

            /// <summary>
            /// METAファイル
            /// </summary>
            public string LocalMetaFile { get { return this.localMetaFile; } }

            /// <summary>
            /// BookMarkファイル
            /// </summary>
            public string LocalBookmarkFile { get { return this.localBookmarkFile; } }

            /// <summary>
            /// FailedFile1
            /// </summary>
            public string LocalFailedFile1 { get { return this.localFailedFile1; } }

            /// <summary>
            /// FailedFile2
            /// </summary>
            public string LocalFailedFile2 { get { return this.localFailedFile2; } }

            private List<string> localAvFileList = new List<string>();
            public List<string> LocalAvFileList
            {
                get { return this.localAvFileList ?? new List<string>(); }
            }

            private List<string> localMetaFileList = new List<string>();
            public List<string> LocalMetaFileList
            {
                get { return this.localMetaFileList ?? new List<string>(); }
            }

            /// <summary>
            /// Local export folder of a list-built set; convertEventIdCtoE removes it to find the
            /// event folder name. The single-file constructor leaves it empty.
            /// </summary>
            private string localDir = string.Empty;
            public string LocalFolder { get { return localDir; } }

            protected string anotherBookmarkFile = string.Empty;
            public string AnotherBookmarkFile { get { return this.anotherBookmarkFile; } }

            private StreamFiles streamFiles;
            public StreamFiles StreamFiles { get { return this.streamFiles; } }

            /// <summary>
            /// Builds a Ver30 set from StreamFiles: its stream and meta lists become the AV and
            /// meta lists, no failed files are given, and the StreamFiles object is kept for later
            /// use.
            /// </summary>
            public AvFileSetForExport(string text, StreamFiles files, string localFolder, bool isLocalFolderIdConvertCtoE)
                : this(text, files.StreamList, files.MetaList, files.BookmarkFile, null, null, localFolder, isLocalFolderIdConvertCtoE, files.AnotherBookmarkFile)
            {
                this.streamFiles = files;
            }

            /// <summary>
            /// Every local path comes from its remote path through createLocalPathName; with
            /// isLocalFolderIdConvertCtoE true, AV, meta and bookmark paths also pass through
            /// convertEventIdCtoE, but failed files never do.
            /// </summary>
            public AvFileSetForExport(string text, List<string> avlist, List<string> metalist, string bookmark, string failed1, string failed2, string localFolder, bool isLocalFolderIdConvertCtoE, string anotherBookmark)
                : base(text, avlist, metalist, bookmark, failed1, failed2)
            {
                this.localAvFile = "";
                this.localMetaFile = "";
                this.localBookmarkFile = "";
                this.localFailedFile1 = "";
                this.localFailedFile2 = "";

                this.exportFlag = 0;

                localAvFileList.Clear();
                localMetaFileList.Clear();
                vpuType = VpuType.Ver30;

                localDir = localFolder;

                this.anotherBookmarkFile = anotherBookmark;

                //---- AVファイル ----
                foreach (string avfile in this.avFileList)
                {
                    // Null or empty remote entries get no local path, so a local list can be
                    // shorter than its remote list.
                    if (!string.IsNullOrEmpty(avfile))
                    {
                        string localpath = createLocalPathName(avfile, localFolder);
                        if (isLocalFolderIdConvertCtoE == true)
                        {
                            localAvFileList.Add(convertEventIdCtoE(localpath));
                        }
                        else
                        {
                            localAvFileList.Add(localpath);
                        }
                    }
                }

                //---- MEMAファイル ----
                foreach (string metafile in this.metaFileList)
                {
                    if (!string.IsNullOrEmpty(metafile))
                    {
                        string localpath = createLocalPathName(metafile, localFolder);
                        if (isLocalFolderIdConvertCtoE == true)
                        {
                            localMetaFileList.Add(convertEventIdCtoE(localpath));
                        }
                        else
                        {
                            localMetaFileList.Add(localpath);
                        }
                    }
                }

                //---- BOOKMARKファイル ----
                if (!string.IsNullOrEmpty(this.bookmarkFile))
                {
                    if (isLocalFolderIdConvertCtoE == true)
                    {
                        this.localBookmarkFile = convertEventIdCtoE(createLocalPathName(this.bookmarkFile, localFolder));
                    }
                    else
                    {
                        this.localBookmarkFile = createLocalPathName(this.bookmarkFile, localFolder);
                    }
                }

                //---- FAILED1ファイル ----
                if (!string.IsNullOrEmpty(this.failedFile1))
                {
                    this.localFailedFile1 = createLocalPathName(this.failedFile1, localFolder);
                }

                //---- FAILED2ファイル ----
                if (!string.IsNullOrEmpty(this.failedFile2))
                {
                    this.localFailedFile2 = createLocalPathName(this.failedFile2, localFolder);
                }

                // The mask is built only after all local paths exist, because for Ver30 it tests
                // the local list counts.
                ExportFlagReset();
            }


            /// <summary>
            /// Lowercases the remote path and keeps only what follows the first /data/, so
            /// /mnt/data/evt/a.av becomes evt/a.av under localFolder; without /data/ the whole
            /// lowercased path is used, and Path.Combine returns it unchanged if it is rooted.
            /// </summary>
            private string createLocalPathName(string aFName, string localFolder)
            {
                string item = aFName.ToLower();
                int position = item.IndexOf("/data/");
                if (position != -1)
                {
                    position += 6;
                    item = item.Substring(position);
                }
                item = Path.Combine(localFolder, item);

                return item;
            }

            /// <summary>
            /// Older-version constructor: the meta, bookmark and failed names are looked up in
            /// allFiles from the AV name, each becoming empty when absent.
            /// </summary>
            public AvFileSetForExport(string text, string av, SortedList<string, int> allFiles, string localFolder)
                : this(text, av,
                       GetMetaFile(allFiles, av),
                       GetBookmarkFile(allFiles, av),
                       GetFailedFile(allFiles, av, 1),
                       GetFailedFile(allFiles, av, 2),
                       localFolder)
            {
            }


            /// <summary>
            /// Paths are upper-cased and combined with localFolder; when /DATA appears, every /DATA
            /// is removed and the character just before the first one is taken as a slot digit and
            /// raised by one, so ...SD0/DATA/123456.AV becomes ...SD1/123456.AV.
            /// </summary>
            public AvFileSetForExport(string text, string av, string meta, string bookmark, string failed1, string failed2, string localFolder)
                : base(text, av, meta, bookmark, failed1, failed2)
            {
                this.localAvFile = "";
                this.localMetaFile = "";
                this.localBookmarkFile = "";
                this.localFailedFile1 = "";
                this.localFailedFile2 = "";

                this.exportFlag = 0;

                if (!string.IsNullOrEmpty(this.AvFile))
                {
                    this.localAvFile = Path.Combine(localFolder, this.AvFile.ToUpper());
                    int position = localAvFile.IndexOf("/DATA");
                    if (position != -1)
                    {
                        this.localAvFile = this.localAvFile.Replace("/DATA", "");
                        this.localAvFile = ConvertSlotNo(localAvFile, position);
                    }
                }

                if (!string.IsNullOrEmpty(this.MetaFile))
                {
                    this.localMetaFile = Path.Combine(localFolder, this.MetaFile.ToUpper());
                    int position = localMetaFile.IndexOf("/DATA");
                    if (position != -1)
                    {
                        this.localMetaFile = this.localMetaFile.Replace("/DATA", "");
                        this.localMetaFile = ConvertSlotNo(localMetaFile, position);
                    }
                }

                if (!string.IsNullOrEmpty(this.bookmarkFile))
                {
                    this.localBookmarkFile = Path.Combine(localFolder, this.bookmarkFile.ToUpper());
                    int position = localBookmarkFile.IndexOf("/DATA");
                    if (position != -1)
                    {
                        this.localBookmarkFile = this.localBookmarkFile.Replace("/DATA", "");
                        this.localBookmarkFile = ConvertSlotNo(localBookmarkFile, position);
                    }
                }

                if (!string.IsNullOrEmpty(this.failedFile1))
                {
                    this.localFailedFile1 = Path.Combine(localFolder, this.failedFile1.ToUpper());
                    int position = localFailedFile1.IndexOf("/DATA");
                    if (position != -1)
                    {
                        this.localFailedFile1 = this.localFailedFile1.Replace("/DATA", "");
                        this.localFailedFile1 = ConvertSlotNo(localFailedFile1, position);
                    }
                }

                if (!string.IsNullOrEmpty(this.failedFile2))
                {
                    this.localFailedFile2 = Path.Combine(localFolder, this.failedFile2.ToUpper());
                    int position = localFailedFile2.IndexOf("/DATA");
                    if (position != -1)
                    {
                        this.localFailedFile2 = this.localFailedFile2.Replace("/DATA", "");
                        this.localFailedFile2 = ConvertSlotNo(localFailedFile2, position);
                    }
                }

                this.ExportFlagReset();
            }

            /// <summary>
            /// From an AV name of six characters, a character c7 and an optional slot digit, the
            /// bookmark is &lt;6&gt;m&lt;slot&gt;.xml when c7 is 'l' and &lt;6&gt;b&lt;slot&gt;.xml
            /// otherwise, e.g. d/123456_2.av gives d/123456b2.xml. It is returned only if present
            /// in files, whose keys are lowercase; a name too short throws inside the try and
            /// yields an empty string.
            /// </summary>
            private static string GetBookmarkFile(SortedList<string, int> files, string avFile)
            {
                try
                {
                    string bookmarkfile = "";

                    //スロット番号あり
                    int position = avFile.LastIndexOf('/');
                    if (position < 0)
                    {
                        //不正なファイル名
                        return "";
                    }
                    string pathHead = avFile.Substring(0, position);
                    string fileName = avFile.Substring(position + 1, 6);

                    string extSlot = "";
                    if (('0' <= avFile[position + 8]) && (avFile[position + 8] <= '9'))
                    {
                        extSlot = new string(avFile[position + 8], 1);
                    }
                    if (avFile[position + 7] == 'l')
                    {
                        bookmarkfile = pathHead + "/" + fileName + "m" + extSlot + ".xml";
                    }
                    else
                    {
                        bookmarkfile = pathHead + "/" + fileName + "b" + extSlot + ".xml";
                    }

                    int val = 0;
                    if (!files.TryGetValue(bookmarkfile, out val))
                    {
                        return "";
                    }

                    return bookmarkfile;
                }
                catch (Exception ex)
                {
                    ICVApplication.AppLogger.Error(ex.Message);
                }
                return "";
            }

            /// <summary>
            /// Meta names end in .xm# for .av# files and .xml otherwise: 'l' at c7 gives
            /// &lt;6&gt;l&lt;slot&gt;, no slot digit gives &lt;6&gt;, else &lt;6&gt;_&lt;slot&gt;.
            /// So d/123456_1.av maps to d/123456_1.xml, and d/123456.av, with 'a' at position+8, to
            /// d/123456.xml.
            /// </summary>
            private static string GetMetaFile(SortedList<string, int> files, string avFile)
            {
                try
                {
                    string metafile = "";

                    //スロット番号あり
                    string ext = Path.GetExtension(avFile);
                    string extMeta = ".xml";
                    if (string.Compare(ext, ".av#", true) == 0)
                    {
                        extMeta = ".xm#";
                    }

                    int position = avFile.LastIndexOf('/');
                    if (position < 0)
                    {
                        //不正なファイル名
                        return "";
                    }
                    string pathHead = avFile.Substring(0, position);
                    string fileName = avFile.Substring(position + 1, 6);

                    string extSlot = "";
                    if (('0' <= avFile[position + 8]) && (avFile[position + 8] <= '9'))
                    {
                        extSlot = new string(avFile[position + 8], 1);
                    }

                    if (avFile[position + 7] == 'l')
                    {
                        metafile = pathHead + "/" + fileName + "l" + extSlot + extMeta;
                    }
                    else if (extSlot == "")
                    {
                        metafile = pathHead + "/" + fileName + extMeta;
                    }
                    else
                    {
                        metafile = pathHead + "/" + fileName + "_" + extSlot + extMeta;
                    }

                    int val = 0;
                    if (!files.TryGetValue(metafile, out val))
                    {
                        return "";
                    }

                    return metafile;
                }
                catch (Exception ex)
                {
                    ICVApplication.AppLogger.Error(ex.Message);
                }
                return "";
            }

            /// <summary>
            /// Same naming as GetMetaFile but with extension .##1 or .##2 built from failedFileNum,
            /// e.g. d/123456_1.av with 2 gives d/123456_1.##2.
            /// </summary>
            private static string GetFailedFile(SortedList<string, int> files, string avFile, int failedFileNum)
            {
                try
                {
                    string metafile = "";

                    //スロット番号あり
                    string ext = ".##" + failedFileNum.ToString();

                    int position = avFile.LastIndexOf('/');
                    if (position < 0)
                    {
                        //不正なファイル名
                        return "";
                    }
                    string pathHead = avFile.Substring(0, position);
                    string fileName = avFile.Substring(position + 1, 6);

                    string extSlot = "";
                    if (('0' <= avFile[position + 8]) && (avFile[position + 8] <= '9'))
                    {
                        extSlot = new string(avFile[position + 8], 1);
                    }
                    if (avFile[position + 7] == 'l')
                    {
                        metafile = pathHead + "/" + fileName + "l" + extSlot + ext;
                    }
                    else if (extSlot == "")
                    {
                        metafile = pathHead + "/" + fileName + ext;
                    }
                    else
                    {
                        metafile = pathHead + "/" + fileName + "_" + extSlot + ext;
                    }

                    int val = 0;
                    if (!files.TryGetValue(metafile, out val))
                    {
                        return "";
                    }
                    return metafile;
                }
                catch (Exception ex)
                {
                    ICVApplication.AppLogger.Error(ex.Message);
                }
                return "";
            }

            /// <summary>
            /// Replaces the character at dataStartPos-1 with its value plus one; a 9 becomes 10,
            /// making the path one character longer. If that character is not a digit or the
            /// position is out of range, the error is logged and the path is returned unchanged.
            /// </summary>
            private string ConvertSlotNo(string filePath, int dataStartPos)
            {
                string localPath = filePath;
                int slotPosPos = dataStartPos - 1;
                try
                {
                    int slotNoInt = int.Parse(filePath.Substring(slotPosPos, 1));
                    slotNoInt = slotNoInt + 1;
                    filePath = filePath.Remove(slotPosPos, 1);
                    localPath = filePath.Insert(slotPosPos, slotNoInt.ToString());
                }
                catch (Exception ex)
                {
                    ICVApplication.AppLogger.Error(ex.Message);
                }

                return localPath;
            }

            /// <summary>
            /// Removes localDir, then reads index 23 of the first remaining segment: c or C becomes
            /// e or E, and any other character returns the path as given. Segments are rejoined
            /// with '/' and localDir is put back in front with Path.Combine; a first segment
            /// shorter than 24 characters makes Substring throw to the caller.
            /// </summary>
            private string convertEventIdCtoE(string localFilePath)
            {
                //C --> E
                string[] splitLocalPaths = localFilePath.Replace(localDir, "").Split('/');
                switch (splitLocalPaths[0].Substring(23, 1))
                {
                    case "c":
                        splitLocalPaths[0] = splitLocalPaths[0].Substring(0, 23) + "e" + splitLocalPaths[0].Substring(24);
                        break;
                    case "C":
                        splitLocalPaths[0] = splitLocalPaths[0].Substring(0, 23) + "E" + splitLocalPaths[0].Substring(24);
                        break;
                    default:
                        return localFilePath;
                }
                return Path.Combine(localDir, string.Join("/", splitLocalPaths));
            }

            /// <summary>
            /// Bookmark path with the id converted from C to E; a path already converted is
            /// returned unchanged, since 'e' falls to the default case.
            /// </summary>
            public string LocalBookmarkFileForAVGOutput
            {
                get
                {
                    return convertEventIdCtoE(this.localBookmarkFile);
                }
            }

            /// <summary>
            /// ファイルセットをリストにする
            /// </summary>
            /// <returns></returns>
            public List<string> ToLocalList()
            {
                // Local paths of the members present, in the order AV, meta, bookmark, failed1,
                // failed2; empty entries are skipped.
                List<string> list = new List<string>();
                if (vpuType == VpuType.Ver30)
                {
                    foreach (string af in this.localAvFileList)
                    {
                        if (!string.IsNullOrEmpty(af))
                        {
                            list.Add(af);
                        }
                    }

                    foreach (string mf in this.localMetaFileList)
                    {
                        if (!string.IsNullOrEmpty(mf))
                        {
                            list.Add(mf);
                        }
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(this.localAvFile))
                    {
                        list.Add(this.localAvFile);
                    }

                    if (!string.IsNullOrEmpty(this.localMetaFile))
                    {
                        list.Add(this.localMetaFile);
                    }
                }

                if (!string.IsNullOrEmpty(this.localBookmarkFile))
                {
                    list.Add(this.localBookmarkFile);
                }

                if (!string.IsNullOrEmpty(this.localFailedFile1))
                {
                    list.Add(this.localFailedFile1);
                }

                if (!string.IsNullOrEmpty(this.localFailedFile2))
                {
                    list.Add(this.localFailedFile2);
                }

                return list;
            }


            /// <summary>
            /// Sets one bit for each member that exists: for Ver30 the local list counts decide
            /// 0x01 and 0x02, otherwise the remote AvFile and MetaFile names; bookmark and failed
            /// bits follow the remote names for every version.
            /// </summary>
            public void ExportFlagReset()
            {
                this.exportFlag = 0;
                if (vpuType == VpuType.Ver30)
                {
                    if (this.localAvFileList.Count > 0)
                    {
                        this.exportFlag |= 0x01;
                    }

                    if (this.localMetaFileList.Count > 0)
                    {
                        this.exportFlag |= 0x02;
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(this.AvFile))
                    {
                        this.exportFlag |= 0x01;
                    }

                    if (!string.IsNullOrEmpty(this.MetaFile))
                    {
                        this.exportFlag |= 0x02;
                    }
                }

                if (!string.IsNullOrEmpty(this.bookmarkFile))
                {
                    this.exportFlag |= 0x04;
                }

                if (!string.IsNullOrEmpty(this.failedFile1))
                {
                    this.exportFlag |= 0x08;
                }

                if (!string.IsNullOrEmpty(this.failedFile2))
                {
                    this.exportFlag |= 0x10;
                }

            }

            /// <summary>
            /// 出力が完了しているかどうか
            /// </summary>
            /// <returns></returns>
            public bool IsAllExported()
            {
                // A set with no members starts at 0 and so counts as fully exported.
                if (this.exportFlag != 0)
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// 一つでも出力が完了しているファイルがあるかどうか
            /// </summary>
            /// <returns></returns>
            public bool IsAnyExported()
            {
                // Returns true as soon as one present member has its pending bit cleared; absent
                // members are ignored even though their bits are clear from the start.
                if (vpuType == VpuType.Ver30)
                {
                    if (this.AvFileList.Count > 0 && this.IsExportedAvFile() == true)
                    {
                        return true;
                    }

                    if (this.metaFileList.Count > 0 && this.IsExportedMetaFile() == true)
                    {
                        return true;
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(this.AvFile) && this.IsExportedAvFile() == true)
                    {
                        return true;
                    }

                    if (!string.IsNullOrEmpty(this.MetaFile) && this.IsExportedMetaFile() == true)
                    {
                        return true;
                    }
                }

                if (!string.IsNullOrEmpty(this.bookmarkFile) && this.IsExportedBookmarkFile() == true)
                {
                    return true;
                }

                if (!string.IsNullOrEmpty(this.failedFile1) && this.IsExportedFailedFile1() == true)
                {
                    return true;
                }

                if (!string.IsNullOrEmpty(this.failedFile2) && this.IsExportedFailedFile2() == true)
                {
                    return true;
                }

                return false;
            }

            /// <summary>
            /// AVファイルが出力されたかどうか
            /// </summary>
            /// <returns></returns>
            public bool IsExportedAvFile()
            {
                // A set bit means pending, so the test is inverted: a clear bit returns true.
                if ((this.exportFlag & 0x01) != 0)
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Metaファイルが出力されたかどうか
            /// </summary>
            /// <returns></returns>
            public bool IsExportedMetaFile()
            {
                if ((this.exportFlag & 0x02) != 0)
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// bookmarkファイルが出力されたかどうか
            /// </summary>
            /// <returns></returns>
            public bool IsExportedBookmarkFile()
            {
                if ((this.exportFlag & 0x04) != 0)
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// failed1ファイルが出力されたかどうか
            /// </summary>
            /// <returns></returns>
            public bool IsExportedFailedFile1()
            {
                if ((this.exportFlag & 0x08) != 0)
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// failed2ファイルが出力されたかどうか
            /// </summary>
            /// <returns></returns>
            public bool IsExportedFailedFile2()
            {
                if ((this.exportFlag & 0x10) != 0)
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// 指定したファイルが出力済みとして設定する
            /// </summary>
            /// <param name="file"></param>
            public void ExportedFile(string file)
            {
                // For Ver30 every list entry equal to file clears the AV or meta bit; each list
                // shares one bit, so any match clears it. The name chain below then runs for every
                // version, compares exactly, and matches at most one single member.
                if (vpuType == VpuType.Ver30)
                {
                    foreach (string af in this.avFileList)
                    {
                        if (af == file)
                        {
                            this.ExportedAvFile();
                        }
                    }

                    foreach (string mf in this.metaFileList)
                    {
                        if (mf == file)
                        {
                            this.ExportedMetaFile();
                        }
                    }
                }

                if (this.AvFile == file)
                {
                    //AVファイル
                    this.ExportedAvFile();
                }
                else if (this.MetaFile == file)
                {
                    //Metaファイル
                    this.ExportedMetaFile();
                }
                else if (this.bookmarkFile == file)
                {
                    //Bookmarkファイル
                    this.ExportedBookmarkFile();
                }
                else if (this.failedFile1 == file)
                {
                    //Failed1ファイル
                    this.ExportedFailedFile1();
                }
                else if (this.failedFile2 == file)
                {
                    //Failed2ファイル
                    this.ExportedFailedFile2();
                }
            }

            /// <summary>
            /// AVファイルが出力されていると設定する
            /// </summary>
            public void ExportedAvFile()
            {
                // Clearing a bit that is already clear changes nothing, so repeated calls are
                // harmless.
                this.exportFlag = this.exportFlag & ~0x01;
            }

            /// <summary>
            /// Metaファイルが出力されていると設定する
            /// </summary>
            public void ExportedMetaFile()
            {
                this.exportFlag = this.exportFlag & ~0x02;
            }

            /// <summary>
            /// Bookmarkファイルが出力されていると設定する
            /// </summary>
            public void ExportedBookmarkFile()
            {
                this.exportFlag = this.exportFlag & ~0x04;
            }

            /// <summary>
            /// Failed1ファイルが出力されていると設定する
            /// </summary>
            public void ExportedFailedFile1()
            {
                this.exportFlag = this.exportFlag & ~0x08;
            }

            /// <summary>
            /// Failed2ファイルが出力されていると設定する
            /// </summary>
            public void ExportedFailedFile2()
            {
                this.exportFlag = this.exportFlag & ~0x10;
            }
        }

        /// <summary>
        /// 処理時間計測クラス
        /// </summary>
        protected class ProgressTimeWatcher
        {
            /// <summary>
            /// 処理時間計測用ストップウォッチ
            /// </summary>
            private Stopwatch sw = new Stopwatch();

            /// <summary>
            /// リセット処理
            /// </summary>
            public void Reset()
            {
                // Reset and the elapsed reads lock the instance; Start and Stop call the stopwatch
                // without the lock, apart from the Reset inside Start.
                lock (this)
                {
                    this.sw.Reset();
                }
            }

            /// <summary>
            /// 現在の測定時間を取得する
            /// </summary>
            /// <returns>稼働時間</returns>
            public TimeSpan GetProgressTime()
            {
                lock (this)
                {
                    return this.sw.Elapsed;
                }
            }


            /// <summary>
            /// 初回取得時に値が レンダリング区間前の1回目の値になり、速度表示が正しく表示されないための対策。
            /// 開始から1秒未満の場合、1秒加算して返す。このメソッドにより正しく Prg_Text が表示される。
            /// </summary>
            /// <returns></returns>
            public TimeSpan GetProgressTime_ZeroRoundUp()
            {
                TimeSpan time;
                lock (this)
                {
                    time = this.sw.Elapsed;
                }
                // Only an elapsed time above zero and below one second is raised by one second,
                // e.g. 0.3 s becomes 1.3 s; an unstarted watch stays at zero and 1 s or more is
                // returned as is.
                if (new TimeSpan(0) < time && time.TotalSeconds < 1)
                {
                    time = time.Add(new TimeSpan(0, 0, 1));
                }
                return time;
            }

            /// <summary>
            /// 処理時間測定開始
            /// </summary>
            public void Start()
            {
                // Start always counts from zero because it resets first; Stop keeps the elapsed
                // time for later reads.
                this.Reset();
                this.sw.Start();
            }

            /// <summary>
            /// 処理時間測定終了
            /// </summary>
            public void Stop()
            {
                this.sw.Stop();
            }
        }
    }
}
