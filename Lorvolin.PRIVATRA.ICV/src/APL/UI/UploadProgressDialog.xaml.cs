/*
 * Shows upload progress through an UploadProgressDialogViewModel that is created with this view
 * and holds the progress bar, event list, message, icon and button type. While loaded, the dialog
 * listens to FEUICommonData broadcasts: progress broadcasts set the bar and refresh the event list
 * with a remembered server address, and event-list broadcasts add a message and scroll to it. A
 * window-message hook records a close reason. The Closing handler uses that reason so that only
 * closes marked UserClosing notify WindowClosing and can be cancelled. Button clicks arrive
 * through OnViewNotify, which stores the result and closes the window directly, or, when NoClose
 * is set, only if ButtonClicked returns true.
 */
#pragma warning disable 1591

namespace Lorvolin.PRIVATRA.ICV.APL.UI
{
    using Lorvolin.PRIVATRA.ICV.APFW.Resource;
    using Lorvolin.PRIVATRA.ICV.APFW.UI;
    using Lorvolin.PRIVATRA.ICV.APL.UI.ViewModel;
    using Lorvolin.PRIVATRA.ICV.FE;
    using Lorvolin.PRIVATRA.ICV.FE.UI;
    using static Lorvolin.PRIVATRA.ICV.FE.UI.ErrorDialog;
    using Buttons = Lorvolin.PRIVATRA.ICV.FE.UI.ErrorDialog.Buttons;
    using Lorvolin.PRIVATRA.ICV.FESDK;
    using Lorvolin.PRIVATRA.ICV.SDK;
    using System;
    using System.Windows;
    using System.Windows.Interop;
    using System.Windows.Media;

    /// <summary>
    /// Interaction logic for UploadProgressDialog.xaml
    /// </summary>
    [ParentView("UploadProgressDialog")]
    public partial class UploadProgressDialog : DialogViewBase
    {

        #region フィールド

        /// <summary>
        /// False lets an OK-type result close the window at once; true hands the decision to the
        /// ButtonClicked event.
        /// </summary>
        private bool noClose = false;
        /// <summary>
        /// Last button result; written by OnViewNotify and reset to None by the Closing handler
        /// when a user close is cancelled.
        /// </summary>
        private ErrorDialogResult result = 0;
        #endregion

        #region デリゲート

        /// <summary>
        /// Receives the current result when a close marked UserClosing begins; subscribers run
        /// before the cancel decision is made.
        /// </summary>
        public delegate void WindowClosingEventHandler(ErrorDialogResult result);

        public delegate void WindowClosedEventHandler();

        //ボタンクリックイベント ハンドラー Delegate
        public delegate bool ButtonClickedEventHander(ErrorDialogResult result);

        #endregion

        #region イベント

        //画面クローズイベント
        public event WindowClosingEventHandler WindowClosing;

        //画面クローズイベント
        public event WindowClosedEventHandler WindowClosed;

        //ボタンクリックイベント
        public event ButtonClickedEventHander ButtonClicked;

        #endregion

        #region プロパティ

        /// <summary>
        /// 閲覧モードプロパティを取得または設定します。
        /// </summary>
        public bool TopVisibleMode
        {
            get;
            set;
        }

        /// <summary>
        /// 画面クローズ許可を取得または設定します。
        /// </summary>
        public bool NoClose
        {
            get
            {
                return this.noClose;
            }
            set
            {
                this.noClose = value;
            }
        }

        /// <summary>
        /// 結果を取得する。
        /// </summary>
        public ErrorDialogResult Result
        {
            get
            {
                return this.result;
            }
            set
            {
                this.result = value;
            }
        }

        /// <summary>
        /// デフォルトダイアログ結果を取得または設定する。
        /// </summary>
        public ErrorDialogResult DefaultDialogResult
        {
            // Passed to the view model's SetFocus from ActiveFocus and OnApplyTemplate to pick
            // which button gets focus.
            get;
            set;
        }

