using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security;
using System.Threading;
using System.Xml.Linq;
using Lorvolin.PRIVATRA.ICV.APFW.Core;

namespace ICV.Tests.APFW
{
    /// <summary>
    /// Runs an application through ICVApplicationContext inside its own AppDomain, whose
    /// configuration file holds the given appSettings (as the program's .exe.config would).
    /// </summary>
    public sealed class ApfwDomain : IDisposable
    {
        public readonly string Dir;
        private readonly AppDomain domain;
        public readonly ApfwDomainRunner Runner;

        public ApfwDomain(IDictionary<string, string> settings)
        {
            Dir = Path.Combine(Path.GetTempPath(), "icvapfw_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
            string logConfig = Path.Combine(Dir, "log4net.config");
            File.WriteAllText(logConfig,
                "<log4net><appender name=\"A\" type=\"Lorvolin.PRIVATRA.ICV.APFW.Log.Appender.ICVDateFolderRollingFileAppender, ICVAPFW\">" +
                "<DirBase value=\"" + SecurityElement.Escape(Path.Combine(Dir, "Log")) + "\" /><FilePrefix value=\"APFWLog_\" />" +
                "<layout type=\"log4net.Layout.PatternLayout\"><conversionPattern value=\"%date %-5level %message%newline%exception\" /></layout>" +
                "</appender><root><level value=\"ALL\" /><appender-ref ref=\"A\" /></root></log4net>");
            var all = new Dictionary<string, string>(settings);
            all["ApplicatonClassTypeFullName"] = typeof(TestApfwApp).FullName;
            all["LogConfigPath"] = logConfig;
            domain = NewDomain(Path.Combine(Dir, "app.config"), all);
            Runner = Create<ApfwDomainRunner>(domain);
        }

        /// <summary>A new AppDomain whose configuration file, written to config, holds the appSettings given.</summary>
        public static AppDomain NewDomain(string config, IEnumerable<KeyValuePair<string, string>> settings)
        {
            File.WriteAllText(config, "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><appSettings>" +
                string.Concat(settings.Select(kv => "<add key=\"" + SecurityElement.Escape(kv.Key) + "\" value=\"" + SecurityElement.Escape(kv.Value ?? "") + "\" />")) +
                "</appSettings></configuration>");
            var setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config };
            return AppDomain.CreateDomain("apfw" + Guid.NewGuid().ToString("N"), null, setup);
        }

        /// <summary>The appSettings of a program's shipped .exe.config.</summary>
        public static Dictionary<string, string> AppSettingsOf(string exeConfig)
        {
            return XDocument.Load(exeConfig).Descendants("appSettings").Elements("add")
                .ToDictionary(e => (string)e.Attribute("key"), e => (string)e.Attribute("value"));
        }

        /// <summary>An object of the test made in the AppDomain.</summary>
        public static T Create<T>(AppDomain domain) where T : MarshalByRefObject
        {
            return (T)domain.CreateInstanceAndUnwrap(typeof(T).Assembly.FullName, typeof(T).FullName);
        }

        /// <summary>An object of the test made in the application's AppDomain.</summary>
        public T Create<T>() where T : MarshalByRefObject
        {
            return Create<T>(domain);
        }

        public string LogText()
        {
            return LogsIn(Path.Combine(Dir, "Log"));
        }

        /// <summary>The text of the log files under the folder (empty when there is none), read while they are written.</summary>
        public static string LogsIn(string dir)
        {
            return !Directory.Exists(dir) ? "" : string.Concat(Directory.GetFiles(dir, "*.log", SearchOption.AllDirectories)
                .Select(f => { using (var r = new StreamReader(new FileStream(f, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))) return r.ReadToEnd(); }));
        }

        private static readonly Random ports = new Random();

        /// <summary>A free port below Linux's ephemeral range (32768-60999), so that no outgoing connection takes it before the service binds it.</summary>
        public static int FreePort()
        {
            while (true)
            {
                int port;
                lock (ports) { port = ports.Next(20000, 32000); }
                try
                {
                    var listener = new TcpListener(IPAddress.Loopback, port);
                    listener.Start();
                    listener.Stop();
                    return port;
                }
                catch (SocketException)
                {
                }
            }
        }

        /// <summary>
        /// Ends the application. The domain is not unloaded: under Mono, unloading a domain that
        /// ran System.ServiceModel makes the next domain's WCF calls crash the runtime.
        /// </summary>
        public void Dispose()
        {
            Runner.Term();
        }
    }

    /// <summary>
    /// The part of a test that runs inside the application's AppDomain.
    /// </summary>
    public class ApfwDomainRunner : MarshalByRefObject
    {
        private ICVApplicationContext ctx;
        private Thread thread;
        private ICVAppExitCode exitCode;
        private string error;

        public void Start()
        {
            ctx = new ICVApplicationContext();
            ICVApplication.AppCtx = ctx;
            thread = new Thread(() =>
            {
                try
                {
                    exitCode = ctx.ApfwAppStart(false, null);
                }
                catch (Exception e)
                {
                    error = e.ToString();
                }
            });
            thread.Start();
        }

        /// <summary>Waits until AppMain runs or the start ends; true when AppMain runs.</summary>
        public bool WaitAppMain(int timeoutMs)
        {
            var limit = DateTime.Now.AddMilliseconds(timeoutMs);
            while (DateTime.Now < limit && thread.IsAlive && !TestApfwApp.Calls.Contains("AppMain"))
            {
                Thread.Sleep(20);
            }
            return TestApfwApp.Calls.Contains("AppMain");
        }

        public ICVAppExitCode Join(int timeoutMs)
        {
            if (!thread.Join(timeoutMs))
            {
                throw new TimeoutException("ApfwAppStart did not return.");
            }
            if (error != null)
            {
                throw new InvalidOperationException(error);
            }
            return exitCode;
        }

        /// <summary>The exception that ended the start, if any.</summary>
        public string Error()
        {
            return error;
        }

        public string[] Calls()
        {
            return TestApfwApp.Calls.ToArray();
        }

        public void AppExit()
        {
            ctx.AppExit();
        }

        public void Term()
        {
            if (ctx != null)
            {
                ctx.ApfwAppTerm();
            }
        }

        public bool IsConnected(string processId)
        {
            return ctx.GetICVProcessService(processId).isProcessServiceStarted();
        }

        public KeyValuePair<string, int>[] ExitedChildren()
        {
            lock (TestApfwApp.ExitedChildren)
            {
                return TestApfwApp.ExitedChildren.ToArray();
            }
        }

        public string Divide(string processId, int a, int b)
        {
            try
            {
                int remainder;
                string text;
                int q = ICVApplication.GetApi<ITestCalcAPI>(processId).Divide(a, b, out remainder, out text);
                return string.Format("{0} {1} {2}", q, remainder, text);
            }
            catch (Exception e)
            {
                return e.GetType().Name + ": " + e.Message + "\n" + e;
            }
        }

        public string RememberAndRecall(string processId, string value)
        {
            ITestCalcAPI api = ICVApplication.GetApi<ITestCalcAPI>(processId);
            api.Remember(value);
            TestCalcAPIImpl.Remembered.WaitOne(10000);
            return api.Recall();
        }
    }
}
