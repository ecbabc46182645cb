/*
 * Manages the remote update object for the VPU, together with a TCP listener on the BECtrl port.
 * Init saves that port, creates the remote object with upload intervals from config, and reads the
 * VPU port. Start opens the listener once and then starts the remote object for the given IP
 * ranges. The private Stop closes the listener on every call and, when finishing, also disposes
 * the remote object. Each connection accepted by the listener is read by ReceiveHandler, which
 * stops the named host for streaming and sends back the result code. Init must precede Start and
 * ReStart, and every step runs under objLock.
 */
using System;
using System.Collections.Generic;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.Extend;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.Utility;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;

namespace Lorvolin.PRIVATRA.ICV.BES.Local
{
    [System.Reflection.Obfuscation( Exclude = false, Feature = "-constants" )]
    internal class BERemoteVPU : BesDisposable
    {
		#region field

		/// <summary>
		/// VPUへの接続ポート
		/// </summary>
        private const int VPU_CONNECT_PORT = 50840;

        /// <summary>
        /// VPUの処理を行う/行わないフラグ
        /// </summary>
        protected bool active = false;

        /// <summary>
        /// VPUの接続ポート
        /// </summary>
        protected int vpuConnectPort = VPU_CONNECT_PORT;

        /// <summary>
        /// VPUのリモーティング
        /// </summary>
        protected IRemoteUpdateVPU remoteVPU = null;

		/// <summary>
		/// BECtrlの接続ポート
		/// </summary>
		protected int beCtrlPort = 0;
		/// <summary>
		/// ITcpCom
		/// </summary>
		protected ITcpCom tcpCom = null;

		/// <summary>
        /// Lockオブジェクト
        /// </summary>
        protected object objLock = new object();

		#endregion

		#region properties

		/// <summary>
        /// VPUの処理を行う/行わないフラグ
        /// </summary>
        public bool IsActive
        {
            get { return active; }
        }

		#endregion

		#region constructor・destractor

		/// <summary>
        /// Dispose処理
        /// </summary>
        /// <param name="disposing"></param>
        /// <returns></returns>
        protected override bool Dispose(bool disposing)
        {
            // Closes the listener and disposes the remote object, whatever disposing is.
            Stop( true );
            return ( true );
        }

		#endregion

		#region implements

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="beCtrlPort">BECtrlの接続ポート</param>
        /// <returns></returns>
        public BesErrorID Init(int beCtrlPort, BERemoteHandler handler, FileUploadUpdateHandler uploadhandler)
        {
            // Returns ErrorGenericBusy if an instance already exists. The check runs outside the
            // lock.
            if (remoteVPU != null)
            {
                return (BesErrorID.ErrorGenericBusy);
            }

            ISetManager set = null;
            try
            {
                lock (objLock)
                {
                    // Stored before anything that can fail, so it keeps this value even if Init
                    // fails.
                    this.beCtrlPort = beCtrlPort;

                    //アップロードアップデート情報
                    int direct_connect_interval = ConfigUtil.GetConfigData("DirectConnectWithVPU_ConnectInterval", 0);
                    int direct_up_interval = ConfigUtil.GetConfigData("DirectConnectWithVPU_UpInterval", 0);
                    int direct_connect_logInterval = ConfigUtil.GetConfigData("DirectConnectWithVPU_UpLogInterval", 0);
                    var upinfo = new UploadUpdateInfoDirectRecorder(true, true, direct_connect_interval, direct_up_interval);
                    upinfo.uploadlogInterval = direct_connect_logInterval;

                    //リモートVPUインスタンス作成
                    remoteVPU = CreateServerInstance.CreateRemoteUpdateForVPU();

                    // A failed remote Init leads to Stop(true), which nulls remoteVPU so Init can
                    // be retried.
                    if (BesErrorUtl.IsSuccess(remoteVPU.Init(upinfo, handler, uploadhandler)) == (false))
                    {
                        throw new Exception("");
                    }

                    //設定ファイルから、ポート番号取得
                    vpuConnectPort = ConfigUtil.GetConfigData("updateVPUPort", vpuConnectPort);
                }
                return (BesErrorID.ErrorSuccess);
            }
            catch
            {
                // Disposes the partly built instance before reporting ErrorGenericCreate.
                Stop(true);
                BesOutputLog.OutputError("Cannot init the module of remoting VPU");
                return (BesErrorID.ErrorGenericCreate);
            }
            finally
            {
                if (set != null)
                {
                    set.Dispose();
                    set = null;
                }
            }
        }

