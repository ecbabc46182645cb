using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Media;
using System.Windows;
using System.Windows.Data;

using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.APFW.UI;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.SDK;
using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.FE;
using Lorvolin.PRIVATRA.ICV.APFW.Resource;


namespace Lorvolin.PRIVATRA.ICV.FE.UI.ViewModel
{
    /// <summary>
    /// ViewModel for Right Side Bookmark operation tab View in ICV view menu
    /// </summary>
    public class FEArchiveBookmarkSubCtrlViewModel : ViewModelBase
    {
        #region Constant Values

        /// <summary>
        /// Button position for Sub Menu
        /// </summary>
        private const int BUTTON_FORMRIGHT_SUB = 80;
        private const int FIELD_OFFSET = 5;

        //Bookmark sec length
        //plus 70 msec. not to seek to the previous bookmark time, when double clicked.
        private const long SEC_BOOKMARK_LENGTH = TimeSpan.TicksPerMillisecond * 2000; 
        /// <summary>
        /// Not referenced here; SelectedIndexChanged adds the same 70 ms directly.
        /// </summary>
        private const long SEC_BOOKMARK_ADJUST = TimeSpan.TicksPerMillisecond * 70;

        #endregion

        #region Internal Classes

        /// <summary>
        /// BookmarkEventArgs
        /// </summary>
        public class BookmarkEventArgs : EventArgs
        {
            #region Private Members

            /// <summary>
            /// bookmark
            /// </summary>
            private Bookmark bm;

            /// <summary>
            /// select flag
            /// </summary>
            private bool select;

            #endregion

            #region Public Interfaces

            /// <summary>
            /// constractor
            /// </summary>
            /// <param name="val">value</param>
            /// <param name="sel">select flag</param>
            public BookmarkEventArgs(Bookmark val,bool sel)
            {
                bm = val;
                select = sel;
            }

            /// <summary>
            /// Bookmark
            /// </summary>
            public Bookmark Bm
            {
                get { return bm; }
            }

            /// <summary>
            /// Select flag
            /// </summary>
            public bool Select
            {
                get { return select; }
            }

            #endregion

        }

        /// <summary>
        /// ListItem of the BookmarkList Listbox.
        /// </summary>
        public class ListItem
        {
            /// <summary>
            /// Bookmark value
            /// </summary>
            public Bookmark bookmark { get; set; }
            /// <summary>
            /// For displaying Time and date in Listborax
            /// </summary>
            public string BookmarkTime { get; set; }
            /// <summary>
            /// Constructor
            /// </summary>
            public ListItem()
            {
            }
            
        }
        #endregion

        #region Private Fields

        private bool enableChangedPlayingTime = true;
        private bool enableCallPause = true;
        private bool enableSelectionChange = true;
        private bool enableNoteChange = true;
        /// <summary>
        /// Function to access Data and properties of the apllication
        /// </summary>
        private IDataContainer dataContainer;

        private BookmarkList bookmarkList;

        private bool isChangeInputField = false;

        private string timeZone = "";

        private bool confirmMessageShown = false;

        private int beforeSelectedIndex = -1;

        #endregion

        #region Event Methods

        /// <summary>
        /// An event raised when ArchiveBookmarkApplyButton clicked.
        /// </summary>
        public event EventHandler ArchiveBookmarkApplyButtonClick;

        /// <summary>
        /// An event raised when ArchiveBoookmarkListBox clicked
        /// </summary>
        public event EventHandler ArchiveBoookmarkListBoxClick = null;


        #endregion

        #region Properties And Private variables to bind

        /// <summary>
        /// Properties for the Bookmark List ListBoax
        /// </summary>
        ObservableCollection<ListItem> bookmarkListBox { get; set; }

        private CollectionViewSource bookmarkListSource = new CollectionViewSource();
        List<ListItem> itemList = null;

        /// <summary>
        /// To retain the Bookmark Datetime 
        /// </summary>
        private ListItem seletedItem;

        /// <summary>
        /// Properties for the Bookmark List ListBox.
        /// </summary>
        public ICollectionView BookmarkList
        {
            get
            {
                return bookmarkListSource.View;
            }
        }

