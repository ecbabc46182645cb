/*
 * Shared helpers: a lock-guarded busy flag that lets one caller at a time claim a SyncBool, and
 * two date helpers built on the fixed date 1900-01-01. dateTimeEdit with flg true moves a time of
 * day onto that date, and IsTimeOnly recognises such values.
 */
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.Utility;
using System;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    internal class CommonAction : IDisposable
    {
        /// <summary>checking resource busy</summary>
        /// <param name="procExe">object</param>
        /// <returns>process busy or not, busy==false</returns>
        public bool actionCheck(SyncBool procExe)
        {
            // The lock makes the test and the set one step, so two callers cannot both see false
            // and both claim the flag. Nothing here clears SyncFlag, so later calls return false
            // until it is reset elsewhere.
            lock (procExe)
            {
                if (procExe.SyncFlag)
                {
                    BesOutputLog.OutputError("Busy");
                    return false;
                }
                procExe.SyncFlag = true;
            }
            return true;
        }

        #region dateTimeEdit method 1
        static protected DateTime dateFilter = new DateTime(1900, 01, 01);

        void IDisposable.Dispose()
        {
            GC.SuppressFinalize(this);
        }

        #endregion

        /// <param name="dt">dt</param>
        /// <param name="flg">flg</param>
        /// <returns>return binary type DateTime</returns>
        public object dateTimeEdit(DateTime? dt, bool flg)
        {
            if (!dt.HasValue)
            {
                return null;
            }

            // With flg true only the time survives: 13:45:10.250 on any day becomes 1900-01-01
            // 13:45:10.250. With flg false the time is cleared and the date goes to
            // BesUtil.ParseDateTime.
            if (flg)
            {
                return new DateTime(dateFilter.Year, dateFilter.Month, dateFilter.Day, dt.Value.Hour, dt.Value.Minute, dt.Value.Second, dt.Value.Millisecond);
            }
            return BesUtil.ParseDateTime(dt.Value.Date);
        }

        #region dateTimeEdit method 2

        /// <summary>dateTimeEdit method 2</summary>
        /// <param name="dt">DateTime</param>
        /// <example>if (dateTimeEdit(定数変換結果) == "1900/01/01 00:00.000")頭付き</example>
        /// <returns>true is only time</returns>
        public static bool IsTimeOnly(DateTime? dt)
        {
            if (!dt.HasValue)
            {
                return false;
            }
            // Only the date parts are compared, so any time of day on 1900-01-01 counts as
            // time-only.
            if (dt.Value.Year == dateFilter.Year && dt.Value.Month == dateFilter.Month && dt.Value.Day == dateFilter.Day)
            {
                return true;
            }
            return false;
        }
        #endregion
    }
}
