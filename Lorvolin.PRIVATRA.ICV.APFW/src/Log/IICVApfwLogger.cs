/*
 * Logger interface with an enabled check per level and five overloads per level: plain message,
 * message with exception, exception alone, format with arguments, and exception with format.
 * PutLog takes the level as an ICVLogLV value instead of a method name, and Trace also has a
 * parameterless form.
 */
using System;

namespace Lorvolin.PRIVATRA.ICV.APFW.Log
{
    /// <summary>
    /// ICVAPFW ロガーIF (ICVApfwLogger が実装する)
    /// </summary>
    public interface IICVApfwLogger
    {
        /// <summary>
        /// Lets callers skip building costly messages when a level is disabled.
        /// </summary>
        bool IsFatalEnabled();
        bool IsErrorEnabled();
        bool IsWarnEnabled();
        bool IsInfoEnabled();
        bool IsDebugEnabled();
        bool IsTraceEnabled();

        void Fatal(string msg);
        void Fatal(string msg, Exception ex);
        void Fatal(Exception ex);
        /// <summary>
        /// A call such as Fatal("x {0}", ex) binds to the (string, Exception) overload, not to this
        /// format form, so the exception is not formatted into {0}. A lone string binds to
        /// Fatal(string).
        /// </summary>
        void Fatal(string fmt, params object[] args);
        void Fatal(Exception ex, string fmt, params object[] args);

        void Error(string msg);
        void Error(string msg, Exception ex);
        void Error(Exception ex);
        void Error(string fmt, params object[] args);
        void Error(Exception ex, string fmt, params object[] args);

        void Warn(string msg);
        void Warn(string msg, Exception ex);
        void Warn(Exception ex);
        void Warn(string fmt, params object[] args);
        void Warn(Exception ex, string fmt, params object[] args);

        void Info(string msg);
        void Info(string msg, Exception ex);
        void Info(Exception ex);
        void Info(string fmt, params object[] args);
        void Info(Exception ex, string fmt, params object[] args);

        void Debug(string msg);
        void Debug(string msg, Exception ex);
        void Debug(Exception ex);
        void Debug(string fmt, params object[] args);
        void Debug(Exception ex, string fmt, params object[] args);

        void Trace();
        void Trace(string msg);
        void Trace(string msg, Exception ex);
        void Trace(Exception ex);
        void Trace(string fmt, params object[] args);
        void Trace(Exception ex, string fmt, params object[] args);

        /// <summary>
        /// Same five shapes as the named methods, with the level given as a parameter.
        /// </summary>
        void PutLog(ICVLogLV level, string msg);
        void PutLog(ICVLogLV level, string msg, Exception ex);
        void PutLog(ICVLogLV level, Exception ex);
        void PutLog(ICVLogLV level, string fmt, params object[] args);
        void PutLog(ICVLogLV level, Exception ex, string fmt, params object[] args);

        void putLogS(string format, params object[] args);
        void putLogP(string format, params object[] args);
        void putLogE(string format, params object[] args);
    }
}