        /// <summary>
        /// 停止理由
        /// </summary>
        private ICVCloseReason CloseReason
        {
            // Written only by HwndSourceHook; until a matching message arrives it holds the enum's
            // default value.
            get;
            set;
        }

        /// <summary>
        /// Stays empty until a progress broadcast carries a second parameter; once set, later
        /// broadcasts do not replace it. The six-argument constructor passes its address straight
        /// to the view model without storing it here.
        /// </summary>
        private string UploadServerip_ = "";

        /// <summary>
        /// データコンテナ
        /// </summary>
        private IDataContainer dataContainer = null;
        #endregion

        #region メソッド
        /// <summary>
        /// 放送通知を受信する。
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="type">放送種別</param>
        /// <param name="param">パラメータ</param>
        public void BroadcastEvent(object sender, BroadcastEventType type, params object[] param)
        {
            var viewModel = this.DataContext as UploadProgressDialogViewModel;
            switch (type)
            {
                case BroadcastEventType.SetUploadProgressValue:
                    {
                        // The value sent to SetProgressBar starts as the bar's maximum, not the
                        // current progress. For example, with ProgressMaxValue 0 and a
                        // CardInfoVer25 whose EntryNumber is 12, SetProgressBar receives 12.
                        double currentValue = viewModel.ProgressMaxValue;
                        if (currentValue <= 0)
                        {
                            // Any exception here is swallowed, for example a null data container;
                            // currentValue then keeps the original maximum.
                            try
                            {
                                // UDE取り込みでプログレスバーの長さがゼロの時、SDカードの場合そのままスキップが続くとプログレスバーに表示されるファイル数が増えなくなる
                                this.dataContainer = FEUICommonData.dataContainer;
                                CardInfoVer25 cinfo = this.dataContainer.CardSlotInfo as CardInfoVer25;
                                if (cinfo != null)
                                {
                                    currentValue = cinfo.EntryNumber;
                                }
                            }
                            catch
                            {
                            }
                        }
                        viewModel.SetProgressBar(currentValue);
                        if (String.IsNullOrEmpty(UploadServerip_))
                        {
                            // Only the second parameter is read, and only when at least two are
                            // supplied; param[0] is not used for progress broadcasts.
                            if (param != null && param.Length >= 2)
                            {
                                UploadServerip_ =  (string)param[1];
                            }
                        }
                        // Called on every progress broadcast, even while the stored address is
                        // still empty.
                        viewModel.SetEventList(UploadServerip_);
                        break;
                    }
                case BroadcastEventType.UpdateUploadEventList:
                    if (param != null && param.Length > 0)
                    {
                        // UpdateEventList returns the entry to scroll to; a null or empty return
                        // means the list is not scrolled.
                        string latestMessage = viewModel.UpdateEventList((string)param[0]);
                        if (!string.IsNullOrEmpty(latestMessage))
                        {
                            listBox1.ScrollIntoView(latestMessage);
                        }
                    }
                    break;
                // Day/night broadcasts take no action in this handler.
                case BroadcastEventType.ChangedDayNightViewType:
                    break;
            }
        }

        #endregion

        #region コンストラクタ
        /// <summary>
        /// 初期化コンストラクタ
        /// </summary>
        public UploadProgressDialog()
        {
            this.InitializeComponent();
            // The view model receives a reference to this view; every later cast of DataContext
            // relies on this assignment.
            this.DataContext = new UploadProgressDialogViewModel(this);

            //リソースから文言を読む
            this.InitializeResource();
        }

