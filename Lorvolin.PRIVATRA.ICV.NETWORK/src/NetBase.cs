/*
 * Sends and receives serialized SendDataPack objects and files over one connection, with TCP and
 * UDP variants; subclasses supply the socket, stream and connection state. Each TCP send takes
 * waitEvent without blocking and writes a 4-byte marker if encrypting. It then writes a fixID
 * header giving a block's total size, followed by fixNextID-headed chunks of at most sendUnitSize
 * bytes; a pack block may be followed by a file block. ReceiveThread reverses this with a
 * three-phase state machine that reads the marker, then a header, then the chunk payload. It fills
 * a MemoryStream or a temp file and raises RecHandler when a block is complete. The shared flags
 * sendCancel and backProc stop the loops, and Close stops the background threads before it clears
 * the handlers.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Runtime.InteropServices;
using System.Reflection;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;
using Lorvolin.PRIVATRA.ICV.NETWORK.Local;
using ICVNetworkSDK.Modules;
using Lorvolin.PRIVATRA.ICV.Utility;
using Lorvolin.PRIVATRA.ICV.Encryptions;

namespace Lorvolin.PRIVATRA.ICV.NETWORK
{
	namespace Base
	{
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
        internal abstract class NetBase : BesDisprsable
		{
            public enum ReceiveStatus : Int16
            {
                Nothing = 0,
                PlainText = 1,
                Encrypt = 2
            }
            /// <summary>
            /// Used only for paths that start with "http": first to ask for the length of the
            /// source, then as the operation handed to ActXStream.Open when the data is read.
            /// </summary>
            public ActXStreamOperationDelegate ActXStreamOperation;
            /// <summary>
            /// Values 1 to 12 follow the numbering of the dwState field in the Windows TCP table.
            /// Error and Nothing are results of getTcpStatus itself: Error when the table cannot be
            /// read, Nothing when no row matches.
            /// </summary>
            public enum tcpRowDwState : Int16
            {
                Error = -1,
                Nothing = 0,
                Closed = 1,
                Listen = 2,
                SynSent = 3,
                SynRcvd = 4,
                Estab = 5,
                FinWait1 = 6,
                FinWait2 = 7,
                CloseWait = 8,
                Closing = 9,
                LastAck = 10,
                TimeWait = 11,
                DeleteTcb = 12,
            }

            /// <summary>
            /// Called twice by getTcpStatus: once with a null buffer so that pdwSize receives the
            /// needed byte count, then with a buffer of that size. bOrder true asks for a sorted
            /// table.
            /// </summary>
            [DllImport("iphlpapi.dll", CharSet = CharSet.Auto)]
            public static extern int GetTcpTable(IntPtr pTcpTable, ref int pdwSize, bool bOrder);

            /// <summary>
            /// Win32 codes that GetTcpTable can return; the code only compares against NoError.
            /// </summary>
            private enum getTableStatus : short
            {
                NoError = 0,
                NotSupported = 50,
                InvalidParameter = 87,
                InsufficientBuffer = 112
            }
            /// <summary>
            /// Matches one native TCP row: five 32-bit values, 20 bytes in all. Ports sit in
            /// network byte order in the low 16 bits, which is why getPortNumber swaps them.
            /// </summary>
            [StructLayout(LayoutKind.Sequential)]
            private struct MIB_TCPROW
            {
                public int dwState;
                public int dwLocalAddr;
                public int dwLocalPort;
                public int dwRemoteAddr;
                public int dwRemotePort;
            }

            /// <summary>
            /// BitConverter gives 4 bytes for an int, so the encryption marker that prefixes an
            /// encrypted send or datagram is 4 bytes long.
            /// </summary>
            protected static int encryptHeaderSize = BitConverter.GetBytes(fixEncryptID).Length;
            /// <summary>
            /// Compared with the ErrorCode of a SocketException wrapped as InnerException; a match
            /// only suppresses logging and does not change the returned error.
            /// </summary>
            private static int socketsConnectionError = 10053;
            /// <summary>
            /// Stores only the target host and port; it opens no socket, because GetSocket and
            /// GetNetworkStream come from the subclass.
            /// </summary>
            public NetBase(string hostName, int portNum)
			{
				Host = hostName;
				Port = portNum;
			}

			/// <summary>
			/// Resets the progress percentages and byte counts for both directions. transferRate is
			/// left alone because the send and receive code reset it themselves.
			/// </summary>
			public void ClearPrg()
			{
				sendPrg = 0;
				sendingSize = 0;
				recPrg = 0;
				recvingSize = 0;
			}

			/// <summary>
			/// True means tempPath is used as a folder, and each received file gets a random name
			/// inside it. False means tempPath is a full file path that received data is appended
			/// to. For example, "C:\\rcv\\" gives true and "C:\\rcv\\a.dat" gives false; null or
			/// empty also gives true.
			/// </summary>
			public bool IsSetFolder()
			{
				if(string.IsNullOrEmpty(tempPath) || (0 < tempPath.Length && tempPath.Length-1 == tempPath.LastIndexOf("\\")))
				{
					return true;
				}
				return false;
			}

			/// <summary>
			/// Shutdown order matters: stop the background sender, take waitEvent so no foreground
			/// send is mid-write, end the receive loop, release user waiters, remove an empty temp
			/// file, and only then drop the handlers so no callback fires afterwards.
			/// </summary>
			protected void Close()
			{
				if(null != backSendThread && backSendThread.IsAlive)
				{
					int cnt = 0;
					// sendCancel is set again on each pass because SendDataToClient clears it when
					// it starts. A cancel that lands before the send begins would otherwise be
					// lost. The loop waits at most 40 one-second joins before aborting the thread.
					do
					{
						sendCancel = true;
						cnt++;
					}
					while( ! backSendThread.Join(1000) && cnt < 40);
					if(backSendThread.IsAlive)
					{
						backSendThread.Abort();
					}
					backSendThread = null;
				}

				// Taking the auto-reset event shows that no send still holds the socket, and Set
				// hands it back for later callers. If nothing releases it within 5 seconds the
				// code goes on without it.
				if(waitEvent.WaitOne(5000, false))
				{
					waitEvent.Set();
				}

				// Both ReceiveThread overloads loop only while backProc is true, so clearing it
				// ends them at their next check; the join then waits up to 20 seconds.
				backProc = false;
				if(null != backThread && backThread.IsAlive)
				{
					if( ! backThread.Join(20000))
					{
						BesOutputLog.OutputError("thread end failure 2");
					}
				}

				// The IsClosed check keeps a second Close call from touching a handle that is
				// already closed. Waiters are released with Set before the handle is closed.
				if(null != UserWaitEvent && !UserWaitEvent.SafeWaitHandle.IsClosed)
				{
					if(! UserWaitEvent.WaitOne(0))
					{
						UserWaitEvent.Set();
					}
					UserWaitEvent.Close();
				}

				// TempFile and TempPath both read the tempPath field, so the path that is checked
				// and the path that is deleted are the same. The file is removed only when its
				// length is 0.
				if(DelFile && !string.IsNullOrEmpty(TempFile) && File.Exists(TempFile))
				{
					FileStream fs = null;
					try
					{
						fs = File.Open(TempFile, FileMode.Open);
						// The stream is closed before File.Delete, since an open handle on the
						// same file would make the delete fail on Windows.
						int isEmpty = (0 == fs.Length) ? 1 : 0;
						fs.Close();
						fs.Dispose();
						if(0 != isEmpty)
						{
							File.Delete(TempPath);
						}
					}
					catch(Exception e)
					{
						BesOutputLog.OutputError(e.Message);
					}
					finally
					{
						if(null != fs)
						{
							try
							{
								fs.Close();
								fs.Dispose();
							}
							catch
							{
								//何もしない。
							}
							fs = null;
						}
					}
				}

				// Clearing the handlers last means any thread still finishing after the joins
				// finds no handler to call.
				RecHandler = null;
				ResultHandler = null;
				SendHandler = null;
				return;
			}

			/// <summary>
			/// Only forwards to the base class and always reports true; it does not call Close.
			/// </summary>
			protected override bool Dispose(bool disposing)
			{
				base.Dispose(disposing);
				return true;
			}

            /// <summary>
            /// Sends a whole pack as one UDP datagram through a UdpClient that is created for this
            /// call and closed in finally. The datagram holds an optional 4-byte encryption marker,
            /// then a SendDatagramHeader whose Save also serializes the pack into the buffer.
            /// </summary>
            protected NTErrorID SendDatagramToClient(ref SendDataPack data, IPEndPoint endPoint)
            {
                bool sendFlag = false;
                UdpClient sender = null;
                try
                {
                    // An explicit UseEncrypt value wins; when it is null the subclass decides
                    // through IsRequiredEncrypt, which is false in this base class.
                    bool encrypt = (this.UseEncrypt.HasValue) ? this.UseEncrypt.Value : this.IsRequiredEncrypt();
                    SendDatagramHeader sendHeader = new SendDatagramHeader(encrypt);
                    Byte[] bin = null;

                    // The UdpClient constructor that takes a host and port connects the socket to
                    // that endpoint, so Send needs no address and the local endpoint is bound by
                    // the time it is read.
                    sender = new UdpClient(endPoint.Address.ToString(), endPoint.Port);
                    sender.DontFragment = false;
                    sender.EnableBroadcast = true;
                    // Set before Save so that the sender's local endpoint is serialized inside the
                    // pack the receiver gets.
                    data.HostEndPoint = sender.Client.LocalEndPoint;
                    sendHeader.id = fixID;
                    sendHeader.size = 0;
                    // With no DataObject the header carries no pack, Save writes size 0, and the
                    // UDP receiver treats the datagram as empty and drains its queue.
                    sendHeader.obj = (null == data.DataObject) ? null : data;
                    sendHeader.Save(out bin);
                    // Failures before this point, while building the header or serializing the
                    // pack, also go to the event log. Failures in Send only write the error log.
                    sendFlag = true;

                    if (encrypt)
                    {
                        byte[] encryptFlag = BitConverter.GetBytes(fixEncryptID);
                        using (MemoryStream mem = new MemoryStream())
                        {
                            mem.Write(encryptFlag, 0, encryptFlag.Length);
                            mem.Write(bin, 0, bin.Length);
                            mem.Flush();
                            bin = mem.ToArray();
                        }
                    }

                    sender.Send(bin, bin.Length);
                    // Pauses UdpSleep milliseconds (100 by default) after every datagram, which
                    // spaces out back-to-back sends.
                    Thread.Sleep(UdpSleep);
                }
                catch(Exception e)
                {
                    if(!sendFlag)
                    {
                        BesOutputLog.OutputNetworkEventLog(
                            BesOutputLog.StringList(
                                BesOutputLog.StringFormat("<RES>BESBaseNetworkClass.SendDataError.Common", endPoint.ToString()),
                                e.Message),
                            false);
                    }
                    BesOutputLog.OutputError(e.Message);
                    return NTErrorID.ErrorNetWriteErr;
                }
                finally
                {
                    if(null != sender)
                    {
                        sender.Close();
                        sender = null;
                    }
                }
                return NTErrorID.ErrorSuccess;
            }

            /// <summary>
            /// On the wire: optional marker, then a fixID header for the serialized pack and its
            /// fixNextID chunks. If a file is attached, a second fixID header follows, then the
            /// file's chunks. The pack header's nextFile flag tells the receiver that a file block
            /// follows.
            /// </summary>
            protected NTErrorID SendDataToClient(ref SendDataPack data, bool system)
			{
				string name = Host;
				// The attached file is checked before the socket is touched. An "http" path asks
				// ActXStreamOperation for its length; any other path uses FileInfo.
				if(data.FilePath != null)
				{
					try
					{
						object source = null;
						long fileLength = 0;
						if(data.FilePath.StartsWith("http"))
						{
							if(null != ActXStreamOperation)
							{
								ActXStreamOperationParam param = new ActXStreamOperationParam(ActXStreamOperationKind.Length, data.FilePath);
								if(ActXStreamOperation(param))
								{
									fileLength = param.Length;
								}
							}
							source = ActXStreamOperation;
						}
						else
						{
							FileInfo info = new FileInfo(data.FilePath);
							if(null != info)
							{
								fileLength = info.Length;
							}
							source = info;
						}
						// Fails when there is no source or nothing is left after DataOffset. For
						// example, length 1000 with offset 1000 leaves 0 bytes and gives
						// ErrorFileRead.
						if(null == source || 0 >= fileLength - data.DataOffset)
						{
							return NTErrorID.ErrorFileRead;
						}
					}
					catch
					{
						return NTErrorID.ErrorFileRead;
					}
				}
				NetworkStream sock = GetNetworkStream();
				// waitEvent starts signalled and auto-resets, so WaitOne(0) claims the writer
				// without blocking. A second concurrent send finds it taken and returns
				// ErrorNetWrite at once. From here on every exit has to Set it again.
				if(! waitEvent.WaitOne(0, false))
				{
					BesOutputLog.OutputNetworkEventLog(
						BesOutputLog.StringFormat("<RES>BESBaseNetworkClass.SendDataError.SocketBusy", name),
						false);
					BesOutputLog.OutputError("Socket is busy");
					return NTErrorID.ErrorNetWrite;
				}
				if(null == sock || ! sock.CanWrite)
				{
					BesOutputLog.OutputNetworkEventLog("<RES>BESBaseNetworkClass.SendDataError.CannotWrite", false);
					BesOutputLog.OutputError("Socket can write is false");
					// This early return sits outside the try, so it releases waitEvent itself
					// instead of relying on finally.
					waitEvent.Set();
					return NTErrorID.ErrorNetWrite;
				}

				sendCancel = false;
				sendPrg = 0;
				sendingSize = 0;
                // -1 stands for "no rate measured yet" and is restored in finally, so TransferRate
                // reads -1 whenever no send is running.
                transferRate = -1;

                bool encrypt = (this.UseEncrypt.HasValue) ? this.UseEncrypt.Value : this.IsRequiredEncrypt();
                SendDataHeader sendHeader = new SendDataHeader(encrypt);
                Stream st = null;
				MemoryStream memStream = null;
				long position = 0;
				int readSize = 0;
				long sendSize = 0;
				
				try
				{
					// Filled in before dataSerialize so that the local endpoint travels inside the
					// serialized pack.
					data.HostEndPoint = EndPoint;

					// Set up
					sendHeader.sizeData = 0;
					sendHeader.fileFlag = ( data.FilePath == null ) ? false : true;
					sendHeader.system = system;
					if(sendHeader.fileFlag)
					{
						string fileName = data.FilePath;
						if(data.FilePath != null && data.FilePath.StartsWith("http"))
						{
							st = ActXStream.Open(fileName, ActXStreamOperation);
						}
						else
						{
							st = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
						}
						// Positions the file so that only bytes from DataOffset onward are sent.
						if(0 < data.DataOffset)
						{
							st.Seek(data.DataOffset, SeekOrigin.Begin);
						}
					}

					// Open return data
					memStream = new MemoryStream();
					// With no DataObject the memory stream stays empty, so the pack header goes
					// out with sizeData 0 and the chunk loop below does not run.
					if(null != data.DataObject)
					{
						dataSerialize(ref data, encrypt, ref memStream);
					}
					// The marker is written once per call, before every header, and the receiver
					// expects it again at the start of each send. Plain sends write nothing here.
					if(encrypt)
					{
						byte[] encryptFlag = BitConverter.GetBytes(fixEncryptID);
						sock.Write(encryptFlag, 0, encryptFlag.Length);
					}
					if(!sendCancel)
					{
						Byte[] bin = null;

						if(null != memStream)
						{
							// ReturnData Send
							sendHeader.id = fixID;
							sendHeader.sizeData = memStream.Length;
							// True when a file block follows, so the receiver keeps the
							// deserialized pack and pairs it with that file.
							sendHeader.nextFile = (st != null);
							
							sendHeader.Save(out bin);

							// Size is the fixed header length: 15 bytes in plain mode, or the
							// encrypted length of 23 bytes of fields when encrypting.
							sock.Write(bin, 0, (int)sendHeader.Size);
							sendSize       = sendHeader.sizeData;
							readSize       = 0;
							byte[] wbuf    = new byte[sendUnitSize];
							position       = 0;
							// Each chunk is its own fixNextID header carrying the chunk length,
							// followed by that many bytes. For example, a 120 KiB pack goes out as
							// chunks of 50, 50 and 20 KiB.
							while(! sendCancel && position < sendSize)
							{
								readSize = memStream.Read(wbuf, 0, sendUnitSize);
								if(0 != readSize)
								{
									// Serialize data Send
									sendHeader.id       = fixNextID;
									sendHeader.sizeData = readSize;
									sendHeader.Save(out bin);
									sock.Write(bin, 0, (int)sendHeader.Size);
									sock.Write(wbuf, 0, readSize);
								}
								position += (long)readSize;
								// A short read means the memory stream is used up. When a file
								// follows, the percentage is left to the file loop, so the pack
								// does not briefly show 100.
								if(readSize < sendUnitSize)
								{
									if(sendHeader.nextFile)
									{
										break;
									}
									else
									{
										SendPrg = 100;
										this.SendSize = position;
										break;
									}
								}
								// For a pack of exactly 100 KiB, both reads are full and the loop
								// ends on position == sendSize; this line has already set 100
								// percent by then.
								if(! sendHeader.nextFile)
								{
									SendPrg = (int)(position*100 / sendSize);
									this.SendSize = position;
								}
								Thread.Sleep(0);
							}
						}

						if(! sendCancel && null != st)
						{
							// FileData Send
							sendHeader.id = fixID;
							// DataEndPos is honoured only when it lies after DataOffset and before
							// the end of the file. For example, length 1000, offset 200 and end
							// 600 send 400 bytes; end 0 sends 800.
							if(data.DataEndPos > data.DataOffset && st.Length > data.DataEndPos)
							{
								sendHeader.sizeData = data.DataEndPos - data.DataOffset;
							}
							else
							{
								sendHeader.sizeData = st.Length - data.DataOffset;
							}
							sendHeader.nextFile = false;
							
							sendHeader.Save(out bin);

							sock.Write(bin, 0, (int)sendHeader.Size);
							sendSize = sendHeader.sizeData;
							readSize = 0;
                            System.Int32 calcStartTime = Environment.TickCount;
                            byte[] wbuf = new byte[sendUnitSize];
							position = 0;
							while(! sendCancel && position < sendSize)
							{
								// Each read is capped at the bytes still owed, so a range that
								// ends at DataEndPos never sends past it.
								readSize = st.Read(wbuf, 0, (int)Math.Min((long)sendUnitSize, sendSize - position));
								if(0 != readSize)
								{
									// FileData Send
									sendHeader.id       = fixNextID;
									sendHeader.sizeData = readSize;
									sendHeader.Save(out bin);
									sock.Write(bin, 0, (int)sendHeader.Size);
									sock.Write(wbuf, 0, readSize);
									position += (long)readSize;
                                    // unchecked keeps the subtraction right when TickCount wraps,
                                    // and the > 0 test avoids dividing by zero during the first
                                    // millisecond. The rate is cumulative bytes per second: 500000
                                    // bytes after 250 ms gives 2000000.
                                    System.Int32 calcSpan = unchecked(Environment.TickCount - calcStartTime);
                                    if(calcSpan > 0)
                                    {
                                        this.transferRate = (int)(position * 1000 / calcSpan);
                                    }
                                }
								// A short chunk is the last one. A file whose length is an exact
								// multiple of sendUnitSize ends through the while condition
								// instead.
								if(readSize < sendUnitSize)
								{
									SendPrg = 100;
									this.SendSize = position;
									break;
								}
								// Writes the field directly, skipping the clamp in SendPrg;
								// position never exceeds sendSize here, so the value stays within
								// 0 to 100.
								sendPrg = (int)(position*100 / sendSize);
								this.SendSize = position;
								Thread.Sleep(0);
							}
						}
					}
					
					sock.Flush();
				}
				catch(Exception e)
				{
					// A connection aborted by the host (10053) is not logged
					if(null == e.InnerException || !(e.InnerException is SocketException) || ((SocketException)e.InnerException).ErrorCode != socketsConnectionError)
					{
						BesOutputLog.OutputNetworkEventLog(
							BesOutputLog.StringList(
								BesOutputLog.StringFormat("<RES>BESBaseNetworkClass.SendDataError.Common", name),
								e.Message),
							false);
						BesOutputLog.OutputError(e.Message);
					}
					return NTErrorID.ErrorNetWriteErr;
				}
				finally
				{
					if(memStream != null)
					{
						try
						{
							memStream.Close();
							memStream.Dispose();
						}
						catch
						{
						}
					}
					if(st != null)
					{
						try
						{
							st.Close();
							st.Dispose();
						}
						catch
						{
						}
					}

					// Runs on success, cancel and exception alike, so the writer is always
					// released once the try has been entered.
					waitEvent.Set();
                    transferRate = -1;
				}

				// A cancelled send reports ErrorSuccessCancel even if part of the data has already
				// gone out.
				if( ! sendCancel )
				{
					return NTErrorID.ErrorSuccess;
				}
				else
				{
					return NTErrorID.ErrorSuccessCancel;
				}
			}

			/// <summary>
			/// Only one background send may run at a time. A second request while the thread is
			/// alive returns ErrorSuccessAlready, and the thread and the result handler are left as
			/// they are.
			/// </summary>
			protected NTErrorID SendDataToClientBG(ref SendDataPack data, SendResultHandler handler)
			{
				if(null != backSendThread && backSendThread.IsAlive)
				{
					return NTErrorID.ErrorSuccessAlready;
				}
				backSendThread = null;
				backSendThread = new Thread(new ParameterizedThreadStart(SendThread));
				backSendThread.Name = "Send Thread (NetBase)";
				backSendThread.IsBackground = true;
				// ResultHandler is a shared field that SendThread reads when the send ends, so it
				// is stored before the thread starts.
				ResultHandler = handler;

				sendCancel = false;
				backSendThread.Start(data);

				return NTErrorID.ErrorSuccess;
			}

			/// <summary>
			/// Runs on the background thread and always sends a non-system pack. The result goes to
			/// the handler through BeginInvoke, so a slow handler does not hold this thread.
			/// </summary>
			protected void SendThread(object data)
			{
				SendDataPack sd = (SendDataPack)data;
				NTErrorID ret = SendDataToClient(ref sd, false);

				if(null != ResultHandler)
				{
					SendResultArgs args = new SendResultArgs(ret, IsTcp);
					ResultHandler.BeginInvoke(this, args, new AsyncCallback(EndSendThread), ResultHandler);
				}
			}
		
			/// <summary>
			/// Completes the asynchronous call; any exception thrown by the handler surfaces in
			/// EndInvoke and is discarded.
			/// </summary>
			protected void EndSendThread(IAsyncResult ar)
			{
				try
				{
					SendResultHandler handler = (SendResultHandler)ar.AsyncState;
					handler.EndInvoke(ar);
				}
				catch {}
			}

            /// <summary>
            /// Sends caller-produced data of a declared length. One fixID header with fileFlag set
            /// announces datasize bytes; then the handler is called repeatedly, and each buffer it
            /// fills goes out as a fixNextID chunk until datasize bytes have been sent.
            /// </summary>
            protected NTErrorID SendStreamDataToClient(long datasize, SendDataHandler handler)
            {
				string name = this.Host;
                int timeout = 20000;

                NetworkStream sock = this.GetNetworkStream();
                if(! waitEvent.WaitOne(0, false))
                {
                    BesOutputLog.OutputNetworkEventLog(
                        BesOutputLog.StringFormat("<RES>BESBaseNetworkClass.SendDataError.SocketBusy", name), false);
                    BesOutputLog.OutputError("Socket is busy");
                    return NTErrorID.ErrorNetWrite;
                }
                if(null == sock || !sock.CanWrite)
                {
                    BesOutputLog.OutputNetworkEventLog("<RES>BESBaseNetworkClass.SendDataError.CannotWrite", false);
                    BesOutputLog.OutputError("Socket can write is false");
                    waitEvent.Set();
                    return NTErrorID.ErrorNetWrite;
                }

				this.sendCancel = false;
				this.sendPrg = 0;
				this.sendingSize = 0;
                this.transferRate = -1;

                bool encrypt = (this.UseEncrypt.HasValue) ? this.UseEncrypt.Value : this.IsRequiredEncrypt();
                SendDataHeader sendHeader = new SendDataHeader(encrypt);
                Stream st = null;
                long position = 0;
                long sendSize = 0;
                bool timeoutFlag = false;

                try
                {
                    // Set up
                    sendHeader.id = fixID;
                    sendHeader.sizeData = datasize;
                    sendHeader.fileFlag = true;
                    sendHeader.system = false;

                    byte[] bin;
                    sendHeader.Save(out bin);
                    // The marker goes out before the header bytes, which Save has already built;
                    // on the wire this is the same order as in SendDataToClient.
                    if(encrypt)
                    {
                        byte[] encryptFlag = BitConverter.GetBytes(fixEncryptID);
                        sock.Write(encryptFlag, 0, encryptFlag.Length);
                    }
                    sock.Write(bin, 0, (int)sendHeader.Size);
                    byte[] wbuf = new byte[this.sendUnitSize];

					// The handler fills the buffer held by this args object and reports the filled
					// length in BufferAvailable.
					SendDataArgs args = new SendDataArgs(wbuf, sendUnitSize);

                    sendSize = sendHeader.sizeData;
                    position = 0;
                    System.Int32 calcStartTime = Environment.TickCount;

                    System.Diagnostics.Stopwatch stopWatch = System.Diagnostics.Stopwatch.StartNew();

                    // The stopwatch measures the current run of empty fills. A fill with data
                    // stops it; the first empty fill after that restarts it; and an empty fill
                    // once more than 20000 ms have passed ends the loop with a timeout. The watch
                    // is started before the loop, so empty fills at the very start also count.
                    while(!sendCancel && !timeoutFlag && position < sendSize)
                    {
						handler(this, ref args);

						// Serialize data Send
						if(0 < args.BufferAvailable)
						{
							sendHeader.id       = fixNextID;
							sendHeader.sizeData = args.BufferAvailable;
							sendHeader.Save(out bin);
							sock.Write(bin, 0, (int)sendHeader.Size);
							sock.Write(args.Buffer, 0, args.BufferAvailable);
							position += (long)args.BufferAvailable;
                            System.Int32 calcSpan = unchecked(Environment.TickCount - calcStartTime);
                            if(calcSpan > 0)
                            {
                                this.transferRate = (int)(position * 1000 / calcSpan);
                            }

                            stopWatch.Stop();
                        }
                        else if (!stopWatch.IsRunning)
                        {
                            stopWatch.Reset();
                            stopWatch.Start();
                        }
                        else if (timeout < stopWatch.ElapsedMilliseconds)
                        {
                            timeoutFlag = true;
                        }

                        // The loop only runs while position < sendSize, so sendSize is never 0 in
                        // this division.
                        sendPrg = (int)(position * 100 / sendSize);
						SendSize = position;

						// Cleared after every call, so a handler that sets nothing on the next
						// call counts as an empty fill.
						args.BufferAvailable = 0;

						Thread.Sleep(0);
						// Near the end the args object is rebuilt with the exact remainder. For
						// example, with 120 KiB declared and 100 KiB sent, the handler is next
						// asked for 20480 bytes.
						if(sendSize - position < sendUnitSize)
						{
							args = new SendDataArgs(wbuf, (int)(sendSize - position));
						}
					}
					sock.Flush();
				}
				catch(Exception e)
				{
					BesOutputLog.OutputNetworkEventLog(
						BesOutputLog.StringList(
							BesOutputLog.StringFormat("<RES>BESBaseNetworkClass.SendDataError.Common", name),
							e.Message),
						false);
					BesOutputLog.OutputError(e.Message);
					return NTErrorID.ErrorNetWriteErr;
				}
				finally
				{
					if(null != st)
					{
						try
						{
							st.Close();
							st.Dispose();
						}
						catch {}
					}

					waitEvent.Set();
                    transferRate = -1;
                }

                if (!timeoutFlag)
                {
                    if (!sendCancel)
                    {
                        return NTErrorID.ErrorSuccess;
                    }
                    else
                    {
                        return NTErrorID.ErrorSuccessCancel;
                    }
                }
                else
                {
                    return NTErrorID.ErrorGenericTimeout;
                }
            }

			/// <summary>
			/// The thread starts with a null parameter, so the size and the data handler are passed
			/// through the fields streamSize and SendHandler, which SendStreamThread reads.
			/// </summary>
			protected NTErrorID SendStreamDataToClientBG(long datasize, SendDataHandler sendhandler, SendResultHandler rlthandler)
			{
				if(null != backSendThread && backSendThread.IsAlive)
				{
					return NTErrorID.ErrorSuccessAlready;
				}
				backSendThread = null;
				backSendThread = new Thread(new ParameterizedThreadStart(SendStreamThread));
				backSendThread.Name = "Send Stream Thread (NetBase)";
				backSendThread.IsBackground = true;

				ResultHandler = rlthandler;
				SendHandler = sendhandler;
				streamSize = datasize;
				sendCancel = false;
				backSendThread.Start(null);

				return NTErrorID.ErrorSuccess;
			}
	
			protected void SendStreamThread(object data)
			{
				// Reads the fields set by SendStreamDataToClientBG just before the thread started.
				NTErrorID ret = SendStreamDataToClient( streamSize, SendHandler );

				if(null != ResultHandler)
				{
					SendResultArgs args = new SendResultArgs(ret, IsTcp);
					ResultHandler.BeginInvoke(this, args, new AsyncCallback(EndSendStreamThread), ResultHandler);
				}
			}

			protected void EndSendStreamThread(System.IAsyncResult ar)
			{
				try
				{
					SendResultHandler handler = (SendResultHandler)ar.AsyncState;
					handler.EndInvoke(ar);
				}
				catch {}
			}

			/// <summary>
			/// Sets the flag only while a background send thread is alive. Otherwise it returns
			/// ErrorSuccessNoNeed and leaves sendCancel unchanged.
			/// </summary>
			public NTErrorID SendCancel()
			{
				if(null == backSendThread || ! backSendThread.IsAlive)
				{
					return NTErrorID.ErrorSuccessNoNeed;
				}
				sendCancel = true;
				return NTErrorID.ErrorSuccess;
			}

			/// <summary>
			/// TCP receive loop with three phases: while nextFlag is set it reads the 4-byte
			/// marker, while nextTurnFlag is set it reads a header, and otherwise it reads chunk
			/// payload. When idle it sleeps 30 ms per tick, checks the TCP table about every
			/// second, and after about 15 idle seconds probes the link with a send.
			/// </summary>
			protected void ReceiveThread()
			{
				NetworkStream sock = GetNetworkStream();
				if(null == sock)
				{
					BesOutputLog.OutputError("Receive stream null");
					backProc = false;
					return;
				}
				if(! sock.CanRead)
				{
					BesOutputLog.OutputNetworkEventLog("<RES>BESBaseNetworkClass.SendDataError.CannotRead", false);
					BesOutputLog.OutputError("Stream can't read data");
					backProc = false;
					return;
				}

                // Defaults with Size 0; both are rebuilt with the right size once the marker phase
                // decides between encrypted and plain mode.
                SendDataHeader receiveHeader = default(SendDataHeader);
                SendDataHeader sendHeader = default(SendDataHeader);
                bool nextTurnFlag = true;
				long sizeHeader  = 0;
				long position    = 0;
				int readSize	 = 0;
				Stream stream    = null;
				byte[] rbuf		 = new byte[this.recvUnitSize];
				int timeCounter  = 0;
				long lastSize    = 0;
				string tempFile  = string.Empty;
                ReceiveNetEventArgs arg = null;
				SendDataPack sendData = null;
				bool errorFlag = false;
				bool fileIO = false;
				bool nextFlag = true;
                bool isCryptReceive = false;
                bool decisionEncryptionProtocol = false;
                transferRate = -1;
                Socket socket = GetSocket();
                Int32 localPort = 0;
                Int32 remotePort = 0;
                string localAddress = string.Empty;
                string remoteAddress = string.Empty;

                // With no socket the loop is skipped, and errorFlag makes the cleanup below tell
                // RecHandler that the connection is gone.
                if (null == socket)
                {
                    errorFlag = true;
                    BesOutputLog.OutputNetworkEventLog("<DEBUG> Socket is null.", false);
                }
                else
                {
                    // The four endpoint values are captured once, because getTcpStatus needs them
                    // on every idle check.
                    localPort = ((IPEndPoint)socket.LocalEndPoint).Port;
                    remotePort = ((IPEndPoint)socket.RemoteEndPoint).Port;
                    localAddress = ((IPEndPoint)socket.LocalEndPoint).Address.ToString();
                    remoteAddress = ((IPEndPoint)socket.RemoteEndPoint).Address.ToString();
                }

                while (null != socket && backProc && Connected)
				{
					if( sock.DataAvailable )
					{
						timeCounter = 0;
						try
						{
                            if (nextFlag)
                            {
                                // Reads only up to the marker size. sizeHeader carries a partial
                                // read forward: if the first read returns 3 bytes, the next asks
                                // for 1 more at offset 3.
                                readSize = sock.Read(rbuf, (int)sizeHeader, (encryptHeaderSize - (int)sizeHeader));
                                if (0 == readSize)
                                {
                                    // A zero-byte Read on a NetworkStream means the peer closed
                                    // the connection, and the exception sends the loop to its
                                    // error exit.
                                    throw new Exception("Receive size 0");
                                }

                                sizeHeader += readSize;
                                if(sizeHeader >= encryptHeaderSize)
                                {
                                    nextFlag = false;
                                    byte[] encryptFlagBytes = new byte[NetBase.encryptHeaderSize];
                                    Buffer.BlockCopy(rbuf, 0, encryptFlagBytes, 0, NetBase.encryptHeaderSize);
                                    bool receiveFlag = this.isReceiveEncrypt(encryptFlagBytes);
                                    //”暗号化受信契機となるデータを受信したあと平文受信を行うと
                                    //DisconnectされたみなされCachedSocketのSocket参照が切られる”というバグのための制御
                                    if (!decisionEncryptionProtocol || receiveFlag)
                                    {
                                        // When the marker is present, sizeHeader goes back to 0 so
                                        // that the encrypted header is read from rbuf[0]. In plain
                                        // mode the 4 bytes already read are the header's id, so
                                        // sizeHeader stays at 4 and the header read continues
                                        // after them.
                                        isCryptReceive = receiveFlag;
                                        if (isCryptReceive)
                                        {
                                            sizeHeader = 0;
                                        }
                                    }
                                    // Hook for subclasses; the base version does nothing.
                                    this.updateReceiveStatus(isCryptReceive);
                                    //今回の導通で受け付ける
                                    //receiveEncryptを格納した新規オブジェクト
                                    receiveHeader = new SendDataHeader(isCryptReceive);
                                    sendHeader = new SendDataHeader(isCryptReceive);
                                    decisionEncryptionProtocol = false;
                                }
                            }
                            else if (nextTurnFlag)
							{
                                // Receive header
                                readSize = sock.Read(rbuf, (int)sizeHeader, (receiveHeader.Size - (int)sizeHeader) );
								if(0 == readSize)
								{
									throw new Exception("Receive size 0");
								}

								sizeHeader += (long)readSize;
								if(sizeHeader >= (long)receiveHeader.Size)
								{
									sendHeader.Restore(ref rbuf);
                                    // The low byte of the id is masked off before comparing. A
                                    // fixID header starts a block and gives its total length; a
                                    // header with sizeData 0 does not qualify and falls to the
                                    // last branch.
                                    if((sendHeader.id & ~0xFF) == fixID && sendHeader.sizeData != 0)
                                    {
                                        if(!sendHeader.Valid)
                                        {
                                            // Only encrypted headers carry a timestamp. One older
                                            // than the configured allowance ends the connection
                                            // through the error exit.
                                            throw new Exception("over the allow time");
                                        }
                                        // receiveHeader keeps the block's total size and flags for
                                        // the rest of the block, while sendHeader is overwritten
                                        // by each chunk header.
                                        receiveHeader = sendHeader;
                                        nextTurnFlag = true;
                                        if(!receiveHeader.fileFlag)
                                        {
                                            // A non-file block drops any pack held from earlier. A
                                            // file block keeps it, so a pack sent with nextFile
                                            // set is delivered together with the file that
                                            // follows.
                                            sendData = null;
                                        }
                                        position = 0;
                                        sizeHeader = 0;
                                        recPrg = 0;
                                        this.recvingSize = 0;
                                    }
                                    else if((sendHeader.id & ~0xFF) == fixNextID && 0 != sendHeader.sizeData)
									{
										nextTurnFlag = false;
										// sizeHeader now counts payload bytes already read within
										// this chunk, and the next pass enters the payload phase.
										sizeHeader = 0; // Receive again cum line for
									}
                                    else
                                    {
                                        // An unknown id or an empty block sends the loop back to
                                        // reading a marker. decisionEncryptionProtocol then keeps
                                        // the current mode unless the next 4 bytes really are the
                                        // marker.
                                        nextTurnFlag = true;
                                        position = 0;
                                        sizeHeader = 0;
                                        nextFlag = true;
                                        decisionEncryptionProtocol = true;
                                    }
                                    //System通知の時点で切る
                                    if(sendHeader.system)
									{
                                        // A system header ends the connection; any half-written
                                        // block is first handed to CloseStream.
                                        CloseStream( ref stream, tempFile, sendData );
										tempFile = string.Empty;
										sendData = null;
										throw new Exception("System notify Disconnect");
									}
								}
								Thread.Sleep(0);
							}
							else
							{
								// Serialize data receive
								if(0 == position)
								{
                                    // Occurred receiving first
                                    if (stream != null)
									{
                                        CloseStream( ref stream, tempFile, sendData );
										tempFile = string.Empty;
										sendData = null;
									}

                                    recPrg = 0;
                                    this.recvingSize = 0;

                                    // Only a file block with no further block after it goes to
                                    // disk. A pack block sent ahead of a file has fileFlag and
                                    // nextFile both set, so it is collected in memory for
                                    // deserializing.
                                    if(receiveHeader.fileFlag && !receiveHeader.nextFile)
                                    {
                                        if (!IsSetFolder())
                                        {
                                            // File mode: tempPath names one file, and every
                                            // received file is appended to it.
                                            tempFile = TempPath;
                                            stream = File.Open(tempFile, FileMode.Append, FileAccess.Write, FileShare.Read);
                                        }
                                        else
                                        {
                                            if (!Directory.Exists(TempPath))
                                            {
                                                Directory.CreateDirectory(TempPath);
                                            }
                                            // Folder mode: a fresh random name is tried until one
                                            // does not exist yet, and CreateNew still fails if
                                            // another writer takes that name first.
                                            do
                                            {
                                                tempFile = Path.Combine(TempPath, Path.GetRandomFileName());
                                            } while (File.Exists(tempFile));

											try
											{
												stream = File.Open(tempFile, FileMode.CreateNew, FileAccess.Write, FileShare.Read);
											}
											catch(IOException)
											{
												fileIO = true;
												throw new Exception("Error file io.");
											}
                                        }
                                    }
                                    else
                                    {
                                        tempFile = string.Empty;
                                        stream = new MemoryStream();
                                    }
								}

								{
									// Serialize data receive
									lastSize = sendHeader.sizeData - sizeHeader;
									if(lastSize > recvUnitSize)
									{
										lastSize = recvUnitSize;
									}
									Int32 calcStartTime = Environment.TickCount;
									readSize = sock.Read(rbuf, 0, (int)lastSize);

									calcStartTime = unchecked(Environment.TickCount - calcStartTime);
									if(calcStartTime > 0)
									{
                                        // Unlike the send side, this rate covers only the latest
                                        // read: 51200 bytes read in 20 ms gives 2560000 bytes per
                                        // second.
                                        transferRate = (readSize * 1000) / calcStartTime;
                                    }
									if(0 == readSize)
									{
										throw new Exception("Receive size 0");
									}

                                    // Maybe disconnect point (deadlock) (execution select Byte stream.)
									position  += readSize;
									sizeHeader += readSize;
									try
									{
                                        stream.Write(rbuf, 0, readSize);
                                    }
                                    catch(IOException)
                                    { 
										// A failed disk write is flagged through fileIO, so the
										// cleanup can pass CloseStream a replacement pack for the
										// failure.
										fileIO = true;
										throw new Exception("Error file io.");
                                    }
                                    // The percentage is measured against the whole block, not the
                                    // current chunk.
                                    recPrg = (int)(position * 100 / receiveHeader.sizeData);
                                    this.recvingSize = position;

									if(position >= receiveHeader.sizeData )
									{
										if(null != stream)
										{
											this.recPrg   = 100;
											this.recvingSize = position;
											stream.Flush();
											// A finished file block hands RecHandler the temp file
											// path together with any pack kept from the block
											// before it. A finished pack block is deserialized,
											// and is delivered only if no file follows.
											if (receiveHeader.fileFlag && !receiveHeader.nextFile)
											{
												arg = new ReceiveNetEventArgs(sendData, tempFile, (IPEndPoint)null, true);
											}
											else
											{
												// For an encrypted pack block the stream is the
												// MemoryStream created above, which dataDeserialize
												// needs for its cast.
												sendData = dataDeserialize(ref stream, isCryptReceive);
												if (!receiveHeader.nextFile)
												{
													arg = new ReceiveNetEventArgs(sendData, (IPEndPoint)null);
													sendData = null;
												}
											}
											stream.Close();
											stream.Dispose();
											stream = null;
										}
										else
										{
											throw new Exception("Stream error");
										}
                                        position   = 0;
										sizeHeader = 0;
										nextTurnFlag = true;
										tempFile = string.Empty;

										if(!receiveHeader.nextFile && null != RecHandler)
										{
											// The sender writes a marker at the start of every
											// send call, so after a complete delivery the loop
											// goes back to the marker phase.
											nextFlag = true;
											// BlockReceive true runs the handler on this thread,
											// so nothing more is read until it returns. Otherwise
											// the handler runs through BeginInvoke and reading
											// continues.
											if(blockReceive)
											{
												RecHandler(this, arg);
											}
											else
											{
												RecHandler.BeginInvoke(this, arg, new AsyncCallback(EndReceiveThread), RecHandler);
											}
										}
									}
									else if(sizeHeader >= sendHeader.sizeData)
									{
										// To the next (serialize data read False empty line coping with breaking off.)
										sizeHeader = 0;
										// The chunk is done but the block is not, so the loop
										// returns to the header phase for the next fixNextID
										// header.
										nextTurnFlag = true;
									}
								}
								Thread.Sleep(0);
							}
						}
						catch(Exception e)
						{
							BesOutputLog.OutputError(e.Message);
							errorFlag = true;
							break;
						}
					}
					else
					{
                        Thread.Sleep(30);
                        if(!sock.DataAvailable)
                        {
                            // Every 33rd idle tick (about a second at 30 ms each) looks up this
                            // connection in the TCP table; CloseWait means the peer has closed its
                            // side.
                            if(timeCounter % 33 == 32 && getTcpStatus(localAddress, localPort, remoteAddress, remotePort) == tcpRowDwState.CloseWait)
                            {
                                errorFlag = true;
                                break;
                            }
                            else if(timeCounter >= 500)
                            {
                                // At 500 idle ticks (500 % 33 is 5, so the table check is not due)
                                // a probe pack is sent. Only ErrorNetWriteErr counts as a dead
                                // link; a busy writer returns ErrorNetWrite and is ignored.
                                if (Connected)
                                {
                                    SendDataPack sendTestPack = new SendDataPack(-1, -1, null);
                                    if (NTErrorID.ErrorNetWriteErr == SendDataToClient(ref sendTestPack, false))
                                    {
                                        errorFlag = true;
                                        break;
                                    }
                                }
                                timeCounter = 0;
                            }
                            else
                            {
                                timeCounter++;
                            }
                        }
                    }
                }

                // backProc is still true when the loop ended because Connected went false, and
                // errorFlag is set on every error exit; both cases get the disconnect cleanup. A
                // loop ended by Close takes the quieter branch below.
                if (backProc || errorFlag)
                {
                    if (fileIO)
                    {
                        // When the failure was a file write, CloseStream gets a fresh pack built
                        // from (-1, -100, null) instead of any pack kept so far.
                        sendData = new SendDataPack(-1, -100, null);
                    }
                    CloseStream(ref stream, tempFile, sendData);
                    tempFile = string.Empty;
                    sendData = null;

                    BesOutputLog.OutputError("Invalid socket");
                    //Connectedが解除されず後続スキームに入らない場合があるのでここで明示的に通知
                    if (null != RecHandler)
                    {
                        // A null argument is how RecHandler learns that the connection ended.
                        RecHandler.BeginInvoke(this, null, new AsyncCallback(EndReceiveThread), RecHandler);
                    }
				}
				else if(null != stream)
				{
					try
					{
						stream.Close();
						stream.Dispose();
						stream = null;
					}
					catch {}
				}

				backProc = false;
                transferRate = -1;
                return;
			}

            /// <summary>
            /// Finds the row whose local and remote address and port all match and returns its
            /// state. It returns Error when the table cannot be read or is empty, and Nothing when
            /// no row matches. The buffer is freed in finally.
            /// </summary>
            private static tcpRowDwState getTcpStatus(string localaddressIn, Int32 localportIn, string remoteaddressIn, Int32 remoteportIn)
            {
                int bytesNeeded = 0;
                IntPtr tcpTableRecordsPtr = IntPtr.Zero;
                try
                {
                    GetTcpTable(IntPtr.Zero, ref bytesNeeded, false);
                    tcpTableRecordsPtr = Marshal.AllocHGlobal(bytesNeeded);
                    if(GetTcpTable(tcpTableRecordsPtr, ref bytesNeeded, true) != (int)getTableStatus.NoError)
                    {
                        return tcpRowDwState.Error;
                    }
                    // The table starts with a 32-bit row count, and the rows follow at offset 4,
                    // one MIB_TCPROW (20 bytes) each.
                    int rowsNum = Marshal.ReadInt32(tcpTableRecordsPtr);
                    if(rowsNum == 0)
                    {
                        return tcpRowDwState.Error;
                    }
                    for(int i = 0; i < rowsNum; i++)
                    {
                        IntPtr rowPtr = (IntPtr)((Int32)tcpTableRecordsPtr + 4 + i * Marshal.SizeOf(typeof(MIB_TCPROW)));
                        MIB_TCPROW row = (MIB_TCPROW)Marshal.PtrToStructure(rowPtr, typeof(MIB_TCPROW));

                        UInt32 localaddress = (UInt32)row.dwLocalAddr;
                        // The cast keeps the low 16 bits, where the port sits in network byte
                        // order; getPortNumber turns it into a host number.
                        UInt16 localport = (UInt16)row.dwLocalPort;

                        UInt32 remoteaddress = (UInt32)row.dwRemoteAddr;
                        UInt16 remoteport = (UInt16)row.dwRemotePort;

                        tcpRowDwState state = (tcpRowDwState)((Int16)row.dwState);

                        // Rows with no remote address, such as listening sockets, have their
                        // remote port zeroed before the comparison.
                        if(remoteaddress == 0)
                        {
                            remoteport = 0;
                        }
                        // Addresses are compared as strings built by IPAddress from the 32-bit
                        // value, in the same form the socket's endpoints were turned into text.
                        if(localaddressIn == (new IPAddress(localaddress)).ToString() &&
                            localportIn == getPortNumber(localport) &&
                            remoteaddressIn == (new IPAddress(remoteaddress)).ToString() &&
                            remoteportIn == getPortNumber(remoteport))
                        {
                            return state;
                        }
                    }
                    return tcpRowDwState.Nothing;
                }
                catch
                {
                    return tcpRowDwState.Error;
                }
                finally
                {
                    Marshal.FreeHGlobal(tcpTableRecordsPtr);
                }
            }

            /// <summary>
            /// Swaps the two bytes of a 16-bit port. Port 8080 (0x1F90) is stored as 0x901F =
            /// 36895; 36895 / 256 = 144 and 36895 % 256 = 31, so 144 + 31 * 256 = 8080.
            /// </summary>
            private static Int32 getPortNumber(Int32 Port)
            {
                return Port / 256 + (Port % 256) * 256;
            }

            /// <summary>
            /// Ends a half-finished block. The stream is always closed and disposed. If it was a
            /// FileStream with an existing temp file, that file is deleted when DelFile is true;
            /// otherwise it is passed to RecHandler with a false last argument, where a finished
            /// file passes true.
            /// </summary>
            private void CloseStream(ref Stream stream, string tempFile, SendDataPack sendData)
			{
                if (null == stream)
                {
                    return;
                }
                ReceiveNetEventArgs tmpEvent = null;
                try
				{
                    stream.Close();
				}
				catch {}

				try
				{
                    // The exact type test means a MemoryStream, used for pack blocks, never
                    // reaches the file branch.
                    if (stream.GetType().Equals(Type.GetType("System.IO.FileStream")))
                    {
                        if (!string.IsNullOrEmpty(tempFile) && File.Exists(tempFile))
                        {
                            if (DelFile)
                            {
                                File.Delete(tempFile);
                            }
                            else
                            {
                                if (null != RecHandler)
                                {
                                    tmpEvent = new ReceiveNetEventArgs(sendData, tempFile, (IPEndPoint)null, false);
                                    if (blockReceive)
                                    {
                                        RecHandler(this, tmpEvent);
                                    }
                                    else
                                    {
                                        RecHandler.BeginInvoke(this, tmpEvent, new AsyncCallback(EndReceiveThread), RecHandler);
                                    }
                                }
                            }
                        }
                    }
                }
                catch
				{
                }
                finally
                {
					stream.Dispose();
					stream = null;
                    tempFile = string.Empty;
                    sendData = null;
                }

                return;
			}

			/// <summary>
			/// UDP receive loop; obj is the port number boxed as an int, and a null obj returns at
			/// once. Each datagram is checked for the marker, parsed into a header plus pack, and
			/// delivered with the sender's endpoint. When nothing is queued the loop sleeps 500 ms.
			/// </summary>
			protected void ReceiveThread(object obj)
			{
				if(null == obj) return;
				UdpClient receiver = null;

				try
				{
					int port = (int)obj;
					SendDatagramHeader sendHeader;
					byte[] bins = null;
					IPEndPoint remoteEp = null;
					
					receiver = new UdpClient(port);
					remoteEp = new IPEndPoint(IPAddress.Any,0);
					while(backProc)
					{
						if(0 != receiver.Available)
						{
							bins = receiver.Receive(ref remoteEp);
							if(bins.Length != 0)
							{
                                bool receiveEncrypt = false;
                                // A datagram shorter than the marker is parsed as plain.
                                if (bins.Length >= NetBase.encryptHeaderSize)
                                {
                                    byte[] encryptFlagBytes = new byte[NetBase.encryptHeaderSize];
                                    Buffer.BlockCopy(bins, 0, encryptFlagBytes, 0, NetBase.encryptHeaderSize);
                                    receiveEncrypt = isReceiveEncrypt(encryptFlagBytes);
                                }
                                sendHeader = new SendDatagramHeader(receiveEncrypt);
								// If the id is not fixID, Restore returns early and size stays 0,
								// so such a datagram is handled like an empty one.
								sendHeader.Restore(ref bins, fixID);
								if(0 == sendHeader.size)
								{
									// An empty datagram discards every datagram already queued,
									// not just itself.
									while(0 != receiver.Available)
									{
										bins = receiver.Receive(ref remoteEp);
									}
								}
								else
								{
                                    // Only encrypted datagrams can fail this check, when their
                                    // timestamp is too old; they are dropped without a callback.
                                    if (!sendHeader.Valid)
                                    {
                                        continue;
                                    }
                                    ReceiveNetEventArgs arg = new ReceiveNetEventArgs(sendHeader.obj, remoteEp);
									if(null != RecHandler)
									{
										if(blockReceive)
										{
											RecHandler(this, arg);
										}
										else
										{
											RecHandler.BeginInvoke(this, arg, new AsyncCallback(EndReceiveThread), RecHandler);
										}
									}
								}
							}
							else
							{
								Thread.Sleep(500);
							}
						}
						else
						{
							Thread.Sleep(500);
						}
					}
				}
				catch(Exception e)
				{
					// Any exception ends the loop, and RecHandler is told with a null argument, as
					// in the TCP disconnect path.
					if(null != RecHandler)
					{
						RecHandler.BeginInvoke(this, null, new AsyncCallback(EndReceiveThread), RecHandler);
					}
					BesOutputLog.OutputError(e.Message);
				}
				finally
				{
					if(null != receiver)
					{
						receiver.Close();
						receiver = null;
					}
				}
				return;
			}

			/// <summary>
			/// Completes the asynchronous handler call started by either receive loop; any
			/// exception from the handler is discarded.
			/// </summary>
			protected void EndReceiveThread(IAsyncResult ar)
			{
				try
				{
					ReceiveDataHandler handler = (ReceiveDataHandler)ar.AsyncState;
					handler.EndInvoke(ar);
				}
				catch {}
			}

			protected bool IsEmptyParameter()
			{
				if(string.IsNullOrEmpty(Host) || Port <= 0)
				{
					return true;
				}
				return false;
			}
			/// <summary>
			/// Base default used when UseEncrypt is null; subclasses override it to require
			/// encryption.
			/// </summary>
			public virtual bool IsRequiredEncrypt()
			{
				return false;
			}
			protected virtual void updateReceiveStatus(bool isReceiveEncrypt)
			{
				return;
			}
			/// <summary>
			/// Reads the first 4 bytes as an Int32 in machine byte order and compares them with
			/// fixEncryptID; both ends build the marker with BitConverter.
			/// </summary>
			protected bool isReceiveEncrypt(byte[] bytes)
			{
				return (BitConverter.ToInt32(bytes, 0) == fixEncryptID);
			}

			/// <summary>
			/// A missing timestamp always passes. Otherwise the age is measured against the local
			/// UTC clock: with an allowance of 30 seconds, a header stamped 45 seconds ago fails. A
			/// timestamp ahead of the local clock gives a negative age and passes.
			/// </summary>
			internal static bool validateSendDateTime(DateTime? sendDateTime)
			{
				bool result = true;
                if (sendDateTime.HasValue)
				{
					TimeSpan durationFromSendToReceive = DateTime.UtcNow - sendDateTime.Value;
					if (new TimeSpan(durationFromSendToReceive.Ticks).TotalSeconds > NWConfig.GetCryptReceiveAllowTime())
					{
						result = false;
					}
				}

				return result;
			}
			/// <summary>
			/// Both directions are fixed to VPUver2, so sender and receiver must use the same
			/// setting.
			/// </summary>
			internal static byte[] encrypt(byte[] bytes)
			{
				return BlowfishEncryption.EncodeBlowFish( BlowfishEncryption.VPUVER.VPUver2, bytes );
			}

			internal static byte[] decrypt(byte[] bytes)
			{
				return BlowfishEncryption.DecodeBlowFish( BlowfishEncryption.VPUVER.VPUver2, bytes );
			}
			
			/// <summary>
			/// The header sizes come from this value, so it has to equal the length that encrypt
			/// produces for the same input.
			/// </summary>
			internal static int CalcEncryptSize(int size)
			{
				return BlowfishEncryption.CalcBlowFishEncodeSize( size );
			}

			/// <summary>
			/// The Encrypt flag is set on the pack before serialization, so it travels with it. In
			/// encrypted mode the whole serialized pack is encrypted as one block. Bytes are
			/// written at the target stream's current position, so callers pass a fresh stream.
			/// </summary>
			internal static void dataSerialize( ref SendDataPack data, bool encryptFlag ,ref MemoryStream dataStreamObj )
			{
				if (encryptFlag)
				{
					data.Encrypt = encryptFlag;
					using (var stream = new MemoryStream())
					{
						var bin = new BinaryFormatter();
						bin.Serialize(stream, data);
						byte[] encryptBytes = encrypt(stream.ToArray());
						dataStreamObj.Write(encryptBytes, 0, encryptBytes.Length);
						dataStreamObj.Flush();
					}
				}
				else
				{
					var binF = new BinaryFormatter();
					binF.Serialize( dataStreamObj, data );				
				}

                dataStreamObj.Flush();
				dataStreamObj.Seek( 0 , SeekOrigin.Begin ); //シリアライズ結果をとりあえず受け止める場合、現在空間をシークしないとBufferされている部分しか取得できないので注意
			}

			/// <summary>
			/// PackBinder limits which types the received bytes may create. The encrypted path
			/// casts the stream to MemoryStream to get its bytes, which the TCP receive loop
			/// guarantees for pack blocks.
			/// </summary>
			internal static SendDataPack dataDeserialize( ref Stream recStream , bool encryptFlag )
			{
				SendDataPack sendPack = null;
				var bin = new BinaryFormatter { Binder = new PackBinder() };
				recStream.Seek( 0, SeekOrigin.Begin );
				if (encryptFlag)
				{
					using (var stream = new MemoryStream(NetBase.decrypt( ((MemoryStream)recStream).ToArray() )))
					{
						sendPack = (SendDataPack)bin.Deserialize(stream);
					}
				}
				else
				{
					sendPack = (SendDataPack)bin.Deserialize( recStream );
				}
				return sendPack;
			}

			/// <summary>
			/// Binds only the types that packs carry: this project's own (no delegates), primitives, enums, strings,
			/// dates, IP addresses, and arrays, nullables, lists and string-keyed dictionaries of these.
			/// Any other type in received bytes throws SerializationException.
			/// </summary>
			internal sealed class PackBinder : SerializationBinder
			{
				/// <summary>
				/// Any type from these two assemblies is accepted, except delegates.
				/// </summary>
				private static readonly Assembly[] packAssemblies = { typeof(SendDataPack).Assembly, typeof(RemoteObjectWCam.WearableCameraInfo).Assembly };
				/// <summary>
				/// Exact-match list. Open generic definitions are listed so that a constructed type
				/// is checked as its definition plus each type argument. KeyValuePair and the
				/// default string comparer appear because a serialized Dictionary with string keys
				/// stores its entries and its comparer.
				/// </summary>
				private static readonly Type[] packTypes = { typeof(object), typeof(string), typeof(decimal), typeof(DateTime), typeof(TimeSpan), typeof(IPAddress), typeof(IPEndPoint),
					typeof(Nullable<>), typeof(List<>), typeof(Dictionary<,>), typeof(KeyValuePair<,>), EqualityComparer<string>.Default.GetType() };

				public override Type BindToType(string assemblyName, string typeName)
				{
					// throwOnError is false, so a name that cannot be resolved yields null and is
					// rejected like a type that is not allowed.
					Type type = Type.GetType(typeName + ", " + assemblyName, false);
					if (null == type || !IsPackType(type))
					{
						throw new SerializationException("Type not allowed in a pack: " + typeName);
					}
					return type;
				}

				/// <summary>
				/// Recursive check. For example, List&lt;Dictionary&lt;string,int&gt;&gt; passes
				/// because List&lt;&gt; and Dictionary&lt;,&gt; are listed, string is listed and
				/// int is primitive. An array passes when its element type does.
				/// </summary>
				private static bool IsPackType(Type type)
				{
					if (type.IsPrimitive || type.IsEnum || Array.IndexOf(packTypes, type) >= 0)
					{
						return true;
					}
					if (type.IsArray)
					{
						return IsPackType(type.GetElementType());
					}
					if (type.IsGenericType && !type.IsGenericTypeDefinition)
					{
						return IsPackType(type.GetGenericTypeDefinition()) && Array.TrueForAll(type.GetGenericArguments(), IsPackType);
					}
					return Array.IndexOf(packAssemblies, type.Assembly) >= 0 && !typeof(Delegate).IsAssignableFrom(type);
				}
			}

			/// <summary>
			/// Fixed-layout TCP header: id (4 bytes), sizeData (8), fileFlag, nextFile and system
			/// (1 each), 15 bytes in all. Encrypted mode adds an 8-byte send time and encrypts the
			/// 23 bytes together, so Size becomes CalcEncryptSize(23).
			/// </summary>
			protected struct SendDataHeader
			{
				public int id;
				public long sizeData;
				public bool fileFlag;
				public bool nextFile;
				public bool system;
				private DateTime? sendDateTime;
				private bool valid;
				public byte size;
				public byte idSize;
				public byte sizedataSize;
				public byte fileflagSize;
				public byte nextFileSize;
				public byte systemSize;
				private byte sendDateTimeSize;
				private bool encryptFlag;

				public SendDataHeader(bool isEncrypt)
				{
					id       = 0;
					sizeData = 0;
					fileFlag = false;
					nextFile = false;
					system   = false;

					encryptFlag = isEncrypt;
					sendDateTime = null;
					sendDateTimeSize = 0;
					valid = true;

					// A default instance is used only to measure each field's BitConverter length;
					// these come from the field types, so they are always 4, 8, 1, 1 and 1.
					SendDataHeader sd = new SendDataHeader();
					this.idSize       = (byte)BitConverter.GetBytes(sd.id).Length;
					this.sizedataSize = (byte)BitConverter.GetBytes(sd.sizeData).Length;
					this.fileflagSize = (byte)BitConverter.GetBytes(sd.fileFlag).Length;
					this.nextFileSize = (byte)BitConverter.GetBytes(sd.nextFile).Length;
					this.systemSize = (byte)BitConverter.GetBytes(sd.system).Length;
					if (encryptFlag)
					{
						this.sendDateTimeSize = (byte)BitConverter.GetBytes(DateTime.UtcNow.ToBinary()).Length;
						this.size = (byte)(idSize + sizedataSize + fileflagSize + nextFileSize + systemSize + this.sendDateTimeSize);
						// Size is a byte, so the encrypted header length has to stay below 256.
						this.size = (byte)NetBase.CalcEncryptSize((int)this.size);
					}
					else
					{
						this.sendDateTimeSize = 0;
						this.size = (byte)(idSize + sizedataSize + fileflagSize + nextFileSize + systemSize + this.sendDateTimeSize);
					}
				}
				
				public byte Size
				{
					get
					{
						return size;
					}
				}
				
				public byte IdSize
				{
					get
					{
						return idSize;
					}
				}
				public byte SizeDataSize
				{
					get
					{
						return sizedataSize;
					}
				}
				public byte FileFlagSize
				{
					get
					{
						return fileflagSize;
					}
				}
				public byte NextFileSize
				{
					get
					{
						return nextFileSize;
					}
				}
				public byte SystemSize
				{
					get
					{
						return systemSize;
					}
				}
				public byte SendDateTimeSize
				{
					get
					{
						return sendDateTimeSize;
					}
				}

				public bool Valid
				{
					get
					{
						return valid;
					}
				}
				/// <summary>
				/// In encrypted mode every Save stamps the current UTC time, so each chunk header
				/// carries its own send time for the receiver to check. In plain mode the fields
				/// are copied into a buffer of exactly Size bytes.
				/// </summary>
				public void Save(out byte[] buff)
				{
					byte[] bid = BitConverter.GetBytes(id);
					byte[] bsizeData = BitConverter.GetBytes(sizeData);
					byte[] bfileFlag = BitConverter.GetBytes(fileFlag);
					byte[] bnextFile = BitConverter.GetBytes(nextFile);
					byte[] bsystem = BitConverter.GetBytes(system);
					if (encryptFlag)
					{
						this.sendDateTime = DateTime.UtcNow;
						byte[] bSendDateTime = BitConverter.GetBytes(sendDateTime.Value.ToBinary());
                        using (MemoryStream mem = new MemoryStream())
                        {
                            mem.Write(bid, 0, this.IdSize);
                            mem.Write(bsizeData, 0, this.SizeDataSize);
                            mem.Write(bfileFlag, 0, this.FileFlagSize);
                            mem.Write(bnextFile, 0, this.NextFileSize);
                            mem.Write(bsystem, 0, this.SystemSize);
                            mem.Write(bSendDateTime, 0, bSendDateTime.Length);
                            mem.Flush();
                            buff = NetBase.encrypt(mem.ToArray());
                        }
					}
					else
					{
						buff = new Byte[Size];
						Buffer.BlockCopy(bid, 0, buff, 0, IdSize);
						Buffer.BlockCopy(bsizeData, 0, buff, IdSize, SizeDataSize);
						Buffer.BlockCopy(bfileFlag, 0, buff, (IdSize + SizeDataSize), FileFlagSize);
						Buffer.BlockCopy(bnextFile, 0, buff, (IdSize + SizeDataSize + FileFlagSize), NextFileSize);
						Buffer.BlockCopy(bsystem, 0, buff, (IdSize + SizeDataSize + FileFlagSize + NextFileSize), SystemSize);
					}
				}

				/// <summary>
				/// Encrypted mode decrypts the first Size bytes, reads the fields from the result
				/// and recomputes Valid from the timestamp. Plain mode reads the fields straight
				/// from buff, and Valid keeps the value from the constructor.
				/// </summary>
				public void Restore(ref byte[] buff)
				{
					if (encryptFlag)
					{
						byte[] decryptBytes = new byte[Size];
						Buffer.BlockCopy(buff, 0, decryptBytes, 0, Size);
						decryptBytes = NetBase.decrypt(decryptBytes);
						this.id = BitConverter.ToInt32(decryptBytes, 0);
						this.sizeData = BitConverter.ToInt64(decryptBytes, IdSize);
						this.fileFlag = BitConverter.ToBoolean(decryptBytes, IdSize + SizeDataSize);
						this.nextFile = BitConverter.ToBoolean(decryptBytes, IdSize + SizeDataSize + FileFlagSize);
						this.system = BitConverter.ToBoolean(decryptBytes, IdSize + SizeDataSize + FileFlagSize + NextFileSize);
						long ticks = BitConverter.ToInt64(decryptBytes, IdSize + SizeDataSize + FileFlagSize + NextFileSize + SystemSize);
						this.sendDateTime = DateTime.FromBinary(ticks);

						this.valid = NetBase.validateSendDateTime(this.sendDateTime);
					}
					else
					{
						this.id       = BitConverter.ToInt32(buff, 0);
						this.sizeData = BitConverter.ToInt64(buff, IdSize);
						this.fileFlag = BitConverter.ToBoolean(buff, IdSize + SizeDataSize);
						this.nextFile = BitConverter.ToBoolean(buff, IdSize + SizeDataSize + FileFlagSize);
						this.system   = BitConverter.ToBoolean(buff, IdSize + SizeDataSize + FileFlagSize + NextFileSize);
					}
				}
			}

			/// <summary>
			/// UDP layout: optional 4-byte marker (added by the sender), then a header of id (4)
			/// and size (4), plus an 8-byte time when encrypted, in which case the header is
			/// encrypted to headerSize. The serialized pack follows, size bytes long.
			/// </summary>
			protected struct SendDatagramHeader
			{
				public int id;
				public int size;
				private int headerSize;
				public SendDataPack obj;
				public byte idSize;
				public byte sizedataSize;
				public byte sendDateTimeSize;
				private bool encryptFlag;
				private DateTime? sendDateTime;
				private bool valid;

				public SendDatagramHeader(bool isEncrypt)
				{
					id = 0;
					size = 0;
					obj = null;

					headerSize = 0;
					encryptFlag = isEncrypt;
					sendDateTime = null;
					valid = true;

					SendDatagramHeader d = new SendDatagramHeader();
					idSize       = (byte)BitConverter.GetBytes(d.id).Length;
					sizedataSize = (byte)BitConverter.GetBytes(d.size).Length;
					if (encryptFlag)
					{
						sendDateTimeSize = (byte)BitConverter.GetBytes(DateTime.UtcNow.ToBinary()).Length;
						headerSize = (byte)(idSize + sizedataSize + sendDateTimeSize);
						headerSize = NetBase.CalcEncryptSize(headerSize);
					}
					else
					{
						sendDateTimeSize = 0;
						headerSize = (byte)(idSize + sizedataSize);
					}

				}

				/// <summary>
				/// 8 equals the plain header length: id plus size, 4 bytes each.
				/// </summary>
				public int ReadSize()
				{
					return 8;
				}

				public bool Valid
				{
					get
					{
						return valid;
					}
				}

				public void Save(out byte[] buff)
				{
					MemoryStream stream = null;
					if(null != obj)
					{
						stream = new MemoryStream();
                        dataSerialize(ref obj, encryptFlag, ref stream);
						stream.Flush();
						// size is the length of the serialized pack; in encrypted mode
						// dataSerialize has already encrypted it, so this is the encrypted length.
						size = (int)stream.Length;
					}
					else
					{
						size = 0;
					}

					byte[] bid = BitConverter.GetBytes(id);
					byte[] bsize = BitConverter.GetBytes(size);
					if (encryptFlag)
					{
						this.sendDateTime = DateTime.UtcNow;
						byte[] bSendDateTime = BitConverter.GetBytes(sendDateTime.Value.ToBinary());
						byte[] header = null;
						using (MemoryStream mem = new MemoryStream())
						{
							mem.Write(bid, 0, bid.Length);
							mem.Write(bsize, 0, bsize.Length);
							mem.Write(bSendDateTime, 0, bSendDateTime.Length);
							mem.Flush();
							header = NetBase.encrypt(mem.ToArray());
						}

						buff = new Byte[null == stream ? header.Length : header.Length + stream.Length];
						Buffer.BlockCopy(header, 0, buff, 0, header.Length);
						if (0 != size && null != stream)
						{
							// GetBuffer can be longer than the data it holds, so only Length bytes
							// are copied.
							Buffer.BlockCopy(stream.GetBuffer(), 0, buff, header.Length, (int)stream.Length);
                        }
					}
					else
					{
						// Plain layout is the 8-byte header immediately followed by the pack.
						buff = new Byte[bid.Length + bsize.Length + size];
						Buffer.BlockCopy(bid, 0, buff, 0, bid.Length);
						Buffer.BlockCopy(bsize, 0, buff, bid.Length, bsize.Length);
						if (0 != size && null != stream)
						{
							Buffer.BlockCopy(stream.GetBuffer(), 0, buff, (bid.Length + bsize.Length), (int)stream.Length);
						}
					}
					if(null != stream)
					{
						stream.Close();
						stream.Dispose();
						stream = null;
					}
				}

				/// <summary>
				/// Returns early, with size 0 and obj null as constructed, when the id differs from
				/// the one expected. Every exception is swallowed, so a malformed datagram leaves
				/// whatever fields were set before the failure.
				/// </summary>
				public void Restore(ref byte[] buff, int id)
				{
					try
					{
						byte[] header = new byte[this.headerSize];
						// In encrypted datagrams the header starts after the 4-byte marker, and
						// the pack starts after the marker and the encrypted header.
						int headerSkipSize = (this.encryptFlag == true) ? NetBase.encryptHeaderSize : 0;
						Buffer.BlockCopy(buff, headerSkipSize, header, 0, this.headerSize);
						if (this.encryptFlag)
						{
							header = NetBase.decrypt(header);
						}
						this.id = BitConverter.ToInt32(header, 0);
						if (this.id != id)
						{
							return;
						}
						this.size = BitConverter.ToInt32(header, 4);
						if (0 != this.size)
						{
							MemoryStream mem = new MemoryStream();
							BinaryFormatter bin = new BinaryFormatter { Binder = new PackBinder() };
							if (this.encryptFlag)
							{
								byte[] stream = new byte[this.size];
								Buffer.BlockCopy(buff, this.headerSize + NetBase.encryptHeaderSize, stream, 0, this.size);
								stream = NetBase.decrypt(stream);
								mem.Write(stream, 0, stream.Length);
							}
							else
							{
								// Restore member region
								mem.Write(buff, 8, this.size);
							}
							mem.Flush();
							mem.Seek( 0, SeekOrigin.Begin );
							this.obj = (SendDataPack)bin.Deserialize(mem);
							mem.Close();
							mem.Dispose();
							mem = null;
						}

						if (encryptFlag)
						{
							// The timestamp follows id and size in the decrypted header, at offset
							// 8.
							long ticks = BitConverter.ToInt64(header, this.idSize + this.sizedataSize);
							this.sendDateTime = DateTime.FromBinary(ticks);
							this.valid = NetBase.validateSendDateTime(this.sendDateTime);
						}
					}
					catch {;}
				}
			}

			protected int port;
			protected string host = string.Empty;
			protected Thread backThread = null;
			protected Thread backSendThread = null;

			/// <summary>
			/// Receivers mask off the low byte before comparing ids. fixEncryptID is not a header
			/// id: its 4 bytes are the marker sent ahead of encrypted data.
			/// </summary>
			protected const int fixID = 0x1325FF00;
			protected const int fixNextID = 0x2325FF00;
            protected const int fixEncryptID = 0x4325FF00;

            protected bool disposed = false;
			protected ReceiveDataHandler RecHandler = null;
			protected SendResultHandler ResultHandler = null;
			protected SendDataHandler SendHandler = null;
			/// <summary>
			/// Starts signalled and auto-resets, so it works as a non-blocking lock on the writer:
			/// a send claims it with WaitOne(0) and gives it back with Set.
			/// </summary>
			protected AutoResetEvent waitEvent = new AutoResetEvent(true);
			/// <summary>
			/// Both receive loops run only while this is true, and Close clears it to stop them.
			/// </summary>
			protected bool backProc = false;
			/// <summary>
			/// Checked between chunks by every send loop; SendCancel and Close set it, and each
			/// send clears it when it starts.
			/// </summary>
			protected bool sendCancel = false;
			protected int sendPrg = 0;
			protected int recPrg = 0;
			protected long sendingSize = 0;
			protected long recvingSize = 0;
			protected bool blockReceive = false;
			protected long streamSize = 0;
			/// <summary>
			/// Both chunk sizes are 51200 bytes. The receiver's rbuf has recvUnitSize bytes, so it
			/// must also hold a whole header.
			/// </summary>
			protected int recvUnitSize = 1024 * 50;
			protected int sendUnitSize = 1024 * 50;
			/// <summary>
			/// The trailing backslash puts new instances in folder mode (see IsSetFolder).
			/// </summary>
			protected string tempPath = TempManager.GetTempPath() + "\\";
			protected bool delFile = true;
			protected ManualResetEvent userWaitEvent = null;
			protected object userObject = null;
			protected int UdpSleep = 100;
            protected int transferRate = -1;
            protected bool? useEncrypt = null;

			public abstract bool Connected
			{
				get;
			}

			public abstract bool IsTcp
			{
				get;
			}
			
			public string Host
			{
				get{ThrowDisposeExcept(); return host;}
				set{ThrowDisposeExcept(); host = value;}
			}

			public int Port
			{
				get{ThrowDisposeExcept(); return port;}
				set{ThrowDisposeExcept(); port = value;}
			}

			/// <summary>
			/// Clamps to 0 to 100: 120 stores 100, and -5 stores 0.
			/// </summary>
			public int SendPrg
			{
				get{return sendPrg;}
				set
				{
					if(0 > value)
					{
						sendPrg = 0;
					}
					else if(100 < value)
					{
						sendPrg = 100;
					}
					else
					{
						sendPrg = value;
					}
				}
			}

			public long SendSize
			{
				get{return sendingSize;}
				set{sendingSize = value;}
			}

			public int RecPrg
			{
				get{return recPrg;}
				set
				{
					if(0 > value)
					{
						recPrg = 0;
					}
					else if(100 < value)
					{
						recPrg = 100;
					}
					else
					{
						recPrg = value;
					}
				}
			}

			public long RecSize
			{
				get{return recvingSize;}
				set{recvingSize = value;}
			}

			/// <summary>
			/// Only folder paths ending in a backslash are accepted. "C:\\rcv" throws, and a null
			/// value throws on the LastIndexOf call.
			/// </summary>
			public string TempPath
			{
				get{return tempPath;}
				set
				{
                    value.LastIndexOf("\\");
					if(0 >= value.Length || (value.Length-1 != value.LastIndexOf("\\")))
					{
						throw new Exception("Err Folder Path");
					}
					tempPath = value;
				}
			}
			/// <summary>
			/// Shares the tempPath field with TempPath. The setter strips trailing backslashes, so
			/// IsSetFolder becomes false and received files are appended to this one path:
			/// "C:\\rcv\\a.dat\\" is stored as "C:\\rcv\\a.dat".
			/// </summary>
			public string TempFile
			{
				get{return tempPath;}
				set
				{
					tempPath = value;
					while(0 < tempPath.Length && tempPath.Length-1 == tempPath.LastIndexOf("\\"))
					{
						tempPath = tempPath.Remove(tempPath.Length-1);
                    }
				}
			}

			/// <summary>
			/// The socket's local endpoint, or null when GetSocket has none. SendDataToClient puts
			/// it into each pack it sends.
			/// </summary>
			public EndPoint EndPoint
			{
				get
				{
					Socket socket = this.GetSocket();
					if(null != socket)
					{
						return socket.LocalEndPoint;
					}
					return null;
				}
			}

			public EndPoint RemotePoint
			{
				get
				{
					Socket socket = this.GetSocket();
					if(null != socket)
					{
						return socket.RemoteEndPoint;
					}
					return null;
				}
			}

			/// <summary>
			/// Decides, in Close and CloseStream, whether an unfinished or empty temp file is
			/// deleted or kept.
			/// </summary>
			public bool DelFile
			{
				get{return delFile;}
				set{delFile = value;}
			}

			public bool BlockReceive
			{
				get{return blockReceive;}
				set{blockReceive = value;}
			}

			/// <summary>
			/// Close sets this event, if it is not already set, and then closes it, so waiters are
			/// released when the connection shuts down.
			/// </summary>
			public ManualResetEvent UserWaitEvent
			{
				get{return userWaitEvent;}
				set{userWaitEvent = value;}
			}

			public object UserObject
			{
				get{return userObject;}
				set{userObject = value;}
			}

			protected abstract NetworkStream GetNetworkStream();
			protected abstract Socket GetSocket();

            /// <summary>
            /// Bytes per second during an active transfer, and -1 otherwise.
            /// </summary>
            public int TransferRate
            {
                get
                {
                    return this.transferRate;
                }
            }
            /// <summary>
            /// null leaves the choice to IsRequiredEncrypt, while true or false forces the mode for
            /// sends. Received data is always decided by the marker.
            /// </summary>
            public Nullable<bool> UseEncrypt
            {
                get
                {
                    return this.useEncrypt;
                }
                set
                {
                    this.useEncrypt = value;
                }
            }
        }
	}
}
