// Stand-in for DirectShow (quartz.dll's filter graph manager and video renderer) and the filters that 006
// Base/VideoConverter builds its graphs from (the ids in Base/Clsid.cs: the recorder maker's splitter and decoders, the
// Windows Media ASF writer), COM classes of Windows that are not here. Each class carries its class id as its ProgId:
// without COM, VideoConverter finds it that way (Microsoft.VisualBasic's CreateObject under Mono looks beside the
// program). It decodes and encodes nothing. Pins connect only to pins of the same kind of data (encoded or decoded
// video or audio); a running graph moves its position through the source at a fixed rate, the ASF writer copies the
// source it is connected to into its file up to that position, and the video decoder asks its OSD entries for their
// text. The video window has no window.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using Lorvolin.PRIVATRA.ICV.BES.Base;

namespace DirectShow
{
    internal static class HResult
    {
        public const int S_OK = 0, S_FALSE = 1;
        public const int E_FAIL = unchecked((int)0x80004005), E_NOTIMPL = unchecked((int)0x80004001), E_NOINTERFACE = unchecked((int)0x80004002);
        public const int E_INVALIDARG = unchecked((int)0x80070057), FileNotFound = unchecked((int)0x80070002);
        public const int VFW_E_NOT_CONNECTED = unchecked((int)0x80040209), VFW_E_ALREADY_CONNECTED = unchecked((int)0x80040204);
        public const int VFW_E_TYPE_NOT_ACCEPTED = unchecked((int)0x8004022A), VFW_E_NOT_FOUND = unchecked((int)0x80040216);
        public const int VFW_E_NOT_STOPPED = unchecked((int)0x80040224), VFW_E_WRONG_STATE = unchecked((int)0x80040227);
    }

    /// <summary>The filter graph manager: filters, connections, the run state and the position.</summary>
    [ProgId("{E436EBB3-524F-11CE-9F53-0020AF0BA770}")]
    public class FilterGraph : IFilterGraph, IMediaControl, IMediaSeeking, IVideoWindow
    {
        /// <summary>The stand-in plays a source at this rate: its duration is its size over the rate.</summary>
        internal const long SourceBytesPerSecond = 1000000;
        private const int TickMilliseconds = 50;

        private readonly List<Filter> filters = new List<Filter>();
        private readonly object sync = new object();
        private readonly Dictionary<string, object> window = new Dictionary<string, object>();
        private Timer clock;
        private DateTime runStart;
        private long runFrom, position;
        private int state;

        // ---- IFilterGraph ------------------------------------------------------------------------------------

        public int AddFilter(IBaseFilter pFilter, string pName)
        {
            Filter filter = pFilter as Filter;
            // Unlike DirectShow's graph manager, which makes up a unique name when pName is null,
            // this stub keeps the name as given, null included.
            if (filter == null || filters.Contains(filter)) return HResult.E_INVALIDARG;
            filters.Add(filter);
            return filter.JoinFilterGraph(this, pName);
        }

        public int RemoveFilter(IBaseFilter pFilter)
        {
            Filter filter = pFilter as Filter;
            if (filter == null || !filters.Remove(filter)) return HResult.VFW_E_NOT_FOUND;
            filter.Stop();
            foreach (Pin pin in filter.Pins.Where(p => p.Peer != null))
            {
                pin.Peer.Disconnect();
                pin.Disconnect();
            }
            return filter.JoinFilterGraph(null, null);
        }

        public int EnumFilters(out IEnumFilters ppEnum)
        {
            ppEnum = new FilterList(filters.Cast<IBaseFilter>());
            return HResult.S_OK;
        }

        public int FindFilterByName(string pName, out IBaseFilter ppFilter)
        {
            ppFilter = filters.FirstOrDefault(f => f.Name == pName);
            return ppFilter == null ? HResult.VFW_E_NOT_FOUND : HResult.S_OK;
        }

        public int ConnectDirect(IPin ppinOut, IPin ppinIn, AMMediaType pmt)
        {
            Pin output = ppinOut as Pin, input = ppinIn as Pin;
            if (output == null || input == null || !filters.Contains(output.Owner) || !filters.Contains(input.Owner)) return HResult.E_INVALIDARG;
            if (state != 0) return HResult.VFW_E_NOT_STOPPED;
            return output.Connect(input, pmt);
        }

        public int Reconnect(IPin ppin) { return HResult.E_NOTIMPL; }

