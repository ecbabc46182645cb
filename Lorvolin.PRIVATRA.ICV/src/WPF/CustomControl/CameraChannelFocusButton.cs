/*
 * A focus button for one camera channel whose look is recomputed whenever any of its image, brush
 * or state properties changes. Each of those dependency properties shares the FaceChanged
 * callback, which calls UpdateFace. That override first runs the base face logic and then picks
 * the background from IsRecording. Next it picks the icon and text brush from the allocation,
 * connection and display state, and finally lets a pressed or active state replace the icon. The
 * results go to CurrentBackgroundImage, to the inherited CurrentImage and to Foreground.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Lorvolin.PRIVATRA.ICV.WPF.CustomControl
{
    /// <summary>
    /// Camera channel button: a recording or not-recording background, a display-state icon and
    /// the text colour of the channel's allocation, connection and display state.
    /// </summary>
    public class CameraChannelFocusButton : FocusButton
    {
        #region DependencyProperty
        /// <summary>
        /// Every registration except CurrentBackgroundImage passes FaceChanged, so setting any of
        /// these properties re-runs UpdateFace at once.
        /// </summary>
        public static readonly DependencyProperty NormalBackgroundImageProperty =
        DependencyProperty.Register("NormalBackgroundImage", typeof(BitmapSource), typeof(CameraChannelFocusButton), new UIPropertyMetadata(null, FaceChanged));
        public static readonly DependencyProperty RecordingBackgroundImageProperty =
        DependencyProperty.Register("RecordingBackgroundImage", typeof(BitmapSource), typeof(CameraChannelFocusButton), new UIPropertyMetadata(null, FaceChanged));
        public static readonly DependencyProperty DisplayImageProperty =
        DependencyProperty.Register("DisplayImage", typeof(BitmapSource), typeof(CameraChannelFocusButton), new UIPropertyMetadata(null, FaceChanged));
        public static readonly DependencyProperty NonDisplayImageProperty =
        DependencyProperty.Register("NonDisplayImage", typeof(BitmapSource), typeof(CameraChannelFocusButton), new UIPropertyMetadata(null, FaceChanged));
        public static readonly DependencyProperty NotConnectedDisplayImageProperty =
        DependencyProperty.Register("NotConnectedDisplayImage", typeof(BitmapSource), typeof(CameraChannelFocusButton), new UIPropertyMetadata(null, FaceChanged));
        public static readonly DependencyProperty NotConnectedNonDisplayImageProperty =
        DependencyProperty.Register("NotConnectedNonDisplayImage", typeof(BitmapSource), typeof(CameraChannelFocusButton), new UIPropertyMetadata(null, FaceChanged));
        public static readonly DependencyProperty NotAllocatedImageProperty =
        DependencyProperty.Register("NotAllocatedImage", typeof(BitmapSource), typeof(CameraChannelFocusButton), new UIPropertyMetadata(null, FaceChanged));
        public static readonly DependencyProperty InvisibleTextColorProperty =
        DependencyProperty.Register("InvisibleTextColor", typeof(Brush), typeof(CameraChannelFocusButton), new UIPropertyMetadata(null, FaceChanged));
        public static readonly DependencyProperty DisconnectTextColorProperty =
        DependencyProperty.Register("DisconnectTextColor", typeof(Brush), typeof(CameraChannelFocusButton), new UIPropertyMetadata(null, FaceChanged));
        public static readonly DependencyProperty InvisibleDisconnectColorProperty =
        DependencyProperty.Register("InvisibleDisconnectColor", typeof(Brush), typeof(CameraChannelFocusButton), new UIPropertyMetadata(null, FaceChanged));
        public static readonly DependencyProperty IsRecordingProperty =
        DependencyProperty.Register("IsRecording", typeof(bool), typeof(CameraChannelFocusButton), new UIPropertyMetadata(false, FaceChanged));
        /// <summary>
        /// IsAllocated, IsConnected and IsDisplayed default to true and IsRecording to false, so an
        /// untouched button takes NormalBackgroundImage and DisplayImage with a null text brush.
        /// </summary>
        public static readonly DependencyProperty IsAllocatedProperty =
        DependencyProperty.Register("IsAllocated", typeof(bool), typeof(CameraChannelFocusButton), new UIPropertyMetadata(true, FaceChanged));
        public static readonly DependencyProperty IsConnectedProperty =
        DependencyProperty.Register("IsConnected", typeof(bool), typeof(CameraChannelFocusButton), new UIPropertyMetadata(true, FaceChanged));
        public static readonly DependencyProperty IsDisplayedProperty =
        DependencyProperty.Register("IsDisplayed", typeof(bool), typeof(CameraChannelFocusButton), new UIPropertyMetadata(true, FaceChanged));
        /// <summary>
        /// Registered without FaceChanged because UpdateFace itself sets it; a callback here would
        /// call UpdateFace again from inside UpdateFace.
        /// </summary>
        public static readonly DependencyProperty CurrentBackgroundImageProperty =
        DependencyProperty.Register("CurrentBackgroundImage", typeof(BitmapSource), typeof(CameraChannelFocusButton), new UIPropertyMetadata(null));
        #endregion

        #region プロパティ
        public BitmapSource NormalBackgroundImage
        {
            get { return (BitmapSource)GetValue(NormalBackgroundImageProperty); }
            set { this.SetValue(NormalBackgroundImageProperty, value); }
        }
        public BitmapSource RecordingBackgroundImage
        {
            get { return (BitmapSource)GetValue(RecordingBackgroundImageProperty); }
            set { this.SetValue(RecordingBackgroundImageProperty, value); }
        }
        public BitmapSource DisplayImage
        {
            get { return (BitmapSource)GetValue(DisplayImageProperty); }
            set { this.SetValue(DisplayImageProperty, value); }
        }
        public BitmapSource NonDisplayImage
        {
            get { return (BitmapSource)GetValue(NonDisplayImageProperty); }
            set { this.SetValue(NonDisplayImageProperty, value); }
        }
        public BitmapSource NotConnectedDisplayImage
        {
            get { return (BitmapSource)GetValue(NotConnectedDisplayImageProperty); }
            set { this.SetValue(NotConnectedDisplayImageProperty, value); }
        }
        public BitmapSource NotConnectedNonDisplayImage
        {
            get { return (BitmapSource)GetValue(NotConnectedNonDisplayImageProperty); }
            set { this.SetValue(NotConnectedNonDisplayImageProperty, value); }
        }
        public BitmapSource NotAllocatedImage
        {
            get { return (BitmapSource)GetValue(NotAllocatedImageProperty); }
            set { this.SetValue(NotAllocatedImageProperty, value); }
        }
        public Brush InvisibleTextColor
        {
            get { return (Brush)GetValue(InvisibleTextColorProperty); }
            set { this.SetValue(InvisibleTextColorProperty, value); }
        }
        public Brush DisconnectTextColor
        {
            get { return (Brush)GetValue(DisconnectTextColorProperty); }
            set { this.SetValue(DisconnectTextColorProperty, value); }
        }
        public Brush InvisibleDisconnectColor
        {
            get { return (Brush)GetValue(InvisibleDisconnectColorProperty); }
            set { this.SetValue(InvisibleDisconnectColorProperty, value); }
        }
        public bool IsRecording
        {
            get { return (bool)GetValue(IsRecordingProperty); }
            set { this.SetValue(IsRecordingProperty, value); }
        }
        public bool IsAllocated
        {
            get { return (bool)GetValue(IsAllocatedProperty); }
            set { this.SetValue(IsAllocatedProperty, value); }
        }
        public bool IsConnected
        {
            get { return (bool)GetValue(IsConnectedProperty); }
            set { this.SetValue(IsConnectedProperty, value); }
        }
        public bool IsDisplayed
        {
            get { return (bool)GetValue(IsDisplayedProperty); }
            set { this.SetValue(IsDisplayedProperty, value); }
        }
        /// <summary>The recording or not-recording background, shown by the template.</summary>
        public BitmapSource CurrentBackgroundImage
        {
            get { return (BitmapSource)GetValue(CurrentBackgroundImageProperty); }
            // Set privately from UpdateFace; other code only reads it through this property.
            private set { this.SetValue(CurrentBackgroundImageProperty, value); }
        }
        #endregion

        /// <summary>
        /// Casts d to this type, which is the owner each face property is registered on, and
        /// recomputes the whole face whichever property changed.
        /// </summary>
        private static void FaceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((CameraChannelFocusButton)d).UpdateFace();
        }

        /// <summary>
        /// An unallocated channel shows the disconnect image; otherwise the icon tells display and
        /// connection apart, and the pressed or active channel takes the select/active image.
        /// </summary>
        protected override void UpdateFace()
        {
            // The base logic runs first, so the assignments below come after it and take effect
            // where they are made.
            base.UpdateFace();
            // Chosen from IsRecording alone, independent of the allocation, connection and display
            // state used for the icon.
            this.CurrentBackgroundImage = this.IsRecording ? this.RecordingBackgroundImage : this.NormalBackgroundImage;

            BitmapSource image;
            Brush text;
            // Unallocated takes priority over the connection state: IsConnected is not read in
            // this branch, and the text brush still depends on IsDisplayed.
            if (!this.IsAllocated)
            {
                image = this.NotAllocatedImage;
                text = this.IsDisplayed ? this.DisconnectTextColor : this.InvisibleDisconnectColor;
            }
            else if (!this.IsConnected)
            {
                // E.g. allocated, not connected and not displayed gives
                // NotConnectedNonDisplayImage with InvisibleDisconnectColor text.
                image = this.IsDisplayed ? this.NotConnectedDisplayImage : this.NotConnectedNonDisplayImage;
                text = this.IsDisplayed ? this.DisconnectTextColor : this.InvisibleDisconnectColor;
            }
            else
            {
                image = this.IsDisplayed ? this.DisplayImage : this.NonDisplayImage;
                // A displayed, connected channel gets a null brush, which the final step treats as
                // no change to Foreground.
                text = this.IsDisplayed ? null : this.InvisibleTextColor;
            }
            // A pressed or active state replaces the icon only on an enabled, allocated button;
            // IsPressed takes precedence, and ?? keeps the state icon when the chosen SelectImage
            // or ActiveImage is null.
            if (this.IsEnabled && this.IsAllocated && (this.IsPressed || this.IsActive))
            {
                image = (this.IsPressed ? this.SelectImage : this.ActiveImage) ?? image;
            }
            // A null image leaves CurrentImage as it stands, including any value base.UpdateFace
            // gave it.
            if (image != null)
            {
                this.CurrentImage = image;
            }
            // Foreground changes only while the button is enabled, so a disabled button keeps
            // whatever brush it already had.
            if (this.IsEnabled && text != null)
            {
                this.Foreground = text;
            }
        }
    }
}
