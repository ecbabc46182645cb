/*
 * Hosts the brightness up, brightness down and main brightness buttons, giving each a bitmap by
 * resource key and handing the rest of the work to an FEBrightnessControlViewModel set as
 * DataContext. The constructor adds BroadcastEvent to the shared FEUICommonData broadcast
 * handlers. Broadcasts that arrive on any thread are replayed on the UI thread and become either a
 * day/night refresh or a VPU connect. Mouse enter and leave are passed straight to the view model.
 */
using Lorvolin.PRIVATRA.ICV.APFW.Resource;
using Lorvolin.PRIVATRA.ICV.FE;
using Lorvolin.PRIVATRA.ICV.FE.UI.ViewModel;
using Lorvolin.PRIVATRA.ICV.SDK;
using Lorvolin.PRIVATRA.ICV.WPF.CustomControl;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Lorvolin.PRIVATRA.ICV.FE.UI
{
    public partial class FEBrightnessControl : Lorvolin.PRIVATRA.ICV.APFW.UI.ControlViewBase
    {
        public FEBrightnessControl()
        {
            this.InitializeComponent();

            // In a designer the default of IsInDesignMode is true, so the control stops here with
            // no view model, no images and no broadcast handler.
            if ((bool)System.ComponentModel.DesignerProperties.IsInDesignModeProperty.GetMetadata(typeof(System.Windows.DependencyObject)).DefaultValue)
            {
                return;
            }

            // The view model must be set before the handler is added, because every handler below
            // casts DataContext to it.
            this.DataContext = new FEBrightnessControlViewModel();
            this.LoadImages();

            // The handler is removed when the control is unloaded. When it is loaded again, the
            // handler is added back and the day/night view missed meanwhile is brought up to date.
            Lorvolin.PRIVATRA.ICV.SDK.FEUICommonData.BroadcastHandlerAdd(BroadcastEvent);
            // Both lambdas share this flag. The first Loaded after construction finds it false and
            // does nothing, because the constructor has already added the handler.
            bool unloaded = false;
            this.Unloaded += (s, e) =>
            {
                Lorvolin.PRIVATRA.ICV.SDK.FEUICommonData.BroadcastHandlerRemove(BroadcastEvent);
                unloaded = true;
            };
            this.Loaded += (s, e) =>
            {
                if (!unloaded) return;
                unloaded = false;
                Lorvolin.PRIVATRA.ICV.SDK.FEUICommonData.BroadcastHandlerAdd(BroadcastEvent);
                ChangeDayNightView();
            };
        }
        /// <summary>
        /// This removes the handler as well, but it runs on the finalizer thread at a time the
        /// garbage collector chooses.
        /// </summary>
        ~FEBrightnessControl()
        {
            Lorvolin.PRIVATRA.ICV.SDK.FEUICommonData.BroadcastHandlerRemove(BroadcastEvent);
        }

        #region 功能區域

        #region 外部事件
        public void BroadcastEvent(
        object sender,
        Lorvolin.PRIVATRA.ICV.FE.BroadcastEventType type,
        params object[] param)
        {
            // Off the UI thread, the same call is queued with BeginInvoke and this call returns at
            // once. The queued call then passes CheckAccess and reaches the switch.
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    BroadcastEvent(sender, type, param);
                }));
                return;
            }
            switch (type)
            {
                case Lorvolin.PRIVATRA.ICV.FE.BroadcastEventType.ChangedDayNightViewType:
                    ChangeDayNightView();
                    break;
                case Lorvolin.PRIVATRA.ICV.FE.BroadcastEventType.ConnectVPU:
                    ConnectVPU();
                    break;
                // Any other broadcast type is ignored.
                default:
                    break;
            }
        }
        #endregion

        #region 載入按鈕Image
        /// <summary>
        /// 載入按鈕Image
        /// </summary>
        private void LoadImages()
        {
            this.brightnessUpButton.LoadBitmapSource("VideoView_BrightnessUp");
            this.brightnessDownButton.LoadBitmapSource("VideoView_BrightnessDown");
            this.brightnessButton.LoadBitmapSource("VideoView_Brightness");
        }

        #endregion

        #region 連接VPU
        /// <summary>
        /// 連接VPU
        /// </summary>
        private void ConnectVPU()
        {
            FEBrightnessControlViewModel viewModel = this.DataContext as FEBrightnessControlViewModel;
            viewModel.ConnectVPU();
        }
        #endregion

        #region 換日夜畫面
        /// <summary>
        /// 換日夜畫面
        /// </summary>
        private void ChangeDayNightView()
        {
            // Images are read again by key on each day/night change, before the view model updates
            // its own state.
            this.LoadImages();
            FEBrightnessControlViewModel viewModel = this.DataContext as FEBrightnessControlViewModel;
            viewModel.ChangeDayNightView();
        }
        #endregion

        #region 滑鼠事件
        // 當滑鼠移動到控制項的時候
        private void Control_MouseEnter(object sender, MouseEventArgs e)
        {
            FEBrightnessControlViewModel viewModel = this.DataContext as FEBrightnessControlViewModel;
            viewModel.Mouse_MouseHover();
        }
        // 當滑鼠移開控制項的時候
        private void Control_MouseLeave(object sender, MouseEventArgs e)
        {
            FEBrightnessControlViewModel viewModel = this.DataContext as FEBrightnessControlViewModel;
            viewModel.Mouse_MouseLeave();
        }

        #endregion

        #endregion
    }
}
