/*
 * Drives the server's contents-list upload steps directly, without a network connection. Handle
 * finds the BERemote type by name in the assembly that holds
 * UploadUpdateArgsOfContentsListForServer and calls its public static FileDownUploadHandler with a
 * null sender; the FE listener test routes its own events through it as well. The test starts a
 * file whose ".par" part already holds 1234 bytes and expects that offset back. It then stops the
 * list and expects the folder to be gone.
 */
using System;
using System.IO;
using System.Reflection;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;
using Xunit;

namespace ICV.Tests.BES
{
    /// <summary>The server's contents list steps (BERemote.FileDownUploadHandler to DBContentsManager).</summary>
    public class ContentsUploadTests
    {
        internal static void Handle(FileUploadUpdateArgs args)
        {
            // Passing true to GetType makes a missing type throw at once instead of returning
            // null.
            Type remote = typeof(UploadUpdateArgsOfContentsListForServer).Assembly.GetType("Lorvolin.PRIVATRA.ICV.BES.Local.BERemote", true);
            remote.GetMethod("FileDownUploadHandler", BindingFlags.Public | BindingFlags.Static).Invoke(null, new object[] { null, args });
        }

        [Fact]
        public void StartFileResumesFromThePartReceivedAndStopDropsTheUnregisteredFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "icvcont" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllBytes(Path.Combine(dir, "ev01.av3.par"), new byte[1234]);
            // the client hands the folder back with a separator at its end
            string savePath = dir + Path.DirectorySeparatorChar;

            var start = new UploadUpdateArgsOfContentsListForServer();
            Assert.True(start.InitForStartingContentsFile(null, 1, 0, savePath, "ev01.av3.par", null, 4000, AddtoLibSrc.Nothing, false, false));
            Handle(start);
            Assert.Equal(ULErrorID.Success, start.Result);
            Assert.Equal(1234, start.FileOffset);

            var stop = new UploadUpdateArgsOfContentsListForServer();
            // The stop names the same file and its full size of 4000 bytes. The folder was never
            // added as contents, so the handler removes it.
            Assert.True(stop.InitForStoppingListofContentsFile(null, 1, 0, savePath, new[] { "ev01.av3.par" }, null, new long[] { 4000 }, AddtoLibSrc.Nothing, false, false));
            Handle(stop);
            Assert.Equal(ULErrorID.Success, stop.Result);
            Assert.False(Directory.Exists(dir));
        }
    }
}
