using System;
using System.Threading;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Local;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    /// <summary>
    /// Keeps the time of the server's daily work (delSchedule of the schedule setting): once a
    /// day, and again whenever FirstAllocateEvidenceRule asks for it. The jobs of ScheduleCode
    /// are not in these sources, so a run has no job to do yet (see Run).
    /// </summary>
    internal class Scheduler : IScheduler, IDisposable
    {
        private readonly object sync = new object();
        private Timer timer;
        private bool started;

        public BesErrorID Start()
        {
            lock (sync)
            {
                started = true;
                return Arm();
            }
        }

        public BesErrorID Stop()
        {
            lock (sync)
            {
                started = false;
                if (timer != null)
                {
                    timer.Dispose();
                    timer = null;
                }
            }
            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// The schedule setting changed: the next run is set from it again.
        /// </summary>
        public BesErrorID ChangeScheduleTime()
        {
            lock (sync)
            {
                return started ? Arm() : BesErrorID.ErrorSuccess;
            }
        }

        /// <summary>
        /// The evidence rules changed: contents are allocated to them now instead of at the next
        /// daily run.
        /// </summary>
        public BesErrorID FirstAllocateEvidenceRule()
        {
            ThreadPool.QueueUserWorkItem(delegate { Run(); });
            return BesErrorID.ErrorSuccess;
        }

        public void Dispose()
        {
            Stop();
        }

        /// <summary>
        /// Sets the timer to the next time of day of delSchedule (midnight when none is set).
        /// </summary>
        private BesErrorID Arm()
        {
            ScheduleSetting setting = null;
            DBErrorInfo err;
            using (ISettingsManager manager = CreateBaseInstance.CreateSettingsManager(true))
            {
                BesErrorID ret = manager.GetScheduleSetting(out setting, out err);
                if (!BesErrorUtl.IsSuccess(ret))
                {
                    BesOutputLog.OutputError("Scheduler: cannot read the schedule setting");
                    return ret;
                }
            }
            TimeSpan at = (setting != null && setting.delSchedule.HasValue) ? setting.delSchedule.Value.TimeOfDay : TimeSpan.Zero;
            DateTime next = DateTime.Today + at;
            if (next <= DateTime.Now) { next = next.AddDays(1); }
            if (timer != null) { timer.Dispose(); }
            timer = new Timer(delegate { OnTimer(); }, null, next - DateTime.Now, TimeSpan.FromDays(1));
            return BesErrorID.ErrorSuccess;
        }

        private void OnTimer()
        {
            Run();
        }

        /// <summary>
        /// One run of the daily work. The ScheduleCode jobs (invalid video deletion, contents
        /// move and reallocation, mail alerts, log clean-up, ...) are missing from the sources.
        /// </summary>
        private void Run()
        {
        }
    }
}
