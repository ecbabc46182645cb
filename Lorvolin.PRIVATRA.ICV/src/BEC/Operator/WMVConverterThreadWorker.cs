/*
 * Runs IVideoConverter calls on one dedicated STA background thread. A caller passes a method name
 * and an argument array to ExecuteByChildThread, which stores them in the shared request field,
 * signals mrequest and blocks on mresponse. ExecuteThread wakes, disposes the converter for "Stop"
 * or otherwise invokes the named private Call method by reflection, stores the result or exception
 * in response and signals back. Exceptions are rethrown on the caller's thread. Start must precede
 * any forwarded call, or the caller waits forever. Some public methods go to the UI API instead,
 * chosen by isCallUI or fixed.
 */
using System;
using System.Threading;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.SDK;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.APFW.Core;

namespace Lorvolin.PRIVATRA.ICV.BEC.Operator
{
    public class WMVConverterThreadWorker
    {
        /// <summary>
        /// A single slot shared by both threads; the handshake assumes one caller waits at a time.
        /// </summary>
        private class RequestData
        {
            public string MethodName { get; set; }
            public object[] param { get; set; }
        }

        private bool isStop;

        /// <summary>
        /// Each side resets its event right after WaitOne, so one Set releases exactly one
        /// exchange.
        /// </summary>
        private ManualResetEvent mrequest;
        private ManualResetEvent mresponse;

        private IVideoConverter wmvConverter;
        private Thread myThread;
        private IICVBECMainUIAPI uiApi;
        private RequestData request;
        private object response;

        public string AppendString
        {
            set
            {
                // Written directly on the calling thread, not through the worker thread.
                wmvConverter.AppendString = value;
            }
        }
        private bool isFirst = true;

        public WMVConverterThreadWorker()
        {
            isStop = false;
            mrequest = new ManualResetEvent(false);
            mresponse = new ManualResetEvent(false);

            wmvConverter = CreateBaseInstance.CreateVideoConverter();
            myThread = new Thread(new ThreadStart(this.ExecuteThread));
            ICVUtil.SetupThreadCultureInfo(myThread);
            
            // Apartment state must be set before Start, which is why it is set in the constructor.
            myThread.SetApartmentState(ApartmentState.STA);
            // A background thread does not keep the process alive.
            myThread.IsBackground = true;

            uiApi = ICVApplication.GetApi<IICVBECMainUIAPI>("UIProcess");
        }

        public void Start()
        {
            myThread.Start();
        }

        public void Stop()
        {
            this.ExecuteByChildThread("Stop", null);
        }

