/*
 * A WPF dialog for archive classification that fills its labels, icons and colors from ICVResource
 * and passes filtered note and case text to an ArchiveClassifyDialogViewModel held as its
 * DataContext. The constructor subscribes BroadcastEvent to application-wide messages. A day/night
 * change message reruns the same template, image, button and color setup and then forwards the
 * change to the view model. Typed characters are checked one at a time in the PreviewTextInput
 * handlers. The TextChanged handlers filter the box's full text again before handing it on. In
 * design mode the constructor stops right after InitializeComponent, so no resources, view model
 * or subscription are set up in the designer.
 */
using System;
using System.Windows.Input;
using System.Windows.Controls;
using System.ComponentModel;
using System.Windows;
using System.Windows.Threading;
using Lorvolin.PRIVATRA.ICV.APFW.UI;
using Lorvolin.PRIVATRA.ICV.APL.UI.ViewModel;
using Lorvolin.PRIVATRA.ICV.FE;
using Lorvolin.PRIVATRA.ICV.FE.UI;
using Lorvolin.PRIVATRA.ICV.SDK;
using Lorvolin.PRIVATRA.ICV.APFW.Resource;
using System.Windows.Media;

namespace Lorvolin.PRIVATRA.ICV.APL.UI
{
    /// <summary>
	/// アーカイブ分類ダイアログ
	/// </summary>
	[ParentView("ArchiveClassifyDialog")]
    [ViewModel("Lorvolin.PRIVATRA.ICV.APL.UI.ViewModel.ArchiveClassifyDialogViewModel")]

    public partial class ArchiveClassifyDialog : DialogViewBase
    {
        #region メッセージブロードキャストイベントハンドラ

        /// <summary>
        /// Broadcasts can be raised from any thread. Off the UI thread, the method re-posts itself
        /// to the dispatcher with the same sender, type and parameters and returns at once. The
        /// switch therefore only runs on the dispatcher thread, where the re-posted call passes the
        /// access check.
        /// </summary>
        public void BroadcastEvent(object sender, BroadcastEventType type, params object[] param)
        {
            Dispatcher dis = this.Dispatcher;
            bool access = dis.CheckAccess();

            if (access == false)
            {
                // BeginInvoke is asynchronous, so the broadcaster does not wait for the dialog to
                // recolor.
                dis.BeginInvoke(new Action(() => { BroadcastEvent(sender, type, param); }));
                return;
            }

            // Only ChangedDayNightViewType is acted on. Any other broadcast type falls through and
            // is ignored.
            switch (type)
            {
                case BroadcastEventType.ChangedDayNightViewType:
                    //昼夜切替のメッセージ
                    ChangeDayNightView();
                    break;
            }
        }
        #endregion

        #region メソッド
        #region コンストラクタ

        /// <summary>
		/// コンストラクタ
		/// </summary>
		public ArchiveClassifyDialog()
        {
            //Initialize画面再描
            this.InitializeComponent();
            
            //プロパティの初期化
            //デザイナーモードであれば以降の処理は動かさない
            if ((bool)DesignerProperties.IsInDesignModeProperty.GetMetadata(typeof(DependencyObject)).DefaultValue)
                return;
            
            this.Title = ICVResource.GetString("ArchiveClassifyDialog.Title");
            this.tagLabel.Text = ICVResource.GetString("ArchiveClassifyDialog.TagLabel");
            this.noteLabel.Text = ICVResource.GetString("ArchiveClassifyDialog.NoteLabel");
            this.caseLabel.Text = ICVResource.GetString("ArchiveClassifyDialog.CaseLable");
            this.alartMessageTextBox.Text = ICVResource.GetString("ArchiveClassifyDialog.AlartMessageTextBox");
            this.alartMessageImage.Source = ICVResource.GetBitmapSource("ErrorDialog_Attention");
            
            // The TextChanged handlers and ChangeDayNightView cast DataContext straight to
            // ArchiveClassifyDialogViewModel. Any other object here would make them throw
            // InvalidCastException.
            this.DataContext = new ArchiveClassifyDialogViewModel();

            // SetColor walks the logical tree, which InitializeComponent has built by this point.
            SetColor();
            //画像取得
            LoadImage();
            //ボタン表示設定
            SetButtonFace();

            // This registration is removed when the dialog is closed.
            FEUICommonData.BroadcastHandlerAdd(BroadcastEvent);
            this.Closed += (s, ev) => FEUICommonData.BroadcastHandlerRemove(BroadcastEvent);
        }

