/*
 * Runs the server's programs and in-process server against the build output. BES.exe and
 * BESHttpServer.exe are started as child processes from ExeDir. The shipped BES.exe.config is read
 * through the server's own config reader, called by reflection. A full server start runs against
 * the tests' database, and the archive helper is round-tripped the same reflective way. Several
 * steps change process-wide state: the ISetManager host and timeout, and app settings such as
 * BackWorkerPass and HttpPortName. Where the code restores that state, it does so in finally
 * blocks so later tests start from an empty host.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using ICV.Tests.NETWORK;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Extend;
using Lorvolin.PRIVATRA.ICV.Encryptions;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.SDK;
using Xunit;

namespace ICV.Tests.BES
{
    /// <summary>The server's programs BES.exe and BESHttpServer.exe, started as processes.</summary>
    public class BesProgramTests
    {
        /// <summary>
        /// Four levels up from the test host's base directory, then into the BES build folder; both
        /// the executables and BES.exe.config are looked up here.
        /// </summary>
        private static readonly string ExeDir = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
            "..", "..", "..", "..", "build", "app", "BES", "bin", "Debug"));

        private static Process Start(string exe, string args)
        {
            // Under Mono the program is run as "mono <path> args"; otherwise the executable itself
            // is started with args.
            bool mono = Type.GetType("Mono.Runtime") != null;
            var info = new ProcessStartInfo(mono ? "mono" : Path.Combine(ExeDir, exe), (mono ? Path.Combine(ExeDir, exe) + " " : "") + args)
            {
                // UseShellExecute must be false for RedirectStandardError to be allowed; the
                // working directory lets the program find its config beside it.
                UseShellExecute = false,
                RedirectStandardError = true,
                WorkingDirectory = ExeDir,
            };
            return Process.Start(info);
        }

        [Theory]
        [InlineData("", "The back-end server")]
        [InlineData("streaming", "The back-end streaming server")]
        public void TheServerProgramEndsAtTheLicenceRefusalAndSaysSo(string args, string server)
        {
            using (Process bes = Start("BES.exe", args))
            {
                // Standard error is read to its end before waiting, so the child cannot stall on a
                // full error pipe while the test waits for its exit.
                string error = bes.StandardError.ReadToEnd();
                Assert.True(bes.WaitForExit(60000));
                Assert.Equal(1, bes.ExitCode);
                // The message carries the server's kind (chosen by the argument) and the child's
                // own process id, so it must come from this run.
                Assert.Contains(server + " (process " + bes.Id + ") did not start: the licence is not valid", error);
            }
        }

        /// <summary>A setting of the shipped BES.exe.config, read as the server reads it (BesUtil.ReadConfig).</summary>
        private static string ShippedConfig(string key)
        {
            // The reader lives in the base assembly under a known name; passing true makes GetType
            // throw rather than return null if it is absent.
            Type util = typeof(CreateBaseInstance).Assembly.GetType("Lorvolin.PRIVATRA.ICV.BES.Utility.BesUtil", true);
            var read = util.GetMethod("ReadConfig", new[] { typeof(string), typeof(string) });
            // ReadConfig is static, so the target is null; the key and the shipped config path are
            // its two string arguments.
            return (string)read.Invoke(null, new object[] { key, Path.Combine(ExeDir, "BES.exe.config") });
        }

        /// <summary>
        /// The shipped config's ports, read as the server reads them: the request service starts on its BEC remote
        /// update ports, and the update answers a BEC client on each (no update module is registered, so the BEC's
        /// version is the latest).
        /// </summary>
        [Fact]
        public void TheRequestServiceStartsOnTheShippedConfigsPortsAndTheRemoteUpdateAnswersOnThem()
        {
            Func<string, string> config = ShippedConfig;
            Assert.Equal("11224", config("ServerHttpPortName"));
            // The client port first, then the admin port, the order RequestService expects; a
            // non-numeric value makes int.Parse throw and fails the test.
            int[] ports = { int.Parse(config("ServerBecUpPortForClientName")), int.Parse(config("ServerBecUpPortForAdminName")) };
            using (new RequestService(updatePorts: ports))
            {
                foreach (int port in ports)
                {
                    IRemoteUpdateBEClient bec = CreateClientInstance.CreateRemoteUpdateBEClient();
                    var results = new List<ULErrorID>();
                    Assert.Equal(BesErrorID.ErrorSuccess, bec.Init("127.0.0.1", port));
                    // The callback answers the first ERR_NONE with hardware info and version
                    // "1.0.0", and records every result it is given.
                    Assert.Equal(BesErrorID.ErrorSuccess, bec.Start(Path.GetTempPath(), (object s, ref RemoteUpdateArgs e) =>
                    {
                        if (e.UpdateResult == ULErrorID.ERR_NONE)
                        {
                            ((RemoteUpdateArgsForClient)e).SetParamForUpdate(new HardwareInfo("BackEndOperate", Environment.MachineName, "00-11-22-33-44-55"), "1.0.0");
                        }
                        results.Add(e.UpdateResult);
                    }));
                    // For each port exactly two results arrive in this order; any extra or missing
                    // callback fails the comparison.
                    Assert.Equal(new[] { ULErrorID.ERR_NONE, ULErrorID.VersionLateAlready }, results.ToArray());
                }
            }
        }

        /// <summary>
        /// The server's own start, as BES.exe makes it from its config but behind the licence (checkLicense false), on the
        /// tests' database: the back worker (a user with the BackWorker flag, added through the request service) logs in
        /// with the config's BackWorkerPass (Blowfish-encrypted like PassKey), the start reaches Startup.Success, a BEC
        /// login on the request port answers and Stop closes the server's ports. The installation makes the FE upload
        /// watch's folder and holds BESHttpServer.exe beside the server (here shadow-copied by the test host).
        /// </summary>
        [Fact]
        public void TheServerStartedBehindTheLicenceLogsItsBackWorkerInAndAnswersABecLogin()
        {
            // Reads a port from the shipped config, falling back to the given default: a missing
            // or non-numeric ServerBecPortName gives 11220.
            Func<string, int, int> port = (key, none) => { int p; return int.TryParse(ShippedConfig(key), out p) ? p : none; };
            // CreateDirectory succeeds when the folder already exists, so repeated runs do not
            // fail here.
            Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Lorvolin", "ICV", "Wcam", "Notice"));
            // A new 32-hex-digit password each run, so a login can only succeed with the value
            // stored by this run.
            string name = Lorvolin.PRIVATRA.ICV.BES.Utility.BesEnviroment.BackWorkerName, password = Guid.NewGuid().ToString("N");
            int backWorker;
            DBErrorInfo err;
            using (var bes = new RequestService(RequestService.TestDatabase))
            using (IUserManager users = bes.Client(() => CreateBaseInstance.CreateUserManager(true)))
            {
                // Removes a back worker left by an earlier run, so Add does not meet an existing
                // user number.
                RequestService.Sql("DELETE FROM UserInfo WHERE SystemID = 1 AND UserNum = @p0", name);
                var user = new UserSet();
                user.reqInfo.userNum = user.reqInfo.userName = name;
                user.reqInfo.password = password;
                user.reqInfo.backWorker = true;
                Assert.Equal(BesErrorID.ErrorSuccess, users.Add(user, false, out backWorker, out err));
            }
            // Set only after the user exists, encoded with the same Blowfish version as PassKey so
            // the server can decode it at start.
            NetworkTestSupport.SetAppSetting("BackWorkerPass", BlowfishEncryption.EncodeBlowFish(BlowfishEncryption.VPUVER.VPUVER20, password));

            // BES.exe's settings (BesService.Begin): the config's ports, the FE upload port 11222 as the database seeds it
            var info = new ServerInfo { portBEC = port("ServerBecPortName", 11220), portBEUpdate = port("ServerBecUpPortForClientName", 0),
                portBEUpdateAdmin = port("ServerBecUpPortForAdminName", 0), portFEUpdate = 11222, portHttp = port("ServerHttpPortName", 0),
                cnString = RequestService.TestDatabase, checkLicense = false };
            IBEServer server = CreateServerInstance.CreateServer();
            foreach (string file in new[] { "BESHttpServer.exe", "BESHttpServer.exe.config" })
            {
                // Overwrites any earlier copy, placing the helper beside the assembly the server
                // actually loaded from.
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file), Path.Combine(Path.GetDirectoryName(server.GetType().Assembly.Location), file), true);
            }
            using (ISetManager set = CreateBaseInstance.CreateSetManager())
            {
                // Saved here and put back in finally, since Client changes the shared timeout.
                int timeout = set.OnlyTimeout;
                try
                {
                    Assert.Equal(BesErrorID.ErrorSuccess, server.Init(info));
                    Assert.Equal(BesErrorID.ErrorSuccess, server.Start());
                    var watch = Stopwatch.StartNew();
                    // Start returns before the server is up; this polls every 200 ms for up to 90
                    // seconds until Startting turns true.
                    while (!server.Startting && watch.ElapsedMilliseconds < 90000) { System.Threading.Thread.Sleep(200); }
                    Assert.True(server.Startting, "the start did not reach Startup.Success");

                    // the server's managers and the BEC here share the process's settings (the client's making empties the
                    // host) and login (LoginUserInfo, the back worker's until the BEC logs out)
                    using (IUserManager users = RequestService.Client(info.portBEC, 10000, () => CreateBaseInstance.CreateUserManager(true)))
                    {
                        set.OnlyHost = info.cnString;
                        // Clears the shared login before the BEC's Login, so the login below
                        // starts without the back worker's session.
                        users.Logout();
                        int loginID;
                        string version;
                        Assert.Equal(BesErrorID.ErrorSuccess, users.Login(new UserLogin { loginName = name, passwd = password, version = "1.0" }, false, out loginID, out version, out err));
                        // The login id must equal the id Add returned, tying the login to the user
                        // just created.
                        Assert.Equal(backWorker, loginID);
                        users.Logout();
                    }
                }
                finally
                {
                    // Stopped in finally so the ports close even when an assertion above fails;
                    // the shared host and timeout are then restored.
                    server.Stop();
                    set.OnlyHost = string.Empty;
                    set.OnlyTimeout = timeout;
                }
            }
            Assert.False(server.Startting);
            // After Stop, a connect to each of the five ports must throw, showing nothing listens
            // on them any more.
            foreach (int closed in new[] { info.portBEC, info.portBEUpdate, info.portBEUpdateAdmin, info.portFEUpdate, info.portHttp })
            {
                using (var client = new System.Net.Sockets.TcpClient())
                {
                    Assert.ThrowsAny<System.Net.Sockets.SocketException>(() => client.Connect("127.0.0.1", closed));
                }
            }
        }

        private static HttpStatusCode Get(string url, out byte[] body, out string type)
        {
            body = null;
            type = null;
            // Retries only while no response came: with no server yet listening, each failure
            // sleeps 200 ms, up to 50 retries (about 10 seconds). On the 51st failure the filter
            // is false and the exception escapes.
            for (int i = 0; ; i++)
            {
                try
                {
                    using (var r = (HttpWebResponse)WebRequest.Create(url).GetResponse())
                    using (var read = new MemoryStream())
                    {
                        r.GetResponseStream().CopyTo(read);
                        body = read.ToArray();
                        type = r.ContentType;
                        // Only a successful reply fills body and type; an error status leaves them
                        // null.
                        return r.StatusCode;
                    }
                }
                catch (WebException e) when (e.Response != null) { return ((HttpWebResponse)e.Response).StatusCode; }
                catch (WebException) when (i < 50) { System.Threading.Thread.Sleep(200); }
            }
        }

        [Fact]
        public void TheHttpHelperServesTheMP4ViewersFilesUntilTheServerProcessEnds()
        {
            int port = NetworkTestSupport.FreeTcpPort();
            string dir = Path.Combine(Path.GetTempPath(), "icv mp4 " + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // A fixed seed gives the same 100000 bytes every run, compared byte for byte with what
            // the helper serves.
            byte[] video = new byte[100000];
            new Random(1).NextBytes(video);
            File.WriteAllBytes(Path.Combine(dir, "clip 1.mp4"), video);
            // the viewer's URLs, as the SDK hands them out: the server's host and HttpPortName
            var convert = new MP4ConvertInfo { path = dir, files = new List<MP4FileInfo> {
                new MP4FileInfo { kind = ContentsFileKind.MP4, filename = "clip 1.mp4" },
                new MP4FileInfo { kind = ContentsFileKind.MP4, filename = "missing.mp4" } } };
            var urls = new AVVDef.MP4ViewerStreamFiles();
            // under Mono the first use of System.Web renews the configuration, dropping a setting set before it
            System.Web.HttpUtility.UrlEncode(dir);
            // Read when the viewer's URLs are built, so it is set just before the call and reset
            // to null in finally.
            NetworkTestSupport.SetAppSetting("HttpPortName", port.ToString());
            using (ISetManager set = CreateBaseInstance.CreateSetManager()) { set.OnlyHost = "127.0.0.1"; }
            try
            {
                Assert.Equal(ResultCode.Success, BECCtrlCommonData.GetMP4ViewerStreamFiles(convert, ref urls));
            }
            finally
            {
                using (ISetManager set = CreateBaseInstance.CreateSetManager()) { set.OnlyHost = string.Empty; }
                NetworkTestSupport.SetAppSetting("HttpPortName", null);
            }

            // The helper is given its port and this process's id; it keeps serving while that
            // process lives.
            using (Process owner = Process.Start(new ProcessStartInfo("sleep", "60") { UseShellExecute = false }))
            using (Process http = Start("BESHttpServer.exe", port + " " + owner.Id))
            {
                try
                {
                    byte[] body;
                    string type;
                    // The URLs follow the order of convert.files: index 0 is the real clip, index
                    // 1 the missing file.
                    Assert.Equal(HttpStatusCode.OK, Get(urls.mp4List[0], out body, out type));
                    Assert.Equal(video, body);
                    Assert.Equal("video/mp4", type);
                    // An error reply comes back through the WebException's response, so Get
                    // returns 404 instead of throwing.
                    Assert.Equal(HttpStatusCode.NotFound, Get(urls.mp4List[1], out body, out type));
                    Assert.False(http.HasExited);

                    // Ending the owner must make the helper exit on its own, with exit code 0,
                    // within 30 seconds.
                    owner.Kill();
                    owner.WaitForExit();
                    Assert.True(http.WaitForExit(30000));
                    Assert.Equal(0, http.ExitCode);
                }
                finally
                {
                    // Kills a helper still running after a failed assertion, so it does not hold
                    // the port for later tests.
                    if (!http.HasExited) { http.Kill(); }
                    Directory.Delete(dir, true);
                }
            }
        }

        [Fact]
        public void AnArchiveOfAFolderGivenWithATrailingSeparatorUnpacksItsFiles()
        {
            // Loaded by name from the base assembly; true makes a missing type throw instead of
            // returning null.
            Type mgz = typeof(CreateBaseInstance).Assembly.GetType("Lorvolin.PRIVATRA.ICV.COMMON.MGZip", true);
            string src = Path.Combine(Path.GetTempPath(), "icvmgz" + Guid.NewGuid().ToString("N")), dst = src + "out";
            Directory.CreateDirectory(src);
            File.WriteAllText(Path.Combine(src, "firm.bin"), "firmware");
            try
            {
                // The source folder is passed with a trailing separator; the archive is written
                // beside it as "<folder>.mgz".
                Assert.True((bool)mgz.GetMethod("Compress", new[] { typeof(string), typeof(string) }).Invoke(null, new object[] { src + Path.DirectorySeparatorChar, src + ".mgz" }));
                // Unpacks into a new folder; the check that follows proves the file name and
                // content survived the round trip.
                Assert.True((bool)mgz.GetMethod("Decompress", new[] { typeof(string), typeof(string) }).Invoke(null, new object[] { src + ".mgz", dst }));
                Assert.Equal("firmware", File.ReadAllText(Path.Combine(dst, "firm.bin")));
            }
            finally
            {
                Directory.Delete(src, true);
                File.Delete(src + ".mgz");
                // The output folder exists only if Decompress got far enough to create it.
                if (Directory.Exists(dst)) { Directory.Delete(dst, true); }
            }
        }
    }
}
