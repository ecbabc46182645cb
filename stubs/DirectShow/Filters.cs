// Stand-ins for the DirectShow filters that 006 Base/VideoConverter puts in its graphs (see FilterGraph.cs): a pin
// takes a peer of the same kind of data, and the data reaching a filter comes from the source file found upstream.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using Lorvolin.PRIVATRA.ICV.BES.Base;

namespace DirectShow
{
    /// <summary>A pin: its filter, its direction, the kind of data it carries and its peer.</summary>
    public class Pin : IPin
    {
        internal readonly Filter Owner;
        internal readonly PinDirection Direction;
        internal readonly string Kind;
        internal Pin Peer;

        internal Pin(Filter owner, PinDirection direction, string kind)
        {
            Owner = owner;
            Direction = direction;
            Kind = kind;
        }

        public int Connect(IPin pReceivePin, AMMediaType pmt)
        {
            Pin input = pReceivePin as Pin;
            if (Direction != PinDirection.Output || input == null || input.Direction != PinDirection.Input) return HResult.E_INVALIDARG;
            if (Peer != null || input.Peer != null) return HResult.VFW_E_ALREADY_CONNECTED;
            int hr = input.ReceiveConnection(this, pmt);
            if (hr >= 0) Peer = input;
            return hr;
        }

        public int ReceiveConnection(IPin pConnector, AMMediaType pmt)
        {
            Pin output = pConnector as Pin;
            // Only the kind is compared and pmt is ignored, both here and in Connect; DirectShow
            // pins negotiate and check the media type.
            if (output == null || output.Kind != Kind) return HResult.VFW_E_TYPE_NOT_ACCEPTED;
            Peer = output;
            return HResult.S_OK;
        }

        public int Disconnect()
        {
            if (Peer == null) return HResult.S_FALSE;
            Peer = null;
            return HResult.S_OK;
        }

        public int ConnectedTo(out IPin ppPin)
        {
            ppPin = Peer;
            return Peer == null ? HResult.VFW_E_NOT_CONNECTED : HResult.S_OK;
        }

        /// <summary>
        /// A connected pin gives E_NOTIMPL here, where DirectShow copies out the connection's media
        /// type.
        /// </summary>
        public int ConnectionMediaType(AMMediaType pmt) { return Peer == null ? HResult.VFW_E_NOT_CONNECTED : HResult.E_NOTIMPL; }

        /// <summary>
        /// DirectShow fills a PIN_INFO; this stub writes nothing.
        /// </summary>
        public int QueryPinInfo(IntPtr pInfo) { return HResult.E_NOTIMPL; }

        public int QueryDirection(out PinDirection pPinDir)
        {
            pPinDir = Direction;
            return HResult.S_OK;
        }
    }

    /// <summary>A filter: its pins, graph, name and state (0 stopped, 2 running).</summary>
    public abstract class Filter : IBaseFilter
    {
        internal readonly List<Pin> Pins = new List<Pin>();
        internal string Name;
        private IFilterGraph graph;
        protected int State;

        protected void AddPin(PinDirection direction, string kind) { Pins.Add(new Pin(this, direction, kind)); }

        public int GetClassID(out Guid pClassID)
        {
            // DirectShow filters return their class id; this stub gives Guid.Empty with E_NOTIMPL.
            pClassID = Guid.Empty;
            return HResult.E_NOTIMPL;
        }

        public virtual int Stop()
        {
            State = 0;
            return HResult.S_OK;
        }

        /// <summary>
        /// DirectShow filters can be paused; here Pause gives E_NOTIMPL and leaves the state as it
        /// was.
        /// </summary>
        public int Pause() { return HResult.E_NOTIMPL; }

        public virtual int Run(long tStart)
        {
            State = 2;
            return HResult.S_OK;
        }

        public int GetState(int dwMilliSecsTimeout, out int filtState)
        {
            filtState = State;
            return HResult.S_OK;
        }

        /// <summary>
        /// No reference clock is kept, unlike DirectShow filters, which take the graph's clock here
        /// and hand it back from GetSyncSource.
        /// </summary>
        public int SetSyncSource(IReferenceClock pClock) { return HResult.E_NOTIMPL; }

        public int GetSyncSource(out IReferenceClock pClock)
        {
            pClock = null;
            return HResult.E_NOTIMPL;
        }

        public int EnumPins(out IEnumPins ppEnum)
        {
            ppEnum = new PinList(Pins.Cast<IPin>());
            return HResult.S_OK;
        }

        public int FindPin(string Id, out IPin ppPin)
        {
            // DirectShow looks the pin up by its id; here every lookup fails with a null pin.
            ppPin = null;
            return HResult.E_NOTIMPL;
        }

        public int QueryFilterInfo(out FilterInfo pInfo)
        {
            pInfo = new FilterInfo { achName = Name, pGraph = graph };
            return HResult.S_OK;
        }

