using System;
using System.Collections.Generic;
using System.Threading;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.Utility;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    /// <summary>
    /// Keeps the time of the server's daily work (delSchedule of the schedule setting): once a
    /// day, and again whenever FirstAllocateEvidenceRule asks for it. A run does the jobs of
    /// ScheduleCode whose work these sources hold: the contents reallocation
    /// (ReAllocateContents, AutoMoveContents and InvalidVideoDelete: BESContentsAllocator moves
    /// contents along their evidence rules' drives and deletes those past their retention) and
    /// the clean-up of the user and error logs (DeleteUserLog, DeleteErrorLog). The other jobs'
    /// work is in no file of the sources, so they are not run: the machine and disk space mail
    /// alerts, the clean-up of the video inbox, the invalid area and the FE log folder, the
    /// licence check, the deletion of Azure and MP4 work files, of invalid drive records and of
    /// 30-day-old BWC video, the SD card password rotation.
    /// </summary>
    internal class Scheduler : IScheduler, IDisposable
    {
        private readonly object sync = new object();
        private readonly object running = new object();
        private Timer timer;
        private bool started;
        private bool stop;

        public BesErrorID Start()
        {
            lock (sync)
            {
                started = true;
                stop = false;
                return Arm();
            }
        }

        public BesErrorID Stop()
        {
            lock (sync)
            {
                started = false;
                stop = true;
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
        /// One run of the daily work (one at a time): the contents reallocation, then the log
        /// clean-up.
        /// </summary>
        private void Run()
        {
            lock (running)
            {
                try
                {
                    ReallocateContents();
                    DeleteLogs();
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputScheduleEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.Exception", "Scheduler"), ex.Message), false);
                }
            }
        }

        /// <summary>
        /// Allocates every contents in the library that an evidence rule takes or took to the
        /// drives of its rules, as many days after its recording as have passed.
        /// </summary>
        private void ReallocateContents()
        {
            ContentsEvidenceRuleAttach param = new ContentsEvidenceRuleAttach();
            param.startID = 0;
            param.endID = int.MaxValue;
            param.status = ContentsStatus.UploadComp;
            param.ignoreNoChange = false;
            ContentsEvidenceRuleAttachResult result;
            DBErrorInfo err;
            using (IContentsManager contents = CreateBaseInstance.CreateContentsManager(true))
            {
                if (!BesErrorUtl.IsSuccess(contents.SearchEvidenceRuleAttach(param, out result, out err)) || result == null)
                {
                    BesOutputLog.OutputScheduleEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Schedule.CannotGetContents", ScheduleCode.ReAllocateContents, err.errID), err.err), false);
                    return;
                }
            }
            foreach (ContentsEvidenceRuleAttachResult.EntityInfo entity in result.info)
            {
                if (stop)
                {
                    return;
                }
                List<LogicalAllocateDrive> newDrive, curDrive, datDrive;
                List<int> evidenceID;
                BesUtil.GroupInformationForAllocate(entity, out newDrive, out curDrive, out evidenceID, out datDrive);
                AllocateContentsResponseInfo info = null;
                double status = 0;
                int copyCount = 0, copyMax = 0;
                BESContentsAllocator.AllocateContents(ReallocateMode.Scheduler, datDrive, ref info, entity.entityID, newDrive, evidenceID, curDrive,
                    ref stop, ref status, ref copyCount, ref copyMax, ContentsStatus.NormalArea, null, null, true, false);
            }
        }

        /// <summary>
        /// Deletes the logs written more than periodUserLog days ago (none without the setting):
        /// the user logs and the error logs, which the server's logging writes to the same table.
        /// The lasting logs are kept.
        /// </summary>
        private void DeleteLogs()
        {
            ScheduleSetting setting;
            DBErrorInfo err;
            using (ISettingsManager settings = CreateBaseInstance.CreateSettingsManager(true))
            {
                if (!BesErrorUtl.IsSuccess(settings.GetScheduleSetting(out setting, out err)) || setting == null || !setting.periodUserLog.HasValue)
                {
                    return;
                }
            }
            using (ILogManager logs = CreateBaseInstance.CreateLogManager(true))
            {
                LogBatchDel del = new LogBatchDel();
                del.sysID = BesEnviroment.SystemID;
                del.deleteDate = DateTime.Now.AddDays(-setting.periodUserLog.Value);
                del.deleteEternal = false;
                long count;
                if (!BesErrorUtl.IsSuccess(logs.BatchDel(del, out count, out err)))
                {
                    BesOutputLog.OutputScheduleEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.Exception", ScheduleCode.DeleteUserLog), err.err), false);
                }
            }
        }
    }
}
