using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security;
using System.Threading;
using ICV.Tests.APFW;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.AVViewer.CTRL;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.SDK;

namespace ICV.Tests.Programs
{
    /// <summary>
    /// Runs the controller program (002) through ICVApplicationContext in its own AppDomain, with the
    /// appSettings of its shipped AVViewerCTRL.exe.config (application class, process ID, children
    /// next to the exe) and free ports, a log in a temporary folder and the given overrides.
    /// </summary>
    public sealed class ControllerDomain : IDisposable
    {
        public static readonly string ExeDir = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
            "..", "..", "..", "..", "build", "app", "AVViewerCTRL", "bin", "Debug"));

        public readonly string Dir;
        public readonly ControllerDomainRunner Runner;

        public ControllerDomain(IDictionary<string, string> overrides)
        {
            Dir = Path.Combine(Path.GetTempPath(), "icvctrl_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
            string logConfig = Path.Combine(Dir, "log4net.config");
            File.WriteAllText(logConfig,
                "<log4net><appender name=\"A\" type=\"Lorvolin.PRIVATRA.ICV.APFW.Log.Appender.ICVDateFolderRollingFileAppender, ICVAPFW\">" +
                "<DirBase value=\"" + SecurityElement.Escape(Path.Combine(Dir, "Log")) + "\" /><FilePrefix value=\"APFWLog_\" /><IsProcessSync value=\"true\" />" +
                "<lockingModel type=\"log4net.Appender.FileAppender+MinimalLock\" />" +
                "<layout type=\"log4net.Layout.PatternLayout\"><conversionPattern value=\"%date [%property{pId}] %-5level %message%newline%exception\" /></layout>" +
                "</appender><root><level value=\"ALL\" /><appender-ref ref=\"A\" /></root></log4net>");

            var all = ApfwDomain.AppSettingsOf(Path.Combine(ExeDir, "AVViewerCTRL.exe.config"));
            all["LogConfigPath"] = logConfig;
            all["ProcessServicePort"] = ApfwDomain.FreePort().ToString();
            all["ProcessServiceNTFPort"] = ApfwDomain.FreePort().ToString();
            // The children are the exes next to the controller's (ID=EXE;...).
            all["ChildProcesses"] = string.Join(";", all["ChildProcesses"].Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(c => c.Split('=')).Select(c => c[0] + "=" + Path.Combine(ExeDir, c[1])));
            foreach (var kv in overrides)
            {
                all[kv.Key] = kv.Value;
            }
            Runner = ApfwDomain.Create<ControllerDomainRunner>(ApfwDomain.NewDomain(Path.Combine(Dir, "app.config"), all));
        }

        public string LogText()
        {
            return ApfwDomain.LogsIn(Path.Combine(Dir, "Log"));
        }

        /// <summary>
        /// Ends the controller (and so its children). The domain is not unloaded (see ApfwDomain).
        /// </summary>
        public void Dispose()
        {
            Runner.Term();
        }
    }

    /// <summary>
    /// The controller as shipped with its ActiveX child, and a UI process of the test application in place of the
    /// WPF program (its receiver is the test's): both services at fixed addresses, started and connected. The
    /// controller calls its own service as the UI or another caller does.
    /// </summary>
    public sealed class ControllerWithUI : IDisposable
    {
        public readonly ApfwDomain UI;
        public readonly ControllerDomain Controller;

        public ControllerWithUI()
        {
            int uiPort = ApfwDomain.FreePort();
            int ctrlPort = ApfwDomain.FreePort();
            UI = new ApfwDomain(new Dictionary<string, string>
            {
                { "AppKind", "SVC" },
                { "ProcessServiceUniqueID", AVViewerCTRL.UIProcessId },
                { "ProcessServiceProtocol", "HTTP" },
                { "ProcessServicePort", uiPort.ToString() },
                { "ProcessServiceNTFPort", ApfwDomain.FreePort().ToString() },
            });
            Controller = new ControllerDomain(new Dictionary<string, string>
            {
                { "AppKind", "SVC" },
                { "ProcessServicePort", ctrlPort.ToString() },
                { "ChildProcesses", AVViewerCTRL.ActiveXProcessId + "=" + Path.Combine(ControllerDomain.ExeDir, "AVViewerACTX.exe") },
                { "ICVService." + AVViewerCTRL.UIProcessId, "http://localhost:" + uiPort + "/" + AVViewerCTRL.UIProcessId },
                { "ICVService.ControllerProcess", "http://localhost:" + ctrlPort + "/ControllerProcess" },
            });
            UI.Runner.Start();
            Xunit.Assert.True(UI.Runner.WaitAppMain(20000), UI.Runner.Error());
            Controller.Runner.Start();
            Xunit.Assert.True(Controller.Runner.WaitConnected(AVViewerCTRL.ActiveXProcessId, 30000), Controller.Runner.State() + Controller.LogText());
        }

        public void Dispose()
        {
            Controller.Dispose();
            UI.Dispose();
        }
    }

    /// <summary>
    /// The part of a test that runs inside the controller's AppDomain (or another program's: the start is the
    /// program's, on an STA thread as its Main).
    /// </summary>
    public class ControllerDomainRunner : MarshalByRefObject
    {
        private ICVApplicationContext ctx;
        private Thread thread;
        private string error;

        public void Start()
        {
            ctx = new ICVApplicationContext();
            ICVApplication.AppCtx = ctx;
            thread = new Thread(() =>
            {
                try
                {
                    ctx.ApfwAppStart(false, null);
                }
                catch (Exception e)
                {
                    error = e.ToString();
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        /// <summary>The application class the start created, and the exception that ended it, if any.</summary>
        public string State()
        {
            return (ctx.FWAppStartupIF == null ? "-" : ctx.FWAppStartupIF.GetType().FullName) + " " + error;
        }

        /// <summary>Waits until the process service of the given process is connected.</summary>
        public bool WaitConnected(string processId, int timeoutMs)
        {
            var limit = DateTime.Now.AddMilliseconds(timeoutMs);
            while (DateTime.Now < limit && thread.IsAlive)
            {
                try
                {
                    if (ctx.GetICVProcessService(processId).isProcessServiceStarted())
                    {
                        return true;
                    }
                }
                catch (ArgumentException)
                {
                    // not registered yet
                }
                Thread.Sleep(100);
            }
            return false;
        }

        /// <summary>Waits until the process service of the given process is registered (the start has set up its links).</summary>
        public bool WaitRegistered(string processId, int timeoutMs)
        {
            var limit = DateTime.Now.AddMilliseconds(timeoutMs);
            while (DateTime.Now < limit && thread.IsAlive && !ctx.isRelationProcess(processId))
            {
                Thread.Sleep(100);
            }
            return ctx.isRelationProcess(processId);
        }

        public void Term()
        {
            if (ctx != null)
            {
                ctx.ApfwAppTerm();
            }
        }

        /// <summary>
        /// As the AVViewer does: the SDK's player control (FESDK) gets the notices, and the ActiveX process is
        /// asked for an MP4 player instance, a play module, the file and play. Returns whether each answer is a
        /// success and the first play time notice (or null when none comes within 20 s).
        /// </summary>
        public string[] PlayMP4(string file, string fileStart)
        {
            var times = new BlockingCollection<string>();
            IICVActiveXAPI actX = ICVApplication.GetApi<IICVActiveXAPI>(AVViewerCTRL.ActiveXProcessId);
            IVpuControl vpuControl = Lorvolin.PRIVATRA.ICV.FESDK.FESDK.CreateObjectForAVV(actX, null, null, null, true);
            vpuControl.RegisterCallback((code, prm) =>
            {
                if (code == NotifyCode.UpdatePlayingTimeMP4)
                {
                    times.Add((string)prm[0]);
                }
                return null;
            });

            string key = AVVDef.MP4PlayActXKey;
            ResultCode created = actX.CreateInstance(key, VpuType.Ver25, ScreenType.MP4);
            int instanceId = actX.AddPlayModule(key, 0, 1);
            bool opened = actX.AddPlayListMP4(key, instanceId, 0, file, fileStart);
            bool played = actX.Play(key, instanceId);
            string time;
            times.TryTake(out time, 20000);
            return new[] { (created == ResultCode.Success).ToString(), (instanceId >= 0).ToString(), opened.ToString(), played.ToString(), time };
        }

        /// <summary>
        /// As a caller (BEC, FE) does: asks the controller of the given process to start the AVViewer with a
        /// start parameter of this caller kind and parameter file, and the start file (or none).
        /// </summary>
        public void ExecuteAVViewerRequest(string processId, string caller, string prmFileName, string startFile)
        {
            var prm = new AVVDef.AVViewerStartParam { AvvCaller = (AVVDef.AVViewerCaller)Enum.Parse(typeof(AVVDef.AVViewerCaller), caller), PrmFileName = prmFileName };
            FEBase.StreamFiles playFiles = startFile == null ? null : new FEBase.StreamFiles { stream = new List<string> { startFile } };
            ICVApplication.GetApi<IICVAVVArchiveControllerAPI>(processId).AVViewer_ExecuteRequest(new AVVDef.AVViewerUIStartupInfo { AvvStartPrm = prm, playFiles = playFiles });
        }

        /// <summary>
        /// As the UI's MP4 viewer does, one step: "SetParam" (the file, of the given start time), "SetPlayList", or
        /// "Seek" (SetSeek, then PlayByTime, at the given time); a seek returns both answers.
        /// </summary>
        public string MP4Viewer(string processId, string step, string file, string time)
        {
            IICVAVVArchiveControllerAPI archive = ICVApplication.GetApi<IICVAVVArchiveControllerAPI>(processId);
            if (step == "SetParam")
            {
                var files = new List<MP4FileInfo> { new MP4FileInfo { filename = Path.GetFileName(file) } };
                archive.MP4Viewer_ExecuteSetParam(new AVVDef.MP4ViewerUIStartupInfo { mp4SelInfo = new MP4ConvertInfo { path = Path.GetDirectoryName(file), files = files, startTime = time } });
            }
            else if (step == "SetPlayList")
            {
                archive.MP4Viewer_ExecuteSetPlayList();
            }
            else
            {
                return Text(archive.MP4Viewer_SetSeek(0, time)) + " " + Text(archive.MP4Viewer_PlayByTime(0, time));
            }
            return null;
        }

        /// <summary>As the AVViewer UI does for a body-worn camera's operation: asks the controller to log it as the user's.</summary>
        public void OutputBWCUserLog(string processId, string data)
        {
            ICVApplication.GetApi<IICVBECImportControllerAPI>(processId).BWCAVViewerOutputUserLogging(
                new AVVDef.BWCLogInfo { ope = Lorvolin.PRIVATRA.ICV.COMMON.OperationKind.DATA_ADD, data = data, type = "SnapShot", success = true });
        }

        /// <summary>Enum names have aliases (ToString may give another name of the value): an answer is written as Success or its number.</summary>
        private static string Text(ResultCode code)
        {
            return code == ResultCode.Success ? "Success" : ((int)code).ToString();
        }

        /// <summary>
        /// As a caller of the given kind does for a folder of recordings (a body-worn camera's USB folder): starts the
        /// viewer on the folder, enters archive mode, lists and converts the folder's files, selects the first
        /// recording, plays, pauses and jumps to jumpTo, takes a snapshot into snapshotFolder, copies it to copyFile
        /// (StartImporting) and deletes the copy (without jumpTo it ends at the list). Returns each step's answer.
        /// </summary>
        public string[] RunArchiveJobs(string processId, string caller, string folder, string jumpTo, string snapshotFolder, string copyFile)
        {
            var result = new List<string>();
            try
            {
                ArchiveJobs(result, processId, caller, folder, jumpTo, snapshotFolder, copyFile);
            }
            catch (Exception e)
            {
                // the framework's exceptions do not cross the domain
                result.Add(e.ToString());
            }
            return result.ToArray();
        }

        private static void ArchiveJobs(List<string> result, string processId, string caller, string folder, string jumpTo, string snapshotFolder, string copyFile)
        {
            IICVAVVArchiveControllerAPI archive = ICVApplication.GetApi<IICVAVVArchiveControllerAPI>(processId);
            IICVFEFileControllerAPI file = ICVApplication.GetApi<IICVFEFileControllerAPI>(processId);
            OpenFolder(archive, caller, folder);

            Func<ResultCode, string> text = Text;
            result.Add(text(archive.VpuControl_ChangeMode(InternalMode.ARCHIVE_MODE)) + " " + (archive.VpuControl_GetMode() == InternalMode.ARCHIVE_MODE));
            string[] urls;
            result.Add(text(file.VpuControl_FileOpeIF_GetUrlList(-1, out urls)) + " " + urls.Length);
            List<FEBase.StreamFiles> list = file.VpuControl_FileOpeIF_ConvertUrlList25(urls.ToList());
            result.Add(string.Join(",", list.Select(item => Path.GetFileName(item.stream[0]))));
            if (list.Count == 0 || jumpTo == null)
            {
                return;
            }

            file.VpuControl_FileOpeIF_SetSelectFile(list[0].stream[0], list[0]);
            string selected = null;
            Until(() => file.VpuControl_FileOpeIF_GetSelectFile(out selected) == ResultCode.Success);
            result.Add(Path.GetFileName(selected));
            result.Add(text(file.VpuControl_FileOpeIF_Play(0)) + " " + file.VpuControl_FileOpeIF_IsPlaying());
            string position;
            result.Add(text(file.VpuControl_FileOpeIF_Pause(0)) + " " + text(file.VpuControl_FileOpeIF_SetSeek(0, jumpTo)) + " " +
                text(file.VpuControl_FileOpeIF_GetSeek(0, out position)) + " " + position + " " + file.VpuControl_FileOpeIF_IsPlaying());

            string time;
            int main, sub, frame;
            result.Add(text(file.VpuControl_FileOpeIF_SnapShotFileVer25(snapshotFolder, false, true, true, false, false, false, out time, out main, out sub, out frame)) + " " + time + " " + main);
            string snapshot = Path.Combine(snapshotFolder, "tmp_snapshot_main.jpg");
            long size;
            result.Add(text(file.VpuControl_FileOpeIF_GetFileSize(snapshot, out size)) + " " + (File.Exists(snapshot) && size == new FileInfo(snapshot).Length));
            result.Add(text(file.VpuControl_FileOpeIF_StartImporting(new[] { snapshot }, new[] { copyFile }, size)));
            Until(() => !file.VpuControl_FileOpeIF_IsImporting());
            result.Add(File.Exists(copyFile) + " " + (File.Exists(copyFile) && new FileInfo(copyFile).Length == size));
            result.Add(text(file.VpuControl_FileOpeIF_DeleteFile(copyFile)) + " " + File.Exists(copyFile));
        }

        private IICVFEFileControllerAPI file;
        private List<FEBase.StreamFiles> recordings;

        /// <summary>
        /// As a caller (of the given kind) does for a folder of recordings (see RunArchiveJobs): opens it in archive
        /// mode (with a start file, its recording and bookmark, when given) and lists its recordings; returns the names
        /// of each recording's files in order.
        /// </summary>
        public string[] ListRecordings(string processId, string folder, string caller = "BWC_USB", string startFile = null, string startBookmark = null)
        {
            IICVAVVArchiveControllerAPI archive = ICVApplication.GetApi<IICVAVVArchiveControllerAPI>(processId);
            file = ICVApplication.GetApi<IICVFEFileControllerAPI>(processId);
            OpenFolder(archive, caller, folder, startFile == null ? null : new FEBase.StreamFiles { stream = new List<string> { startFile }, bookmark = startBookmark });
            archive.VpuControl_ChangeMode(InternalMode.ARCHIVE_MODE);
            string[] urls;
            file.VpuControl_FileOpeIF_GetUrlList(-1, out urls);
            recordings = file.VpuControl_FileOpeIF_ConvertUrlList25(urls.ToList());
            return recordings.Select(item => string.Join(",", item.stream.Select(Path.GetFileName).OrderBy(name => name))).ToArray();
        }

        /// <summary>As the UI's data container does: selects a listed file with its recording (the answer comes as a notice).</summary>
        public void Select(string name)
        {
            FEBase.StreamFiles recording = recordings.First(item => item.stream.Any(path => Path.GetFileName(path) == name));
            file.VpuControl_FileOpeIF_SetSelectFile(recording.stream.First(path => Path.GetFileName(path) == name), recording);
        }

        /// <summary>
        /// As the screens do: the meta information of a listed file (null: the playing one) across the process link
        /// (converted as the UI converts it), and the play time of the playing file. Returns the answer, file name,
        /// first microphone's input and record state, then the play time's answer, start and end.
        /// </summary>
        public string[] Meta(string name)
        {
            try
            {
                string url = name == null ? null : recordings.SelectMany(item => item.stream).First(path => Path.GetFileName(path) == name);
                FEBase.MetaInfo answer;
                ResultCode code = file.VpuControl_FileOpeIF_GetMetaInfo(url, FEBaseUtil.CnvToMetaInfo(new MetaInfo()), out answer);
                MetaInfo meta = FEBaseUtil.CnvFromMetaInfo(answer);
                FEBase.PlayTimeInfo time;
                ResultCode timeCode = file.VpuControl_FileOpeIF_GetPlayTimeInfo(out time);
                return new[] { Text(code), meta.FileName, meta.AudioSetting.GetAudioInput(0) + " " + (meta.RecStatAudio[0] == SwitchValue.On),
                    Text(timeCode) + (time == null ? "" : " " + time.startTime + " " + time.endTime) };
            }
            catch (Exception e)
            {
                return new[] { e.ToString() };
            }
        }

        /// <summary>
        /// As the screens do on the playing recording: frame steps and speeds (and whether it plays after them), the
        /// officer of the file, the case file number read, set to number and deleted (with the list, and the
        /// classify and case file of the bookmark), the wearable camera link, card information and stopping a copy.
        /// </summary>
        public string[] PlayingJobs(string number, string bookmark)
        {
            var result = new List<string>();
            try
            {
                result.Add(string.Join(" ", new[] { file.VpuControl_FileOpeIF_NextFrame(0), file.VpuControl_FileOpeIF_PrevFrame(0),
                    file.VpuControl_FileOpeIF_ForwardPlay(0, 4, null), file.VpuControl_FileOpeIF_BackwardPlay(0, 2, null),
                    file.VpuControl_FileOpeIF_SlowForwardPlay(0, 2), file.VpuControl_FileOpeIF_SlowBackwardPlay(0, 4) }.Select(Text)) +
                    " " + file.VpuControl_FileOpeIF_IsPlaying());
                FEBase.OfficerInfo officer;
                result.Add(Text(file.VpuControl_FileOpeIF_GetFileOfficerInfo(out officer)) + " " + officer.GetFieldValue(0));
                string read;
                Dictionary<string, string> list;
                string classify, caseFile;
                Func<string> numbers = () => Text(file.VpuControl_FileOpeIF_GetCaseFileNumberList(out list)) + " " + string.Join(",", list.Select(item => item.Key + "=" + item.Value)) +
                    " " + Text(file.VpuControl_FileOpeIF_GetClassifyCaseFileInfo(bookmark, out classify, out caseFile)) + " " + classify + " " + caseFile;
                result.Add(Text(file.VpuControl_FileOpeIF_GetCaseFileNumber(out read)) + " " + read);
                result.Add(Text(file.VpuControl_FileOpeIF_SetCaseFileNumber(number)) + " " + numbers());
                result.Add(Text(file.VpuControl_FileOpeIF_DeleteCaseFileNumber()) + " " + numbers());
                bool wcam;
                CardInfo card;
                result.Add(Text(file.VpuControl_FileOpeIF_GetWcamExists(out wcam)) + " " + wcam + " " + Text(file.VpuControl_FileOpeIF_GetCardInfo(out card)) +
                    " " + Text(file.VpuControl_FileOpeIF_StopImporting()));
            }
            catch (Exception e)
            {
                result.Add(e.ToString());
            }
            return result.ToArray();
        }

        /// <summary>
        /// As the screens do on the playing recording at the given time: a bookmark, a classify and a user tag written,
        /// then a snapshot added (and whether the given bookmark file then holds it) and deleted, and a case file
        /// number set and read back; returns the answers.
        /// </summary>
        public string[] WriteToPlaying(DateTime time, string bookmark)
        {
            try
            {
                string snapshotTime = time.ToString("yyyy/MM/dd HH:mm:ss.fff");
                string number;
                return new[]
                {
                    Text(file.VpuControl_FileOpeIF_SetBookmark(new Lorvolin.PRIVATRA.ICV.COMMON.Bookmark(time, "bookmark note", "car 1", "north"))) + " " +
                    Text(file.VpuControl_FileOpeIF_SetClassify(new Lorvolin.PRIVATRA.ICV.COMMON.Classify(time, "DUI", "classify note", "car 1", "north"), false, null)) + " " +
                    Text(file.VpuControl_FileOpeIF_SetUserTag("TAG1", "user tag")),
                    Text(file.VpuControl_FileOpeIF_SetSnapshot(new FEBase.Snapshot { TimeStamp = snapshotTime, VehicleId = "car 1", Note = "snapshot note", Md5key = "0123" })) +
                    " " + File.ReadAllText(bookmark).Contains("snapshot note"),
                    Text(file.VpuControl_FileOpeIF_DeleteSnapshot(snapshotTime, 0)) + " " + File.ReadAllText(bookmark).Contains("snapshot note"),
                    Text(file.VpuControl_FileOpeIF_SetCaseFileNumber("300")) + " " + Text(file.VpuControl_FileOpeIF_GetCaseFileNumber(out number)) + " " + number,
                };
            }
            catch (Exception e)
            {
                return new[] { e.ToString() };
            }
        }

        /// <summary>As the screens do: a seek to the given time; returns the answer.</summary>
        public string Seek(string time)
        {
            try
            {
                return Text(file.VpuControl_FileOpeIF_SetSeek(0, time));
            }
            catch (Exception e)
            {
                return e.ToString();
            }
        }

        /// <summary>
        /// As a caller of the given kind does for a folder of recordings (a body-worn camera's USB folder): starts the
        /// viewer on the folder and waits until the recorder control answers.
        /// </summary>
        private static void OpenFolder(IICVAVVArchiveControllerAPI archive, string caller, string folder, FEBase.StreamFiles playFiles = null)
        {
            var prm = new AVVDef.AVViewerStartParam { AvvCaller = (AVVDef.AVViewerCaller)Enum.Parse(typeof(AVVDef.AVViewerCaller), caller), PrmBWCUSBPath = folder };
            // The video is shown in the ActiveX process's windows, as the UI asks for them.
            int mainHandle, subHandle;
            archive.GetWindowHandle(out mainHandle, out subHandle);
            archive.AVViewer_ExecuteRequest(new AVVDef.AVViewerUIStartupInfo
            {
                AvvStartPrm = prm,
                mainViewInfo = new FEDef.VideoViewInfo { Handle = mainHandle, Width = 640, Height = 480 },
                subViewInfo = new FEDef.VideoViewInfo { Handle = subHandle, Width = 640, Height = 480 },
                playFiles = playFiles,
            });
            // The request is one-way: the recorder control is there once it answers.
            Until(() => { try { archive.VpuControl_GetMode(); return true; } catch (ICVApplicationException) { return false; } });
        }

        /// <summary>Waits up to 20 s for a condition.</summary>
        private static void Until(Func<bool> condition)
        {
            for (var limit = DateTime.Now.AddSeconds(20); DateTime.Now < limit && !condition(); Thread.Sleep(100))
            {
            }
        }

        /// <summary>The controller's PC settings file (AVViewerCTRL.PcSettingFilePath) in this domain.</summary>
        public void SetPcSettingFilePath(string path)
        {
            AVViewerCTRL.PcSettingFilePath = path;
        }

        /// <summary>
        /// Writes (when quality is given) and reads the PC settings through the archive-controller API of
        /// the given process; returns the quality read.
        /// </summary>
        public string WriteAndReadPcSettings(string processId, string quality)
        {
            IICVAVVArchiveControllerAPI api = ICVApplication.GetApi<IICVAVVArchiveControllerAPI>(processId);
            if (quality != null)
            {
                api.WritePcSettings(new AVVDef.PcSetting { ViewQuality = (ViewQuality)Enum.Parse(typeof(ViewQuality), quality) });
            }
            AVVDef.PcSetting setting;
            api.ReadPcSettings(out setting);
            return setting.ViewQuality.ToString();
        }
    }
}
