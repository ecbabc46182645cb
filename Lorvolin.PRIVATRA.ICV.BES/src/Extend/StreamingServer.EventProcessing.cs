/*
 * Routes streaming events to the handler objects that process them, and tears those handlers down
 * again. StrmEventHandler receives each event, can log its start and finish, and passes it to the
 * StreamingEvent held in eventProc. StreamingEvent asks its common, VPU and FE handlers, in that
 * order, whether they support the event type and runs the first one that does. All handlers share
 * the object list, target list, open/finish process, transfer and timer objects given at
 * construction. The common handler runs its events under a lock and checks an Active flag, so
 * Stop, which disposes eventProc first, lets a running common event finish and makes later events
 * return false.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Timers;
using System.Collections.Generic;
using Lorvolin.PRIVATRA.ICV.BES;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;

using System.Linq;


namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    #region StreamingServer class

    /// <summary>
    /// Streaming server class.
    /// </summary>
    internal partial class StreamingServer : BesDisposable, IStreamingServer
    {
        #region Private class

        /// <summary>
        /// All streaming object class.
        /// </summary>
        protected partial class StreamingServerObject
        {
            /// <summary>
            /// Parameter.
            /// </summary>
            public struct Parameter
            {
                public Int32 ctrlPort;
                public Int32 strmAudioDataPort;
                public Int32 strmAudioDataPortMax;
                public Int32 strmVideoDataPort;
                public Int32 strmVideoDataPortMax;
                public Int32 strmCommandForFE;
                public Int32 keepAliveGuestInterval;
                public Int32 keepAliveTargetInterval;
                public Int32 chkKeepAliveInterval;
                public Int32 strmMetaDataPort;
                public Int32 strmMetaDataPortMax;
                public Int32 vpuConnectPort;
            };


            /// <summary>
            /// Shutdown server.
            /// </summary>
            /// <returns>BesErrorID</returns>
            public BesErrorID Stop()
            {
                // Shuts down in a fixed order. eventProc goes first, so no event is dispatched
                // while the helpers it uses are being stopped. Then come the receiver, the timer,
                // the open/finish process, the transfer object and the object list, and last the
                // static free process in TransferDataBase. Each field is set to null after
                // release, so a second Stop call skips whatever is already gone.
                try
                {


                    if (eventProc != null)
                    {
                        // Disposing marks each handler inactive. The Active setter takes the
                        // handler lock, so this waits for a common-handler event that is already
                        // being dispatched to finish.
                        eventProc.Dispose();
                        // With eventProc null, StrmEventHandler refuses further events with false
                        // instead of reaching helpers that are being stopped.
                        eventProc = null;
                    }

                    if (cmdRecieve != null)
                    {
                        cmdRecieve.Stop();
                        cmdRecieve = null;
                    }

                    if (timerProc != null)
                    {
                        timerProc.Stop();
                        timerProc = null;
                    }

                    if (openfinishList != null)
                    {
                        openfinishList.Stop();
                        openfinishList = null;
                    }

                    if (transferData != null)
                    {
                        transferData.Dispose();
                        transferData = null;
                    }

                    if (targetList != null)
                    {
                        // The target list is only released here; neither Stop nor Dispose is
                        // called on it.
                        targetList = null;
                    }

                    if (objList != null)
                    {
                        objList.Dispose();
                        objList = null;
                    }


                    TransferDataBase.StopFreeProcess();

                    return BesErrorID.ErrorSuccess;

                }
                catch (Exception e)
                {
                    // If a step throws, the fields after it keep their values and ErrorGenericElse
                    // is returned. A later Stop call continues with whatever is still non-null.
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", e.Message), false);
                    return BesErrorID.ErrorGenericElse;
                }
            }

            /// <summary>
            /// Event handler for Streaming.
            /// </summary>
            /// <param name="sender">Sender.</param>
            /// <param name="e">EventHandler</param>
            /// <returns></returns>
            protected bool StrmEventHandler(Object sender, EventHandlerArgs e)
            {
                // Entry point for every streaming event. It returns the handler's success flag, or
                // false when the server is stopped or anything throws. The finish log in the
                // finally block is written on every path, including the early return when
                // eventProc is null.
                try
                {

                    if (e.config.outLog)
                    {
                        BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringFormat("<RES>BESStreamingServer.Streaming.StartEvent", e.config.ipaddress, e.config.type.ToString()), true);
                    }

                    if (eventProc == null)
                    {
                        return false;
                    }

                    return eventProc.EventProcess(sender, e);
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
                    return false;
                }
                finally
                {
                    if (e.config.outLog)
                    {
                        BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringFormat("<RES>BESStreamingServer.Streaming.FinishEvent", e.config.ipaddress, e.config.type.ToString()), true);
                    }
                }
            }

        };


        /// <summary>
        /// Streaming event class.
        /// </summary>
        protected class StreamingEvent : IDisposable
        {
            /// <summary>
            /// COnstruct.
            /// </summary>
            /// <param name="param"></param>
            public StreamingEvent(Parameter param)
            {

                // Splits the one parameter block into two parts. The base part holds the shared
                // references every handler needs; the COM part holds the port and keep-alive
                // values that only the common handler uses. The VPU and FE parameter blocks keep
                // their default values.
                StreamingEventBase.Parameter pBase = new StreamingEventBase.Parameter();
                pBase.vpuConnectPort = param.vpuConnectPort;
                pBase.objList = param.objList;
                pBase.openfinishList = param.openfinishList;
                pBase.targetList = param.targetList;
                pBase.transferData = param.transferData;
                pBase.timerProc = param.timerProc;
                pBase.handler = param.handler;

                StreamingEventCommon.ParameterCOM com = new StreamingEventCommon.ParameterCOM();
                com.ctrlPort = param.ctrlPort;
                com.strmCommandForFE = param.strmCommandForFE;
                com.keepAliveGuestInterval = param.keepAliveGuestInterval;
                com.keepAliveTargetInterval = param.keepAliveTargetInterval;
                com.chkKeepAliveInterval = param.chkKeepAliveInterval;


                StreamingEventVPU.ParameterVPU vpu = new StreamingEventVPU.ParameterVPU();


                StreamingEventFE.ParameterFE fe = new StreamingEventFE.ParameterFE();




                // Each handler receives its own copy of pBase, but the reference-typed members in
                // it point to the same instances. A list changed by one handler is therefore seen
                // by the others.
                this.evCom = new StreamingEventCommon(com, pBase);
                this.evVPU = new StreamingEventVPU(vpu, pBase);
                this.evFE = new StreamingEventFE(fe, pBase);
            }

            /// <summary>
            /// Create for dispose.
            /// </summary>
            public void Dispose()
            {
                // Each handler is deactivated before its reference is dropped. A common-handler
                // RegistGuest wait loop sees Active false at its next 500 ms check and returns
                // false.
                try
                {
                    if (this.evCom != null)
                    {
                        this.evCom.Active = false;
                        this.evCom = null;
                    }

                    if (this.evVPU != null)
                    {
                        this.evVPU.Active = false;
                        this.evVPU = null;
                    }

                    if (this.evFE != null)
                    {
                        this.evFE.Active = false;
                        this.evFE = null;
                    }
                }
                catch (Exception e)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", e.Message), false);
                }
            }

            /// <summary>
            /// Event process.
            /// </summary>
            /// <param name="sender">Sender.</param>
            /// <param name="e">EventHandler</param>
            /// <returns>Success: true/ Other: false</returns>
            public bool EventProcess(Object sender, EventHandlerArgs e)
            {
                try
                {

                    // Handlers are asked in a fixed order and the first one that claims the type
                    // wins. A type supported by more than one handler always goes to the earlier
                    // one. A type that no handler supports reaches the throw below and ends as a
                    // logged false.
                    if (this.evCom.IsSupport(e.config.type))
                    {
                        return this.evCom.EventProcess(sender, e);
                    }
                    else if (this.evVPU.IsSupport(e.config.type))
                    {
                        return this.evVPU.EventProcess(sender, e);
                    }
                    else if (this.evFE.IsSupport(e.config.type))
                    {
                        return this.evFE.EventProcess(sender, e);
                    }
                    else
                    {
                        throw new Exception("Not support event.");
                    }
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
                    return false;
                }
            }

            /// <summary>
            /// Parameter.
            /// </summary>
            public struct Parameter
            {
                public Int32 ctrlPort;
                public Int32 strmCommandForFE;
                public Int32 keepAliveGuestInterval;
                public Int32 keepAliveTargetInterval;
                public Int32 chkKeepAliveInterval;
                public String evVersion;
                public Int32 vpuConnectPort;


                #region Inside the object

                /// <summary>
                /// Streaming object list.
                /// </summary>
                public StreamingObjectList objList;

                /// <summary>
                /// Process list at connection. 
                /// </summary>
                public OpenFinishProcess openfinishList;

                /// <summary>
                /// Target information list.
                /// </summary>
                public TargetList targetList;

                /// <summary>
                /// Data transfer class.
                /// </summary>
                public TransferStreamingData transferData;



                /// <summary>
                /// Keep alive monitoring process class.
                /// </summary>
                public TimerProcess timerProc;

                /// <summary>
                /// Event process handler.
                /// </summary>
                public EventHandler handler;

                #endregion
            }

            /// <summary>
            /// Common event process.
            /// </summary>
            protected StreamingEventCommon evCom;

            /// <summary>
            /// VPU event process.
            /// </summary>
            protected StreamingEventVPU evVPU;

            /// <summary>
            /// FE event process.
            /// </summary>
            protected StreamingEventFE evFE;
        }

        /// <summary>
        /// Event process BASE.
        /// </summary>
        protected class StreamingEventBase
        {
            /// <summary>
            /// Event process.
            /// Active flag.
            /// true = Action(Oparation on).
            /// false = Inaction(Oparation off).
            /// </summary>
            public bool Active
            {
                // Read without the lock; only writes are serialised.
                get { return this.active; }
                // Taking objLock makes the write wait for any dispatch that holds the same lock in
                // a derived handler. Once the setter returns, no such dispatch is still running
                // with the old value.
                set { lock (this.objLock) { this.active = value; } }
            }
            /// <summary>
            /// Handlers start active; only the Active setter changes this.
            /// </summary>
            protected bool active = true;

            /// <summary>
            /// Lock object.
            /// </summary>
            protected Object objLock = new Object();

            /// <summary>
            /// Parameter
            /// </summary>
            public struct Parameter
            {
                public Int32 vpuConnectPort;

                public StreamingObjectList objList;

                public OpenFinishProcess openfinishList;

                public TargetList targetList;

                public TransferStreamingData transferData;

                public TimerProcess timerProc;

                public EventHandler handler;
            }

            /// <summary>
            /// Construct.
            /// </summary>
            /// <param name="param">Parameter.</param>
            public StreamingEventBase(Parameter param)
            {
                // Stored by value; its reference-typed members still point to the shared
                // instances.
                this.config = param;
            }

            /// <summary>
            /// Event support judgement.
            /// </summary>
            /// <param name="type">Event type.</param>
            /// <returns>true = Support.</returns>
            public virtual bool IsSupport(EventHandlerArgs.EventType type)
            {
                // The base default claims no event type; derived handlers override it to select
                // the types they handle.
                return false;
            }

            /// <summary>
            /// Event process.
            /// </summary>
            /// <param name="sender">Sender</param>
            /// <param name="e">Event.</param>
            /// <returns>Success: true/ Other: false</returns>
            public virtual bool EventProcess(Object sender, EventHandlerArgs e)
            {
                return false;
            }

            /// <summary>
            /// Intrinsic processing parameter.
            /// </summary>
            protected Parameter config;

            /// <summary>
            /// Command process main.
            /// </summary>
            /// <param name="strm">StreamingObjectBase.</param>
            /// <param name="command">StreamingCommand.</param>
            /// <returns>BesErrorID</returns>
            protected BesErrorID CommandProcMain(StreamingObjectBase strm, StreamingCommand command, out object sendobj)
            {
                // sendobj is cleared first, so the caller sees null when strm.Command throws
                // before it assigns a value.
                sendobj = null;
                var result = BesErrorID.ErrorSuccess;

                try
                {
                    // Assigning inside the condition keeps the command's own error code. The throw
                    // then sends the failure through the single logging path in the catch.
                    if (!(result = strm.Command(command.config.type, command.config.cmdParam, out sendobj)).IsSuccess())
                    {
                        throw new Exception("Failed command. / " + command.config.type.ToString());
                    }

                    return result;
                }
                catch (Exception e)
                {

                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", e.Message), false);

                    // A success code here means strm.Command threw before returning a code, so a
                    // generic streaming error is substituted. A failing code returned by the
                    // command passes through unchanged.
                    if (result.IsSuccess())
                    {
                        result = BesErrorID.ErrorStreamingError;
                    }

                    return result;
                }
            }

            /// <summary>
            /// Unregist target process main.
            /// </summary>
            /// <param name="strm">StreamingObjectBase.</param>
            /// <param name="ipaddress">Target IP address.</param>
            /// <param name="stop">Stop streaming object.</param>
            /// <param name="err">Error reason.</param>
            /// <returns>BesErrorID</returns>
            protected BesErrorID UnRegistTargetMain(StreamingObjectBase strm, string ipaddress, bool stop, BesErrorID? err)
            {
                // Removes the target from each registry in turn: object list, optionally the
                // streaming object itself, target list (with the reason err), transfer process and
                // timer process. A failing step is logged and the next step still runs. The result
                // is therefore success even if some removals failed; only an exception yields
                // ErrorGenericElse.
                try
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringFormat("<RES>BESStreamingServer.Streaming.StartUnRegistTarget", ipaddress), true);

                    if (!config.objList.RemoveObject(ipaddress).IsSuccess())
                    {
                        BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", "Cannot remove object."), false);
                    }

                    // When stop is false, Stop is not called on the streaming object and only the
                    // registrations are removed.
                    if (stop && !strm.Stop().IsSuccess())
                    {
                        BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", "Cannot stop streaming object."), false);
                    }

                    if (!config.targetList.RemoveTarget(ipaddress, err).IsSuccess())
                    {
                        BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", "Cannot remove target information."), false);
                    }

                    if (!this.config.transferData.RemoveTarget(ipaddress).IsSuccess())
                    {
                        BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", "Cannot remove target information for transfer process."), false);
                    }

                    if (!this.config.timerProc.RemoveTarget(ipaddress).IsSuccess())
                    {
                        BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", "Cannot remove target information for timer process."), false);
                    }

                    return BesErrorID.ErrorSuccess;
                }
                catch
                {
                    return BesErrorID.ErrorGenericElse;
                }
                finally
                {
                    // Written on the success and the exception path alike.
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringFormat("<RES>BESStreamingServer.Streaming.FinishUnRegistTarget", ipaddress), true);
                }
            }
        }

        /// <summary>
        /// Event process for Common.
        /// </summary>
        protected partial class StreamingEventCommon : StreamingEventBase
        {
            /// <summary>
            /// Parameter.
            /// </summary>
            public struct ParameterCOM
            {
                public Int32 ctrlPort;
                public Int32 strmCommandForFE;
                public Int32 keepAliveGuestInterval;
                public Int32 keepAliveTargetInterval;
                public Int32 chkKeepAliveInterval;
            }
            /// <summary>
            /// Port and keep-alive settings for this handler. RegistTarget reads
            /// keepAliveGuestInterval and chkKeepAliveInterval from here when it builds open
            /// results.
            /// </summary>
            ParameterCOM configCOM;

            /// <summary>
            /// Structure.
            /// </summary>
            /// <param name="param"></param>
            /// <param name="paramBase"></param>
            public StreamingEventCommon(ParameterCOM param, StreamingEventBase.Parameter paramBase)
                : base(paramBase)
            {
                this.configCOM = param;
            }

            /// <summary>
            /// Event support judgement.
            /// </summary>
            /// <param name="type">Event type.</param>
            /// <returns>true = Support.</returns>
            public override bool IsSupport(EventHandlerArgs.EventType type)
            {
                // This relies on the declared order of EventType. Every value from
                // RegistTarget through TransferBusy is routed to this handler, so a
                // new event type added inside that range is claimed here before the VPU and FE
                // handlers are asked.
                if (EventHandlerArgs.EventType.RegistTarget <= type && type <= EventHandlerArgs.EventType.TransferBusy)
                {
                    return true;
                }

                return false;
            }

            /// <summary>
            /// Event process.
            /// </summary>
            /// <param name="sender">Sender.</param>
            /// <param name="e">Event info.</param>
            /// <returns>Success: true/ Other: false</returns>
            public override bool EventProcess(object sender, EventHandlerArgs e)
            {
                // Starts as a failure code; the branch that runs overwrites it, and the returned
                // flag comes from that branch.
                var result = BesErrorID.ErrorGenericElse;

                try
                {
                    // For a guest registration whose target is already listed, the wait for the
                    // target's connection happens before objLock is taken. Waiting here does not
                    // hold the lock that every other event of this handler needs, including the
                    // target's own registration.
                    if (e.config.type == EventHandlerArgs.EventType.RegistGuest)
                    {

                        OpenStreaming openparam = (OpenStreaming)e.config.param;

                        if (this.config.targetList.Contains(openparam.config.host))
                        {
                            TargetElement target = this.config.targetList.GetTarget(openparam.config.host);
                            // Polls every 500 ms until the target reports Connected, leaves the
                            // list (GetTarget returns null), or the handler is deactivated. A host
                            // that is not in the list skips the wait entirely.
                            while (target != null && !target.Connected)
                            {
                                Thread.Sleep(500);
                                if (!this.Active)
                                {
                                    return false;
                                }
                                target = this.config.targetList.GetTarget(openparam.config.host);
                            }
                        }
                    }

                    // Events of this handler run one at a time under objLock. Active is checked
                    // again inside the lock because Dispose may have run while the RegistGuest
                    // loop waited or while this thread waited for the lock.
                    lock (this.objLock)
                    {
                        if (!this.Active)
                        {
                            return false;
                        }

                        if (EventHandlerArgs.EventType.RegistTarget == e.config.type)
                        {
                            result = this.RegistTarget((StreamingObjectBase)sender, e);
                        }
                        else if (EventHandlerArgs.EventType.UnRegistTarget == e.config.type)
                        {
                            result = this.UnRegistTarget((StreamingObjectBase)sender, e, BesErrorID.ErrorSuccess);
                        }
                        else if (EventHandlerArgs.EventType.RegistGuest == e.config.type)
                        {
                            result = this.RegisterGuest((ITcpCom)sender, (OpenStreaming)e.config.param);
                        }
                        else if (EventHandlerArgs.EventType.UnRegistGuest == e.config.type)
                        {
                            result = this.UnRegisterGuest((ITcpCom)sender, (CloseStreaming)e.config.param, true, BesErrorID.ErrorSuccess);
                        }
                        else if (EventHandlerArgs.EventType.Command == e.config.type)
                        {
                            // ************************************************
                            // Common Command
                            // ************************************************
                            StrmVideoChannel nowVCh = this.GetNowVideoChannelName(e);
                            object sendobj = null;
                            // nowVCh is taken before the command runs, so the log records the
                            // channel that was in effect when the command arrived.
                            result = this.CommandProcess((ITcpCom)sender, e, out sendobj);
                            // GetOfficerInfo output is stored on the host's target entry, where
                            // CommandProcessLogOutput reads it for that host's later operation
                            // logs. This store runs whatever the command result was.
                            if (((StreamingCommand)e.config.param).config.type == StreamingCmndType.GetOfficerInfo)
                            {
                                var host = ((StreamingCommand)e.config.param).config.host;
                                this.config.targetList.GetTarget(host).officerInfoForStreamingLog = new OfficerInfoForStreamingLog(sendobj);
                            }
                            this.CommandProcessLogOutput(nowVCh, e, result);
                        }
                        else if (EventHandlerArgs.EventType.InitSettingComplete == e.config.type)
                        {
                            result = this.InitSettingComplete((StreamingObjectBase)sender, e);
                        }
                        else if (EventHandlerArgs.EventType.KeepAliveGuest == e.config.type)
                        {
                            result = this.KeepAliveGuest((ITcpCom)sender, e);
                        }
                        else if (EventHandlerArgs.EventType.KeepAliveGuestTimeOut == e.config.type)
                        {
                            result = this.KeepAliveGuestTimeOut(sender, e);
                        }
                        else if (EventHandlerArgs.EventType.KeepAliveTarget == e.config.type)
                        {
                            result = this.KeepAliveTarget((ITcpCom)sender, e);
                        }
                        else if (EventHandlerArgs.EventType.KeepAliveTargetTimeOut == e.config.type)
                        {
                            result = this.KeepAliveTargetTimeOut(sender, e);
                        }
                        else if (EventHandlerArgs.EventType.ReConnectTarget == e.config.type)
                        {
                            // A reconnect takes the same registration path. RegistTarget tells the
                            // two apart only by the event type, when it sets the reconnect flag in
                            // the open results.
                            result = this.RegistTarget((StreamingObjectBase)sender, e);
                        }
                        else if (EventHandlerArgs.EventType.TransferBusy == e.config.type)
                        {
                            result = this.TransferBusy(sender, e);
                        }
                        else
                        {
                            // Reachable only if the EventType enum gains a value inside the
                            // RegistTarget to TransferBusy range without a matching branch here.
                            throw new Exception("Unknown event.");
                        }
                    }
                    return result.IsSuccess();
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
                    return false;
                }
            }

            private StrmVideoChannel GetNowVideoChannelName(EventHandlerArgs e)
            {
                // Returns Nothing for any event other than Command. For a command it reads the
                // host's current channel from the target list.
                if (e == null || e.config.type != EventHandlerArgs.EventType.Command) { return StrmVideoChannel.Nothing; }

                StreamingCommand.Parameter paramCMD = ((StreamingCommand)e.config.param).config;
                TargetElement tElement = this.config.targetList.GetTarget(paramCMD.host);
                return tElement.VideoChannel;
            }

            private void CommandProcessLogOutput(StrmVideoChannel nowVCh, EventHandlerArgs e, BesErrorID result)
            {
                // Only StartRec, StopRec and SetCamSelect produce an operation log; other command
                // types return after the lookups. The log parameter combines the host's stored
                // officer info with the guest element found by host and by the event's sender
                // address.
                if (e == null || e.config.type != EventHandlerArgs.EventType.Command) { return; }

                String host = ((StreamingCommand)e.config.param).config.host;
                String ipAddress = e.config.ipaddress;
                TargetElement tElement = this.config.targetList.GetTarget(host);
                RequestElement rElement = this.config.targetList.GetGuest(host, ipAddress);
                OpeLogParamForStreaming logParam = StreamingServer.createOpeLogParamForStreaming(host, tElement.officerInfoForStreamingLog, rElement, result);

                switch (((StreamingCommand)e.config.param).config.type)
                {
                    case StreamingCmndType.StartRec:
                        BesOutputLog.OutputStreamingRecStart(logParam, nowVCh);
                        break;
                    case StreamingCmndType.StopRec:
                        BesOutputLog.OutputStreamingRecStop(logParam, nowVCh);
                        break;
                    case StreamingCmndType.SetCamSelect:
                        // For SetCamSelect, the command parameter is cast to ParamSetCameraSelect
                        // so the requested channel is logged next to nowVCh, which was read before
                        // the command ran.
                        var camFrontRear = ((StreamingCommand.ParamSetCameraSelect)((StreamingCommand)e.config.param).config.cmdParam).channel;
                        BesOutputLog.OutputStreamingChangeCamera(logParam, nowVCh, camFrontRear);
                        break;
                    default:
                        break;
                }
            }

            /// <summary>
            /// Removes from list every guest whose IP address appears in the target's cancel list,
            /// and reports whether none remain. Example: guests A, B, C with cancel list B leave A,
            /// C and return false; cancel list A, B, C leaves an empty list and returns true. With
            /// no cancel entries, list is untouched and the result is false.
            /// </summary>
            private bool ChkCancel(String target, ref RequestElement[] list)
            {
                try
                {
                    List<RequestElement> retList = new List<RequestElement>();

                    var cancellist = config.openfinishList.GetCancelList(target, true);
                    if (cancellist == null || cancellist.Length == 0)
                    {
                        return false;
                    }

                    for (int i = 0; i < list.Length; i++)
                    {
                        bool findList = false;
                        for (int j = 0; j < cancellist.Length; j++)
                        {
                            // Scanning continues after a match; findList is set at least once, so
                            // duplicates in the cancel list change nothing.
                            if (cancellist[j] == list[i].IPAddress)
                            {
                                findList = true;
                            }
                        }

                        if (!findList)
                        {
                            retList.Add(list[i]);
                        }
                    }

                    // list is replaced only here, so an exception before this line leaves the
                    // caller's array as it was.
                    list = retList.ToArray();
                    if (list == null || list.Length == 0)
                    {
                        return true;
                    }

                    return false;
                }
                catch (Exception e)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", e.Message), false);
                    return false;
                }
            }

            /// <summary>
            /// Transfer busy.
            /// </summary>
            /// <param name="sender">Sender.</param>
            /// <param name="e">EventHandler.</param>
            /// <returns></returns>
            protected BesErrorID TransferBusy(Object sender, EventHandlerArgs e)
            {
                // Sets or clears the TransferBusy status bit on the target, then passes the busy
                // flag to the timer process. Errors are only logged. The method always returns
                // success, so the event counts as handled even when the target is unknown.
                try
                {
                    TargetElement clnObj = this.config.targetList.GetTarget(e.config.ipaddress);
                    if (clnObj == null)
                    {
                        throw new Exception("Cannot get target information.");
                    }

                    // Locking the TargetElement orders this status change against other code that
                    // locks the same element, such as RegistTarget.
                    lock (clnObj)
                    {
                        if (((EventHandlerArgs.ParamTransferBusy)e.config.param).busy)
                        {
                            clnObj.StatusOn = StrmTargetStatus.TransferBusy;
                        }
                        else
                        {
                            clnObj.StatusOff = StrmTargetStatus.TransferBusy;
                        }
                    }

                    this.config.timerProc.TransferBusy(e.config.ipaddress, ((EventHandlerArgs.ParamTransferBusy)e.config.param).busy);
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", ex.Message), false);
                }

                return BesErrorID.ErrorSuccess;
            }

            /// <summary>
            /// Regist target.
            /// </summary>
            /// <param name="strm">StreamingObjectBase.</param>
            /// <param name="e">EventHandler.</param>
            /// <returns>BesErrorID</returns>
            protected BesErrorID RegistTarget(StreamingObjectBase strm, EventHandlerArgs e)
            {
                // Create return data. 
                RequestElement[] guestlist = null;
                // Starts as an error, so an exception thrown before a real code is known
                // unregisters the target with a failure reason.
                var result = BesErrorID.ErrorStreamingError;

                // Runs in two phases. The try block updates the target's status and timers from
                // ConnectResult, loads the guest list, drops cancelled guests, checks the object
                // and adds it to objList; any failure there unregisters the target with a
                // non-success code. The second phase sends the open result to each remaining
                // guest, whether or not registration succeeded. Once the guest list has been read,
                // waiting guests hear back either way.
                try
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringFormat("<RES>BESStreamingServer.Streaming.StartRegistTarget", e.config.ipaddress), true);

                    var objTarget = this.config.targetList.GetTarget(e.config.ipaddress);
                    if (objTarget == null)
                    {
                        throw new Exception("Cannot search target information.");
                    }

                    // Both outcomes clear ReConnect and tell the timer process that reconnecting
                    // has ended. Only success sets Connect and reports the target as connected.
                    if (strm.ConnectResult.IsSuccess())
                    {
                        lock (objTarget)
                        {
                            objTarget.StatusOn = StrmTargetStatus.Connect;
                            objTarget.StatusOff = StrmTargetStatus.ReConnect;
                        }

                        this.config.timerProc.ReConnecting(e.config.ipaddress, false);
                        this.config.timerProc.Connected(e.config.ipaddress);
                    }
                    else
                    {
                        lock (objTarget)
                        {
                            objTarget.StatusOff = StrmTargetStatus.ReConnect;
                        }

                        this.config.timerProc.ReConnecting(e.config.ipaddress, false);
                    }

                    if (strm.ConnectResult.IsSuccess())
                    {
                        // Set connect flag.
                        objTarget = this.config.targetList.GetTarget(e.config.ipaddress);
                        if (objTarget == null)
                        {
                            throw new Exception("Cannot search target information.");
                        }

                        lock (objTarget)
                        {
                            objTarget.StatusOn = StrmTargetStatus.Connect;
                        }
                    }

                    // Get all guest list.
                    guestlist = this.config.targetList.GetGuestList(e.config.ipaddress);
                    // With no waiting guests there is nobody to answer, so registration is
                    // abandoned and the target is unregistered.
                    if (guestlist == null || guestlist.Length == 0)
                    {
                        throw new Exception("Cannot match target information list.");
                    }

                    // Check cancel open. 
                    if (this.ChkCancel(strm.IPAddress, ref guestlist))
                    {
                        throw new Exception("Cancel open process.");
                    }

                    if (strm.ConnectResult.IsSuccess())
                    {
                        // ChkState and AddObject run under the objList lock, so the check and the
                        // insertion happen as one step relative to other code that locks the list.
                        lock (this.config.objList)
                        {
                            // Check state process.
                            if (!(result = strm.ChkState()).IsSuccess())
                            {
                                throw new Exception("Failed check state. ");
                            }

                            // Add list.
                            this.config.objList.AddObject(strm);
                        }

                        result = strm.ConnectResult;
                    }
                    else
                    {
                        // Set result information.
                        result = strm.ConnectResult;
                        // A connection failure keeps ConnectResult as the reason. guestlist was
                        // already read, so those guests still receive this failure code in the
                        // send phase.
                        throw new Exception("Cannot connect with target.");
                    }
                }
                catch (Exception e1)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", e1.Message), false);
                    // A success code can remain here only when a step after ChkState threw, such
                    // as AddObject. It is replaced so that UnRegistTarget and the guests receive
                    // an error.
                    if (result.IsSuccess())
                    {
                        result = BesErrorID.ErrorStreamingError;
                    }

                    this.UnRegistTarget(strm, e, result);
                }
                finally
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringFormat("<RES>BESStreamingServer.Streaming.FinishRegistTarget", e.config.ipaddress), true);
                }
                // ************************************
                // Send guest.
                // ************************************
                if (guestlist != null && guestlist.Length != 0)
                {
                    for (int i = 0; i < guestlist.Length; i++)
                    {
                        try
                        {
                            StreamingResult.ParamOpen open = new StreamingResult.ParamOpen();
                            open.ipAddress = guestlist[i].IPAddress;
                            // Guests get the keep-alive interval only on success; a failed open
                            // carries 0. Example: keepAliveGuestInterval 5000 gives 5000 on
                            // success and 0 on failure, while keepAliveTimeOut is
                            // chkKeepAliveInterval either way. reconnect is true only for
                            // ReConnectTarget events.
                            open.keepAlive = (result.IsSuccess() ? this.configCOM.keepAliveGuestInterval : 0);
                            open.keepAliveTimeOut = this.configCOM.chkKeepAliveInterval;
                            open.reconnect = (EventHandlerArgs.EventType.ReConnectTarget == e.config.type);

                            // The target can be absent at this point. The open result then carries
                            // only the address, keep-alive and reconnect fields, and the target
                            // settings and camera models stay unset.
                            var targetOnType = this.config.targetList.GetTarget(e.config.ipaddress);
                            if (targetOnType != null)
                            {
                                open.strmVideoOnlyWhileRec = targetOnType.VideoOnlyWhileRec;
                                open.strmAudioOnlyWhileRec = targetOnType.AudioOnlyWhileRec;
                                open.strmAllowRemoteRec = targetOnType.AllowRemoteRec;
                                open.strmLoginInfoXML = targetOnType.LoginInfoXML;
                                open.strmStreamSettingsXML = targetOnType.StreamSettingsXML;
                                open.strmTriggerSettingsXML = targetOnType.TriggerSettingsXML;
                                open.strmSpeedTriggerSettingsXML = targetOnType.SpeedTriggerSettingsXML;
                                open.strmTimeSettingsXML = targetOnType.TimeSettingsXML;
                                open.strmDeviceInformationXML = targetOnType.DeviceInformationXML;
                                open.strmVideoChannel = targetOnType.VideoChannel;
                                open.cameraIROperation = targetOnType.CameraIROperation;
                                open.nightEye = targetOnType.NightEye;
                                open.superDynamic = targetOnType.SuperDynamic;
                                open.strmParamInitViewData = targetOnType.ParamInitViewData;
                                open.strmAllowRemoteRecStop = targetOnType.AllowRemoteRecStop;

                                HardwareInfo? hwInfo = targetOnType.HardwareInfomation;
                                // cameraModel gets one entry per camera hardware record, in the
                                // same order. Without hardware info it is null rather than empty.
                                if (hwInfo.HasValue && hwInfo.Value.cameraHardwareInfo != null)
                                {
                                    open.cameraModel = new string[hwInfo.Value.cameraHardwareInfo.Length];
                                    for (int j = 0; j < open.cameraModel.Length; j++)
                                    {
                                        open.cameraModel[j] = hwInfo.Value.cameraHardwareInfo[j].cameraModel;
                                    }
                                }
                                else
                                {
                                    open.cameraModel = null;
                                }
                            }


                            // Each guest is sent its own result, so a failed send affects only
                            // that guest.
                            if (!CommandReceive.SendResultByTCP(new RequestElement[] { guestlist[i] }, StreamingCmndType.Open, open, result, 3).IsSuccess())
                            {
                                throw new Exception("Cannot send open result. / " + ((Int32)result).ToString() + " " + open.ipAddress + " " + open.keepAlive.ToString() + " " + open.keepAliveTimeOut.ToString());
                            }
                            else
                            {
                                BesOutputLog.OutputStreamingEventLog("Send open result. / " + ((Int32)result).ToString() + " " + open.ipAddress + " " + open.keepAlive.ToString() + " " + open.keepAliveTimeOut.ToString(), true);
                            }
                        }
                        catch (Exception e1)
                        {
                            BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", e1.Message), false);
                            // A guest that could not be told the result is unregistered with a
                            // network error, and the loop continues with the next guest.
                            this.UnRegisterGuestMain(e.config.ipaddress, guestlist[i].IPAddress, null, BesErrorID.ErrorStreamingNetwork);
                        }
                    }
                }

                // Returns the registration result, not the send outcome; failed sends do not
                // change it.
                return result;
            }
        }

        #endregion


    }

    #endregion


}
