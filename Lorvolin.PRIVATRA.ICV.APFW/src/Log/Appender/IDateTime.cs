/*
 * Abstracts the clock so that file names and roll checks can use another time source.
 */
using System;

namespace Lorvolin.PRIVATRA.ICV.APFW.Log.Appender
{
    /// <summary>
    /// ログファイル名に使う現在時刻の取得方法
    /// </summary>
    public interface IDateTime
    {
        DateTime Now { get; }
    }
}
