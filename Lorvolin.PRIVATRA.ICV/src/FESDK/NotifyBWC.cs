/*
 * Sends control notices through an IBWCNet and turns each outcome into a ResultCode. SGSetSysDate
 * and BWRestart each send one "*PINotify" message with a command name and arguments.
 * CAStartRemoteUpdate sends its notice and, only if that succeeds, reports completion through the
 * API object that GetInCarVideoX exposes, together with the stored client type. Dispose clears the
 * shared fields, so it must come after the last notice.
 */
using System;
using Lorvolin.PRIVATRA.ICV.SDK;
using Lorvolin.PRIVATRA.ICV.APFW.Core;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// BWCÆÌpXNXÌ[Ëóµ
    /// </summary>
    public class NotifyBWC : IDisposable
    {
        /// <summary>
        /// Shared by every notice method; once Dispose sets it to null, any of them throws
        /// NullReferenceException.
        /// </summary>
        protected IBWCNet bwcNet;
        protected ICVLoggingForFE log;
        /// <summary>
        /// Used only by xxFinishedRemoteUpdate, to tell the API which client sends the completion
        /// notice.
        /// </summary>
        protected ClientType client;

        /// <summary>
        /// RXgN^
        /// </summary>
        public NotifyBWC(IBWCNet net, ClientType ct)
        {
            bwcNet = net;
            log = FECommon.GetLogging();    // Ver1.1
            client = ct;
        }

        /// <summary>
        /// jü
        /// </summary>
        public void Dispose()
        {
            bwcNet = null;
            log = null;
        }

        // ½ÕS 2014/12/xx Ver1.0 Ð³É¿çµÄBWCNet¤RXgíli»Ì½ßintpubliclÉÏX
        /// <summary>
        /// Oü
        /// </summary>
        ///
        /// <remarks>
        /// Ô^æÉC¹Ú®»Ì^¢Ü·
        /// </remarks>
        public ResultCode CAStartRemoteUpdate()
        {
            // A successful send does not end the call: the result becomes whatever
            // FEFinishedRemoteUpdate returns.
            if (!bwcNet.SendNotify("*PINotify", "CAStartRemoteUpdate", "FE", "GENERAL"))
            {
                // Failures are logged through the application logger, not through the log field.
                ICVApplication.AppLogger.Error("CAStartRemoteUpdate : {0}", ResultCode.FailedNotifySending.ToString());
                return ResultCode.FailedNotifySending;
            }

            // Ver1.1 ÔM³¹é
            return FEFinishedRemoteUpdate();
        }

        /// <summary>
        /// FEú®üM
        /// </summary>
        /// <remarks>
        /// Ô^æÉC¹Ú®»Ì^¢Ü·
        /// </remarks> 
        public ResultCode FEFinishedRemoteUpdate()
        {
            return xxFinishedRemoteUpdate("*FEFinishedRemoteUpdate");
        }

        /// <summary>
        /// ú®üM
        /// </summary>
        /// <remarks>
        /// Ô^æÉC¹Ú®»Ì^¢Ü·
        /// </remarks>
        protected ResultCode xxFinishedRemoteUpdate(string param)
        {
            // Bypasses SendNotify and calls the API object directly, passing the stored client
            // type along with the parameter.
            return bwcNet.GetInCarVideoX.BWCNotify_xxFinishedRemoteUpdate(client, param);
        }

        /// <summary>
        /// æÔüÝè
        /// </summary>
        public ResultCode SGSetSysDate(DateTime dt)
        {
            //æÔú xÌ»¥(MMddHHmmyy.ss)
            string sysDate = dt.ToString("MMddHHmmyy.ss");
            // sysDate is 13 characters: two digits each for month, day, 24-hour hour, minute and
            // year, then a dot and two-digit seconds.
            if (!bwcNet.SendNotify("*PINotify", "SGSetSysDate", sysDate))
            {
                return ResultCode.Error;
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// BWCÄJn
        /// </summary>
        public ResultCode BWRestart()
        {
            // The trailing "0" is sent as the third notice element; a false send maps to
            // ResultCode.Error, and only a true one yields Success.
            if (!bwcNet.SendNotify("*PINotify", "BWRestart", "0"))
            {
                return ResultCode.Error;
            }

            return ResultCode.Success;
        }
    }
}