        public void ExecuteThread()
        {
            // The loop ends after "Stop" is handled; any later request would block, because
            // nothing sets mresponse again.
            while (!isStop)
            {
                try
                {
                    mrequest.WaitOne();
                    mrequest.Reset();
                    if (request.MethodName == "Stop")
                    {
                        //停止処理
                        try
                        {
                            if (this.wmvConverter != null)
                            {
                                this.wmvConverter.Dispose();
                            }
                            this.wmvConverter = null;
                        }
                        catch (Exception ex)
                        {
                            BECError.OutputErrorLog(ex);
                        }
                        isStop = true;
                    }
                    else
                    {
                        // Only non-public instance methods are found, so a public name gives null,
                        // and the resulting NullReferenceException is returned to the caller.
                        var m = this.GetType().GetMethod(request.MethodName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                        // Invoke wraps an exception from the target in TargetInvocationException,
                        // and that wrapper is what the caller receives.
                        response = m.Invoke(this, request.param);
                    }
                }
                catch (Exception ex)
                {
                    response = ex;
                }
                finally
                {
                    // Set in finally so the caller is released on success, on an exception, and
                    // after Stop.
                    mresponse.Set();
                }
            }
        }

        /// <summary>
        /// 子スレッド実体実行
        /// </summary>
        /// <param name="methodname"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        private object ExecuteByChildThread(string methodname, object[] parameters)
        {
            //状態が変になることがあるので、念のため
            //requestしてまもないのにマニュアルリセットイベントがきてwravconverterが初期化されてないことがある
            //そこで100ms待機しておく
            if (isFirst)
            {
                // Because isFirst is only ever set to true, each request is preceded by this 100
                // ms pause.
                Thread.Sleep(100);
            }
            isFirst = true;
            request = new RequestData();
            request.MethodName = methodname;
            request.param = parameters;
            mrequest.Set();

            mresponse.WaitOne();
            mresponse.Reset();
            if (response is Exception)
            {
                // The exception captured on the worker thread is thrown here on the caller's
                // thread.
                throw (Exception)response;
            }

            return response;
        }

        public BesErrorID StartOSDWH(OSDInfoWH osdInfo)
        {
            // StartOSDWH, StopOSD and ChangeVideo always go to the UI API, never to the worker
            // thread.
            return uiApi.StartOSDWH(osdInfo);
        }

        public void NotifyOwnerMessage(Int32 handle, Int32 msg, Int32 wParam, Int32 lParam)
        {
            ExecuteByChildThread("CallNotifyOwnerMessage", new object[] { handle, msg, wParam, lParam });
        }
        public BesErrorID SetOsdFontInfo(Int32 fontNo, bool updateView, bool isCallUI)
        {
            // isCallUI chooses the target: true calls the UI API on the calling thread, false
            // forwards to the converter on the worker thread.
            if(isCallUI)
                return uiApi.SetOsdFontInfo(fontNo, updateView);

            return (BesErrorID)ExecuteByChildThread("CallSetOsdFontInfo", new object[] { fontNo, updateView });
        }
        public BesErrorID SetOsdPosition(OSDPosition pos, bool updateView, bool isCallUI)
        {
            if(isCallUI)
                return uiApi.SetOsdPosition(pos, updateView);

            return (BesErrorID)ExecuteByChildThread("CallSetOsdPosition", new object[] { pos, updateView });
        }
        public BesErrorID StopOSD()
        {
            return uiApi.StopOSD();
        }

        public BesErrorID SetOsdDataInfo(System.Collections.Generic.List<OSDDataInfo> osddatalist, bool isCallUI)
        {
            if (isCallUI)
                return uiApi.SetOsdDataInfo(osddatalist);
            
            return (BesErrorID)ExecuteByChildThread("CallSetOsdDataInfo", new object[] { osddatalist });
        }

        public BesErrorID ChangeVideo(int select, bool UpdateVideo)
        {
            return uiApi.ChangeVideo(select, UpdateVideo);
        }

        public BesErrorID StartConvertFromAvToWMV(WMVInfo info, ManagerWorkingProgressHandler working)
        {
            // The caller blocks until the whole conversion returns on the worker thread.
            return (BesErrorID)ExecuteByChildThread("CallStartConvertFromAvToWMV", new object[] { info, working });
        }

        private BesErrorID CallStartOSDWH(OSDInfoWH osdInfo)
        {
            return wmvConverter.StartOSDWH(osdInfo);
        }

        private void CallNotifyOwnerMessage(Int32 handle, Int32 msg, Int32 wParam, Int32 lParam)
        {
            wmvConverter.NotifyOwnerMessage(handle, msg, wParam, lParam);
        }
        private BesErrorID CallSetOsdFontInfo(Int32 fontNo, bool updateView)
        {
            return wmvConverter.SetOsdFontInfo(fontNo, updateView);
        }
        private BesErrorID CallSetOsdPosition(OSDPosition pos, bool updateView)
        {
            return wmvConverter.SetOsdPosition(pos, updateView);
        }
        private BesErrorID CallStopOSD()
        {
            return wmvConverter.StopOSD();
        }
        private BesErrorID CallSetOsdDataInfo(System.Collections.Generic.List<OSDDataInfo> osddatalist)
        {
            return wmvConverter.SetOsdDataInfo(osddatalist);
        }
        private BesErrorID CallChangeVideo(int select, bool UpdateVideo)
        {
            return wmvConverter.ChangeVideo(select, UpdateVideo);
        }

        private BesErrorID CallStartConvertFromAvToWMV(WMVInfo info, ManagerWorkingProgressHandler working)
        {
            return wmvConverter.StartConvertFromAvToWMV(info, working);
        }
    }
}
