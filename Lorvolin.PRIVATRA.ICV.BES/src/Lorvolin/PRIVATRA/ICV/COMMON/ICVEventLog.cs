/*
 * Writes diagnostic entries to the Windows event log, either at once on the caller's thread or
 * through a static queue that one background thread drains. Callers go through OutputEventLog,
 * which stamps each message with a timestamp line and process statistics. When the output thread
 * is running, the entry is appended to the shared infos list under its lock; otherwise it is
 * written immediately. Both paths end in WriteEventLog, which targets the "ICV BackEnd Server" log
 * or falls back to a source-level write, and in WriteEventLog2, which copies Upload entries to a
 * separate log when the configuration enables it. StartOutputThread must run before anything is
 * queued, and EndOutputThread stops the loop and flushes whatever is left.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Xml;

namespace Lorvolin.PRIVATRA.ICV.COMMON
{
    /// <summary>
    /// Writes event log entries directly or through a background output thread.
    /// </summary>
    public class ICVEventLog
    {
        /// <summary>
        /// Handle to the upload-only log, opened lazily by WriteEventLog2 on first use and then
        /// reused for the rest of the process.
        /// </summary>
        private static EventLog _uploadLog;

        /// <summary>
        /// Background writer thread; while it is null or dead, OutputEventLog writes synchronously
        /// instead of queuing.
        /// </summary>
        protected static Thread outputThread = null;
        /// <summary>
        /// Loop flag read by OutputThread and checked by OutputEventLog; clearing it ends the loop
        /// and starts the final flush.
        /// </summary>
        protected static bool working = false;
        /// <summary>
        /// FIFO queue of fully formatted entries shared by callers and the output thread; every
        /// access locks on this list object.
        /// </summary>
        protected static List<EventInfo> infos = new List<EventInfo>();
        /// <summary>
        /// Read once when the class is first used; a missing config file, a missing key or an
        /// unparsable value all give false.
        /// </summary>
        private static bool _useUploadOnlyLog = readConfigBoolValue("UploadOnlyLog", false);
        /// <summary>
        /// True while the threshold overload of OutputEventLog is dropping entries instead of
        /// queuing them.
        /// </summary>
        private static bool LogCutOn = false;
        /// <summary>
        /// Counts the stop notice, each dropped entry and the resume notice. For example, stop (1)
        /// plus 3 drops (4) plus resume (5) reports 5, after which the count resets to 0.
        /// </summary>
        private static int LogCutCount = 0;
        /// <summary>
        /// Set when creating the upload-only event source fails; from then on WriteEventLog2
        /// returns immediately for the rest of the process.
        /// </summary>
        private static bool _failed = false;

        public ICVEventLog()
        {
        }

        /// <summary>
        /// Does nothing and returns true if a live thread already exists. Returns false and leaves
        /// the class in synchronous mode if the thread cannot be created or started.
        /// </summary>
        public static bool StartOutputThread()
        {
            if (outputThread != null && outputThread.IsAlive)
            {
                return true;
            }
            try
            {
                outputThread = new Thread(new ThreadStart(OutputThread));
                outputThread.Name = "Output Thread (EventLog)";
                // Set before Start so the new thread does not see false and leave its loop
                // immediately.
                working = true;
                outputThread.Start();
                return true;
            }
            catch
            {
                working = false;
                outputThread = null;
                return false;
            }
        }

        /// <summary>
        /// Clears the loop flag so OutputThread exits and flushes the queue, waits up to 10
        /// seconds, then aborts. The finally block resets the state so a later StartOutputThread
        /// creates a fresh thread. Also returns true when no thread exists.
        /// </summary>
        public static bool EndOutputThread()
        {
            try
            {
                if (outputThread == null)
                {
                    return true;
                }
                working = false;
                if (!outputThread.Join(10000))
                {
                    outputThread.Abort();
                }
                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                outputThread = null;
                working = false;
            }
        }

        /// <summary>
        /// Message "X" becomes "&lt;MM/dd/yyyy HH:mm:ss.fff&gt; \r\nX(Virtual
        /// Size:NKB)(ProcessID:P)(Handles:H)(Threads:T)". The caller's text must sit on the second
        /// line, because WriteEventLog compares that line when it drops duplicates. All exceptions
        /// are swallowed.
        /// </summary>
        public static void OutputEventLog(EventTaskCategory category, EventLogEntryType type, EventID id, string message)
        {
            EventLog log = null;
            try
            {
                // Stays -1 if the memory query throws, so the suffix then reads "(Virtual
                // Size:-1KB)".
                long virtualSize = -1L;
                try
                {
                    virtualSize = Process.GetCurrentProcess().VirtualMemorySize64 / 1024L;
                }
                catch
                {
                }
                // Queued path: the entry is only formatted and enqueued here; the output thread
                // does the actual writing.
                if (working && outputThread != null && outputThread.IsAlive)
                {
                    EventInfo info = new EventInfo();
                    info.category = category;
                    info.type = type;
                    info.id = id;
                    info.message = message + "(Virtual Size:" + virtualSize.ToString() + "KB)";
                    lock (infos)
                    {
                        DateTime now = DateTime.Now;
                        // The timestamp is taken inside the lock, so queued entries carry
                        // timestamps in queue order.
                        info.message = now.ToString("MM/dd/yyyy HH:mm:ss.fff") + " \r\n" + info.message;
                        info.message = info.message + "(ProcessID:" + Process.GetCurrentProcess().Id.ToString() + ")";
                        info.message = info.message + "(Handles:" + Process.GetCurrentProcess().HandleCount.ToString() + ")";
                        info.message = info.message + "(Threads:" + Process.GetCurrentProcess().Threads.Count.ToString() + ")";
                        infos.Add(info);
                    }
                    return;
                }
                // Synchronous path with the same layout. Because log is null, WriteEventLog opens
                // and closes its own handle for this one write.
                message = DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss.fff") + " \r\n" + message;
                message = message + "(Virtual Size:" + virtualSize.ToString() + "KB)";
                message = message + "(ProcessID:" + Process.GetCurrentProcess().Id.ToString() + ")";
                message = message + "(Handles:" + Process.GetCurrentProcess().HandleCount.ToString() + ")";
                message = message + "(Threads:" + Process.GetCurrentProcess().Threads.Count.ToString() + ")";
                WriteEventLog(category, type, id, message, ref log);
                WriteEventLog2(category, type, id, message);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same as the other overload, plus a hysteresis throttle on the queue length; passing -1
        /// for either bound turns it off. With over=1000 and under=100: when the queue holds 1000
        /// entries, this entry is replaced by a stop notice. Later entries are dropped until the
        /// queue has shrunk to 100 or fewer, and the first entry after that is replaced by a resume
        /// notice that carries the count. The throttle applies only on the queued path.
        /// </summary>
        public static void OutputEventLog(EventTaskCategory category, EventLogEntryType type, EventID id, string message, int overValue, int underValue)
        {
            EventLog log = null;
            try
            {
                long virtualSize = -1L;
                try
                {
                    virtualSize = Process.GetCurrentProcess().VirtualMemorySize64 / 1024L;
                }
                catch
                {
                }
                if (working && outputThread != null && outputThread.IsAlive)
                {
                    EventInfo info = new EventInfo();
                    info.category = category;
                    info.type = type;
                    info.id = id;
                    info.message = message + "(Virtual Size:" + virtualSize.ToString() + "KB)";
                    lock (infos)
                    {
                        if (-1 != overValue && -1 != underValue)
                        {
                            // The caller's own message is lost here; the stop notice takes its
                            // place in the queue.
                            if (!LogCutOn && overValue <= infos.Count)
                            {
                                LogCutCount++;
                                info.category = EventTaskCategory.Service;
                                info.type = EventLogEntryType.Error;
                                info.id = EventID.Else;
                                info.message = "Back-End Server stopped logging.";
                                LogCutOn = true;
                            }
                            else if (LogCutOn && underValue >= infos.Count)
                            {
                                LogCutCount++;
                                info.category = EventTaskCategory.Service;
                                info.type = EventLogEntryType.Error;
                                info.id = EventID.Else;
                                info.message = string.Format("Back-End Server started logging. Deleted Logs count is {0}.", LogCutCount);
                                LogCutCount = 0;
                                LogCutOn = false;
                            }
                            else if (LogCutOn)
                            {
                                // Dropped entry: it is counted and then discarded without being
                                // queued.
                                LogCutCount++;
                                return;
                            }
                        }
                        DateTime now = DateTime.Now;
                        info.message = now.ToString("MM/dd/yyyy HH:mm:ss.fff") + " \r\n" + info.message;
                        info.message = info.message + "(ProcessID:" + Process.GetCurrentProcess().Id.ToString() + ")";
                        info.message = info.message + "(Handles:" + Process.GetCurrentProcess().HandleCount.ToString() + ")";
                        info.message = info.message + "(Threads:" + Process.GetCurrentProcess().Threads.Count.ToString() + ")";
                        infos.Add(info);
                    }
                    return;
                }
                message = DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss.fff") + " \r\n" + message;
                message = message + "(Virtual Size:" + virtualSize.ToString() + "KB)";
                message = message + "(ProcessID:" + Process.GetCurrentProcess().Id.ToString() + ")";
                message = message + "(Handles:" + Process.GetCurrentProcess().HandleCount.ToString() + ")";
                message = message + "(Threads:" + Process.GetCurrentProcess().Threads.Count.ToString() + ")";
                WriteEventLog(category, type, id, message, ref log);
                WriteEventLog2(category, type, id, message);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Uses the caller's handle if one is given; otherwise it opens "ICV BackEnd Server" if
        /// that log exists and closes it in finally. A caller-supplied handle is left open. If the
        /// log does not exist, the entry goes through the static WriteEntry with the source
        /// "ICVBackEndServer". Errors are swallowed.
        /// </summary>
        public static void WriteEventLog(EventTaskCategory category, EventLogEntryType type, EventID id, string message, ref EventLog resLog)
        {
            EventLog log = resLog;
            bool created = false;
            try
            {
                if (log == null && EventLog.Exists("ICV BackEnd Server"))
                {
                    log = new EventLog("ICV BackEnd Server", Environment.MachineName, "ICVBES");
                    created = true;
                }
                if (log != null)
                {
                    // Duplicate check, for Information entries only. An entry is skipped when the
                    // newest entry has the same second line (the caller's text after the
                    // timestamp), the same category and the same instance id. So two identical
                    // messages with different timestamps produce only one entry.
                    if (log.Entries.Count > 0 && type == EventLogEntryType.Information)
                    {
                        EventLogEntry lastEntry = log.Entries[log.Entries.Count - 1];
                        string[] separator = new string[] { "\r\n" };
                        string[] newLines = message.Split(separator, StringSplitOptions.None);
                        string[] lastLines = lastEntry.Message.Split(separator, StringSplitOptions.None);
                        if (newLines.Length > 1 && lastLines.Length > 1 && newLines[1].Equals(lastLines[1])
                            && (short)category == lastEntry.CategoryNumber && (int)id == lastEntry.InstanceId)
                        {
                            return;
                        }
                    }
                    // Before each write, the log is set to overwrite old entries when full and
                    // kept at no less than 102400 KB, so writes keep going on a full log.
                    if (log.OverflowAction != OverflowAction.OverwriteAsNeeded)
                    {
                        log.ModifyOverflowPolicy(OverflowAction.OverwriteAsNeeded, 1);
                    }
                    if (log.MaximumKilobytes < 102400L)
                    {
                        log.MaximumKilobytes = 102400L;
                    }
                    log.WriteEntry(message, type, (int)id, (short)category);
                }
                else
                {
                    EventLog.WriteEntry("ICVBackEndServer", message, type, (int)id, (short)category);
                }
            }
            catch
            {
            }
            finally
            {
                // Only a handle opened by this call is released; a handle passed in by the caller
                // stays open.
                if (created && log != null)
                {
                    log.Close();
                    log.Dispose();
                    log = null;
                }
            }
        }

        /// <summary>
        /// Opens one log handle for its whole lifetime and passes it by ref, so WriteEventLog
        /// reuses it instead of reopening the log each time. It takes the head of the queue under
        /// the lock and writes outside the lock. It sleeps 10 ms after each write and 1 s when the
        /// queue is empty.
        /// </summary>
        protected static void OutputThread()
        {
            EventInfo info = null;
            EventLog log = null;
            try
            {
                try
                {
                    if (EventLog.Exists("ICV BackEnd Server"))
                    {
                        log = new EventLog("ICV BackEnd Server", Environment.MachineName, "ICVBES");
                    }
                }
                catch
                {
                    log = null;
                }

                while (working)
                {
                    try
                    {
                        // Reset each pass so that an exception in the previous pass cannot cause
                        // its entry to be written again.
                        info = null;
                        lock (infos)
                        {
                            if (infos.Count > 0)
                            {
                                info = infos[0];
                                infos.RemoveAt(0);
                            }
                        }
                        if (info == null)
                        {
                            Thread.Sleep(1000);
                            continue;
                        }
                        // Written outside the lock so callers can keep queuing during event log
                        // I/O.
                        WriteEventLog(info.category, info.type, info.id, info.message, ref log);
                        WriteEventLog2(info.category, info.type, info.id, info.message);
                        Thread.Sleep(10);
                    }
                    catch
                    {
                    }
                }

                // Final flush after the loop flag is cleared. The lock is held for the whole
                // drain, so callers that queue in the meantime wait until it finishes.
                lock (infos)
                {
                    while (infos.Count > 0)
                    {
                        info = infos[0];
                        WriteEventLog(info.category, info.type, info.id, info.message, ref log);
                        WriteEventLog2(info.category, info.type, info.id, info.message);
                        infos.RemoveAt(0);
                    }
                }
            }
            catch
            {
            }
            finally
            {
                if (log != null)
                {
                    log.Close();
                    log.Dispose();
                    log = null;
                }
            }
        }

        /// <summary>
        /// Acts only when the config switch is on, no earlier source creation has failed, and the
        /// id is Upload. It creates the log and source if they are missing; if that fails, it gives
        /// up permanently. The handle is opened lazily, with the same overflow and size settings as
        /// the main log. Other errors are swallowed and retried on the next call.
        /// </summary>
        public static void WriteEventLog2(EventTaskCategory category, EventLogEntryType type, EventID id, string message)
        {
            if (!_useUploadOnlyLog || _failed || EventID.Upload != id)
            {
                return;
            }
            string logName = "ICV BES(Upload only)";
            string sourceName = "ICVBES(Upload)";
            try
            {
                if (!EventLog.Exists(logName))
                {
                    try
                    {
                        EventSourceCreationData creationData = new EventSourceCreationData(sourceName, logName);
                        creationData.MachineName = Environment.MachineName;
                        EventLog.CreateEventSource(creationData);
                    }
                    catch
                    {
                        _failed = true;
                        return;
                    }
                }
                if (_uploadLog == null)
                {
                    _uploadLog = new EventLog(logName, Environment.MachineName, sourceName);
                    if (_uploadLog.OverflowAction != OverflowAction.OverwriteAsNeeded)
                    {
                        _uploadLog.ModifyOverflowPolicy(OverflowAction.OverwriteAsNeeded, 1);
                    }
                    if (_uploadLog.MaximumKilobytes < 102400L)
                    {
                        _uploadLog.MaximumKilobytes = 102400L;
                    }
                }
                if (_uploadLog != null)
                {
                    _uploadLog.WriteEntry(message, type, (int)id, (short)category);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The executable path plus ".config" in the same directory; for example, "C:\App\bes.exe"
        /// gives "C:\App\bes.exe.config".
        /// </summary>
        private static string getConfigFileName()
        {
            string fileName = Path.GetFileName(System.Windows.Forms.Application.ExecutablePath) + ".config";
            return Path.Combine(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), fileName);
        }

        /// <summary>
        /// Loads the config with the XML resolver disabled, then returns the value attribute of the
        /// first appSettings child whose key attribute equals key exactly. A missing file, a
        /// missing configuration element or a missing key all yield an empty string.
        /// </summary>
        private static string readConfig(string key)
        {
            try
            {
                XmlDocument document = new XmlDocument();
                document.XmlResolver = null;
                document.Load(getConfigFileName());
                XmlNode appSettings = document["configuration"]["appSettings"];
                if (appSettings != null)
                {
                    XmlNodeList nodes = appSettings.ChildNodes;
                    if (nodes != null)
                    {
                        foreach (XmlNode node in nodes)
                        {
                            XmlNode keyNode = node.Attributes == null ? null : node.Attributes.GetNamedItem("key");
                            XmlNode valueNode = node.Attributes == null ? null : node.Attributes.GetNamedItem("value");
                            if (keyNode != null && valueNode != null && keyNode.Value == key)
                            {
                                return valueNode.Value;
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            return string.Empty;
        }

        /// <summary>
        /// bool.TryParse accepts only "true" or "false", ignoring case and surrounding whitespace;
        /// any other text, including an empty string, gives defaultValue.
        /// </summary>
        private static bool readConfigBoolValue(string key, bool defaultValue)
        {
            bool value = defaultValue;
            if (bool.TryParse(readConfig(key), out value))
            {
                return value;
            }
            return defaultValue;
        }

        /// <summary>
        /// One queued entry, whose message already holds the timestamp and statistics added by
        /// OutputEventLog.
        /// </summary>
        protected class EventInfo
        {
            public EventTaskCategory category;
            public EventLogEntryType type;
            public EventID id;
            public string message;

            public EventInfo()
            {
            }
        }
    }
}
