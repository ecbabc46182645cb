/*
 * Implements log4net's IErrorHandler by forwarding appender error reports, at Error level, to the
 * logger named by ICVAPFW_LOGGER_ERROR, so configuration decides where they go. The three-argument
 * overload puts the error code in front: WriteFailure with "disk full" becomes
 * "[WriteFailure]:disk full".
 */
using System;
using System.Reflection;

using log4net.Appender;
using log4net.Core;
using log4net.Util;
using log4net;

namespace Lorvolin.PRIVATRA.ICV.APFW.Log
{
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
    public class ICVLogErrorHandler : IErrorHandler
    {
        /// <summary>
        /// Looked up on every call; log4net returns the same logger for this name each time.
        /// </summary>
        private const string ICVAPFW_LOGGER_ERROR = "ICVLog.APFW";

        public void Error(string message)
        {
            ILog consoleLogger = LogManager.GetLogger(ICVAPFW_LOGGER_ERROR);
            if (consoleLogger != null)
            {
                consoleLogger.Error(message);
            }

        }

        public void Error(string message, System.Exception e)
        {
            ILog consoleLogger = LogManager.GetLogger(ICVAPFW_LOGGER_ERROR);
            if (consoleLogger != null)
            {
                consoleLogger.Error(message, e);
            }
        }

        public void Error(string message, System.Exception e, ErrorCode errorCode)
        {
            string filterMessage = string.Format("[{0}]:{1}", errorCode, message);

            ILog consoleLogger = LogManager.GetLogger(ICVAPFW_LOGGER_ERROR);
            if (consoleLogger != null)
            {
                consoleLogger.Error(filterMessage, e);
            }
        }
    }
}
