/*
 * Runs the code-behind for a classification dialog that builds a ForceClassifyDialogViewModel as
 * its DataContext, fills three labels from ICVResource, and applies resource colors and bitmaps.
 * In design mode it stops right after InitializeComponent. It subscribes to FEUICommonData
 * broadcasts and unsubscribes when the window closes. A ChangedDayNightViewType broadcast
 * reapplies the template, images, button faces and colors, then asks the view model to redraw. The
 * case and note boxes are filtered twice: PreviewTextInput blocks rejected keystrokes, and
 * TextChanged strips disallowed characters and copies the result into the view model.
 */
#pragma warning disable 1591

namespace Lorvolin.PRIVATRA.ICV.APL.UI
{
    using Lorvolin.PRIVATRA.ICV.APFW.Core;
    using Lorvolin.PRIVATRA.ICV.APFW.Resource;
    using Lorvolin.PRIVATRA.ICV.APFW.UI;
    using Lorvolin.PRIVATRA.ICV.APL.UI.ViewModel;
    using Lorvolin.PRIVATRA.ICV.FE;
    using Lorvolin.PRIVATRA.ICV.FE.UI;
    using Lorvolin.PRIVATRA.ICV.FESDK;
    using Lorvolin.PRIVATRA.ICV.SDK;
    using Lorvolin.PRIVATRA.ICV.WPF.CustomControl;
    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;

