/*
 * Manages one remote update object for the BWC. Init creates it through CreateServerInstance,
 * passes it upload intervals read from config, and then reads the port. Start and ReStart run it
 * for a list of IP ranges on that port. The Stop overloads stop it, either for every host or for
 * one host. Init has to run before Start or ReStart, because both call remoteBWC without a null
 * check. The ListenerHandler/ReceiveHandler pair answers a request that carries a host name with
 * the result of stopping that host for streaming. Each access to remoteBWC is made inside a lock
 * on objLock.
 */
using System;
using System.Collections.Generic;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.Extend;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.Utility;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;

namespace Lorvolin.PRIVATRA.ICV.BES.Local
{
    internal class BERemoteBwc : BesDisposable
    {
		#region field

        /// <summary>
        /// BWCへの接続ポート
        /// </summary>
        private const int BWC_CONNECT_PORT = 50830;
        
        /// <summary>
        /// BWCの処理を行う/行わないフラグ
        /// </summary>
        protected bool active = false;

        /// <summary>
        /// BWCの接続ポート
        /// </summary>
        protected int bwcConnectPort = BWC_CONNECT_PORT;

        /// <summary>
        /// BWCのリモーティング
        /// </summary>
        protected IRemoteUpdateVPU remoteBWC = null;

		/// <summary>
        /// Lockオブジェクト
        /// </summary>
        protected object objLock = new object();

		#endregion

		#region properties

		/// <summary>
        /// BWCの処理を行う/行わないフラグ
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
            // Stop(true) both stops and disposes the remote object and nulls the field. The result
            // is true whatever disposing is.
            Stop( true );
            return ( true );
        }

		#endregion

		#region implements

        /// <summary>
        /// 初期化
        /// </summary>
        /// <returns></returns>
        public BesErrorID Init(BERemoteHandler handler, FileUploadUpdateHandler uploadhandler)
        {
            // While an instance exists, a second Init returns ErrorGenericBusy and leaves that
            // instance alone. This check runs before the lock is taken.
            if(remoteBWC != null)
            {
                return ( BesErrorID.ErrorGenericBusy );
            }

            ISetManager set = null;
            try
            {
                lock(objLock)
                {
                    //アップロードアップデート情報
                    int direct_connect_interval = ConfigUtil.GetConfigData("DirectConnectWithBwc_ConnectInterval", 0);
                    int direct_up_interval = ConfigUtil.GetConfigData("DirectConnectWithBwc_UpInterval", 0);
                    int direct_connect_logInterval = ConfigUtil.GetConfigData("DirectConnectWithBwc_UpLogInterval", 0);
                    var upinfo = new UploadUpdateInfoDirectRecorder(true, true, direct_connect_interval, direct_up_interval);
                    upinfo.uploadlogInterval = direct_connect_logInterval;

                    //リモートBWCインスタンス作成
                    remoteBWC = CreateServerInstance.CreateRemoteUpdateForBWC();

                    // A failed remote Init is turned into an exception. The catch block then calls
                    // Stop(true), which disposes the half-initialised object and sets remoteBWC to
                    // null, so Init can be called again later.
                    if (BesErrorUtl.IsSuccess(remoteBWC.Init(upinfo, handler, uploadhandler)) == (false))
                    {
                        throw new Exception("");
                    }

                    //設定ファイルから、ポート番号取得
                    bwcConnectPort = ConfigUtil.GetConfigData("updateBwcPort", bwcConnectPort);
                }
                return ( BesErrorID.ErrorSuccess );
            }
            catch
            {
                // Failure cleanup: Stop(true) disposes the instance before the error is logged and
                // ErrorGenericCreate is returned.
                Stop( true );
                BesOutputLog.OutputError( "Cannot init the module of remoting BWC" );
                return ( BesErrorID.ErrorGenericCreate );
            }
            finally
            {
                if(set != null)
                {
                    set.Dispose();
                    set = null;
                }
            }
        }

