using System;
using System.Collections.Generic;
using System.IO;
using ICV.Tests.APFW;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.SDK;
using Xunit;

namespace ICV.Tests.SDK
{
    /// <summary>
    /// The SDK's API layer (014): a call made through an API's sender class (the stub that
    /// ICVApplication.GetApi gives) reaches the program's own receiving class for that API over the
    /// framework's WCF transport, here inside one test application that serves its own API.
    /// </summary>
    public class SdkApiTests
    {
        private static ApfwDomain StartService(string id)
        {
            int port = ApfwDomain.FreePort();
            var app = new ApfwDomain(new Dictionary<string, string>
            {
                { "AppName", "SdkApiTest" },
                { "AppKind", "SVC" },
                { "ProcessServiceUniqueID", id },
                { "ProcessServiceProtocol", "HTTP" },
                { "ProcessServicePort", port.ToString() },
                { "ProcessServiceNTFPort", ApfwDomain.FreePort().ToString() },
                { "ICVService." + id, "http://localhost:" + port + "/" + id },
            });
            app.Runner.Start();
            Assert.True(app.Runner.WaitAppMain(20000), app.Runner.Error());
            return app;
        }

        private static SdkApiRunner Runner(ApfwDomain app)
        {
            return app.Create<SdkApiRunner>();
        }

        /// <summary>
        /// As the AVViewer UI asks its controller about the file it plays: IICVFEFileControllerAPI's
        /// stub reaches 011's ICVFEFileControllerAPIImpl, which asks the controller's player SDK
        /// (FECtrlCommonData.vpuControl). The firmware version sent decides the answer, and the result
        /// code and out value of a seek query come back (no file plays yet).
        /// </summary>
        [Fact]
        public void FileControllerCallReachesTheControllersReceiverWithArgumentsAndResultIntact()
        {
            using (var app = StartService("ControllerProcess"))
            {
                string[] result = Runner(app).AskFileController("ControllerProcess");
                Assert.Equal("True", result[0]);
                Assert.Equal("False", result[1]);
                Assert.Equal(ResultCode.NotPlayForNoArchive.ToString(), result[2]);
                Assert.Equal(FEBaseUtil.CnvFromDateTime(new DateTime()), result[3]);
            }
        }

        /// <summary>
        /// An API that the program's receiver leaves to its ImplBase (ICVActiveXAPIImpl does not
        /// implement the synchronous VPUNet_Connect) throws NotImplementedException in the receiving
        /// process; the caller gets it as the framework's ICVApplicationException.
        /// </summary>
        [Fact]
        public void ApiLeftToTheImplBaseComesBackAsICVApplicationException()
        {
            using (var app = StartService("ActiveXProcess"))
            {
                string error = Runner(app).ConnectThroughActiveXApi("ActiveXProcess");
                Assert.StartsWith(typeof(ICVApplicationException).Name + ": ", error);
                Assert.Contains(typeof(NotImplementedException).FullName, error);
            }
        }

        [Fact]
        public void AnArchiveOfAFolderGivenWithATrailingSeparatorUnpacksItsFiles()
        {
            string src = Path.Combine(Path.GetTempPath(), "icvmgz" + Guid.NewGuid().ToString("N")), dst = src + "out";
            Directory.CreateDirectory(src);
            File.WriteAllText(Path.Combine(src, "setting.dat"), "setting");
            try
            {
                Assert.True(MGZip.Compress(src + Path.DirectorySeparatorChar, src + ".mgz"));
                Assert.True(MGZip.Decompress(src + ".mgz", dst));
                Assert.Equal("setting", File.ReadAllText(Path.Combine(dst, "setting.dat")));
            }
            finally
            {
                Directory.Delete(src, true);
                File.Delete(src + ".mgz");
                if (Directory.Exists(dst)) { Directory.Delete(dst, true); }
            }
        }

        [Fact]
        public void AnArchiveOfADeepFolderUnpacksItsFiles()
        {
            string src = Path.Combine(Path.GetTempPath(), "icvmgz" + Guid.NewGuid().ToString("N")), dst = src + "out";
            string deep = Path.Combine(src, new string('d', 100), new string('e', 100), new string('f', 100));
            Directory.CreateDirectory(deep);
            File.WriteAllText(Path.Combine(deep, "setting.dat"), "setting");
            try
            {
                Assert.True(MGZip.Compress(src + Path.DirectorySeparatorChar, src + ".mgz"));
                Assert.True(MGZip.Decompress(src + ".mgz", dst));
                Assert.Equal("setting", File.ReadAllText(Path.Combine(dst, deep.Substring(src.Length + 1), "setting.dat")));
            }
            finally
            {
                Directory.Delete(src, true);
                File.Delete(src + ".mgz");
                if (Directory.Exists(dst)) { Directory.Delete(dst, true); }
            }
        }

        [Fact]
        public void AListOfOfficersSavedByTheOldSdkBindsToTheCommonOfficerType()
        {
            Type type = new ICVObjectDeserializationBinder().BindToType(typeof(List<>).Assembly.FullName,
                "System.Collections.Generic.List`1[[Lorvolin.PRIVATRA.ICV.FESDK.OfficerInfo, FE_SDK, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null]]");
            Assert.Equal(typeof(List<Lorvolin.PRIVATRA.ICV.COMMON.OfficerInfo>), type);
        }
    }

    /// <summary>
    /// The part of the tests that runs inside the application's AppDomain.
    /// </summary>
    public class SdkApiRunner : MarshalByRefObject
    {
        /// <summary>
        /// Creates the controller's player SDK as AVViewerCTRL does (for a body-worn camera file, no
        /// ActiveX process), then asks the file controller API of the given process.
        /// </summary>
        public string[] AskFileController(string processId)
        {
            FECtrlCommonData.vpuControl = Lorvolin.PRIVATRA.ICV.FESDK.FESDK.CreateObjectForAVV(null, null, null, null, true);
            try
            {
                IICVFEFileControllerAPI api = ICVApplication.GetApi<IICVFEFileControllerAPI>(processId);
                bool newer = api.VpuControl_FileOpeIF_IsVpuVer30_30("5.4.0");
                bool older = api.VpuControl_FileOpeIF_IsVpuVer30_30("5.3.9");
                string dt;
                ResultCode seek = api.VpuControl_FileOpeIF_GetSeek(0, out dt);
                return new[] { newer.ToString(), older.ToString(), seek.ToString(), dt };
            }
            finally
            {
                Lorvolin.PRIVATRA.ICV.FESDK.FESDK.DisposeObject();
                FECtrlCommonData.vpuControl = null;
            }
        }

        public string ConnectThroughActiveXApi(string processId)
        {
            try
            {
                string address;
                ICVApplication.GetApi<IICVActiveXAPI>(processId).VPUNet_Connect("SSP-EV100", "127.0.0.1", 80, "", ClientType.Frontend, out address);
                return "no exception";
            }
            catch (Exception e)
            {
                return e.GetType().Name + ": " + e.Message;
            }
        }
    }
}
