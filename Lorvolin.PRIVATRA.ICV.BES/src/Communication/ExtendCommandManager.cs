/*
 * Sends an extended command request to the matching call on a VpuControlInterfaceClient, chosen by
 * the request's Id read as an ExtendCommandType. Most types go through ExtendCommand and return
 * its VpuControlResult. The two ACC-off upload types raise PowerOffChageStateActionEvent and
 * return null, and GetOfficerInfo returns a two-element array. Any exception, including the one
 * thrown for an unlisted type, is caught and returned as ResultCode.ERR_BADSTATE.
 */
namespace Lorvolin.PRIVATRA.ICV.BES.Communication
{
    using System;
    using Lorvolin.PRIVATRA.ICV.FESDK;
    using Lorvolin.PRIVATRA.ICV.UpAgentInterface;
    using Lorvolin.PRIVATRA.ICV.UpAgentInterface.Data.Request;
    using Lorvolin.PRIVATRA.ICV.UpAgentInterface.Data.Response;

    public class ExtendCommandManager
    {
        /// <summary>
        /// The runtime type of the result depends on the command, so callers must check it before
        /// casting. For example, an Id of EndAutoUpload gives
        /// ExtendCommand(param).VpuControlResult, while an Id of StartUploadReqAccOff gives null.
        /// </summary>
        public object DivideExtendCommand(VpuControlInterfaceClient _client, ExtendCommandRequest param)
        {
            object result = null;
            try
            {
                // The cast to the enum never fails, so an id with no member below still reaches
                // the final else.
                ExtendCommandType type = (ExtendCommandType)param.Id;
                if (ExtendCommandType.StartAutoUpload == type)
                {
                    result = _client.ExtendCommand(param).VpuControlResult;
                    return result;
                }
                if (ExtendCommandType.EndAutoUpload == type)
                {
                    result = _client.ExtendCommand(param).VpuControlResult;
                }
                else
                {
                    if (ExtendCommandType.CompleteManualUpload == type)
                    {
                        result = _client.ExtendCommand(param).VpuControlResult;
                        return result;
                    }
                    if (ExtendCommandType.StartUploadReqAccOff == type)
                    {
                        // Neither ACC-off branch assigns result, so it stays null and null is
                        // returned.
                        _client.PowerOffChageStateActionEvent(param);
                    }
                    else if (ExtendCommandType.EndUploadReqAccOff == type)
                    {
                        _client.PowerOffChageStateActionEvent(param);
                    }
                    else if (ExtendCommandType.UpdateConfigFile == type)
                    {
                        result = _client.ExtendCommand(param).VpuControlResult;
                    }
                    else
                    {
                        if (ExtendCommandType.GetOfficerInfo == type)
                        {
                            GetOfficerInfoResponse response = _client.GetOfficeInfo(param);
                            // Index 0 holds the control result and index 1 holds the officer info.
                            result = new object[] { response.VpuControlResult, response.Info };
                            return result;
                        }
                        if (ExtendCommandType.StopImportingJoin == type)
                        {
                            result = _client.ExtendCommand(param).VpuControlResult;
                        }
                        else if (ExtendCommandType.StartRemoteUpdate == type)
                        {
                            result = _client.ExtendCommand(param).VpuControlResult;
                        }
                        else if (ExtendCommandType.FinishRemoteUpdate == type)
                        {
                            result = _client.ExtendCommand(param).VpuControlResult;
                        }
                        else
                        {
                            // This is caught just below, so an unlisted id yields ERR_BADSTATE
                            // rather than an exception.
                            throw new Exception("Unknown command");
                        }
                    }
                }
            }
            catch (Exception)
            {
                // The same path runs when param or _client is null or a client call throws. The
                // exception is discarded and any result already set is replaced.
                return (result = ResultCode.ERR_BADSTATE);
            }
            return result;
        }
    }
}
