using Lorvolin.PRIVATRA.ICV.APFW.Core;
using System;
using System.Collections.Generic;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// Every method here follows the same pattern. It enables receiving on a WaitNotifyCore, sends
    /// a notify or a request if needed, waits for the named reply, and maps status fields in the
    /// reply to a ResultCode. Index 0 of each reply holds the notification name.
    /// </summary>
    public class WaitNotifyFunction
    {
        /// <summary>
        /// These flags are static and shared by every caller in the process.
        /// </summary>
        static bool Request_isDispose = true;
        static bool Notify_isDispose = true;
        /// <summary>
        /// BWCNotify_xxFinishedRemoteUpdate
        /// </summary>
        /// <param name="client">Destination client from which to receive notification</param>
        /// <param name="param">xxFinishedRemoteUpdate, e.g. SGFinishedRemoteUpdate, BAFinishedRemoteUpdate; the method returns immediately with ResultCode.MissingParameter(20069) if xxFinishedRemoteUpdate is null or blank</param>
        /// <returns>
        /// (Success)     ResultCode.Success                The method succeeded
        /// (Error/Timeout)     ResultCode.Failed                 Data could not be sent due to a connection error.
        ///                     ResultCode.NotExistedNotifyData   The target software or hardware does not support this function.
        ///                     ResultCode.ResourcesUnavailable   The function could not be executed due to shortage of resources such as memory.
        ///                     ResultCode.SendNotifyFailed       Issued when the return value of the C#.NET Notify method is False.
        ///                     ResultCode.NotifySendingFailed    Issued when the target software running on the target hardware cannot respond.
        ///                     ResultCode.MissingParameter       A required parameter is null.
        ///                     ResultCode.Unexpected             An internal error occurred.
        /// </returns>
        public static ResultCode BWCNotify_xxFinishedRemoteUpdate(ClientType client, string param)
        {
            // A null or empty name returns before waitCore is created, so nothing is awaited.
            if (string.IsNullOrEmpty(param))
                return ResultCode.MissingParameter;
            // The using block ends the notify subscription on every return path, including the
            // early ones.
            using (WaitNotifyCore waitCore = new WaitNotifyCore(RecorderNet._bwcNet, client))
            {
                waitCore.EnableReceiveNotify(true);
                string[] notifyParam;
                // Nothing is sent here. The method only waits up to 60 for a notification whose
                // name is the caller's param.
                ResultCode notifyRes = waitCore.WaitNotify(out notifyParam, 60, param);
                if (ResultCode.Success != notifyRes)
                {
                    ICVApplication.AppLogger.Error("BWCNotify_xxFinishedRemoteUpdate( {0} ) failer. notifyRes={1}", param, notifyRes.ToString());
                    return notifyRes;
                }
                // The status is read from index 1, so the reply needs at least 2 fields.
                if (2 > notifyParam.Length)
                {
                    ICVApplication.AppLogger.Fatal("BWCNotify_xxFinishedRemoteUpdate( {0} ) notifyParam.Length={1} {2}", param, notifyParam.Length.ToString(), ResultCode.Unexpected.ToString());
                    return ResultCode.Unexpected;
                }
                // notifyParam[1]={200/450/460}
                switch (notifyParam[1])
                {
                    case "200":
                        ICVApplication.AppLogger.Info("BWCNotify_xxFinishedRemoteUpdate( {0} ) notifyParam={1} {2}", param, notifyParam[1], ResultCode.Success.ToString());
                        return ResultCode.Success;
                    // 450 and 460 both map to MissingParameter, and any status other than 200 that
                    // is not listed maps to Unexpected.
                    case "450":
                    case "460":
                        ICVApplication.AppLogger.Error("BWCNotify_xxFinishedRemoteUpdate( {0} ) notifyParam={1} {2}", param, notifyParam[1], ResultCode.MissingParameter.ToString());
                        return ResultCode.MissingParameter;
                    default:
                        ICVApplication.AppLogger.Fatal("BWCNotify_xxFinishedRemoteUpdate( {0} ) notifyParam={1} {2}", param, notifyParam[1], ResultCode.Unexpected.ToString());
                        return ResultCode.Unexpected;
                }
            }
        }


        /// <summary>
        /// BWCNotify_SGSetSysDate
        /// </summary>
        /// <param name="client">Destination client from which to receive notification</param>
        /// <param name="strTime">string in the format [YYYY,MM,DD,hh,mm,ss]. For details, see the FE Remote Command Interface Specification</param>
        /// <returns>
        /// (Success)     ResultCode.Success                The method succeeded
        /// (Error/Timeout)     ResultCode.Failed                 Data could not be sent due to a connection error.
        ///                     ResultCode.NotExistedNotifyData   The target software or hardware does not support this function.
        ///                     ResultCode.ResourcesUnavailable   The function could not be executed due to shortage of resources such as memory.
        ///                     ResultCode.SendNotifyFailed       Issued when the return value of the C#.NET Notify method is False.
        ///                     ResultCode.NotifySendingFailed    Issued when the target software running on the target hardware cannot respond.
        ///                     ResultCode.MissingParameter       A required parameter is null.
        ///                     ResultCode.Unexpected             An internal error occurred.
        /// </returns>
        public static ResultCode BWCNotify_SGSetSysDate(ClientType client, string strTime)
        {
            // A null or empty time returns MissingParameter before anything is sent.
            if (string.IsNullOrEmpty(strTime))
                return ResultCode.MissingParameter;

            using (WaitNotifyCore waitCore = new WaitNotifyCore(RecorderNet._bwcNet, client))
            {
                // Receiving is enabled before SendNotify so that the PCSetSysDate reply cannot
                // arrive unobserved.
                waitCore.EnableReceiveNotify(true);
                //Send request
                bool sendRes = RecorderNet._bwcNet.SendNotify("*PINotify", "SGSetSysDate", strTime);
                if (!sendRes)
                {
                    ICVApplication.AppLogger.Error("BWCNotify_SGSetSysDate failer. {0}", ResultCode.RemoteCallFailure.ToString());
                    return ResultCode.RemoteCallFailure;
                }
                //Receive response
                string[] notifyParam;
                // The SGSetSysDate notify is answered by a separate PCSetSysDate notification on
                // the same channel.
                ResultCode notifyRes = waitCore.WaitNotify(out notifyParam, 0, "*PCSetSysDate");
                if (ResultCode.Success != notifyRes)
                {
                    ICVApplication.AppLogger.Error("BWCNotify_SGSetSysDate - PCSetSysDate notifyRes={0}", notifyRes.ToString());
                    return notifyRes;
                }
                if (2 > notifyParam.Length)
                {
                    ICVApplication.AppLogger.Fatal("BWCNotify_SGSetSysDate - PCSetSysDate notifyParam.Length={0} {1}", notifyParam.Length.ToString(), ResultCode.Unexpected.ToString());
                    return ResultCode.Unexpected;
                }
                // PCSetSysDate: {200/450/460}
                switch (notifyParam[1])
                {
                    case "200":
                        ICVApplication.AppLogger.Info("BWCNotify_SGSetSysDate - PCSetSysDate notifyParam[1]={0} {1}", notifyParam[1], ResultCode.Success.ToString());
                        return ResultCode.Success;
                    // Any status other than 200 is reported as MissingParameter, including a busy
                    // status.
                    default:
                        ICVApplication.AppLogger.Error("BWCNotify_SGSetSysDate - PCSetSysDate notifyParam[1]={0} {1}", notifyParam[1], ResultCode.MissingParameter.ToString());
                        return ResultCode.MissingParameter;
                }
            }
        }


        /// <summary>
        /// BWCRequest_VSDeleteRecData
        /// </summary>
        /// <param name="client">Destination client from which to receive notification</param>
        /// <param name="file">Channel ID of the data to be deleted, "*": all data.</param>
        /// <returns>
        /// (Success)     ResultCode.Success                  The method succeeded
        /// (Error/Timeout)     ResultCode.RecorderDeleteDataError  The response or FEDeletedRecData (3rd parameter) indicated failure.
        ///                     ResultCode.MissingParameter         A required parameter is null.
        ///                     ResultCode.RecorderBusyError        450/460: The target software is performing a process that cannot be interrupted.
        ///                     ResultCode.SendRequestFailed        The request could not be sent.
        ///                     ResultCode.Failed                   Data could not be sent due to a connection error.
        ///                     ResultCode.NotExistedNotifyData     The target software or hardware does not support this function.
        ///                     ResultCode.ResourcesUnavailable     The function could not be executed due to shortage of resources such as memory.
        ///                     ResultCode.Unexpected               An unexpected error occurred.
        /// </returns>
        public static ResultCode BWCRequest_VSDeleteRecData(ClientType client, string file)
        {
            // An empty channel ID is rejected before sending. "*" is passed through as the
            // wildcard for all data.
            if (string.IsNullOrEmpty(file))
                return ResultCode.MissingParameter;
            using (WaitNotifyCore waitCore = new WaitNotifyCore(RecorderNet._bwcNet, client))
            {
                waitCore.EnableReceiveNotify(true);

                // The request reply gives only acceptance. The result of the deletion comes later
                // as a FEDeletedRecData notification.
                string[] response = RecorderNet._bwcNet.SendRequest("PIRequest", "VSDeleteRecData", file);
                //VSDeleteRecData: {200/450/460}
                if (null == response || 0 == response.Length)
                {
                    string responseLen = null == response ? "<null>" : response.Length.ToString();
                    ICVApplication.AppLogger.Error("BWCRequest_VSDeleteRecData response.Length={0} failer. {1}", responseLen, ResultCode.SendRequestFailed.ToString());
                    RecorderNet._bwcNet.Disconnect();
                    return ResultCode.SendRequestFailed;
                }
                switch (response[0])
                {
                    case "200":
                        break;
                    case "450":
                    case "460":
                        ICVApplication.AppLogger.Error("BWCRequest_VSDeleteRecData response={0} {1}", response[0], ResultCode.RecorderBusyError.ToString());
                        return ResultCode.RecorderBusyError;
                    default:
                        ICVApplication.AppLogger.Fatal("BWCRequest_VSDeleteRecData response={0} {1}", response[0], ResultCode.RecorderDeleteDataError.ToString());
                        return ResultCode.RecorderDeleteDataError;
                }
                //FEDeletedRecData: 300
                string[] notifyParam;
                // The wait matches both "*PINotify" and "FEDeletedRecData", for up to 600.
                ResultCode notifyRes = waitCore.WaitNotify(out notifyParam, 600, "*PINotify", "FEDeletedRecData");
                // A failed wait is reported as RecorderDeleteDataError rather than as the wait's
                // own code.
                if (ResultCode.Success != notifyRes)
                {
                    ICVApplication.AppLogger.Error("BWCRequest_VSDeleteRecData - FEDeletedRecData notifyRes={0}, {1}", notifyRes.ToString(), ResultCode.RecorderDeleteDataError);
                    return ResultCode.RecorderDeleteDataError;
                }
                // The outcome is read from index 2, so at least 3 fields are required.
                if (3 > notifyParam.Length)
                {
                    ICVApplication.AppLogger.Fatal("BWCRequest_VSDeleteRecData - FEDeletedRecData notifyParam.Length={0} {1}", notifyParam.Length.ToString(), ResultCode.Unexpected.ToString());
                    return ResultCode.Unexpected;
                }
                switch (notifyParam[2])
                {
                    case "300":
                        return ResultCode.Success;
                    default:
                        ICVApplication.AppLogger.Error("BWCRequest_VSDeleteRecData - FEDeletedRecData notifyParam[1]={0} {1}", notifyParam[2], ResultCode.RecorderDeleteDataError.ToString());
                        return ResultCode.RecorderDeleteDataError;
                }
            }
        }


        /// <summary>
        /// BWCRequest_BWSDFormat
        /// </summary>
        /// <param name="client">Destination client from which to receive notification</param>
        /// <param name="boForce">Force formatting</param>
        /// <returns>
        /// (Success)     ResultCode.Success                                  The method succeeded with the target software's response=300.
        /// (Error/Timeout)     ResultCode.RecorderFormatFailed                     Formatting of the BWC card failed BWSDFormatted(3rd parameter)=400
        ///                     ResultCode.MissingParameter                         450
        ///                     ResultCode.BWCBusyError                             460: The target software is performing a process that cannot be interrupted
        ///                     ResultCode.BWCKeepTimeShiftError                    461
        ///                     ResultCode.Failed                                   Data could not be sent due to a connection error.
        ///                     ResultCode.NotExistedNotifyData                     The target software or hardware does not support this function.
        ///                     ResultCode.ResourcesUnavailable                     The function could not be executed due to shortage of resources such as memory.
        ///                     ResultCode.Unexpected                               An unexpected error occurred.
        /// </returns>
        public static ResultCode BWCRequest_BWSDFormat(ClientType client, bool boForce)
        {
            using (WaitNotifyCore waitCore = new WaitNotifyCore(RecorderNet._bwcNet, client))
            {
                waitCore.EnableReceiveNotify(true);

                string[] response;
                // Only a forced format sends the extra "FORCE" argument. Otherwise the request
                // carries just the command word.
                if (boForce)
                {
                    response = RecorderNet._bwcNet.SendRequest("PIRequest", "BWHMPAARFZ65", "FORCE");
                }
                else
                {
                    response = RecorderNet._bwcNet.SendRequest("PIRequest", "BWHMPAARFZ65");
                }

                //BWHMPAARFZ65: {200/450/460/461}
                if (null == response || 0 == response.Length)
                {
                    string responseLen = null == response ? "<null>" : response.Length.ToString();
                    ICVApplication.AppLogger.Error("BWCRequest_BWSDFormat response.Length={0} failer. {1}", responseLen, ResultCode.SendRequestFailed.ToString());
                    RecorderNet._bwcNet.Disconnect();
                    return ResultCode.SendRequestFailed;
                }
                // 450, 460 and 461 each map to a different result code, and any other non-200
                // status returns Unexpected.
                switch (response[0])
                {
                    case "200":
                        ICVApplication.AppLogger.Info("BWCRequest_BWSDFormat response[0]={0}", response[0]);
                        break;
                    case "450":
                        ICVApplication.AppLogger.Error("BWCRequest_BWSDFormat response[0]={0} {1}", response[0], ResultCode.MissingParameter.ToString());
                        return ResultCode.MissingParameter;
                    case "460":
                        ICVApplication.AppLogger.Error("BWCRequest_BWSDFormat response[0]={0} {1}", response[0], ResultCode.MissingParameter.ToString());
                        return ResultCode.BWCBusyError;
                    case "461":
                        ICVApplication.AppLogger.Error("BWCRequest_BWSDFormat response[0]={0} {1}", response[0], ResultCode.MissingParameter.ToString());
                        return ResultCode.BWCKeepTimeShiftError;
                    default:
                        ICVApplication.AppLogger.Fatal("BWCRequest_BWSDFormat response[0]={0} {1}", response[0], ResultCode.MissingParameter.ToString());
                        return ResultCode.Unexpected;
                }

                //PINotify/BWHMPAARFZ42/SG/PI/xxx : {300/400}
                string[] notifyParam;
                // Completion arrives as a separate notify matched on both names, for up to 600.
                ResultCode notifyRes = waitCore.WaitNotify(out notifyParam, 600, "*PINotify", "BWHMPAARFZ42");
                if (ResultCode.Success != notifyRes)
                {
                    ICVApplication.AppLogger.Error("BWCRequest_BWSDFormat - BWSDFormatted notifyRes={0}", notifyRes.ToString());
                    return notifyRes;
                }
                // The outcome is at index 2, so at least 3 fields are needed.
                if (3 > notifyParam.Length)
                {
                    ICVApplication.AppLogger.Fatal("BWCRequest_BWSDFormat - BWSDFormatted notifyParam.Length={0} {1}", notifyParam.Length.ToString(), ResultCode.Unexpected.ToString());
                    return ResultCode.Unexpected;
                }
                // 300 means success, 400 means RecorderFormatFailed and anything else is
                // Unexpected.
                switch (notifyParam[2])
                {
                    case "300":  // formatted
                        ICVApplication.AppLogger.Info("BWCRequest_BWSDFormat - BWSDFormatted notifyParam{1}={0} {1}", notifyParam[1], ResultCode.Success.ToString());
                        return ResultCode.Success;
                    case "400":
                        ICVApplication.AppLogger.Error("BWCRequest_BWSDFormat - BWSDFormatted notifyParam{1}={0} {1}", notifyParam[1], ResultCode.MissingParameter.ToString());
                        return ResultCode.RecorderFormatFailed;
                    default:
                        ICVApplication.AppLogger.Fatal("BWCRequest_BWSDFormat - BWSDFormatted notifyParam{1}={0} {1}", notifyParam[1], ResultCode.Unexpected.ToString());
                        return ResultCode.Unexpected;
                }
            }
        }



        /// <summary>
        /// Set whether to destroy the current process for the Request function when the command times out.
        /// </summary>
        public static void Request_SetIsDispose(bool flg)
        {
            // This only stores the flag. Nothing in this class reads it.
            Request_isDispose = flg;
        }


        /// <summary>
        /// Set whether to destroy the current process for the Notify function when the command times out.
        /// </summary>
        public static void Notify_SetIsDispose(bool flg)
        {
            // This only stores the flag. Nothing in this class reads it.
            Notify_isDispose = flg;
        }

        /// <summary>
        /// The command to export the log files of the RE
        /// </summary>
        /// <param name="client">Destination client from which to receive notification</param>
        /// <param name="readDestType">Type of the read destination</param>
        /// <param name="vpuLogType">Type of the log file</param>
        /// <param name="exportLogFile">The file name of the log file exported by this command. This value is valid only if this method returns ResultCode.Success</param>
        /// <returns>
        /// (Success)     ResultCode.Success The method succeeded
        /// (Error/Timeout)     ResultCode.RETimeoutError                                 
        ///                     ResultCode.RENotExistFileError        
        ///                     ResultCode.RESSDCardNotFoundError     
        ///                     ResultCode.REMassStorageNotFoundError 
        ///                     ResultCode.RecorderFAEraseError       
        ///                     ResultCode.RecorderFAWriteError       
        ///                     ResultCode.RecorderUSBRemovedError    
        ///                     ResultCode.Failed                   Data could not be sent due to a connection error.
        ///                     ResultCode.NotExistedNotifyData     The target software or hardware does not support this function.
        ///                     ResultCode.ResourcesUnavailable     The function could not be executed due to shortage of resources such as memory.
        ///                     ResultCode.Unexpected and so on.
        /// </returns>
        public static ResultCode Notify_SGExportLog(ClientType client, ModuleReadDestination readDestType, RecorderLogType vpuLogType, out string exportLogFile)
        {
            // exportLogFile is set only after every check has passed. Callers must not use it
            // unless the result is Success.
            exportLogFile = null;
            // The enum values are converted once so that the same strings are sent in the notify
            // and compared with the echoed reply.
            string readDestTypeStr = Utility.EnumToVPUString<ModuleReadDestination>(readDestType);
            string vpuLogTypeStr = Utility.EnumToVPUString<RecorderLogType>(vpuLogType);
            ResultCode notifyRes;
            string[] notifyParam;
            //Send request
            using (WaitNotifyCore waitCore = new WaitNotifyCore(RecorderNet._vpuNet, client))
            {
                waitCore.EnableReceiveNotify(true);

                //Send NOTIFY
                bool sendRes = RecorderNet._vpuNet.SendNotify("*PINotify", "SGExportLog", readDestTypeStr, vpuLogTypeStr);
                if (!sendRes)
                {
                    // This is turned off explicitly before returning, although the using block
                    // still disposes waitCore.
                    waitCore.EnableReceiveNotify(false);
                    ICVApplication.AppLogger.Error(ResultCode.RemoteCallFailure.ToString());
                    return ResultCode.RemoteCallFailure;
                }
                notifyRes = waitCore.WaitNotify(out notifyParam, 0, "*PCExportLog");
                waitCore.EnableReceiveNotify(false);
            }

            // A wait failure and a non-300 status are both reported as RETimeoutError, so the
            // caller cannot tell them apart.
            if (ResultCode.Success != notifyRes)
            {
                ICVApplication.AppLogger.Error("Notify_SGExportLog - PCExportLog:{0}", notifyRes.ToString());
                return ResultCode.RETimeoutError;
            }
            else if (notifyParam.Length < 5)
            {
                ICVApplication.AppLogger.Error(notifyParam.Length.ToString());
                return ResultCode.Unexpected;
            }
            else if (notifyParam[1] != "300")
            {
                ICVApplication.AppLogger.Error(notifyParam[1]);
                return ResultCode.RETimeoutError;
            }
            else if (notifyParam[2] != readDestTypeStr)
            {
                ICVApplication.AppLogger.Error(notifyParam[2]);
                return ResultCode.RETimeoutError;
            }
            else if (notifyParam[3] != vpuLogTypeStr)
            {
                ICVApplication.AppLogger.Error(notifyParam[3]);
                return ResultCode.RETimeoutError;
            }
            else
            {
                exportLogFile = notifyParam[4];
                return ResultCode.Success;
            }
        }

        /// <summary>
        /// The command to delete the log files of the RE
        /// </summary>
        /// <param name="client">Destination client from which to receive notification</param>
        /// <param name="vpuLogType">Type of the log file</param>
        /// <returns>
        /// (Success)     ResultCode.Success The method succeeded
        /// (Error/Timeout)     ResultCode.FEDeleteLogsError
        ///                     ResultCode.Failed                   Data could not be sent due to a connection error.
        ///                     ResultCode.NotExistedNotifyData     The target software or hardware does not support this function.
        ///                     ResultCode.ResourcesUnavailable     The function could not be executed due to shortage of resources such as memory.
        ///                     ResultCode.Unexpected and so on.
        /// </returns>
        public static ResultCode Notify_SGDeleteLog(ClientType client, RecorderLogType vpuLogType)
        {
            // The converted log type is reused when checking the echo in the reply.
            string vpuLogTypeStr = Utility.EnumToVPUString<RecorderLogType>(vpuLogType);
            ResultCode notifyRes;
            string[] notifyParam;
            //Send request
            using (WaitNotifyCore waitCore = new WaitNotifyCore(RecorderNet._vpuNet, client))
            {
                waitCore.EnableReceiveNotify(true);

                //Send NOTIFY
                bool sendRes = RecorderNet._vpuNet.SendNotify("*PINotify", "SGDeleteLog", vpuLogTypeStr);
                if (!sendRes)
                {
                    waitCore.EnableReceiveNotify(false);
                    ICVApplication.AppLogger.Error(ResultCode.RemoteCallFailure.ToString());
                    return ResultCode.RemoteCallFailure;
                }
                notifyRes = waitCore.WaitNotify(out notifyParam, 0, "*PCDeleteLog");
                waitCore.EnableReceiveNotify(false);
            }

            // Every failure other than a short reply is reported as FEDeleteLogsError.
            if (ResultCode.Success != notifyRes)
            {
                ICVApplication.AppLogger.Error("Notify_SGDeleteLog - PCDeleteLog:{0}", notifyRes.ToString());
                return ResultCode.FEDeleteLogsError;
            }
            else if (notifyParam.Length < 3)
            {
                ICVApplication.AppLogger.Error(notifyParam.Length.ToString());
                return ResultCode.Unexpected;
            }
            else if (notifyParam[1] != "300")
            {
                ICVApplication.AppLogger.Error(notifyParam[1]);
                return ResultCode.FEDeleteLogsError;
            }
            else if (notifyParam[2] != vpuLogTypeStr)
            {
                ICVApplication.AppLogger.Error(notifyParam[2]);
                return ResultCode.FEDeleteLogsError;
            }
            else
            {
                return ResultCode.Success;
            }
        }
        /// <summary>
        /// The command to set VideoSet's bookmarks.
        /// </summary>
        /// <param name="client">Destination client from which to receive notification</param>
        /// <param name="param">bookmark order parameter, null is not allowed</param>
        /// <returns>
        /// (Success)     ResultCode.Success                  The method succeeded
        /// (Error/Timeout)     ResultCode.Failed                 Data could not be sent due to a connection error.
        ///                     ResultCode.NotExistedNotifyData   The target software or hardware does not support this function.
        ///                     ResultCode.ResourcesUnavailable   The function could not be executed due to shortage of resources such as memory.
        ///                     ResultCode.SendNotifyFailed       Issued when the return value of the C#.NET Notify method is False.
        ///                     ResultCode.NotifySendingFailed    Issued when the target software running on the target hardware cannot respond.
        ///                     ResultCode.EvtMgrBookmarkFailure  The bookmark could not be set.
        ///                     ResultCode.Unexpected             An internal error occurred.
        /// </returns>
        public static ResultCode Notify_VSSetBMxxx(ClientType client, string[] param)
        {
            // param is sent as given, so the caller builds the whole notify, including its prefix.
            ResultCode notifyRes;
            string[] notifyParam;
            //Send request
            using (WaitNotifyCore waitCore = new WaitNotifyCore(RecorderNet._vpuNet, client))
            {
                waitCore.EnableReceiveNotify(true);

                //Send NOTIFY
                bool sendRes = RecorderNet._vpuNet.SendNotify(param);
                if (!sendRes)
                {
                    waitCore.EnableReceiveNotify(false);
                    ICVApplication.AppLogger.Error(ResultCode.RemoteCallFailure.ToString());
                    return ResultCode.RemoteCallFailure;
                }
                //EventMngd_PCEventX: {300/KO}
                notifyRes = waitCore.WaitNotifyBM(out notifyParam, 30, param[1]);
                waitCore.EnableReceiveNotify(false);
            }
            // A wait failure is reported as EvtMgrBookmarkFailure, not as the code WaitNotify
            // returned.
            if (ResultCode.Success != notifyRes)
            {
                ICVApplication.AppLogger.Error(notifyRes.ToString());
                return ResultCode.EvtMgrBookmarkFailure;
            }
            else if (notifyParam.Length < 2)
            {
                ICVApplication.AppLogger.Error(notifyParam.Length.ToString());
                return ResultCode.Unexpected;
            }
            else if (notifyParam[1] != "300")
            {
                ICVApplication.AppLogger.Error(notifyParam[1]);
                return ResultCode.EvtMgrBookmarkFailure;
            }

            return ResultCode.Success;
        }


        /// <summary>
        /// The command to Get NetworkInfo.
        /// </summary>
        /// <param name="client">Destination client from which to receive notification</param>
        /// <param name="response">Network information without the command name</param>
        /// <returns>
        /// (Success)     ResultCode.Success                  The method succeeded
        /// (Error/Timeout)     ResultCode.Failed                 Data could not be sent due to a connection error.
        ///                     ResultCode.NotExistedNotifyData   The target software or hardware does not support this function.
        ///                     ResultCode.ResourcesUnavailable   The function could not be executed due to shortage of resources such as memory.
        ///                     ResultCode.SendNotifyFailed       Issued when the return value of the C#.NET Notify method is False.
        ///                     ResultCode.NotifySendingFailed    Issued when the target software running on the target hardware cannot respond.
        ///                     ResultCode.RecorderNetworkInfoFailure  The network information could not be received.
        ///                     ResultCode.Unexpected             An internal error occurred.
        /// </returns>
        public static ResultCode Notify_NWGetNetworkInfo(ClientType client, out string[] response)
        {
            response = null;
            ResultCode notifyRes;
            string[] notifyParam;
            //Send request
            using (WaitNotifyCore waitCore = new WaitNotifyCore(RecorderNet._vpuNet, client))
            {
                waitCore.EnableReceiveNotify(true);

                //Send NOTIFY
                bool sendRes = RecorderNet._vpuNet.SendNotify("*PINotify", "NWGetNetworkInfo");
                if (!sendRes)
                {
                    waitCore.EnableReceiveNotify(false);
                    ICVApplication.AppLogger.Error(ResultCode.RemoteCallFailure.ToString());
                    return ResultCode.RemoteCallFailure;
                }
                // A 0 wait is used, as for the other information reads.
                notifyRes = waitCore.WaitNotify(out notifyParam, 0, "*PCPutNetworkInfo");
                waitCore.EnableReceiveNotify(false);
            }
            // Any wait failure is reported as RecorderNetworkInfoFailure, and the underlying code
            // appears only in the log.
            if (ResultCode.Success != notifyRes)
            {
                ICVApplication.AppLogger.Error("Notify_NWGetNetworkInfo - PCPutNetworkInfo:{0}", notifyRes.ToString());
                return ResultCode.RecorderNetworkInfoFailure;
            }
            else if (null == notifyParam || 13 != notifyParam.Length)
            {
                ICVApplication.AppLogger.Error(notifyParam.Length.ToString());
                return ResultCode.Unexpected;
            }

            // Build response array
            List<string> l_response = new List<string>(notifyParam);
            // The list was built from a reply already checked to hold 13 fields, so this branch
            // runs whenever control gets here. After RemoveAt(0) the caller receives 12 values.
            if (null != l_response && 13 == l_response.Count)
            {
                // delete "PCPutNetworkInfo"
                l_response.RemoveAt(0);

                // Set empty string instead of zero address
                for (int i = 0; i < l_response.Count; i++)
                {
                    if (0 == i % 4) continue;
                    l_response[i] = ("0" == l_response[i] || "0.0.0.0" == l_response[i]) ? "" : l_response[i];
                }

            }
            response = l_response.ToArray();

            return ResultCode.Success;
        }

        /// <summary>
        /// The command to execute UINetLoadAreaPC.
        /// </summary>
        /// <param name="client">Destination client from which to receive notification</param>
        /// <returns>
        /// (Success)     ResultCode.Success                  The method succeeded
        /// (Error/Timeout)     ResultCode.Failed                 Data could not be sent due to a connection error.
        ///                     ResultCode.NotExistedNotifyData   The target software or hardware does not support this function.
        ///                     ResultCode.ResourcesUnavailable   The function could not be executed due to shortage of resources such as memory.
        ///                     ResultCode.SendNotifyFailed       Issued when the return value of the C#.NET Notify method is False.
        ///                     ResultCode.NotifySendingFailed    Issued when the target software running on the target hardware cannot respond.
        ///                     ResultCode.RecorderAccessDenied   The setting could not be loaded.
        ///                     ResultCode.Unexpected             An internal error occurred.
        /// </returns>
        public static ResultCode Notify_UINetLoadAreaPC(ClientType client)
        {
            ResultCode notifyRes;
            string[] notifyParam;
            //Send request
            using (WaitNotifyCore waitCore = new WaitNotifyCore(RecorderNet._vpuNet, client))
            {
                waitCore.EnableReceiveNotify(true);

                //Send NOTIFY
                bool sendRes = RecorderNet._vpuNet.SendNotify("*PINotify", "UINetLoadAreaPC");
                if (!sendRes)
                {
                    waitCore.EnableReceiveNotify(false);
                    ICVApplication.AppLogger.Error(ResultCode.RemoteCallFailure.ToString());
                    return ResultCode.RemoteCallFailure;
                }
                notifyRes = waitCore.WaitNotify(out notifyParam, 0, "*PCFinishedSetArea");
                waitCore.EnableReceiveNotify(false);
            }
            // A failed wait is reported as RecorderAccessDenied, not as the code WaitNotify
            // returned.
            if (ResultCode.Success != notifyRes)
            {
                ICVApplication.AppLogger.Error("Notify_UINetLoadAreaPC - PCFinishedSetArea:{0}", notifyRes.ToString());
                return ResultCode.RecorderAccessDenied;
            }
            else if (2 > notifyParam.Length)
            {
                ICVApplication.AppLogger.Error(notifyParam.Length.ToString());
                return ResultCode.Unexpected;
            }
            else if (notifyParam[1] == "421")
            {
                ICVApplication.AppLogger.Error(notifyParam[1]);
                return ResultCode.RecorderAreaAccessDenied;
            }
            else if (notifyParam[1] == "429")
            {
                ICVApplication.AppLogger.Error(notifyParam[1]);
                return ResultCode.WriteDRMFileFailed;
            }
            else if (notifyParam[1] != "300")
            {
                ICVApplication.AppLogger.Error(notifyParam[1]);
                return ResultCode.RecorderAccessDenied;
            }

            // success
            return ResultCode.Success;
        }


        /// <summary>
        /// The command to execute StartLive.
        /// </summary>
        /// <param name="client">Destination client from which to receive notification</param>
        /// <param name="notifyParam">notifyParam</param>
        /// <returns>
        /// (Success)     ResultCode.Success                  The method succeeded
        /// (Error/Timeout)     ResultCode.Failed                 Data could not be sent due to a connection error.
        ///                     ResultCode.NotExistedNotifyData   The target software or hardware does not support this function.
        ///                     ResultCode.ResourcesUnavailable   The function could not be executed due to shortage of resources such as memory.
        ///                     ResultCode.SendNotifyFailed       Issued when the return value of the C#.NET Notify method is False.
        ///                     ResultCode.NotifySendingFailed    Issued when the target software running on the target hardware cannot respond.
        ///                     ResultCode.Unexpected             An internal error occurred.
        /// </returns>
        public static ResultCode Notify_WaitForPCStartedLive(ClientType client, out string[] notifyParam)
        {
            ResultCode notifyRes;
            //Send request
            using (WaitNotifyCore waitCore = new WaitNotifyCore(RecorderNet._vpuNet, client))
            {
                waitCore.EnableReceiveNotify(true);
                //Receive NOTIFY
                notifyRes = waitCore.WaitNotify(out notifyParam, 20000, "*PCStartedLive");
                waitCore.EnableReceiveNotify(false);
            }
            return notifyRes;
        }

        /// <summary>
        /// The command to execute CheckVUPModule.
        /// </summary>
        /// <param name="client">Destination client from which to receive notification</param>
        /// <param name="vpuVersion">VPU Version.</param>
        /// <param name="vupFile">vupFile</param>
        /// <param name="param">param</param>
        /// <returns>
        /// (Success)     ResultCode.Success                The method succeeded
        /// (Error/Timeout)     ResultCode.Failed                 Data could not be sent due to a connection error.
        ///                     ResultCode.NotExistedNotifyData   The target software or hardware does not support this function.
        ///                     ResultCode.ResourcesUnavailable   The function could not be executed due to shortage of resources such as memory.
        ///                     ResultCode.SendNotifyFailed       Issued when the return value of the C#.NET Notify method is False.
        ///                     ResultCode.NotifySendingFailed    Issued when the target software running on the target hardware cannot respond.
        ///                     ResultCode.VUPGAPathDetectionError  The module check failed.
        ///                     ResultCode.Unexpected             An internal error occurred.
        /// </returns>
        public static ResultCode Notify_SGCheckVUPModule(ClientType client, VpuType vpuVersion, string vupFile, out string[] param)
        {
            param = null;
            // The notify always starts with "*PINotify", "SGCheckVUPModule". vupFile is added only
            // for RE, so for other types it is ignored even when set.
            List<string> notifyParam = new List<string> { "*PINotify", "SGCheckVUPModule" };
            if (vpuVersion == VpuType.RE)
            {
                notifyParam.Add(vupFile);
            }

            ResultCode notifyRes;
            //Send request
            using (WaitNotifyCore waitCore = new WaitNotifyCore(RecorderNet._vpuNet, client))
            {
                waitCore.EnableReceiveNotify(true);

                //Send NOTIFY
                bool sendRes = RecorderNet._vpuNet.SendNotify(notifyParam.ToArray());
                if (!sendRes)
                {
                    waitCore.EnableReceiveNotify(false);
                    ICVApplication.AppLogger.Error(ResultCode.RemoteCallFailure.ToString());
                    return ResultCode.RemoteCallFailure;
                }
                // On success param holds the full reply, including the command name at index 0 and
                // the status at index 1. On failure it holds whatever WaitNotify set.
                notifyRes = waitCore.WaitNotify(out param, 60, "*PCCheckedVUPModule");
                waitCore.EnableReceiveNotify(false);
            }
            if (ResultCode.Success != notifyRes)
            {
                ICVApplication.AppLogger.Error("Notify_SGCheckVUPModule - PCCheckedVUPModule:{0}", notifyRes.ToString());
                return notifyRes;
            }
            // param is checked for length only after success, so a failed wait never reads
            // param.Length.
            if (2 > param.Length)
            {
                ICVApplication.AppLogger.Error(param.Length.ToString());
                return ResultCode.Unexpected;
            }
            else if (param[1] != "300")
            {
                ICVApplication.AppLogger.Error(param[1]);
                return ResultCode.VUPGAPathDetectionError;
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// The command to execute StartVUP.
        /// </summary>
        /// <param name="client">Destination client from which to receive notification</param>
        /// <param name="vpuVersion">VPU Version.</param>
        /// <param name="vupFile">vupFile</param>
        /// <returns>
        /// (Success)     ResultCode.Success                The method succeeded
        /// (Error/Timeout)     ResultCode.Failed                 Data could not be sent due to a connection error.
        ///                     ResultCode.NotExistedNotifyData   The target software or hardware does not support this function.
        ///                     ResultCode.ResourcesUnavailable   The function could not be executed due to shortage of resources such as memory.
        ///                     ResultCode.SendNotifyFailed       Issued when the return value of the C#.NET Notify method is False.
        ///                     ResultCode.NotifySendingFailed    Issued when the target software running on the target hardware cannot respond.
        ///                     ResultCode.VUPFailedError         The update failed.
        ///                     ResultCode.Unexpected             An internal error occurred.
        /// </returns>
        public static ResultCode Notify_SGStartVUP(ClientType client, VpuType vpuVersion, string vupFile)
        {
            // As with the module check, vupFile goes into the notify only when vpuVersion is RE.
            List<string> notifyParam = new List<string> { "*PINotify", "SGStartVUP" };
            if (vpuVersion == VpuType.RE)
            {
                notifyParam.Add(vupFile);
            }

            ResultCode notifyRes;
            string[] param;
            //Send request
            using (WaitNotifyCore waitCore = new WaitNotifyCore(RecorderNet._vpuNet, client))
            {
                waitCore.EnableReceiveNotify(true);

                //Send NOTIFY
                bool sendRes = RecorderNet._vpuNet.SendNotify(notifyParam.ToArray());
                if (!sendRes)
                {
                    waitCore.EnableReceiveNotify(false);
                    ICVApplication.AppLogger.Error(ResultCode.RemoteCallFailure.ToString());
                    return ResultCode.RemoteCallFailure;
                }
                // The update wait is 120, twice the 60 used for the module check.
                notifyRes = waitCore.WaitNotify(out param, 120, "*PCFinishedVUP");
                waitCore.EnableReceiveNotify(false);
            }
            if (ResultCode.Success != notifyRes)
            {
                ICVApplication.AppLogger.Error("Notify_SGStartVUP - PCFinishedVUP:{0}", notifyRes.ToString());
                return notifyRes;
            }
            if (2 > param.Length)
            {
                ICVApplication.AppLogger.Error(param.Length.ToString());
                return ResultCode.Unexpected;
            }
            else if (param[1] != "200")
            {
                ICVApplication.AppLogger.Error(param[1]);
                return ResultCode.VUPFailedError;
            }

            return ResultCode.Success;
        }
        /// <summary>
        /// The command to execute SGGetSystemInfo.
        /// </summary>
        /// <param name="client">Destination client from which to receive notification</param>
        /// <param name="param">param</param>
        /// <param name="vpuVersion">vpuVersion</param>
        /// <returns>
        /// (Success)     ResultCode.Success                The method succeeded
        /// (Error/Timeout)     ResultCode.Failed                 Data could not be sent due to a connection error.
        ///                     ResultCode.NotExistedNotifyData   The target software or hardware does not support this function.
        ///                     ResultCode.ResourcesUnavailable   The function could not be executed due to shortage of resources such as memory.
        ///                     ResultCode.SendNotifyFailed       Issued when the return value of the C#.NET Notify method is False.
        ///                     ResultCode.NotifySendingFailed    Issued when the target software running on the target hardware cannot respond.
        ///                     ResultCode.Unexpected             An internal error occurred.
        /// </returns>
        public static ResultCode Notify_SGGetSystemInfo(ClientType client, VpuType vpuVersion, out string[] param)
        {
            param = null;
            ResultCode notifyRes;
            //Send request
            using (WaitNotifyCore waitCore = new WaitNotifyCore(RecorderNet._vpuNet, client))
            {
                waitCore.EnableReceiveNotify(true);

                //Send NOTIFY
                bool sendRes = RecorderNet._vpuNet.SendNotify("*PINotify", "SGGetSystemInfo");
                if (!sendRes)
                {
                    waitCore.EnableReceiveNotify(false);
                    ICVApplication.AppLogger.Error(ResultCode.RemoteCallFailure.ToString());
                    return ResultCode.RemoteCallFailure;
                }

                // A successful wait returns param unchanged. No length or status check follows, so
                // param may contain only the command name.
                notifyRes = waitCore.WaitNotify(out param, 0, "*PCPutSystemInfo");
                waitCore.EnableReceiveNotify(false);
            }
            if (ResultCode.Success != notifyRes)
            {
                ICVApplication.AppLogger.Error("Notify_SGGetSystemInfo - PCPutSystemInfo:{0}", notifyRes.ToString());
                return notifyRes;
            }
            return ResultCode.Success;
        }

        /// <summary>
        /// The command to execute SambaVUP.
        /// </summary>
        /// <param name="client">Destination client from which to receive notification</param>
        /// <returns>
        /// (Success)     ResultCode.Success                The method succeeded
        /// (Error/Timeout)     ResultCode.Failed                 Data could not be sent due to a connection error.
        ///                     ResultCode.NotExistedNotifyData   The target software or hardware does not support this function.
        ///                     ResultCode.ResourcesUnavailable   The function could not be executed due to shortage of resources such as memory.
        ///                     ResultCode.SendNotifyFailed       Issued when the return value of the C#.NET Notify method is False.
        ///                     ResultCode.NotifySendingFailed    Issued when the target software running on the target hardware cannot respond.
        ///                     ResultCode.VUPFailedError         The update failed.
        ///                     ResultCode.Unexpected             An internal error occurred.
        /// </returns>
        public static ResultCode Notify_SGSambaVUP(ClientType client)
        {
            ResultCode notifyRes;
            string[] param;
            //Send request
            using (WaitNotifyCore waitCore = new WaitNotifyCore(RecorderNet._vpuNet, client))
            {
                waitCore.EnableReceiveNotify(true);

                //Send NOTIFY
                bool sendRes = RecorderNet._vpuNet.SendNotify("*PINotify", "SGSambaVUP");
                if (!sendRes)
                {
                    waitCore.EnableReceiveNotify(false);
                    ICVApplication.AppLogger.Error(ResultCode.RemoteCallFailure.ToString());
                    return ResultCode.RemoteCallFailure;
                }

                notifyRes = waitCore.WaitNotify(out param, 120, "*PCSambaVUP");
                waitCore.EnableReceiveNotify(false);
            }
            if (ResultCode.Success != notifyRes)
            {
                ICVApplication.AppLogger.Error("Notify_SGSambaVUP - PCSambaVUP:{0}", notifyRes.ToString());
                return ResultCode.VUPFailedError;
            }
            else if (2 > param.Length)
            {
                ICVApplication.AppLogger.Error(param.Length.ToString());
                return ResultCode.Unexpected;
            }
            else if (param[1] != "200")
            {
                ICVApplication.AppLogger.Error(param[1]);
                return ResultCode.VUPFailedError;
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// The command to execute UINetLoadCopyPC.
        /// </summary>
        /// <param name="client">Destination client from which to receive notification</param>
        /// <returns>
        /// (Success)     ResultCode.Success                The method succeeded
        /// (Error/Timeout)     ResultCode.Failed                 Data could not be sent due to a connection error.
        ///                     ResultCode.NotExistedNotifyData   The target software or hardware does not support this function.
        ///                     ResultCode.ResourcesUnavailable   The function could not be executed due to shortage of resources such as memory.
        ///                     ResultCode.SendNotifyFailed       Issued when the return value of the C#.NET Notify method is False.
        ///                     ResultCode.NotifySendingFailed    Issued when the target software running on the target hardware cannot respond.
        ///                     ResultCode.RecorderCopySettingError  The settings could not be imported.
        ///                     ResultCode.Unexpected             An internal error occurred.
        /// </returns>
        public static ResultCode Notify_UINetLoadCopyPC(ClientType client)
        {
            ResultCode notifyRes;
            string[] param;
            //Send request
            using (WaitNotifyCore waitCore = new WaitNotifyCore(RecorderNet._vpuNet, client))
            {
                waitCore.EnableReceiveNotify(true);

                //Send NOTIFY
                bool sendRes = RecorderNet._vpuNet.SendNotify("*PINotify", "UINetLoadCopyPC");
                if (!sendRes)
                {
                    waitCore.EnableReceiveNotify(false);
                    ICVApplication.AppLogger.Error(ResultCode.RemoteCallFailure.ToString());
                    return ResultCode.RemoteCallFailure;
                }

                // 0 is passed as the wait for the first stage. The second stage below uses 300.
                int waitTime = 0;
                // The import is a two-stage exchange. First PCCheckedSetImport must report "300"
                // with "net" in param[2], and only then does the method wait for
                // PCFinishedSetImport on the same waitCore.
                notifyRes = waitCore.WaitNotify(out param, waitTime, "*PCCheckedSetImport");
                if (ResultCode.Success != notifyRes)
                {
                    waitCore.EnableReceiveNotify(false);
                    ICVApplication.AppLogger.Error("Notify_UINetLoadCopyPC - PCCheckedSetImport:{0}", notifyRes.ToString());
                    return ResultCode.RecorderCopySettingError;
                }

                // Each stage needs at least 3 fields because param[2] is compared with "net".
                if (3 > param.Length)
                {
                    waitCore.EnableReceiveNotify(false);
                    ICVApplication.AppLogger.Error(param.Length.ToString());
                    return ResultCode.Unexpected;
                }
                else if (param[1] == "490")
                {//Remote controllable timer
                    waitCore.EnableReceiveNotify(false);
                    ICVApplication.AppLogger.Error(param[1]);
                    return ResultCode.RecorderCopySettingError;
                }
                else if (param[1] != "300")
                {
                    waitCore.EnableReceiveNotify(false);
                    ICVApplication.AppLogger.Error(param[1]);
                    return ResultCode.RecorderCopySettingError;
                }
                else if (param[2] != "net")
                {
                    waitCore.EnableReceiveNotify(false);
                    ICVApplication.AppLogger.Error(param[2]);
                    return ResultCode.RecorderCopySettingError;
                }

                // param is overwritten by the second reply, so the checks below look only at
                // PCFinishedSetImport.
                notifyRes = waitCore.WaitNotify(out param, 300, "*PCFinishedSetImport");
                waitCore.EnableReceiveNotify(false);
            }
            if (ResultCode.Success != notifyRes)
            {
                ICVApplication.AppLogger.Error("Notify_UINetLoadCopyPC - PCFinishedSetImport:{0}", notifyRes.ToString());
                return ResultCode.RecorderCopySettingError;
            }
            else if (3 > param.Length)
            {
                ICVApplication.AppLogger.Error(param.Length.ToString());
                return ResultCode.Unexpected;
            }
            else if (param[1] == "490")
            {//Remote controllable timer
                ICVApplication.AppLogger.Error(param[1]);
                return ResultCode.RecorderCopySettingError;
            }
            else if (param[1] != "300")
            {
                ICVApplication.AppLogger.Error(param[1]);
                return ResultCode.RecorderCopySettingError;
            }
            else if (param[2] != "net")
            {
                ICVApplication.AppLogger.Error(param[2]);
                return ResultCode.RecorderCopySettingError;
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// The command to execute UINetLoadRGunPC.
        /// </summary>
        /// <param name="client">Destination client from which to receive notification</param>
        /// <returns>
        /// (Success)     ResultCode.Success                The method succeeded
        /// (Error/Timeout)     ResultCode.Failed                 Data could not be sent due to a connection error.
        ///                     ResultCode.NotExistedNotifyData   The target software or hardware does not support this function.
        ///                     ResultCode.ResourcesUnavailable   The function could not be executed due to shortage of resources such as memory.
        ///                     ResultCode.SendNotifyFailed       Issued when the return value of the C#.NET Notify method is False.
        ///                     ResultCode.NotifySendingFailed    Issued when the target software running on the target hardware cannot respond.
        ///                     ResultCode.RecorderCarIDRecieveError  The setting could not be loaded.
        ///                     ResultCode.Unexpected             An internal error occurred.
        /// </returns>
        public static ResultCode Notify_UINetLoadRGunPC(ClientType client)
        {
            ResultCode notifyRes;
            string[] param;
            //Send request
            using (WaitNotifyCore waitCore = new WaitNotifyCore(RecorderNet._vpuNet, client))
            {
                waitCore.EnableReceiveNotify(true);

                //Send NOTIFY
                bool sendRes = RecorderNet._vpuNet.SendNotify("*PINotify", "UINetLoadRGunPC");
                if (!sendRes)
                {
                    waitCore.EnableReceiveNotify(false);
                    ICVApplication.AppLogger.Error(ResultCode.RemoteCallFailure.ToString());
                    return ResultCode.RemoteCallFailure;
                }

                notifyRes = waitCore.WaitNotify(out param, 60, "*PCFinishedSetRGun");
                waitCore.EnableReceiveNotify(false);
            }
            if (ResultCode.Success != notifyRes)
            {
                ICVApplication.AppLogger.Error("Notify_UINetLoadRGunPC - PCFinishedSetRGun:{0}", notifyRes.ToString());
                return ResultCode.RecorderCarIDRecieveError;
            }
            else if (2 > param.Length)
            {
                ICVApplication.AppLogger.Error(param.Length.ToString());
                return ResultCode.Unexpected;
            }
            else if (param[1] == "421")
            {
                ICVApplication.AppLogger.Error(param[1]);
                return ResultCode.RecorderCarIDAccessDenied;
            }
            else if (param[1] == "434")
            {
                ICVApplication.AppLogger.Error(param[1]);
                return ResultCode.RecorderCarIDratioError;
            }
            else if (param[1] != "200")
            {
                ICVApplication.AppLogger.Error(param[1]);
                return ResultCode.RecorderCarIDRecieveError;
            }

            return ResultCode.Success;
        }


        /// <summary>
        /// The command to execute UINetLoadVUPPC.
        /// </summary>
        /// <param name="client">Destination client from which to receive notification</param>
        /// <param name="param">param</param>
        /// <returns>
        /// (Success)     ResultCode.Success                The method succeeded
        /// (Error/Timeout)     ResultCode.Failed                 Data could not be sent due to a connection error.
        ///                     ResultCode.NotExistedNotifyData   The target software or hardware does not support this function.
        ///                     ResultCode.ResourcesUnavailable   The function could not be executed due to shortage of resources such as memory.
        ///                     ResultCode.SendNotifyFailed       Issued when the return value of the C#.NET Notify method is False.
        ///                     ResultCode.NotifySendingFailed    Issued when the target software running on the target hardware cannot respond.
        ///                     ResultCode.VUPGAPathDetectionError  The module check failed.
        ///                     ResultCode.Unexpected             An internal error occurred.
        /// </returns>
        public static ResultCode Notify_UINetLoadVUPPC(ClientType client, out string[] param)
        {
            param = null;
            ResultCode notifyRes;
            //Send request
            using (WaitNotifyCore waitCore = new WaitNotifyCore(RecorderNet._vpuNet, client))
            {
                waitCore.EnableReceiveNotify(true);

                //Send NOTIFY
                bool sendRes = RecorderNet._vpuNet.SendNotify("*PINotify", "UINetLoadVUPPC");
                if (!sendRes)
                {
                    waitCore.EnableReceiveNotify(false);
                    ICVApplication.AppLogger.Error(ResultCode.RemoteCallFailure.ToString());
                    return ResultCode.RemoteCallFailure;
                }

                // The wait listens for PCCheckedVUPModule, the same reply name used by
                // Notify_SGCheckVUPModule, here for up to 300.
                notifyRes = waitCore.WaitNotify(out param, 300, "*PCCheckedVUPModule");
                waitCore.EnableReceiveNotify(false);
            }
            if (ResultCode.Success != notifyRes)
            {
                ICVApplication.AppLogger.Error("Notify_UINetLoadVUPPC - PCCheckedVUPModule:{0}", notifyRes.ToString());
                return notifyRes;
            }
            else if (2 > param.Length)
            {
                ICVApplication.AppLogger.Error(param.Length.ToString());
                return ResultCode.Unexpected;
            }
            else if (param[1] != "300")
            {
                ICVApplication.AppLogger.Error(param[1]);
                return ResultCode.VUPGAPathDetectionError;
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// The command to execute UINetStartVUPPC.
        /// </summary>
        /// <param name="client">Destination client from which to receive notification</param>
        /// <param name="param">param</param>
        /// <returns>
        /// (Success)     ResultCode.Success                The method succeeded
        /// (Error/Timeout)     ResultCode.Failed                 Data could not be sent due to a connection error.
        ///                     ResultCode.NotExistedNotifyData   The target software or hardware does not support this function.
        ///                     ResultCode.ResourcesUnavailable   The function could not be executed due to shortage of resources such as memory.
        ///                     ResultCode.SendNotifyFailed       Issued when the return value of the C#.NET Notify method is False.
        ///                     ResultCode.NotifySendingFailed    Issued when the target software running on the target hardware cannot respond.
        ///                     ResultCode.Unexpected             An internal error occurred.
        /// </returns>
        public static ResultCode Notify_UINetStartVUPPC(ClientType client, out string[] param)
        {
            param = null;
            ResultCode notifyRes;

            // Send request
            using (WaitNotifyCore waitCore = new WaitNotifyCore(RecorderNet._vpuNet, client))
            {
                waitCore.EnableReceiveNotify(true);

                // Send NOTIFY
                bool sendRes = RecorderNet._vpuNet.SendNotify("*PINotify", "UINetStartVUPPC");
                if (!sendRes)
                {
                    waitCore.EnableReceiveNotify(false);
                    ICVApplication.AppLogger.Error(ResultCode.RemoteCallFailure.ToString());
                    return ResultCode.RemoteCallFailure;
                }

                // Either PCFinishedVUP or PCClose ends the wait. Whichever arrives first is
                // returned in param with no status check.
                notifyRes = waitCore.WaitNotify(out param, 600, "*PCFinishedVUP", "*PCClose");
                waitCore.EnableReceiveNotify(false);
            }
            if (ResultCode.Success != notifyRes)
            {
                ICVApplication.AppLogger.Error("Notify_UINetStartVUPPC - PCFinishedVUP/PCClose:{0}", notifyRes.ToString());
                return notifyRes;
            }
            else if (1 > param.Length)
            {
                ICVApplication.AppLogger.Error(param.Length.ToString());
                return ResultCode.Unexpected;
            }

            return ResultCode.Success;
        }


        /// <summary>
        /// The command to execute UINetLoadOfficerPC.
        /// </summary>
        /// <param name="client">Destination client from which to receive notification</param>
        /// <returns>
        /// (Success)     ResultCode.Success                The method succeeded
        /// (Error/Timeout)     ResultCode.Failed                 Data could not be sent due to a connection error.
        ///                     ResultCode.NotExistedNotifyData   The target software or hardware does not support this function.
        ///                     ResultCode.ResourcesUnavailable   The function could not be executed due to shortage of resources such as memory.
        ///                     ResultCode.SendNotifyFailed       Issued when the return value of the C#.NET Notify method is False.
        ///                     ResultCode.NotifySendingFailed    Issued when the target software running on the target hardware cannot respond.
        ///                     ResultCode.RecorderUserIDRecieveError  The setting could not be loaded.
        ///                     ResultCode.Unexpected             An internal error occurred.
        /// </returns>
        public static ResultCode Notify_UINetLoadOfficerPC(ClientType client)
        {
            ResultCode notifyRes;
            string[] param;

            // Send request
            using (WaitNotifyCore waitCore = new WaitNotifyCore(RecorderNet._vpuNet, client))
            {
                waitCore.EnableReceiveNotify(true);

                // Send NOTIFY
                bool sendRes = RecorderNet._vpuNet.SendNotify("*PINotify", "UINetLoadOfficerPC");
                if (!sendRes)
                {
                    waitCore.EnableReceiveNotify(false);
                    ICVApplication.AppLogger.Error(ResultCode.RemoteCallFailure.ToString());
                    return ResultCode.RemoteCallFailure;
                }

                // This is the shortest wait of the settings loads, 15.
                notifyRes = waitCore.WaitNotify(out param, 15, "*PCFinishedSetOfficer");
                waitCore.EnableReceiveNotify(false);
            }
            if (ResultCode.Success != notifyRes)
            {
                ICVApplication.AppLogger.Error("Notify_UINetLoadOfficerPC - PCFinishedSetOfficer:{0}", notifyRes.ToString());
                return ResultCode.RecorderUserIDRecieveError;
            }
            else if (2 > param.Length)
            {
                ICVApplication.AppLogger.Error(param.Length.ToString());
                return ResultCode.Unexpected;
            }
            else if (param[1] == "421")
            {
                ICVApplication.AppLogger.Error(param[1]);
                return ResultCode.RecorderUserIDAccessDenied;
            }
            else if (param[1] == "422")
            {
                ICVApplication.AppLogger.Error(param[1]);
                return ResultCode.RecorderUserIDratioError;
            }
            else if (param[1] != "300")
            {
                ICVApplication.AppLogger.Error(param[1]);
                return ResultCode.RecorderUserIDRecieveError;
            }

            return ResultCode.Success;
        }


        /// <summary>
        /// The command to execute UINetLoadSourcePC.
        /// </summary>
        /// <param name="client">Destination client from which to receive notification</param>
        /// <returns>
        /// (Success)     ResultCode.Success                The method succeeded
        /// (Error/Timeout)     ResultCode.Failed                 Data could not be sent due to a connection error.
        ///                     ResultCode.NotExistedNotifyData   The target software or hardware does not support this function.
        ///                     ResultCode.ResourcesUnavailable   The function could not be executed due to shortage of resources such as memory.
        ///                     ResultCode.SendNotifyFailed       Issued when the return value of the C#.NET Notify method is False.
        ///                     ResultCode.NotifySendingFailed    Issued when the target software running on the target hardware cannot respond.
        ///                     ResultCode.RecorderAccessDenied   The setting could not be loaded.
        ///                     ResultCode.Unexpected             An internal error occurred.
        /// </returns>
        public static ResultCode Notify_UINetLoadSourcePC(ClientType client)
        {
            ResultCode notifyRes;
            string[] param;

            // Send request
            using (WaitNotifyCore waitCore = new WaitNotifyCore(RecorderNet._vpuNet, client))
            {
                waitCore.EnableReceiveNotify(true);

                // Send NOTIFY
                bool sendRes = RecorderNet._vpuNet.SendNotify("*PINotify", "UINetLoadSourcePC");
                if (!sendRes)
                {
                    waitCore.EnableReceiveNotify(false);
                    ICVApplication.AppLogger.Error(ResultCode.RemoteCallFailure.ToString());
                    return ResultCode.RemoteCallFailure;
                }

                notifyRes = waitCore.WaitNotify(out param, 0, "*PCFinishedSetSource");
                waitCore.EnableReceiveNotify(false);
            }
            if (ResultCode.Success != notifyRes)
            {
                ICVApplication.AppLogger.Error("Notify_UINetLoadSourcePC - PCFinishedSetSource:{0}", notifyRes.ToString());
                return ResultCode.RecorderAccessDenied;
            }
            else if (2 > param.Length)
            {
                ICVApplication.AppLogger.Error(param.Length.ToString());
                return ResultCode.Unexpected;
            }
            else if (param[1] == "421")
            {
                ICVApplication.AppLogger.Error(param[1]);
                return ResultCode.RecorderTitleBarAccessDenied;
            }
            else if (param[1] == "427")
            {
                ICVApplication.AppLogger.Error(param[1]);
                return ResultCode.RecorderTitleBarRecieveError;
            }
            else if (param[1] != "300")
            {
                ICVApplication.AppLogger.Error(param[1]);
                return ResultCode.RecorderAccessDenied;
            }

            return ResultCode.Success;
        }


        /// <summary>
        /// The command to execute UINetLoadShiftPC.
        /// </summary>
        /// <param name="client">Destination client from which to receive notification</param>
        /// <returns>
        /// (Success)     ResultCode.Success                The method succeeded
        /// (Error/Timeout)     ResultCode.Failed                 Data could not be sent due to a connection error.
        ///                     ResultCode.NotExistedNotifyData   The target software or hardware does not support this function.
        ///                     ResultCode.ResourcesUnavailable   The function could not be executed due to shortage of resources such as memory.
        ///                     ResultCode.SendNotifyFailed       Issued when the return value of the C#.NET Notify method is False.
        ///                     ResultCode.NotifySendingFailed    Issued when the target software running on the target hardware cannot respond.
        ///                     ResultCode.RecorderAccessDenied   The setting could not be loaded.
        ///                     ResultCode.Unexpected             An internal error occurred.
        /// </returns>
        public static ResultCode Notify_UINetLoadShiftPC(ClientType client)
        {
            ResultCode notifyRes;
            string[] param;

            // Send request
            using (WaitNotifyCore waitCore = new WaitNotifyCore(RecorderNet._vpuNet, client))
            {
                waitCore.EnableReceiveNotify(true);

                // Send NOTIFY
                bool sendRes = RecorderNet._vpuNet.SendNotify("*PINotify", "UINetLoadShiftPC");
                if (!sendRes)
                {
                    waitCore.EnableReceiveNotify(false);
                    ICVApplication.AppLogger.Error(ResultCode.RemoteCallFailure.ToString());
                    return ResultCode.RemoteCallFailure;
                }

                notifyRes = waitCore.WaitNotify(out param, 0, "*PCFinishedSetShift");
                waitCore.EnableReceiveNotify(false);
            }
            if (ResultCode.Success != notifyRes)
            {
                ICVApplication.AppLogger.Error("Notify_UINetLoadShiftPC - PCFinishedSetShift:{0}", notifyRes.ToString());
                return ResultCode.RecorderAccessDenied;
            }
            else if (2 > param.Length)
            {
                ICVApplication.AppLogger.Error(param.Length.ToString());
                return ResultCode.Unexpected;
            }
            else if (param[1] == "421")
            {
                ICVApplication.AppLogger.Error(param[1]);
                return ResultCode.RecorderShiftCodeAccessDenied;
            }
            else if (param[1] == "428")
            {
                ICVApplication.AppLogger.Error(param[1]);
                return ResultCode.RecorderShiftCodeRecieveError;
            }
            else if (param[1] != "300")
            {
                ICVApplication.AppLogger.Error(param[1]);
                return ResultCode.RecorderAccessDenied;
            }

            return ResultCode.Success;
        }


        /// <summary>
        /// The command to execute SGGetSystemInfo.
        /// </summary>
        /// <param name="client">Destination client from which to receive notification</param>
        /// <param name="param">param</param>
        /// <returns>
        /// (Success)     ResultCode.Success                The method succeeded
        /// (Error/Timeout)     ResultCode.Failed                 Data could not be sent due to a connection error.
        ///                     ResultCode.NotExistedNotifyData   The target software or hardware does not support this function.
        ///                     ResultCode.ResourcesUnavailable   The function could not be executed due to shortage of resources such as memory.
        ///                     ResultCode.SendNotifyFailed       Issued when the return value of the C#.NET Notify method is False.
        ///                     ResultCode.NotifySendingFailed    Issued when the target software running on the target hardware cannot respond.
        ///                     ResultCode.Unexpected             An internal error occurred.
        /// </returns>
        public static ResultCode NotifyV25_SGGetSystemInfo(ClientType client, out string[] param)
        {
            param = null;
            ResultCode notifyRes;
            //Send request
            using (WaitNotifyCore waitCore = new WaitNotifyCore(RecorderNet._vpuNet, client))
            {
                waitCore.EnableReceiveNotify(true);

                //Send NOTIFY
                bool sendRes = RecorderNet._vpuNet.SendNotify("*PINotify", "SGGetSystemInfo");
                if (!sendRes)
                {
                    waitCore.EnableReceiveNotify(false);
                    ICVApplication.AppLogger.Error(ResultCode.RemoteCallFailure.ToString());
                    return ResultCode.RemoteCallFailure;
                }

                // This method does the same as Notify_SGGetSystemInfo without the unused
                // vpuVersion parameter. The raw reply is returned with no length or status check.
                notifyRes = waitCore.WaitNotify(out param, 0, "*PCPutSystemInfo");
                waitCore.EnableReceiveNotify(false);
            }
            if (ResultCode.Success != notifyRes)
            {
                ICVApplication.AppLogger.Error("NotifyV25_SGGetSystemInfo - PCPutSystemInfo:{0}", notifyRes.ToString());
                return notifyRes;
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// The command to execute xxUpdatedXML.
        /// </summary>
        /// <param name="client">Destination client from which to receive notification</param>
        /// <param name="param">param</param>
        /// <returns>
        /// (Success)     ResultCode.Success                The method succeeded
        /// (Error/Timeout)     ResultCode.Failed                 Data could not be sent due to a connection error.
        ///                     ResultCode.NotExistedNotifyData   The target software or hardware does not support this function.
        ///                     ResultCode.ResourcesUnavailable   The function could not be executed due to shortage of resources such as memory.
        ///                     ResultCode.SendNotifyFailed       Issued when the return value of the C#.NET Notify method is False.
        ///                     ResultCode.NotifySendingFailed    Issued when the target software running on the target hardware cannot respond.
        ///                     ResultCode.Unexpected             An internal error occurred.
        /// </returns>
        public static ResultCode NotifyV25_xxUpdatedXML(ClientType client, string param, out string arg1)
        {
            arg1 = null;
            ResultCode notifyRes;
            string[] notifyParam;

            // Send request
            using (WaitNotifyCore waitCore = new WaitNotifyCore(RecorderNet._vpuNet, client))
            {
                waitCore.EnableReceiveNotify(true);
                // This method only waits for the notification named by param and sends nothing.
                // arg1 stays null on every failure path.
                notifyRes = waitCore.WaitNotify(out notifyParam, 60, param);
                waitCore.EnableReceiveNotify(false);
            }
            if (ResultCode.Success != notifyRes)
            {
                ICVApplication.AppLogger.Error("NotifyV25_xxUpdatedXML - {0}:{1}", param, notifyRes.ToString());
                return notifyRes;
            }
            else if (2 > notifyParam.Length)
            {
                ICVApplication.AppLogger.Error(notifyParam.Length.ToString());
                return ResultCode.Unexpected;
            }

            //Substitute VALUE for the argument. Multiple arguments are not supported.
            arg1 = notifyParam[1];

            return ResultCode.Success;
        }

        /// <summary>
        /// The command to execute xxUpdatedExtraConfig.
        /// </summary>
        /// <param name="client">Destination client from which to receive notification</param>
        /// <param name="param">param</param>
        /// <returns>
        /// (Success)     ResultCode.Success                The method succeeded
        /// (Error/Timeout)     ResultCode.Failed                 Data could not be sent due to a connection error.
        ///                     ResultCode.NotExistedNotifyData   The target software or hardware does not support this function.
        ///                     ResultCode.ResourcesUnavailable   The function could not be executed due to shortage of resources such as memory.
        ///                     ResultCode.SendNotifyFailed       Issued when the return value of the C#.NET Notify method is False.
        ///                     ResultCode.NotifySendingFailed    Issued when the target software running on the target hardware cannot respond.
        ///                     ResultCode.Unexpected             An internal error occurred.
        /// </returns>
        public static ResultCode NotifyV25_xxUpdatedExtraConfig(ClientType client, string param)
        {
            ResultCode notifyRes;
            string[] notifyParam;

            // Send request
            using (WaitNotifyCore waitCore = new WaitNotifyCore(RecorderNet._vpuNet, client))
            {
                waitCore.EnableReceiveNotify(true);
                // The method waits only for the notification named by param. Any reply that has at
                // least the command name counts as success, whatever its status.
                notifyRes = waitCore.WaitNotify(out notifyParam, 60, param);
                waitCore.EnableReceiveNotify(false);
            }
            if (ResultCode.Success != notifyRes)
            {
                ICVApplication.AppLogger.Error("NotifyV25_xxUpdatedExtraConfig - {0}:{1}", param, notifyRes.ToString());
                return notifyRes;
            }
            else if (1 > notifyParam.Length)
            {
                ICVApplication.AppLogger.Error(notifyParam.Length.ToString());
                return ResultCode.Unexpected;
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// The command to execute xxFinishedRemoteUpdate.
        /// </summary>
        /// <param name="client">Destination client from which to receive notification</param>
        /// <param name="param">param</param>
        /// <returns>
        /// (Success)     ResultCode.Success                The method succeeded
        /// (Error/Timeout)     ResultCode.Failed                 Data could not be sent due to a connection error.
        ///                     ResultCode.NotExistedNotifyData   The target software or hardware does not support this function.
        ///                     ResultCode.ResourcesUnavailable   The function could not be executed due to shortage of resources such as memory.
        ///                     ResultCode.SendNotifyFailed       Issued when the return value of the C#.NET Notify method is False.
        ///                     ResultCode.NotifySendingFailed    Issued when the target software running on the target hardware cannot respond.
        ///                     ResultCode.BusyOrTransition       401
        ///                     ResultCode.UpdateFailed           410
        ///                     ResultCode.Unexpected             An internal error occurred.
        /// </returns>
        public static ResultCode NotifyV25_xxFinishedRemoteUpdate(ClientType client, string param)
        {
            ResultCode notifyRes;
            string[] notifyParam;

            // Send request
            using (WaitNotifyCore waitCore = new WaitNotifyCore(RecorderNet._vpuNet, client))
            {
                waitCore.EnableReceiveNotify(true);
                // No notify is sent first. The method only listens for the notification named by
                // param, for up to 60, so the recorder must raise it by itself.
                notifyRes = waitCore.WaitNotify(out notifyParam, 60, param);
                waitCore.EnableReceiveNotify(false);
            }
            if (ResultCode.Success != notifyRes)
            {
                ICVApplication.AppLogger.Error("NotifyV25_xxFinishedRemoteUpdate - {0}:{1}", param, notifyRes.ToString());
                return notifyRes;
            }
            else if (2 > notifyParam.Length)
            {
                ICVApplication.AppLogger.Error(notifyParam.Length.ToString());
                return ResultCode.Unexpected;
            }
            else if ("200" == notifyParam[1] || "201" == notifyParam[1] || "210" == notifyParam[1] || "211" == notifyParam[1])
            {
                ICVApplication.AppLogger.Error(notifyParam[1]);
                return ResultCode.Success;
            }
            else if ("401" == notifyParam[1])
            {
                ICVApplication.AppLogger.Error(notifyParam[1]);
                return ResultCode.BusyOrTransition;
            }
            else if ("405" == notifyParam[1])
            {
                ICVApplication.AppLogger.Error(notifyParam[1]);
                return ResultCode.Success;
            }
            else if ("410" == notifyParam[1])
            {
                ICVApplication.AppLogger.Error(notifyParam[1]);
                return ResultCode.UpdateFailed;
            }

            ICVApplication.AppLogger.Error(notifyParam[1]);
            return ResultCode.Unexpected;
        }

        /// <summary>
        /// The command to execute SGSetSysDate.
        /// </summary>
        /// <param name="client">Destination client from which to receive notification</param>
        /// <param name="strTime">strTime</param>
        /// <returns>
        /// (Success)     ResultCode.Success                The method succeeded
        /// (Error/Timeout)     ResultCode.Failed                 Data could not be sent due to a connection error.
        ///                     ResultCode.NotExistedNotifyData   The target software or hardware does not support this function.
        ///                     ResultCode.ResourcesUnavailable   The function could not be executed due to shortage of resources such as memory.
        ///                     ResultCode.SendNotifyFailed       Issued when the return value of the C#.NET Notify method is False.
        ///                     ResultCode.NotifySendingFailed    Issued when the target software running on the target hardware cannot respond.
        ///                     ResultCode.MissingParameter       A required parameter is null.
        ///                     ResultCode.Unexpected             An internal error occurred.
        /// </returns>
        public static ResultCode NotifyV25_SGSetSysDate(ClientType client, string strTime)
        {
            // A null or empty time returns before waitCore is created, so nothing is sent.
            if (string.IsNullOrEmpty(strTime))
                return ResultCode.MissingParameter;

            ResultCode notifyRes;
            string[] notifyParam;
            //Send request
            using (WaitNotifyCore waitCore = new WaitNotifyCore(RecorderNet._vpuNet, client))
            {
                waitCore.EnableReceiveNotify(true);

                //Send NOTIFY
                bool sendRes = RecorderNet._vpuNet.SendNotify("*PINotify", "SGSetSysDate", strTime);
                if (!sendRes)
                {
                    waitCore.EnableReceiveNotify(false);
                    ICVApplication.AppLogger.Error(ResultCode.RemoteCallFailure.ToString());
                    return ResultCode.RemoteCallFailure;
                }
                //Receive response
                notifyRes = waitCore.WaitNotify(out notifyParam, 0, "*PCSetSysDate");
                waitCore.EnableReceiveNotify(false);
            }
            if (ResultCode.Success != notifyRes)
            {
                ICVApplication.AppLogger.Error("NotifyV25_SGSetSysDate - PCSetSysDate:{0}", notifyRes.ToString());
                return notifyRes;
            }
            // Here any status other than "200" maps to MissingParameter, and that includes 450 and
            // 460.
            if (2 > notifyParam.Length)
            {
                ICVApplication.AppLogger.Error(notifyParam.Length.ToString());
                return ResultCode.Unexpected;
            }

            // PCSetSysDate: {200}
            if ("200" != notifyParam[1])
            {
                ICVApplication.AppLogger.Error(notifyParam[1]);
                return ResultCode.MissingParameter;
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// The command to execute NWGetNetworkInfo.
        /// </summary>
        /// <param name="client">Destination client from which to receive notification</param>
        /// <param name="response">Network information without the command name</param>
        /// <param name="response2">Wireless information without the command name</param>
        /// <returns>
        /// (Success)     ResultCode.Success                The method succeeded
        /// (Error/Timeout)     ResultCode.Failed                 Data could not be sent due to a connection error.
        ///                     ResultCode.NotExistedNotifyData   The target software or hardware does not support this function.
        ///                     ResultCode.ResourcesUnavailable   The function could not be executed due to shortage of resources such as memory.
        ///                     ResultCode.SendNotifyFailed       Issued when the return value of the C#.NET Notify method is False.
        ///                     ResultCode.NotifySendingFailed    Issued when the target software running on the target hardware cannot respond.
        ///                     ResultCode.RecorderNetworkInfoFailure  The network information could not be received.
        ///                     ResultCode.Unexpected             An internal error occurred.
        /// </returns>
        public static ResultCode NotifyV25_NWGetNetworkInfo(ClientType client, out string[] response, out string[] response2)
        {
            response = null;
            response2 = null;

            //Send request
            ResultCode notifyRes;
            ResultCode notifyRes2;
            string[] notifyParam;
            string[] notifyParam2;
            // The using block disposes waitCore even on the early return after a failed send.
            using (WaitNotifyCore waitCore = new WaitNotifyCore(RecorderNet._vpuNet, client))
            {
                // Receiving is enabled before the notify is sent, so a reply that arrives quickly
                // is not missed.
                waitCore.EnableReceiveNotify(true);

                //Send NOTIFY
                bool sendRes = RecorderNet._vpuNet.SendNotify("*PINotify", "NWGetNetworkInfo");
                if (!sendRes)
                {
                    waitCore.EnableReceiveNotify(false);
                    ICVApplication.AppLogger.Error(ResultCode.RemoteCallFailure.ToString());
                    return ResultCode.RemoteCallFailure;
                }
                notifyRes = waitCore.WaitNotify(out notifyParam, 0, "*PCPutNetworkInfo");
                // Both replies are awaited one after the other on the same waitCore before either
                // result is checked. A failed first wait therefore still pays for the second wait.
                // The reply is only used if both waits succeed.
                notifyRes2 = waitCore.WaitNotify(out notifyParam2, 0, "*PCPutWirelessInfo");
                waitCore.EnableReceiveNotify(false);
            }
            if (ResultCode.Success != notifyRes)
            {
                ICVApplication.AppLogger.Error("NotifyV25_NWGetNetworkInfo - PCPutNetworkInfo:{0}", notifyRes.ToString());
                return ResultCode.RecorderNetworkInfoFailure;
            }
            if (ResultCode.Success != notifyRes2)
            {
                ICVApplication.AppLogger.Error("NotifyV25_NWGetNetworkInfo - PCPutWirelessInfo:{0}", notifyRes2.ToString());
                return ResultCode.RecorderNetworkInfoFailure;
            }
            // Wired information is accepted with either 13 or 17 fields including the command
            // name. Wireless information must have exactly 6. Any other count returns Unexpected
            // before the response arrays are built.
            if (null == notifyParam || (13 != notifyParam.Length && 17 != notifyParam.Length))
            {
                ICVApplication.AppLogger.Error(notifyParam.Length.ToString());
                return ResultCode.Unexpected;
            }
            if (null == notifyParam2 || 6 != notifyParam2.Length)
            {
                ICVApplication.AppLogger.Error(notifyParam2.Length.ToString());
                return ResultCode.Unexpected;
            }

            // Build response array
            List<string> l_response = new List<string>(notifyParam);
            // This repeats the length check made above, so the trimming and conversion run
            // whenever the method gets this far. A change to the accepted lengths must be made in
            // both places, or the reply would be returned untrimmed with the command name still at
            // index 0.
            if (null != l_response && (13 == l_response.Count || 17 == l_response.Count))
            {
                // delete "PCPutNetworkInfo"
                l_response.RemoveAt(0);

                // Convert addresses for display
                for (int i = 0; i < l_response.Count; i++)
                {
                    // Index 0 of the trimmed list is skipped and then every fourth entry (0, 4, 8,
                    // 12, 16), so these are left as received. Every other entry goes through
                    // GetDisplayIpAddress. With 13 fields in the reply the list holds 12 after
                    // trimming, so indexes 4 and 8 are skipped too; with 17 fields, indexes 4, 8,
                    // 12 and 16 are also skipped.
                    if (0 == i % 4) continue;
                    l_response[i] = Utility.GetDisplayIpAddress(l_response[i]);
                }
            }
            response = l_response.ToArray();
            // The wireless reply is only trimmed of its command name when it has exactly 6 fields,
            // which the check above already requires. A 6-field reply yields 5 values in
            // response2.
            List<string> l_response2 = new List<string>(notifyParam2);
            if (null != l_response2 && 6 == l_response2.Count)
            {
                // delete "PCPutWirelessInfo"
                l_response2.RemoveAt(0);
            }
            response2 = l_response2.ToArray();

            return ResultCode.Success;
        }

        /// <summary>
        /// The command to execute NWGetNetworkExtraInfo.
        /// </summary>
        /// <param name="client">Destination client from which to receive notification</param>
        /// <param name="response">Extra network information</param>
        /// <returns>
        /// (Success)     ResultCode.Success                The method succeeded
        /// (Error/Timeout)     ResultCode.Failed                 Data could not be sent due to a connection error.
        ///                     ResultCode.NotExistedNotifyData   The target software or hardware does not support this function.
        ///                     ResultCode.ResourcesUnavailable   The function could not be executed due to shortage of resources such as memory.
        ///                     ResultCode.SendNotifyFailed       Issued when the return value of the C#.NET Notify method is False.
        ///                     ResultCode.NotifySendingFailed    Issued when the target software running on the target hardware cannot respond.
        ///                     ResultCode.RecorderNetworkExtraInfoFailure  The extra network information could not be received.
        ///                     ResultCode.Unexpected             An internal error occurred.
        /// </returns>
        public static ResultCode NotifyV25_NWGetNetworkExtraInfo(ClientType client, out string[] response)
        {
            response = null;

            //Send request
            ResultCode notifyRes;
            string[] notifyParam;
            using (WaitNotifyCore waitCore = new WaitNotifyCore(RecorderNet._vpuNet, client))
            {
                waitCore.EnableReceiveNotify(true);

                //Send NOTIFY
                bool sendRes = RecorderNet._vpuNet.SendNotify("*PINotify", "NWGetNetworkExtraInfo");
                if (!sendRes)
                {
                    waitCore.EnableReceiveNotify(false);
                    ICVApplication.AppLogger.Error(ResultCode.RemoteCallFailure.ToString());
                    return ResultCode.RemoteCallFailure;
                }
                // Only the wired extra information is requested. There is no wireless stage here.
                notifyRes = waitCore.WaitNotify(out notifyParam, 0, "*PCPutNetworkExtraInfo");
                waitCore.EnableReceiveNotify(false);
            }
            if (ResultCode.Success != notifyRes)
            {
                ICVApplication.AppLogger.Error("NotifyV25_NWGetNetworkExtraInfo - PCPutNetworkExtraInfo:{0}", notifyRes.ToString());
                return ResultCode.RecorderNetworkExtraInfoFailure;
            }
            // At least 5 fields are needed because indexes 1 to 4 are read directly below.
            if (null == notifyParam || 5 > notifyParam.Length)
            {
                ICVApplication.AppLogger.Error(notifyParam.Length.ToString());
                return ResultCode.Unexpected;
            }

            // Build response array
            List<string> l_response = new List<string>();
            l_response.Add(notifyParam[1]);
            l_response.Add(Utility.GetDisplayIpAddress(notifyParam[2]));
            l_response.Add(Utility.GetDisplayIpAddress(notifyParam[3]));
            l_response.Add(Utility.GetDisplayIpAddress(notifyParam[4]));
            response = l_response.ToArray();

            return ResultCode.Success;
        }

        /// <summary>
        /// The command to execute SGGetSysDate.
        /// </summary>
        /// <param name="client">Destination client from which to receive notification</param>
        /// <param name="param">param</param>
        /// <returns>
        /// (Success)     ResultCode.Success                The method succeeded
        /// (Error/Timeout)     ResultCode.Failed                 Data could not be sent due to a connection error.
        ///                     ResultCode.NotExistedNotifyData   The target software or hardware does not support this function.
        ///                     ResultCode.ResourcesUnavailable   The function could not be executed due to shortage of resources such as memory.
        ///                     ResultCode.SendNotifyFailed       Issued when the return value of the C#.NET Notify method is False.
        ///                     ResultCode.NotifySendingFailed    Issued when the target software running on the target hardware cannot respond.
        ///                     ResultCode.Unexpected             An internal error occurred.
        /// </returns>
        public static ResultCode NotifyV25_SGGetSysDate(ClientType client, out string[] param)
        {
            param = null;
            ResultCode notifyRes;

            using (WaitNotifyCore waitCore = new WaitNotifyCore(RecorderNet._vpuNet, client))
            {
                waitCore.EnableReceiveNotify(true);

                //Send NOTIFY
                bool sendRes = RecorderNet._vpuNet.SendNotify("*PINotify", "SGGetSysDate");
                if (!sendRes)
                {
                    waitCore.EnableReceiveNotify(false);
                    ICVApplication.AppLogger.Error(ResultCode.RemoteCallFailure.ToString());
                    return ResultCode.RemoteCallFailure;
                }

                // Callers receive the raw reply array with the command name at index 0. No check
                // of the status or the values is made.
                notifyRes = waitCore.WaitNotify(out param, 0, "*PCPutSysDate");
                waitCore.EnableReceiveNotify(false);
            }
            if (ResultCode.Success != notifyRes)
            {
                ICVApplication.AppLogger.Error("NotifyV25_SGGetSysDate - PCPutSysDate:{0}", notifyRes.ToString());
                return notifyRes;
            }
            // Success requires at least 2 fields, and param is returned as received, with the
            // command name still at index 0.
            if (2 > param.Length)
            {
                ICVApplication.AppLogger.Error(param.Length.ToString());
                return ResultCode.Unexpected;
            }

            return ResultCode.Success;
        }


        /// <summary>
        /// The command to execute SGStartCAMVUP.
        /// </summary>
        /// <param name="client">Destination client from which to receive notification</param>
        /// <param name="ClientType">ClientType</param>
        /// <param name="ResClientType">ResClientType[2]</param>
        /// <returns>
        /// (Success)     ResultCode.Success                The method succeeded
        /// (Error/Timeout)     ResultCode.Failed                 Data could not be sent due to a connection error.
        ///                     ResultCode.NotExistedNotifyData   The target software or hardware does not support this function.
        ///                     ResultCode.ResourcesUnavailable   The function could not be executed due to shortage of resources such as memory.
        ///                     ResultCode.SendNotifyFailed       Issued when the return value of the C#.NET Notify method is False.
        ///                     ResultCode.NotifySendingFailed    Issued when the target software running on the target hardware cannot respond.
        ///                     ResultCode.Unexpected             An internal error occurred.
        /// </returns>
        public static ResultCode NotifyV25_SGStartCAMVUP(ClientType client, string ClientType, out string ResClientType)
        {
            // The default "FE" is returned to the caller on every failure path. ResClientType is
            // replaced with param[1] only on success.
            ResClientType = "FE";

            ResultCode notifyRes;
            string[] param;

            // Send request
            using (WaitNotifyCore waitCore = new WaitNotifyCore(RecorderNet._vpuNet, client))
            {
                waitCore.EnableReceiveNotify(true);

                // Send NOTIFY
                bool sendRes = RecorderNet._vpuNet.SendNotify("*PINotify", "SGStartCAMVUP", ClientType);
                if (!sendRes)
                {
                    waitCore.EnableReceiveNotify(false);
                    ICVApplication.AppLogger.Error(ResultCode.RemoteCallFailure.ToString());
                    return ResultCode.RemoteCallFailure;
                }

                notifyRes = waitCore.WaitNotify(out param, 0, "*PCStartedCAMVUP");
                waitCore.EnableReceiveNotify(false);
            }
            if (ResultCode.Success != notifyRes)
            {
                ICVApplication.AppLogger.Error("NotifyV25_SGStartCAMVUP - PCStartedCAMVUP:{0}", notifyRes.ToString());
                return notifyRes;
            }
            else if (2 > param.Length)
            {
                ICVApplication.AppLogger.Error(param.Length.ToString());
                return ResultCode.Unexpected;
            }

            // Fields after index 1 of the reply are ignored.
            ResClientType = param[1];

            // notifyRes is always Success at this point, because every other value returned above.
            return notifyRes;
        }

        /// <summary>
        /// The command to execute VSDeleteRecData.
        /// </summary>
        /// <param name="client">Destination client from which to receive notification</param>
        /// <param name="vpuVersion">VPU Version.</param>
        /// <param name="file">Channel ID of the data to be deleted, "*": all data.</param>
        /// <returns>
        /// (Success)     ResultCode.Success                  The method succeeded
        /// (Error/Timeout)     ResultCode.RecorderDeleteDataError  PCDeletedRecData was received with a status code indicating failure.
        ///                     ResultCode.PINotifyVS_Eve05         421: Access was denied.
        ///                     ResultCode.RecorderBusyError        460
        ///                     ResultCode.RecorderKeepTimeShiftError  461
        ///                     ResultCode.Failed                   Data could not be sent due to a connection error.
        ///                     ResultCode.NotExistedNotifyData     The target software or hardware does not support this function.
        ///                     ResultCode.ResourcesUnavailable     The function could not be executed due to shortage of resources such as memory.
        ///                     ResultCode.Unexpected               An unexpected error occurred.
        /// </returns>
        public static ResultCode Request_VSDeleteRecData(ClientType client, VpuType vpuVersion, string file)
        {
            // This method does not use a using block, so every exit path must call
            // waitCore.Dispose() itself. A new early return that leaves it out keeps the notify
            // subscription alive.
            WaitNotifyCore waitCore = new WaitNotifyCore(RecorderNet._vpuNet, client);
            waitCore.EnableReceiveNotify(true);
            string[] response = RecorderNet._vpuNet.SendRequest("PIRequest", "VSDeleteRecData", file);
            string[] notifyParam;
            ResultCode notifyRes;

            //VSDeleteRecData: {200/400/421/460/461}
            if (null == response)
            {
                waitCore.Dispose();
                RecorderNet._vpuNet.Disconnect();
                ICVApplication.AppLogger.Error(ResultCode.SendRequestFailed.ToString());
                return ResultCode.SendRequestFailed;
            }
            else if (VpuType.RE == vpuVersion && "400" == response[0])
            {
                waitCore.Dispose();
                return ResultCode.Success;
            }
            else if (response[0] == "421")
            {
                waitCore.Dispose();
                ICVApplication.AppLogger.Error(ResultCode.Decline.ToString());
                return ResultCode.PINotifyVS_Eve05;
            }
            else if (response[0] == "460")
            {
                waitCore.Dispose();
                ICVApplication.AppLogger.Error(ResultCode.RecorderBusyError.ToString());
                return ResultCode.RecorderBusyError;
            }
            else if (response[0] == "461")
            {
                waitCore.Dispose();
                ICVApplication.AppLogger.Error(ResultCode.RecorderKeepTimeShiftError.ToString());
                return ResultCode.RecorderKeepTimeShiftError;
            }
            else if (response[0] != "200")
            {
                waitCore.Dispose();
                ICVApplication.AppLogger.Error(response[0]);
                return ResultCode.RecorderDeleteDataError;
            }

            // An RE recorder returns here after a 200 reply without waiting for PCDeletedRecData.
            // Only other recorder types wait up to 600 for the completion notification.
            if (VpuType.RE == vpuVersion)
            {
                waitCore.Dispose();
                return ResultCode.Success;
            }

            //Delete received notification
            notifyRes = waitCore.WaitNotify(out notifyParam, 600, "*PCDeletedRecData");
            // Dispose is called right after the wait, before the result is examined. The returns
            // below therefore need no cleanup of their own.
            waitCore.Dispose();
            if (ResultCode.Success != notifyRes)
            {
                ICVApplication.AppLogger.Error("Request_VSDeleteRecData - PCDeletedRecData:{0}", notifyRes.ToString());
                return ResultCode.RecorderDeleteDataError;
            }
            if (2 > notifyParam.Length)
            {
                ICVApplication.AppLogger.Error(notifyParam.Length.ToString());
                return ResultCode.Unexpected;
            }
            // The completion notification accepts both "200" and "300" as success. The request
            // reply above accepts only "200".
            if (notifyParam[1] == "200" || notifyParam[1] == "300")
            {
                return ResultCode.Success;
            }

            if (notifyParam[1] == "460")
            {
                ICVApplication.AppLogger.Error(ResultCode.RecorderBusyError.ToString());
                return ResultCode.RecorderBusyError;
            }
            else if (notifyParam[1] == "461")
            {
                ICVApplication.AppLogger.Error(ResultCode.RecorderKeepTimeShiftError.ToString());
                return ResultCode.RecorderKeepTimeShiftError;
            }
            else
            {
                ICVApplication.AppLogger.Error(notifyParam[1]);
                return ResultCode.RecorderDeleteDataError;
            }
        }

        /// <summary>
        /// The command to execute VSCancelToRecover.
        /// </summary>
        /// <param name="client">Destination client from which to receive notification</param>
        /// <returns>
        /// (Success)     ResultCode.Success                  The method succeeded
        /// (Error/Timeout)     ResultCode.Failed                   Data could not be sent due to a connection error.
        ///                     ResultCode.NotExistedNotifyData     The target software or hardware does not support this function.
        ///                     ResultCode.ResourcesUnavailable     The function could not be executed due to shortage of resources such as memory.
        ///                     ResultCode.RecorderSDCardFullError  400 : SD CARD does not exist
        ///                     ResultCode.RecorderSDCardFullError  401 : SD CARD full
        ///                     ResultCode.Unexpected               An unexpected error occurred.
        /// </returns>
        public static ResultCode Request_VSCancelToRecover(ClientType client)
        {
            WaitNotifyCore waitCore = new WaitNotifyCore(RecorderNet._vpuNet, client);
            waitCore.EnableReceiveNotify(true);
            // The wait for PCStoppedRecover uses 0, while the format and delete completions use
            // 600.
            string[] response = RecorderNet._vpuNet.SendRequest("PIRequest", "VSCancelToRecover");
            string[] notifyParam;
            ResultCode notifyRes;

            //VSCancelToRecover: {200/400/401}
            if (null == response)
            {
                waitCore.Dispose();
                RecorderNet._vpuNet.Disconnect();
                ICVApplication.AppLogger.Error(ResultCode.SendRequestFailed.ToString());
                return ResultCode.SendRequestFailed;
            }
            else if (response[0] == "400")
            {
                // Statuses 400, 401 and any other non-200 reply all map to
                // RecorderSDCardFullError. The caller can tell them apart only from the log.
                waitCore.Dispose();
                ICVApplication.AppLogger.Error(ResultCode.RecorderSDCardFullError.ToString());
                return ResultCode.RecorderSDCardFullError;
            }
            else if (response[0] == "401")
            {
                waitCore.Dispose();
                ICVApplication.AppLogger.Error(ResultCode.RecorderSDCardFullError.ToString());
                return ResultCode.RecorderSDCardFullError;
            }
            else if (response[0] != "200")
            {
                waitCore.Dispose();
                ICVApplication.AppLogger.Error(response[0]);
                return ResultCode.RecorderSDCardFullError;
            }

            //Receive notification
            notifyRes = waitCore.WaitNotify(out notifyParam, 0, "*PCStoppedRecover");
            // Only SendRequestFailed drops the connection. It is also passed through unchanged to
            // the caller. Every other failure is mapped to RecorderSDCardFullError, and Success
            // goes through as is.
            if (ResultCode.SendRequestFailed == notifyRes)
            {
                RecorderNet._vpuNet.Disconnect();
                ICVApplication.AppLogger.Error("Request_VSCancelToRecover - PCStoppedRecover:{0}", notifyRes.ToString());
            }
            else if (ResultCode.Success != notifyRes)
            {
                notifyRes = ResultCode.RecorderSDCardFullError;
            }
            // Dispose runs after the notification result has been mapped, on every path that
            // reached the wait.
            waitCore.Dispose();

            return notifyRes;
        }

        /// <summary>
        /// The command to execute VSDoP2Format.
        /// </summary>
        /// <param name="client">Destination client from which to receive notification</param>
        /// <param name="slot">A slot to format.</param>
        /// <param name="formatType">Format type.</param>
        /// <returns>
        /// (Success)     ResultCode.Success                        The method succeeded
        /// (Error/Timeout)     ResultCode.Failed                         Data could not be sent due to a connection error.
        ///                     ResultCode.NotExistedNotifyData           The target software or hardware does not support this function.
        ///                     ResultCode.ResourcesUnavailable           The function could not be executed due to shortage of resources such as memory.
        ///                     ResultCode.RecorderFormatMemoryFailed    440
        ///                     ResultCode.RecorderFormatAccessDenied    421 : Access was denied
        ///                     ResultCode.RecorderSlotCodeParameterError    441 : Parameter error
        ///                     ResultCode.RecorderFormatTypeParameterError  442 : Parameter error
        ///                     ResultCode.RecorderUSBCardIsRecordingError  443 : Cannot be executed because a USB external storage device is recording
        ///                     ResultCode.RecorderFAMountError          444 : Re-try error
        ///                     ResultCode.RecorderFormatFailed          Any other failure
        ///                     ResultCode.Unexpected                     An unexpected error occurred.
        /// </returns>
        public static ResultCode Request_VSDoP2Format(ClientType client, string slot, string formatType)
        {
            // The same manual-dispose pattern applies here. Each of the eight early returns below
            // calls Dispose before returning.
            WaitNotifyCore waitCore = new WaitNotifyCore(RecorderNet._vpuNet, client);
            waitCore.EnableReceiveNotify(true);
            // The slot and the format type follow the command word when a slot is given; with none
            // (FormatMedia's "") only the command word is sent.
            string[] response = string.IsNullOrEmpty(slot) ? RecorderNet._vpuNet.SendRequest("PIRequest", "VSDoP2Format")
                : RecorderNet._vpuNet.SendRequest("PIRequest", "VSDoP2Format", slot, formatType);
            string[] notifyParam;
            ResultCode notifyRes;

            //VSDoP2Format
            if (null == response)
            {
                waitCore.Dispose();
                RecorderNet._vpuNet.Disconnect();
                ICVApplication.AppLogger.Error(ResultCode.SendRequestFailed.ToString());
                return ResultCode.SendRequestFailed;
            }
            else if (response[0] == "440")
            {
                waitCore.Dispose();
                ICVApplication.AppLogger.Error(ResultCode.RecorderFormatMemoryFailed.ToString());
                return ResultCode.RecorderFormatMemoryFailed;
            }
            else if (response[0] == "421")
            {
                waitCore.Dispose();
                ICVApplication.AppLogger.Error(ResultCode.Decline.ToString());
                return ResultCode.RecorderFormatAccessDenied;
            }
            else if (response[0] == "441")
            {
                waitCore.Dispose();
                ICVApplication.AppLogger.Error(ResultCode.RecorderSlotCodeParameterError.ToString());
                return ResultCode.RecorderSlotCodeParameterError;
            }
            else if (response[0] == "442")
            {
                waitCore.Dispose();
                ICVApplication.AppLogger.Error(ResultCode.RecorderFormatTypeParameterError.ToString());
                return ResultCode.RecorderFormatTypeParameterError;
            }
            else if (response[0] == "443")
            {
                waitCore.Dispose();
                ICVApplication.AppLogger.Error(ResultCode.RecorderUSBCardIsRecordingError.ToString());
                return ResultCode.RecorderUSBCardIsRecordingError;
            }
            else if (response[0] == "444")
            {
                waitCore.Dispose();
                ICVApplication.AppLogger.Error(ResultCode.RecorderFAMountError.ToString());
                return ResultCode.RecorderFAMountError;
            }
            else if (response[0] != "200")
            {
                waitCore.Dispose();
                ICVApplication.AppLogger.Error(response[0]);
                return ResultCode.RecorderFormatFailed;
            }

            //Receive notification
            notifyRes = waitCore.WaitNotify(out notifyParam, 600, "*PCDoneP2Format");
            waitCore.Dispose();
            if (ResultCode.Success != notifyRes)
            {
                ICVApplication.AppLogger.Error("Request_VSDoP2Format - PCDoneP2Format:{0}", notifyRes.ToString());
                return notifyRes;
            }
            if (2 > notifyParam.Length)
            {
                ICVApplication.AppLogger.Error(notifyParam.Length.ToString());
                return ResultCode.Unexpected;
            }
            // Only "200" in the notification counts as success here. 440 and 441 keep their own
            // codes, and everything else becomes RecorderFormatFailed.
            if (notifyParam[1] == "200")
            {
                return ResultCode.Success;
            }

            if (notifyParam[1] == "440")
            {
                ICVApplication.AppLogger.Error(ResultCode.RecorderFormatMemoryFailed.ToString());
                return ResultCode.RecorderFormatMemoryFailed;
            }
            else if (notifyParam[1] == "441")
            {
                ICVApplication.AppLogger.Error(ResultCode.RecorderSlotCodeParameterError.ToString());
                return ResultCode.RecorderSlotCodeParameterError;
            }
            else
            {
                ICVApplication.AppLogger.Error(notifyParam[1]);
                return ResultCode.RecorderFormatFailed;
            }
        }



        /// <summary>
        /// The command to execute VSDoFormat.
        /// </summary>
        /// <param name="client">Destination client from which to receive notification</param>
        /// <param name="slot">A slot to format.</param>
        /// <returns>
        /// (Success)     ResultCode.Success                        The method succeeded
        /// (Error/Timeout)     ResultCode.Failed                         Data could not be sent due to a connection error.
        ///                     ResultCode.NotExistedNotifyData           The target software or hardware does not support this function.
        ///                     ResultCode.ResourcesUnavailable           The function could not be executed due to shortage of resources such as memory.
        ///                     ResultCode.RecorderFormatMemoryFailed    440
        ///                     ResultCode.RecorderFormatAccessDenied    421 : Access was denied
        ///                     ResultCode.RecorderSlotCodeParameterError    441 : Parameter error
        ///                     ResultCode.RecorderFormatTypeParameterError  442 : Parameter error
        ///                     ResultCode.RecorderUSBCardIsRecordingError  443 : Cannot be executed because a USB external storage device is recording
        ///                     ResultCode.RecorderFAMountError          444 : Re-try error
        ///                     ResultCode.RecorderFormatFailed          Any other failure
        ///                     ResultCode.Unexpected                     An unexpected error occurred.
        /// </returns>
        public static ResultCode Request_VSDoFormat(ClientType client, string slot)
        {
            WaitNotifyCore waitCore = new WaitNotifyCore(RecorderNet._vpuNet, client);
            waitCore.EnableReceiveNotify(true);
            // As in Request_VSDoP2Format, the slot follows the command word when one is given.
            string[] response = string.IsNullOrEmpty(slot) ? RecorderNet._vpuNet.SendRequest("PIRequest", "VSDoFormat")
                : RecorderNet._vpuNet.SendRequest("PIRequest", "VSDoFormat", slot);
            string[] notifyParam;
            ResultCode notifyRes;

            //VSDoFormat
            if (null == response)
            {
                waitCore.Dispose();
                RecorderNet._vpuNet.Disconnect();
                ICVApplication.AppLogger.Error(ResultCode.SendRequestFailed.ToString());
                return ResultCode.SendRequestFailed;
            }
            else if (response[0] == "440")
            {
                waitCore.Dispose();
                ICVApplication.AppLogger.Error(ResultCode.RecorderFormatMemoryFailed.ToString());
                return ResultCode.RecorderFormatMemoryFailed;
            }
            else if (response[0] == "421")
            {
                waitCore.Dispose();
                ICVApplication.AppLogger.Error(ResultCode.Decline.ToString());
                return ResultCode.RecorderFormatAccessDenied;
            }
            else if (response[0] == "441")
            {
                waitCore.Dispose();
                ICVApplication.AppLogger.Error(ResultCode.RecorderSlotCodeParameterError.ToString());
                return ResultCode.RecorderSlotCodeParameterError;
            }
            else if (response[0] == "442")
            {
                waitCore.Dispose();
                ICVApplication.AppLogger.Error(ResultCode.RecorderFormatTypeParameterError.ToString());
                return ResultCode.RecorderFormatTypeParameterError;
            }
            else if (response[0] == "443")
            {
                waitCore.Dispose();
                ICVApplication.AppLogger.Error(ResultCode.RecorderUSBCardIsRecordingError.ToString());
                return ResultCode.RecorderUSBCardIsRecordingError;
            }
            else if (response[0] == "444")
            {
                waitCore.Dispose();
                ICVApplication.AppLogger.Error(ResultCode.RecorderFAMountError.ToString());
                return ResultCode.RecorderFAMountError;
            }
            else if (response[0] != "200")
            {
                waitCore.Dispose();
                ICVApplication.AppLogger.Error(response[0]);
                return ResultCode.RecorderFormatFailed;
            }

            //Receive notification
            notifyRes = waitCore.WaitNotify(out notifyParam, 600, "*PCDoneFormat");
            waitCore.Dispose();
            if (ResultCode.Success != notifyRes)
            {
                ICVApplication.AppLogger.Error("Request_VSDoFormat - PCDoneFormat:{0}", notifyRes.ToString());
                return notifyRes;
            }
            if (2 > notifyParam.Length)
            {
                ICVApplication.AppLogger.Error(notifyParam.Length.ToString());
                return ResultCode.Unexpected;
            }
            if (notifyParam[1] == "200")
            {
                return ResultCode.Success;
            }

            if (notifyParam[1] == "440")
            {
                ICVApplication.AppLogger.Error(ResultCode.RecorderFormatMemoryFailed.ToString());
                return ResultCode.RecorderFormatMemoryFailed;
            }
            else if (notifyParam[1] == "441")
            {
                ICVApplication.AppLogger.Error(ResultCode.RecorderSlotCodeParameterError.ToString());
                return ResultCode.RecorderSlotCodeParameterError;
            }
            else
            {
                ICVApplication.AppLogger.Error(notifyParam[1]);
                return ResultCode.RecorderFormatFailed;
            }
        }

        /// <summary>
        /// The command to execute UISetBookmarkPC.
        /// </summary>
        /// <param name="client">Destination client from which to receive notification</param>
        /// <param name="request">request</param>
        /// <returns>
        /// (Success)     ResultCode.Success                The method succeeded
        /// (Error/Timeout)     ResultCode.Failed                 Data could not be sent due to a connection error.
        ///                     ResultCode.NotExistedNotifyData   The target software or hardware does not support this function.
        ///                     ResultCode.ResourcesUnavailable   The function could not be executed due to shortage of resources such as memory.
        ///                     ResultCode.SendNotifyFailed       Issued when the return value of the C#.NET Notify method is False.
        ///                     ResultCode.NotifySendingFailed    Issued when the target software running on the target hardware cannot respond.
        ///                     ResultCode.MissingParameter       A required parameter is null.
        ///                     ResultCode.Unexpected             An internal error occurred.
        /// </returns>

        public static ResultCode Request_UISetBookmarkPC(ClientType client, string[] request)
        {
            // Receiving is enabled before the request goes out, because the bookmark notification
            // may follow the reply at once.
            WaitNotifyCore waitCore = new WaitNotifyCore(RecorderNet._vpuNet, client);
            waitCore.EnableReceiveNotify(true);
            string[] response = RecorderNet._vpuNet.SendRequest(request);
            string[] notifyParam;
            ResultCode notifyRes;

            //UISetBookmarkPC
            if (null == response)
            {
                waitCore.Dispose();
                RecorderNet._vpuNet.Disconnect();
                ICVApplication.AppLogger.Error(ResultCode.SendRequestFailed.ToString());
                return ResultCode.SendRequestFailed;
            }
            else if (response[0] == "405")
            {
                waitCore.Dispose();
                ICVApplication.AppLogger.Error(ResultCode.MaxBookmarkReached.ToString());
                return ResultCode.MaxBookmarkReached;
            }
            else if (response[0] == "498")
            {
                waitCore.Dispose();
                ICVApplication.AppLogger.Error(ResultCode.BusyOrTransition.ToString());
                return ResultCode.BusyOrTransition;
            }
            else if (response[0] != "200")
            {
                waitCore.Dispose();
                ICVApplication.AppLogger.Error(response[0]);
                return ResultCode.Unexpected;
            }

            //EventMngd_PCEventX:{300/410}
            notifyRes = waitCore.WaitNotifyBM(out notifyParam, 30, request[2]);
            // A SendRequestFailed wait drops the connection but is not returned directly. It falls
            // through to the length check below, which returns Unexpected unless notifyParam holds
            // exactly 3 fields.
            if (ResultCode.SendRequestFailed == notifyRes)
            {
                RecorderNet._vpuNet.Disconnect();
            }
            waitCore.Dispose();
            // Exactly 3 fields are required, unlike the minimum-length checks used elsewhere. A
            // longer reply also returns Unexpected.
            if (null == notifyParam || 3 != notifyParam.Length)
            {
                ICVApplication.AppLogger.Error("notifyParam is null or !=3");
                return ResultCode.Unexpected;
            }
            else if (notifyParam[1] == "300")
            {
                return ResultCode.Success;
            }
            else if (notifyParam[1] == "400")
            {
                ICVApplication.AppLogger.Error(ResultCode.MissingParameter.ToString());
                return ResultCode.MissingParameter;
            }
            else if (notifyParam[1] == "404" || notifyParam[1] == "410")
            {
                ICVApplication.AppLogger.Error(notifyParam[1]);
                return ResultCode.BusyOrTransition;
            }
            else if (notifyParam[1] == "405")
            {
                ICVApplication.AppLogger.Error(ResultCode.MaxBookmarkReached.ToString());
                return ResultCode.MaxBookmarkReached;
            }
            else if (notifyParam[1] == "409")
            {
                ICVApplication.AppLogger.Error(ResultCode.MissBookmarkError.ToString());
                return ResultCode.MissBookmarkError;
            }
            else
            {
                ICVApplication.AppLogger.Error(notifyParam[1]);
                return ResultCode.Unexpected;
            }
        }

        /// <summary>
        /// The command to execute xxDeleteRecData.
        /// </summary>
        /// <param name="client">Destination client from which to receive notification</param>
        /// <param name="file">Channel ID of the data to be deleted, "*": all data.</param>
        /// <returns>
        /// (Success)     ResultCode.Success                  The method succeeded
        /// (Error/Timeout)     ResultCode.RecorderDeleteDataError  PCDeletedRecData was received with a status code indicating failure.
        ///                     ResultCode.RecorderBusyError        460 : Timeout - Failed to delete within 600 seconds from start of deletion processing
        ///                     ResultCode.RecorderKeepTimeShiftError  461 : Error - Data deletion failed
        ///                     ResultCode.Failed                   Data could not be sent due to a connection error.
        ///                     ResultCode.NotExistedNotifyData     The target hardware does not support this function.
        ///                     ResultCode.ResourcesUnavailable     The function could not be executed due to shortage of resources such as memory.
        ///                     ResultCode.Unexpected               An unexpected error occurred.
        /// </returns>
        public static ResultCode RequestV25_VSDeleteRecData(ClientType client, string file)
        {
            string[] response;
            ResultCode notifyRes;
            // This waitCore is also disposed by hand. Dispose is called on each early return and
            // right after the wait.
            WaitNotifyCore waitCore = new WaitNotifyCore(RecorderNet._vpuNet, client);
            waitCore.EnableReceiveNotify(true);

            //VSDeleteRecData: {200/400/421/460/461}
            response = RecorderNet._vpuNet.SendRequest("PIRequest", "VSDeleteRecData", file);
            if (null == response)
            {
                waitCore.Dispose();
                RecorderNet._vpuNet.Disconnect();
                ICVApplication.AppLogger.Error(ResultCode.SendRequestFailed.ToString());
                return ResultCode.SendRequestFailed;
            }
            // 460 and 461 are checked before the generic non-200 branch. Each keeps its own result
            // code, and 400 and 421 fall into RecorderDeleteDataError.
            if ("460" == response[0])
            {
                waitCore.Dispose();
                ICVApplication.AppLogger.Error(ResultCode.RecorderBusyError.ToString());
                return ResultCode.RecorderBusyError;
            }
            if ("461" == response[0])
            {
                waitCore.Dispose();
                ICVApplication.AppLogger.Error(ResultCode.RecorderKeepTimeShiftError.ToString());
                return ResultCode.RecorderKeepTimeShiftError;
            }
            if ("200" != response[0])
            {
                waitCore.Dispose();
                ICVApplication.AppLogger.Error(response[0]);
                return ResultCode.RecorderDeleteDataError;
            }

            //Delete received notification
            string[] notifyParam;

            notifyRes = waitCore.WaitNotify(out notifyParam, 600, "*PCDeletedRecData");
            waitCore.Dispose();
            if (ResultCode.Success != notifyRes)
            {
                ICVApplication.AppLogger.Error("RequestV25_VSDeleteRecData - PCDeletedRecData:{0}", notifyRes.ToString());
                return ResultCode.RecorderDeleteDataError;
            }
            // At least 3 fields are required here, although only index 1 is read. A 2-field
            // notification returns Unexpected even if it carries "300".
            if (3 > notifyParam.Length)
            {
                ICVApplication.AppLogger.Error(notifyParam.Length.ToString());
                return ResultCode.Unexpected;
            }
            // Only "300" is success in this form. "200" from the notification is treated as a
            // deletion error.
            if ("300" == notifyParam[1])
            {
                return ResultCode.Success;
            }
            if ("460" == notifyParam[1])
            {
                ICVApplication.AppLogger.Error(ResultCode.RecorderBusyError.ToString());
                return ResultCode.RecorderBusyError;
            }
            if ("461" == notifyParam[1])
            {
                ICVApplication.AppLogger.Error(ResultCode.RecorderKeepTimeShiftError.ToString());
                return ResultCode.RecorderKeepTimeShiftError;
            }
            ICVApplication.AppLogger.Error(notifyParam[1]);
            return ResultCode.RecorderDeleteDataError;
        }

        /// <summary>
        /// The command to execute VSDoFormat.
        /// </summary>
        /// <param name="client">Destination client from which to receive notification</param>
        /// <param name="slot">A slot to format. If the value is null, no slot value is assigned to the Request PIRequest VSDoFormat command.</param>
        /// <param name="quick">If it is true, a quick formatting is performed. If it is false, a full formatting is performed.</param>
        /// <param name="timeoutSec">Event wait timeout second</param>
        /// <returns>
        /// (Success)     ResultCode.Success                        The method succeeded
        /// (Error/Timeout)     ResultCode.Failed                         Data could not be sent due to a connection error.
        ///                     ResultCode.NotExistedNotifyData           The target software or hardware does not support this function.
        ///                     ResultCode.ResourcesUnavailable           The function could not be executed due to shortage of resources such as memory.
        ///                     ResultCode.RecorderFormatMemoryFailed    440 : Failed to read the USB external storage device
        ///                     ResultCode.RecorderSlotCodeParameterError    441 : The contents of the first argument (folder name for saving) are invalid.
        ///                     ResultCode.RecorderFormatTypeParameterError  442 : The contents of the second argument (DEL) are invalid.
        ///                     ResultCode.RecorderUSBCardIsRecordingError  443 : Cannot be executed because a USB external storage device is recording
        ///                     ResultCode.RecorderFAMountError          444 : Failed to access the USB external storage device
        ///                     ResultCode.RecorderFormatFailed          Any other failure
        ///                     ResultCode.Unexpected                     An unexpected error occurred.
        /// </returns>
        public static ResultCode RequestV25_VSDoFormat(ClientType client, string slot, bool quick, int? timeoutSec)
        {
            // Receiving is enabled before any of the four request forms is sent.
            WaitNotifyCore waitCore = new WaitNotifyCore(RecorderNet._vpuNet, client);
            waitCore.EnableReceiveNotify(true);

            // "pw" is added only for a full format (quick == false). A quick format sends no such
            // argument. The slot, when given, always goes last.
            string arg2 = "pw";

            string[] response = null;
            // Four request forms result. With slot "A", a quick format sends (VSDoFormat, A) and a
            // full format sends (VSDoFormat, pw, A). With a null or empty slot, a quick format
            // sends (VSDoFormat) and a full format sends (VSDoFormat, pw).
            if (!string.IsNullOrEmpty(slot))
            {
                if (quick)
                    response = RecorderNet._vpuNet.SendRequest("PIRequest", "VSDoFormat", slot);
                else
                    response = RecorderNet._vpuNet.SendRequest("PIRequest", "VSDoFormat", arg2, slot);
            }
            else
            {
                if (quick)
                    response = RecorderNet._vpuNet.SendRequest("PIRequest", "VSDoFormat");
                else
                    response = RecorderNet._vpuNet.SendRequest("PIRequest", "VSDoFormat", arg2);
            }

            //VSDoFormat
            if (null == response)
            {
                waitCore.Dispose();
                RecorderNet._vpuNet.Disconnect();
                // A null reply from the request also closes the connection, so the caller must
                // reconnect before sending the next command.
                ICVApplication.AppLogger.Error(ResultCode.SendRequestFailed.ToString());
                return ResultCode.SendRequestFailed;
            }
            if ("440" == response[0])
            {
                waitCore.Dispose();
                ICVApplication.AppLogger.Error(ResultCode.RecorderFormatMemoryFailed.ToString());
                return ResultCode.RecorderFormatMemoryFailed;
            }
            if ("441" == response[0])
            {
                waitCore.Dispose();
                ICVApplication.AppLogger.Error(ResultCode.RecorderSlotCodeParameterError.ToString());
                return ResultCode.RecorderSlotCodeParameterError;
            }
            if ("442" == response[0])
            {
                waitCore.Dispose();
                ICVApplication.AppLogger.Error(ResultCode.RecorderFormatTypeParameterError.ToString());
                return ResultCode.RecorderFormatTypeParameterError;
            }
            if ("443" == response[0])
            {
                waitCore.Dispose();
                ICVApplication.AppLogger.Error(ResultCode.RecorderUSBCardIsRecordingError.ToString());
                return ResultCode.RecorderUSBCardIsRecordingError;
            }
            if ("444" == response[0])
            {
                waitCore.Dispose();
                ICVApplication.AppLogger.Error(ResultCode.RecorderFAMountError.ToString());
                return ResultCode.RecorderFAMountError;
            }
            if ("200" != response[0])
            {
                waitCore.Dispose();
                ICVApplication.AppLogger.Error(response[0]);
                return ResultCode.RecorderFormatFailed;
            }

            //Receive notification
            string[] notifyParam;
            ResultCode notifyRes;
            // A null timeoutSec falls back to 600, the same wait used by the other format methods.
            // A value of 0 is passed through as given and is not treated as null.
            if (timeoutSec == null)
            {
                notifyRes = waitCore.WaitNotify(out notifyParam, 600, "*PCDoneFormat");
            }
            else
            {
                notifyRes = waitCore.WaitNotify(out notifyParam, timeoutSec.Value, "*PCDoneFormat");
            }
            waitCore.Dispose();
            if (ResultCode.Success != notifyRes)
            {
                ICVApplication.AppLogger.Error("RequestV25_VSDoFormat - PCDoneFormat:{0}", notifyRes.ToString());
                return notifyRes;
            }
            if (2 > notifyParam.Length)
            {
                ICVApplication.AppLogger.Error(notifyParam.Length.ToString());
                return ResultCode.Unexpected;
            }
            // In the completion notification, 200 means success, and 440 to 443 each have their
            // own code. 444 and every other status fall to RecorderFormatFailed.
            if ("200" == notifyParam[1])
            {
                return ResultCode.Success;
            }
            if ("440" == notifyParam[1])
            {
                ICVApplication.AppLogger.Error(ResultCode.RecorderFormatMemoryFailed.ToString());
                return ResultCode.RecorderFormatMemoryFailed;
            }
            if ("441" == notifyParam[1])
            {
                ICVApplication.AppLogger.Error(ResultCode.RecorderSlotCodeParameterError.ToString());
                return ResultCode.RecorderSlotCodeParameterError;
            }
            if ("442" == notifyParam[1])
            {
                waitCore.Dispose();
                ICVApplication.AppLogger.Error(ResultCode.RecorderFormatTypeParameterError.ToString());
                return ResultCode.RecorderFormatTypeParameterError;
            }
            if ("443" == notifyParam[1])
            {
                waitCore.Dispose();
                ICVApplication.AppLogger.Error(ResultCode.RecorderUSBCardIsRecordingError.ToString());
                return ResultCode.RecorderUSBCardIsRecordingError;
            }
            ICVApplication.AppLogger.Error(notifyParam[1]);
            return ResultCode.RecorderFormatFailed;
        }
    }
}
