/*
 * Code-behind for a WPF sub-view with a list of Bookmark entries, a tag combo box, a note box and
 * a case file number box. The constructor installs a FEClassifySubCtrlViewModel as DataContext,
 * and every event handler casts DataContext back to it and forwards the event, so that view model
 * must be in place before any handler runs. Labels, colours and images all come from ICVResource,
 * and FEUICommonData.isAVViewer picks one of two sets of them. The text handlers filter what the
 * user typed before passing it on, then ask the view model to refresh the buttons.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.APFW.UI;
using Lorvolin.PRIVATRA.ICV.APFW.Resource;
using Lorvolin.PRIVATRA.ICV.SDK;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.FE.UI.ViewModel;
using Lorvolin.PRIVATRA.ICV.WPF.CustomControl;
using System.Windows;
using System.Globalization;
using System;


namespace Lorvolin.PRIVATRA.ICV.FE.UI
{
    /// <summary>
    /// FEClassifySubCtrl.xaml の相互作用ロジック
    /// </summary>
    public partial class FEClassifySubCtrl : ControlViewBase
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FEClassifySubCtrl()
        {
            this.InitializeComponent();
            // In the designer the method stops here, so no view model is created and no resource
            // text, colours or images are loaded.
            if ((bool)DesignerProperties.IsInDesignModeProperty.GetMetadata(typeof(DependencyObject)).DefaultValue)
            {
                return;
            }

            // The view model is created before any resource lookups, so every handler below can
            // cast DataContext to this type.
            this.DataContext = new FEClassifySubCtrlViewModel();
            this.classifyListGroupBox.Header = ICVResource.GetString("ClassifySubView.classifyListGroupBox");
            this.eventTypeLabel.Text = ICVResource.GetString("ClassifySubView.eventTypeLabel");
            this.noteLabel.Text = ICVResource.GetString("ClassifySubView.noteLabel");
            this.caseFileNumberGroupBox.Header = ICVResource.GetString("ClassifySubView.caseFileNumberGroupBox");
            // Only the non-AV layout gets text captions on apply and cancel. In the AV viewer
            // those buttons show the images loaded in setImage instead.
            if (!FEUICommonData.isAVViewer)
            {
                applyButton.Content = ICVResource.GetString("ArchiveBookmarkSubView.Apply");
                cancelButton.Content = ICVResource.GetString("ArchiveBookmarkSubView.Cancel");
            }
            // setColor runs before setImage, and the view model is not asked to recolor here.
            // ChangeButtonImageDayNight runs both again in reverse order and also asks the view
            // model to recolor.
            this.setColor();
            this.setImage();

            
        }

        #region "画面遷移"
        /// <summary>
        /// sub view表示
        /// </summary>
        /// <param name="args">奴View表示</param>
        public override void OnViewOpen(ViewChangeEventArgs args)
        {
            // Opening the view only writes an empty trace entry. It does no loading or refresh.
            ICVApplication.AppLogger.Trace("");
        }

        /// <summary>
        /// sub view表示
        /// </summary>
        /// <param name="sender">操作</param>
        /// <param name="args">奴View表示</param>
        public override void OnViewNotify(Navigator sender, ViewNotifyEventArgs args)
        {
        }
        #endregion

        /// <summary>
        /// 色を設定する
        /// </summary>
        private void setColor()
        {
            //背景色を設定
            this.Background = new SolidColorBrush(ICVResource.GetColor("PropertyView.SubViewBg"));
            //子コントロールの色を設定
            this.setColor(this);
        }

        /// <summary>
        /// 色を設定する
        /// </summary>
        /// <param name="obj"></param>
        private void setColor(DependencyObject obj)
        {
            // Walks the logical tree depth-first and gives each recognised control type its
            // brushes. A child's descendants are coloured before the child itself. The no-argument
            // overload sets this.Background before starting, and this matters because GroupBoxEx
            // children copy that brush.
            try
            {
                //子のオブジェクトを走査
                foreach (object child in LogicalTreeHelper.GetChildren(obj))
                {
                    // GetChildren can also yield plain objects such as strings, so only
                    // DependencyObject children are recursed into.
                    if (child is DependencyObject)
                    {
                        //子Viewの場合、また子コントロールの色を設定
                        setColor((DependencyObject)child);
                    }

                    //各コントロールの色を設定
                    if (child is TextBlock)
                    {
                        ((TextBlock)child).Foreground = new SolidColorBrush(ICVResource.GetColor("PropertyView.LabelText"));
                    }
                    // This test comes before the TextBox branch. A TextBoxEx named
                    // caseFileNumberTextBox therefore gets the full set of enabled and disabled
                    // brushes and skips the plain TextBox colouring. The two modes differ only in
                    // that the AV viewer also sets Foreground.
                    if (child is TextBoxEx && ((TextBoxEx)child).Name == "caseFileNumberTextBox")
                    {
                        // The enabled and disabled background brushes both use ControlBg, so only
                        // the text colour changes when the box is disabled.
                        if (FEUICommonData.isAVViewer)
                        {
                            ((TextBoxEx)child).Foreground = new SolidColorBrush(ICVResource.GetColor("ArchiveOperationView.ControlNormalText"));
                            ((TextBoxEx)child).Background = new SolidColorBrush(ICVResource.GetColor("ArchiveOperationView.ControlBg"));
                            ((TextBoxEx)child).ForeColorInEnabled = new SolidColorBrush(ICVResource.GetColor("ArchiveOperationView.ControlNormalText"));
                            ((TextBoxEx)child).ForeColorInDisabled = new SolidColorBrush(ICVResource.GetColor("ArchiveBookmarkSubView.ControlDisableText"));
                            ((TextBoxEx)child).BackColorInEnabled = new SolidColorBrush(ICVResource.GetColor("ArchiveOperationView.ControlBg"));
                            ((TextBoxEx)child).BackColorInDisabled = new SolidColorBrush(ICVResource.GetColor("ArchiveOperationView.ControlBg"));
                        }
                        else
                        {
                            ((TextBoxEx)child).Background = new SolidColorBrush(ICVResource.GetColor("ArchiveOperationView.ControlBg"));
                            ((TextBoxEx)child).ForeColorInEnabled = new SolidColorBrush(ICVResource.GetColor("ArchiveOperationView.ControlNormalText"));
                            ((TextBoxEx)child).ForeColorInDisabled = new SolidColorBrush(ICVResource.GetColor("ArchiveBookmarkSubView.ControlDisableText"));
                            ((TextBoxEx)child).BackColorInEnabled = new SolidColorBrush(ICVResource.GetColor("ArchiveOperationView.ControlBg"));
                            ((TextBoxEx)child).BackColorInDisabled = new SolidColorBrush(ICVResource.GetColor("ArchiveOperationView.ControlBg"));
                        }
                    }
                    else if (child is TextBox)
                    {
                        // In the AV viewer the note box gets TextBg while other text boxes get
                        // ControlBg. Outside the AV viewer every plain TextBox gets ControlBg.
                        if (FEUICommonData.isAVViewer)
                        {
                            // Matching is by the Name set in XAML, so renaming the control there
                            // silently changes its colours.
                            if (((TextBox)child).Name == "noteTextBox")
                            {
                                ((TextBox)child).Background = new SolidColorBrush(ICVResource.GetColor("ArchiveOperationView.TextBg"));
                            }
                            else if (((TextBox)child).Name == "caseFileNumberTextBox")
                            {
                                ((TextBox)child).Foreground = new SolidColorBrush(ICVResource.GetColor("ArchiveOperationView.ControlNormalText"));
                                ((TextBox)child).Background = new SolidColorBrush(ICVResource.GetColor("ArchiveOperationView.ControlBg"));
                            }
                            else
                            {
                                //背景色を設定
                                ((TextBox)child).Background = new SolidColorBrush(ICVResource.GetColor("ArchiveOperationView.ControlBg"));
                            }
                        }
                        else
                        {
                            //背景色を設定
                            ((TextBox)child).Background = new SolidColorBrush(ICVResource.GetColor("ArchiveOperationView.ControlBg"));
                        }
                    }
                    // The group box reuses the view's own background brush instead of reading a
                    // new colour, so it always matches PropertyView.SubViewBg.
                    if (child is GroupBoxEx)
                    {
                        ((GroupBoxEx)child).Foreground = new SolidColorBrush(ICVResource.GetColor("PropertyView.LabelText"));
                        ((GroupBoxEx)child).Background = Background;
                        ((GroupBoxEx)child).LineColorInHighlighted = new SolidColorBrush(ICVResource.GetColor("PropertyView.GroupBoxHighlightLine"));
                        ((GroupBoxEx)child).LineColorInShaded = new SolidColorBrush(ICVResource.GetColor("PropertyView.GroupBoxShadeLine"));
                    }
                    // Only the text colours are set for buttons. Their images come from setImage.
                    if (child is FocusButton)
                    {
                        ((FocusButton)child).NormalTextColor = new SolidColorBrush(ICVResource.GetColor("ButtonText"));
                        ((FocusButton)child).DisableTextColor = new SolidColorBrush(ICVResource.GetColor("ButtonDisableText"));
                    }
                    // The disabled background is the same ControlBg as the enabled one.
                    if (child is ListBoxEx2)
                    {
                        ((ListBoxEx2)child).Foreground = new SolidColorBrush(ICVResource.GetColor("ArchiveOperationView.ControlNormalText"));
                        ((ListBoxEx2)child).Background = new SolidColorBrush(ICVResource.GetColor("ArchiveOperationView.ControlBg"));
                        ((ListBoxEx2)child).SelectTextColor = new SolidColorBrush(ICVResource.GetColor("ArchiveOperationView.ControlSelectText"));
                        ((ListBoxEx2)child).BackColorInDisabled = new SolidColorBrush(ICVResource.GetColor("ArchiveOperationView.ControlBg"));
                    }
                    // Unlike the list box, the combo box takes a separate disabled background,
                    // ControlDisableBg.
                    if (child is ComboBoxEx2)
                    {
                        ((ComboBoxEx2)child).Foreground = new SolidColorBrush(ICVResource.GetColor("ArchiveOperationView.ControlNormalText"));
                        ((ComboBoxEx2)child).Background = new SolidColorBrush(ICVResource.GetColor("ArchiveOperationView.ControlBg"));
                        ((ComboBoxEx2)child).ForeColorInDisabled = new SolidColorBrush(ICVResource.GetColor("ArchiveBookmarkSubView.ControlDisableText"));
                        ((ComboBoxEx2)child).BackColorInDisabled = new SolidColorBrush(ICVResource.GetColor("ArchiveBookmarkSubView.ControlDisableBg"));
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure while applying colours reaches the caller, so a missing colour key
                // makes the constructor or the day/night switch throw.
                throw e;
            }
        }

        /// <summary>
        /// 画像を設定する
        /// </summary>
        private void setImage()
        {
            //カーソルを設定
            this.arrowPictureBox.Source = ICVResource.GetBitmapSource("PropertyView_Select");
            // The AV viewer gives each action button its own image and also loads one for
            // deleteButton. The other layout puts the same ShortButton image on apply and cancel,
            // with the text captions set in the constructor, and leaves deleteButton alone.
            if (FEUICommonData.isAVViewer)
            {
                this.applyButton.LoadBitmapSource("PropertyView.Apply");
                this.cancelButton.LoadBitmapSource("PropertyView.Cancel");
                this.deleteButton.LoadBitmapSource("PropertyView.Delete");
            }
            else
            {
                this.applyButton.LoadBitmapSource("ShortButton");
                this.cancelButton.LoadBitmapSource("ShortButton");
            }
            // The list box and combo box load their own images. They are included here so that a
            // day/night switch refreshes them too.
            this.classifyListBox.LoadImages();
            this.classifyTagComboBox.LoadBitmapSource("ComboBox.DropDown");
        }

        /// <summary>
        /// 昼／夜設定の切り替え時にボタン画像を設定し直す
        /// </summary>
        public void ChangeButtonImageDayNight()
        {
            // Every brush and image is read from ICVResource again, so running this picks up
            // whatever the resource now returns for the current day or night setting.
            this.setImage();
            this.setColor();
            ((FEClassifySubCtrlViewModel)this.DataContext).SetColor();
        }
        /// <summary>
        /// classifyListBoxの選択インデックスが変わったときのイベントハンドラ
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        private void ClassifyListBox_SelectedIndexChanged(object sender, SelectionChangedEventArgs e)
        {
            ((FEClassifySubCtrlViewModel)this.DataContext).ClassifySelectedIndexChanged();
        }
        /// <summary>
        /// classifyListBoxのMouseDownイベントハンドラ
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        private void classifyListBox_MouseDown(object sender, MouseButtonEventArgs e)
        {
            ((FEClassifySubCtrlViewModel)this.DataContext).SetEnableChangedPlayingTime(false);
        }
        /// <summary>
        /// classifyListBoxのMouseUpイベントハンドラ
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        private void classifyListBox_MouseUp(object sender, MouseButtonEventArgs e)
        {
            ((FEClassifySubCtrlViewModel)this.DataContext).SetEnableChangedPlayingTime(true);
        }
        /// <summary>
        /// 選択インデクスが変わったときのイベントハンドラ
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        private void SelectionChanged(object sender, EventArgs e)
        {
            ((FEClassifySubCtrlViewModel)this.DataContext).ClassifyTagSelectionChanged();
        }
        /// <summary>
        /// 入力テキストエリアのフィールドが変更されたときのイベントハンドラ
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        private void InputFieldChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            // Stays true unless the note box is the sender and its filtered text equals the
            // selected bookmark's note. Any other TextBox sender is forwarded to NoteChanged
            // unfiltered.
            bool isNoteChanged = true;
            FEClassifySubCtrlViewModel viewModel = (FEClassifySubCtrlViewModel)this.DataContext;
            TextBox inputField = sender as TextBox;
            if (inputField != null)
            {
                // Rebuilds the note keeping only single-char text elements below 0x80 that are not
                // one of the listed control codes and that pass UtilFunc.IsValidCharacter. A comma
                // is kept even if IsValidCharacter rejects it. Example: "a,é" plus an emoji
                // becomes "a," if IsValidCharacter accepts 'a'. 'é' (0xE9) is dropped by the range
                // test, and the emoji is a two-char surrogate pair that the length test drops.
                if (inputField == this.noteTextBox)
                {
                    //テキストボックスの内容が変更されたとき
                    //判定するくそ文字を列挙する
                    TextElementEnumerator noteTextEnumerator = StringInfo.GetTextElementEnumerator(inputField.Text);
                    string tmpStr = "";
                    while (noteTextEnumerator.MoveNext())
                    {
                        //複数文字からなる要素(サロゲートペア等)は入力させない
                        if (noteTextEnumerator.GetTextElement().Length != 1)
                        {
                            // Elements made of several chars, such as surrogate pairs or a base
                            // letter with a combining mark, are dropped whole.
                            continue;
                        }
                        //  BS, CR, ETX, SYN, CAN, SUB
                        if (Convert.ToChar(noteTextEnumerator.Current) == (char)0x8 ||
                            Convert.ToChar(noteTextEnumerator.Current) == (char)0xD ||
                            Convert.ToChar(noteTextEnumerator.Current) == (char)0x3 ||
                            Convert.ToChar(noteTextEnumerator.Current) == (char)0x16 ||
                            Convert.ToChar(noteTextEnumerator.Current) == (char)0x18 ||
                            Convert.ToChar(noteTextEnumerator.Current) == (char)0x1A ||
                            (Convert.ToChar(noteTextEnumerator.Current) >= (char)0x80 && Convert.ToChar(noteTextEnumerator.Current) <= (char)0xffff) ||
                            (!(UtilFunc.IsValidCharacter(Convert.ToChar(noteTextEnumerator.Current))) &&
                            Convert.ToChar(noteTextEnumerator.Current) != ','))
                        {
                            //処理しない
                        }
                        else
                        {
                            // Appends the text element string, which has just been checked to be
                            // exactly one char long.
                            tmpStr += noteTextEnumerator.Current;
                        }
                    }
                    // If filtering removed anything, this assignment changes Text and raises
                    // TextChanged again. The second pass finds nothing to remove, so the text
                    // settles.
                    inputField.Text = tmpStr;

                    //一応確認しておく
                    if (this.classifyListBox.SelectedIndex < 0)
                    {
                        // With no bookmark selected, the method returns before NoteChanged and
                        // EnableButton, so the button state is not refreshed for this edit.
                        return;
                    }

                    //備考が変わってなかったら無視するための判定
                    Bookmark selectedBookmark = (Bookmark)(viewModel.classifyList.Values[classifyListBox.SelectedIndex]);
                    if(inputField.Text == selectedBookmark.Note)
                    {
                        isNoteChanged = false;
                    }

                }

                if (isNoteChanged)
                {
                    // Receives the filtered text, because the note box's Text was reassigned
                    // above.
                    viewModel.NoteChanged(inputField.Text);
                }
            }
            // Runs for every sender, including one that is not a TextBox, as long as the early
            // return above was not taken.
            viewModel.EnableButton();
        }
        /// <summary>
        /// 入力テキストエリアのフィールドが変更されたときのイベントハンドラ
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        private void InputFieldChanged_CaseFileNumberTextBox(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            // Starts true, so a sender that is not the case file number box still triggers
            // CaseFileNumberChanged.
            bool isNoteChanged = true;
            FEClassifySubCtrlViewModel viewModel = (FEClassifySubCtrlViewModel)this.DataContext;
            TextBox inputField = sender as TextBox;
            if (inputField != null)
            {
                // Characters that UtilFunc.RemoveIncorrectCharacterForVpu rejects are removed from
                // the box itself. If anything was removed, TextChanged fires again with the
                // cleaned text.
                if (inputField == this.caseFileNumberTextBox)
                {
                    //VPUクロマキー検索NGの文字を削除する
                    inputField.Text = UtilFunc.RemoveIncorrectCharacterForVpu(inputField.Text);

                    // Trimming is used only for the comparison and is not written back. " AB "
                    // therefore counts as unchanged when viewModel.caseFileNumber is "AB", even
                    // though the box keeps the spaces.
                    string tmpStr = inputField.Text.Trim(); //入力値をトリミングする(レビュー指摘)
                    if (tmpStr == viewModel.caseFileNumber)
                    {
                        isNoteChanged = false;
                    }
                }
            }

            if (isNoteChanged)
            {
                // Passes no text. The view model is expected to read the new value itself.
                viewModel.CaseFileNumberChanged();
            }
            viewModel.EnableButton();
        }

        /// <summary>
        /// 入力テキストエリアのフィールドが変更されたときのイベントハンドラ
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        private void caseFileNumberTextBox_KeyPress(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            // With no composed text there is nothing to check, and the input is left unhandled.
            if (String.IsNullOrEmpty(e.Text))
            {
                return;
            }

            //入力文字をチェック
            if (UtilFunc.IsValidKeyPressForVpu(e.Text[e.Text.Length - 1], true))
            {
                // 入力文字のハンドルはしない
            }
            else
            {
                // Marking the event handled stops the typed text from reaching the box. Only the
                // last char of e.Text is checked, so earlier chars of a multi-char composition
                // depend on that one result. Pasted text does not come through this handler and is
                // cleaned by the TextChanged handler instead.
                e.Handled = true;
            }
        }
    }
}
