/*
 * A data grid whose header, row and cell colours follow IsEnabled and a set of brush properties.
 * ApplyColors runs when any brush property changes and on every IsEnabledChanged. It rebuilds the
 * column header and cell styles and sets RowBackground. It then passes the grid-level disabled
 * brushes to a ColorSwitch, which swaps the grid's own Foreground and Background. A brush left
 * null adds no setter or leaves the current value as it is.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace Lorvolin.PRIVATRA.ICV.WPF.CustomControl
{
    /// <summary>
    /// Data grid with its own header, cell and grid colours for the enabled and the disabled
    /// state.
    /// </summary>
    public class DataGridViewEx2 : DataGrid
    {
        /// <summary>
        /// All eight brush properties share ColorChanged, so setting any one of them rebuilds the
        /// styles at once.
        /// </summary>
        public static readonly DependencyProperty EnableHeaderBackgroundProperty =
        DependencyProperty.Register("EnableHeaderBackground", typeof(Brush), typeof(DataGridViewEx2), new UIPropertyMetadata(null, ColorChanged));
        public static readonly DependencyProperty DisableHeaderBackgroundProperty =
        DependencyProperty.Register("DisableHeaderBackground", typeof(Brush), typeof(DataGridViewEx2), new UIPropertyMetadata(null, ColorChanged));
        public static readonly DependencyProperty EnableHeaderForegroundProperty =
        DependencyProperty.Register("EnableHeaderForeground", typeof(Brush), typeof(DataGridViewEx2), new UIPropertyMetadata(null, ColorChanged));
        public static readonly DependencyProperty DisableHeaderForegroundProperty =
        DependencyProperty.Register("DisableHeaderForeground", typeof(Brush), typeof(DataGridViewEx2), new UIPropertyMetadata(null, ColorChanged));
        public static readonly DependencyProperty CellBackgroundProperty =
        DependencyProperty.Register("CellBackground", typeof(Brush), typeof(DataGridViewEx2), new UIPropertyMetadata(null, ColorChanged));
        public static readonly DependencyProperty CellForegroundProperty =
        DependencyProperty.Register("CellForeground", typeof(Brush), typeof(DataGridViewEx2), new UIPropertyMetadata(null, ColorChanged));
        public static readonly DependencyProperty DisableGridBackgroundProperty =
        DependencyProperty.Register("DisableGridBackground", typeof(Brush), typeof(DataGridViewEx2), new UIPropertyMetadata(null, ColorChanged));
        public static readonly DependencyProperty DisableGridForegroundProperty =
        DependencyProperty.Register("DisableGridForeground", typeof(Brush), typeof(DataGridViewEx2), new UIPropertyMetadata(null, ColorChanged));

        private readonly ColorSwitch colors;

        public DataGridViewEx2()
        {
            // Both the switch's own handler and the one below call Apply on an IsEnabled change; a
            // second call in the same state changes nothing further.
            this.colors = new ColorSwitch(this);
            this.IsEnabledChanged += (s, e) => ApplyColors();
        }

        public Brush EnableHeaderBackground
        {
            get { return (Brush)GetValue(EnableHeaderBackgroundProperty); }
            set { this.SetValue(EnableHeaderBackgroundProperty, value); }
        }
        public Brush DisableHeaderBackground
        {
            get { return (Brush)GetValue(DisableHeaderBackgroundProperty); }
            set { this.SetValue(DisableHeaderBackgroundProperty, value); }
        }
        public Brush EnableHeaderForeground
        {
            get { return (Brush)GetValue(EnableHeaderForegroundProperty); }
            set { this.SetValue(EnableHeaderForegroundProperty, value); }
        }
        public Brush DisableHeaderForeground
        {
            get { return (Brush)GetValue(DisableHeaderForegroundProperty); }
            set { this.SetValue(DisableHeaderForegroundProperty, value); }
        }
        public Brush CellBackground
        {
            get { return (Brush)GetValue(CellBackgroundProperty); }
            set { this.SetValue(CellBackgroundProperty, value); }
        }
        public Brush CellForeground
        {
            get { return (Brush)GetValue(CellForegroundProperty); }
            set { this.SetValue(CellForegroundProperty, value); }
        }
        public Brush DisableGridBackground
        {
            get { return (Brush)GetValue(DisableGridBackgroundProperty); }
            set { this.SetValue(DisableGridBackgroundProperty, value); }
        }
        public Brush DisableGridForeground
        {
            get { return (Brush)GetValue(DisableGridForegroundProperty); }
            set { this.SetValue(DisableGridForegroundProperty, value); }
        }

        private static void ColorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((DataGridViewEx2)d).ApplyColors();
        }

        private void ApplyColors()
        {
            bool enabled = this.IsEnabled;
            // A fresh Style is built on each call and replaces ColumnHeaderStyle, so any header
            // style set from outside is dropped.
            Style header = new Style(typeof(DataGridColumnHeader));
            // E.g. disabled, with DisableHeaderBackground set and DisableHeaderForeground null,
            // gives a header style with only a Background setter.
            Brush headerBack = enabled ? this.EnableHeaderBackground : this.DisableHeaderBackground;
            Brush headerFore = enabled ? this.EnableHeaderForeground : this.DisableHeaderForeground;
            if (headerBack != null) header.Setters.Add(new Setter(BackgroundProperty, headerBack));
            if (headerFore != null) header.Setters.Add(new Setter(ForegroundProperty, headerFore));
            this.ColumnHeaderStyle = header;
            Brush cellBack = enabled ? this.CellBackground : this.DisableGridBackground;
            // Skipped when null, so RowBackground keeps whatever row brush was set before, such as
            // CellBackground after disabling with DisableGridBackground null.
            if (cellBack != null) this.RowBackground = cellBack;
            Style cell = new Style(typeof(DataGridCell));
            // CellForeground applies only while enabled; the disabled cell style is empty, and the
            // grid-level disabled foreground goes through the ColorSwitch below.
            if (enabled && this.CellForeground != null) cell.Setters.Add(new Setter(ForegroundProperty, this.CellForeground));
            this.CellStyle = cell;
            // DisableGridBackground serves both RowBackground above and, through the switch, the
            // grid's own Background.
            this.colors.ForeInDisabled = this.DisableGridForeground;
            this.colors.BackInDisabled = this.DisableGridBackground;
            // Apply saves the grid's current brushes only when none are saved, so the repeated
            // calls from here and from the switch's handler keep the colours from before
            // disabling, ready to restore.
            this.colors.Apply();
        }
    }
}
