/*
 * Shows error dialogs from a queue through vpuControl.GUINotify, choosing the most severe queued
 * error. The constructor fills errorInfoTable with one template per known code. DisplayError takes
 * the object Utility.CloneObject returns for that template and gives it the next serial number. It
 * then shows the error at once, shows it in place of a less severe shown dialog, or queues it
 * behind the shown one. EraseError removes an entry by serial or code, hides its dialog, and
 * promotes the best waiting entry when nothing else is shown. Auto-hide entries run a one-shot 5
 * second timer whose callback, TimerProc, erases them by serial.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
    class PCDisplayErrorEmu : IDisposable
    {
        // -------------------------------------------
        // Error list - Temporary creation   
        // -------------------------------------------
        public const string E02481 = "E02481";       //Have                           [POPUP_B2]     Record Error with Slot1
        public const string E02482 = "E02482";       //Have                           [POPUP_B2]     Record Error with Slot2
        public const string E08601 = "E08601";       //Have                           [POPUP_B3]     Record Error with Lid open
        public const string E08602 = "E08602";       //Have                          [POPUP_B2]     Fan Stop
        /// <summary>
        /// E15768 has no entry in errorInfoTable, so DisplayError returns without doing anything
        /// for it.
        /// </summary>
        public const string E15768 = "E15768";
        public const string E15769 = "E15769";      //Have                           [POPUP_B2]     Card Space Lack With Record                                                                        
        public const string E07671 = "E07671";      // Have [POPUP_B1] Camera communication error.
        public const string E20801 = "E20801";		// Have [POPUP_B2] Unrecoverable Card Ejection Error
        public const string E20802 = "E20802";		// Have [POPUP_B2] Unrecoverable Card Insert Error

        // -------------------------------------------
        // Variable
        // -------------------------------------------
        IVpuControl vpuControl;
        /// <summary>
        /// Filled only in the constructor. DisplayError only looks entries up and passes them to
        /// Utility.CloneObject; it never queues them itself.
        /// </summary>
        private Dictionary<string, ErrorInfo> errorInfoTable = new Dictionary<string, ErrorInfo>();
        /// <summary>
        /// Shown and waiting errors in insertion order. When two waiting entries are equally
        /// severe, this order decides which one is promoted.
        /// </summary>
        private List<ErrorInfo> errorInfo = new List<ErrorInfo>();
        /// <summary>
        /// Next serial to hand out. Serials identify a dialog to the GUI and to its timer, and
        /// Clear resets this to 0.
        /// </summary>
        private int serialNo = 0;

        // -------------------------------------------
        // Relative code
        // -------------------------------------------
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ctl"></param>
        public PCDisplayErrorEmu(IVpuControl ctl)
        {
            vpuControl = ctl;

            // Arguments are code, title, message, level, sub-level, confirm flag and auto-hide
            // flag. Only E07671 has auto-hide set, so it is the only code that starts the 5 second
            // timer, and E08601 is the only one without confirm.
            errorInfoTable.Add(E02481, new ErrorInfo(E02481, "Error", "Write error on slot 1. Record cannot be continued.", ErrorLevel.Fatal, ErrorSubLevel.POPUP_B2, true, false));
            errorInfoTable.Add(E02482, new ErrorInfo(E02482, "Error", "Write error on slot 2. Record cannot be continued.", ErrorLevel.Fatal, ErrorSubLevel.POPUP_B2, true, false));
            errorInfoTable.Add(E08601, new ErrorInfo(E08601, "Lid Open", "Playback and record cannot be excuted.", ErrorLevel.Fatal, ErrorSubLevel.POPUP_B3, false, false));
            errorInfoTable.Add(E08602, new ErrorInfo(E08602, "Fatal Error", "The recorder's fan has stopped.", ErrorLevel.Fatal, ErrorSubLevel.POPUP_B2, true, false));
            errorInfoTable.Add(E15769, new ErrorInfo(E15769, "Error", "Card Full. Record cannot be started.", ErrorLevel.Fatal, ErrorSubLevel.POPUP_B2, true, false));
            errorInfoTable.Add(E07671, new ErrorInfo(E07671, "Error", "Camera communication error.", ErrorLevel.Error, ErrorSubLevel.POPUP_B1, true, true));
            errorInfoTable.Add(E20801, new ErrorInfo(E20801, "Fatal Error", "The recorder reboots by unrecoverable card ejection error.", ErrorLevel.Fatal, ErrorSubLevel.POPUP_B2, true, false));
            errorInfoTable.Add(E20802, new ErrorInfo(E20802, "Fatal Error", "The recorder reboots by unrecoverable card insertion error.", ErrorLevel.Fatal, ErrorSubLevel.POPUP_B2, true, false));
        }

        #region Public method

        /// <summary>
        /// Display the error with the specified err key.
        /// </summary>
        /// <param name="err"></param>
        public void DisplayError(string err)
        {
            ErrorInfo errInfo;
            // A code with no table entry returns silently; a null err makes TryGetValue throw
            // ArgumentNullException.
            if (errorInfoTable.TryGetValue(err, out errInfo) == false)
                return;

            if (errInfo != null)
            {
                errInfo = Utility.CloneObject<ErrorInfo>(errInfo);

                // Post-increment, so the first error after construction or Clear gets serial 0.
                // The serial must be set before StartTimer, which hands it to the timer as
                // callback state.
                errInfo.SerialNo = serialNo++;

                bool anyDialogShow = false;
                // Finds the shown entry and compares severity: a smaller ErrLevel wins, and at
                // equal ErrLevel a smaller ErrSubLevel wins. Example with two Fatal errors: E02481
                // (POPUP_B2 = 3) is shown and E08601 (POPUP_B3 = 2) arrives; 3 > 2, so E08601
                // replaces it. In the reverse order, E02481 would only be queued.
                for (int i = 0; i < errorInfo.Count; i++)
                {
                    if (errorInfo[i].IsShow == true)
                    {
                        // Comparision of needed to be shown error and displaying error. 
                        if (errorInfo[i].ErrLevel > errInfo.ErrLevel ||
                           (errorInfo[i].ErrLevel == errInfo.ErrLevel && errorInfo[i].ErrSubLevel > errInfo.ErrSubLevel))
                        {
                            // Hide current dialog.
                            if (vpuControl != null)
                            {
                                // The replaced dialog is hidden, its timer is stopped, and its
                                // entry is dropped from the queue rather than kept waiting; the
                                // new error then takes its place.
                                vpuControl.GUINotify(NotifyCode.HideErrorDialog, new object[] { errorInfo[i].SerialNo });

                                errorInfo[i].Dispose();
                                errorInfo.Remove(errorInfo[i]);
                                errorInfo.Add(errInfo);

                                // Display specified dialog.
                                errInfo.IsShow = true;
                                errInfo.StartTimer(TimerProc);
                                vpuControl.GUINotify(NotifyCode.ShowErrorDialog, new object[] { errInfo.SerialNo, errInfo.ErrLevel, errInfo.ErrCode, errInfo.Title, errInfo.Message, errInfo.Comfirm });
                            }

                            // A confirm-type error is erased right after its show notification:
                            // EraseError sends HideErrorDialog for it and promotes the best
                            // remaining waiting entry.
                            if (errInfo.Comfirm)
                                EraseError(errInfo.SerialNo);

                            return;
                        }
                        else
                        {
                            // An equal or more severe dialog is already shown, so the new error
                            // only waits in the queue.
                            anyDialogShow = true;
                            break;
                        }
                    }
                }

                // Add specified dialog.
                errorInfo.Add(errInfo);

                // The error is shown at once only when no entry had IsShow set, which includes an
                // empty queue.
                if (anyDialogShow == false)
                {
                    if (vpuControl != null)
                    {
                        if (errInfo != null)
                        {
                            errInfo.IsShow = true;
                            errInfo.StartTimer(TimerProc);
                            vpuControl.GUINotify(NotifyCode.ShowErrorDialog, new object[] { errInfo.SerialNo, errInfo.ErrLevel, errInfo.ErrCode, errInfo.Title, errInfo.Message, errInfo.Comfirm });
                        }
                    }

                    if (errInfo.Comfirm)
                        EraseError(errInfo.SerialNo);
                }
            }
        }

        /// <summary>
        /// Erase error.
        /// </summary>
        /// <param name="serial"></param>
        public void EraseError(int serial)
        {
            // Finds the entry with this serial; an unknown serial returns without any GUI
            // notification. Dispose stops the entry's timer before it is removed.
            ErrorInfo nextErr = null;

            bool match = false;
            for (int i = 0; i < errorInfo.Count; i++)
            {
                if (errorInfo[i].SerialNo == serial)
                {
                    nextErr = errorInfo[i];

                    nextErr.Dispose();
                    errorInfo.Remove(nextErr);

                    match = true;
                    break;
                }
            }

            if (match == false)
                return;

            // HideErrorDialog is sent even when the removed entry was only waiting and never
            // shown.
            if (vpuControl != null)
                vpuControl.GUINotify(NotifyCode.HideErrorDialog, new object[] { serial });

            // Check next dialog need to be show.
            if (errorInfo.Count == 0)
                return;

            // If another entry is still shown, nothing is promoted.
            for (int i = 0; i < errorInfo.Count; i++)
            {
                if (errorInfo[i].IsShow == true)
                {
                    return;
                }
            }

            // Picks the most severe waiting entry; the strict < keeps the earlier entry on a tie.
            // Example: with E02482 (POPUP_B2) queued before E08601 (POPUP_B3), both Fatal, E08601
            // is chosen because 2 < 3. Two POPUP_B2 entries at one level resolve to the earlier
            // one.
            nextErr = errorInfo[0];

            for (int i = 1; i < errorInfo.Count; i++)
            {
                if (errorInfo[i].ErrLevel < nextErr.ErrLevel ||
                   (errorInfo[i].ErrLevel == nextErr.ErrLevel && errorInfo[i].ErrSubLevel < nextErr.ErrSubLevel))
                {
                    nextErr = errorInfo[i];
                }
            }

            // Promotion needs vpuControl; without it, waiting entries stay in the queue unshown.
            if (vpuControl != null)
            {
                if (nextErr != null)
                {
                    nextErr.IsShow = true;
                    nextErr.StartTimer(TimerProc);
                    vpuControl.GUINotify(NotifyCode.ShowErrorDialog, new object[] { nextErr.SerialNo, nextErr.ErrLevel, nextErr.ErrCode, nextErr.Title, nextErr.Message, nextErr.Comfirm });

                    // A promoted confirm-type error is erased at once, recursing into this method.
                    // A run of confirm errors therefore drains in one call until a non-confirm
                    // entry is shown or the queue is empty.
                    if (nextErr.Comfirm)
                        EraseError(nextErr.SerialNo);
                }
            }
        }

        /// <summary>
        /// Erase error.
        /// </summary>
        /// <param name="err"></param>
        public void EraseError(string err)
        {
            // Erases only the first queued entry with this code; later entries with the same code
            // stay.
            for (int i = 0; i < errorInfo.Count; i++)
            {
                if (errorInfo[i].ErrCode == err)
                {
                    EraseError(errorInfo[i].SerialNo);
                    return;
                }
            }
        }

        /// <summary>
        /// Clear all errors
        /// </summary>
        public void Clear()
        {
            // Stops the timers of entries ahead of the first shown one, hides that shown dialog
            // and leaves the loop. The whole list is then emptied and serials restart at 0.
            for (int i = 0; i < errorInfo.Count; i++)
            {
                if (errorInfo[i].IsShow == true)
                {
                    if (vpuControl != null)
                    {
                        vpuControl.GUINotify(NotifyCode.HideErrorDialog, new object[] { errorInfo[i].SerialNo });
                    }
                    break;
                }

                errorInfo[i].Dispose();
                errorInfo[i] = null;
            }
            errorInfo.Clear();

            serialNo = 0;
        }
        #endregion

        /// <summary>
        /// Error no timer proc
        /// </summary>
        /// <param name="param"></param>
        protected void TimerProc(Object param)
        {
            // Runs on a thread-pool thread when an auto-hide timer fires; param is the serial that
            // StartTimer passed as state.
            EraseError((int)param);
        }

        #region Inner class 
        /// <summary>
        /// ErrorInfo class
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Serializable()]
        protected class ErrorInfo : IDisposable
        {
            /// <summary>
            /// Serves both as a table template and as a queued instance; serialNo, show and timer
            /// are not set by the constructor, so they start at 0, false and null.
            /// </summary>
            private string errCode = "";
            private string message = "";
            private string title = "";
            private ErrorLevel errLevel = ErrorLevel.Any;
            private ErrorSubLevel errSubLevel = ErrorSubLevel.POPUP_A;
            private bool comfirm = false;
            /// <summary>
            /// Decides whether StartTimer arms a timer at all.
            /// </summary>
            private bool autoHide = false;
            private int serialNo = 0;
            private bool show = false;
            /// <summary>
            /// Holds a System.Threading.Timer while auto-hide is running; the field is typed
            /// object, so EndTimer casts it back.
            /// </summary>
            private object timer = null;

            public ErrorInfo(string err, string tt, string msg, ErrorLevel level, ErrorSubLevel sub, bool cfm, bool ah)
            {
                errCode = err;
                title = tt;
                message = msg;
                errLevel = level;
                errSubLevel = sub;
                comfirm = cfm;
                autoHide = ah;
            }

            public ErrorInfo()
            {
            }

            public string ErrCode
            {
                get { return errCode; }
                set { errCode = value; }
            }
            public string Title
            {
                get { return title; }
                set { title = value; }
            }
            public string Message
            {
                get { return message; }
                set { message = value; }
            }
            public ErrorLevel ErrLevel
            {
                get { return errLevel; }
                set { errLevel = value; }
            }
            public ErrorSubLevel ErrSubLevel
            {
                get { return errSubLevel; }
                set { errSubLevel = value; }
            }
            public bool Comfirm
            {
                get { return comfirm; }
                set { comfirm = value; }
            }

            public int SerialNo
            {
                get { return serialNo; }
                set { serialNo = value; }
            }

            public bool IsShow
            {
                get { return show; }
                set { show = value; }
            }

            public void StartTimer(TimerCallback callback)
            {
                // Entries without auto-hide stay until they are erased by serial, by code or by
                // Clear.
                if (autoHide == false)
                    return;

                // Calling this again replaces a running timer, so the 5 seconds start over.
                if (timer != null)
                    this.EndTimer();

                // One-shot: due after 5000 ms with an infinite period, and its state is the
                // serialNo current at this moment.
                timer = new Timer(callback, serialNo, 5000, Timeout.Infinite);
            }

            public void EndTimer()
            {
                // Repeat calls do nothing once timer is null.
                if (timer != null)
                {
                    Timer tmr = timer as Timer;
                    if (tmr != null)
                    {
                        tmr.Dispose();
                        tmr = null;
                    }
                    timer = null;
                }
            }

            public void Dispose()
            {
                this.EndTimer();
            }
        }
        #endregion

        /// <summary>
        /// Error display level enum.
        /// </summary>
        protected enum ErrorSubLevel
        {
            /// <summary>
            /// Declaration order sets priority: values run from 0 (POPUP_C2) to 5 (POPUP_A), and
            /// the smaller value is preferred when two errors share an ErrLevel.
            /// </summary>
            POPUP_C2,
            POPUP_C1,
            POPUP_B3,
            POPUP_B2,
            POPUP_B1,
            POPUP_A
        }

        private delegate void EraseErrorHander(int serial);

        public void Dispose()
        {
            // Does the same work as Clear: stops timers, hides the shown dialog and empties the
            // queue.
            this.Clear();
        }
    }
}
