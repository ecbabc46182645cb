/*
 * Runs the command side of a front-end connection on its own worker thread. ProcThread waits for a
 * signal, reads the request type from the shared param object, runs the matching command method,
 * writes the error code back into param.result and signals the reply event. The command methods
 * reach the camera unit in one of two ways. Some build an EV command string and send it with
 * ExtendCommand SendRequest. Others call the live-operation interface directly with a converted
 * channel. The Get commands and SetCamSelect also leave a change notification in param.notifyData,
 * so the caller should read both fields only after the reply is signalled.
 */
using System;
using System.Threading;
using Lorvolin.PRIVATRA.ICV.BES;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.Extend;
using Lorvolin.PRIVATRA.ICV.FESDK;
using System.Windows.Forms;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    #region StreamingServer
    /// <summary>
    /// StreamingServer
    /// </summary>
    internal partial class StreamingServer : BesDisposable, IStreamingServer
    {
        #region StreamingVPU
        protected partial class StreamingVPU : StreamingObjectBase
        {
        #region FEObject
        protected partial class FEObject : IDisposable
        {
            #region protected method
            /// <summary>
            /// Sub Thread Procedure
            /// </summary>
            protected void ProcThread()
            {
                // Any exception that escapes the dispatch ends the loop and the thread. It is
                // logged once here and is not rethrown, so later requests go unanswered and no
                // reply is signalled for them.
                try
                {
                    // The loop checks active once per pass. The 100 ms wait below sets the longest
                    // delay before a cleared flag is noticed while no request is pending.
                    while (active)
                    {
                        // The wait times out every 100 ms instead of blocking forever. This lets
                        // the loop recheck active and pump messages through DoEvents even when no
                        // command arrives.
                        if (procNotify.WaitOne(100, false))
                        {
                            // The event is cleared before the dispatch. Without this step, an
                            // event that stays signalled would make the next pass run the same
                            // param again.
                            procNotify.Reset();

                            // param is shared with the requesting side. The thread reads
                            // param.type and param.cmdParam only after procNotify fires, so the
                            // caller must fill both fields before signalling.
                            switch (param.type)
                            {
                                case StreamingCmndType.ZoomIn:			//ZOOMイン
                                    // Each case stores its method's return value in param.result.
                                    // The command methods catch their own exceptions, so a failing
                                    // command normally yields ErrorStreamingCommand here instead
                                    // of ending the thread.
                                    param.result = this.ZoomIn();
                                    break;
                                case StreamingCmndType.ZoomOut:			//ZOOMアウト
                                    param.result = this.ZoomOut();
                                    break;
                                case StreamingCmndType.ZoomStop:		//ZOOM動作終了
                                    param.result = this.ZoomStop();
                                    break;
                                case StreamingCmndType.AutoZoom:		//自動ZOOMコマンド
                                    param.result = this.AutoZoom();
                                    break;
                                case StreamingCmndType.GetBacklight:	//逆光補正情報取得
                                    param.result = this.GetBacklight();
                                    break;
                                case StreamingCmndType.SetBacklight:	//逆光補正情報設定
                                    param.result = this.SetBacklight();
                                    break;
                                case StreamingCmndType.GetIR:			//ナイトビューモード情報取得
                                    param.result = this.GetIR();
                                    break;
                                case StreamingCmndType.SetIR:			//ナイトビューモード情報設定
                                    param.result = this.SetIR();
                                    break;
                                case StreamingCmndType.GetAutoExposure:	//AE情報取得
                                    param.result = this.GetAutoExposure();
                                    break;
                                case StreamingCmndType.SetAutoExposure:	//AE情報設定
                                    param.result = this.SetAutoExposure();
                                    break;
                                case StreamingCmndType.NearFocus:		//ピント手前コマンド
                                    param.result = this.NearFocus();
                                    break;
                                case StreamingCmndType.FarFocus:		//ピント奥コマンド
                                    param.result = this.FarFocus();
                                    break;
                                case StreamingCmndType.FocusStop:		//ピント動作終了
                                    param.result = this.FocusStop();
                                    break;
                                case StreamingCmndType.AutoFocus:		//自動ピント情報設定
                                    param.result = this.AutoFocus();
                                    break;
                                case StreamingCmndType.SetCamSelect:	//映像チャンネル情報設定
                                    param.result = this.SetCamSelect();
                                    break;
                                case StreamingCmndType.SetAudioSelect:	//音声チャンネル情報設定
                                    param.result = this.SetAudioSelect();
                                    break;
                                case StreamingCmndType.SetBitrate:		//ビットレート情報設定
                                    param.result = this.SetBitrate();
                                    break;
                                case StreamingCmndType.SetResolution:	//映像解像度情報設定
                                    param.result = this.SetResolution();
                                    break;
                                case StreamingCmndType.SetFramerate:	//フレームレート情報設定
                                    param.result = this.SetFrameRate();
                                    break;
                                case StreamingCmndType.GetEnableChannel:	//映像チャンネル接続状態情報取得
                                    param.result = this.GetEnableChannel();
                                    break;
                                case StreamingCmndType.GetImageEnhance://補正イネーブル情報取得
                                    param.result = this.GetImageEnhance();
                                    break;
                                case StreamingCmndType.SetImageEnhance://補正イネーブル情報設定
                                    param.result = this.SetImageEnhance();
                                    break;        
                                case StreamingCmndType.GetEnableAudioChannel://音声チャンネル接続状態情報取得
                                    param.result = this.GetEnableAudioChannel();
                                    break;
                                case StreamingCmndType.GetOfficerInfo:	//警官ID取得
                                    param.result = this.GetOfficerInfo();
                                    break;
                                case StreamingCmndType.GetSpdUnit:		//速度単位情報取得
                                    param.result = this.GetSpdUnit();
                                    break;
                                case StreamingCmndType.GetTargetLocale:	//対象国情報取得
                                    param.result = this.GetTargetLocale();
                                    break;
                                case StreamingCmndType.GetGPI:			//パトライトの入力情報取得
                                    param.result = this.GetGPI();
                                    break;
                                case StreamingCmndType.GetRadarGun:     //レーダーガンの情報取得
                                    param.result = this.GetRadarGun();
                                    break;
                                case StreamingCmndType.GetGPIConfig:	//パトライトの入力有無設定取得
                                    param.result = this.GetGPIConfig();
                                    break;
                                case StreamingCmndType.GetGPSConfig:	//GPSの入力有無設定取得
                                    param.result = this.GetGPSConfig();
                                    break;
                                case StreamingCmndType.GetRadarGunConfig://レーダーガンの入力有無設定取得
                                    param.result = this.GetRadarGunConfig();
                                    break;
                                case StreamingCmndType.GetCameraMode:   //カメラ設定情報取得
                                    param.result = this.GetCameraMode();
                                    break;
                                case StreamingCmndType.SetCameraMode:   //カメラ設定情報設定
                                    param.result = this.SetCameraMode();
                                    break;
                                case StreamingCmndType.GetRecordingChannel: //各映像チャンネル録画状態情報取得
                                    param.result = this.GetRecordingChannel();
                                    break;
                                case StreamingCmndType.StartRec://録画スタート
                                    param.result = this.StartRec();
                                    break;
                                case StreamingCmndType.GetCamConnectState:   //カメラ切替中状態情報取得
                                    param.result = this.GetCamConnectState();
                                    break;
                                case StreamingCmndType.StopRec://録画終了処理
                                    param.result = this.StopRec();
                                    break;
                                default:
                                    // Any type without a case, including the notification types
                                    // such as ChgBacklight, is answered with ErrorGenericSupport
                                    // and nothing is sent to the device.
                                    param.result = BesErrorID.ErrorGenericSupport;
                                    break;
                            }
                            // The reply is signalled only after param.result, and param.notifyData
                            // where the command sets it, have been written. The caller can
                            // therefore read both fields once it sees procReply.
                            procReply.Set();
                        }
                        // Pumps pending window messages on this thread on every pass, whether or
                        // not a command ran.
                        Application.DoEvents();
                    }
                }
                catch (Exception ex)
                {
                    // Logs the message of an exception that escaped the dispatch loop and does not
                    // pass it on.
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
                }
            }

            /// <summary>
            /// ZoomIn Command
            /// </summary>
            /// <returns>Error Code</returns>
            protected BesErrorID ZoomIn()
            {
                // result starts at 0 and only feeds the error text. The method returns only
                // ErrorSuccess or ErrorStreamingCommand.
                ResultCode result = 0;
                try
                {
                    string evcommand;
                    // The zoom time from ParamZoomIn is encoded by vpuCommand into an EV command
                    // string. If cmdParam is not a ParamZoomIn, the cast throws
                    // InvalidCastException, which the catch below turns into
                    // ErrorStreamingCommand.
                    if (!BesErrorUtl.IsSuccess(vpuCommand.CreateEVCommand(StreamingCmndType.ZoomIn, ((StreamingCommand.ParamZoomIn)param.cmdParam).time, true, out evcommand)))
                        throw new Exception("Cannot create evcommand. / " + StreamingCmndType.ZoomIn.ToString());

                    object[] ret;

                    // SendRequest returns an object array, and only its first element is read as
                    // the device result. A null return or a non-ResultCode first element throws
                    // and ends in the catch.
                    ret = (object[])ctrl.ExtendCommand((int)ExtendCommandType.SendRequest, evcommand);
                    // Assigns and tests in one step so the numeric code appears in the message.
                    // For example, a returned code of 5 gives the text "Cannot zoom in. / 5".
                    if ((result = (ResultCode)ret[0]) != ResultCode.Success)
                        throw new Exception("Cannot zoom in. / " + ((int)result).ToString());

                    // The zoom-in path sets no notifyData, so after success the caller gets only
                    // the error code.
                    return BesErrorID.ErrorSuccess;
                }
                catch (Exception ex)
                {
                    // Every failure in this method, whether from encoding, sending, casting or the
                    // device code, goes through the same log call and the same
                    // ErrorStreamingCommand return.
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
                    // The specific device code is reduced to ErrorStreamingCommand. Only the log
                    // keeps the numeric value.
                    return BesErrorID.ErrorStreamingCommand;
                }
            }

            /// <summary>
            /// ZoomOut Command
            /// </summary>
            /// <returns>Error Code</returns>
            protected BesErrorID ZoomOut()
            {
                // result is used only to build the exception text. The method returns ErrorSuccess
                // or ErrorStreamingCommand.
                ResultCode result = 0;

                try
                {
                    string evcommand;
                    // Same EV-command path as ZoomIn, but with the ZoomOut type and the time from
                    // ParamZoomOut.
                    if (!BesErrorUtl.IsSuccess(vpuCommand.CreateEVCommand(StreamingCmndType.ZoomOut, ((StreamingCommand.ParamZoomOut)param.cmdParam).time, true, out evcommand)))
                        throw new Exception("Cannot create evcommand. / " + StreamingCmndType.ZoomOut.ToString());

                    object[] ret;

                    // The reply's first element carries the device ResultCode. Any other value
                    // makes the method fail with the code in the log text.
                    ret = (object[])ctrl.ExtendCommand((int)ExtendCommandType.SendRequest, evcommand);
                    if ((result = (ResultCode)ret[0]) != ResultCode.Success)
                        throw new Exception("Cannot zoom out. / " + ((int)result).ToString());

                    return BesErrorID.ErrorSuccess;
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
                    return BesErrorID.ErrorStreamingCommand;
                }
            }
            /// <summary>
            /// ZoomStop Command
            /// </summary>
            /// <returns>Error Code</returns>
            protected BesErrorID ZoomStop()
            {
                // Stopping uses the direct interface instead of an EV command and needs only the
                // channel, not a time.
                ResultCode result = 0;

                try
                {
                    // The stream-side channel in ParamZoomStop is mapped to the front-end type by
                    // VPUCommand.ConvertFEData before the interface call.
                    result = ctrl.GetLiveOperationInterface().ZoomStop(VPUCommand.ConvertFEData(((StreamingCommand.ParamZoomStop)param.cmdParam).channel));

                    // Any code other than Success is turned into an exception, so the caller sees
                    // ErrorStreamingCommand and the log keeps the number.
                    if (result != ResultCode.Success)
                        throw new Exception("Cannot zoom stop. / " + ((int)result).ToString());

                    return BesErrorID.ErrorSuccess;
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
                    return BesErrorID.ErrorStreamingCommand;
                }
            }
            /// <summary>
            /// AutoZoom Command
            /// </summary>
            /// <returns>Error Code</returns>
            protected BesErrorID AutoZoom()
            {
                // Like ZoomStop, this calls the live-operation interface directly for the channel
                // in ParamAutoZoom.
                ResultCode result = 0;

                try
                {
                    // A null interface or a wrong cmdParam type throws here and is reported as
                    // ErrorStreamingCommand by the catch.
                    result = ctrl.GetLiveOperationInterface().AutoZoom(VPUCommand.ConvertFEData(((StreamingCommand.ParamAutoZoom)param.cmdParam).channel));

                    if (result != ResultCode.Success)
                        throw new Exception("Cannot auto zoom. / " + ((int)result).ToString());

                    return BesErrorID.ErrorSuccess;
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
                    return BesErrorID.ErrorStreamingCommand;
                }
            }
            /// <summary>
            /// GetBacklight Command
            /// </summary>
            /// <returns>Error Code</returns>
            protected BesErrorID GetBacklight()
            {
                // Reads the backlight switch of one channel and turns it into a ChgBacklight
                // notification for the caller.
                ResultCode result = 0;

                try
                {
                    bool sw;
                    // sw is an out value and is used only when the call returns Success. On
                    // failure the method throws before reading it.
                    result = ctrl.GetLiveOperationInterface().GetBacklight(VPUCommand.ConvertFEData(((StreamingCommand.ParamGetBacklight)param.cmdParam).channel), out sw);

                    if (result != ResultCode.Success)
                        throw new Exception("Cannot get back light value. / " + ((int)result).ToString());

                    // The switch value is copied into a notification object as it is, with no
                    // conversion, unlike the IR and exposure results.
                    StreamingNotify.ParamBacklight para = new StreamingNotify.ParamBacklight();
                    para.sw = sw;
                    StreamingNotify.Parameter notify = new StreamingNotify.Parameter();
                    notify.type = StreamingCmndType.ChgBacklight;
                    notify.cmdParam = para;
                    // The notification is handed back through param, not sent from here.
                    // ProcThread signals the reply after this assignment, so the caller sees it
                    // together with ErrorSuccess.
                    param.notifyData = notify;

                    return BesErrorID.ErrorSuccess;
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
                    return BesErrorID.ErrorStreamingCommand;
                }
            }
            /// <summary>
            /// SetBacklight Command
            /// </summary>
            /// <returns>Error Code</returns>
            protected BesErrorID SetBacklight()
            {
                // Sends the requested switch state and channel from ParamSetBacklight. On success
                // no notifyData is set.
                ResultCode result = 0;

                try
                {
                    // cmdParam is cast twice, once for the channel and once for sw. Both must come
                    // from the same ParamSetBacklight object.
                    result = ctrl.GetLiveOperationInterface().SetBacklight(VPUCommand.ConvertFEData(((StreamingCommand.ParamSetBacklight)param.cmdParam).channel), ((StreamingCommand.ParamSetBacklight)param.cmdParam).sw);

                    if (result != ResultCode.Success)
                        throw new Exception("Cannot set back liget value. / " + ((int)result).ToString());

                    return BesErrorID.ErrorSuccess;
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
                    return BesErrorID.ErrorStreamingCommand;
                }
            }
            /// <summary>
            /// GetIR Command
            /// </summary>
            /// <returns>Error Code</returns>
            protected BesErrorID GetIR()
            {
                // Reads the IR mode of one channel and hands it back as a ChgIR notification.
                ResultCode result = 0;
                // option is filled by the out argument below and is read only after a Success
                // result.
                IROption option;

                try
                {
                    // The channel is converted to the front-end type on the way in, and the
                    // returned IROption is converted back before it is stored.
                    result = ctrl.GetLiveOperationInterface().GetIR(VPUCommand.ConvertFEData(((StreamingCommand.ParamGetIR)param.cmdParam).channel), out option);

                    if (result != ResultCode.Success)
                        throw new Exception("Cannot get ir value. / " + ((int)result).ToString());

                    StreamingNotify.ParamIR                                                             para = new StreamingNotify.ParamIR();
                    // ConvertFEData maps the front-end IROption back to the streaming-side option
                    // type carried by the notification.
                    para.option = VPUCommand.ConvertFEData(option);
                    StreamingNotify.Parameter notify = new StreamingNotify.Parameter();
                    notify.type = StreamingCmndType.ChgIR;
                    notify.cmdParam = para;
                    // Sets the notification only on success. On failure the method throws before
                    // this point, leaving notifyData untouched.
                    param.notifyData = notify;

                    return BesErrorID.ErrorSuccess;
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
                    return BesErrorID.ErrorStreamingCommand;
                }
            }
            /// <summary>
            /// SetIR Command
            /// </summary>
            /// <returns>Error Code</returns>
            protected BesErrorID SetIR()
            {
                // Both the channel and the IR option in ParamSetIR are converted to front-end
                // types before the interface call.
                ResultCode result = 0;

                try
                {
                    // The device result is the only outcome checked. The method sets no
                    // notification after a successful change.
                    result = ctrl.GetLiveOperationInterface().SetIR(
                        VPUCommand.ConvertFEData(((StreamingCommand.ParamSetIR)param.cmdParam).channel),
                        VPUCommand.ConvertFEData(((StreamingCommand.ParamSetIR)param.cmdParam).option));

                    if (result != ResultCode.Success)
                        throw new Exception("Cannot set ir value. / " + ((int)result).ToString());

                    return BesErrorID.ErrorSuccess;
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
                    return BesErrorID.ErrorStreamingCommand;
                }
            }
            /// <summary>
            /// GetAutoExposure Command
            /// </summary>
            /// <returns>Error Code</returns>
            protected BesErrorID GetAutoExposure()
            {
                // Reads the exposure shift of one channel and returns it as a ChgAutoExposure
                // notification.
                ResultCode result = 0;

                try
                {
                    // shift is the raw front-end value. It is converted before it is placed in the
                    // notification.
                    int shift;
                    result = ctrl.GetLiveOperationInterface().GetAutoExposure(VPUCommand.ConvertFEData(((StreamingCommand.ParamGetAutoExposure)param.cmdParam).channel), out shift);

                    if (result != ResultCode.Success)
                        throw new Exception("Cannot get auto exposure value. / " + ((int)result).ToString());

                    StreamingNotify.ParamAutoExposure para = new StreamingNotify.ParamAutoExposure();
                    // The raw integer shift from the device is mapped back to the streaming-side
                    // representation by ConvertFEData.
                    para.shift = VPUCommand.ConvertFEData(shift);
                    StreamingNotify.Parameter notify = new StreamingNotify.Parameter();
                    notify.type = StreamingCmndType.ChgAutoExposure;
                    notify.cmdParam = para;
                    // The notification type ChgAutoExposure tells the caller how to read cmdParam
                    // as ParamAutoExposure.
                    param.notifyData = notify;

                    return BesErrorID.ErrorSuccess;
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
                    return BesErrorID.ErrorStreamingCommand;
                }
            }
            /// <summary>
            /// SetAutoExposure Command
            /// </summary>
            /// <returns>Error Code</returns>
            protected BesErrorID SetAutoExposure()
            {
                // Converts both the channel and the shift in ParamSetAutoExposure to front-end
                // values and applies them. On success no notification is set.
                ResultCode result = 0;

                try
                {
                    // The interface call's ResultCode is the only check, and any non-Success value
                    // is logged with its number.
                    result = ctrl.GetLiveOperationInterface().SetAutoExposure(
                        VPUCommand.ConvertFEData(((StreamingCommand.ParamSetAutoExposure)param.cmdParam).channel),
                        VPUCommand.ConvertFEData(((StreamingCommand.ParamSetAutoExposure)param.cmdParam).shift));

                    if (result != ResultCode.Success)
                        throw new Exception("Cannot set auto exposure value. / " + ((int)result).ToString());

                    return BesErrorID.ErrorSuccess;
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
                    return BesErrorID.ErrorStreamingCommand;
                }
            }
            /// <summary>
            /// NearFocus Command
            /// </summary>
            /// <returns>Error Code</returns>
            protected BesErrorID NearFocus()
            {
                // Focus toward near uses the same EV-command path as the zoom moves, with the time
                // from ParamNearFocus.
                ResultCode result = 0;

                try
                {
                    string evcommand;
                    // If the encoder does not report success, the method stops before anything is
                    // sent and logs the command type name.
                    if (!BesErrorUtl.IsSuccess(vpuCommand.CreateEVCommand(StreamingCmndType.NearFocus, ((StreamingCommand.ParamNearFocus)param.cmdParam).time, true, out evcommand)))
                        throw new Exception("Cannot create evcommand. / " + StreamingCmndType.NearFocus.ToString());

                    object[] ret;

                    // The request goes through ExtendCommand SendRequest, and the first array
                    // element is read as the device result.
                    ret = (object[])ctrl.ExtendCommand((int)ExtendCommandType.SendRequest, evcommand);
                    if ((result = (ResultCode)ret[0]) != ResultCode.Success)
                        throw new Exception("Cannot near focus. / " + ((int)result).ToString());

                    return BesErrorID.ErrorSuccess;
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
                    return BesErrorID.ErrorStreamingCommand;
                }
            }
            /// <summary>
            /// FarFocus Command
            /// </summary>
            /// <returns>Error Code</returns>
            protected BesErrorID FarFocus()
            {
                // Mirror of NearFocus, with the FarFocus type and ParamFarFocus time encoded into
                // the EV string.
                ResultCode result = 0;

                try
                {
                    string evcommand;
                    // The cast to ParamFarFocus must match param.type. A mismatch throws and is
                    // reported as ErrorStreamingCommand.
                    if (!BesErrorUtl.IsSuccess(vpuCommand.CreateEVCommand(StreamingCmndType.FarFocus, ((StreamingCommand.ParamFarFocus)param.cmdParam).time, true, out evcommand)))
                        throw new Exception("Cannot create evcommand. / " + StreamingCmndType.FarFocus.ToString());

                    object[] ret;

                    // A returned code other than Success becomes the "Cannot far focus" message
                    // with its number.
                    ret = (object[])ctrl.ExtendCommand((int)ExtendCommandType.SendRequest, evcommand);
                    if ((result = (ResultCode)ret[0]) != ResultCode.Success)
                        throw new Exception("Cannot far focus. / " + ((int)result).ToString());

                    return BesErrorID.ErrorSuccess;
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
                    return BesErrorID.ErrorStreamingCommand;
                }
            }
            /// <summary>
            /// FocusStop Command
            /// </summary>
            /// <returns>Error Code</returns>
            protected BesErrorID FocusStop()
            {
                // Stopping focus calls the interface directly with the converted channel, as
                // ZoomStop does.
                ResultCode result = 0;

                try
                {
                    // Only the channel from ParamFocusStop is used. No time or direction is
                    // passed.
                    result = ctrl.GetLiveOperationInterface().FocusStop(VPUCommand.ConvertFEData(((StreamingCommand.ParamFocusStop)param.cmdParam).channel));

                    if (result != ResultCode.Success)
                        throw new Exception("Cannot focus stop. / " + ((int)result).ToString());

                    return BesErrorID.ErrorSuccess;
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
                    return BesErrorID.ErrorStreamingCommand;
                }
            }
            /// <summary>
            /// AutoFocus Command
            /// </summary>
            /// <returns>Error Code</returns>
            protected BesErrorID AutoFocus()
            {
                // Triggers auto focus on the channel in ParamAutoFocus through the direct
                // interface and sets no notification.
                ResultCode result = 0;

                try
                {
                    // Failure of this call, or a null interface or a wrong parameter type, leads
                    // to ErrorStreamingCommand.
                    result = ctrl.GetLiveOperationInterface().AutoFocus(VPUCommand.ConvertFEData(((StreamingCommand.ParamAutoFocus)param.cmdParam).channel));

                    if (result != ResultCode.Success)
                        throw new Exception("Cannot auto focus. / " + ((int)result).ToString());

                    return BesErrorID.ErrorSuccess;
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
                    return BesErrorID.ErrorStreamingCommand;
                }
            }

            /// <summary>
            /// SetCamSelect Command
            /// </summary>
            /// <returns>Error Code</returns>
            protected BesErrorID SetCamSelect()
            {
                // Switches the video channel. Units whose version is above Ver30 have the live
                // stream re-initialised for this target, and older ones get an EV command. Both
                // paths end with a ChgCameraSelect notification.
                ResultCode result = 0;

                try
                {
                    //Mk2.5
                    if (VPUControl.GetVpuVersion() > VpuType.Ver30)
                    {
                        // The target is looked up by ipaddress several times in this block. Its
                        // current audio channel and its video, audio and meta ports are copied out
                        // first, so InitLiveBE keeps them while only the video channel changes.
                        StrmAudioChannel acha = targetList.GetTarget(ipaddress).AudioChannel;
                        int vport = targetList.GetTarget(ipaddress).VideoPort;
                        int aport = targetList.GetTarget(ipaddress).AudioPort;
                        int mport = targetList.GetTarget(ipaddress).MetaPort;
                        StrmVideoChannel vcha = ((StreamingCommand.ParamSetCameraSelect)param.cmdParam).channel;

                        // Only for the newer branch, vpuCommand is cast to VPUCommandMk25 to ask
                        // whether the requested channel may be streamed for this target. If the
                        // object is of another type, the cast throws and the command fails.
                        if (((VPUCommandMk25)vpuCommand).IsStreamingEnabledVideoChannel(targetList.GetTarget(ipaddress), vcha))
                        {
                            // The target object returned by GetTarget is used as the lock while
                            // VideoChannelForVPU is written.
                            lock (targetList.GetTarget(ipaddress))
                            {
                                targetList.GetTarget(ipaddress).VideoChannelForVPU = vcha;
                            }
                            // Re-initialises live streaming for this address. The object array
                            // holds, in this order, the address, audio port, video port, meta
                            // port, video channel and audio channel, and the returned value is
                            // cast directly to ResultCode.
                            result = (ResultCode)VPUControl.ExtendCommand((int)ExtendCommandType.InitLiveBE, new object[]{ipaddress, aport, vport, mport, vcha, acha});
                        }
                        else
                        {
                            // When the requested channel is not enabled for streaming, the
                            // target's VPU channel is cleared to Nothing under the same lock
                            // instead of being set to the request.
                            lock (targetList.GetTarget(ipaddress))
                            {
                                targetList.GetTarget(ipaddress).VideoChannelForVPU = StrmVideoChannel.Nothing;
                            }
                            // Same InitLiveBE call with the same ports and audio channel, but with
                            // StrmVideoChannel.Nothing as the video channel.
                            result = (ResultCode)VPUControl.ExtendCommand((int)ExtendCommandType.InitLiveBE, new object[]{ipaddress, aport, vport, mport, StrmVideoChannel.Nothing, acha});
                        }

                        // Either InitLiveBE result is checked here. Any code other than Success
                        // fails the command with a message that carries no numeric code.
                        if(result != ResultCode.Success)
                        throw new Exception("Cannot start streaming.");
                    }
                    else
                    {
                        // For units at Ver30 or below, the channel switch is encoded as an EV
                        // command and sent with SendRequest, as the zoom and focus moves are.
                        string evcommand;
                        // Here the requested channel itself, not a time, is passed to
                        // CreateEVCommand.
                        if (!BesErrorUtl.IsSuccess(vpuCommand.CreateEVCommand(StreamingCmndType.SetCamSelect, ((StreamingCommand.ParamSetCameraSelect)param.cmdParam).channel, true, out evcommand)))
                            throw new Exception("Cannot create evcommand. / " + StreamingCmndType.SetCamSelect.ToString());

                        object[] ret;

                        // The first element of the returned array is the device result, and a
                        // non-Success value is logged with its number.
                        ret = (object[])ctrl.ExtendCommand((int)ExtendCommandType.SendRequest, evcommand);
                        if ((result = (ResultCode)ret[0]) != ResultCode.Success)
                            throw new Exception("Cannot set camera select. / " + ((int)result).ToString());
                    }

                    StreamingNotify.ParamCameraSelect para = new StreamingNotify.ParamCameraSelect();
                    // The notification carries the channel from the request on both paths. In the
                    // newer branch this holds even when Nothing was sent to InitLiveBE.
                    para.channel = ((StreamingCommand.ParamSetCameraSelect)param.cmdParam).channel;
                    StreamingNotify.Parameter notify = new StreamingNotify.Parameter();
                    notify.type = StreamingCmndType.ChgCameraSelect;
                    notify.cmdParam = para;
                    // The notification is written only after the chosen path has succeeded, and
                    // ProcThread signals the reply afterwards.
                    param.notifyData = notify;

                    // Success here means only that the device or InitLiveBE accepted the request.
                    return BesErrorID.ErrorSuccess;
                }
                catch (Exception ex)
                {
                    // Failures from the lookup, the casts, the lock or either send path are all
                    // logged here and reported as ErrorStreamingCommand.
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
                    return BesErrorID.ErrorStreamingCommand;
                }
            }
            #endregion
        }
        #endregion
        }
        #endregion
    }
    #endregion
}
