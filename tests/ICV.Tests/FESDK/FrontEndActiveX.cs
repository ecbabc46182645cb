using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading;
using ICV.Tests.APFW;
using ICV.Tests.Programs;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.SDK;

namespace ICV.Tests.FESDK
{
    /// <summary>
    /// An FE application (process "FEProcess") with the ActiveX program (003: its application class and shipped
    /// AVViewerACTX.exe.config) as its child "ActiveXProcess", each in an AppDomain and linked as the programs are
    /// (HTTP; the child gets the parent's addresses as its arguments). The stand-in recorder on the network is
    /// the child's setting StandInRecorder. FE code runs in the FE domain through <see cref="Fe"/>.
    /// </summary>
    public sealed class FrontEndActiveX : IDisposable
    {
        private static readonly string ExeDir = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
            "..", "..", "..", "..", "build", "app", "AVViewerACTX", "bin", "Debug"));

        private readonly ApfwDomain fe;
        private readonly ActiveXRunner activeX;
        public readonly FrontEndRunner Fe;

        /// <param name="recorder">The stand-in recorder on the network.</param>
        /// <param name="settings">More appSettings of both applications.</param>
        public FrontEndActiveX(string recorder, IDictionary<string, string> settings = null)
        {
            settings = settings ?? new Dictionary<string, string>();
            int port = ApfwDomain.FreePort(), ntfPort = ApfwDomain.FreePort(), childPort = ApfwDomain.FreePort();
            fe = new ApfwDomain(new Dictionary<string, string>(settings)
            {
                { "AppName", "FE" },
                { "AppKind", "SVC" },
                { "ProcessServiceUniqueID", "FEProcess" },
                { "ProcessServiceProtocol", "HTTP" },
                { "ProcessServicePort", port.ToString() },
                { "ProcessServiceNTFPort", ntfPort.ToString() },
                { "ICVService.ActiveXProcess", "http://localhost:" + childPort + "/ActiveXProcess" },
            });
            fe.Runner.Start();
            if (!fe.Runner.WaitAppMain(20000)) throw new InvalidOperationException(fe.Runner.Error());
            Fe = Create<FrontEndRunner>();

            settings = settings.Concat(ApfwDomain.AppSettingsOf(Path.Combine(ExeDir, "AVViewerACTX.exe.config"))).ToDictionary(kv => kv.Key, kv => kv.Value);
            settings["LogConfigPath"] = Path.Combine(fe.Dir, "log4net.config");
            settings["ProcessServicePort"] = childPort.ToString();
            settings["ProcessServiceNTFPort"] = ApfwDomain.FreePort().ToString();
            settings["StandInRecorder"] = recorder;
            AppDomain activeXDomain = ApfwDomain.NewDomain(Path.Combine(fe.Dir, "actx.config"), settings);
            activeX = ApfwDomain.Create<ActiveXRunner>(activeXDomain);
            activeX.Start(new[] { "AVViewerACTX.exe", "ActiveXProcess", "{null}", "0", "0", "FEProcess",
                "http://localhost:" + port + "/FEProcess", "http://localhost:" + ntfPort + "/FEProcessNTF" });
            Fe.ActiveX = activeX;
            activeX.Notices = ApfwDomain.Create<ActiveXNotices>(activeXDomain);
        }

        /// <summary>An object of the test made in the FE application's AppDomain.</summary>
        public T Create<T>() where T : MarshalByRefObject
        {
            return fe.Create<T>();
        }

        public string LogText()
        {
            return fe.LogText();
        }

        public void Dispose()
        {
            try { Fe.Dispose(); } catch { }
            activeX.Term();
            fe.Dispose();
        }
    }

    /// <summary>The ActiveX program in its AppDomain, started as the child of the FE application.</summary>
    public class ActiveXRunner : ControllerDomainRunner
    {
        /// <summary>The program's notices to its parent, raised in its AppDomain.</summary>
        public ActiveXNotices Notices { get; set; }

        /// <summary>Starts with the child's command line and waits until its communication is started.</summary>
        public void Start(string[] args)
        {
            typeof(ICVApplication).GetProperty("CmdArgs").GetSetMethod(true).Invoke(null, new object[] { args });
            Start();
            System.Reflection.PropertyInfo started = typeof(ICVApplication).GetProperty("isCommunicationStarted", BindingFlags.NonPublic | BindingFlags.Static);
            for (int i = 0; i < 200 && !(bool)started.GetValue(null); i++)
            {
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// The first step after VPUNet.GetBroadcastAddress, whose WMI query Mono lacks: the recorder scan list it
        /// makes, here this machine on the wired route.
        /// </summary>
        public void SetScanList(string address)
        {
            Type scanAddress = typeof(VPUNet).GetNestedType("VPUScanAddress", BindingFlags.NonPublic);
            var list = (System.Collections.IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(scanAddress));
            list.Add(Activator.CreateInstance(scanAddress, VPUConnectRoute.Wired, address, address));
            typeof(VPUNet).GetField("broadcastAddress", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(RecorderNet._vpuNet, list);
            typeof(VPUNet).GetField("forLoopIndex", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(RecorderNet._vpuNet, 0);
        }
    }

    /// <summary>The ActiveX program's notices to its parent, as its form and player raise them.</summary>
    public class ActiveXNotices : MarshalByRefObject
    {
        /// <summary>A click on the video window, a window lock, and a recorder disconnect with its handle.</summary>
        public void ClickLockAndDisconnect(string actXKey)
        {
            IICVActXAPLReceiverAPI parent = ICVApplication.GetApi<IICVActXAPLReceiverAPI>(ICVApplication.GetParentProcessNTF());
            parent.Form_Click(2);
            parent.WindowLock(actXKey);
            parent.ActX_OnVpuEvDisconnectEx(actXKey, 1);
        }
    }

    /// <summary>FE code in the FE application's AppDomain.</summary>
    public class FrontEndRunner : MarshalByRefObject, IDisposable
    {
        public ActiveXRunner ActiveX { get; set; }

        /// <summary>
        /// The FE's recorder control (FESDK.CreateObject) on the ActiveX process, which has its scan list
        /// (<see cref="ActiveXRunner.SetScanList"/>): its connects go on from that list.
        /// </summary>
        public IVpuControl CreateVpuControl()
        {
            var actX = ICVApplication.GetApi<IICVActiveXAPI>("ActiveXProcess");
            IVpuControl vpu = Lorvolin.PRIVATRA.ICV.FESDK.FESDK.CreateObject((IICVActiveXAPI)new ScanListKept(actX).GetTransparentProxy(), null, null);
            ActiveX.SetScanList("127.0.0.1");
            return vpu;
        }

        public string[] ConnectAndReadFileList()
        {
            var result = new List<string>();
            try
            {
                IVpuControl vpu = CreateVpuControl();
                result.Add(vpu.ChangeMode(InternalMode.ARCHIVE_MODE).ToString());
                result.Add(vpu.GetVpuVersion().ToString());
                StreamFiles[] files;
                result.Add(vpu.GetUrlList(-1, out files, SortType.AscendingOrder).ToString());
                result.Add(files == null ? "null" : files.Length.ToString());
            }
            catch (Exception e)
            {
                result.Add(e.ToString());
            }
            return result.ToArray();
        }

        /// <summary>A recorder connected for upload; the BE communication's upload file list update runs.</summary>
        public string ChangeToUploadAndUpdateFileList()
        {
            try
            {
                IVpuControl vpu = CreateVpuControl();
                string changed = vpu.ChangeMode(InternalMode.UPLOAD_MODE).ToString();
                vpu.GetBECommunicationInterface().UpdateFileList(false);
                return changed;
            }
            catch (Exception e)
            {
                return e.ToString();
            }
        }

        /// <summary>A connect with the recorder authentication (ID and password) set.</summary>
        public string ConnectWithAuthentication()
        {
            try
            {
                IVpuControl vpu = CreateVpuControl();
                var auth = new Lorvolin.PRIVATRA.ICV.Authentication.IoTAuthInfoCFG();
                auth.SetAuthID("officer");
                auth.SetAuthPW("password");
                vpu.SetAuthInfo(auth);
                return vpu.ChangeMode(InternalMode.ARCHIVE_MODE).ToString();
            }
            catch (Exception e)
            {
                return e.ToString();
            }
        }

        /// <summary>
        /// A connected recorder's state and settings through the control's members, then the ActiveX child's click,
        /// window lock and disconnect notices (the GUI's notices and the mode after them).
        /// </summary>
        public string[] ReadRecorderStateAndTakeNotices()
        {
            var result = new List<string>();
            var notices = new List<string>();
            try
            {
                IVpuControl vpu = CreateVpuControl();
                vpu.RegisterCallback((code, param) =>
                {
                    lock (notices)
                    {
                        notices.Add(code + " " + string.Join(",", param ?? new object[0]));
                    }
                    return null;
                });
                result.Add(vpu.ChangeMode(InternalMode.ARCHIVE_MODE).ToString());
                DateTime? date;
                result.Add(vpu.GetAutoUploadMode() + " " + vpu.IsOpenFrontLid() + " " + vpu.GetOfficerListDynamicUpdate() + " " + vpu.GetCameraIROperation());
                result.Add(vpu.IsVpuVer30_12() + " " + vpu.Ver30_Detail() + " " + vpu.ChangeVpuString("validate") + " " +
                    vpu.GetFileOperationInterface().EventFileLock("slot0/data/EV1"));
                result.Add(vpu.UnlockSDK() + " " + vpu.SDKLock + " " + vpu.GetVpuDateInfo(out date) + " " + date);
                ActiveX.Notices.ClickLockAndDisconnect(Lorvolin.PRIVATRA.ICV.FESDK.FESDK.ActXID_FE);
                for (int i = 0; i < 100 && vpu.GetMode() != InternalMode.DISCONNECT_MODE; i++)
                {
                    Thread.Sleep(100);
                }
                result.Add(vpu.GetMode().ToString());
                lock (notices)
                {
                    result.AddRange(notices.Where(n => n.StartsWith("VideoWindow") || n.StartsWith("Disconnect")));
                }
            }
            catch (Exception e)
            {
                result.Add(e.ToString());
            }
            return result.ToArray();
        }

        /// <summary>
        /// The recorder's files imported to the destinations through the control's StartImporting, as the FE calls it,
        /// twice (before the second run the copies' write times are set to 2000-01-01), each run waited for until its
        /// completion notice: its start result and file notices. Then the recording's meta (GetMetaInfo: result,
        /// recorder and firmware version) and the selection of the event whose files are given (SetSelectFile; the files
        /// listed as the FE lists a recorder's event).
        /// </summary>
        public string[] ImportReadMetaAndSelect(string[] urls, string[] destinations, long totalSize, string recording, string[] eventFiles)
        {
            var result = new List<string>();
            try
            {
                IVpuControl vpu = CreateVpuControl();
                var complete = new AutoResetEvent(false);
                string notices = "";
                vpu.RegisterCallback((code, param) =>
                {
                    if (code == NotifyCode.Importing)
                    {
                        notices += " " + param[0];
                        if (ResultCode.CompleteFileTransfer.Equals(param[0])) complete.Set();
                    }
                    return null;
                });
                result.Add(vpu.ChangeMode(InternalMode.ARCHIVE_MODE).ToString());
                for (int run = 0; run < 2; run++)
                {
                    Array.ForEach(run == 0 ? new string[0] : destinations, file => File.SetLastWriteTimeUtc(file, new DateTime(2000, 1, 1)));
                    notices = "";
                    object handle;
                    ResultCode started = vpu.GetFileOperationInterface().StartImporting(urls, destinations, out handle, totalSize);
                    complete.WaitOne(20000);
                    result.Add(started + notices);
                }
                MetaInfo meta = new MetaInfo();
                result.Add(vpu.GetFileOperationInterface().GetMetaInfo(recording, ref meta) + " " + meta.RecorderVersion + " " + meta.FirmwareVersion);
                StreamFiles files = EventUtilityEx.GetUrlListByStremFiles(eventFiles.ToList(), false, false, VpuType.Ver25, false).Single();
                result.Add(vpu.GetFileOperationInterface().SetSelectFile(files.StreamFile, files).ToString());
            }
            catch (Exception e)
            {
                result.Add(e.ToString());
            }
            return result.ToArray();
        }

        /// <summary>Live view of the connected recorder.</summary>
        public string StartLive()
        {
            try
            {
                return CreateVpuControl().ChangeMode(InternalMode.LIVE_MODE).ToString();
            }
            catch (Exception e)
            {
                return e.ToString();
            }
        }

        public void Dispose()
        {
            Lorvolin.PRIVATRA.ICV.FESDK.FESDK.DisposeObject();
        }

        /// <summary>Passes every call to the ActiveX API, a connect as one that goes on from the scan list made.</summary>
        private class ScanListKept : RealProxy
        {
            private readonly IICVActiveXAPI target;

            public ScanListKept(IICVActiveXAPI target) : base(typeof(IICVActiveXAPI))
            {
                this.target = target;
            }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                object[] args = call.Args;
                if (call.MethodName == "VPUNet_ConnectASync")
                {
                    args[6] = false; // isFirstCall: the scan list is there
                }
                try
                {
                    object ret = call.MethodBase.Invoke(target, args);
                    return new ReturnMessage(ret, args, args.Length, call.LogicalCallContext, call);
                }
                catch (TargetInvocationException e)
                {
                    return new ReturnMessage(e.InnerException, call);
                }
            }
        }
    }
}
