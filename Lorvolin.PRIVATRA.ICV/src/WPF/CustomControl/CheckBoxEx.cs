/*
 * A check box whose face is a single CurrentImage chosen from four bitmaps loaded by
 * LoadBitmapSource. The image is chosen again after loading and whenever IsChecked or IsEnabled
 * changes, so a state change made before loading picks one of the still-null fields.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Lorvolin.PRIVATRA.ICV.WPF.CustomControl
{
    /// <summary>
    /// Check box drawn with an on/off image and its disabled pair instead of the system box.
    /// </summary>
    public class CheckBoxEx : CheckBox
    {
        static CheckBoxEx()
        {
            // Points the default style key at this type, so the theme style for CheckBoxEx, not
            // the one for CheckBox, is looked up.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CheckBoxEx), new FrameworkPropertyMetadata(typeof(CheckBoxEx)));
        }

        public static readonly DependencyProperty CurrentImageProperty =
        DependencyProperty.Register("CurrentImage", typeof(BitmapSource), typeof(CheckBoxEx), new UIPropertyMetadata(null));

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

        public void LoadBitmapSource(string on, string off, string onDisable, string offDisable)
        {
            this.onImage = ImageResource.Get(on);
            this.offImage = ImageResource.Get(off);
            this.onDisableImage = ImageResource.Get(onDisable);
            this.offDisableImage = ImageResource.Get(offDisable);
            UpdateImage();
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            // The base call comes first so the standard CheckBox handling still runs before the
            // image is swapped.
            if (e.Property == IsCheckedProperty || e.Property == IsEnabledProperty)
            {
                UpdateImage();
            }
        }

        private void UpdateImage()
        {
            // Only true counts as on; unchecked and the indeterminate null both show the off pair.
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