		/// <summary>
        /// BWCサービスをスタート
        /// </summary>
        /// <returns></returns>
        public BesErrorID Start(List<IPAddressRange> ipList)
        {
            // If Init has not run, remoteBWC.Start throws NullReferenceException. That is caught,
            // Stop(false) returns early because the field is null, and the result is
            // ErrorGenericCreate.
            try
            {
                lock ( objLock )
                {
                    // リモーティングしてみる
                    if(BesErrorUtl.IsSuccess( remoteBWC.Start( ipList, bwcConnectPort ) ) == ( false ))
                    {
                        throw new Exception( "" );
                    }
                }
            }
            catch ( Exception e )
            {
                // Stop(false) stops the remote object but keeps it, so Start can be retried
                // without calling Init again.
                Stop( false );
                return ( BesErrorID.ErrorGenericCreate );
            }

            return ( BesErrorID.ErrorSuccess );
        }

        /// <summary>
        /// BWCリモータイジングオブジェクトの停止
        /// </summary>
        public void Stop()
        {
            // Public stop keeps the instance; only Dispose releases it.
            Stop( false );
        }

        /// <summary>
        /// BWCサービスをスタート
        /// </summary>
        /// <returns></returns>
        public BesErrorID ReStart(List<IPAddressRange> ipList)
        {
            // The stop and the restart run under one lock, so no other Start or Stop can slip in
            // between. Unlike Start, a failure here only logs and returns ErrorGenericCreate; it
            // does not stop the object.
            try
            {
                lock ( objLock )
                {
                    // 一度止めてリスタート
                    remoteBWC.Stop();
                    if(BesErrorUtl.IsSuccess( remoteBWC.Start( ipList, bwcConnectPort ) ) == ( false ))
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
        /// Stop BWC
        /// </summary>
        /// <returns></returns>
        public BesErrorID Stop( string host, bool forStreaming )
		{
			try
			{
				lock ( objLock )
				{
					// Before Init or after disposal, there is nothing to stop, so the call reports
					// success.
					if( remoteBWC == null )
					{
						return ( BesErrorID.ErrorSuccess );
					}
					//リモートBWCの停止
					if (forStreaming)
					{
						// forStreaming chooses StopForStreaming instead of the per-host Stop. The
						// remote object's own error code is returned unchanged.
						return (remoteBWC.StopForStreaming(host));
					}
					return ( remoteBWC.Stop( host ) );
				}
			}
			catch (Exception e)
			{
				BesOutputLog.OutputError(e.Message);

				// Any exception from the remote object is logged and mapped to ErrorGenericElse.
				return ( BesErrorID.ErrorGenericElse );
			}
		}

		/// <summary>
		/// Stop BWC
		/// </summary>
		/// <returns></returns>
		private void Stop( bool finish )
		{
			// Exceptions are logged and swallowed, so Dispose and the failure paths of Init and
			// Start always get past cleanup.
			try
			{
				lock ( objLock )
				{
					if( remoteBWC == null )
					{
						return;
					}

					// BWC停止
					remoteBWC.Stop();

					// 終了
					if( finish )
					{
						// リモートBWCの破棄
						CreateServerInstance.Dispose( remoteBWC );
						// Clearing the field is what lets Init succeed again and makes later Stop
						// calls no-ops.
						remoteBWC = null;
					}
				}
			}
			catch( Exception e )
			{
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
			// Events with no connection are ignored. Each accepted connection is then read
			// asynchronously by ReceiveHandler.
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
			// The sender is the connection that received the data; the reply goes back on it.
			ITcpCom com = (ITcpCom)sender;

			try
			{
                // The payload is read as a host name and always stopped for streaming. If the cast
                // or the stop throws, ret stays ErrorSuccess.
                ret = Stop((string)e.DataPack.DataObject, true);
			}
			catch
			{
			}

			try
			{
				// The reply packet carries the BesErrorID result. Send errors are swallowed so the
				// handler does not throw back into the receive loop.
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
