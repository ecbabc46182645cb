/*
 * Exercises the Blowfish encryption through the appSettings keys it reads: an IoT auth config
 * keeps its ID and password encoded in its fields yet returns them decoded, and encoding or
 * decoding with no key configured throws CryptographicException.
 */
using System;
using System.Security.Cryptography;
using Lorvolin.PRIVATRA.ICV.Authentication;
using Lorvolin.PRIVATRA.ICV.Encryptions;
using Xunit;

namespace ICV.Tests.NETWORK
{
    [Collection("NETWORK")] // the tests share the appSettings keys
    public class EncryptionTests
    {
        [Fact]
        public void IoTAuthInfoStoresIdAndPasswordEncrypted()
        {
            // A fresh random key, so the round trip holds for whatever key is configured rather
            // than for one fixed value.
            NetworkTestSupport.SetAppSetting("BlowfishKey.VER12", Guid.NewGuid().ToString("N"));
            var cfg = new IoTAuthInfoCFG();
            cfg.SetAuthID("officer-0042");
            cfg.SetAuthPW("pass word");

            // Comparing the raw fields with the plain text shows the setters store a transformed
            // value, which the getters must reverse.
            Assert.NotEqual("officer-0042", cfg._authID);
            Assert.NotEqual("pass word", cfg._authPW);
            Assert.Equal("officer-0042", cfg.GetAuthID());
            Assert.Equal("pass word", cfg.GetAuthPW());
            Assert.False(cfg.IsEmptyAuth);
        }

        [Fact]
        public void WithoutAConfiguredKeyNothingIsEncodedOrDecoded()
        {
            // Null removes the key, so both calls below run with none configured.
            NetworkTestSupport.SetAppSetting("BlowfishKey.VPUVER20", null);
            Assert.Throws<CryptographicException>(() => BlowfishEncryption.DecodeBlowFish(BlowfishEncryption.VPUVER.VPUVER20, "AAAAAAAAAAA="));
            Assert.Throws<CryptographicException>(() => BlowfishEncryption.EncodeBlowFish(BlowfishEncryption.VPUVER.VPUVER20, "x"));
        }
    }
}
