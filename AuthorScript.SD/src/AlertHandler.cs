/*
 * Callback interface the caller implements to answer alerts: OnAlertLevel and OnAlertType receive
 * the level and the button set, each returning a one-byte bool, and OnMessage answers the message
 * text with a Bttn value.
 */
using System;
using System.Runtime.InteropServices;

namespace AuthorScript.SD
{
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface AlertHandler
    {
        enum Bttn
        {
            No = 16,
            Yes = 8,
            Cancel = 4,
            Retry = 2,
            Ok = 1,
            // The name 014's DVDConverter uses.
            OK = Ok,
        }

        enum Level
        {
            Stop = 3,
            Caution = 2,
            Note = 1,
        }

        enum Type
        {
            /// <summary>
            /// Each Type value is the sum of the Bttn values it names: OkCancel 5 is Ok 1 plus
            /// Cancel 4, RetryCancel 6 is Retry 2 plus Cancel 4, and esNo 24 is Yes 8 plus No 16.
            /// </summary>
            esNo = 24,
            RetryCancel = 6,
            OkCancel = 5,
            Ok = 1,
        }

        [return: MarshalAs(UnmanagedType.U1)] bool OnAlertLevel(Level alertlevel);
        [return: MarshalAs(UnmanagedType.U1)] bool OnAlertType(Type type);

        Bttn OnMessage(string message);
    }
}
