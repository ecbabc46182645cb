using System.Windows;
using System.Windows.Threading;

using Lorvolin.PRIVATRA.ICV.SDK;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.AVViewer.UI;
using static Lorvolin.PRIVATRA.ICV.FE.Error;
using Lorvolin.PRIVATRA.ICV.FESDK;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// ICVAVVArchiveUIAPIImplBase(SDKクラス)を継承したICVからの呼び出しインターフェース
    /// </summary>
    public class ICVAVVArchiveUIAPIImpl : ICVAVVArchiveUIAPIImplBase
    {
        /// <summary>
        /// クライアント側のViewer起動を通知する関数
        /// </summary>
        /// <param name="prm">ビューワ起動時のパラメタ</param>
        public override void AVViewer_Start(AVVDef.AVViewerStartParam prm)
        {
            // The log line is written before forwarding so the parameters are recorded even if the
            // viewer call then throws.
            ICVApplication.AppLogger.Debug(string.Format("prm={0}", prm));
            AVViewerUI.AVViewer_Start(prm);

            return;
        }   //  public void AVViewer_Start(	AVVDef.AVViewerStartParam prm )

        /// <summary>
        /// AVViewer_ExecuteRequestの応答時にICV側から呼び出される関数。
        /// 引数としてAVViewerで実行した処理の結果が渡される。
        /// </summary>
        /// <param name="result">AVViewerで実行した処理の結果。true=正常終了、false=異常終了。</param>
        /// <param name="code">処理結果を表すエラーコード。</param>
        public override void AVViewer_ExecuteResponse(bool result, ErrorCode code)
        {
            ICVApplication.AppLogger.Debug(string.Format("result={0}, code={1}", result, code));
            // Every response handler goes through the shared AVViewerUI.myInstance, so that
            // instance must already exist when the SDK calls back; AVViewer_Start is the only
            // entry here that uses a static call instead.
            AVViewerUI.myInstance.AVViewer_ExecuteResponse(result, code);

            return;
        }   //  public void AVViewer_ExecuteResponse( bool result, ErrorCode code )

        /// <summary>
        /// AVViewer_ExecuteResponse完了後に呼び出される関数
        /// </summary>
        public override void AVViewer_SettingAfterResponse()
        {
            // The empty message still produces a log entry, so the call itself can be seen in the
            // log.
            ICVApplication.AppLogger.Debug("");
            AVViewerUI.myInstance.AVViewer_SettingAfterResponse();
            return;
        }   //  public void AVViewer_SettingAfterResponse()

        /// <summary>
        /// AVアプリケーションの起動完了時に呼び出される関数
        /// </summary>
        /// <param name="code"></param>
        public override void AVViewer_SetSDKModeASyncResult(ResultCode code)
        {
            // The result code is forwarded without any check, so failure codes reach the viewer in
            // the same way as success codes.
            ICVApplication.AppLogger.Debug(string.Format("code={0}", code));
            AVViewerUI.myInstance.AVViewer_SetSDKModeASyncResult(code);
            return;
        }   // public void AVViewer_SetSDKModeASyncResult( ResultCode code )

        /// <summary>
		/// AVViewerUI側からNotifyCallBackが発生した時に呼ばれるコールバックメソッド.
		/// </summary>
		/// <param name="code">通知されたイベントのコード情報.</param>
		/// <param name="param">通知された情報.</param>
		public override void AVViewer_SDKNotifyCallback( NotifyCode code, object[] param )
        {
            // Unlike every other handler here, this callback is forwarded without a debug log
            // line, so notifications from this path leave no trace in the application log.
            AVViewerUI.myInstance.AVViewerUI_SDKNotifyCallback(code, param);
		}

        /// <summary>
        /// MP4Viewer（モード切換：16:9・4:3）の要求時の応答
        /// </summary>
        /// <param name="result">true:正常、false:異常</param>
        /// <param name="aspect43">true:4:3表示、false:16:9表示</param>
        public override void MP4Viewer_ExecuteSetParamResponse(bool result, bool aspect43)
        {
            // The aspect flag is logged and passed on as received, true meaning 4:3 and false
            // meaning 16:9, and this is done even when result is false.
            ICVApplication.AppLogger.Debug(string.Format("result={0}, aspect43={1}", result, aspect43));
            AVViewerUI.myInstance.MP4Viewer_ExecuteSetParamResponse(result, aspect43);
            return;
        }   // public void MP4Viewer_ExecuteSetParamResponse( bool result, bool aspect43 )

        /// <summary>
        /// MP4Viewer（録画ファイル再生）の要求時の応答
        /// </summary>
        /// <param name="result">true:正常、false:異常</param>
        public override void MP4Viewer_ExecuteSetPlayListResponse(bool result)
        {
            ICVApplication.AppLogger.Debug(string.Format("result={0}", result));
            AVViewerUI.myInstance.MP4Viewer_ExecuteSetPlayListResponse(result);
            return;
        }   //  public void MP4Viewer_ExecuteSetPlayListResponse( bool result )

        /// <summary>
        /// MP4Viewer（再生開始/停止）の要求時の応答
        /// </summary>
        /// <param name="result">true:正常、false:異常</param>
        public override void MP4Viewer_ExecutePlayPauseResponse(bool result)
        {
            ICVApplication.AppLogger.Debug(string.Format("result={0}", result));
            AVViewerUI.myInstance.MP4Viewer_ExecutePlayPauseResponse(result);
            return;
        }   //  public void MP4Viewer_ExecutePlayPauseResponse( bool result )

        /// <summary>
        /// 動画のファイルの終端到達時に発行されるメッセージ
        /// </summary>
        /// <param name="endTime">動画の終端の時間（あと時間）</param>
        public override void MP4Viewer_NotifyEndTime(string endTime)
        {
            // endTime stays a string from the SDK to the viewer and is neither parsed nor checked
            // here, so a null or badly formed value reaches AVViewerUI unchanged.
            ICVApplication.AppLogger.Debug(string.Format("endTime={0}", endTime));
            AVViewerUI.myInstance.MP4Viewer_NotifyEndTime(endTime);
        }

    }   // public class ICVAVVArchiveUIAPIImpl : ICVAVVArchiveUIAPIImplBase
}
