/*
 * Keeps four radio images in private fields filled by LoadBitmapSource. UpdateImage picks one of
 * them from IsChecked and IsEnabled into CurrentImage, and it runs again whenever either property
 * changes or new images are loaded.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Lorvolin.PRIVATRA.ICV.WPF.CustomControl
{
    /// <summary>
    /// Radio button drawn with the images keyOn, keyOff, keyOn_Disable and keyOff_Disable (the
    /// naming of the CheckOn/CheckOff check box images).
    /// </summary>
    public class RadioButtonEx : RadioButton
    {
        /// <summary>
        /// Makes WPF apply the RadioButtonEx style, which shows CurrentImage, instead of the plain
        /// RadioButton style.
        /// </summary>
        static RadioButtonEx()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(RadioButtonEx), new FrameworkPropertyMetadata(typeof(RadioButtonEx)));
        }

        public static readonly DependencyProperty CurrentImageProperty =
        DependencyProperty.Register("CurrentImage", typeof(BitmapSource), typeof(RadioButtonEx), new UIPropertyMetadata(null));

        /// <summary>
        /// The fields stay null until LoadBitmapSource runs, so CurrentImage is null before then.
        /// </summary>
        private BitmapSource onImage;
        private BitmapSource offImage;
        private BitmapSource onDisableImage;
        private BitmapSource offDisableImage;

        /// <summary>The image of the present check and enabled state, shown by the template.</summary>
        public BitmapSource CurrentImage
        {
            get { return (BitmapSource)GetValue(CurrentImageProperty); }
            private set { this.SetValue(CurrentImageProperty, value); }
        }

        public void LoadBitmapSource(string key)
        {
            // There is no underscore before On or Off: key "Check" loads CheckOn, CheckOff,
            // CheckOn_Disable and CheckOff_Disable, and a name that cannot be resolved leaves that
            // state's image null.
            this.onImage = ImageResource.Get(key + "On");
            this.offImage = ImageResource.Get(key + "Off");
            this.onDisableImage = ImageResource.Get(key + "On_Disable");
            this.offDisableImage = ImageResource.Get(key + "Off_Disable");
            // The fields are plain fields with no change notification, so the face must be
            // refreshed here by hand.
            UpdateImage();
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property == IsCheckedProperty || e.Property == IsEnabledProperty)
            {
                UpdateImage();
            }
        }

        private void UpdateImage()
        {
            // IsChecked is a nullable bool, so the indeterminate null state counts as off.
            bool on = this.IsChecked == true;
            if (this.IsEnabled)
            {
                this.CurrentImage = on ? this.onImage : this.offImage;
            }
            else
            {
                this.CurrentImage = on ? this.onDisableImage : this.offDisableImage;
            }
        }
    }
}
