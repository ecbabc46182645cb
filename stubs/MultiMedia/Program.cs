// Stand-in for MultiMedia.exe, the outside conversion process that 014's MultiMediaExeInvoker starts as
// ".\MultiMedia.exe <host> <port>" and drives over WCF net.tcp (net.tcp://host:port/ICV_Multimedia,
// contract MultimediaContract.IMultimedia with the IMultimediaCallback duplex callback). There is no
// converter here: StartConversion copies the requested source files into the destination folder,
// reporting each saved file and the progress through the callback; ExitService ends the process.
using System;
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;
using System.Threading;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.MultimediaContract;

namespace MultiMedia
{
    /// <summary>
    /// Hosts one shared service object on net.tcp at the host and port given as the two arguments,
    /// and Main blocks until ExitService sets the Exit event. The video and audio requests queue
    /// source files, while the other settings calls return Normal without using their arguments.
    /// StartConversion hands the queue to a background thread that copies each file into the
    /// destination folder. It reports each saved path and the percent done through the callback
    /// that SetCallbackChannel stored, so that call has to come first. StopConversion or
    /// ExitService stops the copy before the next file, and a missing file or an IO failure ends it
    /// with an error status.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    internal class MultimediaService : IMultimedia
    {
        internal readonly ManualResetEvent Exit = new ManualResetEvent(false);

        private IMultimediaCallback callback;
        private readonly List<SourceFileInf> sources = new List<SourceFileInf>();
        private volatile bool stop;

        public void SetCallbackChannel(int timeout)
        {
            this.callback = OperationContext.Current.GetCallbackChannel<IMultimediaCallback>();
        }

        public MmErrorID ExitService()
        {
            this.stop = true;
            this.Exit.Set();
            return MmErrorID.Normal;
        }

        public MmErrorID SetConversionRequestVideo(SourceFileInf[] srcArray, int chVideo)
        {
            return this.AddSources(srcArray);
        }

        public MmErrorID SetConversionRequestAudio(SourceFileInf[] srcArray, int chAudio)
        {
            return this.AddSources(srcArray);
        }

        public MmErrorID SetConversionRequestMeta(string[] metaArray, OsdInf osdOutput) { return MmErrorID.Normal; }

        public MmErrorID SetConversionRange(string start, string end) { return MmErrorID.Normal; }

        public MmErrorID SetVttOsdPosition(OSDPosition strPos, int position, int line) { return MmErrorID.Normal; }

        public MmErrorID SetTranscodeAudioMode(AudioMode mode) { return MmErrorID.Normal; }

        public MmErrorID SetCorrectDistortionMode(long mode) { return MmErrorID.Normal; }

        public MmErrorID SetStabilizationMode(long mode) { return MmErrorID.Normal; }

        public MmErrorID DistortionAdjust(long x, long y) { return MmErrorID.Normal; }

        public MmErrorID SetCorrectDistortionParam(long zoom_r, long focus_length) { return MmErrorID.Normal; }

        public MmErrorID SetRollingDegree(long degree) { return MmErrorID.Normal; }

        public MmErrorID StartConversion(ConvMode mode, string dstPath, int horizontalResolution, int verticalResolution, int splitInterval)
        {
            if (this.sources.Count == 0)
            {
                return MmErrorID.ErrorData;
            }
            this.stop = false;
            List<SourceFileInf> work = new List<SourceFileInf>(this.sources);
            this.sources.Clear();
            new Thread(() => this.Convert(mode, dstPath, work)) { IsBackground = true }.Start();
            return MmErrorID.Normal;
        }

        public MmErrorID StopConversion()
        {
            this.stop = true;
            return MmErrorID.Normal;
        }

        private MmErrorID AddSources(SourceFileInf[] srcArray)
        {
            if (srcArray == null)
            {
                return MmErrorID.Param;
            }
            this.sources.AddRange(srcArray);
            return MmErrorID.Normal;
        }

        private void Convert(ConvMode mode, string dstPath, List<SourceFileInf> work)
        {
            MmErrorID result = MmErrorID.Normal;
            SrvStatus status = SrvStatus.Normal;
            try
            {
                Directory.CreateDirectory(dstPath);
                for (int i = 0; i < work.Count; i++)
                {
                    if (this.stop)
                    {
                        result = MmErrorID.Cancel;
                        status = SrvStatus.Cancel;
                        break;
                    }
                    string src = string.IsNullOrEmpty(work[i].srcPath) ? work[i].filePass : Path.Combine(work[i].srcPath, work[i].filePass);
                    if (!File.Exists(src))
                    {
                        result = MmErrorID.ErrorFile;
                        status = SrvStatus.SystemError;
                        break;
                    }
                    string dst = Path.Combine(dstPath, Path.GetFileName(src));
                    File.Copy(src, dst, true);
                    this.callback.NotifySaveFile(dst);
                    this.Notify(mode, SrvStatus.Normal, MmErrorID.Normal, (i + 1) * 100 / work.Count, string.Empty);
                }
            }
            catch (IOException e)
            {
                result = MmErrorID.IOErrWriteFailed;
                status = SrvStatus.SystemError;
                this.Notify(mode, status, result, 0, e.Message);
                return;
            }
            if (result != MmErrorID.Normal)
            {
                this.Notify(mode, status, result, 0, string.Empty);
            }
        }

        private void Notify(ConvMode mode, SrvStatus status, MmErrorID error, int progress, string message)
        {
            this.callback.NotifyServiceStatus(new ServiceStatusInf
            {
                conversionMode = mode,
                serviceStatus = status,
                conversionStatus = new ConvStatus { errorID = error, progress = progress, subMessage = message }
            });
        }
    }

    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                return -1;
            }
            MultimediaService service = new MultimediaService();
            using (ServiceHost host = new ServiceHost(service))
            {
                host.AddServiceEndpoint(typeof(IMultimedia), new NetTcpBinding(), "net.tcp://" + args[0] + ":" + args[1] + "/ICV_Multimedia");
                host.Open();
                service.Exit.WaitOne();
                host.Close();
            }
            return 0;
        }
    }
}
