/*
 * Runs two periodic jobs against the VPU: sending this PC's info and receiving target info that
 * may trigger an application update. Each job runs in its timer handler. The handler disables its
 * timer, takes lockobj so the two jobs never overlap, checks the SSD card, takes the device's "FE"
 * firmware lock, runs the job and releases the lock. The timer is re-armed unless the handler
 * marks it idle. Idle means a stop was requested or the job's execute returned true. ReceiveNotify
 * sets stop, and execute clears it and runs both handlers at once.
 */
using BESDK.Utility;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.FESDK;
using static Lorvolin.PRIVATRA.ICV.FESDK.BECommunication;
using Lorvolin.PRIVATRA.ICV.SDK;
using System;
using System.Threading;
using System.Timers;

namespace Lorvolin.PRIVATRA.ICV.VPURouteUpdateFE
{
    public class VPURouteUpdaterFE
    {
        private String feIpAddress;

        private String appVersion;

        private IVpuControl vpuControl;

        private ResultApplicationUpdateDelegater resultApplicationUpdateDelegate;

        private object lockobj = new object();

        private SendPCInfo sendPCInfo;

        private ReceiveTargetInfo receiveTargetInfo;

        private System.Timers.Timer sendPcTimer;

        private System.Timers.Timer receiveTargetTimer;

        private bool stop = false;

        public VPURouteUpdaterFE(IVpuControl control, string feIpAddress, string appVersion, ResultApplicationUpdateDelegater resultApplicationUpdateDelegate)
        {
            this.vpuControl = control;
            this.feIpAddress = feIpAddress;
            this.appVersion = appVersion;
            this.resultApplicationUpdateDelegate = resultApplicationUpdateDelegate;

            // Both intervals are configured in seconds and multiplied by 1000 because Timer takes
            // milliseconds. The timers start disabled and are first armed by a handler run from
            // execute.
            this.sendPcTimer = new System.Timers.Timer(FECtrlCommonData.sendDeviceRetrySeconds * 1000);
            this.sendPcTimer.Enabled = false;
            this.sendPcTimer.Elapsed += new ElapsedEventHandler(this.SendPcTimer_Elapsed);
            this.receiveTargetTimer = new System.Timers.Timer(FECtrlCommonData.receiveVerupRetrySeconds * 1000);
            this.receiveTargetTimer.Enabled = false;
            this.receiveTargetTimer.Elapsed += new ElapsedEventHandler(this.ReceiveTargetTimer_Elapsed);
        }

        public void execute(bool startup)
        {
            this.stop = false;
            if (startup)
            {
                // On startup any firmware lock left on the device is released first. UnLock
                // accepts UnLockFailed_alr as success for this case.
                this.UnLock();
            }
            // The handlers run synchronously on the caller's thread. Each one then arms its own
            // timer unless it ends idle.
            this.SendPcTimer_Elapsed(null, null);
            this.ReceiveTargetTimer_Elapsed(null, null);
        }

        private void SendPcTimer_Elapsed(Object sender, ElapsedEventArgs e)
        {
            bool doIdle = false;
            // The timer is disabled before anything else, so a pending Elapsed cannot start a
            // second run of this job while one is in progress.
            this.sendPcTimer.Enabled = false;
            lock (this.lockobj)
            {
                try
                {
                    if (this.stop)
                    {
                        // When stopped, doIdle keeps the timer off until execute is called again.
                        doIdle = true;
                        return;
                    }
                    if (!this.IsSSDEnabled())
                    {
                        // An unavailable card, a failed lock or a missing MAC address leaves
                        // doIdle false, so the job retries after the interval.
                        return;
                    }
                    if (!this.Lock())
                    {
                        return;
                    }
                    try
                    {
                        // ReceiveNotify sets stop without taking lockobj, so the flag is checked
                        // again after acquiring the firmware lock.
                        if (this.stop)
                        {
                            doIdle = true;
                            return;
                        }
                        // The sender is created once and cached. Its MAC lookup is retried on each
                        // tick until it yields a value.
                        if (this.sendPCInfo == null)
                        {
                            string macaddress = Lorvolin.PRIVATRA.ICV.FESDK.Utility.GetMacAddress(this.feIpAddress);
                            if (string.IsNullOrEmpty(macaddress))
                            {
                                return;
                            }
                            this.sendPCInfo = new SendPCInfo(this.vpuControl, macaddress, this.appVersion);
                        }
                        // A true result from the job leaves the timer disabled after this run.
                        doIdle = this.sendPCInfo.execute();
                    }
                    finally
                    {
                        this.UnLock();
                    }
                }
                finally
                {
                    if (!doIdle)
                    {
                        this.sendPcTimer.Enabled = true;
                    }
                }
            }
        }

