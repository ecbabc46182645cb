/*
 * Holds a set of period and schedule values as seven long fields and one string. Each is exposed
 * through a property that stores and returns the value unchanged. Nothing here checks ranges or
 * nulls, so negative numbers or a null group are kept as given.
 */
using Lorvolin.PRIVATRA.ICV.BES.Base;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// There is no constructor, so a new instance starts with every long at zero and SendToGroup
    /// null until a caller sets them.
    /// </summary>
    public class SysPeriodInfo
    {
        #region 要素
        /// <summary>
        /// 削除スケジュール
        /// </summary>
        private long deleteSchedule;
        /// <summary>
        /// ユーザログ
        /// </summary>
        private long userLog;
        /// <summary>
        /// 　無効映像
        /// </summary>
        private long invalidVideo;
        /// <summary>
        /// 　業務時間
        /// </summary>
        private long workTimePeriod;
        /// <summary>
        /// 　配信遅延時間
        /// </summary>
        private long deliveryDelayTime;
        /// <summary>
        /// 　事件ファイル保管期間
        /// </summary>
        private long caseFileRetention;
        /// <summary>
        /// 　アラート配信期間
        /// </summary>
        private long alertDistribution;
        /// <summary>
        /// 　アラート送信先グループ
        /// </summary>
        private string sendtoGroup;
        #endregion

        #region プロパティ
        /// <summary>
        /// 削除スケジュール
        /// </summary>
        public long DeleteSchedule
        {
            // The setter is a plain assignment with no validation or change notification, and the
            // same holds for every property below.
            get { return deleteSchedule; }
            set { deleteSchedule = value; }
        }
        /// <summary>
        /// ユーザログ
        /// </summary>
        public long UserLog
        {
            get { return userLog; }
            set { userLog = value; }
        }
        /// <summary>
        /// 　無効映像
        /// </summary>
        public long InvalidVideo
        {
            get { return invalidVideo; }
            set { invalidVideo = value; }
        }
        /// <summary>
        /// 　業務時間
        /// </summary>
        public long WorkTimePeriod
        {
            get { return workTimePeriod; }
            set { workTimePeriod = value; }
        }
        /// <summary>
        /// 　配信遅延時間
        /// </summary>
        public long DeliveryDelayTime
        {
            get { return deliveryDelayTime; }
            set { deliveryDelayTime = value; }
        }
        /// <summary>
        /// 　事件ファイル保管期間
        /// </summary>
        public long CaseFileRetention
        {
            get { return caseFileRetention; }
            set { caseFileRetention = value; }
        }
        /// <summary>
        /// 　アラート配信期間
        /// </summary>
        public long AlertDistribution
        {
            get { return alertDistribution; }
            set { alertDistribution = value; }
        }
        /// <summary>
        /// 　アラート送信先グループ
        /// </summary>
        public string SendToGroup
        {
            // SendToGroup is the only reference-typed value, so reading it before it is assigned
            // returns null.
            get { return sendtoGroup; }
            set { sendtoGroup = value; }
        }
        #endregion

    }
}