        /// <summary>
        /// 初期化コンストラクタ
        /// </summary>
        /// <param name="title">ダイアログのタイトル</param>
        /// <param name="msg">メッセージ</param>
        /// <param name="button">ボタンのタイプ</param>
        /// <param name="icon">アイコンのタイプ</param>
        public UploadProgressDialog(string title, string msg, Buttons button, MessageBoxImage icon, int progressMax, string uploadServerip)
            : this()
        {
            // The chained this() call has already created the view model, so the cast here finds
            // it.
            var viewModel = this.DataContext as UploadProgressDialogViewModel;
            // progressMax sets the bar's range; progress broadcasts later pass values through the
            // same SetProgressBar call.
            viewModel.SetProgressBar(progressMax);
            viewModel.SetEventList(uploadServerip);

            this.ChangeStyle(title, msg, button, icon);
        }
        #endregion

        /// <summary>
        /// WindowsMessageを受け取るよう初期化する
        /// </summary>
        protected override void OnSourceInitialized(EventArgs e)
        {
            // Winodwodsのハンドル取得後に行えるWindowsのメッセージ処理用プロシージャの登録
            HwndSource hwndSource = HwndSource.FromVisual(this) as HwndSource;
            // OnSourceInitialized is the first point where the window's HwndSource exists, so the
            // hook can be attached here.
            hwndSource.AddHook(new HwndSourceHook(HwndSourceHook));

            base.OnSourceInitialized(e);
        }

        public IntPtr HwndSourceHook(
            IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // The hook returns zero and never sets handled, so every message still gets its normal
            // processing; it only records a close reason.
            IntPtr retValue = IntPtr.Zero;

            switch (msg)
            {
                // For message 0x0010 the reason depends on FEUICommonData.isExit: when it is set
                // the close is treated as code-initiated, otherwise as UserClosing.
                case 0x0010:
                    if (FEUICommonData.isExit)
                    {
                        this.CloseReason = ICVCloseReason.ICVFormClosing_Code;
                    }
                    else
                    {
                        this.CloseReason = ICVCloseReason.UserClosing;
                    }
                    break;

                case 0x0112:
                    // Masking with 0xFFF0 ignores the low four bits, so a wParam of 0xF062 gives
                    // 0xF062 & 0xFFF0 = 0xF060 and counts as UserClosing.
                    if ((this.LOWORD((int)wParam) & 0xFFF0) == 0xF060)
                    {
                        this.CloseReason = ICVCloseReason.UserClosing;
                    }
                    break;
                default:
                    break;
            }

            return retValue;
        }

        private int LOWORD(int wPrm)
        {
            // Keeps bits 0 to 15; for example 0x1F060 becomes 0xF060.
            return wPrm & 0xFFFF;
        }

        /// <summary>
        /// Initialize the view resource.
        /// </summary>
        private void InitializeResource()
        {
            this.label2.Text = ICVResource.GetString("Msg.Upload.Progress");
            this.label3.Text = ICVResource.GetString("Msg.Upload.Note");
            // Colors are applied before the progress image; both are reloaded by
            // ChangeDayNightView.
            this.setColor();
            setImage();
        }

        /// <summary>
        /// Set the color.
        /// </summary>
        private void setColor()
        {
            //ベース
            this.Background = new SolidColorBrush(ICVResource.GetColor("ErrorDialog.Back"));
            // All text elements share the ErrorDialog.Text color, and the list box background
            // matches the dialog's.
            this.dialogMessage.Foreground = new SolidColorBrush(ICVResource.GetColor("ErrorDialog.Text"));
            this.label1.Foreground = new SolidColorBrush(ICVResource.GetColor("ErrorDialog.Text"));
            this.label2.Foreground = new SolidColorBrush(ICVResource.GetColor("ErrorDialog.Text"));
            this.label3.Foreground = new SolidColorBrush(ICVResource.GetColor("ErrorDialog.Text"));
            this.listBox1.Foreground = new SolidColorBrush(ICVResource.GetColor("ErrorDialog.Text"));
            this.listBox1.Background = new SolidColorBrush(ICVResource.GetColor("ErrorDialog.Back"));
            this.progressBarEx1.Background = new SolidColorBrush(ICVResource.GetColor("OfficerInfoSubView.ControlBg"));
        }