		/// <summary>
        /// VPUサービスをスタート
        /// </summary>
        /// <returns></returns>
        public BesErrorID Start(List<IPAddressRange> ipList)
        {
            try
            {
                lock ( objLock )
                {
					// The listener is created only when none exists. Because Stop always nulls
					// tcpCom, every Start after a Stop opens a new one.
					if( tcpCom == null )
					{
						// ソケットの作成
						tcpCom = CreateNetworkInstance.CreateTcpCom( null, beCtrlPort );
						// A listener that fails to start throws, so the catch block's Stop(false)
						// closes and disposes it.
						if( tcpCom.StartListener( ListenerHandler, null ) != NTErrorID.Success )
						{
							throw new Exception( "Start receive error" );
						}
					}
					// リモーティングしてみる
					if( BesErrorUtl.IsSuccess( remoteVPU.Start( ipList, vpuConnectPort ) ) == ( false ) )
					{
						throw new Exception( "Start remote VPU error" );
					}
                }
            }
            catch (Exception e)
            {
                // Closes the listener but keeps remoteVPU, so Start can be called again.
                Stop(false);
                return (BesErrorID.ErrorGenericCreate);
            }

            return (BesErrorID.ErrorSuccess);
        }

		/// <summary>
		/// VPUリモータイジングオブジェクトの停止
		/// </summary>
		public void Stop()
		{
			// Keeps remoteVPU but closes the listener, so stop requests stop arriving until the
			// next Start.
			Stop( false );
		}

		/// <summary>
        /// VPUサービスをスタート
        /// </summary>
        /// <returns></returns>
        public BesErrorID ReStart(List<IPAddressRange> ipList)
        {
            // Only the remote object is restarted; the listener is left as it is. A failure is
            // logged and reported, and nothing is torn down.
            try
            {
                lock ( objLock )
                {
                    // 一度止めてリスタート
                    remoteVPU.Stop();
					if(BesErrorUtl.IsSuccess( remoteVPU.Start( ipList, vpuConnectPort ) ) == ( false ))
					{
                        throw new Exception( "" );
                    }

                    return ( BesErrorID.ErrorSuccess );
                }
            }
            catch ( Exception e )
            {
                BesOutputLog.OutputError( e.Message );
                return ( BesErrorID.ErrorGenericCreate );
            }
        }

		/// <summary>
        /// Stop VPU
        /// </summary>
        /// <returns></returns>
        public BesErrorID Stop( string host, bool forStreaming )
		{
			try
			{
				lock ( objLock )
				{
					// A missing instance counts as already stopped.
					if( remoteVPU == null )
					{
						return ( BesErrorID.ErrorSuccess );
					}
					//リモートVPUの停止
					if (forStreaming)
					{
						// Streaming and ordinary stops pass the remote object's result code back
						// unchanged.
						return (remoteVPU.StopForStreaming(host));
					}
					return ( remoteVPU.Stop( host ) );
				}
			}
			catch (Exception e)
			{
				BesOutputLog.OutputError(e.Message);
				// Any exception is logged and mapped to ErrorGenericElse.
				return ( BesErrorID.ErrorGenericElse );
			}
		}

		/// <summary>
		/// Stop VPU
		/// </summary>
		/// <returns></returns>
		private void Stop( bool finish )
		{
			try
			{
				lock ( objLock )
				{
					// The listener is closed before the null check, so it is released even when
					// the remote object was never created.
					if( tcpCom != null )
					{
						tcpCom.Close();	// Listener閉じる
						tcpCom.Dispose();
						tcpCom = null;
					}
					if( remoteVPU == null )
					{
						return;
					}
					// VPU停止
					remoteVPU.Stop();

					// 終了
					if( finish )
					{
						// リモートVPUの破棄
						CreateServerInstance.Dispose( remoteVPU );
						// A null field lets Init run again and turns later stops into no-ops.
						remoteVPU = null;
					}
				}
			}
			catch( Exception e )
			{
				// Exceptions are only logged, so cleanup never throws out of Dispose.
				BesOutputLog.OutputError( e.Message );
			}
		}

		/// <summary>
		/// 接続受付イベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void ListenerHandler( object sender, ListenerEventArgs e )
		{
			// Each accepted connection registers ReceiveHandler to read requests asynchronously.
			if( e == null || e.Com == null ) { return; }
			// 非同期に受信継続
			e.Com.StartReceive( ReceiveHandler );
		}

		/// <summary>
		/// 受信イベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void ReceiveHandler( object sender, ReceiveNetEventArgs e )
		{
			if( e == null || e.DataPack == null ) { return; }

			BesErrorID ret = BesErrorID.ErrorSuccess;
			// The sender is the connection the request came on, and the reply is sent on it.
			ITcpCom com = (ITcpCom)sender;

			try
			{
                // The payload is taken as a host name, and the stop is always for streaming. On
                // any exception, ret stays ErrorSuccess.
                ret = Stop((string)e.DataPack.DataObject, true);
			}
			catch
			{
			}

			try
			{
				// Replies with the BesErrorID result. Send errors are swallowed.
				SendDataPack dp = new SendDataPack( SendDataPack.NORMAL_DATA, 1, ret );
				com.SendData( ref dp, false, null );
			}
			catch
			{
			}
		}

#endregion
	}
}
