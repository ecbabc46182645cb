using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security;
using System.Threading;
using System.Xml.Linq;
using ICV.Tests.APFW;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.AVViewer.CTRL;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.SDK;

namespace ICV.Tests.Programs
{
    /// <summary>
    /// Runs the controller program (002) through ICVApplicationContext in its own AppDomain, with the
    /// appSettings of its shipped AVViewerCTRL.exe.config (application class, process ID, children
    /// next to the exe) and free ports, a log in a temporary folder and the given overrides.
    /// </summary>
    public sealed class ControllerDomain : IDisposable
    {
        public static readonly string ExeDir = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
            "..", "..", "..", "..", "build", "app", "AVViewerCTRL", "bin", "Debug"));

        public readonly string Dir;
        public readonly ControllerDomainRunner Runner;

        public ControllerDomain(IDictionary<string, string> overrides)
        {
            Dir = Path.Combine(Path.GetTempPath(), "icvctrl_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
            string logConfig = Path.Combine(Dir, "log4net.config");
            File.WriteAllText(logConfig,
                "<log4net><appender name=\"A\" type=\"Lorvolin.PRIVATRA.ICV.APFW.Log.Appender.ICVDateFolderRollingFileAppender, ICVAPFW\">" +
                "<DirBase value=\"" + SecurityElement.Escape(Path.Combine(Dir, "Log")) + "\" /><FilePrefix value=\"APFWLog_\" /><IsProcessSync value=\"true\" />" +
                "<lockingModel type=\"log4net.Appender.FileAppender+MinimalLock\" />" +
                "<layout type=\"log4net.Layout.PatternLayout\"><conversionPattern value=\"%date [%property{pId}] %-5level %message%newline%exception\" /></layout>" +
                "</appender><root><level value=\"ALL\" /><appender-ref ref=\"A\" /></root></log4net>");

            var all = XDocument.Load(Path.Combine(ExeDir, "AVViewerCTRL.exe.config")).Descendants("appSettings").Elements("add")
                .ToDictionary(e => (string)e.Attribute("key"), e => (string)e.Attribute("value"));
            all["LogConfigPath"] = logConfig;
            all["ProcessServicePort"] = ApfwDomain.FreePort().ToString();
            all["ProcessServiceNTFPort"] = ApfwDomain.FreePort().ToString();
            // The children are the exes next to the controller's (ID=EXE;...).
            all["ChildProcesses"] = string.Join(";", all["ChildProcesses"].Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(c => c.Split('=')).Select(c => c[0] + "=" + Path.Combine(ExeDir, c[1])));
            foreach (var kv in overrides)
            {
                all[kv.Key] = kv.Value;
            }
            string config = Path.Combine(Dir, "app.config");
            File.WriteAllText(config, "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><appSettings>" +
                string.Concat(all.Select(kv => "<add key=\"" + SecurityElement.Escape(kv.Key) + "\" value=\"" + SecurityElement.Escape(kv.Value) + "\" />")) +
                "</appSettings></configuration>");

            var setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config };
            AppDomain domain = AppDomain.CreateDomain("ctrl" + Guid.NewGuid().ToString("N"), null, setup);
            Runner = (ControllerDomainRunner)domain.CreateInstanceAndUnwrap(typeof(ControllerDomainRunner).Assembly.FullName, typeof(ControllerDomainRunner).FullName);
        }

        public string LogText()
        {
            string dir = Path.Combine(Dir, "Log");
            return !Directory.Exists(dir) ? "" : string.Concat(Directory.GetFiles(dir, "*.log", SearchOption.AllDirectories)
                .Select(f => { using (var r = new StreamReader(new FileStream(f, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))) return r.ReadToEnd(); }));
        }

        /// <summary>
        /// Ends the controller (and so its children). The domain is not unloaded (see ApfwDomain).
        /// </summary>
        public void Dispose()
        {
            Runner.Term();
        }
    }

    /// <summary>
    /// The part of a test that runs inside the controller's AppDomain.
    /// </summary>
    public class ControllerDomainRunner : MarshalByRefObject
    {
        private ICVApplicationContext ctx;
        private Thread thread;
        private string error;

        public void Start()
        {
            ctx = new ICVApplicationContext();
            ICVApplication.AppCtx = ctx;
            thread = new Thread(() =>
            {
                try
                {
                    ctx.ApfwAppStart(false, null);
                }
                catch (Exception e)
                {
                    error = e.ToString();
                }
            });
            thread.Start();
        }

        /// <summary>The application class the start created, and the exception that ended it, if any.</summary>
        public string State()
        {
            return (ctx.FWAppStartupIF == null ? "-" : ctx.FWAppStartupIF.GetType().FullName) + " " + error;
        }

        /// <summary>Waits until the process service of the given process is connected.</summary>
        public bool WaitConnected(string processId, int timeoutMs)
        {
            var limit = DateTime.Now.AddMilliseconds(timeoutMs);
            while (DateTime.Now < limit && thread.IsAlive)
            {
                try
                {
                    if (ctx.GetICVProcessService(processId).isProcessServiceStarted())
                    {
                        return true;
                    }
                }
                catch (ArgumentException)
                {
                    // not registered yet
                }
                Thread.Sleep(100);
            }
            return false;
        }

        /// <summary>Waits until the process service of the given process is registered (the start has set up its links).</summary>
        public bool WaitRegistered(string processId, int timeoutMs)
        {
            var limit = DateTime.Now.AddMilliseconds(timeoutMs);
            while (DateTime.Now < limit && thread.IsAlive && !ctx.isRelationProcess(processId))
            {
                Thread.Sleep(100);
            }
            return ctx.isRelationProcess(processId);
        }

        public void Term()
        {
            if (ctx != null)
            {
                ctx.ApfwAppTerm();
            }
        }

        /// <summary>
        /// As the AVViewer does: the SDK's player control (FESDK) gets the notices, and the ActiveX process is
        /// asked for an MP4 player instance, a play module, the file and play. Returns whether each answer is a
        /// success and the first play time notice (or null when none comes within 20 s).
        /// </summary>
        public string[] PlayMP4(string file, string fileStart)
        {
            var times = new BlockingCollection<string>();
            IICVActiveXAPI actX = ICVApplication.GetApi<IICVActiveXAPI>(AVViewerCTRL.ActiveXProcessId);
            IVpuControl vpuControl = Lorvolin.PRIVATRA.ICV.FESDK.FESDK.CreateObjectForAVV(actX, null, null, null, true);
            vpuControl.RegisterCallback((code, prm) =>
            {
                if (code == NotifyCode.UpdatePlayingTimeMP4)
                {
                    times.Add((string)prm[0]);
                }
                return null;
            });

            string key = AVVDef.MP4PlayActXKey;
            ResultCode created = actX.CreateInstance(key, VpuType.Ver25, ScreenType.MP4);
            int instanceId = actX.AddPlayModule(key, 0, 1);
            bool opened = actX.AddPlayListMP4(key, instanceId, 0, file, fileStart);
            bool played = actX.Play(key, instanceId);
            string time;
            times.TryTake(out time, 20000);
            return new[] { (created == ResultCode.Success).ToString(), (instanceId >= 0).ToString(), opened.ToString(), played.ToString(), time };
        }

        /// <summary>
        /// As a caller (BEC, FE) does: asks the controller of the given process to start the AVViewer with a
        /// start parameter of this caller kind and parameter file.
        /// </summary>
        public void ExecuteAVViewerRequest(string processId, string caller, string prmFileName)
        {
            var prm = new AVVDef.AVViewerStartParam { AvvCaller = (AVVDef.AVViewerCaller)Enum.Parse(typeof(AVVDef.AVViewerCaller), caller), PrmFileName = prmFileName };
            ICVApplication.GetApi<IICVAVVArchiveControllerAPI>(processId).AVViewer_ExecuteRequest(new AVVDef.AVViewerUIStartupInfo { AvvStartPrm = prm });
        }

        /// <summary>As the UI's classify dialog does: keeps a tag in the controller's last memory and reads it back.</summary>
        public string SetAndGetForceClassifyTag(string processId, string tag)
        {
            IICVFEBaseControllerAPI api = ICVApplication.GetApi<IICVFEBaseControllerAPI>(processId);
            api.LMem_Set_ForceClassify_Tag(tag);
            return api.LMem_Get_ForceClassify_Tag();
        }

        /// <summary>The controller's PC settings file (AVViewerCTRL.PcSettingFilePath) in this domain.</summary>
        public void SetPcSettingFilePath(string path)
        {
            AVViewerCTRL.PcSettingFilePath = path;
        }

        /// <summary>
        /// Writes (when quality is given) and reads the PC settings through the archive-controller API of
        /// the given process; returns the quality read.
        /// </summary>
        public string WriteAndReadPcSettings(string processId, string quality)
        {
            IICVAVVArchiveControllerAPI api = ICVApplication.GetApi<IICVAVVArchiveControllerAPI>(processId);
            if (quality != null)
            {
                api.WritePcSettings(new AVVDef.PcSetting { ViewQuality = (ViewQuality)Enum.Parse(typeof(ViewQuality), quality) });
            }
            AVVDef.PcSetting setting;
            api.ReadPcSettings(out setting);
            return setting.ViewQuality.ToString();
        }
    }
}
