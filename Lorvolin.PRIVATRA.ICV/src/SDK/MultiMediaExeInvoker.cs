/*
 * Wraps an external MultiMedia.exe conversion process so the application can drive video, audio
 * and metadata conversion through method calls and receive status events. StartProcess launches
 * the executable with host and port as arguments, then opens a duplex net.tcp WCF channel to it,
 * with this instance as the callback object. The Set* and conversion wrappers each forward one
 * call over that channel, log it and map the returned MmErrorID to a MultimediaErrorID through
 * ConvertErrorCode. The service reports back through NotifyServiceStatus, NotifySaveFile and
 * NotifyEmpty, which raise the handler given to the constructor or fill the converted-file list.
 * StopProcess asks the service to exit, closes the channel and kills the process if it is still
 * running.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;

using System.ServiceModel;
using Lorvolin.PRIVATRA.ICV.MultimediaContract;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using MmContract = Lorvolin.PRIVATRA.ICV.MultimediaContract;
using System.ServiceModel.Channels;


namespace Lorvolin.PRIVATRA.ICV.SDK
{
    [System.Reflection.Obfuscation(Exclude = false, Feature = ("-constants"))]
    /// <summary>
    /// 動画・音声変換系のインターフェース
    /// Multimedia.exeのプロセスの起動・通信・停止
    /// </summary>
    public class MultiMediaExeInvoker : MmContract.IMultimediaCallback
    {
        /// <summary>
        /// Event payload passed to the constructor's handler, both for forwarded service status and
        /// for an unexpected process exit. Progress, ErrorID, SubMessage and Status are filled by
        /// NotifyServiceStatus; the exit handler sets only ErrorID, Progress and SubMessage.
        /// StatusDetail is never assigned in this class, so it keeps its default value, None.
        /// </summary>
        public class ConversionStatusEventArgs : EventArgs
        {
            public int Progress { get; set; }
            public MultimediaErrorID ErrorID { get; set; }
            public string SubMessage { get; set; }
            public SrvStatus Status { get; set; }
            public SrvStatusDetail StatusDetail { get; set; }
        }

        //EVENT定義
        private event EventHandler<ConversionStatusEventArgs> callback;

        /// <summary>
        /// Extra detail for a status event; None is zero, so it is also the default of an unset
        /// StatusDetail property.
        /// </summary>
        public enum SrvStatusDetail
        {
            None = 0,
            ConvertHang,
        }

        //multimedia.exe
        private const string MULTIMEDIAEXE_FILEPATH = @".\MultiMedia.exe";
        
        //Multimedia.exe のプロセス情報
        private Process procMultimedia;

        //Multimedia.exe に通信開始したオブジェクト
        private IMultimedia channelMultimedia;

        // 疎通用(独自)
        private string host;
        /// <summary>
        /// Port used twice: it is passed to MultiMedia.exe as a command-line argument and built
        /// into the net.tcp endpoint address, so both sides agree on it.
        /// </summary>
        private int port;
        /// <summary>
        /// Filled by NotifySaveFile and created anew by each StartConversion, so it holds only the
        /// files reported since the latest conversion start. Before the first StartConversion it is
        /// null, and GetConvertedFileList returns null.
        /// </summary>
        private List<string> convertedFileNameList;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MultiMediaExeInvoker(string host, int port, EventHandler<ConversionStatusEventArgs> handler)
        {
            // Only stores the values; no process or channel exists until StartProcess is called.
            this.host = host;
            this.port = port;
            this.callback = handler;
        }

        /// <summary>
        /// 開始処理
        /// </summary>
        /// <returns>エラーコード</returns>
        public MultimediaErrorID StartProcess()
        {
            // Cleared first so the catch block below can tell whether a process object was created
            // before the failure.
            procMultimedia = null;
            try
            {
                //processを起動
                procMultimedia = createMultiMediaExeProcess();
                // Start only launches the executable; it does not wait for the service inside it
                // to listen, which is why the callback registration below is retried.
                procMultimedia.Start();

                //wcfの通信Start
                DuplexChannelFactory<IMultimedia> cf = new DuplexChannelFactory<IMultimedia>(this);
                // Binding, timeout, contract and address are set on the endpoint before
                // CreateChannel, because a channel built earlier would not use these settings.
                cf.Endpoint.Binding = new NetTcpBinding();
                // A 20-minute send timeout (0 h, 20 min, 0 s) lets long service calls, such as a
                // conversion request, finish without the client side giving up.
                cf.Endpoint.Binding.SendTimeout = new TimeSpan(0, 20, 0);
                cf.Endpoint.Contract.ContractType = typeof(IMultimedia);
                cf.Endpoint.Address = new EndpointAddress("net.tcp://" + host + ":" + port + "/ICV_Multimedia");
                // The factory was built with this instance as the callback object, so calls the
                // service makes back through this channel land on NotifyServiceStatus,
                // NotifySaveFile and NotifyEmpty.
                this.channelMultimedia = cf.CreateChannel();
                //EndPointNotFoundExceptionが発生する場合の回避処理
                bool isScMmSuccessed = false;
                // Up to 10 attempts, sleeping 3 seconds after each EndpointNotFoundException. A
                // service that never starts listening costs about 30 seconds of sleeping before
                // this method gives up.
                for (int i = 0; i < 10; i++)
                {
                    try
                    {
                        // Registering the callback is the first real call over the channel. It
                        // doubles as the check that the service is reachable, so a success here is
                        // what counts as a started process.
                        this.channelMultimedia.SetCallbackChannel(10);
                        //作成の成功
                        isScMmSuccessed = true;
                        break;
                    }
                    catch (System.ServiceModel.EndpointNotFoundException)
                    {
                        System.Threading.Thread.Sleep(3000);
                        // A channel whose call has thrown cannot be reused, so each retry gets a
                        // new channel from the same factory. After the tenth failure one more
                        // channel is created and left unused.
                        this.channelMultimedia = cf.CreateChannel();
                    }
                }
                // Reached when all 10 attempts hit EndpointNotFoundException. Any other exception
                // type leaves the loop straight away through the outer catch instead.
                if (!isScMmSuccessed)
                {
                    this.OutputErrLogging("Multimedia.exe SetCallbackChannel failed.");
                    this.OutputProcLogging("Multimedia.exe SetCallbackChannel failed. : ");

                    //processのkill
                    if (!procMultimedia.HasExited)
                    {
                        // The launched process is stopped so a failed start does not leave a
                        // running MultiMedia.exe with no channel attached. Kill also raises the
                        // Exited handler, which fires the ProcessFailed event.
                        procMultimedia.Kill();
                    }
                    // channelMultimedia still holds the last unused channel here, so StopProcess
                    // would later try ExitService on it, fail and fall into its catch path.
                    return MultimediaErrorID.NotProcessStarted;
                }

                // Normal is returned only after SetCallbackChannel has succeeded, so every wrapper
                // below can rely on a working channel after a Normal result.
                this.OutputProcLogging("Multimedia.exe process start succeeded.");
                return MultimediaErrorID.Normal;
            }
            catch (Exception ex)
            {
                // Covers failures in creating or starting the process, such as a missing
                // executable, and in building the channel or calling it.
                this.OutputErrLogging(ex.Message);
                this.OutputProcLogging("Multimedia.exe process start failed. : " + ex.Message);

                //processのkill
                try
                {
                    // procMultimedia is non-null but not yet started if Start itself threw.
                    // HasExited would then throw, which the empty catch absorbs.
                    if (procMultimedia != null && !procMultimedia.HasExited)
                    {
                        procMultimedia.Kill();
                    }
                }
                catch (Exception)
                {
                }
            }
            // Only the outer catch path reaches this line; the success and retry-failure paths
            // return earlier.
            return MultimediaErrorID.NotProcessStarted;
        }

        /// <summary>
        /// 終了処理
        /// </summary>
        /// <returns>エラーコード</returns>
        public MultimediaErrorID StopProcess()
        {
            // The parameterless form waits for the process to exit on its own before killing it.
            return StopProcess(false);
        }
        /// <summary>
        /// 終了処理
        /// </summary>
        /// <param name="noWait">true:待たずにプロセスを終了する false:プロセスの終了を最大15回(1秒間隔)待ってから終了する</param>
        /// <returns></returns>
        public MultimediaErrorID StopProcess(bool noWait)
        {
            // Stays at zero when no channel exists, for example when StartProcess was never
            // called. The switch at the end then decides the result from that zero.
            MmErrorID retCode = 0;

            //Multimedia.exe に通信終了する処理
            try
            {
                //通信終了
                if (this.channelMultimedia != null)
                {
                    // ExitService asks the service to shut down, and its code becomes the result
                    // of this method. The channel is closed only after that call returns.
                    retCode = this.channelMultimedia.ExitService();
                    ((ICommunicationObject)this.channelMultimedia).Close();
                }
            }
            catch (Exception ex)
            {
                this.OutputErrLogging("Failed to close the channel of Multimedia.exe. message="
                        + ex.Message);

                this.OutputErrLogging(ex.StackTrace);
                this.OutputProcLogging("Failed to close the channel of Multimedia.exe. kill process.");

                try
                {
                    // If ExitService or Close threw, the process is killed at once without
                    // waiting. procMultimedia may be null here, and the empty catch absorbs the
                    // resulting exception.
                    procMultimedia.Kill();
                }
                catch (Exception)
                {
                }
                // This failure path returns Normal, skipping both the exit wait and the retCode
                // mapping below.
                return MultimediaErrorID.Normal;
            }

            //プロセス終了するまでWaitする
            if (procMultimedia != null)
            {
                // Set to false only when the process is seen to exit by itself, so the kill below
                // runs after a timeout and in noWait mode.
                bool killProcess = true;

                if (!noWait)
                {
                    // Polls HasExited up to 15 times, sleeping 1 second between polls but not
                    // after the last one. A process that never exits is killed after about 14
                    // seconds of sleeping.
                    for (int i = 1; i <= 15; i++)
                    {
                        bool isExited = false;
                        int exitCode = 0;
                        try
                        {
                            // Reading HasExited or ExitCode can throw, for instance if the process
                            // was never started. The catch treats that as still running.
                            isExited = procMultimedia.HasExited;
                            if (isExited) exitCode = procMultimedia.ExitCode;
                        }
                        catch
                        {
                        }
                        if (isExited)
                        {
                            killProcess = false;
                            OutputProcLogging(String.Format("StopProcess : Waiting... {0}_(HasExited={1}, ExitCode={2})", i, isExited, exitCode));
                            break;
                        }
                        OutputProcLogging(String.Format("StopProcess : Waiting... {0}_(HasExited={1})", i, isExited));
                        // The i < 15 check skips a pointless sleep after the final poll, right
                        // before the kill decision.
                        if (i < 15) System.Threading.Thread.Sleep(1000);
                    }
                }
                if (killProcess)
                {
                    try
                    {
                        // HasExited is checked again because the process may have ended between
                        // the last poll and this point.
                        if (!procMultimedia.HasExited)
                        {
                            OutputProcLogging("StopProcess : ProcessKilled.");
                            procMultimedia.Kill();
                        }
                    }
                    catch { }
                }
            }

            // The result reflects only what ExitService returned, not how the process ended. A
            // process that had to be killed still yields Normal if ExitService returned Normal.
            switch (retCode)
            {
                case MmErrorID.Normal:
                    OutputProcLogging("StopProcess : Normal end.");
                    return MultimediaErrorID.Normal;

                default:
                    OutputProcLogging("StopProcess : Error end. retCode=" + retCode);
                    return MultimediaErrorID.SystemError;
            }
        }

        /// <summary>
        /// multimedia.exe呼び出し用のProcessの生成
        /// </summary>
        /// <returns>生成したMultimedia.exe用のprocessのインスタンス</returns>
        private Process createMultiMediaExeProcess()
        {
            // Also stores the new Process in the field, so StartProcess's catch can kill it even
            // though the return value is not assigned yet.
            procMultimedia = new Process();
            procMultimedia.StartInfo.FileName = MULTIMEDIAEXE_FILEPATH;
            // Arguments are host and port joined by one space, for example "localhost 8000".
            procMultimedia.StartInfo.Arguments = this.host + " " + this.port;
            // EnableRaisingEvents must be true for the Exited event below to fire.
            procMultimedia.EnableRaisingEvents = true;
            procMultimedia.Exited += new EventHandler(MultiMedia_Exited);

            procMultimedia.StartInfo.CreateNoWindow = true;
            // UseShellExecute must be false for the output redirection below.
            procMultimedia.StartInfo.UseShellExecute = false; 
            // Standard error and output are redirected but never read here.
            procMultimedia.StartInfo.RedirectStandardError = true;
            procMultimedia.StartInfo.RedirectStandardOutput = true;

            return procMultimedia;
        }

        /// <summary>
        /// multimedia.exeが終了時に呼ばれるEvent
        /// アプリケーションでもEvent登録可能とする
        /// </summary>
        /// <param name="sender">process</param>
        /// <param name="e"></param>
        private void MultiMedia_Exited(object sender, EventArgs e)
        {
            // The sender is the Process whose Exited event was raised, the one built in
            // createMultiMediaExeProcess.
            Process proc = (Process)sender;

            // Fires ProcessFailed on every exit, including one caused by ExitService or Kill in
            // StopProcess, so the handler also sees this event after a normal shutdown.
            if (this.callback != null)
            {
                callback(this, new ConversionStatusEventArgs()
                {
                    ErrorID = MultimediaErrorID.ProcessFailed,
                    Progress = 0,
                    SubMessage = "The process of Multimedia.exe has been shutdowned unexpectedly."
                });
            }

            // ExitCode is readable here because the Exited event is raised only after the process
            // has ended.
            this.OutputProcLogging("Multimedia.exe process end : exitCode=" + proc.ExitCode.ToString());

            if (proc.ExitCode == -1)
            {
                // An exit code of -1 blocks the thread raising the Exited event for 15 seconds
                // before the log line below is written.
                System.Threading.Thread.Sleep(15000);
                this.OutputProcLogging("Multimedia.exe suspended exiting for 15 seconds");
            }
        }

        /// <summary>
        /// 動画変換対象ファイルのセット呼び出し用のWrapper
        /// </summary>
        /// <param name="srcArray">動画変換対象ファイルのパスと、
        /// UD出し分け時の表示対象animp/v, animp/a を並べたソース情報</param>
        /// <param name="chVideo">動画の表出ボリューム指定</param>
        /// <returns>エラーコード</returns>
        public MultimediaErrorID SetConversionRequestVideo(MmContract.SourceFileInf[] srcArray, int chVideo)
        {
            // Logs the request before sending it, so the log shows the inputs even when the call
            // throws. With no successful StartProcess, channelMultimedia is null and the call
            // below throws NullReferenceException.
            this.OutputProcLogging(string.Format("SetConversionRequestVideo called. chVideo={0}, srcArray={1}",
                            chVideo,
                            SourceFileInfArrayString(srcArray)));

            // The service's code is returned to the caller after conversion. A WCF fault or
            // timeout is not caught and reaches the caller as an exception.
            MmErrorID retCode = this.channelMultimedia.SetConversionRequestVideo(srcArray, chVideo);

            // ConvertErrorCode logs the raw code as well, so each wrapper call writes both the raw
            // and the mapped code.
            MultimediaErrorID ret = ConvertErrorCode(retCode);

            this.OutputProcLogging("SetConversionRequestVideo : retCode=" + ret);
            return ret;
        }

        /// <summary>
        /// 音声変換対象ファイルのセット呼び出し用のWrapper
        /// </summary>
        /// <param name="srcArray">音声変換対象ファイルのパスと、
        /// UD出し分け時の表示対象animp/v, animp/a を並べたソース情報</param>
        /// <param name="chAudio">音声の表出ボリューム指定</param>
        /// <returns>エラーコード</returns>
        public MultimediaErrorID SetConversionRequestAudio(MmContract.SourceFileInf[] srcArray, int chAudio)
        {
            this.OutputProcLogging(string.Format("SetConversionRequestAudio called. chAudio={0}, srcArray={1}",
                            chAudio,
                            SourceFileInfArrayString(srcArray)));

            // Same forwarding pattern as the video request, with the audio channel value passed
            // unchanged.
            MmErrorID retCode = this.channelMultimedia.SetConversionRequestAudio(srcArray, chAudio);

            MultimediaErrorID ret = ConvertErrorCode(retCode);
            this.OutputProcLogging("SetConversionRequestAudio : retCode=" + ret);
            return ret;
        }

        /// <summary>
        /// メソロジー ファイル群のセット呼び出し用のWrapper
        /// </summary>
        /// <param name="metaArray">メソロジーファイルのパスを格納した文字列配列</param>
        /// <param name="osdOutput">メソロジーファイルのデータを文字情報へ変換する際の付属情報</param>
        /// <returns>エラーコード</returns>
        public MultimediaErrorID SetConversionRequestMeta(
            string[] metaArray,
            MmContract.OsdInf osdOutput)
        {
            this.OutputProcLogging(string.Format("SetConversionRequestMeta called. osdInf={0}, meraArray={1}",
                            OsdInfToString(osdOutput),
                            StrMetaArrayToString(metaArray)));

            // The metadata paths and OSD options are forwarded unchanged. Only the log line
            // formats them, through OsdInfToString and StrMetaArrayToString.
            MmErrorID retCode = this.channelMultimedia.SetConversionRequestMeta(metaArray, osdOutput);

            MultimediaErrorID ret = ConvertErrorCode(retCode);

            this.OutputProcLogging("SetConversionRequestMeta : retCode=" + ret);
            return ret;
        }

        /// <summary>
        /// 変換する範囲、開始時間・終了時間を設定する呼び出し用のWrapper
        /// </summary>
        /// <param name="start">変換開始時間(形式：HH:MM:SS")</param>
        /// <param name="end">変換終了時間(形式：HH:MM:SS")</param>
        /// <returns>エラーコード</returns>
        public MultimediaErrorID SetConversionRange(string start, string end)
        {
            this.OutputProcLogging(string.Format("SetConversionRange called. start={0}, end={1}",
                            start,
                            end));

            // The start and end strings are passed through unchecked. Any format check is left to
            // the service, and a rejection comes back as an error code.
            MmErrorID retCode = this.channelMultimedia.SetConversionRange(start, end);

            MultimediaErrorID ret = ConvertErrorCode(retCode);

            this.OutputProcLogging("SetConversionRange : retCode=" + ret);
            return ret;
        }

        /// <summary>
        /// OSD(字幕ストリーム)の表示位置を設定する
        /// </summary>
        /// <param name="strPos">左上、右上、左下、右下の選択</param>
        /// <param name="position">0：左寄せ 1：中央寄せ 2：右寄せ </param>
        /// <param name="line">行数（0から始まる int）</param>
        public MultimediaErrorID SetVttOsdPosition(OSDPosition strPos, int position, int line)
        {
            this.OutputProcLogging(string.Format("SetVttOsdPosition called. strPos={0}, position={1}, line={2}",
                            strPos,
                            position,
                            line));

            // The position and line values are forwarded unchanged; no range check happens on this
            // side.
            MmErrorID retCode = this.channelMultimedia.SetVttOsdPosition(strPos, position, line);

            MultimediaErrorID ret = ConvertErrorCode(retCode);

            this.OutputProcLogging("SetVttOsdPosition : retCode=" + ret);
            return ret;
        }

        /// <summary>
        /// 音声トラック切替用
        /// 音声トラック切替モードを設定する
        /// </summary>
        /// <param name="mode">切替モードを指定する</param>
        public MultimediaErrorID SetTranscodeAudioMode(AudioMode mode)
        {
            this.OutputProcLogging(string.Format("SetTranscodeAudioMode called. mode={0}",
                            mode));

            // Forwards the audio track switching mode; the returned code goes through
            // ConvertErrorCode.
            MmErrorID retCode = this.channelMultimedia.SetTranscodeAudioMode(mode);

            MultimediaErrorID ret = ConvertErrorCode(retCode);

            this.OutputProcLogging("SetTranscodeAudioMode : retCode=" + ret);
            return ret;
        }

        /// <summary>
        /// 	歪み補正モードを指定する
        /// </summary>
        /// <param name="mode">0:なし、1:歪み補正モード、2:角度指定歪み補正モード</param>
        /// <returns>エラーコード</returns>
        public MultimediaErrorID SetCorrectDistortionMode(long mode)
        {
            this.OutputProcLogging(string.Format("SetCorrectDistortionMode called. mode={0}",
                            mode));

            // The mode value is passed as a long unchanged. Any value not accepted by the service
            // comes back as an error code and is mapped by ConvertErrorCode.
            MmErrorID retCode = this.channelMultimedia.SetCorrectDistortionMode(mode);

            MultimediaErrorID ret = ConvertErrorCode(retCode);

            this.OutputProcLogging("SetCorrectDistortionMode : retCode=" + ret);
            return ret;
        }

        /// <summary>
        /// 画像手振れ補正モードを指定する
        /// </summary>
        /// <param name="mode">[0:OFF、1:ON</param>
        /// <returns>エラーコード</returns>
        public MultimediaErrorID SetStabilizationMode(long mode)
        {
            this.OutputProcLogging(string.Format("SetStabilizationMode called. mode={0}",
                            mode));

            // Forwards the stabilization mode unchanged; the service's code is mapped like every
            // other wrapper's.
            MmErrorID retCode = this.channelMultimedia.SetStabilizationMode(mode);

            MultimediaErrorID ret = ConvertErrorCode(retCode);

            this.OutputProcLogging("SetStabilizationMode : retCode=" + ret);
            return ret;
        }

        /// <summary>
        /// 歪み調整を行うか否かと画質を指定する
        /// </summary>
        /// <param name="x">補正処理で歪み補正画質の調整を行うか否か
        /// 0のとき：補正処理で歪み補正画質の調整は行わない
        /// 1のとき：補正処理で歪み補正画質の調整を行う</param>
        /// <param name="y">歪み補正画質について設定する。値が高い方が画質がよくなるが、補正にかかるメモリは増加する
        /// 1のとき：通常の歪み調整。
        /// 2のとき：画質をやや良くした歪み調整。
        /// 3のとき：画質を良くした歪み調整</param>
        /// <returns>エラーコード:int 0：正常、0以外：異常</returns>
        public MultimediaErrorID DistortionAdjust(long x, long y)
        {
            this.OutputProcLogging(string.Format("DistortionAdjust called. x={0},y={1}",
                            x, y));

            // Both values are forwarded unchanged, and neither is checked against a range on this
            // side.
            MmErrorID retCode = this.channelMultimedia.DistortionAdjust(x, y);

            MultimediaErrorID ret = ConvertErrorCode(retCode);

            this.OutputProcLogging("DistortionAdjust : retCode=" + ret);
            return ret;
        }

        /// <summary>
        /// 歪み補正で使用するパラメータを指定する
        /// </summary>
        /// <param name="zoom_r">歪み補正拡大率を指定する。それぞれの値は以下の意味を持つ数値である。</param>
        /// <param name="focus_length">焦点距離が不明の場合は以下の規定値を設定すること</param>
        /// <returns>エラーコード:int：0 = NORMAL、0以外 = ERROR</returns>
        public MultimediaErrorID SetCorrectDistortionParam(long zoom_r, long focus_length)
        {
            this.OutputProcLogging(string.Format("SetCorrectDistortionParam called. zoom_r={0},focus_length={1}",
                            zoom_r, focus_length));

            // Forwards both distortion parameters unchanged and maps the service's code.
            MmErrorID retCode = this.channelMultimedia.SetCorrectDistortionParam(zoom_r, focus_length);

            MultimediaErrorID ret = ConvertErrorCode(retCode);

            this.OutputProcLogging("SetCorrectDistortionParam : retCode=" + ret);
            return ret;
        }

        /// <summary>
        /// 歪み補正の回転方向の角度を指定する
        /// </summary>
        /// <param name="degree">度単位で角度を指定する。-180～180の範囲内で度単位で指定する</param>
        /// <returns>エラーコード:int　0=NORMAL、0以外=ERROR</returns>
        public MultimediaErrorID SetRollingDegree(long degree)
        {
            this.OutputProcLogging(string.Format("SetRollingDegree  called. degree={0}",
                            degree));

            // The degree is not clamped to the documented range here. An out-of-range value is
            // left for the service to reject.
            MmErrorID retCode = this.channelMultimedia.SetRollingDegree(degree);

            MultimediaErrorID ret = ConvertErrorCode(retCode);

            this.OutputProcLogging("SetRollingDegree  : retCode=" + ret);
            return ret;
        }

        /// <summary>
        /// 動画変換処理を開始する呼び出し用のWrapper
        /// </summary>
        /// <param name="mode">(3種類指定する) 0～6、10（VTT OSDオフの場合のみ） </param>
        /// <param name="dstPath">変換先フォルダのパス格納先</param>
        /// <param name="horizontalResolution">動画サイズ 変換動画（H.264）の水平解像度</param>
        /// <param name="verticalResolution">動画サイズ 変換動画（H.264）の垂直解像度</param>
        /// <param name="splitInterval">AVC1tsファイルの分割時間(s)</param>
        /// <returns></returns>
        public MultimediaErrorID StartConversion(
            ConvMode mode, string dstPath,
            int horizontalResolution, int verticalResolution, int splitInterval)
        {
            // Replaces the converted-file list before the request is sent. This way NotifySaveFile
            // calls arriving during this conversion are collected from empty, and files from an
            // earlier run are dropped.
            this.convertedFileNameList = new List<string>();

            this.OutputProcLogging(string.Format("StartConversion called. mode={0}, dstPath={1}, horizontalResolution={2}, verticalResolution={3}, splitInterval={4}",
                            mode, dstPath, horizontalResolution, verticalResolution, splitInterval));

            // The returned code only reports whether the request was accepted. Progress and
            // completion arrive later through NotifyServiceStatus callbacks.
            MmErrorID retCode = this.channelMultimedia.StartConversion(
                mode, dstPath, horizontalResolution, verticalResolution, splitInterval);

            MultimediaErrorID ret = ConvertErrorCode(retCode);

            this.OutputProcLogging("StartConversion : retCode=" + ret);
            return ret;
        }

        /// <summary>
        /// 動画変換を停止する呼び出し用のWrapper
        /// </summary>
        /// <returns>エラーコード</returns>
        public MultimediaErrorID StopConversion()
        {
            this.OutputProcLogging("StopConversion called.");

            // Forwards the stop request. Any final status still arrives through
            // NotifyServiceStatus, not through this return value.
            MmErrorID retCode = this.channelMultimedia.StopConversion();

            MultimediaErrorID ret = ConvertErrorCode(retCode);

            this.OutputProcLogging("StopConversion : retCode=" + ret);
            return ret;
        }

        /// <summary>
        /// 変換済ファイルを取得する
        /// </summary>
        /// <returns>変換したファイル名リスト</returns>
        public List<string> GetConvertedFileList()
        {
            // Returns the live list instance, not a copy, so later NotifySaveFile calls remain
            // visible to whoever holds it.
            return this.convertedFileNameList;
        }

        /// <summary>
        /// ログ（Error用）
        /// </summary>
        /// <param name="comment">ログメッセージ</param>
        private void OutputErrLogging(string comment)
        {
            // Both logging helpers write through the shared application logger; this one at Error
            // level.
            ICVApplication.AppLogger.Error(comment);
        }

        /// <summary>
        /// ログ（Process用）
        /// </summary>
        /// <param name="comment">ログメッセージ</param>
        private void OutputProcLogging(string comment)
        {
            // Info-level counterpart, used for every call trace in this class.
            ICVApplication.AppLogger.Info(comment);
        }

        /// <summary>
        /// SourceFileInf[] ロギング用の文字列を作成する 　
        /// </summary>
        /// <param name="aAry">SourceFileInf[]</param>
        /// <returns>ログ文字列</returns>
        private string SourceFileInfArrayString(MmContract.SourceFileInf[] aAry)
        {
            // Output shape is "(ary[0]={a, b, c, d}, ary[1]={...})". A null array gives "(<null>)"
            // and an empty array gives "()".
            StringBuilder sb = new StringBuilder();

            sb.Append("(");
            if (aAry == null)
            {
                sb.Append("<null>");
            }
            else
            {
                for (int i = 0; i < aAry.Length; i++)
                {
                    // A separator goes only between elements, so there is no trailing comma.
                    if (i > 0)
                    {
                        sb.Append(", ");
                    }

                    sb.Append(string.Format("ary[{0}]=", i));
                    sb.Append("{");
                    // The four fields go out in a fixed order: filePass, selVideo, selAudio,
                    // srcPath.
                    sb.Append(string.Format("{0}, {1}, {2}, {3}",
                            aAry[i].filePass,
                            aAry[i].selVideo,
                            aAry[i].selAudio,
                            aAry[i].srcPath));
                    sb.Append("}");
                }
            }
            sb.Append(")");

            return sb.ToString();
        }

        /// <summary>
        ///  ロギング用の文字列を作成する 　
        /// </summary>
        /// <param name="metaArray">string[]</param>
        /// <returns>ログ文字列</returns>
        private string StrMetaArrayToString(string[] metaArray)
        {
            // Example: {"a.xml", "b.xml"} gives "(a.xml,b.xml)", and a null array gives
            // "(<null>)".
            StringBuilder sb = new StringBuilder();

            sb.Append("(");
            if (metaArray == null)
            {
                sb.Append("<null>");
            }
            else
            {
                // String.Join writes null elements as empty text, so {"a", null} gives "(a,)".
                sb.Append(String.Join(",", metaArray));
            }
            sb.Append(")");

            return sb.ToString();
        }

        /// <summary>
        ///  ロギング用の文字列を作成する 　
        /// </summary>
        /// <param name="aDat">OsdInf</param>
        /// <returns>ログ文字列</returns>
        private string OsdInfToString(OsdInf aDat)
        {
            // Writes 24 comma-separated values: 17 boolean flags as 1 or 0, then 7 display
            // settings as text. The order must stay fixed for the log to be read by position.
            StringBuilder sb = new StringBuilder();

            sb.Append("(");
            // Example: Agency true and Unit false start the output as "(1,0,".
            sb.Append(aDat.Agency ? "1" : "0").Append(",");
            sb.Append(aDat.Unit ? "1" : "0").Append(",");
            sb.Append(aDat.Shift ? "1" : "0").Append(",");
            sb.Append(aDat.Area ? "1" : "0").Append(",");
            sb.Append(aDat.VehicleID ? "1" : "0").Append(",");
            sb.Append(aDat.Officer1_ID ? "1" : "0").Append(",");
            sb.Append(aDat.Officer1_Name ? "1" : "0").Append(",");
            sb.Append(aDat.Officer2_ID ? "1" : "0").Append(",");
            sb.Append(aDat.Officer2_Name ? "1" : "0").Append(",");
            sb.Append(aDat.GPS_LAT ? "1" : "0").Append(",");
            sb.Append(aDat.GPS_LON ? "1" : "0").Append(",");
            sb.Append(aDat.GPS_SPD ? "1" : "0").Append(",");
            sb.Append(aDat.Radar_OWN ? "1" : "0").Append(",");
            sb.Append(aDat.Radar_TGT ? "1" : "0").Append(",");
            sb.Append(aDat.FiveFields ? "1" : "0").Append(",");
            sb.Append(aDat.Trigger ? "1" : "0").Append(",");
            sb.Append(aDat.TimeStamp ? "1" : "0").Append(",");
            // The last seven values are written with their default string form; for enums that is
            // the member name.
            sb.Append(string.Format("{0}", aDat.TextLine)).Append(",");
            sb.Append(string.Format("{0}", aDat.StrColor)).Append(",");
            sb.Append(string.Format("{0}", aDat.BorderColor)).Append(",");
            sb.Append(string.Format("{0}", aDat.StrPos)).Append(",");
            sb.Append(string.Format("{0}", aDat.StrFont)).Append(",");
            sb.Append(string.Format("{0}", aDat.DisplayMode)).Append(",");
            sb.Append(string.Format("{0}", aDat.DisplayOrder));
            sb.Append(")");

            return sb.ToString();
        }

        /// <summary>
        /// Multimedia.exeから、ステータスの変更を通知する
        /// </summary>
        /// <param name="status">状態通知用の情報</param>
        public void NotifyServiceStatus(ServiceStatusInf status)
        {
            // Without a handler there is no one to tell, so the notification is dropped entirely.
            if (callback == null) return;

            // Only the six modes listed below forward status. Any other conversion mode reaches
            // the default and is ignored.
            switch (status.conversionMode) //ボリューム転送EXE呼び出し時の処理
            {
                case ConvMode.PU: //PC ⇒ UD の動画・音声変換 状態通知
                case ConvMode.ESERIES: //Eシリーズ変換 状態通知
                    // Only Normal, Cancel, Reject and SystemError are forwarded; any other service
                    // status is dropped. Every forwarded case builds the same event arguments.
                    switch (status.serviceStatus)
                    {
                        case SrvStatus.Normal:       //Normal
                        case SrvStatus.Cancel:       //Cancel
                        case SrvStatus.Reject:       //Reject
                        case SrvStatus.SystemError:  //SystemError
                            // Progress and sub-message come straight from the service. Its error
                            // code is mapped through ConvertErrorCode, which also logs the raw
                            // code.
                            MmContract.ConvStatus conv = status.conversionStatus;
                            callback(this, new ConversionStatusEventArgs()
                            {
                                ErrorID = ConvertErrorCode(conv.errorID),
                                Status = status.serviceStatus,
                                Progress = conv.progress,
                                SubMessage = conv.subMessage
                            });
                            break;
                        default:
                            break;
                    }
                    break;

                // 以下新規（3016_ICV_PC ⇒ UD 新規対応）

                case ConvMode.PU_16P9: //IPC ⇒ UD 16:9画角対応 状態通知
                    // Same filter and the same event as the PU and ESERIES branch.
                    switch (status.serviceStatus)
                    {
                        case SrvStatus.Normal:       //Normal
                        case SrvStatus.Cancel:       //Cancel
                        case SrvStatus.Reject:       //Reject
                        case SrvStatus.SystemError:  //SystemError
                            MmContract.ConvStatus conv = status.conversionStatus;
                            callback(this, new ConversionStatusEventArgs()
                            {
                                ErrorID = ConvertErrorCode(conv.errorID),
                                Status = status.serviceStatus,
                                Progress = conv.progress,
                                SubMessage = conv.subMessage
                            });
                            break;
                        default:
                            break;
                    }
                    break;

                case ConvMode.AU_16P9: //AU 16:9画角対応 状態通知
                    switch (status.serviceStatus)
                    {
                        case SrvStatus.Normal:       //Normal
                        case SrvStatus.Cancel:       //Cancel
                        case SrvStatus.Reject:       //Reject
                        case SrvStatus.SystemError:  //SystemError
                            MmContract.ConvStatus conv = status.conversionStatus;
                            callback(this, new ConversionStatusEventArgs()
                            {
                                ErrorID = ConvertErrorCode(conv.errorID),
                                Status = status.serviceStatus,
                                Progress = conv.progress,
                                SubMessage = conv.subMessage
                            });
                            break;
                        default:
                            break;
                    }
                    break;

                case ConvMode.BW2_16P9: //BW4 16:9画角対応 状態通知
                    switch (status.serviceStatus)
                    {
                        case SrvStatus.Normal:       //Normal
                        case SrvStatus.Cancel:       //Cancel
                        case SrvStatus.Reject:       //Reject
                        case SrvStatus.SystemError:  //SystemError
                            MmContract.ConvStatus conv = status.conversionStatus;
                            callback(this, new ConversionStatusEventArgs()
                            {
                                ErrorID = ConvertErrorCode(conv.errorID),
                                Status = status.serviceStatus,
                                Progress = conv.progress,
                                SubMessage = conv.subMessage
                            });
                            break;
                        default:
                            break;
                    }
                    break;

                // Same handling again, for the transfer mode that involves no conversion.
                case ConvMode.FILETRANS: //Eシリーズ(変換処理無し)
                    switch (status.serviceStatus)
                    {
                        case SrvStatus.Normal:       //Normal
                        case SrvStatus.Cancel:       //Cancel
                        case SrvStatus.Reject:       //Reject
                        case SrvStatus.SystemError:  //SystemError
                            MmContract.ConvStatus conv = status.conversionStatus;
                            callback(this, new ConversionStatusEventArgs()
                            {
                                ErrorID = ConvertErrorCode(conv.errorID),
                                Status = status.serviceStatus,
                                Progress = conv.progress,
                                SubMessage = conv.subMessage
                            });
                            break;
                        default:
                            break;
                    }
                    break;

                case ConvMode.ESERIES_16P9: //Eシリーズ 16:9画角対応 状態通知
                    switch (status.serviceStatus)
                    {
                        case SrvStatus.Normal:       //Normal
                        case SrvStatus.Cancel:       //Cancel
                        case SrvStatus.Reject:       //Reject
                        case SrvStatus.SystemError:  //SystemError
                            MmContract.ConvStatus conv = status.conversionStatus;
                            callback(this, new ConversionStatusEventArgs()
                            {
                                ErrorID = ConvertErrorCode(conv.errorID),
                                Status = status.serviceStatus,
                                Progress = conv.progress,
                                SubMessage = conv.subMessage
                            });
                            break;
                        default:
                            break;
                    }
                    break;

                // Unlisted modes are ignored, so no event is raised for them.
                default: // 上記以外のパターンは状態通知未対応
                    break;
            }
        }


        /// <summary>
        /// 成功ファイルリスト作成
        /// </summary>
        /// <param name="filename">変換したファイル名</param>
        public void NotifySaveFile(string filename)
        {
            // Throws NullReferenceException if the service reports a file before any
            // StartConversion has created the list.
            this.convertedFileNameList.Add(filename);

            this.OutputProcLogging("NotifySaveFile Received : " + filename);
        }

        /// <summary>
        /// 未使用
        /// </summary>
        public void NotifyEmpty()
        {
            // Only logs the notification; nothing else reacts to it.
            this.OutputProcLogging("NotifyEmpty Received.");
        }

        /// <summary>
        /// MultimediaErrorIDへ変換
        /// </summary>
        /// <param name="errorCode">変換前のエラーコード</param>
        /// <returns>変換後のエラーコード</returns>
        private MultimediaErrorID ConvertErrorCode(MmErrorID errorCode)
        {
            // Logs the raw service code before mapping, so the log keeps the detail that several
            // codes lose when merged into SystemError.
            this.OutputProcLogging("Multimedia.exe retCode=" + errorCode);

            // The initial value is always overwritten, because the default case below covers any
            // code not listed.
            MultimediaErrorID ret = MultimediaErrorID.Normal;

            switch (errorCode)
            {
                case MmErrorID.Normal:
                    ret = MultimediaErrorID.Normal;
                    break;

                case MmErrorID.Cancel:
                    ret = MultimediaErrorID.Cancel;
                    break;

                // Data and metadata errors have no separate MultimediaErrorID, so they become
                // SystemError.
                case MmErrorID.ErrorData:
                case MmErrorID.ErrorMeta:
                    ret = MultimediaErrorID.SystemError;
                    break;

                case MmErrorID.ErrorFile:
                    ret = MultimediaErrorID.ErrorFile;
                    break;

                case MmErrorID.TooMachFile:
                    ret = MultimediaErrorID.TooManyFiles;
                    break;

                // Command, parameter and configuration errors likewise become SystemError.
                case MmErrorID.ErrorCommand:
                case MmErrorID.Param:
                case MmErrorID.Config:
                    ret = MultimediaErrorID.SystemError;
                    break;

                case MmErrorID.ErrorOutput:
                    ret = MultimediaErrorID.ErrorOutput;
                    break;

                case MmErrorID.ConvertFailed:
                    ret = MultimediaErrorID.ConversionFailed;
                    break;

                case MmErrorID.IOErrLackStrage:
                    ret = MultimediaErrorID.DiskSpaceFull;
                    break;

                case MmErrorID.IOErrNoMemory:
                    ret = MultimediaErrorID.OutOfMemory;
                    break;

                case MmErrorID.ErrTamperCheck:
                case MmErrorID.IOErrReadFailed:
                case MmErrorID.IOErrWriteFailed:
                case MmErrorID.SystemError:
                // Tamper-check and read or write failures, SystemError itself and any code not
                // listed all map to SystemError. Example: IOErrReadFailed becomes SystemError,
                // while IOErrLackStrage keeps its own DiskSpaceFull.
                default:
                    ret = MultimediaErrorID.SystemError;
                    break;
            }
            return ret;
        }
    }
}