        public int SelectedIndex { get; set; }   

        #region Bookmark ListItem
        
       /// <summary>
        /// Properties for the Bookmark List ListBoax selected item.
        /// </summary>
        public ListItem SelectedItem
        {
            get
            {
                return seletedItem;
            }
            set
            {
                seletedItem = value;

            }
        }

       #endregion

        #region Bookmark Note

        /// <summary>
        /// Properites to get the color of the Control text color in enable state
        /// </summary>
        public Brush ControlForeColorInEnabled { get; set; }

        /// <summary>
        /// Properties to get the color of the Control text color in disable state
        /// </summary>
        public Brush ControlForeColorInDisabled { get; set; }
  
        /// <summary>
        /// Properties to get the back color of the Control in disable state
        /// </summary>
        public Brush ControlBackColorInDisabled { get; set; }

        /// <summary>
        /// Properties for the Bookmark Note Text Box IsReadOnly State
        /// </summary>
        public bool IsReadOnlyBookmarkNote { get; set; }

        /// <summary>
        /// Properties for the Bookmark Note Text Box IsTabStop
        /// </summary>
        public bool IsTabStopBookmarkNote { get; set; }

        /// <summary>
        /// Property to get max length of the bookmark note in Textbox
        /// </summary>
        public int BookmarkNoteMaxLength { get; set; }

        /// <summary>
        /// Property to get note of the bookmark in Textbox
        /// </summary>
        public string BookmarkNote { get; set; }
        
        #endregion

        #region Apply Button

        /// <summary>
        /// Property for the Apply Button State Enabled or Disabled
        /// </summary>
        public bool IsEnabeldApplyButton { get; set; }

        #endregion

        #region Cancel Button

        /// <summary>
        /// Property for the Cancel Button State Enabled or Disabled
        /// </summary>
        public bool IsEnabeldCancelButton { get; set; }

        #endregion

        #region Delete Button
        /// <summary>
        /// Property for the Delete Button State Enabled or Disabled
        /// </summary>
        public bool IsEnabeldDeleteButton { get; set; }
        #endregion

        #region Button Command

        /// <summary>
        /// Delegator to go to apply function
        /// </summary>
        public DelegateCommand<Object> ApplyCommand { get; set; }

        /// <summary>
        /// Delegator to go to cancel function
        /// </summary>
        public DelegateCommand<Object> CancelCommand { get; set; }

        /// <summary>
        /// Delegator to go to delete function
        /// </summary>
        public DelegateCommand<Object> DeleteCommand { get; set; }
        #endregion

        #region IsAVViewer
        /// <summary>
        /// Read from shared state on every access; SelectedPlayFile raises change notifications for
        /// these values.
        /// </summary>
        public bool IsAVViewer { get { return FEUICommonData.isAVViewer; } }
        #endregion

        #region IsBwcUsbModeVisible
        public bool IsBwcUsbModeVisible { get { return FEUICommonData.dataContainer.BwcUsbModeVisible; } }
        #endregion

        #region IsAVVEditable
        public bool IsAVVEditable { get { return FEUICommonData.isAVVEditEnable && !FEUICommonData.avvPrm.isReadOnlyBM; } }

        #endregion

        #endregion

        /// <summary>
        /// Constructor for ArchiveBookmarkSubCtrlViewModel
        /// </summary>
        public FEArchiveBookmarkSubCtrlViewModel()
            : base()
        {

            #region Binding

            /// <summary>
            /// Set delegate command
            /// </summary>
            ApplyCommand = new DelegateCommand<Object>(apply, (obj) => true);

            /// <summary>
            /// Set delegate command
            /// </summary>
            CancelCommand = new DelegateCommand<Object>(cancel, (obj) => true);

            /// <summary>
            /// Set delegate command
            /// </summary>
            DeleteCommand = new DelegateCommand<Object>(delete, (obj) => true);

            #endregion

            setColor();

            // Initialize.
            IsReadOnlyBookmarkNote = false;
            // Maximum length allowed for a note in the text box.
            BookmarkNoteMaxLength = 3000;
            itemList = new List<ListItem>();
            bookmarkListBox = new ObservableCollection<ListItem>(itemList);
            bookmarkListSource.Source = bookmarkListBox;

            dataContainer = FEUICommonData.dataContainer;

            // -1 means no bookmark is selected; commands and Apply test for a negative index.
            SelectedIndex = -1;
            
            ArchiveBoookmarkListBoxClick += new EventHandler(ArchiveBoookmarkListBox_Click);

            ArchiveBookmarkApplyButtonClick += new EventHandler(ArchiveBookmarkApplyButton_Click);
        }

