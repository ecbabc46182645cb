/*
 * Queues notifications for the data archiver and passes magazine load requests on to
 * MagazineLoadRequestSender. NotifyItem is an empty base type, and MagazineLoadRequestItem carries
 * an offline file path and a drive ID. The singleton DataArchiverNotifyManager builds on
 * ThreadBasedQueueManager to hold such items. Its overrides and SendNotify catch every exception
 * and write it to the schedule event log instead of rethrowing it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.Utility;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    #region NotifyItem

    /// <summary>
    /// NotifyItem<br />
    /// </summary>
    /// <remarks>
    /// 通知条件への適合を通知するアイテムの基底クラス。定義は空<br />
    /// </remarks>
    internal abstract class NotifyItem
    {
        /*=======================================
         * Constructors
         ======================================*/
        /// <summary>
        /// コンストラクタ
        /// </summary>
        protected NotifyItem()
        {
        }
    }
    #endregion //NotifyItem

    #region MagazineLoadRequestItem

    /// <summary>
    /// MagazineLoadRequestItem<br />
    /// </summary>
    /// <remarks>
    /// マガジンロード要求を通知するクラス<br />
    /// </remarks>
    internal class MagazineLoadRequestItem :
        NotifyItem
    {
        #region __PROPERTY__
        /// <summary>
        /// プロパティ［オフラインファイルパス］<br />
        /// </summary>
        protected string _offlineFilePath;

        /// <summary>プロパティ［オフラインファイルパス］</summary>
        public string OfflineFilePath
        {
            get
            {
                return (this._offlineFilePath);
            }
        }

        /// <summary>
        /// プロパティ［ドライブID］<br />
        /// </summary>
        protected int _driveID;

        /// <summary>プロパティ［ドライブID］</summary>
        public int DriveID
        {
            get
            {
                return (this._driveID);
            }
        }

        #endregion //__PROPERTY__

        /*=======================================
         * Constructors
         *======================================*/
        #region Constructor
        /// <summary>
        /// メソッド［初期化処理］<br />
        /// </summary>
        public MagazineLoadRequestItem(string offlineFilePath, int driveID)
        {
            // Both values are set only here; the public properties expose them read-only.
            _offlineFilePath = offlineFilePath;
            _driveID = driveID;
        }

        #endregion // Constructor
    }

    #endregion //MagazineLoadRequestItem

    #region DataArchiverNotifyManager

    /// <summary>
    /// DataArchiverNotifyManager<br />
    /// </summary>
    /// <remarks>
    /// データアーカイバ向け通知キューの管理<br />
    /// </remarks>
    internal class DataArchiverNotifyManager :
        ThreadBasedQueueManager<NotifyItem>
    {
        #region Singleton
        /// <summary>
        /// Built once when the type is first used; the private constructor leaves Instance as the
        /// only way to reach the manager.
        /// </summary>
        private static readonly DataArchiverNotifyManager _instance = new DataArchiverNotifyManager();

        /// <summary>
        /// *単一のインスタンスを取得します。
        /// </summary>
        /// <returns>インスタンス</returns>
        public static DataArchiverNotifyManager Instance
        {
            get
            {
                return (_instance);
            }
        }

        #endregion // Singleton

        /*=======================================
         * Constructors
         *======================================*/

        private DataArchiverNotifyManager()
        {
        }

        public override void InitializeQueue()
        {
            try
            {
                base.InitializeQueue();
            }
            catch (Exception ex)
            {
                // The method name goes in the second log entry and the exception message in the
                // third; the exception is not rethrown, so the caller never sees the failure.
                BesOutputLog.OutputScheduleEventLog(new List<string> { "<RES>BESExtendServerClass.DataArchiver.ExceptionOccured", "InitializeQueue", ex.Message }, false);
            }
        }

        #region Queue operations

        public override void EnQueue(NotifyItem item)
        {
            try
            {
                // A failed enqueue is only logged, and the item is not kept anywhere else.
                base.EnQueue(item);
            }
            catch (Exception ex)
            {
                BesOutputLog.OutputScheduleEventLog(new List<string> { "<RES>BESExtendServerClass.DataArchiver.ExceptionOccured", "EnQueue", ex.Message }, false);
            }
        }

        public void SendNotify()
        {
            // 割込み要求は、通知を送信するのみ。
            try
            {
                // Takes everything DeQueueAll returns, keeps only the MagazineLoadRequestItem
                // entries and passes them as one list, with null as the second argument; items of
                // any other NotifyItem type are not forwarded.
                MagazineLoadRequestSender.SendMail(
                    base.DeQueueAll().FindAll(item => item is MagazineLoadRequestItem).Cast<MagazineLoadRequestItem>().ToList(), null);
            }
            catch (Exception ex)
            {
                BesOutputLog.OutputScheduleEventLog(new List<string> { "<RES>BESExtendServerClass.DataArchiver.ExceptionOccured", "SendNotify", ex.Message }, false);
            }
        }
    #endregion
    }
    #endregion // DataArchiverNotifyManager
}
