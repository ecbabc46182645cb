/*
 * Tracks Acc power-off handling around clip uploads as a four-state machine driven by ActionEvent.
 * An interlock-off from Idle turns on auto upload, asks for an upload and arms a wait timer.
 * Upload start and finish events then move between the two waiting states. Acc on, Acc off or the
 * timer's timeout end the wait, the last two by switching vpuControl to disconnect mode. The
 * previous auto-upload setting is saved on entry and restored on exit. Transitions run under
 * syncRoot, which external callers and the timer callback share, and ChangeState counts upload
 * rounds, forcing the timeout after three.
 */
using System;
using System.Threading;
using Lorvolin.PRIVATRA.ICV.APFW.Core;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
/// <summary>
/// Power off switch class.
/// </summary>
[System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
public class PowerOffChangeState : IDisposable
{
    public enum Action
    {
        AccOff,
        AccInterlockOff,
        AccOn,
        AutoUploadingTimeout,
        StartUploading,
        FinishUploading
    }

    private enum State
    {
        Idle,
        Uploading,
        WaitUploading,
        WaitFinishiUploaingByAccInterlockOff
    }

    private enum LastAutoUploadMode
    {
        Unknown,
        Auto,
        Manual
    }

    private delegate void TimerEventHander(object data);

    /// <summary>
    /// Number of rounds through WaitFinishiUploaingByAccInterlockOff after which ChangeState forces
    /// the timeout.
    /// </summary>
    private const int UPLOAD_COUNT_MAX = 3;
    private IVpuControl vpuControl;
    private State state;
    private Timer waitAutoUplaodTimer;
    /// <summary>
    /// Milliseconds; 30 s unless SetWaitUploadingTimer changes it.
    /// </summary>
    private int waitAutoUplaodTimerInterval = 30 * 1000;
    /// <summary>
    /// Counts entries into WaitFinishiUploaingByAccInterlockOff and is reset to 0 whenever the
    /// state becomes Idle or Uploading.
    /// </summary>
    private int uploadCount;
    /// <summary>
    /// Auto-upload setting found before the first GoToAutoUploadMode; Unknown means there is
    /// nothing to restore.
    /// </summary>
    private LastAutoUploadMode lastAutoUpload;
    private TimerEventHander waitAutoUplaodTimerHandler;
    /// <summary>
    /// Monitor locks are reentrant, and ChangeState relies on this when it calls ActionEvent while
    /// the lock is already held.
    /// </summary>
    private readonly object syncRoot = new object();

    public void Dispose()
    {
        // Stops the timer and sets isDispose, so a callback already queued returns without acting.
        if (waitAutoUplaodTimer != null)
        {
            waitAutoUplaodTimer.Dispose();
            waitAutoUplaodTimer = null;
        }
        isDispose = true;
    }

    bool isDispose = true;
    public PowerOffChangeState(IVpuControl vpu)
    {
        this.vpuControl = vpu;
        // ChangeState runs before the timer exists; this works only because the Idle branch never
        // touches waitAutoUplaodTimer.
        ChangeState(State.Idle);
        isDispose = false;
        // Created disabled (due time and period -1); Action_AccInterlockOff and
        // Action_FinishUploading arm it.
        waitAutoUplaodTimer = new Timer(WaitAutoUploadTimerEvent, null, -1, -1);
        this.waitAutoUplaodTimerHandler = this.WaitAutoUploadTimerEvent;
    }

    /// <summary>
    /// Set waiting uploading timer.
    /// </summary>
    /// <param name="timeout"></param>
    public void SetWaitUploadingTimer(int timeout)
    {
        // Takes effect the next time the timer is armed; a wait already running keeps its old
        // period.
        this.waitAutoUplaodTimerInterval = timeout;
    }

    /// <summary>
    /// Returns true if waiting for auto uploading.
    /// </summary>
    /// <returns></returns>
    public bool IsWaitAutoUpload()
    {
        if (this.state == State.WaitUploading)
        {
            return true;
        }
        return false;
    }

    public bool IsLAUMUnknown()
    {
        if (this.lastAutoUpload == LastAutoUploadMode.Unknown)
        {
            return true;
        }
        return false;
    }

    public bool IsAccInterlockOff()
    {
        if (state == State.WaitFinishiUploaingByAccInterlockOff)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Reset
    /// </summary>
    public void Reset()
    {
        // Forgets the saved auto-upload mode without restoring it, unlike the Acc actions.
        waitAutoUplaodTimer.Change(-1, -1);
        ChangeState(State.Idle);
        lastAutoUpload = LastAutoUploadMode.Unknown;
    }

    /// <summary>
    /// Indicate acc power off by v2l04r.
    /// </summary>
    /// <returns></returns>
    public bool IsAccOff()
    {
        if (state == State.WaitUploading || state == State.WaitFinishiUploaingByAccInterlockOff)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Event method.
    /// </summary>
    /// <param name="action"></param>
    /// <returns></returns>
    public ResultCode ActionEvent(Action action)
    {
        ICVApplication.AppLogger.Info("<<PwrOff>> Action:" + action.ToString());

        // Dispatching under syncRoot keeps a timer timeout and an external event from changing
        // state at the same time.
        lock (syncRoot)
        {
            switch (action)
            {
                case Action.AccOff:
                    return Action_AccOff();
                case Action.AccInterlockOff:
                    return Action_AccInterlockOff();
                case Action.AccOn:
                    return Action_AccOn();
                case Action.AutoUploadingTimeout:
                    return Action_AutoUploadingTimeout();
                case Action.StartUploading:
                    return Action_StartUploading();
                case Action.FinishUploading:
                    return Action_FinishUploading();
            }
        }

        return ResultCode.Success;
    }

    /// <summary>
    /// Action acc off.
    /// </summary>
    /// <returns></returns>
    private ResultCode Action_AccOff()
    {
        // Every state ends in Idle with disconnect mode. The two wait states report VpuPowerOff,
        // while Idle and Uploading report Disconnect.
        switch (state)
        {
            case State.Idle:
                {
                    // Still resets uploadCount and writes the log even though the state stays
                    // Idle.
                    ChangeState(State.Idle);
                    RestoreAutoUploadMode();
                    vpuControl.ChangeMode(InternalMode.DISCONNECT_MODE);
                    vpuControl.GUINotify(NotifyCode.Disconnect);
                }
                break;
            case State.WaitUploading:
                {
                    ChangeState(State.Idle);
                    // If the timer callback is already waiting on the lock, it later finds Idle
                    // and its timeout does nothing.
                    waitAutoUplaodTimer.Change(-1, -1);
                    RestoreAutoUploadMode();
                    vpuControl.ChangeMode(InternalMode.DISCONNECT_MODE);
                    vpuControl.GUINotify(NotifyCode.VpuPowerOff);
                }
                break;
            case State.Uploading:
                {
                    ChangeState(State.Idle);
                    vpuControl.ChangeMode(InternalMode.DISCONNECT_MODE);
                    vpuControl.GUINotify(NotifyCode.Disconnect);
                }
                break;
            case State.WaitFinishiUploaingByAccInterlockOff:
                {
                    ChangeState(State.Idle);
                    RestoreAutoUploadMode();
                    vpuControl.ChangeMode(InternalMode.DISCONNECT_MODE);
                    vpuControl.GUINotify(NotifyCode.VpuPowerOff);
                }
                break;
        }

        return ResultCode.Success;
    }

    /// <summary>
    /// Action acc interlock off.
    /// </summary>
    /// <returns></returns>
    private ResultCode Action_AccInterlockOff()
    {
        switch (state)
        {
            case State.Idle:
                {
                    // Entering WaitUploading from Idle keeps uploadCount at 0, so the
                    // forced-timeout check in ChangeState passes.
                    ChangeState(State.WaitUploading);
                    // Armed as periodic, but the callback stops the timer before dispatching, so
                    // it fires once per arming.
                    waitAutoUplaodTimer.Change(waitAutoUplaodTimerInterval, waitAutoUplaodTimerInterval);

                    this.GoToAutoUploadMode();

                    RequestUpload();
                }
                break;

            case State.Uploading:
                {
                    // The running upload is left to finish; its finish event then re-enters
                    // WaitUploading.
                    ChangeState(State.WaitFinishiUploaingByAccInterlockOff);
                }
                break;

            case State.WaitUploading:
                // nop.
                break;

            case State.WaitFinishiUploaingByAccInterlockOff:
                // nop.
                break;
        }

        return ResultCode.Success;
    }

    /// <summary>
    /// Acc power on.
    /// </summary>
    /// <returns></returns>
    private ResultCode Action_AccOn()
    {
        switch (state)
        {
            case State.WaitUploading:
                {
                    // Acc coming back on cancels the wait: the timer stops and the saved mode is
                    // restored, with no disconnect.
                    ChangeState(State.Idle);
                    waitAutoUplaodTimer.Change(-1, -1);
                    RestoreAutoUploadMode();
                }
                break;

            case State.WaitFinishiUploaingByAccInterlockOff:
                {
                    // The upload still running carries on as a normal upload, and uploadCount
                    // resets because Uploading is entered.
                    ChangeState(State.Uploading);
                    RestoreAutoUploadMode();
                }
                break;

            case State.Idle:
                // nop.
                break;

            case State.Uploading:
                // nop.
                break;
        }

        return ResultCode.Success;
    }

    /// <summary>
    /// Auto uploading wait timeout.
    /// </summary>
    /// <returns></returns>
    private ResultCode Action_AutoUploadingTimeout()
    {
        switch (state)
        {
            case State.WaitUploading:
                {
                    // Only WaitUploading reacts, meaning StartUploading did not arrive before the
                    // timer fired, so the unit powers off.
                    ChangeState(State.Idle);
                    RestoreAutoUploadMode();
                    vpuControl.ChangeMode(InternalMode.DISCONNECT_MODE);
                    vpuControl.GUINotify(NotifyCode.VpuPowerOff);
                }
                break;

            case State.Idle:
                // nop.
                break;

            case State.Uploading:
                // nop.
                break;

            case State.WaitFinishiUploaingByAccInterlockOff:
                // nop
                break;
        }

        return ResultCode.Success;
    }

    /// <summary>
    /// Start uploading.
    /// </summary>
    /// <returns></returns>
    private ResultCode Action_StartUploading()
    {
        switch (state)
        {
            case State.Idle:
                {
                    ChangeState(State.Uploading);
                }
                break;

            case State.WaitUploading:
                {
                    // An upload started during the wait: the timer stops and ChangeState raises
                    // uploadCount by one. In Uploading there is no case, so the state stays as it
                    // is.
                    ChangeState(State.WaitFinishiUploaingByAccInterlockOff);
                    waitAutoUplaodTimer.Change(-1, -1);
                }
                break;

            case State.WaitFinishiUploaingByAccInterlockOff:
                break;
        }

        return ResultCode.Success;
    }

    /// <summary>
    /// Finish uploading.
    /// </summary>
    /// <returns></returns>
    private ResultCode Action_FinishUploading()
    {
        switch (state)
        {
            case State.Uploading:
                {
                    ChangeState(State.Idle);
                }
                break;

            case State.WaitFinishiUploaingByAccInterlockOff:
                {
                    // Example of the limit: the first StartUploading during the wait brings
                    // uploadCount to 1, and each finish re-enters WaitUploading. After the third
                    // StartUploading the count is 3, so this ChangeState forces
                    // AutoUploadingTimeout, which powers off and leaves Idle.
                    ChangeState(State.WaitUploading);
                    // On the count-limit path the state is already Idle, so nothing more is done.
                    if (state != State.WaitUploading)
                    {
                        break;
                    }
                    waitAutoUplaodTimer.Change(waitAutoUplaodTimerInterval, waitAutoUplaodTimerInterval);

                    GoToAutoUploadMode();

                    RequestUpload();
                    // The mode change is made only on the SDK side, and the GUI is then told about
                    // UPLOAD_MODE.
                    vpuControl.ChangeModeOnlySDK(InternalMode.UPLOAD_MODE);
                    vpuControl.GUINotify(NotifyCode.ChangeInternalMode, InternalMode.UPLOAD_MODE, true);
                }
                break;

            case State.Idle:
                // nop.
                break;
        }

        return ResultCode.Success;
    }

    private void WaitAutoUploadTimerEvent(object data)
    {
        // Ignores callbacks that arrive after Dispose.
        if (isDispose == true)
        {
            return;
        }

        lock (syncRoot)
        {
            if (waitAutoUplaodTimer != null)
            {
                // Stopping the timer before dispatching turns the periodic arming into a single
                // timeout.
                waitAutoUplaodTimer.Change(-1, -1);
            }
            ActionEvent(Action.AutoUploadingTimeout);
        }
    }

    /// <summary>
    /// Change uploading mode to force mode.
    /// </summary>
    private void GoToAutoUploadMode()
    {
        // Saves the current mode only while it is Unknown, so repeated rounds keep the setting
        // from before the first one. The query runs for every client type, but only Frontend
        // clients are switched to auto upload.
        if (this.lastAutoUpload == LastAutoUploadMode.Unknown)
        {
            if (vpuControl.BEComm.IsAutoUpLoadMode() == true)
                this.lastAutoUpload = LastAutoUploadMode.Auto;
            else
                this.lastAutoUpload = LastAutoUploadMode.Manual;
        }

        if (vpuControl.GetClientType() != ClientType.Frontend)
            return;

        vpuControl.BEComm.InitAutoUploadWait();
        vpuControl.BEComm.AutoUpload(true, null, null);
    }

    /// <summary>
    /// Return last uploading mode.
    /// </summary>
    private void RestoreAutoUploadMode()
    {
        // For other client types the reset to Unknown at the end is skipped as well.
        if (vpuControl.GetClientType() != ClientType.Frontend)
            return;

        if (this.lastAutoUpload == LastAutoUploadMode.Auto)
        {
            vpuControl.BEComm.AutoUpload(true, null, null);
        }
        else if (this.lastAutoUpload == LastAutoUploadMode.Manual)
        {
            vpuControl.BEComm.AutoUpload(false, null, null);
        }

        this.lastAutoUpload = LastAutoUploadMode.Unknown;
    }

    /// <summary>
    /// Request backend module to upload clips.
    /// </summary>
    /// <returns></returns>
    private void RequestUpload()
    {
        // Only Backend clients pass the upload request on to the GUI.
        if (vpuControl.GetClientType() != ClientType.Backend)
            return;

        vpuControl.GUINotify(NotifyCode.RequestUploadByAccOff);
    }

    private void ChangeState(State newState)
    {
        ICVApplication.AppLogger.Info("<<PwrOff>> State - Before:{0} After:{1}", state.ToString(), newState.ToString());
        this.state = newState;

        if (this.state == State.Idle || this.state == State.Uploading)
        {
            uploadCount = 0;
        }
        else if (this.state == State.WaitFinishiUploaingByAccInterlockOff)
        {
            uploadCount++;
        }
        else if (this.state == State.WaitUploading)
        {
            // At the limit, ChangeState stops the timer and dispatches the timeout at once,
            // re-entering ActionEvent on the same thread. The nested call sets Idle, so callers
            // must re-check state afterwards, as Action_FinishUploading does.
            if (uploadCount >= UPLOAD_COUNT_MAX)
            {
                waitAutoUplaodTimer.Change(-1, -1);
                ActionEvent(Action.AutoUploadingTimeout);
                // Returning skips the count log here; the nested change to Idle has already logged
                // a count of 0.
                return;
            }
        }

        ICVApplication.AppLogger.Info("<<PwrOff>> Upload count:{0}", uploadCount.ToString());
    }
}
}