        /// <summary>
        /// Set color from data container
        /// </summary>
        public void setColor()
        {
            if (FEUICommonData.isAVViewer != true)
            {
                ControlForeColorInEnabled = new SolidColorBrush(ICVResource.GetColor("ArchiveOperationView.ControlNormalText"));
                ControlForeColorInDisabled = new SolidColorBrush(ICVResource.GetColor("ArchiveBookmarkSubView.ControlDisableText"));
                ControlBackColorInDisabled = new SolidColorBrush(ICVResource.GetColor("ArchiveBookmarkSubView.ControlDisableBg"));
            }
            else
            {
                ControlForeColorInEnabled = new SolidColorBrush(ICVResource.GetColor("ArchiveOperationView.TextNormalText"));
                ControlForeColorInDisabled = new SolidColorBrush(ICVResource.GetColor("ArchiveBookmarkSubView.TextDisableText"));
                ControlBackColorInDisabled = new SolidColorBrush(ICVResource.GetColor("ArchiveBookmarkSubView.TextDisableBg"));
            }

            RaisePropertyChanged("ControlForeColorInEnabled");
            RaisePropertyChanged("ControlForeColorInDisabled");
            RaisePropertyChanged("ControlBackColorInDisabled");
        }

        #region Button Command Functions

        /// <summary>
        /// Apply function called when apply button clicked
        /// </summary>
        ///<param name="parameter">List of parameter</param>
        private void apply(Object parameter)
        {
            if (SelectedIndex < 0)
                return;
            Bookmark bm = null;
            if (IsEditBookmark(SelectedIndex, out bm))
            {
                ArchiveBookmarkApplyButtonClick(this, new BookmarkEventArgs(bm,true));
            }
        }

        /// <summary>
        /// Cancel function called when cancel button clicked
        /// </summary>
        ///<param name="parameter">List of parameter</param>
        private void cancel(Object parameter)
        {
            if (SelectedIndex < 0)
                return;

            //Note reset
            BookmarkNote = bookmarkList.Values[SelectedIndex].Note;
            isChangeInputField = false;

            // button state
            EnableButton();

            RaisePropertyChanged("BookmarkNote");
            
        }

        /// <summary>
        /// Delete function called when Delete button clicked
        /// </summary>
        private void delete(Object parameter)
        {
            if (SelectedIndex < 0)
                return;

            //Confirmation message for deleting a bookmark
            if (ErrorDialog.Show(ICVResource.GetString("IDS_APPNAME"),
                            ICVResource.GetString("Msg.DeleteBookmark"),
                            ErrorDialog.Buttons.YesNo,
                            System.Windows.MessageBoxImage.Question) != ErrorDialog.ErrorDialogResult.Yes)
            {
                return;
            }

            ResultCode result = FEUICommonData.viewFunctions.DeleteBookmark(bookmarkList.Values[SelectedIndex].TimeStamp);
           
            if (result == ResultCode.Success)
            {
                // Update Bookmark list.
                bookmarkList.RemoveAt(SelectedIndex);
                itemList.Clear();
                foreach (DateTime d in bookmarkList.Keys)
                {
                    try
                    {
                        // Keys are stored in UTC and shown in the recording's time zone from
                        // SetTimeZone. An entry whose conversion or formatting throws is left out
                        // of the list but stays in bookmarkList.
                        DateTime dt = TimeZoneInfoEx.ConvertTimeFromUtc(d, timeZone);

                        string tDate = dt.ToString(@"G", System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat);
                        ListItem tListItem = new ListItem();
                        //To display as per the culture
                        tListItem.BookmarkTime = tDate;
                        tListItem.bookmark = bookmarkList[d];
                        itemList.Add(tListItem);
                    }
                    catch { }
                }
                // A new collection is assigned rather than the old one updated, because itemList
                // was copied into the previous ObservableCollection.
                bookmarkListBox = new ObservableCollection<ListItem>(itemList);
                bookmarkListSource.Source = bookmarkListBox;

                // Selection handling stays off while the view is rebound and the index reset to
                // -1, so the removal does not run Apply on an index that may now point at another
                // bookmark.
                enableSelectionChange = false;
                RaisePropertyChanged("BookmarkList");
                // Cleared so the next selection is not compared against or applied to an index
                // from the old list.
                beforeSelectedIndex = -1;

                // Update selected item.
                SelectedIndex = -1;
                RaisePropertyChanged("SelectedIndex");
                enableSelectionChange = true;
                // Update note text.
                enableNoteChange = false;
                BookmarkNote = String.Empty;
                RaisePropertyChanged("BookmarkNote");
                enableNoteChange = true;
                
                // button state
                EnableButton();
            }
        }

