/*
 * Blocks the caller until a matching notification from RecorderNet arrives, pumping the thread's
 * Win32 message queue while it waits. RecorderNet.Notify events are queued as string arrays by
 * RecorderNet_Notify, and EnableReceiveNotify reference-counts that subscription, so nothing is
 * queued until it has been called with true. WaitNotify and WaitNotifyBM dequeue entries and
 * compare them with the awaited names, discarding every entry they dequeue that does not match.
 * Timeouts are given in seconds and measured with Environment.TickCount. Dispose unsubscribes,
 * clears the queue and sets isDispose, which makes any running wait return RECORDER_ERROR.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Reflection.Emit;
using Lorvolin.PRIVATRA.ICV.APFW.Core;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
    public class WaitNotifyCore : IWaitNotifyCore, IDisposable
    {
        /// <summary>
        /// In seconds; a timeout of 0 passed to either wait method is replaced by this value.
        /// </summary>
        protected const int DEFAULT_NOTIFY_TIMEOUT = 5;

        protected RecorderNet recorderNet = null;

        /// <summary>
        /// Each entry is the Message array of one notification; element 0 is matched as the
        /// notification name and element 1 as its first parameter.
        /// </summary>
        protected Queue<string[]> notifyQueue = new Queue<string[] >();

        /// <summary>
        /// Number of outstanding EnableReceiveNotify(true) calls; the handler is subscribed while
        /// it is above zero.
        /// </summary>
        protected int enableNotifyCount = 0;
        
        /// <summary>
        /// True until the constructor runs and again after Dispose; the wait loops stop with
        /// RECORDER_ERROR once it is true.
        /// </summary>
        protected bool isDispose = true;

        /// <summary>
        /// Frontend clients also stop waiting when RecorderNet reports it is no longer alive.
        /// </summary>
        protected ClientType client = ClientType.Unknown;

        #region Wrapper
        public struct MSG
        {
            public int HWnd;
            public int Msg;
            public int WParam;
            public int LParam;
            public int Time;
            public POINTAPI Pt;
        }
        public struct POINTAPI
        {
            public int x;
            public int y;
        }
        /// <summary>
        /// The PM_QS_ values are QS_ masks shifted left 16 bits, e.g. PM_QS_INPUT is (0x1 | 0x2 |
        /// 0x4) &lt;&lt; 16 = 0x70000.
        /// </summary>
        public enum PeekMsgOption : int
        {
            PM_NOREMOVE = 0x0000,
            PM_REMOVE = 0x0001,
            PM_QS_INPUT = (QS_INPUT << 16),
            PM_QS_POSTMESSAGE = ((QS_POSTMESSAGE | QS_HOTKEY | QS_TIMER) << 16),
            PM_QS_PAINT = (QS_PAINT << 16),
            PM_QS_SENDMESSAGE = (QS_SENDMESSAGE << 16),
            QS_KEY = 0x0001,
            QS_MOUSEMOVE = 0x0002,
            QS_MOUSEBUTTON = 0x0004,
            QS_POSTMESSAGE = 0x0008,
            QS_TIMER = 0x0010,
            QS_PAINT = 0x0020,
            QS_SENDMESSAGE = 0x0040,
            QS_HOTKEY = 0x0080,
            QS_ALLPOSTMESSAGE = 0x0100,
            QS_INPUT = (QS_MOUSE | QS_KEY),
            QS_MOUSE = (QS_MOUSEMOVE | QS_MOUSEBUTTON)
        }
        [DllImport("user32.dll", EntryPoint = "PeekMessage", SetLastError=true)]
        public static extern bool PeekMessage(ref MSG lpMsg, int hwnd, int wMsgFilterMin, int wMsgFilterMax, PeekMsgOption wRemoveMsg);
        [DllImport("user32.dll", EntryPoint = "TranslateMessage", SetLastError = true)]
        public static extern bool TranslateMessage(ref MSG lpMsg);
        [DllImport("user32.dll", EntryPoint = "DispatchMessage", SetLastError = true)]
        public static extern int DispatchMessage(ref MSG lpMsg);
        #endregion Wrapper

        #region InterFace
        public WaitNotifyCore(RecorderNet net, ClientType ct)
        {
            recorderNet = net;
            isDispose = false;
            client = ct;
        }

        /// <summary>
        /// The handler is removed only while subscribed; the queue is set to null, so notifications
        /// that still arrive are logged and dropped by RecorderNet_Notify.
        /// </summary>
        public void Dispose()
        {
            if (this.enableNotifyCount > 0)
            {
                recorderNet.Notify -= RecorderNet_Notify;
            }
            this.enableNotifyCount = 0;
            this.notifyQueue.Clear();

            isDispose = true;

            this.notifyQueue = null;
            recorderNet = null;
        }

        /// <summary>
        /// Calls nest: true, true, false leaves the count at 1 and the handler subscribed from the
        /// first call; a further false reaches 0, clears the queue and unsubscribes, and extra
        /// false calls keep the count at 0.
        /// </summary>
        public void EnableReceiveNotify(bool enable)
        {
            if (enable)
            {
                this.enableNotifyCount++;
            }
            else
            {
                this.enableNotifyCount--;
                if (this.enableNotifyCount < 0)
                {
                    this.enableNotifyCount = 0;
                }
            }
            if (this.enableNotifyCount == 0 && !enable)
            {
                this.notifyQueue.Clear();
                recorderNet.Notify -= RecorderNet_Notify;
            }
            else if (this.enableNotifyCount == 1 && enable)
            {
                recorderNet.Notify += RecorderNet_Notify;
            }

        }

        public ResultCode WaitNotify(out string[] notifyParam, Int32 timeout, params string[] waitingNotify)
        {
            // Liveness of RecorderNet is checked only for Frontend clients.
            return WaitNotify(out notifyParam, timeout, client == ClientType.Frontend, waitingNotify);
        }

        private ResultCode WaitNotify(out string[] notifyParam, Int32 timeout, bool checkAlive, params string[] waitingNotify)
        {
            // A negative timeout stays negative after scaling, so the timeout check is skipped and
            // the wait only ends on a match or disposal.
            if (timeout == 0)
            {
                timeout = DEFAULT_NOTIFY_TIMEOUT;
            }
            // Seconds to milliseconds, e.g. 3 becomes 3000.
            timeout = timeout * 1000;

            // Masking keeps the tick count within 0 to Int32.MaxValue.
            Int64 start = Environment.TickCount & Int32.MaxValue;
            while (true)
            {
                while (notifyQueue.Count > 0)
                {
                    notifyParam = notifyQueue.Dequeue();
                    foreach (var temp in waitingNotify)
                    {
                        // A pattern is "name" or "name param": "A B" matches ["A","B"] but not
                        // ["A","C"], while "A" matches any entry named "A"; a pattern with three
                        // or more words is matched on the name alone.
                        string[] notify = temp.Split(' ');
                        if (notify != null && notify.Length >= 1 && notifyParam[0] == notify[0])
                        {
                            if (notify.Length == 2)
                            {
                                if (notifyParam[1] == notify[1])
                                {
                                    return ResultCode.Success;
                                }
                            }
                            else
                            {
                                // 通知node1需要核对、通知node2不需要核对
                                return ResultCode.Success;
                            }
                        }
                    }
                }
                
                if (timeout >= 0)
                {
                    
                    // When the masked tick count wraps, the difference turns negative and the wait
                    // restarts its timing from now, losing the time already spent.
                    Int64 tickcount = (Environment.TickCount & Int32.MaxValue) - start;
                    if (tickcount < 0)
                    {
                        start = Environment.TickCount & Int32.MaxValue;
                        tickcount = 0;
                        ICVApplication.AppLogger.Error("TickCount over");
                    }
                    if (tickcount > timeout)
                    {
                        notifyParam = null;
                        ICVApplication.AppLogger.Error("WaitNotify {0}[{1},{2}]{3}", ResultCode.RECORDER_ERROR.ToString(), timeout, checkAlive, String.Join(",", waitingNotify));
                        return ResultCode.RECORDER_ERROR;
                    }
                }
                MSG msg = new MSG();
                // hwnd 0 takes one message for any window of this thread per loop pass; the loop
                // keeps spinning when none is waiting.
                if (PeekMessage(ref msg, 0, 0, 0, PeekMsgOption.PM_QS_INPUT | PeekMsgOption.PM_QS_POSTMESSAGE | PeekMsgOption.PM_QS_PAINT | PeekMsgOption.PM_QS_SENDMESSAGE | PeekMsgOption.PM_REMOVE))
                {
                    // メッセージがあれば処理する
                    TranslateMessage(ref msg);
                    DispatchMessage(ref msg);
                }

                // The disposal and liveness checks run after each pumping pass.
                if (checkAlive)
                {
                    if (isDispose || !recorderNet.IsAlive())
                    {
                        notifyParam = null;
                        return ResultCode.RECORDER_ERROR;
                    }
                }
                else
                {
                    if (isDispose )
                    {
                        notifyParam = null;
                        return ResultCode.RECORDER_ERROR;
                    }
                }
            }
        }
        /// <summary>
        /// Wraps Environment.TickCount for WaitNotifyBM.
        /// </summary>
        private Int32 SystemEnvironmentTickCount()
        {
            return Environment.TickCount;
        }

        public ResultCode WaitNotifyBM(out string[] notifyParam, Int32 timeout, string waitingNotify)
        {
            notifyParam = null;
            try
            {
                // Non-Frontend clients fall back to WaitNotify with the single pattern, so
                // matching there is by name and optional first parameter.
                if (client != ClientType.Frontend)
                {
                    return WaitNotify(out notifyParam, timeout, new string[] { waitingNotify });
                }

                if (timeout == 0)
                {
                    timeout = DEFAULT_NOTIFY_TIMEOUT;
                }
                timeout = timeout * 1000;

                Int64 start = SystemEnvironmentTickCount() & Int32.MaxValue;
                while (true)
                {
                    while (notifyQueue.Count > 0)
                    {
                        notifyParam = notifyQueue.Dequeue();
                        // Only three-element entries named "*PCNotifyBM" whose third element
                        // equals waitingNotify match; all others are discarded.
                        if (notifyParam != null && notifyParam.Length == 3)
                        {
                            if (notifyParam[0] == "*PCNotifyBM")
                            {
                                if (notifyParam[2] == waitingNotify)
                                {
                                    return ResultCode.Success;
                                }
                            }
                        }
                    }

                    if (timeout >= 0 && notifyQueue.Count == 0)
                    {
                        Int64 tickcount = (SystemEnvironmentTickCount() & Int32.MaxValue) - start;
                        if (tickcount < 0)
                        {
                            start = SystemEnvironmentTickCount() & Int32.MaxValue;
                            tickcount = 0;
                            ICVApplication.AppLogger.Error("TickCount over");
                        }
                        if (tickcount > timeout)
                        {
                            notifyParam = null;
                            ICVApplication.AppLogger.Error(ResultCode.RECORDER_ERROR.ToString());
                            return ResultCode.RECORDER_ERROR;
                        }

                    }
                    MSG msg = new MSG();
                    // PM_QS_INPUT is left out here, so keyboard and mouse messages are not taken
                    // from the queue during this wait.
                    if (PeekMessage(ref msg, 0, 0, 0, PeekMsgOption.PM_QS_POSTMESSAGE | PeekMsgOption.PM_QS_PAINT | PeekMsgOption.PM_QS_SENDMESSAGE | PeekMsgOption.PM_REMOVE))
                    {
                        // メッセージがあれば処理する
                        TranslateMessage(ref msg);
                        DispatchMessage(ref msg);
                    }

                    // Only Frontend clients reach this loop, so liveness is always checked here.
                    if (isDispose || !recorderNet.IsAlive())
                    {
                        notifyParam = null;
                        return ResultCode.RECORDER_ERROR;
                    }
                }
            }
            catch
            {
            }
            // Reached only when an exception was caught inside the wait.
            return ResultCode.RECORDER_BM_FAIL;
        }
        #endregion InterFace

        #region Operation
        public void RecorderNet_Notify(object sender, NotifyEventArgs e)
        {
            // After Dispose the queue is null, so the notification is logged and dropped.
            if (notifyQueue == null)
            {
                ICVApplication.AppLogger.Warn("notifyQueue is null.");
            }
            if (notifyQueue != null)
            {
                notifyQueue.Enqueue(e.Message);
            }
        }

        #endregion Operation
    }
}
