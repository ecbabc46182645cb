using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Extend;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.SDK;
using Xunit;
using FrontEnd = Lorvolin.PRIVATRA.ICV.FESDK.FESDK;

namespace ICV.Tests.FESDK
{
    [Collection("NETWORK")] // the UDP transport reads shared appSettings
    public class BECommunicationScanTests
    {
        /// <summary>
        /// The FE's VpuControl connects the stand-in VPU1.2 (ChangeMode out of disconnect; it stands by for the officer
        /// mode), which starts its BECommunication; the FE polls 127.0.0.1, the server's scan receiver (BERemoteScan)
        /// queues the FE and the server's FE search (BERemoteFE) answers on the FE's auto upload port, where
        /// BECommunication takes the server as its upload address. It runs inside the FE application (FrontEndActiveX).
        /// </summary>
        [Fact]
        public void FrontEndFindsTheServerByItsScanOnLocalhost()
        {
            using (var apps = new FrontEndActiveX("VPU1.2"))
            {
                var runner = apps.Create<BECommunicationScanRunner>();
                string ok = ResultCode.Success.ToString();
                Assert.Equal(new[] { ok, VpuType.Ver12.ToString(), ok, "127.0.0.1" }, runner.FindServer(apps.Fe));
            }
        }
    }

    /// <summary>The part of the test that runs inside the FE application's AppDomain.</summary>
    public class BECommunicationScanRunner : MarshalByRefObject
    {
        public string[] FindServer(FrontEndRunner fe)
        {
            Assembly icv = typeof(BEScanRecvInfo).Assembly;
            BEScanRecvInfo.Init();
            object scan = Activator.CreateInstance(icv.GetType("Lorvolin.PRIVATRA.ICV.BES.Local.BERemoteScan", true), true);
            object search = Activator.CreateInstance(icv.GetType("Lorvolin.PRIVATRA.ICV.BES.Local.BERemoteFE", true), true);
            var upload = (FileUploadUpdateHandler)Delegate.CreateDelegate(typeof(FileUploadUpdateHandler),
                icv.GetType("Lorvolin.PRIVATRA.ICV.BES.Local.BERemote", true).GetMethod("FileDownUploadHandler"));
            var result = new List<string>();
            try
            {
                // the BES's defaults: scans come in on 43212, the FE is answered on its auto upload port 11223
                scan.GetType().GetMethod("Init").Invoke(scan, new object[] { 43212, NETWORK.NetworkTestSupport.FreeUdpPort() });
                if ((BesErrorID)scan.GetType().GetMethod("Start").Invoke(scan, null) != BesErrorID.ErrorSuccess
                    || (BesErrorID)search.GetType().GetMethod("Init").Invoke(search, new object[] { 11223, 16, 100, NETWORK.NetworkTestSupport.FreeTcpPort(), 65536, 65536, upload }) != BesErrorID.ErrorSuccess
                    || (BesErrorID)search.GetType().GetMethod("Start").Invoke(search, new object[] { new List<IPAddressRange>() }) != BesErrorID.ErrorSuccess)
                {
                    return new[] { "the server did not start" };
                }

                IVpuControl vpu = fe.CreateVpuControl();
                result.Add(vpu.ChangeMode(InternalMode.OFFICER_MODE).ToString());
                result.Add(vpu.GetVpuVersion().ToString());
                result.Add(vpu.GetBECommunicationInterface().SetPollingInfo("127.0.0.1", "127.0.0.1", 30, true).ToString());
                // the address that the FE uploads to
                for (int i = 0; i < 300 && string.IsNullOrEmpty(vpu.GetBECommunicationInterface().GetUploadIPAddress()); i++)
                {
                    Thread.Sleep(100);
                }
                result.Add(vpu.GetBECommunicationInterface().GetUploadIPAddress());
                return result.ToArray();
            }
            catch (Exception ex)
            {
                result.Add(ex.ToString());
                return result.ToArray();
            }
            finally
            {
                FrontEnd.DisposeObject();
                search.GetType().GetMethod("Stop").Invoke(search, null);
                scan.GetType().GetMethod("Stop").Invoke(scan, null);
            }
        }
    }
}