        public int JoinFilterGraph(IFilterGraph pGraph, string pName)
        {
            graph = pGraph;
            Name = pName;
            return HResult.S_OK;
        }

        public int QueryVendorInfo(out string pVendorInfo)
        {
            pVendorInfo = null;
            return HResult.E_NOTIMPL;
        }

        /// <summary>The file the data reaching this filter comes from: upstream through its connected inputs.</summary>
        internal virtual string SourceFile
        {
            get { return Pins.Where(p => p.Direction == PinDirection.Input && p.Peer != null).Select(p => p.Peer.Owner.SourceFile).FirstOrDefault(f => f != null); }
        }

        /// <summary>The running graph's position has moved on (100 ns units).</summary>
        internal virtual void Advance(long position) { }
    }

    /// <summary>The recorder maker's splitter: reads an AV file and gives its encoded video and audio.</summary>
    [ProgId("{6A93635B-3385-427c-A145-EDF4F1BE30C3}")]
    public class Splitter : Filter, IFileSourceFilter
    {
        private string file;

        internal override string SourceFile { get { return file; } }

        public int Load(string pszFileName, AMMediaType pmt)
        {
            if (file != null) return HResult.E_FAIL;
            if (!File.Exists(pszFileName)) return HResult.FileNotFound;
            file = pszFileName;
            AddPin(PinDirection.Output, "EncodedVideo");
            AddPin(PinDirection.Output, "EncodedAudio");
            return HResult.S_OK;
        }
    }

    /// <summary>
    /// The recorder maker's video decoder, which draws the OSD: it keeps the entries and the font that IP2OSDControl
    /// sets, and while running asks each entry's callback for its text.
    /// </summary>
    [ProgId("{146A1DB0-BD46-4799-95DA-10A7991D960C}")]
    public class VideoDecoder : Filter, IP2OSDControl
    {
        private class Entry
        {
            public OSDCALLBACK Callback;
            public IntPtr Value, Region;
        }

        /// <summary>The fonts it has, ending with an empty one (GetFonts).</summary>
        private static readonly IntPtr Fonts = MakeFonts(new P2FontInf { Width = 8, Height = 16 }, new P2FontInf { Width = 12, Height = 24 }, new P2FontInf { Width = 16, Height = 32 });
        private readonly Dictionary<string, Entry> entries = new Dictionary<string, Entry>();
        private P2FontInf font = Marshal.PtrToStructure<P2FontInf>(Fonts);

        public VideoDecoder()
        {
            AddPin(PinDirection.Input, "EncodedVideo");
            AddPin(PinDirection.Output, "Video");
        }

        private static IntPtr MakeFonts(params P2FontInf[] fonts)
        {
            int size = Marshal.SizeOf(typeof(P2FontInf));
            IntPtr table = Marshal.AllocHGlobal(size * (fonts.Length + 1));
            for (int i = 0; i <= fonts.Length; i++)
                Marshal.StructureToPtr(i < fonts.Length ? fonts[i] : new P2FontInf(), table + i * size, false);
            return table;
        }

        public int SetOSD(ref RECT region, string tag, OSDCALLBACK cbfnc, IntPtr genval, IntPtr pregion)
        {
            if (string.IsNullOrEmpty(tag) || cbfnc == null) return HResult.E_INVALIDARG;
            lock (entries) entries[tag] = new Entry { Callback = cbfnc, Value = genval, Region = pregion };
            return HResult.S_OK;
        }

        public int DelOSD(string tag) { lock (entries) return entries.Remove(tag ?? string.Empty) ? HResult.S_OK : HResult.S_FALSE; }

        public int SetDefVal(string tag, string val) { return HResult.E_NOTIMPL; }

        public int DelDefVal(string tag) { return HResult.E_NOTIMPL; }

        public int GetFonts(out IntPtr fi)
        {
            fi = Fonts;
            return HResult.S_OK;
        }

        public int SetFonts(IntPtr fi)
        {
            if (fi == IntPtr.Zero) return HResult.E_INVALIDARG;
            P2FontInf chosen = Marshal.PtrToStructure<P2FontInf>(fi);
            if (chosen.Height <= 0) return HResult.E_INVALIDARG;
            font = chosen;
            return HResult.S_OK;
        }

        /// <summary>A frame (on the graph's timer thread): each entry's callback is asked for its text.</summary>
        internal override void Advance(long position)
        {
            Entry[] frame;
            lock (entries) frame = entries.Values.ToArray();
            foreach (Entry entry in frame) entry.Callback(new StringBuilder(256), entry.Value, entry.Region);
        }
    }

