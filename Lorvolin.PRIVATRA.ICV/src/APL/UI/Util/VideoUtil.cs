/*
 * Helpers that place a native player window over a WPF element. calcRerenderInfo turns an
 * element's window-relative position into physical screen pixels by applying the DPI transform and
 * then ClientToScreen. RerenderFormsControl passes that rectangle to MoveWindow on the controller
 * API registered as "ControllerProcess", picking the AV viewer or FE interface. The user32 imports
 * expose native window calls to other code.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using Rectangle = System.Drawing.Rectangle;
using Lorvolin.PRIVATRA.ICV.FE;
using Lorvolin.PRIVATRA.ICV.FE.UI;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.SDK;
using static Lorvolin.PRIVATRA.ICV.APFW.WinAPI.WindowsAPI;

namespace Lorvolin.PRIVATRA.ICV.APL.UI.Util
{
    public static class VideoUtil
    {
        /// <summary>
        /// Converts a point from the window's client coordinates to screen coordinates, updating it
        /// in place.
        /// </summary>
        [DllImport("user32.dll")]
        internal static extern bool ClientToScreen(IntPtr hWnd, ref POINT lpPoint);

        [DllImport("user32.dll", EntryPoint = "MoveWindow")]
        internal static extern bool MoveWindow(IntPtr hWnd, int X, int Y, int nWidth, int nHeight, bool bRepaint);
        
        [DllImport("user32.dll", EntryPoint = "ShowWindow")]
        public static extern bool ShowWindow(IntPtr hwnd, FEVideoCtrl.WindowShowStyle nCmdShow);

        [DllImport("user32.dll", EntryPoint = "EnableWindow")]
        public static extern bool EnableWindow(IntPtr hwnd, bool enabled);

        [DllImport("user32.dll", EntryPoint = "SetWindowLong")]
        public static extern int SetWindowLong(IntPtr hWnd, int nIndex, IntPtr dwNewLong);

        [DllImport("user32.dll", EntryPoint = "IsWindowVisible")]
        internal static extern bool IsWindowVisible(IntPtr hWnd);

        [DllImport("user32.dll", EntryPoint = "GetForegroundWindow")]
        internal static extern IntPtr GetForegroundWindow();

        /// <summary>
        /// The returned size comes from the width and height arguments, not from the border's
        /// measured size, scaled by the horizontal (M11) and vertical (M22) DPI factors; at 150%
        /// scaling, 640 x 360 becomes 960 x 540.
        /// </summary>
        public static Rectangle calcRerenderInfo(FrameworkElement current, FrameworkElement border,
            int width, int height)
        {
            //画面の相対位置を求める(Windowの左上からの位置
            var window = Window.GetWindow(current);

            Point borderPos = border.TranslatePoint(new Point(0, 0), window);
            Point borderSize = new Point(border.ActualWidth, border.ActualHeight);
            var thisSource = (HwndSource)PresentationSource.FromVisual(window);
            var matrix = thisSource.CompositionTarget;
            // TranslatePoint gives device-independent units, which must become physical pixels
            // before ClientToScreen can use them.
            borderPos = matrix.TransformToDevice.Transform(borderPos);
            borderSize = matrix.TransformToDevice.Transform(borderSize);
            POINT pos = new POINT { X = (int)borderPos.X, Y = (int)borderPos.Y };
            ClientToScreen(thisSource.Handle, ref pos);
            POINT size = new POINT { X = (int)borderSize.X, Y = (int)borderSize.Y };
            return new Rectangle(pos.X, pos.Y
                , (int)(width * matrix.TransformToDevice.M11), (int)(height * matrix.TransformToDevice.M22));
        }

        public static void RerenderFormsControl(FrameworkElement current, FrameworkElement border
            ,int handle, int width,int height)
        {
            // Both controller APIs receive the same handle and screen rectangle; only the
            // interface chosen by isAVViewer differs.
            var r = calcRerenderInfo(current, border, width, height);

            if (FEUICommonData.isAVViewer)
            {
                ICVApplication.GetApi<IICVAVVArchiveControllerAPI>("ControllerProcess").MoveWindow(handle,
                    r.X, r.Y, r.Width, r.Height
                    );
            }
            else
            {
                ICVApplication.GetApi<IICVFEBaseControllerAPI>("ControllerProcess").MoveWindow(handle,
                    r.X, r.Y, r.Width, r.Height
                    );
            }
        }

        public static Size GetRealSize(FrameworkElement target) 
        {
            // Both corners are mapped into window coordinates, so the difference reflects any
            // transform applied between the element and the window; a 100 x 50 element under a 2x
            // scale gives 200 x 100 device-independent units.
            Point topleft = target.TranslatePoint(new Point(0,0), Window.GetWindow(target));
            Point rb = target.TranslatePoint(new Point(target.ActualWidth, target.ActualHeight), Window.GetWindow(target));
            return (Size)(rb - topleft);
        }
    }
}
