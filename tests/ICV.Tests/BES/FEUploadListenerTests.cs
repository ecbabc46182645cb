using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using ICV.Tests.NETWORK;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Extend;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;
using Xunit;

namespace ICV.Tests.BES
{
    /// <summary>The server's FE upload listener (FileDownloadUpdate, started as BERemoteFE starts it).</summary>
    public class FEUploadListenerTests
    {
        /// <summary>
        /// A bare connect and close on the FE upload port, then an FE upload over TCP on that port: the FE's client
        /// (FileUploadUpdate) answers the server's phases with an event's files, and the contents ends complete in the
        /// rule's library.
        /// </summary>
        [Fact]
        public void AnFEUploadAfterADroppedConnectionOnTheUploadPortEndsComplete()
        {
            Assert.Equal(BesErrorID.ErrorSuccess, LibraryTests.Call("Lorvolin.PRIVATRA.ICV.BES.Local.AddXMLDataToDB", "Start"));
            LibraryTests.Call("Lorvolin.PRIVATRA.ICV.BES.Extend.AddtoLibrary", "Start");
            int port = NetworkTestSupport.FreeTcpPort();
            IFileDownloadUpdate server = CreateServerInstance.CreateFileDownloadUpdate();
            IFileUploadUpdate client = CreateNTClientInstance.CreateFileUploadUpdate();
            try
            {
                using (var drives = new LibraryDrives())
                using (var bes = new RequestService(RequestService.TestDatabase))
                using (IContentsManager contents = bes.Client(() => CreateBaseInstance.CreateContentsManager(true)))
                {
                    drives.AddRule(contents);
                    Assert.Equal(BesErrorID.ErrorSuccess, server.Init(string.Empty, port, 32768, 256, new UploadUpdateInfo(false)));
                    ULErrorID? end = null;
                    Assert.Equal(BesErrorID.ErrorSuccess, server.Start((object s, ref FileUploadUpdateArgs e) =>
                    {
                        ContentsUploadTests.Handle(e);
                        // the end of an exchange: its result
                        if (e is UploadUpdateResult) { end = ((UploadUpdateResult)e).Result; }
                    }));

                    // a connection dropped before the server's opening request
                    new TcpClient("127.0.0.1", port).Close();
                    Thread.Sleep(1000);

                    // the FE's event files in a folder of its own
                    Directory.CreateDirectory(Path.Combine(drives.Root, "fe"));
                    string[] files = { Path.Combine(drives.Root, "fe", drives.EventName + "v.mp4"), Path.Combine(drives.Root, "fe", drives.EventName + "m.xml") };
                    File.WriteAllBytes(files[0], new byte[2000]);
                    File.WriteAllBytes(files[1], drives.Meta());
                    long[] sizes = files.Select(f => new FileInfo(f).Length).ToArray();
                    string uniqueID = EventUtility.GetEventUniqueID(files, sizes);
                    var fe = new HardwareInfo("FrontEnd", Environment.MachineName, "00-11-22-33-44-55");

                    var results = new System.Collections.Generic.List<ULErrorID>();
                    Assert.Equal(NTErrorID.ERROR_NETWORK_NON, client.Init(port, new UploadUpdateInfo(false) { upFile = true }));
                    client.ManualStart("127.0.0.1", port, (object s, ref FileUploadUpdateArgs e) =>
                    {
                        var list = e as UploadUpdateArgsOfContentsListForClient;
                        if (list != null) { list.SetParamForUpload(fe, uniqueID, files, sizes, AddtoLibSrc.ADDED_BY_FM_USER, false, false); }
                        if (e is UploadUpdateResult) { results.Add(((UploadUpdateResult)e).Result); }
                    });
                    // the FE's client answers on the thread that made it
                    for (DateTime limit = DateTime.Now.AddSeconds(30); end == null && DateTime.Now < limit; Thread.Sleep(10))
                    {
                        Application.DoEvents();
                    }

                    // the listener still took the FE's connection, and the exchange ended well on both sides
                    Assert.Equal(ULErrorID.Success, end);
                    Assert.Equal(ULErrorID.Success, Assert.Single(results));
                    int entityID = Convert.ToInt32(RequestService.Sql("SELECT EContentsID AS v FROM ContentsAttr WHERE Type = 6 AND Name = 'FKey' AND Value = @p0", uniqueID));
                    ContentsDetailInfo detail = drives.WaitInLibrary(contents, entityID);
                    Assert.NotNull(detail);
                    Assert.Equal(ContentsStatus.UploadComp, detail.entity.status);
                }
            }
            finally
            {
                CreateNTClientInstance.Dispose(client);
                server.Stop();
                CreateServerInstance.Dispose(server);
                LibraryTests.Call("Lorvolin.PRIVATRA.ICV.BES.Extend.AddtoLibrary", "Stop");
                LibraryTests.Call("Lorvolin.PRIVATRA.ICV.BES.Local.AddXMLDataToDB", "Stop");
            }
        }
    }
}
