using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.SDK.Common;
using System;
using System.Collections.Generic;
using System.Timers;
using System.Windows;


namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// The manager of BWC mount information
    /// </summary>
    public class BWCMountInformationManager : ISystemEventsSwitchingLinkage
    {
        /// <summary>
        /// Annotation Viewでマウント情報編集中か否かを識別するキーのリスト
        /// </summary>
        private List<string> AVVEditKeyList = new List<string>();
        /// <summary>
        /// The container of "BWC event handlers"
        /// </summary>
        private EventHandersContainer<BWCEventType> bwcEventContainer;

        /// <summary>
        /// たGUIへの表示情報格納変数
        /// </summary>
        private Dictionary<string, BWCInfo4BEC> bwcInfoDictionary;

        /// <summary>
        /// The manager instance
        /// </summary>
        private static BWCMountInformationManager manager;

        /// <summary>
        /// The timer of updating.
        /// </summary>
        private Timer bwcTimer = null;

        /// <summary>
        /// ビューワ等デバイスIFインスタンス
        /// </summary>
        public static IBWCImportManager iBWCImpMng { get; set; }

        /// <summary>
        /// Parameter for suspending
        /// </summary>
        public static bool IsNowSuspending { get; set; }

        /// <summary>
        /// Initializes a new instance of the BWCMountInformationManager class
        /// </summary>
        BWCMountInformationManager()
        {
            // Handlers are kept per event type and raised under the "BWC-Mk2" key by
            // GetBWCInfosResult.
            bwcEventContainer = new EventHandersContainer<BWCEventType>();
            bwcInfoDictionary = new Dictionary<string, BWCInfo4BEC>();
            // The initialization of timer
            bwcTimer = new Timer();
            // The poll runs once per second. A tick that is still running stops the timer, so
            // ticks do not overlap.
            bwcTimer.Interval = 1000;
            // The tick is wired once here. Add_SESLChangedHandler and Remove_SESLChangedHandler
            // detach and reattach this same handler.
            bwcTimer.Elapsed += new ElapsedEventHandler(bwcTimer_Tick);
        }

        /// <summary>
        /// Gets the singleton of class BWCMountInformationManager
        /// </summary>
        /// <returns>The manager singleton</returns>
        public static BWCMountInformationManager GetInstance()
        {
            // This check has no lock. Two threads calling it the first time at once could each
            // build a separate manager, each with its own timer and dictionary.
            if (manager == null)
            {
                manager = new BWCMountInformationManager();
            }
            return manager;
        }
        /// <summary>
        /// Add_SESLChangedHandler
        /// </summary>
        public void Add_SESLChangedHandler()
        {
            if(bwcTimer != null)
            {
                // Removing first means that repeated calls leave exactly one subscription. Without
                // it, each call would add one more handler and the poll would run several times
                // per tick.
                bwcTimer.Elapsed -= new System.Timers.ElapsedEventHandler(bwcTimer_Tick);
                bwcTimer.Elapsed += new System.Timers.ElapsedEventHandler(bwcTimer_Tick);
            }
        }

        /// <summary>
        /// Remove_SESLChangedHandler
        /// </summary>
        public void Remove_SESLChangedHandler()
        {
            if (bwcTimer != null)
            {
                // The timer keeps running, but ticks no longer reach bwcTimer_Tick until
                // Add_SESLChangedHandler is called again.
                bwcTimer.Elapsed -= new System.Timers.ElapsedEventHandler(bwcTimer_Tick);
            }
        }

        /// <summary>
        /// Starts the timer
        /// </summary>
        public void StartTimer()
        {
            // Polling does nothing until this is called. The constructor only configures the
            // timer.
            bwcTimer.Start();
        }

        /// <summary>
        /// Stops the timer
        /// </summary>
        public void StopTimer()
        {
            // The list is emptied when polling stops. GetBWCInfo and the Is* checks will then
            // throw for any serial until the next poll result arrives.
            bwcTimer.Stop();
            lock (bwcInfoDictionary)
            {
                // Lost cameras are not reported here. No Unmounted event is raised for the entries
                // cleared.
                bwcInfoDictionary.Clear();
            }
        }

        /// <summary>
        /// Gets the BWC event container
        /// </summary>
        public EventHandersContainer<BWCEventType> BWCEventContainer
        {
            get
            {
                return bwcEventContainer;
            }
        }

        /// <summary>
        /// Indicates whether it is import now
        /// </summary>
        /// <param name="serial">The serial number of BWC</param>
        /// <returns>True is import now, or false</returns>
        public bool IsImporting(string serial)
        {
            lock (bwcInfoDictionary)
            {
                // The indexer throws KeyNotFoundException for a serial that is not in the current
                // list. Callers must pass a serial from the latest poll.
                return bwcInfoDictionary[serial].Status == BWCStatus.IMPORTING;
            }
        }

        /// <summary>
        /// Indicates whether is detected
        /// </summary>
        /// <param name="serial">The serial number of BWC</param>
        /// <returns>True is detected, or false</returns>
        public bool IsDetected(string serial)
        {
            lock (bwcInfoDictionary)
            {
                // Throws for an unknown serial, the same as IsImporting.
                return bwcInfoDictionary[serial].Status == BWCStatus.DETECTED;
            }
        }


        /// <summary>
        /// Indicates whether is disabled update
        /// </summary>
        /// <param name="serial">The serial number of BWC</param>
        /// <returns>True is disabled, or false</returns>
        public bool IsDisabledUpdateConfig(string serial)
        {
            lock (bwcInfoDictionary)
            {
                // Only an authentication failure disables config updates. Other ERROR details
                // return false.
                if (bwcInfoDictionary[serial].Status == BWCStatus.ERROR && bwcInfoDictionary[serial].StatusDetail == BWCStatusDetail.AUTHFAILED)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Annotation Viewで編集中のBWCのシリアルをセットする
        /// </summary>
        public string AVViewerSerial { get; set; }

        /// <summary>
        /// Gets all of BWC's information
        /// </summary>
        /// <returns>The BWC's information array</returns>
        public List<BWCInfo4BEC> GetBWCInfoList()
        {
            lock (bwcInfoDictionary)
            {
                // Returns a copy of the list, so callers can iterate without the lock. The
                // BWCInfo4BEC items themselves are shared.
                return new List<BWCInfo4BEC>(bwcInfoDictionary.Values);
            }
        }

        /// <summary>
        /// Gets the information of a BWC
        /// </summary>
        /// <param name="serial">The serial number of BWC</param>
        /// <returns>The BWC information</returns>
        public BWCInfo4BEC GetBWCInfo(string serial)
        {
            lock (bwcInfoDictionary)
            {
                // Throws KeyNotFoundException if the serial is absent, for example after StopTimer
                // cleared the list.
                return bwcInfoDictionary[serial];
            }
        }

        /// <summary>
        /// Handles the Tick event of the bwcTimer control
        /// </summary>
        /// <param name="sender">The event source</param>
        /// <param name="e">Event argument</param>
        private void bwcTimer_Tick(object sender, EventArgs e)
        {
            // System.Timers can still deliver an Elapsed that was queued before Stop, so a stopped
            // timer is checked here and the tick is ignored.
            if (!bwcTimer.Enabled)
            {
                return;
            }

            // サスペンド時は何もしない
            if (IsNowSuspending)
            {
                // While suspending, the timer is left running and each tick just returns, so
                // polling resumes as soon as the flag clears.
                return;
            }

            try
            {
                // Stopping during the call keeps ticks from piling up when GetBWCInfos takes
                // longer than the one-second interval.
                bwcTimer.Stop();

                // It gets the information of BWC
                IICVBECBaseControllerAPI controllerAPI = ICVApplication.GetApi<IICVBECBaseControllerAPI>("ControllerProcess");
                // The results come back later through GetBWCInfosResult, possibly on another
                // thread. This call does not return them.
                controllerAPI.GetBWCInfos();

                // If GetBWCInfos throws, this line is skipped and the timer is restarted in the
                // catch block instead.
                bwcTimer.Start();
            }
            catch (Exception ex)
            {
                // Only the message is logged. The stack trace is lost.
                ICVApplication.AppLogger.Error(ex.Message);
                bwcTimer.Start();
            }
        }

        /// <summary>
        /// Gets the result of the reading BWC mount info
        /// </summary>
        /// <param name="bwcInfos">The BWC mount information</param>
        public void GetBWCInfosResult(BWCInfo4BEC[] bwcInfos)
        {
            try
            {
                //MainWindowのスレッドで実行していない事を考慮
                if (!Application.Current.Dispatcher.CheckAccess())
                {
                    // Processing is re-queued onto the UI thread, so dictionary updates and event
                    // handlers always run there. The array reference is passed on unchanged.
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        GetBWCInfosResult(bwcInfos);
                    }));
                    return;
                }

                lock (bwcInfoDictionary)
                {
                    // A null array throws here and is only logged. The existing list and events
                    // are left as they were.
                    foreach (var info in bwcInfos)
                    {
                        // Updates the information
                        bwcInfoDictionary[info.SerialNumber] = info;

                        // If is mounted, raises a mounted event
                        if (info.Status == BWCStatus.IMPORTING || info.Status == BWCStatus.CONNECTED)
                        {
                            // A cancelled import still updates the stored info, but no Mounted
                            // event is raised for it.
                            if (!info.IsImportCancelled) //インポートキャンセルではない
                            {
                                // Mounted is raised on every poll while a camera stays connected,
                                // not only on first appearance. Handlers must tolerate repeats.
                                bwcEventContainer.RaiseEvent("BWC-Mk2", BWCEventType.Mounted, new object[] { info });
                            }
                        }


                        // If is measuring now, raises an import status updated event
                        if (info.Status == BWCStatus.IMPORTING)
                        {
                            object[] para = null;
                            // Every ImportStatusUpdated payload is {serial, progress int, text,
                            // text}. Blank strings clear the time fields when a firmware phase has
                            // none.
                            switch (info.updateStatus)
                            {
                                case BWCFirmwareUpdateStatus.NONE:
                                    para = new object[] { info.SerialNumber, info.ImportProgress, info.ElapsedTime, info.RemainTime };
                                    break;
                                case BWCFirmwareUpdateStatus.PRECHECK:
                                    para = new object[] { info.SerialNumber, info.ImportProgress, info.ElapsedTime, info.RemainTime };
                                    break;

                                case BWCFirmwareUpdateStatus.YES_NO_WAIT:
                                    // While waiting for a yes/no answer, progress is shown as 0
                                    // with empty texts.
                                    para = new object[] { info.SerialNumber, 0, " ", " " };
                                    break;

                                case BWCFirmwareUpdateStatus.BATTERYWAIT:
                                    // Charge must be an integer string. A non-numeric value throws
                                    // FormatException, which aborts the rest of this batch,
                                    // including lost-camera detection, and is only logged. For
                                    // example, Charge "45" with a threshold of 80 gives {serial,
                                    // 45, "80%", "45%"}.
                                    para = new object[] { info.SerialNumber, int.Parse(info.Charge), info.FirmwareUpdateBatteryValue + "%", info.Charge + "%" };
                                    break;

                                case BWCFirmwareUpdateStatus.DOWNLOADING:
                                    para = new object[] { info.SerialNumber, info.FirmwareDownloadProgressValue, " ", " " };
                                    break;

                                case BWCFirmwareUpdateStatus.POSTDOWNLOAD:
                                    para = new object[] { info.SerialNumber, info.FirmwareDownloadProgressValue, " ", " " };
                                    break;

                                case BWCFirmwareUpdateStatus.UPDATING:
                                    para = new object[] { info.SerialNumber, info.FirmwareUpdateProgressValue, " ", " " };
                                    break;

                                case BWCFirmwareUpdateStatus.RESTARTING:
                                    // No status event is raised while the camera restarts. Any
                                    // firmware status not listed here also leaves para null.
                                    para = null;
                                    break;
                            }
                            if (para != null)
                            {
                                bwcEventContainer.RaiseEvent("BWC-Mk2", BWCEventType.ImportStatusUpdated, para);
                            }
                        }

                        // If complete successful, raises an import completed event
                        if (info.Status == BWCStatus.IMPORTFINISHED)
                        {
                            // ImportCompleted is raised on every poll while the status stays
                            // IMPORTFINISHED. Handlers should expect repeats.
                            bwcEventContainer.RaiseEvent("BWC-Mk2", BWCEventType.ImportCompleted, new object[] { info.SerialNumber, true });
                        }

                        // If complete failed, raises an import completed event
                        if (info.Status == BWCStatus.ERROR && info.StatusDetail == BWCStatusDetail.IMPORTFAILED)
                        {
                            bwcEventContainer.RaiseEvent("BWC-Mk2", BWCEventType.ImportCompleted, new object[] { info.SerialNumber, false });
                        }
                    }

                    // Removal is collected first and done afterwards, because removing entries
                    // while enumerating the dictionary would throw.
                    List<string> lostSerials = new List<string>();
                    foreach (var kv in bwcInfoDictionary)
                    {
                        bool found = false;
                        var key = kv.Key;
                        foreach (var info in bwcInfos)
                        {
                            // Updated
                            if (key == info.SerialNumber)
                            {
                                found = true;
                                break;
                            }
                        }

                        if (!found)
                        {
                            lostSerials.Add(key);
                        }
                    }


                    // If lost, raises a lost event
                    foreach (var serial in lostSerials)
                    {
                        // A camera missing from a single poll is treated as unplugged at once.
                        // There is no grace period.
                        bwcInfoDictionary.Remove(serial);
                        bwcEventContainer.RaiseEvent("BWC-Mk2", BWCEventType.Unmounted, new object[] { serial });
                    }

                    // The list is raised last, after all removals, as a copy taken inside the
                    // lock.
                    bwcEventContainer.RaiseEvent("BWC-Mk2", BWCEventType.ListUpdated, new object[] { new List<BWCInfo4BEC>(bwcInfoDictionary.Values) });

                }
            }
            catch (Exception ex)
            {
                // An exception here is only logged, so a partly processed batch is possible.
                ICVApplication.AppLogger.Error(ex.Message);
            }
        }

        /// <summary>
        /// マウント情報編集キー情報(BWCのシリアルナンバー)を追加
        /// </summary>
        /// <param name="serial">マウント情報を編集中のBWCのシリアルナンバー</param>
        public void AddAVVEditKey(string serial)
        {
            // Null or empty serials are ignored, so they never appear in the edit list.
            if (string.IsNullOrEmpty(serial))
            {
                return;
            }

            lock (AVVEditKeyList)
            {
                // Each serial is kept at most once. A second Add needs only one Remove to clear
                // it.
                if (!AVVEditKeyList.Contains(serial))
                {
                    AVVEditKeyList.Add(serial);
                }
            }
        }

        /// <summary>
        /// マウント情報編集キー情報(BWCのシリアルナンバー)を削除
        /// </summary>
        /// <param name="serial">マウント情報を編集終了したBWCのシリアルナンバー</param>
        /// <returns></returns>
        public bool RemoveAVVEditKey(string serial)
        {
            if (string.IsNullOrEmpty(serial))
            {
                return false;
            }

            lock (AVVEditKeyList)
            {
                if (AVVEditKeyList.Contains(serial))
                {
                    // Remove succeeds here because Contains was just checked under the same lock.
                    AVVEditKeyList.Remove(serial);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 指定BWCのマウント情報編集状態を取得
        /// </summary>
        /// <param name="serial"></param>
        /// <returns></returns>
        public bool IsAVVEditing(string serial)
        {
            // Null or empty serials are never treated as being edited.
            if (string.IsNullOrEmpty(serial))
            {
                return false;
            }

            lock (AVVEditKeyList)
            {
                return AVVEditKeyList.Contains(serial);
            }
        }
    }
}
