/*
 * Forwards RTP datagrams received on one local UDP port to every key of list, with one transfer
 * object per media type. Transfer binds a port found by SearchUdpPort, signals initEvent, and then
 * loops until stop. For video it parses the RTP and H.264 headers and routes packets through an
 * RTPPacketBuffer. It also drops packets after a sequence gap until a qualifying packet arrives,
 * and measures loss per timed window to send busy notices through SendBusyCommand. When the loop
 * ends, the sending MngUdpClient is handed to a FreeUdpClient worker thread for disposal.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;
namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    /// <summary>
    /// ストリーミング配信サーバクラス
    /// </summary>
    partial class StreamingServer : BesDisposable, IStreamingServer
    {
        #region TransferDataBaseクラス
        protected partial class TransferDataBase
        {
            #region FreeUdpClientクラス
            /// <summary>
            /// 空き通信クラスを管理するクラス
            /// </summary>
            protected class FreeUdpClient : IDisposable
            {
                /// <summary>
                /// Worker thread; non-null means Start has run and Dispose has not yet finished.
                /// </summary>
                protected Thread th = null;
                /// <summary>
                /// Pending MngUdpClient objects waiting to be disposed, guarded by lock(freelist).
                /// </summary>
                protected List<MngUdpClient> freelist = new List<MngUdpClient>();
                /// <summary>
                /// Manual-reset event that the worker waits on while freelist is empty;
                /// AddFreeObject and Dispose set it.
                /// </summary>
                protected ManualResetEvent evRegist = null;
                /// <summary>
                /// Cleared only by Dispose; the worker exits after the item it is handling.
                /// </summary>
                protected bool active = true;

                /// <summary>
                /// Disposeメソッドの実装
                /// </summary>
                public void Dispose()
                {
                    try
                    {
                        if( th != null )
                        {
                            // Clearing active before setting the event lets a worker blocked in
                            // WaitOne wake up, see the flag and return.
                            active = false;
                            evRegist.Set();
                            // Joins in 100 ms steps for at most 30 seconds (30 × TicksPerSecond
                            // ticks) before falling back to Abort.
                            long cnt = DateTime.Now.Ticks;
                            while( true )
                            {
                                if( th.Join( 100 ) ) break;
                                DateTime datTimeEnd = DateTime.Now;
                                long ticks = datTimeEnd.Ticks;
                                if( ticks - cnt >= 30 * TimeSpan.TicksPerSecond ) break;
                            }
                            if( th.IsAlive )
                            {
                                th.Abort();
                            }
                            th = null;
                        }
                    }
                    catch
                    {
                    }
                    if( evRegist != null )
                    {
                        evRegist.Close();
                        evRegist = null;
                    }
                    freelist.Clear();
                }

                /// <summary>
                /// 動作の開始
                /// </summary>
                public bool Start()
                {
                    try
                    {
                        if( th != null )
                        {
                            // Repeated calls return true without creating another thread.
                            return true;
                        }
                        evRegist = new ManualResetEvent( false );
                        th = new Thread( new ThreadStart( Worker ) );
                        th.Name = "Free Udp Thread (FreeUdpClient)";
                        // A background thread, so it does not keep the process alive if Dispose is
                        // never called.
                        th.IsBackground = true;
                        th.Start();
                        return true;
                    }
                    catch
                    {
                        return false;
                    }
                }

                /// <summary>
                /// 処理スレッド
                /// </summary>
                protected void Worker()
                {
                    while( active )
                    {
                        MngUdpClient mng = null;
                        // Takes the oldest entry under the lock and disposes it outside the lock,
                        // so AddFreeObject is not blocked while a Dispose runs.
                        lock( freelist )
                        {
                            if( 0 < freelist.Count )
                            {
                                mng = freelist[0];
                                freelist.RemoveAt( 0 );
                            }
                        }
                        if( mng == null )
                        {
                            BesOutputLog.OutputStreamingEventLog( "Wait process of free udp client.", true );
                            // Sleeps until AddFreeObject or Dispose sets the event.
                            evRegist.WaitOne();
                            BesOutputLog.OutputStreamingEventLog( "Resume process of free udp client.", true );
                        }
                        else
                        {
                            // The event is manual-reset and stays set until it is reset here. It
                            // is reset only after an item was taken, and the list is checked again
                            // before every wait, so a Set from AddFreeObject cannot be missed.
                            evRegist.Reset();
                            mng.Dispose();
                            mng = null;
                            // Yields briefly between disposals.
                            Thread.Sleep( 1 );
                        }
                    }
                }

                /// <summary>
                /// オブジェクトの登録
                /// </summary>
                /// <param name="obj">オブジェクト</param>
                public void AddFreeObject( MngUdpClient obj )
                {
                    try
                    {
                        lock( freelist )
                        {
                            // Adding the same object twice is ignored, so it is disposed only
                            // once.
                            if( freelist.Contains( obj ) ) return;
                            freelist.Add( obj );
                        }
                        // If Start has not run, the event is null and the Set throws; the catch
                        // swallows the exception and the object stays queued.
                        evRegist.Set();
                    }
                    catch
                    {
                    }
                }
            }
            #endregion

            #region パケット転送処理

            /// <summary>
            /// The numeric values (Video 0, Audio 1, Unknown 2, Meta 3) are passed as the first
            /// argument to MngUdpClient in Transfer, so the order of the members matters.
            /// </summary>
            protected enum TransType		// パケット転送のタイプ定義
            {
                Video = 0,		// ビデオ
                Audio,			// オーディオ
                Unknown,
                Meta			// メタデータ
            }

            /// <summary>
            /// Completes an asynchronous UdpClient send whose state is that client, then closes the
            /// client, so each such client serves one send.
            /// </summary>
            protected void SendCallback( IAsyncResult ar )
            {
                try
                {
                    UdpClient udp = (UdpClient)ar.AsyncState;
                    udp.EndSend( ar );
                    udp.Close();
                }
                catch
                {
                }
            }

            /// <summary>
            /// RTP-パケットを転送するメソッド
            /// </summary>
            protected void Transfer()
            {
                UdpClient udp = null;
                byte[] buffer = null;
                IPEndPoint endp = null;
                int nLastSeq = -1;				// 直前に受けたシーケンス番号
                bool bGap = false;				// パケットの間引き処理
                // A nonzero DropIDRMode turns on RTP parsing, gap dropping and busy detection;
                // modes 1 and 2 differ only in which packet ends a gap.
                int nDropRTP = DebugCommand.DropIDRMode;
                // The start delay and the window length are seconds converted to milliseconds;
                // DropBusyRatio is a percentage, so 20 becomes 0.2.
                int nDropStartInterval = DebugCommand.DropCountStartIntervalSec * 1000;
                int nDropInterval = DebugCommand.DropCountTimerSec * 1000;
                double nDropRatio = ( (double)DebugCommand.DropBusyRatio ) / 100.0;
                int nDropStartSeq = -1;
                int nDropCount = 0;
                bool bSendBusy = false;
                bool bStartCount = false;
                // Number of low-loss windows tolerated before busy is cleared; it is reloaded
                // whenever a window goes over the ratio.
                int nOffCount = DebugCommand.DropBusyOffCount;

                MngUdpClient freeMng = null;

                Stopwatch stopwatch = new Stopwatch();

                //再生安定化機能の設定をコンフィグエリアから取得
                bool isReorederingline = false;
                // TryParse leaves false and 0 when a setting is missing or invalid; false gives
                // FIFO release in RTPPacketBuffer.
                bool.TryParse(ConfigurationManager.AppSettings["IsReordering"], out isReorederingline);
                int reorederingBufferSize = 0;
                int.TryParse(ConfigurationManager.AppSettings["ReorderingBufferSize"], out reorederingBufferSize);

                RTPPacketBuffer sendPacketBuffer = null;
                // Packets ready to send from one received datagram; the reorder buffer can release
                // several at once.
                List<byte[]> sendBuffers = new List<byte[]>();

                if( GetTransType() == TransType.Audio || GetTransType() == TransType.Meta )
                {	//　オーディオ、メタデータ処理
                    // Audio and metadata are never parsed or dropped; every datagram is forwarded
                    // as it was received.
                    nDropRTP = 0;
                }

                try
                {
                    // The stop flag and the counters are reset on each run of Transfer.
                    stop = false;
                    recNum = 0;
                    recSize = 0;
                    sendNum = 0;
                    sendSize = 0;
                    sendedNum = 0;
                    sendedSize = 0;

                    // One sender per transfer, separate from the receive socket.
                    freeMng = new MngUdpClient( (int)GetTransType(), DebugCommand.UdpClientCount );
                    #region 初期化
                    try
                    {
                        if( GetTransType() == TransType.Video )
                        {	// ビデオ処理
                            // With init true, the search starts at the lowest configured port and
                            // returns the bound socket in udp.
                            port = SearchUdpPort.SearchVideoPort( true, out udp );
                        }
                        else if( TransType.Audio == GetTransType() )
                        {	//　オーディオ処理
                            port = SearchUdpPort.SearchAudioPort( true, out udp );
                        }
                        else if( TransType.Meta == GetTransType() )
                        {	// メタデータ処理
                            port = SearchUdpPort.SearchMetaPort( true, out udp );
                        }
                        else
                        {
                            throw new Exception( "Unknown transfer type." );
                        }
                        if( udp == null )
                        {
                            throw new Exception( "Cannot bind udp port." );
                        }
                        udp.Client.ReceiveBufferSize = DebugCommand.TransferReceiveBufferSize;
                        // init is set only when a socket was bound; on failure the catch logs and
                        // returns, and the outer finally still releases freeMng.
                        init = true;
                    }
                    catch( Exception e )
                    {
                        BesOutputLog.OutputStreamingEventLog( BesOutputLog.StringList( "<RES>BESStreamingServer.Streaming.Exception", e.Message ), false );
                        return;
                    }
                    finally
                    {
                        // Set on success and on failure alike, so whoever waits on initEvent is
                        // released either way and can then read init.
                        initEvent.Set();
                    }
                    #endregion

                    bool bPayload;
                    while( !stop )
                    {
                        try
                        {
                            if( nDropRTP != 0 )
                            {
                                #region 間引き検知動作
                                // Busy detection works as a stopwatch state machine. The first
                                // pass starts the stopwatch; after nDropStartInterval ms, counting
                                // begins at the next sequence number; after each nDropInterval ms
                                // window, the loss ratio is evaluated and the window restarts.
                                if( !stopwatch.IsRunning )
                                {
                                    stopwatch.Start();
                                }
                                else if( bStartCount == false )
                                {
                                    if( stopwatch.ElapsedMilliseconds > nDropStartInterval )
                                    {
                                        stopwatch.Reset();
                                        stopwatch.Start();
                                        // 間引き情報初期化
                                        bStartCount = true;
                                        // Sequence numbers wrap at 65535, so the window start
                                        // wraps to 0.
                                        nDropStartSeq = nLastSeq + 1;
                                        if( nDropStartSeq > 65535 ) nDropStartSeq = 0;
                                    }
                                }
                                else
                                {
                                    if( stopwatch.ElapsedMilliseconds > nDropInterval )
                                    {
                                        int CalcStartSeq = nDropStartSeq;
                                        int CalcLastSeq = nLastSeq;
                                        // Skips the evaluation when no packet has been released
                                        // since the window started, that is, when the start is
                                        // still last + 1.
                                        if( !( ( CalcStartSeq == 0 && CalcLastSeq == 65535 )
                                            || ( CalcStartSeq == CalcLastSeq + 1 ) ) )
                                        {

                                            int nTmp = nLastSeq;
                                            if( CalcLastSeq < CalcStartSeq )
                                            {
                                                nTmp += 65535;
                                            }
                                            // Expected packet count for the window; a wrapped
                                            // window adds 65535. Example: start 65530 and last 5
                                            // give 5 + 65535 - 65530 = 10.
                                            int nMaxCnt = nTmp - CalcStartSeq;

                                            if( nMaxCnt > 0 )
                                            {
                                                // Example: 30 counted losses over 100 expected gives
                                                // 0.3, which is above a 0.2 ratio, so busy turns on
                                                // and one notice is sent; every window over the
                                                // ratio reloads nOffCount.
                                                if( ( (double)nDropCount / (double)nMaxCnt ) > nDropRatio )
                                                {
                                                    nOffCount = DebugCommand.DropBusyOffCount;
                                                    if( !bSendBusy )
                                                    {	//ON
                                                        bSendBusy = true;
                                                        if( CanSendPacket() )
                                                        {
                                                            // The notice goes only to ipAddress and is skipped
                                                            // while CanSendPacket is false; bSendBusy changes
                                                            // either way, so that transition is not notified
                                                            // later.
                                                            SendBusyCommand( true, ipAddress );
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    if( bSendBusy )
                                                    {
                                                        // Below the ratio, busy is cleared only after
                                                        // nOffCount drops under 0; with DropBusyOffCount 2,
                                                        // that takes three low-loss windows in a row.
                                                        nOffCount--;
                                                        if( nOffCount < 0 )
                                                        {	//OFF
                                                            bSendBusy = false;
                                                            if( CanSendPacket() )
                                                            {
                                                                SendBusyCommand( false, ipAddress );
                                                            }
                                                        }
                                                    }

                                                }
                                            }
                                        }
                                        // 間引き情報クリア
                                        stopwatch.Reset();
                                        stopwatch.Start();
                                        // The window restarts whether or not it was evaluated.
                                        nDropCount = 0;
                                        nDropStartSeq = nLastSeq + 1;
                                        if( nDropStartSeq > 65535 ) nDropStartSeq = 0;
                                    }
                                }
                                #endregion
                            }
                            #region データ取得
                            // Polls instead of blocking in Receive, so the stop flag is checked
                            // again after each short sleep.
                            if( 0 >= udp.Available )
                            {
                                #region パフォーマンス改善コード
                                // timeBeginPeriod(1) and timeEndPeriod(1) bracket the 1 ms sleep;
                                // the same pattern follows every wait in this loop.
                                timeBeginPeriod( 1 );
                                Thread.Sleep( 1 );
                                timeEndPeriod( 1 );
                                #endregion
                                continue;
                            }
                            buffer = udp.Receive( ref endp );
                            if( buffer.Length == 0 )
                            {	// 正常ではない受信の保護処理
                                #region パフォーマンス改善コード
                                timeBeginPeriod( 1 );
                                Thread.Sleep( 1 );
                                timeEndPeriod( 1 );
                                #endregion
                                continue;
                            }
                            #endregion

                            if( nDropRTP != 0 )
                            {
                                #region RTPヘッダ解析
                                // Datagrams of 12 bytes or fewer, the fixed RTP header size, carry
                                // no payload and are dropped without being forwarded.
                                if( ( 12 ) >= buffer.Length ) continue;
                                bPayload = false;
                                // The low seven bits of byte 1 are the RTP payload type; only
                                // types 0x60 and 0x62 go through the buffer and the gap logic, and
                                // any other type is forwarded untouched.
                                if( ( buffer[1] & 0x7F ) == 0x60
                                    || ( buffer[1] & 0x7F ) == 0x62 )
                                {
                                    bPayload = true;
                                }
                                if( bPayload )
                                {
                                    #region ペイロード解析
                                    int nPayloadOffset;
                                    int nPayloadSeq = 0;
                                    bool isKeyFrame = false;
                                    bool bExt = false;
                                    bool isEndOfFrame = false;
                                    // Bit 0x10 of byte 0 is the RTP extension flag, which moves
                                    // the payload start further down.
                                    if( ( buffer[0] & 0x10 ) > 0 )
                                    {
                                        bExt = true;
                                    }
                                    //解析したSeqは途中で変えない
                                    nPayloadSeq = ( buffer[2] << 8 ) + buffer[3];

                                    // The buffer is created from the first payload packet;
                                    // non-payload packets that arrive before it are forwarded but
                                    // do not set nLastSeq.
                                    if (nLastSeq == -1)
                                    {
                                        //一番目のパケットでバッファを作成する
                                        sendPacketBuffer = new RTPPacketBuffer(isReorederingline, reorederingBufferSize, nPayloadSeq == 0 ? 65535 : nPayloadSeq - 1);
                                    }
                                    else if (!isReorederingline && nLastSeq + 1 != nPayloadSeq)
                                    {
                                        // Reached only without reordering, where the buffer
                                        // reports no loss; a step from 65535 to 0 counts as in
                                        // order.
                                        if (!(nLastSeq == 65535 && nPayloadSeq == 0))
                                        {	//パケットの抜け
                                            // From here on, payload packets are dropped until the
                                            // mode's end condition below is met.
                                            bGap = true;
                                            int nTmpSeq = nPayloadSeq;
                                            if (nTmpSeq < nLastSeq)
                                            {
                                                if (nLastSeq - nTmpSeq > 5000)
                                                {	// マイナスにSeqが変わった場合はクリップ
                                                    // A sequence far below the last one (more than 5000
                                                    // below) is taken as a wrap. Example: last 65530 and
                                                    // new 3 give 3 + 65535 - 65530 = 8 lost.
                                                    nTmpSeq += 65535;
                                                }
                                                else
                                                {	// 送れてきたのは”古いタイミング”のSeqですが、”推測”なのでパケット数を少なめに推定
                                                    // A sequence slightly below the last one is treated
                                                    // as a late packet, and its backward distance is
                                                    // counted as loss. Example: last 100 and new 95 give
                                                    // 105 - 100 = 5.
                                                    nTmpSeq = nLastSeq + Math.Abs(nLastSeq - nTmpSeq);
                                                }
                                            }
                                            // Forward jumps count directly: last 100 and new 104
                                            // add 4.
                                            nDropCount += (nTmpSeq - nLastSeq);
                                        }
                                    }

                                    int nPackGapCount = 0;
                                    // Put, then drain: the loop below runs once for each packet
                                    // the buffer releases, which may be none, one or several, and
                                    // each release replaces nPayloadSeq and buffer.
                                    sendPacketBuffer.Put(nPayloadSeq, buffer);

                                    while (sendPacketBuffer.Get(out nPayloadSeq, out buffer, out nPackGapCount))
                                    {
                                        // With reordering, loss comes from the buffer, and a
                                        // packet released after a skipped range starts a gap.
                                        if (nPackGapCount > 0)
                                        {
                                            bGap = true;
                                            nDropCount += nPackGapCount;
                                        }

                                        // Tracks the last released packet, which both the busy
                                        // window and the gap counting use.
                                        nLastSeq = nPayloadSeq;

                                        nPayloadOffset = 0;
                                        if (bExt)
                                        {
                                            // Bytes 14-15 give the extension length in 32-bit
                                            // words, so the payload starts at 16 + 4 × length; a
                                            // packet too short to hold that field is dropped.
                                            if ((16) >= buffer.Length) continue;
                                            int nExtLen = (buffer[14] << 8) + buffer[15];
                                            nExtLen *= 4;

                                            nPayloadOffset = 16 + nExtLen;
                                        }
                                        else
                                        {
                                            nPayloadOffset = 12;
                                        }
                                        // If the header fills the whole datagram, the frame checks
                                        // and the gap drop are skipped and the packet is
                                        // forwarded.
                                        if (nPayloadOffset < buffer.Length)
                                        {
                                            // IDRフレームかを確認する。
                                            // 最初にパケットが抜けたタイミングから、次のIDRパケットまでは送信しない
                                            // VSPSの後ろにくる非VCL-NALはIDR-NALの前に来ると想定。
                                            // VSPSの後ろにくる非VCL-NALがIDR-NALの後ろに来た場合は最初のIDR-NALまで送信する事になる
                                            if ((buffer[nPayloadOffset] & 0x60) == 0x60
                                                || (buffer[nPayloadOffset] & 0x20) == 0x20)
                                            {
                                                // Bit 0x20 of the first payload byte is set on this
                                                // branch; isEndOfFrame marks the branch, and NAL
                                                // type 7 in the low five bits also sets isKeyFrame.
                                                isEndOfFrame = true;
                                                if ((buffer[nPayloadOffset] & 0x1F) == 0x07)
                                                {
                                                    isKeyFrame = true;
                                                }
                                            }
                                            else if ((buffer[nPayloadOffset] & 0x1F) == 0x01)
                                            {	//通常に配信する際には、Iフレームも含まれてくる可能性がある
                                                // NAL type 1 with bit 0x20 clear sets only
                                                // isKeyFrame.
                                                isKeyFrame = true;
                                            }
                                            else if ((buffer[nPayloadOffset] & 0x1F) == 0x1C
                                                && (buffer[nPayloadOffset + 1] & 0x1F) == 0x01
                                                && (buffer[nPayloadOffset + 1] & 0x80) == 0x80)
                                            {	// フラグメンテーション・ユニットのスタート位置
                                                // Type 0x1C, when the next byte has the 0x80 bit set
                                                // and type 1, sets only isKeyFrame.
                                                isKeyFrame = true;
                                            }

                                            // フレーム欠損を行っている状態の場合
                                            if (bGap)
                                            {
                                                // Mode 1 ends the gap only on a packet that set both
                                                // flags, which is a type 7 NAL with bit 0x20 set.
                                                if (nDropRTP == 0x1)
                                                {	// IDRパケットのみ出力
                                                    if (isKeyFrame)
                                                    {
                                                        if (isEndOfFrame)
                                                        {
                                                            bGap = false;
                                                        }
                                                    }
                                                }
                                                else if (nDropRTP == 0x2)
                                                {
                                                    // Mode 2 ends the gap on any packet that set
                                                    // isKeyFrame; other nonzero modes never end a gap,
                                                    // so payload packets stay dropped after the first
                                                    // loss.
                                                    if (isKeyFrame)
                                                    {	// IDRパケットを含むので出力
                                                        bGap = false;
                                                    }
                                                }
                                            }
                                            // フレーム欠損を行っている状態
                                            if (bGap) continue;
                                        }
                                        // The packet that ends a gap is itself forwarded.
                                        sendBuffers.Add(buffer);
                                    }
                                    #endregion
                                }
                                else
                                {	//　プレイロード以外は通す。（動画のみではないので間引きは行わない）
                                    sendBuffers.Add(buffer);
                                }
                                #endregion
                            }
                            else
                            {	// オーディオ、メタデータ
                                sendBuffers.Add(buffer);
                            }
                            // The batch is sent while holding the lock on list, one packet at a
                            // time to every key.
                            lock (list)
                            {
                                for (int sendCount = 0; sendCount < sendBuffers.Count; sendCount++)
                                {
                                    buffer = sendBuffers[sendCount];

                                    #region　送信処理
                                    foreach (string ip in list.Keys)
                                    {
                                        try
                                        {
                                            if (CanSendPacket())
                                            {
                                                // Each key of list is a destination IP, and the
                                                // subclass's GetPort picks that client's video,
                                                // audio or meta port from its RequestElement;
                                                // CanSendPacket is checked on every send, so a
                                                // change in recording state takes effect mid-batch.
                                                freeMng.Send(buffer, buffer.Length, ip, GetPort((RequestElement)list[ip]));
                                            }
                                        }
                                        catch (Exception e)
                                        {
                                            // A failure for one client is logged, and the other
                                            // clients still receive the packet.
                                            BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", e.Message), false);
                                        }
                                    }

                                    #region パフォーマンス改善コード
                                    // A 1 ms pause after each packet paces output, so a batch of n
                                    // packets takes at least n ms.
                                    timeBeginPeriod(1);
                                    Thread.Sleep(1);
                                    timeEndPeriod(1);
                                    #endregion

                                    #endregion
                                }
                                // Cleared only after the whole batch was sent; packets added
                                // before an exception earlier in an iteration are sent on the next
                                // pass.
                                sendBuffers.Clear();
                            }
                        }
                        catch (Exception e)
                        {
                            // Any other exception in an iteration is logged with ipAddress, and
                            // the loop continues.
                            BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", e.Message + "(" + ipAddress + ")"), false);
                            #region パフォーマンス改善コード
                            timeBeginPeriod( 1 );
                            Thread.Sleep( 1 );
                            timeEndPeriod( 1 );
                            #endregion
                        }
                    }
                }
                catch
                {
                }
                finally
                {
                    if( udp != null )
                    {
                        udp.Close();
                    }
                    udp = null;
                    if( freeMng != null )
                    {
                        // The receive socket has been closed at this point; the sender goes to
                        // freeWk's worker for disposal when freeWk exists, and is otherwise
                        // disposed on this thread.
                        if( freeWk != null ) freeWk.AddFreeObject( freeMng );
                        else
                        {
                            freeMng.Dispose();
                            freeMng = null;
                        }
                    }
                }
            }
            #endregion

            /// <summary>
            /// ビジー状態をクライアントに送信する
            /// </summary>
            /// <param name="bBusy">ビジー中か</param>
            /// <param name="strIP">対象IP</param>
            protected void SendBusyCommand( bool bBusy, string strIP )
            {
                // Builds a TransferBusy event for strIP with notify, tcp and outLog all true, then
                // raises it through handler asynchronously so that the transfer loop does not wait
                // for delivery.
                EventHandlerArgs.ParamTransferBusy param = new EventHandlerArgs.ParamTransferBusy();
                param.busy = bBusy;
                EventHandlerArgs.Parameter p = new EventHandlerArgs.Parameter();
                p.type = EventHandlerArgs.EventType.TransferBusy;
                p.ipaddress = strIP;
                p.param = param;
                p.notify = true;
                p.tcp = true;
                p.outLog = true;
                // BeginInvoke is paired with EndNotifyCallback, which calls EndInvoke on the
                // handler passed as state.
                handler.BeginInvoke(
                    this,
                    new EventHandlerArgs( p ),
                    new AsyncCallback( EndNotifyCallback ),
                    handler
                );
            }

            protected void EndNotifyCallback( IAsyncResult ar )
            {
                try
                {
                    EventHandler handler = (EventHandler)ar.AsyncState;
                    // EndInvoke rethrows any exception from the handler, which is swallowed here;
                    // the bool result is discarded.
                    handler.EndInvoke( ar );
                }
                catch
                {
                }
            }

            protected bool CanSendPacket()
            {
                //録画中番組配信を行っていて、ステータスがON時にする必要がある
                if (this.OnlyWhileRec)
                {
                    // Returns false only when OnlyWhileRec is set and IsRecording is not;
                    // otherwise every send is allowed.
                    if (!IsRecording)
                    {
                            return false;
                    }
                }

                return true;
            }

            #region プロパティ

            /// <summary>
            /// 録画中のみ配信するを取得/設定
            /// </summary>
            public bool OnlyWhileRec
            {
                get
                {
                    // Backed by isOnlyWhileRec and read by CanSendPacket before every send and
                    // busy notice.
                    return this.isOnlyWhileRec;
                }
                set
                {
                    this.isOnlyWhileRec = value;
                }
            }

            /// <summary>
            /// 録画中を取得/設定　録画中番組配信を行っていて、ステータスがON時にする必要がある
            /// </summary>
            public bool IsRecording
            {
                get
                {
                    // Read by CanSendPacket together with OnlyWhileRec.
                    return this.isRecording;
                }
                set
                {
                    this.isRecording = value;
                }
            }

            #endregion

        }
        #endregion

        #region TransferDataVideoクラス
        /// <summary>
        /// ビデオ用転送処理クラス
        /// </summary>
        protected class TransferDataVideo : TransferDataBase
		{
            protected override int GetPort( RequestElement guest )
            {
                // Clients receive video on the VideoPort of their RequestElement.
                return guest.VideoPort;
            }

            protected override TransType GetTransType()
            {
                // Makes Transfer bind its port with SearchVideoPort; RTP parsing runs when
                // DropIDRMode is nonzero.
                return TransType.Video;
            }
        }
        #endregion

        #region TransferDataAudioクラス
        /// <summary>
        /// オーディオ用転送処理クラス
        /// </summary>
        protected class TransferDataAudio : TransferDataBase
		{
            protected override int GetPort( RequestElement guest )
            {
                // Audio goes to the client's AudioPort.
                return guest.AudioPort;
            }

            protected override TransType GetTransType()
            {
                // Audio forces nDropRTP to 0 in Transfer, so its datagrams are forwarded unparsed.
                return TransType.Audio;
            }
        }
        #endregion

        #region TransferDataMetaクラス
        /// <summary>
        /// メタデータ用転送処理クラス
        /// </summary>
        protected class TransferDataMeta : TransferDataBase
        {
            protected override int GetPort( RequestElement guest )
            {
                // Metadata goes to the client's MetaPort.
                return guest.MetaPort;
            }

            protected override TransType GetTransType()
            {
                // Like audio, metadata forces nDropRTP to 0 and binds its port with
                // SearchMetaPort.
                return TransType.Meta;
            }
        }
        #endregion

        #region SearchUdpPortクラス
        /// <summary>
        /// UDPポートを検索するクラス
        /// </summary>
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
        protected class SearchUdpPort
        {
            /// <summary>
            /// Bounds applied by Initialize: configured minimums are raised to 1024 and maximums
            /// lowered to 65535.
            /// </summary>
            protected const int portMin = 1024;
            protected const int portMax = 65535;

            /// <summary>
            /// Static, so every transfer of one type shares a single search position; portVideo
            /// holds the last port found and is where a search without init resumes.
            /// </summary>
            protected static int portVideo = 0;
            protected static int portAudio = 0;
            protected static int portVideoMin = 0;
            protected static int portAudioMin = 0;
            protected static int portVideoMax = 0;
            protected static int portAudioMax = 0;
            /// <summary>
            /// One lock per media type, so a search for one type does not block the others.
            /// </summary>
            protected static object objLockV = new object();
            protected static object objLockA = new object();

            protected static int portMeta = 0;
            protected static int portMetaMin = 0;
            protected static int portMetaMax = 0;
            protected static object objLockM = new object();

            /// <summary>
            /// Until this runs, every minimum and maximum is 0; it clamps each range and resets
            /// each search position to its minimum.
            /// </summary>
            public static void Initialize( int portVideoMin, int portAudioMin,
                                           int portVideoMax, int portAudioMax,
                                           int portMetaMin, int portMetaMax )
            {
                if( portVideoMin < portMin ) portVideoMin = portMin;
                if( portAudioMin < portMin ) portAudioMin = portMin;
                if( portVideoMax > portMax ) portVideoMax = portMax;
                if( portAudioMax > portMax ) portAudioMax = portMax;

                if( portMetaMin < portMin ) portMetaMin = portMin;
                if( portMetaMax > portMax ) portMetaMax = portMax;

                SearchUdpPort.portVideo = portVideoMin;
                SearchUdpPort.portAudio = portAudioMin;
                SearchUdpPort.portVideoMin = portVideoMin;
                SearchUdpPort.portAudioMin = portAudioMin;
                SearchUdpPort.portVideoMax = portVideoMax;
                SearchUdpPort.portAudioMax = portAudioMax;

                SearchUdpPort.portMeta = portMetaMin;
                SearchUdpPort.portMetaMin = portMetaMin;
                SearchUdpPort.portMetaMax = portMetaMax;
            }

            /// <summary>
            /// Stores a new search position clamped into [portVideoMin, portVideoMax]; there is no
            /// getter.
            /// </summary>
            public static int VideoPort
            {
                set
                {
                    lock( objLockV )
                    {
                        portVideo = value;
                        if( portVideo < portVideoMin )
                        {
                            portVideo = portVideoMin;
                        }
                        else if( portVideo > portVideoMax )
                        {
                            portVideo = portVideoMax;
                        }
                    }
                }
            }

            /// <summary>
            /// The same clamping, applied to the audio range.
            /// </summary>
            public static int AudioPort
            {
                set
                {
                    lock( objLockA )
                    {
                        portAudio = value;
                        if( portAudio < portAudioMin )
                        {
                            portAudio = portAudioMin;
                        }
                        else if( portAudio > portAudioMax )
                        {
                            portAudio = portAudioMax;
                        }
                    }
                }
            }

            /// <summary>
            /// Finds and binds the next free video port, starting at the minimum when init is true.
            /// The caller owns the socket returned in udp, which is null when no port in the range
            /// could be bound; in that case the minimum is returned.
            /// </summary>
            public static int SearchVideoPort( bool init, out UdpClient udp )
            {
                lock( objLockV )
                {
                    if( init ) portVideo = portVideoMin;
                    portVideo = GetPort( portVideo, portVideoMin, portVideoMax, out udp );
                    return portVideo;
                }
            }

            public static int SearchAudioPort( bool init, out UdpClient udp )
            {
                lock( objLockA )
                {
                    if( init ) portAudio = portAudioMin;
                    portAudio = GetPort( portAudio, portAudioMin, portAudioMax, out udp );
                    return portAudio;
                }
            }

            /// <summary>
            /// Runs the same search but closes the socket at once, so only the port number comes
            /// back and the port is not held.
            /// </summary>
            public static int GetVideoPort( bool init )
            {
                lock( objLockV )
                {
                    if( init ) portVideo = portVideoMin;
                    UdpClient udp = null;
                    portVideo = GetPort( portVideo, portVideoMin, portVideoMax, out udp );
                    if( udp != null )
                    {
                        udp.Close();
                        udp = null;
                    }
                    return portVideo;
                }
            }

            public static int GetAudioPort( bool init )
            {
                lock( objLockA )
                {
                    if( init ) portAudio = portAudioMin;
                    UdpClient udp = null;
                    portAudio = GetPort( portAudio, portAudioMin, portAudioMax, out udp );
                    if( udp != null )
                    {
                        udp.Close();
                        udp = null;
                    }
                    return portAudio;
                }
            }

            /// <summary>
            /// The same clamping, applied to the metadata range.
            /// </summary>
            public static int MetaPort
            {
                set
                {
                    lock( objLockM )
                    {
                        portMeta = value;

                        if( portMeta < portMetaMin )
                        {
                            portMeta = portMetaMin;
                        }
                        else if( portMeta > portMetaMax )
                        {
                            portMeta = portMetaMax;
                        }
                    }
                }
            }

            /// <summary>
            /// Metadata counterpart of SearchVideoPort; the caller owns the returned socket.
            /// </summary>
            public static int SearchMetaPort( bool init, out UdpClient udp )
            {
                lock( objLockM )
                {
                    if( init ) portMeta = portMetaMin;
                    portMeta = GetPort( portMeta, portMetaMin, portMetaMax, out udp );
                    return portMeta;
                }
            }

            public static int GetMetaPort( bool init )
            {
                lock( objLockM )
                {
                    if( init ) portMeta = portMetaMin;
                    UdpClient udp = null;
                    portMeta = GetPort( portMeta, portMetaMin, portMetaMax, out udp );
                    if( udp != null )
                    {
                        udp.Close();
                        udp = null;
                    }
                    return portMeta;
                }
            }

            /// <summary>
            /// Tries to bind from port upward, wrapping from portMax to portMin, until a bind
            /// succeeds or the search returns to its start. Example: port 65534 in the range
            /// 1024–65535 tries 65534, 65535, 1024, 1025 and so on. If nothing binds, the exception
            /// thrown at the end is caught and portMin is returned with udp null. The parameters
            /// hide the portMin and portMax constants.
            /// </summary>
            public static int GetPort( int port, int portMin, int portMax, out UdpClient udp )
            {
                udp = null;
                try
                {
                    int pPort = port;
                    do
                    {
                        try
                        {
                            udp = new UdpClient( port );
                            break;
                        }
                        catch
                        {
                        }
                        port++;
                        if( port > portMax ) port = portMin;
                    }
                    while( port != pPort );

                    if( udp == null ) throw new Exception( "Cannot search port." );

                    return port;
                }
                catch
                {
                    if( udp != null )
                    {
                        udp.Close();
                        udp = null;
                    }
                    return portMin;
                }
            }
        }
        #endregion

        #region イベント

        #region EventHandlerメソッド

        /// <summary>
        /// Type of handler, which SendBusyCommand raises asynchronously; EndNotifyCallback does not
        /// read the bool it returns.
        /// </summary>
        protected delegate bool EventHandler( object sender, EventHandlerArgs e );

        #endregion

        #endregion

        #region SendCompleteHandlerメソッド
        /// <summary>
        /// Callback type that receives SendCompleteHandlerArgs.
        /// </summary>
        protected delegate void SendCompleteHandler( SendCompleteHandlerArgs args );
        #endregion
    }
}
