/*
 * Two IDateTime implementations give the current time: LocalDateTime returns the local clock and
 * UniversalDateTime returns UTC.
 */
using System;

namespace Lorvolin.PRIVATRA.ICV.APFW.Log.Appender
{
    /// <summary>
    /// ローカル時刻を返す
    /// </summary>
    internal class LocalDateTime : IDateTime
    {
        public DateTime Now
        {
            get
            {
                return DateTime.Now;
            }
        }
    }

    /// <summary>
    /// UTC時刻を返す
    /// </summary>
    internal class UniversalDateTime : IDateTime
    {
        public DateTime Now
        {
            get
            {
                return DateTime.UtcNow;
            }
        }
    }
}
