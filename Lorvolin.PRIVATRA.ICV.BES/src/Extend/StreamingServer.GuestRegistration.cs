/*
 * Handles a streaming client's open and close requests for a target host, and checks whether that
 * client may send operation commands to it. When the first guest opens a host, RegisterGuest reads
 * the server's streaming settings, adds the target to the target list, the timer process and the
 * transfer process, and queues an opening job. Every guest is then added to those three stores.
 * When the last guest leaves, UnRegisterGuestMain queues cancel and finishing jobs. The same
 * config lists are shared by all these methods, and each target's per-target state is read and
 * changed under a lock on that target object. Failures are logged and reported to the client as
 * error codes rather than thrown to the caller.
 */
using System;
using System.Security.Permissions;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.CompilerServices;
using System.Collections.Generic;

using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    #region Receive Clien't Event(==IStreamingServer)

    partial class StreamingServer : BesDisposable, IStreamingServer
    {
        #region " Streaming Event Common "

        protected partial class StreamingEventCommon : StreamingEventBase
        {
            #region " Common Function "

            /// <summary>
            /// Takes the guest's IP address from the event arguments and passes the true flag on to
            /// UnRegistTargetMain. It returns that method's result unchanged.
            /// </summary>
            protected BesErrorID UnRegistTarget(StreamingObjectBase strm, EventHandlerArgs e, BesErrorID? err)
            {
                return UnRegistTargetMain(strm, e.config.ipaddress, true, err);
            }

            /// <summary>
            /// Registers the sender as a guest of the host named in the open request, and registers
            /// the host itself first if it is not yet a target. This method always returns
            /// ErrorSuccess unless the sender is null. The real outcome goes to the client through
            /// SendResult and, for a target that is already open, through a second TCP result that
            /// carries the target's cached settings.
            /// </summary>
            protected BesErrorID RegisterGuest(ITcpCom sender, OpenStreaming param)
            {
                if (sender == null) return BesErrorID.ErrorGenericParam;

                // True when the host is still opening or reconnecting; the extra result with
                // cached settings is then not sent.
                Boolean reconnect = false;
                // Set only after a new target and its opening job have been registered; the extra
                // result is then skipped.
                Boolean register = false;
                RequestElement client = null;
                // Stays ErrorSuccess unless a step sets a specific code; the catch block turns any
                // other failure into ErrorStreamingError.
                BesErrorID err = BesErrorID.ErrorSuccess;

                // The reply values below keep these defaults unless an existing target supplies
                // them. A new target fills only the four server settings.
                Boolean resVideoOnly = false;
                Boolean resAudioOnly = false;
                Boolean reqRecord = false;
                Boolean allowRecStop = false;
                String resLoginxml = null;
                String resStrmxml = null;
                String resTriggxml = null;
                String resSpTriggxml = null;
                String resTimexml = null;
                String resDevxml = null;
                StrmVideoChannel resVideoChannel = StrmVideoChannel.Nothing;
                Boolean cameraIROperation = true;
                Boolean nightEye = false;
                Boolean superDynamic = false;
                Object[] paramInitViewData = null;
                String[] cameraModel = null;

                try
                {
                    // The CommandStart log line here is always paired with the CommandEnd line in
                    // the finally block, even when registration fails.
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringFormat("<RES>" + "BESStreamingServer.Streaming.CommandStart",
                        StreamingCmndType.Open.ToString(), sender.Host, param.config.host), true);

                    // Confirm Media player Connect request
                    if (config.openfinishList.IsOpeningOrReConnecting(param.config.host)) reconnect = true;

                    // If now finishing, block connect request
                    if (config.openfinishList.IsFinishing(param.config.host))
                    {
                        // Set before the throw so that the catch block keeps ErrorStreamingBusy
                        // instead of replacing it with the generic streaming error.
                        err = BesErrorID.ErrorStreamingBusy;
                        throw new Exception("Finishing host.("+param.config.host+")");
                    }

                    // Clear Target Cancel Information
                    config.openfinishList.ClearTargetCancel(param.config.host,sender.Host);

                    // TargetList is empty
                    if (!config.targetList.Contains(param.config.host))
                    {
                        // Getting Server Setting Data
                        using (ISettingsManager mng = CreateBaseInstance.CreateSettingsManager(true))
                        {
                            // Get other setting from BES registry.
                            OtherSetting others;
                            // A failed read or any unset streaming setting aborts the open. No
                            // target is registered in that case, and the client gets
                            // ErrorStreamingError.
                            DBErrorInfo error;
                            if (!mng.GetOtherSetting(out others, out error).IsSuccess())
                                throw new Exception("Cannot get server other setting.");
                            // Check all items in other setting is vaild.
                            // Following items are important for streming.
                            if (others.strmVideoOnlyWhileRec == null)
                                throw new Exception("Cannot get the value of video's only while rec.");
                            if (others.strmAudioOnlyWhileRec == null)
                                throw new Exception("Cannot get the value of audio's only while rec.");
                            if (others.strmRemoteRec == null)
                                throw new Exception("Cannot get remote rec value.");
                            if (others.strmRemoteRecStop == null)
                                throw new Exception("Cannot get remote rec stop value.");
                            // Return the value got from BES registry.
                            resVideoOnly = others.strmVideoOnlyWhileRec.GetValueOrDefault();
                            resAudioOnly = others.strmAudioOnlyWhileRec.GetValueOrDefault();
                            reqRecord = others.strmRemoteRec.GetValueOrDefault();
                            allowRecStop = others.strmRemoteRecStop.GetValueOrDefault();
                        }

                        // The target list and the timer process get the same target data. If the
                        // timer step fails, the entry already added to the target list is not
                        // removed here.
                        if (!config.targetList.AddTarget(
                                param.config.host,			// Host IP Address
                                param.config.vpu,			// Vpu or FE
                                param.config.recVersion,	// Target OS Version
                                resVideoOnly,			// Server Setting
                                resAudioOnly,			// Server Setting
                                reqRecord,				// Server Setting
                                allowRecStop,            // Server Setting
                                param.config.bitrate,
                                param.config.resolution,
                                param.config.framerate).IsSuccess())
                            throw new System.Exception("Cannot regist target information.");

                        if (!config.timerProc.AddTarget(
                                param.config.host,			// Host IP Address
                                param.config.vpu,			// Vpu or FE
                                param.config.recVersion,	// Target OS Version
                                resVideoOnly,			// Server Setting
                                resAudioOnly,			// Server Setting
                                reqRecord,				// Server Setting
                                allowRecStop,            // Server Setting
                                param.config.bitrate,
                                param.config.resolution,
                                param.config.framerate).IsSuccess())
                            throw new System.Exception("Cannot regist target information for timer process.");

                        // These stay -1 only when transferData does not assign them. The ports
                        // that come back are passed to the VPU or FE opening job below.
                        Int32 targetDataPort = -1, targetDataPortA = -1, targetMetaDataPort = -1;
                        // When CompareMain ranks recVersion at or above 5.00, the transfer process
                        // is given false for both only-while-rec flags. Older versions get the
                        // server's video-only and audio-only settings instead.
                        if (0 <= VersionComparer.CompareMain(param.config.recVersion, "5.00"))
                        {
                            // A failure here is only logged and registration goes on, so a target
                            // can open without a transfer entry.
                            if (!config.transferData.AddTarget(
                                    param.config.host,			// Host IP Address
                                    config.handler,             // Event Handler
                                    out targetDataPort,         // Streaming Port
                                    out targetDataPortA,        // Streaming Port A
                                    out targetMetaDataPort,     // Streaming Meta Port
                                    param.config.recVersion,	// Target OS Version
                                    false,
                                    false,
                                    param.config.bitrate,
                                    param.config.resolution,
                                    param.config.framerate).IsSuccess())
                                BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>" + "BESStreamingServer.Streaming.Exception",
                                    "Cannot regist target information for transfer process."), false);
                        }
                        else
                        {
                            if (!config.transferData.AddTarget(
                            param.config.host,			// Host IP Address
                            config.handler,             // Event Handler
                            out targetDataPort,         // Streaming Port
                            out targetDataPortA,        // Streaming Port A
                            out targetMetaDataPort,     // Streaming Meta Port
                            param.config.recVersion,	// Target OS Version
                            resVideoOnly,			// Server Setting
                            resAudioOnly,			// Server Setting
                            param.config.bitrate,
                            param.config.resolution,
                            param.config.framerate).IsSuccess())
                                BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>" + "BESStreamingServer.Streaming.Exception",
                                    "Cannot regist target information for transfer process."), false);
                        }

                        // Holds the target parameters for the TargetElement that is handed to the
                        // opening job.
                        StreamingServer.TargetElement.Parameter configTarget = new StreamingServer.TargetElement.Parameter();

                        configTarget.ipAddress = param.config.host;
                        configTarget.vpu = param.config.vpu;
                        configTarget.recVersion = param.config.recVersion;
                        configTarget.targetList = config.targetList;
                        configTarget.strmVideoOnlyWhileRec = resVideoOnly;
                        configTarget.strmAudioOnlyWhileRec = resAudioOnly;
                        configTarget.strmRemoteRec = reqRecord;
                        configTarget.strmRemoteRecStop = allowRecStop;
                        configTarget.bitrate = param.config.bitrate;
                        configTarget.resolution = param.config.resolution;
                        configTarget.framerate = param.config.framerate;

                        // Regist Open/Finish Process Information
                        if (param.config.vpu)
                        {
                            // For a VPU target, version 5.00 and later gets evVersion and the
                            // metadata port. Older versions get evVersionV20 and a metadata port
                            // of -1.
                            var paramVPU = new OpenFinishProcess.ParameterOpenVPU();
                            paramVPU.videoDataPort = targetDataPort;
                            paramVPU.audioDataPort = targetDataPortA;
                            if (0 <= VersionComparer.CompareMain(param.config.recVersion, "5.00"))
                            {
                                paramVPU.evVersion = evVersion;
                                paramVPU.metaDataPort = targetMetaDataPort;
                            }
                            else
                            {
                                paramVPU.evVersion = evVersionV20;
                                paramVPU.metaDataPort = -1;
                            }
                            paramVPU.vpuConnectPort = this.config.vpuConnectPort;
                            var target = new TargetElement(configTarget);
                            var source = sender.Host;
                            // If the opening job cannot be queued, the target is removed from the
                            // target list with ErrorStreamingError before the throw. The timer and
                            // transfer entries added above are left in place.
                            if (!config.openfinishList.AddTargetOpeningVPU(target, paramVPU, source).IsSuccess())
                            {
                                config.targetList.RemoveTarget(param.config.host, BesErrorID.ErrorStreamingError);
                                throw new System.Exception("Cannot regist target information for opening VPU process.");
                            }
                        }
                        else
                        {
                            // FE targets also get this server's command ports and keep-alive
                            // timings. The metadata port is sent only for version 5.00 and later,
                            // and older versions get -1.
                            var paramFE = new OpenFinishProcess.ParameterOpenFE();
                            paramFE.videoDataPort = targetDataPort;
                            paramFE.audioDataPort = targetDataPortA;
                            paramFE.commandPort = this.configCOM.ctrlPort;
                            paramFE.commandPortFE = this.configCOM.strmCommandForFE;
                            paramFE.keepAlive = this.configCOM.keepAliveTargetInterval;
                            paramFE.keepAliveTimeOut = this.configCOM.chkKeepAliveInterval;

                            if (0 <= VersionComparer.CompareMain(param.config.recVersion, "5.00"))
                            {
                                paramFE.metaDataPort = targetMetaDataPort;
                            }
                            else
                            {
                                paramFE.metaDataPort = -1;
                            }

                            var target = new TargetElement(configTarget);
                            var source = sender.Host;
                            if (!config.openfinishList.AddTargetOpeningFE(target, paramFE, source).IsSuccess())
                            {
                                config.targetList.RemoveTarget(param.config.host, BesErrorID.ErrorStreamingError);
                                throw new System.Exception("Cannot regist target information for opening FE process.");
                            }
                        }

                        // From here on the new target's guests are answered by the opening job,
                        // not by the direct result sent below.
                        register = true;
                    }
                    else
                    {
                        // Getting Target Parameter From TargetList 
                        var target = config.targetList.GetTarget(param.config.host);
                        if (target != null)
                        {
                            // Everything is read under one lock on the target so the reply
                            // reflects a single consistent state of the target.
                            lock (target)
                            {
                                resVideoOnly = target.VideoOnlyWhileRec;
                                resAudioOnly = target.AudioOnlyWhileRec;
                                reqRecord = target.AllowRemoteRec;
                                resLoginxml = target.LoginInfoXML;
                                resStrmxml = target.StreamSettingsXML;
                                resTriggxml = target.TriggerSettingsXML;
                                resSpTriggxml = target.SpeedTriggerSettingsXML;
                                resTimexml = target.TimeSettingsXML;
                                resDevxml = target.DeviceInformationXML;
                                resVideoChannel = target.VideoChannel;
                                cameraIROperation = target.CameraIROperation;
                                nightEye = target.NightEye;
                                superDynamic = target.SuperDynamic;
                                paramInitViewData = target.ParamInitViewData;
                                allowRecStop = target.AllowRemoteRecStop;
                                var hardwareInfo = target.HardwareInfomation;
                                string[] models = null;
                                // Builds one model string per camera hardware entry, in the same
                                // order. If the hardware information or its camera array is
                                // missing, cameraModel stays null.
                                if (hardwareInfo.HasValue && hardwareInfo.Value.cameraHardwareInfo != null)
                                {
                                    models = new string[hardwareInfo.Value.cameraHardwareInfo.Length];
                                    for (int i = 0; i < models.Length; i++)
                                    {
                                        models[i] = hardwareInfo.Value.cameraHardwareInfo[i].cameraModel;
                                    }
                                }
                                cameraModel = models;
                            }
                        }
                    }
                    // Describes the requesting client by its own address and ports. useEncrypt
                    // follows whether the sender's connection requires encryption.
                    client = new RequestElement(new RequestElement.Parameter()
                                    {
                                        ipAddress = sender.Host,
                                        audioDataPort = param.config.audioDataPort,
                                        videoDataPort = param.config.videoDataPort,
                                        cmdPort = param.config.cmdPort,
                                        usrID = param.config.userID,
                                        usrNumber = param.config.userNumber,
                                        machineName = param.config.machineName,
                                        hdInfo = param.config.hdIndo,
                                        metaDataPort = param.config.metaDataPort,
                                        useEncrypt = sender.IsRequiredEncrypt()
                                    });
                    
                    // Each store gets a remove and then an add, so a client that opens the same
                    // host again replaces its old entry. The results of the remove calls are
                    // ignored, so a missing entry does not matter.
                    config.targetList.RemoveGuest(param.config.host, client, null);
                    if (!config.targetList.AddGuest(param.config.host, client, BesErrorID.ErrorSuccess).IsSuccess()) throw new System.Exception("Cannot regist guest information information.");
                    config.transferData.RemoveGuest(param.config.host, client);
                    if (!config.transferData.AddGuest(param.config.host, client).IsSuccess()) throw new System.Exception("Cannot regist guest information for transfer process.");
                    config.timerProc.RemoveGuest(param.config.host, client);
                    if (!config.timerProc.AddGuest(param.config.host, client).IsSuccess()) throw new System.Exception("Cannot regist guest information for timer process.");
                }
                catch (System.Exception el)
                {
                    // Any failure above ends here. The guest is removed again without sending a
                    // Close reply, and the last guest's removal may also queue a finishing job for
                    // the host.
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>" + "BESStreamingServer.Streaming.Exception",
                        el.Message), false);

                    if (err.IsSuccess())
                        err = BesErrorID.ErrorStreamingError;

                    // Passes err to the removal so the target list can record why the guest was
                    // dropped.
                    UnRegisterGuest(sender, new CloseStreaming(new CloseStreaming.Parameter()
                                {
                                    host = param.config.host
                                }), false, err);
                }
                finally
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringFormat("<RES>" + "BESStreamingServer.Streaming.CommandEnd",
                        StreamingCmndType.Open.ToString(), sender.Host, param.config.host), true);
                }

                try
                {
                    // The Open result is sent to the sender in every case, success or failure. A
                    // send error is only logged.
                    CommandReceive.SendResult(sender, StreamingCmndType.Open, null, err);
                }
                catch (System.Exception e) 
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>" + "BESStreamingServer.Streaming.Exception",
                        e.Message), false);
                }

                // A direct result with cached settings goes only to a guest that joined a target
                // which is already open and not reconnecting. For example, a new target sets
                // register to true, a reconnecting host sets reconnect to true, and a failure sets
                // err, and any one of these skips this block.
                if (!register && err.IsSuccess() && !reconnect)
                {
                    try
                    {
                        // This local config hides the class's config field inside this block only.
                        // The config.ipAddress used below is the sender's address.
                        var config = new StreamingResult.ParamOpen();
                        config.ipAddress = sender.Host;
                        config.keepAlive = this.configCOM.keepAliveGuestInterval;
                        config.keepAliveTimeOut = this.configCOM.chkKeepAliveInterval;
                        config.reconnect = false;
                        config.strmVideoOnlyWhileRec = resVideoOnly;
                        config.strmAudioOnlyWhileRec = resAudioOnly;
                        config.strmAllowRemoteRec = reqRecord;
                        config.strmLoginInfoXML = resLoginxml;
                        config.strmStreamSettingsXML = resStrmxml;
                        config.strmTriggerSettingsXML = resTriggxml;
                        config.strmSpeedTriggerSettingsXML = resSpTriggxml;
                        config.strmTimeSettingsXML = resTimexml;
                        config.strmDeviceInformationXML = resDevxml;
                        config.strmVideoChannel = resVideoChannel;
                        config.cameraIROperation = cameraIROperation;
                        config.nightEye = nightEye;
                        config.superDynamic = superDynamic;
                        config.strmParamInitViewData = paramInitViewData;
                        config.strmAllowRemoteRecStop = allowRecStop;
                        config.cameraModel = cameraModel;

                        // The final argument 3 is passed through to SendResultByTCP unchanged.
                        if (!CommandReceive.SendResultByTCP(new RequestElement[] { client }, StreamingCmndType.Open, config, err, 3).IsSuccess())
                            throw new System.Exception("Cannot send open result without opening process. / " + ((int)err).ToString() + " " +
                                config.ipAddress + " " + config.keepAlive + " " + config.keepAliveTimeOut);

                        BesOutputLog.OutputStreamingEventLog("Send open result without opening process. / " + ((int)err).ToString() + " " +
                            config.ipAddress + " " + config.keepAlive + " " + config.keepAliveTimeOut, true);
                    }
                    catch (System.Exception e)
                    {
                        BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>" + "BESStreamingServer.Streaming.Exception",
                            e.Message), false);

                        // If the cached result cannot be delivered, the guest is dropped again
                        // with ErrorStreamingNetwork. The host may then be finished if no guests
                        // remain.
                        UnRegisterGuestMain(param.config.host, sender.Host, null, BesErrorID.ErrorStreamingNetwork);
                    }
                }

                return BesErrorID.ErrorSuccess;
            }

            /// <summary>
            /// Clears the operation permission held by the given IP address on the target. It then
            /// sends the target's current operator to the timer process. Errors are logged and
            /// swallowed.
            /// </summary>
            protected void ClearOperationPermission(String host, String ipaddress)
            {
                try
                {
                    StreamingServer.TargetElement target = config.targetList.GetTarget(host);
                    String OperationUserIPAddress = null;
                    Int32 OperationUserID = -1;
                    String OperationUserNumber = null;
                    // These defaults are sent to the timer process when the host has no target: no
                    // address, user ID -1, and the current time.
                    DateTime OperationTime = DateTime.Now;

                    if (target != null)
                    {
                        lock (target)
                        {
                            // The operator fields are read under the same lock as the clear, so
                            // the timer gets the state right after the clear.
                            target.ClearOperationPermission(ipaddress);

                            OperationUserIPAddress = target.OperationUserIPAddress;
                            OperationUserID = target.OperationUserID;
                            OperationUserNumber = target.OperationUserNumber;
                            OperationTime = target.OperationTime;
                        }
                    }

                    // Called outside the lock, using the snapshot taken above.
                    config.timerProc.OperationUser(host,
                        OperationUserIPAddress,
                        OperationUserID, OperationUserNumber, OperationTime);
                }
                catch (System.Exception e)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>" + "BESStreamingServer.Streaming.Exception",
                        e.Message), false);
                }
            }

            /// <summary>
            /// Removes one guest from every store and clears its operation permission. When no
            /// guests remain, it queues cancel and finishing jobs for the host. It returns
            /// ErrorGenericElse only if removal from the target list or a cancel or finishing
            /// registration fails. Failures in the transfer and timer stores are just logged.
            /// </summary>
            protected BesErrorID UnRegisterGuestMain(String target, String ipaddress, HardwareInfo? hdInfo, BesErrorID? err)
            {
                try
                {
                    // The guest is identified only by its IP address and hardware information, so
                    // the other request fields are not needed here.
                    var client = new RequestElement(new RequestElement.Parameter()
                                    {
                                        ipAddress = ipaddress,
                                        hdInfo = hdInfo
                                    });
                    // If the guest cannot be removed from the target list, the method stops here.
                    // The permission, transfer and timer steps are then not run.
                    if (!config.targetList.RemoveGuest(target, client, err).IsSuccess())
                        throw new System.Exception("Cannot remove guest information.");

                    ClearOperationPermission(target, ipaddress);

                    if (!config.transferData.RemoveGuest(target, client).IsSuccess())
                        BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>" + "BESStreamingServer.Streaming.Exception",
                            "Cannot remove guest information for transfer process."), false);
                    if (!config.timerProc.RemoveGuest(target, client).IsSuccess())
                        BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>" + "BESStreamingServer.Streaming.Exception",
                            "Cannot remove guest information for timer process."), false);

                    // A count of zero or less means this was the last guest, so the host is torn
                    // down. With one guest still present, only that guest's own entries are
                    // removed.
                    if (config.targetList.GetGuestNum(target) <= 0)
                    {
                        StreamingObjectBase strm = config.objList.GetTarget(target, true);

                        // Both cancel registrations must succeed. If either fails, no finishing
                        // job is queued.
                        if (!config.openfinishList.AddTargetCancel(target, ipaddress).IsSuccess() ||
                            !config.openfinishList.ReconnectTargetCancel(target, ipaddress).IsSuccess())
                            throw new System.Exception("Cannot regist target information for cancel process.");

                        // Finishing is not queued when the host has no stream object, is
                        // reconnecting, or is already finishing, so the same host is not finished
                        // twice.
                        if (strm != null && !config.openfinishList.IsReConnecting(target) && !config.openfinishList.IsFinishing(target))
                        {
                            if (!config.openfinishList.AddTargetFinishing(strm).IsSuccess())
                            {
                                // Put the target object back so that it is not recreated
                                config.objList.AddObject(strm);
                                throw new Exception("Cannot regist target information for finishing process.");
                            }
                        }
                    }

                    return BesErrorID.ErrorSuccess;
                }
                catch (System.Exception e)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>" + "BESStreamingServer.Streaming.Exception",
                        e.Message), false);

                    return BesErrorID.ErrorGenericElse;
                }
            }

            /// <summary>
            /// Handles a close request by logging, removing the guest through UnRegisterGuestMain
            /// and, when reply is true, sending a Close result. Removal errors are only logged.
            /// </summary>
            protected BesErrorID UnRegisterGuest(ITcpCom sender, CloseStreaming param, Boolean reply, BesErrorID? err)
            {
                if (sender == null) return BesErrorID.ErrorGenericParam;

                BesErrorID result = BesErrorID.ErrorSuccess;
                try
                {
                    // The CommandStart and CommandEnd log lines wrap the removal whatever its
                    // outcome.
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringFormat("<RES>" + "BESStreamingServer.Streaming.CommandStart",
                        StreamingCmndType.Close.ToString(), sender.Host, param.config.host), true);

                    if (!UnRegisterGuestMain(param.config.host, sender.Host, param.config.hdIndo, err).IsSuccess())
                        throw new System.Exception("Cannot unregist guest main process.");
                }
                catch (System.Exception e)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>" + "BESStreamingServer.Streaming.Exception",
                        e.Message), false);
                }
                finally
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringFormat("<RES>" + "BESStreamingServer.Streaming.CommandEnd",
                    StreamingCmndType.Close.ToString(), sender.Host, param.config.host), true);
                }

                // RegisterGuest calls with reply false to undo a failed open without sending a
                // Close result to a client that asked to open.
                if (!reply) return BesErrorID.ErrorSuccess;

                try
                {
                    // result is not changed after its initial value, so the Close reply carries
                    // ErrorSuccess.
                    CommandReceive.SendResult(sender, StreamingCmndType.Close, null, result);
                }
                catch (System.Exception e)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>" + "BESStreamingServer.Streaming.Exception",
                        e.Message), false);
                }

                return BesErrorID.ErrorSuccess;
            }

            /// <summary>
            /// Decides whether the sender may run a command on the target. Only the camera, stream
            /// and recording commands listed below need permission; every other command type is
            /// allowed.
            /// </summary>
            protected Boolean ChkOperationPermission(ITcpCom sender, StreamingCommand command)
            {
                try
                {
                    // Each listed command changes the camera, the stream or recording. Such a
                    // command needs the sender to hold or gain the target's operation permission.
                    switch( command.config.type )
                    {
                        // with request code
                        case StreamingCmndType.ZoomIn :
                        case StreamingCmndType.ZoomOut :
                        case StreamingCmndType.ZoomStop :
                        case StreamingCmndType.AutoZoom :
                        case StreamingCmndType.SetBacklight :
                        case StreamingCmndType.SetIR :
                        case StreamingCmndType.SetAutoExposure :
                        case StreamingCmndType.NearFocus :
                        case StreamingCmndType.FarFocus :
                        case StreamingCmndType.FocusStop :
                        case StreamingCmndType.AutoFocus :
                        case StreamingCmndType.SetCamSelect :
                        case StreamingCmndType.SetAudioSelect :
                        case StreamingCmndType.SetBitrate :
                        case StreamingCmndType.SetResolution :
                        case StreamingCmndType.SetFramerate :
                        case StreamingCmndType.SetImageEnhance :
                        case StreamingCmndType.SetCameraMode :
                        case StreamingCmndType.StartRec :
                        case StreamingCmndType.StopRec :

                            //  Confirm Operation Permission  //
                            Lorvolin.PRIVATRA.ICV.BES.Extend.StreamingServer.TargetElement target = config.targetList.GetTarget(command.config.host);

                            Int32 client_userid;
                            String client_usernumber;

                            var request = target.GetGuest(sender.Host);
                            // The user ID and number are copied under the guest's lock, and that
                            // lock is released before the target's lock is taken.
                            lock (request)
                            {
                                client_userid = request.UserID;
                                client_usernumber = request.UserNumber;
                            }

                            Boolean result;
                            lock( target )
                            {
                                // A granted check also records the sender as operator with the
                                // current time, and passes that to the timer process under the
                                // same lock.
                                result = target.OperationPermission(client_userid, sender.Host);
                                if( result ) 
                                {
                                    target.SetOperationInfo(sender.Host, client_userid, client_usernumber, DateTime.Now);
                                    config.timerProc.OperationUser(command.config.host, sender.Host,
                                        target.OperationUserID, target.OperationUserNumber, target.OperationTime);
                                }
                            }
                            return result;
                    }
                    return true;
                }
                catch (System.Exception e) 
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>" + "BESStreamingServer.Streaming.Exception",
                        e.Message), false);

                    return false;
                }
            }

            /// <summary>
            /// Returns false for the listed query commands and true for every other type, including
            /// any type not named here.
            /// </summary>
            protected Boolean IsRequestTarget(StreamingCmndType type)
            {
                switch (type)
                {
                    case StreamingCmndType.GetCamSelect:
                    case StreamingCmndType.GetAudioSelect:
                    case StreamingCmndType.GetBitrate:
                    case StreamingCmndType.GetFramerate:
                    case StreamingCmndType.GetResolution:
                    case StreamingCmndType.GetOperationUser:
                    case StreamingCmndType.GetTargetStatus:
                    case StreamingCmndType.GetStreamingConfig:
                    case StreamingCmndType.GetAudioMute:
                        return false;
                }
                return true;
            }

            protected void ModifyParameter(ref StreamingCommand command)
            {
                try
                {

                }
                catch (System.Exception e)
                {
                    BesOutputLog.OutputStreamingEventLog(BesOutputLog.StringList("<RES>" + "BESStreamingServer.Streaming.Exception",
                        e.Message), false);
                }
            }

            #endregion
        }

        #endregion
    }

    #endregion
}
