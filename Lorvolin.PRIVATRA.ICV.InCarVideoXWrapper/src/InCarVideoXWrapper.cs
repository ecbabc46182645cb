/*
 * Wraps one InCarVideoX3 ActiveX control behind IInCarVideoInterface. Most members first log their
 * name, the instance key and their arguments, then forward to the control, to its VpuEv object
 * through Ev, or, for the FsWrite calls, to an InCarVideoXFileWriter that stores data read from
 * the control. Members with no counterpart in the control log a not-supported line and return
 * false, -1 or null, and their events drop handlers. IsFileExist, IsDirectory and ReadXMLFile use
 * the local file system instead. The control is created in the constructor, handed out for hosting
 * through GetInstance or AddToControl, and released by Dispose.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using AxInCarVideoX3Lib;
using AxInCarVideoXSLib;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.InCarVideoXWrapper;
using Lorvolin.PRIVATRA.ICV.SDK;

namespace Lorvolin.PRIVATRA.ICV.APL.ACTX
{
    /// <summary>
    /// InCarVideoX3(VPU Ver3.0まで)のActiveX制御をIInCarVideoInterfaceで包む。
    /// 呼び出しはDebugOutputへ記録する。制御が持たない機能は何もせず失敗値を返す。
    /// </summary>
    public class InCarVideoXWrapper : IInCarVideoInterface
    {
        /// <summary>
        /// The hosted control; created in the constructor and disposed in Dispose, so this wrapper
        /// owns it.
        /// </summary>
        private AxInCarVideoX3 axCtrl;

        /// <summary>
        /// Log for every call of this instance; it is released last in Dispose so the other steps
        /// can still use it.
        /// </summary>
        private DebugOutput debugOutput;

        /// <summary>
        /// Key given at construction, written into every log line so lines of several instances can
        /// be told apart.
        /// </summary>
        private string actXKey;

        /// <summary>
        /// Holds the streams opened by FsWriteOpen; Dispose closes any that are still open.
        /// </summary>
        private InCarVideoXFileWriter fileWriter = new InCarVideoXFileWriter();

        /// <summary>
        /// Off by default; SetOnMetaEventLogEnabled switches it, and the handler attached in the
        /// constructor reads it on every meta event.
        /// </summary>
        private bool metaEventLogEnabled = false;

        public InCarVideoXWrapper(string actXKey)
        {
            this.actXKey = actXKey;
            this.debugOutput = new DebugOutput();
            this.axCtrl = new AxInCarVideoX3();
            // This handler stays attached for the life of the control, apart from handlers added
            // through the OnMetaEvent event below, which go straight to the control and run
            // whatever this flag says.
            this.axCtrl.OnMetaEvent += (sender, e) =>
            {
                if (this.metaEventLogEnabled)
                {
                    this.Log("OnMetaEvent", e);
                }
            };
            // Logged once the handler is attached, as the first line for this key.
            this.Log("Create");
        }

        public void Dispose()
        {
            // Logged before anything is released, while the log is still open.
            this.Log("Dispose");
            // Open write streams are closed before the control is disposed, and the log is written
            // to once more and disposed last.
            this.fileWriter.Dispose();
            this.axCtrl.Dispose();
            this.debugOutput.Log("", true);
            this.debugOutput.Dispose();
        }

        /// <summary>
        /// Casts the control's VpuEv object to IVpuEvControl on each call; every VpuEvControl_
        /// member goes through here, and the cast throws InvalidCastException if that object does
        /// not implement the interface.
        /// </summary>
        private InCarVideoX3Lib.IVpuEvControl Ev()
        {
            return (InCarVideoX3Lib.IVpuEvControl)this.axCtrl.VpuEv;
        }

        /// <summary>
        /// Arguments are joined with their ToString and ", ": Log("Jump", time) passes method
        /// "Jump", the key and the time text. An object[] passed alone is taken as the params
        /// array, so its elements are joined; a list or array among other arguments shows only its
        /// ToString, which for a List is its type name.
        /// </summary>
        private void Log(string method, params object[] args)
        {
            this.debugOutput.Log("{0}[{1}] {2}", new object[] { method, this.actXKey, string.Join(", ", args) });
        }

        /// <summary>
        /// Written in addition to the caller's Log line, and also when boNoLog has suppressed that
        /// line.
        /// </summary>
        private void NotSupported(string method)
        {
            this.debugOutput.Log("{0}[{1}] not supported", new object[] { method, this.actXKey });
        }

        #region events
        /// <summary>
        /// These events pass straight through: handlers are added to and removed from the control
        /// itself, which raises them with its own argument types.
        /// </summary>
        public event _DInCarVideoX3Events_OnVpuEvConnectEventHandler OnVpuEvConnect
        {
            add { this.axCtrl.OnVpuEvConnect += value; }
            remove { this.axCtrl.OnVpuEvConnect -= value; }
        }
        /// <summary>
        /// Exposed as OnVpuEvDisconnect but wired to the control's OnVpuEvDisconnected event.
        /// </summary>
        public event EventHandler OnVpuEvDisconnect
        {
            add { this.axCtrl.OnVpuEvDisconnected += value; }
            remove { this.axCtrl.OnVpuEvDisconnected -= value; }
        }
        public event _DInCarVideoX3Events_OnVpuEvDisconnectExEventHandler OnVpuEvDisconnectEx
        {
            add { this.axCtrl.OnVpuEvDisconnectEx += value; }
            remove { this.axCtrl.OnVpuEvDisconnectEx -= value; }
        }
        public event _DInCarVideoX3Events_OnMetaEventEventHandler OnMetaEvent
        {
            add { this.axCtrl.OnMetaEvent += value; }
            remove { this.axCtrl.OnMetaEvent -= value; }
        }
        public event _DInCarVideoX3Events_OnFrameReceivedEventHandler OnFrameReceived
        {
            add { this.axCtrl.OnFrameReceived += value; }
            remove { this.axCtrl.OnFrameReceived -= value; }
        }
        public event _DInCarVideoX3Events_OnUTCChangedEventHandler OnUTCChanged
        {
            add { this.axCtrl.OnUTCChanged += value; }
            remove { this.axCtrl.OnUTCChanged -= value; }
        }
        public event _DInCarVideoX3Events_OnFlagsChangedEventHandler OnFlagsChanged
        {
            add { this.axCtrl.OnFlagsChanged += value; }
            remove { this.axCtrl.OnFlagsChanged -= value; }
        }
        public event _DInCarVideoX3Events_OnUpEventEventHandler OnUpEvent
        {
            add { this.axCtrl.OnUpEvent += value; }
            remove { this.axCtrl.OnUpEvent -= value; }
        }
        public event _DInCarVideoX3Events_OnVpuEvNotifyEventHandler OnVpuEvNotify
        {
            add { this.axCtrl.OnVpuEvNotify += value; }
            remove { this.axCtrl.OnVpuEvNotify -= value; }
        }
        public event _DInCarVideoX3Events_OnVpuEvNotifyExEventHandler OnVpuEvNotifyEx
        {
            add { this.axCtrl.OnVpuEvNotifyEx += value; }
            remove { this.axCtrl.OnVpuEvNotifyEx -= value; }
        }
        /// <summary>
        /// The Ver25 and MP4 events have no source in this control: add and remove do nothing, so
        /// handlers given to them are never called and removing them has no effect.
        /// </summary>
        public event _DInCarVideoXSEvents_OnFlagsChangedEventHandler OnFlagsChangedVer25
        {
            add { }
            remove { }
        }
        public event _DInCarVideoXSEvents_OnFrameReceivedEventHandler OnFrameReceivedVer25
        {
            add { }
            remove { }
        }
        public event _DInCarVideoXSEvents_OnMetaEventEventHandler OnMetaEventVer25
        {
            add { }
            remove { }
        }
        public event _DInCarVideoXSEvents_OnUpEventEventHandler OnUpEventVer25
        {
            add { }
            remove { }
        }
        public event _DInCarVideoXSEvents_OnUTCChangedEventHandler OnUTCChangedVer25
        {
            add { }
            remove { }
        }
        public event _DInCarVideoXSEvents_OnVpuEvConnectEventHandler OnVpuEvConnectVer25
        {
            add { }
            remove { }
        }
        public event _DInCarVideoXSEvents_OnVpuEvDisconnectExEventHandler OnVpuEvDisconnectExVer25
        {
            add { }
            remove { }
        }
        public event _DInCarVideoXSEvents_OnVpuEvNotifyExEventHandler OnVpuEvNotifyExVer25
        {
            add { }
            remove { }
        }
        public event _DInCarVideoXSEvents_OnFileStatusEventHandler OnFileStatusVer25
        {
            add { }
            remove { }
        }
        public event _DInCarVideoXSEvents_OnReadFileEventHandler OnReadFileVer25
        {
            add { }
            remove { }
        }
        public event _DInCarVideoXSEvents_OnTimeChangedMP4EventHandler OnTimeChangedMP4
        {
            add { }
            remove { }
        }
        #endregion

        /// <summary>
        /// Write-only; true sends "on" and false "off" as the control parameter DisableEV, and the
        /// result of SetParam is dropped, so a failure is only visible in the log.
        /// </summary>
        public bool DisableEV
        {
            set
            {
                this.Log("DisableEV", value);
                this.axCtrl.SetParam("DisableEV", value ? "on" : "off");
            }
        }

        /// <summary>
        /// The control itself, for callers that place it in a form on their own; AddToControl does
        /// the same by adding it to the Controls of ctl.
        /// </summary>
        public Control GetInstance()
        {
            return this.axCtrl;
        }

        public void AddToControl(Control ctl)
        {
            ctl.Controls.Add(this.axCtrl);
        }

        /// <summary>
        /// BeginInit and EndInit bracket the setup of the control through ISupportInitialize, as
        /// the forms designer does; unlike the other calls they are not logged.
        /// </summary>
        public void BeginInit()
        {
            ((ISupportInitialize)this.axCtrl).BeginInit();
        }

        public void EndInit()
        {
            ((ISupportInitialize)this.axCtrl).EndInit();
        }

        public bool SetParam(string name, string value)
        {
            this.Log("SetParam", name, value);
            return this.axCtrl.SetParam(name, value);
        }

        /// <summary>
        /// Play and the plain playback calls that follow forward to the control and return its
        /// result; the overloads taking an instanceId further down do not reach the control.
        /// </summary>
        public bool Play()
        {
            this.Log("Play");
            return this.axCtrl.Play();
        }

        public void Pause()
        {
            this.Log("Pause");
            this.axCtrl.Pause();
        }

        public void Stop()
        {
            this.Log("Stop");
            this.axCtrl.Stop();
        }

        public bool NextFrame()
        {
            this.Log("NextFrame");
            return this.axCtrl.NextFrame();
        }

        public bool PrevFrame()
        {
            this.Log("PrevFrame");
            return this.axCtrl.PrevFrame();
        }

        public bool FastForward(int speed)
        {
            this.Log("FastForward", speed);
            return this.axCtrl.FastForward(speed);
        }

        public bool FastBackward(int speed)
        {
            this.Log("FastBackward", speed);
            return this.axCtrl.FastBackward(speed);
        }

        public bool SlowPlay(int speed)
        {
            this.Log("SlowPlay", speed);
            return this.axCtrl.SlowPlay(speed);
        }

        /// <summary>
        /// This DateTime overload is forwarded; Jump(int, string) further down only returns false.
        /// </summary>
        public bool Jump(System.DateTime time)
        {
            this.Log("Jump", time);
            return this.axCtrl.Jump(time);
        }

        public System.DateTime PlayTime()
        {
            this.Log("PlayTime");
            return this.axCtrl.PlayTime();
        }

        public bool IsActive()
        {
            this.Log("IsActive");
            return this.axCtrl.IsActive();
        }

        /// <summary>
        /// Forwarded to the control's PlayGlags; PlayFlags(int) further down returns -1 instead.
        /// </summary>
        public int PlayFlags()
        {
            this.Log("PlayFlags");
            return this.axCtrl.PlayGlags();
        }

        public bool SelectAudio(int channel, int mode)
        {
            this.Log("SelectAudio", channel, mode);
            return this.axCtrl.SelectAudio(channel, mode);
        }

        public void Hide()
        {
            this.Log("Hide");
            this.axCtrl.Hide();
        }

        public string FsGetURL(string url, string charset)
        {
            this.Log("FsGetURL", url, charset);
            return this.axCtrl.FsGetURL(url, charset);
        }

        public bool OpenURL(string url, DateTime time_offset)
        {
            this.Log("OpenURL", url, time_offset);
            return this.axCtrl.OpenURL(url, time_offset);
        }

        public bool SetMetaFile(string url, string charset)
        {
            this.Log("SetMetaFile", url, charset);
            return this.axCtrl.SetMetaFile(url, charset);
        }

        /// <summary>
        /// This overload with a window handle, channel and rectangle is forwarded; the one taking
        /// an instanceId further down is not supported.
        /// </summary>
        public int AddVideoWindow(long hwnd, int ch, int left, int top, int width, int height)
        {
            this.Log("AddVideoWindow", hwnd, ch, left, top, width, height);
            return this.axCtrl.AddVideoWindow(hwnd, ch, left, top, width, height);
        }

        public bool SetVideoChannel(int wd, int channel)
        {
            this.Log("SetVideoChannel", wd, channel);
            return this.axCtrl.SetVideoChannel(wd, channel);
        }

        public bool RemoveVideoWindow(int id)
        {
            this.Log("RemoveVideoWindow", id);
            return this.axCtrl.RemoveVideoWindow(id);
        }

        /// <summary>
        /// Forwarded with the window id wd; SetVideoRect(int, int, int) further down returns false.
        /// </summary>
        public bool SetVideoRect(int wd, int left, int top, int width, int height)
        {
            this.Log("SetVideoRect", wd, left, top, width, height);
            return this.axCtrl.SetVideoRect(wd, left, top, width, height);
        }

        /// <summary>
        /// Forwarded with a handle; the parameterless RedrawWindow further down returns false.
        /// </summary>
        public bool RedrawWindow(int handle)
        {
            this.Log("RedrawWindow", handle);
            return this.axCtrl.RedrawWindow(handle);
        }

        public DateTime GetStartTime()
        {
            this.Log("GetStartTime");
            return this.axCtrl.GetStartTime();
        }

        public DateTime GetEndTime()
        {
            this.Log("GetEndTime");
            return this.axCtrl.GetEndTime();
        }

        /// <summary>
        /// FsOpen gives the descriptor that FsRead, FsSeekD, FsWrite, FsReadEx, FsClose and
        /// FsCloseEx take; all reading goes through the control.
        /// </summary>
        public int FsOpen(string url, int openFlags, string charset)
        {
            this.Log("FsOpen", url, openFlags, charset);
            return this.axCtrl.FsOpen(url, openFlags, charset);
        }

        public void FsClose(int fd)
        {
            this.Log("FsClose", fd);
            this.axCtrl.FsClose(fd);
        }

        /// <summary>
        /// The control returns the read data as an object; FsWrite and FsReadEx take it as byte[]
        /// and treat anything else as no data.
        /// </summary>
        public object FsRead(int fd, int len)
        {
            this.Log("FsRead", fd, len);
            return this.axCtrl.FsRead(fd, len);
        }

        /// <summary>
        /// Copying a file from the control to disk runs FsOpen, FsWriteOpen, optionally FsWriteSeek
        /// to the returned dataLen to continue after what is already on disk, FsWrite until done,
        /// then FsWriteClose and FsClose. dataLen is the size of the file on disk when opened.
        /// </summary>
        public ResultCode FsWriteOpen(string path, out long dataLen)
        {
            this.Log("FsWriteOpen", path);
            return this.fileWriter.Open(path, out dataLen);
        }

        public ResultCode FsWriteClose(string path)
        {
            this.Log("FsWriteClose", path);
            return this.fileWriter.Close(path);
        }

        /// <summary>
        /// Reads len bytes from fd before the writer looks up path, so the read takes place even
        /// when path has no open stream; null or a non-byte[] result gives Error. dataLen is the
        /// count actually returned: if the control gives 1000 bytes for a len of 4096, dataLen is
        /// 1000.
        /// </summary>
        public ResultCode FsWrite(string path, int fd, int len, out int dataLen)
        {
            this.Log("FsWrite", path, fd, len);
            return this.fileWriter.Write(path, this.axCtrl.FsRead(fd, len) as byte[], out dataLen);
        }

        /// <summary>
        /// -1 when path has no open stream, otherwise the new position from FileStream.Seek.
        /// </summary>
        public long FsWriteSeek(string path, long offset, SeekOrigin origin)
        {
            this.Log("FsWriteSeek", path, offset, origin);
            return this.fileWriter.Seek(path, offset, origin);
        }

        public bool FsSeekD(int fd, double offset, int whence)
        {
            this.Log("FsSeekD", fd, offset, whence);
            return this.axCtrl.FsSeekD(fd, offset, whence);
        }

        public double FsGetSizeD(string url)
        {
            this.Log("FsGetSizeD", url);
            return this.axCtrl.FsGetSizeD(url);
        }

        public bool OpenRTP(int audio_port1, int audio_port2, int video_port)
        {
            this.Log("OpenRTP", audio_port1, audio_port2, video_port);
            return this.axCtrl.OpenRTP(audio_port1, audio_port2, video_port);
        }

        public bool OpenRTP2(int audio_port1, int audio_port2, int audio_port3, int audio_port4, int video_port1, int video_port2)
        {
            this.Log("OpenRTP2", audio_port1, audio_port2, audio_port3, audio_port4, video_port1, video_port2);
            return this.axCtrl.OpenRTP2(audio_port1, audio_port2, audio_port3, audio_port4, video_port1, video_port2);
        }

        /// <summary>
        /// Forwarded to the control's own Close; the control, the write streams and the log stay as
        /// they are, unlike with Dispose.
        /// </summary>
        public void Close()
        {
            this.Log("Close");
            this.axCtrl.Close();
        }

        public bool SnapShot(string filename)
        {
            this.Log("SnapShot", filename);
            return this.axCtrl.SnapShot(filename);
        }

        public DateTime GetSnapShotTime()
        {
            this.Log("GetSnapShotTime");
            return this.axCtrl.GetSnapShotTime();
        }

        public int GetSnapShotFrameNumber()
        {
            this.Log("GetSnapShotFrameNumber");
            return this.axCtrl.GetSnapShotFrameNumber();
        }

        public bool SaveXML(string url, string filename)
        {
            this.Log("SaveXML", url, filename);
            return this.axCtrl.SaveXML(url, filename);
        }

        public string GetXMLElement(string filename, string tag)
        {
            this.Log("GetXMLElement", filename, tag);
            return this.axCtrl.GetXMLElement(filename, tag);
        }

        public bool UpStart(int id, string url, string path, int options)
        {
            this.Log("UpStart", id, url, path, options);
            return this.axCtrl.UpStart(id, url, path, options);
        }

        public bool SetAspectRatio(double ratio)
        {
            this.Log("SetAspectRatio", ratio);
            return this.axCtrl.SetAspectRatio(ratio);
        }

        /// <summary>
        /// The handle this returns is what EvDisconnectEx, EvSendRequestEx, EvSendNotifyEx and
        /// EvSendResponseEx take.
        /// </summary>
        public int EvConnectServerEx(string ip, int port, string systemName)
        {
            this.Log("EvConnectServerEx", ip, port, systemName);
            return this.axCtrl.EvConnectServerEx(ip, port, systemName);
        }

        public bool EvDisconnectEx(int handle)
        {
            this.Log("EvDisconnectEx", handle);
            return this.axCtrl.EvDisconnectEx(handle);
        }

        /// <summary>
        /// With a single non-array argument this overload is chosen over the params overload
        /// further down and the object reaches the control as it is; an object[] variable passed
        /// alone binds to the params overload instead.
        /// </summary>
        public object EvSendRequestEx(int handle, object args)
        {
            this.Log("EvSendRequestEx", handle, args);
            return this.axCtrl.EvSendRequestEx(handle, args);
        }

        public bool EvSendNotifyEx(int handle, object args)
        {
            this.Log("EvSendNotifyEx", handle, args);
            return this.axCtrl.EvSendNotifyEx(handle, args);
        }

        /// <summary>
        /// VpuEvControl_ members go to the VpuEv object through Ev rather than to the control's own
        /// methods.
        /// </summary>
        public bool VpuEvControl_SetParam(string name, string value)
        {
            this.Log("VpuEvControl_SetParam", name, value);
            return this.Ev().SetParam(name, value);
        }

        public bool VpuEvControl_EVDisconnect()
        {
            this.Log("VpuEvControl_EVDisconnect");
            return this.Ev().EVDisconnect();
        }

        public bool VpuEvControl_EVIsAlive(params object[] vaArgs)
        {
            this.Log("VpuEvControl_EVIsAlive", vaArgs);
            return this.Ev().EVIsAlive();
        }

        public object VpuEvControl_EVSendRequest(params object[] vaArgs)
        {
            this.Log("VpuEvControl_EVSendRequest", vaArgs);
            return this.Ev().EVSendRequest(vaArgs);
        }

        public bool VpuEvControl_EVSendNotify(params object[] vaArgs)
        {
            this.Log("VpuEvControl_EVSendNotify", vaArgs);
            return this.Ev().EVSendNotify(vaArgs);
        }

        public string VpuEvControl_GetPIOpenAddr()
        {
            this.Log("VpuEvControl_GetPIOpenAddr");
            return this.Ev().GetPIOpenAddr();
        }

        public double GetFrameRate(int ch)
        {
            this.Log("GetFrameRate", ch);
            return this.axCtrl.GetFrameRate(ch);
        }

        /// <summary>
        /// Like the other instanceId overloads below, this has no counterpart in the control: it
        /// logs the call, writes not supported and returns a failure value without touching the
        /// control.
        /// </summary>
        public bool AddVideoWindow(int instanceId, long hWnd, int width, int height)
        {
            this.Log("AddVideoWindow", instanceId, hWnd, width, height);
            this.NotSupported("AddVideoWindow");
            return false;
        }

        public int AddPlayModule(int sourceType, int channel)
        {
            this.Log("AddPlayModule", sourceType, channel);
            this.NotSupported("AddPlayModule");
            return -1;
        }

        public bool RemovePlayModule(int instanceId)
        {
            this.Log("RemovePlayModule", instanceId);
            this.NotSupported("RemovePlayModule");
            return false;
        }

        public bool SetVideoRect(int instanceId, int width, int height)
        {
            this.Log("SetVideoRect", instanceId, width, height);
            this.NotSupported("SetVideoRect");
            return false;
        }

        public bool RedrawWindow()
        {
            this.Log("RedrawWindow");
            this.NotSupported("RedrawWindow");
            return false;
        }

        public bool SetBackColor(int instanceId, int color)
        {
            this.Log("SetBackColor", instanceId, color);
            this.NotSupported("SetBackColor");
            return false;
        }

        public bool ClearImage(int instanceId)
        {
            this.Log("ClearImage", instanceId);
            this.NotSupported("ClearImage");
            return false;
        }

        public bool SetAudioVolume(int instanceId, int volume, int barance)
        {
            this.Log("SetAudioVolume", instanceId, volume, barance);
            this.NotSupported("SetAudioVolume");
            return false;
        }

        public bool SetCameraViewMode(int viewMode, int movement)
        {
            this.Log("SetCameraViewMode", viewMode, movement);
            this.NotSupported("SetCameraViewMode");
            return false;
        }

        public bool SetPartialMovePos(int movement)
        {
            this.Log("SetPartialMovePos", movement);
            this.NotSupported("SetPartialMovePos");
            return false;
        }

        /// <summary>
        /// Forwarded to EvDisconnectEx, the same call as EvDisconnectEx above.
        /// </summary>
        public bool EvDisconnectServerEx(int ihandle)
        {
            this.Log("EvDisconnectServerEx", ihandle);
            return this.axCtrl.EvDisconnectEx(ihandle);
        }

        /// <summary>
        /// The params array is passed to the control as one object; in the log it shows only as its
        /// type name, because it is one argument among others.
        /// </summary>
        public bool EvSendNotifyEx(int ihandle, params object[] vaArgs)
        {
            this.Log("EvSendNotifyEx", ihandle, vaArgs);
            return this.axCtrl.EvSendNotifyEx(ihandle, vaArgs);
        }

        public object EvSendRequestEx(int ihandle, params object[] vaArgs)
        {
            this.Log("EvSendRequestEx", ihandle, vaArgs);
            return this.axCtrl.EvSendRequestEx(ihandle, vaArgs);
        }

        /// <summary>
        /// true when the control returns any response object; the object itself is dropped.
        /// </summary>
        public bool EvSendResponseEx(int ihandle, int code, params object[] vaArgs)
        {
            this.Log("EvSendResponseEx", ihandle, code, vaArgs);
            return this.axCtrl.EvSendResponseEx(ihandle, code, vaArgs) != null;
        }

        /// <summary>
        /// The connection goes through EVConnectServer2 of the VpuEv object.
        /// </summary>
        public long VpuEvControl_EVConnectServer()
        {
            this.Log("VpuEvControl_EVConnectServer");
            return this.Ev().EVConnectServer2();
        }

        /// <summary>
        /// Same call as VpuEvControl_EVDisconnect.
        /// </summary>
        public bool VpuEvControl_EVDisconnectServer()
        {
            this.Log("VpuEvControl_EVDisconnectServer");
            return this.Ev().EVDisconnect();
        }

        public bool VpuEvControl_SetEventWnd(object vWnd)
        {
            this.Log("VpuEvControl_SetEventWnd", vWnd);
            return this.Ev().SetEventWnd(vWnd);
        }

        /// <summary>
        /// OpenRTP3 and the VS calls have no counterpart here; OpenRTP and OpenRTP2 above are the
        /// forwarded ones.
        /// </summary>
        public bool OpenRTP3(int port_no, int range)
        {
            this.Log("OpenRTP3", port_no, range);
            this.NotSupported("OpenRTP3");
            return false;
        }

        public bool VSStart(int appType)
        {
            this.Log("VSStart", appType);
            this.NotSupported("VSStart");
            return false;
        }

        public bool VSStop()
        {
            this.Log("VSStop");
            this.NotSupported("VSStop");
            return false;
        }

        public bool FastBackward(int instanceId, int mode)
        {
            this.Log("FastBackward", instanceId, mode);
            this.NotSupported("FastBackward");
            return false;
        }

        public bool FastForward(int instanceId, int mode)
        {
            this.Log("FastForward", instanceId, mode);
            this.NotSupported("FastForward");
            return false;
        }

        public bool Jump(int instanceId, string utc_time)
        {
            this.Log("Jump", instanceId, utc_time);
            this.NotSupported("Jump");
            return false;
        }

        public bool NextFrame(int instanceId)
        {
            this.Log("NextFrame", instanceId);
            this.NotSupported("NextFrame");
            return false;
        }

        public bool Pause(int instanceId)
        {
            this.Log("Pause", instanceId);
            this.NotSupported("Pause");
            return false;
        }

        public bool Play(int instanceId)
        {
            this.Log("Play", instanceId);
            this.NotSupported("Play");
            return false;
        }

        public bool PlayByTime(int instanceId, string utc_time)
        {
            this.Log("PlayByTime", instanceId, utc_time);
            this.NotSupported("PlayByTime");
            return false;
        }

        public bool PrevFrame(int instanceId)
        {
            this.Log("PrevFrame", instanceId);
            this.NotSupported("PrevFrame");
            return false;
        }

        public bool SlowPlay(int instanceId, int direction, int mode)
        {
            this.Log("SlowPlay", instanceId, direction, mode);
            this.NotSupported("SlowPlay");
            return false;
        }

        public bool SnapShot(int instanceId, string file_name, int format)
        {
            this.Log("SnapShot", instanceId, file_name, format);
            this.NotSupported("SnapShot");
            return false;
        }

        public bool Stop(int instanceId)
        {
            this.Log("Stop", instanceId);
            this.NotSupported("Stop");
            return false;
        }

        public bool AddPlayList(int instanceId, int file_no, string filepass, string file_start)
        {
            this.Log("AddPlayList", instanceId, file_no, filepass, file_start);
            this.NotSupported("AddPlayList");
            return false;
        }

        public bool DeletePlayList(int instanceId)
        {
            this.Log("DeletePlayList", instanceId);
            this.NotSupported("DeletePlayList");
            return false;
        }

        public string GetPlayList(int instanceId, int file_no)
        {
            this.Log("GetPlayList", instanceId, file_no);
            this.NotSupported("GetPlayList");
            return null;
        }

        public bool SetPlayTimeRange(int instanceId, string play_start, string play_end)
        {
            this.Log("SetPlayTimeRange", instanceId, play_start, play_end);
            this.NotSupported("SetPlayTimeRange");
            return false;
        }

        public string GetPlayTimeRange(int instanceId, int time_flg)
        {
            this.Log("GetPlayTimeRange", instanceId, time_flg);
            this.NotSupported("GetPlayTimeRange");
            return null;
        }

        public bool PlaySyncJump(int instanceId, string jump_time)
        {
            this.Log("PlaySyncJump", instanceId, jump_time);
            this.NotSupported("PlaySyncJump");
            return false;
        }

        public bool SaveThumbnail(int instanceId, string utc_time, string file_name, int format)
        {
            this.Log("SaveThumbnail", instanceId, utc_time, file_name, format);
            this.NotSupported("SaveThumbnail");
            return false;
        }

        /// <summary>
        /// Every flag is logged even though nothing is set on the control.
        /// </summary>
        public bool SetPlayOSD(int agency, int unit, int shift, int area, int vehicleID, int officer1_ID, int officer1_Name, int officer2_ID, int officer2_Name, int camera_ID, int gps_LAT, int gps_LON, int gps_SPD, int radar_OWN, int radar_TGT, int fiveFields, int fiveFields_BWC, int trigger, int timeStamp, int textLine, int strColor, int borderColor, int strPos, string strFont, int displayMode, int displayOrder)
        {
            this.Log("SetPlayOSD", agency, unit, shift, area, vehicleID, officer1_ID, officer1_Name, officer2_ID, officer2_Name, camera_ID, gps_LAT, gps_LON, gps_SPD, radar_OWN, radar_TGT, fiveFields, fiveFields_BWC, trigger, timeStamp, textLine, strColor, borderColor, strPos, strFont, displayMode, displayOrder);
            this.NotSupported("SetPlayOSD");
            return false;
        }

        public bool BWCSnapshot(int instance_id, string url, string charset)
        {
            this.Log("BWCSnapshot", instance_id, url, charset);
            this.NotSupported("BWCSnapshot");
            return false;
        }

        /// <summary>
        /// Unlike IsActive() above, which asks the control, this overload always returns false.
        /// </summary>
        public bool IsActive(int instanceId)
        {
            this.Log("IsActive", instanceId);
            this.NotSupported("IsActive");
            return false;
        }

        public int PlayFlags(int instanceId)
        {
            this.Log("PlayFlags", instanceId);
            this.NotSupported("PlayFlags");
            return -1;
        }

        public string PlayTime(int instanceId)
        {
            this.Log("PlayTime", instanceId);
            this.NotSupported("PlayTime");
            return null;
        }

        public string GetStartTime(int instanceId)
        {
            this.Log("GetStartTime", instanceId);
            this.NotSupported("GetStartTime");
            return null;
        }

        public string GetEndTime(int instanceId)
        {
            this.Log("GetEndTime", instanceId);
            this.NotSupported("GetEndTime");
            return null;
        }

        public string GetSnapshotTime(int instanceId)
        {
            this.Log("GetSnapshotTime", instanceId);
            this.NotSupported("GetSnapshotTime");
            return null;
        }

        public int GetSnapShotFrameNumber(int instanceId)
        {
            this.Log("GetSnapShotFrameNumber", instanceId);
            this.NotSupported("GetSnapShotFrameNumber");
            return -1;
        }

        /// <summary>
        /// UpStop and UpGetStatus pass id to the control as UpStart does.
        /// </summary>
        public bool UpStop(int id, int stopMode)
        {
            this.Log("UpStop", id, stopMode);
            return this.axCtrl.UpStop(id, stopMode);
        }

        public int UpGetStatus(int id)
        {
            this.Log("UpGetStatus", id);
            return this.axCtrl.UpGetStatus(id);
        }

        /// <summary>
        /// plStatus is logged and left as passed in.
        /// </summary>
        public bool FsDelete(string pszUrl, ref int plStatus)
        {
            this.Log("FsDelete", pszUrl, plStatus);
            this.NotSupported("FsDelete");
            return false;
        }

        public bool SetRcvMetaBinary(int mode)
        {
            this.Log("SetRcvMetaBinary", mode);
            this.NotSupported("SetRcvMetaBinary");
            return false;
        }

        public bool AddMetaList(int idNo, string url, string charset)
        {
            this.Log("AddMetaList", idNo, url, charset);
            this.NotSupported("AddMetaList");
            return false;
        }

        public bool DeleteMetaList()
        {
            this.Log("DeleteMetaList");
            this.NotSupported("DeleteMetaList");
            return false;
        }

        public string GetMetaList(int idNo)
        {
            this.Log("GetMetaList", idNo);
            this.NotSupported("GetMetaList");
            return null;
        }

        public bool StreamingPortOpen(int instance_id, int port_no)
        {
            this.Log("StreamingPortOpen", instance_id, port_no);
            this.NotSupported("StreamingPortOpen");
            return false;
        }

        public bool StreamingPortClose(int instance_id)
        {
            this.Log("StreamingPortClose", instance_id);
            this.NotSupported("StreamingPortClose");
            return false;
        }

        public bool SetOsdInfo(object pLoginInfo, object pStreamSettings, object pTriggerSettings, object pSpeedTriggerSettings, object pTimeSettings, object pDeviceInformation)
        {
            this.Log("SetOsdInfo", pLoginInfo, pStreamSettings, pTriggerSettings, pSpeedTriggerSettings, pTimeSettings, pDeviceInformation);
            this.NotSupported("SetOsdInfo");
            return false;
        }

        public double GetAspectRatio()
        {
            this.Log("GetAspectRatio");
            return this.axCtrl.GetAspectRatio();
        }

        /// <summary>
        /// Only switches the logging in the constructor's OnMetaEvent handler; handlers added
        /// through the OnMetaEvent event are called either way.
        /// </summary>
        public void SetOnMetaEventLogEnabled(bool sw)
        {
            this.Log("SetOnMetaEventLogEnabled", sw);
            this.metaEventLogEnabled = sw;
        }

        /// <summary>
        /// Like the MP4 event above, the MP4 playback members have no source in this control and
        /// return false or null.
        /// </summary>
        public bool JumpMP4(int instance_id, string process_time)
        {
            this.Log("JumpMP4", instance_id, process_time);
            this.NotSupported("JumpMP4");
            return false;
        }

        public bool AddPlayListMP4(int instance_id, int file_no, string filepath, string file_start)
        {
            this.Log("AddPlayListMP4", instance_id, file_no, filepath, file_start);
            this.NotSupported("AddPlayListMP4");
            return false;
        }

        public bool SaveThumbnailMP4(int instance_id, string process_time, string file_name, int format)
        {
            this.Log("SaveThumbnailMP4", instance_id, process_time, file_name, format);
            this.NotSupported("SaveThumbnailMP4");
            return false;
        }

        public bool PlaySyncJumpMP4(int instance_id, string jump_time)
        {
            this.Log("PlaySyncJumpMP4", instance_id, jump_time);
            this.NotSupported("PlaySyncJumpMP4");
            return false;
        }

        public bool PlayByTimeMP4(int instance_id, string process_time)
        {
            this.Log("PlayByTimeMP4", instance_id, process_time);
            this.NotSupported("PlayByTimeMP4");
            return false;
        }

        public bool SetPlayTimeRangeMP4(int instance_id, string play_end)
        {
            this.Log("SetPlayTimeRangeMP4", instance_id, play_end);
            this.NotSupported("SetPlayTimeRangeMP4");
            return false;
        }

        public string GetPlayTimeRangeMP4(int instance_id)
        {
            this.Log("GetPlayTimeRangeMP4", instance_id);
            this.NotSupported("GetPlayTimeRangeMP4");
            return null;
        }

        public string PlayTimeMP4(int instance_id)
        {
            this.Log("PlayTimeMP4", instance_id);
            this.NotSupported("PlayTimeMP4");
            return null;
        }

        public string GetStartTimeMP4(int instance_id)
        {
            this.Log("GetStartTimeMP4", instance_id);
            this.NotSupported("GetStartTimeMP4");
            return null;
        }

        public string GetEndTimeMP4(int instance_id)
        {
            this.Log("GetEndTimeMP4", instance_id);
            this.NotSupported("GetEndTimeMP4");
            return null;
        }

        public string GetSnapShotTimeMP4(int instance_id)
        {
            this.Log("GetSnapShotTimeMP4", instance_id);
            this.NotSupported("GetSnapShotTimeMP4");
            return null;
        }

        /// <summary>
        /// The authenticated connection steps are not available here and return -1 or null, so
        /// callers get no handle or challenge code.
        /// </summary>
        public int EvScanAuthEx(string ip, int port, string systemName)
        {
            this.Log("EvScanAuthEx", ip, port, systemName);
            this.NotSupported("EvScanAuthEx");
            return -1;
        }

        public string EvGetChallengeCodeEx()
        {
            this.Log("EvGetChallengeCodeEx");
            this.NotSupported("EvGetChallengeCodeEx");
            return null;
        }

        public int EvConnectServerEx_Auth(string ip, int port, string systemName, string rcode)
        {
            this.Log("EvConnectServerEx_Auth", ip, port, systemName, rcode);
            this.NotSupported("EvConnectServerEx_Auth");
            return -1;
        }

        public int EvRegisterAuthEx(string ip, int port, string systemName)
        {
            this.Log("EvRegisterAuthEx", ip, port, systemName);
            this.NotSupported("EvRegisterAuthEx");
            return -1;
        }

        public long VpuEvControl_EVScanAuth()
        {
            this.Log("VpuEvControl_EVScanAuth");
            this.NotSupported("VpuEvControl_EVScanAuth");
            return -1;
        }

        public string VpuEvControl_EVGetChallengeCode()
        {
            this.Log("VpuEvControl_EVGetChallengeCode");
            this.NotSupported("VpuEvControl_EVGetChallengeCode");
            return null;
        }

        public long VpuEvControl_EVConnectServerAuth(string rcode)
        {
            this.Log("VpuEvControl_EVConnectServerAuth", rcode);
            this.NotSupported("VpuEvControl_EVConnectServerAuth");
            return -1;
        }

        public long VpuEvControl_EVRegisterAuth()
        {
            this.Log("VpuEvControl_EVRegisterAuth");
            this.NotSupported("VpuEvControl_EVRegisterAuth");
            return -1;
        }

        /// <summary>
        /// With boNoLog true the call line is skipped, but NotSupported still writes a line on
        /// every call.
        /// </summary>
        public int VpuEvControl_GetEVSearchNum(bool boNoLog)
        {
            if (!boNoLog) this.Log("VpuEvControl_GetEVSearchNum", boNoLog);
            this.NotSupported("VpuEvControl_GetEVSearchNum");
            return -1;
        }

        /// <summary>
        /// The out values are set to null before -1 is returned, so callers always get them
        /// assigned.
        /// </summary>
        public long VpuEvControl_GetEVSearchResult(int num, bool boNoLog, out string ipAddr, out string serialNo, out string camID)
        {
            if (!boNoLog) this.Log("VpuEvControl_GetEVSearchResult", num, boNoLog);
            ipAddr = null;
            serialNo = null;
            camID = null;
            this.NotSupported("VpuEvControl_GetEVSearchResult");
            return -1;
        }

        public int VpuEvControl_EVSearchDevice(bool boNoLog)
        {
            if (!boNoLog) this.Log("VpuEvControl_EVSearchDevice", boNoLog);
            this.NotSupported("VpuEvControl_EVSearchDevice");
            return -1;
        }

        public bool VpuEvControl_EVIsAliveBWC()
        {
            this.Log("VpuEvControl_EVIsAliveBWC");
            this.NotSupported("VpuEvControl_EVIsAliveBWC");
            return false;
        }

        /// <summary>
        /// Per-instance audio and stream format settings are not supported and return false.
        /// </summary>
        public bool NoiseReductionMode(int instance_id, int EffectMode)
        {
            this.Log("NoiseReductionMode", instance_id, EffectMode);
            this.NotSupported("NoiseReductionMode");
            return false;
        }

        public bool MicBFAngle(int instance_id, double dAngleH, double dAngleV, int DirectionNo)
        {
            this.Log("MicBFAngle", instance_id, dAngleH, dAngleV, DirectionNo);
            this.NotSupported("MicBFAngle");
            return false;
        }

        public bool SetStreamFormat(int instance_id, int format)
        {
            this.Log("SetStreamFormat", instance_id, format);
            this.NotSupported("SetStreamFormat");
            return false;
        }

        /// <summary>
        /// &amp;= does not short-circuit, so every parameter is sent even after one fails: with
        /// three entries where the second fails, all three are sent and false is returned. An empty
        /// list gives true; aLogBulk only appears in the log.
        /// </summary>
        public bool SetParams(List<SetParamData> aPrmList, bool aLogBulk, bool boNoLog)
        {
            if (!boNoLog) this.Log("SetParams", aPrmList, aLogBulk, boNoLog);
            bool ret = true;
            foreach (SetParamData prm in aPrmList)
            {
                ret &= this.axCtrl.SetParam(prm.ParamName, prm.ParamValue);
            }
            return ret;
        }

        /// <summary>
        /// Same as SetParams, but each parameter goes to the VpuEv object.
        /// </summary>
        public bool VpuEvControl_SetParams(List<SetParamData> aPrmList, bool aLogBulk, bool boNoLog)
        {
            if (!boNoLog) this.Log("VpuEvControl_SetParams", aPrmList, aLogBulk, boNoLog);
            bool ret = true;
            foreach (SetParamData prm in aPrmList)
            {
                ret &= this.Ev().SetParam(prm.ParamName, prm.ParamValue);
            }
            return ret;
        }

        /// <summary>
        /// Checked on the local file system with url as a path, not through the control; the return
        /// value is always true and the answer is in isExist.
        /// </summary>
        public bool IsFileExist(string url, out bool isExist)
        {
            this.Log("IsFileExist", url);
            isExist = File.Exists(url);
            return true;
        }

        /// <summary>
        /// Local file system check like IsFileExist; always returns true, with the answer in
        /// isDirectory.
        /// </summary>
        public bool IsDirectory(string url, out bool isDirectory)
        {
            this.Log("IsDirectory", url);
            isDirectory = Directory.Exists(url);
            return true;
        }

        /// <summary>
        /// Reads the whole file from the local file system; File.ReadAllText detects a byte order
        /// mark and otherwise reads UTF-8. Exceptions such as a missing file are not caught here,
        /// so true is the only value returned.
        /// </summary>
        public bool ReadXMLFile(string url, out string xmlText)
        {
            this.Log("ReadXMLFile", url);
            xmlText = File.ReadAllText(url);
            return true;
        }

        /// <summary>
        /// readLen counts bytes, not Base64 characters: 3 bytes give readLen 3 and a 4-character
        /// string. When the control returns no byte[], the result is null and readLen 0.
        /// </summary>
        public string FsReadEx(int fd, int len, out int readLen)
        {
            this.Log("FsReadEx", fd, len);
            byte[] data = this.axCtrl.FsRead(fd, len) as byte[];
            readLen = data == null ? 0 : data.Length;
            // バイナリをそのまま文字列で運ぶためBase64にする
            return data == null ? null : Convert.ToBase64String(data);
        }

        /// <summary>
        /// Same call as FsClose, paired with FsReadEx.
        /// </summary>
        public void FsCloseEx(int fd)
        {
            this.Log("FsCloseEx", fd);
            this.axCtrl.FsClose(fd);
        }
    }
}
