/*
 * Sends string requests and notifications to a connector looked up by actXKey, and passes incoming
 * notifications on to subscribers and to aplActXRcvr. Each send picks one of two connector calls.
 * A negative handle uses the VpuEvControl_ calls, and a non-negative handle uses the Ex calls with
 * that handle. A null request reply counts as a timeout and is reported once through aplActXRcvr.
 * The log helpers put a header made of a VPU letter and actXKey in front of each message.
 */
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.APL;
using Lorvolin.PRIVATRA.ICV.APL.ACTX;
using System;
using System.Text;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
    public abstract class RecorderNet
    {
        #region abstract method

        public abstract bool Disconnect();

        public abstract bool IsAlive();

        #endregion
        #region public property

        /// <summary>
        /// Static, so one value is shared by every RecorderNet instance.
        /// </summary>
        public static VPUNet _vpuNet
        {
            get;
            protected internal set;
        }

        public static BWCNet   _bwcNet
        {
            get;
            protected internal set;
        }

        public string actXKey { get; private protected set; }
        #endregion
        #region private fields

        public event NotifyEventHandler Notify;

        /// <summary>
        /// The default of -1 sends through the handle-less connector calls, and only that path runs
        /// the IsAlive check first.
        /// </summary>
        private protected int handle = -1;
        /// <summary>
        /// Set while VPUNet_Timeout runs, so a timeout met again during that callback does not call
        /// it a second time.
        /// </summary>
        private protected bool enterTimeoutEvent = false;

        private protected ClientType client = ClientType.Unknown;
        private protected VpuType vpuTypeForLog = VpuType.Unknown;

        private protected Lorvolin.PRIVATRA.ICV.APFW.Log.IICVApfwLogger debugLog = null;

        #endregion
        #region internal property
        protected internal Lorvolin.PRIVATRA.ICV.SDK.IICVActXAPLReceiverAPI aplActXRcvr { get; set; }
        #endregion
        public void CallNotiryHander(object sender, NotifyEventArgs args)
        {
            if(Notify == null) return;
            Notify.Invoke(sender, args);
        }
        /// <summary>
        /// Checks IsAlive first when handle is negative, and logs the reply.
        /// </summary>
        public string[] SendRequest(params string[] request)
        {
            return _sendRequest(false,request);
        }

        /// <summary>
        /// Passes noLog as false, so only the alive check can be turned off.
        /// </summary>
        private protected string[] _sendRequest(bool noAliveCheck, params string[] request)
        {
            return _sendRequest(false, noAliveCheck, request);
        }

        private protected string[] _sendRequest(bool noLog, bool noAliveCheck, params string[] request)
        {
            var connector = ActXInterfaceManager.GetInstance(actXKey);

            // The connector takes and returns object arrays, so each string is copied into one.
            object[] var = new object[request.Length];
            for (int i = 0; i < request.Length; i++)
            {
                var[i] = request[i];
            }

            string logInput = OutputLog(request);

            if (0 > handle)
            {
                if (!noAliveCheck)
                {
                    if (!IsAlive())
                    {
                        ICVApplication.AppLogger.Debug("(IsAlive=false)null return.[req={0}]", string.Join(" ", request));
                        return null;
                    }
                }

                debugLog.Trace(logInput);

                var = (object[])connector.VpuEvControl_EVSendRequest(var);
            }
            else
            {
                debugLog.Trace(logInput);
                var = (object[])connector.EvSendRequestEx(handle, var);
            }

            
            // A null reply is logged as a timeout and returned as null.
            if (var == null)
            {
                ICVApplication.AppLogger.Error("Timeout(response=null) SendRequest={0}", string.Join(" ", request));

                // An empty request or a first token of "PIClose" skips the timeout callback.
                if (0 != request.Length && "PIClose" != request[0])
                {
                    if (!enterTimeoutEvent)
                    {
                        enterTimeoutEvent = true;
                        aplActXRcvr.VPUNet_Timeout(actXKey);
                        enterTimeoutEvent = false;
                    }
                }
                return null;
            }

            // Any reply element that is not a string becomes null.
            string[] res = new string[var.Length];
            for (int i = 0; i < var.Length; i++)
            {
                res[i] = var[i] as string;
            }

            // noLog drops only this line with the reply, because the request was already traced
            // above.
            if (!noLog)
            {
                debugLog.Debug("{0} :-> {1}", logInput, OutputLog_Log(res));
            }
            return res;

        }

        // Notify要求送信関数
        public bool SendNotify(params string[] notifyMessages)
        {
            var connector = ActXInterfaceManager.GetInstance(actXKey);

            string logInput = OutputLog(notifyMessages);
            debugLog.Trace(logInput);

            object[] var = new object[notifyMessages.Length];
            for (int i = 0; i < notifyMessages.Length; i++)
            {
                var[i] = notifyMessages[i];
            }

            bool isSend;
            if (0 > handle)
            {
                isSend = connector.VpuEvControl_EVSendNotify(var);
            }
            else
            {
                isSend = connector.EvSendNotifyEx(handle, var);
            }

            debugLog.Debug("{0} :-> {1}", logInput, isSend);
            return isSend;
        }

        /// <summary>
        /// msg must be an object array, or the cast throws. Local Notify subscribers run before
        /// aplActXRcvr gets the message.
        /// </summary>
        public void InCarVideoX_OnNotify_Main(object msg)
        {
            object[] message = (object[])msg;
            NotifyEventArgs args = new NotifyEventArgs(message);

            debugLog.Debug(OutputLog(message));

            if (Notify != null)
            {
                Notify(this, args);
            }
            //外部へコールバック
            aplActXRcvr.VPUNet_Notify(actXKey, args.Message);
        }

        /// <summary>
        /// noAliveCheck is false, so with a negative handle IsAlive still runs first.
        /// </summary>
        public string[] SendPIAlive(bool noLog)
        {
            return _sendRequest(noLog, false, "PIAlive");

        }




        #region LogOutput
        private protected string OutputLog(params object[] param)
        {
            // Ver25 gives "S", any other known type gives "3" and Unknown gives "x". With Ver25
            // and actXKey "A1", the header is "[S_A1]".
            string logVpu =
                (vpuTypeForLog == VpuType.Ver25) ? "S" :
                (vpuTypeForLog != VpuType.Unknown) ? "3" : "x";

            string logHeader = string.Format("[{0}_{1}]", logVpu, actXKey);
            return OutputLog_Log("", logHeader, param);
        }
        private protected string OutputLog(string format, params object[] param)
        {
            string logVpu =
                (vpuTypeForLog == VpuType.Ver25) ? "S" :
                (vpuTypeForLog != VpuType.Unknown) ? "3" : "x";

            string logHeader = string.Format("[{0}_{1}]", logVpu, actXKey);
            return OutputLog_Log(format, logHeader, param);
        }

        /// <summary>
        /// With no format, the header is put in front of the values. An empty or null value list
        /// gives an empty string with no header. With a format, the header is put in front of the
        /// format, and the format and the value array go on as two items.
        /// </summary>
        private protected string OutputLog_Log(string format, string type, params object[] val)
        {
            if (string.IsNullOrEmpty(format))
            {
                if (val == null || val.Length == 0) return string.Empty;
                object[] newVal = new object[(val.Length + 1)];
                Array.Copy(val, 0, newVal, 1, val.Length);
                newVal[0] = type;
                return OutputLog_Log(newVal);
            }
            else
            {
                format = type + " " + format;
                return OutputLog_Log(new object[] { format, val });
            }
        }

        /// <summary>
        /// Writes each element and a trailing space, so ["[S_A1]","PIAlive"] gives "[S_A1] PIAlive
        /// ". It returns empty when debugLog is null.
        /// </summary>
        private protected string OutputLog_Log(params object[] val)
        {
            if (val == null || debugLog == null)
            {
                return string.Empty;
            }
            StringBuilder res = new StringBuilder();
            for (int i = 0; i < val.Length; i++)
            {
                res.AppendFormat("{0} ", val[i]);
            }
            return res.ToString();
        }
        #endregion
    }
}