        #endregion
        #region Event

        #region ArchiveBoookmarkListBox_Click
        /// <summary>
        /// event handler for ArchiveBoookmarkListSelchange 
        /// </summary>
        private void ArchiveBoookmarkListBox_Click(object sender, EventArgs e)
        {
            // DateTimeEventArgs is assumed here; this handler is only attached to
            // ArchiveBoookmarkListBoxClick, which SelectedIndexChanged raises with that type.
            FEPropertyCtrl.DateTimeEventArgs args = e as FEPropertyCtrl.DateTimeEventArgs;

            if (FEUICommonData.viewFunctions == null)
                return;

            // Playback is paused before seeking, which enables editing of the note.
            FEUICommonData.viewFunctions.Pause(false);
            FEUICommonData.viewFunctions.SetSeek(args.Dt);
            FEUICommonData.viewFunctions.ClearMetaInfo();
        }
        #endregion

        #region ArchiveBookmarkApplyButton_Click
        /// <summary>
        /// event handler for ArchiveBookmarkApplyButton_Click 
        /// </summary>
        private void ArchiveBookmarkApplyButton_Click(object sender, EventArgs e)
        {
            BookmarkEventArgs args = e as BookmarkEventArgs;

            if (FEUICommonData.viewFunctions == null)
                return;

            // A successful update reloads the whole list, which clears the selection;
            // SelectBookmark then restores it by timestamp.
            if (FEUICommonData.viewFunctions.UpdateBookmark(args.Bm) == ResultCode.Success)
            {
                // Update bookmark list.
                ArchiveBookmarkTab_ChangeBookmarkList();

                if (args.Select == true)
                {
                    SelectBookmark(args.Bm.TimeStamp,true);
                }
            }
        }

    #endregion
        #endregion

        #region PrivateMethods

        /// <summary>
        /// ArchiveBookmarkTab_ChangeBookmarkList
        /// </summary>
        private void ArchiveBookmarkTab_ChangeBookmarkList()
        {
            if (FEUICommonData.viewFunctions == null)
                return;
            BookmarkList bmList;
            FEUICommonData.viewFunctions.GetBookmarkList(out bmList);
            ChangeBookmarkList(bmList);
        }

