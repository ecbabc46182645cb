/*
 * Checks the order of TestApfwApp's callbacks. A normal run records AppInit, AppMain and then
 * AppTerm. A start cancelled in AppInit ends with the cancel's exit code and never reaches
 * AppMain.
 */
using System.Collections.Generic;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Xunit;

namespace ICV.Tests.APFW
{
    public class ApfwStartTests
    {
        [Fact]
        public void StartRunsAppInitAppMainThenAppTermOnAppExit()
        {
            using (var app = new ApfwDomain(new Dictionary<string, string> { { "AppName", "ApfwTest" } }))
            {
                app.Runner.Start();
                Assert.True(app.Runner.WaitAppMain(20000), app.Runner.Error());
                // After AppExit the start is expected to return Success, and Term must then add
                // AppTerm as the last recorded call.
                app.Runner.AppExit();
                Assert.Equal(ICVAppExitCode.Success, app.Runner.Join(20000));
                app.Runner.Term();
                Assert.Equal(new[] { "AppInit", "AppMain", "AppTerm" }, app.Runner.Calls());
            }
        }

        [Fact]
        public void CancelInAppInitEndsTheStartBeforeAppMainWithItsExitCode()
        {
            using (var app = new ApfwDomain(new Dictionary<string, string> { { "AppName", "ApfwTest" }, { "TestCancel", "true" } }))
            {
                app.Runner.Start();
                // With TestCancel=true, AppInit sets Cancel and ExitCode Error, so only AppInit is
                // recorded.
                Assert.Equal(ICVAppExitCode.Error, app.Runner.Join(20000));
                app.Runner.Term();
                Assert.Equal(new[] { "AppInit" }, app.Runner.Calls());
            }
        }
    }
}
