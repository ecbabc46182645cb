using System;
namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// Nothing here ties Duration to EndTime minus StartTime, so callers must keep them consistent.
    /// For example, a start of 10:00 and an end of 10:05 need a Duration of 5 minutes.
    /// </summary>
    public class PlayTimeInfo
    {
        #region Variables


        /// <summary>
        /// 再生開始日時
        /// </summary>
        private DateTime startTime;

        /// <summary>
        /// 再生終了日時
        /// </summary>
        private DateTime endTime;

        /// <summary>
        /// 再生時間
        /// </summary>
        private TimeSpan duration;

        #endregion
        #region Properties




        /// <summary>
        /// 再生開始日時のプロパティ
        /// StartTimeを返す
        /// </summary>
        public DateTime StartTime
        {
            get { return startTime; }
            set { startTime = value; }
        }

        /// <summary>
        /// 再生終了日時のプロパティ
        /// EndTimeを返す
        /// </summary>
        public DateTime EndTime
        {
            get { return endTime; }
            set { endTime = value; }
        }

        /// <summary>
        /// 再生時間のプロパティ
        /// 再生時間を返す
        /// </summary>
        public TimeSpan Duration
        {
            get { return duration; }
            set { duration = value; }
        }

        #endregion

        #region Constructors


        /// <summary>
        /// 再生開始時間、終了時間、再生開始から終了までの時間(サイズ)のプロパティを
        /// 積んだコンストラクタ
        /// </summary>
        public PlayTimeInfo()
        {
        }

        /// <summary>
        /// コピーコンストラクタ
        /// </summary>
        /// <param name="timeinfo">クラス(PlayTimeInfo) </param>
        public PlayTimeInfo(PlayTimeInfo timeinfo)
        {
            // Passing null throws here. DateTime and TimeSpan are value types, so the copy shares
            // no state with the source.
            this.startTime = timeinfo.StartTime;
            this.endTime = timeinfo.EndTime;
            this.duration = timeinfo.Duration;
        }
        #endregion
    }
}
