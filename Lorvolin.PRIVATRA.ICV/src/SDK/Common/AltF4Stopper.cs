using System;
using System.Security.Permissions;
using System.Windows;
using System.Windows.Interop;

namespace Lorvolin.PRIVATRA.ICV.SDK.Common
{
    /// <summary>
    /// AltF4ストッパークラス
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
    public class AltF4Stopper
    {
        /// <summary>
        /// キーダウン
        /// </summary>
        const int WM_SYSKEYDOWN = 0x0104;

        /// <summary>
        /// AltF4
        /// </summary>
        const int VK_F4 = 115;


        /// <summary>
        /// WindowのKeyDownイベントで呼び出すフック
        /// </summary>
        /// <param name="hwnd"></param>
        /// <param name="msg"></param>
        /// <param name="wParam"></param>
        /// <param name="lParam"></param>
        /// <param name="handled"></param>
        /// <returns></returns>
        public static IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref Boolean handled)
        {
            //AltF4キーを押したときだけ処理
            if (msg == WM_SYSKEYDOWN)
            {
                // Only F4 with the system key message is swallowed; setting handled keeps the
                // window from receiving the close request from Alt+F4.
                if (wParam.ToInt32() == VK_F4)
                {
                    //ウィンドウのClosingイベントが起きなくなる
                    handled = true;
                }
            }
            // The return value is ignored by the caller when handled is false, so zero is returned
            // in every case.
            return IntPtr.Zero;
        }
    }
}
