/*
 * Builds the playback file list for the archive view and keeps its selection and per-file caches
 * in step with it. _updatePlayFileList_execute runs on the UI thread and turns the incoming URL
 * list into sorted FileInfo entries: SortUrlListVer25 handles newer devices and BWC/USB callers,
 * and ExtructAVFile plus SortUrlList handle older ones. Each entry is wrapped in a ListItem, and
 * the full list goes into itemlist and EventFileList. The base-time cache is then rebuilt or
 * diffed from that list, and only after that does ShowFileList narrow it to the current event type
 * and add classify or case-file data, fetched on demand through viewFunctions. DefaultFileSelect
 * then restores the selection, and a false result can raise the loop-recording message, either
 * directly or through loopRecTimer.
 */
namespace Lorvolin.PRIVATRA.ICV.APL.UI.ViewModel
{
    using Lorvolin.PRIVATRA.ICV.APFW.Core;
    using Lorvolin.PRIVATRA.ICV.APFW.UI;
    using Lorvolin.PRIVATRA.ICV.APFW.Resource;
    using Lorvolin.PRIVATRA.ICV.APFW.Util;
    using Lorvolin.PRIVATRA.ICV.APFW.WinAPI;
    using Lorvolin.PRIVATRA.ICV.APL.UI.Entity;
    using Lorvolin.PRIVATRA.ICV.COMMON;
    using Lorvolin.PRIVATRA.ICV.EventPathLib;
    using Lorvolin.PRIVATRA.ICV.FE;
    using Lorvolin.PRIVATRA.ICV.FE.UI;
    using Lorvolin.PRIVATRA.ICV.FE.UI.ViewModel;
    using Lorvolin.PRIVATRA.ICV.FESDK;
    using Lorvolin.PRIVATRA.ICV.SDK;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Text;
    using System.Timers;