        /// <summary>
        /// ProgressBarの色設定
        /// </summary>
        private void setImage()
        {

            // The progress bar's Foreground becomes an ImageBrush built from a resource bitmap
            // instead of a solid color.
            ImageBrush myBrush = new ImageBrush(ICVResource.GetBitmapSource("PropertyView.ProgressBar"));
            this.progressBarEx1.Foreground = myBrush;
        }

        /// <summary>
        /// スタイルを更新する
        /// </summary>
        /// <param name="title">ダイアログのタイトル</param>
        /// <param name="msg">メッセージ</param>
        /// <param name="button">ボタンのタイプ</param>
        /// <param name="icon">アイコンのタイプ</param>
        public void ChangeStyle(string title, string msg, Buttons button, MessageBoxImage icon)
        {
            // タイトル設定
            this.Title = title;

            var viewModel = this.DataContext as UploadProgressDialogViewModel;

            // メッセージ設定
            viewModel.DialogMessage = msg;

            // アイコン設定
            viewModel.IconImage = icon;

            // ボタン設定
            viewModel.ButtonType = button;

            // If the template has already been applied, the new values are pushed into it now;
            // otherwise OnApplyTemplate does this later.
            if (this.Template != null)
            {
                viewModel.ChangePropertyInTemplate();
            }

            // Focus is set only when the template exists; otherwise OnApplyTemplate and
            // ContentRendered set it later.
            this.ActiveFocus();
        }

        /// <summary>
        /// アクティブフォーカス
        /// </summary>
        public void ActiveFocus()
        {
            var viewModel = this.DataContext as UploadProgressDialogViewModel;
            // Both guards are needed because this runs from ChangeStyle, possibly before any
            // template is applied.
            if (viewModel != null && this.Template != null)
            {
                viewModel.SetFocus(this.DefaultDialogResult);
            }
        }

        /// <summary>
        /// YRVモード切替
        /// </summary>
        public void ChangeDayNightView()
        {
            // リソースのセット
            this.setColor();
            // Resources are reloaded first, then the view model redraws, and the template is
            // reapplied last.
            this.setImage();

            // YRV再描画呼び出し
            (this.DataContext as UploadProgressDialogViewModel).ChangeDayNightView();

            // OnApplyTemplateのリソースを置き換え
            this.ApplyTemplate();
        }

