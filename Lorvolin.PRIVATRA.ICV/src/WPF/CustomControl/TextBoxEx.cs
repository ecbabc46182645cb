/*
 * Gives a text box four brush properties that share one callback. The callback copies all four
 * into the box's ColorSwitch and calls its Apply, so the brushes take effect only through that
 * object.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Lorvolin.PRIVATRA.ICV.WPF.CustomControl
{
    /// <summary>
    /// Text box with its own text and back colours for the enabled and the disabled state.
    /// </summary>
    public class TextBoxEx : TextBox
    {
        public static readonly DependencyProperty ForeColorInEnabledProperty =
        DependencyProperty.Register("ForeColorInEnabled", typeof(Brush), typeof(TextBoxEx), new UIPropertyMetadata(null, ColorChanged));
        public static readonly DependencyProperty ForeColorInDisabledProperty =
        DependencyProperty.Register("ForeColorInDisabled", typeof(Brush), typeof(TextBoxEx), new UIPropertyMetadata(null, ColorChanged));
        public static readonly DependencyProperty BackColorInEnabledProperty =
        DependencyProperty.Register("BackColorInEnabled", typeof(Brush), typeof(TextBoxEx), new UIPropertyMetadata(null, ColorChanged));
        public static readonly DependencyProperty BackColorInDisabledProperty =
        DependencyProperty.Register("BackColorInDisabled", typeof(Brush), typeof(TextBoxEx), new UIPropertyMetadata(null, ColorChanged));

        /// <summary>
        /// Created in the constructor, before any property on the instance can be set, so
        /// ColorChanged never finds it null.
        /// </summary>
        private readonly ColorSwitch colors;

        public TextBoxEx()
        {
            this.colors = new ColorSwitch(this);
        }

        public Brush ForeColorInEnabled
        {
            get { return (Brush)GetValue(ForeColorInEnabledProperty); }
            set { this.SetValue(ForeColorInEnabledProperty, value); }
        }
        public Brush ForeColorInDisabled
        {
            get { return (Brush)GetValue(ForeColorInDisabledProperty); }
            set { this.SetValue(ForeColorInDisabledProperty, value); }
        }
        public Brush BackColorInEnabled
        {
            get { return (Brush)GetValue(BackColorInEnabledProperty); }
            set { this.SetValue(BackColorInEnabledProperty, value); }
        }
        public Brush BackColorInDisabled
        {
            get { return (Brush)GetValue(BackColorInDisabledProperty); }
            set { this.SetValue(BackColorInDisabledProperty, value); }
        }

        private static void ColorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The callback is static, so it reaches the box through d, which is always a TextBoxEx
            // because the properties are registered on this type.
            TextBoxEx box = (TextBoxEx)d;
            // All four brushes are copied on every change, not just the one that changed, so the
            // ColorSwitch always holds the full current set, with null for any brush left unset.
            box.colors.ForeInEnabled = box.ForeColorInEnabled;
            box.colors.BackInEnabled = box.BackColorInEnabled;
            box.colors.ForeInDisabled = box.ForeColorInDisabled;
            box.colors.BackInDisabled = box.BackColorInDisabled;
            // Apply runs only after all four brushes have been assigned, so it never sees a mix of
            // old and new values.
            box.colors.Apply();
        }
    }
}
