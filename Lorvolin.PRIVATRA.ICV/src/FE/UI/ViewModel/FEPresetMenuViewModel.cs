/*
 * Backs the preset menu, whose left padding depends on the VPU version. The padding is applied in
 * the constructor when the VPU is already connected, and again on each ConnectVPU broadcast.
 * Choosing a preset turns a 1-based number string into a 0-based selection for viewFunctions, then
 * tells FEOperationCtrl to close the menu. Broadcasts arrive through a weak relay, so registration
 * alone does not keep the view model alive.
 */
namespace Lorvolin.PRIVATRA.ICV.FE.UI.ViewModel
{
    using Lorvolin.PRIVATRA.ICV.APFW.UI;
    using Lorvolin.PRIVATRA.ICV.SDK;
    using Lorvolin.PRIVATRA.ICV.FE;
    using System;
    using System.Windows;


    public class FEPresetMenuViewModel : ViewModelBase, IBroadcastEventHandler
    {
        /// <summary>
        /// プリセット切り替えコマンド
        /// </summary>
        public DelegateCommand<object> ChangePresetlCommand { get; private set; }

        public Thickness Padding { get; set; }

        /// <summary>
        /// The handler registered in the broadcast list: it reaches this instance only through a
        /// weak reference, so the list does not keep a discarded view model alive.
        /// </summary>
        private readonly BroadcastEventDelegater broadcastRelay;

        /// <summary>
        /// Drops events when no Application exists, and re-queues them on the UI dispatcher when
        /// called from another thread. Only ConnectVPU is acted on.
        /// </summary>
        public void BroadcastEvent(object sender, BroadcastEventType type, params object[] param)
        {
            if (System.Windows.Application.Current == null)
            {
                return;
            }
            if (!System.Windows.Application.Current.Dispatcher.CheckAccess())
            {
                System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(
                () =>
                {
                    this.BroadcastEvent(sender, type, param);
                }));
                return;
            }

            if (type == BroadcastEventType.ConnectVPU)
            {
                SetPadding();
            }
        }

        public FEPresetMenuViewModel()
        {
            this.ChangePresetlCommand = new DelegateCommand<object>(
                this.changePreset,
                (object obj) => { return true; });

            //初回にVPU通信が完了していた場合
            if (Lorvolin.PRIVATRA.ICV.SDK.FEUICommonData.isConnectVPU ||
                Lorvolin.PRIVATRA.ICV.SDK.FEUICommonData.dataContainer.VpuVersion != Lorvolin.PRIVATRA.ICV.FESDK.VpuType.Unknown)
            {
                SetPadding();
            }
            // The relay must capture only this weak reference and never this; otherwise the
            // broadcast list would hold the view model strongly.
            WeakReference self = new WeakReference(this);
            // Kept in a field so that the finalizer can remove the very same delegate instance
            // that was added.
            this.broadcastRelay = (sender, type, param) =>
            {
                FEPresetMenuViewModel owner = self.Target as FEPresetMenuViewModel;
                if (owner != null)
                {
                    owner.BroadcastEvent(sender, type, param);
                }
            };
            Lorvolin.PRIVATRA.ICV.SDK.FEUICommonData.BroadcastHandlerAdd(this.broadcastRelay);
        }

        /// <summary>
        /// Unregistration happens in the finalizer, which can run once the menu is discarded, as
        /// the broadcast list holds only the weak relay.
        /// </summary>
        ~FEPresetMenuViewModel()
        {
            Lorvolin.PRIVATRA.ICV.SDK.FEUICommonData.BroadcastHandlerRemove(this.broadcastRelay);
        }

        /// <summary>
        /// VPUのバージョンに合わせて、マージン調整を行う
        /// </summary>
        private void SetPadding()
        {
            // Reads the version straight from the shared container, not from a cached copy. Ver20
            // and below get 100 units of left padding, and later versions get 70.
            if (Lorvolin.PRIVATRA.ICV.SDK.FEUICommonData.dataContainer.VpuVersion <= Lorvolin.PRIVATRA.ICV.FESDK.VpuType.Ver20)
            {
                this.Padding = new Thickness(100, 0, 0, 0);
            }
            else
            {
                this.Padding = new Thickness(70, 0, 0, 0);
            }

            RaisePropertyChanged("Padding");
        }

        /// <summary>
        /// プリセット切り替え
        /// </summary>
        /// <param name="parameter">引数</param>
        private void changePreset(object parameter)
        {
            if (parameter != null)
            {
                // The parameter is a 1-based number string; for example "3" selects index 2. A
                // non-numeric string makes int.Parse throw. A null parameter skips the selection
                // but still closes the menu.
                int movePos = int.Parse((string)parameter) - 1;
                FEUICommonData.viewFunctions.SetCameraSelection(movePos);
            }

            NavigatorManager.ControlNotify("FEOperationCtrl", "ClosePresetMenu");
        }
    }
}
