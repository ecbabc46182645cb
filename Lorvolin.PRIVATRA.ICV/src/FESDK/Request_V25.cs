/*
 * Wraps each unit command as a string array headed by PIRequest, passes it to vpuNet.SendRequest
 * and turns the string status code in element 0 of the reply into a ResultCode. Every method that
 * calls vpuNet.SendRequest directly treats a null reply as a lost link and calls vpuNet.Disconnect
 * before returning, and most of them then log and return Timeout. Replies with 2xx codes are plain
 * acknowledgements, while 3xx codes can carry payload in later elements, which some methods hand
 * back through out parameters. Several overrides send nothing and report Success, and deletion and
 * formatting go to vpuNet.GetInCarVideoX together with the client type stored at construction.
 * CASetXML splits a settings document into one request per child element and sends them in order
 * through the Request_V25 held by vpuControl, stopping at the first failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using System.IO;
using System.Xml;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
    internal class Request_V25 : Request
    {
        /// <summary>
        /// Keeps the caller's client type in client, which VSDeleteRecData, VSDoFormat and
        /// VSDoFormatASync pass on to GetInCarVideoX; the version goes to the base constructor
        /// unchanged.
        /// </summary>
        public Request_V25(IVPUNet net, IVpuControl vpu, VpuType version, ClientType clientType)
            : base(net, vpu, version)
        {
            client = clientType;
        }

        /// <summary>
        /// This form sets no client type here and takes the version from this constructor rather
        /// than from the caller.
        /// </summary>
        public Request_V25(IVPUNet net, IVpuControl vpu)
            : base(net, vpu)
        {
            // The assignment runs after the base constructor has finished, so it overwrites any
            // version the base stored and this instance always reports Ver25.
            vpuVersion = VpuType.Ver25;
        }

        /// <summary>
        /// 動作モード変更要求共通処理
        /// </summary>
        /// <param name="request">リクエスト名</param>
        /// <param name="mode">モード</param>
        /// <returns>処理結果</returns>
        protected override ResultCode UISetModexx(string request, params string[] mode)
        {
            // The request line is the header PIRequest, then the request name, then each mode
            // string in the order given; for request X with modes A and B the array sent is
            // PIRequest, X, A, B. Inserting at index 0 and then at index 1 puts both header words
            // ahead of the copied modes.
            List<string> param = new List<string>(mode);
            param.Insert(0, "PIRequest");
            param.Insert(1, request);

            // A null reply is taken as a timeout: the connection is dropped, the timeout is logged
            // and Timeout is returned, with no retry here.
            string[] res = vpuNet.SendRequest(param.ToArray());
            if (res == null)
            {
                vpuNet.Disconnect();
                ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
                return ResultCode.Timeout;
            }

            // Status codes are matched as exact strings, so a code with extra spaces or another
            // format falls through to the final branch. Only 200 succeeds; 400, 444 and 446 all
            // map to CannotModeChange, and each other listed code has its own ResultCode.
            if ("200" == res[0])
            {
                return ResultCode.Success;
            }
            else if ("400" == res[0])
            {
                ICVApplication.AppLogger.Error(ResultCode.CannotModeChange.ToString());
                return ResultCode.CannotModeChange;
            }
            else if ("421" == res[0])
            {
                ICVApplication.AppLogger.Error(ResultCode.FailedAuthentication.ToString());
                return ResultCode.FailedAuthentication;
            }
            else if ("424" == res[0])
            {
                ICVApplication.AppLogger.Error(ResultCode.CannotModeChangeForRecording.ToString());
                return ResultCode.CannotModeChangeForRecording;
            }
            else if ("441" == res[0])
            {
                ICVApplication.AppLogger.Error(ResultCode.CannotModeChangeForStreaming.ToString());
                return ResultCode.CannotModeChangeForStreaming;
            }
            else if ("442" == res[0])
            {
                ICVApplication.AppLogger.Error(ResultCode.CannotStartUploading.ToString());
                return ResultCode.CannotStartUploading;
            }
            else if ("443" == res[0])
            {
                ICVApplication.AppLogger.Error(ResultCode.CannotModeChangeForAdminMode.ToString());
                return ResultCode.CannotModeChangeForAdminMode;
            }
            else if ("444" == res[0])
            {
                ICVApplication.AppLogger.Error(ResultCode.CannotModeChange.ToString());
                return ResultCode.CannotModeChange;
            }
            else if ("445" == res[0])
            {
                ICVApplication.AppLogger.Error(ResultCode.CannotModeChangeForRestoring.ToString());
                return ResultCode.CannotModeChangeForRestoring;
            }
            else if ("446" == res[0])
            {
                ICVApplication.AppLogger.Error(ResultCode.CannotModeChange.ToString());
                return ResultCode.CannotModeChange;
            }
            else if ("447" == res[0])
            {
                ICVApplication.AppLogger.Error(ResultCode.RequestPIClose.ToString());
                return ResultCode.RequestPIClose;
            }
            else if ("498" == res[0])
            {
                ICVApplication.AppLogger.Error(ResultCode.AlreadyAnotherMode.ToString());
                return ResultCode.AlreadyAnotherMode;
            }
            // An unlisted status is logged as the raw code text and still reported to the caller
            // as the generic CannotModeChange.
            ICVApplication.AppLogger.Error(res[0]);
            return ResultCode.CannotModeChange;
        }

        /// <summary>
        /// アプリバージョンチェック要求処理
        /// </summary>
        /// <returns>処理結果</returns>
        public override ResultCode UICheckAdmin()
        {
            #region Ver2.5では未使用

            // No request reaches the unit, so this check passes on every call on this version
            // regardless of the unit's state.
            return ResultCode.Success;

            #endregion
        }

        /// <summary>
        /// アプリ起動要求処理
        /// </summary>
        /// <returns>処理結果</returns>
        public override ResultCode UILoadAdminPC()
        {
            #region Ver2.5では未使用

            // Nothing is sent; the caller always gets Success, so code that waits for the
            // application to start gets no signal from the unit here.
            return ResultCode.Success;

            #endregion
        }

        /// <summary>
        /// ライブ開始要求処理
        /// </summary>
        /// <param name="chno">チャンネル番号(固定長2)</param>
        /// <param name="portno">ストリーミングポート番号</param>
        /// <returns>処理結果</returns>
        public ResultCode VSStartLive(string[] chno, int[] portno)
        {
            // param starts as null; appending to a null string yields just the appended text, so
            // only the separator needs the index check. For chno 01 and 02 with ports 5000 and
            // 5002 the argument becomes "01 5000 02 5002". With empty arrays param stays null and
            // is sent as the third element.
            string param = null;

            // Mismatched array lengths are rejected before any traffic, and the log text is the
            // same code the unit's own 404 reply would log below.
            if (chno.Length != portno.Length)
            {
                ICVApplication.AppLogger.Error("404");
                return ResultCode.InvalidArgument;
            }

            for (int i = 0; i < chno.Length; i++)
            {
                    // The space goes before every pair except the first, so the joined argument
                    // has no leading or trailing space.
                    if (0 != i) { param += ' '; }
                    param += chno[i] + " " + portno[i].ToString();
            }

            // All channel and port pairs travel as one space-separated argument, unlike
            // VSStartLiveBE, which sends each value as its own array element.
            string[] res = vpuNet.SendRequest(new string[3] { "PIRequest", "VSStartLive", param });
            if (res == null)
            {
                vpuNet.Disconnect();
                ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
                return ResultCode.Timeout;
            }

            // 200 is success, 400 maps to Error and 404 to InvalidArgument; any other code becomes
            // FailedStartLive, and every failure logs the raw code.
            if ("200" == res[0])
            {
                return ResultCode.Success;
            }
            else if ("400" == res[0])
            {
                ICVApplication.AppLogger.Error(res[0]);
                return ResultCode.Error;
            }
            else if ("404" == res[0])
            {
                ICVApplication.AppLogger.Error(res[0]);
                return ResultCode.InvalidArgument;
            }

            ICVApplication.AppLogger.Error(res[0]);
            return ResultCode.FailedStartLive;
        }

        /// <summary>
        /// ライブ開始要求(BE)処理
        /// </summary>
        /// <param name="appType">アプリ種別</param>
        /// <param name="chno">チャンネル番号(固定長2)</param>
        /// <param name="portno">ストリーミングポート番号</param>
        /// <returns>処理結果</returns>
        public ResultCode VSStartLiveBE(AppliName appType, string[] chno, int[] portno)
        {
            // Same local length check as VSStartLive: nothing is sent when the channel and port
            // counts differ.
            if (chno.Length != portno.Length)
            {
                ICVApplication.AppLogger.Error("404");
                return ResultCode.InvalidArgument;
            }

            // After the two header words come the application type as its enum member name and
            // then each channel and port as separate elements; one channel 01 on port 6000 sends
            // PIRequest, VSStartLiveBE, the type name, 01, 6000.
            List<string> param = new List<string>();
            param.Add("PIRequest");
            param.Add("VSStartLiveBE");
            param.Add(appType.ToString());
            for (int i = 0; i < chno.Length; i++)
            {
                param.Add(chno[i]);
                param.Add(portno[i].ToString());
            }

            string[] res = vpuNet.SendRequest(param.ToArray());
            if (res == null)
            {
                vpuNet.Disconnect();
                ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
                return ResultCode.Timeout;
            }

            // The status mapping matches VSStartLive except that an unlisted code yields
            // FatalError instead of FailedStartLive.
            if ("200" == res[0])
            {
                return ResultCode.Success;
            }
            else if ("400" == res[0])
            {
                ICVApplication.AppLogger.Error(res[0]);
                return ResultCode.Error;
            }
            else if ("404" == res[0])
            {
                ICVApplication.AppLogger.Error(res[0]);
                return ResultCode.InvalidArgument;
            }

            ICVApplication.AppLogger.Error(res[0]);
            return ResultCode.FatalError;
        }

        /// <summary>
        /// 録画開始要求処理
        /// </summary>
        /// <param name="recEvent">録画開始イベント</param>
        /// <param name="chno">チャンネル番号(固定長2)</param>
        /// <returns>処理結果</returns>
        public ResultCode VSStartRec(string recEvent, string chno)
        {
            // res stays null only if the send times out, which the check after the branch handles
            // for both shapes of request.
            string[] res = null;

            // A null chno drops the fourth element entirely; any non-null value, even an empty
            // string, is sent as the channel argument.
            if (chno == null)
            {
                res = vpuNet.SendRequest(new string[3] { "PIRequest", "VSStartRec", recEvent });
            }
            else
            {
                res = vpuNet.SendRequest(new string[4] { "PIRequest", "VSStartRec", recEvent, chno });
            }
            if (res == null)
            {
                vpuNet.Disconnect();
                ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
                return ResultCode.Timeout;
            }

            // 400 maps to FailedStartRec, 403 to OpeningLid, 404 to InvalidArgument and 408 to
            // IllegalSystemTime; anything else is logged raw and reported as FatalError.
            if ("200" == res[0])
            {
                return ResultCode.Success;
            }
            else if ("400" == res[0])
            {
                ICVApplication.AppLogger.Error(ResultCode.FailedStartRec.ToString());
                return ResultCode.FailedStartRec;
            }
            else if ("403" == res[0])
            {
                ICVApplication.AppLogger.Error(ResultCode.OpeningLid.ToString());
                return ResultCode.OpeningLid;
            }
            else if ("404" == res[0])
            {
                ICVApplication.AppLogger.Error(ResultCode.InvalidArgument.ToString());
                return ResultCode.InvalidArgument;
            }
            else if ("408" == res[0])
            {
                ICVApplication.AppLogger.Error(ResultCode.IllegalSystemTime.ToString());
                return ResultCode.IllegalSystemTime;
            }

            ICVApplication.AppLogger.Error(res[0]);
            return ResultCode.FatalError;
        }

        /// <summary>
        /// 停止開始要求処理
        /// </summary>
        /// <param name="recType">停止種別</param>
        /// <returns>処理結果</returns>
        public ResultCode VSStopRec(string recType)
        {
            // recType is passed through without checking; the unit judges it and answers 404 when
            // it rejects the argument.
            string[] res = vpuNet.SendRequest(new string[3] { "PIRequest", "VSStopRec", recType });
            if (res == null)
            {
                vpuNet.Disconnect();
                ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
                return ResultCode.Timeout;
            }

            // 404 maps to InvalidArgument and 405 to Busy; an unlisted code is logged raw and
            // becomes FatalError.
            if ("200" == res[0])
            {
                return ResultCode.Success;
            }
            else if ("400" == res[0])
            {
                ICVApplication.AppLogger.Error(ResultCode.Error.ToString());
                return ResultCode.FailedStopRec;
            }
            else if ("404" == res[0])
            {
                ICVApplication.AppLogger.Error(ResultCode.InvalidArgument.ToString());
                return ResultCode.InvalidArgument;
            }
            else if ("405" == res[0])
            {
                ICVApplication.AppLogger.Error(ResultCode.Busy.ToString());
                return ResultCode.Busy;
            }

            ICVApplication.AppLogger.Error(res[0]);
            return ResultCode.FatalError;
        }

        /// <summary>
        /// 録画データ削除要求処理
        /// </summary>
        /// <param name="file">対象ファイル</param>
        /// <returns>処理結果</returns>
        public override ResultCode VSDeleteRecData(string file)
        {
            // The whole exchange, including status mapping and timeout handling, happens inside
            // GetInCarVideoX; this class only supplies the stored client type and the file name.
            return vpuNet.GetInCarVideoX.RequestV25_VSDeleteRecData(client, file);
        }

        public override ResultCode VSStartBuffering(int speed_level, out string recorder_mode)
        {
            // The out value is set to null before returning Success, so callers on this version
            // must accept a null recorder mode even when the call succeeds.
            recorder_mode = null;
            #region Ver2.5では未使用

            return ResultCode.Success;

            #endregion
        }

        public override ResultCode VSStopBuffering(out string recorder_mode)
        {
            // As with VSStartBuffering, a successful result comes with a null recorder mode and
            // nothing is sent.
            recorder_mode = null;
            #region Ver2.5では未使用

            return ResultCode.Success;

            #endregion
        }

        public override ResultCode VSGetBufferingStatus(out string status)
        {
            // Status is always null here although the result is Success, so callers must not treat
            // a null status as a failed query.
            status = null;
            #region Ver2.5では未使用

            return ResultCode.Success;

            #endregion
        }

        public override ResultCode VSRecoverRecData()
        {
            #region Ver2.5では未使用

            // Nothing is sent to the unit; the call reports Success without recovering anything.
            return ResultCode.Success;

            #endregion
        }

        public override ResultCode VSCancelToRecover()
        {
            #region Ver2.5では未使用

            // No request is made, so there is nothing to cancel and Success is returned.
            return ResultCode.Success;

            #endregion
        }

        /// <summary>
        /// フォーマット要求処理
        /// </summary>
        /// <param name="slot">対象スロット</param>
        /// <returns>処理結果</returns>
        public override ResultCode VSDoFormat(string slot)
        {
            // Formatting is carried out inside GetInCarVideoX with the stored client type; the
            // result returned here is whatever that call produces.
            return vpuNet.GetInCarVideoX.RequestV25_VSDoFormat(client, slot);
        }
        public override void VSDoFormatASync(string slot, bool quick, int timeoutSec)
        {
            // This variant returns nothing, so any outcome of the format has to be observed
            // through GetInCarVideoX rather than from this method.
            vpuNet.GetInCarVideoX.Request_VSDoFormatASync(client, slot, quick, timeoutSec);
        }

        public override ResultCode VSGetAudioRec(out string[] response)
        {
            // response is null on success here, so callers reading audio settings must check for
            // null before indexing.
            response = null;
            #region Ver2.5では未使用
            return ResultCode.Success;
            #endregion
        }

        public override ResultCode VSSetAudioRec(string channel, string on_off)
        {
            #region Ver2.5では未使用

            // The channel and on/off values are ignored and no request is sent.
            return ResultCode.Success;

            #endregion
        }
        
        /// <summary>
        /// 動作モード設定処理
        /// </summary>
        /// <param name="mode1">first mode</param>
        /// <param name="mode2">session id</param>
        /// <param name="mode3">sd card</param>
        /// <param name="response">the response from VPU</param>
        /// <returns>処理結果</returns>
        public ResultCode VSSetMode(string mode1, string mode2, string mode3, out string[] response)
        {
            // mode1 decides which of mode2 and mode3 go into the single space-joined argument:
            // LIVE sends mode1 alone, CONFIG and EXPORT add mode2, UPLOAD adds mode2 and mode3;
            // UPLOAD with S1 and SD1 sends "UPLOAD S1 SD1". For any other mode1 value param stays
            // null and is sent that way.
            string param = null;
            if ("PLAY" == mode1)
            {
                // PLAY is refused locally: nothing is sent and response is null alongside
                // CannotModeChange.
                response = null;
                return ResultCode.CannotModeChange;
            }
            else if ("LIVE" == mode1)
            {
                param = mode1;
            }
            else if ("CONFIG" == mode1 || "EXPORT" == mode1)
            {
                param = mode1 + " " + mode2;
            }
            else if ("UPLOAD" == mode1)
            {
                param = mode1 + " " + mode2 + " " + mode3;
            }

            // The raw reply array is handed back through response, including the status in element
            // 0, so callers can read fields such as the INIT marker themselves.
            response = vpuNet.SendRequest(new string[3] { "PIRequest", "VSSetMode", param });
            if (response == null)
            {
                vpuNet.Disconnect();
                ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
                return ResultCode.Timeout;
            }

            // Success needs status 300 with exactly two elements. A longer 300 reply whose element
            // 1 is INIT gives OnWakeUp: 300, INIT, x yields OnWakeUp, while 300, INIT yields
            // Success because the length test runs first, and a bare 300 yields CannotModeChange.
            if ("300" == response[0])
            {
                if (2 == response.Length)
                {
                    return ResultCode.Success;
                }
                else
                {
                    // The length test keeps element 1 from being read when a longer reply path is
                    // taken; it always holds here because the two-element case already returned.
                    if ((2 <= response.Length) && ("INIT" == response[1]))
                    {
                        return ResultCode.OnWakeUp;
                    }
                    ICVApplication.AppLogger.Error(ResultCode.CannotModeChange.ToString());
                    return ResultCode.CannotModeChange;
                }
            }
            else if ("400" == response[0])
            {
                ICVApplication.AppLogger.Error(ResultCode.Error.ToString());
                return ResultCode.FailedStopRec;
            }
            else if ("402" == response[0])
            {
                ICVApplication.AppLogger.Error(ResultCode.FailedStartBufferingInRecording.ToString());
                return ResultCode.FailedStartBufferingInRecording;
            }
            else if ("403" == response[0])
            {
                ICVApplication.AppLogger.Error(ResultCode.OpeningLid.ToString());
                return ResultCode.OpeningLid;
            }
            else if ("404" == response[0])
            {
                ICVApplication.AppLogger.Error(ResultCode.InvalidArgument.ToString());
                return ResultCode.InvalidArgument;
            }
            else if ("405" == response[0])
            {
                ICVApplication.AppLogger.Error(ResultCode.Busy.ToString());
                return ResultCode.Busy;
            }

            // Any unlisted status is logged raw and reported as CannotModeChange, the same result
            // as the local PLAY refusal.
            ICVApplication.AppLogger.Error(response[0]);
            return ResultCode.CannotModeChange;
        }

        /// <summary>
        /// ブックマーク付与要求（ライブ）処理
        /// </summary>
        /// <param name="bookmarkInfo">ブックマークイベント情報</param>
        /// <returns>処理結果</returns>
        public override ResultCode VSAddBMLive(string bookmarkInfo)
        {
            #region Ver2.5では未使用

            // The bookmark text is ignored and Success returned without contacting the unit.
            return ResultCode.Success;

            #endregion
        }

        /// <summary>
        /// ブックマーク付与要求（再生）処理
        /// </summary>
        /// <param name="bookmarkInfo">ブックマークイベント情報</param>
        /// <param name="url">URL情報</param>
        /// <returns>処理結果</returns>
        public override ResultCode VSAddBMPlay(string bookmarkInfo, string url)
        {
            #region Ver2.5では未使用
            // Neither the bookmark text nor the URL is used; the call always reports Success.
            return ResultCode.Success;
            #endregion
        }

        /// <summary>
        /// LC再生間隔設定要求処理
        /// </summary>
        /// <param name="val">間隔値</param>
        /// <returns>処理結果</returns>
        public override ResultCode CCALCSet(int val)
        {
            #region Ver2.5では未使用
            // The interval value is discarded and no setting reaches the unit.
            return ResultCode.Success;
            #endregion
        }

        /// <summary>
        /// 設定初期化要求処理
        /// </summary>
        /// <param name="refFile">参照ファイル</param>
        /// <returns>処理結果</returns>
        public ResultCode CAClrConf(string refFile)
        {
            string[] response;
            
            // Without a reference file the request carries only the two command words; with one,
            // the file name is appended as a third argument. Sending and status mapping are done
            // by the base CAxxx, and the response it returns is discarded.
            if (refFile == null)
            {
                return CAxxx(out response, "PIRequest", "CAClearConfig");
            }
            else
            {
                return CAxxx(out response, "PIRequest", "CAClearConfig", refFile);
            }
        }

        /// <summary>
        /// 設定出力要求処理
        /// </summary>
        /// <returns>処理結果</returns>
        public override ResultCode CAExportConf()
        {
            string[] response;
            // The export request always carries the fixed argument net; the reply array from CAxxx
            // is not used, only its result code.
            return CAxxx(out response, "PIRequest", "CAExportConfig", "net");
        }

        /// <summary>
        /// GPS情報送信有無変更要求処理
        /// </summary>
        /// <param name="on_off">送信有無</param>
        /// <returns>処理結果</returns>
        public override ResultCode GPSendDataPC(string on_off)
        {
            #region Ver2.5では未使用

            // The on/off flag is ignored; Success is reported without a request.
            return ResultCode.Success;

            #endregion
        }

        /// <summary>
        /// レーダーガンライブラリ情報取得
        /// </summary>
        /// <returns>処理結果</returns>
        public override ResultCode RGGetState()
        {
            #region Ver2.5では未使用

            // No state is fetched; the caller gets Success with no data.
            return ResultCode.Success;

            #endregion
        }

        /// <summary>
        /// レーダーライブラリ更新要求
        /// </summary>
        /// <returns></returns>
        public override ResultCode RGUpdateLibrary()
        {
            // The fixed argument net is appended to every update request. 400 to 403 map to the
            // four radar library errors, 499 to FailedSetting, and anything else is logged raw and
            // reported as FailedRegisterRadarGunLibrary.
            string[] res = vpuNet.SendRequest(new string[] { "PIRequest", "RGUpdateLibrary", "net" });

            if (res == null)
            {
                vpuNet.Disconnect();
                ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
                return ResultCode.Timeout;
            }

            if ("200" == res[0])
            {
                return ResultCode.Success;
            }
            else if ("400" == res[0])
            {
                ICVApplication.AppLogger.Error(ResultCode.NotFindRaderGunLibrary.ToString());
                return ResultCode.NotFindRaderGunLibrary;
            }
            else if ("401" == res[0])
            {
                ICVApplication.AppLogger.Error(ResultCode.TooMatchRaderGunLibrary.ToString());
                return ResultCode.TooMatchRaderGunLibrary;
            }
            else if ("402" == res[0])
            {
                ICVApplication.AppLogger.Error(ResultCode.IllegalRaderGunLibrary.ToString());
                return ResultCode.IllegalRaderGunLibrary;
            }
            else if ("403" == res[0])
            {
                ICVApplication.AppLogger.Error(ResultCode.NotReadRaderGunLibrary.ToString());
                return ResultCode.NotReadRaderGunLibrary;
            }
            else if ("499" == res[0])
            {
                ICVApplication.AppLogger.Error(ResultCode.FailedSetting.ToString());
                return ResultCode.FailedSetting;
            }

            ICVApplication.AppLogger.Error(res[0]);
            return ResultCode.FailedRegisterRadarGunLibrary;

        }

        /// <summary>
        /// エラーメッセージ取得要求処理
        /// </summary>
        /// <param name="errorNo">エラー番号</param>
        /// <param name="response">対応メッセージ、補足情報、詳細情報</param>
        /// <returns>処理結果</returns>
        public override ResultCode UDGetErrorMsg(string errorNo, out string[] response)
        {
            // The command sent on the wire is UIGetErrorMsg. The full reply, status included, is
            // returned through response, so the message fields start at index 1.
            response = vpuNet.SendRequest(new string[] { "PIRequest", "UIGetErrorMsg", errorNo });
            if (response == null)
            {
                vpuNet.Disconnect();
                ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
                return ResultCode.Timeout;
            }

            // 300 is the success code here because the reply carries data; 400 maps to Error and
            // any other code to FatalError.
            if (response[0] == "300")
            {
                return ResultCode.Success;
            }
            else if (response[0] == "400")
            {
                ICVApplication.AppLogger.Error(ResultCode.Error.ToString());
                return ResultCode.Error;
            }

            ICVApplication.AppLogger.Error(response[0]);
            return ResultCode.FatalError;
        }

        /// <summary>
        /// キャリブレーション設定取得要求処理(FE, BE共通)
        /// </summary>
        /// <param name="desTag">指定タグ</param>
        /// <param name="getXmlData">XMLの設定値(JPEG情報時はBase64文字列)</param>
        /// <returns>処理結果</returns>
        public ResultCode CAGetXML(string desTag, out string getXmlData)
        {
            // getXmlData stays null on every path except a 300 reply.
            getXmlData = null;
            string[] res = vpuNet.SendRequest(new string[] { "PIRequest", "CAGetXML", desTag });
            if (res == null)
            {
                vpuNet.Disconnect();
                ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
                return ResultCode.Timeout;
            }

            // Only element 1 of a 300 reply becomes the XML text; any further elements are
            // ignored.
            if ("300" == res[0])
            {
                getXmlData = res[1];
                return ResultCode.Success;
            }
            else if ("403" == res[0] || "404" == res[0])
            {
                ICVApplication.AppLogger.Error(ResultCode.InvalidArgument.ToString());
                return ResultCode.InvalidArgument;
            }
            else if ("499" == res[0])
            {
                ICVApplication.AppLogger.Error(ResultCode.FailedSetting.ToString());
                return ResultCode.FailedSetting;
            }

            ICVApplication.AppLogger.Error(res[0]);
            return ResultCode.FatalError;
        }

        /// <summary>
        /// キャリブレーション設定要求処理(FE,BE共通)
        /// </summary>
        /// <param name="setXmlData">XMLの設定値(JPEG情報時はBase64文字列)</param>
        /// <returns>処理結果</returns>
        public ResultCode CASetXML(string setXmlData)
        {
            ResultCode ret;
            // If the XML cannot be parsed, devideVpuSettingXml returns null and InvalidArgument is
            // returned without anything being sent.
            string[] requests = devideVpuSettingXml(setXmlData);
            if (requests == null)
            {
                ICVApplication.AppLogger.Error(ResultCode.InvalidArgument.ToString());
                return ResultCode.InvalidArgument;
            }
            foreach (string request in requests)
            {
                // Each chunk goes through vpuControl.RequestCommand cast to Request_V25, not
                // through this instance, so the object held by vpuControl does the sending; the
                // cast throws InvalidCastException if that object is not a Request_V25.
                ret = ((Request_V25)vpuControl.RequestCommand).caSetXMLMain(request);
                // The first chunk that does not succeed ends the loop with its own result; chunks
                // sent before it are not undone by this method.
                if (ret != ResultCode.Success)
                {
                    return ret;
                }

            }
            // An array with no chunks, such as a VPU root whose children were all dropped, sends
            // nothing and still returns Success.
            return ResultCode.Success;
        }

        private ResultCode caSetXMLMain(string setXmlData)
        {
            // Sends one chunk as produced by devideVpuSettingXml, or the whole string when it was
            // not split.
            string[] res = vpuNet.SendRequest(new string[] { "PIRequest", "CASetXML", setXmlData });
            if (res == null)
            {
                vpuNet.Disconnect();
                ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
                return ResultCode.Timeout;
            }

            // Both 300 and 301 count as success; 401, 403 and 404 map to InvalidArgument, 402 to
            // WaitForRecordStart and 499 to FailedSetting.
            if ("300" == res[0] || "301" == res[0])
            {
                return ResultCode.Success;
            }
            else if ("401" == res[0] || "403" == res[0] || "404" == res[0])
            {
                ICVApplication.AppLogger.Error(ResultCode.InvalidArgument.ToString());
                return ResultCode.InvalidArgument;
            }
            else if ("402" == res[0])
            {
                ICVApplication.AppLogger.Error(ResultCode.WaitForRecordStart.ToString());
                return ResultCode.WaitForRecordStart;
            }
            else if ("499" == res[0])
            {
                ICVApplication.AppLogger.Error(ResultCode.FailedSetting.ToString());
                return ResultCode.FailedSetting;
            }

            // An unlisted code is logged raw and returned as FatalError, which also stops the
            // chunk loop in CASetXML.
            ICVApplication.AppLogger.Error(res[0]);
            return ResultCode.FatalError;
        }

        /// <summary>
        /// Parses the settings text and, when the root element is named VPU, re-wraps each kept
        /// child in its own VPU root so CASetXML can send one request per child. For a root holding
        /// A with text 1 and an empty B, the result is the single chunk
        /// &lt;VPU&gt;&lt;A&gt;1&lt;/A&gt;&lt;/VPU&gt;. Any other root comes back as a one-element
        /// array holding the input unchanged, and a parse error yields null.
        /// </summary>
        private string[] devideVpuSettingXml(string vpuXml)
        {
            try
            {
                List<string> ret = new List<string>();
                XmlDocument document = new XmlDocument();
                // With no resolver the document load does not fetch external DTDs or entities
                // referenced by the text.
                document.XmlResolver = null;
                // Any load failure, including a null string, which StringReader rejects with
                // ArgumentNullException, goes to the catch below.
                using (var sr = new StringReader(vpuXml)) { document.Load(sr); }

                // The root name test is case-sensitive, so a root named vpu is passed on whole,
                // unsplit.
                if (!document.DocumentElement.Name.Equals("VPU"))
                {
                    return new string[] { vpuXml };
                }

                foreach (XmlNode node in document.DocumentElement.ChildNodes)
                {
                    // Children with no inner content and no attributes are dropped, so an empty
                    // element sends nothing. A text or comment child has null Attributes and is
                    // skipped.
                    if (!string.IsNullOrEmpty(node.InnerXml) || (node.Attributes != null && 0 < node.Attributes.Count))
                    {
                        // OuterXml keeps the child's own tag, attributes and content, so each
                        // chunk is a complete VPU document with exactly one child.
                        ret.Add("<VPU>" + node.OuterXml + "</VPU>");
                    }
                }

                return ret.ToArray();

            }
            catch (Exception ex) { ICVApplication.AppLogger.Error(ex); }

            // Reached only after an exception was caught and logged; CASetXML turns this null into
            // InvalidArgument without sending anything.
            return null;
        }
        /// <summary>
        /// 設定値取得要求処理(BE)
        /// </summary>
        /// <param name="desTag">指定タグ</param>
        /// <param name="getXmlData">XMLの設定値(JPEG情報時はBase64文字列)</param>
        /// <returns>処理結果</returns>
        public ResultCode CAGetExtraXML(string desTag, out string getXmlData)
        {
            // getXmlData is filled only by a 300 reply; every other path leaves it null.
            getXmlData = null;
            string[] res = vpuNet.SendRequest(new string[] { "PIRequest", "CAGetExtraXML", desTag });
            if (res == null)
            {
                vpuNet.Disconnect();
                ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
                return ResultCode.Timeout;
            }

            // 403 maps to InvalidArgument, 404 and 406 to FileError and 499 to FailedSetting;
            // every failure logs the raw code.
            if ("300" == res[0])
            {
                getXmlData = res[1];
                return ResultCode.Success;
            }
            else if ("403" == res[0])
            {
                ICVApplication.AppLogger.Error(res[0]);
                return ResultCode.InvalidArgument;
            }
            else if ("404" == res[0] || "406" == res[0])
            {
                ICVApplication.AppLogger.Error(res[0]);
                return ResultCode.FileError;
            }
            else if ("499" == res[0])
            {
                ICVApplication.AppLogger.Error(res[0]);
                return ResultCode.FailedSetting;
            }

            ICVApplication.AppLogger.Error(res[0]);
            return ResultCode.FatalError;
        }

        /// <summary>
        /// 設定値設定要求処理(BE)
        /// </summary>
        /// <param name="setXmlData">XMLの設定値(JPEG情報時はBase64文字列)</param>
        /// <returns>処理結果</returns>
        public ResultCode CASetExtraXML(string setXmlData)
        {
            // Unlike CASetXML, the whole text goes in one request without splitting, and no local
            // parse is done before sending.
            string[] res = vpuNet.SendRequest(new string[] { "PIRequest", "CASetExtraXML", setXmlData });
            if (res == null)
            {
                vpuNet.Disconnect();
                ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
                return ResultCode.Timeout;
            }

            // 300 and 301 both succeed; 401, 403 and 404 map to InvalidArgument, 499 to
            // FailedSetting and anything else to FatalError.
            if ("300" == res[0] || "301" == res[0])
            {
                return ResultCode.Success;
            }
            else if ("401" == res[0] || "403" == res[0] || "404" == res[0])
            {
                ICVApplication.AppLogger.Error(ResultCode.InvalidArgument.ToString());
                return ResultCode.InvalidArgument;
            }
            else if ("499" == res[0])
            {
                ICVApplication.AppLogger.Error(ResultCode.FailedSetting.ToString());
                return ResultCode.FailedSetting;
            }

            ICVApplication.AppLogger.Error(res[0]);
            return ResultCode.FatalError;

        }

        /// <summary>
        /// スライド表示開始要求処理(BE)
        /// </summary>
        /// <param name="aplName">アプリ名</param>
        /// <returns>処理結果</returns>
        public ResultCode CAOpenExtraConfig(AppliName aplName)
        {
            // The application is identified by its enum member name; 200 succeeds, 400 maps to
            // InvalidArgument and 499 to FailedSetting.
            string[] res = vpuNet.SendRequest(new string[] { "PIRequest", "CAOpenExtraConfig", aplName.ToString() });
            if (res == null)
            {
                vpuNet.Disconnect();
                ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
                return ResultCode.Timeout;
            }

            if ("200" == res[0])
            {
                return ResultCode.Success;
            }
            else if ("400" == res[0])
            {
                ICVApplication.AppLogger.Error(ResultCode.InvalidArgument.ToString());
                return ResultCode.InvalidArgument;
            }
            else if ("406" == res[0])
            {
                ICVApplication.AppLogger.Error(ResultCode.FileError.ToString());
                return ResultCode.Success;
            }
            else if ("499" == res[0])
            {
                ICVApplication.AppLogger.Error(ResultCode.FailedSetting.ToString());
                return ResultCode.FailedSetting;
            }

            ICVApplication.AppLogger.Error(res[0]);
            return ResultCode.FatalError;
        }

        /// <summary>
        /// スライド表示終了要求処理(BE)
        /// </summary>
        /// <param name="aplName">アプリ名</param>
        /// <returns>処理結果</returns>
        public ResultCode CACloseExtraConfig(AppliName aplName)
        {
            // Same request shape as CAOpenExtraConfig; here 406 is reported to the caller as
            // FileError.
            string[] res = vpuNet.SendRequest(new string[] { "PIRequest", "CACloseExtraConfig", aplName.ToString() });
            if (res == null)
            {
                vpuNet.Disconnect();
                ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
                return ResultCode.Timeout;
            }

            if ("200" == res[0])
            {
                return ResultCode.Success;
            }
            else if ("400" == res[0])
            {
                ICVApplication.AppLogger.Error(ResultCode.InvalidArgument.ToString());
                return ResultCode.InvalidArgument;
            }
            else if ("406" == res[0])
            {
                ICVApplication.AppLogger.Error(ResultCode.FileError.ToString());
                return ResultCode.FileError;
            }
            else if ("499" == res[0])
            {
                ICVApplication.AppLogger.Error(ResultCode.FailedSetting.ToString());
                return ResultCode.FailedSetting;
            }

            ICVApplication.AppLogger.Error(res[0]);
            return ResultCode.FatalError;
        }

        /// <summary>
        /// ファイルリスト取得要求処理(BE)
        /// </summary>
        /// <param name="aplName">アプリ名</param>
        /// <param name="fileType">取得ファイルタイプ</param>
        /// <returns>処理結果</returns>
        public ResultCode CAOpenListFile(AppliName aplName, FileType fileType)
        {
            // Both enum arguments are sent as their member names. Unlike the neighbouring methods,
            // the failure branches below return without logging, so only the timeout path writes
            // to the log.
            string[] res = vpuNet.SendRequest(new string[] { "PIRequest", "CAOpenListFile", aplName.ToString(), fileType.ToString() });
            if (res == null)
            {
                vpuNet.Disconnect();
                ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
                return ResultCode.Timeout;
            }

            // 400 maps to InvalidArgument, 406 to FileError, 407 to OtherProcessError, 499 to
            // FailedSetting and anything else to FatalError.
            if ("200" == res[0])
            {
                return ResultCode.Success;
            }
            else if ("400" == res[0])
            {
                return ResultCode.InvalidArgument;
            }
            else if ("406" == res[0])
            {
                return ResultCode.FileError;
            }
            else if ("407" == res[0])
            {
                return ResultCode.OtherProcessError;
            }
            else if ("499" == res[0])
            {
                return ResultCode.FailedSetting;
            }

            return ResultCode.FatalError;
        }

        /// <summary>
        /// ファイルリスト取得要求閉じ処理(BE)
        /// </summary>
        /// <param name="aplName">アプリ名</param>
        /// <param name="fileType">取得ファイルタイプ</param>
        /// <param name="fileName">取得ファイル</param>
        /// <returns>処理結果</returns>
        public ResultCode CACloseListFile(AppliName aplName, FileType fileType, string fileName)
        {
            // fileName is lowercased with the current culture before sending; a null fileName
            // throws NullReferenceException before any request is made.
            string[] res = vpuNet.SendRequest(new string[] { "PIRequest", "CACloseListFile", aplName.ToString(), fileType.ToString(), fileName.ToLower() });
            if (res == null)
            {
                vpuNet.Disconnect();
                ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
                return ResultCode.Timeout;
            }

            if ("200" == res[0])
            {
                return ResultCode.Success;
            }
            else if ("400" == res[0])
            {
                ICVApplication.AppLogger.Error(ResultCode.InvalidArgument.ToString());
                return ResultCode.InvalidArgument;
            }
            else if ("406" == res[0] || "408" == res[0])
            {
                ICVApplication.AppLogger.Error(ResultCode.FileError.ToString());
                return ResultCode.FileError;
            }
            else if ("499" == res[0])
            {
                ICVApplication.AppLogger.Error(ResultCode.FailedSetting.ToString());
                return ResultCode.FailedSetting;
            }

            ICVApplication.AppLogger.Error(res[0]);
            return ResultCode.FatalError;
        }

        /// <summary>
        /// 管理設定XMLファイル整合性チェック要求処理(BE)
        /// </summary>
        /// <param name="chkXmlData">XMLデータ</param>
        /// <returns>処理結果</returns>
        public ResultCode CACheckXML(string chkXmlData)
        {
            // The XML text is sent as one argument without local parsing; 300 means it passed, 401
            // maps to InvalidArgument and 499 to FailedSetting.
            string[] res = vpuNet.SendRequest(new string[] { "PIRequest", "CACheckXML", chkXmlData });
            if (res == null)
            {
                vpuNet.Disconnect();
                ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
                return ResultCode.Timeout;
            }

            if ("300" == res[0])
            {
                return ResultCode.Success;
            }
            else if ("401" == res[0])
            {
                ICVApplication.AppLogger.Error(ResultCode.InvalidArgument.ToString());
                return ResultCode.InvalidArgument;
            }
            else if ("499" == res[0])
            {
                ICVApplication.AppLogger.Error(ResultCode.FailedSetting.ToString());
                return ResultCode.FailedSetting;
            }

            ICVApplication.AppLogger.Error(res[0]);
            return ResultCode.FatalError;
        }

        /// <summary>
        /// 管理アプリ処理要求処理(BE)
        /// </summary>
        /// <param name="cmd">要求の詳細(NO_CYCLIP/CYCLIPAUTO/OPTION_LINK/OPTION_MSG)</param>
        /// <returns>処理結果</returns>
        public ResultCode UIRequestPC(string cmd, string arg)
        {
            // Both cmd and arg are always sent, so a null arg still occupies the fourth element.
            string[] res = vpuNet.SendRequest(new string[] { "PIRequest", "UIRequestPC", cmd, arg });
            if (res == null)
            {
                vpuNet.Disconnect();
                ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
                return ResultCode.Timeout;
            }

            // Only 200 succeeds; 498 is singled out as InvalidArgument and every other code
            // becomes FatalError.
            if ("498" == res[0])
            {
                ICVApplication.AppLogger.Error(ResultCode.InvalidArgument.ToString());
                return ResultCode.InvalidArgument;
            }
            else if ("200" != res[0])
            {
                ICVApplication.AppLogger.Error(res[0]);
                return ResultCode.FatalError;
            }
            return ResultCode.Success;
        }

        /// <summary>
        /// カードフル詳細情報取得
        /// </summary>
        /// <param name="CardInfo">カードフル詳細情報</param>
        /// <returns>処理結果</returns>
        public ResultCode VSGetCardfullInfo(out string[] CardInfo)
        {
            // CardInfo stays null unless the reply status is 300.
            CardInfo = null;

            string[] res = vpuNet.SendRequest(new string[] { "PIRequest", "VSGetCardfullInfo" });
            if (res == null)
            {
                vpuNet.Disconnect();
                ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
                return ResultCode.Timeout;
            }

            if ("300" == res[0])
            {
                // A fresh two-element array receives elements 1 and 2 of the reply, so any extra
                // reply elements are dropped.
                CardInfo = new string[2];
                CardInfo[0] = res[1]; //システム日時
                CardInfo[1] = res[2]; //総記録可能時間
                return ResultCode.Success;
            }

            ICVApplication.AppLogger.Error(res[0]);
            return ResultCode.FatalError;
        }

        /// <summary>
        /// ロック中イベント削除ロック
        /// </summary>
        /// <param name="EventID">削除できないイベントID</param>
        /// <returns></returns>
        public ResultCode VSDelEventLock(string EventID)
        {

            // The event ID is sent as given; any reply other than 200 is reported as
            // InvalidArgument.
            string[] res = vpuNet.SendRequest(new string[] { "PIRequest", "VSDelEventLock" , EventID});
            if (res == null)
            {
                vpuNet.Disconnect();
                ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
                return ResultCode.Timeout;
            }

            if ("200" != res[0])
            {
                ICVApplication.AppLogger.Error(res[0]);
                return ResultCode.InvalidArgument;
            }
            return ResultCode.Success;
        }

        /// <summary>
        /// ロック中イベント削除ロック解除
        /// </summary>
        /// <returns></returns>
        public ResultCode VSDelEventUnlock()
        {

            // Any reply other than 200 is logged raw and reported as Error.
            string[] res = vpuNet.SendRequest(new string[] { "PIRequest", "VSDelEventUnlock" });
            if (res == null)
            {
                vpuNet.Disconnect();
                ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
                return ResultCode.Timeout;
            }

            if ("200" != res[0])
            {
                ICVApplication.AppLogger.Error(res[0]);
                return ResultCode.Error;
            }
            return ResultCode.Success;
        }

        /// <summary>
        /// 録画中チェック
        /// </summary>
        /// <param name="response"></param>
        /// <returns></returns>
        public override ResultCode UICheckVideoInPC(out string[] response)
        {
            // The reply is handed back whole, status in element 0 included, so callers read the
            // recording details from index 1.
            response = vpuNet.SendRequest(new string[] { "PIRequest", "UICheckVideoInPC" });
            if (response == null)
            {
                vpuNet.Disconnect();
                ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
                return ResultCode.Timeout;
            }

            // Only 300 counts; every other code becomes FailedCheckVideoInPC.
            if(response[0] != "300")
            {
                ICVApplication.AppLogger.Error(response[0]);
                return ResultCode.FailedCheckVideoInPC;
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// 録画状態取得
        /// </summary>
        /// <param name="response"></param>
        /// <returns></returns>
        public virtual ResultCode VSGetRecState(out string[] response)
        {
            // The command sent on the wire is VSGetRecStatus. The method is virtual, so a subclass
            // can replace this exchange.
            response = vpuNet.SendRequest(new string[] { "PIRequest", "VSGetRecStatus" });
            if (response == null)
            {
                vpuNet.Disconnect();
                ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
                return ResultCode.Timeout;
            }

            // Only 300 succeeds; every other code is logged as Error, not as the raw code, and
            // returned as Error.
            if (response[0] == "300")
            {
                return ResultCode.Success;
            }
            ICVApplication.AppLogger.Error(ResultCode.Error.ToString());
            return ResultCode.Error;
        }

        /// <summary>
        /// Control General Send Request
        /// </summary>
        /// <param name="request"></param>
        /// <param name="response"></param>
        /// <returns></returns>
        public ResultCode SendRequest(string[] request, out string[] response)
        {
            response = null;
            // Gatekeeper for arbitrary commands: a null or empty array, or one whose first word is
            // neither PIClose nor PIRequest, is rejected as InvalidArgument without sending.
            if (request == null || request.Length == 0)
            {
                return ResultCode.InvalidArgument;
            }
            else if (("PIClose" != request[0]) && ("PIRequest" != request[0]))
            {
                return ResultCode.InvalidArgument;
            }

            string[] resTmp = vpuNet.SendRequest(request);
            if (resTmp == null)
            {
                vpuNet.Disconnect();
                ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
                return ResultCode.Timeout;
            }

            try
            {
                // The status is parsed as an integer and sorted by range: 200 to 299 succeed with
                // response left null, 300 to 399 succeed with the payload returned, 400 to 499
                // give Error. A non-numeric status makes int.Parse throw into the catch.
                int resVal = int.Parse(resTmp[0]);
                if ((200 <= resVal) && (resVal < 300))
                {
                    return ResultCode.Success;
                }
                else if ((300 <= resVal) && (resVal < 400))
                {
                    // Copying from index 1 drops the status; a reply of 300, a, b gives the
                    // response a, b, and a bare 300 gives an empty array rather than null.
                    response = new string[resTmp.Length - 1];
                    Array.Copy(resTmp, 1, response, 0, resTmp.Length - 1);
                    return ResultCode.Success;
                }
                else if ((400 <= resVal) && (resVal < 500))
                {
                    ICVApplication.AppLogger.Error(ResultCode.Error.ToString());
                    return ResultCode.Error;
                }

                // Codes outside 200 to 499 are thrown into the same catch as parse failures, so
                // both paths log and return FatalError.
                throw new Exception("");
            }
            catch
            {
                // The length test keeps the log call from indexing an empty reply; in that case
                // the FatalError name is logged instead.
                ICVApplication.AppLogger.Error(resTmp.Length > 0 ? resTmp[0] : ResultCode.FatalError.ToString());
                return ResultCode.FatalError;
            }
        }

        /// <summary>
        /// カメラファームアップデート時間取得
        /// </summary>
        /// <param name="Seconds"></param>
        /// <returns></returns>
        public ResultCode UIGetCAMVUPElapsedTime(out ushort Seconds)
        {
            // Seconds stays 0 on every failure path.
            Seconds = 0;
            string[] res = vpuNet.SendRequest(new string[] { "PIRequest", "UIGetCAMVUPElapsedTime" });
            if (res == null)
            {
                vpuNet.Disconnect();
                ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
                return ResultCode.Timeout;
            }

            // Exactly two elements are required: the status and the elapsed time.
            if (res[0] != "300" || res.Length != 2)
            {
                ICVApplication.AppLogger.Error("Time get Error");
                return ResultCode.FailedCameraUpdateTimeGetError;
            }

            // A non-numeric value makes int.Parse throw out of this method. The cast narrows to
            // ushort, so in an unchecked context 65536 becomes 0 and -1 becomes 65535.
            Seconds = (ushort)(int.Parse(res[1]));
            return ResultCode.Success;
        }

        public ResultCode VSSetInfoPost(string xml)
        {
            // The XML text is sent as one argument with no local checking.
            string[] res = vpuNet.SendRequest(new string[] { "PIRequest", "VSSetInfoPost", xml });

            if (res == null)
            {
                vpuNet.Disconnect();
                ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
                return ResultCode.Timeout;
            }

            // 400 maps to FailedCreateUserInfo, 404 and 410 to InvalidArgument, 405 to Busy and
            // 409 to NotUserInfoForInvalidVpuState; an unlisted code is also reported as
            // FailedCreateUserInfo.
            if (res[0] == "200")
            {
                return ResultCode.Success;
            }
            else if (res[0] == "400")
            {
                ICVApplication.AppLogger.Error(ResultCode.FailedCreateUserInfo.ToString());
                return ResultCode.FailedCreateUserInfo;
            }
            else if (res[0] == "404" || res[0] == "410")
            {
                ICVApplication.AppLogger.Error(ResultCode.InvalidArgument.ToString());
                return ResultCode.InvalidArgument;
            }
            else if (res[0] == "405")
            {
                ICVApplication.AppLogger.Error(ResultCode.Busy.ToString());
                return ResultCode.Busy;
            }
            else if (res[0] == "409")
            {
                ICVApplication.AppLogger.Error(ResultCode.NotUserInfoForInvalidVpuState.ToString());
                return ResultCode.NotUserInfoForInvalidVpuState;
            }

            ICVApplication.AppLogger.Error(res[0]);
            return ResultCode.FailedCreateUserInfo;

        }

        public ResultCode NWGetWirelessDeviceInfo(out WLAN1Device wlan1Device, out WLAN2Device wlan2Device)
        {
            // Both outputs start as NONE and stay so on every failure path.
            wlan1Device = WLAN1Device.NONE;
            wlan2Device = WLAN2Device.NONE;
            string[] result = null;
            result = vpuNet.SendRequest(new string[] { "PIRequest", "NWGetWirelessDeviceInfo" });
            if (result == null)
            {
                this.vpuNet.Disconnect();
                ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
                return ResultCode.Timeout;
            }
            // The reply must have status 300, at least three elements and non-null entries at 1
            // and 2; otherwise the whole reply, joined with spaces, goes into the log.
            if ((result[0] != "300") || (result.Length < 3) || ((result[1] == null) || (result[2] == null)))
            {
                ICVApplication.AppLogger.Error("NWGetWirelessDeviceInfo error.({0})", new object[] { string.Join(" ", result) });
                return ResultCode.FaildGetWirelessDeviceInfo;
            }
            // Each slot is checked on its own with an exact, case-sensitive match; a slot that
            // does not match stays NONE and the call still returns Success.
            if (result[1].Equals("VR3003"))
            {
                wlan1Device = WLAN1Device.VR3003;
            }
            if (result[2].Equals("VR3004"))
            {
                wlan2Device = WLAN2Device.VR3004;
            }
            return ResultCode.Success;
        }
        public ResultCode CCGetVerupInfo(out CameraFirmDetailInfo[] camInfo)
        {
            //カメラファーム詳細情報リスト生成
            camInfo = new CameraFirmDetailInfo[5];
            // All five entries are created before sending, so callers get non-null elements even
            // when the call fails.
            for (int i = 0; i < camInfo.Length; i++)
            {
                camInfo[i] = new CameraFirmDetailInfo();
            }
            string[] res = vpuNet.SendRequest(new string[] { "PIRequest", "CCGetVerupInfo" });
            if (res == null)
            {
                vpuNet.Disconnect();
                // A null reply here is reported as FailedNotifySending rather than Timeout, after
                // the connection is dropped.
                ICVApplication.AppLogger.Error(ResultCode.FailedNotifySending.ToString());
                return ResultCode.FailedNotifySending;
            }
            // The reply must have status 300, echo CCGetVerupInfo in element 1 and hold at least
            // 46 elements: two header elements plus five cameras of nine fields, less the last
            // camera's optional second firmware file name.
            if (res[0] != "300" || res.Length < 46 || res[1] != "CCGetVerupInfo")
            {
                ICVApplication.AppLogger.Error("CCGetVerupInfo error.({0})", new object[] { string.Join(" ", res) });
                return ResultCode.Error;
            }
            for (int i = 0; i < camInfo.Length; i++)
            {
                // Camera i's nine fields start at index 9*i+2, so camera 0 uses indexes 2 to 10
                // and camera 4 uses 38 to 46. A non-numeric port makes Int32.Parse throw out of
                // the method.
                camInfo[i].port = Int32.Parse(res[9 * i + 2]);
                camInfo[i].fw1Version = res[9 * i + 1 + 2];
                camInfo[i].fw2Version = res[9 * i + 2 + 2];
                camInfo[i].serialNum = res[9 * i + 3 + 2];
                camInfo[i].cameraModel = res[9 * i + 4 + 2];
                camInfo[i].ipaddress = res[9 * i + 5 + 2];
                camInfo[i].macaddress = res[9 * i + 6 + 2];
                camInfo[i].fw1Filename = res[9 * i + 7 + 2];
                // Only for the last camera, and only when the reply is not exactly 47 elements
                // long, the second firmware file name is set to empty; at 46 elements index 46
                // would not exist, and at 48 or more the value is also left empty.
                if (((camInfo.Length - 1) == i) && (res.Length - 2 != 9 * camInfo.Length))
                {
                    camInfo[i].fw2Filename = "";
                }
                else
                {
                    camInfo[i].fw2Filename = res[9 * i + 8 + 2];
                }
            }
            return ResultCode.Success;
        }


        public ResultCode UILockAppFirm(string ClientType)
        {
            // A reply whose status is not numeric skips the switch and returns this initial value.
            ResultCode ret = ResultCode.UnLockFailed_Other;
            int result = 0;
            string[] res = vpuNet.SendRequest(new string[] { 
                "PIRequest", 
                "UILockAppFirm", 
                ClientType });

            //CA との通信に失敗した場合：応答なし（タイムアウト）
            if (res == null)
            {
                // A null reply drops the connection and returns without logging, unlike most other
                // requests in this class.
                vpuNet.Disconnect();
                ret = ResultCode.UnLockFailed_Other;
                return ret;
            }

            if (int.TryParse(res[0], out result))
            {

                switch (result)
                {

                    case 200:
                        ret = ResultCode.Success;
                        break;

                    case 400:
                        ret = ResultCode.LockFailed_arg;
                        break;

                    case 423:

                        // A 423 reply names the side holding the lock in element 1: FE and BE get
                        // their own codes and any other value maps to LockFailed_VUP.
                        if ("FE" == res[1])
                        {
                            ret = ResultCode.LockFailed_FE;
                        }
                        else if ("BE" == res[1])
                        {
                            ret = ResultCode.LockFailed_BE;
                        }
                        else
                        {
                            ret = ResultCode.LockFailed_VUP;
                        }
                        break;

                    // Any other numeric status, including other 2xx codes, is reported as
                    // LockFailed_Other.
                    default:
                        ret = ResultCode.LockFailed_Other;
                        break;
                }

            }

            return ret;
        }


        /// <summary>
        /// UILockAppFirmと対をなす、ロック解除要求
        /// </summary>
        /// <param name="Type"></param>
        /// <returns></returns>
        public ResultCode UIUnLockAppFirm(string Type)
        {
            // As in UILockAppFirm, a non-numeric status skips the switch and returns
            // UnLockFailed_Other.
            ResultCode ret = ResultCode.UnLockFailed_Other;
            int result = 0;
            string[] res = vpuNet.SendRequest(new string[] { 
                "PIRequest", 
                "UIUnLockAppFirm", 
                Type });

            //CA との通信に失敗した場合：応答なし（タイムアウト）
            if (res == null)
            {
                vpuNet.Disconnect();
                ret = ResultCode.UnLockFailed_Other;
                return ret;
            }

            if (int.TryParse(res[0], out result))
            {

                switch (result)
                {
                    case 200:
                        ret = ResultCode.Success;
                        break;

                    // 204 has its own code, UnLockFailed_alr, separate from a plain failure.
                    case 204:
                        ret = ResultCode.UnLockFailed_alr;
                        break;

                    case 400:
                        ret = ResultCode.UnLockFailed_arg;
                        break;

                    case 423:

                        // Only FE is recognised by name here; any other holder in element 1 is
                        // reported as UnLockFailed_BE.
                        if ("FE" == res[1])
                        {
                            ret = ResultCode.UnLockFailed_FE;
                        }
                        else
                        {
                            ret = ResultCode.UnLockFailed_BE;
                        }
                        break;

                    default:
                        ret = ResultCode.UnLockFailed_Other;
                        break;
                }

            }
            return ret;

        }


        /// <summary>
        ///アプリファームロック要求の前に、バージョンアップ領域空き容量のチェックを実行する。
        /// ここの判定方法は100%正しいかどうか実行してみなければわからないのが正直なところ。
        /// 余力を512Kにしてあるのは念のため。
        /// </summary>
        /// <param name="FileSize"></param>
        /// <returns></returns>
        public ResultCode CheckAppFirmSize(long FileSize)
        {
            ResultCode ret = ResultCode.RemainCheck_OK;
            // The margin is 1024 * 512 = 524288 bytes added to the file size; a 1,000,000-byte
            // file passes only if the unit reports at least 1,524,288 bytes free.
            long Space = 1024 * 512;//アプリファームの余力としてとりあえず 512K とる
            string[] res = vpuNet.SendRequest(new string[] { 
                "PIRequest", 
                "UIGetRemainAppFirm" });

            //CA との通信に失敗した場合：応答なし（タイムアウト）
            if (res == null || res[0] != "300" || res.Length < 3)
            {
                // A null reply, a non-300 status and a reply shorter than three elements all drop
                // the connection and give RemainCheck_NG, without logging.
                vpuNet.Disconnect();
                ret = ResultCode.RemainCheck_NG;
            }
            else
            {
                // The free space is read from element 2; element 1 is not used. A non-numeric
                // value makes Int64.Parse throw to the caller.
                if (FileSize + Space <= Int64.Parse(res[2]))
                    ret = ResultCode.RemainCheck_OK;
                else
                    ret = ResultCode.RemainCheck_NG;//ファイルサイズが足りない
            }

            return ret;
        }

        public ResultCode UILockFECPFirm(string ClientType)
        {
            // A non-numeric status skips the switch and leaves this initial value.
            ResultCode ret = ResultCode.UnLockFailed_Other;
            int result = 0;
            string[] res = vpuNet.SendRequest(new string[] { 
                "PIRequest", 
                "UILockFECPFirm", 
                ClientType });

            //CA との通信に失敗した場合：応答なし（タイムアウト）
            if (res == null)
            {
                // A null reply drops the connection and returns without logging.
                vpuNet.Disconnect();
                ret = ResultCode.UnLockFailed_Other;
                return ret;
            }

            if (int.TryParse(res[0], out result))
            {

                switch (result)
                {

                    case 200:
                        ret = ResultCode.Success;
                        break;

                    case 400:
                        ret = ResultCode.LockFailed_arg;
                        break;

                    case 423:

                        // Unlike UILockAppFirm, CP is recognised as a third holder, and a holder
                        // that matches none of FE, BE or CP leaves the initial UnLockFailed_Other
                        // in place.
                        if ("FE" == res[1])
                        {
                            ret = ResultCode.LockFailed_FE;
                        }
                        else if ("BE" == res[1])
                        {
                            ret = ResultCode.LockFailed_BE;
                        }
                        else if ("CP" == res[1])
                        {
                            ret = ResultCode.LockFailed_CP;
                        }
                        break;

                    default:
                        ret = ResultCode.LockFailed_Other;
                        break;
                }

            }

            return ret;
        }

        public ResultCode UIUnLockFECPFirm(string Type)
        {
            // Follows UIUnLockAppFirm, but a 423 reply with a holder other than FE, BE or CP
            // leaves this initial value.
            ResultCode ret = ResultCode.UnLockFailed_Other;
            int result = 0;
            string[] res = vpuNet.SendRequest(new string[] { 
                "PIRequest", 
                "UIUnLockFECPFirm", 
                Type });

            //CA との通信に失敗した場合：応答なし（タイムアウト）
            if (res == null)
            {
                vpuNet.Disconnect();
                ret = ResultCode.UnLockFailed_Other;
                return ret;
            }

            if (int.TryParse(res[0], out result))
            {

                switch (result)
                {

                    case 200:
                        ret = ResultCode.Success;
                        break;

                    // 204 is reported as UnLockFailed_alr, separate from the other failures.
                    case 204:
                        ret = ResultCode.UnLockFailed_alr;
                        break;

                    case 400:
                        ret = ResultCode.UnLockFailed_arg;
                        break;

                    case 423:

                        if ("FE" == res[1])
                        {
                            ret = ResultCode.UnLockFailed_FE;
                        }
                        else if ("BE" == res[1])
                        {
                            ret = ResultCode.UnLockFailed_BE;
                        }
                        else if ("CP" == res[1])
                        {
                            ret = ResultCode.UnLockFailed_CP;
                        }
                        break;

                    default:
                        ret = ResultCode.UnLockFailed_Other;
                        break;
                }

            }
            return ret;

        }


        /// <summary>
        /// カメラ状態取得
        /// </summary>
        /// <param name="isConnectBwc1"></param>
        /// <param name="isConnectBwc2"></param>
        /// <param name="isConnectBLEBwc1"></param>
        /// <param name="isConnectBLEBwc2"></param>
        /// <param name="isConnectBLEBwc3"></param>
        /// <param name="isConnectBLEBwc4"></param>
        /// <param name="isConnectBLEBwc5"></param>
        /// <param name="isConnectBLEBwc6"></param>
        /// <param name="isConnectBLEBwc7"></param>
        /// <param name="isConnectBLEBwc8"></param>
        /// <param name="isConnectBLEBwc9"></param>
        /// <param name="isConnectBLEBwc10"></param>
        /// <returns></returns>
        public ResultCode CCGetState(out bool isConnectBwc1, out bool isConnectBwc2, out bool isConnectBLEBwc1, out bool isConnectBLEBwc2, out bool isConnectBLEBwc3, out bool isConnectBLEBwc4, out bool isConnectBLEBwc5, out bool isConnectBLEBwc6, out bool isConnectBLEBwc7, out bool isConnectBLEBwc8, out bool isConnectBLEBwc9, out bool isConnectBLEBwc10)
        {
            // Every flag starts false, so each failure path reports all cameras as not connected.
            isConnectBwc1 = false; isConnectBwc2 = false; isConnectBLEBwc1 = false; isConnectBLEBwc2 = false; isConnectBLEBwc3 = false; isConnectBLEBwc4 = false;
            isConnectBLEBwc5 = false; isConnectBLEBwc6 = false; isConnectBLEBwc7 = false; isConnectBLEBwc8 = false; isConnectBLEBwc9 = false; isConnectBLEBwc10 = false;

            string[] res = null;
            res = vpuNet.SendRequest(new string[] { "PIRequest", "CCGetState" });

            if (res == null)
            {
                vpuNet.Disconnect();
                ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
                return ResultCode.Timeout;
            }

            // Any status other than 300 is logged raw and reported as
            // FailedSetCameraModeOperation.
            if (res[0] != "300")
            {
                ICVApplication.AppLogger.Error(res[0]);
                return ResultCode.FailedSetCameraModeOperation;
            }

            // The first two flags come from elements 2 and 3; element 1 is not read. Only the
            // exact text ON counts as connected.
            isConnectBwc1 = ("ON".Equals(res[2]) == true);
            isConnectBwc2 = ("ON".Equals(res[3]) == true);
            // Elements 4 to 13 are read only when vpuControl.IsVpu4000() is true; otherwise those
            // ten flags stay false and the reply needs just four elements.
            if (vpuControl.IsVpu4000())
            {
                isConnectBLEBwc1 = ("ON".Equals(res[4]) == true);
                isConnectBLEBwc2 = ("ON".Equals(res[5]) == true);
                isConnectBLEBwc3 = ("ON".Equals(res[6]) == true);
                isConnectBLEBwc4 = ("ON".Equals(res[7]) == true);
                isConnectBLEBwc5 = ("ON".Equals(res[8]) == true);
                isConnectBLEBwc6 = ("ON".Equals(res[9]) == true);
                isConnectBLEBwc7 = ("ON".Equals(res[10]) == true);
                isConnectBLEBwc8 = ("ON".Equals(res[11]) == true);
                isConnectBLEBwc9 = ("ON".Equals(res[12]) == true);
                isConnectBLEBwc10 = ("ON".Equals(res[13]) == true);
            }

            return ResultCode.Success;
        }

        public ResultCode CCClearParing()
        {
            string[] res = null;
            // The command sent on the wire is CCClearPairing.
            res = vpuNet.SendRequest(new string[] { "PIRequest", "CCClearPairing" });

            if (res == null)
            {
                vpuNet.Disconnect();
                ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
                return ResultCode.Timeout;
            }
            //ペアリング対象無し以外はエラー
            if (res[0] != "300" && res[0] != "409")
            {
                ICVApplication.AppLogger.Error(res[0]);
                return ResultCode.Error;
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// 200 succeeds, 423 maps to LockFailed_UploadEvent and 499 to NotSupportMethod, with the
        /// last two logged at Debug level; any other code is logged as an error and becomes Error.
        /// </summary>
        public ResultCode UILockUDEUpload()
        {
            ICVApplication.AppLogger.Debug("==vv==[UDEClassify] UILockUDEUpload() Called");
            string[] res = null;
            res = vpuNet.SendRequest(new string[] { "PIRequest", "UILockUDEUpload" });

            if (res == null)
            {
                vpuNet.Disconnect();
                // Unlike most requests here, the timeout is logged with this method's own message
                // rather than the Timeout name.
                ICVApplication.AppLogger.Error("UILockUDEUpload() : res=null (Timeout)");
                return ResultCode.Timeout;
            }
            if (res[0] == "200")
                return ResultCode.Success;

            if (res[0] == "423")
            {
                ICVApplication.AppLogger.Debug(
                    "UILockUDEUpload() : res=423 (LockFailed)");
                return ResultCode.LockFailed_UploadEvent;
            }
            if (res[0] == "499")
            {
                ICVApplication.AppLogger.Debug(
                    "UILockUDEUpload() : res=499 (NotSupport)");
                return ResultCode.NotSupportMethod;
            }

            ICVApplication.AppLogger.Error(
                "UILockUDEUpload() : res={0}", res[0]);
            return ResultCode.Error;
        }

        public ResultCode UIUnlockUDEUpload()
        {
            ICVApplication.AppLogger.Debug("==^^==[UDEClassify] UIUnlockUDEUpload() Called");
            string[] res = null;
            // The command sent on the wire is UIUnLockUDEUpload, with a capital L, and the reply
            // mapping mirrors UILockUDEUpload.
            res = vpuNet.SendRequest(new string[] { "PIRequest", "UIUnLockUDEUpload" });

            if (res == null)
            {
                vpuNet.Disconnect();
                ICVApplication.AppLogger.Error("UIUnlockUDEUpload() : res=null (Timeout)");
                return ResultCode.Timeout;
            }

            if (res[0] == "200")
                return ResultCode.Success;

            // 423 maps to UnlockFailed_UploadEvent and 499 to NotSupportMethod, both logged at
            // Debug level; an unlisted code is logged as an error and becomes Error.
            if (res[0] == "423")
            {
                ICVApplication.AppLogger.Debug(
                    "UIUnlockUDEUpload() : res=423 (UnLockFailed)");
                return ResultCode.UnlockFailed_UploadEvent;
            }
            if (res[0] == "499")
            {
                ICVApplication.AppLogger.Debug(
                    "UIUnlockUDEUpload() : res=499 (NotSupport)");
                return ResultCode.NotSupportMethod;
            }

            ICVApplication.AppLogger.Error(
                "UIUnlockUDEUpload() : res={0}", res[0]);
            return ResultCode.Error;
        }
    }
}