        /// <summary>
        /// set button state from SDK mode.
        /// </summary>
        private void EnableButton()
        {
            #region BookmarkNote
            if (dataContainer == null)
                return;

            bool isEnabled = true;

            // The note is editable only when a bookmark is selected and playback is paused.
            if (SelectedIndex == -1)
                isEnabled = false;

            if (dataContainer.PlayState != FEDef.PlayStateType.Pause)
                isEnabled = false;
            
            IsReadOnlyBookmarkNote = isEnabled ? false : true;
            IsTabStopBookmarkNote = IsReadOnlyBookmarkNote ? false : true;
            #endregion

            #region Apply Button
            isEnabled = true;

            // Apply needs a selection, an unsaved change and paused playback.
            if (SelectedIndex < 0)
                isEnabled = false;
            else if(isChangeInputField==false)
                isEnabled = false;
            else if (dataContainer.PlayState != FEDef.PlayStateType.Pause)
                isEnabled = false;
            IsEnabeldApplyButton = isEnabled;
            #endregion

            #region Cancel Button
            isEnabled = true;
            // Cancel depends only on an unsaved change, not on selection or play state.
            if (isChangeInputField == false)
                isEnabled = false;
            IsEnabeldCancelButton = isEnabled;

            #endregion

            #region Delete Button
            // The delete button state is updated only in the AV viewer; elsewhere
            // IsEnabeldDeleteButton keeps its last value.
            if (FEUICommonData.isAVViewer == true)
            {
                isEnabled = true;

                if (SelectedIndex < 0)
                    isEnabled = false;
                else if (dataContainer.PlayState != FEDef.PlayStateType.Pause)
                    isEnabled = false;

                IsEnabeldDeleteButton = isEnabled;

                RaisePropertyChanged("IsEnabeldDeleteButton");
            }
            #endregion

            RaisePropertyChanged("IsReadOnlyBookmarkNote");
            RaisePropertyChanged("IsTabStopBookmarkNote");
            RaisePropertyChanged("IsEnabeldApplyButton");
            RaisePropertyChanged("IsEnabeldCancelButton");

        }

        #endregion

        #region SDK Call Back Method Implementation

        /// <summary>
        /// call when mode changed.
        /// </summary>
        public void ChangeInternalMode()
        {
            if (dataContainer.GetSDKMode() == FEDef.DisplayMode.ARCHIVE ||
                dataContainer.GetSDKMode() == FEDef.DisplayMode.ARCHIVE)
            {
                // Cleared so that a dialog interrupted by a mode change cannot block later
                // prompts.
                confirmMessageShown = false;
                ChangeBookmarkList(null);
                return;
            }
        }

        /// <summary>
        /// be called before changing mode.
        /// </summary>
        /// <param name="val"></param>
        public void ChangingInernalMode(InternalMode nextMode, bool changebwc)
        {
            if (dataContainer == null) return;
            //  Check edited. 
            if (((dataContainer.GetSDKMode() == FEDef.DisplayMode.ARCHIVE) &&
                        ((nextMode != InternalMode.GRAB) || changebwc)) ||
                FEUICommonData.isAVViewer)
            {
                Apply(SelectedIndex, false);
            }
        }

        /// <summary>
        /// selected property tab changed
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event args</param>
        public void SelectedPropertyTabChanged(object sender, EventArgs e)
        {
            FEPropertyCtrl.TabEventArgs args = e as FEPropertyCtrl.TabEventArgs;
            if (args == null)
                return;

            // Leaving the Bookmark tab offers to save, and select is true so that the bookmark is
            // reselected after saving.
            if (args.Tab != "Bookmark")
            {
                //  Check edited. 
                Apply(SelectedIndex, true);
            }
        }

        /// <summary>
        /// get bookmark from SDK and update list box.
        /// </summary>
        public void ChangeBookmarkList()
        {
            if (FEUICommonData.viewFunctions == null)
                return ;
            BookmarkList bmList;
            FEUICommonData.viewFunctions.GetBookmarkList(out bmList);
            ChangeBookmarkList(bmList);
        }

        /// <summary>
        /// update list box with input bookmark.
        /// </summary>
        /// <param name="bmList">Bookmark List</param>
        public void ChangeBookmarkList(BookmarkList bmList)
        {
            // Reset first so that a later selection change does not apply the old note to an index
            // in the new list.
            this.beforeSelectedIndex = -1;
            BookmarkNote = String.Empty;
            this.bookmarkList = bmList;
            itemList.Clear();
            // A null list, as passed when the mode changes, leaves an empty list box.
            if (bookmarkList != null)
            {
                foreach (DateTime d in bookmarkList.Keys)
                {
                    //To display the local time of the format
                    try
                    {
                        DateTime dt = TimeZoneInfoEx.ConvertTimeFromUtc(d, timeZone);

                        string tDate = dt.ToString(@"G", System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat);
                        ListItem tListItem = new ListItem();
                        //To display as per the culture
                        tListItem.BookmarkTime = tDate;

                        tListItem.bookmark = bookmarkList[d];
                        itemList.Add(tListItem);

                    }
                    catch { }
                }
            }

            bookmarkListBox = new ObservableCollection<ListItem>(itemList);
            bookmarkListSource.Source = bookmarkListBox;
            
            // button state
            isChangeInputField = false;
            EnableButton();

            // Off while the view is rebound, so the rebinding does not run SelectedIndexChanged
            // against stale state.
            enableSelectionChange = false;

            RaisePropertyChanged("BookmarkList");
            enableSelectionChange = true;
            // The selection and note are cleared after every reload, so any pending edit is
            // discarded.
            SelectedIndex = -1;
            RaisePropertyChanged("SelectedIndex");
            RaisePropertyChanged("BookmarkNote");
        }

