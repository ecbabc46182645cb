/*
 * Moves a WPF window by mouse drag through the native MoveWindow call, working in screen pixels so
 * drags behave consistently across monitors and DPI scales. A subclass starts a drag with
 * DragMove, which sets IsDragEnabled and captures the mouse. Each OnMouseMove then shifts the
 * window by the cursor's movement since the previous event. Button release, a release noticed
 * during a move, or any error ends the drag through CancelDragMove. The befWindow* fields hold the
 * last normal-state position and size, and they place the window when it is dragged while
 * maximized or returns to Normal.
 */
using Lorvolin.PRIVATRA.ICV.APFW.WinAPI;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;

namespace Lorvolin.PRIVATRA.ICV.APFW.UI
{
    public class DragControlWindow : WindowViewBase
    {
        /// <summary>
        /// Native window handle, refreshed on each render.
        /// </summary>
        long handle;
        bool IsDragEnabled;
        /// <summary>
        /// Cursor position in screen pixels from the previous mouse event; each move uses the
        /// difference from it.
        /// </summary>
        System.Drawing.Point dragStartPoint;
        /// <summary>
        /// Stays false until the first move after DragMove, which only records the starting cursor
        /// position.
        /// </summary>
        bool IsMoveStart;

        double befWindowTop;
        double befWindowLeft;
        double befWindowHeight;
        double befWindowWidth;
        WindowState befWindowState;
        /// <summary>
        /// Armed when the window becomes maximized. The first drag move afterwards uses it once to
        /// place the restored window under the cursor.
        /// </summary>
        bool chgToMaxOnceTrigger;

        public DragControlWindow()
        {
            this.StateChanged += DragControlWindow_StateChanged;
        }

        /// <summary>
        /// Save window location to every call this method.
        /// <para>Usually this use for multi-monitor system. Call this method every your ui update to next-monitor backup current window location. it is used for multi-monitor system.</para>
        /// </summary>
        public void SaveWindowLocationToBeforeMemory(string callFrom)
        {
            // Only a normal-state window is recorded. A Left or Top of -32000 and a zero width or
            // height are skipped, keeping the previous values.
            if (this.WindowState != WindowState.Normal) return;
            if (this.Left != -32000) this.befWindowLeft = this.Left;
            if (this.Top != -32000) this.befWindowTop = this.Top;
            if (this.Width != 0) this.befWindowWidth = this.Width;
            if (this.Height != 0) this.befWindowHeight = this.Height;
        }

        /// <summary>
        /// On any change back to Normal, the window returns to the last saved Left and Top. The
        /// comparison uses the previous state, which is recorded at the end of this handler.
        /// </summary>
        private void DragControlWindow_StateChanged(object sender, EventArgs e)
        {
            //change from maximized to normal
            if (this.befWindowState != WindowState.Normal && this.WindowState == WindowState.Normal)
            {
                this.Left = this.befWindowLeft;
                this.Top = this.befWindowTop;
            }
            this.chgToMaxOnceTrigger = this.WindowState == WindowState.Maximized;

            this.befWindowState = this.WindowState;
        }
        //override this method when you change windowstate to maximizd. called by drag event.
        public virtual void OnWindowStateChangingByMaximumDrugMove() { }

        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            this.handle = (long)new WindowInteropHelper(this).Handle;
        }