    /// <summary>The recorder maker's audio decoder.</summary>
    [ProgId("{F6330825-A18A-4b2b-8A0E-352E2B72C56E}")]
    public class AudioDecoder : Filter
    {
        public AudioDecoder()
        {
            AddPin(PinDirection.Input, "EncodedAudio");
            AddPin(PinDirection.Output, "Audio");
        }
    }

    /// <summary>The video renderer (the oldest one, present wherever DirectShow is): it shows nothing.</summary>
    [ProgId("{70E102B0-5556-11CE-97C0-00AA0055595A}")]
    public class VideoRenderer : Filter
    {
        public VideoRenderer() { AddPin(PinDirection.Input, "Video"); }
    }

    /// <summary>
    /// The Windows Media ASF writer: its profile gives it a video and an audio input (audio only for the WMClsid
    /// ...Audio profiles). Running, it copies the source it is connected to into its file, up to the graph's position
    /// at the play rate; stopping closes the file.
    /// </summary>
    [ProgId("{7C23220E-55BB-11D3-8B16-00C04FB6BD3D}")]
    public class AsfWriter : Filter, IFileSinkFilter, IConfigAsfWriter
    {
        private static readonly Guid[] AudioProfiles = typeof(WMClsid).GetFields().Where(f => f.Name.EndsWith("Audio")).Select(f => (Guid)f.GetValue(null)).ToArray();
        private string file;
        private FileStream output;
        private FileStream input;

        public int SetFileName(string pszFileName, AMMediaType pmt)
        {
            if (string.IsNullOrEmpty(pszFileName)) return HResult.E_INVALIDARG;
            file = pszFileName;
            return HResult.S_OK;
        }

        public int GetCurFile(out string ppszFileName, out AMMediaType pmt)
        {
            ppszFileName = file;
            pmt = null;
            return file == null ? HResult.E_FAIL : HResult.S_OK;
        }

        /// <summary>
        /// DirectShow's writer accepts profile ids, IWMProfile and an index mode; in this stub
        /// those calls and the profile getters give E_NOTIMPL, and only
        /// ConfigureFilterUsingProfileGuid sets the inputs.
        /// </summary>
        public int ConfigureFilterUsingProfileId(uint dwProfileId) { return HResult.E_NOTIMPL; }

        public int GetCurrentProfileId(out uint pdwProfileId)
        {
            pdwProfileId = 0;
            return HResult.E_NOTIMPL;
        }

        public int ConfigureFilterUsingProfileGuid(Guid guidProfile)
        {
            if (State != 0 || Pins.Any(p => p.Peer != null)) return HResult.VFW_E_WRONG_STATE;
            Pins.Clear();
            if (!AudioProfiles.Contains(guidProfile)) AddPin(PinDirection.Input, "Video");
            AddPin(PinDirection.Input, "Audio");
            return HResult.S_OK;
        }

        public int GetCurrentProfileGuid(out Guid pProfileGuid)
        {
            pProfileGuid = Guid.Empty;
            return HResult.E_NOTIMPL;
        }

        public int ConfigureFilterUsingProfile(IWMProfile pProfile) { return HResult.E_NOTIMPL; }

        public int GetCurrentProfile(out IWMProfile ppProfile)
        {
            ppProfile = null;
            return HResult.E_NOTIMPL;
        }

        public int SetIndexMode(bool bIndexFile) { return HResult.E_NOTIMPL; }

        public int GetIndexMode(out bool pbIndexFile)
        {
            pbIndexFile = false;
            return HResult.E_NOTIMPL;
        }

        /// <summary>Needs a file name and every input connected.</summary>
        public override int Run(long tStart)
        {
            if (State == 2) return HResult.S_OK;
            if (file == null || SourceFile == null) return HResult.E_FAIL;
            if (Pins.Count == 0 || Pins.Any(p => p.Peer == null)) return HResult.VFW_E_NOT_CONNECTED;
            if (output == null)
            {
                input = new FileStream(SourceFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                output = new FileStream(file, FileMode.Create, FileAccess.Write);
            }
            return base.Run(tStart);
        }

        internal override void Advance(long position)
        {
            if (output == null) return;
            // A position of 20,000,000 units (2 s) gives end = 20,000,000 × 1,000,000 ÷ 10,000,000
            // = 2,000,000 bytes, capped at the source length; the bytes are written unchanged
            // rather than encoded as ASF, as DirectShow's writer would do.
            long end = Math.Min(input.Length, position * FilterGraph.SourceBytesPerSecond / TimeSpan.TicksPerSecond);
            byte[] buffer = new byte[64 * 1024];
            while (input.Position < end)
            {
                int read = input.Read(buffer, 0, (int)Math.Min(buffer.Length, end - input.Position));
                if (read <= 0) break;
                output.Write(buffer, 0, read);
            }
        }

        public override int Stop()
        {
            if (output != null)
            {
                output.Dispose();
                input.Dispose();
                output = input = null;
            }
            return base.Stop();
        }
    }
}