        /// <summary>
        /// select bookmark and focus it.
        /// </summary>
        /// <param name="select">select time</param>
        public void SelectBookmark(DateTime select,bool sendEvent)
        {
            // Does nothing for a null or empty list, so the current selection is kept.
            if (bookmarkList == null || bookmarkList.Count == 0)
                return;

            // Unsaved edits of the current bookmark are offered for saving only when the match
            // moves to another index, which includes -1.
            int index = GetBookmarkIndex(select);

            if(index != SelectedIndex)
            {
                Apply(SelectedIndex, false);
            }

            // When sendEvent is false the selection follows playback without seeking, because
            // enableCallPause is turned off around the change.
            if(sendEvent)
            {
                this.SelectedIndex = index;
                this.RaisePropertyChanged("SelectedIndex");
            }
            else
            {

                this.enableCallPause = false;
                this.SelectedIndex = index;
                this.RaisePropertyChanged("SelectedIndex");
                this.enableCallPause = true;
            }
        }

        /// <summary>
        /// get bookmark index with input time.
        /// </summary>
        /// <param name="dt">input time</param>
        /// <returns>bookmark index</returns>
        private int GetBookmarkIndex(DateTime dt)
        {
            if (bookmarkList == null)
                return -1;

            for (int i = 0; i < bookmarkList.Keys.Count; i++)
            {
                //If time is in the range of SEC_BOOKMARK_LENGTH, return index.

                long bmark2time = dt.Ticks;
                long bmark1time= bookmarkList.Keys[i].Ticks;
                long bmark0time = bookmarkList.Keys[i].Ticks;

                // A time matches bookmark i when it lies from that bookmark's timestamp up to 2000
                // ms after it, both ends included. Example: a bookmark at 10:00:00.000 matches any
                // time from 10:00:00.000 through 10:00:02.000.
                if (bmark2time >= bmark0time && bmark2time <= bmark1time + SEC_BOOKMARK_LENGTH)
                {
                    // When windows overlap, the latest later bookmark whose window also holds the
                    // time wins, so a seek that lands just after a later bookmark selects it
                    // rather than the earlier one. Example: bookmarks at 10:00:00 and 10:00:01
                    // with time 10:00:01.5 give the second index.
                    for (int j = i + 1; j < bookmarkList.Keys.Count; j++)
                    {
                        long bmark2time_n = dt.Ticks;
                        long bmark1time_n = bookmarkList.Keys[j].Ticks;
                        long bmark0time_n = bookmarkList.Keys[j].Ticks;

                        if (bmark2time_n >= bmark0time_n && bmark2time_n <= bmark1time_n + SEC_BOOKMARK_LENGTH)
                        {
                            //Do not jump to next index.
                            return j;
                        }
                    }

                    return i;
                }
            }

            // Returns -1 when the list is null or the time falls in no window, which clears the
            // selection in SelectBookmark.
            return -1;
        }

