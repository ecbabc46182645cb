/*
 * Sets up a row of five camera channel buttons, camera1Button through camera5Button, giving each
 * the same images, pixel size and text brushes looked up by key from ICVResource. The constructor
 * sets the view model, applies these faces and adds BroadcastEvent to the shared FEUICommonData
 * broadcast handlers. broadcastRegistered records whether that handler is currently added, so
 * Unloaded can remove it and Loaded can add it back. Loaded also reapplies the faces first, so a
 * day/night change missed while unloaded still shows. A ChangedDayNightViewType broadcast,
 * marshalled onto the UI thread, reapplies all faces, and other broadcast types are ignored.
 */
using Lorvolin.PRIVATRA.ICV.APFW.Resource;
using Lorvolin.PRIVATRA.ICV.FE.UI.ViewModel;
using Lorvolin.PRIVATRA.ICV.SDK;
using System;
using System.Windows.Media;


namespace Lorvolin.PRIVATRA.ICV.FE.UI
{
    public partial class FECammeraChannelButtonCtrl : Lorvolin.PRIVATRA.ICV.APFW.UI.ControlViewBase
    {
         public FECammeraChannelButtonCtrl()
        {
            this.InitializeComponent();

            // In a designer this returns before anything is registered. broadcastRegistered stays
            // false, and the Loaded and Unloaded handlers are never attached.
            if ((bool)System.ComponentModel.DesignerProperties.IsInDesignModeProperty.GetMetadata(typeof(System.Windows.DependencyObject)).DefaultValue)
            {
                return;
            }
            // The view model is created but never read again in this class, since the button faces
            // are set directly on the buttons.
            this.DataContext = new FECammeraChannelButtonCtrlViewModel();
            // The faces are applied before the handler is added, so the first day/night broadcast
            // always finds fully set buttons.
            SetButtonFace();
            Lorvolin.PRIVATRA.ICV.SDK.FEUICommonData.BroadcastHandlerAdd(BroadcastEvent);
            // Marking the handler as added here makes the first Loaded after construction skip
            // both the second registration and a second face refresh.
            broadcastRegistered = true;
            // These handlers are attached only after the first registration, so the constructor's
            // add is never doubled by them.
            this.Loaded += OnControlLoaded;
            this.Unloaded += OnControlUnloaded;
        }

        /// <summary>
        /// This is true while BroadcastEvent is in the shared handler list. It keeps Loaded and
        /// Unloaded strictly alternating add and remove, even if either event fires twice in a row.
        /// </summary>
        private bool broadcastRegistered;

        /// <summary>
        /// This runs only after an Unloaded has cleared the flag. The faces are rebuilt because
        /// day/night broadcasts sent while unloaded never reached this control.
        /// </summary>
        private void OnControlLoaded(object sender, System.Windows.RoutedEventArgs e)
        {
            if (!broadcastRegistered)
            {
                SetButtonFace();
                Lorvolin.PRIVATRA.ICV.SDK.FEUICommonData.BroadcastHandlerAdd(BroadcastEvent);
                broadcastRegistered = true;
            }
        }

        /// <summary>
        /// The guard keeps a second Unloaded without a Loaded in between from calling remove twice.
        /// </summary>
        private void OnControlUnloaded(object sender, System.Windows.RoutedEventArgs e)
        {
            if (broadcastRegistered)
            {
                Lorvolin.PRIVATRA.ICV.SDK.FEUICommonData.BroadcastHandlerRemove(BroadcastEvent);
                broadcastRegistered = false;
            }
        }

        /// <summary>
        /// The handler is removed when the control is unloaded and added again when it is loaded;
        /// this finalizer removes it as well.
        /// </summary>
        ~FECammeraChannelButtonCtrl()
        {
            // This call ignores broadcastRegistered, so it also runs after Unloaded has already
            // removed the handler.
            Lorvolin.PRIVATRA.ICV.SDK.FEUICommonData.BroadcastHandlerRemove(BroadcastEvent);
        }

