/*
 * These tests cover settings, machines and logs through client-mode managers obtained with
 * bes.Client over a RequestService on the test database. RequestService.Sql sets up or undoes rows
 * directly. Tests that change a shared SystemSetting row put it back in finally, so later runs see
 * it again. The static run suffix marks this run's groups, machines and log users, so searches
 * match only rows made here. SetAllSetting and BesUtil.SearchServerFolderInfo are reached by
 * reflection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Utility;
using Lorvolin.PRIVATRA.ICV.COMMON;
using Xunit;

namespace ICV.Tests.BES
{
    /// <summary>
    /// Server settings, machines and logs through client-mode managers and the request service over
    /// the database (db/BES.sql in MariaDB; see RequestService.TestDatabase).
    /// </summary>
    public class SettingsDatabaseTests
    {
        /// <summary>
        /// Static, so every test in the class shares one suffix within a process.
        /// </summary>
        private static readonly string run = Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>
        /// Builds an OtherSetting with the given identifier and a streaming OSD info holding five
        /// field names "1" to "5". Only the identifier is checked after it is written.
        /// </summary>
        private static OtherSetting Identifier(string value)
        {
            var names = new List<string> { "1", "2", "3", "4", "5" };
            return new OtherSetting { besIdentifer = value, strmOSDInfo = new StreamingOSDInfo { fieldNameList = names } };
        }

        [Fact]
        public void TheSeededSettingsAreReadAndOneWrittenIsReadBackAndOneTheSystemLacksIsRefused()
        {
            using (var bes = new RequestService(RequestService.TestDatabase))
            using (ISettingsManager settings = bes.Client(() => CreateBaseInstance.CreateSettingsManager(true)))
            {
                DBErrorInfo err;
                ServerNetworkSetting network;
                Assert.Equal(BesErrorID.ErrorSuccess, settings.GetServerNetworkSetting(out network, out err));
                // These expect the values the test database holds before any test writes to it.
                Assert.Equal(11220, network.becPort);
                Assert.Equal(43210, network.broadCastPort);
                Assert.NotNull(network.strmClientPort);
                // the HTTP helper's and the recorders' stream control ports, the streaming server's address
                Assert.Equal(11224, network.httpPort);
                Assert.Equal(22212, network.strmBeCtrlPort);
                Assert.Equal("127.0.0.1", network.strmIPAddr.ToString());
                ScheduleSetting schedule;
                Assert.Equal(BesErrorID.ErrorSuccess, settings.GetScheduleSetting(out schedule, out err));
                Assert.Equal(BesErrorID.ErrorSuccess, settings.SetOtherSetting(Identifier("BES " + run), out err));
                OtherSetting other;
                Assert.Equal(BesErrorID.ErrorSuccess, settings.GetOtherSetting(out other, out err));
                Assert.Equal("BES " + run, other.besIdentifer);
                // Each of the four streaming flags is read with .Value, so each must be non-null,
                // and all must be false.
                Assert.False(other.strmVideoOnlyWhileRec.Value || other.strmAudioOnlyWhileRec.Value || other.strmRemoteRec.Value || other.strmRemoteRecStop.Value);

                short system = BesEnviroment.SystemID;
                int id = (int)ParamName.ServerBesIdentifer;
                // Removing the identifier's SystemSetting row makes the next write fail with
                // SettingNoExist.
                RequestService.Sql("DELETE FROM SystemSetting WHERE SystemID = @p0 AND IParamID = @p1", system, id);
                try
                {
                    Assert.NotEqual(BesErrorID.ErrorSuccess, settings.SetOtherSetting(Identifier("other"), out err));
                    Assert.Equal(DBErrorID.SettingNoExist, err.errID);
                }
                finally
                {
                    // Re-creates the row with only SystemID, IParamID and ParamName. The other
                    // columns take their defaults, so the identifier written above is not brought
                    // back.
                    RequestService.Sql("INSERT INTO SystemSetting (SystemID, IParamID, ParamName) VALUES (@p0, @p1, 'ServerBesIdentifer')", system, id);
                }
            }
        }

        [Fact]
        public void AnAllSettingsRequestStoresTheScheduleItCarries()
        {
            using (var bes = new RequestService(RequestService.TestDatabase))
            using (ISettingsManager settings = bes.Client(() => CreateBaseInstance.CreateSettingsManager(true)))
            {
                DBErrorInfo err;
                ScheduleSetting before, after;
                Assert.Equal(BesErrorID.ErrorSuccess, settings.GetScheduleSetting(out before, out err));
                // The current value plus one, with null counted as 0 (null becomes 1, 5 becomes
                // 6), so the written value always differs from the stored one.
                int workTime = (before.workTime ?? 0) + 1;
                try
                {
                    // SetAllSetting is public on the manager, not on ISettingsManager
                    var args = new object[] { new ServerSettingAll { schedule = new ScheduleSetting { workTime = workTime } }, null };
                    // The second argument is the out error slot. Invoke returns the boxed
                    // BesErrorID.
                    Assert.Equal(BesErrorID.ErrorSuccess, settings.GetType().GetMethod("SetAllSetting").Invoke(settings, args));
                    Assert.Equal(BesErrorID.ErrorSuccess, settings.GetScheduleSetting(out after, out err));
                    Assert.Equal(workTime, after.workTime);
                }
                finally
                {
                    // Puts back the earlier work time, or DBNull when it was null. The cast to
                    // object lets ?? pick between an int? and DBNull.
                    RequestService.Sql("UPDATE SystemSetting SET ValN = @p0 WHERE SystemID = @p1 AND IParamID = @p2",
                        (object)before.workTime ?? DBNull.Value, BesEnviroment.SystemID, (int)ParamName.ScheduleWorkTimeName);
                }
            }
        }

        [Fact]
        public void ASearchWithoutItsParameterIsRefusedAndLeavesTheManagerFreeForTheNextRequest()
        {
            using (var bes = new RequestService(RequestService.TestDatabase))
            using (ISettingsManager settings = bes.Client(() => CreateBaseInstance.CreateSettingsManager(true)))
            {
                DBErrorInfo err;
                DriveSearchResult drives;
                // A null search parameter is refused with ErrorGenericParam.
                Assert.Equal(BesErrorID.ErrorGenericParam, settings.SearchDrive(null, out drives, out err));
                OtherSetting other;
                // A later request succeeding shows the refused call did not leave the manager
                // busy.
                Assert.Equal(BesErrorID.ErrorSuccess, settings.GetOtherSetting(out other, out err));
            }
        }

        [Fact]
        public void AMachineAddedToAGroupIsFoundByASearchOnItsGroupAndNotOnAnother()
        {
            using (var bes = new RequestService(RequestService.TestDatabase))
            using (IMachineManager machines = bes.Client(() => CreateBaseInstance.CreateMachineSetting(true)))
            {
                DBErrorInfo err;
                int groupID, otherID, machineID;
                // Two groups with run-suffixed names; the machine goes into the first only.
                Assert.Equal(BesErrorID.ErrorSuccess, machines.AddMachineGroup(new MachineGroupSet { name = "cars " + run }, out groupID, out err));
                Assert.Equal(BesErrorID.ErrorSuccess, machines.AddMachineGroup(new MachineGroupSet { name = "bikes " + run }, out otherID, out err));

                var machine = new MachineSet();
                machine.reqInfo.type = MachineType.FrontEnd;
                machine.reqInfo.name = "car " + run;
                machine.optInfo.groupID = groupID;
                machine.optInfo.serialNumber = "S" + run;
                Assert.Equal(BesErrorID.ErrorSuccess, machines.AddMachine(machine, out machineID, out err));

                MachineSearchResult found;
                Assert.Equal(BesErrorID.ErrorSuccess, machines.SearchMachine(new MachineSearchParam { groupID = groupID }, out found, out err));
                // Assert.Single checks there is exactly one result and returns it.
                MachineDetailInfo car = Assert.Single(found.info);
                Assert.Equal(machineID, car.machineID);
                Assert.Equal("car " + run, car.name);
                Assert.Equal("S" + run, car.serialNumber);
                Assert.Equal(MachineType.FrontEnd, car.type);

                Assert.Equal(BesErrorID.ErrorSuccess, machines.SearchMachine(new MachineSearchParam { groupID = otherID }, out found, out err));
                // Searching the other group must find nothing.
                Assert.Empty(found.info);
            }
        }

        [Fact]
        public void LogsAreFoundByTheirPeriodAndKindAndABatchDeleteRemovesOnlyTheOnesItNames()
        {
            using (var bes = new RequestService(RequestService.TestDatabase))
            using (ILogManager logs = bes.Client(() => CreateBaseInstance.CreateLogManager(true)))
            {
                // Taken one second early, so the search window surely covers the logs added next.
                DateTime start = DateTime.Now.AddSeconds(-1);
                // Adds a successful log for the user "user "+run, which the search filters on, and
                // returns its log number.
                Func<OperationKind, bool, long> add = (kind, eternal) =>
                {
                    long logNo;
                    DBErrorInfo addErr;
                    var log = new LogSet { kind = kind, operateUserNum1 = "user " + run, eternal = eternal, success = true };
                    Assert.Equal(BesErrorID.ErrorSuccess, logs.Add(log, out logNo, out addErr));
                    return logNo;
                };
                // Searches one date window, one kind and this run's user, and returns the log
                // numbers in result order.
                Func<DateTime?, DateTime?, OperationKind, List<long>> search = (from, to, kind) =>
                {
                    var param = new LogSearchParam { filterDate = new LogSearchParam.FilterDateTime { from = from, to = to } };
                    param.filterKind = new List<OperationKind> { kind };
                    param.filterUser = new List<LogSearchParam.FilterUser> { new LogSearchParam.FilterUser { userNum = "user " + run } };
                    LogSearchResult result;
                    DBErrorInfo searchErr;
                    Assert.Equal(BesErrorID.ErrorSuccess, logs.Search(param, out result, out searchErr));
                    return result.info.ConvertAll(i => i.logNo);
                };

                // Timeline: login and kept (the eternal one) come before between, transition after
                // it. The 50 ms sleeps keep each log clear of between, and end is one second
                // ahead.
                long login = add(OperationKind.Login_OK, false);
                long kept = add(OperationKind.Login_OK, true);
                Thread.Sleep(50);
                DateTime between = DateTime.Now;
                Thread.Sleep(50);
                long transition = add(OperationKind.Login_Transition, false);
                DateTime end = DateTime.Now.AddSeconds(1);

                // Login_OK returns both in insertion order; Login_Transition returns only its own.
                Assert.Equal(new List<long> { login, kept }, search(start, end, OperationKind.Login_OK));
                Assert.Equal(new List<long> { transition }, search(start, end, OperationKind.Login_Transition));
                // Splitting the window at between puts both Login_OK logs before it and none
                // after.
                Assert.Equal(new List<long> { login, kept }, search(start, between, OperationKind.Login_OK));
                Assert.Empty(search(between, end, OperationKind.Login_OK));
                // A window opening at end with no upper bound finds nothing.
                Assert.Empty(search(end, null, OperationKind.Login_Transition));

                // the server's own log manager (the batch delete is not a request of the service)
                using (ILogManager server = CreateBaseInstance.CreateLogManager(true))
                {
                    long count;
                    DBErrorInfo err;
                    // Deletes this system's non-eternal logs dated before between. count may
                    // include other rows in the database, hence >= 1.
                    var batch = new LogBatchDel { sysID = BesEnviroment.SystemID, deleteDate = between, deleteEternal = false };
                    Assert.Equal(BesErrorID.ErrorSuccess, server.BatchDel(batch, out count, out err));
                    Assert.True(count >= 1);
                }
                // The eternal log survives, and transition survives because it lies after between.
                Assert.Equal(new List<long> { kept }, search(start, end, OperationKind.Login_OK));
                Assert.Equal(new List<long> { transition }, search(start, end, OperationKind.Login_Transition));
            }
        }

        /// <summary>
        /// The server's folder search (BesUtil.SearchServerFolderInfo) goes through every subfolder of its start:
        /// each is listed, or put on the ignore list when it cannot be read (its access control, which Mono cannot read).
        /// </summary>
        [Fact]
        public void TheFolderSearchListsOrIgnoresEverySubfolderOfItsStart()
        {
            // A fresh folder with two subfolders, a and b.
            string dir = Path.Combine(Path.GetTempPath(), "icvfolders" + run);
            Directory.CreateDirectory(Path.Combine(dir, "a"));
            Directory.CreateDirectory(Path.Combine(dir, "b"));
            try
            {
                // Picks the non-public static overload that takes eight parameters.
                MethodInfo search = typeof(CreateBaseInstance).Assembly.GetType("Lorvolin.PRIVATRA.ICV.BES.Utility.BesUtil", true)
                    .GetMethods(BindingFlags.NonPublic | BindingFlags.Static).Single(m => m.Name == "SearchServerFolderInfo" && m.GetParameters().Length == 8);
                var ignored = new List<string>();
                // kept logons (noPassClear), as the settings' folder browser asks: a cleared one needs Windows' mpr.dll
                object[] args = { null, dir, ignored, 0, null, null, null, true };
                search.Invoke(null, args);
                // The first argument slot is filled by the method with the list of found elements.
                var listed = ((List<SrvDriveElement>)args[0]).Select(e => e.name).ToList();
                foreach (string name in new[] { "a", "b" })
                {
                    // Each subfolder is either listed by name or has its full path on the ignore
                    // list; the name is the failure message.
                    Assert.True(listed.Contains(name) || ignored.Contains(Path.Combine(dir, name)), name);
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
