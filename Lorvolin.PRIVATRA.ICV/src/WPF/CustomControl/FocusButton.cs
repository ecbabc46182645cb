/*
 * Shows one of several state images and text brushes on a button. Images come from ImageResource
 * through LoadBitmapSource or are set directly. Every image, text-colour and IsActive property
 * shares the FaceChanged callback, and OnPropertyChanged watches the enabled, pressed, mouse-over
 * and keyboard-focus states, so both paths end in UpdateFace, which writes CurrentImage and
 * Foreground. OnClick flips IsActive on a toggle button, and that reaches UpdateFace through the
 * same callback.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Lorvolin.PRIVATRA.ICV.WPF.CustomControl
{
    /// <summary>
    /// Image button: shows the normal, focus, pressed (select), active or disabled image of its
    /// resource key and the matching text colour. A toggle button (IsToggle) flips its active state
    /// on every click; BorderEnable draws a frame while it has the keyboard focus.
    /// </summary>
    public class FocusButton : Button
    {
        /// <summary>
        /// Points the default style key at FocusButton, so WPF takes this type's style from the
        /// assembly's theme dictionary instead of Button's style, whose template knows nothing of
        /// CurrentImage.
        /// </summary>
        static FocusButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(FocusButton), new FrameworkPropertyMetadata(typeof(FocusButton)));
        }

        #region DependencyProperty
        /// <summary>
        /// Each image and text-colour property runs FaceChanged on change, so a newly loaded or
        /// reassigned image shows at once instead of waiting for the next state change.
        /// </summary>
        public static readonly DependencyProperty NormalImageProperty =
        DependencyProperty.Register("NormalImage", typeof(BitmapSource), typeof(FocusButton), new UIPropertyMetadata(null, FaceChanged));
        public static readonly DependencyProperty FocusImageProperty =
        DependencyProperty.Register("FocusImage", typeof(BitmapSource), typeof(FocusButton), new UIPropertyMetadata(null, FaceChanged));
        public static readonly DependencyProperty SelectImageProperty =
        DependencyProperty.Register("SelectImage", typeof(BitmapSource), typeof(FocusButton), new UIPropertyMetadata(null, FaceChanged));
        public static readonly DependencyProperty ActiveImageProperty =
        DependencyProperty.Register("ActiveImage", typeof(BitmapSource), typeof(FocusButton), new UIPropertyMetadata(null, FaceChanged));
        public static readonly DependencyProperty DisableImageProperty =
        DependencyProperty.Register("DisableImage", typeof(BitmapSource), typeof(FocusButton), new UIPropertyMetadata(null, FaceChanged));
        /// <summary>
        /// No callback here: CurrentImage is the output of UpdateFace, not one of its inputs.
        /// </summary>
        public static readonly DependencyProperty CurrentImageProperty =
        DependencyProperty.Register("CurrentImage", typeof(BitmapSource), typeof(FocusButton), new UIPropertyMetadata(null));
        public static readonly DependencyProperty NormalTextColorProperty =
        DependencyProperty.Register("NormalTextColor", typeof(Brush), typeof(FocusButton), new UIPropertyMetadata(null, FaceChanged));
        public static readonly DependencyProperty ActiveTextColorProperty =
        DependencyProperty.Register("ActiveTextColor", typeof(Brush), typeof(FocusButton), new UIPropertyMetadata(null, FaceChanged));
        public static readonly DependencyProperty DisableTextColorProperty =
        DependencyProperty.Register("DisableTextColor", typeof(Brush), typeof(FocusButton), new UIPropertyMetadata(null, FaceChanged));
        /// <summary>
        /// BorderEnable, IsToggle and the two size properties never trigger UpdateFace; IsToggle is
        /// read only in OnClick, and this class never reads BorderEnable, ButtonWidth or
        /// ButtonHeight.
        /// </summary>
        public static readonly DependencyProperty BorderEnableProperty =
        DependencyProperty.Register("BorderEnable", typeof(bool), typeof(FocusButton), new UIPropertyMetadata(true));
        public static readonly DependencyProperty IsToggleProperty =
        DependencyProperty.Register("IsToggle", typeof(bool), typeof(FocusButton), new UIPropertyMetadata(false));
        /// <summary>
        /// IsActive has FaceChanged, so a toggle from OnClick and a value set from code both redraw
        /// the face.
        /// </summary>
        public static readonly DependencyProperty IsActiveProperty =
        DependencyProperty.Register("IsActive", typeof(bool), typeof(FocusButton), new UIPropertyMetadata(false, FaceChanged));
        /// <summary>
        /// Defaults to NaN rather than 0, so an unset size stays distinct from a zero size.
        /// </summary>
        public static readonly DependencyProperty ButtonWidthProperty =
        DependencyProperty.Register("ButtonWidth", typeof(double), typeof(FocusButton), new UIPropertyMetadata(double.NaN));
        public static readonly DependencyProperty ButtonHeightProperty =
        DependencyProperty.Register("ButtonHeight", typeof(double), typeof(FocusButton), new UIPropertyMetadata(double.NaN));
        #endregion

        #region プロパティ
        public BitmapSource NormalImage
        {
            get { return (BitmapSource)GetValue(NormalImageProperty); }
            set { this.SetValue(NormalImageProperty, value); }
        }
        public BitmapSource FocusImage
        {
            get { return (BitmapSource)GetValue(FocusImageProperty); }
            set { this.SetValue(FocusImageProperty, value); }
        }
        public BitmapSource SelectImage
        {
            get { return (BitmapSource)GetValue(SelectImageProperty); }
            set { this.SetValue(SelectImageProperty, value); }
        }
        public BitmapSource ActiveImage
        {
            get { return (BitmapSource)GetValue(ActiveImageProperty); }
            set { this.SetValue(ActiveImageProperty, value); }
        }
        public BitmapSource DisableImage
        {
            get { return (BitmapSource)GetValue(DisableImageProperty); }
            set { this.SetValue(DisableImageProperty, value); }
        }
        /// <summary>The image of the present state, shown by the template.</summary>
        public BitmapSource CurrentImage
        {
            get { return (BitmapSource)GetValue(CurrentImageProperty); }
            // The protected setter lets this class and subclasses such as PushButton write the
            // face while outside code only reads it.
            protected set { this.SetValue(CurrentImageProperty, value); }
        }
        public Brush NormalTextColor
        {
            get { return (Brush)GetValue(NormalTextColorProperty); }
            set { this.SetValue(NormalTextColorProperty, value); }
        }
        public Brush ActiveTextColor
        {
            get { return (Brush)GetValue(ActiveTextColorProperty); }
            set { this.SetValue(ActiveTextColorProperty, value); }
        }
        public Brush DisableTextColor
        {
            get { return (Brush)GetValue(DisableTextColorProperty); }
            set { this.SetValue(DisableTextColorProperty, value); }
        }
        public bool BorderEnable
        {
            get { return (bool)GetValue(BorderEnableProperty); }
            set { this.SetValue(BorderEnableProperty, value); }
        }
        public bool IsToggle
        {
            get { return (bool)GetValue(IsToggleProperty); }
            set { this.SetValue(IsToggleProperty, value); }
        }
        public bool IsActive
        {
            get { return (bool)GetValue(IsActiveProperty); }
            set { this.SetValue(IsActiveProperty, value); }
        }
        public double ButtonWidth
        {
            get { return (double)GetValue(ButtonWidthProperty); }
            set { this.SetValue(ButtonWidthProperty, value); }
        }
        public double ButtonHeight
        {
            get { return (double)GetValue(ButtonHeightProperty); }
            set { this.SetValue(ButtonHeightProperty, value); }
        }
        #endregion

        /// <summary>
        /// Loads the state images named key_Normal, key_Focus, key_Select, key_Active and
        /// key_Disable.
        /// </summary>
        public void LoadBitmapSource(string key)
        {
            // The argument order follows the five-name overload (normal, active, select, disable,
            // focus), not the order in the summary; for example, key "Play" puts Play_Normal into
            // NormalImage and Play_Active into ActiveImage.
            LoadBitmapSource(key + "_Normal", key + "_Active", key + "_Select", key + "_Disable", key + "_Focus");
        }

        /// <summary>
        /// Loads each state image by its own resource name; an empty name leaves that state on the
        /// normal image.
        /// </summary>
        public void LoadBitmapSource(string normal, string active, string select, string disable, string focus)
        {
            // Each assignment raises FaceChanged, so UpdateFace runs five times and only the last
            // run, with all five images in place, counts; a name ImageResource cannot resolve
            // gives null, and a null NormalImage leaves CurrentImage null in any state without its
            // own image.
            this.NormalImage = ImageResource.Get(normal);
            this.ActiveImage = ImageResource.Get(active);
            this.SelectImage = ImageResource.Get(select);
            this.DisableImage = ImageResource.Get(disable);
            this.FocusImage = ImageResource.Get(focus);
        }

        protected override void OnClick()
        {
            if (this.IsToggle)
            {
                // IsActive flips before base.OnClick, so Click handlers and any bound Command
                // already see the new state, and the change itself redraws through FaceChanged.
                this.IsActive = !this.IsActive;
            }
            base.OnClick();
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            // The base call runs first, so the new state value is in place before UpdateFace reads
            // it.
            base.OnPropertyChanged(e);
            // These are inherited states whose metadata this class does not register, so they are
            // watched here instead of through FaceChanged; any other property passes through
            // without a redraw.
            if (e.Property == IsEnabledProperty || e.Property == IsPressedProperty
                || e.Property == IsMouseOverProperty || e.Property == IsKeyboardFocusedProperty)
            {
                UpdateFace();
            }
        }

        /// <summary>
        /// Shared static callback for the properties registered above; d is the FocusButton, or
        /// subclass instance, whose property changed.
        /// </summary>
        private static void FaceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FocusButton)d).UpdateFace();
        }

        /// <summary>
        /// Picks the image and text colour of the present state; a state without its own image or
        /// colour keeps the normal one.
        /// </summary>
        protected virtual void UpdateFace()
        {
            // The branch order sets the precedence: disabled beats pressed, pressed beats active,
            // and active beats hover or focus. For example, a toggled-on button that is being
            // pressed shows SelectImage with NormalTextColor, because the pressed branch sets no
            // colour.
            BitmapSource image = null;
            Brush text = null;
            if (!this.IsEnabled)
            {
                image = this.DisableImage;
                text = this.DisableTextColor;
            }
            else if (this.IsPressed)
            {
                image = this.SelectImage;
            }
            else if (this.IsActive)
            {
                image = this.ActiveImage;
                text = this.ActiveTextColor;
            }
            else if (this.IsMouseOver || this.IsKeyboardFocused)
            {
                // Mouse-over and keyboard focus share one image, and neither sets a text colour.
                image = this.FocusImage;
            }
            this.CurrentImage = image ?? this.NormalImage;
            text = text ?? this.NormalTextColor;
            // When neither the state colour nor NormalTextColor is set, Foreground keeps its last
            // value, which may be the colour of an earlier state.
            if (text != null)
            {
                this.Foreground = text;
            }
        }
    }
}
