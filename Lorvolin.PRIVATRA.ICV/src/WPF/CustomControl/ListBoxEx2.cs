using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Lorvolin.PRIVATRA.ICV.WPF.CustomControl
{
    /// <summary>
    /// List box with its own selected-row text and back colours (or the selected-row image) and
    /// its own back colour while disabled.
    /// </summary>
    public class ListBoxEx2 : ListBox
    {
        public static readonly DependencyProperty SelectTextColorProperty =
        DependencyProperty.Register("SelectTextColor", typeof(Brush), typeof(ListBoxEx2), new UIPropertyMetadata(null, ColorChanged));
        public static readonly DependencyProperty BoufedColorInSelectProperty =
        DependencyProperty.Register("BoufedColorInSelect", typeof(Brush), typeof(ListBoxEx2), new UIPropertyMetadata(null, ColorChanged));
        public static readonly DependencyProperty BackColorInDisabledProperty =
        DependencyProperty.Register("BackColorInDisabled", typeof(Brush), typeof(ListBoxEx2), new UIPropertyMetadata(null, ColorChanged));
        public static readonly DependencyProperty SelectImageProperty =
        DependencyProperty.Register("SelectImage", typeof(BitmapSource), typeof(ListBoxEx2), new UIPropertyMetadata(null, ColorChanged));

        private readonly ColorSwitch colors;

        public ListBoxEx2()
        {
            this.colors = new ColorSwitch(this);
        }

        public Brush SelectTextColor
        {
            get { return (Brush)GetValue(SelectTextColorProperty); }
            set { this.SetValue(SelectTextColorProperty, value); }
        }
        public Brush BoufedColorInSelect
        {
            get { return (Brush)GetValue(BoufedColorInSelectProperty); }
            set { this.SetValue(BoufedColorInSelectProperty, value); }
        }
        public Brush BackColorInDisabled
        {
            get { return (Brush)GetValue(BackColorInDisabledProperty); }
            set { this.SetValue(BackColorInDisabledProperty, value); }
        }
        public BitmapSource SelectImage
        {
            get { return (BitmapSource)GetValue(SelectImageProperty); }
            set { this.SetValue(SelectImageProperty, value); }
        }

        /// <summary>
        /// Loads the selected-row image ListBox_Select of the present skin (day/night); without it
        /// the selected row takes BoufedColorInSelect.
        /// </summary>
        public void LoadImages()
        {
            this.SelectImage = ImageResource.Get("ListBox_Select");
        }

        private static void ColorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ListBoxEx2)d).ApplyColors();
        }

        /// <summary>
        /// The rows draw their selection with the system highlight brushes, so these are replaced
        /// in the list's own resources (the unfocused selection too).
        /// </summary>
        private void ApplyColors()
        {
            Brush back = (this.SelectImage != null) ? new ImageBrush(this.SelectImage) : this.BoufedColorInSelect;
            if (back != null)
            {
                this.Resources[SystemColors.HighlightBrushKey] = back;
                this.Resources[SystemColors.InactiveSelectionHighlightBrushKey] = back;
            }
            if (this.SelectTextColor != null)
            {
                this.Resources[SystemColors.HighlightTextBrushKey] = this.SelectTextColor;
                this.Resources[SystemColors.InactiveSelectionHighlightTextBrushKey] = this.SelectTextColor;
            }
            this.colors.BackInDisabled = this.BackColorInDisabled;
            this.colors.Apply();
        }
    }
}
