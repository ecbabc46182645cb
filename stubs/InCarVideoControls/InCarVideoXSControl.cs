// Stands in for the native XS player ActiveX control (InCarVideoXSClass, CLSID A1E8CC83-0670-402D-
// A6A2-C6C2B08BD853), which needs COM and its Windows decoder. AxInCarVideoXS attaches it where no
// ActiveX object exists. It keeps what the calls set (the play instances, their play lists and time
// ranges, play state, position and speed, and the settings) and raises _DInCarVideoXSEvents to the
// sinks handed to Advise: the files read when play starts, then a frame and a time each step while an
// instance plays, paced by a Windows Forms timer on the host's thread. Times are strings
// "yyyy/MM/dd HH:mm:ss:fff", except the play position and snapshot time that PlayTime and
// GetSnapShotTime give, "yyyy/MM/dd HH:mm:ss" (their frame number gives the rest); an MP4 jump or play
// time may also be, and an MP4 time notice is, the time elapsed from the start of the play list,
// "hh:mm:ss.fff". Instance ID 0
// (or below) names all play modules, which play in step.
// It decodes no video: a snapshot or thumbnail is a blank image of the frame at the position asked.
// It reaches no VPU or camera itself: streams, VPU files (Fs*), uploads, the handle EV sessions (Ev*Ex)
// and their device authentication report failure. Its VPU event object (GetVpuEv) reaches the
// stand-in recorder of VpuEvControls.cs, whose device authentication gives the challenge and refuses
// every answer.
namespace InCarVideoControls
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using InCarVideoXSLib;

    public class InCarVideoXSControl : _DInCarVideoXS
    {
        private const string TimeFormat = "yyyy/MM/dd HH:mm:ss:fff";
        private const string PositionFormat = "yyyy/MM/dd HH:mm:ss";
        /// <summary>Frames per second of the play timeline (frame steps).</summary>
        private const int FrameRate = 30;

        /// <summary>One play module: its play list (file number to path and start time) and play state.</summary>
        private class Instance
        {
            public readonly SortedDictionary<int, KeyValuePair<string, DateTime>> PlayList = new SortedDictionary<int, KeyValuePair<string, DateTime>>();
            public bool Mp4;
            /// <summary>Whether the files of the play list were read (reported once, when play first starts).</summary>
            public bool Read;
            public bool Playing;
            public double Speed = 1;
            public DateTime Position;
            public DateTime? RangeStart;
            public DateTime? RangeEnd;
            /// <summary>The position of the last snapshot.</summary>
            public DateTime? Snapshot;
        }

        private readonly List<_DInCarVideoXSEvents> sinks = new List<_DInCarVideoXSEvents>();
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
        private readonly Dictionary<int, Instance> instances = new Dictionary<int, Instance>();
        private readonly Dictionary<string, string> parameters = new Dictionary<string, string>();
        private readonly Dictionary<int, string> metaList = new Dictionary<int, string>();
        private readonly XSVpuEvControl vpuEv;
        private int lastInstanceId;

        public InCarVideoXSControl()
        {
            vpuEv = new XSVpuEvControl(sinks);
            timer.Tick += (sender, e) =>
            {
                foreach (KeyValuePair<int, Instance> item in instances.Where(i => i.Value.Playing).ToArray())
                {
                    Advance(item.Key, item.Value, timer.Interval * item.Value.Speed);
                }
            };
        }

        /// <summary>
        /// Connects an event sink, as the control's connection point does. The control lives as
        /// long as its host: when the host is disposed, play stops and no more events are sent.
        /// </summary>
        public void Advise(System.ComponentModel.Component host, _DInCarVideoXSEvents sink)
        {
            sinks.Add(sink);
            host.Disposed += (sender, e) =>
            {
                Close();
                sinks.Clear();
            };
        }

        private static bool TryParseTime(string text, out DateTime time)
        {
            return DateTime.TryParseExact(text, new[] { TimeFormat, "yyyy/MM/dd HH:mm:ss.fff", PositionFormat },
                DateTimeFormatInfo.InvariantInfo, DateTimeStyles.None, out time);
        }

        /// <summary>Moves an instance by the given time and reports the frame reached; play stops at the range end.</summary>
        private void Advance(int id, Instance instance, double milliseconds)
        {
            instance.Position = instance.Position.AddMilliseconds(milliseconds);
            if (instance.RangeEnd.HasValue && instance.Position >= instance.RangeEnd.Value)
            {
                instance.Position = instance.RangeEnd.Value;
                instance.Playing = false;
            }
            string ts = instance.Position.ToString(TimeFormat, DateTimeFormatInfo.InvariantInfo);
            foreach (_DInCarVideoXSEvents sink in sinks.ToArray())
            {
                sink.OnFrameReceived(id, ts);
                if (instance.Mp4) sink.OnTimeChangedMP4(id, (instance.Position - instance.PlayList.Values.First().Value).ToString(@"hh\:mm\:ss\.fff", CultureInfo.InvariantCulture), 0, 0);
                else sink.OnUTCChanged(id, ts, 0, 0);
            }
        }

        /// <summary>The play module of the ID; for 0 and below the first one with a play list.</summary>
        private Instance Find(int instance_id)
        {
            Instance instance;
            if (instance_id <= 0)
            {
                return instances.OrderBy(i => i.Key).Select(i => i.Value).FirstOrDefault(i => i.PlayList.Count > 0);
            }
            return instances.TryGetValue(instance_id, out instance) ? instance : null;
        }

        /// <summary>Does an action on the play module of the ID, or on each one for 0 and below; true when one succeeds.</summary>
        private bool Each(int instance_id, Func<int, bool> action)
        {
            bool done = false;
            foreach (int id in instance_id > 0 ? new[] { instance_id } : instances.Keys.ToArray())
            {
                done |= action(id);
            }
            return done;
        }

        private bool SetSpeed(int instance_id, double speed)
        {
            Instance instance = Find(instance_id);
            if (instance == null || instance.PlayList.Count == 0) return false;
            if (!instance.Read)
            {
                instance.Read = true;
                int readed = 0;
                foreach (KeyValuePair<string, DateTime> file in instance.PlayList.Values)
                {
                    readed++;
                    foreach (_DInCarVideoXSEvents sink in sinks.ToArray()) sink.OnReadFile(instance_id, file.Key, instance.PlayList.Count, readed);
                }
            }
            instance.Speed = speed;
            instance.Playing = true;
            timer.Start();
            return true;
        }

        /// <summary>Moves to a time (for MP4 also the time elapsed from the play list's start, "hh:mm:ss.fff") and plays when asked.</summary>
        private bool JumpTo(int instance_id, string time, bool play, bool mp4 = false)
        {
            DateTime position = default(DateTime);
            TimeSpan elapsed = TimeSpan.Zero;
            bool isElapsed = mp4 && TimeSpan.TryParse(time, CultureInfo.InvariantCulture, out elapsed);
            return (isElapsed || TryParseTime(time, out position)) && Each(instance_id, id =>
            {
                Instance instance = Find(id);
                if (instance == null || instance.PlayList.Count == 0) return false;
                instance.Position = isElapsed ? instance.PlayList.Values.First().Value + elapsed : position;
                return !play || SetSpeed(id, 1);
            });
        }

        private bool AddFile(int instance_id, int file_no, string filepath, string file_start, bool mp4)
        {
            Instance instance = Find(instance_id);
            DateTime start = default(DateTime);
            // Without a start time the file's own is unknown here (nothing is decoded): the play time range gives it.
            if (instance == null || !File.Exists(filepath) || (!string.IsNullOrEmpty(file_start) && !TryParseTime(file_start, out start))) return false;
            instance.PlayList[file_no] = new KeyValuePair<string, DateTime>(filepath, start);
            instance.Mp4 = mp4;
            instance.Read = false;
            instance.Position = instance.RangeStart ?? instance.PlayList.Values.First().Value;
            return true;
        }

        private string TimeOf(int instance_id, Func<Instance, DateTime?> select, string format = TimeFormat)
        {
            Instance instance = Find(instance_id);
            DateTime? time = instance == null || instance.PlayList.Count == 0 ? null : select(instance);
            return time.HasValue && time.Value != default(DateTime) ? time.Value.ToString(format, DateTimeFormatInfo.InvariantInfo) : "";
        }

        public void AboutBox() { }

        public void Close()
        {
            timer.Stop();
            instances.Clear();
        }

        public int AddPlayModule(int source_type, int channel)
        {
            instances[++lastInstanceId] = new Instance();
            return lastInstanceId;
        }

        public bool RemovePlayModule(int instance_id) { return Each(instance_id, id => instances.Remove(id)); }
        public bool AddPlayList(int instance_id, int file_no, string filepath, string file_start) { return AddFile(instance_id, file_no, filepath, file_start, false); }
        public bool AddPlayListMP4(int instance_id, int file_no, string filepath, string file_start) { return AddFile(instance_id, file_no, filepath, file_start, true); }

        public bool DeletePlayList(int instance_id)
        {
            Instance instance = Find(instance_id);
            if (instance == null) return false;
            instance.Playing = instance.Read = false;
            instance.PlayList.Clear();
            return true;
        }

        public string GetPlayList(int instance_id, int file_no)
        {
            Instance instance = Find(instance_id);
            KeyValuePair<string, DateTime> file;
            return instance != null && instance.PlayList.TryGetValue(file_no, out file) ? file.Key : "";
        }

        public bool SetPlayTimeRange(int instance_id, string play_start, string play_end)
        {
            Instance instance = Find(instance_id);
            DateTime start, end;
            if (instance == null || !TryParseTime(play_start, out start) || !TryParseTime(play_end, out end)) return false;
            instance.RangeStart = instance.Position = start;
            instance.RangeEnd = end;
            return true;
        }

        public bool SetPlayTimeRangeMP4(int instance_id, string play_end)
        {
            Instance instance = Find(instance_id);
            DateTime end;
            if (instance == null || !TryParseTime(play_end, out end)) return false;
            instance.RangeEnd = end;
            return true;
        }

        public string GetPlayTimeRange(int instance_id, int time_flg) { return TimeOf(instance_id, i => time_flg == 0 ? i.RangeStart : i.RangeEnd); }
        public string GetPlayTimeRangeMP4(int instance_id) { return TimeOf(instance_id, i => i.RangeEnd); }
        public bool SetFileGapTime(int instance_id, int gap_time) { return Find(instance_id) != null; }
        public bool Play(int instance_id) { return Each(instance_id, id => SetSpeed(id, 1)); }
        public bool FastForward(int instance_id, int mode) { return mode > 0 && Each(instance_id, id => SetSpeed(id, mode)); }
        public bool FastBackward(int instance_id, int mode) { return mode > 0 && Each(instance_id, id => SetSpeed(id, -mode)); }
        public bool SlowPlay(int instance_id, int direction, int mode) { return mode > 0 && Each(instance_id, id => SetSpeed(id, (direction == 0 ? 1.0 : -1.0) / mode)); }

        public bool Pause(int instance_id)
        {
            return Each(instance_id, id =>
            {
                Instance instance = Find(id);
                if (instance == null) return false;
                instance.Playing = false;
                return true;
            });
        }

        public bool Stop(int instance_id)
        {
            return Each(instance_id, id =>
            {
                Instance instance = Find(id);
                if (instance == null) return false;
                instance.Playing = false;
                if (instance.PlayList.Count > 0) instance.Position = instance.RangeStart ?? instance.PlayList.Values.First().Value;
                return true;
            });
        }

        public bool NextFrame(int instance_id) { return Step(instance_id, 1); }
        public bool PrevFrame(int instance_id) { return Step(instance_id, -1); }

        private bool Step(int instance_id, int frames)
        {
            Instance instance = Find(instance_id);
            if (instance == null || instance.PlayList.Count == 0) return false;
            instance.Playing = false;
            Advance(instance_id, instance, (BlankFrame.StepFrames(instance.Position, frames, FrameRate) - instance.Position).TotalMilliseconds);
            return true;
        }

        public bool Jump(int instance_id, string utc_time) { return JumpTo(instance_id, utc_time, false); }
        public bool JumpMP4(int instance_id, string process_time) { return JumpTo(instance_id, process_time, false, true); }
        public bool PlaySyncJump(int instance_id, string jump_time) { return JumpTo(instance_id, jump_time, false); }
        public bool PlaySyncJumpMP4(int instance_id, string jump_time) { return JumpTo(instance_id, jump_time, false, true); }
        public bool PlayByTime(int instance_id, string utc_time) { return JumpTo(instance_id, utc_time, true); }
        public bool PlayByTimeMP4(int instance_id, string process_time) { return JumpTo(instance_id, process_time, true, true); }

        public bool IsActive(int instance_id)
        {
            Instance instance = Find(instance_id);
            return instance != null && instance.Playing;
        }

        public int PlayFlags(int instance_id) { return 0; }
        public string PlayTime(int instance_id) { return TimeOf(instance_id, i => i.Position, PositionFormat); }
        public string PlayTimeMP4(int instance_id) { return PlayTime(instance_id); }
        public string GetStartTime(int instance_id) { return TimeOf(instance_id, i => i.PlayList.Values.First().Value); }
        public string GetStartTimeMP4(int instance_id) { return GetStartTime(instance_id); }
        /// <summary>Without a decoder a file's length is unknown; the end is the range end if one is set.</summary>
        public string GetEndTime(int instance_id) { return TimeOf(instance_id, i => i.RangeEnd); }
        public string GetEndTimeMP4(int instance_id) { return GetEndTime(instance_id); }

        public bool SetParam(string name, string value)
        {
            parameters[name] = value;
            return true;
        }

        public string GetParam(string name, string charset)
        {
            string value;
            return parameters.TryGetValue(name, out value) ? value : "";
        }

        public bool AddMetaList(int id_no, string url, string charset)
        {
            metaList[id_no] = url;
            return true;
        }

        public bool DeleteMetaList()
        {
            metaList.Clear();
            return true;
        }

        public string GetMetaList(int id_no)
        {
            string url;
            return metaList.TryGetValue(id_no, out url) ? url : "";
        }

        public object GetVpuEv() { return vpuEv; }

        // Display settings: there is no window to draw in, so they are taken for a known instance.
        public bool AddVideoWindow(int instance_id, long hwnd, int width, int height) { return Find(instance_id) != null; }
        public bool RemoveVideoWindow(int instance_id) { return Find(instance_id) != null; }
        public bool SetVideoRect(int instance_id, int width, int height) { return Find(instance_id) != null; }
        public bool SetBackColor(int instance_id, int color) { return Find(instance_id) != null; }
        public bool ClearImage(int instance_id) { return Find(instance_id) != null; }
        public bool SetAudioVolume(int instance_id, int volume, int balance) { return Find(instance_id) != null; }
        public bool NoiseReductionMode(int instance_id, int EffectMode) { return Find(instance_id) != null; }
        public bool MicBFAngle(int instance_id, double dAngleH, double dAngleV, int DirectionNo, bool IsReset) { return Find(instance_id) != null; }
        public bool NoiseReductionParameter(int instance_id, string name, string value) { return Find(instance_id) != null; }
        public bool RedrawWindow() { return true; }
        public bool SetRcvMetaBinary(int mode) { return true; }
        public bool SetPlayOSD(int Agency, int Unit, int Shift, int Area, int VehicleID, int Officer1_ID, int Officer1_Name, int Officer2_ID, int Officer2_Name, int Camera_ID, int GPS_LAT, int GPS_LON, int GPS_SPD, int Radar_OWN, int Radar_TGT, int FiveFields, int FiveFields_BWC, int Trigger, int TimeStamp, int TextLine, int StrColor, int BorderColor, int StrPos, string StrFont, int DisplayMode, int DisplayOrder) { return true; }
        public bool SetOsdInfo(object pLoginInfo, object pStreamSettings, object pTriggerSettings, object pSpeedTriggerSettings, object pTimeSettings, object pDeviceInformation) { return true; }

        // No decoded frames: a snapshot is a blank image of the frame at the play position, a
        // thumbnail one of the frame at the time asked (format 0 BMP, 1 PNG, 2 JPEG).
        public bool SnapShot(int instance_id, string file_name, int format)
        {
            Instance instance = Find(instance_id);
            if (instance == null || instance.PlayList.Count == 0 || !BlankFrame.Save(file_name, format)) return false;
            instance.Snapshot = instance.Position;
            return true;
        }

        public string GetSnapShotTime(int instance_id) { return TimeOf(instance_id, i => i.Snapshot, PositionFormat); }
        public string GetSnapShotTimeMP4(int instance_id) { return GetSnapShotTime(instance_id); }

        public int GetSnapShotFrameNumber(int instance_id)
        {
            Instance instance = Find(instance_id);
            return instance != null && instance.Snapshot.HasValue ? BlankFrame.FrameOf(instance.Snapshot.Value, FrameRate) : -1;
        }

        public bool SaveThumbnail(int instance_id, string utc_time, string file_name, int format)
        {
            Instance instance = Find(instance_id);
            DateTime time;
            return instance != null && instance.PlayList.Count > 0 && TryParseTime(utc_time, out time) && BlankFrame.Save(file_name, format);
        }

        public bool SaveThumbnailMP4(int instance_id, string process_time, string file_name, int format) { return SaveThumbnail(instance_id, process_time, file_name, format); }
        public bool SavePlayData(int videoCh, int audioCh, uint pClass) { return false; }

        // No VPU, camera or network stream here: these report failure.
        public bool OpenRTP3(int port_no, int range) { return false; }
        public bool VSStart(int appType) { return false; }
        public bool VSStop() { return false; }
        public bool StreamingPortOpen(int instance_id, int port_no) { return false; }
        public bool StreamingPortClose(int instance_id) { return false; }
        public bool StartSSLStreaming(int instance_id, int port_no, string startUrl, string stopUrl) { return false; }
        public bool BWCSnapshot(int id, string url, string charset) { return false; }
        public string GetXMLElement(string url, string tag) { return null; }
        public int FsOpen(string url, int openflgs, string charset) { return -1; }
        public void FsClose(int fd) { }
        public double FsGetSizeD(string url) { return -1; }
        public object FsRead(int fd, int len) { return null; }
        public bool FsSeekD(int fd, double offset, int whence) { return false; }
        public string FsGetURL(string url, string charset) { return null; }

        public bool FsDelete(string pszUrl, ref int plStatus)
        {
            plStatus = -1;
            return false;
        }

        public int FsOpen_SSL(int ihandle, string url, int openflgs, string charset) { return -1; }
        public void FsClose_SSL(int fd) { }
        public double FsGetSizeD_SSL(int ihandle, string url) { return -1; }
        public object FsRead_SSL(int fd, int len, int last) { return null; }
        public bool FsSeekD_SSL(int fd, double offset, int whence) { return false; }
        public string FsGetURL_SSL(int ihandle, string url, string charset) { return null; }

        public bool FsDelete_SSL(int ihandle, string pszUrl, ref int plStatus)
        {
            plStatus = -1;
            return false;
        }

        public bool UpStart(int id, string requestUri, string filepath, int options) { return false; }
        public bool UpStop(int id, int stop_mode) { return false; }
        public int UpGetStatus(int id) { return -1; }
        public bool UpStart_SSL(int ihandle, int id, string requestUri, string filepath, int options) { return false; }
        public bool UpStop_SSL(int id, int stop_mode) { return false; }
        public int UpGetStatus_SSL(int id) { return -1; }
        public int EvConnectServerEx(string ip, int port, string system_name) { return -1; }
        public bool EvDisconnectServerEx(int ihandle) { return false; }
        public bool EvSendNotifyEx(int ihandle, object vaArgs) { return false; }
        public object EvSendRequestEx(int ihandle, object vaArgs) { return null; }
        public bool EvSendResponseEx(int ihandle, int code, object vaArgs) { return false; }
        public bool EvListenEx_SSL(int ihandle) { return false; }
        public bool EvDestroyEx_SSL(int ihandle) { return false; }
        public bool EvConnectServerEx_SSL(int ihandle, string system_name) { return false; }
        public bool EvDisconnectServerEx_SSL(int ihandle) { return false; }
        public bool EvSendNotifyEx_SSL(int ihandle, object vaArgs) { return false; }
        public object EvSendRequestEx_SSL(int ihandle, object vaArgs) { return null; }
        public bool EvSendResponseEx_SSL(int ihandle, int code, object vaArgs) { return false; }

        // Device authentication stays refused.
        public int EvConnectServerEx_Auth(string ip, int port, string system_name, string rcode) { return -1; }
        public int EvRegisterAuthEx(string ip, int port, string system_name) { return -1; }
        public int EvScanAuthEx(string ip, int port, string system_name) { return -1; }
        public string EvGetChallengeCodeEx() { return ""; }
    }
}
