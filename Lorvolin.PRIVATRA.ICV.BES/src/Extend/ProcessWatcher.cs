/*
 * Turns the end of one process, found by its id, into an Exited event that has the watcher as its
 * sender. Subscribe before calling Start. If the process has already ended, Start raises the event
 * at once, so the end is not missed. Dispose unhooks the handler and releases the process.
 */
using System;
using System.Diagnostics;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    /// <summary>
    /// Watches one process and raises Exited when it ends (the server watches its HTTP helper
    /// process with it).
    /// </summary>
    public class ProcessWatcher : IDisposable
    {
        private readonly int processId;
        private Process process;

        public event EventHandler Exited;

        public ProcessWatcher(int processId)
        {
            this.processId = processId;
        }

        public void Start()
        {
            // GetProcessById throws when no process with this id is running.
            process = Process.GetProcessById(processId);
            process.EnableRaisingEvents = true;
            process.Exited += OnExited;
            if (process.HasExited)
            {
                OnExited(process, EventArgs.Empty);
            }
        }

        private void OnExited(object sender, EventArgs e)
        {
            EventHandler handler = Exited;
            if (handler != null) { handler(this, EventArgs.Empty); }
        }

        public void Dispose()
        {
            if (process != null)
            {
                process.Exited -= OnExited;
                process.Dispose();
                process = null;
            }
        }
    }
}
