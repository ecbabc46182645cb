/*
 * Converts a source file to Windows Media output and previews it with an on-screen display, by
 * building DirectShow filter graphs in code. Conversion builds one graph, runs it, and hands its
 * seeking interface to a background watcher thread. That thread reports progress and, once the
 * position reaches the end or a stop is requested, stops and releases the graph under the shared
 * lock. The preview keeps a second graph plus the decoder's OSD control. Position, font, video
 * index and item choices are stored in fields first, then applied by ApplyOsd or, for a new video
 * index, by rebuilding the graph.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Microsoft.VisualBasic;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// 動画変換(AV→WMV/WMA)とOSDプレビュー。
    /// DirectShow のフィルタグラフを組む: スプリッタ(ソース)→ ビデオデコーダ → ASF ライタ(変換)かビデオレンダラ
    /// (OSD 表示)、スプリッタ → オーディオデコーダ → ASF ライタ。IMediaControl で動かし、変換中は IMediaSeeking の
    /// 位置から進捗を出す。OSD はビデオデコーダの IP2OSDControl に項目(SetOsdDataInfo)、位置、フォントを渡す。
    /// フリー文字列1～5 の文字は AppendString の各行、ほかの項目はデコーダが映像のメタデータから描く。
    /// </summary>
    public class VideoConverter : IVideoConverter
    {
        /// <summary>進捗を見る間隔(ms)</summary>
        private const int WatchInterval = 200;
        /// <summary>OSD 領域の縁(ピクセル)</summary>
        private const int OsdMargin = 8;
        /// <summary>大きさの分からない変換の OSD 領域(NTSC の画面)</summary>
        private const int DefaultWidth = 720, DefaultHeight = 480;

        /// <summary>変換モードごとの Windows Media プロファイル</summary>
        private static readonly Dictionary<ConvertMode, Guid> Profiles = new Dictionary<ConvertMode, Guid>
        {
            { ConvertMode.wmvMode, WMClsid.WMProfile_V80_700NTSCVideo },
            { ConvertMode.wmaMode_32K, WMClsid.WMProfile_V80_32StereoAudio },
            { ConvertMode.wmaMode_48K, WMClsid.WMProfile_V80_48StereoAudio },
            { ConvertMode.wmaMode_64K, WMClsid.WMProfile_V80_64StereoAudio },
            { ConvertMode.wmaMode_96K, WMClsid.WMProfile_V80_96StereoAudio },
            { ConvertMode.wmaMode_128K, WMClsid.WMProfile_V80_128StereoAudio },
        };

        /// <summary>
        /// Shared by StartConvertFromAvToWMV and the watcher's cleanup, so convertGraph and
        /// IsActive change together and a new conversion cannot start while the old graph is still
        /// being released.
        /// </summary>
        private readonly object sync = new object();
        /// <summary>OSD 項目ごとの状態(領域と文字はネイティブメモリに置き、コールバックに渡す)</summary>
        private readonly OSDDataDetailInfoEx[] osdTable = new OSDDataDetailInfoEx[(int)OSDTag.NUM];
        /// <summary>
        /// The table entries and this field both hold the delegate, which keeps it reachable for as
        /// long as the native filter may call back through it.
        /// </summary>
        private readonly OSDCALLBACK osdCallback;

        /// <summary>
        /// Owned by the watcher once conversion starts; the watcher releases it and sets it back to
        /// null when it finishes.
        /// </summary>
        private IFilterGraph convertGraph;
        private Thread watcher;
        /// <summary>
        /// Volatile because StopConvert sets it on the caller's thread while the watcher thread
        /// reads it after each sleep.
        /// </summary>
        private volatile bool stopRequested;

        private IFilterGraph osdGraph;
        private IP2OSDControl osdControl;
        private OSDInfoWH osdInfo;
        private OSDPosition osdPosition;
        private int fontNo;
        private int videoSelect;
        /// <summary>
        /// Starts empty, so until AppendString is set every free-string item shows an empty string.
        /// </summary>
        private string[] freeStrings = new string[0];

        public VideoConverter()
        {
            // Every table entry gets the same callback; each item's own text reaches it as the
            // genval pointer passed to SetOSD.
            osdCallback = OsdText;
            for (int i = 0; i < osdTable.Length; i++)
            {
                osdTable[i].tag = (OSDTag)i;
                osdTable[i].tagString = ((OSDTag)i).ToString();
                osdTable[i].cbfnc = osdCallback;
                // One native RECT per tag, reused on every redraw and freed only in Dispose;
                // intptrString stays zero until SetOsdString first runs.
                osdTable[i].intptrRect = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RECT)));
            }
        }

        public bool IsActive { get; private set; }

        public int Progress { get; private set; }

        /// <summary>
        /// OSD のフリー文字列(1 行ずつ Field1～Field5)
        /// </summary>
        public string AppendString
        {
            // Splits on both CRLF and LF. For example, "A\r\nB" gives two lines, and a null value
            // gives one empty line.
            set { freeStrings = (value ?? string.Empty).Split(new[] { "\r\n", "\n" }, StringSplitOptions.None); }
        }

        #region 変換

        /// <summary>
        /// グラフを組んで変換を始める。進捗は終わり(または StopConvert)まで working に出す。
        /// </summary>
        public BesErrorID StartConvertFromAvToWMV(WMVInfo info, ManagerWorkingProgressHandler working)
        {
            lock (sync)
            {
                // Only one conversion at a time; IsActive stays true until the watcher has
                // released its graph.
                if (IsActive)
                {
                    return BesErrorID.ErrorGenericBusy;
                }
                // The mode must be a key of Profiles, so osdShow is rejected here because it has
                // no profile.
                if (info == null || !Profiles.ContainsKey(info.mode) || string.IsNullOrEmpty(info.info.srcPath) || !File.Exists(info.info.srcPath) || string.IsNullOrEmpty(info.info.dstPath))
                {
                    return BesErrorID.ErrorGenericParam;
                }
                IMediaSeeking seeking;
                long duration;
                try
                {
                    IP2OSDControl osd;
                    convertGraph = BuildGraph(info.info.srcPath, info.mode, info.info.dstPath, out osd);
                    // Width and height 0 make ApplyOsd fall back to the 720x480 default area. If
                    // the decoder has no OSD control, this step is skipped.
                    Require(osd == null || ApplyOsd(osd, info.info.osdpos, 0, 0), "OSD");
                    seeking = (IMediaSeeking)convertGraph;
                    // Media time is in 100-nanosecond units; duration and the watcher's positions
                    // both use it.
                    Check(seeking.SetTimeFormat(TimeFormatClsid.timeFormatMediaTime), "SetTimeFormat");
                    Check(seeking.GetDuration(out duration), "GetDuration");
                    Check(((IMediaControl)convertGraph).Run(), "Run");
                }
                catch (Exception e)
                {
                    BesOutputLog.OutputError(e.Message);
                    // Releases whatever part of the graph was built, so nothing stays allocated
                    // when the call fails.
                    ReleaseGraph(ref convertGraph);
                    return BesErrorID.ErrorGenericCreate;
                }
                // These are set only after Run has succeeded, so a failed start leaves the
                // converter idle.
                IsActive = true;
                Progress = 0;
                stopRequested = false;
                // Background thread, so a running watcher does not keep the process alive on exit.
                watcher = new Thread(() => Watch(seeking, duration, working)) { IsBackground = true, Name = "VideoConverter" };
                watcher.Start();
                return BesErrorID.ErrorSuccess;
            }
        }

        /// <summary>
        /// 位置が終わりに着く(または停止する)まで進捗を出し、グラフを止めて出力を閉じる。長さ 0 のソースは 1 度 100 を出して終わる。
        /// </summary>
        private void Watch(IMediaSeeking seeking, long duration, ManagerWorkingProgressHandler working)
        {
            long position = 0;
            try
            {
                do
                {
                    Thread.Sleep(WatchInterval);
                    Check(seeking.GetCurrentPosition(out position), "GetCurrentPosition");
                    // Example: position 3,000,000 of duration 12,000,000 gives 300,000,000 /
                    // 12,000,000 = 25. Min keeps a position past the end at 100.
                    Progress = duration > 0 ? (int)(Math.Min(position, duration) * 100 / duration) : 100;
                    if (working != null)
                    {
                        working(this, new ManagerProgressArgs { Type = ManagerProgressArgs.ProgressType.Working, Progress = Progress });
                    }
                }
                while (!stopRequested && position < duration);
            }
            catch (Exception e)
            {
                BesOutputLog.OutputError(e.Message);
            }
            finally
            {
                // Cleanup runs even after a COM error, so IsActive always returns to false and the
                // graph is released.
                lock (sync)
                {
                    ((IMediaControl)convertGraph).Stop();
                    ReleaseGraph(ref convertGraph);
                    IsActive = false;
                }
            }
        }

        /// <summary>
        /// 変換を止め、グラフが止まるまで待つ(進捗ハンドラの中からは止めるだけ)
        /// </summary>
        public BesErrorID StopConvert()
        {
            // Copied to a local so the checks and Join all use the same thread object.
            Thread thread = watcher;
            if (thread == null)
            {
                return BesErrorID.ErrorSuccess;
            }
            stopRequested = true;
            if (thread != Thread.CurrentThread)
            {
                // A thread joining itself would never return, so Join is skipped when called from
                // the watcher, for example from the progress handler.
                thread.Join();
            }
            return BesErrorID.ErrorSuccess;
        }

        #endregion

        #region OSD

        public BesErrorID StartOSD(OSDInfo info)
        {
            // Only the path, meta path and window are copied; width and height stay 0, so ApplyOsd
            // uses the default 720x480 area.
            return StartOSDWH(new OSDInfoWH { srcPath = info.srcPath, metaPath = info.metaPath, wnd = info.wnd });
        }

        /// <summary>
        /// OSD 付きの映像をレンダラで再生する
        /// </summary>
        public BesErrorID StartOSDWH(OSDInfoWH info)
        {
            if (string.IsNullOrEmpty(info.srcPath) || !File.Exists(info.srcPath))
            {
                return BesErrorID.ErrorGenericParam;
            }
            // Any graph already shown is released first, so at most one preview graph exists.
            StopOSD();
            // Kept so ChangeVideo and UpdateOsd can rebuild or redraw with the same source and
            // size.
            osdInfo = info;
            return ShowOsd();
        }

        private BesErrorID ShowOsd()
        {
            try
            {
                // Uses the fields set earlier: videoSelect picks the video output, and osdPosition
                // and fontNo are read by ApplyOsd.
                osdGraph = BuildGraph(osdInfo.srcPath, ConvertMode.osdShow, null, out osdControl);
                Require(osdControl == null || ApplyOsd(osdControl, osdPosition, osdInfo.width, osdInfo.height), "OSD");
                Check(((IMediaControl)osdGraph).Run(), "Run");
                return BesErrorID.ErrorSuccess;
            }
            catch (Exception e)
            {
                BesOutputLog.OutputError(e.Message);
                // Clears the partly built graph and OSD control, so later UpdateOsd calls report
                // standby instead of using them.
                StopOSD();
                return BesErrorID.ErrorGenericCreate;
            }
        }

        public BesErrorID StopOSD()
        {
            if (osdGraph != null)
            {
                ((IMediaControl)osdGraph).Stop();
                ReleaseGraph(ref osdGraph);
            }
            osdControl = null;
            // Returns success even when no preview was shown.
            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// 表示する OSD 項目を決め、表示中なら描き直す
        /// </summary>
        public BesErrorID SetOsdDataInfo(List<OSDDataInfo> osddatalist)
        {
            if (osddatalist == null)
            {
                return BesErrorID.ErrorOutputSettingOSDData;
            }
            for (int i = 0; i < osdTable.Length; i++)
            {
                // Only tags matter: duplicates change nothing, and an empty list turns every item
                // off.
                osdTable[i].osdUsed = osddatalist.Exists(d => d.tag == osdTable[i].tag);
            }
            // Redraws only when a preview graph exists; otherwise the choice is kept for the next
            // ShowOsd.
            return UpdateOsd(osdGraph != null);
        }

        public BesErrorID SetOsdFontInfo(int fontNo, bool updateView)
        {
            // Stored even when no redraw happens; a negative or out-of-table number fails later in
            // ApplyOsd.
            this.fontNo = fontNo;
            return UpdateOsd(updateView);
        }

        public BesErrorID SetOsdPosition(OSDPosition pos, bool updateView)
        {
            osdPosition = pos;
            return UpdateOsd(updateView);
        }

        /// <summary>
        /// 映像(select 番目)を切り替える。表示中なら組み直す。
        /// </summary>
        public BesErrorID ChangeVideo(int select, bool updateView)
        {
            videoSelect = select;
            // Needs a rebuild because videoSelect is read only when BuildGraph connects the
            // splitter to the decoder.
            return UpdateOsd(updateView, true);
        }

        /// <summary>
        /// 表示中なら OSD を描き直す(rebuild: グラフを組み直す)
        /// </summary>
        private BesErrorID UpdateOsd(bool updateView, bool rebuild = false)
        {
            if (!updateView)
            {
                return BesErrorID.ErrorSuccess;
            }
            if (osdGraph == null)
            {
                // updateView was requested but nothing is shown, so the caller is told the preview
                // is in standby.
                return BesErrorID.ErrorGenericStandby;
            }
            if (rebuild)
            {
                StopOSD();
                return ShowOsd();
            }
            return osdControl != null && ApplyOsd(osdControl, osdPosition, osdInfo.width, osdInfo.height) ? BesErrorID.ErrorSuccess : BesErrorID.ErrorOutputSettingOSDData;
        }

        /// <summary>
        /// OSD のフォント(GetFonts のフォント表の fontNo 番目。表は高さ 0 の項目で終わる)を選び、使う項目を 1 行ずつ置く。
        /// AUTO は空の領域を渡し、置き場所をフィルタに任せる。
        /// </summary>
        private bool ApplyOsd(IP2OSDControl osd, OSDPosition position, int width, int height)
        {
            IntPtr fonts;
            if (fontNo < 0 || osd.GetFonts(out fonts) < 0 || fonts == IntPtr.Zero)
            {
                return false;
            }
            int size = Marshal.SizeOf(typeof(P2FontInf));
            // Checks entries 0 through fontNo. For fontNo 2, a zero height in entry 0, 1 or 2
            // means the table ends before the chosen font.
            for (int i = 0; i <= fontNo; i++)
            {
                if (Marshal.PtrToStructure<P2FontInf>(fonts + i * size).Height == 0)
                {
                    return false;   // フォント表の終わり
                }
            }
            IntPtr font = fonts + fontNo * size;
            if (osd.SetFonts(font) < 0)
            {
                return false;
            }
            int lineHeight = Marshal.PtrToStructure<P2FontInf>(font).Height;
            width = width > 0 ? width : DefaultWidth;
            height = height > 0 ? height : DefaultHeight;

            // Count of shown items, used to stack lines from the bottom edge.
            int lines = Array.FindAll(osdTable, o => o.osdUsed).Length;
            int line = 0;
            for (int i = 0; i < osdTable.Length; i++)
            {
                // Every tag is deleted first, so items switched off since the last call disappear
                // and used items are set again from scratch.
                osd.DelOSD(osdTable[i].tagString);
                if (!osdTable[i].osdUsed)
                {
                    continue;
                }
                // Lower placement stacks up from the bottom edge. Example: height 480, lineHeight
                // 20, three lines gives tops 412, 432 and 452, so the last line ends at 472, the
                // margin above 480.
                int top = position == OSDPosition.L_Upper ? OsdMargin + line * lineHeight : height - OsdMargin - (lines - line) * lineHeight;
                // The right edge is width minus the margin, so with the default 720 a line spans
                // from 8 to 712.
                RECT region = position == OSDPosition.AUTO ? new RECT() : new RECT { left = OsdMargin, top = top, right = width - OsdMargin, bottom = top + lineHeight };
                line++;
                Marshal.StructureToPtr(region, osdTable[i].intptrRect, false);
                // Tags up to Field5 take the AppendString line at the same index, or an empty
                // string when there are fewer lines; other tags get an empty string and are drawn
                // from the metadata.
                SetOsdString(ref osdTable[i], i <= (int)OSDTag.Field5 && i < freeStrings.Length ? freeStrings[i] : string.Empty);
                // The native rectangle and string pointers must stay valid after this call, which
                // is why they live in the table and not in locals.
                if (osd.SetOSD(ref region, osdTable[i].tagString, osdTable[i].cbfnc, osdTable[i].intptrString, osdTable[i].intptrRect) < 0)
                {
                    return false;
                }
            }
            return true;
        }

        private static void SetOsdString(ref OSDDataDetailInfoEx entry, string text)
        {
            // The previous string is freed before replacing it, so each entry owns at most one
            // native string.
            if (entry.intptrString != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(entry.intptrString);
            }
            // StringToHGlobalAnsi returns a zero pointer for null, which Dispose relies on to free
            // the string and leave the entry empty.
            entry.intptrString = Marshal.StringToHGlobalAnsi(text);
        }

        /// <summary>
        /// OSD フィルタが項目の文字を取りに来る: genval はその項目の文字
        /// </summary>
        private static int OsdText(StringBuilder val, IntPtr genval, IntPtr region)
        {
            if (genval != IntPtr.Zero)
            {
                // With a zero pointer nothing is appended, and the item draws an empty string.
                val.Append(Marshal.PtrToStringAnsi(genval));
            }
            return 0;
        }

        /// <summary>
        /// オーナーウィンドウのメッセージを OSD 表示のビデオウィンドウに渡す
        /// </summary>
        public void NotifyOwnerMessage(int hwnd, int uMsg, int wParam, int lParam)
        {
            // The filter graph manager exposes IVideoWindow, so this works only while a preview
            // graph exists and does nothing otherwise.
            IVideoWindow window = osdGraph as IVideoWindow;
            if (window != null)
            {
                window.NotifyOwnerMessage((IntPtr)hwnd, uMsg, (IntPtr)wParam, (IntPtr)lParam);
            }
        }

        #endregion

        #region グラフ

        /// <summary>
        /// srcPath から mode のグラフを組む(osdShow: 映像をレンダラへ、WMA: 音声を dstPath へ、WMV: 両方を dstPath へ)。
        /// 映像はスプリッタの videoSelect 番目の映像出力。osd はビデオデコーダの OSD(なければ null)。
        /// </summary>
        private IFilterGraph BuildGraph(string srcPath, ConvertMode mode, string dstPath, out IP2OSDControl osd)
        {
            osd = null;
            // The graph is created outside the try; a failure to create it throws without anything
            // to release.
            IFilterGraph graph = (IFilterGraph)CreateObject(Clsid.filterGraphManager);
            try
            {
                IBaseFilter source = AddFilter(graph, Clsid.splitterGUID, "Splitter");
                Check(((IFileSourceFilter)source).Load(srcPath, null), "Load " + srcPath);
                IBaseFilter sink = null;
                if (mode != ConvertMode.osdShow)
                {
                    sink = AddFilter(graph, Clsid.asfWriterGUID, "ASF Writer");
                    // The writer gets its file name and profile before any pin is connected to it,
                    // since the profile determines which input pins it offers.
                    Check(((IFileSinkFilter)sink).SetFileName(dstPath, null), "SetFileName " + dstPath);
                    Check(((IConfigAsfWriter)sink).ConfigureFilterUsingProfileGuid(Profiles[mode]), "ConfigureFilterUsingProfileGuid");
                }
                if (mode == ConvertMode.wmvMode || mode == ConvertMode.osdShow)
                {
                    IBaseFilter video = AddFilter(graph, Clsid.videoDecoderGUID, "Video Decoder");
                    // videoSelect is used as the skip count, so 0 takes the first video output the
                    // decoder accepts.
                    Require(Connect(graph, source, video, videoSelect), "No video " + videoSelect);
                    if (sink == null)
                    {
                        AddRenderer(graph, video);
                    }
                    else
                    {
                        Require(Connect(graph, video, sink, 0), "Video to the writer");
                    }
                    // Null when the decoder does not expose the OSD control; callers then skip
                    // ApplyOsd.
                    osd = video as IP2OSDControl;
                }
                if (sink != null)
                {
                    IBaseFilter audio = AddFilter(graph, Clsid.audioDecoderGUID, "Audio Decoder");
                    // The second connection is tried only if the first succeeded.
                    bool hasAudio = Connect(graph, source, audio, 0) && Connect(graph, audio, sink, 0);
                    // WMV output may lack audio, but a WMA mode fails when no audio path could be
                    // connected.
                    Require(hasAudio || mode == ConvertMode.wmvMode, "No audio");
                }
                return graph;
            }
            catch
            {
                // Partly built graphs are released before the error is passed on, so callers get
                // no graph on failure.
                ReleaseGraph(ref graph);
                throw;
            }
        }

        /// <summary>
        /// 新しいものから順に、作れて映像を受け付けるビデオレンダラを使う
        /// </summary>
        private static void AddRenderer(IFilterGraph graph, IBaseFilter video)
        {
            foreach (Guid clsid in new[] { Clsid.vRenderer9GUID, Clsid.vRenderer7GUID, Clsid.vRendererGUID })
            {
                IBaseFilter renderer;
                try
                {
                    // A renderer that cannot be created is skipped, and the next class ID is
                    // tried.
                    renderer = AddFilter(graph, clsid, "Video Renderer");
                }
                catch (Exception)
                {
                    continue;
                }
                if (Connect(graph, video, renderer, 0))
                {
                    return;
                }
                // A renderer that would not connect is removed and released before the next one is
                // tried.
                graph.RemoveFilter(renderer);
                Release(renderer);
            }
            // Reached only when no candidate both was created and connected; this throws.
            Require(false, "No video renderer");
        }

        private static IBaseFilter AddFilter(IFilterGraph graph, Guid clsid, string name)
        {
            IBaseFilter filter = (IBaseFilter)CreateObject(clsid);
            // A failed AddFilter throws, and the created filter is left to the caller's graph
            // release.
            Check(graph.AddFilter(filter, name), "AddFilter " + name);
            return filter;
        }

        /// <summary>
        /// DirectShow のクラスIDのオブジェクトを作る。COM のない所(Mono)では、そのIDを ProgId に持つクラスを
        /// プログラムのそばから作る(Microsoft.VisualBasic の CreateObject)。
        /// </summary>
        private static object CreateObject(Guid clsid)
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                return Activator.CreateInstance(Type.GetTypeFromCLSID(clsid, true));
            }
            // Format "B" gives the GUID in braces, the form used as the ProgId here.
            return Interaction.CreateObject(clsid.ToString("B"));
        }

        /// <summary>
        /// from の空いた出力ピンを to の空いた入力ピンにつなぐ。受け付けられる出力のうち skip 番目を使う。
        /// </summary>
        private static bool Connect(IFilterGraph graph, IBaseFilter from, IBaseFilter to, int skip)
        {
            foreach (IPin output in FreePins(from, PinDirection.Output))
            {
                foreach (IPin input in FreePins(to, PinDirection.Input))
                {
                    // Pairs that will not connect are skipped; the next input pin is tried for the
                    // same output.
                    if (graph.ConnectDirect(output, input, null) < 0)
                    {
                        continue;
                    }
                    // Example: with skip 1, the first working pair is disconnected on both ends
                    // and the search moves to the next output pin; the second working pair is
                    // kept.
                    if (skip-- == 0)
                    {
                        return true;
                    }
                    graph.Disconnect(output);
                    graph.Disconnect(input);
                    // Input pins are listed again for the next output, so the pin just freed can
                    // be used again.
                    break;
                }
            }
            return false;
        }

        private static List<IPin> FreePins(IBaseFilter filter, PinDirection direction)
        {
            List<IPin> list = new List<IPin>();
            IEnumPins pins;
            Check(filter.EnumPins(out pins), "EnumPins");
            IPin[] pin = new IPin[1];
            int fetched;
            while (pins.Next(1, pin, out fetched) == 0 && fetched == 1)
            {
                PinDirection pinDirection;
                IPin peer;
                // ConnectedTo failing marks the pin as unconnected, so only free pins of the
                // requested direction are listed.
                if (pin[0].QueryDirection(out pinDirection) == 0 && pinDirection == direction && pin[0].ConnectedTo(out peer) < 0)
                {
                    list.Add(pin[0]);
                }
            }
            return list;
        }

        private static void ReleaseGraph(ref IFilterGraph graph)
        {
            if (graph == null)
            {
                return;
            }
            IEnumFilters filters;
            if (graph.EnumFilters(out filters) == 0)
            {
                // Filters are collected first so that removing them does not change the set the
                // enumerator is walking.
                List<IBaseFilter> list = new List<IBaseFilter>();
                IBaseFilter[] filter = new IBaseFilter[1];
                int fetched;
                while (filters.Next(1, filter, out fetched) == 0 && fetched == 1)
                {
                    list.Add(filter[0]);
                }
                foreach (IBaseFilter f in list)
                {
                    graph.RemoveFilter(f);
                    Release(f);
                }
            }
            // The ref parameter is cleared, so a second call on the same field does nothing.
            Release(graph);
            graph = null;
        }

        private static void Release(object o)
        {
            // Objects created without COM are skipped, since ReleaseComObject throws for non-COM
            // objects.
            if (Marshal.IsComObject(o))
            {
                Marshal.ReleaseComObject(o);
            }
        }

        private static void Check(int hr, string what)
        {
            // A negative HRESULT means failure; it is turned into an exception carrying the step
            // name and the code.
            if (hr < 0)
            {
                throw new COMException(what, hr);
            }
        }

        private static void Require(bool ok, string what)
        {
            // A false condition becomes the generic E_FAIL code, so every failure surfaces as a
            // COMException.
            Check(ok ? 0 : unchecked((int)0x80004005), what);
        }

        #endregion

        public void Dispose()
        {
            // Conversion is stopped and joined first, then the preview is stopped, so no graph can
            // still read the native OSD memory when it is freed below.
            StopConvert();
            StopOSD();
            for (int i = 0; i < osdTable.Length; i++)
            {
                Marshal.FreeHGlobal(osdTable[i].intptrRect);
                osdTable[i].intptrRect = IntPtr.Zero;
                // Passing null frees the item's string and leaves a zero pointer, so calling
                // Dispose twice frees nothing twice.
                SetOsdString(ref osdTable[i], null);
            }
        }
    }
}
