/*
 * Wraps a text-token request protocol to the VPU. Each method builds a string array, usually
 * "PIRequest" plus a command name and its arguments, sends it with vpuNet.SendRequest, and maps
 * the first reply token (a numeric status string) to a ResultCode, logging most failures through
 * ICVApplication.AppLogger. A null reply counts as a timeout: the method disconnects vpuNet and
 * returns Timeout. Reply layouts and argument lists depend on vpuVersion, so set it through the
 * three-argument constructor or SetVpuVersion before version-dependent calls. Requests delegated
 * to vpuNet.GetInCarVideoX receive client from SetClientType, and the CA group unpacks settings
 * replies through CAxxx and CAxxxEnc, which can also decrypt.
 */
using System;
using System.Collections.Generic;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.APFW.Log;
using Lorvolin.PRIVATRA.ICV.SDK;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
	/// <summary>VPUへのリクエストクラスです</summary>
	[System.Reflection.Obfuscation( Exclude=false, Feature="-constants" )]
	public class Request : IDisposable
	{
		/// <summary>1リクエストあたりの最大コマンド長です。当SDKが受信するリクエストは全てこのバイト数に収まると想定して良いです。</summary>
		public const int CommandLengthMax = 4000;

		/// <summary>通信モジュールへの参照です</summary>
		protected IVPUNet vpuNet;

		/// <summary>ログクラスへの参照です</summary>
		protected ICVLoggingForFE log;

		/// <summary>VPU-Fへの対応バージョンです。</summary>
		protected VpuType vpuVersion;

		/// <summary>クライアント種別。</summary>
		protected ClientType client;

		/// <summary>異常検知で使用する。</summary>
		protected IVpuControl vpuControl;

		/// <summary>V-Fi2016 SDK で PC/LIVE 等の処理で利用するため追加コンストラクタ。</summary>
		public Request(IVPUNet net, IVpuControl vpu, VpuType version) : this(net, vpu)
		{
			// By the time this runs, the chained two-argument constructor has already stored net,
			// the logger and vpuControl. This line only adds the version that VSGetState,
			// VSStartRec, VSStopRec, CCAutoZoom, CAGetService and the CA helpers branch on.
			vpuVersion = version;
		}

		/// <summary>コンストラクタ</summary>
		/// <param name="net">通信モジュール</param>
		public Request(IVPUNet net, IVpuControl vpu)
		{
			// The network module is held by reference and shared with the caller. Dispose is empty
			// and does not disconnect or release it.
			this.vpuNet = net;
			this.log = FECommon.GetLogging();
			// Every construction passes false to the network module's Request_SetIsDispose.
			// Nothing in this class ever passes true.
			this.vpuNet.Request_SetIsDispose(false);
			// vpuControl is read by VSGetCardInfo through IsFormatting and written by VSSetMode
			// through SetFileShareName. Both calls need a non-null instance.
			this.vpuControl = vpu;
		}

		#region IDisposable メンバ

		/// <summary>リソースを解放します。</summary>
		public void Dispose()
		{
		}

		#endregion

		/// <summary>リクエストを送信します。</summary>
		/// <param name="request">リクエストへの参照。ここで指定したリクエストを送信します</param>
		/// <param name="response">VPUからのレスポンスへの参照。参照、若しくは成功したら値が入ります</param>
		/// <returns>リザルトコード</returns>
		public ResultCode SendRequest(string request, out string[] response)
		{
			// response stays null on every path except a 3xx reply. A 2xx reply therefore returns
			// Success with a null response, and callers must null-check even on Success.
			response = null;
			// Null or empty input is refused before Split, so the caller gets InvalidArgument
			// instead of an exception.
			if(string.IsNullOrEmpty(request)==true)
			{
				return ResultCode.InvalidArgument;
			}

			//リクエストの分解とチェック
			string[] requestTemp = request.Split( ' ' );
			// Only the first space-separated token is checked, so a raw protocol line such as
			// "PIRequest VSGetState" splits into {"PIRequest","VSGetState"} and passes. Split on a
			// single space keeps empty tokens, so a double space produces an empty element that is
			// sent as is.
			if("PIClose"!=requestTemp[0] && "PIRequest"!=requestTemp[0])
			{
				return ResultCode.InvalidArgument;
			}

			//リクエストの送信
			string[] res = vpuNet.SendRequest( requestTemp );
			// No answer arrived. The connection is dropped so later requests start from a
			// disconnected state, and the caller sees Timeout rather than a protocol error.
			if(null==res)
			{
				vpuNet.Disconnect();
				ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
				return ResultCode.Timeout;
			}

			//リクエストの成功と失敗を切り分け
			try
			{
				// The status token must parse as an integer. A non-numeric token makes int.Parse
				// throw, and the catch below turns that into FatalError.
				int result = int.Parse(res[0]);

				// Any status from 200 to 299, for example 201, is plain success with no data, so
				// response is left null.
				if( 200<=result && result<300 ) //成功レスポンス
				{
					return ResultCode.Success;
				}

				// Any status from 300 to 399 carries data. The status token is dropped and the
				// rest is copied, so {"300","A","B"} gives {"A","B"}, and a bare {"300"} gives an
				// empty array.
				if( 300<=result && result<400 ) //成功レスポンスとデータつき
				{
					response = new string[res.Length-1];
					Array.Copy( res, 1, response, 0, res.Length-1);
					return ResultCode.Success;
				}

				// Every status from 400 to 499 collapses to Error. The exact code is not passed
				// back.
				if( 400<=result && result<500 ) //失敗レスポンス
				{
					ICVApplication.AppLogger.Error(ResultCode.Error.ToString());
					return ResultCode.Error;
				}

				// Statuses below 200 or at 500 and above, such as 500, are pushed into the catch
				// so they report FatalError the same way as an unparsable token.
				throw new Exception("");
			}
			catch
			{
				// Logs the raw status token so the unexpected value can be seen.
				ICVApplication.AppLogger.Error( res[0] );
				return ResultCode.FatalError;
			}
		}

		/// <summary> 接続クライアントを指定する</summary>
		/// <param name="ct">ClientType</param>
		public void SetClientType( ClientType ct )
		{
			// Only stored here. It is the first argument of every request delegated to
			// vpuNet.GetInCarVideoX (record deletion, recovery cancel, formatting, bookmarks), so
			// set it before those calls or they receive the field's default.
			this.client = ct;
		}

		/// <summary>VPUバージョンを設定します</summary>
		/// <param name="vpuType">vpuVersion</param>
		public void SetVpuVersion(VpuType vpuType)
		{
			// Takes effect on the next request. It changes which reply lengths and argument lists
			// the version-dependent methods expect.
			this.vpuVersion = vpuType;
		}

		#region FE-VPUプロトコルリクエスト

		/// <summary>切断します</summary>
		/// <returns>結果</returns>
		public ResultCode Disonnect()
		{
			// Always reports Success. The outcome of Disconnect is not observed.
			this.vpuNet.Disconnect();

			return ResultCode.Success;
		}

		/// <summary>PIClose要求を送信します</summary>
		/// <returns>結果</returns>
		public ResultCode PIClose()
		{
			// Sent as the single token PIClose with no PIRequest prefix. The reply is ignored,
			// including a null one, and Success is returned regardless.
			vpuNet.SendRequest( new string[]{"PIClose"} );
			return ResultCode.Success;
		}

		/// <summary>モード変更要求（VPU→フィーダー、BEモード）をします。</summary>
		/// <param name="mode">モード文字列</param>
		/// <returns>結果</returns>
		public ResultCode UISetModePC(params string[] mode)
		{
			// All three mode requests go through the virtual UISetModexx, so one override in a
			// subclass changes all of them.
			return this.UISetModexx( "UISetModePC", mode ); //リクエストコマンド組み立て
		}

		/// <summary>モード変更要求（VPU→フィーダー）をします。</summary>
		/// <param name="mode">モード文字列</param>
		/// <returns>結果</returns>
		public ResultCode UISetModeFE(params string[] mode)
		{
			//リクエストコマンド組み立て
			ResultCode code = this.UISetModexx( "UISetModeFE", mode );

			// Only a successful FE mode change is recorded locally. On any failure the stored mode
			// stays as it was.
			if( ResultCode.Success == code )
			{
				// The placeholder is replaced only when mode[0] parses into an InternalMode, so an
				// unrecognised string leaves the status untouched. mode[0] is read here, so the
				// request is expected to carry at least one mode string.
				InternalMode newMode = InternalMode.DISCONNECT_MODE;
				if( Utility.VPUStringToEnum<InternalMode>( mode[0], ref newMode ) )
				{
					// Stores the parsed mode through VpuControl.vpuStatus.SetMode, not through the
					// vpuControl field of this instance.
					VpuControl.vpuStatus.SetMode( newMode );
				}
			}
			return code;
		}

		/// <summary>モード変更要求（フィーダー→ヴューワー、CHPモード）をします。</summary>
		/// <param name="mode">モード文字列</param>
		/// <returns>結果</returns>
		public ResultCode UISetModeBE(params string[] mode)
		{
			// Same request shape as UISetModePC, differing only in the command name.
			return this.UISetModexx( "UISetModeBE", mode );
		}

		/// <summary>モード変更コマンドの内部実装です。</summary>
		/// <param name="request">VPUへの要求文字列</param>
		/// <param name="mode">モード文字列</param>
		/// <returns>結果</returns>
		protected virtual ResultCode UISetModexx(string request, params string[] mode)
		{
			//リクエストコマンド組み立て
			List<string> cmds = new List<string>( mode );
			// Prefix and command name are inserted ahead of the caller's mode strings, so
			// UISetModeFE("A","B") sends {"PIRequest","UISetModeFE","A","B"}.
			cmds.Insert( 0, "PIRequest" );
			cmds.Insert( 1, request );

			//リクエストの送信
			string[] response = vpuNet.SendRequest( cmds.ToArray() );
			// On timeout the mode request disconnects like every other direct request. Below, only
			// 200 succeeds, each listed 4xx code gets its own ResultCode, and any other status is
			// logged raw and reported as CannotModeChange.
			if(null==response)
			{
				vpuNet.Disconnect();
				ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
				return ResultCode.Timeout;
			}

			//リクエストの成功と失敗を切り分け
			if(response[0]=="200") {return ResultCode.Success;}
			else if(response[0]=="400") { ICVApplication.AppLogger.Error(ResultCode.CannotModeChange.ToString()); return ResultCode.CannotModeChange;}
			else if(response[0]=="421") { ICVApplication.AppLogger.Error(ResultCode.FailedAuthentication.ToString()); return ResultCode.FailedAuthentication;}
			else if(response[0]=="424") { ICVApplication.AppLogger.Error(ResultCode.CannotModeChangeForRecording.ToString()); return ResultCode.CannotModeChangeForRecording;}
			else if(response[0]=="441") { ICVApplication.AppLogger.Error(ResultCode.CannotModeChangeForStreaming.ToString()); return ResultCode.CannotModeChangeForStreaming;}
			else if(response[0]=="442") { ICVApplication.AppLogger.Error(ResultCode.CannotStartUploading.ToString()); return ResultCode.CannotStartUploading;}
			else if(response[0]=="444") { ICVApplication.AppLogger.Error(ResultCode.CannotModeChange.ToString()); return ResultCode.CannotModeChange;} //CHPへのモード変更要求受付不可
			else if(response[0]=="447") { ICVApplication.AppLogger.Error(ResultCode.RequestPIClose.ToString()); return ResultCode.RequestPIClose;}
			else if(response[0]=="498") { ICVApplication.AppLogger.Error(ResultCode.AlreadyAnotherMode.ToString()); return ResultCode.AlreadyAnotherMode;} //既に他端末専用モード。
			else { ICVApplication.AppLogger.Error(response[0]); return ResultCode.CannotModeChange;}
		}

		/// <summary>
		/// Admin権限チェック
		/// </summary>
		/// <returns></returns>
		public virtual ResultCode UICheckAdmin()
		{
			//Admin権限チェック
			string[] response = vpuNet.SendRequest( new string[] { "PIRequest", "UICheckAdminPC" } );

			// A null reply disconnects and returns Timeout. Otherwise only 200 succeeds, and every
			// other status, 421 or not, yields FailedAuthentication; unlisted codes are logged by
			// their raw value.
			if(response==null)
			{
				vpuNet.Disconnect();
				ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
				return ResultCode.Timeout;
			}

			//リクエストの成功と失敗を切り分け
			if(response[0]=="200") {return ResultCode.Success;}
			else if(response[0]=="421") { ICVApplication.AppLogger.Error(ResultCode.FailedAuthentication.ToString()); return ResultCode.FailedAuthentication;}
			else { ICVApplication.AppLogger.Error(response[0]); return ResultCode.FailedAuthentication;}
		}

		/// <summary>
		/// 管理者設定
		/// </summary>
		/// <returns></returns>
		public virtual ResultCode UILoadAdminPC()
		{
			// Only 200 succeeds. 421 is reported as an authentication failure, while 423 and any
			// unlisted status both become FailedRegisterAdminList.
			string[] response = vpuNet.SendRequest( new string[] { "PIRequest", "UILoadAdminPC" } );

			if(response==null)
			{
				vpuNet.Disconnect();
				ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
				return ResultCode.Timeout;
			}

			//リクエストの成功と失敗を切り分け
			if(response[0]=="200") {return ResultCode.Success;}
			else if(response[0]=="421") { ICVApplication.AppLogger.Error(ResultCode.FailedAuthentication.ToString()); return ResultCode.FailedAuthentication;}
			else if(response[0]=="423") { ICVApplication.AppLogger.Error(ResultCode.FailedRegisterAdminList.ToString());return ResultCode.FailedRegisterAdminList;}
			else { ICVApplication.AppLogger.Error(response[0]);return ResultCode.FailedRegisterAdminList;}
		}

		/// <summary>
		/// VPU の管理者設定を確認するための、存在チェック
		/// </summary>
		/// <param name="response"></param>
		/// <returns></returns>
		public virtual ResultCode UICheckVideoInPC( out string[] response )
		{
			// The raw reply, status token included, is handed back through response even when the
			// status is a failure. It is null only on timeout.
			response = vpuNet.SendRequest( new string[] { "PIRequest", "UICheckVideoInPC" } );

			if(response==null)
			{
				vpuNet.Disconnect();
				ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
				return ResultCode.Timeout;
			}

			//リクエストの成功と失敗を切り分け
			if(response[0]!="200")
			{
				// Any status other than 200 is a failure and is logged by its raw value.
				ICVApplication.AppLogger.Error(response[0]);
				return ResultCode.FailedCheckVideoInPC;
			}
			return ResultCode.Success;
		}

		/// <summary>
		/// 管理者クリアー
		/// </summary>
		/// <returns></returns>
		public virtual ResultCode UIClearOfficerPC()
		{
			// Sent without arguments. Any status but 200 maps to FailedClearOfficerPC.
			string[] response = vpuNet.SendRequest( new string[] { "PIRequest", "UIClearOfficerPC" } );

			if(response==null)
			{
				vpuNet.Disconnect();
				ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
				return ResultCode.Timeout;
			}

			//リクエストの成功と失敗を切り分け
			if(response[0]!="200")
			{
				ICVApplication.AppLogger.Error(response[0]);
				return ResultCode.FailedClearOfficerPC;
			}
			return ResultCode.Success;
		}

		/// <summary>V-F録再用ステータス取得（VF録再プロトコルフォーマット必要な場合の利用版取得要求）要求を送信する。</summary>
		/// <param name="status">取得できたステータス</param>
		/// <returns>結果</returns>
		public ResultCode VSGetRecorderStatus(out string status)
		{
			// status stays null on timeout and on a reply of the wrong length.
			status = null;

			//リクエストの送信
			string[] response = vpuNet.SendRequest( new string[]{ "PIRequest", "VSGetRecorderStatus" } );

			//リクエストの送信
			if(response==null)
			{
				vpuNet.Disconnect();
				ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
				return ResultCode.Timeout;
			}

			// Exactly two tokens, status plus one value, are required. {"300","X"} passes, while
			// {"300"} or {"300","X","Y"} returns FatalError and logs only the length.
			if(response.Length != 2)	// ステータス取得要求最低限数チェック
			{
				ICVApplication.AppLogger.Error(response.Length.ToString());
				return ResultCode.FatalError;
			}

			// The value is assigned before the status is checked. A non-300 reply of the right
			// length still fills status while returning FailedGetRecorderStatus.
			status = response[1];

			//リクエストの成功と失敗を切り分け
			if(response[0]=="300") { return ResultCode.Success;}
			else { ICVApplication.AppLogger.Error(response[0]); return ResultCode.FailedGetRecorderStatus;}
		}

		/// <summary>状態取得（VSプロトコルフォーマット必要な場合の利用版取得要求）要求を送信する。</summary>
		/// <param name="response">取得できたステータス</param>
		/// <returns>結果</returns>
		public ResultCode VSGetState(out string[] response)
		{
			//リクエストの送信
			response = vpuNet.SendRequest( new string[]{ "PIRequest", "VSGetState" } );

			//リクエストの送信
			if(response==null)
			{
				vpuNet.Disconnect();
				ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
				return ResultCode.Timeout;
			}

			// The expected token count depends on vpuVersion: Ver13 and earlier in VpuType's
			// declared order need 7 tokens, status plus six fields, and later versions need 8. Any
			// other length is FatalError, and response keeps the raw reply in every case.
			if(this.vpuVersion<=VpuType.Ver13)
			{
				if(response.Length != 7)
				{
					ICVApplication.AppLogger.Error(response.Length.ToString());
					return ResultCode.FatalError;
				}
			}
			else
			{
				if(response.Length != 8)
				{
					ICVApplication.AppLogger.Error(response.Length.ToString());
					return ResultCode.FatalError;
				}
			}

			//リクエストの成功と失敗を切り分け
			if(response[0]=="300") { return ResultCode.Success;}
			else if(response[0]=="400") {	ICVApplication.AppLogger.Error(response[0]); return ResultCode.Error;}
			else { ICVApplication.AppLogger.Error(response[0]);  return ResultCode.Error;}
		}

		/// <summary>ライブ映像開始要求（VPU→フィーダー）を送信します。</summary>
		/// <returns>結果</returns>
		public ResultCode VSStartLive()
		{
			//リクエスト送信は、Ver12の場合は3回、それ以外は1回
			int loop_count = 1;
			// Ver12 gets up to three attempts. A non-200 reply moves on to the next attempt, but a
			// timeout on any attempt disconnects and returns at once.
			if( this.vpuVersion == VpuType.Ver12 ) loop_count = 3;

			// For versions other than Ver12 the loop body runs once, so one non-200 reply is
			// enough to fail.
			for (int i = 0; i < loop_count; i++)
			{
				//リクエストの送信
				string[] response = vpuNet.SendRequest(new string[] { "PIRequest", "VSStartLive" });
				if (response == null)
				{
					vpuNet.Disconnect();
					ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
					return ResultCode.Timeout;
				}

				//リクエストの成功と失敗を切り分け
				if (response[0] == "200") { return ResultCode.Success; }
			}
			// Reached only when every attempt replied with something other than 200. The status
			// values themselves are not logged here.
			ICVApplication.AppLogger.Error(ResultCode.FailedStartLive.ToString());
			return ResultCode.FailedStartLive;
		}

		/// <summary>RTPポート設定要求を送信します。</summary>
		/// <param name="videoport">動画ポート番号</param>
		/// <param name="audioport">音声ポート番号</param>
		/// <returns>結果</returns>
		public ResultCode VSSetRTPPortBE(int videoport, int audioport)
		{
			//リクエストの送信
			string[] request = { "PIRequest", "VSRTPPortBE", videoport.ToString(), audioport.ToString() };
			// Both ports go out as decimal strings, so (5000, 5002) sends
			// {"PIRequest","VSRTPPortBE","5000","5002"}. Any status but 200 is Error.
			string[] response = vpuNet.SendRequest( request );
			if(null==response)
			{
				vpuNet.Disconnect();
				ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
				return ResultCode.Timeout;
			}

			//リクエストの成功と失敗を切り分け
			if(response[0]!="200")
			{
				ICVApplication.AppLogger.Error(response[0]);
				return ResultCode.Error;
			}
			return ResultCode.Success;
		}

		/// <summary>ライブ映像開始要求（フィーダー→ヴューワー）を送信します。</summary>
		/// <param name="viaFE">BEComで送信する時にFE通過させるかどうか</param>
		/// <returns>結果</returns>
		public ResultCode VSStartLiveBE(bool viaFE)
		{
			//リクエストの送信
			string[] request;

			// viaFE appends the literal token FE as a third argument. Otherwise the request has
			// only the prefix and the command name.
			if (viaFE)
			{
				request = new string[] { "PIRequest", "VSStartLiveBE", "FE" };
			}
			else
			{
				request = new string[] { "PIRequest", "VSStartLiveBE" };
			}

			string[] response = vpuNet.SendRequest( request );
			// After a timeout check, 200 is Success, 400 and 430 are Error, and anything else is
			// FatalError. Every status, including 200, is written through the error logger.
			if(null==response)
			{
				vpuNet.Disconnect();
				ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
				return ResultCode.Timeout;
			}

			//リクエストの成功と失敗を切り分け
			if(response[0]=="200") { ICVApplication.AppLogger.Error(response[0]); return ResultCode.Success;}
			else if(response[0]=="400"){ ICVApplication.AppLogger.Error(response[0]); return ResultCode.Error;} //ONLINE状態でなかったため正常停止
			else if(response[0]=="430") { ICVApplication.AppLogger.Error(response[0]); return ResultCode.Error;}
			else { ICVApplication.AppLogger.Error(response[0]); return ResultCode.FatalError;}
		}

		/// <summary>ライブ映像停止要求（VPU→フィーダー）を送信します。</summary>
		/// <returns>結果</returns>
		public ResultCode VSStopLive()
		{
			//リクエストの送信
			string[] response = vpuNet.SendRequest( new string[]{ "PIRequest", "VSStopLive" } );
			// Both 200 and 400 are treated as success, so a stop request the VPU rejects with 400
			// does not surface as a failure. Any other status is logged and returned as
			// FatalError.
			if(null==response)
			{
				vpuNet.Disconnect();
				ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
				return ResultCode.Timeout;
			}

			//リクエストの成功と失敗を切り分け
			if(response[0]=="200") { return ResultCode.Success;}
			else if(response[0]=="400") { return ResultCode.Success;}
			else {ICVApplication.AppLogger.Error(response[0]); return ResultCode.FatalError; }
		}

		/// <summary>ライブ映像停止要求（フィーダー→ヴューワー）を送信します。</summary>
		/// <returns>結果</returns>
		public ResultCode VSStopLiveBE()
		{
			//リクエストの送信
			string[] response = vpuNet.SendRequest( new string[]{ "PIRequest", "VSStopLiveBE" } );
			// Mirrors VSStopLive for the viewer side: 200 and 400 both count as Success.
			if(null==response)
			{
				vpuNet.Disconnect();
				ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
				return ResultCode.Timeout;
			}

			//リクエストの成功と失敗を切り分け
			if(response[0]=="200") {return ResultCode.Success;}
			else if(response[0]=="400") {return ResultCode.Success;}

			// Reached for any status other than 200 or 400.
			ICVApplication.AppLogger.Error(response[0]);
			return ResultCode.FatalError;
		}

		/// <summary>記録再生対応VPUのみ。１左２右、記録開始要求（VPU→フィーダー）を送信する。</summary>
		/// <returns>結果</returns>
		public ResultCode VSStartRec(bool isBE, string[] cameraName)
		{
			// Stays null only until one of the branches below assigns the reply.
			string[] response = null;
			// Ver13 and earlier send the bare command. Later versions add PC or BE and one or two
			// camera names.
			if( this.vpuVersion <= VpuType.Ver13)
			{
				response = this.vpuNet.SendRequest( new string[] { "PIRequest", "VSStartRec" } );
			}
			else
			{
				// isBE only chooses the literal mode token, BE or PC.
				string BEMode = ( isBE ? "BE" : "PC" );
				// One name sends a single camera. Any other length sends the first two, so
				// cameraName must then hold at least two entries, and extra entries are ignored.
				if( cameraName.Length == 1 )
				{
					response = this.vpuNet.SendRequest( new string[] { "PIRequest", "VSStartRec", BEMode, cameraName[0] } );
				}
				else
				{
					response = this.vpuNet.SendRequest( new string[] { "PIRequest", "VSStartRec", BEMode, cameraName[0], cameraName[1] } );
				}
			}

			// Checked once for whichever branch sent the request.
			if(null==response)
			{
				vpuNet.Disconnect();
				ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
				return ResultCode.Timeout;
			}

			// The listed 4xx codes map the same way for every version. After them, VSys5 and later
			// require 200 and Ver12 requires 300. A version that is neither Ver12 nor at or above
			// VSys5 passes every remaining status through as Success.
			if(response[0]=="400") {ICVApplication.AppLogger.Error(ResultCode.FailedStartRec.ToString()); return ResultCode.FailedStartRec;}
			else if(response[0]=="402") {ICVApplication.AppLogger.Error(ResultCode.WaitForRecordStart.ToString());return ResultCode.WaitForRecordStart;} //記録開始準備中（他要求受付不可）
			else if(response[0]=="403") {ICVApplication.AppLogger.Error(ResultCode.OpeningLid.ToString());return ResultCode.OpeningLid;}
			else if(response[0]=="404") {ICVApplication.AppLogger.Error(ResultCode.InvalidArgument.ToString());return ResultCode.InvalidArgument;}
			else if(response[0]=="407") {ICVApplication.AppLogger.Error(ResultCode.EncorderStop.ToString());return ResultCode.EncorderStop;}
			else if(response[0]=="408") {ICVApplication.AppLogger.Error(ResultCode.IllegalSystemTime.ToString());return ResultCode.IllegalSystemTime;}
			else if( (this.vpuVersion >= VpuType.VSys5) && response[0]!="200" ) {ICVApplication.AppLogger.Error(response[0]);return ResultCode.FailedStartRec;}
			else if( this.vpuVersion == VpuType.Ver12 && response[0]!="300" ) {ICVApplication.AppLogger.Error(response[0]);return ResultCode.FailedStartRec;}

			// Success covers 200 on VSys5 and later, 300 on Ver12, and any unlisted status on
			// other versions.
			return ResultCode.Success;
		}

		/// <summary>記録再生対応VPUのみ。記録停止要求（VPU→フィーダー）を送信する。</summary>
		/// <returns>結果</returns>
		public ResultCode VSStopRec()
		{
			string[] response = null;
			// Ver20 and earlier send the bare stop command. Later versions add the literal STOP
			// argument.
			if( this.vpuVersion <= VpuType.Ver20)
			{
				response = this.vpuNet.SendRequest( new string[] { "PIRequest", "VSStopRec"} );
			}
			else
			{
				response = this.vpuNet.SendRequest( new string[] { "PIRequest", "VSStopRec", "STOP"} );
			}

			if (response == null)
			{
				this.vpuNet.Disconnect();
				ICVApplication.AppLogger.Error( ResultCode.Timeout.ToString() );
				return ResultCode.Timeout;
			}

			// Only 400, 404 and 405 surface as failures. 401, already stopped, is logged but
			// returned as Success, and the default branch returns Success for every other status,
			// logging it unless it is 200.
			switch (response[0])
			{
				case "400":
					ICVApplication.AppLogger.Error( ResultCode.Error.ToString() );
					return ResultCode.FailedStopRec;
				case "401":
					ICVApplication.AppLogger.Error( ResultCode.AlreadyStoppedRecording.ToString() );
					return ResultCode.Success;
				case "404":
					ICVApplication.AppLogger.Error( ResultCode.InvalidArgument.ToString() );
					return ResultCode.InvalidArgument;
				case "405":
					ICVApplication.AppLogger.Error( ResultCode.Busy.ToString() );
					return ResultCode.Busy;
				default:
					if (response[0] != "200") ICVApplication.AppLogger.Error( response[0]);
					return ResultCode.Success;
			}
		}

		/// <summary>記録機メディアへの書込禁止を要求する</summary>
		/// <returns>結果</returns>
		public ResultCode VSStopWriting()
		{
			//リクエストの送信
			string[] response = this.vpuNet.SendRequest( new string[] { "PIRequest", "VSStopWriting" } );

			if (response == null)
			{
				this.vpuNet.Disconnect();
				ICVApplication.AppLogger.Error( ResultCode.Timeout.ToString() );
				return ResultCode.Timeout;
			}

			//リクエストの成功と失敗を切り分け
			switch (response[0])
			{
				// Same shape as VSStopRec without the 405 Busy case. Only 400 and 404 fail; 401
				// and every unlisted status return Success.
				case "400":
					ICVApplication.AppLogger.Error( ResultCode.FailedStopRec.ToString() );
					return ResultCode.FailedStopRec;
				case "401":
					ICVApplication.AppLogger.Error( ResultCode.AlreadyStoppedRecording.ToString() );
					return ResultCode.Success;
				case "404":
					ICVApplication.AppLogger.Error( ResultCode.InvalidArgument.ToString() );
					return ResultCode.InvalidArgument;
				default:
					if (response[0] != "200") ICVApplication.AppLogger.Error( response[0] );
					return ResultCode.Success;
			}
		}

		/// <summary>記録データ削除要求（VPU→フィーダー）を送信します。</summary>
		/// <param name="file">削除ファイル名</param>
		/// <returns>結果</returns>
		public virtual ResultCode VSDeleteRecData(string file)
		{
			// Delegated entirely to vpuNet.GetInCarVideoX with the stored client and version. This
			// method does no timeout handling or status mapping of its own.
			return vpuNet.GetInCarVideoX.Request_VSDeleteRecData(client, this.vpuVersion, file);
		}

		/// <summary>データリカバリー要求確認（VPU→フィーダー）要求を送信する。</summary>
		/// <param name="restore">リカバリー必要かどうかのフラグ</param>
		/// <returns>結果</returns>
		public ResultCode VSCheckRecData(out bool restore)
		{
			// Initialised so the out value is defined on every path. It becomes true only when the
			// status is 201.
			restore = false;

			//リクエストの送信
			string[] response = vpuNet.SendRequest( new string[]{ "PIRequest", "VSCheckRecData" } );
			if(null==response)
			{
				vpuNet.Disconnect();
				ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
				return ResultCode.Timeout;
			}

			//リクエストの成功と失敗を切り分け
			if(response[0]=="200") {return ResultCode.Success;}
			else if(response[0]=="201") { restore = true; return ResultCode.Success;}
			else if(response[0]=="400") { ICVApplication.AppLogger.Error(ResultCode.Error.ToString()); return ResultCode.Error;}
			else if(response[0]=="403") { ICVApplication.AppLogger.Error(ResultCode.OpeningLid.ToString()); return ResultCode.OpeningLid;} //取り出し口扉が開いて未閉状態にある
			else { ICVApplication.AppLogger.Error(response[0]); return ResultCode.FatalError;}
		}

		/// <summary>データリカバリー要求（VPU→フィーダー）要求を送信する。</summary>
		/// <returns>結果</returns>
		public virtual ResultCode VSRecoverRecData()
		{
			//リクエストの送信
			string[] response = vpuNet.SendRequest( new string[]{ "PIRequest", "VSRecoverRecData" } );
			// 470 and any unlisted status both give FailedStartRecover. Only 471 is singled out as
			// NotRecoverForMediaProbrem.
			if(null==response)
			{
				vpuNet.Disconnect();
				ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
				return ResultCode.Timeout;
			}

			//リクエストの成功と失敗を切り分け
			if(response[0]=="200") {return ResultCode.Success;}
			else if(response[0]=="470") { ICVApplication.AppLogger.Error(ResultCode.Error.ToString()); return ResultCode.FailedStartRecover;}
			else if(response[0]=="471") { ICVApplication.AppLogger.Error(ResultCode.NotRecoverForMediaProbrem.ToString()); return ResultCode.NotRecoverForMediaProbrem;}
			else { ICVApplication.AppLogger.Error(response[0]); return ResultCode.FailedStartRecover;}
		}

		/// <summary>データリカバリーキャンセル要求（VPU→フィーダー）要求を送信する。</summary>
		/// <returns>結果</returns>
		public virtual ResultCode VSCancelToRecover()
		{
			// Delegated with the stored client only.
			return vpuNet.GetInCarVideoX.Request_VSCancelToRecover(client);
		}

		/// <summary>媒体初期化要求（VPU→フィーダー）要求を送信する。</summary>
		/// <param name="slot">対象スロット位置</param>
		/// <returns>結果</returns>
		public ResultCode VSDoP2Format( string slot, string formatType)
		{
			// slot and formatType are passed through untouched. Unlike VSDoFormat, this method is
			// not virtual.
			return vpuNet.GetInCarVideoX.Request_VSDoP2Format( client, slot, formatType );
		}

		/// <summary>媒体初期化要求（VPU→フィーダー）要求を送信する</summary>
		/// <param name="slot">対象スロット位置</param>
		/// <returns>結果</returns>
		public virtual ResultCode VSDoFormat(string slot)
		{
			// Delegated with client and slot, without a format type.
			return vpuNet.GetInCarVideoX.Request_VSDoFormat( client, slot );
		}

		/// <summary>媒体初期化要求（VPU→フィーダー）要求を送信する。</summary>
		/// <param name="slot">対象スロット位置</param>
		/// <param name="quick">クイックフォーマットスイッチ</param>
		/// <param name="timeoutSec">タイムアウト時間（秒）</param>
		public virtual void VSDoFormatASync(string slot, bool quick, int timeoutSec)
		{
			// This class has no asynchronous format request. Calling it throws
			// NotSupportedException unless a subclass overrides it.
			throw new NotSupportedException();
		}

		/// <summary>状態取得（VSプロトコルフォーマット必要な場合の利用版取得要求）要求を送信する。</summary>
		/// <param name="response">取得できたステータス</param>
		/// <returns>結果</returns>
		public ResultCode VSGetCardInfo(out string[] response)
		{
			// Stays null when the formatting check below returns early.
			response = null;
			//状態取得中
			if(this.vpuControl.IsFormatting)
			{
				// While vpuControl reports formatting, no request is sent at all and
				// MediaFormatting is returned.
				return ResultCode.MediaFormatting;
			}

			//リクエストの送信
			response = vpuNet.SendRequest( new string[]{ "PIRequest", "VSGetCardInfo" } );

			//リクエストの送信
			if(null==response)
			{
				// After the timeout check, only 300 succeeds, and 400 or any other status becomes
				// FailedGetCardInfo. response holds the raw reply, status included.
				vpuNet.Disconnect();
				ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
				return ResultCode.Timeout;
			}

			//リクエストの成功と失敗を切り分け
			if(response[0]=="300") { return ResultCode.Success;}
			else if(response[0]=="400") { ICVApplication.AppLogger.Error(ResultCode.FailedGetCardInfo.ToString());return ResultCode.FailedGetCardInfo;}
			else {ICVApplication.AppLogger.Error(response[0]); return ResultCode.FailedGetCardInfo; }
		}

		/// <summary>記録再生VPU対応版のみ。状態取得（VSプロトコルフォーマット必要な場合の利用版取得要求）要求を送信する。</summary>
		/// <param name="response">取得できたステータス</param>
		/// <returns>結果</returns>
		public virtual ResultCode VSGetAudioRec(out string[] response)
		{
			//リクエストの送信
			response = vpuNet.SendRequest( new string[]{ "PIRequest", "VSGetAudioRec" } );

			//リクエストの送信
			if(null==response)
			{
				// As with VSGetCardInfo, response holds the raw reply. Only 300 succeeds; every
				// other status becomes FailedGetAudioRec.
				vpuNet.Disconnect();
				ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
				return ResultCode.Timeout;
			}

			//リクエストの成功と失敗を切り分け
			if(response[0]=="300") { return ResultCode.Success;}
			else if(response[0]=="400") { ICVApplication.AppLogger.Error(ResultCode.FailedGetAudioRec.ToString()); return ResultCode.FailedGetAudioRec;}
			else { ICVApplication.AppLogger.Error(response[0]); return ResultCode.FailedGetAudioRec;}
		}

		/// <summary>記録再生VPU対応版のみ。入力チャンネルの録音モード変更要求（フィーダー→VPU）要求を送信する。</summary>
		/// <param name="channel">変更したいチャンネル</param>
		/// <param name="on_off">変更後のONかOFFかの文字列</param>
		/// <returns>結果</returns>
		public virtual ResultCode VSSetAudioRec(string channel, string on_off)
		{
			//リクエストの送信
			string[] response = vpuNet.SendRequest( new string[]{ "PIRequest", "VSSetAudioRec", channel, on_off} );

			//リクエストの送信
			if(null==response)
			{
				// Success here requires 300, not 200. Anything else becomes FailedSetAudioRec.
				vpuNet.Disconnect();
				ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
				return ResultCode.Timeout;
			}

			//リクエストの成功と失敗を切り分け
			if(response[0]=="300") { return ResultCode.Success;}
			else if(response[0]=="400") { ICVApplication.AppLogger.Error(ResultCode.FailedSetAudioRec.ToString());return ResultCode.FailedSetAudioRec;}
			else { ICVApplication.AppLogger.Error(response[0]); return ResultCode.FailedSetAudioRec;}
		}

		#region VFiの機能

		/// <summary>メディア操作モード変更要求（VPU→フィーダー）要求を送信する。</summary>
		/// <param name="mode">モード</param>
		/// <returns>結果</returns>
		public ResultCode VSSetMode( string mode, out string[] response )
		{
			// The stored share names are cleared before sending. After a timeout or failure,
			// vpuControl holds nulls until a later successful PLAY, RECOVER or CONFIG switch.
			this.vpuControl.SetFileShareName( null, null );
			//リクエストの送信
			response = this.vpuNet.SendRequest( new string[] { "PIRequest", "VSSetMode", mode } );
			// On timeout the share names stay cleared.
			if ( null == response )
			{
				this.vpuNet.Disconnect();
				ICVApplication.AppLogger.Error( ResultCode.Timeout.ToString() );
				return ResultCode.Timeout;
			}

			//リクエストの成功と失敗を切り分け
			if ( response[0] == "300" )
			{
				// PLAY, RECOVER and CONFIG replies must be exactly four tokens.
				// {"300","X","S","P"} stores ("S","P") as the share names, and token 1 is not
				// read.
				if ( mode == "PLAY" || mode == "RECOVER" || mode == "CONFIG" )
				{
					if ( response.Length != 4 )
					{
						ICVApplication.AppLogger.Error( ResultCode.CannotModeChange.ToString() );
						return ResultCode.CannotModeChange;
					}

					// Runs only after the length check, so indexes 2 and 3 exist.
					this.vpuControl.SetFileShareName( response[2], response[3] );
				}
				else
				{
					// All other modes must reply with exactly two tokens. A longer or shorter 300
					// reply is CannotModeChange.
					if ( response.Length != 2 )
					{
						ICVApplication.AppLogger.Error( ResultCode.CannotModeChange.ToString() );
						return ResultCode.CannotModeChange;
					}
				}

				return ResultCode.Success;
			}
			else if ( response[0] == "400" || response[0] == "499" )
			{
				// A 400 or 499 reply with INIT as its second token is reported as OnWakeUp instead
				// of a mode failure. The length test keeps a bare {"400"} from indexing past the
				// end.
				if ( response.Length >= 2 && response[1] == "INIT" )
				{
					return ResultCode.OnWakeUp;
				}
				else
				{
					ICVApplication.AppLogger.Error( ResultCode.CannotModeChange.ToString() );
					return ResultCode.CannotModeChange;
				}
			}
			else { ICVApplication.AppLogger.Error( response[0] ); return ResultCode.CannotModeChange; }
		}

		/// <summary>しおり設定要求（フィーダー→VPU）要求を送信する。</summary>
		/// <param name="bookmarkInfo">しおり情報（区切は" "半角スペース）</param>
		/// <returns>結果</returns>
		public ResultCode VSSetBMLive(string bookmarkInfo)
		{
			// Each bookmark method nests its own sub-command after UISetBookmarkPC and routes the
			// whole array through the private helper, which hands it to GetInCarVideoX.
			return this.UISetBookmarkPC( new string[]{ "PIRequest", "UISetBookmarkPC", "VSSetBMLive", bookmarkInfo } );
		}

		/// <summary>しおり追加要求（フィーダー→VPU）要求を送信する。</summary>
		/// <param name="bookmarkInfo">しおり情報（区切は" "半角スペース）</param>
		/// <returns>結果</returns>
		public virtual ResultCode VSAddBMLive(string bookmarkInfo)
		{
			// Same routing as VSSetBMLive with the VSAddBMLive sub-command, and virtual so a
			// subclass can replace it.
			return this.UISetBookmarkPC( new string[]{ "PIRequest", "UISetBookmarkPC", "VSAddBMLive", bookmarkInfo } );
		}

		/// <summary>しおり設定要求（フィーダー→VPU）要求を送信する。</summary>
		/// <param name="bookmarkInfo">しおり情報（区切は" "半角スペース）</param>
		/// <param name="url">しおり対象動画ファイルパス</param>
		/// <returns>結果</returns>
		public ResultCode VSSetBMPlay(string bookmarkInfo, string url)
		{
			// bookmarkInfo is placed as one array element even though it may contain spaces. This
			// class does not split it.
			return this.UISetBookmarkPC( new string[]{ "PIRequest", "UISetBookmarkPC", "VSSetBMPlay", bookmarkInfo, url } );
		}

		/// <summary>しおり設定要求（フィーダー→VPU）要求を送信する。</summary>
		/// <param name="bookmarkInfo">しおり情報（区切は" "半角スペース）</param>
		/// <returns>結果</returns>
		public ResultCode VSSetBMPost(string bookmarkInfo)
		{
			// Same shape as VSSetBMLive with the VSSetBMPost sub-command.
			return this.UISetBookmarkPC( new string[]{ "PIRequest", "UISetBookmarkPC", "VSSetBMPost", bookmarkInfo } );
		}

		/// <summary>しおり削除要求（フィーダー→VPU）要求を送信する。</summary>
		/// <param name="timeStamp">対象のTimeStamp情報</param>
		/// <param name="url">しおり対象動画ファイルパス</param>
		/// <returns>結果</returns>
		public ResultCode VSDelBMPlay(string timeStamp, string url)
		{
			// The time stamp and file path form the two arguments after the sub-command.
			return this.UISetBookmarkPC( new string[]{ "PIRequest", "UISetBookmarkPC", "VSDelBMPlay", timeStamp, url } );
		}

		/// <summary>しおり追加要求（フィーダー→VPU）要求を送信する。</summary>
		/// <param name="bookmarkInfo">しおり情報</param>
		/// <param name="url">しおり対象動画ファイルパス</param>
		/// <returns>結果</returns>
		public virtual ResultCode VSAddBMPlay(string bookmarkInfo, string url)
		{
			// Virtual, unlike VSSetBMPlay, so a subclass can change how additions are sent.
			return this.UISetBookmarkPC( new string[]{ "PIRequest", "UISetBookmarkPC", "VSAddBMPlay", bookmarkInfo, url } );
		}

		/// <summary>スナップショット作成要求（フィーダー→VPU）要求を送信する。</summary>
		/// <param name="snapshotInfo">スナップショット情報（区切は" "半角スペース）</param>
		/// <returns>結果</returns>
		public ResultCode VSSetSnapLive(string snapshotInfo)
		{
			//リクエストの送信
			string[] response = vpuNet.SendRequest( new string[]{ "PIRequest", "VSSetSnapLive", snapshotInfo } );
			// The snapshot family handles replies the same way: 200 succeeds, 404 and 410 both
			// mean InvalidArgument, 405 is Busy and 409 is the VPU-state refusal.
			if(null==response)
			{
				vpuNet.Disconnect();
				ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
				return ResultCode.Timeout;
			}

			// Any unlisted status falls back to FailedCreateSnapshot, the same code used for 400.
			if(response[0]=="200") { return ResultCode.Success;}
			else if(response[0]=="400") { ICVApplication.AppLogger.Error(ResultCode.FailedCreateSnapshot.ToString());return ResultCode.FailedCreateSnapshot;} //指定された種別のスナップショットが取得失敗
			else if(response[0]=="404" || response[0]=="410") { ICVApplication.AppLogger.Error(ResultCode.InvalidArgument.ToString());return ResultCode.InvalidArgument;} //不正な引数を指定
			else if(response[0]=="405") { ICVApplication.AppLogger.Error(ResultCode.Busy.ToString());return ResultCode.Busy;} //他の処理で使用中
			else if(response[0]=="409") { ICVApplication.AppLogger.Error(ResultCode.NotSnapshotForInvalidVpuState.ToString());return ResultCode.NotSnapshotForInvalidVpuState;} //VPUが要求を受けられない状態のため取得不可
			else { ICVApplication.AppLogger.Error(response[0]);return ResultCode.FailedCreateSnapshot;}
		}

		/// <summary>スナップショット指定取得要求（フィーダー→VPU）要求を送信する。</summary>
		/// <param name="snapshotInfo">スナップショット情報（区切は" "半角スペース）</param>
		/// <param name="url">スナップショット取得対象の動画ファイルパス</param>
		/// <returns>結果</returns>
		public ResultCode VSSetSnapPlay(string snapshotInfo, string url)
		{
			//リクエストの送信
			string[] response = vpuNet.SendRequest( new string[]{ "PIRequest", "VSSetSnapPlay", snapshotInfo, url } );
			// Same reply handling as VSSetSnapLive, with the file path as an extra argument.
			if(null==response)
			{
				vpuNet.Disconnect();
				ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
				return ResultCode.Timeout;
			}

			if(response[0]=="200") { return ResultCode.Success;}
			else if(response[0]=="400") { ICVApplication.AppLogger.Error(ResultCode.FailedCreateSnapshot.ToString());return ResultCode.FailedCreateSnapshot;} //指定された種別のスナップショットが取得失敗
			else if(response[0]=="404" || response[0]=="410") { ICVApplication.AppLogger.Error(ResultCode.InvalidArgument.ToString());return ResultCode.InvalidArgument;} //不正な引数を指定
			else if(response[0]=="405") { ICVApplication.AppLogger.Error(ResultCode.Busy.ToString());return ResultCode.Busy;} //他の処理で使用中
			else if(response[0]=="409") { ICVApplication.AppLogger.Error(ResultCode.NotSnapshotForInvalidVpuState.ToString());return ResultCode.NotSnapshotForInvalidVpuState;} //VPUが要求を受けられない状態のため取得不可
			else { ICVApplication.AppLogger.Error(response[0]);return ResultCode.FailedCreateSnapshot;}
		}

		/// <summary>スナップショット削除要求（フィーダー→VPU）要求を送信する。</summary>
		/// <param name="tsFrame">スナップショット情報（取得要求時に指定した情報）</param>
		/// <param name="url">取得時のファイルパス</param>
		/// <returns>結果</returns>
		public ResultCode VSDelSnapPlay(string tsFrame, string url)
		{
			//リクエストの送信
			string[] response = vpuNet.SendRequest( new string[]{ "PIRequest", "VSDelSnapPlay", tsFrame, url } );
			// The unlisted-status fallback here is FailedDeleteSnapshot rather than the create
			// code.
			if(null==response)
			{
				vpuNet.Disconnect();
				ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
				return ResultCode.Timeout;
			}

			if(response[0]=="200") { return ResultCode.Success;}
			else if(response[0]=="400") { ICVApplication.AppLogger.Error(ResultCode.FailedDeleteSnapshot.ToString());return ResultCode.FailedDeleteSnapshot;} //指定されたファイルを削除できない（ファイルが存在しない）
			else if(response[0]=="404" || response[0]=="410") { ICVApplication.AppLogger.Error(ResultCode.InvalidArgument.ToString());return ResultCode.InvalidArgument;} //不正な引数を指定
			else if(response[0]=="405") { ICVApplication.AppLogger.Error(ResultCode.Busy.ToString());return ResultCode.Busy;} //他の処理で使用中
			else if(response[0]=="409") { ICVApplication.AppLogger.Error(ResultCode.NotSnapshotForInvalidVpuState.ToString());return ResultCode.NotSnapshotForInvalidVpuState;} //VPUが要求を受けられない状態のため取得不可
			else { ICVApplication.AppLogger.Error(response[0]);return ResultCode.FailedDeleteSnapshot;}
		}

		/// <summary>状態を文字情報で追加する要求（フィーダー→VPU）要求を送信する。</summary>
		/// <param name="userInfo">状態を文字情報を追加する時間（タイムスタンプ）、状態を文字情報の文字列（区切は" "半角スペース）</param>
		/// <param name="url">対象の動画ファイルパス</param>
		/// <returns>結果</returns>
		public ResultCode VSSetInfoPlay(string userInfo, string url)
		{
			//リクエストの送信
			string[] response = vpuNet.SendRequest( new string[]{ "PIRequest", "VSSetInfoPlay", userInfo, url } );
			// Same code table as the snapshot requests, but with the user-info ResultCodes.
			if(null==response)
			{
				vpuNet.Disconnect();
				ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
				return ResultCode.Timeout;
			}

			if(response[0]=="200") { return ResultCode.Success;}
			else if(response[0]=="400") { ICVApplication.AppLogger.Error(ResultCode.FailedCreateUserInfo.ToString());return ResultCode.FailedCreateUserInfo;}
			else if(response[0]=="404" || response[0]=="410") { ICVApplication.AppLogger.Error(ResultCode.InvalidArgument.ToString());return ResultCode.InvalidArgument;} //不正な引数を指定
			else if(response[0]=="405") { ICVApplication.AppLogger.Error(ResultCode.Busy.ToString());return ResultCode.Busy;} //他の処理で使用中
			else if(response[0]=="409") { ICVApplication.AppLogger.Error(ResultCode.NotUserInfoForInvalidVpuState.ToString());return ResultCode.NotUserInfoForInvalidVpuState;} //VPUが要求を受けられない状態のため取得不可
			else { ICVApplication.AppLogger.Error(response[0]);return ResultCode.FailedCreateUserInfo;}
		}

		/// <summary>重畳情報削除要求（フィーダー→VPU）要求を送信する。</summary>
		/// <param name="userInfo">状態を文字情報削除する時間（タイムスタンプ）、状態を文字情報の文字列（区切は" "半角スペース）</param>
		/// <param name="url">対象の動画ファイルパス</param>
		/// <returns>結果</returns>
		public ResultCode VSDelInfoPlay(string userInfo, string url)
		{
			//リクエストの送信
			string[] response = vpuNet.SendRequest( new string[]{ "PIRequest", "VSDelInfoPlay", userInfo, url } );
			// Unlisted statuses and 400 both become FailedDeleteUserInfo.
			if(null==response)
			{
				vpuNet.Disconnect();
				ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
				return ResultCode.Timeout;
			}

			if(response[0]=="200") { return ResultCode.Success;}
			else if(response[0]=="400") { ICVApplication.AppLogger.Error(ResultCode.FailedDeleteUserInfo.ToString());return ResultCode.FailedDeleteUserInfo;}
			else if(response[0]=="404" || response[0]=="410") { ICVApplication.AppLogger.Error(ResultCode.InvalidArgument.ToString());return ResultCode.InvalidArgument;} //不正な引数を指定
			else if(response[0]=="405") { ICVApplication.AppLogger.Error(ResultCode.Busy.ToString());return ResultCode.Busy;} //他の処理で使用中
			else if(response[0]=="409") { ICVApplication.AppLogger.Error(ResultCode.NotUserInfoForInvalidVpuState.ToString());return ResultCode.NotUserInfoForInvalidVpuState;} //VPUが要求を受けられない状態のため取得不可
			else { ICVApplication.AppLogger.Error(response[0]);return ResultCode.FailedDeleteUserInfo;}
		}

		/// <summary>映像配信設定（フィーダー→VPU）要求を送信する。VFi2からの拡張機能</summary>
		/// <param name="option">配信オプション名</param>
		/// <param name="val">配信オプションの値</param>
		/// <returns>結果</returns>
		public ResultCode VSStreamingConfig(string option, string val)
		{
			//リクエストの送信
			string[] request = { "PIRequest", "VSStreamingConfig", option + "=" + val };
			// option and val are joined into one key=value token, so ("A","1") becomes "A=1".
			// Neither value is checked for spaces or an equals sign.
			string[] response = vpuNet.SendRequest( request );
			// After a timeout check, 200 succeeds, 400, 404 and 409 have their own codes, and
			// anything else is FatalError.
			if(null==response)
			{
				vpuNet.Disconnect();
				ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
				return ResultCode.Timeout;
			}

			//リクエストの成功と失敗を切り分け
			if(response[0]=="200") { return ResultCode.Success;}
			else if(response[0]=="400") { ICVApplication.AppLogger.Error(ResultCode.Error.ToString()); return ResultCode.Error;} //指定された配信オプションの解析が失敗
			else if(response[0]=="404") { ICVApplication.AppLogger.Error(ResultCode.InvalidArgument.ToString()); return ResultCode.InvalidArgument;} //配信オプション情報が不正もしくは省略
			else if(response[0]=="409") { ICVApplication.AppLogger.Error(ResultCode.NotStreamingConfigForInvalidVpuState.ToString()); return ResultCode.NotStreamingConfigForInvalidVpuState;} 
			else { ICVApplication.AppLogger.Error(response[0]); return ResultCode.FatalError;}
		}

		/// <summary>ビッドファイル書き込み要求（VPU→フィーダー）を送信する。</summary>
		/// <param name="speed_level">記録速度レベル</param>
		/// <returns>結果</returns>
		public virtual ResultCode VSStartBuffering(int speed_level, out string recorder_mode)
		{
			// Stays null on timeout or on a reply that is not exactly two tokens.
			recorder_mode = null;
			//リクエストの送信
			string[] request = { "PIRequest", "VSStartBuffering", speed_level.ToString() };
			// speed_level goes out as a decimal string, so 2 sends
			// {"PIRequest","VSStartBuffering","2"}.
			string[] response = vpuNet.SendRequest( request );

			if(response==null)
			{
				vpuNet.Disconnect();
				ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
				return ResultCode.Timeout;
			}

			// Exactly status plus one value is accepted. Any other length is FatalError with the
			// length logged.
			if(response.Length != 2)
			{
				ICVApplication.AppLogger.Error(response.Length.ToString());
				return ResultCode.FatalError;
			}

			// Filled before the status check, so a failure reply of the right length still returns
			// the recorder mode.
			recorder_mode = response[1];

			if(response[0]=="300") { return ResultCode.Success;}
			else if(response[0]=="400") { ICVApplication.AppLogger.Error(response[0]); return ResultCode.FailedStartBuffering;}
			else if(response[0]=="402") { ICVApplication.AppLogger.Error(response[0]); return ResultCode.FailedStartBufferingInRecording;} //記録中であるため記録不可
			else if(response[0]=="403") { ICVApplication.AppLogger.Error(response[0]); return ResultCode.OpeningLid;}
			else if(response[0]=="404") { ICVApplication.AppLogger.Error(response[0]); return ResultCode.InvalidArgument;}
			else if(response[0]=="405") { ICVApplication.AppLogger.Error(response[0]); return ResultCode.Busy;}
			else { ICVApplication.AppLogger.Error(response[0]); return ResultCode.FatalError;}
		}

		/// <summary>ビッドファイル停止要求（VPU→フィーダー）を送信する。</summary>
		/// <returns>結果</returns>
		public virtual ResultCode VSStopBuffering(out string recorder_mode)
		{
			// Same null-until-validated rule as VSStartBuffering.
			recorder_mode = null;
			//リクエストの送信
			string[] response = vpuNet.SendRequest( new string[]{ "PIRequest", "VSStopBuffering" } );

			if(response==null)
			{
				vpuNet.Disconnect();
				ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
				return ResultCode.Timeout;
			}

			// Two tokens exactly, as for VSStartBuffering.
			if(response.Length != 2)
			{
				ICVApplication.AppLogger.Error(response.Length.ToString());
				return ResultCode.FatalError;
			}

			// Assigned before the status check, so FailedStopBuffering can come back with a mode
			// value.
			recorder_mode = response[1];

			if(response[0]=="300") { return ResultCode.Success;}
			else if(response[0]=="400") { ICVApplication.AppLogger.Error(response[0]); return ResultCode.FailedStopBuffering;}
			else { ICVApplication.AppLogger.Error(response[0]); return ResultCode.FatalError;}
		}

		/// <summary>ビッドファイル記録状態取得要求（VPU→フィーダー）を送信する。</summary>
		/// <param name="status">Writing or Idle</param>
		/// <returns>結果</returns>
		public virtual ResultCode VSGetBufferingStatus(out string status)
		{
			// Null unless a two-token reply arrives.
			status = null;
			//リクエストの送信
			string[] response = vpuNet.SendRequest( new string[]{ "PIRequest", "VSGetBufferingStatus" } );

			if(response==null)
			{
				vpuNet.Disconnect();
				ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
				return ResultCode.Timeout;
			}

			// Replies of any length other than two are FatalError.
			if(response.Length != 2)
			{
				ICVApplication.AppLogger.Error(response.Length.ToString());
				return ResultCode.FatalError;
			}

			// Filled even when the status then turns out not to be 300.
			status = response[1];

			if(response[0]=="300") { return ResultCode.Success;}
			else if(response[0]=="400") { ICVApplication.AppLogger.Error(response[0]); return ResultCode.FailedGetBufferingStatus;}
			else { ICVApplication.AppLogger.Error(response[0]); return ResultCode.FatalError;}
		}
		#endregion

		/// <summary>カメラズーム要求（フィーダー→VPU）要求を送信する。</summary>
		/// <param name="request">ズーム要求コード文字列（+,-,1,2）</param>
		/// <returns>結果</returns>
		public ResultCode CCZoom(string request)
		{
			//リクエストの送信
			string[] response = vpuNet.SendRequest( new string[]{ "PIRequest", "CCZoom", request } );
			// The camera requests only recognise 300 as success. Any other status is logged raw
			// and mapped to the operation's failure code.
			if(null==response)
			{
				vpuNet.Disconnect();
				ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
				return ResultCode.Timeout;
			}

			//リクエストの成功と失敗を切り分け
			if(response[0]!="300") {ICVApplication.AppLogger.Error(response[0]); return ResultCode.FailedCameraZoomOperation;}
			// Reached only for a 300 reply.
			return ResultCode.Success;
		}

		/// <summary>カメラ切替要求（フィーダー→VPU）要求を送信する。</summary>
		/// <returns>結果</returns>
		public ResultCode CCChangeMode()
		{
			// The initial null is overwritten immediately by the reply.
			string[] response = null;
			response = vpuNet.SendRequest( new string[]{ "PIRequest", "CCChangeMode" } );

			//リクエストの送信
			if(null==response)
			{
				// Timeout handling matches the other camera requests.
				vpuNet.Disconnect();
				ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
				return ResultCode.Timeout;
			}

			//リクエストの成功と失敗を切り分け
			if(response[0]!="300") {ICVApplication.AppLogger.Error(response[0]); return ResultCode.FailedSetCameraModeOperation;}
			return ResultCode.Success;
		}

		/// <summary>自動ズーム状態変更要求（フィーダー→VPU）要求を送信する。</summary>
		/// <param name="request">自動ズーム機能の要求パラメータ</param>
		/// <returns>結果</returns>
		public ResultCode CCAutoZoom(string[] request)
		{
			string[] response = null;
			// Ver13 and earlier send two parameters and later versions three. request must hold at
			// least that many elements, and extra ones are ignored.
			if ( this.vpuVersion <= VpuType.Ver13)
			{
				//リクエストの送信
				response = vpuNet.SendRequest( new string[]{ "PIRequest", "CCAutoZoom", request[0], request[1] } );
			}
			else
			{
				//リクエストの送信
				response = vpuNet.SendRequest( new string[]{ "PIRequest", "CCAutoZoom", request[0], request[1], request[2] } );
			}

			// Checked once for whichever branch sent the request.
			if(null==response)
			{
				vpuNet.Disconnect();
				ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
				return ResultCode.Timeout;
			}

			//リクエストの成功と失敗を切り分け
			if(response[0]!="300") {ICVApplication.AppLogger.Error(response[0]); return ResultCode.FailedCameraZoomOperation;}
			return ResultCode.Success;
		}

		/// <summary>バックライト状態取得要求（フィーダー→VPU）要求を送信する。</summary>
		/// <param name="response">取得状況（ON or OFF）</param>
		/// <returns>結果</returns>
		public ResultCode CCBacklightSen(out string[] response)
		{
			// The raw reply, status token first, is returned through response on every path. It is
			// null only on timeout.
			response = vpuNet.SendRequest( new string[]{ "PIRequest", "CCBacklightSen" } );

			if(null==response)
			{
				vpuNet.Disconnect();
				ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
				return ResultCode.Timeout;
			}

			//リクエスト成功と失敗
			if(response[0]!="300") { ICVApplication.AppLogger.Error(response[0]); return ResultCode.FailedSetBacklight;}
			return ResultCode.Success;
		}

		/// <summary>カメラフォーカス要求（フィーダー→VPU）要求を送信する。</summary>
		/// <param name="request"></param>
		/// <returns>結果</returns>
		public ResultCode CCFocus(string request)
		{
			// request is sent as a single token after the command name.
			string[] response = vpuNet.SendRequest( new string[]{ "PIRequest", "CCFocus", request } );

			if(null==response)
			{
				vpuNet.Disconnect();
				ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
				return ResultCode.Timeout;
			}

			//リクエストの成功と失敗を切り分け
			if(response[0]!="300") { ICVApplication.AppLogger.Error(response[0]); return ResultCode.FailedCameraFocusOperation;}
			return ResultCode.Success;
		}

		/// <summary>露出確定要求（フィーダー→VPU）要求を送信する。</summary>
		/// <param name="val"></param>
		/// <returns>結果</returns>
		public virtual ResultCode CCALCSet(int val)
		{
			// val goes out as a decimal string. Any status but 300 becomes FailedSetAE.
			string[] response = vpuNet.SendRequest( new string[]{ "PIRequest", "CCALCSet", val.ToString() } );

			if(null==response)
			{
				vpuNet.Disconnect();
				ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
				return ResultCode.Timeout;
			}

			//リクエストの成功と失敗を切り分け
			if(response[0]!="300") {ICVApplication.AppLogger.Error(response[0]); return ResultCode.FailedSetAE;}
			return ResultCode.Success;
		}

		/// <summary>
		/// しおり機能リクエスト共通
		/// </summary>
		private ResultCode UISetBookmarkPC(params string[] request)
		{
			// Private helper shared by every bookmark method. It passes the stored client, so
			// SetClientType has to run first.
			return vpuNet.GetInCarVideoX.Request_UISetBookmarkPC( client, request );
		}

		/// <summary>通信メニュー読み込み要求を送信します。</summary>
		/// <returns>結果</returns>
		public ResultCode UINetStoreCopyPC()
		{
			// Any status but 200 becomes FailedMenuCopy.
			string[] response = vpuNet.SendRequest( new string[] { "PIRequest", "UINetStoreCopyPC" } );

			if(null==response)
			{
				vpuNet.Disconnect();
				ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
				return ResultCode.Timeout;
			}

			//リクエストの成功と失敗を切り分け
			if(response[0]!="200")
			{
				ICVApplication.AppLogger.Error(response[0]);
				return ResultCode.FailedMenuCopy;
			}

			return ResultCode.Success;
		}

		#region CA

		/// <summary>設定ファイルデータ取得要求を送信します。</summary>
		/// <param name="tag">取得タグ</param>
		/// <returns>結果</returns>
		public ResultCode CAGetData(string tag, out string[] response)
		{
			// The single-tag overloads use CAxxx. The two-tag overloads use CAxxxEnc, which can
			// also decrypt the reply.
			return CAxxx( out response, "PIRequest", "CAGetData", tag );
		}

		/// <summary>設定ファイル設定要求を送信します。</summary>
		/// <param name="tag">設定タグ</param>
		/// <returns>結果</returns>
		public ResultCode CASetData(string tag)
		{
			string[] response;
			// The unpacked reply is discarded. Only the status mapping matters for a set request.
			return CAxxx( out response, "PIRequest", "CASetData", tag );
		}

		/// <summary>設定ファイルデータ取得要求を送信します。V系は必要に応じて暗号化されます。</summary>
		/// <param name="tag1">取得タグ1</param>
		/// <param name="tag2">取得タグ2</param>
		/// <returns>結果</returns>
		public ResultCode CAGetData(string tag1, string tag2, out string[] response)
		{
			return CAxxxEnc( out response, "PIRequest", "CAGetData", tag1, tag2 );
		}

		/// <summary>設定ファイル設定要求を送信します。</summary>
		/// <param name="tag1">設定タグ1</param>
		/// <param name="tag2">設定タグ2</param>
		/// <returns>結果</returns>
		public ResultCode CASetData(string tag1, string tag2)
		{
			string[] response;
			// Goes through CAxxxEnc like the two-tag get, though only the ResultCode is returned.
			return CAxxxEnc( out response, "PIRequest", "CASetData", tag1, tag2 );
		}

		/// <summary>設定ファイル設定要求を送信します(複数同時)</summary>
		/// <param name="groupTag">グループタグ</param>
		/// <param name="tags">設定タグ</param>
		/// <returns>結果</returns>
		public ResultCode CASetData(string groupTag, string[] tags)
		{
			// Builds PIRequest, CASetData, the group tag, then each tag in order, so ("G",
			// {"a","b"}) sends {"PIRequest","CASetData","G","a","b"}. An empty tags array sends
			// only the group tag.
			List<string> requestList = new List<string>();

			requestList.Add( "PIRequest" );
			requestList.Add( "CASetData" );
			requestList.Add( groupTag );

			for (int i = 0; i < tags.Length; i++)
			{
				requestList.Add( tags[i] );
			}

			string[] response;
			return CAxxx( out response, requestList.ToArray() );
		}

		/// <summary>設定ファイル除去要求を送信します。</summary>
		/// <returns>結果</returns>
		public ResultCode CAClrConf()
		{
			string[] response;
			// Uses CAxxx with no arguments, so the unpacking is skipped unless the VPU returns a
			// payload.
			return CAxxx( out response, "PIRequest", "CAClrConf" );
		}

		/// <summary>設定ファイル出力を送信します。</summary>
		/// <returns>結果</returns>
		public virtual ResultCode CAExportConf()
		{
			string[] response;
			// Virtual so a subclass can change the export request. The base version discards the
			// reply.
			return CAxxx( out response, "PIRequest", "CAExportConf" );
		}

		/// <summary>
		/// ライセンス条件取得要求
		/// </summary>
		/// <param name="response">取得された条件（スペース区切りで分割される）</param>
		/// <returns>成功</returns>
		public ResultCode CAGetService(out string[] response)
		{
			//V21は1行で返ってくるので、取り出して戻す
			ResultCode ret = CAxxx(out response, "PIRequest", "CAGetService");
			// Any CAxxx failure, whatever its code, is logged and then reported as Timeout.
			if ( ret != ResultCode.Success )
			{
				//取れない場合はタイムアウトを含めてエラー
				ICVApplication.AppLogger.Error( ret.ToString() );
				return ResultCode.Timeout;
			}
			// Outside Ver12, CAxxx has already split the payload on U+0001. Element 0 is then
			// split again on spaces, so only the first field's words are returned. A reply with no
			// payload is still the raw reply, and its status token is what gets split.
			if (this.vpuVersion != VpuType.Ver12)
			{
				response = response[0].Split(' ');
			}
			return ResultCode.Success;
		}

		/// <summary>
		/// CAについてのプロトコルフォーマット差異を吸収した処理を提供します。
		/// </summary>
		/// <param name="response">取得されたデータ</param>
		/// <param name="command">送信する文字列</param>
		/// <returns>成功可否</returns>
		protected ResultCode CAxxx(out string[] response, params string[] command)
		{
			//RequestsのCAxxx処理
			string commands = "";

			// commands is used only for log text and starts with a space, so
			// {"PIRequest","CAClrConf"} logs " PIRequest CAClrConf".
			foreach (string strItem in command)
			{
				commands = commands + " " + strItem;
			}

			// The caller's array is sent as given. The joined string is not what goes over the
			// wire.
			response = this.vpuNet.SendRequest( command );
			if (null == response)
			{
				this.vpuNet.Disconnect();
				// The timeout log records the command, not a ResultCode name as the other methods
				// do.
				ICVApplication.AppLogger.Error( commands );
				return ResultCode.Timeout;
			}

			//リクエストの成功と失敗を切り分け
			switch (response[0])
			{
				case "200":
				case "300":
				case "301":
					// A reply holding only the status token is returned unchanged, so response
					// then still contains that status.
					if (response.Length > 1)
					{
						// For Ver12, the tokens after the status are returned as they are, so
						// {"300","a","b"} becomes {"a","b"}.
						if (this.vpuVersion == VpuType.Ver12)
						{
							string[] temp = new string[response.Length - 1];
							for (int i = 0; i < response.Length - 1; i++)
							{
								temp[i] = response[i + 1];
							}
							response = temp;
						}
						else
						{
							response = response[1].Split('\u0001');
						}
					}
					return ResultCode.Success;
				// Failure statuses are grouped into broader ResultCodes. Each branch logs the
				// command that was sent, not the status received.
				case "400":
				case "499":
					ICVApplication.AppLogger.Error( commands );
					return ResultCode.FailedSetting;
				case "401":
					ICVApplication.AppLogger.Error( commands );
					// 401 maps to VPUTimeout, which is separate from Timeout, the code used when
					// no reply arrives at all.
					return ResultCode.VPUTimeout;
				case "402":
				case "403":
					ICVApplication.AppLogger.Error( commands );
					return ResultCode.FileError;
				case "404":
				case "405":
				case "406":
					ICVApplication.AppLogger.Error( commands );
					return ResultCode.InvalidArgument;
				case "407":
					ICVApplication.AppLogger.Error( commands );
					return ResultCode.OtherProcessError;
				case "408":
					ICVApplication.AppLogger.Error( commands );
					return ResultCode.NoSupport;
				case "409":
				case "410":
					ICVApplication.AppLogger.Error( commands );
					return ResultCode.HardError;
				// Unlisted statuses are reported like 400 and 499.
				default:
					ICVApplication.AppLogger.Error( commands );
					return ResultCode.FailedSetting;
			}
		}

		/// <summary>
		/// CAについてのプロトコルフォーマット差異を吸収した処理を提供します（暗号化対応）。
		/// </summary>
		/// <param name="response">取得されたデータ</param>
		/// <param name="command">送信する文字列</param>
		/// <returns>成功可否</returns>
		protected ResultCode CAxxxEnc(out string[] response, params string[] command)
		{
			//RequestsのCAxxx処理
			string commands = "";

			// Log text is built exactly as in CAxxx.
			foreach (string strItem in command)
			{
				commands = commands + " " + strItem;
			}

			response = this.vpuNet.SendRequest( command );
			if (null == response)
			{
				this.vpuNet.Disconnect();
				ICVApplication.AppLogger.Error( commands );
				return ResultCode.Timeout;
			}

			//リクエストの成功と失敗を切り分け
			switch (response[0])
			{
				case "200":
				case "300":
				case "301":
					// A status-only reply comes back unchanged, as in CAxxx.
					if (response.Length > 1)
					{
						// The Ver12 layout has no cipher handling and matches CAxxx.
						if (this.vpuVersion == VpuType.Ver12)
						{
							string[] temp = new string[response.Length - 1];
							for (int i = 0; i < response.Length - 1; i++)
							{
								temp[i] = response[i + 1];
							}
							response = temp;
						}
						else
						{
							// A payload tagged Cipher with a non-empty third token is decrypted.
							// The clear text replaces token 1 and then goes through the same
							// U+0001 split.
							if ( response.Length > 2 && response[1] == "Cipher" && !string.IsNullOrEmpty( response[ 2] ) )
							{
								// VSys3, and any version ordered before it, selects the VSys3
								// variant of the decoder. Every later version selects VSys5.
								Encryptions.BlowfishEncryption.VPUVER ver = this.vpuVersion <= VpuType.VSys3 ?
									Encryptions.BlowfishEncryption.VPUVER.VSys3 : Encryptions.BlowfishEncryption.VPUVER.VSys5;
								response[1] = Encryptions.BlowfishEncryption.DecodeBlowFish(ver, response[2]);
								// An empty decryption result returns FailedtoCaGetData without
								// logging. response is then left holding the partly rewritten
								// reply.
								if ( string.IsNullOrEmpty( response[1] ) )
								{
									// 復号化失敗は異常とします
									return ResultCode.FailedtoCaGetData;
								}
							}
							// When the payload is not tagged Cipher, this step matches CAxxx
							// exactly.
							response = response[1].Split('\u0001');
						}
					}
					return ResultCode.Success;
				case "400":
				case "499":
					ICVApplication.AppLogger.Error( commands );
					return ResultCode.FailedSetting;
				case "401":
					ICVApplication.AppLogger.Error( commands );
					return ResultCode.VPUTimeout;
				case "402":
				case "403":
					ICVApplication.AppLogger.Error( commands );
					return ResultCode.FileError;
				case "404":
				case "405":
				case "406":
					ICVApplication.AppLogger.Error( commands );
					return ResultCode.InvalidArgument;
				case "407":
					ICVApplication.AppLogger.Error( commands );
					return ResultCode.OtherProcessError;
				case "408":
					ICVApplication.AppLogger.Error( commands );
					return ResultCode.NoSupport;
				case "409":
				case "410":
					ICVApplication.AppLogger.Error( commands );
					return ResultCode.HardError;
				default:
					ICVApplication.AppLogger.Error( commands );
					return ResultCode.FailedSetting;
			}
		}

		#endregion

		#region with GPS and RadarGun

		/// <summary>GPS IF機能（FE→VPU）要求を送信します。</summary>
		/// <returns>結果</returns>
		public virtual ResultCode GPSendDataPC(string on_off)
		{
			// on_off is sent as given. 300 succeeds, 400 is Error, and any other status is
			// FatalError.
			string[] response = vpuNet.SendRequest( new string[] { "PIRequest","GPSendDataPC", on_off } );
			if(null==response)
			{
				vpuNet.Disconnect();
				ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
				return ResultCode.Timeout;
			}

			//リクエストの成功と失敗を切り分け
			if(response[0]=="300") { return ResultCode.Success; }
			else if(response[0]=="400") {ICVApplication.AppLogger.Error(ResultCode.Error.ToString()); return ResultCode.Error; }
			else {ICVApplication.AppLogger.Error(response[0]); return ResultCode.FatalError; }
		}

		/// <summary>GPS状態取得要求を送信します。</summary>
		/// <returns>結果</returns>
		public ResultCode GPGetState()
		{
			// 410 is singled out as NotConnectToGPS. Any other non-300 status is FatalError.
			string[] response = vpuNet.SendRequest( new string[] { "PIRequest", "GPGetState" } );
			if(null==response)
			{
				vpuNet.Disconnect();
				ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
				return ResultCode.Timeout;
			}

			//リクエストの成功と失敗を切り分け
			if(response[0]=="300") { return ResultCode.Success; }
			else if(response[0]=="410") { ICVApplication.AppLogger.Error(ResultCode.NotConnectToGPS.ToString()); return ResultCode.NotConnectToGPS; }
			else { ICVApplication.AppLogger.Error(response[0]); return ResultCode.FatalError; }
		}

		/// <summary>レーダーガン関連処理を送信します。</summary>
		/// <returns>結果</returns>
		public ResultCode RGSendInfo(string on_off)
		{
			// Same status table as GPSendDataPC.
			string[] response = vpuNet.SendRequest( new string[] { "PIRequest","RGSendInfo", on_off } );
			if(null==response)
			{
				vpuNet.Disconnect();
				ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
				return ResultCode.Timeout;
			}

			//リクエストの成功と失敗を切り分け
			if(response[0]=="300") { return ResultCode.Success; }
			else if(response[0]=="400") { ICVApplication.AppLogger.Error(ResultCode.Error.ToString()); return ResultCode.Error; }
			else { ICVApplication.AppLogger.Error(response[0]); return ResultCode.FatalError; }
		}

		/// <summary>レーダーガン関連処理を送信します。</summary>
		/// <returns>結果</returns>
		public virtual ResultCode RGGetState()
		{
			// 410 is singled out as a radar-gun data failure. Other non-300 statuses are
			// FatalError.
			string[] response = vpuNet.SendRequest( new string[] { "PIRequest", "RGGetState" } );
			if(null==response)
			{
				vpuNet.Disconnect();
				ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
				return ResultCode.Timeout;
			}

			//リクエストの成功と失敗を切り分け
			if(response[0]=="300") { return ResultCode.Success; }
			else if(response[0]=="410") { ICVApplication.AppLogger.Error(ResultCode.CannotProcessDataOfRadarGun.ToString()); return ResultCode.CannotProcessDataOfRadarGun;} //レーダーガンデータ処理不可
			else {ICVApplication.AppLogger.Error(response[0]); return ResultCode.FatalError;}
		}

		/// <summary>レーダーガンライブラリアップデート要求リクエストを送信します</summary>
		/// <returns>結果</returns>
		public virtual ResultCode RGUpdateLibrary()
		{
			// Unlike the other radar-gun requests, both 300 and 200 count as success.
			string[] response = vpuNet.SendRequest( new string[] { "PIRequest", "RGUpdateLibrary" } );
			if(null==response)
			{
				vpuNet.Disconnect();
				ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
				return ResultCode.Timeout;
			}

			//リクエストの成功と失敗を切り分け
			if(response[0]=="300" || response[0]=="200") { return ResultCode.Success; }
			else if(response[0]=="400") { ICVApplication.AppLogger.Error(ResultCode.NotFindRaderGunLibrary.ToString()); return ResultCode.NotFindRaderGunLibrary; } //ライブラリファイルが見つからない場合
			else if(response[0]=="401") { ICVApplication.AppLogger.Error(ResultCode.TooMatchRaderGunLibrary.ToString()); return ResultCode.TooMatchRaderGunLibrary; } //ライブラリファイルが複数見つかった場合
			else if(response[0]=="402") { ICVApplication.AppLogger.Error(ResultCode.IllegalRaderGunLibrary.ToString()); return ResultCode.IllegalRaderGunLibrary; }	//ライブラリファイルの正当性確認ができない場合
			else if(response[0]=="403") { ICVApplication.AppLogger.Error(ResultCode.NotReadRaderGunLibrary.ToString()); return ResultCode.NotReadRaderGunLibrary; } //ライブラリファイル読込ができない場合
			else { ICVApplication.AppLogger.Error(response[0]); return ResultCode.FailedRegisterRadarGunLibrary;}
		}

		#endregion

		/// <summary>エラー時のメッセージ表示要求</summary>
		/// <returns>結果</returns>
		public virtual ResultCode UDGetErrorMsg(string errorNo, out string[] response)
		{
			// The raw reply, status first, is returned through response on every path. Only 300
			// succeeds, 400 is Error, and anything else is FatalError.
			response = vpuNet.SendRequest( new string[]{"PIRequest","UDGetErrorMsg",errorNo} );

			if(null==response)
			{
				vpuNet.Disconnect();
				ICVApplication.AppLogger.Error(ResultCode.Timeout.ToString());
				return ResultCode.Timeout;
			}

			//リクエストの成功と失敗を切り分け
			if(response[0]=="300") { return ResultCode.Success; }
			else if(response[0]=="400") { ICVApplication.AppLogger.Error(ResultCode.Error.ToString()); return ResultCode.Error; }
			else { ICVApplication.AppLogger.Error(response[0]); return ResultCode.FatalError; }
		}

		#endregion
	}
}