        /// <summary>
        /// Check edited. if edited is true, Write metadata.
        /// </summary>
        /// <param name="index">selected index</param>
        /// <param name="select">select bookmark</param>
        private void Apply(int index, bool select)
        {
            //Double_clicking empty playlist causes download error. 
            if (dataContainer != null && String.IsNullOrEmpty(dataContainer.PlayingFile))
            {
                return;
            }
            
            if (index < 0)
                return ;

            Bookmark bm = null;
            if (!IsEditBookmark(index,out bm))
            {
                return;
            }

            //Write permission check
            if (FEUICommonData.isCallerBWCUSB && !FEUICommonData.IsBWCMountState)
            {
                CancelButton_Click(this, null);
                return;
            }

            // Guards against re-entry; while the confirmation dialog is open, other calls to Apply
            // return without acting.
            if (confirmMessageShown)
            {
                return;
            }

            confirmMessageShown = true;
            string title = ICVResource.GetString("MessageBoxTitle");
            string message = ICVResource.GetString("ViewFunction.PropertyView.ConfirmApplyContent");
            ErrorDialog.ErrorDialogResult res = ErrorDialog.Show(title, message, ErrorDialog.Buttons.OKCancel, System.Windows.MessageBoxImage.Asterisk, ErrorDialog.ErrorDialogResult.OK);
            
            // Reset after the dialog closes so later checks can prompt again.
            confirmMessageShown = false;

            // Any answer other than OK reverts the note to the stored value.
            if (res != ErrorDialog.ErrorDialogResult.OK)
            {
                CancelButton_Click(this, null);
                return;
            }

            // select is passed on so that, after a successful update, the bookmark is selected
            // again in the reloaded list.
            ArchiveBookmarkApplyButtonClick(this, new BookmarkEventArgs(bm,select));
        }

        /// <summary>
        /// cancel button clicked.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event args</param>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            if (SelectedIndex < 0)
                return ;

            //Note reset
            BookmarkNote = bookmarkList.Values[SelectedIndex].Note;
            isChangeInputField = false;

            // button state
            EnableButton();

            RaisePropertyChanged("BookmarkNote");
        }

