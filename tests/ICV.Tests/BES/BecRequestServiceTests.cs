using System;
using System.Diagnostics;
using System.Threading;
using ICV.Tests.NETWORK;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Extend;
using Lorvolin.PRIVATRA.ICV.Encryptions;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;
using Xunit;

namespace ICV.Tests.BES
{
    /// <summary>
    /// The BES request service (ServiceForBEC) on 127.0.0.1, started as BEServer starts it (with its
    /// update listeners), with or without a database, and client-mode managers pointed at it.
    /// </summary>
    internal sealed class RequestService : IDisposable
    {
        /// <summary>
        /// The tests' database: ICV, as .ci/run creates it (user icv) and loads db/BES.sql into it;
        /// the environment variable ICV_TEST_DB names another database on the same server.
        /// </summary>
        public static readonly string TestDatabase = "Data Source=127.0.0.1;Initial Catalog="
            + (Environment.GetEnvironmentVariable("ICV_TEST_DB") ?? "ICV") + ";User ID=icv;Password=icv";

        public readonly int Port = NetworkTestSupport.FreeTcpPort();
        private readonly string database;
        private readonly IServiceForBEC service = CreateServerInstance.CreateServiceForBEC();

        /// <summary>
        /// The service; its managers, made per request in this same process, read the shared
        /// settings (ISetManager.OnlyHost/OnlyPort): as BEServer sets them, the connection string
        /// (none: no database) and no port. With a database the pass key of the encoded strings is
        /// set (a test key). The BEC remote update listens on updatePorts (client, admin; free ports when not given).
        /// </summary>
        public RequestService(string database = "", int[] updatePorts = null)
        {
            this.database = database;
            if (database.Length > 0)
            {
                NetworkTestSupport.SetAppSetting("BlowfishKey.VPUVER20", "test key of the BES");
                NetworkTestSupport.SetAppSetting("PassKey", BlowfishEncryption.EncodeBlowFish(BlowfishEncryption.VPUVER.VPUVER20, "pass key"));
            }
            ServerSettings();
            ServiceForBECInfo info;
            info.hostName = "127.0.0.1";
            info.portBEC = Port;
            info.portBEUpdate = updatePorts != null ? updatePorts[0] : NetworkTestSupport.FreeTcpPort();
            info.portBEUpdateAdmin = updatePorts != null ? updatePorts[1] : NetworkTestSupport.FreeTcpPort();
            Assert.Equal(BesErrorID.ErrorSuccess, service.Init(info));
            Assert.Equal(BesErrorID.ErrorSuccess, service.Start(null));
        }

        private void ServerSettings()
        {
            using (ISetManager set = CreateBaseInstance.CreateSetManager())
            {
                set.OnlyHost = database;
                set.OnlyPort = -1;
            }
        }

        /// <summary>A manager in client mode, pointed at this service as the FE SDK does.</summary>
        public T Client<T>(Func<T> create, int timeout = 10000)
        {
            T manager = Client(Port, timeout, create);
            ServerSettings();
            return manager;
        }

        /// <summary>A manager in client mode pointed at 127.0.0.1:port (the shared settings are emptied after).</summary>
        public static T Client<T>(int port, int timeout, Func<T> create)
        {
            using (ISetManager set = CreateBaseInstance.CreateSetManager())
            {
                int oldTimeout = set.OnlyTimeout;
                set.OnlyHost = "127.0.0.1";
                set.OnlyPort = port;
                set.OnlyTimeout = timeout;
                T manager = create();
                set.OnlyTimeout = oldTimeout;
                set.OnlyHost = string.Empty;
                set.OnlyPort = -1;
                return manager;
            }
        }

        /// <summary>Adds the user number (its name: name) through a client user manager.</summary>
        public BesErrorID AddUser(string number, string name, string password, out int userID, out DBErrorInfo err)
        {
            using (IUserManager users = Client(() => CreateBaseInstance.CreateUserManager(true)))
            {
                var user = new UserSet();
                user.reqInfo.userNum = number;
                user.reqInfo.userName = name;
                user.reqInfo.password = password;
                return users.Add(user, true, out userID, out err);
            }
        }

        /// <summary>Runs SQL on the tests' database, as the server's DBAccess does (values: @p0, @p1, ...); the first value read.</summary>
        public static object Sql(string sql, params object[] values)
        {
            using (IDBAccess db = CreateBaseInstance.CreateDBAccess(false))
            {
                Assert.Equal(BesErrorID.ErrorSuccess, db.Open(TestDatabase));
                var param = new System.Collections.Generic.List<SQLParameter>();
                for (int i = 0; i < values.Length; i++)
                {
                    var p = new SQLParameter();
                    p.param = "@p" + i;
                    p.value = values[i];
                    param.Add(p);
                }
                System.Collections.Generic.List<SQLReadData> read;
                var err = new DBErrorInfo();
                Assert.Equal(BesErrorID.ErrorSuccess, db.Query(false, false, ref sql, ref param, out read, ref err));
                return read != null && read.Count > 0 ? read[0].data["v"] : null;
            }
        }

        public void Dispose()
        {
            service.Stop();
            CreateServerInstance.Dispose(service);
            using (ISetManager set = CreateBaseInstance.CreateSetManager()) { set.OnlyHost = string.Empty; }
        }
    }

