using System;
using Lorvolin.PRIVATRA.ICV.BES.Extend;
using Xunit;

namespace ICV.Tests.BES
{
    public class BesLicenseTests
    {
        [Fact]
        public void ServerWithTheLicenceCheckRefusesToInitWhileTheLicenceIsNotValid()
        {
            // the licence component here (ClientLicense stand-in) enables no feature
            IBEServer server = CreateServerInstance.CreateServer();
            ServerInfo info = new ServerInfo();
            info.checkLicense = true;
            info.cnString = "Data Source=127.0.0.1";

            Assert.ThrowsAny<Exception>(() => server.Init(info));
            // the refused settings are not taken, and nothing was started
            Assert.NotEqual(info.cnString, server.ServInfo.cnString);
            Assert.False(server.Startting);
        }
    }
}
