/*
 * These tests cover the work folder helpers. The first sends a file over a local TCP connection
 * with no TempPath setting and checks the received copy lies under TempManager's folder. The
 * second points TempPath at a fresh folder and checks that GetUniqTempFolder gives distinct empty
 * job folders, and that DirFileUtil.DeleteDirectory removes one of them whole, read-only file
 * included, while leaving its sibling and the temp folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using ICV.Tests.NETWORK;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;
using Lorvolin.PRIVATRA.ICV.Utility;
using Xunit;

namespace ICV.Tests.BES
{
    /// <summary>The work folder rules (TempManager, DirFileUtil) that the server's jobs rest on.</summary>
    public class TempFolderTests
    {
        [Fact]
        public void FileReceivedWithDefaultSettingsIsSavedInTheTempFolder()
        {
            // default settings: no "TempPath", so the transport saves into TempManager's folder,
            // as on the request service's connections (ServiceForBEC sets no TempPath)
            NetworkTestSupport.SetAppSetting("TempPath", null);
            // A free local port, so the listener and the client meet without clashing with other
            // tests.
            int port = NetworkTestSupport.FreeTcpPort();
            string source = Path.Combine(Path.GetTempPath(), "icvbes" + Guid.NewGuid().ToString("N") + ".av3");
            // 80 KiB of bytes repeating 0 to 252, compared byte for byte after the transfer.
            byte[] content = Enumerable.Range(0, 80 * 1024).Select(i => (byte)(i % 253)).ToArray();
            File.WriteAllBytes(source, content);

            ITcpCom listener = CreateNetworkInstance.CreateTcpCom("127.0.0.1", port);
            ITcpCom accepted = null;
            ReceiveNetEventArgs got = null;
            var ended = new ManualResetEvent(false);
            Assert.Equal(NTErrorID.ErrorSuccess, listener.StartListener((s, e) =>
            {
                accepted = e.Com;
                // The receive is started inside the accept callback on the accepted connection.
                // Its callback stores the result and releases the wait.
                e.Com.BlockReceive = true;
                // null: the connection ended without the file
                e.Com.StartReceive((s2, e2) => { got = e2; ended.Set(); });
            }, null));
            ITcpCom client = CreateNetworkInstance.CreateTcpCom("127.0.0.1", port);
            try
            {
                Assert.Equal(NTErrorID.ErrorSuccess, client.Connect());
                // The pack carries the source file's path; the transport sends that file.
                var pack = new SendDataPack(SendDataPack.NORMAL_DATA, 5, "meta", source, 0, 0L);
                Assert.Equal(NTErrorID.ErrorSuccess, client.SendData(ref pack, false, null));

                // Up to 10 s for the receive callback.
                Assert.True(ended.WaitOne(10000), "nothing received");
                Assert.NotNull(got);
                Assert.True(got.Success);
                Assert.Equal(content, File.ReadAllBytes(got.FilePath));
                // Both paths are made full before comparing, so relative and absolute forms match.
                Assert.StartsWith(Path.GetFullPath(TempManager.GetTempPath()), Path.GetFullPath(got.FilePath));
            }
            finally
            {
                // Closes the client, the accepted side and the listener. The received copy is
                // deleted only when a path was reported and the file exists.
                client.Close();
                client.Dispose();
                if (accepted != null) { accepted.Close(); accepted.Dispose(); }
                listener.StopListener();
                listener.Dispose();
                File.Delete(source);
                if (got != null && !string.IsNullOrEmpty(got.FilePath) && File.Exists(got.FilePath)) { File.Delete(got.FilePath); }
            }
        }

        [Fact]
        public void JobFolderLiesInTheConfiguredTempFolderAndIsRemovedWholeAfterwards()
        {
            // A unique root whose work subfolder does not exist yet.
            string root = Path.Combine(Path.GetTempPath(), "icvbes" + Guid.NewGuid().ToString("N"));
            NetworkTestSupport.SetAppSetting("TempPath", Path.Combine(root, "work"));
            try
            {
                // the configured folder is made on first use
                string temp = TempManager.GetTempPath();
                // The returned path must lie inside the configured work folder, which is created
                // by this call.
                Assert.StartsWith(Path.Combine(root, "work"), temp);
                Assert.True(Directory.Exists(Path.Combine(root, "work")));

                // each job gets its own new, empty folder (as the server's downloads and uploads do)
                string job = TempManager.GetUniqTempFolder(Path.Combine(temp, "BESWork"));
                string other = TempManager.GetUniqTempFolder(Path.Combine(temp, "BESWork"));
                // Two calls with the same base give different folders.
                Assert.NotEqual(job, other);
                Assert.Empty(Directory.GetFileSystemEntries(job));
                Directory.CreateDirectory(Path.Combine(job, "sub"));
                File.WriteAllText(Path.Combine(job, "sub", "event.xml"), "<Root />");
                string reply = Path.Combine(job, "event.av3");
                File.WriteAllText(reply, "video");
                // A read-only file inside the job folder, which must not stop the removal.
                File.SetAttributes(reply, FileAttributes.ReadOnly);

                // the server removes the folder of a reply file when it lies in the temp folder
                Assert.StartsWith(TempManager.GetTempPath(), reply);
                // The reply's parent is the job folder itself.
                Assert.True(DirFileUtil.DeleteDirectory(Path.GetDirectoryName(reply)));
                Assert.False(Directory.Exists(job));
                Assert.True(Directory.Exists(other));
                Assert.True(Directory.Exists(temp));
                // a folder already gone counts as removed
                Assert.True(DirFileUtil.DeleteDirectory(job));
            }
            finally
            {
                // Resets TempPath before removing root, so later tests use the default folder
                // again.
                NetworkTestSupport.SetAppSetting("TempPath", null);
                Directory.Delete(root, true);
            }
        }
    }
}
