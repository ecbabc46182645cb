/*
 * Declares nested helpers of StreamingServer. A static method pushes one notification packet over
 * TCP to each guest, retrying per guest and collecting the addresses that never succeeded.
 * DebugCommand holds static tuning values, read once from configuration and from a text file
 * beside the executable. TransferData groups a video, an audio and, for recorder versions compared
 * at or above "5.00", a meta transfer object, and passes guest, init, start and stop calls to each
 * in turn. TransferDataBase keeps a guest table keyed by IP address and owns the worker thread, so
 * Init must come before Start. UdpClientEx and MngUdpClient wrap a UDP send.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;
using Lorvolin.PRIVATRA.ICV.Utility;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    internal partial class StreamingServer : BesDisposable, IStreamingServer
    {
        #region メンバ

        protected partial class CommandReceive
        {
            /// <summary>
            /// Returns ErrorSuccess only when every guest got the packet within the attempt limit;
            /// otherwise returns ErrorGenericElse and failList names each guest IP that failed all
            /// its attempts, once per address. A null guest array throws inside the try and also
            /// yields ErrorGenericElse.
            /// </summary>
            public static BesErrorID SendNotifyDataByTCP(RequestElement[] guest, StreamingCmndType type, object obj, int retry, out List<string> failList)
            {
                failList = null;

                // A zero or negative retry count still makes one attempt per guest.
                if (0 >= retry) retry = 1;
                try
                {
                    failList = new List<string>();

                    SendDataPack pack = null;
                    // One pack is built once and reused for every guest and attempt, passed by ref
                    // to SendData.
                    pack = new SendDataPack(1, (int)type, obj);

                    foreach (RequestElement kickElem in guest)
                    {
                        // Each attempt opens a fresh TCP connection, and the finally block closes
                        // it whether the attempt worked or not. Example with retry 3: if the first
                        // two attempts throw and the third succeeds, two exceptions are logged and
                        // the IP is not added to failList.
                        for (int i = 0; i < retry; ++i)
                        {
                            ITcpCom tcpSub = null;
                            try
                            {
                                // Locking on the guest element serializes this connect-and-send
                                // with any other code that locks the same RequestElement instance.
                                lock (kickElem)
                                {
                                    tcpSub = CreateNetworkInstance.CreateTcpCom(kickElem.IPAddress, kickElem.CommandPort);
                                    // Encryption follows the guest's own setting, so guests in one
                                    // call may differ.
                                    tcpSub.UseEncrypt = kickElem.UseEncrypt;

                                    NTErrorID ntErr;
                                    // Any non-success network code becomes an exception, so the
                                    // catch below handles connect and send failures alike. The
                                    // message carries the error code, the target, and the attempt
                                    // index over the limit.
                                    if (!NTErrorUtl.IsSuccess(ntErr = tcpSub.Connect()))
                                        throw new Exception("Cannot connect by tcp when notify data. / " +
                                                                                ((int)ntErr).ToString() + " " +
                                                                                kickElem.IPAddress + " " + kickElem.CommandPort.ToString() + " " +
                                                                                i.ToString() + "/" + retry.ToString());

                                    if (!NTErrorUtl.IsSuccess(ntErr = tcpSub.SendData(ref pack, false, (SendResultHandler)null)))
                                        throw new Exception("Cannot send by tcp when notify data. / " +
                                                                                ((int)ntErr).ToString() + " " +
                                                                                kickElem.IPAddress + " " + kickElem.CommandPort.ToString() + " " +
                                                                                i.ToString() + "/" + retry.ToString());
                                }
                                // Leaving the retry loop after a successful send moves on to the
                                // next guest.
                                break;
                            }
                            catch (Exception err)
                            {
                                BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", err.Message), false);
                                // The address is recorded only on the final attempt, i is retry-1.
                                // The Contains check keeps a guest listed twice in the input from
                                // being added twice.
                                if (i >= (retry - 1) && !failList.Contains(kickElem.IPAddress)) failList.Add(kickElem.IPAddress);
                            }
                            finally
                            {
                                if (null != tcpSub)
                                {
                                    tcpSub.Close();
                                    ((IDisposable)tcpSub).Dispose();
                                    tcpSub = null;
                                }
                            }
                        }
                    }

                    // Failures are reported only after every guest has been tried; one bad guest
                    // does not stop delivery to the rest.
                    if (0 < failList.Count)
                        return BesErrorID.ErrorGenericElse;

                    return BesErrorID.ErrorSuccess;
                }
                catch (Exception err)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", err.Message), false);
                    return BesErrorID.ErrorGenericElse;
                }
            }

            #region Structs &  Enums
            public struct Parameter
            {
                public int ctrlPort;
            }
            #endregion
        }

        /// <summary>
        /// デバッグ用コマンド
        /// </summary>
        protected class DebugCommand
        {
            #region メンバ

            /// <summary>
            /// Filled from ssdbg.txt by Init; empty when the file is absent.
            /// </summary>
            private static List<string> sendCmdList = new List<string>();
            /// <summary>
            /// A value of -1 stays in place when the configuration read throws.
            /// </summary>
            private static int zoomNotifyCycle = -1;
            private static int fecmdTimeout = -1;
            /// <summary>
            /// The 131072 defaults here and in the next field apply until Init overrides them from
            /// configuration.
            /// </summary>
            private static int transSendBufSize = 131072;
            private static int transRcvBufSize = 131072;
            /// <summary>
            /// The reconnect time-out and interval defaults here and on the next line are in
            /// milliseconds if read as 120 s and 15 s; the code itself gives no unit.
            /// </summary>
            private static int reconnectTimeOut = 120000;
            private static int reconnectInterval = 15000;
            private static int dropIDRMode = 1;
            private static int dropCountStartIntervalSec = 20;
            private static int dropCountTimerSec = 10;
            private static int dropBusyRatio = 30;
            private static int dropBusyOffCount = 1;
            private static int dbPeriodTimeVPUStrm = 30;
            private static int udpClientCount = 20;

            public static List<string> SendCommandList { get { return sendCmdList; } }
            public static int ZoomNotifyCycle { get { return zoomNotifyCycle; } }
            public static int FECommandTimeOut { get { return fecmdTimeout; } }
            public static int TransferSendBufferSize { get { return transSendBufSize; } }
            public static int TransferReceiveBufferSize { get { return transRcvBufSize; } }
            public static int ReconnectTimeOut { get { return reconnectTimeOut; } }
            public static int ReconnectInterval { get { return reconnectInterval; } }
            public static int DropIDRMode { get { return dropIDRMode; } }
            public static int DropCountStartIntervalSec { get { return dropCountStartIntervalSec; } }
            public static int DropCountTimerSec { get { return dropCountTimerSec; } }
            public static int DropBusyRatio { get { return dropBusyRatio; } }
            public static int DropBusyOffCount { get { return dropBusyOffCount; } }
            public static int PeriodTimeForVPUStreamingOnDB { get { return dbPeriodTimeVPUStrm; } }
            public static int UdpClientCount { get { return udpClientCount; } }
            #endregion

            #region メソッド

            /// <summary>
            /// 初期化
            /// </summary>
            public static void Init()
            {
                try
                {
                    zoomNotifyCycle = ConfigUtil.GetConfigData("StrmServerZoomNotifyCycle", zoomNotifyCycle);
                    BesOutputLog.OutputStreamingEventLog("Set zoom notify cycle. / " + zoomNotifyCycle.ToString(), true);
                }
                catch 
                { 
                }
                try
                {
                    transSendBufSize = ConfigUtil.GetConfigData("StrmServerTransferSendBufferSize", transSendBufSize);
                    BesOutputLog.OutputStreamingEventLog("Set transfer send buffer size. / " + transSendBufSize.ToString(), true);
                }
                catch
                {
                }
                try
                {
                    transRcvBufSize = ConfigUtil.GetConfigData("StrmServerTransferReceiveSize", transRcvBufSize);
                    BesOutputLog.OutputStreamingEventLog("Set transfer receive buffer size. / " + transRcvBufSize.ToString(), true);
                }
                catch
                {
                }
                try
                {
                    dbPeriodTimeVPUStrm = ConfigUtil.GetConfigData("StrmServerPeriodTimeVPUStreaming", dbPeriodTimeVPUStrm);
                    BesOutputLog.OutputStreamingEventLog("Set period time for vpu streaming. / " + dbPeriodTimeVPUStrm.ToString(), true);
                }
                catch
                {
                }
                
                // DEBUG用コマンドファイル「ssdbg.txt」から読み込み
                try
                {
                    // Clearing first means a repeated Init replaces the command list instead of
                    // appending to it.
                    sendCmdList.Clear();
                    // The file is looked up next to the application executable. If it is missing,
                    // the constructor throws, the catch swallows it, and the list stays empty.
                    StreamReader reader = new StreamReader(Path.Combine(Application.StartupPath, "ssdbg.txt"));
                    string line = null;
                    while ((line = reader.ReadLine()) != null)
                    {
                        // Every line is kept as read, blank lines included, and logged.
                        sendCmdList.Add(line);
                        BesOutputLog.OutputStreamingEventLog("Set debug command. / " + line, true);
                    }
                }
                catch
                {
                }

                
                // FEコマンドのタイムアウト時間(設定ファイルから読み込み)
                try
                {
                    fecmdTimeout = ConfigUtil.GetConfigData("StrmServerFECommandTimeOut", fecmdTimeout);
                    BesOutputLog.OutputStreamingEventLog("Set FE command time out. / " + fecmdTimeout.ToString(), true);
                }
                catch
                {
                }

                // 再接続時間を設定ファイルから読み込み
                try
                {
                    reconnectTimeOut = ConfigUtil.GetConfigData("StrmServerReConnectTimeOut", reconnectTimeOut);
                    BesOutputLog.OutputStreamingEventLog("Set reconnect time out. / " + reconnectTimeOut.ToString(), true);
                }
                catch
                {
                }

                // 再接続間隔を設定ファイルから読み込み
                try
                {
                    reconnectInterval = ConfigUtil.GetConfigData("StrmServerReConnectInterval", reconnectInterval);
                    BesOutputLog.OutputStreamingEventLog("Set reconnect interval. / " + reconnectInterval.ToString(), true);
                }
                catch
                {
                }

                //  ドロップ設定 DropIDRModeを設定ファイルから読み込み
                try
                {
                    dropIDRMode = ConfigUtil.GetConfigData("StrmServerDropIDRMode", dropIDRMode);
                    BesOutputLog.OutputStreamingEventLog("Set DropIDRMode. / " + dropIDRMode.ToString(), true);
                }
                catch
                {
                }
                // 開始時間間隔 DropCountStartIntervalSecを設定ファイルから読み込み
                try
                {
                    dropCountStartIntervalSec = ConfigUtil.GetConfigData("StrmServerDropTimerStartIntervalSec", dropCountStartIntervalSec);
                    BesOutputLog.OutputStreamingEventLog("Set DropTimerStartIntervalSec. / " + dropCountStartIntervalSec.ToString(), true);
                }
                catch
                {
                }
                // ドロップ監視時間 DropCountTimerSecを設定ファイルから読み込み
                try
                {
                    dropCountTimerSec = ConfigUtil.GetConfigData("StrmServerDropTimerSec", dropCountTimerSec);
                    BesOutputLog.OutputStreamingEventLog("Set DropTimerSec. / " + dropCountTimerSec.ToString(), true);
                }
                catch
                {
                }
                // DropBusyRatioを設定ファイルから読み込み
                try
                {
                    dropBusyRatio = ConfigUtil.GetConfigData("StrmServerDropBusyRatio", dropBusyRatio);
                    BesOutputLog.OutputStreamingEventLog("Set DropBusyRatio. / " + dropBusyRatio.ToString(), true);
                }
                catch
                {
                }
                // DropBusyOffCountを設定ファイルから読み込み
                try
                {
                    dropBusyOffCount = ConfigUtil.GetConfigData("StrmServerDropBusyOffCount", dropBusyOffCount);
                    BesOutputLog.OutputStreamingEventLog("Set DropBusyOffCount. / " + dropBusyOffCount.ToString(), true);
                }
                catch
                {
                }

                // UdpClient 稼動クライアント数
                try
                {
                    udpClientCount = ConfigUtil.GetConfigData("UdpClientCount", udpClientCount);
                    BesOutputLog.OutputStreamingEventLog("Set UdpClient count. / " + udpClientCount.ToString(), true);
                }
                catch
                {
                }
            }

            #endregion
        }

        /// <summary>
        /// 転送用データクラス
        /// </summary>
        protected class TransferData
        {
            #region メンバ

            /// <summary>
            /// The video and audio objects are created on the first Init and reused afterwards.
            /// </summary>
            protected TransferDataVideo video;
            protected TransferDataAudio audio;
            /// <summary>
            /// Created and used only when the recorder version compares at or above "5.00".
            /// </summary>
            protected TransferDataMeta meta;
            /// <summary>
            /// Set by Init; every version-dependent branch in this class compares it against "5.00"
            /// through VersionComparer.CompareMain.
            /// </summary>
            protected string recVersion;
            #endregion

            #region メソッド

            /// <summary>
            /// ポート番号取得
            /// </summary>
            /// <param name="portVideo"></param>
            /// <param name="portAudio"></param>
            /// <param name="portMeta"></param>
            /// <returns></returns>
            public BesErrorID GetPort(out int portVideo, out int portAudio, out int portMeta)
            {
                // All three ports read -1 if any lookup throws, including when a transfer object
                // in use for this recorder version is still null.
                portVideo = portAudio = portMeta = -1;
                try
                {
                    // Calling this before Init has created the objects throws a
                    // NullReferenceException, which the catch turns into ErrorGenericElse.
                    portVideo = video.GetPort();
                    portAudio = audio.GetPort();
                    // For older recorder versions portMeta keeps its -1 even on success.
                    if (0 <= VersionComparer.CompareMain(this.recVersion, "5.00")) portMeta = meta.GetPort();
                    return BesErrorID.ErrorSuccess;
                }
                catch
                {
                    return BesErrorID.ErrorGenericElse;
                }
            }

            /// <summary>
            /// ゲスト数取得
            /// </summary>
            /// <returns></returns>
            public int GetGuestNum()
            {
                try
                {
                    // The guest count comes from the video object only; audio and meta are assumed
                    // to hold the same guests.
                    return video.GetGuestNum();
                }
                catch
                {
                    return -1;
                }
            }

            /// <summary>
            /// ゲスト数追加
            /// </summary>
            /// <param name="guest"></param>
            /// <returns></returns>
            public BesErrorID AddGuest(RequestElement guest)
            {
                try
                {
                    // Checking every object before adding anything avoids a guest being added to
                    // video while audio is missing.
                    if (null == video) throw new Exception("Video object is null.");
                    if (null == audio) throw new Exception("Audio object is null.");
                    if (0 <= VersionComparer.CompareMain(this.recVersion, "5.00") && (null == meta))
                        throw new Exception("Meta object is null.");

                    // A duplicate guest is not an error here, if IsSuccess treats the
                    // ErrorSuccessNoNeed that TransferDataBase returns as success. A failure in
                    // audio or meta leaves the guest already added to the earlier streams.
                    if (!BesErrorUtl.IsSuccess(video.AddGuest(guest))) throw new Exception("Cannot add guest information to video object.");
                    if (!BesErrorUtl.IsSuccess(audio.AddGuest(guest))) throw new Exception("Cannot add guest information to audio object.");
                    if (0 <= VersionComparer.CompareMain(this.recVersion, "5.00") && !BesErrorUtl.IsSuccess(meta.AddGuest(guest)))
                        throw new Exception("Cannot add guest information to meta object.");
                    return BesErrorID.ErrorSuccess;
                }
                catch
                {
                    return BesErrorID.ErrorGenericElse;
                }
            }

            /// <summary>
            /// ゲスト数削除
            /// </summary>
            /// <param name="guest"></param>
            /// <returns></returns>
            public BesErrorID RemoveGuest(RequestElement guest)
            {
                try
                {
                    // Unlike AddGuest there is no up-front null check; a missing object throws and
                    // the catch returns ErrorGenericElse.
                    if (!BesErrorUtl.IsSuccess(video.RemoveGuest(guest))) throw new Exception("Cannot remove guest information from video object.");
                    if (!BesErrorUtl.IsSuccess(audio.RemoveGuest(guest))) throw new Exception("Cannot remove guest information from audio object.");
                    if (0 <= VersionComparer.CompareMain(this.recVersion, "5.00") && !BesErrorUtl.IsSuccess(meta.RemoveGuest(guest)))
                        throw new Exception("Cannot remove guest information from meta object.");
                    return BesErrorID.ErrorSuccess;
                }
                catch
                {
                    return BesErrorID.ErrorGenericElse;
                }
            }

            /// <summary>
            /// 初期化
            /// </summary>
            /// <param name="ipaddress"></param>
            /// <param name="handler"></param>
            /// <returns></returns>
            public BesErrorID Init(string ipaddress, EventHandler handler, string recVer,
                                                bool strmVideoOnlyWhileRec, bool strmAudioOnlyWhileRec)
            {
                // The version is stored before the try, so even a failed Init changes which
                // streams later calls treat as active.
                this.recVersion = recVer;
                try
                {
                    // 停止
                    if (!BesErrorUtl.IsSuccess(Stop())) throw new Exception("Cannot stop.");

                    // 映像
                    if (null == video)
                    {
                        // The OnlyWhileRec flags apply only when an object is first created. A
                        // later Init with different flags leaves the existing objects' settings
                        // unchanged.
                        video = new TransferDataVideo();
                        video.OnlyWhileRec = strmVideoOnlyWhileRec;
                        video.IsRecording = false; // false固定で初期化
                    }
                    if (!BesErrorUtl.IsSuccess(video.Init(ipaddress, handler))) throw new Exception("Cannot initialize video object.");

                    // 音声
                    if (null == audio)
                    {
                        audio = new TransferDataAudio();
                        audio.OnlyWhileRec = strmAudioOnlyWhileRec;
                        audio.IsRecording = false; // false固定で初期化
                    }
                    if (!BesErrorUtl.IsSuccess(audio.Init(ipaddress, handler))) throw new Exception("Cannot initialize audio object.");

                    if (0 <= VersionComparer.CompareMain(this.recVersion, "5.00"))
                    {
                        // メタ
                        if (null == meta)
                        {
                            meta = new TransferDataMeta();
                            // Meta is never restricted to recording time, whatever the caller
                            // passes for video and audio.
                            meta.OnlyWhileRec = false;
                            meta.IsRecording = false;
                        }
                        if (!BesErrorUtl.IsSuccess(meta.Init(ipaddress, handler))) throw new Exception("Cannot initialize meta object.");
                    }
                    return BesErrorID.ErrorSuccess;
                }
                catch (Exception err)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", err.Message), false);
                    return BesErrorID.ErrorGenericElse;
                }
            }

            /// <summary>
            /// 動作開始
            /// </summary>
            /// <param name="portVideo"></param>
            /// <param name="portAudio"></param>
            /// <param name="portMeta"></param>
            /// <returns></returns>
            public BesErrorID Start(out int portVideo, out int portAudio, out int portMeta)
            {
                // All ports start at -1. A stream that starts before a later one fails keeps its
                // real port in the out value, while the method still returns ErrorGenericElse.
                portVideo = portAudio = portMeta = -1;
                // 動作開始
                try
                {
                    if (null == video) throw new Exception("Status error transfer video process.");
                    if (null == audio) throw new Exception("Status error transfer audio process.");
                    // Start depends on Init having created the objects; calling it first lands
                    // here and logs a status error.
                    if (0 <= VersionComparer.CompareMain(this.recVersion, "5.00") && (null == meta)) throw new Exception("Status error transfer meta process.");

                    if (!BesErrorUtl.IsSuccess(video.Start(out portVideo))) throw new Exception("Cannot start video object.");
                    if (!BesErrorUtl.IsSuccess(audio.Start(out portAudio))) throw new Exception("Cannot start audio object.");
                    // Meta is started only for recorder versions compared at or above "5.00";
                    // portMeta otherwise stays -1.
                    if (0 <= VersionComparer.CompareMain(this.recVersion, "5.00") && !BesErrorUtl.IsSuccess(meta.Start(out portMeta))) throw new Exception("Cannot start meta object.");
                    return BesErrorID.ErrorSuccess;
                }
                catch (Exception err)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", err.Message), false);
                    return BesErrorID.ErrorGenericElse;
                }
            }

            /// <summary>
            /// 動作終了
            /// </summary>
            /// <returns></returns>
            public BesErrorID Stop()
            {
                try
                {
                    // 映像音声解放
                    if (null != video) video.Stop();
                    if (null != audio) audio.Stop();
                    // A meta object from an earlier Init with a newer version is not stopped here
                    // if recVersion has since been set below "5.00".
                    if (0 <= VersionComparer.CompareMain(this.recVersion, "5.00") && null != meta) meta.Stop();
                    return BesErrorID.ErrorSuccess;
                }
                catch
                {
                    return BesErrorID.ErrorGenericElse;
                }
            }

            /// <summary>
            /// Only video and audio follow the recording state; meta was created with OnlyWhileRec
            /// false. Called before Init, this throws a NullReferenceException.
            /// </summary>
            public void SetRecordingStatus(bool isRecording)
            {
                video.IsRecording = isRecording;
                audio.IsRecording = isRecording;
            }
            #endregion
        }

        /// <summary>
        /// Carries the serial number of the UdpClientEx that finished a send to its completion
        /// handler.
        /// </summary>
        protected class SendCompleteHandlerArgs
        {
            public int serialNo = -1;

            public SendCompleteHandlerArgs(int no)
            {
                this.serialNo = no;
            }
        }

        /// <summary>
        /// UDPクライアントクラス
        /// </summary>
        protected class UdpClientEx : IDisposable
        {
            #region メンバ

            /// <summary>
            /// Created lazily on the first Send and discarded after a failed send, so the next Send
            /// builds a new one.
            /// </summary>
            protected UdpClient udp = null;
            protected SendCompleteHandler handler = null;
            /// <summary>
            /// Incremented while a send is in progress and decremented when it ends; Active reports
            /// true only while this count is above zero.
            /// </summary>
            protected int active = 0; // 稼働中の本クラスからのUDPクライアント数
            /// <summary>
            /// Holds a pending asynchronous send result; Dispose and the callback consult it, and
            /// both Send's failure path and the callback clear it.
            /// </summary>
            protected IAsyncResult result = null;

            public bool Active
            {
                get 
                {
                    if (0 >= active)
                        return false;
                    else
                        return true;
                }
            }

            protected int serialNo = -1;

            #endregion

            #region メソッド

            public UdpClientEx(int serialNo, SendCompleteHandler handler)
            {
                this.serialNo = serialNo;
                this.handler = handler;
            }

            /// <summary>
            /// If an asynchronous send is still pending, EndSend waits for it before the socket is
            /// closed. Errors from that wait are logged, and any other failure during disposal is
            /// swallowed.
            /// </summary>
            public void Dispose()
            {
                try
                {
                    if (null != this.udp)
                    {
                        bool isEnd = true;
                        if (null != this.result)
                        {
                            if (!this.result.IsCompleted)
                                isEnd = false;
                        }

                        if (!isEnd)
                        {
                            try
                            {
                                this.udp.EndSend(this.result);
                            }
                            catch (Exception err)
                            {
                                BesOutputLog.OutputStreamingEventLog("Cannot end send. / " + err.Message, false);
                            }
                        }
                        this.udp.Close();
                        this.udp = null;
                    }
                }
                catch
                {
                }
            }

            /// <summary>
            /// UDPデータ送信
            /// </summary>
            /// <param name="datagram"></param>
            /// <param name="bytes"></param>
            /// <param name="hostname"></param>
            /// <param name="port"></param>
            public void Send(byte[] datagram, int bytes, string hostname, int port)
            {
                // The send is synchronous, so the counter is raised and lowered within this call.
                // After a failure the count is forced to 0 and then decremented to -1, which
                // Active still reports as inactive.
                try
                {
                    Interlocked.Increment(ref this.active);

                    if (null == this.udp)
                    {
                        // The local port is chosen by the system, so each new socket may send from
                        // a different source port.
                        this.udp = new UdpClient(); // 送信元ポート番号自動割り当て
                    }

                    // The send buffer is set to a fixed 131072 bytes on every call, not to the
                    // configured DebugCommand value.
                    this.udp.Client.SendBufferSize = 131072;
                    this.udp.Send(datagram, bytes, hostname, port);
                }
                catch (Exception err)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", err.Message), false);
                    // On any send error the socket is closed and dropped, so the next call starts
                    // with a fresh UdpClient; the exception is logged and not rethrown.
                    if (null != this.udp)
                    {
                        this.udp.Close();
                        this.udp = null;
                        this.result = null;
                        this.active = 0;
                    }
                }
                Interlocked.Decrement(ref this.active);
            }

            /// <summary>
            /// 送信コールバック
            /// <param name="ar"></param>
            /// </summary>
            protected void SendDataCallBack(IAsyncResult ar)
            {
                // The UdpClient is taken from the async state, so the begin call must pass the
                // socket as its state object.
                UdpClient udp = (UdpClient)ar.AsyncState;
                try
                {
                    udp.EndSend(ar);
                }
                catch
                {
                }
                finally
                {
                    // Clearing the result in finally tells Dispose there is nothing left to wait
                    // for, even when EndSend throws.
                    this.result = null;
                }
                Interlocked.Decrement(ref this.active);
                if (null != this.handler)
                {
                    try
                    {
                        // The handler receives this instance's serial number; an exception from it
                        // is logged and does not reach the socket's callback thread.
                        this.handler.Invoke(new SendCompleteHandlerArgs(this.serialNo));
                    }
                    catch (Exception err)
                    {
                        BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", err.Message), false);
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// UDPクライアント管理クラス
        /// </summary>
        protected class MngUdpClient : IDisposable
        {
            #region メンバ

            /// <summary>
            /// Used only to tag the disposal log message.
            /// </summary>
            protected int type = 0; // UDPパケットの種類
            protected UdpClientEx udpClientEx = null;
            /// <summary>
            /// Updated by SendCompleteHandler to the serial number of the client that last reported
            /// completion, and shown in the failure log.
            /// </summary>
            protected int next = 0;
            protected long processing = 0;

            #endregion

            #region メソッド

            public MngUdpClient(int type, int num)
            {
                this.type = type;
                // A single client with serial number 0 handles every send; its completion callback
                // updates next.
                this.udpClientEx = new UdpClientEx(0, new SendCompleteHandler(this.SendCompleteHandler));
            }

            public void Dispose()
            {
                BesOutputLog.OutputStreamingEventLog("Dispose MngUdpClient. / " + this.type.ToString(), true);
                // Calling Dispose twice throws, because the client reference is already null on
                // the second call.
                this.udpClientEx.Dispose();
                this.udpClientEx = null;
            }

            /// <summary>
            /// UDPで送信する
            /// </summary>
            /// <param name="datagram"></param>
            /// <param name="bytes"></param>
            /// <param name="hostname"></param>
            /// <param name="port"></param>
            public void Send(byte[] datagram, int bytes, string hostname, int port)
            {
                try
                {
                    // UdpClientEx.Send catches its own errors, so this catch only sees exceptions
                    // thrown around that call.
                    this.udpClientEx.Send(datagram, bytes, hostname, port);
                }
                catch (Exception err)
                {
                    BesOutputLog.OutputStreamingEventLog("Cannot send packet(0" + 
                                            " " + this.next.ToString() + "). / " + err.Message, false);
                }
            }

            /// <summary>
            /// UDPデータ送信完了通知
            /// </summary>
            /// <param name="args"></param>
            protected void SendCompleteHandler(SendCompleteHandlerArgs args)
            {
                this.next = args.serialNo;
            }
            #endregion
        }

        /// <summary>
        /// 転送クラス共通クラス
        /// </summary>
        protected partial class TransferDataBase
        {
            #region const

            #region libwinmmライブラリインポート

            /// <summary>
            /// These winmm imports raise and restore the Windows system timer resolution; each
            /// timeBeginPeriod call must be matched by a timeEndPeriod with the same value.
            /// </summary>
            [DllImport("winmm.dll", EntryPoint = "timeBeginPeriod")]
            public static extern uint timeBeginPeriod(uint uMilliseconds);

            [DllImport("winmm.dll", EntryPoint = "timeEndPeriod")]
            public static extern uint timeEndPeriod(uint uMilliseconds);

            #endregion

            /// <summary>
            /// Only one FreeUdpClient exists for all transfer objects, because freeWk is static. A
            /// second call while it exists returns true without starting another. If Start fails,
            /// StopFreeProcess disposes and clears it, so a later call tries again from scratch.
            /// </summary>
            public static bool StartFreeProcess()
            {
                try
                {
                    if (null == freeWk)
                    {
                        freeWk = new FreeUdpClient();
                        if (!freeWk.Start()) throw new Exception("");
                    }
                    return true;
                }
                catch
                {
                    StopFreeProcess();
                    return false;
                }
            }

            /// <summary>
            /// Returns true when there was nothing to stop. A failure inside Dispose returns false
            /// and leaves freeWk set.
            /// </summary>
            public static bool StopFreeProcess()
            {
                try
                {
                    if (null != freeWk)
                    {
                        freeWk.Dispose();
                        freeWk = null;
                    }

                    return true;
                }
                catch
                {
                    return false;
                }
            }

            #endregion

            #region Field

            protected string ipAddress = null; // IPアドレス
            protected Thread thWorker = null; // 転送用スレッド
            protected uint recNum = 0; // 受信回数
            protected ulong recSize = 0; // 受信サイズ
            protected uint sendNum = 0; // 送信回数
            protected ulong sendSize = 0; // 送信サイズ
            protected uint sendedNum = 0; // 送信結果回数
            protected ulong sendedSize = 0; // 送信結果サイズ
            protected string rcvLog = null; // 受信ログ
            protected FileStream rcvFile = null; // 受信ログファイル
            protected string sendLog = null; // 送信ログ
            protected FileStream sendFile = null; // 送信ログファイル
            /// <summary>
            /// Created by Start for each start attempt and closed in Start's finally block after
            /// the wait.
            /// </summary>
            protected ManualResetEvent initEvent = null;
            /// <summary>
            /// Must be set to true by the worker thread within the 10 second wait in Start, or the
            /// start counts as failed.
            /// </summary>
            protected bool init = false;
            protected EventHandler handler = null;
            protected bool isOnlyWhileRec = false;
            protected bool isRecording = false;

            /// <summary>
            /// Shared by every TransferDataBase instance and managed only through StartFreeProcess
            /// and StopFreeProcess.
            /// </summary>
            protected static FreeUdpClient freeWk = null;
            /// <summary>
            /// Keys are guest IP address strings, values are the RequestElement objects. The table
            /// itself is the lock object for guest access.
            /// </summary>
            protected Hashtable list = new Hashtable();
            /// <summary>
            /// Stays -1 until the worker thread sets it; Start copies it to its out parameter after
            /// the thread reports readiness.
            /// </summary>
            protected int port = -1;
            /// <summary>
            /// Starts true and is set true again by Stop, which then waits for the worker to end.
            /// </summary>
            protected bool stop = true;

            #endregion Field

            #region Methods

            public TransferDataBase()
            {
            }

            /// <summary>
            /// ポート番号取得
            /// </summary>
            /// <returns></returns>
            public int GetPort()
            {
                return this.port;
            }

            /// <summary>
            /// ゲスト数取得
            /// </summary>
            /// <returns></returns>
            public int GetGuestNum()
            {
                try
                {
                    lock (this.list)
                    {
                        return this.list.Count;
                    }
                }
                catch
                {
                    return -1;
                }
            }

            /// <summary>
            /// ゲストを追加
            /// </summary>
            /// <param name="guest"></param>
            /// <returns></returns>
            public BesErrorID AddGuest(RequestElement guest)
            {
                try
                {
                    lock (this.list)
                    {
                        // Guests are matched by IP address only, so a second element with the same
                        // address is ignored and the first one stays registered.
                        if (this.list.Contains(guest.IPAddress)) return BesErrorID.ErrorSuccessNoNeed;
                        this.list.Add(guest.IPAddress, guest);
                        return BesErrorID.ErrorSuccess;
                    }
                }
                catch
                {
                    return BesErrorID.ErrorGenericElse;
                }
            }

            /// <summary>
            /// ゲストを削除
            /// </summary>
            /// <param name="guest"></param>
            /// <returns></returns>
            public BesErrorID RemoveGuest(RequestElement guest)
            {
                try
                {
                    lock (this.list)
                    {
                        // Removal is by IP address, so any element carrying the same address
                        // removes the stored one. A null guest throws and returns
                        // ErrorGenericElse.
                        if (!this.list.Contains(guest.IPAddress)) return BesErrorID.ErrorSuccessNoNeed;
                        this.list.Remove(guest.IPAddress);
                        return BesErrorID.ErrorSuccess;
                    }
                }
                catch
                {
                    return BesErrorID.ErrorGenericElse;
                }
            }

            /// <summary>
            /// 初期化
            /// </summary>
            /// <param name="ipaddress"></param>
            /// <param name="handler"></param>
            /// <returns></returns>
            public BesErrorID Init(string ipaddress, EventHandler handler)
            {
                // A null or empty address is rejected and leaves the previous address and handler
                // in place.
                if (string.IsNullOrEmpty(ipaddress)) return BesErrorID.ErrorGenericParam;
                this.ipAddress = ipaddress;
                this.handler = handler;
                return BesErrorID.ErrorSuccess;
            }

            /// <summary>
            /// 開始
            /// </summary>
            /// <param name="port"></param>
            /// <returns></returns>
            public BesErrorID Start(out int port)
            {
                port = -1;

                // ErrorGenericStandby means Init was never given an address; ErrorGenericBusy
                // means a worker thread already exists, so Stop must come before a second Start.
                if (string.IsNullOrEmpty(this.ipAddress)) return BesErrorID.ErrorGenericStandby;
                if (null != this.thWorker) return BesErrorID.ErrorGenericBusy;

                try
                {
                    // 数値の初期化
                    this.recNum = 0;
                    this.recSize = 0;
                    this.sendNum = 0;
                    this.sendSize = 0;
                    this.sendedNum = 0;
                    // The counters are reset on each start, so they cover only the current run.
                    this.sendedSize = 0;

                    // 送信ログ
                    if (!string.IsNullOrEmpty(this.sendLog))
                        this.sendFile = new FileStream(this.sendLog, FileMode.Create, FileAccess.Write);
                    // 受信ログ
                    if (!string.IsNullOrEmpty(this.rcvLog))
                        this.rcvFile = new FileStream(this.rcvLog, FileMode.Create, FileAccess.Write);

                    // スレッド開始
                    this.init = false;
                    this.initEvent = new ManualResetEvent(false);
                    this.thWorker = new Thread(new ThreadStart(Transfer));
                    this.thWorker.Name = "Transfer Thread (TransferDataBase)";
                    this.thWorker.IsBackground = true;
                    this.thWorker.Start();
                    // The wait is capped at 10 seconds. A timeout is not treated as failure by
                    // itself; only the init flag decides.
                    this.initEvent.WaitOne(10000);
                    if (!this.init) throw new Exception("Cannot wait.");
                    port = this.port;
                    return BesErrorID.ErrorSuccess;
                }
                catch
                {
                    // On any failure Stop joins or aborts the thread and closes the log files, so
                    // a failed start leaves no worker behind and the next Start is not refused as
                    // busy.
                    this.Stop();
                    return BesErrorID.ErrorGenericCreate;
                }
                finally
                {
                    if (null != this.initEvent)
                    {
                        this.initEvent.Close();
                        this.initEvent = null;
                    }
                }
            }

            /// <summary>
            /// 停止
            /// </summary>
            /// <returns></returns>
            public BesErrorID Stop()
            {
                // Calling Stop when no worker exists succeeds at once, which lets Init and the
                // failure path of Start call it unconditionally.
                if (null == thWorker) return BesErrorID.ErrorSuccess;

                // スレッド停止
                try
                {
                    long startTicks = 0;
                    DateTime dt = DateTime.Now;
                    startTicks = dt.Ticks;

                    this.stop = true; // 停止フラグを立てます

                    // The thread is joined in 100 ms steps for up to 30 seconds: a tick is 100 ns,
                    // so dividing the elapsed ticks by 10,000,000 gives whole seconds, and the
                    // loop ends once that reaches 30.
                    do
                    {
                        if (this.thWorker.Join(100)) break;
                        dt = DateTime.Now;
                    }
                    while (((dt.Ticks - startTicks) / 10000000) < 30);

                    // A worker still alive after the wait is aborted; either way the thread
                    // reference is cleared so Start can run again.
                    if (this.thWorker.IsAlive) this.thWorker.Abort();
                    this.thWorker = null;

                    if (null != this.sendFile)
                    {
                        // 送信ログのクローズ
                        try
                        {
                            // Log files are closed only after the worker has ended or been
                            // aborted; a close error is swallowed so the other file is still
                            // closed.
                            this.sendFile.Close();
                            this.sendFile.Dispose();
                            this.sendFile = null;
                        }
                        catch
                        {
                        }
                    }

                    if (null != this.rcvFile)
                    {
                        // 受信ログのクローズ
                        try
                        {
                            this.rcvFile.Close();
                            this.rcvFile.Dispose();
                            this.rcvFile = null;
                        }
                        catch
                        {
                        }
                    }

                    return BesErrorID.ErrorSuccess;
                }
                catch
                {
                    return BesErrorID.ErrorGenericElse;
                }
            }

            /// <summary>
            /// Derived transfer classes can override this to give a guest-specific port; the base
            /// returns -1.
            /// </summary>
            protected virtual int GetPort(RequestElement guest)
            {
                return -1;
            }

            /// <summary>
            /// Derived transfer classes can override this to name their stream type; the base
            /// reports Unknown.
            /// </summary>
            protected virtual TransType GetTransType()
            {
                return TransType.Unknown;
            }

            #endregion Methods
        }

        #endregion
    }
}