    /// <summary>
    /// The BEC request service and the Base managers in client mode, with no database: the BES here
    /// has no connection string, as when its database is missing.
    /// </summary>
    public class BecRequestServiceTests
    {
        private static ISettingsManager ClientSettingsManager(int port, int timeout)
        {
            return RequestService.Client(port, timeout, () => CreateBaseInstance.CreateSettingsManager(true));
        }

        [Fact]
        public void ClientManagerGetsTheServersClockFromTheRequestService()
        {
            using (var bes = new RequestService())
            using (ISettingsManager manager = ClientSettingsManager(bes.Port, 10000))
            {
                DateTime before = DateTime.Now;
                BESDateTimeNowInfo now;
                DBErrorInfo err;
                Assert.Equal(BesErrorID.ErrorSuccess, manager.GetBESDateTimeNow(out now, out err));
                DateTime after = DateTime.Now;

                Assert.NotNull(now._BESDateTime);
                Assert.InRange(now._BESDateTime.Value, before.AddSeconds(-1), after.AddSeconds(1));
                Assert.Equal(now._BESDateTime.Value.ToUniversalTime(), now._BESDateTimeUTC.Value);
            }
        }

        [Fact]
        public void RequestsTheServerCannotServeAreAnsweredWithErrorsTheClientReads()
        {
            using (var bes = new RequestService())
            {
                // a request that needs the database: the server's manager finds no connection
                using (ISettingsManager manager = ClientSettingsManager(bes.Port, 10000))
                {
                    PasswordSetting policy;
                    DBErrorInfo err;
                    Assert.Equal(BesErrorID.ErrorGenericElse, manager.GetPasswordPolicy(out policy, out err));
                    Assert.Equal(DBErrorID.InvalidDBConnection, err.errID);
                }

                // a request of a kind the service does not serve is answered, not dropped
                ITcpCom client = CreateNetworkInstance.CreateTcpCom("127.0.0.1", bes.Port);
                try
                {
                    SendDataPack reply = null;
                    var replied = new ManualResetEvent(false);
                    Assert.Equal(NTErrorID.ErrorSuccess, client.Connect());
                    client.StartReceive((s, e) => { if (e != null && e.DataPack != null) { reply = e.DataPack; replied.Set(); } });
                    var pack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)ProcID.InnerTaskKind | 1, "request");
                    Assert.Equal(NTErrorID.ErrorSuccess, client.SendData(ref pack, false, null));

                    Assert.True(replied.WaitOne(10000), "no answer");
                    var answer = (BaseEventArgs)reply.DataObject;
                    Assert.False(answer.IsSuccess);
                    Assert.True(answer.End);
                    Assert.Equal(DBErrorID.Nosupport, answer.ErrorErrID);
                }
                finally
                {
                    client.Close();
                    client.Dispose();
                }
            }
        }

        [Fact]
        public void AllSettingsRequestReportsTheErrorOfASectionTheServerCannotStore()
        {
            using (var bes = new RequestService())
            using (ISettingsManager manager = ClientSettingsManager(bes.Port, 10000))
            {
                // SetAllSetting is public on the manager, not on ISettingsManager
                var args = new object[] { new ServerSettingAll { passwd = new PasswordSetting() }, null };
                Assert.Equal(BesErrorID.ErrorGenericElse, manager.GetType().GetMethod("SetAllSetting").Invoke(manager, args));
                Assert.Equal(DBErrorID.InvalidDBConnection, ((DBErrorInfo)args[1]).errID);
            }
        }

        [Fact]
        public void ManagerEndsWithADefinedErrorWhenTheServerIsAwayOrSilentAndStaysUsable()
        {
            // nothing listens: the connection error, on every call (the manager is not left Busy)
            using (ISettingsManager manager = ClientSettingsManager(NetworkTestSupport.FreeTcpPort(), 10000))
            {
                BESDateTimeNowInfo now;
                DBErrorInfo err;
                Assert.Equal(BesErrorID.ErrorNetConnect, manager.GetBESDateTimeNow(out now, out err));
                Assert.Equal(BesErrorID.ErrorNetConnect, manager.GetBESDateTimeNow(out now, out err));
            }

            // a server that takes the request and never answers: the stall timeout ends the call
            int port = NetworkTestSupport.FreeTcpPort();
            ITcpCom listener = CreateNetworkInstance.CreateTcpCom("127.0.0.1", port);
            var accepted = new System.Collections.Generic.List<ITcpCom>();
            Assert.Equal(NTErrorID.ErrorSuccess, listener.StartListener((s, e) =>
            {
                lock (accepted) { accepted.Add(e.Com); }
                e.Com.BlockReceive = true;
                e.Com.StartReceive((s2, e2) => { });
            }, null));
            try
            {
                using (ISettingsManager manager = ClientSettingsManager(port, 500))
                {
                    for (int call = 0; call < 2; call++)
                    {
                        var watch = Stopwatch.StartNew();
                        BESDateTimeNowInfo now;
                        DBErrorInfo err;
                        Assert.Equal(BesErrorID.ErrorGenericElse, manager.GetBESDateTimeNow(out now, out err));
                        Assert.Equal(DBErrorID.TimeOut, err.errID);
                        Assert.True(watch.ElapsedMilliseconds < 5000, "took " + watch.ElapsedMilliseconds + " ms");
                    }
                }
            }
            finally
            {
                lock (accepted) { foreach (ITcpCom com in accepted) { com.Close(); com.Dispose(); } }
                listener.StopListener();
                listener.Dispose();
            }
        }
    }
}
