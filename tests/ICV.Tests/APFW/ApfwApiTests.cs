/*
 * Runs the test service in its own AppDomain and calls its ITestCalcAPI through the runner. It
 * checks that a sync call brings back both the return value and the out values. It also checks
 * that an async call has taken effect before a later sync call reads it, and that a receiver's
 * exception comes back to the caller.
 */
using System.Collections.Generic;
using Xunit;

namespace ICV.Tests.APFW
{
    public class ApfwApiTests
    {
        /// <summary>
        /// A service (fixed address) that calls its own API through the sender stub: the call goes
        /// through the process service client, the WCF host and the receiver skeleton.
        /// </summary>
        private static ApfwDomain StartService(out string id)
        {
            // The ICVService entry below points at this same port, so the calls go to the
            // service's own host.
            int port = ApfwDomain.FreePort();
            id = "TestServer";
            var app = new ApfwDomain(new Dictionary<string, string>
            {
                { "AppName", "ApfwApiTest" },
                { "AppKind", "SVC" },
                { "ProcessServiceUniqueID", id },
                { "ProcessServiceProtocol", "HTTP" },
                { "ProcessServicePort", port.ToString() },
                { "ProcessServiceNTFPort", ApfwDomain.FreePort().ToString() },
                { "ICVService." + id, "http://localhost:" + port + "/" + id },
            });
            app.Runner.Start();
            // Error() holds the exception text when the start ended before AppMain, so a failed
            // start shows why.
            Assert.True(app.Runner.WaitAppMain(20000), app.Runner.Error());
            return app;
        }

        [Fact]
        public void SyncCallReturnsTheReceiversReturnAndOutValues()
        {
            string id;
            using (var app = StartService(out id))
            {
                // Traced through TestCalcAPIImpl.Divide, 17 / 5 gives 3, 17 % 5 gives 2 and the
                // text is "17/5", which Runner.Divide joins as "3 2 17/5".
                Assert.Equal("3 2 17/5", app.Runner.Divide(id, 17, 5));
            }
        }

        [Fact]
        public void AsyncCallReachesTheReceiverAndExceptionsComeBackToTheCaller()
        {
            string id;
            using (var app = StartService(out id))
            {
                // Remember is async, so RememberAndRecall waits up to 10 s on Remembered before
                // Recall reads the stored value.
                Assert.Equal("abc", app.Runner.RememberAndRecall(id, "abc"));
                // The receiver throws on division by zero, and the caller is expected to get
                // ICVApplicationException with a message that starts with the original type.
                // Runner.Divide returns the exception as text.
                Assert.StartsWith("ICVApplicationException: System.DivideByZeroException", app.Runner.Divide(id, 1, 0));
            }
        }
    }
}