        protected override void OnMouseMove(System.Windows.Input.MouseEventArgs e)
        {
            base.OnMouseMove(e);

            try
            {
                // While no drag is active, the start point keeps following the cursor.
                if (!this.IsDragEnabled)
                {
                    var mP = System.Windows.Forms.Control.MousePosition;
                    this.dragStartPoint = new System.Drawing.Point(mP.X, mP.Y);
                    return;
                }
                // The button was released, for example outside the window, so the drag ends
                // instead of moving.
                if (e.LeftButton != MouseButtonState.Pressed)
                {
                    this.CancelDragMove();
                    return;
                }

                if (!this.IsMoveStart)
                {
                    this.IsMoveStart = true;
                    var mP = System.Windows.Forms.Control.MousePosition;
                    this.dragStartPoint = new System.Drawing.Point(mP.X, mP.Y);
                    return;
                }

                var nowPos = System.Windows.Forms.Control.MousePosition;

                // A cursor on no screen stops this move without ending the drag.
                var nowScrn = this.getMouseScreen(nowPos.X, nowPos.Y);
                if (nowScrn == null)
                {
                    e.Handled = true;
                    return;
                }
                if (chkStopMouseMove(nowPos.X, nowPos.Y, nowScrn))
                {
                    e.Handled = true;
                    return;
                }
                var ct = System.Windows.PresentationSource.FromVisual(this);
                // Device-pixel scale per axis, for example 1.5 at 150% scaling; DIP values are
                // multiplied by it to get screen pixels.
                var mMatX = ct.CompositionTarget.TransformToDevice.M11;
                var mMatY = ct.CompositionTarget.TransformToDevice.M22;

                var x = 0;
                var y = 0;
                var width = (int)(this.Width * mMatX);
                var height = (int)(this.Height * mMatY);

                if (this.WindowState == WindowState.Maximized && this.chgToMaxOnceTrigger)
                {
                    // Keeps the cursor at the same fraction across the restored window as across
                    // the screen. With screen left 0 and width 1920, cursor at 960, saved width
                    // 800 and scale 1, Left becomes 960 − 800 × 0.5 = 560. Top goes to the
                    // screen's top edge.
                    this.chgToMaxOnceTrigger = false;
                    // The position is worked out in screen pixels and stored in DIPs, like Left
                    // and Top.
                    this.befWindowLeft = (nowPos.X - befWindowWidth * mMatX *
                        ((Math.Abs(nowPos.X - nowScrn.Bounds.Left)) / (double)nowScrn.Bounds.Width)) / mMatX;
                    this.befWindowTop = nowScrn.Bounds.Top / mMatY;

                    x = (int)((this.befWindowLeft * mMatX) + (nowPos.X - dragStartPoint.X));
                    y = (int)((this.befWindowTop * mMatY) + (nowPos.Y - dragStartPoint.Y));

                    // Detaching the handler means a WindowState change made by the override does
                    // not move the window to the saved Left and Top or update befWindowState.
                    this.StateChanged -= DragControlWindow_StateChanged;
                    this.OnWindowStateChangingByMaximumDrugMove();
                    this.StateChanged += DragControlWindow_StateChanged;
                }
                else
                {
                    // Example: Left 100 DIP at scale 1.25 is 125 px, and a cursor move of +10 px
                    // gives x 135.
                    x = (int)((this.Left * mMatX) + (nowPos.X - dragStartPoint.X));
                    y = (int)((this.Top * mMatY) + (nowPos.Y - dragStartPoint.Y));
                }

                // Width and height are the DIP size converted to pixels, as the native call
                // expects.
                WindowsAPI.MoveWindow((IntPtr)this.handle, x, y, width, height, true);
                // The next move is measured from here, so each event applies only its own
                // increment.
                dragStartPoint = nowPos;
            }
            catch (Exception ec)
            {
                this.CancelDragMove();
                Core.ICVApplication.AppLogger.Error(ec);
            }
        }

        /// <summary>
        /// Both edges count as inside, so a point on a shared border matches whichever screen
        /// AllScreens lists first.
        /// </summary>
        System.Windows.Forms.Screen getMouseScreen(int mX, int mY)
        {
            foreach (var scrn in System.Windows.Forms.Screen.AllScreens)
            {
                if (scrn.Bounds.Top <= mY && mY <= scrn.Bounds.Top + scrn.Bounds.Height)
                    if (scrn.Bounds.Left <= mX && mX <= scrn.Bounds.Left + scrn.Bounds.Width)
                    {
                        return scrn;
                    }
            }
            return null;
        }

        /// <summary>
        /// Stops the move when a screen edge has a reserved strip, meaning the work area is smaller
        /// than the bounds, and the cursor is at or past the work-area edge. For example, a
        /// 1080-pixel-high screen with a 40-pixel bottom strip has a work-area height of 1040, so a
        /// cursor at y 1040 or lower is stopped.
        /// </summary>
        bool chkStopMouseMove(int mX, int mY, System.Windows.Forms.Screen nowScrn)
        {
            var workArea = nowScrn.WorkingArea;
            //taskbarMove        
            if (nowScrn.Bounds.Top != workArea.Top && workArea.Top >= mY) return true;
            if (nowScrn.Bounds.Left != workArea.Left && workArea.Left >= mX) return true;

            if (nowScrn.Bounds.Width != workArea.Width && workArea.Left + workArea.Width <= mX) return true;
            if (nowScrn.Bounds.Height != workArea.Height && workArea.Top + workArea.Height <= mY) return true;

            return false;
        }

        void MoveWindow(double x, double y)
        {
            this.Left = x;
            this.Top = y;
        }

        /// <summary>
        /// Mouse capture keeps mouse events coming to this window while the cursor is outside it.
        /// </summary>
        protected void DragMove()
        {
            this.IsDragEnabled = true;
            if (!this.IsMouseCaptured)
            {
                this.CaptureMouse();
            }
        }

        /// <summary>
        /// Resetting IsMoveStart makes the next drag record a fresh start position before it moves
        /// the window.
        /// </summary>
        public void CancelDragMove()
        {
            if (this.IsDragEnabled)
            {
                this.IsDragEnabled = false;
                this.ReleaseMouseCapture();
                this.IsMoveStart = false;
            }
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            this.CancelDragMove();
        }
    }
}
