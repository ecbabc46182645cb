/*
 * Supplies the recording screen with two read-only flags taken from the shared FEUICommonData
 * state, and with string copies of the main window's style and state. The flag getters read that
 * shared state on every get and raise no change notice when it changes, so Initialize re-raises
 * both names to refresh the bindings. SetWindowStyleInfo takes a snapshot of
 * Application.Current.MainWindow's WindowStyle and WindowState as enum names and then raises their
 * notices. The strings are updated only when SetWindowStyleInfo is called again.
 */
using System.Windows;
using Lorvolin.PRIVATRA.ICV.APFW.UI;
using Lorvolin.PRIVATRA.ICV.SDK;

namespace Lorvolin.PRIVATRA.ICV.APL.UI.ViewModel
{
    /// <summary>
    /// 録画画面本体データ(ViewModelクラス)
    /// </summary>
    public class FEArchiveBaseCtrlViewModel :ViewModelBase
    {
       /// <summary>
        /// IsAVViewer
        /// </summary>
        public bool IsAVViewer
        {
            get
            {
                return FEUICommonData.isAVViewer;
            }
        }


        /// <summary>
        /// BwcUsbモードを表示するかどうかを設定するプロパティ
        /// </summary>
        public bool IsBwcUsbModeVisible
        {
            get
            {
                return FEUICommonData.dataContainer.BwcUsbModeVisible;
            }
        }

        /// <summary>
        /// ウインドウスタイルをバインドするプロパティ
        /// （Window.WindowStyleのバインドエラー回避対応をするまでの処置。）
        /// </summary>
        public string WindowStyleStr { get; set; }

        /// <summary>
        /// ウインドウステートをバインドするプロパティ
        /// （Window.WindowStateのバインドエラー回避対応をするまでの処置。）
        /// </summary>
        public string WindowStateStr { get; set; }

        
        #region Contructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FEArchiveBaseCtrlViewModel()
        {
        }

        /// <summary>
        /// 初期化メソッド
        /// </summary>
        public void Initialize()
        {
            // Call this after the shared state is set, because these notices are the only way the
            // bindings learn of new values.
            this.RaisePropertyChanged("IsAVViewer");
            this.RaisePropertyChanged("IsBwcUsbModeVisible");
        }

        /// <summary>
        /// XAML側でバインドに失敗する現象に対応するために用意した処置です。
        /// </summary>
        public void SetWindowStyleInfo()
        {
            // Window.WindowStyleをバインドしようとすると、TriggerActionにてバインドエラーが報告される
            // Window.WindowStyleはEnum型インスタンスのため、WindowStyleparameter.CommandParameterに文字列で設定すると、TriggerActionにてcaseに一致したない事になっている。
            WindowStyleStr = System.Windows.Application.Current.MainWindow.WindowStyle.ToString();
            // ToString gives the enum member name, so WindowState.Maximized becomes "Maximized".
            WindowStateStr = System.Windows.Application.Current.MainWindow.WindowState.ToString();
            // The auto-properties raise no notice on their own, so these calls publish the new
            // strings.
            RaisePropertyChanged("WindowStyleStr");
            RaisePropertyChanged("WindowStateStr");
        }

        #endregion
    }
}
