/*
 * Puts an officer into the shared login data and checks that the QR code dialog model shows that
 * officer's ID and joined name and produces a non-empty bitmap. The encryption key and IV are
 * placed in app settings just for the test and removed afterwards.
 */
using System;
using System.Security.Cryptography;
using ICV.Tests.APFW;
using ICV.Tests.NETWORK;
using Lorvolin.PRIVATRA.ICV.FE.UI.ViewModel;
using Lorvolin.PRIVATRA.ICV.SDK;
using Xunit;

namespace ICV.Tests.UI
{
    [Collection("NETWORK")] // shares the appSettings keys with the encryption tests
    public class QRcodeDialogViewModelTests
    {
        [WpfFact]
        public void TheLoggedInOfficerBecomesAnEncryptedQrCode()
        {
            // A key of the test's own: the product's key is not shipped.
            using (Aes aes = Aes.Create())
            {
                // Aes.Create makes a random key and IV. Only their base64 strings are kept, so
                // disposing the Aes object afterwards loses nothing.
                NetworkTestSupport.SetAppSetting("AesKey.BWCMk4", Convert.ToBase64String(aes.Key));
                NetworkTestSupport.SetAppSetting("AesIV.BWCMk4", Convert.ToBase64String(aes.IV));
            }
            try
            {
                FEUICommonData.loginOfficer1 = new UpdateBWCOfficerInfo
                {
                    first = "Ann",
                    middle = "B",
                    last = "Cole",
                    newOfficerID = "0042",
                    field1Value = "Unit 7",
                    password = "pw",
                };
                FEUICommonData.qrCodeSize = Lorvolin.PRIVATRA.ICV.FESDK.QRCodeSize.S;

                var vm = new QRcodeDialogViewModel();
                vm.showQRcode(true);

                Assert.Equal("0042", vm.OfficerID);
                // The expected name is first, middle and last joined by single spaces.
                Assert.Equal("Ann B Cole", vm.OfficerName);
                Assert.NotNull(vm.QRcode);
                // A width above zero shows that an image was actually drawn, not merely assigned.
                Assert.True(vm.QRcode.PixelWidth > 0);
            }
            finally
            {
                // The officer and both settings are cleared even when an assertion fails, because
                // they are shared with other tests.
                FEUICommonData.loginOfficer1 = null;
                NetworkTestSupport.SetAppSetting("AesKey.BWCMk4", null);
                NetworkTestSupport.SetAppSetting("AesIV.BWCMk4", null);
            }
        }
    }
}
