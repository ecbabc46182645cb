/*
 * Shows the snapshots of the file being played as a selectable list and lets the user edit, apply,
 * cancel, delete or email the selected snapshot's note. SnapshotTab_ChangeSnapshotList fetches the
 * list through FEUICommonData.viewFunctions. ChangeSnapshotList turns each entry into a ListItem
 * with a local-time label and rebinds the CollectionViewSource. SelectionChanged applies any
 * pending edit on the previous item, seeks playback to the new item and loads its note.
 * SetTextChangedInfo tracks unsaved edits, and EnableButton turns that state, the display mode and
 * the play state into button and field states. The enableSelectionChanged, enableNoteChanged and
 * enableCallPause flags mute the handlers while this class changes the index or the note itself.
 * The time zone, record rate and intermittent flag read by the SnapshotTab_Set* methods feed the
 * label conversion and the frame length used for matching.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using Lorvolin.PRIVATRA.ICV.FE;
using System.Collections.ObjectModel;
using System.Windows.Media;
using Lorvolin.PRIVATRA.ICV.APFW.UI;
using Lorvolin.PRIVATRA.ICV.FESDK;
using System.Windows;
using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using System.Globalization;
using Lorvolin.PRIVATRA.ICV.APFW.Resource;
using System.Windows.Data;
using Lorvolin.PRIVATRA.ICV.SDK;
using static Lorvolin.PRIVATRA.ICV.SDK.FEDef;

namespace Lorvolin.PRIVATRA.ICV.FE.UI.ViewModel
{
    /// <summary>
    /// FESnapshotSubCtrlViewModelクラス
    /// </summary>
    public class FESnapshotSubCtrlViewModel : ViewModelBase
    {
        // DataContainer
        private IDataContainer dataContainer = FEUICommonData.dataContainer;
        // 設定変更が行われたか
        private bool isChangeInputField = false;
        // intermittent
        private bool intermittent = false;
        // recRate
        private RecordQualityValue recRate = RecordQualityValue.Unknown;
        // Apply確認メッセージ
        private bool confirmMessageShown = false;
        // タイムゾーン
        private string timeZone = "";
        // 前のSelectedIndex
        private int beforeSelectedIndex = -1;
        // スナップショットリスト
        private SnapshotList snapshotList = null;
        // 表示リスト
        private List<ListItem> itemList;
        // 選択したリストアイテム
        private ListItem seletedItem = null;
        // 再生時刻変更によるスナップショット選択を行うか
        private bool enableChangedPlayingTime = true;
        // 選択時に一時停止を呼ぶか
        private bool enableCallPause = true;
        // 選択項目変更イベントを処理するか
        private bool enableSelectionChanged = true;
        // ノート変更イベントを処理するか
        private bool enableNoteChanged = true;
        // スナップショットリストのビューソース
        private CollectionViewSource snapshotListSource = new CollectionViewSource();
        /// <summary>
        /// ライブ画面表示設定 ※解像度proのみ使用
        /// </summary>
        public Visibility VisivleAtLive { get; set; }

        /// <summary>
        /// SnapshotApplyButtonClick ※解像度proのみ使用
        /// </summary>
        public event EventHandler SnapshotApplyButtonClick;
        /// <summary>
        /// SnapshotEmailButtonClick ※解像度proのみ使用
        /// </summary>
        public event EventHandler SnapshotEmailButtonClick;
        /// <summary>
        /// SnapshotListBoxClick ※解像度proのみ使用
        /// </summary>
        public event EventHandler SnapshotListBoxClick;

        /// <summary>
        /// スナップショットリスト ※解像度proのみ使用
        /// </summary>
        private ObservableCollection<ListItem> snapshotListBox { get; set; }

        /// <summary>
        /// SnapshotList ※解像度proのみ使用
        /// </summary>
        public ICollectionView SnapshotList
        {
            // Each assignment of snapshotListSource.Source makes a new View, so ChangeSnapshotList
            // and delete raise "SnapshotList" after swapping the source to rebind the list.
            get { return this.snapshotListSource.View; }
        }

        /// <summary>
        /// SelectedItem ※解像度proのみ使用
        /// </summary>
        public ListItem SelectedItem
        {
            get
            {
                return seletedItem;
            }
            set
            {
                // The setter raises no change notification; only SelectedIndex is raised and used
                // by the logic below.
                seletedItem = value;
            }
        }

        /// <summary>
        /// SelectedIndex ※解像度proのみ使用
        /// </summary>
        public int SelectedIndex { get; set; }

        /// <summary>
        /// FolderPath ※解像度proのみ使用
        /// </summary>
        public String FolderPath { get; set; }

        /// <summary>
        /// ControlForeColorInEnabled
        /// </summary>
        public Brush ControlForeColorInEnabled { get; set; }

        /// <summary>
        /// ControlForeColorInDisabled
        /// </summary>
        public Brush ControlForeColorInDisabled { get; set; }

        /// <summary>
        /// ControlBackColorInDisabled
        /// </summary>
        public Brush ControlBackColorInDisabled { get; set; }

        /// <summary>
        /// SnapshotNote ReadOnly ※解像度proのみ使用
        /// </summary>
        public bool IsReadOnlySnapshotNote { get; set; }
        /// <summary>
        /// SnapshotNote MaxLength ※解像度proのみ使用
        /// </summary>
        public int SnapshotNoteMaxLength { get; set; }
        /// <summary>
        /// SnapshotNote ※解像度proのみ使用
        /// </summary>
        public String SnapshotNote { get; set; }
        /// <summary>
        /// SnapshotNote TabStop ※解像度proのみ使用
        /// </summary>
        public bool IsTabStopSnapshotNote { get; set; }
        /// <summary>
        /// SnapshotList Enabled ※解像度proのみ使用
        /// </summary>
        public bool IsEnablesSnapshotListBox { get; set; }
        /// <summary>
        /// SnapshotEmailButton Enable設定 ※解像度proのみ使用
        /// </summary>
        public bool IsEnabeldEmailButton { get; set; }
        /// <summary>
        /// SnapshotApplyButton Enable設定 ※解像度proのみ使用
        /// </summary>
        public bool IsEnabeldApplyButton { get; set; }
        /// <summary>
        /// SnapshotCancelButton Enable設定 ※解像度proのみ使用
        /// </summary>
        public bool IsEnabeldCancelButton { get; set; }
        /// <summary>
        /// SnapshotDeleteButton Enable設定 ※解像度proのみ使用
        /// </summary>
        public bool IsEnabeldDeleteButton { get; set; }

        /// <summary>
        /// EmailButton コマンド制御 ※解像度proのみ使用
        /// </summary>
        public DelegateCommand<Object> EmailCommand { get; set; }
        /// <summary>
        /// ApplyButton コマンド制御 ※解像度proのみ使用
        /// </summary>
        public DelegateCommand<Object> ApplyCommand { get; set; }
        /// <summary>
        /// CancelButton コマンド制御 ※解像度proのみ使用
        /// </summary>
        public DelegateCommand<Object> CancelCommand { get; set; }
        /// <summary>
        /// DeleteButton コマンド制御
        /// </summary>
        public DelegateCommand<Object> DeleteCommand { get; set; }
        
        /// <summary>
        /// スナップショット削除権限
        /// </summary>
        public bool IsAVViewer
        {
            get
            {
                // Read from the shared static data on every get. A change there reaches the view
                // only when this property is raised.
                return FEUICommonData.isAVViewer;
            }
        }

        /// <summary>
        /// BwcUsbMode表示
        /// </summary>
        public bool IsBwcUsbModeVisible
        {
            get
            {
                // Reads the shared container on every get; SelectedPlayFile and ChangeBWCUsbMode
                // raise it so the binding re-reads.
                return FEUICommonData.dataContainer.BwcUsbModeVisible;
            }
        }

        /// <summary>
        /// True only when editing is enabled and the snapshot read-only flag in avvPrm is off.
        /// SelectedPlayFile re-raises it after a file change in AV viewer mode.
        /// </summary>
        public bool IsAVVEditable
        {
            get
            {
                return FEUICommonData.isAVVEditEnable && !FEUICommonData.avvPrm.isReadOnlySS;
            }
        }

        /// <summary>
        /// コンストラクタ ※解像度proのみ使用
        /// </summary>
        public FESnapshotSubCtrlViewModel()
        {
            // Every command's CanExecute returns true, so whether a button can be used depends on
            // the IsEnabeld* properties computed by EnableButton.
            this.EmailCommand = new DelegateCommand<Object>((obj) => this.sendEmail(obj),
                                                            (obj) => true);
            this.ApplyCommand = new DelegateCommand<Object>((obj) => this.apply(obj),
                                                                   (obj) => true);
            this.CancelCommand = new DelegateCommand<Object>((obj) => this.cancel(obj),
                                                                   (obj) => true);
            this.DeleteCommand = new DelegateCommand<Object>((obj) => this.delete(obj),
                                                                     (obj) => true);

            // In AV viewer mode InitializeResource returns at once and FolderPath stays null.
            this.InitializeResource();
            this.setColor();
            // ライブ画面表示設定
            VisivleAtLive = Visibility.Hidden;
            // The second assignment wins, so the panel starts Visible until EnableButton
            // recomputes it from the display mode.
            VisivleAtLive = Visibility.Visible;
            // SnapshotNote ReadOnly
            IsReadOnlySnapshotNote = false;
            // SnapshotNote MaxLength
            SnapshotNoteMaxLength = 3000;
            // SnapshotList SelectedIndex
            SelectedIndex = -1;
            // itemList stays the working list. The ObservableCollection constructor copies its
            // items, so later edits to itemList show only after a new collection is built and
            // assigned.
            itemList = new List<ListItem>();
            // A new ObservableCollection is built from itemList and set as the view source.
            snapshotListBox = new ObservableCollection<ListItem>(itemList);
            snapshotListSource.Source = snapshotListBox;

            // Button Event Handlers
            this.SnapshotApplyButtonClick += new System.EventHandler(this.SnapshotApplyButton_Click);
            // Subscribing to this class's own events means that raising SnapshotApplyButtonClick
            // in apply or Apply runs SnapshotApplyButton_Click. These handlers are attached in the
            // constructor, so raising the events does not hit a null delegate.
            this.SnapshotEmailButtonClick += new System.EventHandler(this.SnapshotEmailButton_Click);
            this.SnapshotListBoxClick += new System.EventHandler(this.SnapshotListBox_Click);
        }

        /// <summary>
        /// 色設定 ※解像度proのみ使用
        /// </summary>
        public void setColor()
        {
            // AV viewer mode takes the Text* colour keys and other modes take the Control* keys.
            // The same three properties are set in both branches.
            if (FEUICommonData.isAVViewer)
            {
                ControlForeColorInEnabled = new SolidColorBrush(ICVResource.GetColor("ArchiveOperationView.TextNormalText"));
                ControlForeColorInDisabled = new SolidColorBrush(ICVResource.GetColor("ArchiveBookmarkSubView.TextDisableText"));
                ControlBackColorInDisabled = new SolidColorBrush(ICVResource.GetColor("ArchiveBookmarkSubView.TextDisableBg"));
            }
            else
            {
                ControlForeColorInEnabled = new SolidColorBrush(ICVResource.GetColor("ArchiveOperationView.ControlNormalText"));
                ControlForeColorInDisabled = new SolidColorBrush(ICVResource.GetColor("ArchiveBookmarkSubView.ControlDisableText"));
                ControlBackColorInDisabled = new SolidColorBrush(ICVResource.GetColor("ArchiveBookmarkSubView.ControlDisableBg"));
            }
            // The brushes are plain auto-properties, so bindings see the new values only through
            // these notifications.
            RaisePropertyChanged("ControlForeColorInEnabled");
            RaisePropertyChanged("ControlForeColorInDisabled");
            RaisePropertyChanged("ControlBackColorInDisabled");
        }

        /// <summary>
        /// Button制御 ※解像度proのみ使用
        /// </summary>
        private void EnableButton()
        {
            // Without a container no property changes and no notification is raised.
            if (dataContainer == null)
            {
                return;
            }
            // SnapshotList Enabled
            bool isEnabled = true;
            // The list is enabled only in ARCHIVE mode.
            if (dataContainer.GetSDKMode() != DisplayMode.ARCHIVE)
            {
                isEnabled = false;
            }
            IsEnablesSnapshotListBox = isEnabled;

            // SnapshotNote ReadOnly
            isEnabled = true;
            // The note is editable only when a snapshot is selected, playback is paused and the
            // mode is ARCHIVE. For example, ARCHIVE, paused and SelectedIndex 2 gives an editable
            // note; the same state while playing makes it read-only.
            if (this.SelectedIndex == -1)
            {
                isEnabled = false;
            }
            else if (dataContainer.PlayState != PlayStateType.Pause)
            {
                isEnabled = false;
            }
            else if (dataContainer.GetSDKMode() != DisplayMode.ARCHIVE)
            {
                isEnabled = false;
            }
            // Read-only is the inverse of the result above, and TabStop follows it, so a read-only
            // note is also skipped by tab navigation.
            IsReadOnlySnapshotNote = !isEnabled;

            // SnapshotNote TabStop
            IsTabStopSnapshotNote = !IsReadOnlySnapshotNote;

            // Email Button Enable
            isEnabled = true;
            // Both checks apply only in ARCHIVE mode, so in LIVE mode Email is enabled even with
            // SelectedIndex -1. In ARCHIVE mode it needs a selection and a pause.
            if (dataContainer.GetSDKMode() == DisplayMode.ARCHIVE && this.SelectedIndex < 0)
            {
                isEnabled = false;
            }
            if (dataContainer.GetSDKMode() == DisplayMode.ARCHIVE && dataContainer.PlayState != PlayStateType.Pause)
            {
                isEnabled = false;
            }
            IsEnabeldEmailButton = isEnabled;

            // Apply Button Enable
            isEnabled = true;
            // Apply needs all four conditions: ARCHIVE mode, a selection, an unsaved note change
            // (isChangeInputField) and a paused player. The first one that fails disables it.
            if (dataContainer.GetSDKMode() != DisplayMode.ARCHIVE)
            {
                isEnabled = false;
            }
            else if (this.SelectedIndex < 0)
            {
                isEnabled = false;
            }
            else if (!this.isChangeInputField)
            {
                isEnabled = false;
            }
            else if (dataContainer.PlayState != PlayStateType.Pause)
            {
                isEnabled = false;
            }
            IsEnabeldApplyButton = isEnabled;

            // Cancel Button Enable
            isEnabled = true;
            // Cancel needs only ARCHIVE mode and an unsaved change; neither a pause nor a
            // selection is checked here.
            if (dataContainer.GetSDKMode() != DisplayMode.ARCHIVE)
            {
                isEnabled = false;
            }
            else if (!this.isChangeInputField)
            {
                isEnabled = false;
            }
            IsEnabeldCancelButton = isEnabled;

            // Delete Button Enable
            if (FEUICommonData.isAVViewer)
            {
                // Delete is recomputed only in AV viewer mode. In other modes
                // IsEnabeldDeleteButton keeps its last value, false unless set elsewhere.
                isEnabled = true;
                if (SelectedIndex < 0)
                {
                    isEnabled = false;
                }
                else if (dataContainer.PlayState != PlayStateType.Pause)
                {
                    isEnabled = false;
                }
                IsEnabeldDeleteButton = isEnabled;
                // Raised inside the branch because this is the only place the value changes.
                RaisePropertyChanged("IsEnabeldDeleteButton");
            }

            // ライブ画面表示設定
            isEnabled = true;
            // The live-screen panel is Visible only in ARCHIVE mode and Hidden otherwise.
            if (dataContainer.GetSDKMode() != DisplayMode.ARCHIVE)
            {
                isEnabled = false;
            }
            VisivleAtLive = isEnabled ? Visibility.Visible : Visibility.Hidden;

            // All recomputed values are plain auto-properties, so each one is raised here for the
            // bindings to refresh.
            RaisePropertyChanged("IsEnablesSnapshotListBox");
            RaisePropertyChanged("IsReadOnlySnapshotNote");
            RaisePropertyChanged("IsTabStopSnapshotNote");
            RaisePropertyChanged("VisivleAtLive");
            RaisePropertyChanged("IsEnabeldApplyButton");
            RaisePropertyChanged("IsEnabeldCancelButton");
            RaisePropertyChanged("IsEnabeldEmailButton");
        }

        /// <summary>
        /// Emailボタンイベント
        /// </summary>
        /// <param name="parameter">parameter</param>
        private void sendEmail(Object parameter)
        {
            // This guard stops only ARCHIVE mode without a selection. In other modes the event is
            // raised even when nothing is selected.
            if (dataContainer.GetSDKMode() == DisplayMode.ARCHIVE && this.SelectedIndex < 0)
            {
                ICVApplication.AppLogger.Error("SDKMode is not ARCHIVE or SelectedIndex < 0");
                return;
            }
            // Through the constructor subscription this reaches SnapshotEmailButton_Click, which
            // calls viewFunctions.EmailSnapshot.
            this.SnapshotEmailButtonClick(this, new EventArgs());
        }

        /// <summary>
        /// Applyボタンイベント
        /// </summary>
        /// <param name="parameter">parameter</param>
        private void apply(Object parameter)
        {
            // With no selection there is no note to apply.
            if (this.SelectedIndex < 0)
            {
                return;
            }
            Snapshot ss = null;
            // IsEditSnapshot returns a copy that carries the edited note only when the text
            // differs from the stored note. The stored list entry is not changed here.
            if (this.IsEditSnapshot(this.SelectedIndex, out ss))
            {
                // Select is true, so after the list is reloaded the same snapshot is selected
                // again.
                this.SnapshotApplyButtonClick(this, new SnapshotEventArgs(ss, true));
            }
        }

        /// <summary>
        /// Applyボタン押したイベント
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void SnapshotApplyButton_Click(object sender, EventArgs e)
        {
            // Without view functions the apply is dropped silently and the edit stays pending.
            if(FEUICommonData.viewFunctions == null )
            {
                return;
            }
            // The argument is expected to be a SnapshotEventArgs; apply and Apply always pass one.
            SnapshotEventArgs arg = e as SnapshotEventArgs;
            // Saves the snapshot with its new note, then reloads the list so the labels and notes
            // come from the saved data.
            FEUICommonData.viewFunctions.UpdateSnapshot(arg.Snap);
            // The reload resets SelectedIndex to -1 and clears the note and the change flag.
            this.SnapshotTab_ChangeSnapshotList();
            if (arg.Select)
            {
                // Finds the saved snapshot in the reloaded list by timestamp (and frame on older
                // VPUs) and selects it. Its old index is -1, so the Apply inside SelectSnapshot
                // returns at its index check.
                this.SelectSnapshot(arg.Snap, true);
            }
        }

        /// <summary>
        /// Emailボタン押したイベント
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void SnapshotEmailButton_Click(object sender, EventArgs e)
        {
            if(FEUICommonData.viewFunctions == null )
            {
                return;
            }
            FEUICommonData.viewFunctions.EmailSnapshot();
        }

        /// <summary>
        /// スナップショットListコントロールの選択アイテム変更イベント
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void SnapshotListBox_Click(object sender, EventArgs e)
        {
            if( FEUICommonData.viewFunctions == null )
            {
                return;
            }
            // Expects a DateTimeEventArgs carrying the snapshot timestamp, as raised by
            // SelectionChanged.
            FEPropertyCtrl.DateTimeEventArgs arg = e as FEPropertyCtrl.DateTimeEventArgs;
            // Pauses, seeks to the snapshot's time and then clears the displayed meta information.
            FEUICommonData.viewFunctions.Pause(false);
            FEUICommonData.viewFunctions.SetSeek(arg.Dt);
            FEUICommonData.viewFunctions.ClearMetaInfo();
        }

        /// <summary>
        /// Cancelボタンイベント
        /// </summary>
        /// <param name="parameter">parameter</param>
        private void cancel(Object parameter)
        {
            if (this.SelectedIndex < 0)
            {
                return;
            }
            // Restores the stored note and clears the change flag, which disables Apply and Cancel
            // in EnableButton.
            this.SnapshotNote = this.snapshotList.Values[this.SelectedIndex].Note;
            this.isChangeInputField = false;
            this.EnableButton();
            this.RaisePropertyChanged("SnapshotNote");
        }

        /// <summary>
        /// Deleteボタンイベント
        /// </summary>
        /// <param name="parameter">parameter</param>
        private void delete(Object parameter)
        {
            // Deletion works on the selected entry, so no selection means nothing to do.
            if (this.SelectedIndex < 0)
            {
                return;
            }

            // Only an explicit Yes goes on to delete. Any other dialog result cancels.
            if (ErrorDialog.Show(ICVResource.GetString("IDS_APPNAME"),
                ICVResource.GetString("IDS_MSG_DELETE_SNAPSHOT"),
                ErrorDialog.Buttons.YesNo,
                MessageBoxImage.Question) != ErrorDialog.ErrorDialogResult.Yes)
            {
                return;
            }

            // The snapshot is deleted through the view functions first; the local list and display
            // change only when that returns Success.
            var result = FEUICommonData.viewFunctions.DeleteSnapshot(this.snapshotList.Values[this.SelectedIndex]);
            if (result == ResultCode.Success)
            {
                // スナップショットのリストをItemSousreから削除する
                this.snapshotList.RemoveAt(this.SelectedIndex);
                // リストBOX更新
                this.itemList.Clear();

                // Rebuilds the display from the remaining snapshots in the same way as
                // ChangeSnapshotList.
                foreach (Snapshot ss in this.snapshotList.Values)
                {
                    try
                    {
                        // UTC timestamps are converted to local time using the zone from
                        // SnapshotTab_SetTimeZone. An entry whose conversion or formatting throws
                        // is left out of the display.
                        var dt = TimeZoneInfoEx.ConvertTimeFromUtc(ss.TimeStamp, this.timeZone);
                        SnapshotItem si = null;
                        // VPU L03 and later show milliseconds in the label; older VPUs show the
                        // frame number.
                        if (this.dataContainer.VpuVersion >= VpuType.L03)
                        {
                            si = new SnapshotItem(dt, ss.Frame, true);
                        }
                        else
                        {
                            si = new SnapshotItem(dt, ss.Frame);
                        }
                        var newItem = new ListItem();
                        newItem.Snapshot = ss;
                        newItem.SnapshotTime = si.ToString();
                        this.itemList.Add(newItem);
                    }
                    catch
                    {
                        // nop
                    }
                }
                // A new collection is needed because the ObservableCollection holds its own copy
                // of the items.
                this.snapshotListBox = new ObservableCollection<ListItem>(this.itemList);
                this.snapshotListSource.Source = this.snapshotListBox;
                // enableSelectionChanged stays off while the list is rebound and the index reset,
                // so SelectionChanged does not try to apply or load a snapshot that is gone.
                this.enableSelectionChanged = false;
                this.RaisePropertyChanged("SnapshotList");
                // SnapshotList SelectedIndex
                this.SelectedIndex = -1;
                // With beforeSelectedIndex at -1, the next selection does not try to apply an edit
                // to an index that now refers to a different snapshot.
                this.beforeSelectedIndex = -1;
                this.RaisePropertyChanged("SelectedIndex");
                this.enableSelectionChanged = true;
                // SnapshotNote
                this.enableNoteChanged = false;
                this.SnapshotNote = string.Empty;
                this.RaisePropertyChanged("SnapshotNote");
                this.enableNoteChanged = true;

                // Button制御
                this.EnableButton();
            }
        }

        /// <summary>
        /// 内部モード変更通知
        /// </summary>
        public void ChangeInternalMode()
        {
            // Only LIVE and ARCHIVE mode changes reset the panel; any other mode leaves the state
            // as it is.
            if ((this.dataContainer.GetSDKMode() != DisplayMode.LIVE)
             && (this.dataContainer.GetSDKMode() != DisplayMode.ARCHIVE))
            {
                return;
            }
            // Resets the per-file state: the confirm guard, the record rate and the intermittent
            // flag, which GetMSecPerFrame reads.
            this.confirmMessageShown = false;
            this.recRate = RecordQualityValue.Unknown;
            this.intermittent = false;
            // FolderPath
            this.InitializeResource();
            // スナップショットのリストをItemSousreから削除する
            this.ChangeSnapshotList(null);
        }

        /// <summary>
        /// リソース初期化
        /// </summary>
        private void InitializeResource()
        {
            if( FEUICommonData.isAVViewer )
            {
                return;
            }
            // FolderPath is empty when there is no container or no settings object; otherwise it
            // is the configured snapshot folder.
            if ((FEUICommonData.dataContainer != null ? this.dataContainer.ApplicationSettings : null) == null)
            {
                this.FolderPath = string.Empty;
            }
            else
            {
                this.FolderPath = FEUICommonData.dataContainer.ApplicationSettings.SnapshotFolder;
            }
            // FolderPath is an auto-property, so the binding is told about the change here.
            this.RaisePropertyChanged("FolderPath");
        }

        /// <summary>
        /// スナップショットリストの変更
        /// </summary>
        /// <param name="ssList">ssList</param>
        public void ChangeSnapshotList(SnapshotList ssList)
        {
            // 表示物を全削除する
            this.beforeSelectedIndex = -1;
            // Clears the display first, so a null list leaves the panel empty with no note.
            itemList.Clear();
            // SnapshotSnote
            this.SnapshotNote = string.Empty;

            // A null argument is stored as is; later index lookups check for null, but
            // IsEditSnapshot and SetTextChangedInfo expect a list.
            this.snapshotList = ssList;
            if (this.snapshotList != null)
            {
                // リポジトリのスナップショットを展開する
                foreach (Snapshot ss in this.snapshotList.Values)
                {
                    try
                    {
                        // Labels use local time in timeZone. Entries that fail to convert are not
                        // shown.
                        var dt = TimeZoneInfoEx.ConvertTimeFromUtc(ss.TimeStamp, this.timeZone);
                        SnapshotItem si = null;
                        // L03 and later build the millisecond label; older VPUs build the
                        // date/time plus frame number label.
                        if (dataContainer.VpuVersion >= VpuType.L03)
                        {
                            si = new SnapshotItem(dt, ss.Frame, true);
                        }
                        else
                        {
                            si = new SnapshotItem(dt, ss.Frame);
                        }
                        var newItem = new ListItem();
                        newItem.Snapshot = ss;
                        newItem.SnapshotTime = si.ToString();
                        this.itemList.Add(newItem);
                    }
                    catch
                    {
                        // nop
                    }
                }
            }
            // Selection handling is off only during the source swap. It is on again before
            // SelectedIndex is reset, but beforeSelectedIndex is already -1, so a SelectionChanged
            // call at that point returns at its equality check.
            this.enableSelectionChanged = false;
            this.snapshotListBox = new ObservableCollection<ListItem>(this.itemList);
            this.snapshotListSource.Source = this.snapshotListBox;
            this.RaisePropertyChanged("SnapshotList");
            this.enableSelectionChanged = true;
            // SnapshotList SelectedIndex
            this.SelectedIndex = -1;
            this.RaisePropertyChanged("SelectedIndex");
            // SnapshotNote
            this.RaisePropertyChanged("SnapshotNote");

            // Button制御
            this.isChangeInputField = false;
            // Called after isChangeInputField is cleared, so Apply and Cancel end up disabled.
            this.EnableButton();
        }

        /// <summary>
        /// 記録モード更新(解像度pro、モニタービューア)
        /// </summary>
        public void SnapshotTab_SetRecordRate()
        {
            // Without view functions or a container, recRate keeps its last value.
            if (FEUICommonData.viewFunctions == null || dataContainer == null )
            {
                return;
            }
            MetaInfo metaInfo = new MetaInfo();
            // L02 and older report a record rate directly. Newer VPUs report the quality of video
            // setting 0. In both cases a failed read leaves recRate unchanged.
            if (dataContainer.VpuVersion <= VpuType.L02)
            {
                metaInfo.Mask = MetaInfo.RECORD_RATE;
                if (FEUICommonData.viewFunctions.GetMetaInfo(ref metaInfo) == ResultCode.Success)
                {
                    recRate = metaInfo.RecordRate;
                }
            }
            else
            {
                metaInfo.Mask = MetaInfo.VIDEO_SETTING | MetaInfo.VIDEO_CHANNEL;
                if (FEUICommonData.viewFunctions.GetMetaInfo(ref metaInfo) == ResultCode.Success)
                {
                    recRate = metaInfo.VideoSetting.GetQuality( 0 );
                }
            }
        }

        /// <summary>
        ///  TimeZone更新(解像度pro、モニタービューア)
        /// </summary>
        public void SnapshotTab_SetTimeZone()
        {
            if (FEUICommonData.viewFunctions == null)
            {
                return;
            }
            MetaInfo metaInfo = new MetaInfo();
            metaInfo.Mask = MetaInfo.TIME_ZONE;
            // If the read fails, the previous timeZone is kept.
            if (FEUICommonData.viewFunctions.GetMetaInfo(ref metaInfo) == ResultCode.Success)
            {
                timeZone = metaInfo.TimeZone;
            }
        }

        /// <summary>
        /// IntermittentRecord更新(解像度pro、モニタービューア)
        /// </summary>
        public void SnapshotTab_SetIntermittentRecord()
        {
            if (FEUICommonData.viewFunctions == null)
            {
                return;
            }
            MetaInfo metaInfo = new MetaInfo();
            metaInfo.Mask = MetaInfo.INTERMITTENT_RECORD;
            // If the read fails, intermittent is reset to false, which selects the
            // non-intermittent frame lengths in GetMSecPerFrame.
            if (FEUICommonData.viewFunctions.GetMetaInfo(ref metaInfo) == ResultCode.Success)
            {
                intermittent = metaInfo.IntermittentRecord;
            }
            else
            {
                intermittent = false;
            }
        }

        /// <summary>
        /// スナップショットリスト更新(解像度pro、モニタービューア)
        /// </summary>
        public void SnapshotTab_ChangeSnapshotList()
        {
            if (FEUICommonData.viewFunctions == null)
            {
                return;
            }
            SnapshotList ssList = null;
            // If the fetch fails, the panel is cleared instead of keeping a list that may belong
            // to another file.
            ResultCode res = FEUICommonData.viewFunctions.GetSnapshotList(out ssList);
            if (res != ResultCode.Success)
            {
                this.ChangeSnapshotList(null);
                return;
            }
            this.ChangeSnapshotList(ssList);
        }

        /// <summary>
        /// 内部モード変更通知(解像度pro)
        /// </summary>
        /// <param name="nextMode">nextMode</param>
        /// <param name="changebwc">changebwc</param>
        public void ChangingInernalMode(InternalMode nextMode, bool changebwc)
        {
            if( this.dataContainer == null )
            {
                return;
            }
            // A pending note edit is offered for saving when ARCHIVE mode is being left or the BWC
            // is switched, and always in AV viewer mode. Select is false, so nothing is reselected
            // afterwards.
            if ((this.dataContainer.GetSDKMode() == DisplayMode.ARCHIVE && (nextMode != InternalMode.ARCHIVE_MODE || changebwc))
                || FEUICommonData.isAVViewer)
            {
                this.Apply(this.SelectedIndex, false);
            }
        }

        /// <summary>
        /// スナップショットの変更を適用する
        /// </summary>
        /// <param name="index">index</param>
        /// <param name="select">select</param>
        private void Apply(int index, bool select)
        {
            // Nothing is applied when the container reports no playing file. A null container does
            // not stop the method here.
            if ((this.dataContainer != null) && (string.IsNullOrEmpty(this.dataContainer.PlayingFile)))
            {
                return;
            }
            if (index < 0)
            {
                return;
            }
            Snapshot ss = null;
            // Returns when the note was not changed, so the confirm dialog appears only for a real
            // edit.
            if (!this.IsEditSnapshot(index, out ss))
            {
                return;
            }
            // The flag is set before the modal dialog and cleared after it, so an Apply call that
            // arrives while the dialog is open returns instead of opening a second dialog.
            if (this.confirmMessageShown)
            {
                return;
            }
            this.confirmMessageShown = true;
            string title = ICVResource.GetString("MessageBoxTitle");
            string message = ICVResource.GetString("ViewFunction.PropertyView.ConfirmApplyContent");
            // Yes is the default answer.
            var res = ErrorDialog.Show(title, message, ErrorDialog.Buttons.YesNoCancel, MessageBoxImage.Information, ErrorDialog.ErrorDialogResult.Yes);
            this.confirmMessageShown = false;
            // No and Cancel are treated the same: the edit is discarded and the stored note
            // restored through CancelButton_Click.
            if (res != ErrorDialog.ErrorDialogResult.Yes)
            {
                this.CancelButton_Click(this, null);
                return;
            }

            // Goes to SnapshotApplyButton_Click, which saves the snapshot, reloads the list and
            // reselects the snapshot only when select is true.
            this.SnapshotApplyButtonClick(this, new SnapshotEventArgs(ss, select));
        }

        /// <summary>
        /// Cancelボタンイベント(解像度pro、モニタービューア)
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            if (this.SelectedIndex < 0)
            {
                return;
            }
            // Same steps as cancel: restore the stored note, clear the change flag and refresh the
            // buttons.
            this.SnapshotNote = this.snapshotList.Values[this.SelectedIndex].Note;
            this.isChangeInputField = false;
            this.EnableButton();
            this.RaisePropertyChanged("SnapshotNote");
        }

        /// <summary>
        /// スナップショットを選択する(メタ再生画面、解像度pro、モニタービューア)
        /// </summary>
        /// <param name="selectSnap">selectSnap</param>
        /// <param name="sendEvent">sendEvent</param>
        public void SelectSnapshot(Snapshot selectSnap, bool sendEvent)
        {
            // With no list, no target or an empty list, the selection is left as it is.
            if (this.snapshotList == null || selectSnap == null)
            {
                return;
            }
            if (this.snapshotList.Count == 0)
            {
                return;
            }
            // Returns -1 when no entry matches, which clears the selection below.
            var index = this.GetSnapshotIndex(selectSnap);
            // Moving to a different entry first offers to save the note edited on the current one.
            if (index != this.SelectedIndex)
            {
                this.Apply(this.SelectedIndex, false);
            }
            // With sendEvent true the normal selection path runs, including the pause and seek in
            // SelectionChanged.
            if (sendEvent)
            {
                this.SelectedIndex = index;
                this.RaisePropertyChanged("SelectedIndex");
            }
            else
            {
                // enableCallPause is off while the index is raised, so a SelectionChanged that
                // runs during the raise loads the note without pausing or seeking; this lets the
                // selection follow playback time without moving the player.
                this.enableCallPause = false;
                this.SelectedIndex = index;
                this.RaisePropertyChanged("SelectedIndex");
                this.enableCallPause = true;
            }
        }

        /// <summary>
        /// プロパティタブ変更通知(解像度pro)
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        public void SelectedPropertyTabChanged(object sender, EventArgs e)
        {
            // Other argument types are ignored.
            var arg = e as FEPropertyCtrl.TabEventArgs;
            if (arg == null)
            {
                return;
            }
            // スナップショットタブ以外の場合は変更の適用を行う
            if (arg.Tab != "Snapshot")
            {
                // Leaving the snapshot tab offers to save a pending note, then reselects the
                // snapshot after the reload.
                this.Apply(this.SelectedIndex, true);
            }
        }

        /// <summary>
        /// スナップショットが編集されているか
        /// </summary>
        /// <param name="index">index</param>
        /// <param name="ss">ss</param>
        /// <returns>ss ss</returns>
        private bool IsEditSnapshot(int index, out Snapshot ss)
        {
            // ss is null whenever false is returned for a negative index.
            ss = null;
            if (index < 0)
            {
                return false;
            }
            // The index must be inside snapshotList; no range check is made here.
            var snap = this.snapshotList.Values[index];
            // A new Snapshot is built so that changing Note does not change the stored entry
            // before the save succeeds.
            ss = new Snapshot(snap.TimeStamp, snap.Frame, snap.Md5key, snap.Note, snap.VehicleId);
            // Returns true only when the note text differs; the returned copy then carries the new
            // note.
            if (ss.Note != this.SnapshotNote)
            {
                ss.Note = this.SnapshotNote;
                return true;
            }
            return false;
        }

        /// <summary>
        /// 一覧に選択したスナップショットがあるかチェックする
        /// </summary>
        /// <param name="searchSnap">searchSnap</param>
        /// <returns>ondex ondex</returns>
        private int GetSnapshotIndex(Snapshot searchSnap)
        {
            if (this.snapshotList == null)
            {
                return -1;
            }
            // On L03 and later an entry matches when the search time lies in the range stored time
            // minus one frame length (excluded) to stored time (included). With 33 ms frames and a
            // stored time of 12:00:00.500 the range is after 12:00:00.467 up to 12:00:00.500, so
            // 12:00:00.480 matches and 12:00:00.467 does not. The first match in list order wins.
            if (this.dataContainer.VpuVersion >= VpuType.L03)
            {
                for (var index = 0; index < this.snapshotList.Count; index++)
                {
                    DateTime startTime = this.snapshotList.Values[index].TimeStamp;
                    // Rebuilding from Ticks sets Kind to Unspecified; CompareTo compares ticks
                    // only, so the result is unaffected.
                    startTime = new DateTime(startTime.Ticks);
                    var endTime = startTime.AddMilliseconds(this.GetMSecPerFrame() * -1);
                    DateTime searchTime = searchSnap.TimeStamp;
                    if (searchTime.CompareTo(endTime) > 0)
                    {
                        searchTime = searchSnap.TimeStamp;
                        if (searchTime.CompareTo(this.snapshotList.Values[index].TimeStamp) <= 0)
                        {
                            return index;
                        }
                    }
                }
            }
            else
            {
                // Older VPUs match on the timestamp to the whole second plus an equal frame
                // number, because the format drops fractions of a second. Both sides are formatted
                // the same way, so culture-dependent separators still compare equal.
                for (var index = 0; index < this.snapshotList.Count; index++)
                {
                    DateTime snapshotTime= this.snapshotList.Values[index].TimeStamp;
                    var snapshotText = snapshotTime.ToString("MM-dd-yyyy HH:mm:ss");
                    DateTime searchTime = searchSnap.TimeStamp;
                    var searchText = searchTime.ToString("MM-dd-yyyy HH:mm:ss");
                    if ((snapshotText == searchText) && (this.snapshotList.Values[index].Frame== searchSnap.Frame))
                    {
                        return index;
                    }
                }
            }
            // No entry matched.
            return -1;
        }

        /// <summary>
        /// 1コマ当たりのms数を返却する
        /// </summary>
        /// <returns></returns>
        private int GetMSecPerFrame()
        {
            // The default of 1000 ms (1 fps) remains only for intermittent recording on VPUs
            // before L03.
            int msec = 1000;
            if (this.dataContainer != null && this.dataContainer.VpuVersion >= VpuType.L03)
            {
                // L03 and later always use 33 ms, whatever the record rate or intermittent
                // setting.
                msec = 33;
                return msec;
            }
            // 間欠記録時は1FPS
            if (!this.intermittent)
            {
                // Without intermittent recording, N01 with an NTSC record rate uses 100 ms and
                // every other case uses 33 ms. For example, N01 with NTSC gives 100, and N01 with
                // another rate gives 33.
                if ((this.dataContainer != null) && (this.dataContainer.VpuVersion == VpuType.N01) && (this.recRate == RecordQualityValue.NTSC))
                {
                    msec = 100;
                }
                else
                {
                    msec = 33;
                }
            }
            return msec;
        }

        /// <summary>
        /// 停止中に別の再生ファイルが選択された
        /// </summary>
        public void SelectingPlayFile()
        {
            // Before another file is played, a pending note edit is offered for saving.
            this.Apply(this.SelectedIndex, false);
        }

        /// <summary>
        /// 停止中に再生対象時刻が変更されたイベント(解像度pro、モニタービューア)
        /// </summary>
        /// <param name="param"></param>
        public void ChangedPlayingTime(Object[] param)
        {
            // param[0] is a date/time string and param[1] tells whether it is already UTC; any
            // other length is logged and ignored.
            if (param.Length != 2)
            {
                ICVApplication.AppLogger.Error("param error");
                return;
            }
            // Playback time drives the selection only in ARCHIVE mode. A null container does not
            // stop the method.
            if ((dataContainer != null) && (dataContainer.GetSDKMode() != DisplayMode.ARCHIVE))
            {
                return;
            }
            // UTCに変換
            DateTime time = DateTime.Parse((string)param[0]);
            if (!((bool)param[1]))
            {
                // Local times are converted to UTC so they compare with the UTC snapshot
                // timestamps.
                time = TimeZoneInfoEx.ConvertTimeToUtc(time, this.timeZone);
            }
            // The frame length also turns milliseconds into a frame number. The check keeps the
            // divisor at 1 or more.
            var msec = this.GetMSecPerFrame();
            if (msec == 0)
            {
                msec = 1;
            }
            // While disabled, parsing still runs but the selection does not follow the playing
            // time.
            if (!this.enableChangedPlayingTime)
            {
                return;
            }
            // The frame is the millisecond part divided by the frame length: 12:00:00.500 with 33
            // ms gives 15 (500/33 truncated), and with 100 ms gives 5. Only pre-L03 matching
            // compares this frame.
            var snap = new Snapshot(time, time.Millisecond/msec, null, null, null);
            this.SelectSnapshot(snap, false);
        }

        /// <summary>
        /// 編集されたスナップショットがあるかチェックする
        /// </summary>
        /// <param name="select">select</param>
        public void CheckEditProperty(bool select)
        {
            // Offers to save a pending edit on the current selection; select decides whether it is
            // reselected after the reload.
            this.Apply(this.SelectedIndex, select);
        }

        /// <summary>
        /// 再生状態が変更されたタイミングでボタンの制御を行う(解像度pro、モニタービューア)
        /// </summary>
        public void ChangedPlayState()
        {
            // The note and the button states depend on the pause state, so they are recomputed
            // whenever it changes.
            this.EnableButton();
        }

        /// <summary>
        /// TextChangedイベント(解像度pro、モニタービューア)
        /// </summary>
        /// <param name="text">text</param>
        public void SetTextChangedInfo(string text)
        {
            // Muted while this class clears the note itself, as in delete.
            if (!this.enableNoteChanged)
            {
                return;
            }
            var changed = true;
            // Requires SelectedIndex to point into snapshotList, because the new text is compared
            // with the stored note.
            if (text == this.snapshotList.Values[this.SelectedIndex].Note)
            {
                changed = false;
            }
            // isChangeInputField is true only when the text differs from the stored note. It drives
            // the Apply and Cancel buttons.
            if (changed)
            {
                this.isChangeInputField = true;
                this.SnapshotNote = text;
            }
            else
            {
                this.isChangeInputField = false;
                this.SnapshotNote = text;
            }

            // Button制御
            this.EnableButton();
        }

        /// <summary>
        /// 選択項目変更イベント(解像度pro、モニタービューア)
        /// </summary>
        public void SelectionChanged()
        {
            // Muted while this class rebinds the list or resets the index.
            if (!this.enableSelectionChanged)
            {
                return;
            }

            try
            {
                // A notification for the index already handled is ignored.
                if (this.beforeSelectedIndex == this.SelectedIndex)
                {
                    return;
                }
                // If the previous entry had an edit, the save is offered before switching. If the
                // edit is saved, the apply handler reloads the list, and that reload sets
                // SelectedIndex to -1 and beforeSelectedIndex to -1. The user's new index is then
                // written back without a notification, and the method returns without loading the
                // note.
                if (this.beforeSelectedIndex >= 0)
                {
                    // BWCから選択を外しても編集されたスナップショットを適用する
                    var temp = this.SelectedIndex;
                    this.Apply(this.beforeSelectedIndex, false);
                    if (this.SelectedIndex != temp)
                    {
                        this.SelectedIndex = temp;
                        return;
                    }
                }
                var selectedIndex = this.SelectedIndex;
                // Remembers this index so the next change knows which entry may hold a pending
                // edit.
                this.beforeSelectedIndex = selectedIndex;

                // Deselecting clears the note and disables Apply and Cancel.
                if (selectedIndex < 0)
                {
                    this.SnapshotNote = string.Empty;
                    this.RaisePropertyChanged("SnapshotNote");
                    // Button制御
                    this.isChangeInputField = false;
                    this.EnableButton();
                    return;
                }

                // Unless muted by SelectSnapshot, selecting an entry pauses playback and seeks to
                // that snapshot's time through SnapshotListBox_Click.
                if (this.enableCallPause)
                {
                    var snap = this.snapshotList.Values[selectedIndex];
                    this.SnapshotListBoxClick(this, new FEPropertyCtrl.DateTimeEventArgs(snap.TimeStamp));
                }
                // The note is loaded from the stored entry and starts unchanged.
                this.SnapshotNote = this.snapshotList.Values[selectedIndex].Note;
                this.isChangeInputField = false;
                this.EnableButton();
                this.RaisePropertyChanged("SnapshotNote");
            }
            catch
            {
                // エクスポート中等はスナップショットリストの変更が発生するので握りつぶす
            }
        }

        /// <summary>
        /// 再生対象を変えることによるスナップショットのリストの変更を行わないとする(解像度pro、モニタービューア)
        /// </summary>
        /// <param name="IsEnableChangedPlayingTime">IsEnableChangedPlayingTime</param>
        public void SetEnableChangedPlayingTime(Boolean IsEnableChangedPlayingTime)
        {
            // Sets whether ChangedPlayingTime moves the selection to the snapshot at the playing
            // time.
            this.enableChangedPlayingTime = IsEnableChangedPlayingTime;
        }

        /// <summary>
        /// スナップショットのリスト変更イベント(解像度pro、モニタービューア)
        /// </summary>
        public void SelectedPlayFile()
        {
            // Only AV viewer mode re-evaluates the editable and BWC USB properties after a file is
            // selected.
            if(FEUICommonData.isAVViewer)
            {
                RaisePropertyChanged("IsAVVEditable");
                RaisePropertyChanged("IsBwcUsbModeVisible");
            }
        }

        /// <summary>
        /// BwcUsbMode切替通知
        /// </summary>
        public void ChangeBWCUsbMode()
        {
            // Makes the view read IsBwcUsbModeVisible again from the shared container.
            RaisePropertyChanged("IsBwcUsbModeVisible");
        }

        /// <summary>
        /// SnapshotEvent引数クラス ※解像度proのみ使用
        /// </summary>
        public class SnapshotEventArgs : EventArgs
        {
            /// <summary>
            /// The snapshot copy carrying the note to save.
            /// </summary>
            private Snapshot ss;
            /// <summary>
            /// Whether SnapshotApplyButton_Click selects the saved snapshot again after reloading
            /// the list.
            /// </summary>
            private bool select;

            /// <summary>
            /// SnapshotEvent引数クラス ※解像度proのみ使用
            /// </summary>
            /// <param name="val">Snapshot</param>
            /// <param name="sel">bool</param>
            public SnapshotEventArgs(Snapshot val, bool sel)
            {
                ss = val;
                select = sel;
            }

            /// <summary>
            /// Snap ※解像度proのみ使用
            /// </summary>
            public Snapshot Snap
            {
                get
                {
                    return this.ss;
                }
            }

            /// <summary>
            /// Select ※解像度proのみ使用
            /// </summary>
            public bool Select
            {
                get
                {
                    return this.select;
                }
            }
        }

        /// <summary>
        /// リストアイテムクラス ※解像度proのみ使用
        /// </summary>
        public class ListItem
        {
            /// <summary>
            /// Snapshot ※解像度proのみ使用
            /// </summary>
            public Snapshot Snapshot { get; set; }
            /// <summary>
            /// SnapshotTime ※解像度proのみ使用
            /// </summary>
            public String SnapshotTime { get; set; }
        }

        /// <summary>
        /// スナップショットアイテムクラス ※解像度pro/ビューワのみ使用
        /// </summary>
        private class SnapshotItem
        {
            /// <summary>
            /// The label is built once in the constructor and returned by ToString, which is what
            /// ListItem.SnapshotTime stores.
            /// </summary>
            private string text;
            private DateTime time;
            private int frame;

            /// <summary>
            /// The label is the culture's general date/time pattern, a dot and the frame number;
            /// for example, frame 7 adds ".7".
            /// </summary>
            public SnapshotItem(DateTime dt, int fr)
            {
                this.time = dt;
                this.frame = fr;
                this.text = dt.ToString("G", System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat) + "." + fr.ToString();
            }

            public SnapshotItem(DateTime dt, int fr, bool msec)
            {
                // With msec true the frame number is stored but not shown, and the label shows
                // milliseconds instead.
                if (msec)
                {
                    this.time = dt;
                    this.frame = fr;

                    // Dayをとる
                    var datePattern = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
                    var timePattern = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern;
                    // Escaped quotes are blanked so they do not act as literal delimiters in the
                    // scan below.
                    StringBuilder sb = new StringBuilder(timePattern.Replace(@"\'", "   ")); ;
                    bool textFlag = false;
                    // Each quote toggles literal mode and is blanked, and so is every character
                    // between quotes. An 's' inside a quoted literal is therefore not taken as the
                    // seconds field.
                    for (int i = 0; i < sb.Length; i++)
                    {
                        if (sb[i] == '\'')
                        {
                            textFlag = !textFlag;
                            sb[i] = ' ';
                        }
                        else
                        {
                            if (textFlag)
                            {
                                sb[i] = ' ';
                            }
                        }
                    }
                    // Finds the last seconds specifier so that milliseconds can be placed right
                    // after it.
                    var sindex = sb.ToString().LastIndexOf('s');

                    if (sindex >= 0)
                    {
                        // The insertion is made in the original pattern, not the blanked copy. For
                        // example, "h:mm:ss tt" has its last 's' at 6, so ".fff" goes in at 7,
                        // giving "h:mm:ss.fff tt", shown as "3:04:05.123 PM".
                        sb = new StringBuilder(timePattern);

                        // When the position is at or past the end of the pattern, ".fff" is
                        // appended.
                        if (sb.Length <= sindex)
                        {
                            sb.Append(".fff");
                        }
                        else
                        {
                            sb.Insert(sindex + 1, ".fff");
                        }

                        string changedTimePattern = sb.ToString();
                        // The label is the short date, a space and the time with milliseconds.
                        this.text = string.Format("{0} {1}", dt.ToString(datePattern), dt.ToString(changedTimePattern));
                    }
                    else
                    {
                        // A pattern with no seconds specifier falls back to the general pattern
                        // with ".fff" appended.
                        this.text = dt.ToString("G", System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat) + "." + dt.ToString("fff");
                    }
                }
                else
                {
                    // msec false gives the same label as the two-argument constructor.
                    this.time = dt;
                    this.frame = fr;
                    this.text = dt.ToString("G", System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat) + "." + fr.ToString();
                }
            }

            public DateTime Time
            {
                get
                {
                    return this.time;
                }
            }

            public int Frame
            {
                get
                {
                    return this.frame;
                }
            }

            public string Text
            {
                get
                {
                    return this.text;
                }
            }

            /// <summary>
            /// Returns the cached label, which is used as the list's display text.
            /// </summary>
            public override string ToString()
            {
                return this.text;
            }
        }
    }
}
