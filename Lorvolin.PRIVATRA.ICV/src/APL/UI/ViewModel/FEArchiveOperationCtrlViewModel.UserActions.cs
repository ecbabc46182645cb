/*
 * Handles what the user does in the archive playback view: opening a recording, tracking the play
 * position, toggling list tabs, taking snapshots, adding bookmarks and classify tags, and muting
 * audio channels. Opening a file always goes through the two-argument _selectFile, reached from
 * SelectFile, ReSelectFile and SetupAVViewerPlayFile. For VPU Ver25 and later, or a BWC USB
 * caller, it opens a modal loading dialog that UpdateDialog fills with summed per-instance
 * progress and HideDialogue closes. ChangedPlayTime keeps playingTime and two edge flags current,
 * calls EnableControl only when a flag flips, and then lets CheckTerminate pause playback at
 * either end of the recording. The methods share dlg, progressDictionary, playingTime,
 * selectFileFlag, the visibility properties and the audio state arrays, and every ShowFileList
 * call here runs under cacheLock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;

using WpfVisibility = System.Windows.Visibility;

// ICVSDK
using Lorvolin.PRIVATRA.ICV.SDK;
using static Lorvolin.PRIVATRA.ICV.SDK.FEDef;
// ICVCOMMON
using Lorvolin.PRIVATRA.ICV.COMMON;
// ICVFE
using Lorvolin.PRIVATRA.ICV.FE;
using Lorvolin.PRIVATRA.ICV.FE.UI;
using Lorvolin.PRIVATRA.ICV.FE.UI.ViewModel;
// ICVFESDK
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.APFW.Resource;
using Lorvolin.PRIVATRA.ICV.APFW.UI;


namespace Lorvolin.PRIVATRA.ICV.APL.UI.ViewModel
{
	#region FEArchiveOperationCtrlModel クラス

	/// <summary>
	///     FEArchiveOperationCtrlModel クラス
	/// </summary>
	public partial class FEArchiveOperationCtrlViewModel : ViewModelBase
    {
        // PRISM2 #1342 Regression of Issue #805 start
        private void loopRecMessageTimer_Tick(object sender, EventArgs e)
        {
            // The first block restores the thread culture and re-enables the main window. Its
            // exceptions are swallowed so that the second block still runs.
            try
            {
                ICVUtil.SetupThreadCultureInfo(Thread.CurrentThread);
                Application.Current.MainWindow.IsEnabled = true;
            }
            catch
            {
            }
            try
            {
                // The timer is disabled before the message is shown, so a tick produces the
                // message once rather than repeating.
                loopRecTimer.Enabled = false;
                ShowLoopRecMessage();
            }
            catch
            {
            }
        }
        // PRISM2 #1342 Regression of Issue #805 end

        #region Progress Dialog

        private void UpdateDialog(int instance_id, long readNum, long totalNum)
        {
            // MT-4847 start
            if (dlg != null)
            {
                {
                    // Looks up this instance's progress record. A missing key makes the indexer
                    // throw KeyNotFoundException, and the catch then creates and registers a fresh
                    // record, so the first report from each instance adds one entry.
                    ProgressPerInstance data = null;
                    try
                    {
                        data = progressDictionary[instance_id];
                    }
                    catch (Exception)
                    {
                        data = new ProgressPerInstance();
                        progressDictionary.Add(instance_id, data);
                    }

                    // The counts are overwritten, not added, so each entry holds only the latest
                    // report from its instance.
                    data.InstanceId = instance_id;
                    data.ReadNum = readNum;
                    data.TotalNum = totalNum;

                    // The totals are summed over all instances. Example: instance 1 at 30 of 100
                    // and instance 2 at 10 of 50 show "( 40 of 150 )".
                    long totalRead = 0;
                    long totalTotal = 0;
                    foreach (var item in progressDictionary)
                    {
                        totalRead += item.Value.ReadNum;
                        totalTotal += item.Value.TotalNum;
                    }

                    ICVApplication.AppLogger.Debug(string.Format("readCount({0}), totalCount({1})", totalRead, totalTotal));
                    string title = ICVResource.GetString("Msg.Information");
                    string message = string.Format(ICVResource.GetString("Msg.Loading") + " ( {0} of {1} )", totalRead, totalTotal);
                    // The existing dialog is restyled in place with the new text and still has no
                    // buttons, so it can't be dismissed from here.
                    dlg.ChangeStyle(title, message, ErrorDialog.Buttons.None, MessageBoxImage.Information);
                    // Each progress report holds the calling thread for at least 10 ms after the
                    // dialog text changes.
                    System.Threading.Thread.Sleep(10);
                }
            }
            // MT-4847 end

        }

        /// <summary>
        /// The dialog is created only when none is open, so repeated calls never stack dialogs.
        /// Each new dialog gets a new progressDictionary, so counts from an earlier load start
        /// again at zero. Nothing happens below VPU Ver25 unless the caller is BWC USB.
        /// </summary>
        private void ShowDialogue()
        {
            //MT-4847
            if ((dataContainer.VpuVersion >= VpuType.Ver25) || FEUICommonData.isCallerBWCUSB == true) // for Stealth Request(vpu based value changed)
            {
                if (dlg == null)
                {
                    progressDictionary = new Dictionary<int, ProgressPerInstance>();
                    string title = ICVResource.GetString("Msg.Information");
                    string message = ICVResource.GetString("Msg.Loading");
                    dlg = new ErrorDialog(title, message, ErrorDialog.Buttons.None, MessageBoxImage.Information);
                    FEUICommonData.iStealthApp.ShowModalDialog(dlg, ModalDialogCloseFlag.Always);
                }
            }
        }

        /// <summary>
        /// Does nothing when no dialog is open. Clearing dlg makes later UpdateDialog calls skip
        /// their work, and dropping the dictionary lets the next ShowDialogue start a fresh count.
        /// </summary>
        private void HideDialogue()
        {
            //MT-4847
            if (dlg != null)
            {
                FEUICommonData.CloseModalDialog(dlg);
                dlg = null;
                progressDictionary = null; // MT-4847
            }
        }

        #endregion

        #region Local Function

        /// <summary>
        /// The parameter must be a boxed ResultCode. No message appears unless the archive view is
        /// visible and the SDK reports ARCHIVE mode.
        /// </summary>
        private void ShowErrorMessage(object param)
        {
            ResultCode messageId = (ResultCode)param;

            if (VisibilityArchive != Visibility.Visible) return;
            if (dataContainer == null || dataContainer.GetSDKMode() != DisplayMode.ARCHIVE) return;
            int messageCode;
            // Only FeOpenFileFailed is remapped, to FeReadFileError. FeAccessFileNotFound and
            // every other code are shown as they are.
            if (messageId == ResultCode.FeAccessFileNotFound)
            {
                messageCode = (int)messageId;
            }
            else if (messageId == ResultCode.FeOpenFileFailed)
            {
                messageCode = (int)ResultCode.FeReadFileError;
            }
            else
            {
                messageCode = (int)messageId;
            }
            // QATEST-177 ST-8-001
            Error.MessageBox(messageCode);
        }

        /// <summary>
        /// Stores the new position in playingTime and converts it to UTC first when utc is false,
        /// using the time difference of the current time zone. Each edge flag calls EnableControl
        /// only on a change of state, not on every tick.
        /// </summary>
        private void ChangedPlayTime(DateTime time, bool utc)
        {
            var playingDateTime = dataContainer.PlayingDateTimeInfo;
            if (dataContainer == null || playingDateTime == null || dataContainer.TimeSettings == null)
            {
                return;
            }
            playingTime = time;
            if (false == utc)
            {
                //Convert DateTime to UTC
                string timeDifference = dataContainer.TimeSettings.CurrentTimeZone.TimeDifference;
                playingTime = TimeZoneInfoEx.ConvertTimeToUtc(playingTime, timeDifference);
            }

            // A position less than 5 s after the start (5 × 10,000,000 ticks), or before the
            // start, counts as the skip edge. Example: start 10:00:00 and position 10:00:03 gives
            // a difference of 3 s, so the flag is set. At 10:00:07 it is cleared.
            if (playingTime.Ticks - playingDateTime.StartTime.Ticks < TimeSpan.TicksPerSecond * 5)
            {
                if (!prevSkipTimeEdge) EnableControl();
                prevSkipTimeEdge = true;
            }
            else
            {
                if (prevSkipTimeEdge) EnableControl();
                prevSkipTimeEdge = false;
            }

            //MT-4847
            if (dataContainer.VpuVersion >= VpuType.Ver25) // for Stealth Request(vpu based value changed)
            {
                if (playingTime.Ticks <= playingDateTime.StartTime.Ticks || playingTime.Ticks >= playingDateTime.EndTime.Ticks)
                {
                    if (!playingTimeEdge) EnableControl();
                    playingTimeEdge = true;
                }
                else
                {
                    if (playingTimeEdge) EnableControl();
                    playingTimeEdge = false;
                }
            }
            else
            {
                if (playingTime.Ticks == playingDateTime.StartTime.Ticks || playingTime.Ticks == playingDateTime.EndTime.Ticks)
                {
                    if (!playingTimeEdge) EnableControl();
                    playingTimeEdge = true;
                }
                else
                {
                    if (playingTimeEdge) EnableControl();
                    playingTimeEdge = false;
                }
            }
            // Runs after the flags are updated, so controls reflect the edge before playback is
            // paused there.
            CheckTerminate();
        }

        /// <summary>
        /// Runs only in AV viewer mode. The dictionary is cleared first, so it holds at most one
        /// entry. An Mk25 set is registered under its bookmark file path, which _selectFile uses as
        /// the key to pass the whole StreamFiles object to the view functions.
        /// </summary>
        public void SetupAVViewerPlayFile(StreamFiles avvPlayFile, bool reload)
        {
            if (!FEUICommonData.isAVViewer) return;
            if (avvPlayFile == null) return;
            dicUrlListStreamFiles.Clear();

            if (avvPlayFile.IsMk25Files)
            {
                dicUrlListStreamFiles.Add(avvPlayFile.BookmarkFile, avvPlayFile);
                _selectFile(avvPlayFile.BookmarkFile);
            }
            else
            {
                _selectFile(avvPlayFile.StreamFile); //now for 3.0
            }

            // The version flags are read after the file is selected and are then announced to
            // bindings.
            IsVer20 = dataContainer.VpuVersion == VpuType.Ver20;
            IsVer25 = dataContainer.VpuVersion == VpuType.Ver25;
            RaisePropertyChanged("IsVer20");
            RaisePropertyChanged("IsVer25");
        }
        #endregion

        /// <summary>
        /// Returns at once while selectFileFlag is set. _selectFile sets it after every attempt,
        /// whether it succeeds or fails, so the snapshot, bookmark and classify actions don't
        /// reload a file that is already selected.
        /// </summary>
        public void SelectFile()
        {
            // #1261 Regression of Issue #827 start
            if (selectFileFlag)
            {
                return;
            }
            // #1261 Regression of Issue #827 end
            ListItem item = SelectedItem;
            if (item == null)
            {
                ICVApplication.AppLogger.Error("item is null");
                return;
            }
            // The list item's Tag holds the file path passed on as the selection target.
            string target = item.Tag;

            _selectFile(target);
        }

        /// <summary>
        /// BWC:MT-4281 Select the file again in archive mode
        /// Stealth: 取得した最新のアーカイブデータを表示するために用いる
        /// </summary>
        public void ReSelectFile()
        {
            // Reloads the playing file without the loading dialog. Nothing happens when no file is
            // playing.
            if (FEUICommonData.dataContainer != null && !string.IsNullOrEmpty(FEUICommonData.dataContainer.PlayingFile))
            {
                // The path is captured before PlayingFile is cleared. The slider is asked for its
                // position before the reload.
                string currentFile = FEUICommonData.dataContainer.PlayingFile;
                ((FEVideoCtrl)FEUICommonData.videoView).Slider_GetPosition();
                
                // the archived data updated
                FEUICommonData.dataContainer.PlayingFile = null;

                // MT-4749
                _selectFile(currentFile, false);
            }
        }

        /// <summary>
        /// The default selection path, which shows the loading dialog.
        /// </summary>
        private void _selectFile(string target)
        {
            _selectFile(target, true);
        }

        /// <summary>
        /// For VPU Ver25 and later, or a BWC USB caller, this optionally shows the dialog and
        /// passes the StreamFiles registered for the target. That object is null when none is
        /// registered. Older versions select by path only. On failure in that mode the dialog is
        /// closed here, while on success it stays open.
        /// </summary>
        private void _selectFile(string target, bool showdialog)
        {
            //MT-4847
            if (dataContainer.VpuVersion >= VpuType.Ver25 || FEUICommonData.isCallerBWCUSB == true) // for Stealth Request(vpu based value changed)
            {
                // MT-4749 start
                if (showdialog)
                {
                    ShowDialogue();
                }
                // MT-4749 end
            }

            ResultCode result;
            if (dataContainer.VpuVersion >= VpuType.Ver25 || FEUICommonData.isCallerBWCUSB == true) // for Stealth Request(vpu based value changed)
            {
                StreamFiles avvFileInfo = null;
                if (dicUrlListStreamFiles.ContainsKey(target))
                {
                    avvFileInfo = dicUrlListStreamFiles[target];
                }

                result = viewFunctions.SelectFile(target, avvFileInfo);
            }
            else
            {
                result = viewFunctions.SelectFile(target);
            }

            if (result == ResultCode.Success)
            {
                if (dataContainer != null && dataContainer.PlayingDateTimeInfo != null)
                {
                    // On success, playingTime starts at the recording's start time.
                    playingTime = dataContainer.PlayingDateTimeInfo.StartTime; // 1.9
                }
            }
            else
            {
                if (dataContainer.VpuVersion >= VpuType.Ver25 || FEUICommonData.isCallerBWCUSB == true) // for Stealth Request(vpu based value changed)
                {
                    HideDialogue();
                }
            }

            // #1261 Regression of Issue #827 start
            selectFileFlag = true;
            // #1261 Regression of Issue #827 end
            prevSkipTimeEdge = true;
            // Both edge flags start true, which matches a position at the start. The first
            // ChangedPlayTime that moves away from the start therefore sees a change and calls
            // EnableControl.
            playingTimeEdge = true;

            // LoadImages runs after every selection attempt, whether it succeeded or failed.
            LoadImages();
        }

        /// <summary>
        /// From VPU Ver20, or for a BWC USB caller, this rebuilds the list under cacheLock. For
        /// older versions it does nothing.
        /// </summary>
        private void ChangedClassify()
        {
            if (dataContainer != null)
            {
                if (dataContainer.VpuVersion >= VpuType.Ver20 || FEUICommonData.isCallerBWCUSB == true) // for Stealth Request(vpu based value changed)
                {
                    lock (cacheLock)
                    {
                        UpdateClassifyTab();
                    }
                }
            }
        }

        /// <summary>
        /// When the playing file appears in itemlist, its cached classify and case-file entries are
        /// dropped so that ShowFileList rebuilds them. Dictionary.Remove returns false for a
        /// missing key rather than throwing. An ArgumentOutOfRangeException during the pass is
        /// logged at debug level, and the list is then not redrawn.
        /// </summary>
        private void UpdateClassifyTab()
        {
            string path = dataContainer.PlayingFile;
            try
            {
                for (int i = 0; i < itemlist.Count; i++)
                {
                    if (itemlist[i].Tag == path)
                    {
                        dicClassifyList.Remove(path);
                        dicCaseFileList.Remove(path);
                        break;
                    }
                }
                ShowFileList();
            }
            catch (ArgumentOutOfRangeException e)
            {
                ICVApplication.AppLogger.Debug(e.Message);
            }
        }

        /// <summary>
        /// param[0] is a 1-based connection id and param[1] is its status. An id outside
        /// 1..connectingStatus.Length is ignored. Example: id 1 writes connectingStatus[0].
        /// </summary>
        private void setConnectingStatus(object[] param)
        {
            if (param.Length > 1 && param[0] != null && param[1] != null)
            {
                if ((int)param[0] > 0 && (int)param[0] <= connectingStatus.Length)
                {
                    int id = (int)param[0];
                    connectingStatus[id - 1] = (ConnectingStatus)param[1];
                }
            }
        }

        /// <summary>
        /// Pauses while rewinding at the start, or while playing, slow-forwarding or paused at or
        /// past the end. From Ver25 any position at or before the start counts. Older versions need
        /// an exact match with the start tick.
        /// </summary>
        private void CheckTerminate()
        {
            var playingDateTime = dataContainer.PlayingDateTimeInfo;
            if (dataContainer == null || playingDateTime == null)
            {
                return;
            }

            if (dataContainer.VpuVersion >= VpuType.Ver25) // for Stealth Request(vpu based value changed)
            {
                if (playingTime.Ticks <= playingDateTime.StartTime.Ticks)
                {
                    if (dataContainer.PlayState == PlayStateType.SlowRewind || dataContainer.PlayState == PlayStateType.FastRewind) // MT-5100
                    {
                        viewFunctions.Pause(false);
                        return;
                    }
                }
                if (playingTime.Ticks >= playingDateTime.EndTime.Ticks)
                {
                    if (dataContainer.PlayState == PlayStateType.Play || dataContainer.PlayState == PlayStateType.SlowForward || dataContainer.PlayState == PlayStateType.Pause) // MT-5100
                    {
                        viewFunctions.Pause(false);
                        return;
                    }
                }
            }
            else
            {
                if (playingTime.Ticks == playingDateTime.StartTime.Ticks)
                {
                    if (dataContainer.PlayState == PlayStateType.SlowRewind || dataContainer.PlayState == PlayStateType.FastRewind) // MT-5100
                    {
                        viewFunctions.Pause(false);
                        return;
                    }
                }
                if (playingTime.Ticks >= playingDateTime.EndTime.Ticks)
                {
                    if (dataContainer.PlayState == PlayStateType.Play || dataContainer.PlayState == PlayStateType.SlowForward || dataContainer.PlayState == PlayStateType.Pause) // MT-5100
                    {
                        viewFunctions.Pause(false);
                    }
                }
            }
        }

        /// <summary>
        /// The 2 s DispatcherTimer brackets the action: EnableControl runs now, and again when
        /// snapshotTimer_Tick stops the timer.
        /// </summary>
        private void createSnapshot(object parameter)
        {
            snapshotTimer = new System.Windows.Threading.DispatcherTimer();
            snapshotTimer.Interval = TimeSpan.FromMilliseconds(2000);
            snapshotTimer.Tick += snapshotTimer_Tick;
            snapshotTimer.Start();
            EnableControl();

            // Ensures a file is selected and playback is paused before the snapshot is taken, so
            // the frame is the one on screen. The snapshot uses the overlay choices currently
            // checked.
            SelectFile();
            if (dataContainer.PlayState != PlayStateType.Pause)
            {
                viewFunctions.Pause(false);
            }

            //MT-4614
            viewFunctions.CreateSnapShot(isStabilize(),
                                        IsDatetimeChecked, IsTriggerChecked, IsVehicleidChecked, IsOfficerIDChecked, IsCameraIdChecked);
        }

        /// <summary>
        /// Adds a bookmark at the current position, after the same 2 s timer and pause steps that
        /// the snapshot action uses.
        /// </summary>
        private void addBookmark(object parameter)
        {
            bookmarkTimer = new System.Windows.Threading.DispatcherTimer();
            bookmarkTimer.Interval = TimeSpan.FromMilliseconds(2000);
            bookmarkTimer.Tick += bookmarkTimer_Tick;
            bookmarkTimer.Start();
            EnableControl();

            SelectFile();
            // Truncates to whole seconds and leaves DateTimeKind Unspecified. Example:
            // 10:00:04.700 becomes 10:00:04.
            DateTime time = new DateTime(playingTime.Year, playingTime.Month, playingTime.Day, playingTime.Hour, playingTime.Minute, playingTime.Second);
            if (dataContainer.PlayState != PlayStateType.Pause)
            {
                viewFunctions.Pause(false);
            }

            //MT-4847
            if (dataContainer.VpuVersion >= VpuType.Ver20 || FEUICommonData.isCallerBWCUSB == true) // for Stealth Request(vpu based value changed)
            {
                // When truncation lands before the recording start, one second is added. Example:
                // start 10:00:04.300 and time 10:00:04 gives 10:00:05, which is inside the
                // recording.
                if (dataContainer.PlayingDateTimeInfo != null && time < dataContainer.PlayingDateTimeInfo.StartTime)
                {
                    time = time.AddSeconds(1);
                }
            }

            viewFunctions.AddBookmarkAtArchive(new Bookmark(time, "", "", ""));
        }

        /// <summary>
        /// Returns with no effect when there are no classify tags. Otherwise it uses only the first
        /// tag and reuses bookmarkTimer and its tick handler.
        /// </summary>
        private void addClassify(object parameter)
        {
            var tagList = dataContainer.ClassifyTags;
            if (tagList == null || tagList.Count == 0)
            {
                return;
            }

            bookmarkTimer = new System.Windows.Threading.DispatcherTimer();
            bookmarkTimer.Interval = TimeSpan.FromMilliseconds(2000);
            bookmarkTimer.Tick += bookmarkTimer_Tick;
            bookmarkTimer.Start();
            EnableControl();

            SelectFile();
            DateTime time = new DateTime(playingTime.Year, playingTime.Month, playingTime.Day, playingTime.Hour, playingTime.Minute, playingTime.Second);
            if (dataContainer.PlayState != PlayStateType.Pause)
            {
                viewFunctions.Pause(false);
            }

            //MT-4847
            if (dataContainer.VpuVersion >= VpuType.Ver20 || FEUICommonData.isCallerBWCUSB == true) // for Stealth Request(vpu based value changed)
            {
                // Applies the same whole-second truncation and one-second correction as
                // addBookmark.
                if (dataContainer.PlayingDateTimeInfo != null && time < dataContainer.PlayingDateTimeInfo.StartTime)
                {
                    time = time.AddSeconds(1);
                }
            }
            viewFunctions.AddClassify(new Classify(time, tagList[0], "", "", ""));
        }

        /// <summary>
        /// One-shot: the handler stops the timer, unhooks itself and drops the timer, then
        /// re-evaluates the controls.
        /// </summary>
        private void snapshotTimer_Tick(object sender, EventArgs e)
        {
            snapshotTimer.Stop();
            snapshotTimer.IsEnabled = false;
            snapshotTimer.Tick -= snapshotTimer_Tick;
            snapshotTimer = null;
            EnableControl();
        }

        /// <summary>
        /// Serves both addBookmark and addClassify, so each of them ends the same way after 2 s.
        /// </summary>
        private void bookmarkTimer_Tick(object sender, EventArgs e)
        {
            bookmarkTimer.Stop();
            bookmarkTimer.IsEnabled = false;
            bookmarkTimer.Tick -= bookmarkTimer_Tick;
            bookmarkTimer = null;
            EnableControl();
        }

        /// <summary>
        /// Opening the audio tab closes the option tab, so at most one of the two is visible after
        /// this runs.
        /// </summary>
        private void changeAudioTab(object obj)
        {
            VisibilityAudioTab = (VisibilityAudioTab == WpfVisibility.Visible) ?
                                    WpfVisibility.Collapsed : WpfVisibility.Visible;
            if (VisibilityOptionTab == WpfVisibility.Visible)
            {
                VisibilityOptionTab = WpfVisibility.Collapsed;
            }
            SetButtonFace();
            RaisePropertyChanged("VisibilityAudioTab");
            RaisePropertyChanged("VisibilityOptionTab");
        }

        /// <summary>
        /// The mirror of changeAudioTab: opening the option tab closes the audio tab.
        /// </summary>
        private void changeOptionsTab(object obj)
        {
            VisibilityOptionTab = (VisibilityOptionTab == WpfVisibility.Visible) ?
                                    WpfVisibility.Collapsed : WpfVisibility.Visible;
            if (VisibilityAudioTab == WpfVisibility.Visible)
            {
                VisibilityAudioTab = WpfVisibility.Collapsed;
            }
            SetButtonFace();
            RaisePropertyChanged("VisibilityAudioTab");
            RaisePropertyChanged("VisibilityOptionTab");
        }

        /// <summary>
        /// In BWC USB mode, the classify button is first moved to the bottom and the snapshot
        /// button to the top if needed. The case file tab then takes the opposite of the new
        /// classify state, so exactly one of the two shows, and the snapshot tab is hidden.
        /// </summary>
        private void changeClassifyTab(object obj)
        {
            if (IsBwcUsbModeVisible)
            {
                if (VisibilityClassifyButtonTop == WpfVisibility.Visible)
                {
                    VisibilityClassifyButtonTop = WpfVisibility.Collapsed;
                    VisibilitySnapshotButtonTop = WpfVisibility.Visible;
                    VisibilityClassifyButtonBottom = WpfVisibility.Visible;
                    VisibilitySnapshotButtonBottom = WpfVisibility.Collapsed;
                }
                VisibilityClassifyTab = (VisibilityClassifyTab == WpfVisibility.Visible) ?
                                        WpfVisibility.Collapsed : WpfVisibility.Visible;
                VisibilityCaseFileTab = (VisibilityClassifyTab == WpfVisibility.Visible) ?
                                        WpfVisibility.Collapsed : WpfVisibility.Visible;
                VisibilitySnapshotTab = WpfVisibility.Collapsed;
                lock (cacheLock)
                {
                    ShowFileList();
                }
                SetButtonFace();
                EnableControl();
                // The selected index is read before the notifications and written back after them,
                // then announced, so bindings end with the index held before the tabs changed.
                int selectedIndex = SelectedIndex;
                RaisePropertyChanged("VisibilityClassifyButtonTop");
                RaisePropertyChanged("VisibilitySnapshotButtonTop");
                RaisePropertyChanged("VisibilityClassifyButtonBottom");
                RaisePropertyChanged("VisibilitySnapshotButtonBottom");
                RaisePropertyChanged("VisibilityClassifyTab");
                RaisePropertyChanged("VisibilityCaseFileTab");
                RaisePropertyChanged("VisibilitySnapshotTab");
                SelectedIndex = selectedIndex; // start MT-5118
                RaisePropertyChanged("SelectedIndex");
            }
            else
            {
                // Outside BWC USB mode, the classify and case file tabs are each toggled on their
                // own state.
                VisibilityClassifyTab = (VisibilityClassifyTab == WpfVisibility.Visible) ?
                                        WpfVisibility.Collapsed : WpfVisibility.Visible;
                VisibilityCaseFileTab = (VisibilityCaseFileTab == WpfVisibility.Visible) ?
                                        WpfVisibility.Collapsed : WpfVisibility.Visible;
                lock (cacheLock)
                {
                    ShowFileList();
                }

                SetButtonFace();
                EnableControl();
                RaisePropertyChanged("VisibilityClassifyTab");
                RaisePropertyChanged("VisibilityCaseFileTab");
                RaisePropertyChanged("FileListBackgournd"); // end
            }
        }

        /// <summary>
        /// In BWC USB mode, the case file tab is toggled together with whichever of the classify or
        /// snapshot tab has its button at the bottom. Otherwise the work is delegated to
        /// changeClassifyTab.
        /// </summary>
        private void changeCaseFileTab(object obj)
        {
            if (IsBwcUsbModeVisible)
            {
                VisibilityCaseFileTab = (VisibilityCaseFileTab == WpfVisibility.Visible) ?
                                        WpfVisibility.Collapsed : WpfVisibility.Visible;
                if (VisibilityClassifyButtonBottom == WpfVisibility.Visible)
                {
                    VisibilityClassifyTab = (VisibilityClassifyTab == WpfVisibility.Visible) ?
                                            WpfVisibility.Collapsed : WpfVisibility.Visible;
                }
                else if (VisibilitySnapshotButtonBottom == WpfVisibility.Visible)
                {
                    VisibilitySnapshotTab = (VisibilitySnapshotTab == WpfVisibility.Visible) ?
                                            WpfVisibility.Collapsed : WpfVisibility.Visible;
                }
                lock (cacheLock)
                {
                    ShowFileList();
                }
                SetButtonFace();
                EnableControl();

                RaisePropertyChanged("VisibilityClassifyTab");
                RaisePropertyChanged("VisibilityCaseFileTab");
                RaisePropertyChanged("VisibilitySnapshotTab");
            }
            else
            {
                changeClassifyTab(null);
            }
        }

        /// <summary>
        /// The snapshot tab and the case file tab are kept opposite, and the classify tab is
        /// hidden. If the snapshot button is at the top, the top and bottom buttons are swapped.
        /// </summary>
        private void changeSnapshotTab(object obj)
        {
            VisibilitySnapshotTab = (VisibilitySnapshotTab == WpfVisibility.Visible) ?
                                     WpfVisibility.Collapsed : WpfVisibility.Visible;
            VisibilityCaseFileTab = (VisibilitySnapshotTab == WpfVisibility.Visible) ?
                                    WpfVisibility.Collapsed : WpfVisibility.Visible;
            VisibilityClassifyTab = WpfVisibility.Collapsed;
            if (VisibilitySnapshotButtonTop == WpfVisibility.Visible)
            {
                VisibilityClassifyButtonTop = WpfVisibility.Visible;
                VisibilitySnapshotButtonTop = WpfVisibility.Collapsed;
                VisibilityClassifyButtonBottom = WpfVisibility.Collapsed;
                VisibilitySnapshotButtonBottom = WpfVisibility.Visible;
            }
            lock (cacheLock)
            {
                ShowFileList();
            }
            SetButtonFace();
            EnableControl();

            RaisePropertyChanged("VisibilityClassifyButtonTop");
            RaisePropertyChanged("VisibilitySnapshotButtonTop");
            RaisePropertyChanged("VisibilityClassifyButtonBottom");
            RaisePropertyChanged("VisibilitySnapshotButtonBottom");
            RaisePropertyChanged("VisibilityClassifyTab");
            RaisePropertyChanged("VisibilityCaseFileTab");
            RaisePropertyChanged("VisibilitySnapshotTab");
        }

        /// <summary>
        /// parameter is a channel index as a string and defaults to 0 when null. int.Parse throws
        /// on text that isn't numeric.
        /// </summary>
        private void changeAudioMute(object parameter)
        {
            int no = 0;
            if (parameter != null)
            {
                no = int.Parse((string)parameter);
            }

            // In AV viewer clip mode the channels are exclusive: the chosen one is toggled and all
            // others are turned off. Otherwise only the chosen channel is toggled, and its state
            // is kept in lastOutputState.
            if (FEUICommonData.isAVViewer && FEUICommonData.IsClipSetting)
            {
                for (int i = 0; i < audioOutputState.Count(); i++)
                {
                    if (i == no)
                    {
                        audioOutputState[i] = ((audioOutputState[i] == true) ? false : true);
                    }
                    else
                    {
                        audioOutputState[i] = false;
                    }
                }
            }
            else
            {
                audioOutputState[no] = ((audioOutputState[no] == true) ? false : true); //MT-5161
                lastOutputState[no] = audioOutputState[no]; // MT-5306
            }

            //MT-4847
            if ((dataContainer != null) && (dataContainer.VpuVersion <= VpuType.Ver19))
            {
                AudioOutputMode ch1Mode = AudioOutputMode.Off;
                AudioOutputMode ch2Mode = AudioOutputMode.Off;

                var ch1 = audioOutputState[0];
                var ch2 = audioOutputState[1];

                // Example: ch1 on and ch2 off sends Center to channel 0 and Off to channel 1.
                if (ch1 && ch2)
                {
                    ch1Mode = AudioOutputMode.Left;
                    ch2Mode = AudioOutputMode.Right;
                }
                else if (ch1 && !ch2)
                {
                    ch1Mode = AudioOutputMode.Center;
                    ch2Mode = AudioOutputMode.Off;
                }
                else if (!ch1)
                {
                    if (ch2)
                    {
                        ch1Mode = AudioOutputMode.Off;
                        ch2Mode = AudioOutputMode.Center;
                    }
                }
                viewFunctions.SelectAudioMute(0, ch1Mode);
                viewFunctions.SelectAudioMute(1, ch2Mode);
            }
            else if (FEUICommonData.isAVViewer && FEUICommonData.IsClipSetting)
            {
                // Clip mode sends a setting only for channels whose mute control is enabled:
                // Center when on, Off when off.
                for (int i = 0; i < audioOutputState.Count(); i++)
                {
                    if(IsEnabledAudioMute[i])
                    {
                        AudioOutputMode mode = AudioOutputMode.Off;
                        if (audioOutputState[i])
                        {
                            mode = AudioOutputMode.Center;
                        }

                        viewFunctions.SelectAudioMute(i, mode);
                    }
                }
            }
            else
            {
                AudioOutputMode mode = AudioOutputMode.Off;
                if (audioOutputState[no])
                {
                    mode = AudioOutputMode.Center;
                }

                // In the remaining case only the chosen channel is sent.
                viewFunctions.SelectAudioMute(no, mode);
            }

            if (FEUICommonData.isAVViewer && FEUICommonData.IsClipSetting)
            {
                // In clip mode, turning any microphone channel on silences every camera channel
                // that is on, so the two groups never play at once.
                var count = audioOutputState.Where(p => p == true).Count();
                if (count > 0)
                {
                    for (int i = 0; i < camAudioOutputState.Length; i++)
                    {
                        if (camAudioOutputState[i])
                        {
                            viewFunctions.SelectAudioMute(i + CAM_AUDIO_INDEX_OTHER1, AudioOutputMode.Off);
                            camAudioOutputState[i] = false;
                        }
                    }
                }
            }

            // MT-5056
            setAudioMuteStatus();
        }

        /// <summary>
        /// The mirror of changeAudioMute for camera audio. Device indexes are offset by
        /// CAM_AUDIO_INDEX_OTHER1. Example: no 1 is sent as CAM_AUDIO_INDEX_OTHER1 + 1.
        /// </summary>
        private void changeCamAudioMute(object parameter)
        {
            int no = 0;
            if (parameter != null)
            {
                no = int.Parse((string)parameter);
            }

            if (FEUICommonData.isAVViewer && FEUICommonData.IsClipSetting)
            {
                // Clip mode is exclusive here as well. It then sends a setting for each enabled
                // camera channel.
                for (int i = 0; i < camAudioOutputState.Count(); i++)
                {
                    if (i == no)
                    {
                        camAudioOutputState[i] = ((camAudioOutputState[i] == true) ? false : true);
                    }
                    else
                    {
                        camAudioOutputState[i] = false;
                    }
                }

                for (int i = 0; i < camAudioOutputState.Count(); i++)
                {
                    if (IsEnabledCamAudioMute[i])
                    {
                        AudioOutputMode mode = AudioOutputMode.Off;
                        if (camAudioOutputState[i])
                        {
                            mode = AudioOutputMode.Center;
                        }

                        viewFunctions.SelectAudioMute(i + CAM_AUDIO_INDEX_OTHER1, mode);
                    }
                }
            }
            else
            {
                // Outside clip mode the chosen camera channel is toggled and sent without checking
                // IsEnabledCamAudioMute. Its state is kept in lastOutputStateCamAudio.
                camAudioOutputState[no] = (camAudioOutputState[no] == true) ? false : true;
                lastOutputStateCamAudio[no] = camAudioOutputState[no]; // MT-5306

                AudioOutputMode mode = AudioOutputMode.Off;
                if (camAudioOutputState[no])
                {
                    mode = AudioOutputMode.Center;
                }
                viewFunctions.SelectAudioMute(no + CAM_AUDIO_INDEX_OTHER1, mode);
            }

            if (FEUICommonData.isAVViewer && FEUICommonData.IsClipSetting)
            {
                // In clip mode, turning any camera channel on silences every microphone channel
                // that is on.
                var count = camAudioOutputState.Where(p => p == true).Count();
                if (count > 0)
                {
                    for (int i = 0; i < audioOutputState.Length; i++)
                    {
                        if (audioOutputState[i])
                        {
                            viewFunctions.SelectAudioMute(i, AudioOutputMode.Off);
                            audioOutputState[i] = false;
                        }
                    }
                }
            }

            // MT-5056
            setAudioMuteStatus();
        }

        /// <summary>
        /// Mute All becomes disabled and Unmute All enabled. Only channels that are enabled and
        /// currently on are sent Off, and their last states are cleared as well.
        /// </summary>
        private void muteAll(object parameter)
        {
            muteAllVisible = false;
            IsEnabledMuteAll = false;
            IsEnabledUnMuteAll = true; // start MT-5271
            for (int i = 0; i < AudioStatus.Length; i++)
            {
                if (IsEnabledAudioMute[i] && audioOutputState[i])
                {
                    viewFunctions.SelectAudioMute(i, AudioOutputMode.Off);
                    audioOutputState[i] = false;
                    lastOutputState[i] = false; // MT-5306
                }
            }

            // Camera channels are handled the same way, offset by CAM_AUDIO_INDEX_OTHER1.
            for (int i = 0; i < camAudioOutputState.Length; i++)
            {
                if (IsEnabledCamAudioMute[i] && camAudioOutputState[i])
                {
                    viewFunctions.SelectAudioMute(i + CAM_AUDIO_INDEX_OTHER1, AudioOutputMode.Off);
                    camAudioOutputState[i] = false;
                    lastOutputStateCamAudio[i] = false; // MT-5306
                }
            }

            // #1360 Muted information is not displayed #838 start
            ShowControl();
            // #1360 Muted information is not displayed #838 end

            setAudioMuteStatus();

            RaisePropertyChanged("IsEnabledMuteAll"); // MT-5271
            RaisePropertyChanged("IsEnabledUnMuteAll");
        }
        #endregion
    }
}