    /// <summary>
    /// Interaction logic for ForceClassifyDialog.xaml
    /// </summary>
    [ParentView("ForceClassifyDialog")]
    [ViewModelAttribute("Lorvolin.PRIVATRA.ICV.APL.UI.ViewModel.ForceClassifyDialogViewModel")]
    public partial class ForceClassifyDialog : DialogViewBase
    {
        /// <summary>
        /// Broadcast callback registered with FEUICommonData, so it can be called from any thread;
        /// only ChangedDayNightViewType has an effect.
        /// </summary>
        public void BroadcastEvent(object sender, BroadcastEventType type, params object[] param)
        {

            // Off the UI thread, the same call is queued asynchronously on the dispatcher and this
            // call returns; the queued call passes this check and reaches the type test.
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.BeginInvoke(new System.Action(() => { BroadcastEvent(sender, type, param); }));
                return;
            }
            else if (type == BroadcastEventType.ChangedDayNightViewType)
            {
                ChangeDayNightView();
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ForceClassifyDialog()
        {
            this.InitializeComponent();

            //デザイナー使用時はviewmodelを使用しない
            if ((bool)DesignerProperties.IsInDesignModeProperty.GetMetadata(typeof(DependencyObject)).DefaultValue)
            {
                // In the designer the dialog keeps only what InitializeComponent built: no
                // resource text, colors, view model or broadcast subscription.
                return;
            }

            this.tagLabel.Text = ICVResource.GetString("ForceClassifyDialog.TagLabel");
            this.noteLabel.Text = ICVResource.GetString("ForceClassifyDialog.NoteLabel");
            this.caseLabel.Text = ICVResource.GetString("ForceClassifyDialog.CaseLable");
            // The TextChanged handlers and ChangeDayNightView cast DataContext to this view model
            // type and write through it.
            this.DataContext = new ForceClassifyDialogViewModel();

            // SetColor walks the logical tree, so it has to run after InitializeComponent has
            // built that tree.
            SetColor();
            LoadImage();
            SetButtonFace();

            //放送イベント受信登録
            FEUICommonData.BroadcastHandlerAdd(BroadcastEvent);
            // Pairs with the registration above so that FEUICommonData stops calling
            // BroadcastEvent once the window has closed.
            this.Closed += (s, ev) => FEUICommonData.BroadcastHandlerRemove(BroadcastEvent);

        }

        /// <summary>
        /// The broadcast handler is removed when the dialog is closed; the finalizer removes it too.
        /// </summary>
        ~ForceClassifyDialog()
        {
            FEUICommonData.BroadcastHandlerRemove(BroadcastEvent);
        }

        private void LoadImage()
        {
            // Also runs on every day/night change, so the drop-down image follows the resource set
            // that is current at that moment.
            this.tagComboBox.LoadBitmapSource("ComboBox.DropDown");
        }

        private void SetButtonFace()
        {
            this.okButton.LoadBitmapSource("ErrorDialog_OK");
            this.cancelButton.LoadBitmapSource("ErrorDialog_Cancel");
            this.NextButton.LoadBitmapSource("ClassifyDialog.SaveAndNext");
        }

        /// <summary>
        /// Sets the dialog background, then recurses through all logical descendants to color each
        /// supported control type.
        /// </summary>
        private void SetColor()
        {
            //ベース
            this.Background = new SolidColorBrush(ICVResource.GetColor("ErrorDialog.Back"));

            //ボタン
            this.SetColor(this);
        }

        /// <summary>
        /// YRVタッチUI色変更
        /// </summary>
        private void SetColor(DependencyObject obj)
        {
            try
            {
                // Depth-first walk: a child's own descendants are colored before the child itself.
                // Children that are not DependencyObjects, such as plain string content, are
                // skipped.
                foreach (object child in LogicalTreeHelper.GetChildren(obj))
                {
                    if (child is DependencyObject)
                    {
                        this.SetColor((DependencyObject)child);

                        // The type checks below are independent ifs rather than else-ifs, so a
                        // control that derives from more than one listed type receives every
                        // matching assignment, and later blocks win on shared properties.
                        TextBlock tb = child as TextBlock;
                        if (tb != null)
                        {
                            tb.Foreground = new SolidColorBrush(ICVResource.GetColor("LoginDialog.TitleText"));
                        }

                        TextBox txt = child as TextBox;
                        if (txt != null)
                        {
                            txt.Background = new SolidColorBrush(ICVResource.GetColor("LoginDialog.Back"));
                        }

                        Xceed.Wpf.Toolkit.WatermarkTextBox wtxt = child as Xceed.Wpf.Toolkit.WatermarkTextBox;
                        if (wtxt != null)
                        {
                            wtxt.Background = new SolidColorBrush(ICVResource.GetColor("LoginDialog.Back"));
                        }

                        FocusButton fb = child as FocusButton;
                        if (fb != null)
                        {
                            fb.NormalTextColor = new SolidColorBrush(ICVResource.GetColor("ButtonText"));
                            fb.DisableTextColor = new SolidColorBrush(ICVResource.GetColor("ButtonDisableText"));
                        }

                        ComboBoxEx2 cbx = child as ComboBoxEx2;
                        if (cbx != null)
                        {
                            cbx.Foreground = new SolidColorBrush(ICVResource.GetColor("LoginDialog.Text"));
                            cbx.Background = new SolidColorBrush(ICVResource.GetColor("LoginDialog.Back"));
                            cbx.ForeColorInDisabled = new SolidColorBrush(ICVResource.GetColor("LoginDialog.Text"));
                            cbx.BackColorInDisabled = new SolidColorBrush(ICVResource.GetColor("LoginDialog.Back"));
                        }

                        CheckBoxEx cbox = child as CheckBoxEx;
                        if (cbox != null)
                        {
                            cbox.Foreground = new SolidColorBrush(ICVResource.GetColor("LoginDialog.TitleText"));

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// YRVモード切替
        /// </summary>
        private void ChangeDayNightView()
        {
            // OnApplyTemplateのリソースを置き換え
            this.ApplyTemplate();

            //アイコン
            LoadImage();

            //ボタン
            SetButtonFace();

            // 色をセットする
            SetColor();

            // YRV再描画呼び出し
            (this.DataContext as ForceClassifyDialogViewModel).ChangeDayNightView();
        }

        /// <summary>
        /// テンプレートが変更したときに呼び出される。
        /// </summary>
        public override void OnApplyTemplate()
        {
            // Base processing runs first, then ChangeTemplateResource swaps in resources for the
            // applied template; ChangeDayNightView triggers this path through ApplyTemplate.
            base.OnApplyTemplate();
            this.ChangeTemplateResource();
        }

        private void caseTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Empty composition text is let through without blocking anything.
            if (string.IsNullOrEmpty(e.Text)) { return; }

            // Only the last character of the composed text is checked; for input "ab" only 'b' is
            // tested. Setting Handled cancels the whole input.
            if (!COMMON.UtilFunc.IsValidKeyPressForVpu(e.Text[e.Text.Length - 1], true))
            {
                e.Handled = true;
            }
        }

        private void noteTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            if (string.IsNullOrEmpty(e.Text)) { return; }

            // Same filter as the case box, except that an extra array holding a comma is passed to
            // IsValidKeyPressForVpu.
            if (!COMMON.UtilFunc.IsValidKeyPressForVpu(e.Text[e.Text.Length - 1], true, new char[] { ',' }))
            {
                e.Handled = true;
            }
        }

        private void Dialog_IsVisibleChanged(
            object sender,
            DependencyPropertyChangedEventArgs e)
        {
            // On becoming visible the window is activated; the unlock logic below runs only when
            // it becomes hidden.
            if (this.IsVisible)
            {
                this.Activate();
            }
            else
            {
                // Unlocking applies only when a data container exists and both IsVPU4000 and
                // IsUDEMode are true.
                if ((FEUICommonData.dataContainer != null 
                    && FEUICommonData.dataContainer.IsVPU4000
                    && FEUICommonData.dataContainer.IsUDEMode))
                {
                    // When the caller is not BWCUSB and the SDK is in ARCHIVE mode, the skip
                    // variant is called and the method returns, so the regular unlock below is not
                    // reached.
                    if (FEUICommonData.isCallerBWCUSB == false && FEUICommonData.dataContainer.GetSDKMode() == FEDef.DisplayMode.ARCHIVE)
                    {
                        // BWCFtpUploadの時((SDKModeがBWCでリクエスト元がBWCUSBじゃない時))はアンロック
                        ICVApplication.GetApi<IICVFEBaseControllerAPI>("ControllerProcess")
                                                                            .VpuControl_UIUnlockUDEUploadSkip();
                        return;
                    }

                    switch (ICVApplication.GetApi<IICVFEBaseControllerAPI>("ControllerProcess").VpuControl_UIUnlockUDEUpload())
                    {
                        //正常
                        case ResultCode.Success:
                        //アプリケーション使用中
                        case ResultCode.ClassifyInProgress:
                            break;
                    }
                }
            }
        }

        private void noteTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox tb = sender as TextBox;
            if (tb == null) { return; }

            // Writing tb.Text from inside TextChanged re-enters this handler when the cleaned text
            // differs; the nested call then cleans text that is already clean. The comma array is
            // passed here as it is in the note box's preview filter.
            tb.Text = COMMON.UtilFunc.RemoveIncorrectCharacterForVpu(tb.Text, new char[] { ',' });

            (this.DataContext as ForceClassifyDialogViewModel).ClassifyNote = tb.Text;
        }

        private void caseTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox tb = sender as TextBox;
            if (tb == null) { return; }

            // Same cleanup as the note box but without the extra character array, and the result
            // goes to CaseFileNumber instead of ClassifyNote.
            tb.Text = COMMON.UtilFunc.RemoveIncorrectCharacterForVpu(tb.Text);

            (this.DataContext as ForceClassifyDialogViewModel).CaseFileNumber = tb.Text;
        }
    }
}
#pragma warning restore 1591
