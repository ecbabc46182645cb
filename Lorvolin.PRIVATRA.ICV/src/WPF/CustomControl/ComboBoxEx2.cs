/*
 * A combo box with a drop-down image and two disabled-state brushes. The brushes are copied into a
 * ColorSwitch, which swaps Foreground and Background when IsEnabled changes. ColorChanged pushes
 * new brushes into the switch and applies them at once, so a change made while the box is disabled
 * shows immediately.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Lorvolin.PRIVATRA.ICV.WPF.CustomControl
{
    /// <summary>
    /// Combo box with its own drop-down button image and its own text and back colours while
    /// disabled.
    /// </summary>
    public class ComboBoxEx2 : ComboBox
    {
        public static readonly DependencyProperty DropDownImageProperty =
        DependencyProperty.Register("DropDownImage", typeof(BitmapSource), typeof(ComboBoxEx2), new UIPropertyMetadata(null));
        public static readonly DependencyProperty ForeColorInDisabledProperty =
        DependencyProperty.Register("ForeColorInDisabled", typeof(Brush), typeof(ComboBoxEx2), new UIPropertyMetadata(null, ColorChanged));
        public static readonly DependencyProperty BackColorInDisabledProperty =
        DependencyProperty.Register("BackColorInDisabled", typeof(Brush), typeof(ComboBoxEx2), new UIPropertyMetadata(null, ColorChanged));

        private readonly ColorSwitch colors;

        public ComboBoxEx2()
        {
            // Created in the constructor so the ColorSwitch hooks IsEnabledChanged for this box
            // from the start.
            this.colors = new ColorSwitch(this);
        }

        public BitmapSource DropDownImage
        {
            get { return (BitmapSource)GetValue(DropDownImageProperty); }
            set { this.SetValue(DropDownImageProperty, value); }
        }
        public Brush ForeColorInDisabled
        {
            get { return (Brush)GetValue(ForeColorInDisabledProperty); }
            set { this.SetValue(ForeColorInDisabledProperty, value); }
        }
        public Brush BackColorInDisabled
        {
            get { return (Brush)GetValue(BackColorInDisabledProperty); }
            set { this.SetValue(BackColorInDisabledProperty, value); }
        }

        /// <summary>Loads the drop-down button image key_Normal.</summary>
        public void LoadBitmapSource(string key)
        {
            // The key gets the suffix _Normal, e.g. "Arrow" loads "Arrow_Normal".
            this.DropDownImage = ImageResource.Get(key + "_Normal");
        }

        private static void ColorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ComboBoxEx2 box = (ComboBoxEx2)d;
            box.colors.ForeInDisabled = box.ForeColorInDisabled;
            box.colors.BackInDisabled = box.BackColorInDisabled;
            // While the box is enabled this changes nothing, because the switch holds no enabled
            // brushes and no saved ones. While it is disabled, the current colours are saved once,
            // if not saved yet, and the new disabled brushes are set.
            box.colors.Apply();
        }
    }
}
