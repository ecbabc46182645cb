/*
 * Shows a modal dialog that asks whether classification should run now or later. The constructor
 * fills in the localized title and message, applies the theme colours and images through
 * InitialResource, and disables the Later button when the force flag is set. The same flag decides
 * which button gets focus once the window has loaded. Now hands
 * ShowForceClassifyDialog_NowAndNextProc(true) to a worker thread, which posts it back to the UI
 * dispatcher, and then closes the dialog; Later only closes it. A left-button press in the top 30
 * pixels lets the user drag the window.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Lorvolin.PRIVATRA.ICV.APFW.UI;
using Lorvolin.PRIVATRA.ICV.APFW.Resource;
using Lorvolin.PRIVATRA.ICV.SDK;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using System.Threading;

namespace Lorvolin.PRIVATRA.ICV.FE.UI.View.Dialog
{
    // MOD 2013.08.11 #4885 Add Start
    [ParentViewAttribute("ConfirmVideoClassifyDialog")]
    // MOD 2013.08.11 #4885 Add End
    /// <summary>
    /// ConfirmVideoClassifyDialog.xaml の相互作用ロジック
    /// </summary>
    public partial class ConfirmVideoClassifyDialog : DragControlWindow
    {
        /// <summary>
        /// 強制分類フラグ
        /// </summary>
        private bool IsForce
        {
            get;
            set;
        }

        #region -- 構築　--

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ConfirmVideoClassifyDialog(bool isForce)
        {
            // The flag is set first because both the constructor and the Loaded handler read it.
            this.IsForce = isForce;

            // InitializeComponent creates the named XAML elements (ConfirmMessage, LaterButton and
            // the rest), so none of them may be touched before this call.
            this.InitializeComponent();
			this.Title = ICVResource.GetString("ArchiveClassifyDialog.Message.NewVideoCreated.title");
            this.ConfirmMessage.Text = ICVResource.GetString("ArchiveClassifyDialog.Message.NewVideoCreated");

            // InitialResource is also called from ChangeDayNightView, so it sets every themed
            // brush and image again rather than assuming defaults.
            this.InitialResource();

            //強制分類の場合、「後で」は使用不可
            if (this.IsForce)
            {
                // A forced classification must offer no way to postpone it, so only Now remains
                // usable.
                this.LaterButton.IsEnabled = false;
            }
        }

        #endregion

        #region -- 内部メソッド --

        // クラシック/ベーシック切り替え対応 START
        /// <summary>
        /// Resource取得
        /// </summary>
        private void InitialResource()
        {
            // 背景六角形
            this.Background = new SolidColorBrush(ICVResource.GetColor("ErrorDialog.Back"));

            // ウィンドウのボーダー
            this.WindowBorder.BorderBrush = new SolidColorBrush(ICVResource.GetColor("CustomForm.Border"));

            // タイトルバーの背景
            ImageBrush tilteBack_ImageBrush = this.TitlePanelBorder.Background as ImageBrush;
            // The title panel background in XAML must be an ImageBrush; only its ImageSource is
            // replaced, because the `as` cast gives null for any other brush type.
            tilteBack_ImageBrush.ImageSource = ICVResource.GetBitmapSource("Frame.TitleBar_Normal");

            // ウィンドウのタイトル文字（新規証拠文が作成されました。）
            this.WindowTitle.Foreground = new SolidColorBrush(ICVResource.GetColor("LoginDialog.TitleText"));

            // メッセージ文字（解析処理を開始しますか？）
            this.ConfirmMessage.Foreground = new SolidColorBrush(ICVResource.GetColor("LoginDialog.TitleText"));

            // ボタン画像
            this.NowButton.LoadBitmapSource("ClassifyDialog.Now");
            this.LaterButton.LoadBitmapSource("ClassifyDialog.Later");
        }
        // クラシック/ベーシック切り替え対応 END
        #endregion

        #region -- イベントハンドラ --

        /// <summary>
        /// ロード完了イベント
        /// </summary>
        private void WindowViewBase_Loaded(object sender, RoutedEventArgs e)
        {
            //強制分類の場合は「実行」にフォーカスを当て
            if (this.IsForce)
            {
                // Focus follows the default choice: Now when classification is forced, Later
                // otherwise.
                this.NowButton.Focus();
            }
            //強制分類でない場合は「後で」にフォーカスを当て
            else
            {
                this.LaterButton.Focus();
            }
        }

        /// <summary>
        /// 「実行」クリックイベント
        /// </summary>
        private void NowButton_Click(object sender, RoutedEventArgs e)
        {
            // The worker thread only calls openForceClassify, which finds itself off the UI thread
            // and queues the real work on the dispatcher.
            Thread control = new Thread(this.openForceClassify);
            // The culture is set up before Start so that anything culture-dependent on the new
            // thread matches the UI.
            ICVUtil.SetupThreadCultureInfo(control);

            control.Start();
            
            // ポップアップを閉じる。
            FEUICommonData.CloseModalDialog(this);
        }

        /// <summary>
        /// 「後で」クリックイベント
        /// </summary>
        private void LaterButton_Click(object sender, RoutedEventArgs e)
        {
            // ポップアップを閉じる。
            FEUICommonData.CloseModalDialog(this);
        }

        /// <summary>
        /// 強制分類を開く
        /// </summary>
        private void openForceClassify()
        {
            // CheckAccess is false on the worker thread, so the method posts itself to the UI
            // dispatcher and returns; the posted call then passes this check and reaches the call
            // below exactly once.
            if (!Application.Current.Dispatcher.CheckAccess())
            {
                // UIスレッドに対して要求発行
                Application.Current.Dispatcher.BeginInvoke((Action)(() => { this.openForceClassify(); }));

                return;
            }
			// Runs only on the UI thread, because the dispatcher check above guarantees it.
			FEUICommonData.iStealthApp.ShowForceClassifyDialog_NowAndNextProc(true);
        }
        #endregion

        #region -- ResourceChange --
        // クラシック/ベーシック切り替え対応 START
        /// <summary>
        /// ResourcePathが変化した場合に呼び出される
        /// </summary>
        private void ChangeDayNightView()
        {
            // モードによるリソース変更
            this.InitialResource();
            // オーナー描画
            this.InvalidateVisual();
        }
        // クラシック/ベーシック切り替え対応 END
        #endregion

        #region -- オーバーライド --

        // ADD 2013.07.12 #4212
        /// <summary>
        /// マウス左ボタンクリック時
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            // 先にこれを呼んでおく
            base.OnMouseLeftButtonDown(e);

            // ボタンが押されていない場合は処理を抜ける
            if( e.ButtonState != MouseButtonState.Pressed )
            {
                // A press that is not in the Pressed state must not start DragMove, so the handler
                // stops here.
                return;
            }

            // クリック位置を取得
            Point pos = e.GetPosition(this);

            // 縦軸の上端から下端まで
            if (( pos.Y >= 0 && pos.Y <= 30 ))
            {
                // マウスドラッグによるウィンドウの移動
                this.DragMove();
            }
        }
        #endregion
    }
}
