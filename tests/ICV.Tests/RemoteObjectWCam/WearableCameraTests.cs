/*
 * Checks that WearableCamera.getData passes the caller's pack to the callEvent handlers inside a
 * ref event argument, hands back to the caller whatever the handler stored there, and returns
 * false when a handler throws.
 */
using System;
using RemoteObjectWCam;
using Xunit;
using static RemoteObjectWCam.WearableCameraInfo;
using static RemoteObjectWCam.WearableCameraEnumInfo;

namespace ICV.Tests.RemoteObjectWCam
{
    public class WearableCameraTests
    {
        [Fact]
        public void GetDataHandsThePackToTheHandlerAndReturnsWhatItSet()
        {
            var camera = new WearableCamera();
            // The starting value differs from the mode sent, so the later assert shows that the
            // handler ran and saw the pack's mode.
            WCAM_DATA seen = WCAM_DATA.SetCameraLED;
            camera.callEvent += (ref WearableCamera.ClassWCamEventArg e) =>
            {
                // The handler edits a local copy of packData and then writes it back to the event
                // argument, and getData returns that written-back pack in pack.
                var p = e.packData;
                seen = p.mode;
                p.getData = "status:" + p.param;
                p.errID = WCAM_ERR_ID.ErrUpdate;
                e.packData = p;
            };
            var pack = new WCamPack { mode = WCAM_DATA.GetCameraStatus, param = 7 };
            Assert.True(camera.getData(ref pack));
            Assert.Equal(WCAM_DATA.GetCameraStatus, seen);
            Assert.Equal("status:7", pack.getData);
            Assert.Equal(WCAM_ERR_ID.ErrUpdate, pack.errID);
        }

        [Fact]
        public void AThrowingHandlerGivesFalseAndLeavesThePack()
        {
            var camera = new WearableCamera();
            camera.callEvent += (ref WearableCamera.ClassWCamEventArg e) => throw new InvalidOperationException();
            var pack = new WCamPack { mode = WCAM_DATA.GetCameraSetting };
            Assert.False(camera.getData(ref pack));
            Assert.Null(pack.getData);
        }
    }
}
