using System;
using System.Collections.Generic;
using System.Linq;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.SDK;
using Xunit;

namespace ICV.Tests.FESDK
{
    /// <summary>
    /// The FE's recorder control (FESDK.CreateObject) on the ActiveX program and a stand-in recorder: it connects on its
    /// first mode change (see FrontEndActiveX).
    /// </summary>
    public class FrontEndRecorderTests
    {
        /// <summary>A VPU1.2 is connected (no VPU2.5 or VPU3.0 answers) and its card and file list are read: it has no files.</summary>
        [Fact]
        public void RecorderIsConnectedAndItsFileListRead()
        {
            using (var apps = new FrontEndActiveX("VPU1.2"))
            {
                string[] result = apps.Fe.ConnectAndReadFileList();
                Assert.True(new[] { ResultCode.Success.ToString(), VpuType.Ver12.ToString(), ResultCode.Success.ToString(), "0" }.SequenceEqual(result), string.Join("\n", result) + apps.LogText());
            }
        }

        /// <summary>
        /// In upload mode the BE communication's file list update asks the recorder for its status (BECommunication.8):
        /// the recorder answers it.
        /// </summary>
        [Fact]
        public void ModeChangeToUploadReachesTheRecorderStatus()
        {
            using (var apps = new FrontEndActiveX("VPU1.2"))
            {
                string result = apps.Fe.ChangeToUploadAndUpdateFileList();
                Assert.True(result == ResultCode.Success.ToString(), result + apps.LogText());
                Assert.Contains("PIRequest VSGetRecorderStatus  :-> 300", apps.LogText());
            }
        }

        /// <summary>
        /// A VPU2.5 asks the FE that comes with an ID and password for the answer to its challenge; with the
        /// challenge-response key removed none is made, and the connect is refused there.
        /// </summary>
        [Fact]
        public void Vpu25IsRefusedAtItsClosedChallenge()
        {
            var keys = new Dictionary<string, string>
            {
                { "BlowfishKey.VER12", "testkey12" },
                { "AesKey.Text", Convert.ToBase64String(new byte[16]) },
                { "AesIV.Text", Convert.ToBase64String(new byte[16]) },
            };
            using (var apps = new FrontEndActiveX("VPU2.5", keys))
            {
                string result = apps.Fe.ConnectWithAuthentication();
                Assert.True(result == ResultCode.CannotConnectToVPU.ToString(), result + apps.LogText());
                Assert.Contains("Cannot connect VPU. / " + VPUNetConnectRetCD.CCodeNone, apps.LogText());
            }
        }
    }
}