        /// <summary>
		/// デストラクタ
		/// </summary>
		~ArchiveClassifyDialog()
        {
            FEUICommonData.BroadcastHandlerRemove(BroadcastEvent);
        }
        #endregion

        #region 表示関連
        
        /// <summary>
		/// 画像読込
		/// </summary>
		private void LoadImage()
        {
            //コンボボックスアイコン
            this.tagComboBox.LoadBitmapSource("ComboBox.DropDown");
        }

        /// <summary>
        /// ボタン表示設定
        /// </summary>
        private void SetButtonFace()
        {
            //OKボタン
            this.okButton.LoadBitmapSource("ErrorDialog_OK");
            //Cancelボタン
            this.cancelButton.LoadBitmapSource("ErrorDialog_Cancel");
        }

        /// <summary>
        /// 背景色設定
        /// </summary>
        private void SetColor()
        {
            // The window is not among its own logical children, so its background is set here. The
            // recursive overload then handles everything beneath it.
            this.Background = new System.Windows.Media.SolidColorBrush(
                ICVResource.GetColor("ErrorDialog.Back"));
            SetColor(this);

        }

        /// <summary>
        /// Depth-first walk of the logical tree. Each child is recursed into before its own type
        /// checks, so descendants are recolored before their parent. Children that are not
        /// DependencyObjects, such as plain string content, are skipped. One control can match more
        /// than one of the checks below, and every match assigns a new brush.
        /// </summary>
        private void SetColor(DependencyObject obj)
        {
            try
            {
                // LogicalTreeHelper yields logical children only. Elements generated inside
                // control templates are not reached by this walk.
                foreach (object child in LogicalTreeHelper.GetChildren(obj))
                {
                    if (child is DependencyObject)
                    {
                        SetColor((DependencyObject)child);
                        TextBlock textBlock = child as TextBlock;
                        if (textBlock != null)
                        {
                            textBlock.Foreground = new System.Windows.Media.SolidColorBrush(
                                ICVResource.GetColor("LoginDialog.TitleText"));
                        }

                        TextBox textBox = child as TextBox;
                        if (textBox != null)
                        {
                            textBox.Background = new System.Windows.Media.SolidColorBrush(
                                ICVResource.GetColor("LoginDialog.Back"));
                        }

                        Xceed.Wpf.Toolkit.WatermarkTextBox textWatermark = child as Xceed.Wpf.Toolkit.WatermarkTextBox;
                        if (textWatermark != null)
                        {
                            textWatermark.Background = new System.Windows.Media.SolidColorBrush(
                                ICVResource.GetColor("LoginDialog.Back"));
                        }

                        WPF.CustomControl.FocusButton focusButton = child as WPF.CustomControl.FocusButton;
                        if (focusButton != null)
                        {
                            focusButton.NormalTextColor = new System.Windows.Media.SolidColorBrush(
                                ICVResource.GetColor("ButtonText"));
                            focusButton.DisableTextColor = new System.Windows.Media.SolidColorBrush(
                                ICVResource.GetColor("ButtonDisableText"));
                        }

                        // The combo box gets separate colors for its enabled and disabled states.
                        // The disabled background uses a ConfigView key rather than a dialog key.
                        WPF.CustomControl.ComboBoxEx2 textComboBoxEx = child as WPF.CustomControl.ComboBoxEx2;
                        if (textComboBoxEx != null)
                        {
                            textComboBoxEx.Foreground = new System.Windows.Media.SolidColorBrush(
                                ICVResource.GetColor("LoginDialog.Text"));
                            textComboBoxEx.Background = new System.Windows.Media.SolidColorBrush(
                                ICVResource.GetColor("LoginDialog.Back"));
                            textComboBoxEx.ForeColorInDisabled = new System.Windows.Media.SolidColorBrush(
                                ICVResource.GetColor("LoginDialog.Text"));
                            textComboBoxEx.BackColorInDisabled = new System.Windows.Media.SolidColorBrush(
                                ICVResource.GetColor("ConfigView.ControlDisableBg"));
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
		/// 昼夜モード変更。素材変更
		/// </summary>
		public void ChangeDayNightView()
        {
            // ApplyTemplate builds the template's visual tree only if it is not yet built. Only in
            // that case does OnApplyTemplate, and with it ChangeTemplateResource, run.
            this.ApplyTemplate();

            //画像変更
            LoadImage();
            //ボタン表示設定
            SetButtonFace();
            // SetColor rereads every color key and replaces the brushes, so no existing brush is
            // modified in place. The view model is updated after the view.
            SetColor();
            ((ArchiveClassifyDialogViewModel)this.DataContext).ChangeDayNightView();
        }
        #endregion

        #region 継承メソッド
        /// <summary>
		/// リソースへ反映させるため
		/// </summary>
		public override void OnApplyTemplate()
        {
            // The base template handling runs first, then ChangeTemplateResource applies the
            // resources to the newly built template.
            base.OnApplyTemplate();
            base.ChangeTemplateResource();
        }
        #endregion
        #endregion

        #region コントロールイベント

        /// <summary>
        /// Only the last character of the composed text is checked. Setting Handled blocks the
        /// whole input from reaching the case box. Empty input is let through unchecked.
        /// </summary>
        private void caseTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            if (string.IsNullOrEmpty(e.Text))
            {
                return;
            }
                        
            if (!COMMON.UtilFunc.IsValidKeyPressForVpu(e.Text[e.Text.Length - 1], true))
            {
                e.Handled = true;
            }
        }

        private void noteTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            if (string.IsNullOrEmpty(e.Text))
            {
                return;
            }
            
            // Same check as the case box, with a comma passed as an extra character. What that
            // does to a typed comma is decided by IsValidKeyPressForVpu.
            if (!COMMON.UtilFunc.IsValidKeyPressForVpu(e.Text[e.Text.Length - 1], true, new char[] { ',' }))
            {
                e.Handled = true;
            }
        }
        /// <summary>
		/// ダイアログ表示が切り替わったときの処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Dialog_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Each time the dialog becomes visible it is activated. Becoming hidden does nothing.
            if (this.IsVisible)
            {
                this.Activate();
            }
        }
        /// <summary>
        /// noteTextBox_TextChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void noteTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // PreviewTextInput is not raised for pasted text, so the full box content is filtered
            // here as well. Only the filtered string goes to the view model; the text box keeps
            // its unfiltered text.
            string filteredString = COMMON.UtilFunc.RemoveIncorrectCharacterForVpu(this.noteTextBox.Text, new char[] { ',' });
            ((ArchiveClassifyDialogViewModel)this.DataContext).noteTextChanged(filteredString);
        }

        /// <summary>
        /// caseTextBox_TextChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void caseTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Same as the note box but without the comma argument. The result goes to
            // cfnTextChanged.
            string filteredString = COMMON.UtilFunc.RemoveIncorrectCharacterForVpu(this.caseTextBox.Text);
            ((ArchiveClassifyDialogViewModel)this.DataContext).cfnTextChanged(filteredString);
        }

        /// <summary>
        /// caseTextBox_KeyDown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void caseTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            //Enterキー入力時は処理しない
            if (e.Key == Key.Enter)
            {
                // Enter is marked handled so it does not bubble on to the dialog's key handling.
                // All other keys reach the dialog once, by bubbling.
                e.Handled = true;
            }
        }
        #endregion
    }
}
