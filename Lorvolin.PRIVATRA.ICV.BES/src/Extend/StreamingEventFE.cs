/*
 * Handles events from an FE streaming unit. EventProcess checks the Active flag under the base
 * lock, then passes each event to one handler. Registration and unregistration write the unit's
 * hardware record to the database as a FrontEndStream machine, and keep
 * StreamingServer.FEEncryptRequiredList in step, keyed by the sender's IP address. A close request
 * ends the target through FinishTarget, and recording-state changes go to ChgRecordingState.
 * Exceptions are logged, either in the handler or in EventProcess, and never reach the caller.
 */
using System;
using System.Collections.Generic;

using Lorvolin.PRIVATRA.ICV.BES.Local;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    internal partial class StreamingServer : BesDisposable, IStreamingServer
    {
        protected partial class StreamingEventFE : StreamingEventBase
        {
            /// <summary>
            /// FE-specific settings passed in at construction; the shared Parameter goes to the
            /// base class separately.
            /// </summary>
            private ParameterFE configFE;

            public StreamingEventFE(ParameterFE param, Parameter paramBase)
                : base(paramBase)
            {
                this.configFE = param;
            }

            /// <summary>
            /// Accepts any event type whose numeric value is 300 to 305 inclusive, so 302 is
            /// accepted and 306 is not. EventProcess handles only the four types in its switch, and
            /// any other accepted type reaches its default branch and throws.
            /// </summary>
            public override bool IsSupport(EventHandlerArgs.EventType type)
            {
                if (300 <= (int)type && (int)type <= 305)
                {
                    return true;
                }
                return false;
            }

            public override bool EventProcess(object sender, EventHandlerArgs e)
            {
                ErrorID.BesErrorID ret = ErrorID.BesErrorID.ErrorGenericElse;
                try
                {
                    // objLock is held for the whole dispatch, including the database work, so
                    // other code that locks objLock waits until the handler returns.
                    lock (this.objLock)
                    {
                        if (false == this.Active)
                        {
                            return false;
                        }
						switch(e.config.type) {
							case EventHandlerArgs.EventType.FE_RegistTargetToDB:
								RegisterTargetToDB(sender, e);
								break;
							case EventHandlerArgs.EventType.FE_UnRegistTargetToDB:
								UnRegisterTargetToDB(sender, e);
								break;
							case EventHandlerArgs.EventType.FE_ChangeState:
                                ChangeState(sender, e);
								break;
                            case EventHandlerArgs.EventType.FE_ChangeRecordingState:
                                ChgRecordingState(sender, e);
                                break;
							default:
								// The exception is caught below, logged, and turned into a false
								// result.
								throw new Exception("Unknown event.");
                        }
                    }
                    return ErrorID.BesErrorUtl.IsSuccess(ret);
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList(new string[] { "<RES>BESStreamingServer.Streaming.Exception", ex.Message }), false);
                    return false;
                }
            }

            /// <summary>
            /// FEの状態変化通知. The FE sends ReqClose when it ends the live streaming; the target is
            /// then finished as for a close request from the unit, and its viewers are told.
            /// </summary>
            protected void ChangeState(object sender, EventHandlerArgs e)
            {
                NETWORK.Base.StreamingNotifyFE notify = (NETWORK.Base.StreamingNotifyFE)e.config.param;
                if (NETWORK.Base.StreamingCmndTypeFE.ReqClose == notify.config.type)
                {
                    FinishTarget(e, ErrorID.BesErrorID.ErrorStreamingReqClose, true, false);
                }
            }

            protected void RegisterTargetToDB(object sender, EventHandlerArgs e)
            {
                try
                {
                    // The payload must be a RegistStreamingFE, and a wrong type or a missing
                    // hardware info value throws and is logged below. HardwareInfo is a value
                    // type, so the address is written into a local copy taken from the payload.
                    NETWORK.Base.RegistStreamingFE param = (NETWORK.Base.RegistStreamingFE)e.config.param;
                    NETWORK.Base.HardwareInfo info = param.config.info.config.hdInfo.Value;
                    info.ipaddress = e.config.ipaddress;
                    DBHardwareManager dbHard = new DBHardwareManager(Base.MachineType.FrontEndStream, Base.SoftwareID.Nothing, info, null);
                    dbHard.RegistHardwareInfo( null, true);
                    // The encryption flag is recorded only after the database registration has
                    // succeeded; if this Add throws, the database record stays and the exception
                    // is only logged.
                    StreamingServer.FEEncryptRequiredList.Add(info.ipaddress, e.config.encrypt.Value);
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList(new string[] { "<RES>BESStreamingServer.Streaming.Exception", ex.Message }), false);
                }
            }
            protected void UnRegisterTargetToDB(object sender, EventHandlerArgs e)
            {
                try
                {
                    NETWORK.Base.UnRegistStreamingFE param = (NETWORK.Base.UnRegistStreamingFE)e.config.param;
                    NETWORK.Base.HardwareInfo info = param.config.info.config.hdInfo.Value;
                    info.ipaddress = e.config.ipaddress;
                    DBHardwareManager dbHard = new DBHardwareManager(Base.MachineType.FrontEndStream, Base.SoftwareID.Nothing, info, null);
                    dbHard.UnRegistHardwareInfo();
                    // Removal follows the database unregistration, so a failed unregistration
                    // leaves the address in the list.
                    StreamingServer.FEEncryptRequiredList.Remove(info.ipaddress);
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList(new string[] { "<RES>BESStreamingServer.Streaming.Exception", ex.Message }), false);
                }
            }
        }
    }
}