        public int Disconnect(IPin ppin)
        {
            Pin pin = ppin as Pin;
            if (pin == null) return HResult.E_INVALIDARG;
            return state != 0 ? HResult.VFW_E_NOT_STOPPED : pin.Disconnect();
        }

        /// <summary>
        /// Gives S_OK but sets no reference clock, where DirectShow gives the graph a default
        /// clock.
        /// </summary>
        public int SetDefaultSyncSource() { return HResult.S_OK; }

        // ---- IMediaControl -----------------------------------------------------------------------------------

        /// <summary>Runs every filter and moves the position on in real time from where it stands.</summary>
        public int Run()
        {
            lock (sync)
            {
                if (state == 2) return HResult.S_OK;
                foreach (Filter filter in filters)
                {
                    int hr = filter.Run(0);
                    if (hr < 0)
                    {
                        StopFilters();
                        return hr;
                    }
                }
                state = 2;
                runStart = DateTime.UtcNow;
                runFrom = position;
                clock = new Timer(_ => Tick(), null, TickMilliseconds, TickMilliseconds);
                return HResult.S_OK;
            }
        }

        /// <summary>
        /// DirectShow pauses the graph here; this stub gives E_NOTIMPL, so its graph is only ever
        /// running or stopped.
        /// </summary>
        public int Pause() { return HResult.E_NOTIMPL; }

        public int Stop()
        {
            lock (sync)
            {
                StopClock();
                StopFilters();
                return HResult.S_OK;
            }
        }

        private void StopFilters()
        {
            foreach (Filter filter in filters) filter.Stop();
            state = 0;
        }

        private void StopClock()
        {
            if (clock != null) clock.Dispose();
            clock = null;
        }

        private void Tick()
        {
            lock (sync)
            {
                if (state != 2) return;
                position = Math.Min(Duration, runFrom + (DateTime.UtcNow - runStart).Ticks);
                foreach (Filter filter in filters) filter.Advance(position);
            }
        }

        /// <summary>The source's size over the play rate, in 100 ns units (0 without a source).</summary>
        private long Duration
        {
            get
            {
                string file = filters.OfType<Splitter>().Select(s => s.SourceFile).FirstOrDefault(f => f != null);
                // DirectShow takes the duration from the streams; here it comes from the file
                // size, so 5,000,000 bytes × 10,000,000 ÷ 1,000,000 gives 50,000,000 units, which
                // is 5 seconds.
                return file == null ? 0 : new FileInfo(file).Length * TimeSpan.TicksPerSecond / SourceBytesPerSecond;
            }
        }

        // ---- IMediaSeeking (media time only) -----------------------------------------------------------------

        public int GetCapabilities(out int pCapabilities) { pCapabilities = 0; return HResult.E_NOTIMPL; }
        /// <summary>
        /// DirectShow's graph answers this and the neighbouring seeking calls that give E_NOTIMPL
        /// here; this stub only sets and reads media time.
        /// </summary>
        public int CheckCapabilities(ref int pCapabilities) { return HResult.E_NOTIMPL; }
        public int IsFormatSupported(Guid pFormat) { return HResult.E_NOTIMPL; }
        public int QueryPreferredFormat(out Guid pFormat) { pFormat = Guid.Empty; return HResult.E_NOTIMPL; }
        public int GetTimeFormat(out Guid pFormat) { pFormat = Guid.Empty; return HResult.E_NOTIMPL; }
        public int IsUsingTimeFormat(Guid pFormat) { return HResult.E_NOTIMPL; }

        public int SetTimeFormat(Guid pFormat)
        {
            if (state != 0) return HResult.VFW_E_WRONG_STATE;
            return pFormat == TimeFormatClsid.timeFormatMediaTime ? HResult.S_OK : HResult.E_INVALIDARG;
        }

        public int GetDuration(out long pDuration)
        {
            pDuration = Duration;
            return HResult.S_OK;
        }

        /// <summary>
        /// DirectShow gives the stop position; this stub gives 0 with E_NOTIMPL.
        /// </summary>
        public int GetStopPosition(out long pStop) { pStop = 0; return HResult.E_NOTIMPL; }

        public int GetCurrentPosition(out long pCurrent)
        {
            lock (sync) pCurrent = position;
            return HResult.S_OK;
        }

        // ---- IVideoWindow (the renderer's; it keeps what is set) ---------------------------------------------

        private int Put(string name, object value)
        {
            if (!filters.OfType<VideoRenderer>().Any()) return HResult.E_NOINTERFACE;
            window[name] = value;
            return HResult.S_OK;
        }

