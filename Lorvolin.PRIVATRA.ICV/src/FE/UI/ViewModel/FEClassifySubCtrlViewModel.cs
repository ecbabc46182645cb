namespace Lorvolin.PRIVATRA.ICV.FE.UI.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Text.RegularExpressions;
    using System.Windows.Media;
    using Lorvolin.PRIVATRA.ICV.APFW.Resource;
    using Lorvolin.PRIVATRA.ICV.APFW.UI;
    using Lorvolin.PRIVATRA.ICV.COMMON;
    using Lorvolin.PRIVATRA.ICV.FE;
    using Lorvolin.PRIVATRA.ICV.FESDK;
    using Lorvolin.PRIVATRA.ICV.SDK;

    /// <summary>
    /// FE 分類サブ画面 ViewModel (FEClassifySubCtrl and FEClassifySubCtrlVer20): the
    /// classifications of the file being played with their tag and note, and its case file number.
    /// An edit is applied (after asking) when another entry, tab, file or mode is chosen, or by
    /// the apply button; the case file number is checked against the rule of the chosen tag.
    /// </summary>
    public class FEClassifySubCtrlViewModel : ViewModelBase
    {
        /// <summary>One row of the classification list: its local time and tag.</summary>
        public class ListItem
        {
            public Classify Classify { get; set; }
            public string ClassifyTime { get; set; }

            public override string ToString()
            {
                return this.ClassifyTime + " " + this.Classify.EventType;
            }
        }

        private IDataContainer dataContainer;
        private string timeZone = "";
        private bool isChangeInputField;
        private bool enableChangedPlayingTime = true;
        private bool confirmMessageShown;
        private int beforeSelectedIndex = -1;
        private Brush cfnNormalColor;
        private Brush cfnErrorColor;

        /// <summary>The classifications of the file being played, by UTC time.</summary>
        public ClassifyList classifyList;

        /// <summary>The case file number stored for the file.</summary>
        public string caseFileNumber = string.Empty;

        /// <summary>A classification being created, listed while the list is rebuilt.</summary>
        public Classify cfTemp;

        public ObservableCollection<ListItem> ClassifyItems { get; private set; }
        public int SelectedIndex { get; set; }

        public List<string> ClassifyTags { get; private set; }
        public string SelectedClassifyTag { get; set; }
        public string ClassifyNote { get; set; }

        /// <summary>The case file number in the box (bound two-way).</summary>
        public string CaseFileNumberText { get; set; }
        public Brush CFNForeColor { get; private set; }
        public bool IsValidCFN { get; private set; }

        /// <summary>Case file numbers of the file (FEClassifySubCtrlVer20).</summary>
        public ObservableCollection<string> CaseFileNumbers { get; private set; }
        public int SelectedCaseFileNumberIndex { get; set; }
        public bool IsWCRecExists { get; set; }

        public bool IsReadOnlyClassify { get; private set; }
        public bool IsEnabledApplyButton { get; private set; }
        public bool IsEnabledCancelButton { get; private set; }
        public bool IsEnabledDeleteButton { get; private set; }

        public DelegateCommand<object> ApplyCommand { get; private set; }
        public DelegateCommand<object> CancelCommand { get; private set; }
        public DelegateCommand<object> DeleteCommand { get; private set; }

        public FEClassifySubCtrlViewModel()
        {
            this.dataContainer = FEUICommonData.dataContainer;
            this.ClassifyItems = new ObservableCollection<ListItem>();
            this.CaseFileNumbers = new ObservableCollection<string>();
            this.ClassifyTags = new List<string>();
            this.SelectedIndex = -1;
            this.ClassifyNote = string.Empty;
            this.CaseFileNumberText = string.Empty;
            this.IsValidCFN = true;
            this.ApplyCommand = new DelegateCommand<object>((object obj) => { this.Apply(this.SelectedIndex, true, false); },
                                                            (object obj) => { return true; });
            this.CancelCommand = new DelegateCommand<object>((object obj) => { this.Cancel(); },
                                                             (object obj) => { return true; });
            this.DeleteCommand = new DelegateCommand<object>(this.Delete, (object obj) => { return true; });
            this.SetColor();
        }

        #region 表示
        /// <summary>The case file number colours of the present day/night display.</summary>
        public void SetColor()
        {
            this.cfnNormalColor = new SolidColorBrush(ICVResource.GetColor("ArchiveOperationView.ControlNormalText"));
            this.cfnErrorColor = new SolidColorBrush(ICVResource.GetColor("ArchiveClassifyDialog.CaseFileNo.Text.Error"));
            this.ValidateCFNRules();
        }

        /// <summary>
        /// Apply and cancel follow an unsaved edit; editing and deleting need a chosen entry while
        /// playback is paused.
        /// </summary>
        public void EnableButton()
        {
            bool paused = this.dataContainer != null && this.dataContainer.PlayState == FEDef.PlayStateType.Pause;
            bool selected = this.SelectedIndex >= 0;
            this.IsReadOnlyClassify = !(selected && paused);
            this.IsEnabledApplyButton = this.isChangeInputField && paused && this.IsValidCFN;
            this.IsEnabledCancelButton = this.isChangeInputField;
            this.IsEnabledDeleteButton = selected && paused;
            this.RaisePropertyChanged("IsReadOnlyClassify");
            this.RaisePropertyChanged("IsEnabledApplyButton");
            this.RaisePropertyChanged("IsEnabledCancelButton");
            this.RaisePropertyChanged("IsEnabledDeleteButton");
        }

        /// <summary>Buttons as for a file just chosen: nothing edited.</summary>
        public void InitButton()
        {
            this.isChangeInputField = false;
            this.EnableButton();
        }

        /// <summary>No entry chosen.</summary>
        public void InitSelected()
        {
            this.beforeSelectedIndex = -1;
            this.SelectedIndex = -1;
            this.ClassifyNote = string.Empty;
            this.SelectedClassifyTag = null;
            this.RaisePropertyChanged("SelectedIndex");
            this.RaisePropertyChanged("ClassifyNote");
            this.RaisePropertyChanged("SelectedClassifyTag");
        }
        #endregion

        #region 一覧
        /// <summary>The time zone the file was recorded in, for the local times shown.</summary>
        public void SetTimeZone()
        {
            if (FEUICommonData.viewFunctions == null)
            {
                return;
            }
            MetaInfo metaInfo = new MetaInfo();
            metaInfo.Mask = MetaInfo.TIME_ZONE;
            if (FEUICommonData.viewFunctions.GetMetaInfo(ref metaInfo) == ResultCode.Success)
            {
                this.timeZone = metaInfo.TimeZone;
            }
        }

        /// <summary>The tags that can be given, and the case file number of the file.</summary>
        public void SetPlayingStartTime()
        {
            this.ClassifyTags = (this.dataContainer != null && this.dataContainer.ClassifyTags != null)
                                ? new List<string>(this.dataContainer.ClassifyTags) : new List<string>();
            this.RaisePropertyChanged("ClassifyTags");
        }

        /// <summary>Reads the case file number(s) of the file being played.</summary>
        public void ChangeCaseFileNumber()
        {
            this.caseFileNumber = string.Empty;
            this.CaseFileNumbers.Clear();
            if (FEUICommonData.viewFunctions != null)
            {
                Dictionary<string, string> numbers;
                if (FEUICommonData.viewFunctions.GetCaseFileNumber(out numbers) == ResultCode.Success && numbers != null)
                {
                    foreach (string number in numbers.Values)
                    {
                        this.CaseFileNumbers.Add(number);
                    }
                }
                string currentNumber;
                if (FEUICommonData.viewFunctions.GetCaseFileNumber(out currentNumber) == ResultCode.Success && currentNumber != null)
                {
                    this.caseFileNumber = currentNumber.Trim();
                }
            }
            this.CaseFileNumberText = this.caseFileNumber;
            this.SelectedCaseFileNumberIndex = -1;
            this.RaisePropertyChanged("CaseFileNumberText");
            this.RaisePropertyChanged("SelectedCaseFileNumberIndex");
        }

        /// <summary>Reads the classifications of the file (with the one being created).</summary>
        public void ChangeClassifyList()
        {
            ClassifyList list = null;
            if (FEUICommonData.viewFunctions != null)
            {
                FEUICommonData.viewFunctions.GetClassifyList(out list);
            }
            this.ChangeClassifyList(list);
        }

        private void ChangeClassifyList(ClassifyList list)
        {
            if (list != null && this.cfTemp != null && list[this.cfTemp.TimeStamp] == null)
            {
                list.Add(this.cfTemp.TimeStamp, this.cfTemp);
            }
            this.classifyList = list;
            this.ClassifyItems.Clear();
            if (list != null)
            {
                foreach (DateTime d in list.Keys)
                {
                    DateTime local = TimeZoneInfoEx.ConvertTimeFromUtc(d, this.timeZone);
                    this.ClassifyItems.Add(new ListItem
                    {
                        Classify = list[d],
                        ClassifyTime = local.ToString("G", System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat)
                    });
                }
            }
            this.InitSelected();
            this.InitButton();
        }

        /// <summary>Chooses the entry of a time (if any), applying an edit of the one chosen before.</summary>
        public void SelectClassify(DateTime select, bool sendEvent)
        {
            if (this.classifyList == null || this.classifyList.Count == 0)
            {
                return;
            }
            int index = this.classifyList.Keys.IndexOf(select);
            if (index != this.SelectedIndex)
            {
                this.Apply(this.SelectedIndex, false, true);
            }
            this.SelectedIndex = index;
            this.RaisePropertyChanged("SelectedIndex");
            if (sendEvent)
            {
                this.ClassifySelectedIndexChanged();
            }
        }

        /// <summary>
        /// Another entry is chosen: an edit of the one before is applied first; the new one shows
        /// its tag and note and the video goes to its time.
        /// </summary>
        public void ClassifySelectedIndexChanged()
        {
            if (this.beforeSelectedIndex == this.SelectedIndex)
            {
                return;
            }
            int selected = this.SelectedIndex;
            this.Apply(this.beforeSelectedIndex, false, true);
            this.SelectedIndex = selected;
            this.beforeSelectedIndex = selected;
            if (selected < 0 || this.classifyList == null || selected >= this.classifyList.Count)
            {
                this.ClassifyNote = string.Empty;
                this.SelectedClassifyTag = null;
            }
            else
            {
                Classify classify = this.classifyList.Values[selected];
                this.ClassifyNote = classify.Note;
                this.SelectedClassifyTag = classify.EventType;
                if (FEUICommonData.viewFunctions != null)
                {
                    FEUICommonData.viewFunctions.SetSeek(classify.TimeStamp);
                }
            }
            this.isChangeInputField = false;
            this.RaisePropertyChanged("ClassifyNote");
            this.RaisePropertyChanged("SelectedClassifyTag");
            this.ValidateCFNRules();
            this.EnableButton();
        }

        /// <summary>Choosing a case file number of the list (Ver20) puts it in the box.</summary>
        public void CFNSelectedIndexChanged()
        {
            if (this.SelectedCaseFileNumberIndex >= 0 && this.SelectedCaseFileNumberIndex < this.CaseFileNumbers.Count)
            {
                this.CaseFileNumberText = this.CaseFileNumbers[this.SelectedCaseFileNumberIndex];
                this.RaisePropertyChanged("CaseFileNumberText");
                this.CaseFileNumberChanged();
            }
        }
        #endregion

        #region 編集
        public void ClassifyTagSelectionChanged()
        {
            if (this.SelectedIndex >= 0 && this.classifyList != null
                && this.SelectedClassifyTag != this.classifyList.Values[this.SelectedIndex].EventType)
            {
                this.isChangeInputField = true;
            }
            this.ValidateCFNRules();
            this.EnableButton();
        }

        public void NoteChanged(string note)
        {
            this.ClassifyNote = note;
            this.isChangeInputField = true;
        }

        public void CaseFileNumberChanged()
        {
            this.isChangeInputField = (this.CaseFileNumberText ?? string.Empty).Trim() != this.caseFileNumber;
            this.ValidateCFNRules();
        }

        /// <summary>The "body-worn camera recording exists" box (Ver20) is an edit of the file.</summary>
        public void WCRecExistsCheckBox_Checked()
        {
            this.isChangeInputField = true;
            this.EnableButton();
        }

        /// <summary>
        /// Checks the case file number against the rule of the chosen tag: a required number must
        /// be given, and a given number must match the rule's format. A wrong one is drawn in the
        /// error colour and cannot be applied.
        /// </summary>
        public void ValidateCFNRules()
        {
            CFN rule = null;
            if (this.dataContainer != null && this.dataContainer.CFNRules != null && this.dataContainer.CFNRules.HashBlock != null)
            {
                Info info = new List<Info>(this.dataContainer.CFNRules.HashBlock).Find((item) => { return item.clsname == this.SelectedClassifyTag; });
                rule = (info != null) ? info.CFN : null;
            }
            string number = (this.CaseFileNumberText ?? string.Empty).Trim();
            bool valid = true;
            if (rule != null)
            {
                if (number.Length == 0)
                {
                    valid = (rule.req != "y");
                }
                else if (!string.IsNullOrEmpty(rule.Format))
                {
                    try
                    {
                        valid = Regex.IsMatch(number, "^" + rule.Format.TrimStart('^').TrimEnd('$') + "$", RegexOptions.Singleline);
                    }
                    catch (ArgumentException)
                    {
                        valid = true;
                    }
                }
            }
            this.IsValidCFN = valid;
            this.CFNForeColor = valid ? this.cfnNormalColor : this.cfnErrorColor;
            this.RaisePropertyChanged("IsValidCFN");
            this.RaisePropertyChanged("CFNForeColor");
        }

        /// <summary>
        /// Applies an edit of the entry at index (tag, note, case file number) after asking when
        /// ask is true; a declined or invalid edit is cancelled.
        /// </summary>
        private void Apply(int index, bool select, bool ask)
        {
            if (!this.isChangeInputField || this.dataContainer == null || string.IsNullOrEmpty(this.dataContainer.PlayingFile)
                || FEUICommonData.viewFunctions == null)
            {
                return;
            }
            if (ask)
            {
                if (this.confirmMessageShown)
                {
                    return;
                }
                this.confirmMessageShown = true;
                ErrorDialog.ErrorDialogResult res = ErrorDialog.Show(ICVResource.GetString("MessageBoxTitle"),
                    ICVResource.GetString("ViewFunction.PropertyView.ConfirmApplyContent"),
                    ErrorDialog.Buttons.OKCancel, System.Windows.MessageBoxImage.Asterisk, ErrorDialog.ErrorDialogResult.OK);
                this.confirmMessageShown = false;
                if (res != ErrorDialog.ErrorDialogResult.OK)
                {
                    this.Cancel();
                    return;
                }
            }
            if (!this.IsValidCFN)
            {
                this.Cancel();
                return;
            }
            if (this.classifyList != null && index >= 0 && index < this.classifyList.Count)
            {
                Classify old = this.classifyList.Values[index];
                Classify edited = new Classify(old.TimeStamp, this.SelectedClassifyTag ?? old.EventType, this.ClassifyNote, old.VehicleId, old.Area, old.BID);
                FEUICommonData.viewFunctions.EditClassify(edited);
            }
            string number = (this.CaseFileNumberText ?? string.Empty).Trim();
            if (number != this.caseFileNumber)
            {
                FEUICommonData.viewFunctions.UpdateCaseFileNumber(number);
                this.caseFileNumber = number;
            }
            this.isChangeInputField = false;
            DateTime? selectedTime = (this.classifyList != null && index >= 0 && index < this.classifyList.Count)
                                     ? this.classifyList.Keys[index] : (DateTime?)null;
            this.ChangeClassifyList();
            if (select && selectedTime.HasValue)
            {
                this.SelectClassify(selectedTime.Value, false);
            }
        }

        /// <summary>Puts the chosen entry and the case file number back as stored.</summary>
        private void Cancel()
        {
            if (this.SelectedIndex >= 0 && this.classifyList != null && this.SelectedIndex < this.classifyList.Count)
            {
                this.ClassifyNote = this.classifyList.Values[this.SelectedIndex].Note;
                this.SelectedClassifyTag = this.classifyList.Values[this.SelectedIndex].EventType;
            }
            this.CaseFileNumberText = this.caseFileNumber;
            this.isChangeInputField = false;
            this.RaisePropertyChanged("ClassifyNote");
            this.RaisePropertyChanged("SelectedClassifyTag");
            this.RaisePropertyChanged("CaseFileNumberText");
            this.ValidateCFNRules();
            this.EnableButton();
        }

        /// <summary>Deletes the chosen entry after asking.</summary>
        private void Delete(object parameter)
        {
            if (this.SelectedIndex < 0 || this.classifyList == null || FEUICommonData.viewFunctions == null)
            {
                return;
            }
            ErrorDialog.ErrorDialogResult res = ErrorDialog.Show(ICVResource.GetString("MessageBoxTitle"),
                ICVResource.GetString("ViewFunction.PropertyView.ConfirmDeleteContent"),
                ErrorDialog.Buttons.OKCancel, System.Windows.MessageBoxImage.Asterisk, ErrorDialog.ErrorDialogResult.Cancel);
            if (res == ErrorDialog.ErrorDialogResult.OK)
            {
                FEUICommonData.viewFunctions.DeleteClassify(this.classifyList.Keys[this.SelectedIndex]);
                this.isChangeInputField = false;
                this.ChangeClassifyList();
            }
        }
        #endregion

        #region 通知
        /// <summary>Leaving the classify tab applies an edit (after asking).</summary>
        public void SelectedPropertyTabChanged(object sender, EventArgs e)
        {
            FEPropertyCtrl.TabEventArgs args = e as FEPropertyCtrl.TabEventArgs;
            if (args != null && args.Tab != FEPropertyCtrl.CLASSIFY_TAB)
            {
                this.Apply(this.SelectedIndex, true, true);
            }
        }

        /// <summary>Before the mode changes an edit is applied (after asking).</summary>
        public void ChangingInernalMode(InternalMode nextMode, bool changebwc)
        {
            this.Apply(this.SelectedIndex, false, true);
        }

        /// <summary>Outside playback there is no file to classify.</summary>
        public void ChangeInternalMode()
        {
            if (this.dataContainer != null && this.dataContainer.GetSDKMode() != FEDef.DisplayMode.ARCHIVE)
            {
                this.confirmMessageShown = false;
                this.ChangeClassifyList(null);
            }
        }

        public void ChangeBWCUsbMode()
        {
            this.ChangeInternalMode();
        }

        /// <summary>Another file is being chosen: an edit of this one is applied (after asking).</summary>
        public void SelectingPlayFile()
        {
            this.Apply(this.SelectedIndex, false, true);
        }

        public void SelectedPlayFile()
        {
            this.InitButton();
        }

        /// <summary>
        /// The play time (param[0]; param[1]: true if already UTC) chooses the entry at that
        /// time, unless the list is being clicked.
        /// </summary>
        public void ChangedPlayingTime(object[] param)
        {
            if (param == null || param.Length != 2 || !this.enableChangedPlayingTime)
            {
                return;
            }
            DateTime? time = FEBaseUtil.CnvToDateTime((string)param[0]);
            if (!time.HasValue || this.classifyList == null)
            {
                return;
            }
            DateTime dt = ((bool)param[1]) ? time.Value : TimeZoneInfoEx.ConvertTimeToUtc(time.Value, this.timeZone);
            if (this.classifyList.Keys.Contains(dt))
            {
                this.SelectClassify(dt, false);
            }
        }

        public void ChangedPlayState()
        {
            this.EnableButton();
        }

        /// <summary>Applies an edit of the chosen entry (after asking).</summary>
        public void CheckEditProperty(bool select)
        {
            if (this.SelectedIndex >= 0)
            {
                this.Apply(this.SelectedIndex, select, true);
            }
        }

        /// <summary>While the list is being clicked the play time does not move its choice.</summary>
        public void SetEnableChangedPlayingTime(bool isEnable)
        {
            this.enableChangedPlayingTime = isEnable;
        }
        #endregion
    }
}
