/*
 * Adds two frame-line brushes, defaulting to gray and white, to a group box with its own default
 * style; this class only stores the brushes and never draws with them itself.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Lorvolin.PRIVATRA.ICV.WPF.CustomControl
{
    /// <summary>
    /// Group box whose etched frame is drawn with a shaded and a highlighted line colour.
    /// </summary>
    public class GroupBoxEx : GroupBox
    {
        /// <summary>
        /// Makes WPF pick the GroupBoxEx style from the theme dictionary instead of the plain
        /// GroupBox style.
        /// </summary>
        static GroupBoxEx()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(GroupBoxEx), new FrameworkPropertyMetadata(typeof(GroupBoxEx)));
        }

        /// <summary>
        /// There is no change callback, so a new brush takes effect only through whatever binds to
        /// this property.
        /// </summary>
        public static readonly DependencyProperty LineColorInShadedProperty =
        DependencyProperty.Register("LineColorInShaded", typeof(Brush), typeof(GroupBoxEx), new UIPropertyMetadata(Brushes.Gray));
        public static readonly DependencyProperty LineColorInHighlightedProperty =
        DependencyProperty.Register("LineColorInHighlighted", typeof(Brush), typeof(GroupBoxEx), new UIPropertyMetadata(Brushes.White));

        public Brush LineColorInShaded
        {
            get { return (Brush)GetValue(LineColorInShadedProperty); }
            set { this.SetValue(LineColorInShadedProperty, value); }
        }
        public Brush LineColorInHighlighted
        {
            get { return (Brush)GetValue(LineColorInHighlightedProperty); }
            set { this.SetValue(LineColorInHighlightedProperty, value); }
        }
    }
}