        #region 外部事件
        public void BroadcastEvent(
        object sender,
        Lorvolin.PRIVATRA.ICV.FE.BroadcastEventType type,
        params object[] param)
        {
            // Off the UI thread, the same call is queued with BeginInvoke and this call returns
            // without waiting. The queued call then passes CheckAccess, because it runs on the
            // dispatcher thread.
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    BroadcastEvent(sender, type, param);
                }));
                return;
            }
            // Only the day/night change is acted on here, and every other broadcast type falls
            // through to the empty default.
            switch (type)
            {
                case Lorvolin.PRIVATRA.ICV.FE.BroadcastEventType.ChangedDayNightViewType:
                    ChangeDayNightView();
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region 設定面版
        /// <summary>
        /// Each call reads every image and colour afresh from ICVResource for all five buttons.
        /// Calling it again after a day/night switch is what makes the buttons show whatever the
        /// lookup now returns for these keys.
        /// </summary>
        private void SetButtonFace()
        {
            // The no-recording and recording backgrounds are kept as two separate properties, and
            // the button picks between them itself.
            camera1Button.NormalBackgroundImage = ICVResource.GetBitmapSource("VideoView.CameraChannel_NoRecording");
            camera1Button.RecordingBackgroundImage = ICVResource.GetBitmapSource("VideoView.CameraChannel_Recording");
            // Height and width are copied from the no-recording background's PixelHeight and
            // PixelWidth, so the button size follows that bitmap. For example, a 120 by 40 pixel
            // image gives ButtonWidth 120 and ButtonHeight 40. This reads the property set just
            // above, so the lookup for that key must return a bitmap.
            camera1Button.ButtonHeight = camera1Button.NormalBackgroundImage.PixelHeight;
            camera1Button.ButtonWidth = camera1Button.NormalBackgroundImage.PixelWidth;
            // Shown and hidden states each have a connected and a not-connected image, giving four
            // images for the combinations of those two states.
            camera1Button.DisplayImage = ICVResource.GetBitmapSource("VideoView.CameraChannel_DisplayNormal");
            camera1Button.NonDisplayImage = ICVResource.GetBitmapSource("VideoView.CameraChannel_NonDisplayNormal");
            camera1Button.NotConnectedDisplayImage = ICVResource.GetBitmapSource("VideoView.CameraChannel_NotConnecttedDisplayNormal"); //顯示
            camera1Button.NotConnectedNonDisplayImage = ICVResource.GetBitmapSource("VideoView.CameraChannel_NotConnecttedNonDisplayNormal");//隱藏
            // NotAllocatedImage is taken from the CameraChannel_Disconnect key rather than from a
            // key named after it.
            camera1Button.SelectImage = ICVResource.GetBitmapSource("VideoView.CameraChannel_ActiveSelect");
            camera1Button.ActiveImage = ICVResource.GetBitmapSource("VideoView.CameraChannel_ActiveNormal");
            camera1Button.NotAllocatedImage = ICVResource.GetBitmapSource("VideoView.CameraChannel_Disconnect");
            // Each colour is wrapped in a new SolidColorBrush on every call, so a refresh assigns
            // new brushes instead of changing the ones already on the button.
            camera1Button.NormalTextColor = new System.Windows.Media.SolidColorBrush(ICVResource.GetColor("CameraChannelButtonoView.ButtonText"));
            camera1Button.ActiveTextColor = new System.Windows.Media.SolidColorBrush(ICVResource.GetColor("CameraChannelButtonoView.ButtonSelectText"));
            camera1Button.DisableTextColor = new System.Windows.Media.SolidColorBrush(ICVResource.GetColor("CameraChannelButtonoView.ButtonDisableText"));
            camera1Button.InvisibleTextColor = new System.Windows.Media.SolidColorBrush(ICVResource.GetColor("CameraChannelButtonoView.ButtonTextInvisible"));
            camera1Button.DisconnectTextColor = new System.Windows.Media.SolidColorBrush(ICVResource.GetColor("CameraChannelButtonoView.ButtonTextDisconnect"));
            // InvisibleDisconnectColor comes from the ButtonTextInvisibleDisconnect key and
            // completes the six text brushes each button gets.
            camera1Button.InvisibleDisconnectColor = new System.Windows.Media.SolidColorBrush(ICVResource.GetColor("CameraChannelButtonoView.ButtonTextInvisibleDisconnect"));
            // camera2Button receives exactly the keys camera1Button does, in the same order. The
            // five blocks differ only in the target button, so a changed key or property has to be
            // repeated in all five.
            camera2Button.NormalBackgroundImage = ICVResource.GetBitmapSource("VideoView.CameraChannel_NoRecording");
            camera2Button.RecordingBackgroundImage = ICVResource.GetBitmapSource("VideoView.CameraChannel_Recording");
            // Because each button's size is derived from its own copy of the same background, all
            // five buttons end up the same size.
            camera2Button.ButtonHeight = camera2Button.NormalBackgroundImage.PixelHeight;
            camera2Button.ButtonWidth = camera2Button.NormalBackgroundImage.PixelWidth;
            camera2Button.DisplayImage = ICVResource.GetBitmapSource("VideoView.CameraChannel_DisplayNormal");
            camera2Button.NonDisplayImage = ICVResource.GetBitmapSource("VideoView.CameraChannel_NonDisplayNormal");
            camera2Button.NotConnectedDisplayImage = ICVResource.GetBitmapSource("VideoView.CameraChannel_NotConnecttedDisplayNormal");//顯示
            camera2Button.NotConnectedNonDisplayImage = ICVResource.GetBitmapSource("VideoView.CameraChannel_NotConnecttedNonDisplayNormal");//隱藏
            camera2Button.SelectImage = ICVResource.GetBitmapSource("VideoView.CameraChannel_ActiveSelect");
            camera2Button.ActiveImage = ICVResource.GetBitmapSource("VideoView.CameraChannel_ActiveNormal");
            camera2Button.NotAllocatedImage = ICVResource.GetBitmapSource("VideoView.CameraChannel_Disconnect");
            camera2Button.NormalTextColor = new System.Windows.Media.SolidColorBrush(ICVResource.GetColor("CameraChannelButtonoView.ButtonText"));
            camera2Button.ActiveTextColor = new System.Windows.Media.SolidColorBrush(ICVResource.GetColor("CameraChannelButtonoView.ButtonSelectText"));
            camera2Button.DisableTextColor = new System.Windows.Media.SolidColorBrush(ICVResource.GetColor("CameraChannelButtonoView.ButtonDisableText"));
            camera2Button.InvisibleTextColor = new System.Windows.Media.SolidColorBrush(ICVResource.GetColor("CameraChannelButtonoView.ButtonTextInvisible"));
            camera2Button.DisconnectTextColor = new System.Windows.Media.SolidColorBrush(ICVResource.GetColor("CameraChannelButtonoView.ButtonTextDisconnect"));
            camera2Button.InvisibleDisconnectColor = new System.Windows.Media.SolidColorBrush(ICVResource.GetColor("CameraChannelButtonoView.ButtonTextInvisibleDisconnect"));
            // camera3Button repeats the same sequence: backgrounds first, then size, then state
            // images, then text brushes.
            camera3Button.NormalBackgroundImage = ICVResource.GetBitmapSource("VideoView.CameraChannel_NoRecording");
            camera3Button.RecordingBackgroundImage = ICVResource.GetBitmapSource("VideoView.CameraChannel_Recording");
            // The size must follow the NormalBackgroundImage assignment just above, or it would be
            // taken from the bitmap set by the previous call.
            camera3Button.ButtonHeight = camera3Button.NormalBackgroundImage.PixelHeight;
            camera3Button.ButtonWidth = camera3Button.NormalBackgroundImage.PixelWidth;
            camera3Button.DisplayImage = ICVResource.GetBitmapSource("VideoView.CameraChannel_DisplayNormal");
            camera3Button.NonDisplayImage = ICVResource.GetBitmapSource("VideoView.CameraChannel_NonDisplayNormal");
            camera3Button.NotConnectedDisplayImage = ICVResource.GetBitmapSource("VideoView.CameraChannel_NotConnecttedDisplayNormal");//顯示
            camera3Button.NotConnectedNonDisplayImage = ICVResource.GetBitmapSource("VideoView.CameraChannel_NotConnecttedNonDisplayNormal");//隱藏
            camera3Button.SelectImage = ICVResource.GetBitmapSource("VideoView.CameraChannel_ActiveSelect");
            camera3Button.ActiveImage = ICVResource.GetBitmapSource("VideoView.CameraChannel_ActiveNormal");
            camera3Button.NotAllocatedImage = ICVResource.GetBitmapSource("VideoView.CameraChannel_Disconnect");
            camera3Button.NormalTextColor = new System.Windows.Media.SolidColorBrush(ICVResource.GetColor("CameraChannelButtonoView.ButtonText"));
            camera3Button.ActiveTextColor = new System.Windows.Media.SolidColorBrush(ICVResource.GetColor("CameraChannelButtonoView.ButtonSelectText"));
            camera3Button.DisableTextColor = new System.Windows.Media.SolidColorBrush(ICVResource.GetColor("CameraChannelButtonoView.ButtonDisableText"));
            camera3Button.InvisibleTextColor = new System.Windows.Media.SolidColorBrush(ICVResource.GetColor("CameraChannelButtonoView.ButtonTextInvisible"));
            camera3Button.DisconnectTextColor = new System.Windows.Media.SolidColorBrush(ICVResource.GetColor("CameraChannelButtonoView.ButtonTextDisconnect"));
            camera3Button.InvisibleDisconnectColor = new System.Windows.Media.SolidColorBrush(ICVResource.GetColor("CameraChannelButtonoView.ButtonTextInvisibleDisconnect"));
            // camera4Button gets the same images and brushes as the other buttons.
            camera4Button.NormalBackgroundImage = ICVResource.GetBitmapSource("VideoView.CameraChannel_NoRecording");
            camera4Button.RecordingBackgroundImage = ICVResource.GetBitmapSource("VideoView.CameraChannel_Recording");
            camera4Button.ButtonHeight = camera4Button.NormalBackgroundImage.PixelHeight;
            camera4Button.ButtonWidth = camera4Button.NormalBackgroundImage.PixelWidth;
            camera4Button.DisplayImage = ICVResource.GetBitmapSource("VideoView.CameraChannel_DisplayNormal");
            camera4Button.NonDisplayImage = ICVResource.GetBitmapSource("VideoView.CameraChannel_NonDisplayNormal");
            camera4Button.NotConnectedDisplayImage = ICVResource.GetBitmapSource("VideoView.CameraChannel_NotConnecttedDisplayNormal");//顯示
            camera4Button.NotConnectedNonDisplayImage = ICVResource.GetBitmapSource("VideoView.CameraChannel_NotConnecttedNonDisplayNormal");//隱藏
            camera4Button.SelectImage = ICVResource.GetBitmapSource("VideoView.CameraChannel_ActiveSelect");
            camera4Button.ActiveImage = ICVResource.GetBitmapSource("VideoView.CameraChannel_ActiveNormal");
            camera4Button.NotAllocatedImage = ICVResource.GetBitmapSource("VideoView.CameraChannel_Disconnect");
            camera4Button.NormalTextColor = new System.Windows.Media.SolidColorBrush(ICVResource.GetColor("CameraChannelButtonoView.ButtonText"));
            camera4Button.ActiveTextColor = new System.Windows.Media.SolidColorBrush(ICVResource.GetColor("CameraChannelButtonoView.ButtonSelectText"));
            camera4Button.DisableTextColor = new System.Windows.Media.SolidColorBrush(ICVResource.GetColor("CameraChannelButtonoView.ButtonDisableText"));
            camera4Button.InvisibleTextColor = new System.Windows.Media.SolidColorBrush(ICVResource.GetColor("CameraChannelButtonoView.ButtonTextInvisible"));
            camera4Button.DisconnectTextColor = new System.Windows.Media.SolidColorBrush(ICVResource.GetColor("CameraChannelButtonoView.ButtonTextDisconnect"));
            camera4Button.InvisibleDisconnectColor = new System.Windows.Media.SolidColorBrush(ICVResource.GetColor("CameraChannelButtonoView.ButtonTextInvisibleDisconnect"));
            // camera5Button is the last of the five and uses the same keys, so all five buttons
            // look the same until their own state changes.
            camera5Button.NormalBackgroundImage = ICVResource.GetBitmapSource("VideoView.CameraChannel_NoRecording");
            camera5Button.RecordingBackgroundImage = ICVResource.GetBitmapSource("VideoView.CameraChannel_Recording");
            camera5Button.ButtonHeight = camera5Button.NormalBackgroundImage.PixelHeight;
            camera5Button.ButtonWidth = camera5Button.NormalBackgroundImage.PixelWidth;
            camera5Button.DisplayImage = ICVResource.GetBitmapSource("VideoView.CameraChannel_DisplayNormal");
            camera5Button.NonDisplayImage = ICVResource.GetBitmapSource("VideoView.CameraChannel_NonDisplayNormal");
            camera5Button.NotConnectedDisplayImage = ICVResource.GetBitmapSource("VideoView.CameraChannel_NotConnecttedDisplayNormal");//顯示
            camera5Button.NotConnectedNonDisplayImage = ICVResource.GetBitmapSource("VideoView.CameraChannel_NotConnecttedNonDisplayNormal");//隱藏
            camera5Button.SelectImage = ICVResource.GetBitmapSource("VideoView.CameraChannel_ActiveSelect");
            camera5Button.ActiveImage = ICVResource.GetBitmapSource("VideoView.CameraChannel_ActiveNormal");
            camera5Button.NotAllocatedImage = ICVResource.GetBitmapSource("VideoView.CameraChannel_Disconnect");
            camera5Button.NormalTextColor = new System.Windows.Media.SolidColorBrush(ICVResource.GetColor("CameraChannelButtonoView.ButtonText"));
            camera5Button.ActiveTextColor = new System.Windows.Media.SolidColorBrush(ICVResource.GetColor("CameraChannelButtonoView.ButtonSelectText"));
            camera5Button.DisableTextColor = new System.Windows.Media.SolidColorBrush(ICVResource.GetColor("CameraChannelButtonoView.ButtonDisableText"));
            camera5Button.InvisibleTextColor = new System.Windows.Media.SolidColorBrush(ICVResource.GetColor("CameraChannelButtonoView.ButtonTextInvisible"));
            camera5Button.DisconnectTextColor = new System.Windows.Media.SolidColorBrush(ICVResource.GetColor("CameraChannelButtonoView.ButtonTextDisconnect"));
            // Once this line runs, every button has been given a value for each face property, so
            // none keeps the previous day/night colours.
            camera5Button.InvisibleDisconnectColor = new System.Windows.Media.SolidColorBrush(ICVResource.GetColor("CameraChannelButtonoView.ButtonTextInvisibleDisconnect"));
        }
        #endregion

        #region public
        /// <summary>
        /// 換日夜畫面
        /// </summary>
        private void ChangeDayNightView()
        {
            // A day/night change only reapplies the whole face here, and unlike a VPU connect it
            // makes no call to the view model.
            SetButtonFace();
        }
        #endregion
    }
}
