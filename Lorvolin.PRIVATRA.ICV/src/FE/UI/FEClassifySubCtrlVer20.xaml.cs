/*
 * Builds the classification sub-panel. After the XAML loads, the constructor attaches a new
 * FEClassifySubCtrlViewModel as data context, fills group headers, labels and button captions from
 * ICVResource strings, and then applies theme colors and bitmaps. The color pass walks the logical
 * tree recursively and picks brushes by control type. It reads this.Background, so the background
 * must be set before the walk starts. ChangeButtonImageDayNight repeats the image and color passes
 * and then has the view model recolor its own content. The event handlers keep no state; each
 * forwards a list selection change, a mouse press or release, or a check to the view model.
 */
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.APFW.Resource;
using Lorvolin.PRIVATRA.ICV.APFW.UI;
using Lorvolin.PRIVATRA.ICV.FE.UI.ViewModel;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Lorvolin.PRIVATRA.ICV.SDK;


namespace Lorvolin.PRIVATRA.ICV.FE.UI
{
    /// <summary>
    /// 分類サブ
    /// </summary>
    public partial class FEClassifySubCtrlVer20 : ControlViewBase
    {
        /// <summary>
        /// コンストラクタ  
        /// </summary>
        public FEClassifySubCtrlVer20()
        {
            InitializeComponent();
            // In the designer, the default metadata value of IsInDesignModeProperty is true, so
            // the constructor returns here. No view model is created, and no resource strings,
            // colors or images are loaded.
            if ((bool)DesignerProperties.IsInDesignModeProperty.GetMetadata(typeof(DependencyObject)).DefaultValue)
            {
                return;
            }

            // ChangeButtonImageDayNight and every handler below reach the view model by casting
            // DataContext with "as" to this type. Any other object here would make those casts
            // yield null.
            this.DataContext = new FEClassifySubCtrlViewModel();

            this.classifyListGroupBox.Header = ICVResource.GetString("ClassifySubViewVer30.classifyListGroupBox");
            this.classifyListLabel.Text      = ICVResource.GetString("ClassifySubViewVer30.ClassifyListLabel");

            this.caseFileNumberGroupBox.Header = ICVResource.GetString("ClassifySubViewVer30.caseFileNumberGroupBox");
            this.noteLabel.Text                = ICVResource.GetString("ClassifySubView.noteLabel");

            // Both New buttons use one resource key, and both Edit buttons use another, so each
            // pair always shows the same caption.
            this.classifyTagNewButton.Content  = ICVResource.GetString("ClassifySubViewVer30.NewButton");
            this.classifyTagEditButton.Content = ICVResource.GetString("ClassifySubViewVer30.EditButton");

            this.caseFileNumberNewButton.Content  = ICVResource.GetString("ClassifySubViewVer30.NewButton");
            this.caseFileNumberEditButton.Content = ICVResource.GetString("ClassifySubViewVer30.EditButton");

            this.WCRecExistsCheckBox.Content = ICVResource.GetString("ClassifySubViewVer30.WCRCheck");

            // Colors are applied before images. The color pass also sets the control Background
            // that group boxes copy.
            setColor();
            setImage();
        }

        /// <summary>
        /// 画面表示前の処理
        /// </summary>
        public override void OnViewOpen(ViewChangeEventArgs args)
        {
            ICVApplication.AppLogger.Trace("");
        }

        /// <summary>
        /// ViewModel層からのメッセージ受信処理
        /// </summary>
        /// <param name="sender">Navigator</param>
        /// <param name="args">イベントハンドラー</param>
        public override void OnViewNotify(Navigator sender, ViewNotifyEventArgs args)
        {
        }

        /// <summary>
        /// 色設定
        /// </summary>
        private void setColor()
        {
            // This must come before the recursive pass, because every GroupBoxEx reached in that
            // pass is given this same Background brush instance.
            this.Background = new SolidColorBrush(ICVResource.GetColor("PropertyView.SubViewBg"));

            setColor(this);
        }