        private int Get<T>(string name, out T value)
        {
            object stored;
            // A property that was never put reads as default(T), such as 0 or IntPtr.Zero, and not
            // as the renderer window's actual setting as in DirectShow.
            value = window.TryGetValue(name, out stored) ? (T)stored : default(T);
            return filters.OfType<VideoRenderer>().Any() ? HResult.S_OK : HResult.E_NOINTERFACE;
        }

        public int put_Caption(string caption) { return Put("Caption", caption); }
        public int get_Caption(out string caption) { return Get("Caption", out caption); }
        public int put_WindowStyle(int windowStyle) { return Put("WindowStyle", windowStyle); }
        public int get_WindowStyle(out int windowStyle) { return Get("WindowStyle", out windowStyle); }
        public int put_WindowStyleEx(int windowStyleEx) { return Put("WindowStyleEx", windowStyleEx); }
        public int get_WindowStyleEx(out int windowStyleEx) { return Get("WindowStyleEx", out windowStyleEx); }
        public int put_AutoShow(int autoShow) { return Put("AutoShow", autoShow); }
        public int get_AutoShow(out int autoShow) { return Get("AutoShow", out autoShow); }
        public int put_WindowState(int windowState) { return Put("WindowState", windowState); }
        public int get_WindowState(out int windowState) { return Get("WindowState", out windowState); }
        public int put_BackgroundPalette(int backgroundPalette) { return Put("BackgroundPalette", backgroundPalette); }
        public int get_BackgroundPalette(out int backgroundPalette) { return Get("BackgroundPalette", out backgroundPalette); }
        public int put_Visible(int visible) { return Put("Visible", visible); }
        public int get_Visible(out int visible) { return Get("Visible", out visible); }
        public int put_Left(int left) { return Put("Left", left); }
        public int get_Left(out int left) { return Get("Left", out left); }
        public int put_Width(int width) { return Put("Width", width); }
        public int get_Width(out int width) { return Get("Width", out width); }
        public int put_Top(int top) { return Put("Top", top); }
        public int get_Top(out int top) { return Get("Top", out top); }
        public int put_Height(int height) { return Put("Height", height); }
        public int get_Height(out int height) { return Get("Height", out height); }
        public int put_Owner(IntPtr owner) { return Put("Owner", owner); }
        public int get_Owner(out IntPtr owner) { return Get("Owner", out owner); }
        public int put_MessageDrain(IntPtr drain) { return Put("MessageDrain", drain); }
        public int get_MessageDrain(out IntPtr drain) { return Get("MessageDrain", out drain); }
        public int get_BorderColor(out int color) { return Get("BorderColor", out color); }
        public int put_BorderColor(int color) { return Put("BorderColor", color); }
        public int get_FullScreenMode(out int fullScreenMode) { return Get("FullScreenMode", out fullScreenMode); }
        public int put_FullScreenMode(int fullScreenMode) { return Put("FullScreenMode", fullScreenMode); }
        public int SetWindowForeground(int focus) { return Put("Foreground", focus); }

        /// <summary>There is no window to hand the message to: it is taken when a renderer is in the graph.</summary>
        public int NotifyOwnerMessage(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam) { return Put("LastOwnerMessage", msg); }
    }

    /// <summary>Hands out a list's items (IEnumPins, IEnumFilters).</summary>
    internal class Items<T>
    {
        protected readonly List<T> items;
        protected int next;

        public Items(IEnumerable<T> items) { this.items = items.ToList(); }

        public int Next(int count, T[] into, out int fetched)
        {
            fetched = Math.Max(0, Math.Min(count, items.Count - next));
            items.CopyTo(next, into, 0, fetched);
            next += fetched;
            return fetched == count ? HResult.S_OK : HResult.S_FALSE;
        }

        public int Skip(int count)
        {
            next = Math.Min(items.Count, next + count);
            return next < items.Count ? HResult.S_OK : HResult.S_FALSE;
        }

        public void Reset() { next = 0; }
    }

    internal class PinList : Items<IPin>, IEnumPins
    {
        public PinList(IEnumerable<IPin> pins) : base(pins) { }

        public void Clone(out IEnumPins ppEnum) { ppEnum = new PinList(items) { next = next }; }
    }

    internal class FilterList : Items<IBaseFilter>, IEnumFilters
    {
        public FilterList(IEnumerable<IBaseFilter> filters) : base(filters) { }

        public void Clone(out IEnumFilters ppEnum) { ppEnum = new FilterList(items) { next = next }; }
    }
}
