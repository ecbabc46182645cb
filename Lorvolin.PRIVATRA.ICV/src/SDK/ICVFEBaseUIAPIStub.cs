/*
 * Client-side stub for the IICVFEBaseUIAPI calls: every public method turns a local call into an
 * ICVAPIMessage and hands it to SMsg. Each method follows the same order: log a trace, read its
 * own MethodInfo through a matching private delegate, box its arguments in parameter order into an
 * object array, build the message with CreateMessageData, then send. Twelve of the fourteen
 * methods are tagged ASYNC. StealthApplication_NextUserLogFile and
 * StealthApplication_SetBWCConnectInfo are tagged SYNC, and only NextUserLogFile turns the
 * response's ApiReturn back into a value. The class declares no fields of its own.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.APFW.Util;
using Lorvolin.PRIVATRA.ICV.FESDK;
using static Lorvolin.PRIVATRA.ICV.FE.Error;
using FEBase = Lorvolin.PRIVATRA.ICV.FESDK;


namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// Sender-side implementation of IICVFEBaseUIAPI. Each member's ICVAPI attribute gives an index
    /// and a sync type, and the indexes here run from 0 to 13 with each used once.
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "-rename")]
    public class ICVFEBaseUIAPIStub : ICVAPISender, IICVFEBaseUIAPI
    {
        #region Constructor Declaration
        /// <summary>
        /// Passes processId unchanged to the ICVAPISender base constructor; nothing else is set up
        /// here.
        /// </summary>
        public ICVFEBaseUIAPIStub(string processId)
            : base(processId)
        {
        }
        #endregion

        #region Delegate Declaration
        /// <summary>
        /// Each delegate here copies the parameter list and return type of the public method it is
        /// named after. A delegate can only be built over a method with exactly that shape, so a
        /// signature change to one needs the same change to the other.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate void BwcUI_ScanBroadCastAsyncCanceledDelegate();
		    
		    /// <summary>
		    /// Carries a single BWCScanInfo, the same type GetBWCSearchResult returns on the
		    /// controller stub.
		    /// </summary>
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate void BwcUI_ScanBroadCastAsyncResultDelegate(BWCScanInfo result);
		    
		    /// <summary>
		    /// Takes an ErrorCode, not the ResultCode that the SetSDKModeASyncResult delegate uses.
		    /// </summary>
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate void Login_BG_RealTimeAuthenticateOfficerResponseDelegate(ErrorCode result);
		    
		    /// <summary>
		    /// Shares the BWCInfo4FE signature with the DetectSameOfficerBWC delegate below, but it
		    /// is a separate type.
		    /// </summary>
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate void StealthApplication_DetectDifferentOfficerBWCDelegate(BWCInfo4FE info);
		    
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate void StealthApplication_DetectSameOfficerBWCDelegate(BWCInfo4FE info);
		    
		    /// <summary>
		    /// Three parameters in order: a bool, an ErrorCode and a PcSetting.
		    /// </summary>
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate void StealthApplication_ExecuteResponseDelegate(bool result, ErrorCode code, PcSetting pcsetting);
		    
		    /// <summary>
		    /// Its parameter type comes from FEDef rather than the imported namespaces' top-level
		    /// types.
		    /// </summary>
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate void StealthApplication_GetFiveFieldsCodedASyncResultDelegate(FEDef.ASyncInfo_GetFiveFieldsCoded resInfo);
		    
		    /// <summary>
		    /// The only delegate in this list with a non-void return, which is bool.
		    /// </summary>
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate bool StealthApplication_NextUserLogFileDelegate();
		    
		    /// <summary>
		    /// A NotifyCode plus an object array whose contents this signature does not type.
		    /// </summary>
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate void StealthApplication_SDKNotifyCallbackDelegate(NotifyCode code, object[] param);
		    
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate void StealthApplication_SetBWCConnectInfoDelegate(BWCConnectInfo info);
		    
		    /// <summary>
		    /// ResultCode first, then InternalMode, matching the method's parameter order.
		    /// </summary>
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate void StealthApplication_SetSDKModeASyncResultDelegate(ResultCode code, InternalMode mode);
		    
		    /// <summary>
		    /// Parameterless and void, like the TimeSyncFEtoVPUResponse and
		    /// ScanBroadCastAsyncCanceled delegates.
		    /// </summary>
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate void StealthApplication_SettingAfterResponseDelegate();
		    
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate void StealthApplication_StartDelegate(StealthApplicationStartParam param);
		    
		    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Added 2019-01-21 Ver23.")]
	    private delegate void StealthApplication_TimeSyncFEtoVPUResponseDelegate();
        #endregion Delegate Declaration

        #region ICVFEBaseUIAPIStub Members

        /// <summary>
        /// SDKClientからのデリゲートスリッパ．
        /// SDKClient側はICVAPISenderとレイヤー把握の定義による．全てを独自定義する．
        /// StealthApplicationのSDK初期化要求．
        /// </summary>
        /// <param name="param">各パラメータ．</param>
        /// <remarks>
        /// ApplySettingの同期処理．
        /// </remarks>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(0, MsgSyncType.ASYNC)]
        public void StealthApplication_Start(StealthApplicationStartParam param)
        {
            // Logs the trace before any message work, so the call appears in the log even if
            // building or sending the message throws afterwards.
            ICVApplication.AppLogger.Trace();

            // Building a delegate over this very method yields its MethodInfo without looking it
            // up by name string. If the method's parameters change,
            // StealthApplication_StartDelegate must change with them or this line stops compiling.
            var methodInfo = new StealthApplication_StartDelegate(StealthApplication_Start).Method;
			
			// クライアントデータ準備開始
			object[] args = new object[] { param };
			// The single StealthApplicationStartParam travels as args[0]; the order of the args
			// array must follow the parameter order that methodInfo describes.
			ICVAPIMessage msg = CreateMessageData(args, methodInfo);

			// サーバーに転送
			ICVAPIResponse resMsg = SMsg(msg);

        }

        /// <summary>
        /// SDKClientからのデリゲートスリッパ．
        /// SDKClient側はICVAPISenderとレイヤー把握の定義による．全てを独自定義する．
        /// StealthApplicationのAsync要求に対するCallback．
        /// </summary>
        /// <param name="result"></param>
        /// <param name="code"></param>
        /// <param name="pcsetting"></param>
        /// <remarks>
        /// ApplySettingの処理．SDKからの結果通知をパックする．
        /// </remarks>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(1, MsgSyncType.ASYNC)]
        public void StealthApplication_ExecuteResponse(bool result, ErrorCode code, PcSetting pcsetting)
        {
            ICVApplication.AppLogger.Trace();

            // Same self-delegate step as in StealthApplication_Start, here with the
            // three-parameter ExecuteResponse delegate.
            var methodInfo = new StealthApplication_ExecuteResponseDelegate(StealthApplication_ExecuteResponse).Method;

			// クライアントデータ準備開始
			object[] args = new object[] { result, code, pcsetting };
			// Arguments go in declaration order. For a call with result true, the array is {true,
			// code, pcsetting}, with the bool and the ErrorCode boxed into object slots.
			ICVAPIMessage msg = CreateMessageData(args, methodInfo);

			// サーバーに転送
			ICVAPIResponse resMsg = SMsg(msg);
        }
		
		/// <summary>
        /// SDKClientからのデリゲートスリッパ．
        /// SDKClient側はICVAPISenderとレイヤー把握の定義による．全てを独自定義する．
        /// StealthApplicationのApplySettingの設定の後処理を行う．
        /// </summary>
        /// <remarks>
        /// ApplySettingの処理．SDKからの結果通知をパックする．
        /// </remarks>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(2, MsgSyncType.ASYNC)]
        public void StealthApplication_SettingAfterResponse()
        {
            ICVApplication.AppLogger.Trace();

            // The delegate here is parameterless, so the MethodInfo it yields lists no parameters.
            var methodInfo = new StealthApplication_SettingAfterResponseDelegate(StealthApplication_SettingAfterResponse).Method;
			
			// クライアントデータ準備開始
			object[] args = new object[] { };
			// An empty array of length zero matches the parameterless signature, so the message
			// holds no argument values.
			ICVAPIMessage msg = CreateMessageData(args, methodInfo);

			// サーバーに転送
			ICVAPIResponse resMsg = SMsg(msg);
        }

        /// <summary>
        /// SDKClientからのデリゲートスリッパ．
        /// SDKClient側はICVAPISenderとレイヤー把握の定義による．全てを独自定義する．
        /// SDKからのNotify通知．
        /// </summary>
        /// <param name="code">通知コード．</param>
        /// <param name="param">パラメータ．</param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(3, MsgSyncType.ASYNC)]
        public void StealthApplication_SDKNotifyCallback(NotifyCode code, object[] param)
        {
            ICVApplication.AppLogger.Trace();

            // The delegate takes object[] as its second parameter, matching this method exactly.
            var methodInfo = new StealthApplication_SDKNotifyCallbackDelegate(StealthApplication_SDKNotifyCallback).Method;

			// クライアントデータ準備開始
			object[] args = new object[] { code, param };
			// param is stored as one element, not spread out. A NotifyCode with a three-element
			// param gives an args array of length two, whose second slot holds the whole array,
			// and that array may itself be null.
			ICVAPIMessage msg = CreateMessageData(args, methodInfo);

			// サーバーに転送
			ICVAPIResponse resMsg = SMsg(msg);
        }

        /// <summary>
        /// SDKClientからのデリゲートスリッパ．
        /// SDKClient側はICVAPISenderとレイヤー把握の定義による．全てを独自定義する．
        /// 最新情報認証応答通知.
        /// </summary>
        /// <param name="result">認証結果.</param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(4, MsgSyncType.ASYNC)]
        public void Login_BG_RealTimeAuthenticateOfficerResponse(ErrorCode result)
        {
            ICVApplication.AppLogger.Trace();

            // MethodInfo comes from the Login_BG_ delegate, the only one in this class without the
            // StealthApplication_ or BwcUI_ prefix.
            var methodInfo = new Login_BG_RealTimeAuthenticateOfficerResponseDelegate(Login_BG_RealTimeAuthenticateOfficerResponse).Method;

			// クライアントデータ準備開始
			object[] args = new object[] { result };
			// The ErrorCode result is boxed as the only argument.
			ICVAPIMessage msg = CreateMessageData(args, methodInfo);

			// サーバーに転送
			ICVAPIResponse resMsg = SMsg(msg);
        }

        /// <summary>
        /// SDKClientからのデリゲートスリッパ．
        /// SDKClient側はICVAPISenderとレイヤー把握の定義による．全てを独自定義する．
        /// モード情報の変更非同期結果通知.
        /// </summary>
        /// <param name="code">SDKのModeの結果を返却.</param>
        /// <param name="mode">決まったモード.</param>
        /// <remarks>
        /// SetSDKModeAsyncの非同期処理. 処理の通知とパックする.
        /// </remarks>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(5, MsgSyncType.ASYNC)]
        public void StealthApplication_SetSDKModeASyncResult(ResultCode code, InternalMode mode)
        {
            ICVApplication.AppLogger.Trace();

            var methodInfo = new StealthApplication_SetSDKModeASyncResultDelegate(StealthApplication_SetSDKModeASyncResult).Method;

			// クライアントデータ準備開始
			object[] args = new object[] { code, mode };
			// code comes before mode, matching the parameter order of
			// StealthApplication_SetSDKModeASyncResult.
			ICVAPIMessage msg = CreateMessageData(args, methodInfo);

			// サーバーに転送
			ICVAPIResponse resMsg = SMsg(msg);
        }

        /// <summary>
        /// SDKClientからのデリゲートスリッパ．
        /// SDKClient側はICVAPISenderとレイヤー把握の定義による．全てを独自定義する．
        /// ５領域エンコード画質取得非同期結果通知.
        /// </summary>
        /// <param name="resInfo">５領域エンコード画質の情報.</param>
        /// <remarks>
        /// GetFiveFieldsCodedASyncResultの非同期処理.
        /// </remarks>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(6, MsgSyncType.ASYNC)]
        public void StealthApplication_GetFiveFieldsCodedASyncResult(FEDef.ASyncInfo_GetFiveFieldsCoded resInfo)
        {
            ICVApplication.AppLogger.Trace();

            var methodInfo = new StealthApplication_GetFiveFieldsCodedASyncResultDelegate(StealthApplication_GetFiveFieldsCodedASyncResult).Method;

			// クライアントデータ準備開始
			object[] args = new object[] { resInfo };
			// The FEDef.ASyncInfo_GetFiveFieldsCoded result is packed whole as the single
			// argument.
			ICVAPIMessage msg = CreateMessageData(args, methodInfo);

			// サーバーに転送
			ICVAPIResponse resMsg = SMsg(msg);

        }

        /// <summary>
        /// SDKClientからのデリゲートスリッパ．
        /// SDKClient側はICVAPISenderとレイヤー把握の定義による．全てを独自定義する．
        /// VPU－FE間の同一警察官裸BWC接続確認を許可する.
        /// </summary>
        /// <param name="info">接続因子を持つ情報.</param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(7, MsgSyncType.ASYNC)]
        public void StealthApplication_DetectSameOfficerBWC(BWCInfo4FE info)
        {
            ICVApplication.AppLogger.Trace();

            // DetectSameOfficerBWC and DetectDifferentOfficerBWC take the same BWCInfo4FE, but
            // each builds its own delegate, so each message carries its own MethodInfo.
            var methodInfo = new StealthApplication_DetectSameOfficerBWCDelegate(StealthApplication_DetectSameOfficerBWC).Method;

			// クライアントデータ準備開始
			object[] args = new object[] { info };
			// The BWCInfo4FE info is the single argument.
			ICVAPIMessage msg = CreateMessageData(args, methodInfo);

			// サーバーに転送
			ICVAPIResponse resMsg = SMsg(msg);
        }

        /// <summary>
        /// SDKClientからのデリゲートスリッパ．
        /// SDKClient側はICVAPISenderとレイヤー把握の定義による．全てを独自定義する．
        /// FEの次のログファイルを取得する．
        /// </summary>
        /// <returns>Web新規アップロード対象であるか, 
        /// 次ログファイルが存在しない; false, 
        /// 次ログが存在する;true.</returns>
        /// <remarks>
        /// Web新規アップロード対象では無く次ファイルの取得に失敗したらfalseで返す.
        /// return true以外はファイル名が同じなので, Web新規アップロード対象の場合はfalse.
        /// </remarks>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(8, MsgSyncType.SYNC)]
        public bool StealthApplication_NextUserLogFile()
        {
            // This is one of the two SYNC methods, and the only one whose return value comes from
            // the response.
            ICVApplication.AppLogger.Trace();

            var methodInfo = new StealthApplication_NextUserLogFileDelegate(StealthApplication_NextUserLogFile).Method;

			// クライアントデータ準備開始
			object[] args = new object[] { };
			// Takes no arguments, so an empty array is sent; the result comes back in resMsg.
			ICVAPIMessage msg = CreateMessageData(args, methodInfo);

			// サーバーに転送
			ICVAPIResponse resMsg = SMsg(msg);
            // methodInfo.ReturnType is bool here, so DataContractUtil.toObject is asked for a bool
            // built from resMsg.ApiReturn. The cast then unboxes it, and a null from toObject
            // would throw NullReferenceException rather than yield false.
            return (bool)DataContractUtil.toObject(resMsg.ApiReturn, methodInfo.ReturnType);
        }

        /// <summary>
        /// SDKClientからのデリゲートスリッパ．
        /// SDKClient側はICVAPISenderとレイヤー把握の定義による．全てを独自定義する．
        /// FEは現在の日付時刻でVPU時刻を同期する．
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(9, MsgSyncType.ASYNC)]
        public void StealthApplication_TimeSyncFEtoVPUResponse()
        {
            ICVApplication.AppLogger.Trace();

            var methodInfo = new StealthApplication_TimeSyncFEtoVPUResponseDelegate(StealthApplication_TimeSyncFEtoVPUResponse).Method;

			// クライアントデータ準備開始
			object[] args = new object[] { };
			// Another parameterless call, so the args array is empty, as in SettingAfterResponse.
			ICVAPIMessage msg = CreateMessageData(args, methodInfo);

			// サーバーに転送
			ICVAPIResponse resMsg = SMsg(msg);
            
        }

        /// <summary>
        /// SDKClientからのデリゲートスリッパ．
        /// SDKClient側はICVAPISenderとレイヤー把握の定義による．全てを独自定義する．
        /// VPU－FE間の同一警察官裸の異なる警察官BWC接続確認を許可する.
        /// </summary>
        /// <param name="info">接続因子を持つ情報.</param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(10, MsgSyncType.ASYNC)]
        public void StealthApplication_DetectDifferentOfficerBWC(BWCInfo4FE info)
        {
            ICVApplication.AppLogger.Trace();

            // A separate delegate from the DetectSameOfficerBWC one, even though the parameter
            // list is identical.
            var methodInfo = new StealthApplication_DetectDifferentOfficerBWCDelegate(StealthApplication_DetectDifferentOfficerBWC).Method;

			// クライアントデータ準備開始
			object[] args = new object[] { info };
			// The BWCInfo4FE info is the single argument, packed the same way as in
			// DetectSameOfficerBWC.
			ICVAPIMessage msg = CreateMessageData(args, methodInfo);

			// サーバーに転送
			ICVAPIResponse resMsg = SMsg(msg);
        }

        /// <summary>
        /// SDKClientからのデリゲートスリッパ．
        /// SDKClient側はICVAPISenderとレイヤー把握の定義による．全てを独自定義する．
        /// BWC接続情報を設定する.
        /// </summary>
        /// <param name="info">接続情報.</param>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(11, MsgSyncType.SYNC)]
        public void StealthApplication_SetBWCConnectInfo(BWCConnectInfo info)
        {
            ICVApplication.AppLogger.Trace();

            // Tagged SYNC with index 11, like NextUserLogFile, yet declared void, so there is no
            // return value to convert.
            var methodInfo = new StealthApplication_SetBWCConnectInfoDelegate(StealthApplication_SetBWCConnectInfo).Method;

			// クライアントデータ準備開始
			object[] args = new object[] { info };
			// The BWCConnectInfo is packed as the single argument.
			ICVAPIMessage msg = CreateMessageData(args, methodInfo);

			// サーバーに転送
			ICVAPIResponse resMsg = SMsg(msg);
        }

        /// <summary>
        /// SDKClientからのデリゲートスリッパ．
        /// SDKClient側はICVAPISenderとレイヤー把握の定義による．全てを独自定義する．
        /// BWCをScanBroadCastAsyncで検索完了した.
        /// </summary>
        /// <remarks>
        /// ScanBroadCastAsyncが完了したタイミングで呼び出される
        /// </remarks>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(12, MsgSyncType.ASYNC)]
        public void BwcUI_ScanBroadCastAsyncResult(BWCScanInfo result)
        {
            ICVApplication.AppLogger.Trace();

            // Built from the BwcUI_ScanBroadCastAsyncResult delegate, which takes one BWCScanInfo.
            var methodInfo = new BwcUI_ScanBroadCastAsyncResultDelegate(BwcUI_ScanBroadCastAsyncResult).Method;

			// クライアントデータ準備開始
			object[] args = new object[] { result };
			// The scan result is packed whole as args[0].
			ICVAPIMessage msg = CreateMessageData(args, methodInfo);

			// サーバーに転送
			ICVAPIResponse resMsg = SMsg(msg);
        }

        /// <summary>
        /// SDKClientからのデリゲートスリッパ．
        /// SDKClient側はICVAPISenderとレイヤー把握の定義による．全てを独自定義する．
        /// BWCをScanBroadCastAsyncで検索中止した.
        /// </summary>
        /// <remarks>
        /// ScanBroadCastAsyncが途中でキャンセルされたタイミングで呼び出される
        /// </remarks>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [ICVAPI(13, MsgSyncType.ASYNC)]
        public void BwcUI_ScanBroadCastAsyncCanceled()
        {
            ICVApplication.AppLogger.Trace();

            // The last method, index 13, uses a parameterless delegate like
            // BwcUI_ScanBroadCastAsyncCanceledDelegate.
            var methodInfo = new BwcUI_ScanBroadCastAsyncCanceledDelegate(BwcUI_ScanBroadCastAsyncCanceled).Method;

			// クライアントデータ準備開始
			object[] args = new object[] { };
			// Cancellation carries no data, so the args array is empty and only the MethodInfo
			// identifies the call.
			ICVAPIMessage msg = CreateMessageData(args, methodInfo);

			// サーバーに転送
			ICVAPIResponse resMsg = SMsg(msg);
        }
        #endregion

    }
}
