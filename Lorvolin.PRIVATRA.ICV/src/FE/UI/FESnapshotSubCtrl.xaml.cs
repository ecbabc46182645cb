/*
 * Builds the snapshot list sub-view and keeps its text input limited to accepted characters. The
 * constructor assigns a FESnapshotSubCtrlViewModel as DataContext, fills in localized captions,
 * then applies colors and images. Note text is filtered in two stages: PreviewTextInput blocks a
 * rejected typed character, and InputFieldChanged strips rejected characters from the whole text
 * before passing it to the view model. List selection and mouse down/up on the list are forwarded
 * to the view model, which turns snapshot time editing off on press and back on on release.
 * ChangeButtonImageDayNight re-runs the image and color setup.
 */
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.APFW.Resource;
using Lorvolin.PRIVATRA.ICV.APFW.UI;
using Lorvolin.PRIVATRA.ICV.FE.UI.ViewModel;
using Lorvolin.PRIVATRA.ICV.SDK;
using Lorvolin.PRIVATRA.ICV.WPF.CustomControl;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Lorvolin.PRIVATRA.ICV.FE.UI
{
    /// <summary>
    /// Property view's Snapshot list sub-view
    /// </summary>
    public partial class FESnapshotSubCtrl : ControlViewBase
    {

        #region "Function"

        /// <summary>
        /// Class constructor
        /// </summary>
        public FESnapshotSubCtrl()
        {
            InitializeComponent();

            // In the designer the constructor stops after InitializeComponent, so no view model,
            // localized text, colors or images are set up there.
            if ((bool)DesignerProperties.IsInDesignModeProperty.GetMetadata(typeof(DependencyObject)).DefaultValue)
            {
                return;
            }

            // This must run before setColor, which casts DataContext to FESnapshotSubCtrlViewModel
            // and calls its setColor, so the cast would fail on a null DataContext.
            this.DataContext = new FESnapshotSubCtrlViewModel();
            snapshotListGroupBox.Header = ICVResource.GetString("SnapshotSubView.snapshotListGroupBox");
            noteLabel.Text = ICVResource.GetString("SnapshotSubView.noteLabel");

            // When isAVViewer is true these three buttons get no localized text here, and setImage
            // gives apply and cancel their own PropertyView bitmaps instead of the shared
            // ShortButton image.
            if (FEUICommonData.isAVViewer == false)
            {
                emailButton.Content = ICVResource.GetString("SnapshotSubView.Email");
                applyButton.Content = ICVResource.GetString("ArchiveBookmarkSubView.Apply");
                cancelButton.Content = ICVResource.GetString("ArchiveBookmarkSubView.Cancel");
            }

            // Colors are applied before images, and ChangeButtonImageDayNight repeats both steps
            // in the reverse order.
            this.setColor();

            this.setImage();
        }

        public override void OnViewOpen(ViewChangeEventArgs args)
        {
            ICVApplication.AppLogger.Trace("");
        }

        public override void OnViewNotify(Navigator sender, ViewNotifyEventArgs args)
        {

        }

        /// <summary>
        /// Set page color
        /// </summary>
        private void setColor()
        {
            // The background is set before the tree walk because each GroupBoxEx found in the walk
            // copies this.Background.
            this.Background = new SolidColorBrush(ICVResource.GetColor("PropertyView.SubViewBg"));

            // Recursive pass that restyles every matching control in the logical tree below this
            // view.
            this.setColor(this);

            ((FESnapshotSubCtrlViewModel)this.DataContext).setColor();
        }

        private void setColor(DependencyObject obj)
        {
            try
            {
                // Logical children can include non-DependencyObject content such as strings, and
                // the type check below skips those.
                foreach (var child in LogicalTreeHelper.GetChildren(obj))
                {
                    if (child is DependencyObject)
                    {
                        // The child's subtree is styled before the child itself, so the walk is
                        // depth-first with a parent styled after its descendants.
                        this.setColor((DependencyObject)child);

                        var textBlock = child as TextBlock;
                        if (textBlock != null)
                        {
                            textBlock.Foreground = new SolidColorBrush(ICVResource.GetColor("PropertyView.LabelText"));
                        }

                        var textBox = child as TextBox;
                        if (textBox != null)
                        {
                            // The text box background key depends on isAVViewer: TextBg when it is
                            // true, ControlBg otherwise.
                            if (FEUICommonData.isAVViewer == true) //AVビューワ
                            {
                                textBox.Background = new SolidColorBrush(ICVResource.GetColor("ArchiveOperationView.TextBg"));
                            }
                            else
                            {
                                textBox.Background = new SolidColorBrush(ICVResource.GetColor("ArchiveOperationView.ControlBg"));
                            }
                        }

                        var groupBoxEx = child as GroupBoxEx;
                        if (groupBoxEx != null)
                        {
                            groupBoxEx.Foreground = new SolidColorBrush(ICVResource.GetColor("PropertyView.LabelText"));
                            // Reuses the view's own background brush, so the group box blends into
                            // the sub-view background.
                            groupBoxEx.Background = this.Background;
                            groupBoxEx.LineColorInHighlighted = new SolidColorBrush(ICVResource.GetColor("PropertyView.GroupBoxHighlightLine"));
                            groupBoxEx.LineColorInShaded = new SolidColorBrush(ICVResource.GetColor("PropertyView.GroupBoxShadeLine"));
                        }

                        var btnCtrl = child as FocusButton;
                        if (btnCtrl != null)
                        {
                            btnCtrl.NormalTextColor = new SolidColorBrush(ICVResource.GetColor("ButtonText"));
                            btnCtrl.DisableTextColor = new SolidColorBrush(ICVResource.GetColor("ButtonDisableText"));
                        }

                        var listBoxCtrl2 = child as ListBoxEx2;
                        if (listBoxCtrl2 != null)
                        {
                            listBoxCtrl2.Foreground = new SolidColorBrush(ICVResource.GetColor("ArchiveOperationView.ControlNormalText"));
                            listBoxCtrl2.Background = new SolidColorBrush(ICVResource.GetColor("ArchiveOperationView.ControlBg"));
                            listBoxCtrl2.SelectTextColor = new SolidColorBrush(ICVResource.GetColor("ArchiveOperationView.ControlSelectText"));
                            listBoxCtrl2.BackColorInDisabled = new SolidColorBrush(ICVResource.GetColor("ArchiveOperationView.ControlBg"));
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
        /// Image loading process
        /// </summary>
        private void setImage()
        {
            // Arrow_PictureBox
            this.arrowPictureBox.Source = ICVResource.GetBitmapSource("PropertyView_Select");

            // Only the isAVViewer branch loads the delete button image, and only the other branch
            // loads the email button image.
            if (FEUICommonData.isAVViewer == true)
            {
                this.applyButton.LoadBitmapSource("PropertyView.Apply");
                this.cancelButton.LoadBitmapSource("PropertyView.Cancel");
                this.deleteButton.LoadBitmapSource("PropertyView.Delete");
            }
            else
            {
                this.applyButton.LoadBitmapSource("ShortButton");
                this.cancelButton.LoadBitmapSource("ShortButton");
                this.emailButton.LoadBitmapSource("ShortButton");
            }

            // The list box loads its own images, so a day/night change also refreshes the list's
            // item graphics.
            snapshotListBox.LoadImages();
        }

        /// <summary>
        /// Re-reads the button bitmaps, the arrow image, the list images and every brush from
        /// ICVResource; both methods only overwrite properties, so calling this again is
        /// repeatable.
        /// </summary>
        public void ChangeButtonImageDayNight()
        {
            this.setImage();
            this.setColor();
        }

        /// <summary>
        /// イベント:Noteテキストボックスに文字を入れようとした際に発火する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void noteTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Empty text leaves e.Handled false, so the input goes through unchanged.
            if (string.IsNullOrEmpty(e.Text)) return;

            // Only the last character of the composition is checked; for e.Text "ab" only 'b'
            // decides whether the whole input is blocked.
            char cTemp = e.Text[e.Text.Length - 1];
            switch (cTemp)
            {
                case (char)0x08: // Bs
                case (char)0x0D: // Enter
                    return;
                default:
                    break;
            }

            // These control codes return without setting Handled, so the text box handles the
            // copy, paste, cut and undo keystrokes itself.
            switch (cTemp)
            {
                case (char)0x03:    // Ctrl + C 
                case (char)0x16:    // Ctrl + V 
                case (char)0x18:    // Ctrl + X 
                case (char)0x1A:    // Ctrl + Z
                    return;
                default:
                    break;
            }

            // Returning here leaves e.Handled false, so a comma does reach the text box, and
            // InputFieldChanged also keeps commas.
            if (cTemp == ',') return;   // Unable to input ','


            // Only a character rejected by IsValidCharacter is blocked, by marking the event
            // handled.
            if (!COMMON.UtilFunc.IsValidCharacter(cTemp))
            {
                e.Handled = true;
            }

        }

        /// <summary>
        /// 入力欄が入力された
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InputFieldChanged(object sender, EventArgs e)
        {
            // With no snapshot selected the text is neither filtered nor forwarded to the view
            // model; only an error is logged.
            if (this.snapshotListBox.SelectedIndex < 0)
            {
                ICVApplication.AppLogger.Error("snapshotListBox.SelectedIndex < 0");
                return;
            }

            System.Windows.Controls.TextBox textBox = sender as System.Windows.Controls.TextBox;

            if (textBox != null)
            {
                int i;
                string strText = string.Empty;
                bool isIgnore = false;

                // Rebuilds the text from characters that pass IsValidCharacter or are commas, so
                // pasted input is filtered too; if 'x' is rejected, "A,xB" becomes "A,B".
                for (i = 0; i < textBox.Text.Length; i++)
                {
                    if (COMMON.UtilFunc.IsValidCharacter(textBox.Text[i])
                        || textBox.Text[i] == ',')
                    {
                        strText += textBox.Text[i];
                    }
                    else
                    {
                        isIgnore = true;
                    }
                }
                // The text is written back only when a character was dropped, so unchanged input
                // is not reassigned.
                if (isIgnore)
                {
                    textBox.Text = strText;
                }

                ((FESnapshotSubCtrlViewModel)this.DataContext).SetTextChangedInfo(textBox.Text);
            }
        }

        /// <summary>
        /// アイテム選択時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SnapshotListBox_SelectedIndexChanged(object sender, SelectionChangedEventArgs e)
        {
            ((FESnapshotSubCtrlViewModel)this.DataContext).SelectionChanged();
        }

        /// <summary>
        /// Snapshot時間編集無効
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void snapshotListBox_MouseDown(object sender, MouseButtonEventArgs e)
        {
            ((FESnapshotSubCtrlViewModel)this.DataContext).SetEnableChangedPlayingTime(false);
        }

        /// <summary>
        /// Snapshot時間編集有効
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void snapshotListBox_MouseUp(object sender, MouseButtonEventArgs e)
        {
            ((FESnapshotSubCtrlViewModel)this.DataContext).SetEnableChangedPlayingTime(true);
        }

        #endregion

    }
}
