using System;
using System.Timers;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using System.ServiceModel;
using System.Security;
using Lorvolin.PRIVATRA.ICV.SDK.Common;

namespace Lorvolin.PRIVATRA.ICV.SDK.SSD
{
    /// <summary>
    /// ドライブステータス情報管理マネージャークラス
    /// </summary>
    public class SSDMountInformationManager
    {
        #region プライベート変数

        /// <summary>
        /// 監視タイマー
        /// </summary>
        private System.Timers.Timer ssdTimer;

        /// <summary>
        /// SSD管理クラスのインスタンス
        /// </summary>
        private SSDMountInformationManager()
        {
            ssdTimer = new System.Timers.Timer();
            // Polls every 5 seconds once started.
            ssdTimer.Interval = 5000;
            ssdTimer.Elapsed += new ElapsedEventHandler(ssdTimer_Tick);
        }

        private static SSDMountInformationManager manager;
        #endregion

        #region プベリック関数

        /// <summary>
        /// SSD管理クラスのインスタンスを取得
        /// </summary>
        /// <returns>SSD管理クラスのインスタンス</returns>
        public static SSDMountInformationManager GetInstance()
        {
            // Creation is not locked, so two threads calling at once could each build an instance
            // and timer.
            if (manager == null)
            {
                manager = new SSDMountInformationManager();
            }

            return manager;
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// 監視タイマー起動
        /// </summary>
        public void StartTimer()
        {
            ssdTimer.Start();
        }

        /// <summary>
        /// 監視タイマー停止
        /// </summary>
        public void StopTimer()
        {
            ssdTimer.Stop();
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// タイマー実行イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ssdTimer_Tick(object sender, EventArgs e)
        {
            // Elapsed can still fire just after Stop, so a stopped timer skips the work.
            if (ssdTimer.Enabled == false)
            {
                return;
            }
            try
            {
                // The timer is stopped during the service call so a slow call does not overlap the
                // next tick; it restarts after the call, whether the call succeeds or throws.
                ssdTimer.Stop();
                IICVBECBaseControllerAPI controller = ICVApplication.GetApi<IICVBECBaseControllerAPI>("ControllerProcess");
                controller.GetUnlockFailedSSD();

                ssdTimer.Start();
            }
            catch(Exception ex)
            {
                ICVApplication.AppLogger.Error(ex.Message);
                ssdTimer.Start();
            }
        }
        #endregion
    }
}
