/*
 * Runs a dialog that registers a classification tag with a note and, optionally, a case file
 * number through FEUICommonData.viewFunctions. The constructor reads the VPU version and the
 * shared data container, builds the title, images, colours and tag list, then picks a default tag,
 * which loads the CFN rule for that tag. On VPU versions Ver30 and later, every change to
 * CaseFileNumber or to the selected tag re-checks the rule's required flag and format regex to
 * recolour the input and enable OK and Next. saveAndNext registers one entry and resets the form
 * for another, while save registers and closes by setting DialogResult to true. Per-instance lists
 * stop the same tag-plus-note pair or the same number from being sent twice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Media;
using System.Windows;

using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.APFW.UI;
using Lorvolin.PRIVATRA.ICV.APFW.Resource;

using Lorvolin.PRIVATRA.ICV.SDK;
using Lorvolin.PRIVATRA.ICV.FESDK;

using Lorvolin.PRIVATRA.ICV.COMMON;

namespace Lorvolin.PRIVATRA.ICV.APL.UI.ViewModel
{
	public class ForceClassifyDialogViewModel : ViewModelBase
	{
		public ImageSource TitleNormalImage { get; set; }
		public ImageSource TitleDisabledImage { get; set; }

		private bool? dialogResult;
		/// <summary>
		/// Only save sets this to true, after a registration that did not fail with one of its two
		/// checked error codes; cancel and close set it to false. Change notification is raised on
		/// every set.
		/// </summary>
		public bool? DialogResult
		{
			get { return dialogResult; }
			private set
			{
				dialogResult = value;
				RaisePropertyChanged("DialogResult");
			}
		}

		/// <summary>
		/// ウィンドウ閉じるコマンド
		/// </summary>
		public DelegateCommand<object> CloseCommand { get; private set; }

        /// <summary>
        /// Read once in the constructor. All of the Ver30 behaviour uses &gt;= comparisons on it,
        /// so later versions take the same branches.
        /// </summary>
        private VpuType VpuVersion;
        private IICVFEBaseControllerAPI ctrlApiBase;
        /// <summary>
        /// True only while save or saveAndNext is running. EnableControl then disables OK, Next and
        /// Cancel together.
        /// </summary>
        private bool isPushOkButton;
        /// <summary>
        /// Starts at 1 and goes up only in saveAndNext. It is shown in the title. At 1 with ByTag
        /// classification, Close is hidden and Cancel is disabled. Next stays visible only while
        /// the count is below 3.
        /// </summary>
        private int classifyEntryCnt = 1; //仕掛章追加入力用
        /// <summary>
        /// Advanced only when a classification is registered under IsVer30_30Check. For example,
        /// the first entry is sent with bid "1" and the next with "2".
        /// </summary>
        private int bidValue = 1; //枝番の値（仕掛章追加入力用）
        private int cfnIdValue = 1; //建物ID（仕掛章追加入力用）
        /// <summary>
        /// Holds keys of tag + tab + note, for example "A\tx". saveAndNext adds a key only after a
        /// Success result. This list is separate from the public ClassifyTagList.
        /// </summary>
        private List<string> classifyTagList = new List<string>(); //分類タグ＋備考部分の重複チェックリスト（仕掛章追加入力用）
        /// <summary>
        /// Trimmed case numbers that were registered successfully. Besides the duplicate check, it
        /// decides which watermark getCfnDefaultData returns.
        /// </summary>
        private List<string> NumberList = new List<string>(); //ケースNo.の重複チェックリスト（仕掛章追加入力用）
        /// <summary>
        /// Stays null until changedClassifyTag runs on Ver30 or later. While it is null,
        /// EnableOKButton returns false.
        /// </summary>
        private CFN cfnrule = null;
        /// <summary>
        /// Anchored regex built by createRegex from cfnrule.Format. It is null when the format is
        /// empty or invalid, and every format check then treats the number as acceptable.
        /// </summary>
        private Regex RegexFromFormat;
        /// <summary>
        /// These two watermark strings are compared by value in EnableOKButton. When the watermark
        /// equals cfnTextOtherUsed, an empty number is allowed.
        /// </summary>
        private string cfnTextRequired;
        private string cfnTextOtherUsed;
        private Brush cfnErrorColor;
        private Brush cfnNormalColor;

		/// <summary>
		/// 閉じるボタンのVisibility用
		/// </summary>
		public Visibility VisibleCloseButton { get; set; }

		/// <summary>
		/// 各コントロールの有効時前景色
		/// </summary>
		public Brush ControlForeColorInEnabled { get; set; }

		/// <summary>
		/// 各コントロールの無効時前景色
		/// </summary>
		public Brush ControlForeColorInDisabled { get; set; }

		/// <summary>
		/// 各コントロールの無効時背景色
		/// </summary>
		public Brush ControlBackColorInDisabled { get; set; }

		/// <summary>
		/// WCAM有無チェックボックスラベル前景色
		/// </summary>
		public Brush WcamExistsForeColor { get; set; }

		/// <summary>
		/// Ver2.0機能OFF選択バージョンかの判断値取得用
		/// </summary>
		public bool IsVer20 { get; set; }

		/// <summary>
		/// Ver2.5機能OFF選択バージョンかの判断値取得用
		/// </summary>
		public bool IsVer25 { get; set; }

		/// <summary>
		/// タイトル文字列
		/// </summary>
		public string DialogTitle { get; set; }

		/// <summary>
		/// 分類タグのリスト
		/// </summary>
		public ObservableCollection<string> ClassifyTagList { get; set; }


		/// <summary>
		/// 選択中の分類タグ
		/// </summary>
		public string ClassifyTag { get; set; }

		/// <summary>
		/// 備考(Ver3.0用)
		/// </summary>
		public string ClassifyNote { get; set; }

		/// <summary>
		/// 透かし文字列(Ver3.0用)
		/// </summary>
		public string CFNWaterMarkText { get; set; }

		/// <summary>
		/// 透かし文字の色(Ver3.0用)
		/// </summary>
		public Brush CFNWaterMarkForeColor { get; set; }

		/// <summary>
		/// 通常文字の色(Ver3.0用)
		/// </summary>
		public Brush CFNForeColor { get; set; }

        private string caseFileNumber;
		/// <summary>
        /// ケースファイルナンバー(Ver3.0用)
		/// </summary>
		public string CaseFileNumber {
            get { return caseFileNumber;}
            set
            {
                caseFileNumber = value;
                checkRegularExpression();
            }
        }
		
		/// <summary>
		/// CASEFILENO.説明欄(Ver3.0用)
		/// </summary>
		public string CFNDescription { get; set; }

		/// <summary>
		/// WCAM有無チェックボックスのVisibility
		/// </summary>
		public Visibility VisibleWcamExists { get; set; }

		/// <summary>
		/// 次へボタンのVisibility
		/// </summary>
		public Visibility VisibleNextButton { get; set; }

		/// <summary>
		/// WCAM有無チェックの状態
		/// </summary>
		public bool WcamExists { get; set; }

		/// <summary>
		/// 次へボタン 有効/無効
		/// </summary>
		public bool IsEnabledNextButton { get; set; }

		/// <summary>
		/// 強制分類設定画面 OKボタン 有効/無効
		/// </summary>
		public bool IsEnabledOKButton { get; set; }

		/// <summary>
		/// 強制分類設定画面 キャンセル 有効/無効
		/// </summary>
		public bool IsEnabledCancelButton { get; set; }

		/// <summary>
		/// 次へボタンを押した際に呼ばれる
		/// </summary>
		public DelegateCommand<object> NextCommand { get; private set; }

		/// <summary>
		/// 分類追加入力を押した際に呼ばれる
		/// </summary>
		public DelegateCommand<object> AddClassifyCommand { get; private set; }

		/// <summary>
		/// 強制分類設定画面 キャンセルボタンを押した際に呼ばれる
		/// </summary>
		public DelegateCommand<object> CancelCommand { get; private set; }

		/// <summary>
		/// 分類タグのコンボボックスの値が変更された場合に呼ばれる
		/// </summary>
		public DelegateCommand<object> ChangedClassifyTagCommand { get; private set; }

		/// <summary>
		/// The order of steps matters. VpuVersion must be known before InitializeResource builds
		/// the title, and ctrlApiBase before setDefaultTag reads the remembered tag. CaseFileNumber
		/// must be non-null before setDefaultTag, because changedClassifyTag trims it.
		/// </summary>
		public ForceClassifyDialogViewModel()
		{
			// コマンドの割り当て
            NextCommand = new DelegateCommand<object>((obj) => saveAndNext(obj), (obj) => true);
			AddClassifyCommand = new DelegateCommand<object>((obj) => save(obj), (obj) => true);
			CancelCommand = new DelegateCommand<object>((obj) => cancel(obj), (obj) => true);
			CloseCommand = new DelegateCommand<object>((obj) => close(obj), (obj) => true);
			ChangedClassifyTagCommand = new DelegateCommand<object>((obj) => changedClassifyTag(obj), (obj) => true);
            VpuVersion = FEUICommonData.dataContainer.VpuVersion;
            IsVer20 = (VpuVersion == VpuType.Ver20);
            IsVer25 = (VpuVersion == VpuType.Ver25);
            ctrlApiBase = ICVApplication.GetApi<IICVFEBaseControllerAPI>("ControllerProcess");
			InitializeResource();
			LoadImage();
			SetColor();
			EnableControl();
			ShowControl();
            CaseFileNumber = string.Empty; //CASEFILENO初期値
            ClassifyNote = string.Empty; //備考初期値
            InitializeComboBox(); //分類タグリストセット
            setDefaultTag(); //ダイアログ表示時に選択されるリストのタグを記録
		}

        /// <summary>
        /// On Ver30 and later, the title gets the Additional resource formatted with the entry
        /// count, which is 1 here. saveAndNext rebuilds the title the same way with the new count.
        /// </summary>
        private void InitializeResource()
        {
            if (VpuVersion >= VpuType.Ver30)
            {
                StringBuilder titleBuf = new StringBuilder();
                titleBuf.Append(ICVResource.GetString("ForceClassifyDialog.Title"));
                titleBuf.Append(string.Format(ICVResource.GetString("ForceClassifyDialog.Title.Additional"), classifyEntryCnt.ToString()));
                DialogTitle = titleBuf.ToString();
            }
            else
            {
                DialogTitle = ICVResource.GetString("ForceClassifyDialog.Title");
            }
            cfnTextRequired = ICVResource.GetString("ArchiveClassifyDialog.CaseFileNumber.Required");//透かし初期値
            cfnTextOtherUsed = ICVResource.GetString("ArchiveClassifyDialog.CaseFileNumber.OhterUsed");//透かし初期値
        }

		/// <summary>
		/// Creates a new collection, not a cleared one, so a change notification is raised for the
		/// replaced reference.
		/// </summary>
		private void InitializeComboBox()
		{
			ClassifyTagList = new ObservableCollection<string>();
			foreach (string classifyTag in FEUICommonData.dataContainer.ClassifyTags)
			{
				ClassifyTagList.Add(classifyTag);
			}
			RaisePropertyChanged("ClassifyTagList");
		}

        /// <summary>
        /// On Ver30 and later, the first index equal to a non-empty DefaultClassify.DefaultTag wins
        /// and ends the loop. Otherwise the last index equal to the remembered LMem tag is kept,
        /// and index 0 is used if nothing matches. For example, with [A,B,C], remembered A and
        /// default C, the loop picks index 0 at i=0, then breaks at i=2, so C is selected. An empty
        /// list leaves cfnrule null.
        /// </summary>
        private void setDefaultTag()
        {
            if (ClassifyTagList.Count > 0)
            {
                int selectedTagIndex = 0;
                for (int i = 0; i < ClassifyTagList.Count; i++)
                {
                    if (VpuVersion >= VpuType.Ver30)
                    {
                        if (!String.IsNullOrEmpty(FEUICommonData.dataContainer.DefaultClassify.DefaultTag) &&
                            ClassifyTagList[i] == FEUICommonData.dataContainer.DefaultClassify.DefaultTag)
                        {
                            selectedTagIndex = i;
                            break;
                        }
                        else if (ClassifyTagList[i] == ctrlApiBase.LMem_Get_ForceClassify_Tag())
                        {
                            selectedTagIndex = i;
                        }
                    }
                    else
                    {
                        if (ClassifyTagList[i] == ctrlApiBase.LMem_Get_ForceClassify_Tag())
                        {
                            selectedTagIndex = i;
                        }
                    }
                }
                ClassifyTag = ClassifyTagList[selectedTagIndex];
                // Called directly so that the CFN rule, watermark, colour and button states are
                // ready for the initial tag before the dialog shows.
                changedClassifyTag(ClassifyTag);
            }
        }

		/// <summary>
		/// 画像取得
		/// </summary>
		private void LoadImage()
		{
			// Also called from ChangeDayNightView, so these resource keys are read again whenever
			// the day/night view switches.
			this.TitleNormalImage = ICVResource.GetBitmapSource("Frame.TitleBar_Normal");
			this.TitleDisabledImage = ICVResource.GetBitmapSource("Frame.TitleBar_Disable");
			RaisePropertyChanged("TitleNormalImage");
			RaisePropertyChanged("TitleDisabledImage");
		}

		/// <summary>
		/// Colorの設定
		/// </summary>
		private void SetColor()
		{
			// コントロール
			ControlForeColorInEnabled = new SolidColorBrush(ICVResource.GetColor("LoginDialog.Text"));
			ControlForeColorInDisabled = new SolidColorBrush(ICVResource.GetColor("LoginDialog.Text"));
			ControlBackColorInDisabled = new SolidColorBrush(ICVResource.GetColor("LoginDialog.Back"));
            // cfnErrorColor and cfnNormalColor are private and are not notified. They reach the
            // view only when assigned to CFNForeColor, which keeps its last brush until the next
            // check reassigns it.
            CFNWaterMarkForeColor = new SolidColorBrush(ICVResource.GetColor("ArchiveClassifyDialog.CaseFileNo.Text.Required"));
            cfnErrorColor = new SolidColorBrush(ICVResource.GetColor("ArchiveClassifyDialog.CaseFileNo.Text.Error"));
            cfnNormalColor = new SolidColorBrush(ICVResource.GetColor("LoginDialog.Text"));
            WcamExistsForeColor = new SolidColorBrush(ICVResource.GetColor("LoginDialog.TitleText"));

			RaisePropertyChanged("ControlForeColorInEnabled");
			RaisePropertyChanged("ControlForeColorInDisabled");
			RaisePropertyChanged("ControlBackColorInDisabled");
			RaisePropertyChanged("CFNWaterMarkForeColor");
			RaisePropertyChanged("WcamExistsForeColor");
		}

		/// <summary>
		/// コントロールの有効・無効処理
		/// </summary>
		private void EnableControl()
		{
            // Without a data container, no button state is changed or notified.
            if (FEUICommonData.dataContainer == null)
            {
                return;
            }
            var recs = FEUICommonData.dataContainer.RecordSettings;
            bool isEnabled = true;
            if (isPushOkButton)
            {
                isEnabled = false;
            }
            else
            {
                // On Ver30 and later the rule check alone decides. Earlier versions disable OK and
                // Next only when classification is ByTag and no tag is selected.
                if (VpuVersion  >= VpuType.Ver30)
                {
                    isEnabled = EnableOKButton();
                }
                else
                {
                    if ((recs != null) && (recs.ForceClassify == ForceClassifyType.ByTag) && string.IsNullOrEmpty(ClassifyTag))
                    {
                        isEnabled = false;
                    }
                }
            }

            IsEnabledNextButton = isEnabled;
            IsEnabledOKButton = isEnabled;

            isEnabled = true;
            if (isPushOkButton)
            {
                isEnabled = false;
            }
            else
            {
                // On the first ByTag entry Cancel is disabled, and ShowControl hides Close as
                // well. The dialog can then be left only by registering.
                if ((recs != null) && (recs.ForceClassify == ForceClassifyType.ByTag) && (this.classifyEntryCnt == 1))
                {
                    isEnabled = false;
                }
            }
            IsEnabledCancelButton = isEnabled;

            RaisePropertyChanged("IsEnabledNextButton");
            RaisePropertyChanged("IsEnabledOKButton");
            RaisePropertyChanged("IsEnabledCancelButton");
		}

        /// <summary>
        /// コントロールの有効・無効処理(OKボタン)
        /// </summary>
        private bool EnableOKButton()
        {
            if (cfnrule == null)
            {
                return false;
            }
            bool isEnabled = false;
            if (cfnrule.req == "y")
            {
                if (string.IsNullOrEmpty(cfnrule.Format))
                {
                    if (CaseFileNumber.Trim().Length == 0)
                    {
                        isEnabled = false;
                        if (CFNWaterMarkText == cfnTextOtherUsed)
                        {
                            isEnabled = true;
                        }
                    }
                    else
                    {
                        isEnabled = true;
                    }
                }
                else
                {
                    if ((CaseFileNumber.Trim().Length == 0) && (CFNWaterMarkText == cfnTextOtherUsed))
                    {
                        isEnabled = true;
                    }
                    else
                    {
                        // RegexFromFormat can be null here even though Format is set, when
                        // createRegex rejected the pattern; any non-empty number then passes.
                        if ((CaseFileNumber.Trim().Length > 0) && ((RegexFromFormat == null) || RegexFromFormat.IsMatch(CaseFileNumber.Trim())))
                        {
                            isEnabled = true;
                        }
                    }
                }
            }
            else
            {
                if (string.IsNullOrEmpty(cfnrule.Format))
                {
                    isEnabled = true;
                }
                else
                {
                    if ((CaseFileNumber.Trim().Length == 0) || (RegexFromFormat == null) || (RegexFromFormat.IsMatch(CaseFileNumber.Trim())))
                    {
                        isEnabled = true;
                    }
                }
            }

            return isEnabled;
        }

		/// <summary>
		/// コントロールの表示・非表示処理
		/// </summary>
		private void ShowControl()
		{
            bool isVisible;
            var recs = FEUICommonData.dataContainer.RecordSettings;
            isVisible = true;
            if ((recs != null) && (recs.ForceClassify == ForceClassifyType.ByTag) && (classifyEntryCnt == 1))
            {
                isVisible = false;
            }
            if(isVisible)
            {
                VisibleCloseButton = Visibility.Visible;
            }
            else
            {
                VisibleCloseButton = Visibility.Hidden;
            }

            // The WCAM checkbox appears only on the first entry on Ver30 and later, and each time
            // it is shown WcamExists is set back to true.
            if ((VpuVersion >= VpuType.Ver30) && (this.classifyEntryCnt == 1))
			{
				VisibleWcamExists = Visibility.Visible;
				WcamExists = true;
			}
			else
			{
				// 非表示
				VisibleWcamExists = Visibility.Collapsed;
			}
			// Next is visible while IsVer30_30Check holds and classifyEntryCnt is 1 or 2. After
			// the second successful saveAndNext the count is 3 and Next is hidden.
			if (FEUICommonData.dataContainer.IsVer30_30Check && (this.classifyEntryCnt < 3))
			{
				VisibleNextButton = Visibility.Visible;
			}
			else
			{
				VisibleNextButton = Visibility.Hidden;
			}
			RaisePropertyChanged("VisibleCloseButton");
			RaisePropertyChanged("VisibleWcamExists");
			RaisePropertyChanged("VisibleNextButton");
			RaisePropertyChanged("WcamExists");
		}

        /// <summary>
        /// 「CASEFILENO.」入力欄文字列の正規表現チェック
        /// </summary>
        private void checkRegularExpression()
        {
            if (VpuVersion >= VpuType.Ver30)
            {
                if (RegexFromFormat != null)
                {
                    if (CaseFileNumber.Length > 0)
                    {
                        if (RegexFromFormat.IsMatch(CaseFileNumber.Trim()))
                        {
                            CFNForeColor = cfnNormalColor;
                        }
                        else
                        {
                            CFNForeColor = cfnErrorColor;
                        }
                    }
                }
                // Next always follows OK here. This check does not look at isPushOkButton.
                IsEnabledOKButton = EnableOKButton();
                IsEnabledNextButton = IsEnabledOKButton;
                RaisePropertyChanged("CFNForeColor");
                RaisePropertyChanged("IsEnabledOKButton");
                RaisePropertyChanged("IsEnabledNextButton");
            }
        }

		/// <summary>
		/// ファイルナンバーを登録して次へ
		/// </summary>
		/// <param name="parameter"></param>
		private void saveAndNext(object parameter)
		{
            if (FEUICommonData.dataContainer.RecordSettings == null)
            {
                return;
            }
            string cTag = ClassifyTag; //分類タグ
			this.isPushOkButton = true;
			EnableControl();

            //備考と分類タグの重複チェック
            bool isRegistClassify = true;
            // The same tag and note again skips the classification, but a new case number can
            // still be sent through AddCaseFileNumber.
            if (this.classifyTagList.Contains(cTag + "\t" + this.ClassifyNote))
            {
                isRegistClassify = false;
            }
            //ケースNo.重複チェック
            bool isRegistCfn = true;
            // Empty and already-registered numbers are not sent.
            if (string.IsNullOrEmpty(this.CaseFileNumber.Trim()))
            {
                isRegistCfn = false;
            }
            else if (this.NumberList.Contains(this.CaseFileNumber.Trim()))
            {
                isRegistCfn = false;
            }

            Classify addInfo = null;
            int tryBidValue = this.bidValue;
            int tryCfnIdValue = this.cfnIdValue;
            //分類追加（分類タグ＋備考）
            if (isRegistClassify)
            {
                string bid = string.Empty;
                if (FEUICommonData.dataContainer.IsVer30_30Check)
                {
                    bid = this.bidValue.ToString();
                    tryBidValue++;
                }
                addInfo = new Classify(DateTime.UtcNow, cTag, ClassifyNote, null, null, bid);
            }

            // WCAMは指定された時のみ設定する
            bool isWcamExists = false;
            if (this.VisibleWcamExists == Visibility.Visible)
            {
                isWcamExists = WcamExists;
            }
            //CASEFILENO.（LMEM0920) CASEFILENO.を指定することは必須ではない
            string fileNumber = string.Empty;
            string cfnId = string.Empty;
            if (isRegistCfn)
            {
                fileNumber = this.CaseFileNumber.Trim();
                // Here cfnId is set whenever a number is registered. save sets it only under
                // IsVer30_30Check.
                cfnId = this.cfnIdValue.ToString();
                tryCfnIdValue++;
            }

            //分類追加
            ResultCode result = ResultCode.Success;
            if (isRegistClassify)
            {
                result = FEUICommonData.viewFunctions.ForceClassify(addInfo,
                    fileNumber, isWcamExists.ToString(), cfnId);
                // Stores the tag that setDefaultTag reads back through LMem_Get_ForceClassify_Tag
                // the next time the dialog opens.
                ctrlApiBase.LMem_Set_ForceClassify_Tag(addInfo.EventType);
            }
            else
            {
                if (isRegistCfn)
                {
                    result = FEUICommonData.viewFunctions.AddCaseFileNumber(fileNumber, cfnId);
                }
            }
            //追加成功した場合は内部保持している情報を更新
            if (result == ResultCode.Success)
            {
                this.bidValue = tryBidValue;
                this.cfnIdValue = tryCfnIdValue;
                if (isRegistClassify)
                {
                    classifyTagList.Add(cTag + "\t" + this.ClassifyNote);
                }
                if(isRegistCfn)
                {
                    NumberList.Add(this.CaseFileNumber.Trim());
                }
            }
            switch (result)
            {
                // On these two codes the title, note and number stay as entered, so the same entry
                // can be sent again with unchanged counters.
                case ResultCode.FMS_CMD_ERR:		// FMSエラー
                case ResultCode.DB_EXEC_ERR:		// データベース実行エラー
                    //正常に処理できなかった
                    break;
                default:
                    //分類タグ＋備考の登録のみ行い、次の入力画面を表示
                    this.classifyEntryCnt++;
                    StringBuilder titleBuf = new StringBuilder();
                    titleBuf.Append(ICVResource.GetString("ForceClassifyDialog.Title"));
                    titleBuf.Append(string.Format(ICVResource.GetString("ForceClassifyDialog.Title.Additional"), this.classifyEntryCnt.ToString()));
                    DialogTitle = titleBuf.ToString();
                    this.ClassifyNote = string.Empty; //備考を初期化
                    // Setting the property runs checkRegularExpression while isPushOkButton is
                    // still true. The watermark is computed after NumberList was updated above, so
                    // under req "y" it can switch to cfnTextOtherUsed.
                    this.CaseFileNumber = string.Empty; //CASEFILENO初期化
                    this.CFNWaterMarkText = getCfnDefaultData(); //CASEFILENO.入力欄の透かし文字列
                    break;
            }

			// Re-enables the buttons, then recomputes visibility from the new count. The WCAM
			// checkbox collapses after the first entry.
			isPushOkButton = false;
			EnableControl();
			ShowControl();
            
			RaisePropertyChanged("DialogTitle");
            RaisePropertyChanged("ClassifyNote");
			RaisePropertyChanged("CaseFileNumber");
            RaisePropertyChanged("CFNWaterMarkText"); 
		}

		/// <summary>
		/// 保存ボタンを押した際に呼ばれる
		/// </summary>
		/// <param name="parameter"></param>
		private void save(object parameter)
		{
			var recs = FEUICommonData.dataContainer.RecordSettings;
			if (recs == null)
			{
				return;
			}
			string cTag = ClassifyTag;
            if (string.IsNullOrEmpty(cTag))
            {
                // With ByText an empty tag is sent as "----". With ByTag the method logs and
                // returns before any registration or button change.
                if (recs.ForceClassify == ForceClassifyType.ByText)
                {
                    cTag = "----";
                }
                else if (recs.ForceClassify == ForceClassifyType.ByTag)
                {
                    // ここにきてはいけない(ボタンを非活性にするまたはダイアログを出さずに反映させる)
                    ICVApplication.AppLogger.Error("");
                    return;
                }
            }
			this.isPushOkButton = true;
			EnableControl();

            //備考と分類タグの重複チェック
            bool isRegistClassify = true;
            if (this.classifyTagList.Contains(cTag + "\t" + this.ClassifyNote))
            {
                isRegistClassify = false;
            }
            //ケースNo.重複チェック
            bool isRegistCfn = true;
            if (string.IsNullOrEmpty(this.CaseFileNumber.Trim()))
            {
                isRegistCfn = false;
            }
            else if (this.NumberList.Contains(this.CaseFileNumber.Trim()))
            {
                isRegistCfn = false;
            }


            Classify addInfo = null;
            string bid = string.Empty;
            //分類追加（分類タグ＋備考）
            if (isRegistClassify)
            {
                if (FEUICommonData.dataContainer.IsVer30_30Check)
                {
                    bid = this.bidValue.ToString();
                    this.bidValue++;
                }
                addInfo = new Classify(DateTime.UtcNow, cTag, ClassifyNote, null, null, bid);
            }

            // WCAMは指定された時のみ設定する
			bool isWcamExists = false;
			if (this.VisibleWcamExists == Visibility.Visible)
			{
				isWcamExists = WcamExists;
			}
            //CASEFILENO.（LMEM0920) CASEFILENO.を指定することは必須ではない
			string fileNumber = string.Empty;
            string cfnId = string.Empty;
            if (isRegistCfn)
            {
                fileNumber = this.CaseFileNumber.Trim();
                if (FEUICommonData.dataContainer.IsVer30_30Check)
                {
                    cfnId = this.cfnIdValue.ToString();
                    this.cfnIdValue++;
                }
            }

            //分類追加
            ResultCode result = ResultCode.Success;
            if (isRegistClassify)
            {
                result = FEUICommonData.viewFunctions.ForceClassify(addInfo,
                    fileNumber, isWcamExists.ToString(), cfnId);
                ctrlApiBase.LMem_Set_ForceClassify_Tag(addInfo.EventType);
            }
            else
            {
                if (isRegistCfn)
                {
                    result = FEUICommonData.viewFunctions.AddCaseFileNumber(fileNumber, cfnId);
                }
            }
			// Only these two codes keep the dialog open and re-enable the buttons. Any other
			// result, including the case where nothing was sent, sets DialogResult to true.
			switch (result)
			{
                case ResultCode.FMS_CMD_ERR:		// FMSエラー
                case ResultCode.DB_EXEC_ERR:		// データベース実行エラー                    
                    //正常に処理できなかったら強制分類を反映させない
                    isPushOkButton = false;
                    EnableControl();
                    return;
			}
            
			DialogResult = true;
        }

        /// <summary>
        /// キャンセルボタンを押した際に呼ばれる
        /// </summary>
        /// <param name="parameter"></param>
        private void cancel(object parameter)
        {
            //強制分類設定をキャンセルし、ウィンドウを閉じる。
            DialogResult = false;
        }

		/// <summary>
		/// 分類タグのコンボボックスのイベント処理
		/// </summary>
		/// <param name="parameter"></param>
		private void changedClassifyTag(object parameter)
		{
            ClassifyTag = parameter as string;
            if (ClassifyTag == null)
            {
                ClassifyTag = string.Empty;
            }

            if (VpuVersion >= VpuType.Ver30)
            {
                CFN cfnrule = null;
                Info CFNInfo = null;
                // List.Find returns the first Info whose clsname equals the tag. With no rules, or
                // no match, the fallback rule below is used.
                if ((FEUICommonData.dataContainer.CFNRules != null) &&
                    (FEUICommonData.dataContainer.CFNRules.HashBlock != null))
                {
                    var cfnList = new List<Info>(FEUICommonData.dataContainer.CFNRules.HashBlock);
                    CFNInfo = cfnList.Find(item => item.clsname == ClassifyTag);
                }
                if (CFNInfo == null)
                {
                    //指定の分類タグで条件が未設定だったらreqはnとしてcfnは白紙を表示する
                    cfnrule = new CFN();
                    cfnrule.req = "n";
                    cfnrule.Format = string.Empty;
                    cfnrule.Example = string.Empty;
                    cfnrule.Description = string.Empty;
                }
                else
                {
                    cfnrule = CFNInfo.CFN;
                }
                // The rule is built in a local and then stored in the field that EnableOKButton
                // and getCfnDefaultData read.
                this.cfnrule = cfnrule;

                // The regex is rebuilt before the watermark is computed, because
                // containsMatchFormat matches against this field.
                this.RegexFromFormat = createRegex(cfnrule.Format);
                this.CFNWaterMarkText = getCfnDefaultData(); //CASEFILENO.入力欄の透かし文字列

                // An empty input, or a rule with no usable regex, gets the normal colour.
                // Otherwise the trimmed text must match.
                if (this.CaseFileNumber.Trim().Length == 0)
                {
                    this.CFNForeColor = cfnNormalColor;
                }
                else
                {
                    if (this.RegexFromFormat != null)
                    {
                        if (this.RegexFromFormat.IsMatch(this.CaseFileNumber.Trim()))
                        {
                            this.CFNForeColor = cfnNormalColor;
                        }
                        else
                        {
                            this.CFNForeColor = cfnErrorColor;
                        }
                    }
                    else
                    {
                        this.CFNForeColor = cfnNormalColor;
                    }
                }
                this.CFNDescription = cfnrule.Description; //CASEFILENO.入力欄の説明文
            }
			RaisePropertyChanged("ClassifyTag");
            RaisePropertyChanged("CFNWaterMarkText");
            RaisePropertyChanged("CFNForeColor");
			RaisePropertyChanged("CFNDescription");
            // Re-evaluated for every tag change, on all versions.
            this.EnableControl();
		}

        /// <summary>
        /// 正規表現オブジェクト作成
        /// </summary>
        /// <param name="format">正規表現の文字列</param>
        /// <returns>正規表現の文字列から作成した正規表現オブジェクト、指定の文字列が不適切な場合はnull</returns>
        private Regex createRegex(string format)
        {
            if (string.IsNullOrEmpty(format))
            {
                return null;
            }
            StringBuilder strBuf = new StringBuilder();
            if (format.Substring(0, 1).CompareTo("^") != 0)
            {
                strBuf.Append("^");
            }
            strBuf.Append(format);
            if (format.Substring(format.Length - 1, 1).CompareTo("$") != 0)
            {
                strBuf.Append("$");
            }
            try
            {
                return new Regex(strBuf.ToString(), RegexOptions.Singleline);
            }
            catch (ArgumentException)
            {
                return null;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 分類タグの記載ルールに従った透かし文字列を作成する
        /// </summary>
        /// <returns>透かし文字</returns>
        private string getCfnDefaultData()
        {
            string watermark = string.Empty;
            if (cfnrule.req == "y")
            {
                if (string.IsNullOrEmpty(cfnrule.Format))
                {
                    //日本語文字列はそのまま透かし文字列として用いる
                    if (NumberList.Count == 0)
                    {
                        watermark = cfnTextRequired;
                    }
                    else
                    {
                        watermark = cfnTextOtherUsed;
                    }
                }
                else
                {
                    //必須時で書式が設定された場合
                    if (NumberList.Count == 0)
                    {
                        watermark = cfnTextRequired;
                    }
                    else
                    {
                        if (containsMatchFormat())
                        {
                            watermark = cfnTextOtherUsed;
                        }
                        else
                        {
                            watermark = cfnTextRequired;
                        }
                    }
                }
            }

            return watermark;
        }

        /// <summary>
        /// 書式に一致するケースNo.を含んでいるか検査する
        /// </summary>
        /// <returns>true：書式に一致するケースNo.を含んでいる、false：書式に一致するケースNo.を含んでいない</returns>
        private bool containsMatchFormat()
        {
            bool result = false;
            if (createRegex(cfnrule.Format) == null)
            {
                return false;
            }
            try
            {
                if (NumberList != null)
                {
                    foreach (string number in NumberList)
                    {
                        if (RegexFromFormat.IsMatch(number))
                        {
                            result = true;
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }

            return result;
        }

		/// <summary>
		/// 閉じるボタンを押した際に呼ばれる
		/// </summary>
		/// <param name="parameter"></param>
		private void close(object parameter)
		{
			// 閉じるだけ
			DialogResult = false;
		}

		/// <summary>
		/// 昼夜切替
		/// </summary>
		public void ChangeDayNightView()
		{
			LoadImage();
			SetColor();
		}
	}
}
