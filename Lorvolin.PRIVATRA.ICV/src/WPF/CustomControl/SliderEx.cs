/*
 * Keeps marked ranges in a list and draws each as two rectangles on the template part
 * PART_Markers. Each redraw clears the canvas and rebuilds every marker, and it runs on template
 * apply, size change, a Minimum or Maximum change, a marker colour change, and each add or delete.
 * ThumbImage and BarColor have no callback; this class only stores them.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;

namespace Lorvolin.PRIVATRA.ICV.WPF.CustomControl
{
    /// <summary>
    /// Play-position slider: an image thumb over a coloured bar, with markers (a header line at the
    /// start and a body up to the end) for the ranges added to it.
    /// </summary>
    public class SliderEx : Slider
    {
        /// <summary>
        /// A marked range of the slider, in slider values.
        /// </summary>
        public class Range
        {
            /// <summary>
            /// Start and End are not checked against each other or against Minimum and Maximum.
            /// </summary>
            public double Start { get; set; }
            public double End { get; set; }

            public Range(double start, double end)
            {
                this.Start = start;
                this.End = end;
            }
        }

        static SliderEx()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SliderEx), new FrameworkPropertyMetadata(typeof(SliderEx)));
        }

        public static readonly DependencyProperty ThumbImageProperty =
        DependencyProperty.Register("ThumbImage", typeof(BitmapSource), typeof(SliderEx), new UIPropertyMetadata(null));
        public static readonly DependencyProperty BarColorProperty =
        DependencyProperty.Register("BarColor", typeof(Brush), typeof(SliderEx), new UIPropertyMetadata(Brushes.Gray));
        public static readonly DependencyProperty MarkerHeaderColorProperty =
        DependencyProperty.Register("MarkerHeaderColor", typeof(Brush), typeof(SliderEx), new UIPropertyMetadata(Brushes.Red, MarkerChanged));
        public static readonly DependencyProperty MarkerBodyColorProperty =
        DependencyProperty.Register("MarkerBodyColor", typeof(Brush), typeof(SliderEx), new UIPropertyMetadata(Brushes.Orange, MarkerChanged));

        /// <summary>
        /// List order is drawing order, and a range added twice is drawn twice.
        /// </summary>
        private readonly List<Range> markers = new List<Range>();
        /// <summary>
        /// Stays null until the template is applied, or when the template has no Canvas named
        /// PART_Markers; DrawMarkers then does nothing.
        /// </summary>
        private Canvas markerCanvas;

        public SliderEx()
        {
            // Positions scale with the canvas width, so a resize must redraw them; a redraw before
            // layout, at width 0, draws nothing and is made good here.
            this.SizeChanged += (s, e) => DrawMarkers();
        }

        public BitmapSource ThumbImage
        {
            get { return (BitmapSource)GetValue(ThumbImageProperty); }
            set { this.SetValue(ThumbImageProperty, value); }
        }
        public Brush BarColor
        {
            get { return (Brush)GetValue(BarColorProperty); }
            set { this.SetValue(BarColorProperty, value); }
        }
        public Brush MarkerHeaderColor
        {
            get { return (Brush)GetValue(MarkerHeaderColorProperty); }
            set { this.SetValue(MarkerHeaderColorProperty, value); }
        }
        public Brush MarkerBodyColor
        {
            get { return (Brush)GetValue(MarkerBodyColorProperty); }
            set { this.SetValue(MarkerBodyColorProperty, value); }
        }

        public void SetThumbImage(string key)
        {
            this.ThumbImage = ImageResource.Get(key);
        }

        public void AddMarker(Range range)
        {
            // The range is stored by reference, and Range raises no change notice, so changing
            // Start or End afterwards shows only at the next redraw.
            this.markers.Add(range);
            DrawMarkers();
        }

        public void DeleteAllMarker()
        {
            this.markers.Clear();
            DrawMarkers();
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The as-cast gives null for a missing or non-Canvas part instead of throwing.
            this.markerCanvas = GetTemplateChild("PART_Markers") as Canvas;
            DrawMarkers();
        }

        protected override void OnMinimumChanged(double oldMinimum, double newMinimum)
        {
            // Value changes need no redraw, because marker positions depend only on Minimum,
            // Maximum and the canvas width.
            base.OnMinimumChanged(oldMinimum, newMinimum);
            DrawMarkers();
        }

        protected override void OnMaximumChanged(double oldMaximum, double newMaximum)
        {
            base.OnMaximumChanged(oldMaximum, newMaximum);
            DrawMarkers();
        }

        private static void MarkerChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((SliderEx)d).DrawMarkers();
        }

        /// <summary>
        /// Places every marker at its share of the value range across the canvas width.
        /// </summary>
        private void DrawMarkers()
        {
            if (this.markerCanvas == null)
            {
                return;
            }
            // The canvas is cleared before the early return below, so old markers vanish even when
            // nothing can be drawn.
            this.markerCanvas.Children.Clear();
            double span = this.Maximum - this.Minimum;
            double width = this.markerCanvas.ActualWidth;
            // A span of zero or less would divide by zero or invert positions, and a width of 0
            // means layout has not yet run.
            if (span <= 0 || width <= 0)
            {
                return;
            }
            foreach (Range range in this.markers)
            {
                // Maps a value to pixels; for example, with Minimum 0, Maximum 100 and width 300,
                // Range(25, 50) gives left 75 and right 150, so the body is 75 wide. Values
                // outside Minimum to Maximum fall outside the canvas, since nothing clamps them.
                double left = (range.Start - this.Minimum) / span * width;
                double right = (range.End - this.Minimum) / span * width;
                Rectangle body = new Rectangle();
                body.Fill = this.MarkerBodyColor;
                // Clamps to 0 so a range with End before Start draws no body instead of hitting a
                // negative Width.
                body.Width = System.Math.Max(right - left, 0);
                body.Height = this.markerCanvas.ActualHeight;
                Canvas.SetLeft(body, left);
                this.markerCanvas.Children.Add(body);
                Rectangle header = new Rectangle();
                header.Fill = this.MarkerHeaderColor;
                header.Width = 2;
                header.Height = this.markerCanvas.ActualHeight;
                // The header shares the body's left edge and is added after it, so its 2-pixel
                // line is drawn on top of the body's start.
                Canvas.SetLeft(header, left);
                this.markerCanvas.Children.Add(header);
            }
        }
    }
}
