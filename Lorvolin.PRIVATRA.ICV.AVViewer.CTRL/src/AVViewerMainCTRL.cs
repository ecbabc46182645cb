using System.Threading;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.SDK;

namespace Lorvolin.PRIVATRA.ICV.AVViewer.CTRL
{
    /// <summary>
    /// AVViewerコントローラプロセスのアプリケーションメインクラス。
    /// プロセスサービス(ControllerProcess)、子プロセス(ActiveXProcess、UIProcess)はConfigによりフレームワークが起動し、
    /// UI・ActiveXプロセスからの要求はSDKの受信クラス(ICVAVVArchiveControllerAPIImpl等)がAVViewerCTRLへ渡す。
    /// </summary>
    public class AVViewerMainCTRL : ICVFWAppBase
    {
        /// <summary>AppTermでAppMainを終わらせる</summary>
        private ManualResetEvent termEvent = new ManualResetEvent(false);

        /// <summary>
        /// アプリケーション初期化
        /// </summary>
        public override void AppInit(ICVAppInitEventArgs args)
        {
            // The AVV distortion and rolling settings that the SDK reads are this program's settings.
            AppPropertiesSettings_AVV.ApplicationSettingInstance = Properties.Settings.Default;

            // APFWログのセット - ICVLoggingが呼ばれる前に1回呼ぶ (before the process service takes requests)
            ICVLogging.apfwLogger = new ICVApfwLogForSDK(ICVApplication.AppLogger);
        }

        /// <summary>
        /// アプリケーションメイン
        /// </summary>
        public override void AppMain(ICVAppEventArgs args)
        {
            // No window: requests come in on the process service until AppTerm.
            termEvent.WaitOne();
        }

        /// <summary>
        /// アプリケーション終了
        /// </summary>
        public override void AppTerm(ICVAppEventArgs args)
        {
            ICVUtil.ICVAppTermEventExecute();
            termEvent.Set();
        }
    }
}
