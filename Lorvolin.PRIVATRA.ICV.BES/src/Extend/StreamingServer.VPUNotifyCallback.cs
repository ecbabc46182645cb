/*
 * Turns notices from the VPU SDK into asynchronous events and runs the SDK control object on its
 * own threads. FEObject.Init starts an STA control thread and blocks on waitInit, which
 * ControlThread sets once creating the control object and registering its callback has ended; only
 * then does Init start a second proc thread. Exit undoes this in order: it clears active, waits
 * for the proc thread, signals waitEnd to stop the control thread and then closes the events. Each
 * SDK notice first reaches FEObject.NotifyCallback, which records connection info, flags
 * terminating notices through IsFinish and forwards the rest to the delegate given at
 * construction. StreamingVPU.NotifyCallback has that delegate's shape: it maps each notice code to
 * an event type with per-type flags and raises it through handler.BeginInvoke.
 */
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Extend;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using System;
using System.Linq;
using System.Threading;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    internal partial class StreamingServer : BesDisposable, IStreamingServer, IDisposable
    {
        protected partial class StreamingVPU : StreamingObjectBase
        {
            /// <summary>
            /// イベントハンドラの通知制御
            /// </summary>
            /// <param name="code"></param>
            /// <param name="param"></param>
            /// <returns></returns>
            protected object NotifyCallback(FESDK.NotifyCode code, params object[] param)
            {
                // result starts null and no branch assigns it afterwards, so this handler returns
                // null to the SDK whether or not an event was raised.
                object result = null;
                try
                {
                    // Codes are tested in order, and the first match raises at most one event
                    // built from target.IPAddress and the notice's own param array. A code with no
                    // branch falls through and raises nothing.
                    if (FESDK.NotifyCode.Disconnect == code)
                    {
                        // 遅延フック処理を非同期で実行
                        var ep = new EventHandlerArgs.Parameter
                        {
                            type = EventHandlerArgs.EventType.VPU_Disconnect,
                            ipaddress = target.IPAddress,
                            param = param,
                            notify = true,
                            tcp = true,
                            outLog = true
                        };
                        // Every event is raised with BeginInvoke. This callback returns at once,
                        // and EndNotifyCallback receives the handler as its async state.
                        handler.BeginInvoke(this, new EventHandlerArgs(ep), this.EndNotifyCallback, handler);
                    }
                    else if (FESDK.NotifyCode.Reconnect == code)
                    {
                        // 切断→再接続時に取得した情報を非同期通知
                        var ep = new EventHandlerArgs.Parameter
                        {
                            type = EventHandlerArgs.EventType.VPU_Reconnect,
                            ipaddress = target.IPAddress,
                            param = param,
                            notify = true,
                            tcp = true,
                            outLog = true,
                            recVersion = target.RecVersion
                        };
                        // Reconnect is the only event that also carries target.RecVersion, read
                        // when the notice arrives.
                        handler.BeginInvoke(this, new EventHandlerArgs(ep), this.EndNotifyCallback, handler);
                    }
                    else if (FESDK.NotifyCode.ChangeInternalMode == code)
                    {
                        // param[0] is cast to InternalMode and param[1] to bool. A notice of
                        // another shape throws and is only logged by the catch below.
                        if ((FESDK.InternalMode.DISCONNECT_MODE == (FESDK.InternalMode)param[0]) && ((bool)param[1] == true))
                        {
                            // Close完了時に取得した情報を非同期通知
                            var ep = new EventHandlerArgs.Parameter
                            {
                                type = EventHandlerArgs.EventType.VPU_RequestClose,
                                ipaddress = target.IPAddress,
                                param = param,
                                notify = true,
                                tcp = true,
                                outLog = true
                            };
                            // Any other mode, or DISCONNECT_MODE with a false second value, raises
                            // nothing.
                            handler.BeginInvoke(this, new EventHandlerArgs(ep), this.EndNotifyCallback, handler);
                        }
                    }
                    else if (FESDK.NotifyCode.RequestResult == code)
                    {
                        // param[0] must be the request name string. "A-CH" and "A-CAM-CH" prefixes
                        // both map to the audio-mute event.
                        if (((string)param[0]).Equals("V-CH"))
                        {
                            // チャンネル切替指示 完了時に取得した情報を非同期通知
                            var ep = new EventHandlerArgs.Parameter
                            {
                                type = EventHandlerArgs.EventType.VPU_ChangeVideoChannel,
                                ipaddress = target.IPAddress,
                                param = param,
                                notify = true,
                                tcp = true,
                                outLog = true
                            };
                            // Request names are compared with exact, case-sensitive string
                            // equality. A name such as "v-ch" or "V-CH2" matches none of the
                            // Equals branches.
                            handler.BeginInvoke(this, new EventHandlerArgs(ep), this.EndNotifyCallback, handler);
                        }
                        else if (((string)param[0]).Equals("IR"))
                        {
                            // IR指示 完了時に取得した情報を非同期通知
                            var ep = new EventHandlerArgs.Parameter
                            {
                                type = EventHandlerArgs.EventType.VPU_ChangeIR,
                                ipaddress = target.IPAddress,
                                param = param,
                                notify = true,
                                tcp = true,
                                outLog = true
                            };
                            // IR results are raised as VPU_ChangeIR. As with the other request
                            // results, the whole param array, including the name in param[0], goes
                            // into the event.
                            handler.BeginInvoke(this, new EventHandlerArgs(ep), this.EndNotifyCallback, handler);
                        }
                        else if (((string)param[0]).Equals("AE-Shift"))
                        {
                            // 輝度補正値変更指示 完了時に取得した情報を非同期通知
                            var ep = new EventHandlerArgs.Parameter
                            {
                                type = EventHandlerArgs.EventType.VPU_ChangeAEShift,
                                ipaddress = target.IPAddress,
                                param = param,
                                notify = true,
                                tcp = true,
                                outLog = true
                            };
                            handler.BeginInvoke(this, new EventHandlerArgs(ep), this.EndNotifyCallback, handler);
                        }
                        else if (((string)param[0]).Equals("Advanced-AE"))
                        {
                            // WDR-AutoKnee変更指示 完了時に取得した情報を非同期通知
                            var ep = new EventHandlerArgs.Parameter
                            {
                                type = EventHandlerArgs.EventType.VPU_ChangeAdvancedAE,
                                ipaddress = target.IPAddress,
                                param = param,
                                notify = true,
                                tcp = true,
                                outLog = true
                            };
                            handler.BeginInvoke(this, new EventHandlerArgs(ep), this.EndNotifyCallback, handler);
                        }
                        else if (((string)param[0]).Equals("S-Unit"))
                        {
                            // S-Unit変更指示 完了時に取得した情報を非同期通知
                            var ep = new EventHandlerArgs.Parameter
                            {
                                type = EventHandlerArgs.EventType.VPU_ChangeUnit,
                                ipaddress = target.IPAddress,
                                param = param,
                                notify = true,
                                tcp = true,
                                outLog = true
                            };
                            handler.BeginInvoke(this, new EventHandlerArgs(ep), this.EndNotifyCallback, handler);
                        }
                        else if (((string)param[0]).StartsWith("A-CH"))
                        {
                            // 音声チャンネルミュート変更指示 完了時に取得した情報を非同期通知
                            var ep = new EventHandlerArgs.Parameter
                            {
                                type = EventHandlerArgs.EventType.VPU_ChangeAudioMute,
                                ipaddress = target.IPAddress,
                                param = param,
                                notify = true,
                                tcp = true,
                                outLog = true
                            };
                            // StartsWith makes any name that begins with "A-CH", for example
                            // "A-CH1", raise the audio-mute event. It is tested only after the
                            // name has failed all five exact comparisons above.
                            handler.BeginInvoke(this, new EventHandlerArgs(ep), this.EndNotifyCallback, handler);
                        }
                        else if (((string)param[0]).StartsWith("A-CAM-CH"))
                        {
                            // 映像から出力している音声を有効にする有効設定指示 完了時に取得した情報を非同期通知
                            var ep = new EventHandlerArgs.Parameter
                            {
                                type = EventHandlerArgs.EventType.VPU_ChangeAudioMute,
                                ipaddress = target.IPAddress,
                                param = param,
                                notify = true,
                                tcp = true,
                                outLog = true
                            };
                            // "A-CAM-CH1" differs from "A-CH" at its fourth character, so it
                            // reaches this branch and raises the same event type. A name that
                            // matches no branch raises nothing.
                            handler.BeginInvoke(this, new EventHandlerArgs(ep), this.EndNotifyCallback, handler);
                        }
                    }
                    else if (FESDK.NotifyCode.UpdateGPSInfo == code)
                    {
                        // GPS updates come often, so they are neither logged nor sent over TCP.
                        var ep = new EventHandlerArgs.Parameter
                        {
                            type = EventHandlerArgs.EventType.VPU_UpdateGPSInfo,
                            ipaddress = target.IPAddress,
                            param = param,
                            notify = true,
                            tcp = false,
                            outLog = false
                        };
                        handler.BeginInvoke(this, new EventHandlerArgs(ep), this.EndNotifyCallback, handler);
                    }
                    // ↓GPIO対応：GPIO情報更新（追加）
                    else if (FESDK.NotifyCode.UpdateGPIOInfo == code)
                    {
                        // GPIO updates are logged but not sent over TCP. GPS updates, by contrast,
                        // are neither logged nor sent.
                        var ep = new EventHandlerArgs.Parameter
                        {
                            type = EventHandlerArgs.EventType.VPU_UpdateGPIOInfo,
                            ipaddress = target.IPAddress,
                            param = param,
                            notify = true,
                            tcp = false,
                            outLog = true
                        };
                        handler.BeginInvoke(this, new EventHandlerArgs(ep), this.EndNotifyCallback, handler);
                    }
                    // ↑GPIO対応：GPIO情報更新（追加）
                    else if (FESDK.NotifyCode.UpdateRadarGunInfo == code)
                    {
                        var ep = new EventHandlerArgs.Parameter
                        {
                            type = EventHandlerArgs.EventType.VPU_UpdateRadarGunInfo,
                            ipaddress = target.IPAddress,
                            param = param,
                            notify = true,
                            tcp = true,
                            outLog = true
                        };
                        handler.BeginInvoke(this, new EventHandlerArgs(ep), this.EndNotifyCallback, handler);
                    }
                    else if (FESDK.NotifyCode.ChangeIllumination == code)
                    {
                        var ep = new EventHandlerArgs.Parameter
                        {
                            type = EventHandlerArgs.EventType.VPU_ChangeModeState,
                            ipaddress = target.IPAddress,
                            param = param,
                            notify = true,
                            tcp = true,
                            outLog = true
                        };
                        handler.BeginInvoke(this, new EventHandlerArgs(ep), this.EndNotifyCallback, handler);

                    }
                    else if (FESDK.NotifyCode.NOTIFY_ChangeConnectState == code)
                    {
                        var ep = new EventHandlerArgs.Parameter
                        {
                            type = EventHandlerArgs.EventType.VPU_ChangeRecordingChannel,
                            ipaddress = target.IPAddress,
                            param = param,
                            notify = true,
                            tcp = true,
                            outLog = true
                        };
                        handler.BeginInvoke(this, new EventHandlerArgs(ep), this.EndNotifyCallback, handler);
                    }
                    else if (FESDK.NotifyCode.ChangeLightChange == code)
                    {
                        var ep = new EventHandlerArgs.Parameter
                        {
                            type = EventHandlerArgs.EventType.VPU_ChangeCamConnectState,
                            ipaddress = target.IPAddress,
                            param = param,
                            notify = true,
                            tcp = true,
                            outLog = true
                        };
                        handler.BeginInvoke(this, new EventHandlerArgs(ep), this.EndNotifyCallback, handler);
                    }
                    else if (FESDK.NotifyCode.UpdateMicStatus == code)
                    {
                        var ep = new EventHandlerArgs.Parameter
                        {
                            type = EventHandlerArgs.EventType.VPU_ChangeLoginOfficer,
                            ipaddress = target.IPAddress,
                            param = param,
                            notify = true,
                            tcp = true,
                            outLog = true
                        };
                        handler.BeginInvoke(this, new EventHandlerArgs(ep), this.EndNotifyCallback, handler);
                    }
                    else if (FESDK.NotifyCode.ChangeBackLightState == code)
                    {
                        var ep = new EventHandlerArgs.Parameter
                        {
                            type = EventHandlerArgs.EventType.VPU_ChangeBackLightState,
                            ipaddress = target.IPAddress,
                            param = param,
                            notify = true,
                            tcp = true,
                            outLog = true
                        };
                        handler.BeginInvoke(this, new EventHandlerArgs(ep), this.EndNotifyCallback, handler);

                    }
                    else if ((FESDK.NotifyCode.NotifyError == code) && "DSP" == (string)param[0])
                    {
                        var ep = new EventHandlerArgs.Parameter
                        {
                            type = EventHandlerArgs.EventType.VPU_DSPError,
                            ipaddress = target.IPAddress,
                            param = param,
                            notify = true,
                            tcp = true,
                            outLog = true
                        };
                        handler.BeginInvoke(this, new EventHandlerArgs(ep), this.EndNotifyCallback, handler);
                    }
                    else if (FESDK.NotifyCode.BackgroundRec == code)
                    {
                        var ep = new EventHandlerArgs.Parameter
                        {
                            type = EventHandlerArgs.EventType.VPU_ChangeRecordingState,
                            ipaddress = target.IPAddress,
                            param = param,
                            notify = true,
                            tcp = true,
                            outLog = true
                        };
                        handler.BeginInvoke(this, new EventHandlerArgs(ep), this.EndNotifyCallback, handler);
                    }
                    else if (FESDK.NotifyCode.UpdateFrontLidState == code)
                    {
                        // Only lid opening is reported, and lidOpen stays set. The event is raised
                        // only once the FE object has initialized.
                        if (FESDK.FrontLidState.Open == (FESDK.FrontLidState)param[0])
                        {
                            // lidOpen is set before the initialization check. A lid-open notice
                            // that arrives before the FE object is initialized is therefore still
                            // recorded, although no event goes out.
                            lidOpen = true;
                            if (feobj.Initialize)
                            {
                                var ep = new EventHandlerArgs.Parameter
                                {
                                    type = EventHandlerArgs.EventType.VPU_ChangeLidOpen,
                                    ipaddress = target.IPAddress,
                                    param = param,
                                    notify = true,
                                    tcp = true,
                                    outLog = true
                                };
                                handler.BeginInvoke(this, new EventHandlerArgs(ep), this.EndNotifyCallback, handler);
                            }
                        }
                    }
                    else if (FESDK.NotifyCode.VpuPowerOff == code)
                    {
                        // シャットダウン指示 完了時に取得した情報を非同期通知
                        var ep = new EventHandlerArgs.Parameter
                        {
                            type = EventHandlerArgs.EventType.VPU_ACCOff,
                            ipaddress = target.IPAddress,
                            param = param,
                            notify = true,
                            tcp = true,
                            outLog = true
                        };
                        // Like Disconnect, Reconnect, the close request, the DSP error and
                        // AbnormalStopStreaming, this code is one of the six conditions that
                        // FEObject.IsFinish treats as terminating.
                        handler.BeginInvoke(this, new EventHandlerArgs(ep), this.EndNotifyCallback, handler);
                    }
                    else if (FESDK.NotifyCode.ConnectionInfo == code)
                    {
                        // Connect info goes out over TCP with the notify flag off.
                        var ep = new EventHandlerArgs.Parameter
                        {
                            type = EventHandlerArgs.EventType.VPU_ConnectInfomation,
                            ipaddress = target.IPAddress,
                            param = param,
                            notify = false,
                            tcp = true,
                            outLog = true
                        };
                        handler.BeginInvoke(this, new EventHandlerArgs(ep), this.EndNotifyCallback, handler);
                    }
                    else if (FESDK.NotifyCode.UpdateCameraStatus == code)
                    {
                        // Camera connect updates are raised with notify, tcp and outLog all off.
                        var ep = new EventHandlerArgs.Parameter
                        {
                            type = EventHandlerArgs.EventType.VPU_CameraConnectUpdate,
                            ipaddress = target.IPAddress,
                            param = param,
                            notify = false,
                            tcp = false,
                            outLog = false
                        };
                        handler.BeginInvoke(this, new EventHandlerArgs(ep), this.EndNotifyCallback, handler);
                    }
                    // 自動切断通知（追加）
                    else if (FESDK.NotifyCode.AbnormalStopStreaming == code)
                    {
                        var ep = new EventHandlerArgs.Parameter
                        {
                            type = EventHandlerArgs.EventType.VPU_AbnormalStop,
                            ipaddress = target.IPAddress,
                            param = param,
                            notify = true,
                            tcp = true,
                            outLog = true
                        };
                        // All six terminating notices are raised with notify, tcp and outLog set
                        // to true.
                        handler.BeginInvoke(this, new EventHandlerArgs(ep), this.EndNotifyCallback, handler);
                    }

                }
                catch (Exception ex)
                {
                    // Any exception from a malformed notice is logged and null is returned, so the
                    // SDK callback never sees it.
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList(new string[] { "<RES>BESStreamingServer.Streaming.Exception", ex.Message }), false);
                    // The assignment keeps the return value null after a failure. The log line
                    // holds only ex.Message, not the notice code.
                    result = null;
                }
                return result;
            }
            /// <summary>
            /// コマンド処理実行
            /// </summary>
            /// <param name="type"></param>
            /// <param name="commandParam"></param>
            /// <param name="sendobj"></param>
            /// <returns></returns>
            protected override BesErrorID CommandProc(StreamingCmndType type, object commandParam, out object sendobj)
            {
                // sendobj is cleared first, so the out value is null on every path where the FE
                // call never assigns it.
                sendobj = null;
                // Starts as the generic error. An exception thrown before the FE call returns, for
                // example because feobj is null, therefore ends in ErrorGenericElse.
                BesErrorID result = BesErrorID.ErrorGenericElse;
                try
                {
                    // fess receives the SDK's own status and is read only when the outer call
                    // succeeds.
                    BesErrorID fess;
                    // result holds the outer call's status and fess holds the SDK's status. On
                    // success the SDK status is what gets returned.
                    if (!BesErrorUtl.IsSuccess(result = feobj.CommandProc(type, commandParam, out fess, out sendobj)))
                    {
                        // Throwing sends the failure to the catch, so it is logged in the same
                        // format as any other exception here.
                        throw new Exception("Failed command process.");
                    }
                    // A successful outer call returns fess unchanged, even when fess is itself an
                    // error. sendobj keeps whatever the FE call set.
                    return fess;
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList(new string[] { "<RES>BESStreamingServer.Streaming.Exception", ex.Message }), false);
                    // When the outer call had failed, its status is replaced with the generic
                    // error. When the outer call succeeded but something after it threw, result
                    // keeps its success value.
                    if (!BesErrorUtl.IsSuccess(result))
                    {
                        result = BesErrorID.ErrorGenericElse;
                    }
                    return result;
                }
            }

            /// <summary>
            /// カメラ情報取得
            /// </summary>
            /// <returns>カメラ情報</returns>
            public FESDK.CameraFirmDetailInfo[] GetCameraInfo()
            {
                // Returns null before the FE object exists instead of throwing.
                if (feobj == null)
                {
                    return null;
                }
                return feobj.GetCameraInfo();
            }

            [System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
            protected partial class FEObject : IDisposable
            {
                /// <summary>
                /// Address of the VPU. It is passed to CreateObject and written into the log lines
                /// for dropped notices.
                /// </summary>
                protected string ipaddress;
                /// <summary>
                /// Created on the control thread. It stays null until creation succeeds and is set
                /// back to null after it is disposed.
                /// </summary>
                protected FESDK.IVpuControl ctrl = null;
                /// <summary>
                /// Control thread started by Init. Exit waits for it and then clears the field.
                /// </summary>
                protected Thread th = null;
                /// <summary>
                /// Set by ControlThread when creation ends, whether it worked or not. Init blocks
                /// on it.
                /// </summary>
                protected ManualResetEvent waitInit = null;
                /// <summary>
                /// Set by Exit to end ControlThread's message loop.
                /// </summary>
                protected ManualResetEvent waitEnd = null;
                /// <summary>
                /// Grace period in milliseconds that Exit waits for the control thread before
                /// aborting it.
                /// </summary>
                protected const int waitFinish = 300000;
                /// <summary>
                /// Delegate given to the constructor. FEObject.NotifyCallback calls it for each
                /// notice it does not drop.
                /// </summary>
                protected FESDK.NotifyDelegate notifyHandler;
                /// <summary>
                /// Exposes ctrl without locking. It reads null before creation succeeds and after
                /// ControlThread has disposed the object.
                /// </summary>
                public FESDK.IVpuControl VPUControl
                {
                    get
                    {
                        return ctrl;
                    }
                }
                protected int connectport = 50840;
                protected string evversion = "Lorvolin.SPS.5.28.000.0";
                /// <summary>
                /// ハードウェア情報
                /// </summary>
                protected HardwareInfo hdInfo = new HardwareInfo("VPUStreaming", null);
                protected object lockObj = new object();
                /// <summary>
                /// Guards reads of hdInfo through HardwareInfomation.
                /// </summary>
                protected object lockHdInfo = new object();
                /// <summary>
                /// ハードウェア情報を取得
                /// </summary>
                public HardwareInfo HardwareInfomation
                {
                    get
                    {
                        // The lock covers only reading the reference. Callers use the returned
                        // object outside the lock.
                        lock (lockHdInfo)
                        {
                            return hdInfo;
                        }
                    }
                }
                /// <summary>
                /// 初期化済みか
                /// </summary>
                public bool Initialize
                {
                    get
                    {
                        // Returns the init flag, which Init and Exit both clear.
                        return init;
                    }
                }
                /// <summary>
                /// 終了済みか
                /// </summary>
                public bool Finalize
                {
                    get
                    {
                        // Returns finish. It is set when IsFinish recognizes a terminating notice
                        // and cleared again by Init.
                        return finish;
                    }
                }
                /// <summary>
                /// 終了かどうかを判定する
                /// </summary>
                /// <returns></returns>
                private bool IsFinish(FESDK.NotifyCode code, params object[] param)
                {
                    // Mirrors the terminating branches of StreamingVPU.NotifyCallback. The same
                    // six conditions raise Disconnect, Reconnect, RequestClose, DSPError, ACCOff
                    // and AbnormalStop events there.
                    if (FESDK.NotifyCode.Disconnect == code)
                    {
                        return true;
                    }
                    else if (FESDK.NotifyCode.Reconnect == code)
                    {
                        return true;
                    }
                    else if (FESDK.NotifyCode.ChangeInternalMode == code && FESDK.InternalMode.DISCONNECT_MODE == (FESDK.InternalMode)param[0] && (bool)param[1] == true)
                    {
                        // The casts run only for ChangeInternalMode notices, because &&
                        // short-circuits. A notice with values of the wrong type throws out of
                        // IsFinish into its caller's empty catch.
                        return true;
                    }
                    else if (FESDK.NotifyCode.NotifyError == code && "DSP" == (string)param[0])
                    {
                        // Any other NotifyError source string, or a null first value, is not
                        // terminating, because "DSP" == null is false.
                        return true;
                    }
                    else if (FESDK.NotifyCode.VpuPowerOff == code)
                    {
                        return true;
                    }
                    // 自動切断通知（追加）
                    else if (FESDK.NotifyCode.AbnormalStopStreaming == code)
                    {
                        return true;
                    }
                    // All other codes, including RequestResult, GPS updates and connection info,
                    // leave the session running.
                    return false;
                }
                /// <summary>
                /// 遅延フック処理呼び出し
                /// </summary>
                /// <param name="code"></param>
                /// <param name="param"></param>
                /// <returns></returns>
                protected object NotifyCallback(FESDK.NotifyCode code, params object[] param)
                {
                    // Nothing in this try forwards the notice. It only updates state and decides
                    // whether to return early; the forwarding call comes after the catch.
                    try
                    {
                        // Once a terminating notice has been seen, every later notice is logged
                        // and dropped. Consumers therefore get at most one disconnect-type event
                        // per session.
                        if (finish)
                        {
                            BesOutputLog.OutputStreamingEventLog("Ignore notify. / " + ipaddress + " " + code.ToString(), true);
                            return null;
                        }
                        // Connect info is recorded here and then still forwarded to the outer
                        // handler below.
                        if (FESDK.NotifyCode.ConnectionInfo == code)
                        {
                            // The cast to ConnectionValue or the conversion can throw. The empty
                            // catch then leaves wireless unchanged, and the notice is still
                            // forwarded.
                            wireless = VPUCommand.ConvertFEData((FESDK.ConnectionValue)param[0]);
                        }
                        else if (IsFinish(code, param))
                        {
                            // finish is set before the init check. A terminating notice that
                            // arrives before initialization still marks the session finished, and
                            // every later notice is dropped until the next Init.
                            finish = true;
                            if (init == false)
                            {
                                BesOutputLog.OutputStreamingEventLog("Ignore notify, because not initialize. / " + ipaddress + " " + code.ToString(), true);
                                return null;
                            }
                        }
                    }
                    catch
                    {
                    }

                    // 以下、遅延フック処理呼び出し
                    return notifyHandler(code, param);
                }
            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="callback">コールバック関数</param>
            /// <param name="vpuConnectPort">Streaming用Port番号</param>
            public FEObject(string ipaddress, FESDK.NotifyDelegate callback, string evVersion, int vpuConnectPort, string recVersion, TargetList targetList)
                {
                    // Only stores settings and chooses the command set. No thread or control
                    // object exists until Init runs.
                    this.ipaddress = ipaddress;
                    notifyHandler = callback;
                    this.targetList = targetList;
                    if (!string.IsNullOrEmpty(evVersion))
                    {
                        evversion = evVersion;
                    }
                    // A port of zero or below keeps the default 50840. An empty evVersion keeps
                    // the built-in version string.
                    if(0 < vpuConnectPort)
                    {
                        connectport = vpuConnectPort;
                    }
                    this.recVersion = recVersion;

                    // The command set is picked by recorder version, and the same 5.00 threshold
                    // chooses the SDK type in ControlThread.
                    if (0 <= COMMON.VersionComparer.CompareMain(this.recVersion, "5.00"))
                    {
                        // isVPU is set only for the Mk25 command set.
                        this.vpuCommand = new VPUCommandMk25();
                        ((VPUCommandMk25)this.vpuCommand).isVPU = true;
                    }
                    else
                    {
                        this.vpuCommand = new VPUCommandMk20();
                    }
                }
                /// <summary>
                /// 解放
                /// </summary>
                public void Dispose()
                {
                    // Runs the same teardown as a failed Init, so it can block while Exit waits
                    // for both threads.
                    try
                    {
                        Exit();
                    }
                    catch (Exception ex)
                    {
                        BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList(new string[] { "<RES>BESStreamingServer.Streaming.Exception", ex.Message }), false);
                    }
                }
                /// <summary>
                /// 初期化
                /// </summary>
                /// <returns>エラーID</returns>
                public BesErrorID Init()
                {
                    try
                    {
                        // A second Init while the control object is active is refused instead of
                        // starting another control thread over the live one.
                        if (active)
                        {
                            // The busy result leaves the running threads and events untouched.
                            return BesErrorID.ErrorGenericBusy;
                        }
                        // Both flags are reset before the threads start. A notice that arrives
                        // early is then judged against this session and not a previous one.
                        init = false;
                        finish = false;
                        // Each Init makes fresh events. Exit closes and clears the ones from the
                        // previous session.
                        waitInit = new ManualResetEvent(false);
                        waitEnd = new ManualResetEvent(false);

                        // The proc events are created before either thread starts, so they already
                        // exist when the proc thread begins.
                        procNotify = new ManualResetEvent(false);
                        procReply = new ManualResetEvent(false);

                        th = new Thread(ControlRun);
                        th.Name = "Control Thread (StreamingVPU.FEObject)";
                        // Background threads do not keep the process alive if Exit is never
                        // called.
                        th.IsBackground = true;
                        // The control thread runs in a single-threaded apartment with its own
                        // message loop. The control object is created and pumped on that thread,
                        // so callers must never touch ctrl from another thread.
                        th.SetApartmentState(ApartmentState.STA);
                        th.Start();

                        // Blocks until the control thread either creates and registers the control
                        // object or fails. ControlThread sets waitInit in its finally block, so
                        // this wait also ends when creation throws. Whether creation worked is
                        // then read from active.
                        waitInit.WaitOne();

                        // active is set only after CreateObject and RegisterCallback both succeed.
                        // A false value here means the control object is missing, and the catch
                        // below tears down the thread that was just started.
                        if (!active)
                        {
                            throw new Exception("Cannot initialize FE object.");
                        }
                        // The proc thread starts only after the control object exists. A failed
                        // Init never creates it, and Exit then finds thProc null.
                        thProc = new Thread(ProcRun);
                        thProc.Name = "Proc Thread (StreamingVPU.FEObject)";
                        thProc.IsBackground = true;
                        thProc.Start();

                        // The second wait on the same event returns at once, because waitInit is a
                        // ManualResetEvent that is already set and nothing here resets it. This
                        // call does not wait for the proc thread to start.
                        waitInit.WaitOne();
                        return BesErrorID.ErrorSuccess;
                    }
                    catch (Exception ex)
                    {
                        BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList(new string[] { "<RES>BESStreamingServer.Streaming.Exception", ex.Message }), false);
                        // Exit is also the cleanup path for a failed Init. It stops any thread
                        // that did start and closes the events created above.
                        Exit();
                        // The caller gets only the generic error. The log line holds the reason.
                        return BesErrorID.ErrorGenericElse;
                    }
                }
                /// <summary>
                /// <see cref="FESDK.IVpuControl"/>オブジェクト操作処理
                /// </summary>
                private void ControlRun()
                {
                    // Application.Run runs a message loop on the control thread until the form
                    // closes. The form receives this FEObject to work with.
                    using (var form = new BESInitControlForm(this))
                    {
                        System.Windows.Forms.Application.Run(form);
                        form.Dispose();
                    }
                }
                /// <summary>
                /// <see cref="FESDK.IVpuControl"/>オブジェクト操作処理とは別に処理監視
                /// 処理回答を可能にする
                /// </summary>
                private void ProcRun()
                {
                    // The same pattern runs on the proc thread. That thread keeps the default
                    // apartment state, because Init sets STA only on the control thread.
                    using (var form = new BESInitProcForm(this))
                    {
                        System.Windows.Forms.Application.Run(form);
                        form.Dispose();
                    }
                }
                /// <summary>
                /// 破棄する
                /// </summary>
                protected void Exit()
                {
                    try
                    {
                        // Clearing active first is what is expected to let the proc thread leave
                        // its loop. The wait below has no timeout, so Exit blocks until that
                        // thread ends.
                        active = false;
                        if (thProc != null && thProc.IsAlive)
                        {
                            while (thProc.IsAlive)
                            {
                                System.Threading.Thread.Sleep(100);
                            }
                            // Join returns at once here, because the polling loop ends only when
                            // the thread has finished.
                            thProc.Join();
                        }
                        // Cleared even when the thread never started, so a later Init begins from
                        // a null field.
                        thProc = null;

                        if (th != null && th.IsAlive)
                        {
                            // Signals ControlThread's pump loop to stop. That loop checks waitEnd
                            // every 100 ms and then disposes ctrl on its own thread.
                            waitEnd.Set();
                            // now marks the start of the grace period. After 300000 ms of 100 ms
                            // polls, the loop breaks and the abort path runs.
                            DateTime now = DateTime.Now;
                            // waitFinish is 300000 ms, so a graceful stop of the control thread
                            // may take up to 5 minutes before it is aborted.
                            TimeSpan to = new TimeSpan(0, 0, 0, 0, waitFinish);

                            // グレースフル終了
                            while (th.IsAlive)
                            {
                                System.Threading.Thread.Sleep(100);
                                if (to <= (DateTime.Now - now))
                                {
                                    // Breaking leaves the thread alive, and the check below then
                                    // decides whether to abort it.
                                    break;
                                }
                            }

                            // 強制終了
                            if (th.IsAlive)
                            {
                                // Abort is reached only after the graceful window has run out.
                                th.Abort();
                            }
                        }
                        // Cleared whether the thread stopped on its own or was aborted.
                        th = null;

                        // Events are closed only after the thread waits above. Each field is set
                        // to null, so a repeated Exit, such as Dispose after a failed Init, skips
                        // the close.
                        if (waitInit != null)
                        {
                            waitInit.Close();
                            waitInit = null;
                        }
                        if (waitEnd != null)
                        {
                            waitEnd.Close();
                            waitEnd = null;
                        }

                        if (procNotify != null)
                        {
                            procNotify.Close();
                            procNotify = null;
                        }
                        if (procReply != null)
                        {
                            procReply.Close();
                            procReply = null;
                        }

                    }
                    catch (Exception ex)
                    {
                        BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList(new string[] { "<RES>BESStreamingServer.Streaming.Exception", ex.Message }), false);
                    }
                    finally
                    {
                        // init is cleared even if teardown throws. Afterwards, Initialize reads
                        // false and the outer NotifyCallback drops lid-open events.
                        init = false;
                    }
                }
                protected void ControlThread()
                {
                    try
                    {
                        // Recorders at version 5.00 or later use the VPU5 type with an IoT auth
                        // object. The ID and password are filled in only when network-connect auth
                        // is enabled. Older units use VPU3 without auth.
                        if (0 <= COMMON.VersionComparer.CompareMain(recVersion, "5.00"))
                        {
                            // pwsetting is read only when authOn is true.
                            PasswordSetting pwsetting = null;
                            bool authOn = BESRemoteUpdateBase.GetNetworkConnectAuthInfo(out pwsetting);
                            Lorvolin.PRIVATRA.ICV.Authentication.IoTAuthInfoCFG iotAuth = new Lorvolin.PRIVATRA.ICV.Authentication.IoTAuthInfoCFG();
                            if (authOn)
                            {
                                iotAuth._authID = pwsetting._vpuID;
                                iotAuth._authPW = pwsetting._vpuPW;
                            }
                            iotAuth.IsInfoKind = false;
                            // Both branches pass the same version string, system name, address and
                            // port. They differ only in VPU type and in the auth object, which is
                            // null for VPU3.
                            ctrl = FESDK.FESDK.CreateObject(null, evversion, this.GetSystemName(), ipaddress, connectport, -99, FESDK.VpuType.VPU5, iotAuth);
                        }
                        else
                        {
                            ctrl = FESDK.FESDK.CreateObject(null, evversion, this.GetSystemName(), ipaddress, connectport, -99, FESDK.VpuType.VPU3, null);
                        }
                        // The callback is registered before active is set. A notice that comes in
                        // during Init meets init == false, so a terminating one is dropped.
                        ctrl.RegisterCallback(NotifyCallback);
                        // Init reads this flag after waitInit returns to decide whether creation
                        // worked.
                        active = true;
                    }
                    catch (Exception ex)
                    {
                        BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList(new string[] { "<RES>BESStreamingServer.Streaming.Exception", ex.Message }), false);
                        // A control object that was created but then failed during callback
                        // registration is disposed here rather than left behind.
                        if (ctrl != null)
                        {
                            ctrl.Dispose();
                            ctrl = null;
                        }
                        // Returning skips the message loop, so this method ends right after
                        // waitInit is set in the finally block.
                        return;
                    }
                    finally
                    {
                        // This runs on both success and failure, so Init never waits forever on
                        // waitInit.
                        waitInit.Set();
                    }

                    try
                    {
                        while (true)
                        {
                            // Pumps Windows messages for the control object every 100 ms until
                            // Exit sets waitEnd.
                            if (waitEnd.WaitOne(100, false))
                            {
                                break;
                            }
                            // DoEvents processes queued messages on this STA thread between the
                            // 100 ms waits.
                            System.Windows.Forms.Application.DoEvents();
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception in the loop ends it early. The finally below still disposes
                        // ctrl.
                        BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList(new string[] { "<RES>BESStreamingServer.Streaming.Exception", ex.Message }), false);
                    }
                    finally
                    {
                        // ctrl is disposed on the same thread that created it.
                        if (ctrl != null)
                        {
                            try
                            {
                                // A failed dispose is logged, and ctrl is still cleared, so
                                // VPUControl then reads null.
                                ctrl.Dispose();
                            }
                            catch (Exception ex)
                            {
                                BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList(new string[] { "<RES>BESStreamingServer.Streaming.Exception", ex.Message }), false);
                            }
                            ctrl = null;
                        }
                    }
                }

                protected object handleProc;
                /// <summary>
                /// 処理開始制御
                /// </summary>
                protected ManualResetEvent procNotify = null;
                /// <summary>
                /// 処理応答制御
                /// </summary>
                protected ManualResetEvent procReply = null;
                /// <summary>
                /// 処理パラメータ
                /// </summary>
                protected ProcParam param = null;
                /// <summary>
                /// Started by Init after the control object exists. Exit waits for it before
                /// stopping the control thread.
                /// </summary>
                protected Thread thProc = null;
                /// <summary>
                /// Set by ControlThread after creation and registration, and cleared by Exit. Init
                /// reads it both to refuse a second start and to detect a failed one.
                /// </summary>
                protected bool active = false;
                /// <summary>
                /// Null until a ConnectionInfo notice arrives, then the value converted by
                /// VPUCommand.ConvertFEData.
                /// </summary>
                protected bool? wireless = null;
                /// <summary>
                /// Both timeouts are 30000 ms, so the wired and wireless values are equal at 30
                /// seconds.
                /// </summary>
                protected const int wiredTimeout = 30000;
                protected const int wirelessTimeout = 30000;

                /// <summary>
                /// While init is false, Initialize reads false, and FEObject.NotifyCallback returns
                /// early on terminating notices.
                /// </summary>
                protected bool init = false;
                protected bool finish = false;

                /// <summary>
                /// Empty until the constructor stores the caller's version string.
                /// </summary>
                protected string recVersion = "";
                /// <summary>
                /// Chosen once in the constructor. Later Init calls do not change it.
                /// </summary>
                protected VPUCommand vpuCommand = null;

                protected TargetList targetList = null;
                private const string officerSeparate = ",";
            }
        }
    }
}
