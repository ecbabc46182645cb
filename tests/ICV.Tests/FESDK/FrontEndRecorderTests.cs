using System.Linq;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Xunit;

namespace ICV.Tests.FESDK
{
    public class FrontEndRecorderTests
    {
        [Fact]
        public void RecorderIsConnectedAndItsFileListRead()
        {
            using (var apps = new FrontEndActiveX("VPU1.2"))
            {
                string[] result = apps.Fe.ConnectAndReadFileList();
                Assert.True(new[] { ResultCode.Success.ToString(), VpuType.Ver12.ToString(), ResultCode.Success.ToString(), "0" }.SequenceEqual(result), string.Join("\n", result) + apps.LogText());
            }
        }
    }
}
