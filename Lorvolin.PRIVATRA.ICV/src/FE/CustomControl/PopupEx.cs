using System;
using System.Windows;
using System.Windows.Controls.Primitives;
using Lorvolin.PRIVATRA.ICV.APFW.WinAPI;

namespace Lorvolin.PRIVATRA.ICV.FE.CustomControl
{
    /// <summary>
    /// Popup control with support for a follow window.
    /// </summary>
    public class PopupEx : Popup
    {
        /// <summary>
        /// Set once by the first constructor call so the metadata overrides below run only once per
        /// process, since overriding metadata for the same type twice throws.
        /// </summary>
        private static bool IsInit { get; set; }

        public PopupEx()
        {
            if (false == IsInit)
            {
                DefaultStyleKeyProperty.OverrideMetadata(typeof(PopupEx), new FrameworkPropertyMetadata(typeof(PopupEx)));

                // Hooks IsOpen changes so the follow-window listeners are added on open and
                // removed on close.
                IsOpenProperty.OverrideMetadata(typeof(PopupEx), new FrameworkPropertyMetadata(IsOpenChanged));

                IsInit = true;
            }
        }

        protected override void OnOpened(EventArgs e)
        {
            base.OnOpened(e);
            // Child is hosted in its own HwndSource once the popup is open, so its handle is the
            // popup's native window.
            IntPtr hWnd = ((System.Windows.Interop.HwndSource)System.Windows.PresentationSource.FromVisual(Child)).Handle;
            WindowsAPI.RECT rect;
            if (WindowsAPI.GetWindowRect(hWnd, out rect))
            {
                // The IntPtr of -2 is passed as the insert-after handle, and the popup's WPF Width
                // and Height are truncated to int pixels (the current size is kept when unset)
                // while the current left and top are kept.
                WindowsAPI.SetWindowPos(hWnd,
                                        new IntPtr(-2),
                                        rect.Left,
                                        rect.Top,
                                        double.IsNaN(this.Width) ? rect.Right - rect.Left : (int)(this.Width),
                                        double.IsNaN(this.Height) ? rect.Bottom - rect.Top : (int)(this.Height),
                                        0);
            }
        }

        /// <summary>
        /// 表示状態変更イベントハンドラ。
        /// </summary>
        /// <param name="d">DependencyObject</param>
        /// <param name="e">DependencyPropertyChangedEventArgs</param>
        private static void IsOpenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // インスタンス確保
            PopupEx p = d as PopupEx;
            // Only PopupEx instances carry the follow handler.
            if (p == null)
            {
                return;
            }

            // 操作対象インスタンス確保
            UIElement parent = p.PlacementTarget;
            // Without a placement target there is no window to follow, so no listeners are
            // touched.
            if (parent == null)
            {
                return;
            }

            // 表示対象ウィンドウ確保
            Window window = Window.GetWindow(parent);
            // Removal comes before adding so a repeated open never leaves two subscriptions on the
            // same window.
            if (e.OldValue != null && (bool)e.OldValue && window != null)
            {
                // 解除前がTrue(表示状態)で、ウィンドウインスタンスが有効な場合
                window.LocationChanged -= p.OnFollowWindowChanged; // ウィンドウ移動リスナー解除
                window.SizeChanged -= p.OnFollowWindowChanged; // ウィンドウサイズ変更リスナー解除
            }

            // The handler is an instance method of the popup, so the window holds the popup alive
            // until IsOpen turns false.
            if (e.NewValue != null && (bool)e.NewValue && window != null)
            {
                // 変更後がTrue(表示状態)で、ウィンドウインスタンスが有効な場合
                window.LocationChanged += p.OnFollowWindowChanged; // ウィンドウ移動リスナー登録
                window.SizeChanged += p.OnFollowWindowChanged; // ウィンドウサイズ変更リスナー登録
            }
        }

        /// <summary>
        /// ウィンドウ追従イベントハンドラ。
        /// </summary>
        /// <param name="sender">イベント生成元</param>
        /// <param name="e">EventArgs</param>
        private void OnFollowWindowChanged(Object sender, EventArgs e)
        {
            double offset = this.HorizontalOffset; // 横オフセット確保
            // Nudging the offset by one and back makes the popup recompute its placement against
            // the moved or resized window; setting the same value alone would raise no change.
            this.HorizontalOffset = offset + 1.0; // オフセット変更（表示位置強制変更）
            this.HorizontalOffset = offset; // オフセット変更（表示位置強制変更）
        }
    }

}
