/*
 * Supplies the worker pieces behind a streaming server's open, finish and reconnect scheduling:
 * target records that carry a target's ports and guest address into queued work, process classes
 * that start, stop or retry streaming objects and report through a shared handler delegate, a
 * per-address registry of transfer listeners, and static converters between front-end and
 * streaming values. An opening pass builds a StreamingVPU or StreamingViaFE object from a queued
 * TargetOpen, starts it with the record's GetParameter array, logs the start and raises
 * RegistTarget. A finishing pass raises UnRegistTarget and then stops the object. A reconnect pass
 * keeps restarting one existing object until it succeeds, is cancelled, hits a non-retryable code
 * or passes its deadline. Where both are taken, the inherited list lock is taken before the
 * cancel-list lock.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using System.Xml.Serialization;
using System.Linq;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    /// <summary>
    /// class of streming server.
    /// </summary>
    internal partial class StreamingServer : BesDisposable, IStreamingServer
    {
        #region OpenFinish Sub classes

        /// <summary>
        /// OpenFinish subroutine base class.
        /// </summary>
        protected partial class OpenFinishProcessBase
        {
            /// <summary>
            /// Target Subroutine use with the open event list.
            /// </summary>
            protected partial class TargetOpenFE : TargetOpen
            {
                /// <summary>
                /// Initialize method. 
                /// </summary>
                public TargetOpenFE(StreamingServer.TargetElement target, int videoDataPort, int audioDataPort, int commandPort, int commandPortFE, int keepAlive, int keepAliveTimeOut, int metaDataPort, string guestIPAddress)
                    : base(target, guestIPAddress)
                {
                    // The seven values kept here are what GetParameter returns, so OpeningProcess
                    // can pass them unchanged to the streaming object's Start call.
                    this.target = target;
                    this.videoDataPort = videoDataPort;
                    this.audioDataPort = audioDataPort;
                    this.cmdPort = commandPort;
                    this.cmdPortFE = commandPortFE;
                    this.keepAlive = keepAlive;
                    this.keepAliveTimeOut = keepAliveTimeOut;
                    this.metaDataPort = metaDataPort;
                }
                /// @copydoc Lorvolin.PRIVATRA.ICV.BES.Extend.StreamingServer.RunSchedule.TargetObject.GetParameter
                public override object[] GetParameter()
                {
                    // The array is positional: video, audio, command, FE command, keep-alive,
                    // keep-alive timeout, metadata. Reordering it changes which value the Start
                    // call receives in each slot.
                    return new object[] { videoDataPort, audioDataPort, cmdPort, cmdPortFE, keepAlive, keepAliveTimeOut, metaDataPort };
                }
            }
            /// <summary>
            /// Target Subroutine of close event list.
            /// Store once opened object(with target, guest, and open command parameter)
            /// </summary>
            protected class TargetClose : TargetObject
            {
                /// <summary>
                /// The streaming object to shut down; FinishingProcess uses it as the handler's
                /// sender, as the event parameter and as the object it calls Stop on.
                /// </summary>
                public StreamingObjectBase target;								///< Target object.(Streaming class object.)
                /// <summary>
                /// Initialize method.
                /// </summary>
                public TargetClose(StreamingObjectBase target)
                    : base(target)
                {
                    // The same object also goes to the base constructor; this field is the one
                    // FinishingProcess reads.
                    this.target = target;
                }
            }
            /// <summary>
            /// Target Subroutine of reconnect event list.
            /// Store once opened object(with target, guest, and open command parameter)
            /// for retry connection.
            /// </summary>
            protected class TargetReConnectVPU : TargetOpen
            {
                /// <summary>
                /// The ports, version and connect port below are only read back through
                /// GetParameter on each reconnect attempt.
                /// </summary>
                int videoDataPort;		// Video Port Number.
                int audioDataPort;		// Audio Port Number.
                int metaDataPort;       // Meta Data Port Number.
                string evVersion;		// EV version.
                int vpuConnectPort;		// VPU Connect port Number.
                /// <summary>
                /// Absolute deadline, fixed once in the constructor; it is not pushed back by later
                /// attempts.
                /// </summary>
                DateTime? timeOut;				// Time Out
                /// <summary>
                /// Null until the first failed attempt. ChkInterval returns true when this is null
                /// and otherwise false while lastTry + chkInterval is later than the given time.
                /// For example, with lastTry 10:00:00 and a 5 s interval, 10:00:03 gives false and
                /// 10:00:05 gives true, since equality is not "later".
                /// </summary>
                DateTime? lastTry;              // Last trying time.
                /// <summary>
                /// Minimum gap between two Start attempts, read by ChkInterval.
                /// </summary>
                TimeSpan? chkInterval;          // Polling interval.
                /// <summary>
                /// The already created streaming object; ReConnectProcess stops and restarts this
                /// same instance rather than building a new one.
                /// </summary>
                StreamingObjectBase strmObj;

                /// <summary>
                /// Initialize method.
                /// </summary>
                public TargetReConnectVPU(StreamingServer.TargetElement target, int videoDataPort, int audioDataPort, string evVersion, int vpuConnectPort, object strmObj, int metaDataPort, string guestIPAddress)
                    : base(target, guestIPAddress)
                {
                    this.target = target;
                    this.videoDataPort = videoDataPort;
                    this.audioDataPort = audioDataPort;
                    this.evVersion = evVersion;
                    this.vpuConnectPort = vpuConnectPort;
                    // The argument is cast rather than type-checked, so an object of another type
                    // throws InvalidCastException here, while null is kept as null.
                    this.strmObj = (StreamingObjectBase)strmObj;

                    // The deadline is DebugCommand.ReconnectTimeOut milliseconds after
                    // construction; the TimeSpan constructor normalises large millisecond counts,
                    // so 90000 becomes 1 minute 30 seconds.
                    this.timeOut = DateTime.Now + new TimeSpan(0, 0, 0, 0, DebugCommand.ReconnectTimeOut);
                    // Same millisecond unit as the timeout; this value is the gap ChkInterval
                    // enforces.
                    this.chkInterval = new TimeSpan(0, 0, 0, 0, DebugCommand.ReconnectInterval);
                    this.metaDataPort = metaDataPort;
                }
                /// @copydoc Lorvolin.PRIVATRA.ICV.BES.Extend.StreamingServer.RunSchedule.TargetObject.GetParameter
                public override object[] GetParameter()
                {
                    // Five positional values, unlike the seven from TargetOpenFE: no command ports
                    // or keep-alive values, but the version string and connect port are included.
                    return new object[] { videoDataPort, audioDataPort, evVersion, vpuConnectPort, metaDataPort };
                }
                /// <summary>
                /// Geting timeout time.
                /// </summary>
                public DateTime GetTimeout()
                {
                    // timeOut is always set in the constructor, so reading Value here does not
                    // throw.
                    return this.timeOut.Value;
                }
                /// <summary>
                /// Setting last trying time.
                /// </summary>
                public DateTime? LastTryTime
                {
                    set
                    {
                        // Only ReConnectProcess writes this, after a failed retryable Start; there
                        // is no getter, so the value is used only inside ChkInterval.
                        this.lastTry = value;
                    }
                }
                /// <summary>
                /// Geting StreamingObject.
                /// </summary>
                public StreamingObjectBase StreamingObject
                {
                    // Gives ReConnectProcess the object to stop, restart and pass to the handler.
                    get { return this.strmObj; }
                }
                /// <summary>
                /// Checking last tring time.
                /// </summary>
                /// <returns>True if interval pass.</returns>
                public bool ChkInterval(DateTime time)
                {
                    // First trying;
                    if ((this.lastTry == null)) { return true; }

                    // Next trying; within the interval.
                    if (this.lastTry + this.chkInterval > time) { return false; }

                    // Next trying; passed the interval.
                    return true;
                }
            }
        }
        #endregion

        #region OpenFinish Processes

        /// <summary>
        /// Opening process subroutin class.
        /// (pop from open list, start targetting streaming object, put into run list.)
        /// </summary>
        protected class OpeningProcess : OpenFinishProcessBase
        {
            /// <summary>
            /// Maps a target key to a List&lt;string&gt; of IP addresses. Every access takes a lock
            /// on this table, and AddCancelTarget and ClearCancelTarget take it inside the
            /// inherited list lock.
            /// </summary>
            Hashtable cancelList = new Hashtable();

            /// <summary>
            /// Initialize method.
            /// </summary>
            public OpeningProcess()
                : base()
            {
                // Label for this process instance; the other two processes set "<finish>" and
                // "<reconnect>".
                processname = "<open>";
            }
            /// @copydoc Lorvolin.PRIVATRA.ICV.BES.Extend.StreamingServer.RunSchedule.Process
            protected override bool Process(TargetObject target, ref bool retry)
            {
                // Declared outside the try so the catch block can still report and stop whatever
                // object was created before the failure.
                StreamingObjectBase obj = null;

                // Every failure inside this block, including a failed Start, ends in the catch,
                // which logs, raises RegistTarget anyway, stops the object and returns false;
                // retry is never assigned in this method.
                try
                {
                    // Start libs and execute ev command.
                    if (((TargetOpen)target).target.VPU)
                    {
                        // The element's VPU flag picks the implementation; both kinds receive this
                        // process's handler so they can raise their own events.
                        obj = new StreamingVPU(((TargetOpen)target).target, this.handler);
                    }
                    else
                    {
                        obj = new StreamingViaFE(((TargetOpen)target).target, this.handler);
                    }

                    // The result is only checked after the start has been logged, so failed starts
                    // are also written to the streaming-start log.
                    BesErrorID error = obj.Start(((TargetOpen)target).GetParameter());
                    // The queued element holds a target list; the entry for this record's IP
                    // address supplies the officer info, video channel and guest.
                    var specificTarget = ((TargetOpen)target).target.TargetList.GetTarget(target.IPAddress);
                    // VPU objects build officer info from the target's hardware information;
                    // otherwise obj is cast to StreamingViaFE, which relies on obj.VPU agreeing
                    // with the flag used above, since a mismatch throws and takes the catch path.
                    if (obj.VPU) specificTarget.officerInfoForStreamingLog = new OfficerInfoForStreamingLog(specificTarget.HardwareInfomation);
                    else specificTarget.officerInfoForStreamingLog = ((StreamingViaFE)obj).GetOfficerInfoForStreamingLog();
                    StrmVideoChannel strmVideoChannel = specificTarget.VideoChannel;
                    // Stays null when the record carries no guest IP, and the start log is then
                    // written without guest details.
                    RequestElement guest = null;
                    if (!string.IsNullOrEmpty(((TargetOpen)target).GuestIPAddress)) guest = specificTarget.GetGuest(((TargetOpen)target).GuestIPAddress);
                    // The log entry records the Start error code, so it is written whether or not
                    // the start succeeded.
                    BesOutputLog.OutputStreamingStart(createOpeLogParamForStreaming(target.IPAddress, specificTarget.officerInfoForStreamingLog, guest, error), strmVideoChannel);
                    // Throwing here sends a failed start through the same catch path as any other
                    // exception.
                    if (!BesErrorUtl.IsSuccess(error))
                    {
                        throw new Exception("Cannot start stream object.");
                    }

                    // notify is false and the started object travels as the event parameter so the
                    // handler can register it under this IP address.
                    EventHandlerArgs.Parameter arg = new EventHandlerArgs.Parameter();
                    arg.type = EventHandlerArgs.EventType.RegistTarget;
                    arg.ipaddress = target.IPAddress;
                    arg.param = obj;
                    arg.notify = false;
                    // If the handler refuses the registration the method returns false without
                    // stopping obj, unlike the exception path.
                    if (!this.handler(obj, new EventHandlerArgs(arg)))
                    {
                        return false;
                    }

                    return true;
                }
                catch (Exception e)
                {
                    // Only the exception message is logged; the handler is still told about the
                    // target below.
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", e.Message), false);
                    // RegistTarget is raised with obj even on failure, and obj is null when the
                    // constructor itself threw; the handler's return value is ignored here.
                    EventHandlerArgs.Parameter arg = new EventHandlerArgs.Parameter();
                    arg.type = EventHandlerArgs.EventType.RegistTarget;
                    arg.ipaddress = target.IPAddress;
                    arg.param = obj;
                    arg.notify = false;
                    this.handler(obj, new EventHandlerArgs(arg));

                    // Null when construction failed, so there is nothing to stop.
                    if (obj != null)
                    {
                        // Releases whatever Start acquired, so the failed attempt does not keep
                        // resources.
                        obj.Stop();
                        obj = null;
                    }

                    // False with retry untouched, so the caller's retry value passes through
                    // unchanged.
                    return false;
                }
            }
            /// @copydoc Lorvolin.PRIVATRA.ICV.BES.Extend.StreamingServer.RunSchedule.AddCancelTarget
            public override bool AddCancelTarget(string target, string ipaddress)
            {
                // Lock order is inherited list, then cancelList. A target that IsActive rejects
                // returns true without recording anything, and an IP already present returns true
                // without a second entry, so repeated calls are harmless.
                try
                {
                    lock (this.list)
                    {
                        if (!IsActive(target))
                        {
                            return true;
                        }

                        lock (this.cancelList)
                        {
                            if (!cancelList.Contains(target))
                            {
                                // The per-target list is created on the first cancel request for
                                // that target.
                                cancelList.Add(target, new List<string>());
                            }

                            // Duplicate IP for the same target: keep one entry and still report
                            // success.
                            if (((List<string>)cancelList[target]).Contains(ipaddress))
                            {
                                return true;
                            }

                            ((List<string>)cancelList[target]).Add(ipaddress);
                        }
                    }

                    // True covers recorded, already recorded and inactive targets alike; false
                    // means only that an exception was caught.
                    return true;
                }
                catch (Exception e)
                {
                    // Any exception is logged and reported as false; cancel-list state may be
                    // partly updated by then.
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", e.Message), false);
                    return false;
                }
            }
            /// @copydoc Lorvolin.PRIVATRA.ICV.BES.Extend.StreamingServer.RunSchedule.ClearCancelTarget
            public override void ClearCancelTarget(string target, string ipaddress)
            {
                // Removes one IP from a target's cancel entry under the same two locks as
                // AddCancelTarget. Removing the last IP leaves the key with an empty list, so
                // GetCancelList then returns an empty array instead of null.
                try
                {
                    lock (this.list)
                    {
                        if (!IsActive(target))
                        {
                            // Inactive target: nothing is changed.
                            return;
                        }
                        lock (this.cancelList)
                        {
                            if (!this.cancelList.Contains(target))
                            {
                                // No cancel entry for this target: nothing to remove.
                                return;
                            }
                            if (!((List<string>)this.cancelList[target]).Contains(ipaddress))
                            {
                                // IP not listed for this target: nothing to remove.
                                return;
                            }
                            ((List<string>)this.cancelList[target]).Remove(ipaddress);
                        }
                    }
                }
                catch (Exception e)
                {
                    // Exceptions are only logged; the caller gets no failure signal.
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", e.Message), false);
                }
            }
            /// @copydoc Lorvolin.PRIVATRA.ICV.BES.Extend.StreamingServer.RunSchedule.GetCancelList
            public override string[] GetCancelList(string target, bool delete)
            {
                // Returns null when the target has no entry, otherwise a copy of its IP list. With
                // delete true the entry is removed under the same lock as the read, so no IP added
                // in between is lost unseen.
                try
                {
                    lock (this.cancelList)
                    {
                        if (!this.cancelList.Contains(target))
                        {
                            return null;
                        }

                        // ToArray copies the list, so the caller's array does not change when
                        // later calls add or remove IPs.
                        string[] ret = ((List<string>)this.cancelList[target]).ToArray();

                        if (delete)
                        {
                            // Drops the whole entry for the target, not only the IPs just
                            // returned.
                            this.cancelList.Remove(target);
                        }

                        return ret;
                    }
                }
                catch (Exception e)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", e.Message), false);
                    // Null here cannot be told apart from "no entry" at 306.
                    return null;
                }
            }
            /// @copydoc Lorvolin.PRIVATRA.ICV.BES.Extend.StreamingServer.RunSchedule.ClearCancelList
            public override void ClearCancelList(string target)
            {
                // Drops the whole entry for the target; unlike AddCancelTarget it takes only the
                // cancelList lock and does not check IsActive.
                try
                {
                    lock (this.cancelList)
                    {
                        if (this.cancelList.Contains(target))
                        {
                            this.cancelList.Remove(target);
                        }
                    }
                }
                catch (Exception e)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", e.Message), false);
                }
            }
        }
        /// <summary>
        /// Finish process subroutin class.
        /// (pop from close list, stop targetting streaming object)
        /// </summary>
        protected class FinishingProcess : OpenFinishProcessBase
        {
            /// <summary>
            /// Initialize method.
            /// </summary>
            public FinishingProcess()
                : base()
            {
                // Label for the finishing process.
                processname = "<finish>";
            }
            /// @copydoc Lorvolin.PRIVATRA.ICV.BES.Extend.StreamingServer.RunSchedule.Process
            protected override bool Process(TargetObject target, ref bool retry)
            {
                // UnRegistTarget is raised before Stop, so the handler still receives a running
                // object; the handler's return value is ignored, and only a failed Stop turns into
                // false.
                try
                {
                    EventHandlerArgs.Parameter arg = new EventHandlerArgs.Parameter();
                    arg.type = EventHandlerArgs.EventType.UnRegistTarget;
                    arg.ipaddress = target.IPAddress;
                    // The streaming object stored in the TargetClose record is both the sender and
                    // the parameter.
                    arg.param = ((TargetClose)target).target;
                    this.handler(((TargetClose)target).target, new EventHandlerArgs(arg));

                    // Stop's error code decides the outcome; a failure is turned into an exception
                    // so it is logged the same way as any other error.
                    if (!BesErrorUtl.IsSuccess(((TargetClose)target).target.Stop()))
                    {
                        throw new Exception("Cannot stop target.");
                    }

                    return true;
                }
                catch (Exception e)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", e.Message), false);
                    // False after logging; retry is not touched.
                    return false;
                }
            }
        }
        /// <summary>
        /// Reconnect process subroutin class.
        /// (pop from reconnect list, stop targetting streaming object)
        /// </summary>
        protected class ReConnectProcess : OpenFinishProcessBase
        {
            /// <summary>
            /// Separate from OpeningProcess's table; same layout of target key to IP list, always
            /// locked before use.
            /// </summary>
            Hashtable cancelList = new Hashtable();

            /// <summary>
            /// Initialize method.
            /// </summary>
            public ReConnectProcess()
                : base()
            {
                // Label for the reconnect process.
                processname = "<reconnect>";
                // Only this process sets the inherited interval field here, to 10000.
                interval = 10000;
            }
            /// <summary>
            /// Checking retry.
            /// </summary>
            private bool ChkRetry(ref BesErrorID res)
            {
                // Decides whether a failed Start may be retried. ErrorStreamingLidOpen and
                // ErrorStreamingAdminMode return false and leave res unchanged; any other code is
                // rewritten to ErrorStreamingRetryConnect and returns true, so the caller later
                // reports one generic retry code.
                switch (res)
                {
                    case BesErrorID.ErrorStreamingLidOpen:
                    case BesErrorID.ErrorStreamingAdminMode:
                        return false;

                    default:
                        // res is a ref parameter, so the rewrite is what the catch block later
                        // stores in ConnectResult.
                        res = BesErrorID.ErrorStreamingRetryConnect;
                        break;
                }

                return true;
            }
            /// @copydoc Lorvolin.PRIVATRA.ICV.BES.Extend.StreamingServer.RunSchedule.Process
            protected override bool Process(TargetObject target, ref bool retry)
            {
                // Stays ErrorSuccess unless Start fails; the catch treats success here as "stopped
                // before any failed Start" and reports ErrorStreamingRetryConnect for it.
                BesErrorID res = BesErrorID.ErrorSuccess;
                // Cleared only on cancel; the catch uses it to choose between raising a final
                // ReConnectTarget event and just stopping the object.
                bool processFlg = true;
                // The same streaming object is stopped and restarted on every pass.
                StreamingObjectBase obj = ((TargetReConnectVPU)target).StreamingObject;

                // Every pass first stops the object, even when the interval check below then
                // returns without restarting it.
                try
                {
                    // Release libs.
                    obj.Stop();

                    // The cancel table is keyed here by the record's IP address; any entry, even
                    // one with an empty list, counts as cancelled.
                    if (this.IsCancel(target.IPAddress))
                    {
                        // retry false with processFlg false makes the catch stop the object and
                        // raise no event.
                        retry = false;
                        processFlg = false;
                        throw new Exception("Cancel reconnect.");
                    }
                    // Check timeout.
                    Boolean isTimeOut = false;
                    // One timestamp is used for both the deadline and the interval check so the
                    // two decisions agree.
                    DateTime now = DateTime.Now;
                    // Past the deadline retry becomes false, yet one last Start is still tried
                    // without waiting for the interval.
                    if (now > ((TargetReConnectVPU)target).GetTimeout())
                    {
                        retry = false;
                        isTimeOut = true;
                    }
                    else
                    {
                        // Set before the interval check, so the early return below reports false
                        // with retry true and without logging or touching LastTryTime.
                        retry = true;

                        // Checking last trying time.
                        if (!((TargetReConnectVPU)target).ChkInterval(now))
                        {
                            // Too soon since the last failed attempt; the object was stopped above
                            // and is not restarted on this pass.
                            return false;
                        }
                    }

                    // Start libs, evcmd.
                    if (!BesErrorUtl.IsSuccess(res = obj.Start(((TargetReConnectVPU)target).GetParameter())))
                    {
                        // A non-retryable code ends reconnection: retry is cleared and the message
                        // carries the numeric code, for example the admin-mode code unchanged.
                        if (!ChkRetry(ref res))
                        {
                            retry = false;
                            throw new Exception("Cannot retry. / " + ((int)res).ToString());
                        }
                        // Timed out and the final attempt failed; res already holds
                        // ErrorStreamingRetryConnect from ChkRetry.
                        if (isTimeOut)
                        {
                            throw new Exception("Time out of reconnect process.");
                        }

                        // Setting last trying time.
                        ((TargetReConnectVPU)target).LastTryTime = DateTime.Now;
                        // After LastTryTime is stamped this throw only logs and returns false with
                        // retry true; the next pass with a 5000 ms interval starts again no sooner
                        // than 5 s later.
                        throw new Exception("Retry connect.");
                    }

                    // Reconnection succeeded: the handler receives the restarted object with
                    // notify false.
                    EventHandlerArgs.Parameter arg = new EventHandlerArgs.Parameter();
                    arg.type = EventHandlerArgs.EventType.ReConnectTarget;
                    arg.ipaddress = target.IPAddress;
                    arg.param = obj;
                    arg.notify = false;
                    // A refusing handler makes the pass return false.
                    if (!this.handler(obj, new EventHandlerArgs(arg)))
                    {
                        return false;
                    }

                    return true;
                }
                catch (Exception e)
                {
                    // The message is suffixed with the target IP so retries for different targets
                    // can be told apart in the log.
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", e.Message + "(" + target.IPAddress + ")"), false);

                    // Only final outcomes reach this block: cancel, timeout, a non-retryable code,
                    // or an exception raised while retry still held the caller's value.
                    if (!retry)
                    {
                        // Cancel or any exception before a failed Start gives
                        // ErrorStreamingRetryConnect; otherwise res is kept, for example
                        // ErrorStreamingLidOpen or the rewritten retry code after a timeout.
                        obj.ConnectResult = (BesErrorUtl.IsSuccess(res) ?
                                             BesErrorID.ErrorStreamingRetryConnect : res);
                        // UnRegistTarget is set on the object before the final event or stop
                        // below.
                        if (obj != null) obj.UnRegistTarget = 2;

                        // Timeout and non-retryable failures raise ReConnectTarget so the handler
                        // sees the failed ConnectResult; a cancel instead stops the object again
                        // and raises no event.
                        if (processFlg)
                        {
                            EventHandlerArgs.Parameter arg = new EventHandlerArgs.Parameter();
                            arg.type = EventHandlerArgs.EventType.ReConnectTarget;
                            arg.ipaddress = target.IPAddress;
                            arg.param = obj;
                            arg.notify = false;
                            this.handler(obj, new EventHandlerArgs(arg));
                        }
                        else
                        {
                            if (obj != null)
                            {
                                obj.Stop();
                                obj = null;
                            }
                        }
                    }

                    // Every exception path returns false; the final decision travels through retry
                    // and ConnectResult.
                    return false;
                }
            }
            /// @copydoc Lorvolin.PRIVATRA.ICV.BES.Extend.StreamingServer.RunSchedule.AddCancelTarget
            public override bool AddCancelTarget(string target, string ipaddress)
            {
                // Same rules as the opening version, on this process's own table: lock order
                // inherited list then cancelList, inactive targets and duplicate IPs both return
                // true without change.
                try
                {
                    lock (this.list)
                    {
                        if (!IsActive(target))
                        {
                            return true;
                        }

                        lock (this.cancelList)
                        {
                            if (!cancelList.Contains(target))
                            {
                                cancelList.Add(target, new List<string>());
                            }

                            if (((List<string>)cancelList[target]).Contains(ipaddress))
                            {
                                return true;
                            }

                            ((List<string>)cancelList[target]).Add(ipaddress);
                        }
                    }

                    return true;
                }
                catch (Exception e)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", e.Message), false);
                    return false;
                }
            }
            /// @copydoc Lorvolin.PRIVATRA.ICV.BES.Extend.StreamingServer.RunSchedule.GetCancelList
            public override string[] GetCancelList(string target, bool delete)
            {
                // Null for no entry, otherwise a copy; delete removes the whole entry under the
                // same lock.
                try
                {
                    lock (this.cancelList)
                    {
                        if (!this.cancelList.Contains(target))
                        {
                            return null;
                        }

                        string[] ret = ((List<string>)this.cancelList[target]).ToArray();

                        if (delete)
                        {
                            this.cancelList.Remove(target);
                        }

                        return ret;
                    }
                }
                catch (Exception e)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", e.Message), false);
                    return null;
                }
            }
            /// @copydoc Lorvolin.PRIVATRA.ICV.BES.Extend.StreamingServer.RunSchedule.ClearCancelList
            public override void ClearCancelList(string target)
            {
                // Removes the target's whole entry, which also makes IsCancel false for it again.
                try
                {
                    lock (this.cancelList)
                    {
                        if (this.cancelList.Contains(target))
                        {
                            this.cancelList.Remove(target);
                        }
                    }
                }
                catch (Exception e)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", e.Message), false);
                }
            }
            /// @copydoc Lorvolin.PRIVATRA.ICV.BES.Extend.StreamingServer.RunSchedule.IsCancel
            public override bool IsCancel(string target)
            {
                // True when the key exists, whatever its list holds; Process passes the record's
                // IP address as the key.
                try
                {
                    lock (this.cancelList)
                    {
                        return this.cancelList.Contains(target);
                    }
                }
                catch (Exception e)
                {
                    // On an exception the target is treated as not cancelled.
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", e.Message), false);
                    return false;
                }
            }
        }
        #endregion

        #region Strreaming data transfer class.

        /// <summary>
        /// Streaming data transfer class.
        /// </summary>
        protected class TransferStreamingData : IDisposable
        {
            /// @copydoc Lorvolin.PRIVATRA.ICV.BES.Local.BesDisposable.Dispose()
            public void Dispose()
            {
                // Stops every registered TransferData, empties the table and drops the reference;
                // all exceptions are swallowed, so Dispose never throws.
                try
                {
                    lock (this.list)
                    {
                        // Stop is called while iterating, and the table is only changed by Clear
                        // after the loop.
                        foreach (string ipaddress in this.list.Keys)
                        {
                            ((TransferData)this.list[ipaddress]).Stop();
                        }
                        this.list.Clear();
                    }
                    this.list = null;
                }
                catch
                {
                }
            }
            /// <summary>
            /// Adding streaming guest.
            /// </summary>
            /// <param name="target">Target ip addr.</param>
            /// <param name="guest">Guest info.</param>
            public BesErrorID AddGuest(string target, RequestElement guest)
            {
                // RemoveGuest runs first, under its own lock, then the add runs under a second
                // lock. An unregistered target is success for RemoveGuest but throws below, so the
                // result is ErrorGenericElse.
                try
                {
                    // Remove old one.
                    RemoveGuest(target, guest);

                    lock (this.list)
                    {
                        // Reached when no TransferData is registered for this target; it ends in
                        // ErrorGenericElse.
                        if (!this.list.Contains(target))
                        {
                            // Didn't registed streaming target.
                            throw new Exception("Cannot add target information because contains in list.");
                        }

                        // add guest..
                        if (!BesErrorUtl.IsSuccess(((TransferData)this.list[target]).AddGuest(guest)))
                        {
                            // A failing TransferData.AddGuest becomes ErrorGenericElse after
                            // logging.
                            throw new Exception("Cannot add guest information.");
                        }

                        return BesErrorID.ErrorSuccess;
                    }
                }
                catch (Exception e)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", e.Message), false);
                    return BesErrorID.ErrorGenericElse;
                }
            }
            /// <summary>
            /// Removing streaming guest.
            /// </summary>
            /// <param name="target">Target ip addr.</param>
            /// <param name="guest">Guest info.</param>
            public BesErrorID RemoveGuest(string target, RequestElement guest)
            {
                // An unregistered target counts as success, which lets AddGuest call this
                // unconditionally.
                try
                {
                    lock (this.list)
                    {
                        if (!this.list.Contains(target))
                        {
                            return BesErrorID.ErrorSuccess;
                        }

                        // Only a failing TransferData.RemoveGuest turns into ErrorGenericElse.
                        if (!BesErrorUtl.IsSuccess(((TransferData)this.list[target]).RemoveGuest(guest)))
                        {
                            throw new Exception("Cannot remove guest information.");
                        }

                        return BesErrorID.ErrorSuccess;
                    }
                }
                catch (Exception e)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", e.Message), false);
                    return BesErrorID.ErrorGenericElse;
                }
            }
            /// <summary>
            /// Adding streaming target.
            /// </summary>
            /// <param name="target">Target ip addr.</param>
            /// <param name="portVideo">Port number of video streaming.</param>
            /// <param name="portAudio">Port number of audio streaming.</param>
            /// <param name="portMeta">Port number of meta streaming.</param>
            /// <param name="handler">Event handler.</param>
            public BesErrorID AddTarget(string target, EventHandler handler, out int portVideo, out int portAudio, out int portMeta, string recVersion, bool strmVideoOnlyWhileRec, bool strmAudioOnlyWhileRec, StrmBitrate bitrate, StrmResolution resolution, StrmFramerate framerate)
            {
                // The ports stay -1 unless Start assigns them, so callers on a failure path read
                // -1 where Start did not set a value.
                portVideo = -1;
                portAudio = -1;
                portMeta = -1;

                // Kept outside the try so a listener that was initialised but failed to start can
                // be stopped in the catch.
                TransferData tmp = null;

                // The old entry is removed first, so re-adding a target replaces its listener. The
                // Contains check below can then only match if another thread registers the target
                // between that removal and this lock.
                try
                {
                    // Remove old one.
                    RemoveTarget(target);

                    lock (this.list)
                    {
                        // ErrorSuccessAlready returns without creating a listener, and the out
                        // ports stay -1.
                        if (this.list.Contains(target))
                        {
                            // Already registed target ip.
                            return BesErrorID.ErrorSuccessAlready;
                        }

                        // A fresh listener per target; it is only stored after both Init and Start
                        // succeed.
                        tmp = new TransferData();

                        // Initializing listner.
                        if (!BesErrorUtl.IsSuccess(tmp.Init(target, handler, recVersion, strmVideoOnlyWhileRec, strmAudioOnlyWhileRec)))
                        {
                            // Init failure ends in the catch, which stops tmp.
                            throw new Exception("Cannot initialize transfer process.");
                        }

                        // Start listner.
                        if (!BesErrorUtl.IsSuccess(tmp.Start(out portVideo, out portAudio, out portMeta)))
                        {
                            // Start failure ends in the catch, which stops tmp, so no listener is
                            // left half-started and unlisted.
                            throw new Exception("Cannot start transfer process.");
                        }

                        // add target..
                        this.list.Add(target, tmp);

                        // The log line names the video and audio ports but not the metadata port.
                        BesOutputLog.OutputStreamingEventLog("Start transfer. / " + target + " " + portVideo.ToString() + " " + portAudio.ToString(), true);
                        return BesErrorID.ErrorSuccess;
                    }
                }
                catch (Exception e)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", e.Message), false);
                    // Non-null only if the failure came after construction.
                    if (tmp != null)
                    {
                        tmp.Stop();
                        tmp = null;
                    }


                    // Any failure collapses to ErrorGenericElse; the specific cause exists only in
                    // the log.
                    return BesErrorID.ErrorGenericElse;
                }
            }
            /// <summary>
            /// Removing streaming traget.
            /// </summary>
            /// <param name="target">Target ip addr.</param>
            public BesErrorID RemoveTarget(string target)
            {
                // An absent target returns ErrorSuccessNoNeed. Otherwise the entry is removed
                // whatever Stop returns, so a target is never left listed after this call.
                try
                {
                    lock (this.list)
                    {
                        if (!this.list.Contains(target))
                        {
                            return BesErrorID.ErrorSuccessNoNeed;
                        }

                        // remove target..
                        BesErrorUtl.IsSuccess(((TransferData)this.list[target]).Stop());
                        this.list.Remove(target);

                        BesOutputLog.OutputStreamingEventLog("Remove target information from transfer target list. / " + target, true);
                        return BesErrorID.ErrorSuccess;
                    }
                }
                catch (Exception e)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", e.Message), false);
                    return BesErrorID.ErrorGenericElse;
                }
            }
            /// <summary>
            /// Geting target port information.
            /// </summary>
            /// <param name="target">Target ip addr.</param>
            /// <param name="portVideo">Port number of video streaming.</param>
            /// <param name="portAudio">Port number of audio streaming.</param>
            /// <param name="portMeta">Port number of meta streaming.</param>
            public BesErrorID GetTargetPortInfo(string target, out int portVideo, out int portAudio, out int portMeta)
            {
                // Ports are -1 on any failure; ErrorGenericElse covers both an unknown target and
                // an exception.
                portVideo = -1;
                portAudio = -1;
                portMeta = -1;

                try
                {
                    lock (this.list)
                    {
                        // Unlike RemoveGuest, an unknown target is an error here.
                        if (!this.list.Contains(target))
                        {
                            // Didn't registed streaming target.
                            return BesErrorID.ErrorGenericElse;
                        }

                        ((TransferData)this.list[target]).GetPort(out portVideo, out portAudio, out portMeta);

                        return BesErrorID.ErrorSuccess;
                    }
                }
                catch (Exception e)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>BESStreamingServer.Streaming.Exception", e.Message), false);
                    return BesErrorID.ErrorGenericElse;
                }
            }
            /// <summary>
            /// Set recording status.
            /// </summary>
            /// <param name="ipaddress">a target ip address.</param>
            /// <param name="isRecording">recording(true) or not recording(false).</param>
            public void SetRecordingStatus(string ipaddress, bool isRecording)
            {
                // Unlike the other members, this reads the table without the lock or a try, so any
                // exception reaches the caller.
                TransferData tmp = (TransferData)this.list[ipaddress];

                tmp.SetRecordingStatus(isRecording);
            }

            /// <summary>
            /// Key is the target IP string, value its TransferData; every member except
            /// SetRecordingStatus locks this table before reading or changing it.
            /// </summary>
            protected Hashtable list = new Hashtable();
            protected ManualResetEvent registEvent;
            protected bool stop = true;
            protected object stopFlag = new object();
        }
        #endregion

        #region Streaming Class(for FE and VPU)
        /// <summary>
        /// Streaming extension class for VPU.
        /// </summary>
        [System.Reflection.ObfuscationAttribute(Exclude = false, Feature = "-constants")]
        abstract protected partial class VPUCommand
        {
            /// <summary>
            /// Default bitrate.
            /// Using during option file is NotEntry.
            /// </summary>
            public StrmBitrate defBitrate = StrmBitrate.BR_2048k;
            /// <summary>
            /// Default framerate.
            /// Using during option file is NotEntry.
            /// </summary>
            public StrmFramerate defFramerate = StrmFramerate.FR_10;
            /// <summary>
            /// Default resolutiona.
            /// Using during option file is NotEntry.
            /// </summary>
            public StrmResolution defResolution = StrmResolution.RES_640X360;
            /// <summary>
            /// Default audio ch.
            /// Using during option file is NotEntry.
            /// </summary>
            virtual public StrmAudioChannel defAudioCh
            {
                // Virtual with Nothing as the base value, so a derived command class can choose
                // another default audio channel.
                get { return StrmAudioChannel.Nothing; }
            }

            public const string paramReceiveTimeout = @"RecvTimeout";
            public const string paramAliveTimeout = @"PIAliveTimeout";
            public const int chCntAudioMix = 2;	// 2ch

            /// <summary>
            /// Derived classes build the command text for the given time value.
            /// </summary>
            abstract public string GetZoomNotifyCycleCommand(int time);
            /// <summary>
            /// Convert EV command. (with check the data from FE.)
            /// </summary>
            /// <param name="cmndType">Command type.</param>
            /// <param name="param">Command parameter.</param>
            /// <param name="commandname">Command name.</param>
            /// <param name="evString">EV command string.</param>
            abstract public BesErrorID CreateEVCommand(StreamingCmndType cmndType, object param, bool commandname, out string evString);
            /// <summary>
            /// Convert EV command for polling check. 
            /// </summary>
            /// <param name="evString">EV command string.</param>
            abstract public BesErrorID CreateChkLidOpen(out string evString);
            /// <summary>
            /// Convert zoom magnification for using.
            /// </summary>
            /// <param name="value">zoom value.</param>
            /// <param name="shift">shift value.</param>
            /// <param name="adjust">If true, adjust cast to fixed value.</param>
            abstract public float ModifyZoomMagnification(float value, float shift, bool adjust);
            /// <summary>
            /// Convert zoom magnification from FE value.
            /// </summary>
            /// <param name="value">zoom value.</param>
            abstract public float CheckZoomMagnification(float value);
            /// <summary>
            /// Convert focus position from FE value.
            /// </summary>
            /// <param name="value">focus value.</param>
            abstract public float CheckFocusPosition(float value);
            /// <summary>
            /// Creating reply parameter.
            /// </summary>
            /// <param name="type">Reply type.</param>
            /// <param name="commandParam">Original command param.</param>
            /// <param name="response">Result strings.</param>
            abstract public object CreateReplyData(StreamingCmndType type, object commandParam, string[] response);
            /// <summary>
            /// Converting FE IROption to streaming IROption.
            /// </summary>
            /// <param name="data">FE IROption.</param>
            /// <returns>Streaming IROption.</returns>
            public static StrmIROption ConvertFEData(IROption data)
            {
                // Maps Auto, On and Off one to one; any other IROption value throws.
                if (IROption.Auto == data)
                {
                    return StrmIROption.Auto;
                }
                else if (IROption.On == data)
                {
                    return StrmIROption.On;
                }
                else if (IROption.Off == data)
                {
                    return StrmIROption.Off;
                }

                throw new Exception("Cannot convert IROption data.");
            }
            /// <summary>
            /// Converting FE connect state.
            /// </summary>
            public static bool ConvertFEData(ConnectState connect)
            {
                // Only ConnectState.Off maps to false; every other state maps to true.
                if (connect == ConnectState.Off)
                {
                    return (false);
                }
                else
                {
                    return (true);
                }
            }
            /// <summary>
            /// Converting Streeaming IROption to FE IROption.
            /// </summary>
            /// <param name="data">Streaming IROption.</param>
            /// <returns>FE IROption.</returns>
            public static IROption ConvertFEData(StrmIROption data)
            {
                // Reverse of the FE-to-streaming IROption mapping; values outside Auto, On and Off
                // throw.
                if (StrmIROption.Auto == data)
                {
                    return IROption.Auto;
                }
                else if (StrmIROption.On == data)
                {
                    return IROption.On;
                }
                else if (StrmIROption.Off == data)
                {
                    return IROption.Off;
                }

                throw new Exception("Cannot convert IROption data.");
            }
            /// <summary>
            /// Converting FE switch value.
            /// </summary>
            /// <param name="data">FE switch value.</param>
            /// <returns>True if switch is on.</returns>
            public static bool ConvertFEData(SwitchValue data)
            {
                // Only On and Off are accepted; any other SwitchValue throws instead of picking a
                // default.
                if (SwitchValue.On == data)
                {
                    return true;
                }
                else if (SwitchValue.Off == data)
                {
                    return false;
                }

                throw new Exception("Cannot convert switch data.");
            }
            /// <summary>
            /// Converting FE streaming resolution value.
            /// </summary>
            /// <param name="data">FE resolution value.</param>
            /// <returns>Streaming resolution value.</returns>
            public static int ConvertFEData(StreamingResolutionValue data)
            {
                // QCIF gives 0, CIF gives 2 and D1 gives 3; 1 is never produced, and other values
                // throw.
                if (StreamingResolutionValue.QCIF == data)
                {
                    return 0;
                }
                else if (StreamingResolutionValue.CIF == data)
                {
                    return 2;
                }
                else if (StreamingResolutionValue.D1 == data)
                {
                    return 3;
                }

                throw new Exception("Cannot convert streaming resolution data.");
            }
            /// <summary>
            /// Converting FE streaming auto exposure.
            /// </summary>
            /// <param name="shift">FE AE value.</param>
            public static StrmAEShift ConvertFEData(int shift)
            {
                // Casting an int to an enum does not check the range, so this catch is not reached
                // by such a cast; an int with no matching member passes through as that raw value.
                try
                {
                    return (StrmAEShift)shift;
                }
                catch
                {
                    throw new Exception("Cannot convert streaming auto exposure data.");
                }
            }
            /// <summary>
            /// Converting FE streaming image enhance.
            /// </summary>
            /// <param name="shift">FE IE value.</param>
            public static StrmIEShift ConvertFEDataIEShift(int shift)
            {
                try
                {
                    // Same unchecked int-to-enum cast as the AE version.
                    return (StrmIEShift)shift;

                }
                catch
                {
                    throw new Exception("Cannot convert streaming image enhance data.");
                }

            }
            /// <summary>
            /// Conversion streaming viceo channel data.
            /// </summary> 
            /// <param name="channel">streaming viceo channel.</param>
            public static int ConvertFEData(StrmVideoChannel channel)
            {
                try
                {
                    // The channel's underlying integer is returned unchanged.
                    return (int)channel;
                }
                catch
                {
                    throw new Exception("Cannot convert streaming video channel data.");
                }
            }
            /// <summary>
            /// Conversion streaming audio channel data.
            /// </summary> 
            /// <param name="channel">streaming audio channel.</param>
            public static int ConvertFEData(StrmAudioChannel channel)
            {
                try
                {
                    // The audio channel's underlying integer is returned unchanged.
                    return (int)channel;
                }
                catch
                {
                    throw new Exception("Cannot convert streaming audio channel data.");
                }
            }
            /// <summary>
            /// Conversion streaming auto exposure data.
            /// </summary> 
            /// <param name="shift">streaming auto exposure.</param>
            public static int ConvertFEData(StrmAEShift shift)
            {
                try
                {
                    // Inverse of the int-to-StrmAEShift cast above; the number round-trips
                    // unchanged.
                    return (int)shift;
                }
                catch
                {
                    throw new Exception("Cannot convert streaming auto exposure data.");
                }
            }
            /// <summary>
            /// Conversion streaming image enhance data.
            /// </summary> 
            /// <param name="shift">streaming image enhance.</param>
            public static int ConvertFEData(StrmIEShift shift)
            {
                try
                {
                    // Inverse of ConvertFEDataIEShift; the number round-trips unchanged.
                    return (int)shift;
                }
                catch
                {
                    throw new Exception("Cannot convert streaming image enhance data.");
                }

            }
            /// <summary>
            /// Conversion streaming bitrate data.
            /// </summary>
            /// <param name="rate">streaming bitrate.</param>
            public static int ConvertFEData(StrmBitrate rate)
            {
                try
                {
                    // Returns the enum's underlying number, for example for the defBitrate
                    // default.
                    return (int)rate;
                }
                catch
                {
                    throw new Exception("Cannot convert streaming bitrate data.");
                }
            }
            /// <summary>
            /// Conversion streaming resolution data.
            /// </summary>
            /// <param name="rslt">streaming resolution.</param>
            public static int ConvertFEData(StrmResolution rslt)
            {
                try
                {
                    // Returns the enum's underlying number, for example for the defResolution
                    // default.
                    return (int)rslt;
                }
                catch
                {
                    throw new Exception("Cannot convert streaming resolution data.");
                }
            }
            /// <summary>
            /// Conversion streaming framerate data.
            /// </summary>
            /// <param name="rate">streaming framerate.</param>
            public static int ConvertFEData(StrmFramerate rate)
            {
                try
                {
                    // Returns the enum's underlying number, for example for the defFramerate
                    // default.
                    return (int)rate;
                }
                catch
                {
                    throw new Exception("Cannot convert streaming framerate data.");
                }
            }
            /// <summary>
            /// Conversion streaming id data.
            /// </summary>
            /// <param name="id">streaming id.</param>
            public static int ConvertFEData(StrmStreamingID id)
            {
                try
                {
                    // Returns the streaming id's underlying number unchanged.
                    return (int)id;
                }
                catch
                {
                    throw new Exception("Cannot convert streaming id data.");
                }
            }
        }
        #endregion
    }
}