        /// <summary>
        /// 子要素の色を再帰的に設定
        /// </summary>
        /// <param name="obj">対象オブジェクト</param>
        private void setColor(DependencyObject obj)
        {
            try
            {
                // The walk is depth-first: a child's descendants are colored before the child
                // itself. The type tests below are separate ifs, not an else-if chain, so an
                // element that matches several of them receives each assignment in turn.
                foreach (object child in LogicalTreeHelper.GetChildren(obj))
                {
                    if (child is DependencyObject)
                    {
                        this.setColor((DependencyObject)child);

                        if (child is TextBlock textBlock)
                        {
                            // Each assignment builds a new brush from the color the resource
                            // returns at that moment. Running the pass again after a day/night
                            // switch therefore picks up the current palette.
                            textBlock.Foreground = new SolidColorBrush(ICVResource.GetColor("PropertyView.LabelText"));
                        }
                        if (child is TextBox textBox)
                        {
                            // Text boxes take their background from the ArchiveOperationView color
                            // key, while labels use PropertyView keys.
                            textBox.Background = new SolidColorBrush(ICVResource.GetColor("ArchiveOperationView.ControlBg"));
                        }

                        // グループボックスEx
                        if (child is WPF.CustomControl.GroupBoxEx groupEx)
                        {
                            groupEx.Foreground = new SolidColorBrush(ICVResource.GetColor("PropertyView.LabelText"));
                            // The group box shares the panel's brush object, so it blends into the
                            // panel background.
                            groupEx.Background = this.Background;
                            groupEx.LineColorInHighlighted = new SolidColorBrush(ICVResource.GetColor("PropertyView.GroupBoxHighlightLine"));
                            groupEx.LineColorInShaded = new SolidColorBrush(ICVResource.GetColor("PropertyView.GroupBoxShadeLine"));
                        }

                        // フォーカス移動のできる、ボタンExクラス
                        if (child is WPF.CustomControl.FocusButton focusButton)
                        {
                            focusButton.NormalTextColor = new SolidColorBrush(ICVResource.GetColor("ButtonText"));
                            focusButton.DisableTextColor = new SolidColorBrush(ICVResource.GetColor("ButtonDisableText"));
                        }

                        // リストボックスEx
                        if (child is WPF.CustomControl.ListBoxEx2 listBoxEx)
                        {
                            listBoxEx.Foreground = new SolidColorBrush(ICVResource.GetColor("ArchiveOperationView.ControlNormalText"));
                            listBoxEx.Background = new SolidColorBrush(ICVResource.GetColor("ArchiveOperationView.ControlBg"));
                            listBoxEx.SelectTextColor = new SolidColorBrush(ICVResource.GetColor("ArchiveOperationView.ControlSelectText"));
                            // The disabled background uses the same color key as the enabled
                            // background, so disabling the list changes only its text and images.
                            listBoxEx.BackColorInDisabled = new SolidColorBrush(ICVResource.GetColor("ArchiveOperationView.ControlBg"));
                        }

                        // チェックボックスEx
                        if (child is WPF.CustomControl.CheckBoxEx checkBoxEx)
                        {
                            // テキスト
                            checkBoxEx.Foreground = new SolidColorBrush(ICVResource.GetColor("PropertyView.LabelText"));
                        }

                        // ラジオボタンEx
                        if (child is WPF.CustomControl.RadioButtonEx radioButtonEx)
                        {
                            // テキスト
                            radioButtonEx.Foreground = new SolidColorBrush(ICVResource.GetColor("PropertyView.LabelText"));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // リソースクラスで例外がthrowされるので、外側でcatchする
                throw ex;
            }
        }

        /// <summary>
        /// 画像設定
        /// </summary>
        private void setImage()
        {
            // The arrow image comes straight from a bitmap resource. The buttons and list boxes
            // below load their faces through their own loader methods.
            arrowPictureBox.Source = ICVResource.GetBitmapSource("PropertyView_Select"); ;

            classifyTagNewButton.LoadBitmapSource("ShortButton");
            classifyTagEditButton.LoadBitmapSource("ShortButton");

            caseFileNumberNewButton.LoadBitmapSource("ShortButton");
            caseFileNumberEditButton.LoadBitmapSource("ShortButton");

            // Each list box loads its own images, and this is repeated on every day/night switch
            // because setImage is called again.
            classifyListBox.LoadImages();
            caseFileNumberListBox.LoadImages();

            // V-R2メディア再生時ではチェックボックスの画像ない
            // DayNight切替時で設定している画像で上書きしている可能性があるので、入っていない時のみ設定する。
            if (FEUICommonData.isAVViewer == false)
            {
                // The four keys are passed in this order: checked, unchecked, checked-disabled,
                // unchecked-disabled.
                WCRecExistsCheckBox.LoadBitmapSource("CheckOn"
                                                   , "CheckOff"
                                                   , "CheckOn_Disable"
                                                   , "CheckOff_Disable"
                                                   );
            }
        }

        /// <summary>
        /// 昼夜モード切り替え時
        /// </summary>
        public void ChangeButtonImageDayNight()
        {
            // Images are reloaded before colors. The view model's SetColor then handles the colors
            // it manages, which this control's tree walk does not set.
            setImage();
            setColor();

            var viewModel = this.DataContext as FEClassifySubCtrlViewModel;
            viewModel.SetColor();
        }

        /// <summary>
        /// WC確認有チェックボックスチェック時
        /// </summary>
        private void WCRecExistsCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            (this.DataContext as FEClassifySubCtrlViewModel).WCRecExistsCheckBox_Checked();
        }

        /// <summary>
        /// ClassifyListSelectIndexChanged
        /// </summary>
        private void ClassifyListBox_SelectedIndexChanged(object sender, SelectionChangedEventArgs e)
        {
            (this.DataContext as FEClassifySubCtrlViewModel).ClassifySelectedIndexChanged();
        }

        /// <summary>
        /// ClassifyListBoxマウスダウン
        /// </summary>
        /// <param name="sender">イベント通知元</param>
        /// <param name="e">イベント内容</param>
        private void classifyListBox_MouseDown(object sender, MouseButtonEventArgs e)
        {
            (this.DataContext as FEClassifySubCtrlViewModel).SetEnableChangedPlayingTime(false);
        }

        /// <summary>
        /// ClassifyListBoxマウスアップ
        /// </summary>
        /// <param name="sender">イベント通知元</param>
        /// <param name="e">イベント内容</param>
        private void classifyListBox_MouseUp(object sender, MouseButtonEventArgs e)
        {
            (this.DataContext as FEClassifySubCtrlViewModel).SetEnableChangedPlayingTime(true);
        }

        /// <summary>
        /// CaseFileNumberListSelectIndexChanged
        /// </summary>
        private void CaseFileNumberListBox_SelectedIndexChanged(object sender, SelectionChangedEventArgs e)
        {
            (this.DataContext as FEClassifySubCtrlViewModel).CFNSelectedIndexChanged();
        }
    }
}
