// Stands in for the native X3 player ActiveX control (InCarVideoX3Class, CLSID 272F568D-BB35-4992-
// BDD0-2BDD149FA951), which needs COM and its Windows decoder. AxInCarVideoX3 attaches it where no
// ActiveX object exists. It keeps what the calls set (the open file, play state, position, speed and
// settings) and raises _DInCarVideoX3Events to the sinks handed to Advise: a frame and a UTC time each
// step while playing, paced by a Windows Forms timer on the host's thread. It decodes no video: a
// snapshot is a blank image of the frame at the play position. Its VPU event object (VpuEv) reaches
// the stand-in recorder of VpuEvControls.cs; the VPU file reads (FsOpen, FsRead, FsSeekD, FsClose,
// FsGetSizeD) read that recorder's files while it is connected. Streams, the other VPU file calls,
// transfers (Dl*, Up*) and the handle EV sessions (Ev*Ex) report failure.
namespace InCarVideoControls
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using InCarVideoX3Lib;

    public class InCarVideoX3Control : _DInCarVideoX3
    {
        /// <summary>Frames per second of the play timeline (frame steps, VOP numbers).</summary>
        private const int FrameRate = 30;

        private readonly List<_DInCarVideoX3Events> sinks = new List<_DInCarVideoX3Events>();
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
        private readonly Dictionary<string, string> parameters = new Dictionary<string, string>();
        private readonly X3VpuEvControl vpuEv;
        /// <summary>The recorder's files opened by FsOpen, by descriptor.</summary>
        private readonly Dictionary<int, FileStream> vpuFiles = new Dictionary<int, FileStream>();
        private int lastFd;
        private string fileName;
        private DateTime startTime;
        private DateTime position;
        private DateTime endTime;
        private double speed = 1;
        /// <summary>The position of the last snapshot.</summary>
        private DateTime? snapshotTime;
        private double aspectRatio = 4.0 / 3.0;
        private int volume;
        private bool fullScreen;

        public InCarVideoX3Control()
        {
            vpuEv = new X3VpuEvControl(sinks);
            timer.Tick += (sender, e) => Advance(timer.Interval * speed);
        }

        /// <summary>
        /// Connects an event sink, as the control's connection point does. The control lives as
        /// long as its host: when the host is disposed, play stops and no more events are sent.
        /// </summary>
        public void Advise(System.ComponentModel.Component host, _DInCarVideoX3Events sink)
        {
            sinks.Add(sink);
            host.Disposed += (sender, e) =>
            {
                Close();
                sinks.Clear();
            };
        }

        /// <summary>Moves the position by the given time and reports the frame reached.</summary>
        private void Advance(double milliseconds)
        {
            position = position.AddMilliseconds(milliseconds);
            if (position > endTime) endTime = position;
            foreach (_DInCarVideoX3Events sink in sinks.ToArray())
            {
                sink.OnFrameReceived(0, position);
                sink.OnUTCChanged(0, position, 0, 0);
            }
        }

        private bool SetSpeed(double value)
        {
            if (fileName == null) return false;
            speed = value;
            timer.Start();
            return true;
        }

        public void AboutBox() { }

        public bool OpenFile(string filename, DateTime time_offset)
        {
            Close();
            if (!File.Exists(filename)) return false;
            fileName = filename;
            startTime = position = endTime = time_offset;
            return true;
        }

        public void Close()
        {
            timer.Stop();
            fileName = null;
            speed = 1;
        }

        public bool Play() { return SetSpeed(1); }
        public void Pause() { timer.Stop(); }

        public void Stop()
        {
            timer.Stop();
            position = startTime;
        }

        public bool SlowPlay(int speed) { return speed > 0 && SetSpeed(1.0 / speed); }
        public bool FastForward(int speed) { return SetSpeed(speed); }
        public bool FastBackward(int speed) { return SetSpeed(-speed); }
        public DateTime PlayTime() { return position; }
        public bool IsActive() { return timer.Enabled; }

        public bool Jump(DateTime time)
        {
            if (fileName == null || time < startTime) return false;
            position = time;
            return true;
        }

        public bool NextFrame() { return Step(1); }
        public bool PrevFrame() { return Step(-1); }

        private bool Step(int frames)
        {
            DateTime to = BlankFrame.StepFrames(position, frames, FrameRate);
            if (fileName == null || to < startTime) return false;
            timer.Stop();
            Advance((to - position).TotalMilliseconds);
            return true;
        }

        public bool Resize(int width, int height) { return true; }
        /// <summary>Writes the frame at the play position to the file, in the format of its extension.</summary>
        public bool SnapShot(string filename)
        {
            if (fileName == null || !BlankFrame.Save(filename, BlankFrame.FormatOf(filename))) return false;
            snapshotTime = position;
            return true;
        }

        public bool AudioSelect(bool ch1, bool ch2) { return fileName != null; }
        public DateTime GetStartTime() { return startTime; }
        /// <summary>Without a decoder the file's length is unknown; the end is the furthest point reached.</summary>
        public DateTime GetEndTime() { return endTime; }

        public bool SetAspectRatio(double ratio)
        {
            aspectRatio = ratio;
            return true;
        }

        public double GetAspectRatio() { return aspectRatio; }

        public bool SetParam(string name, string value)
        {
            parameters[name] = value;
            return true;
        }

        public bool JumpTS(string ts, double offset_sec)
        {
            DateTime time;
            return DateTime.TryParse(ts, out time) && Jump(time.AddSeconds(offset_sec));
        }

        public bool JumpVop(int VopNo) { return Jump(startTime.AddMilliseconds(VopNo * 1000.0 / FrameRate)); }
        public int GetTotalVop() { return (int)((endTime - startTime).TotalMilliseconds * FrameRate / 1000); }
        public int GetPlayVop() { return (int)((position - startTime).TotalMilliseconds * FrameRate / 1000); }

        public bool SetPlayVolume(int volume)
        {
            this.volume = volume;
            return true;
        }

        public bool SetFullScreenMode(bool mode)
        {
            fullScreen = mode;
            return true;
        }

        public bool GetFullScreenMode() { return fullScreen; }
        public bool IsIntermittent() { return false; }
        public bool SelectAudio(int channel, int mode) { return fileName != null; }
        public bool SetVideoRect(int id, int left, int top, int width, int height) { return true; }
        public bool SetVideoChannel(int id, int ch) { return true; }
        public int AddVideoWindow(long hwnd, int ch, int left, int top, int width, int height) { return -1; }
        public bool RemoveVideoWindow(int id) { return false; }
        public DateTime GetSnapShotTime() { return snapshotTime ?? DateTime.MinValue; }
        /// <summary>Number of the snapshot's frame within its second.</summary>
        public int GetSnapShotFrameNumber() { return snapshotTime.HasValue ? BlankFrame.FrameOf(snapshotTime.Value, FrameRate) : -1; }
        public double GetFrameRate(int ch) { return FrameRate; }
        public int PlayGPI() { return 0; }
        public int PlayGlags() { return 0; }
        public bool RedrawWindow(int handle) { return true; }
        public bool IsStartFrame() { return position == startTime; }
        public bool IsEndFrame() { return false; }
        public object GetHwnd() { return IntPtr.Zero; }
        public object VpuEv { get { return vpuEv; } }

        // The recorder's files (read only): a descriptor, or -1 when the URL is no file of the connected recorder.
        public int FsOpen(string url, int OpenFlags, string charset)
        {
            string path = vpuEv.Recorder.FilePath(url);
            if (path == null || !File.Exists(path)) return -1;
            vpuFiles[++lastFd] = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
            return lastFd;
        }

        /// <summary>Up to len bytes from the position (none at the end); null for a descriptor not open.</summary>
        public object FsRead(int fd, int len)
        {
            FileStream file;
            if (!vpuFiles.TryGetValue(fd, out file) || len < 0) return null;
            byte[] data = new byte[len];
            int read = file.Read(data, 0, len);
            Array.Resize(ref data, read);
            return data;
        }

        /// <summary>whence: 0 from the start, 1 from the position, 2 from the end.</summary>
        public bool FsSeekD(int fd, double offset, int whence)
        {
            FileStream file;
            if (!vpuFiles.TryGetValue(fd, out file) || whence < 0 || whence > 2) return false;
            long to = (long)offset + (whence == 0 ? 0 : whence == 1 ? file.Position : file.Length);
            if (to < 0 || to > file.Length) return false;
            file.Position = to;
            return true;
        }

        public void FsClose(int fd)
        {
            FileStream file;
            if (!vpuFiles.TryGetValue(fd, out file)) return;
            vpuFiles.Remove(fd);
            file.Close();
        }

        public double FsGetSizeD(string url)
        {
            string path = vpuEv.Recorder.FilePath(url);
            return path != null && File.Exists(path) ? new FileInfo(path).Length : -1;
        }

        // No network stream or XML engine here, and no other VPU file calls: these report failure.
        public bool OpenRTP(int audio_port1, int audio_port2, int video_port) { return false; }
        public bool OpenRTP2(int audio_port1, int audio_port2, int audio_port3, int audio_port4, int video_port1, int video_port2) { return false; }
        public bool OpenHttp(string host, string path, DateTime time_offset) { return false; }
        // A file URL opens the local file; network streams are not played here.
        public bool OpenURL(string url, DateTime time_offset) { Uri u; return Uri.TryCreate(url, UriKind.Absolute, out u) && u.IsFile && OpenFile(u.LocalPath, time_offset); }
        public string GetRTPStatus(int rtp_port1) { return ""; }
        public bool SaveRTP() { return false; }
        public string FsGetURL(string url, string charset) { return null; }
        public string FsGetLine(int fd) { return null; }
        public string FsReadString(int fd, int len) { return null; }
        public bool FsSeek(int fd, int offset, int whence) { return false; }
        public int FsGetSize(string url) { return -1; }
        public bool FsEof(int fd) { return true; }
        public bool FsReopen(int fd, string url, int OpenFlags, string charset) { return false; }
        public bool FsGetURLStart(int id, string url, string charset) { return false; }
        public bool FsGetURLStop(int id) { return false; }
        public int FsGetURLResponse(int id, int timeout) { return -1; }
        public string FsGetURLContent(int id, int timeout) { return null; }
        public bool SetMetaFile(string url, string charset) { return false; }
        public object GetBookmark(string url, string charset) { return null; }
        public bool SaveXML(string url, string filename) { return false; }
        public string GetXMLElement(string filename, string tag) { return null; }
        public bool DlStart(int id, string src_url, string dst_path, int options) { return false; }
        public double DlGetTotalSize(int id) { return -1; }
        public double DlGetCurrentSize(int id) { return -1; }
        public int DlGetStatus(int id) { return -1; }
        public bool DlStop(int id, int stop_mode) { return false; }
        public int UpGetStatus(int id) { return -1; }
        public double UpGetCurrentSize(int id) { return -1; }
        public bool UpStop(int id, int mode) { return false; }
        public bool UpStart(int id, string url, string path, int options) { return false; }
        public bool EVIsAliveEx(int id) { return false; }
        public object EvSendResponseEx(int handle, int code, object args) { return null; }
        public bool EvSendNotifyEx(int handle, object args) { return false; }
        public object EvSendRequestEx(int handle, object args) { return null; }
        public bool EvDisconnectEx(int handle) { return false; }
        public int EvConnectServerEx(string ip, int port, string systemName) { return -1; }
        public bool EvListen(string ip, int port, string systemName) { return false; }
        public bool EVWaitUDPMessage(int port) { return false; }
        public string GetPIOpenAddr(int handle) { return null; }
    }
}