        /// <summary>
        /// 親Viewからメッセージを受け取る。
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="args">メッセージ</param>
        public override void OnViewNotify(Navigator sender, ViewNotifyEventArgs args)
        {
            // Only "ButtonClick" is handled; Paramters must be an object array whose first element
            // is an ErrorDialogResult.
            if (args.Msg == "ButtonClick")
            {
                ErrorDialogResult epmResult = (ErrorDialogResult)((object[])args.Paramters)[0];
                this.result = epmResult;

                // Cancel closes with the Closing handler still attached, so if CloseReason is
                // UserClosing, WindowClosing is notified, result is reset to None and the close is
                // cancelled.
                if (this.result == ErrorDialogResult.Cancel)
                {
                    //取消の場合
                    this.Close();
                }
                else
                {
                    //OK防止オプションが無効の場合
                    if (this.noClose == false)
                    {
                        // Detaching the handler around Close skips the WindowClosing notification
                        // and its cancel logic. Re-attaching keeps exactly one subscription if the
                        // window stays open.
                        this.Closing -= this.ErrorDialog_FormClosing;
                        this.Close();
                        this.Closing += this.ErrorDialog_FormClosing;
                    }
                    else
                    {
                        //ボタンクリックイベント の実行
                        if (this.ButtonClicked != null)
                        {
                            // A true return allows the close; with several subscribers only the
                            // last one's return value counts. With no subscribers nothing happens
                            // and the window stays open.
                            if (this.ButtonClicked(epmResult))
                            {
                                this.Closing -= this.ErrorDialog_FormClosing;

                                this.Close();

                                this.Closing += this.ErrorDialog_FormClosing;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// FormLoadイベントメソッド
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        private void ErrorDialog_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // The subscription is made when the window loads and removed in
                // ErrorDialog_Closed; failures in either step are ignored.
                FEUICommonData.BroadcastHandlerAdd(BroadcastEvent);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// FormClosingイベントメソッド
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        private void ErrorDialog_FormClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // ウィンドウのクローズイベント発生時（ユーザ操作によるクローズ時のみ）
            if (this.CloseReason == ICVCloseReason.UserClosing)
            {
                // Example: a user close after Cancel sends Cancel to subscribers, resets result to
                // None and keeps the window open. Any other result closes normally after
                // notification. With no subscribers nothing is cancelled.
                if (null != this.WindowClosing)
                {
                    // 外部に通知（ 外部ではOK押下時には残すファイルのチェック処理を行う）
                    this.WindowClosing(this.result);

                    // キャンセルボタン押下の場合
                    if (this.result == ErrorDialogResult.Cancel)
                    {
                        // 結果リセット
                        this.result = ErrorDialogResult.None;

                        // ウィンドウを閉じない
                        e.Cancel = true;
                    }
                }
            }
        }

        /// <summary>
        /// ダイアログ表示時のActiveにフォーカス設定
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        private void ErrorDialog_ContentRendered(object sender, EventArgs e)
        {
            // By the time content is rendered the template is in place, so ActiveFocus can apply
            // DefaultDialogResult.
            this.ActiveFocus();
        }

        /// <summary>
        /// Closeイベントメソッド
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        private void ErrorDialog_Closed(object sender, EventArgs e)
        {
            try
            {
                // Removed before WindowClosed is raised, so subscribers to WindowClosed no longer
                // receive broadcasts through this dialog.
                FEUICommonData.BroadcastHandlerRemove(BroadcastEvent);
            }
            catch (Exception)
            {
            }

            if (null != this.WindowClosed)
            {
                this.WindowClosed();
            }
        }

        /// <summary>
        /// 画面CloseイベントOverride
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        protected override void OnClosed(EventArgs e)
        {
            // FromVisual can return null once the window is gone, hence the check before removing
            // the hook.
            HwndSource hwndSource = HwndSource.FromVisual(this) as HwndSource;
            if (hwndSource != null)
            {
                hwndSource.RemoveHook(new HwndSourceHook(this.HwndSourceHook));
            }

            base.OnClosed(e);
        }

        /// <summary>
        /// テンプレートが変更したときに呼び出される。
        /// </summary>
        public override void OnApplyTemplate()
        {
            // Template resources are swapped first; focus and template-bound properties follow
            // only once a view model exists.
            base.OnApplyTemplate();
            this.ChangeTemplateResource();

            var viewModel = this.DataContext as UploadProgressDialogViewModel;
            if (viewModel != null && this.Template != null)
            {
                viewModel.SetFocus(this.DefaultDialogResult);
                viewModel.ChangePropertyInTemplate();
            }
        }

        /// <summary>
        /// 終了ダイアログのボタンが押された時の処理
        /// </summary>
        /// <returns>ボタンの押し分け：True：OK、False：NG</returns>
        public ErrorDialogResult exitDialogOpen()
        {
            string caption = ICVResource.GetString("MessageBoxTitle");
            string messageText = ICVResource.GetString("Msg.Upload.Cancel");
            // Shows a modal OK/Cancel confirmation with OK as the default and returns whichever
            // result the user chose.
            ErrorDialogResult result = ErrorDialog.Show(caption, messageText, Buttons.OKCancel,
                                                        MessageBoxImage.Information, ErrorDialogResult.OK);
            return result;
        }
    }
}
#pragma warning restore 1591