    /// <summary>
    /// FEArchiveOperationCtrlViewModel
    /// </summary>
    public partial class FEArchiveOperationCtrlViewModel : ViewModelBase
    {
        /// <summary>
        /// 再生機能のファイルリストを更新する
        /// </summary>
        /// <param name="cache">キャッシュ情報を使用する</param>
        /// <param name="refreshSelectedItem">再生対象のファイルを更新するか</param>
        private void _updatePlayFileList_execute(bool cache, bool refreshSelectedItem, List<string> urlList)
        {
            // Callable from any thread; when not on the WPF dispatcher thread it queues itself
            // there with the same arguments and returns at once, so the caller does not wait for
            // the list to change and all later steps touch the bound collections only on the UI
            // thread.
            if (!System.Windows.Application.Current.Dispatcher.CheckAccess())
            {
                System.Windows.Application.Current.Dispatcher.BeginInvoke(
                    new Action(() => this._updatePlayFileList_execute(cache, refreshSelectedItem, urlList)));
                return;
            }

            // Recreated on every call and keyed by bookmark path; the item-building loop below
            // reads it by FileInfo.Path, so every path that reaches webList must have been added
            // here. On the pre-Ver25 path it stays empty.
            this.dicUrlListStreamFiles = new Dictionary<string, StreamFiles>();
            SortedDictionary<DateTime, FileInfo> sortedlist = null;
            List<FileInfo> webList = new List<FileInfo>();

            //V24までのリストを取得
            if (dataContainer.VpuVersion >= VpuType.Ver25 || Lorvolin.PRIVATRA.ICV.SDK.FEUICommonData.isCallerBWCUSB)
            {
                // In the BWC/USB case every converted entry is kept and urlList becomes their
                // bookmark paths; Dictionary.Add throws if two entries share a BookmarkFile.
                List<StreamFiles> streamFilesList = this.viewFunctions.ConvertPlayFileList(urlList);
                if(Lorvolin.PRIVATRA.ICV.SDK.FEUICommonData.isCallerBWCUSB)
                {
                    List<string> bookmarkList = new List<string>();
                    foreach(StreamFiles data in streamFilesList)
                    {
                        bookmarkList.Add(data.BookmarkFile);
                        this.dicUrlListStreamFiles.Add(data.BookmarkFile, data);
                    }
                    urlList = bookmarkList;
                }
                else
                {
                    // Keyed by lower-cased EventId so each event appears at most once; the loop
                    // below decides which slot copy survives.
                    Dictionary<string, StreamFiles> selectStreamFilesList = new Dictionary<string, StreamFiles>();
                    //手動記録分のみを表示する
                    foreach(StreamFiles files in streamFilesList)
                    {
                        //事象記録、イベント記録・履歴事象記録・履歴イベント記録
                        if(files.RecType == RecType.Event && files.DividedType == DividedType.Divided || 
                            files.RecType == RecType.EventEquipmentRegist && files.DividedType == DividedType.Combined)
                        {
                            //IDからS1かS2か取得する(EventId最終文字列のhは$(SlotNumber)==0000H、ｉは$(SlotNumber)!=0000H)
                            EventFolderInfo info = new EventFolderInfo(files.BookmarkFile);
                            // Only Event records stored Divided and EventEquipmentRegist records
                            // stored Combined reach here, because && binds tighter than ||; every
                            // other record type is left out of the list. Lower-casing makes the
                            // key ignore case.
                            string nowId = info.EventId.ToLower();
                            //webの場合は以前のリストを強制上書きする(存在しないS1/S2が残り続ける場合があるため)
                            if (files.RecType == RecType.EventEquipmentRegist)
                            {
                                // Replaces the character at index 23 with 'e', so the id needs at
                                // least 24 characters; web entries with the same rewritten id
                                // overwrite each other, and the last one in streamFilesList wins.
                                nowId = nowId.Substring(0, 23) + "e" + nowId.Substring(24);
                                if (selectStreamFilesList.ContainsKey(nowId))
                                {
                                    selectStreamFilesList.Remove(nowId);
                                }
                                selectStreamFilesList.Add(nowId, files);
                                continue;
                            }
                            // The first Event record for an id is kept. A later one with the same
                            // id replaces it only when its SlotNumber is smaller, and never when
                            // the stored entry is a web (EventEquipmentRegist) one. Example: the
                            // same id seen with SlotNumber 2 and then 1 leaves the slot-1 entry.
                            if (!selectStreamFilesList.ContainsKey(nowId))
                            {
                                selectStreamFilesList.Add(nowId, files);
                            }
                            else
                            {
                                //falseの場合は$(SlotNumber)の数値が小さい(S1)ほうをリストに残す
                                if (selectStreamFilesList[nowId].RecType != RecType.EventEquipmentRegist)
                                {
                                    EventFolderInfo saveInfo = new EventFolderInfo(selectStreamFilesList[nowId].BookmarkFile);
                                    if (info.SlotNumber < saveInfo.SlotNumber)
                                    {
                                        // Remove then Add, because Dictionary.Add throws on an
                                        // existing key.
                                        selectStreamFilesList.Remove(nowId);
                                        selectStreamFilesList.Add(nowId, files);
                                    }
                                }
                            }
                            //s２のIDを取得して比較し、true場合
                            //S1のほうをリストに残す
                            //falseの場合は$(SlotNumber)の数値が小さい(S1)ほうをリストに残す
                        }
                    }
                    // Values come out in the dictionary's own order; the display order is set
                    // afterwards by SortUrlListVer25.
                    List<string> selectUrlList = new List<string>();
                    foreach (StreamFiles selectFiles in selectStreamFilesList.Values)
                    {
                        selectUrlList.Add(selectFiles.BookmarkFile);
                        this.dicUrlListStreamFiles.Add(selectFiles.BookmarkFile, selectFiles);
                    }
                    urlList = selectUrlList;
                }
                // webList follows the sorted string keys (serial, local time, event id) built in
                // SortUrlListVer25, not the order of urlList.
                webList = SortUrlListVer25(urlList).Values.ToList();
            }
            else
            {
                // AVファイル名で絞込む（これ以外のファイルはVER3.0以前には存在しないことを前提とした条件式です）
                urlList = ExtructAVFile(urlList);
                // ファイルパスの時間で昇順ソート
                sortedlist = SortUrlList(urlList);
            }

            // Read before the list is rebuilt so that DefaultFileSelect can find the old selection
            // again.
            ListItem currentItem = this.SelectedItem;
            //選択中のファイル情報
            string playFile = string.Empty;
            if (dataContainer.VpuVersion >= VpuType.Ver30 || Lorvolin.PRIVATRA.ICV.SDK.FEUICommonData.isCallerBWCUSB)
            {
                // Newer devices and BWC/USB identify a file by Tag, its path, and older ones by
                // Text, its display name; DefaultFileSelect compares the same field. A refresh
                // request or an empty selection falls back to lastSelectedPlayFile.
                playFile = refreshSelectedItem || currentItem == null ? lastSelectedPlayFile : currentItem.Tag;
            }
            else
            {
                playFile = refreshSelectedItem || currentItem == null ? lastSelectedPlayFile : currentItem.Text;
            }

            // ファイルリスト作成
            this.itemlist = new List<ListItem>();
            // 分類タブ切り替えの場合は分類が更新対象かわからないためキャッシュ初期化
            if (dataContainer.VpuVersion >= VpuType.Ver30 || Lorvolin.PRIVATRA.ICV.SDK.FEUICommonData.isCallerBWCUSB)
            {
                // A full refresh (no cache) drops the classify, case-file and officer caches
                // before the list is built, so ShowFileList fetches them again per file.
                if (!cache)
                {
                    this.InitClassifyCaseFileCacheInfo();
                }
            }
            if (dataContainer.VpuVersion >= VpuType.Ver25 || Lorvolin.PRIVATRA.ICV.SDK.FEUICommonData.isCallerBWCUSB)
            {
                //loginOfficerPermissionListを作成忘れている場合は作成
                if (!Lorvolin.PRIVATRA.ICV.SDK.FEUICommonData.isAVViewer && !Lorvolin.PRIVATRA.ICV.SDK.FEUICommonData.bwcConnectInfo.IsConnectBWCOnly && this.loginOfficerPermissionList == null)
                {
                    // Built lazily once; if it is still null afterwards, the loop below enables
                    // every item.
                    this.loginOfficerPermissionList = GetLoginPermissionInfoList();
                }

                foreach (FileInfo file in webList)
                {
                    var item = new ListItem();
                    //ICVListBoxのViewModelに色変更の機能が無くなったのでアイコンを表示しない場合は-1
                    item.IconIndex = -1;
                    // Collects a slot suffix from the StoredDevice flags: Slot1 alone gives none,
                    // Slot2 alone gives "(S2)", and both give "(S1/S2)" after the text.
                    StringBuilder eventType = new StringBuilder();
                    if (this.dicUrlListStreamFiles.ContainsKey(file.Path))
                    {
                        //BWCやUSB経由の場合は固定記録なども保存装置が空なので空でないか確認する(ChangeRecordSettingを使用しない)
                        DeviceNumber device = this.dicUrlListStreamFiles[file.Path].StoredDevice;
                        if((int)(device & DeviceNumber.Slot1) != 0)
                        {
                            if (eventType.Length > 0)
                            {
                                eventType.Append("/");
                            }
                            eventType.Append("S1");
                        }

                        if ((int)(device & DeviceNumber.Slot2) != 0)
                        {
                            if (eventType.Length > 0)
                            {
                                eventType.Append("/");
                            }
                            eventType.Append("S2");
                        }
                        // A record on S1 only is shown without a suffix, so only the presence of
                        // S2 is marked.
                        if ("S1" == eventType.ToString())
                        {
                            eventType.Remove(0, eventType.Length);
                        }
                    }
                    if (eventType.Length > 0)
                    {
                        item.Text = string.Format("{0} ({1})", file.Text, eventType.ToString());
                    }
                    else
                    {
                        item.Text = file.Text;
                    }
                    // Tag holds the path; the caches, DefaultFileSelect and isSameItem all match
                    // items by it.
                    item.Tag = file.Path;

                    // Indexed without a key check: every webList path came from urlList, which was
                    // rebuilt from the keys added to dicUrlListStreamFiles above.
                    item.type = Lorvolin.PRIVATRA.ICV.SDK.AVVUtil.IsSnapshot(this.dicUrlListStreamFiles[file.Path].StreamFile) ? EVENT_TYPE.SNAPSHOT : EVENT_TYPE.MOVIE;

                    // PRK制御(閲覧再生メイン画面初期化時以外はBWCからの操作なのでPRK制御無し)
                    if (!Lorvolin.PRIVATRA.ICV.SDK.FEUICommonData.isAVViewer && !Lorvolin.PRIVATRA.ICV.SDK.FEUICommonData.bwcConnectInfo.IsConnectBWCOnly)
                    {
                        // With no permission list every item stays enabled; otherwise
                        // CheckPermission decides, and ShowFileList later moves the selection off
                        // a disabled item.
                        if (this.loginOfficerPermissionList == null)
                        {
                            item.IsEnabled = true;
                        }
                        else
                        {
                            item.IsEnabled = this.CheckPermission(file);
                        }
                    }
                    else
                    {
                        item.IsEnabled = true;
                    }

                    // リストボックスのテキスト色設定
                    SetListBoxColor(item);
                    itemlist.Add(item);
                }

                // ファイルリスト生成
                this.EventFileList = new ObservableCollection<ListItem>(itemlist);
            }
            else
            {
                // Older devices: only paths ending in ".av" are listed, each one enabled, in the
                // SortedDictionary's key order.
                foreach (KeyValuePair<DateTime, FileInfo> kvp in sortedlist)
                {
                    // AVファイル名で絞込む（これ以外のファイルはVER3.0以前には存在しないことを前提とした条件式です）
                    if (kvp.Value.Path.LastIndexOf(".av") == kvp.Value.Path.Length - 3
                        )
                    {
                        var item = new ListItem();
                        //アイコンを削除
                        item.IconIndex = -1;
                        item.Text = kvp.Value.Text;
                        item.Tag = kvp.Value.Path;

                        //リストボックスのテキスト色設定
                        item.IsEnabled = true;
                        SetListBoxColor(item);
                        itemlist.Add(item);
                    }
                }
                //ファイルリスト生成
                this.EventFileList = new ObservableCollection<ListItem>(itemlist);
            }

            // キャッシュ情報初期化
            // VER3.5はURLごとにAPIを叩いているので一計取得APIはキャッシュを使用しない
            if (dataContainer.VpuVersion >= VpuType.Ver30 || Lorvolin.PRIVATRA.ICV.SDK.FEUICommonData.isCallerBWCUSB)
            {
                // キャッシュ更新指定がない場合はキャッシュ初期化
                if (!cache)
                {
                    // Without cache, the base-time cache is rebuilt from the texts just assigned,
                    // which already carry the S1/S2 suffix; ShowFileList appends classify or
                    // case-file data to these stored texts.
                    this.InitBaseTimeCacheInfo();
                }
                // キャッシュ更新指定がある場合はファイル数が変更しているか確認
                else
                {
                    // With cache, only the paths added to or removed from the list since the cache
                    // was built are changed.
                    this.UpdateCacheInfo();
                }

                // アイテム表示
                this.ShowFileList();
            }
            else
            {
                // アイテム表示
                this.ShowFileList();
            }
            //ファイル再生処理
            bool defaultSelect = this.DefaultFileSelect(playFile);

            // The loop-recording notice below runs only for Ver30+ or BWC/USB callers that are not
            // in a BWC-only connection, with endless recording on and DefaultFileSelect returning
            // false. Any exception in this block is swallowed, since the list has already been
            // built.
            try
            {
                if (dataContainer.VpuVersion < VpuType.Ver30 && !Lorvolin.PRIVATRA.ICV.SDK.FEUICommonData.isCallerBWCUSB)
                {
                    return;
                }
                if (!Lorvolin.PRIVATRA.ICV.SDK.FEUICommonData.bwcConnectInfo.IsConnectBWCOnly)
                {
                    if (dataContainer.RecordSettings == null
                        || dataContainer.RecordSettings.EndlessRecord == SwitchValue.Off)
                    {
                        return;
                    }

                    if (!defaultSelect)
                    {
                        if (refreshSelectedItem)
                        {
                            // The timer is created once and kept. Interval 1 ms, with Enabled
                            // switched off and then on, restarts it, so loopRecMessageTimer_Tick
                            // runs shortly afterwards on a thread-pool thread
                            // (System.Timers.Timer) while the main window stays disabled from
                            // here.
                            if (this.loopRecTimer == null)
                            {
                                this.loopRecTimer = new System.Timers.Timer();
                                this.loopRecTimer.Elapsed += new ElapsedEventHandler(this.loopRecMessageTimer_Tick);
                                this.loopRecTimer.Interval = 1;
                            }

                            this.loopRecTimer.Enabled = false;
                            this.loopRecTimer.Enabled = true;
                            System.Windows.Application.Current.MainWindow.IsEnabled = false;
                        }
                        else
                        {
                            // Without a refresh request the message is shown right away on this UI
                            // thread.
                            this.ShowLoopRecMessage();
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 再生機能のファイルを指定して表示する
        /// </summary>
        /// <param name="selectFile">指定するファイルパス</param>
        private bool DefaultFileSelect(string selectFile)
        {
            // Both indexes start at -1, meaning not found, and the scan stops early once both are
            // found; if selectFile equals lastSelectedPlayFile, both get the same index.
            int index = -1;
            int lastSelectedFileIndex = -1;

            // 選択ファイルのインデックス保存
            for (int i = 0; i < this.EventFileList.Count; i++)
            {
                ListItem fileInfo = this.EventFileList[i];

                // Same Tag/Text choice as in the caller, so playFile and this comparison use the
                // same kind of value.
                string filepath = dataContainer.VpuVersion >= VpuType.Ver30 || Lorvolin.PRIVATRA.ICV.SDK.FEUICommonData.isCallerBWCUSB
                    ? fileInfo.Tag
                    : fileInfo.Text;

                if (filepath == selectFile)
                {
                    index = i;
                }
                if (filepath == this.lastSelectedPlayFile)
                {
                    lastSelectedFileIndex = i;
                }
                if (index != -1 && lastSelectedFileIndex != -1)
                {
                    break;
                }
            }

            if (this.EventFileList.Count > 0)
            {
                // A found target is selected with enableSelectedValueChanged cleared around the
                // assignment and notification, and restored afterwards; the fallbacks below leave
                // the flag unchanged.
                if (index > -1)
                {
                    this.enableSelectedValueChanged = false;
                    this.SelectedIndex = index;
                    this.RaisePropertyChanged("SelectedIndex");
                    this.enableSelectedValueChanged = true;
                }
                else
                {
                    // Fallback order: the last played file, then GetLastPlayListIndex.
                    if (lastSelectedFileIndex > -1)
                    {
                        this.SelectedIndex = lastSelectedFileIndex;
                    }
                    else
                    {
                        //一番上にあるものを初期値に上げる
                        this.SelectedIndex = this.GetLastPlayListIndex();
                    }

                    this.RaisePropertyChanged("SelectedIndex");
                }
            }

            // Returns false only when the last played file is missing from the new list and either
            // nothing is playing while a loop-recording error was pending (that flag is cleared),
            // or a file is playing and lastSelectedPlayFile was set (the panel selection is
            // cleared and the path forgotten). Every other case returns true; the caller treats
            // false as the cue for the loop-recording message.
            if (lastSelectedFileIndex == -1)
            {
                // When nothing is playing, the remembered path is dropped even if true is
                // returned.
                if (string.IsNullOrEmpty(dataContainer.PlayingFile))
                {
                    // 再生中でなかった場合は、前回のファイル・インデックスもクリア
                    this.lastSelectedPlayFile = null;
                    if (this.showLoopRecError)
                    {
                        this.showLoopRecError = false;

                        // AvsLoadingを起こす必要がないのでreturn
                        return false;
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(this.lastSelectedPlayFile))
                    {
                        // UI初期化前に再生中で、前回ファイルもUI初期化前に存在する場合
                        // 録画再生側は保存装置のモードが切り替わるまで逆再生に対応していないので
                        // このタイミングで切り替わる可能性があるファイルではパネルに復元を通知しない
                        this.viewFunctions.SelectFile(null);
                        this.lastSelectedPlayFile = null;

                        // AvsLoadingを起こす必要がないのでreturn
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// ICVファイルも含まれているリストから、AVファイルのみを抽出して返却する。<br />
        /// </summary>
        /// <param name="urlList">ファイルパスリスト</param>
        /// <returns>ファイルパスリスト（AVファイルのみ）</returns>
        private List<string> ExtructAVFile(List<string> urlList)
        {
            // Keeps a path only when CheckFilePath accepts it and ".av" occurs exactly three
            // characters before the end; the order of urlList is kept.
            List<string> avlist = new List<string>();
            foreach (string url in urlList)
            {
                // サムネイルファイルの場合、viewFuction.CheckFilePathがfalseを返却するとファイルリストから除外される
                if (Lorvolin.PRIVATRA.ICV.SDK.FEUICommonData.viewFunctions.CheckFilePath(url)
                 // AVファイル名で絞込む（これ以外のファイルはVER3.0以前には存在しないことを前提とした条件式です）
                 && url.LastIndexOf(".av") == url.Length - 3)
                {
                    avlist.Add(url);
                }
            }
            return avlist;
        }
        /// <summary>
        /// ファイルパスリストの時間で昇順ソートを行い、一覧照合テーブルを返却する。<br />
        /// もともと在った処理をメソッドの形にした。<br />
        /// 一覧照合用のテーブルを返すのは、別途ICVListでbindしているのが表示名（yyyyMMdd HHmmss）
        /// </summary>
        /// <param name="urlList">ファイルパスリスト</param>
        /// <returns>一覧照合テーブル</returns>
        private SortedDictionary<DateTime, FileInfo> SortUrlList(List<string> urlList)
        {
            // Returns null when viewFunctions is not set.
            if (this.viewFunctions == null)
            {
                return null;
            }
            // The time difference is set through the static TimeZoneInfoEx.SetTimeZone before the
            // conversions in UrlToDisplayName, and only when every level of the setting exists.
            if (dataContainer.TimeSettings != null
                && dataContainer.TimeSettings.CurrentTimeZone != null
                && dataContainer.TimeSettings.CurrentTimeZone.TimeDifference != null)
            {
                //カレントタイムゾーンを適用する処理
                // タイムゾーンの差を設定
                Lorvolin.PRIVATRA.ICV.COMMON.TimeZoneInfoEx.SetTimeZone(dataContainer.TimeSettings.CurrentTimeZone.TimeDifference);
            }

            // 表示名（yyyyMMdd HHmmss形式）と時刻（DateTime）、FilePathを保持するSortedDictionary。キーである時刻の昇順ソートを行う
            SortedDictionary<DateTime, FileInfo> sortedlist = new SortedDictionary<DateTime, FileInfo>(new ComparerDateTime(false));
            // Each file becomes one entry keyed by its local second plus a per-file millisecond
            // offset from viewFunctions, so two files in the same second can both be kept.
            // Example: offsets 0 and 1 give keys one millisecond apart.
            foreach (string url in urlList)
            {
                DateTime date;
                // ファイル名からUTC時刻⇒ローカル時刻に変換し、表示文字列へ
                string str = UrlToDisplayName(url, null, out date);
                // UrlToDisplayName returns null for paths it cannot read; those are skipped.
                if (str != null)
                {
                    // A repeated key makes SortedDictionary.Add throw, and an offset outside 0–999
                    // makes the DateTime constructor throw; either way the catch drops only that
                    // file and the earlier entries stay.
                    try
                    {
                        // ファイル時刻が一致した場合
                        // 重複時に付加するミリ秒を取得
                        int addMsec = this.viewFunctions.GetAddMsecWhenSortDuplicationAVFile(url);
                        // 取得したミリ秒を指定、時刻構造体再生成
                        date = new DateTime(date.Year, date.Month, date.Day, date.Hour, date.Minute, date.Second, addMsec);
                        // 表示文字列作成
                        sortedlist.Add(date, new FileInfo(str, url));
                    }
                    catch
                    {
                        //URLに日付が重複している要素がある場合は最初のファイルだけ表示してエラーは出さない
                    }
                }
            }
            return sortedlist;
        }

        /// <summary>
        /// ファイルパスリストの時間で昇順ソートを行い、一覧照合テーブルを返却する。<br />
        /// もともと在った処理をメソッドの形にした。<br />
        /// </summary>
        /// <param name="urlList">ファイルパスリスト</param>
        /// <returns>一覧照合テーブル</returns>
        private SortedDictionary<string, FileInfo> SortUrlListVer25(List<string> urlList)
        {
            if (this.viewFunctions == null)
            {
                return null;
            }

            // Keys use the default string comparer, so the result orders by VpuSerial first, then
            // the local time in "yyyyMMdd HHmmss" form, then the event id (followed by "_" and
            // SlotNumber outside BWC/USB).
            SortedDictionary<string, FileInfo> sortedlist = new SortedDictionary<string, FileInfo>();
            // The try covers the whole loop: the first URL that throws, for example a duplicate
            // key in SortedDictionary.Add, ends the loop, and the entries added before it are
            // returned.
            try
            {
                // タイムゾーンの差を設定
                if (Lorvolin.PRIVATRA.ICV.SDK.FEUICommonData.isCallerBWCUSB)
                {
                    //BWCのタイムゾーンを適用する処理
                    TimeInfo.TimeZoom zoom = null;
                    // BWC/USB callers take the time difference from the device through the
                    // ControllerProcess API, and other callers take it from the dataContainer
                    // settings; either is applied only when a difference is present.
                    Lorvolin.PRIVATRA.ICV.APFW.Core.ICVApplication.GetApi<IICVFEFileControllerAPI>("ControllerProcess").VpuControl_FileOpeIF_GetBWCTimeInfo(out zoom);
                    if(zoom != null && zoom.TimeDifference != null)
                    {
                        // タイムゾーンの差を設定
                        Lorvolin.PRIVATRA.ICV.COMMON.TimeZoneInfoEx.SetTimeZone(zoom.TimeDifference);
                    }
                }
                else
                { 
                    if (dataContainer.TimeSettings != null
                        && dataContainer.TimeSettings.CurrentTimeZone != null
                        && dataContainer.TimeSettings.CurrentTimeZone.TimeDifference != null)
                    {
                        // タイムゾーンの差を設定
                        Lorvolin.PRIVATRA.ICV.COMMON.TimeZoneInfoEx.SetTimeZone(dataContainer.TimeSettings.CurrentTimeZone.TimeDifference);
                    }
                }

                // Each URL is parsed as EventFileInfo for serial, trigger time and BWC event id,
                // and outside BWC/USB also as EventFolderInfo for event id and slot, so copies of
                // one event in different slots get different keys.
                foreach (string url in urlList)
                {
                    EventFileInfo file = new EventFileInfo(url);
                    // ファイル名からUTC時刻⇒ローカル時刻に変換し、表示文字列へ
                    DateTime date = Lorvolin.PRIVATRA.ICV.COMMON.TimeZoneInfoEx.ConvertTimeFromUtc(file.TriggerTime, null);
                    string str = GetFileListDateTime(date);
                    StringBuilder key = new StringBuilder();
                    key.Append(file.VpuSerial);
                    key.Append(date.ToString("yyyyMMdd HHmmss"));
                    if (Lorvolin.PRIVATRA.ICV.SDK.FEUICommonData.isCallerBWCUSB)
                    {
                        key.Append(file.EventId);
                    }
                    else
                    {
                        EventFolderInfo info = new EventFolderInfo(url);
                        key.Append(info.EventId);
                        key.Append(string.Format("_{0}", info.SlotNumber));
                    }
                    if (str != null)
                    {
                        sortedlist.Add(key.ToString(), new FileInfo(str, url));
                    }
                }
            }
            catch
            {

            }
            return sortedlist;
        }

        /// <summary>
        /// AV/ICV ファイル名からUTC時刻⇒ローカル時刻に変換し、表示文字列と、その時刻を返却する。
        /// </summary>
        /// <param name="url">ファイルパス</param>
        /// <param name="dt">表示時刻（out用）</param>
        /// <returns>表示文字列</returns>
        private string UrlToDisplayName(string url, string timeZone, out DateTime dt)
        {
            string title = null;
            // dt starts as the current time so the out value is set even when null is returned.
            dt = System.DateTime.Now;

            // Ver3.5以降ならKTF対応実装に合わせる
            if (dataContainer.VpuVersion >= VpuType.Ver25)
            {
                // タイムゾーンの差を設定
                if (dataContainer.TimeSettings != null
                    && dataContainer.TimeSettings.CurrentTimeZone != null
                    && dataContainer.TimeSettings.CurrentTimeZone.TimeDifference != null)
                {
                    // Ver25+ path: the timeZone argument is not used; the trigger time is
                    // converted from UTC and formatted with the culture's general "G" pattern,
                    // with no serial suffix.
                    Lorvolin.PRIVATRA.ICV.COMMON.TimeZoneInfoEx.SetTimeZone(dataContainer.TimeSettings.CurrentTimeZone.TimeDifference);
                }
                EventFileInfo file = new EventFileInfo(url);
                DateTime datetime = file.TriggerTime;
                dt = Lorvolin.PRIVATRA.ICV.COMMON.TimeZoneInfoEx.ConvertTimeFromUtc(datetime, null);
                title = dt.ToString("G", CultureInfo.CurrentCulture.DateTimeFormat);
                return title;
            }
            // パスのタイムゾーンを使ってローカル時刻を取得
            if (this.viewFunctions.GetLocalTimeFromFilePath(url, timeZone, out dt) == ResultCode.Success)
            {
                // Ver30 gets the shortened date and time from GetFileListDateTime; other older
                // versions use the culture's "G" pattern.
                if (dataContainer.VpuVersion == Lorvolin.PRIVATRA.ICV.FESDK.VpuType.Ver30)
                {
                    title = this.GetFileListDateTime(dt);
                }
                else
                {
                    title = dt.ToString("G", CultureInfo.CurrentCulture.DateTimeFormat);
                }
                // Appends the character eight positions after the last '/' when it is a digit.
                // Example: the last '/' at index 10 and '3' at index 18 give title + "_3"; with no
                // '/', index 7 is checked. A path too short for that index throws, and the catch
                // makes the method return null.
                try
                {
                    //見出し情報の末尾文字列を日付情報に付加する
                    int start = url.LastIndexOf("/");
                    if ('0' <= url[start + 8] && url[start + 8] <= '9')
                    {
                        //連番を入れる
                        title = title + "_" + url[start + 8].ToString();
                    }
                    return title;
                }
                catch
                {

                }
            }
            return null;
        }

        /// <summary>
        /// 一覧の表示日時を取得する
        /// </summary>
        /// <param name="dt">日時</param>
        /// <returns></returns>
        private string GetFileListDateTime(DateTime dt)
        {
            // Date part without years and time part without seconds, joined by a space. Example:
            // "yyyy/MM/dd" and "H:mm:ss" give the pattern "MM/dd H:mm".
            return string.Format("{0} {1}", dt.ToString(this.GetDateFormat(true)), dt.ToString(this.GetDateFormat(false)));
        }

        /// <summary>
        /// カルチャに設定された書式を取得する
        /// </summary>
        /// <param name="reqDate">日付書式</param>
        /// <returns></returns>
        private string GetDateFormat(bool reqDate)
        {
            string format = null;
            string targetChars = null;
            string separator = null;

            // Results are cached per instance in dtFmt and tmFmt, so a culture change after the
            // first call is not picked up here.
            if (reqDate && this.dtFmt != null)
            {
                return this.dtFmt;
            }

            if (!reqDate && this.tmFmt != null)
            {
                return this.tmFmt;
            }

            // Dates drop the year letter 'y' together with an adjacent DateSeparator; times drop
            // the seconds letter 's' together with an adjacent TimeSeparator.
            if (reqDate)
            {
                format = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
                targetChars = "y";
                separator = CultureInfo.CurrentCulture.DateTimeFormat.DateSeparator;
            }
            else
            {
                // 12時間制にも対応できるようAPI経由で時刻書式を取得する
                format = GetShortTimePattern();
                // Example: "h:mm:ss tt" matches ":ss" and becomes "h:mm tt", which keeps the
                // 12-hour marker.
                targetChars = "s";
                separator = CultureInfo.CurrentCulture.DateTimeFormat.TimeSeparator;
            }

            // 変換対象から除外する文字（' すでに(yy)年(MM)月(dd)日'のように設定されたものから日付情報を除外する）
            Regex escapeStringRegex = new Regex("('.*" + targetChars + "+.*')");
            // 変換対象とする文字（日付を含む数字の前後に「/:」があった場合はそれも）
            Regex replaceTargetRegex = new Regex("(" + Regex.Escape(separator) + ")?" + targetChars + "+(" + Regex.Escape(separator) + ")?");
            // escapeStringRegex finds a quoted literal that contains the target letter;
            // replaceTargetRegex finds a run of the letter with an optional separator on each
            // side; sepRegex counts the separators inside a match.
            Regex sepRegex = new Regex("(" + Regex.Escape(separator) + ")");

            // 日付情報と分類情報が同じ文字の場合、分類情報が削除されないように除外文字を設ける
            string temporaryString = (string)format.Clone();
            // Quoted literals holding the target letter are replaced by spaces of the same length
            // in temporaryString only, so they are never matched while indexes stay aligned with
            // format.
            foreach (Match escapeMatch in escapeStringRegex.Matches(format))
            {
                temporaryString = temporaryString.Replace(escapeMatch.ToString(), "".PadLeft(escapeMatch.Length));
            }

            // 変換対象の日付以外の文字を除外するまでループ
            while (true)
            {
                // Each pass removes the first match from both strings at the same index, until no
                // target letter is left outside quotes. Example: "yyyy/MM/dd" matches "yyyy/" and
                // becomes "MM/dd"; "dd/MM/yyyy" matches "/yyyy" and becomes "dd/MM".
                Match targetMatch = replaceTargetRegex.Match(temporaryString);
                if (targetMatch.Length == 0)
                {
                    break;
                }
                else
                {
                    //前後に区切り時間を削除した文字列で月日がdd/MM/yyのように日と月の位置が逆になった場合は前後の区切りが無いときのみ取得するようにする
                    if (sepRegex.Matches(replaceTargetRegex.Match(temporaryString).ToString()).Count >= 2)
                    {
                        // When the year sits between two separators, as in "MM/yyyy/dd", removing
                        // "/yyyy/" would join the neighbours, so the regex is narrowed to a
                        // leading separator only; "/yyyy" is removed, leaving "MM/dd". The
                        // narrowed regex stays in use for the rest of the loop.
                        replaceTargetRegex = new Regex("(" + Regex.Escape(separator) + ")?" + targetChars + "+");
                        targetMatch = replaceTargetRegex.Match(temporaryString);
                    }

                    // IndexOf finds the first occurrence, which equals the match position because
                    // Match also returns the leftmost match.
                    int index = temporaryString.IndexOf(targetMatch.ToString());
                    // 削除する際は、同じ文字列のインデックス０から削除して不一致を起こさないように除外文字で置換したものから削除する
                    temporaryString = temporaryString.Remove(index, targetMatch.Length);
                    format = format.Remove(index, targetMatch.Length);
                }
            }

            // キャッシュ情報に保存
            if (reqDate)
            {
                this.dtFmt = format;
            }
            else
            {
                this.tmFmt = format;
            }

            return format;
        }

        /// <summary>
        /// ShortTimePatternプロパティの返却値が12時間制の場合、アルファベットがおかしくなるためapi経由で値を取得する
        /// </summary>
        /// <returns>時間情報</returns>
        private string GetShortTimePattern()
        {
            // Starts from the .NET ShortTimePattern and replaces it with the user's Windows locale
            // setting, read through GetLocaleInfoEx for the current culture name into a
            // 128-character buffer. If that entry point is missing, the .NET value is kept and the
            // error is only logged.
            string time = CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern;

            try
            {
                // コントロールパネルの日時設定値
                string kCul = CultureInfo.CurrentCulture.Name;
                // WindowsApiのLOCALE_SSHORTTIME
                uint LOCALE_SSHORTTIME = 0x00000079;
                StringBuilder shortTime = new StringBuilder(128);
                // ローカルPCの短い時刻形式の値を取得する
                WindowsAPI.GetLocaleInfoEx(kCul, LOCALE_SSHORTTIME, shortTime, 128);
                time = shortTime.ToString();
            }
            catch (EntryPointNotFoundException ex)
            {
                Lorvolin.PRIVATRA.ICV.APFW.Core.ICVApplication.AppLogger.Debug(ex.Message);
            }
            return time;
        }

        /// <summary>
        /// ファイルリストを表示する
        /// </summary>
        private void ShowFileList()
        {
            try
            {
                // Ver30+ and BWC/USB show only items of the event type from getDisplayEventType,
                // and each item's Text is rewritten in place as base time plus classify data (when
                // the classify tab is hidden, or for snapshots) or the case-file number. Older
                // versions show itemlist unchanged.
                if (dataContainer.VpuVersion >= VpuType.Ver30 || Lorvolin.PRIVATRA.ICV.SDK.FEUICommonData.isCallerBWCUSB)
                {
                    EVENT_TYPE type = getDisplayEventType();
                    this.displayItem = new List<ListItem>();
                    //キャッシュ更新中にリストが登録されてエラーになる場合があるためすべての情報はForで回さない
                    for (int listItemCnt = this.itemlist.Count, n = 0; n < listItemCnt; n++)
                    {
                        // The count is fixed when the loop starts; if itemlist changes size
                        // meanwhile, the method returns before EventFileList or the selection is
                        // touched.
                        if (listItemCnt != this.itemlist.Count)
                        {
                            //キャッシュ更新中にリストが更新されたら処理中止
                            return;
                        }
                        ListItem item = this.itemlist[n];
                        if (item.type == type)
                        {
                            if (this.VisibilityClassifyTab == Visibility.Collapsed || item.type == EVENT_TYPE.SNAPSHOT)
                            {
                                // GetBaseText returns the text cached from the full list, so
                                // repeated calls do not stack suffixes; a missing entry
                                // concatenates as an empty string.
                                item.Text = this.GetBaseText(item.Tag) + " " + this.GetClassifyList(item.Tag);
                            }
                            else
                            {
                                item.Text = this.GetBaseText(item.Tag) + " " + this.GetCaseFileNumber(item.Tag);
                            }
                            displayItem.Add(item);
                        }
                    }
                }
                else
                {
                    // ver3.0以前はデフォルトの一覧をコピーするだけ
                    this.displayItem = new List<ListItem>();
                    this.displayItem.AddRange(this.itemlist);
                }

                //前回リストボックス情報
                int beforeIndex = this.SelectedIndex;
                // The old index and item are read before EventFileList is replaced, to restore the
                // position and to detect whether the selected file changed.
                ListItem beforeItem = this.SelectedItem;

                // The flag stays cleared through the list swap and the index restore, and is set
                // again only after a normal finish.
                this.enableSelectedValueChanged = false;
                // ファイルリスト生成
                this.EventFileList = new ObservableCollection<ListItem>(this.displayItem);
                this.RaisePropertyChanged("EventFileList");

                // Falls back to GetLastPlayListIndex when there was no selection, when the old
                // index is past the end of the shorter list, or when the item at that index is
                // disabled. Example: index 5 with 3 displayed items uses GetLastPlayListIndex.
                if (beforeIndex == -1 && displayItem.Count > 0)
                {
                    //リストの選択位置を設定タブで指定したタブのはじめにする
                    beforeIndex = GetLastPlayListIndex();
                }
                //フラグが存在しないICVFileを含まない場合の対処
                else if (displayItem.Count <= beforeIndex)
                {
                    beforeIndex = GetLastPlayListIndex();
                }
                else if (!displayItem[beforeIndex].IsEnabled)
                {
                    //リストの選択位置を設定タブで指定したタブのはじめにする(フラグが存在しないICVFileを含む対処）
                    beforeIndex = GetLastPlayListIndex();
                }

                //リストの選択位置を設定
                this.SelectedIndex = beforeIndex;
                this.RaisePropertyChanged("SelectedIndex");

                // If a different file, by Tag, is now selected, selectFileFlag is cleared and
                // viewFunctions.Pause is called with false.
                if (!isSameItem(beforeItem, this.SelectedItem))
                {
                    selectFileFlag = false;
                    this.viewFunctions.Pause(false);
                }
                this.enableSelectedValueChanged = true;
            }
            catch (ArgumentOutOfRangeException)
            {
                Lorvolin.PRIVATRA.ICV.APFW.Core.ICVApplication.AppLogger.Debug("ListBoxのindex範囲を超えています");
            }
        }

        /// <summary>
        /// 2つのリスト項目が同じファイルを指しているか判定する
        /// </summary>
        /// <param name="item1">比較元</param>
        /// <param name="item2">比較先</param>
        private bool isSameItem(ListItem item1, ListItem item2)
        {
            // Two nulls count as the same and one null as different; otherwise the Tag paths are
            // compared with ordinal string equality.
            if (item1 == null && item2 == null)
            {
                //前後とも空の場合は同じとみなす
                return true;
            }
            if (item1 == null && item2 != null)
            {
                return false;
            }
            if (item1 != null && item2 == null)
            {
                return false;
            }
            if (item1.Tag == item2.Tag)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 分類情報のキャッシュ
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <returns>分類情報</returns>
        private string GetClassifyList(string filePath)
        {
            // キャッシュに存在するか
            if (this.dicClassifyList.ContainsKey(filePath))
            {
                return this.dicClassifyList[filePath];
            }
            // 存在しない場合は要求
            else
            {
                // On a miss, one device query through AddCacheInfo fills both the classify and the
                // case-file cache, so a following GetCaseFileNumber for the same path is served
                // from cache. Without viewFunctions, null is returned and nothing is cached.
                if (Lorvolin.PRIVATRA.ICV.SDK.FEUICommonData.viewFunctions == null)
                {
                    return null;
                }

                string classify, caseFile;
                this.AddCacheInfo(filePath, out classify, out caseFile);
                return classify;
            }
        }

        /// <summary>
        /// 案件情報のキャッシュ
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <returns>案件情報</returns>
        private string GetCaseFileNumber(string filePath)
        {
            // キャッシュに存在するか
            if (this.dicCaseFileList.ContainsKey(filePath))
            {
                return this.dicCaseFileList[filePath];
            }
            // 存在しない場合は要求
            else
            {
                // Mirrors GetClassifyList but checks dicCaseFileList; a miss in either method
                // triggers the same combined query.
                if (Lorvolin.PRIVATRA.ICV.SDK.FEUICommonData.viewFunctions == null)
                {
                    return null;
                }

                string classify, caseFile;
                this.AddCacheInfo(filePath, out classify, out caseFile);
                return caseFile;
            }
        }
        /// <summary>
        /// イベント登録した職員情報のキャッシュ
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <returns>職員情報</returns>
        private List<OfficerInfo> GetOfficerInfos(string filePath)
        {
            List<OfficerInfo> ret = null;
            // Only reads the cache; officer lists enter it only through the four-argument
            // AddCacheInfo, so a path never added that way yields null.
            if (this.dicOfficerList.ContainsKey(filePath))
            {
                ret = this.dicOfficerList[filePath];
            }
            return ret;
        }
        /// <summary>
        /// デバイスから情報を要求して辞書への取得
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="classify"></param>
        /// <param name="caseFile"></param>
        private void AddCacheInfo(string filePath, out string classify, out string caseFile)
        {
            // Queries the device on every call; the out values are always the fresh ones, while an
            // existing cache entry for the path is kept rather than overwritten.
            Lorvolin.PRIVATRA.ICV.SDK.FEUICommonData.viewFunctions.GetClassifyCaseFileInfo(
                filePath, out classify, out caseFile);

            if (!this.dicClassifyList.ContainsKey(filePath))
            {
                this.dicClassifyList.Add(filePath, classify);
            }

            if (!this.dicCaseFileList.ContainsKey(filePath))
            {
                this.dicCaseFileList.Add(filePath, caseFile);
            }
        }

        /// <summary>
        /// デバイスから情報を要求（取得済みの時）して辞書へ取得
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="classify"></param>
        /// <param name="caseFile"></param>
        private void AddCacheInfo(string filePath, string classify, string caseFile, List<OfficerInfo> officerList)
        {
            // No device query: stores the values the caller supplies, and in each of the three
            // caches the first value stored for a path wins.
            if (!this.dicClassifyList.ContainsKey(filePath))
            {
                this.dicClassifyList.Add(filePath, classify);
            }

            if (!this.dicCaseFileList.ContainsKey(filePath))
            {
                this.dicCaseFileList.Add(filePath, caseFile);
            }

            if (!this.dicOfficerList.ContainsKey(filePath))
            {
                this.dicOfficerList.Add(filePath, officerList);
            }
        }

        /// <summary>
        /// 基本時刻のキャッシュ
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <returns>基本時刻の表示文字列</returns>
        private string GetBaseText(string filePath)
        {
            string text = null;
            // Read-only; entries come from InitBaseTimeCacheInfo or UpdateCacheInfo, and a missing
            // path gives null.
            if (this.dicBaseTimeList.ContainsKey(filePath))
            {
                text = this.dicBaseTimeList[filePath];
                return text;
            }
            return text;
        }

        /// <summary>
        /// 基本時刻のキャッシュ情報初期化
        /// </summary>
        private void InitBaseTimeCacheInfo()
        {
            // Rebuilds path-to-text pairs from EventFileList under cacheLock; if the list changes
            // size during the loop, the method returns with only part of the list cached.
            lock (this.cacheLock)
            {
                try
                {
                    this.dicBaseTimeList.Clear();
                    //キャッシュ更新中にリストが登録されてエラーになる場合があるためすべての情報はForで回さない
                    for (int listItemCnt = this.EventFileList.Count, n = 0; n < listItemCnt; n++)
                    {
                        if (listItemCnt != this.EventFileList.Count)
                        {
                            //キャッシュ更新中にリストが更新されたら処理中止
                            return;
                        }
                        ListItem item = this.EventFileList[n];
                        this.dicBaseTimeList.Add(item.Tag, item.Text);
                    }
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    Lorvolin.PRIVATRA.ICV.APFW.Core.ICVApplication.AppLogger.Debug(ex.Message);
                }
            }
        }

        /// <summary>
        /// 分類/案件情報のキャッシュ情報初期化
        /// </summary>
        private void InitClassifyCaseFileCacheInfo()
        {
            // Clears the three per-file caches together under cacheLock, so each is refilled from
            // the device on next use.
            lock (this.cacheLock)
            {
                try
                {

                    this.dicClassifyList.Clear();
                    this.dicCaseFileList.Clear();
                    this.dicOfficerList.Clear();
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    Lorvolin.PRIVATRA.ICV.APFW.Core.ICVApplication.AppLogger.Debug(ex.Message);
                }
            }
        }

        /// <summary>
        /// キャッシュの更新
        /// </summary>
        private void UpdateCacheInfo()
        {
            // Diffs EventFileList against the dicBaseTimeList keys. Example: list {a, b, c} with
            // cached {a, d} adds b and c (base text plus one device query each) and removes d from
            // all four caches.
            try
            {
                //追加
                List<string> addList = this.getAddBookmarkFile();
                //キャッシュ更新中にリストが登録されてエラーになる場合があるためすべての情報はForで回さない
                for (int listItemCnt = this.EventFileList.Count, i = 0; i < listItemCnt; i++)
                {
                    if (listItemCnt != this.EventFileList.Count)
                    {
                        //キャッシュ更新中にリストが更新されたら処理中止
                        return;
                    }
                    ListItem item = this.EventFileList[i];
                    // Each list item is checked against every added path, so the work grows with
                    // list size times the number of added paths.
                    foreach (string url in addList)
                    {
                        if (item.Tag == url)
                        {
                            this.dicBaseTimeList.Add(item.Tag, item.Text);
                            string classify, caseFile;
                            this.AddCacheInfo(item.Tag, out classify, out caseFile);
                        }
                    }
                }
                //削除
                List<string> removeList = this.getDeleteBookmarkFile();
                foreach (string url in removeList)
                {
                    // Dictionary.Remove on a path that is not present just returns false, so
                    // caches lacking an entry need no check.
                    this.dicBaseTimeList.Remove(url);
                    this.dicClassifyList.Remove(url);
                    this.dicCaseFileList.Remove(url);
                    this.dicOfficerList.Remove(url);
                }
            }
            catch (ArgumentOutOfRangeException)
            {
                Lorvolin.PRIVATRA.ICV.SDK.FECommon.GetLogging().OutputProcLog();
            }
        }

        /// <summary>
        /// 追加されたファイルのみを抽出
        /// </summary>
        /// <returns></returns>
        private List<string> getAddBookmarkFile()
        {
            List<string> ret = new List<string>();
            try
            {
                //キャッシュのファイルとそうでないファイルを照合
                ICollection keyColl = this.dicBaseTimeList.Keys;
                List<string> notContainUrlList = new List<string>();
                //キャッシュ更新中にリストが登録されてエラーになる場合があるためすべての情報はForで回さない
                int listItemCnt = this.EventFileList.Count;
                // The loop bound is re-read each pass, but the saved count still ends the scan
                // early if the list size changes, and then an empty result is returned.
                for (int n = 0; n < this.EventFileList.Count; n++)
                {
                    if (listItemCnt != this.EventFileList.Count)
                    {
                        //キャッシュ更新中にリストが更新されたら処理中止
                        return ret;
                    }
                    ListItem item = this.EventFileList[n];
                    notContainUrlList.Add(item.Tag);
                }
                // Except yields distinct paths that are in the list but not among the cached keys.
                foreach (string url in notContainUrlList.Except(keyColl.OfType<string>().ToList()))
                {
                    ret.Add(url);
                }
            }
            catch (ArgumentOutOfRangeException ex)
            {
                Lorvolin.PRIVATRA.ICV.APFW.Core.ICVApplication.AppLogger.Debug(ex.Message);
            }

            return ret;
        }

        /// <summary>
        /// 削除されたファイルのみを抽出
        /// </summary>
        /// <returns></returns>
        private List<string> getDeleteBookmarkFile()
        {
            List<string> ret = new List<string>();
            try
            {
                //キャッシュのファイルとそうでないファイルを照合
                ICollection keyColl = this.dicBaseTimeList.Keys;
                List<string> notContainUrlList = new List<string>();
                //キャッシュ更新中にリストが登録されてエラーになる場合があるためすべての情報はForで回さない
                int listItemCnt = this.EventFileList.Count;
                for (int n = 0; n < this.EventFileList.Count; n++)
                {
                    if (listItemCnt != this.EventFileList.Count)
                    {
                        //キャッシュ更新中にリストが更新されたら処理中止
                        return ret;
                    }
                    ListItem item = this.EventFileList[n];
                    notContainUrlList.Add(item.Tag);
                }
                // The reverse difference: cached paths that are no longer in the list.
                foreach (string url in keyColl.OfType<string>().ToList().Except(notContainUrlList))
                {
                    ret.Add(url);
                }

            }
            catch (ArgumentOutOfRangeException ex)
            {
                Lorvolin.PRIVATRA.ICV.APFW.Core.ICVApplication.AppLogger.Debug(ex.Message);
            }
            return ret;
        }

        /// <summary>
        /// ループ記録停止のメッセージ表示
        /// </summary>
        private void ShowLoopRecMessage()
        {
            //閲覧で画面表示時は再生画面と閲覧画面が一緒に動作しているため表示しない
            if (this.VisibilityArchive != Visibility.Collapsed
                || dataContainer == null
                || dataContainer.GetSDKMode() != Lorvolin.PRIVATRA.ICV.SDK.FEDef.DisplayMode.ARCHIVE)
            {
                // Shown only when VisibilityArchive is Collapsed, dataContainer exists and the SDK
                // mode is ARCHIVE; any other state returns silently.
                return;
            }

            // loopRecMessageIsVisible is set while ErrorDialog.Show runs and cleared in finally,
            // so a call that arrives while the dialog call is still running returns without
            // opening a second dialog.
            if (this.loopRecMessageIsVisible)
            {
                //ループ記録メッセージが表示中の場合は処理を抜ける
                return;
            }

            try
            {
                this.loopRecMessageIsVisible = true;

                string title = ICVResource.GetString("MessageBoxTitle");
                string message = ICVResource.GetString("Msg.VideoFileNotFound");
                // The plain message is logged before the error-code line is appended for the
                // dialog.
                ICVApplication.AppLogger.Error(message);

                message = message + "\n" + ICVResource.GetString("Msg.Error.Code")
                    + " "
                    + 100056.ToString();
                ErrorDialog.Show(title, message, ErrorDialog.Buttons.OK, MessageBoxImage.Exclamation);
            }
            finally
            {
                this.loopRecMessageIsVisible = false;
            }
        }
    }
}
