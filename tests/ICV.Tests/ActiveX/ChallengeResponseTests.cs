using System;
using Lorvolin.PRIVATRA.ICV.Authentication;
using Xunit;

namespace ICV.Tests.ActiveX
{
    public class ChallengeResponseTests
    {
        /// <summary>
        /// The device challenge-response (VPUNet and BWCNet answer a recorder's challenge with it)
        /// keeps its removed key removed: no response code is made, so no recorder link opens.
        /// </summary>
        [Fact]
        public void NoResponseCodeIsMadeWithoutTheRemovedKey()
        {
            string rcode = null;
            Assert.Throws<TypeInitializationException>(() => ChallengeResponseVPU.CreateResponseCode("A1B2C3D4", "auth", out rcode));
            Assert.Throws<TypeInitializationException>(() => ChallengeResponseBWC.CreateResponseCode("A1B2C3D4", "auth", out rcode));
            Assert.Null(rcode);
        }
    }
}
