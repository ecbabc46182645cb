/*
 * Adapts an APFW logger to the IICVApfwLogForSDK interface by forwarding every call unchanged to
 * the logger given to the constructor. Each of six levels offers an enabled check and five write
 * overloads: message, message with exception, exception alone, format with arguments, and
 * exception with format and arguments. No filtering, formatting or exception handling is added
 * here, so level checks and output are entirely those of the wrapped logger.
 */
using System;
using System.Windows;

using Lorvolin.PRIVATRA.ICV.Utility;
using Lorvolin.PRIVATRA.ICV.Encryptions;
using Lorvolin.PRIVATRA.ICV.APFW.Core;

namespace Lorvolin.PRIVATRA.ICV.COMMON
{
    public class ICVApfwLogForSDK : IICVApfwLogForSDK
    {
        /// <summary>
        /// Set once in the constructor and never replaced; every member reads it.
        /// </summary>
        private APFW.Log.IICVApfwLogger apfwLogger { get; set; }

        /// <summary>
        /// Stored without a null check; a null logger makes every later call throw
        /// NullReferenceException.
        /// </summary>
        public ICVApfwLogForSDK(APFW.Log.IICVApfwLogger apfwLogger)
	    {
            this.apfwLogger = apfwLogger;
	    }

        /// <summary>
        /// Each Is*Enabled check asks the wrapped logger on every call, and no answer is cached
        /// here.
        /// </summary>
        public Boolean IsFatalEnabled()
        {
            return apfwLogger.IsFatalEnabled();
        }

        public Boolean IsErrorEnabled()
        {
            return apfwLogger.IsErrorEnabled();
        }

        public Boolean IsWarnEnabled()
        {
            return apfwLogger.IsWarnEnabled();
        }

        public Boolean IsInfoEnabled()
        {
            return apfwLogger.IsInfoEnabled();
        }

        public Boolean IsDebugEnabled()
        {
            return apfwLogger.IsDebugEnabled();
        }

        public Boolean IsTraceEnabled()
        {
            return apfwLogger.IsTraceEnabled();
        }

        public void Fatal(String msg)
        {
            apfwLogger.Fatal(msg);
        }

        /// <summary>
        /// The message and the exception are passed separately; how they are combined in the output
        /// is left to the wrapped logger.
        /// </summary>
        public void Fatal(String msg, Exception ex)
        {
            apfwLogger.Fatal(msg, ex);
        }

        public void Fatal(Exception ex)
        {
            apfwLogger.Fatal(ex);
        }

        /// <summary>
        /// The args array is handed on as a single array, not re-expanded, so the wrapped overload
        /// receives exactly the caller's argument list.
        /// </summary>
        public void Fatal(String fmt, params object[] args)
        {
            apfwLogger.Fatal(fmt, args);
        }

        public void Fatal(Exception ex, String fmt, params object[] args)
        {
            apfwLogger.Fatal(ex, fmt, args);
        }

        public void Error(String msg)
        {
            apfwLogger.Error(msg);
        }

        public void Error(String msg, Exception ex)
        {
            apfwLogger.Error(msg, ex);
        }

        public void Error(Exception ex)
        {
            apfwLogger.Error(ex);
        }

        public void Error(String fmt, params object[] args)
        {
            apfwLogger.Error(fmt, args);
        }

        public void Error(Exception ex, String fmt, params object[] args)
        {
            apfwLogger.Error(ex, fmt, args);
        }

        public void Warn(String msg)
        {
            apfwLogger.Warn(msg);
        }

        public void Warn(String msg, Exception ex)
        {
            apfwLogger.Warn(msg, ex);
        }

        public void Warn(Exception ex)
        {
            apfwLogger.Warn(ex);
        }

        public void Warn(String fmt, params object[] args)
        {
            apfwLogger.Warn(fmt, args);
        }

        public void Warn(Exception ex, String fmt, params object[] args)
        {
            apfwLogger.Warn(ex, fmt, args);
        }

        public void Info(String msg)
        {
            apfwLogger.Info(msg);
        }

        public void Info(String msg, Exception ex)
        {
            apfwLogger.Info(msg, ex);
        }

        public void Info(Exception ex)
        {
            apfwLogger.Info(ex);
        }

        public void Info(String fmt, params object[] args)
        {
            apfwLogger.Info(fmt, args);
        }

        public void Info(Exception ex, String fmt, params object[] args)
        {
            apfwLogger.Info(ex, fmt, args);
        }


        public void Debug(String msg)
        {
            apfwLogger.Debug(msg);
        }

        public void Debug(String msg, Exception ex)
        {
            apfwLogger.Debug(msg, ex);
        }

        public void Debug(Exception ex)
        {
            apfwLogger.Debug(ex);
        }

        public void Debug(String fmt, params object[] args)
        {
            apfwLogger.Debug(fmt, args);
        }

        public void Debug(Exception ex, String fmt, params object[] args)
        {
            apfwLogger.Debug(ex, fmt, args);
        }

        public void Trace(String msg)
        {
            apfwLogger.Trace(msg);
        }

        public void Trace(String msg, Exception ex)
        {
            apfwLogger.Trace(msg, ex);
        }

        public void Trace(Exception ex)
        {
            apfwLogger.Trace(ex);
        }

        public void Trace(String fmt, params object[] args)
        {
            apfwLogger.Trace(fmt, args);
        }

        public void Trace(Exception ex, String fmt, params object[] args)
        {
            apfwLogger.Trace(ex, fmt, args);
        }
    }
}
