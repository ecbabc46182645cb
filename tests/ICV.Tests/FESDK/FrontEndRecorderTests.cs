using System;
using System.Collections.Generic;
using System.IO;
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
        /// A VPU1.2's state and settings answer through the control's members: manual upload (the BE communication's
        /// setting), lid closed, officer list not dynamic, camera IR operation at the FE setting's default, no VPU3.0
        /// revision (the version is not read from a VPU1.2), no coded five fields (so VALIDATE is unspecified), no event
        /// lock request to make (a VPU1.2 has none), the SDK unlocked, and no date notice on a VPU1.2. The ActiveX
        /// child's click reaches the GUI, its window lock stops no live, and its disconnect with a handle disconnects
        /// the control.
        /// </summary>
        [Fact]
        public void RecorderStateAndActiveXNoticesAnswerThroughTheControl()
        {
            using (var apps = new FrontEndActiveX("VPU1.2"))
            {
                string[] result = apps.Fe.ReadRecorderStateAndTakeNotices();
                string[] expected =
                {
                    ResultCode.Success.ToString(), "Manual False False True", "False Unknown UNSPECIFIED " + ResultCode.Success,
                    ResultCode.Success + " Unlock " + ResultCode.FailedNotifySending + " ", InternalMode.DISCONNECT_MODE.ToString(),
                    "VideoWindow_Clicked 2", "Disconnect True",
                };
                Assert.True(expected.SequenceEqual(result), string.Join("\n", result) + apps.LogText());
            }
        }

        /// <summary>
        /// Live view of a VPU1.2: the recorder takes the start request at once (200), and the start ends at the RTP
        /// open, which the stand-in player refuses (it has no stream).
        /// </summary>
        [Fact]
        public void LiveViewGetsPastTheStartRequest()
        {
            using (var apps = new FrontEndActiveX("VPU1.2"))
            {
                string result = apps.Fe.StartLive();
                string log = apps.LogText();
                Assert.True(result == ResultCode.FailedStartLive.ToString(), result + log);
                Assert.Contains("PIRequest VSStartLive  :-> 200", log);
                Assert.DoesNotContain("VSStartLive  :-> 300", log);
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
