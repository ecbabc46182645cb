/*
 * Catches Alt+F4 sent to the hosted ActiveX control, reports it to the parent process's receiver
 * API as a main-window key press, and keeps the key from the control; every other message passes
 * through unchanged.
 */
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.SDK;
using System;
using System.Reflection;
using System.Windows.Forms;

namespace Lorvolin.PRIVATRA.ICV.APL.ACTX
{
    [Obfuscation(Feature = "-constants", Exclude = false)]
    internal class AltF4StoppedInCarVideoX3 :AxInCarVideoX3Lib.AxInCarVideoX3
    {
        //Broadcast the Alt+F4 key pressed notification
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            if (m.Msg == 260 && m.WParam.ToInt32() == 115)   //Check system key down (260) and F4 key (115) 
            {
                // The receiver is looked up on each key press, so nothing is cached between
                // presses.
                IICVActXAPLReceiverAPI ICVWnd = ICVApplication.GetApi<IICVActXAPLReceiverAPI>(ICVApplication.GetParentProcessNTF());
                ICVWnd.Form_AltF4KeyPressed((int)AltF4StoppedForm.WindowType.Main);
                // Skipping base.WndProc keeps the control from acting on Alt+F4 itself.
                m.Result = IntPtr.Zero;
            }
            else
            {	
                base.WndProc(ref m);
            }
        }
    }
}
