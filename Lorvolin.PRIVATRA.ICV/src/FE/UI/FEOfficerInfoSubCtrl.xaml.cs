/*
 * Builds the officer information sub view: the constructor sets a fresh view model as the data
 * context, fills label and button text from the resource strings, and then colors the control
 * tree. SetColor sets the background and then walks the logical tree recursively, coloring text
 * blocks, text boxes and focus buttons by type. ChangeButtonImageDayNight reloads the button
 * bitmaps and runs the same coloring again. When the control's visibility changes and it is
 * visible, it takes focus.
 */
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.APFW.Resource;
using Lorvolin.PRIVATRA.ICV.APFW.UI;
using Lorvolin.PRIVATRA.ICV.FE.UI.ViewModel;
using Lorvolin.PRIVATRA.ICV.WPF.CustomControl;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Lorvolin.PRIVATRA.ICV.FE.UI
{
    /// <summary>
    /// FEOfficerInfoSubCtrl.xaml の相互作用ロジック
    /// </summary>
    public partial class FEOfficerInfoSubCtrl : ControlViewBase
    {
        public FEOfficerInfoSubCtrl()
        {
            InitializeComponent();

            // In the designer the constructor stops here, so no view model, resource text or
            // colors are applied and the XAML defaults are shown.
            if ((bool)DesignerProperties.IsInDesignModeProperty.GetMetadata(typeof(DependencyObject)).DefaultValue)
            {
                return;
            }

            // モデルを設定
            DataContext = new FEOfficerInfoSubCtrlViewModel();

            officer2Label.Text = ICVResource.GetString("OfficerInfoSubView.officer2Label");
            idLabel.Text = ICVResource.GetString("OfficerInfoSubView.IdLabel");

            // Only for the exact culture name "ja-JP" are two resource keys swapped: lastLabel
            // shows the FirstLabel string and firstLabel shows the LastLabel string. The middle
            // label is the same in both branches.
            if ((System.Threading.Thread.CurrentThread.CurrentUICulture.Name == "ja-JP"))
            {
                lastLabel.Text = ICVResource.GetString("OfficerInfoSubView.FirstLabel");
                middleLabel.Text = ICVResource.GetString("OfficerInfoSubView.MiddleLabel");
                firstLabel.Text = ICVResource.GetString("OfficerInfoSubView.LastLabel");
            }
            else
            {
                firstLabel.Text = ICVResource.GetString("OfficerInfoSubView.FirstLabel");
                middleLabel.Text = ICVResource.GetString("OfficerInfoSubView.MiddleLabel");
                lastLabel.Text = ICVResource.GetString("OfficerInfoSubView.LastLabel");
            }

            // Both body-worn buttons show the same resource string.
            setBodyWornButton1.Content = ICVResource.GetString("OfficerInfoSubView.SetBodyWornButton");
            setBodyWornButton2.Content = ICVResource.GetString("OfficerInfoSubView.SetBodyWornButton");

            // This has to run after InitializeComponent, because the tree it walks and colors is
            // created there.
            SetColor();
        }

        /// <summary>
        /// 処理の初期化を行う場合に使用します
        /// </summary>
        /// <param name="args">アクティベートイベントが保持するパラメータ</param>
        public override void OnViewOpen(ViewChangeEventArgs args)
        {
            ICVApplication.AppLogger.Trace("処理の開始を前提とする業務固有メソッド");
        }
        /// <summary>
        /// 外部から通知を受けたときに処理を行う場合に使用します
        /// </summary>
        /// <param name="sender">通知を送ったナビゲーター</param>
        /// <param name="args">通知イベントが保持するパラメータ</param>
        public override void OnViewNotify(Navigator sender, ViewNotifyEventArgs args)
        {
        }

        /// <summary>
        /// 先に生成したSubView下に置くコントロールの文字色、文字の背景色、ボタンの文字色を取得して設定するメソッド
        /// ほかのSubViewの色を取得するときもこれを使えます。
        /// </summary>
        private void SetColor()
        {
            // The background is set here, and the recursive overload only colors descendants, so
            // this control's own brush is assigned only on this line.
            this.Background = new SolidColorBrush(ICVResource.GetColor("PropertyView.SubViewBg"));
            SetColor((DependencyObject)this);
        }

        /// <summary>
        /// SubView下に置かれたコントロールを全部探して名前が設定されたものがあったら
        /// ほとんどの文字色が灰色の色になるのでそれぞれ指定した色を取得して設定しています。
        /// </summary>
        /// <param name="obj">DependencyObj geの作成</param>
        /// <exception cref="System.Exception"></exception>
        private void SetColor(DependencyObject obj)
        {
            try
            {
                // Logical children can include plain objects such as strings, and those are
                // skipped. Elements that exist only inside templates are not in the logical tree
                // and are not visited.
                foreach (object child in LogicalTreeHelper.GetChildren(obj))
                {
                    if (child is DependencyObject)
                    {
                        // The recursion runs before the child's own checks, so a child's
                        // descendants are colored before the child itself.
                        SetColor((DependencyObject)child);

                        // The three type checks are independent, so one child gets every setting
                        // whose type test it passes.
                        TextBlock subChild = child as TextBlock;
                        if (subChild != null)
                        {
                            subChild.Foreground = new SolidColorBrush(ICVResource.GetColor("PropertyView.LabelText"));
                        }

                        TextBox subTextBox = child as TextBox;
                        if (subTextBox != null)
                        {
                            subTextBox.Foreground = new SolidColorBrush(ICVResource.GetColor("OfficerInfoSubView.ControlText"));
                            subTextBox.Background = new SolidColorBrush(ICVResource.GetColor("OfficerInfoSubView.ControlBg"));
                        }

                        FocusButton focusButton = child as FocusButton;
                        if (focusButton != null)
                        {
                            focusButton.NormalTextColor = new SolidColorBrush(ICVResource.GetColor("ButtonText"));
                            focusButton.DisableTextColor = new SolidColorBrush(ICVResource.GetColor("ButtonDisableText"));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void ChangeButtonImageDayNight()
        {
            // The foreground set here is also applied later to any FocusButton reached by
            // SetColor, which sets NormalTextColor from the same "ButtonText" key.
            setBodyWornButton1.Foreground = new SolidColorBrush(ICVResource.GetColor("ButtonText"));
            setBodyWornButton2.Foreground = new SolidColorBrush(ICVResource.GetColor("ButtonText"));
            setBodyWornButton1.LoadBitmapSource("ShorterButton");
            setBodyWornButton2.LoadBitmapSource("ShorterButton");
            showQRcodeButton.LoadBitmapSource("ShorterButton");
            // Running the whole coloring again makes any change in the resource colors since
            // construction reach every label, text box and button.
            SetColor();
        }

        private void Control_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // This tests the control's own Visibility property and not the event's new value, so
            // focus is taken only while Visibility is Visible.
            if (Visibility == Visibility.Visible)
            {
                this.Focus();
            }
        }
    }
}
