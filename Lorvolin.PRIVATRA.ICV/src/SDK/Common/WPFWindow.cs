/*
 * Wraps a raw window handle, such as a WPF window's, as a Windows Forms IWin32Window so it can
 * serve as a dialog owner. The handle is stored as given and never checked.
 */
using System;
using System.Windows;
using System.Windows.Forms;


namespace Lorvolin.PRIVATRA.ICV.SDK.Common
{
    /// <summary>
    /// ダイアログ親クラス指定用クラス
    /// </summary>
    public class WPFWindow : IWin32Window
    {
        private IntPtr _handle;

        /// <summary>
        /// ハンドルを指定して、Windowsでラッピングする
        /// </summary>
        public WPFWindow(IntPtr handle)
        {
            _handle = handle;
        }

        /// <summary>
        /// ウインドウハンドルを返す
        /// </summary>
        public IntPtr Handle
        {
            get
            {
                return _handle;
            }
        }
    }
}