        /// <summary>
        /// get note is editted or not.
        /// </summary>
        /// <param name="index">selected bookmark index</param>
        /// <returns>Is edited of Note with true,if note is not being edited then retrun false </returns>
        private bool IsEditBookmark(int index,out Bookmark bm)
        {
            bm = null;

            if (index < 0)
                return false;

            // The stored bookmark is copied with the edited note, so the entry in bookmarkList is
            // unchanged until UpdateBookmark succeeds and the list is reloaded.
            Bookmark bookmark = bookmarkList.Values[index];
            //Note is to be poupulated from Bookmark value
            bm = new Bookmark(bookmark.TimeStamp, bookmark.Note, bookmark.VehicleId, bookmark.Area);

            // Any difference, including note text cleared to empty, counts as an edit.
            if (bm.Note != BookmarkNote)
            {
                bm.Note = BookmarkNote;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Set time zone
        /// </summary>
        public void SetTimeZone()
        {
            if (FEUICommonData.viewFunctions == null)
                return;

            MetaInfo metaInfo = new MetaInfo();
            //Get the TimeZone from metaData.
            metaInfo.Mask = MetaInfo.TIME_ZONE;
            if (FEUICommonData.viewFunctions.GetMetaInfo(ref metaInfo) == ResultCode.Success)
            {
                timeZone = metaInfo.TimeZone;
            }
        }

        //バックグラウンドでダウンロード完了 イベントが通知されるので対応

        /// <summary>
        /// 再生ファイル選択(ダウンロード完了通知) 
        /// </summary>
        public void SelectingPlayFile()
        {
            //Check edited. 
            Apply(SelectedIndex, false);
        }

        public void ChangedPlayingTime(object[] param)
        {
            // Expects a time string and a flag that is true when the time is already UTC.
            if (param.Length != 2)
            {
                ICVApplication.AppLogger.Error("param error.");
                return;
            }

            if ((dataContainer != null) && (dataContainer.GetSDKMode() != FEDef.DisplayMode.ARCHIVE))
                return;

            // Cleared by SetEnableChangedPlayingTime so that playback reports do not move the
            // selection.
            if (!enableChangedPlayingTime)
                return;

            DateTime dt = FEBaseUtil.CnvToDateTime((string)param[0]).Value;
            // A local time is converted to UTC so it can be compared with the UTC keys.
            if ((bool)param[1] == false)
                dt = TimeZoneInfoEx.ConvertTimeToUtc(dt, timeZone);

            SelectBookmark(dt, false);
        }

        /// <summary>
        /// playing state changed
        /// </summary>
        public void ChangedPlayState()
        {
            EnableButton();
        }

        /// <summary>
        /// Check edited. 
        /// </summary>
        public void CheckEditProperty(bool select)
        {
            if (SelectedIndex >= 0)
                Apply(SelectedIndex, select);
        }

        /// <summary>
        /// selected index has been changed.
        /// </summary>
        public void SelectedIndexChanged()
        {
            // Suppressed while the list is rebuilt or reset, so those programmatic selection
            // changes do not trigger Apply or a seek.
            if (!enableSelectionChange)
                return;

            try
            {
                // Returns early when the selection did not move, so re-raising SelectedIndex does
                // not seek or reload the note again.
                if (beforeSelectedIndex == this.SelectedIndex)
                    return;

                // Before switching, any unsaved note on the previously selected bookmark goes
                // through Apply, which may show a confirmation dialog.
                if (beforeSelectedIndex >= 0)
                {
                    //IndexChanging途中にボタンを押下とかして、勝手に書き換わる。
                    int wkSelectedIndex = this.SelectedIndex;
                    Apply(beforeSelectedIndex, false);
                    if (this.SelectedIndex != wkSelectedIndex)
                    {
                        enableSelectionChange = false;
                        this.SelectedIndex = wkSelectedIndex;
                        RaisePropertyChanged("SelectedIndex");
                        enableSelectionChange = true;
                    }
                }

                int index = this.SelectedIndex;
                this.beforeSelectedIndex = index;
                if (index < 0)
                {
                    BookmarkNote = String.Empty;
                    RaisePropertyChanged("BookmarkNote");
                    isChangeInputField = false;
                    EnableButton();
                    return;
                }

                // enableCallPause is false only while SelectBookmark follows playback, so a
                // selection made from the playing time does not seek playback back to the
                // bookmark.
                if (enableCallPause)
                {
                    DateTime btime;
                    // The 70 ms offset applies only when VpuVersion is Ver30 or higher or the caller
                    // is BWC USB; otherwise playback seeks to the exact timestamp.
                    if (dataContainer.VpuVersion >= VpuType.Ver30 ||
                        FEUICommonData.isCallerBWCUSB)//BWCUSB
                    {
                        btime = bookmarkList.Values[index].TimeStamp;

                        // Seeking 70 ms past the bookmark keeps the resulting playing-time report
                        // inside this bookmark's window, so GetBookmarkIndex does not resolve it
                        // to an earlier bookmark. Example: a bookmark at 12:00:00.000 is sought at
                        // 12:00:00.070.
                        btime = btime.AddMilliseconds(70);
                    }
                    else
                    {
                        btime = bookmarkList.Values[index].TimeStamp;
                    }
                    //Send to slider.
                    ArchiveBoookmarkListBoxClick(this, new FEPropertyCtrl.DateTimeEventArgs(btime));
                }

                BookmarkNote = bookmarkList.Values[index].Note;
                isChangeInputField = false;
                EnableButton();
                RaisePropertyChanged("BookmarkNote");
            }
            catch
            {
            }
        }

        public void SetEnableChangedPlayingTime(bool IsEnableChangedPlayingTime)
        {
            enableChangedPlayingTime = IsEnableChangedPlayingTime;
        }

        public void SetTextChangedInfo(string text)
        {
            // Ignored while the note is set from code.
            if (!enableNoteChange)
                return;

            bool edit = true;

            // Assumes a valid SelectedIndex. Text that matches the stored note clears the edited
            // flag.
            if (text == bookmarkList.Values[SelectedIndex].Note)
            {
                edit = false;
            }

            //Override change state
            isChangeInputField = edit;
            BookmarkNote = text;
            EnableButton();
        }
        public void NoteChanged()
        {
            if (enableNoteChange)
            {
                // Marks the note as edited without comparing it to the stored text.
                isChangeInputField = true;
            }
        }

        public void SelectedPlayFile()
        {
            if (FEUICommonData.isAVViewer == true)
            {
                RaisePropertyChanged("IsAVVEditable");
                RaisePropertyChanged("IsBwcUsbModeVisible");
            }
        }

        public void ChangeBWCUsbMode()
        {
            RaisePropertyChanged("IsBwcUsbModeVisible");
        }
        #endregion
    }
}
