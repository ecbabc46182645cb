/*
 * Backs a WPF dialog that either adds or edits a classification (a tag plus a note) or adds or
 * edits a case file number, with the branch chosen by EditMode. The creator sets Mode, Classify,
 * NumberList, CaseFileNoEntryMax and the case number fields through the setters, then calls
 * SetInitialData. SetInitialData fills the tag combo box, which through changedClassifyTag loads
 * the case-number rule for the chosen tag and builds its anchored regex; only after that does it
 * compute the watermark, enabled states and colors. Text and combo box events later call back into
 * the view model, each recomputing the OK button through EnableOKButton and raising property
 * changes by name, because the auto-properties raise none themselves. The OK command hands the
 * edited data to FEUICommonData.viewFunctions and publishes true through DialogResult, while
 * cancel and close publish false.
 */
namespace Lorvolin.PRIVATRA.ICV.APL.UI.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows;
    using System.Windows.Media;
    using Lorvolin.PRIVATRA.ICV.APFW.Resource;
    using Lorvolin.PRIVATRA.ICV.APFW.UI;
    using Lorvolin.PRIVATRA.ICV.COMMON;
    using Lorvolin.PRIVATRA.ICV.FE;
    using Lorvolin.PRIVATRA.ICV.FESDK;
    using Lorvolin.PRIVATRA.ICV.SDK;

    /// <summary>
    /// アーカイブ分類処理ダイアログ用ビューモデルクラスです。
    /// </summary>
    public class ArchiveClassifyDialogViewModel : ViewModelBase
    {
        /// <summary>
        /// 編集モード定義を表します。
        /// </summary>
        public enum EditMode : int
        {
            /// <summary>
            /// Mode at construction. EnableControl treats NONE as everything enabled, and
            /// EnableOKButton matches no branch for it, so it returns false.
            /// </summary>
            NONE = 0,
            /// <summary>
            /// 分類追加
            /// </summary>
            AddClassify = 1,
            /// <summary>
            /// 分類編集
            /// </summary>
            EditClassify = 2,
            /// <summary>
            /// 案件登録
            /// </summary>
            AddCaseFileNumber = 3,
            /// <summary>
            /// 案件修正
            /// </summary>
            EditCaseFileNumber = 4
        }

        //編集中データ
        private ArchiveClassifyDialogViewModel.EditMode _mode = EditMode.NONE;
        /// <summary>
        /// Edited in place: registOrEdit writes the selected tag and note back into this object.
        /// Every use casts it to Bookmark to reach Note, so in the classify modes it must be a
        /// Bookmark.
        /// </summary>
        private Classify _classify = null;
        private ClassifyList _classifyList = null;
        /// <summary>
        /// Only Count and Values are read here. Count compared with _caseFileNoEntryMax decides the
        /// at-limit case, and containsMatchFormat scans the values against the format regex.
        /// </summary>
        private Dictionary<string, string> _numberList = null;
        /// <summary>
        /// Original number in EditCaseFileNumber mode. SetInitialData copies it into the input box,
        /// and cfnTextChanged compares the trimmed input with it to set isEdit.
        /// </summary>
        private string _number = string.Empty;
        /// <summary>
        /// Passed unchanged to UpdateCaseFileNumber together with the edited number.
        /// </summary>
        private string _cfnid = string.Empty;
        /// <summary>
        /// Reference copied once in the constructor. classifyChanged reads rules from this copy,
        /// while InitializeComboBox and changedClassifyTag read FEUICommonData.dataContainer
        /// directly.
        /// </summary>
        private IDataContainer dataContainer = null;
        private int _caseFileNoEntryMax = 0;  // データベースから取得する

        // ボタンフラグ
        private bool? dialogResult = null;
        /// <summary>
        /// Set by registOrEdit and never cleared in this class. While true, EnableOKButton returns
        /// false and EnableControl disables Cancel, so the OK action cannot start a second save.
        /// </summary>
        private bool isPushOkButton = false;

        // 編集中フラグ
        private bool isEdit = false;
        /// <summary>
        /// True when the trimmed input is empty. SetInitialData sets it in every mode,
        /// cfnTextChanged() keeps it current, and SetColor and classifyChanged read it.
        /// </summary>
        private bool isCfnEmpty = false;

        //お知らせメッセージ
        private string cfnTextDefault = string.Empty;         // 案件番号ボックスの文言
        private string cfnTextRequired = string.Empty;        // 案件番号ウォーターマークの文言（メンテナンスクラス参照）
        private string cfnTextOtherUsed = string.Empty;       // 案件番号ウォーターマーク（未使用がなく、他で使われている文言）
        /// <summary>
        /// getCfnDefaultData returns one of these strings as the watermark, and EnableOKButton
        /// compares CFNWaterMarkText against them to tell which case was chosen, so the watermark
        /// text also acts as state.
        /// </summary>
        private string cfnTextNoMore = string.Empty;          // 案件番号ウォーターマーク（未使用がなく、これより多くは作れない文言） 

        // CFN設定
        private CFN cfnrule = null;
        /// <summary>
        /// Anchored regex built by createRegex from cfnrule.Format, only in AddClassify mode. It is
        /// null when the format is empty or fails to compile, and null means no format check:
        /// colors are left alone and the OK state is not blocked by format.
        /// </summary>
        private Regex RegexFromFormat = null;
        /// <summary>
        /// Assigned to CFNForeColor when non-blank input fails RegexFromFormat; cfnNormalColor
        /// restores the regular text color.
        /// </summary>
        private Brush cfnErrorColor;
        private Brush cfnNormalColor;
        private string inputCaseFileNumber = string.Empty;

        /// <summary>
        /// タイトルNormal時の画像を設定または取得を行います。
        /// </summary>
        public ImageSource TitleNormalImage { get; set; }

        /// <summary>
        /// タイトルDisabled時の画像を設定または取得を行います。
        /// </summary>
        public ImageSource TitleDisabledImage { get; set; }

        /// <summary>
        /// WPFダイアログのDialogResultを取得を行います。
        /// </summary>
        public bool? DialogResult
        {
            get 
            { 
                return this.dialogResult; 
            }
            // Raises the change so the bound view receives true after a save, or false after
            // cancel or close.
            private set 
            { 
                dialogResult = value; 
                this.RaisePropertyChanged("DialogResult"); 
            }
        }

        /// <summary>
        /// 閉じるボタンクリック時のコマンドを設定または取得を行います。
        /// </summary>
        public DelegateCommand<object> CloseCommand { get; private set; }

        /// <summary>
        /// 閉じるボタンの表示可否を設定または取得を行います。
        /// </summary>
        public Visibility VisibleCloseButton { get; set; }

        /// <summary>
        /// 警告メッセージ可視状態を設定または取得します。
        /// </summary>
        public Visibility VisibilityAlartMessage { get; set; }
        /// <summary>
        /// 警告メッセージアイコン可視状態を設定または取得します。
        /// </summary>
        public Visibility VisibilityAlartMessageImage { get; set; }
        /// <summary>
        /// 「有効時の文字色」を取得します。
        /// </summary>
        public Brush ControlForeColorInEnabled { get; set; }
        /// <summary>
        /// 「無効時の文字色」を取得します。
        /// </summary>
        public Brush ControlForeColorInDisabled { get; set; }
        /// <summary>
        /// 「有効時の背景色」を取得します。
        /// </summary>
        public Brush ControlBackColorInEnabled { get; set; }
        /// <summary>
        /// 「無効時の背景色」を取得します。
        /// </summary>
        public Brush ControlBackColorInDisabled { get; set; }

        /// <summary>
        /// ダイアログの表示編集モードを取得します。
        /// </summary>
        public ArchiveClassifyDialogViewModel.EditMode Mode
        {
            // Only the creator sets the mode. It must be set before SetInitialData, because every
            // branch there and in EnableControl, SetColor and EnableOKButton keys off it.
            protected get
            {
                return this._mode;
            }
            set
            {
                this._mode = value;
            }
        }

        /// <summary>
        /// 編集対象の分類情報を設定または取得します。
        /// </summary>
        public Classify Classify
        {
            protected get
            {
                return this._classify;
            }
            set
            {
                this._classify = value;
            }
        }

        /// <summary>
        /// 編集対象の分類情報リストを設定または取得します。
        /// </summary>
        public ClassifyList ClassifyList
        {
            protected get
            {
                return this._classifyList;
            }
            set
            {
                this._classifyList = value;
            }
        }

        /// <summary>
        /// 案件番号リストを設定または取得します。
        /// </summary>
        public Dictionary<string, string> NumberList
        {
            protected get
            {
                return this._numberList;
            }
            set
            {
                this._numberList = value;
            }
        }

        /// <summary>
        /// 編集対象の案件番号データを設定または取得します。
        /// </summary>
        public string CaseFileNumber
        {
            // In EditCaseFileNumber this is the stored number being edited. It stays unchanged
            // while the user types, so it remains the baseline for isEdit.
            protected get
            {
                return this._number;
            }
            set
            {
                this._number = value;
            }
        }

        /// <summary>
        /// 編集対象の案件番号ハッシュIDを設定または取得します。
        /// </summary>
        public string CaseFileNumberID
        {
            protected get
            {
                return this._cfnid;
            }
            set
            {
                this._cfnid = value;
            }
        }

        /// <summary>
        /// 案件番号の限界登録値を設定または取得します。
        /// </summary>
        public int CaseFileNoEntryMax
        {
            // Defaults to 0. If it is left unset, any NumberList count, including 0, satisfies
            // Count >= max, so AddClassify takes the at-limit path (0 >= 0).
            protected get
            {
                return this._caseFileNoEntryMax;
            }
            set
            {
                this._caseFileNoEntryMax = value;
            }
        }

        /// <summary>
        /// 分類タグリストを設定または取得します。
        /// </summary>
        public ObservableCollection<string> ClassifyTagList { get; set; }

        /// <summary>
        /// 選択した分類タグを設定または取得を行います。
        /// </summary>
        public string ClassifyTag { get; set; }

        /// <summary>
        /// 選択した分類タグ有効状態を設定します。
        /// </summary>
        public bool IsEnabledClassifyTagList { get; set; }

        /// <summary>
        /// 分類補足欄の最大文字数を設定または取得します。
        /// </summary>
        public int ClassifyNoteMaxLength { get; set; }

        /// <summary>
        /// 分類補足を設定または取得を行います。
        /// </summary>
        public string ClassifyNote { get; set; }

        /// <summary>
        /// 分類補足情報有効状態を設定または取得します。
        /// </summary>
        public bool IsEnabledClassifyNote { get; set; }

        /// <summary>
        /// 案件番号ウォーターマーク用テキスト設定または取得を行います。
        /// </summary>
        public string CFNWaterMarkText { get; set; }

        /// <summary>
        /// 案件番号ウォーターマーク用テキスト色設定または取得を行います。
        /// </summary>
        public Brush CFNWaterMarkForeColor { get; set; }

        /// <summary>
        /// 案件番号テキスト色設定または取得を行います。
        /// </summary>
        public Brush CFNForeColor { get; set; }

        /// <summary>
        /// 入力した案件番号を取得および設定を行います。
        /// </summary>
        public string InputCaseFileNumber
        {
            get
            {
                return this.inputCaseFileNumber;
            }
            // Every assignment runs checkRegularExpression, including those from the constructor
            // and SetInitialData, so the color and OK state are recomputed each time. The setter
            // raises no change for this property itself; cfnTextChanged(string) does that.
            set
            {
                this.inputCaseFileNumber = value;
                checkRegularExpression();
            }
        }

        /// <summary>
        /// 入力した案件番号の読み取り専用設定を行います。
        /// </summary>
        public bool IsReadOnlyCaseFileNumber { get; set; }

        /// <summary>
        /// 入力した案件番号有効状態を設定または取得します。
        /// </summary>
        public bool IsEnabledCaseFileNumber { get; set; }

        /// <summary>
        /// 入力した案件番号ヘルプ文を設定または取得を行います。
        /// </summary>
        public string CFNDescription { get; set; }

        /// <summary>
        /// 入力した案件番号ヘルプ文有効状態を設定します。
        /// </summary>
        public bool IsEnabledCFNDescription { get; set; }

        /// <summary>
        /// OKボタン有効状態を設定または取得します。
        /// </summary>
        public bool IsEnabledOKButton { get; set; }

        /// <summary>
        /// キャンセルボタン有効状態を設定または取得します。
        /// </summary>
        public bool IsEnabledCancelButton { get; set; }

        /// <summary>
        /// 登録・編集ボタンコマンドを設定または取得します。
        /// </summary>
        public DelegateCommand<object> OKCommand { get; private set; }

        /// <summary>
        /// キャンセルボタンコマンドを設定または取得します。
        /// </summary>
        public DelegateCommand<object> CancelCommand { get; private set; }

        /// <summary>
        /// コンボボックス 変更時のコマンドを設定または取得を行います。
        /// </summary>
        public DelegateCommand<object> ChangedClassifyTagCommand { get; private set; }

        /// <summary>
        /// コンストラクタ
        ///  主にViewModel初期化処理、画像・色・言語のロード処理を行います。
        /// </summary>
        public ArchiveClassifyDialogViewModel()
        {
            // Each can-execute returns true. Availability is driven instead by the bound
            // IsEnabledOKButton and IsEnabledCancelButton properties.
            OKCommand = new DelegateCommand<object>((obj) => this.registOrEdit(obj), (obj) => { return true; });
            CancelCommand = new DelegateCommand<object>((obj) => this.cancel(obj), (obj) => { return true; });

            CloseCommand = new DelegateCommand<object>((obj) => this.close(obj), (obj) => { return true; });

            // コンボボックス変更時のイベント
            ChangedClassifyTagCommand = new DelegateCommand<object>((obj) => { changedClassifyTag(obj); }, (obj) => { return true; });

            // The alert message and its icon below are shown only when
            // FEUICommonData.isCallerBWCUSB is set; otherwise they are hidden.
            this.VisibleCloseButton = Visibility.Visible;

            // 警告表示の可否
            if (FEUICommonData.isCallerBWCUSB)
            {
                VisibilityAlartMessage = Visibility.Visible;
                VisibilityAlartMessageImage = Visibility.Visible;
            }
            else
            {
                VisibilityAlartMessage = Visibility.Hidden;
                VisibilityAlartMessageImage = Visibility.Hidden;
            }

            // Copies the reference at construction. A later reassignment of
            // FEUICommonData.dataContainer is not seen by this field.
            this.dataContainer = FEUICommonData.dataContainer;

            // イメージの読み込み
            this.LoadImage();

            // 色の読み込み
            this.SetColor();

            // 操作可能なUI部品の設定
            this.EnableControl();

            // 案件番号お知らせメッセージ読み込み
            this.cfnTextRequired = ICVResource.GetString("ArchiveClassifyDialog.CaseFileNumber.Required");
            this.cfnTextOtherUsed = ICVResource.GetString("ArchiveClassifyDialog.CaseFileNumber.OhterUsed");
            this.cfnTextNoMore = ICVResource.GetString("ArchiveClassifyDialog.CaseFileNumber.NoMore");

            // 案件番号
            this.CaseFileNumber = string.Empty;
            // With RegexFromFormat still null and Mode still NONE, the setter only recomputes the
            // OK state. EnableOKButton returns false, so IsEnabledOKButton ends false here even
            // though EnableControl just set it true, and it stays false until SetInitialData.
            this.InputCaseFileNumber = string.Empty;
        }

        /// <summary>
        /// イメージを読み込みます。
        /// </summary>
        private void LoadImage()
        {
            // Also called by ChangeDayNightView, so the title images follow the current resource
            // set. Changes are raised explicitly because these auto-properties raise none.
            this.TitleNormalImage = ICVResource.GetBitmapSource("Frame.TitleBar_Normal");
            this.TitleDisabledImage = ICVResource.GetBitmapSource("Frame.TitleBar_Disable");
            this.RaisePropertyChanged("TitleNormalImage");
            this.RaisePropertyChanged("TitleDisabledImage");
        }

        /// <summary>
        /// 色を変更します。
        /// </summary>
        private void SetColor()
        {
            // Enabled and disabled text use the same resource color. The mode branches below
            // mainly change backgrounds and the case-number text color.
            this.ControlForeColorInEnabled = new SolidColorBrush(ICVResource.GetColor("LoginDialog.Text"));
            this.ControlForeColorInDisabled = new SolidColorBrush(ICVResource.GetColor("LoginDialog.Text"));
            this.ControlBackColorInDisabled = new SolidColorBrush(ICVResource.GetColor("ConfigView.ControlDisableBg"));

            this.CFNWaterMarkForeColor = new SolidColorBrush(ICVResource.GetColor("ArchiveClassifyDialog.CaseFileNo.Text.Required"));
            this.cfnErrorColor = new SolidColorBrush(ICVResource.GetColor("ArchiveClassifyDialog.CaseFileNo.Text.Error"));
            this.cfnNormalColor = new SolidColorBrush(ICVResource.GetColor("LoginDialog.Text"));

            // In the constructor Mode is still NONE, so none of these branches run. CFNForeColor
            // and ControlBackColorInEnabled stay unset until SetInitialData calls this again.
            if (this.Mode == EditMode.AddClassify)
            {
                this.ControlBackColorInEnabled = new SolidColorBrush(ICVResource.GetColor("LoginDialog.Back"));
                this.ControlBackColorInDisabled = new SolidColorBrush(ICVResource.GetColor("ConfigView.ControlDisableBg"));

                if (this.InputCaseFileNumber.Trim().Length > 0 && isCfnEmpty == true)
                {
                    this.CFNForeColor = this.cfnNormalColor;
                }

                // At or above the limit (for example 5 numbers with a maximum of 5), EnableControl
                // disables the case-number box and makes it read-only. Its enabled background
                // therefore takes the disabled color and its text uses the normal color.
                if (NumberList != null && NumberList.Count >= CaseFileNoEntryMax)
                {
                    this.CFNForeColor = this.cfnNormalColor;
                    this.ControlForeColorInEnabled = this.cfnNormalColor;
                    this.ControlForeColorInDisabled = this.cfnNormalColor;
                    this.ControlBackColorInEnabled = new SolidColorBrush(ICVResource.GetColor("ConfigView.ControlDisableBg"));
                }
            }
            else if (this.Mode == EditMode.EditClassify)
            {
                // In the three non-AddClassify modes, the enabled background uses the disabled
                // color. EditClassify leaves CFNForeColor untouched, while both case-file modes
                // set it to the normal color.
                this.ControlBackColorInEnabled = new SolidColorBrush(ICVResource.GetColor("ConfigView.ControlDisableBg"));
            }
            else if (this.Mode == EditMode.AddCaseFileNumber)
            {
                this.ControlBackColorInEnabled = new SolidColorBrush(ICVResource.GetColor("ConfigView.ControlDisableBg"));
                this.CFNForeColor = this.cfnNormalColor;
            }
            else if (this.Mode == EditMode.EditCaseFileNumber)
            {
                this.CFNForeColor = this.cfnNormalColor;
                this.ControlBackColorInEnabled = new SolidColorBrush(ICVResource.GetColor("ConfigView.ControlDisableBg"));
            }

            this.RaisePropertyChanged("ControlForeColorInEnabled");
            this.RaisePropertyChanged("ControlForeColorInDisabled");
            this.RaisePropertyChanged("ControlBackColorInEnabled");
            this.RaisePropertyChanged("ControlBackColorInDisabled");
            this.RaisePropertyChanged("CFNWaterMarkForeColor");
            this.RaisePropertyChanged("CFNForeColor");
        }

        /// <summary>
        /// 各操作可能なUI部品の設定を行います。
        /// </summary>
        private void EnableControl()
        {
            // This path runs at construction, before NumberList is set, so the NumberList.Count
            // access further down is not reached then. It also leaves IsReadOnlyCaseFileNumber
            // untouched and raises no changes.
            if (this.Mode == EditMode.NONE)
            {
                this.IsEnabledOKButton = true;
                this.IsEnabledCancelButton = true;
                this.IsEnabledClassifyTagList = true;
                this.IsEnabledClassifyNote = true;
                this.IsEnabledCaseFileNumber = true;
                this.IsEnabledCFNDescription = true;
                return;
            }

            // OKボタン設定
            bool enabled = EnableOKButton();
            // Same rule used on every text and tag change, so the initial state matches what
            // typing would produce.
            this.IsEnabledOKButton = enabled;

            // キャンセルボタン設定
            enabled = true;
            // Once OK has been pressed, Cancel is disabled as well, so no result other than the
            // save can be chosen through the buttons.
            if (this.isPushOkButton == true)
            {
                enabled = false;
            }
            this.IsEnabledCancelButton = enabled;

            // コンボボックス設定
            enabled = true;
            // The tag combo box and the note box belong to classifications, so both are disabled
            // in the two case-file modes.
            if (this.Mode == EditMode.AddCaseFileNumber)
            {
                enabled = false;
            }
            else if (this.Mode == EditMode.EditCaseFileNumber)
            {
                enabled = false;
            }
            this.IsEnabledClassifyTagList = enabled;

            // テキストボックス設定
            enabled = true;
            if (this.Mode == EditMode.AddCaseFileNumber)
            {
                enabled = false;
            }
            else if (this.Mode == EditMode.EditCaseFileNumber)
            {
                enabled = false;
            }
            this.IsEnabledClassifyNote = enabled;

            // 案件番号設定
            enabled = true;
            // The case-number box is disabled when editing a classification. In AddClassify at the
            // limit (for example 10 numbers with a maximum of 10) it is also made read-only; this
            // is the only place that sets IsReadOnlyCaseFileNumber.
            if (this.Mode == EditMode.EditClassify)
            {
                enabled = false;
            }
            else if (this.Mode == EditMode.AddClassify)
            {
                if (this.NumberList.Count >= CaseFileNoEntryMax)
                {
                    this.IsReadOnlyCaseFileNumber = true;
                    enabled = false;
                }
            }
            this.IsEnabledCaseFileNumber = enabled;

            // 案件番号ヘルプテキストボックス設定
            enabled = true;
            // Since NONE returned earlier, the help text stays enabled only in AddClassify.
            if (this.Mode == EditMode.EditClassify)
            {
                enabled = false;
            }
            else if (this.Mode == EditMode.AddCaseFileNumber)
            {
                enabled = false;
            }
            else if (this.Mode == EditMode.EditCaseFileNumber)
            {
                enabled = false;
            }
            this.IsEnabledCFNDescription = enabled;

            // UI部品値変更
            this.RaisePropertyChanged("IsEnabledOKButton");
            this.RaisePropertyChanged("IsEnabledCancelButton");
            this.RaisePropertyChanged("IsEnabledClassifyTagList");
            this.RaisePropertyChanged("IsEnabledClassifyNote");
            this.RaisePropertyChanged("IsEnabledCaseFileNumber");
            this.RaisePropertyChanged("IsReadOnlyCaseFileNumber");
            this.RaisePropertyChanged("IsEnabledCFNDescription");

        }

        /// <summary>
        /// OK(登録・変更)ボタンの状態を判定します。
        /// 有効：true
        /// 無効：false
        /// </summary>
        /// <returns></returns>
        private bool EnableOKButton()
        {
            // Defaults to false, so any mode or condition not matched below, NONE included, leaves
            // OK disabled.
            bool updEnabled = false;

            if (this.isPushOkButton == true)
            {
                // ダイアログ開いた瞬間、ボタン連打を防ぐ
                return false;
            }

            // AddClassify has three cases: the at-limit case first, then a required rule (req
            // "y"), then an optional rule, each split by whether a format is set.
            if (this.Mode == EditMode.AddClassify)
            {
                // At the limit, a typed number is not saved (registOrEdit returns early), so OK
                // stays allowed. The exception is a required rule with a format, an empty box and
                // the NoMore watermark. Example: format "[0-9]+", numbers {"AB"}, max 1 gives
                // NoMore and disables OK; numbers {"12"} gives OtherUsed and enables it.
                if (this.NumberList.Count >= this.CaseFileNoEntryMax)
                {
                    // 上限値オーバー
                    updEnabled = true;

                    // 必須で、未入力時に不可
                    if (this.cfnrule.req == "y" &&
                        string.IsNullOrEmpty(this.cfnrule.Format) == false &&
                        this.InputCaseFileNumber.Trim().Length == 0 &&
                        this.CFNWaterMarkText == this.cfnTextNoMore)
                    {
                        updEnabled = false;
                    }
                }
                else if (this.cfnrule.req == "y")
                {
                    // Required with no format: an empty box is accepted only when the watermark is
                    // OtherUsed, which getCfnDefaultData picks when NumberList is non-empty. With
                    // 0 registered numbers the watermark is Required, so the user must type
                    // something.
                    if (string.IsNullOrEmpty(this.cfnrule.Format) == true)
                    {
                        #region 必須（書式なし）

                        if (this.InputCaseFileNumber.Trim().Length == 0 &&
                            this.CFNWaterMarkText == this.cfnTextOtherUsed)
                        {
                            updEnabled = true;
                        }
                        else if (this.InputCaseFileNumber.Trim().Length == 0)
                        {
                            updEnabled = false;
                        }
                        else
                        {
                            updEnabled = true;
                        }

                        #endregion
                    }
                    else
                    {
                        #region 必須（書式あり）

                        // Required with a format: an empty box is accepted when the watermark is
                        // OtherUsed, meaning some registered number already matches the format.
                        // Otherwise the trimmed text must match RegexFromFormat; a null regex (a
                        // format that did not compile) accepts any non-blank text, and an empty
                        // box with Required or NoMore stays false.
                        if (this.InputCaseFileNumber.Trim().Length == 0 &&
                            this.CFNWaterMarkText == this.cfnTextOtherUsed)
                        {
                            // 未入力・変更あり
                            updEnabled = true;
                        }
                        else if (this.InputCaseFileNumber.Trim().Length > 0 &&
                            (this.RegexFromFormat == null ||
                            this.RegexFromFormat.IsMatch(this.InputCaseFileNumber.Trim()) == true))
                        {
                            // 書式一致
                            updEnabled = true;
                        }

                        #endregion
                    }
                }
                else
                {
                    // Optional rule: an empty box is always accepted, and typed text must match
                    // the format only when a usable regex exists.
                    if (string.IsNullOrEmpty(this.cfnrule.Format) == true)
                    {
                        // 任意・書式なし(何を入力してもok)
                        updEnabled = true;
                    }
                    else
                    {
                        // 任意・書式あり
                        if (this.InputCaseFileNumber.Trim().Length == 0 ||
                            this.RegexFromFormat == null ||
                            this.RegexFromFormat.IsMatch(this.InputCaseFileNumber.Trim()) == true)
                        {
                            // 未入力または書式一致なら、OKボタンは押下可
                            updEnabled = true;
                        }
                    }
                }
            }
            else if (this.Mode == EditMode.EditClassify)
            {
                #region 分類情報編集

                // The OK state comes from comparing directly with the stored note and tag rather
                // than from isEdit. Retyping the original note and reselecting the original tag
                // disables OK again.
                if (this.ClassifyNote == ((Bookmark)this.Classify).Note &&
                    this.Classify.EventType == this.ClassifyTag)
                {
                    // 入力内容変更無しで不可
                    updEnabled = false;
                }
                else
                {
                    updEnabled = true;
                }

                #endregion
            }
            else if (this.Mode == EditMode.AddCaseFileNumber)
            {
                #region 案件追加

                // Any non-blank text is accepted with no format check, since RegexFromFormat is
                // not built in this mode.
                if (this.InputCaseFileNumber.Trim().Length > 0)
                {
                    // 未入力は不可
                    updEnabled = true;
                }

                #endregion
            }
            else if (this.Mode == EditMode.EditCaseFileNumber)
            {
                #region 案件編集
                // Needs non-blank text and isEdit, which cfnTextChanged sets when the trimmed
                // input differs from CaseFileNumber. Example: original "K-01" and input "K-01 "
                // trim to equal values, so isEdit is false and OK stays disabled.
                if (this.InputCaseFileNumber.Trim().Length > 0 &&
                            this.isEdit == true)
                {
                    // 書式から外れていても、修正してて、値が存在するなら、変更有り
                    updEnabled = true;
                }

                #endregion
            }

            return updEnabled;
        }

        /// <summary>
        /// 各UI部品の文言、値の設定を行います。
        /// </summary>
        public void SetInitialData()
        {
            // Must run first. In the classify modes it loads cfnrule and the regex through
            // changedClassifyTag, and getCfnDefaultData and cfnrule.Description below read them.
            this.InitializeComboBox();

            if (this.Mode == EditMode.AddClassify)
            {
                // AddClassify preloads the note from Classify, computes the watermark from the
                // rule for the default tag, and starts with an empty box.
                this.ClassifyNote = ((Bookmark)this.Classify).Note;
                this.CFNWaterMarkText = this.getCfnDefaultData();
                // Assigning through the property immediately recolors the box and re-evaluates OK.
                this.InputCaseFileNumber = string.Empty;
                this.CFNDescription = cfnrule.Description;
                isCfnEmpty = true;
            }
            else if (this.Mode == EditMode.EditClassify)
            {
                // EditClassify assigns no watermark here; the case-number box is disabled in this
                // mode by EnableControl.
                this.ClassifyNote = ((Bookmark)this.Classify).Note;
                this.InputCaseFileNumber = string.Empty;
                this.CFNDescription = string.Empty;
                isCfnEmpty = true;
            }
            else if (this.Mode == EditMode.AddCaseFileNumber)
            {
                this.ClassifyNote = string.Empty;
                // Adding a case number always shows the Required watermark, without any rule
                // lookup.
                this.CFNWaterMarkText = this.cfnTextRequired;
                this.InputCaseFileNumber = string.Empty;
                this.CFNDescription = string.Empty;
                isCfnEmpty = true;
            }
            else
            {
                this.ClassifyNote = string.Empty;
                // Reached for EditCaseFileNumber (and NONE). The box is preloaded with the stored
                // number, which starts isEdit at false, so OK stays disabled until the text
                // changes.
                this.InputCaseFileNumber = this.CaseFileNumber;
                this.CFNDescription = string.Empty;
                isCfnEmpty = true;
            }

            // Runs after the values above are final. SetColor's AddClassify branch reads
            // InputCaseFileNumber and isCfnEmpty, and both methods read the list count and the
            // rule state set by InitializeComboBox.
            this.EnableControl();
            this.SetColor();
        }

        /// <summary>
        /// コンボボックス初期化処理
        /// </summary>
        private void InitializeComboBox()
        {
            // Without a data container, this returns with ClassifyTagList, ClassifyTag and cfnrule
            // all left unset.
            if (FEUICommonData.dataContainer == null)
            {
                return;
            }

            // The case-file modes show no tag list, so no list is built and no rule is loaded for
            // them.
            if (this.Mode == EditMode.AddCaseFileNumber ||
                this.Mode == EditMode.EditCaseFileNumber)
            {
                return;
            }

            // 一覧の作成
            this.ClassifyTagList = new ObservableCollection<string>();
            // The list is a fresh collection filled from the container's tags, so adding the
            // classify's own tag below changes only this copy.
            foreach (string item in FEUICommonData.dataContainer.ClassifyTags)
            {
                this.ClassifyTagList.Add(item);
            }

            // 初期値取得
            string defItem = string.Empty;
            if (this.Mode == EditMode.AddClassify)
            {
                // Uses the container's default tag, or the first container tag when no default
                // classification or default tag is configured.
                defItem = FEUICommonData.dataContainer.DefaultClassify == null || string.IsNullOrEmpty(FEUICommonData.dataContainer.DefaultClassify.DefaultTag) ?
                    FEUICommonData.dataContainer.ClassifyTags[0] : FEUICommonData.dataContainer.DefaultClassify.DefaultTag;
            }
            else
            {
                // When editing, the current tag is selected and appended if it is no longer among
                // the container's tags, so the combo box can still show it.
                defItem = this.Classify.EventType;
                if (this.ClassifyTagList.Contains(this.Classify.EventType) == false)
                {
                    this.ClassifyTagList.Add(this.Classify.EventType);
                }
            }

            //INDEX検索
            int retIndex = 0;
            // Linear search for the default. If it is not found, retIndex stays 0. Example: tags
            // ["A","B"] with default "C" selects "A".
            for (int i = 0; i < this.ClassifyTagList.Count; i++)
            {
                if (this.ClassifyTagList[i] == defItem)
                {
                    retIndex = i;
                    break;
                }
            }

            // UI初期値設定
            this.ClassifyTag = this.ClassifyTagList[retIndex];
            // Called directly because setting ClassifyTag raises nothing. This loads the rule,
            // regex, watermark and colors for the initial tag.
            this.changedClassifyTag(this.ClassifyTag);
        }

        /// <summary>
        /// CaseFileNumberウォーターマークデータ取得
        /// </summary>
        /// <returns></returns>
        private string getCfnDefaultData()
        {
            // Stays empty when the rule is not required, so optional rules show no watermark.
            string ret = string.Empty;

            if (this.cfnrule.req == "y")
            {
                #region 必須登録

                // Outcomes, traced: no format gives Required at 0 numbers and OtherUsed otherwise.
                // With a format, 0 numbers gives Required, any registered number matching gives
                // OtherUsed, no match with Count >= max gives NoMore, and otherwise Required.
                // Example: format "[A-Z]{2}", numbers {"12"}, max 3 gives Required.
                if (string.IsNullOrEmpty(cfnrule.Format))
                {
                    // 書式設定なし
                    if (NumberList.Count == 0)
                    {
                        // 登録数ゼロ
                        ret = this.cfnTextRequired;
                    }
                    else
                    {
                        // 登録数1以上
                        ret = this.cfnTextOtherUsed;
                    }
                }
                else
                {
                    // 書式設定あり
                    if (NumberList.Count == 0)
                    {
                        // 登録数ゼロ
                        ret = this.cfnTextRequired;
                    }
                    else
                    {
                        // 書式に一致する登録済み番号の有無で判定
                        if (this.containsMatchFormat() == true)
                        {
                            ret = this.cfnTextOtherUsed;
                        }
                        else if (this.NumberList.Count >= this.CaseFileNoEntryMax)
                        {
                            ret = this.cfnTextNoMore;
                        }
                        else
                        {
                            ret = this.cfnTextRequired;
                        }
                    }
                }

                #endregion
            }

            return ret;
        }

        /// <summary>
        /// 候補中に書式設定したパターンが入っているかをBoolで返します。
        /// 入っている:true
        /// 入っていない:false
        /// </summary>
        /// <returns></returns>
        private bool containsMatchFormat()
        {
            bool ret = false;

            // createRegex is called only to test that the format compiles, and its result is
            // discarded. Matching uses the RegexFromFormat field, which changedClassifyTag and
            // classifyChanged set from the same format just before calling getCfnDefaultData.
            if (this.createRegex(this.cfnrule.Format) == null)
            {
                // 正規表現のコンパイル失敗
                return false;
            }

            try
            {
                // A null list counts as no match. The scan stops at the first registered number
                // that matches.
                if (this.NumberList != null)
                {
                    // 先頭から末尾まで、書式と、一致するパターンが有無の検査を行います。
                    foreach (string item in this.NumberList.Values)
                    {
                        if (this.RegexFromFormat.IsMatch(item))
                        {
                            // 一致(検査中断、true終了)
                            ret = true;
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any exception during matching also yields false, the same as no match.
                return false;
            }

            return ret;
        }

        /// <summary>
        /// 案件番号入力文字チェック
        /// </summary>
        private void checkRegularExpression()
        {
            // The length test uses the untrimmed text, while the match uses the trimmed text.
            // Without a regex or input, the color is left as it was.
            if (this.RegexFromFormat != null &&
                this.InputCaseFileNumber.Length > 0)
            {
                if (this.RegexFromFormat.IsMatch(this.InputCaseFileNumber.Trim()) == true)
                {
                    this.CFNForeColor = this.cfnNormalColor;
                }
                else
                {
                    this.CFNForeColor = this.cfnErrorColor;
                }
            }

            // The change notices are raised even when the color and OK state did not change.
            this.IsEnabledOKButton = this.EnableOKButton();
            this.RaisePropertyChanged("CFNForeColor");
            this.RaisePropertyChanged("IsEnabledOKButton");
        }

        #region EVENT処理

        /// <summary>
        /// 分類補足欄テキストボックス変更イベント
        /// </summary>
        /// <param name="text"></param>
        public void noteTextChanged(string text)
        {
            // The note is stored first so the comparison below sees the new text. Only
            // EditClassify re-evaluates OK on a note change.
            this.ClassifyNote = text;
            if (this.Mode == EditMode.EditClassify)
            {
                // 分類編集の独自対応用
                // CFN編集では、ここは通りません
                if (this.ClassifyNote == ((Bookmark)this.Classify).Note &&
                    this.Classify.EventType == this.ClassifyTag)
                {
                    this.isEdit = false;
                }
                else
                {
                    this.isEdit = true;
                }

                // EnableOKButton repeats the note and tag comparison itself, so isEdit is only
                // kept in step here.
                this.IsEnabledOKButton = this.EnableOKButton();
                this.RaisePropertyChanged("IsEnabledOKButton");
            }

            this.RaisePropertyChanged("ClassifyNote");
        }

        /// <summary>
        /// 案件番号テキストボックス変更前イベント
        /// </summary>
        /// <param name="text"></param>
        public void cfnTextChanged(string text)
        {
            // The setter already runs checkRegularExpression. The overload below repeats the
            // coloring with a trimmed test and updates isEdit and isCfnEmpty, and then this method
            // raises InputCaseFileNumber, which the setter does not.
            this.InputCaseFileNumber = text;

            this.cfnTextChanged();

            this.RaisePropertyChanged("InputCaseFileNumber");
        }

        /// <summary>
        /// 案件番号テキストボックス変更後イベント
        /// </summary>
        public void cfnTextChanged()
        {
            // Unlike checkRegularExpression, this tests the trimmed length, so whitespace-only
            // input leaves the color unchanged.
            if (this.RegexFromFormat != null &&
                this.InputCaseFileNumber.Trim().Length > 0)
            {
                if (this.RegexFromFormat.IsMatch(this.InputCaseFileNumber.Trim()) == true)
                {
                    this.CFNForeColor = this.cfnNormalColor;
                }
                else
                {
                    this.CFNForeColor = this.cfnErrorColor;
                }
            }

            // canEdit用処理
            if (this.Mode == EditMode.EditCaseFileNumber)
            {
                // Only EditCaseFileNumber tracks edits by text. Example: stored "K-01" and typed
                // "K-02" set isEdit to true.
                if (this.InputCaseFileNumber.Trim() == this.CaseFileNumber)
                {
                    this.isEdit = false;
                }
                else
                {
                    this.isEdit = true;
                }
            }

            // Whitespace-only input counts as empty, the same way EnableOKButton trims before
            // testing length.
            if (this.InputCaseFileNumber.Trim().Length == 0)
            {
                this.isCfnEmpty = true;
            }
            else
            {
                this.isCfnEmpty = false;
            }

            // OK is re-evaluated after isEdit and isCfnEmpty are updated, because the
            // EditCaseFileNumber branch reads isEdit.
            this.IsEnabledOKButton = this.EnableOKButton();
            this.RaisePropertyChanged("IsEnabledOKButton");
            this.RaisePropertyChanged("CFNForeColor");
        }

        /// <summary>
        /// 分類情報変更イベント
        /// </summary>
        public void classifyChanged()
        {
            // Same lookup as changedClassifyTag, but over the constructor's dataContainer copy and
            // keyed by the current ClassifyTag, which this method does not change.
            Info cfnRule = null;
            if (this.dataContainer.CFNRules != null &&
                this.dataContainer.CFNRules.HashBlock != null)
            {
                // 条件検索(分類タグの変化しかない)
                List<Info> info = new List<Info>(this.dataContainer.CFNRules.HashBlock);
                // Find returns the first rule whose clsname equals the tag, or null if none does.
                cfnRule = info.Find((item) => { return item.clsname == this.ClassifyTag; });
            }

            // With no matching rule, the tag is treated as optional with no format, so every later
            // rule check takes the optional, no-format path.
            if (cfnRule == null)
            {
                // 存在しないなら(エラー回避)
                this.cfnrule = new CFN();
                this.cfnrule.req = "n";
                this.cfnrule.Format = string.Empty;
                this.cfnrule.Example = string.Empty;
                this.cfnrule.Description = string.Empty;
            }
            else
            {
                this.cfnrule = cfnRule.CFN;
            }

            if (this.Mode == EditMode.AddClassify)
            {
                // cfn烈を初期化
                this.RegexFromFormat = this.createRegex(this.cfnrule.Format);
                // Stores the computed watermark in cfnTextDefault, not in CFNWaterMarkText, so the
                // displayed watermark is not changed here.
                this.cfnTextDefault = this.getCfnDefaultData();
                // Empty input, or input already flagged empty, gets the normal color and keeps
                // isCfnEmpty true.
                if (this.InputCaseFileNumber.Trim().Length == 0 || this.isCfnEmpty == true)
                {
                    this.CFNForeColor = this.cfnNormalColor;
                    this.isCfnEmpty = true;
                }
                else if (this.RegexFromFormat != null)
                {
                    if (this.RegexFromFormat.IsMatch(this.CaseFileNumber.Trim()) == true)
                    {
                        this.CFNForeColor = this.cfnNormalColor;
                    }
                    else
                    {
                        this.CFNForeColor = this.cfnErrorColor;
                    }
                }
                else
                {
                    this.CFNForeColor = this.cfnNormalColor;
                }

                this.CFNDescription = cfnrule.Description;
                // Marks the dialog as edited and recomputes all enabled states through
                // EnableControl rather than only the OK button.
                this.isEdit = true;
                this.EnableControl();
                this.RaisePropertyChanged("CFNForeColor");
                this.RaisePropertyChanged("CFNDescription");
            }
            else
            {
                // 警告等画像計算用処理
                if (this.ClassifyNote == ((Bookmark)this.Classify).Note &&
                    this.Classify.EventType == this.ClassifyTag)
                {
                    // In the other modes, only the edit flag and the OK state are refreshed; the
                    // rule loaded above is not applied to the box.
                    this.isEdit = false;
                }
                else
                {
                    this.isEdit = true;
                }

                this.IsEnabledOKButton = this.EnableOKButton();
                this.RaisePropertyChanged("IsEnabledOKButton");
            }
        }

        /// <summary>
        /// 分類登録・編集処理
        /// </summary>
        /// <param name="parameter"></param>
        private void registOrEdit(object parameter)
        {
            // Set before EnableControl so OK and Cancel are disabled before any save call runs.
            this.isPushOkButton = true;
            this.EnableControl();

            // At the limit with text typed, this returns without saving or setting DialogResult.
            // isPushOkButton stays true, so OK and Cancel remain disabled, while CloseCommand
            // still sets false.
            if (this.Mode == EditMode.AddClassify &&
                this._numberList.Count >= this.CaseFileNoEntryMax &&
                this.InputCaseFileNumber.Trim().Length > 0)
            {
                // 上限を越えて、
                // 案件番号に何かを入力している場合は、
                // 登録しない
                return;
            }

            if (this.Mode == EditMode.AddClassify)
            {
                this.Classify.EventType = this.ClassifyTag;
                ((Bookmark)this.Classify).Note = this.ClassifyNote;
                // AddClassify passes the untrimmed input, while both case-file modes below pass
                // trimmed text.
                string cfnNumber = this.InputCaseFileNumber;

                FEUICommonData.viewFunctions.AddClassify(this.Classify, cfnNumber);
            }
            else if (this.Mode == EditMode.EditClassify)
            {
                this.Classify.EventType = this.ClassifyTag;
                ((Bookmark)this.Classify).Note = this.ClassifyNote;
                // Tag and note are written into the same Classify object before it is handed to
                // UpdateClassify.
                FEUICommonData.viewFunctions.UpdateClassify(this.Classify);
            }
            else if (this.Mode == EditMode.AddCaseFileNumber)
            {
                FEUICommonData.viewFunctions.AddCaseFileNo(this.InputCaseFileNumber.Trim());
            }
            else
            {
                // EditCaseFileNumber
                FEUICommonData.viewFunctions.UpdateCaseFileNumber(this.InputCaseFileNumber.Trim(), this.CaseFileNumberID);
            }

            // BWCが機能停止!
            if (FEUICommonData.isCallerBWCUSB)
            {
                // Blocks the calling thread for 1000 ms before the result is published.
                System.Threading.Thread.Sleep(1000);
            }

            // Published only after the save call returns. If the call throws, DialogResult is not
            // set.
            this.DialogResult = true;
        }

        /// <summary>
        /// キャンセル処理
        /// </summary>
        /// <param name="parameter"></param>
        private void cancel(object parameter)
        {
            this.DialogResult = false;
        }

        /// <summary>
        /// 分類情報コンボボックス変更処理
        /// </summary>
        /// <param name="parameter"></param>
        private void changedClassifyTag(object parameter)
        {
            // A null or non-string parameter becomes an empty tag, which matches only a rule whose
            // clsname equals the empty string.
            this.ClassifyTag = parameter as string;
            if (this.ClassifyTag == null)
            {
                this.ClassifyTag = string.Empty;
            }

            Info cfnRule = null;
            // The trailing == true compares the bool result again, so this is the same as testing
            // that CFNRules is not null.
            if (FEUICommonData.dataContainer.CFNRules != null == true &&
                FEUICommonData.dataContainer.CFNRules.HashBlock != null)
            {
                // 条件検索(分類タグの比較しかない)
                List<Info> info = new List<Info>(FEUICommonData.dataContainer.CFNRules.HashBlock);
                cfnRule = info.Find((item) => { return item.clsname == this.ClassifyTag; });
            }

            if (cfnRule == null)
            {
                // 存在しないなら(エラー回避)
                this.cfnrule = new CFN();
                this.cfnrule.req = "n";
                this.cfnrule.Format = string.Empty;
                this.cfnrule.Example = string.Empty;
                this.cfnrule.Description = string.Empty;
            }
            else
            {
                this.cfnrule = cfnRule.CFN;
            }

            // Only AddClassify rebuilds the regex, watermark and description for the new tag. The
            // other modes only re-evaluate OK.
            if (this.Mode == EditMode.AddClassify)
            {
                // cfn烈を初期化
                this.RegexFromFormat = this.createRegex(this.cfnrule.Format);
                // Must follow the regex assignment, because containsMatchFormat inside
                // getCfnDefaultData matches against the RegexFromFormat field.
                this.CFNWaterMarkText = this.getCfnDefaultData();
                // Existing input is recolored against the new tag's format. Empty input, or a tag
                // without a usable regex, gets the normal color.
                if (this.InputCaseFileNumber == null || this.InputCaseFileNumber.Trim().Length == 0)
                {
                    this.CFNForeColor = this.cfnNormalColor;
                }
                else if (this.RegexFromFormat != null)
                {
                    if (this.RegexFromFormat.IsMatch(this.InputCaseFileNumber.Trim()) == true)
                    {
                        this.CFNForeColor = this.cfnNormalColor;
                    }
                    else
                    {
                        this.CFNForeColor = this.cfnErrorColor;
                    }
                }
                else
                {
                    this.CFNForeColor = this.cfnNormalColor;
                }

                this.CFNDescription = cfnrule.Description;
                // isEdit is set here, but the AddClassify branch of EnableOKButton does not read
                // it.
                this.isEdit = true;
                // EnableControl is used instead of only EnableOKButton, because the new rule can
                // change the OK state.
                this.EnableControl();
                this.RaisePropertyChanged("ClassifyTag");
                this.RaisePropertyChanged("CFNWaterMarkText");
                this.RaisePropertyChanged("CFNForeColor");
                this.RaisePropertyChanged("CFNDescription");
            }
            else
            {
                // For EditClassify, the OK state follows the comparison with the stored note and
                // tag, so selecting back the original tag can disable it.
                this.IsEnabledOKButton = this.EnableOKButton();
                this.RaisePropertyChanged("IsEnabledOKButton");
            }
        }

        /// <summary>
        /// 正規表現作成
        /// </summary>
        /// <param name="format"></param>
        /// <returns></returns>
        private Regex createRegex(string format)
        {
            // A null or empty format yields null, which callers treat as having no format to
            // check.
            if (string.IsNullOrEmpty(format))
            {
                return null;
            }

            // テキスト一致
            StringBuilder sb = new StringBuilder();

            // Adds anchors only where missing, so the whole input must match. Examples: "[0-9]{4}"
            // becomes "^[0-9]{4}$", "^AB" becomes "^AB$", and "a$" becomes "^a$".
            if (format.Substring(0, 1).CompareTo("^") != 0)
            {
                // 先頭に^を追加
                sb.Append("^");
            }

            sb.Append(format);

            if (format.Substring(format.Length - 1, 1).CompareTo("$") != 0)
            {
                // 末尾に$を追加
                sb.Append("$");
            }

            // Singleline lets "." also match a newline. A pattern that fails to compile throws
            // ArgumentException and yields null, which is treated the same as having no format.
            try
            {
                // オプションを追加する場合はRegexOptions.RightToLeft、OR文字("|")にて連結してください
                Regex regex = new Regex(sb.ToString(), RegexOptions.Singleline);
                return regex;
            }
            catch (ArgumentException)
            {
                // オブジェクトの生成失敗時の処理
                return null;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// ダイアログ終了処理
        /// </summary>
        /// <param name="parameter"></param>
        private void close(object parameter)
        {
            // Closing publishes the same false result as Cancel.
            this.DialogResult = false;
        }

        /// <summary>
        /// 画像と色をview表示と連動させる
        /// </summary>
        public void ChangeDayNightView()
        {
            // イメージの読み込み
            this.LoadImage();

            // 色の読み込み
            this.SetColor();

            // SetColor re-evaluates Mode, so a call after SetInitialData keeps the per-mode
            // backgrounds and case-number color. A call before it sets only the base brushes.
            return;
        }
        #endregion
    }
}