        private void ReceiveTargetTimer_Elapsed(Object sender, ElapsedEventArgs e)
        {
            bool doIdle = false;
            this.receiveTargetTimer.Enabled = false;
            lock (this.lockobj)
            {
                try
                {
                    if (this.stop)
                    {
                        doIdle = true;
                        return;
                    }
                    if (!this.IsSSDEnabled())
                    {
                        return;
                    }
                    if (!this.Lock())
                    {
                        return;
                    }
                    try
                    {
                        if (this.stop)
                        {
                            doIdle = true;
                            return;
                        }
                        if (this.receiveTargetInfo == null)
                        {
                            this.receiveTargetInfo = new ReceiveTargetInfo(this.vpuControl, this.appVersion, this.resultApplicationUpdateDelegate);
                        }
                        // As with sending, a true result leaves the receive timer off until the
                        // next execute.
                        doIdle = this.receiveTargetInfo.execute();
                    }
                    finally
                    {
                        this.UnLock();
                    }
                }
                finally
                {
                    if (!doIdle)
                    {
                        this.receiveTargetTimer.Enabled = true;
                    }
                }
            }
        }

        private bool IsSSDEnabled()
        {
            CardInfo cardInfo;
            // Only the first card entry (index 0) is checked. It must be an SSD and report no
            // security error, and any GetCardInfo failure counts as disabled.
            if (this.vpuControl.GetCardInfo(out cardInfo) != ResultCode.NORMAL)
            {
                return false;
            }
            if (cardInfo.Card[0] != CardInfo.CardType.SSD)
            {
                return false;
            }
            if (cardInfo.ErrorStatus[0] != CardInfo.SecurityErrorStatus.Nothing)
            {
                return false;
            }
            return true;
        }

        private bool Lock()
        {
            ResultCode result = this.vpuControl.GetFileOperationInterface().FECPFirmLock("FE");
            bool ret = (result == ResultCode.NORMAL);
            if (ret)
            {
                ICVApplication.AppLogger.Info("Success FECPFirmLock");
            }
            else
            {
                ICVApplication.AppLogger.Error("Failed to FECPFirmLock ResultCode={0}", result.ToString());
            }
            return ret;
        }

        private bool UnLock()
        {
            ResultCode result = this.vpuControl.GetFileOperationInterface().FECPFirmUnlock("FE");
            // An UnLockFailed_alr result also counts as success, alongside NORMAL.
            bool ret = (result == ResultCode.NORMAL) || (result == ResultCode.UnLockFailed_alr);
            if (ret)
            {
                ICVApplication.AppLogger.Error("Success FECPFirmUnlock");
            }
            else
            {
                ICVApplication.AppLogger.Error("Failed to FECPFirmUnlock ResultCode={0}", result.ToString());
            }
            return ret;
        }

        public TargetInfo GetTargetInfo()
        {
            // Returns null until the receive job has been created, and afterwards whatever its
            // last read stored.
            if (this.receiveTargetInfo == null)
            {
                return null;
            }
            return this.receiveTargetInfo.GetTargetInfo();
        }

        public void ReceiveNotify(NotifyCode code, params Object[] param)
        {
            switch (code)
            {
                case NotifyCode.ChangeInternalMode:
                    // param[0] must hold a value of the enum the case expects. Only the default
                    // InternalMode stops the jobs, and other modes do not restart them.
                    if ((InternalMode)param[0] == default(InternalMode))
                    {
                        this.stop = true;
                    }
                    break;
                case NotifyCode.UpdateFrontLidState:
                    // Opening the front lid stops both jobs. Any other lid state clears stop and
                    // runs both jobs immediately through execute(false), without the startup
                    // unlock.
                    if ((FrontLidState)param[0] == FrontLidState.Open)
                    {
                        this.stop = true;
                    }
                    else
                    {
                        this.execute(false);
                    }
                    break;
                default:
                    break;
            }
        }
    }
}
