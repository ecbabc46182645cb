using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace ICV.Tests.APFW
{
    public class ActiveXProcessTests
    {
        /// <summary>
        /// The 003 program (AVViewerACTX.exe) started as the child of a parent application: it
        /// connects back to the parent, and when the parent ends, the parent's stop request ends
        /// the child's message loop and the child exits by itself with exit code 0.
        /// </summary>
        [Fact]
        public void ActiveXProcessStartsAsChildAndEndsOnTheParentsStopRequest()
        {
            string exe = Path.GetFullPath(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory,
                "..", "..", "..", "..", "build", "app", "AVViewerACTX", "bin", "Debug", "AVViewerACTX.exe"));
            Assert.True(File.Exists(exe), exe);
            using (var parent = new ApfwDomain(new Dictionary<string, string>
            {
                { "AppName", "ApfwParentTest" },
                { "ProcessServiceUniqueID", "ControllerProcess" },
                { "ProcessServiceProtocol", "HTTP" },
                { "ProcessServicePort", ApfwDomain.FreePort().ToString() },
                { "ProcessServiceNTFPort", ApfwDomain.FreePort().ToString() },
                { "ChildProcesses", "ActiveXProcess=" + exe },
            }))
            {
                parent.Runner.Start();
                Assert.True(parent.Runner.WaitAppMain(20000), parent.Runner.Error());
                for (int i = 0; i < 300 && !parent.Runner.IsConnected("ActiveXProcess"); i++)
                {
                    Thread.Sleep(100);
                }
                Assert.True(parent.Runner.IsConnected("ActiveXProcess"), parent.LogText());

                parent.Runner.Term();
                Assert.Equal(new[] { new KeyValuePair<string, int>("ActiveXProcess", 0) }, parent.Runner.ExitedChildren());
            }
        }
    }
}
