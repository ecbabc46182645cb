/*
 * Registers media files dropped into an "AutoAddToLib" folder into the library, then deletes them
 * or moves them into a sibling "_NG" folder. Start runs CheckingFolder on its own thread. That
 * thread waits on chkEvent, which FileSystemWatcher Created events and a five-minute timer set,
 * and on each pass it scans the folder and queues .av streams, bookmark files and, when the
 * license checks pass, standalone XML meta files. Each queued path is handed to a worker thread,
 * which runs AddToLibrary, AddToLibraryMk25 or AddToLibraryMP4 and records through DBRegist or
 * DBRegistWCam. The polling thread and the workers share targetData, autoAddtoLibThread,
 * targetDelData, outputDir and outputNGDir, and the two lists are guarded by objLock.
 */
using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.Utility;
using Lorvolin.PRIVATRA.ICV.EventPathLib;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;
using Lorvolin.PRIVATRA.ICV.Utility;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Threading;
using System.Timers;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    [System.Reflection.Obfuscation(Feature = "-constants", Exclude = false)]
    internal class AutoAddtoLibrary
    {
        /// <summary>
        /// Starts signaled, so the first pass of CheckingFolder scans at once instead of waiting
        /// for a watcher event or a timer tick.
        /// </summary>
        protected ManualResetEvent chkEvent = new ManualResetEvent(true);
        /// <summary>
        /// 300000 ms is five minutes. checkTimer uses this period to force a rescan even when no
        /// watcher event arrives, for example after watcher setup failed.
        /// </summary>
        protected int interval = 300000; //[ms]

        /// <summary>
        /// Guards autoAddtoLibThread and targetDelData, which the polling thread and the worker
        /// threads both change, and serializes the chkEvent.Set calls from the watcher and timer
        /// handlers.
        /// </summary>
        protected object objLock = new object();
        /// <summary>
        /// Pending work keyed by full path, with the value "AV" or "WCAM" picking the worker. Only
        /// the polling thread adds or removes keys, and the insertion order is the order in which
        /// workers are started.
        /// </summary>
        protected OrderedDictionary targetData = new OrderedDictionary();
        /// <summary>
        /// Paths whose worker thread is running. The polling thread adds a path before starting its
        /// worker, and the worker removes it in its finally block. The count of this list is the
        /// throttle measure.
        /// </summary>
        protected List<string> autoAddtoLibThread = new List<string>();
        /// <summary>
        /// Upper bound on running workers. Start replaces the default of 1 with
        /// BesUtil.GetAutoAddtoLibThreadCount.
        /// </summary>
        protected int autoAddtoLibMaxThreadCount = 1;
        /// <summary>
        /// Rewritten by GetCheckFolder on every scan cycle and read by the worker threads as the
        /// root that is swapped for outputNGDir when building failure paths.
        /// </summary>
        protected string outputDir = string.Empty;
        protected string outputNGDir = string.Empty;
        /// <summary>
        /// Paths whose worker has finished. The polling loop removes them from targetData on its
        /// next pass, and until then they are not started again.
        /// </summary>
        protected List<string> targetDelData = new List<string>();

        /// <summary>
        /// Null means stopped. Start returns early while it is set, and Stop clears it.
        /// </summary>
        protected Thread autoThread = null;
        /// <summary>
        /// Loop condition of both loops in CheckingFolder. Clearing it lets the thread leave within
        /// about a second when it is idle.
        /// </summary>
        protected bool start = false;

        protected string folderName = null;
        protected FileUploadUpdateHandler uploadhandler = null;

        protected FileSystemWatcher watcher = null;
        /// <summary>
        /// True while the polling thread is inside a scan cycle. createfileHandler only signals
        /// while it is false, and Stop reads it to log that a registration was cut short.
        /// </summary>
        protected bool addtolib = false;
        protected System.Timers.Timer checkTimer = null;
        /// <summary>
        /// Doubles as the default folder name read from config and as both identifiers of the
        /// HardwareInfo passed to the registration calls.
        /// </summary>
        protected const string defFldName = "AutoAddToLib";
        protected const int procInterval = 100;				// [ms]
        protected const int procAVInterval = 100;				// [ms]
        /// <summary>
        /// Used as the Join timeout in Stop, as the back-off after a failed open or registration,
        /// and nowhere as a retry count.
        /// </summary>
        protected const int retryInterval = 5000;				// [ms]
		protected FileSystemWatcher xmlWatcher = null;

		/// <summary>
		/// Reads the folder name and the worker limit, then launches the polling thread and the
		/// rescan timer. A second call while the thread exists returns at once, so a new
		/// uploadhandler passed then is ignored.
		/// </summary>
		public void Start(FileUploadUpdateHandler uploadhandler)
        {
            if (null != autoThread)
            {
                return;
            }
            // Returns "AutoAddToLib" when the config entry is absent, so the watched folder
            // defaults to "<root>\AutoAddToLib".
            folderName = ConfigUtil.GetConfigData(defFldName, defFldName);
            autoAddtoLibMaxThreadCount = BesUtil.GetAutoAddtoLibThreadCount();
            this.uploadhandler = uploadhandler;
            // Must be set before the thread starts, or CheckingFolder would see start false and
            // exit immediately.
            start = true;
            autoThread = new Thread(CheckingFolder);
            autoThread.Name = "Auto Add to Library Thread (AutoAddtoLibrary)";
            autoThread.Start();
            StartCheckTimer();
        }

        /// <summary>
        /// The timer is stopped even when the thread is already null, so Stop is idempotent.
        /// </summary>
        public void Stop()
        {
            StopCheckTimer();
            if (null == autoThread)
            {
                return;
            }
            start = false;
            // Gives the loop up to 5000 ms to notice start is false. An idle loop rechecks every
            // 1000 ms, but a cycle busy waiting for worker slots or inside a scan can take longer,
            // and then the thread is aborted.
            if (false == autoThread.Join(retryInterval))
            {
                if (true == addtolib)
                {
                    BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList("<RES>BESExtendServerClass.AutoAddtoLibrary.Exception", "Stop auto add process in registing contents."), false);
                }
                autoThread.Abort();
            }
            // Clearing the reference lets a later Start create a fresh thread and timer.
            autoThread = null;
        }

        /// <summary>
        /// Polling loop. It waits for chkEvent, then repeats scan cycles every 100 ms until nothing
        /// new is found and targetData is empty, and then goes back to waiting. An exception in a
        /// cycle is logged and the outer loop goes on waiting, so one bad pass does not end the
        /// thread.
        /// </summary>
        protected void CheckingFolder()
        {
            try
            {
                // Remembers the folder the watchers point at, so they are rebuilt only when
                // GetCheckFolder returns a different path, for example after the source drive
                // changes.
                string pre_OutputDir = null;
                while (true == start)
                {
                    try
                    {
                        // Cleared while idle so createfileHandler may signal again. The inner loop
                        // sets it back to true for the whole cycle.
                        addtolib = false;
                        // The 1000 ms timeout keeps start being rechecked at least once a second,
                        // so Stop can end an idle loop.
                        if (false == chkEvent.WaitOne(1000, false))
                        {
                            continue;
                        }
                        addtolib = true;

                        while (true == start)
                        {
                            // Reset before scanning, so watcher events from files this pass will
                            // see anyway don't cause an extra pass. A timer tick during the cycle
                            // still sets chkEvent, because SetTimerHandler ignores addtolib.
                            chkEvent.Reset();

                            // With no source drive or a failed login, the cycle ends and the next
                            // try waits for chkEvent, which in practice is the five-minute timer.
                            if (false == GetCheckFolder(out outputDir, out outputNGDir))
                            {
                                break;
                            }

                            // On the first pass pre_OutputDir is null, so the watchers are
                            // created. On later passes they are recreated only if the folder path
                            // changed.
                            if (true == string.IsNullOrEmpty(pre_OutputDir) || (false == pre_OutputDir.Equals(outputDir)))
                            {
                                StartCheckFile(outputDir);
                                pre_OutputDir = outputDir;
                            }
                            // Thumbnails and temporary meta files are deleted before listing, so
                            // they are never queued.
                            DeleteContentsThumbnailFile(outputDir);
                            DeleteContentsTmpMetaFile(outputDir);
                            string[] tmpAllFiles = DirFileUtil.GetFiles(outputDir, "*.*");
                            // Only .av streams and bookmark files are kept here. XML meta files
                            // are gathered separately below.
                            List<string> avFiles = GetFilePathList(tmpAllFiles);
                            // Walks backwards so RemoveAt never shifts an entry that hasn't been
                            // checked yet. It drops paths that are already queued or have a
                            // running worker.
                            for (int i = avFiles.Count - 1; 0 <= i; i--)
                            {
                                if ((true == targetData.Contains(avFiles[i])) || (true == IsListed(autoAddtoLibThread, avFiles[i])))
                                {
                                    avFiles.RemoveAt(i);
                                }
                            }
                            bool bIni = WearableCameraLicense.IsWearableCameraLicense();
                            bool bDesk = WearableCameraLicense.GetDesktopExperience();
                            List<string> metaFiles = new List<string>();
                            if (true == bIni
                                && true == bDesk)
                            {
                                //ライセンスが有効な場合Metaも確認
                                metaFiles = new List<string>(DirFileUtil.GetFiles(outputDir, "*.xml"));
                                for (int i = metaFiles.Count - 1; 0 <= i; i--)
                                {
                                    // The ordinal-ignore-case "m.xml" test also covers "_m.xml",
                                    // so any name ending in m.xml or b.xml is dropped, as is any
                                    // meta whose .av sibling is queued in this pass.
                                    // IsCheckWcamMetaFile comes last, so the parser only opens
                                    // files that passed every cheaper test.
                                    if (metaFiles[i].EndsWith("_m.xml")
                                        || metaFiles[i].EndsWith("b.xml", StringComparison.OrdinalIgnoreCase)
                                        || metaFiles[i].EndsWith("m.xml", StringComparison.OrdinalIgnoreCase)
                                        || (true == avFiles.Contains(Path.ChangeExtension(metaFiles[i], ".av")))
                                        || (true == avFiles.Contains(Path.ChangeExtension(metaFiles[i], ".AV")))
                                        || (true == targetData.Contains(metaFiles[i] ))
                                        || (true == IsListed(autoAddtoLibThread, metaFiles[i]))
                                        || (false == IsCheckWcamMetaFile(metaFiles[i]))
                                        )
                                    {
                                        metaFiles.RemoveAt(i);
                                    }
                                }
                            }

                            // New paths are tagged with their kind, which picks the worker type
                            // further down.
                            if (0 < avFiles.Count)
                            {
                                foreach (string item in avFiles)
                                {
                                    if (false == targetData.Contains(item))
                                    {
                                        targetData.Add(item, "AV");
                                    }
                                }
                            }
                            if (0 < metaFiles.Count)
                            {
                                foreach (string item in metaFiles)
                                {
                                    if (false == targetData.Contains(item))
                                    {
                                        targetData.Add(item, "WCAM");
                                    }
                                }
                            }
                            // The cycle stops only when targetData is empty as well. Paths with
                            // running workers stay in targetData, so the loop keeps polling every
                            // 100 ms until those workers finish and their entries are drained.
                            if ((0 >= avFiles.Count) && (0 >= metaFiles.Count) && (0 >= targetData.Count))
                            {
                                break;
                            }

                            // Collects queued paths whose file has vanished, so they can be
                            // dropped after the launch loop.
                            List<string> tmpList = new List<string>();
                            foreach (string item in targetData.Keys)
                            {
                                // Blocks the polling thread while the running workers reach the
                                // limit. With the default limit of 1, every launch waits until the
                                // previous worker removes its path.
                                while (autoAddtoLibMaxThreadCount <= GetThreadCount())
                                {
                                    Thread.Sleep(procAVInterval);
                                }
                                if (true == File.Exists(item))
                                {
                                    Thread t = null;
                                    // A path still listed in targetDelData has finished but hasn't
                                    // been drained yet, so it must not start a second worker.
                                    if ((targetData[item].Equals("AV")) && (false == IsListed(autoAddtoLibThread, item)) && (false == IsListed(targetDelData, item)))
                                    {
                                        t = new Thread(StartAutoAddtoLibforAV);
                                        t.Name = "AutoAddToLib(AV)";
                                    }
                                    else if ((targetData[item].Equals("WCAM")) && (false == IsListed(autoAddtoLibThread, item)) && (false == IsListed(targetDelData, item)))
                                    {
                                        t = new Thread(StartAutoAddtoLibforWcam);
                                        t.Name = "AutoAddToLib(Wearable Camera)";
                                    }
                                    if (null != t)
                                    {
                                        // The path is added before Start, so GetThreadCount counts
                                        // the new worker at once and the worker's own removal can
                                        // never come before this add.
                                        lock (objLock)
                                        {
                                            autoAddtoLibThread.Add(item);
                                        }
                                        // Background threads don't keep the process alive after
                                        // the foreground threads end.
                                        t.IsBackground = true;
                                        t.Start(item);
                                    }
                                }
                                else
                                {
                                    tmpList.Add(item);
                                }
                            }
                            // Drains finished paths. A file that is still on disk, for example one
                            // left behind after a failed registration, is found again and
                            // re-queued on the next scan.
                            lock (objLock)
                            {
                                for (int i = targetDelData.Count - 1; 0 <= i; i--)
                                {
                                    targetData.Remove(targetDelData[i]);
                                    targetDelData.RemoveAt(i);
                                }
                            }
                            if (0 < tmpList.Count)
                            {
                                foreach (string item in tmpList)
                                {
                                    // A vanished path is kept while its worker still runs, so its
                                    // entry is removed only after the worker finishes.
                                    if ((false == IsListed(autoAddtoLibThread, item)) && (true == targetData.Contains(item)))
                                    {
                                        targetData.Remove(item);
                                    }
                                }
                            }
                            Thread.Sleep(procInterval);
                        }
                    }
                    catch (Exception e)
                    {
                        // After logging, control returns to the outer wait. chkEvent was already
                        // reset in this cycle, so the next pass waits for a timer tick or a
                        // watcher event.
                        BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList("<RES>BESExtendServerClass.AutoAddtoLibrary.Exception", "Error to check files in AutoAddToLib folder.",e.Message), false);
                    }
                }
            }
            finally
            {
                // The watchers are disposed whenever the loop exits, normally or not.
                // StartCheckFile recreates them on the next run because pre_OutputDir is local and
                // starts as null.
                StopCheckFile();
                addtolib = false;
            }
        }

        /// <summary>
        /// Keeps names ending in ".av" in any letter case, such as "clip.AV", plus any file that
        /// EventUtility.IsBookmarkFile accepts. The rest, XML meta included, is dropped.
        /// </summary>
        protected List<string> GetFilePathList(string[] files)
        {
            List<string> filePathList = new List<string>();
            foreach (string item in files)
            {
                if (((true == Path.GetFileName(item).EndsWith(".av", StringComparison.OrdinalIgnoreCase))
                    || (true == EventUtility.IsBookmarkFile(item))))
                {
                    filePathList.Add(item);
                }
            }
            return (filePathList);
        }

        /// <summary>
        /// Takes objLock so the check doesn't race with workers adding to or removing from the same
        /// list.
        /// </summary>
        protected bool IsListed(List<string> list, string item)
        {
            lock (objLock)
            {
                return list.Contains(item);
            }
        }

        protected int GetThreadCount()
        {
            lock (objLock)
            {
                return autoAddtoLibThread.Count;
            }
        }

        /// <summary>
        /// Worker for an "AV" entry. The path is opened with FileShare.None first, so a file still
        /// held open by a writer throws here. It is then retried rather than processed.
        /// </summary>
        protected void StartAutoAddtoLibforAV(object fileName)
        {
            string av_fileName = (string)fileName;
            FileStream fs = null;
            bool retry = false;
            try
            {
                bool resultAddLib = false;
                if (null != (fs = System.IO.File.Open(av_fileName, FileMode.Open, FileAccess.Read, FileShare.None)))
                {
                    fs.Close();
                    fs = null;
                    BesOutputLog.OutputUploadEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Startup.AutoAddtoLib_AV_Thread", av_fileName), true);
                    // A ".av" stream goes through AddToLibrary. Anything else queued as "AV" came
                    // through the bookmark test in GetFilePathList and goes through
                    // AddToLibraryMk25.
                    if (av_fileName.EndsWith(".av", StringComparison.OrdinalIgnoreCase))
                    {
                        resultAddLib = AddToLibrary(av_fileName, outputDir, outputNGDir);
                    }
                    else
                    {
                        resultAddLib = AddToLibraryMk25(av_fileName, outputDir, outputNGDir);
                    }
                    BesOutputLog.OutputUploadEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.End.AutoAddtoLib_AV_Thread", av_fileName), resultAddLib);
                }
                return;
            }
            catch
            {
                retry = true;
                Thread.Sleep(retryInterval);
                return;
            }
            finally
            {
                lock (objLock)
                {
                    // On retry the path is not added to targetDelData, so it stays in targetData
                    // and, once removed from autoAddtoLibThread, is started again on a later pass.
                    if (false == retry)
                    {
                        targetDelData.Add(av_fileName);
                    }
                    autoAddtoLibThread.Remove(av_fileName);
                }
            }
        }
        /// <summary>
        /// Returns true only when the parser opens the file and IsWcamMetaFile accepts it. Any
        /// exception, such as unreadable XML, counts as false. The parser is disposed on every
        /// path.
        /// </summary>
        protected bool IsCheckWcamMetaFile(string fileName)
        {
            bool ret = false;

            ICV_XML_Parser pXMLParser = new ICV_XML_Parser();
            try
            {
                List<int> dataLengthSecList = new List<int>();
                List<string> items = new List<string>();
                List<long> sizeOfItems = new List<long>();
                pXMLParser.Open(fileName);
                if (pXMLParser.IsWcamMetaFile(fileName))
                {
                    ret = true;
                }
            }
            catch
            {
                ret = false;
            }
            finally
            {
                pXMLParser.Dispose();
            }
            return ret;
        }
        /// <summary>
        /// Worker for a "WCAM" entry. It wraps the single meta path in a list for AddToLibraryMP4.
        /// Unlike the AV worker it never retries, so the path is always marked finished.
        /// </summary>
        protected void StartAutoAddtoLibforWcam(object fileName)
        {
            bool resultAddLib = false;
            try
            {
                BesOutputLog.OutputUploadEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Startup.AutoAddtoLib_Wcam_Thread", (string)fileName), true);
                List<string> outputFile = new List<string>();
                outputFile.Add((string)fileName);
                resultAddLib = AddToLibraryMP4(outputFile, outputDir, outputNGDir);
                BesOutputLog.OutputUploadEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.End.AutoAddtoLib_Wcam_Thread", (string)fileName), resultAddLib);
                return;
            }
            catch
            {
                return;
            }
            finally
            {
                lock (objLock)
                {
                    targetDelData.Add((string)fileName);
                    autoAddtoLibThread.Remove((string)fileName);
                }
            }
        }

        /// <summary>
        /// Runs on a watcher thread. It signals only while the polling thread is idle, and a
        /// Created event during a scan cycle is ignored, because that cycle will list the file
        /// itself.
        /// </summary>
        protected void createfileHandler(Object source, FileSystemEventArgs e)
        {
            if (WatcherChangeTypes.Created == e.ChangeType)
            {
                lock(objLock)
                {
                    if (false == addtolib)
                    {
                        chkEvent.Set();
                    }
                }
            }
        }

        /// <summary>
        /// Replaces both watchers with new ones on dir, including subdirectories: one for *.av and
        /// one for *.xml. Both share createfileHandler. If either cannot be created, the access
        /// problem is logged and both are torn down, so only the timer triggers scans.
        /// </summary>
        protected void StartCheckFile(string dir)
        {
            try
            {
                StopCheckFile();
                watcher = new FileSystemWatcher();
                watcher.Path = dir;
                // LastWrite is in the filter, but only Created is subscribed, so writes alone
                // never wake the loop.
                watcher.NotifyFilter = NotifyFilters.LastWrite | NotifyFilters.FileName;
                watcher.Filter = "*.av";
                watcher.IncludeSubdirectories = true;
                watcher.SynchronizingObject = null;
                watcher.Created += new FileSystemEventHandler(createfileHandler);
                watcher.EnableRaisingEvents = true;

                xmlWatcher = new FileSystemWatcher();
                xmlWatcher.Path = dir;
                xmlWatcher.NotifyFilter = NotifyFilters.LastWrite | NotifyFilters.FileName;
                xmlWatcher.Filter = "*.xml";
                xmlWatcher.IncludeSubdirectories = true;
                xmlWatcher.SynchronizingObject = null;
                xmlWatcher.Created += new FileSystemEventHandler(createfileHandler);
                xmlWatcher.EnableRaisingEvents = true;
                
            }
            catch(Exception e)
            {
                PermitChk.OutLog_AccessRules(dir, e);
                StopCheckFile();
            }
        }

        /// <summary>
        /// Disables event raising before Dispose so no handler fires on a half-torn-down watcher.
        /// Any error is swallowed, because this also runs from the finally block of CheckingFolder.
        /// </summary>
        protected void StopCheckFile()
        {
            try
            {
                if (null != watcher)
                {
                    watcher.EnableRaisingEvents = false;
                    watcher.Dispose();
                    watcher = null;
                }
                if (null != xmlWatcher)
                {
                    xmlWatcher.EnableRaisingEvents = false;
                    xmlWatcher.Dispose();
                    xmlWatcher = null;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// AutoReset makes the timer fire every interval, 300000 ms, until StopCheckTimer disables
        /// it.
        /// </summary>
        protected void StartCheckTimer()
        {
            try
            {
                checkTimer = new System.Timers.Timer();
                checkTimer.AutoReset = true;
                checkTimer.Elapsed += new ElapsedEventHandler(SetTimerHandler);
                checkTimer.Interval = interval;
                checkTimer.Enabled = true;
            }
            catch
            {
            }
        }

        protected void StopCheckTimer()
        {
            try
            {
                if (null != checkTimer)
                {
                    checkTimer.Enabled = false;
                    checkTimer.Close();
                    checkTimer.Dispose();
                    checkTimer = null;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Unlike createfileHandler it signals even during a scan cycle, so a tick mid-cycle makes
        /// the loop run another cycle right after the current one ends. An exception here,
        /// including when StopCheckTimer has already cleared checkTimer, is swallowed.
        /// </summary>
        protected void SetTimerHandler(object sender, ElapsedEventArgs e)
        {
            try
            {
                if (false == checkTimer.Enabled)
                {
                    return;
                }
                lock (objLock)
                {
                    chkEvent.Set();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Without a meta file the id comes from the stream through the IBesActiveX interface. With
        /// one it is the MD5_Key1 of the hash info stored in that XML. Every failure returns null,
        /// and DBRegist then refuses a null or empty id.
        /// </summary>
        protected string GetUniqID(string stream, string meta)
        {
            try
            {
                string uniqID;
                if (null == meta)
                {
                    IBesActiveX activeX = ICVActiveX.GetActiveX();
                    if (null == activeX)
                    {
                        throw new Exception("Cannot get IBesActiveX IF.");
                    }
                    if (false == activeX.GetUniqID(stream, out uniqID))
                    {
                        throw new Exception("Cannot get unique id.");
                    }
                }
                else
                {
                    ICV_XML_Parser xmlP = new ICV_XML_Parser();
                    if (false == xmlP.Open(meta))
                    {
                        throw new Exception("Cannot open meta file.");
                    }

                    HashInfo stHash;

                    if (false == xmlP.GetHashInfo(out stHash))
                    {
                        throw new Exception("Cannot get hash infomation.");
                    }
                    uniqID = stHash.MD5_Key1;
                }
                return (uniqID);
            }
            catch
            {
                return (null);
            }
        }

        /// <summary>
        /// Registers listFile as one content: RegisterFileList, then for each file RequestFile, a
        /// move into savepath, RegisterFile and IndexInc, then CompleteProc. listSize must run
        /// parallel to listFile. An empty or null list counts as success. The out path holds the
        /// last destination reached.
        /// </summary>
        protected bool DBRegist(HardwareInfo hdInfo, List<string> listFile, string uniqID, List<long> listSize, out string path)
        {
            ULErrorID ret;
            UpdateDataInfo fileUpdInfo = null;
            path = "";
            List<string> movedPaths = new List<string>();
            try
            {
                if (null == listFile || 0 >= listFile.Count)
                {
                    return (true);
                }

                if (string.IsNullOrEmpty(uniqID))
                {
                    throw new Exception("Cannot register file list because unique id is null.");
                }

                fileUpdInfo = new UpdateDataInfo(null, hdInfo, listFile.ToArray(), uniqID, listSize.ToArray(), AddtoLibSrc.AddLib,
                    false, false, uploadhandler, ".par", false);
                if (false == ULErrorUtl.IsSuccess(ret = fileUpdInfo.RegisterFileList(new UploadUpdateArgsOfContentsListForServer())))
                {
                    throw new Exception("Cannot register file list.");
                }
                // The content is already registered, so nothing is moved and true is returned.
                // FileProcessing then deletes the local copies.
                if (ULErrorID.AlreadyExists == ret)
                {
                    return (true);
                }

                for (int i = 0; i < listFile.Count; i++)
                {
                    if (false == ULErrorUtl.IsSuccess(ret = fileUpdInfo.RequestFile(new UploadUpdateArgsOfContentsListForServer())))
                    {
                        throw new Exception("Cannot request file.");
                    }

                    if (string.IsNullOrEmpty(fileUpdInfo.savepath))
                    {
                        throw new Exception("Cannot get save path.");
                    }
                    // The destination name comes from fileUpdInfo.GetFile() rather than from
                    // listFile[i], so the stored name is chosen by UpdateDataInfo.
                    path = Path.Combine(fileUpdInfo.savepath, Path.GetFileName(fileUpdInfo.GetFile()));
                    if (false == BesErrorUtl.IsSuccess(BesUtil.MoveFileForAutoAddToLib(listFile[i], path)))
                    {
                        throw new Exception("Cannot move files.");
                    }
                    movedPaths.Add(path);

                    if (false == ULErrorUtl.IsSuccess(ret = fileUpdInfo.RegisterFile(new UploadUpdateArgsOfContentsListForServer(), listSize[i], ULErrorID.Succeed)))
                    {
                        throw new Exception("Cannot register file.");
                    }

                    fileUpdInfo.IndexInc();
                }
                ret = fileUpdInfo.CompleteProc(new UploadUpdateArgsOfContentsListForServer());
                // TrashContentsOver is accepted as success alongside the ordinary success codes.
                if (false == ULErrorUtl.IsSuccess(ret) && ULErrorID.TrashContentsOver != ret)
                {
                    throw new Exception("Cannot register result.");
                }

                return (true);
            }
            catch (Exception)
            {
                // Cancels the registration. Files already moved to the save path are moved back
                // first.
                for (int i = 0; i < movedPaths.Count; i++)
                {
                    try
                    {
                        if (File.Exists(movedPaths[i]))
                        {
                            // movedPaths[k] was moved from listFile[k] in the same order, so each
                            // moved file goes back to its original path. A failed move-back is
                            // ignored so the rest are still tried.
                            File.Move(movedPaths[i], listFile[i]);
                        }
                    }
                    catch
                    {
                    }
                }
                if (null != fileUpdInfo)
                {
                    fileUpdInfo.StopRegisterFileList(new UploadUpdateArgsOfContentsListForServer());
                }

                return (false);
            }
        }


        /// <summary>
        /// Builds the watched folder from the first drive that has the Source attribute. For a
        /// drive root R and the default name, dir is "R\AutoAddToLib" and dirNG is
        /// "R\AutoAddToLib_NG". It logs in to that drive and creates any missing folders, and
        /// returns false with both outs null when no drive is found or any step throws.
        /// </summary>
        protected bool GetCheckFolder(out string dir, out string dirNG)
        {
            dir = null;
            dirNG = null;
            ISettingsManager settingsMng = null;

            try
            {
                settingsMng = CreateBaseInstance.CreateSettingsManager(true);

                DBErrorInfo dbErrorInfo;
				var parm = new DriveSearchParam();
				parm.attribute = DriveAttribute.Source;
                DriveSearchResult result;
                if ((BesErrorUtl.IsSuccess(settingsMng.SearchDrive(parm, out result, out dbErrorInfo)))
                    && (null != result.info)
                    && (0 < result.info.Count))
                {
                    dir = Path.Combine(result.info[0].FullPath, folderName);
                    dirNG = dir + "_NG";
                }
                if (null == dir)
                {
                    return (false);
                }

                BesErrorID retBes = BesUtil.FWrapLoginDrive(new WrapperParam(result.info[0]), result.info[0].FullPath, result.info[0].account, result.info[0].password, true, false);
                // A missing drive root is created rather than treated as a login failure.
                if (BesErrorID.ErrorPathNoExists == retBes)
                {
                    Directory.CreateDirectory(result.info[0].FullPath);
                }
                else if (BesErrorID.Succeed != retBes)
                {
                    throw new Exception("Cannot log in.");
                }

                if (false == Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                if (false == Directory.Exists(dirNG))
                {
                    Directory.CreateDirectory(dirNG);
                }

                return (true);
            }
            catch (Exception e)
            {
                BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList("<RES>BESExtendServerClass.AutoAddtoLibrary.Exception", e.Message), false);
                dir = null;
                dirNG = null;
                return (false);
            }
            finally
            {
                // The settings manager is disposed on every path, including the early false return
                // when no drive is found.
                if (null != settingsMng)
                {
                    settingsMng.Dispose();
                    settingsMng = null;
                }
            }
        }

        /// <summary>
        /// Gathers a stream with the meta and bookmark files that IntegrityChecker names for it,
        /// and drops the ones that don't exist. A missing meta makes GetUniqID ask IBesActiveX
        /// instead. Registration failure is handled in FileProcessing, so this returns false only
        /// when something here throws.
        /// </summary>
        protected bool AddToLibrary(string stream, string outputDir, string outputNGDir)
        {
            try
            {
                if (null == stream)
                {
                    return (true);
                }

                IntegrityChecker integrityChecker = new IntegrityChecker();
                integrityChecker.SetInfo(stream);
                string meta = integrityChecker.MetaFile;
                string bookMark = integrityChecker.BookMarkFile;

                List<string> listFile = new List<string>();
                List<string> deleteFile = new List<string>();
                listFile.Add(stream);
                if (true == File.Exists(meta))
                {
                    listFile.Add(meta);
                }
                else
                {
                    meta = null;
                }
                if (true == File.Exists(bookMark))
                {
                    listFile.Add(bookMark);
                }
                else
                {
                    bookMark = null;
                }
                List<long> listSize = new List<long>();
                for (int i = 0; i < listFile.Count; i++)
                {
                    FileInfo fi = new FileInfo(listFile[i]);
                    //対象リスト化追加する前にファイルサイズ＝０のファイルは削除する
                    if(0 == i || 0 < fi.Length )
                    {
                        listSize.Add(fi.Length);
                    }
                    else
                    {
                        try
                        {
                            BesOutputLog.OutputUploadEventLog(string.Format("Remove size 0 file from the contents list.(Name:{0} MacAddress:{1} SerialNo:{2} FileName:{3})",
                                                                            "AutoAddToLib", "AutoAddToLib", "", System.IO.Path.GetFileName(fi.FullName)), true);
                        }
                        catch
                        {
                        }
                        deleteFile.Add(fi.FullName);
                        listFile.RemoveAt(i);
                        // Steps back after RemoveAt so the file that slid into slot i is checked
                        // too. listSize gains no entry for a removed file, which keeps the two
                        // lists parallel.
                        i--;
                    }
                }

                string uniqID = GetUniqID(stream, meta);
                FileProcessing(listFile, listSize, uniqID, outputDir, outputNGDir, deleteFile);
                return (true);
            }
            catch
            {
                return (false);
            }
        }

        /// <summary>
        /// Handles a bookmark-driven event. EventDataGetter collects its meta, Av3 and bookmark
        /// files. A missing event, an empty EventHashKey or a failed local check sends every file
        /// of that event to the NG folder and returns false.
        /// </summary>
        protected bool AddToLibraryMk25(string bookMarkFilePath, string outputDir, string outputNGDir)
        {
            try
            {
                if (null == bookMarkFilePath)
                {
                    return (true);
                }
                EventData ed = EventDataGetter.GetFileInfo(bookMarkFilePath, true);
                if (null == ed)
                {
                    NgFileMove(bookMarkFilePath, outputDir, outputNGDir);
                    return (false);
                }
                if (true == string.IsNullOrEmpty(ed.EventHashKey) || false == EventDataChecker.CheckLocalFile(ed))
                {
                    NgFileMove(bookMarkFilePath, outputDir, outputNGDir);
                    return (false);
                }

                List<string> listFile = new List<string>();
                List<long> listSize = new List<long>();
                List<string> Av3Files = new List<string>();
                List<long> Av3Sizes = new List<long>();
                // Keeps the first size recorded for each Av3 path and drops repeats, so a file
                // listed twice is registered once.
                for (int i = 0; i < ed.Av3FilePath.Count; i++)
                {
                    if (!Av3Files.Contains(ed.Av3FilePath[i]))
                    {
                        Av3Files.Add(ed.Av3FilePath[i]);
                        Av3Sizes.Add(ed.Av3FileSize[i]);
                    }
                }
                // Files are ordered meta, Av3, bookmark, and the sizes are appended in the same
                // order, so listFile[i] and listSize[i] stay paired.
                listFile.AddRange(ed.MetaFilePath);
                listFile.AddRange(Av3Files);
                listFile.AddRange(ed.BookmarkFilePath);
                listSize.AddRange(ed.MetaFileSize);
                listSize.AddRange(Av3Sizes);
                listSize.AddRange(ed.BookmarkFileSize);

                List<string> deleteFile = new List<string>();
                for (int i = 0; i < listSize.Count; i++)
                {
                    //対象リスト化追加する前にブックマークのサイズ=０は削除する
                    //（メタ、AV3は存在確認などを行う為、ブックマークのみ対象）
                    if(true==listFile[i].EndsWith("b.xml",  StringComparison.OrdinalIgnoreCase) && 0 >= listSize[i])
                    {
                        try
                        {
                            BesOutputLog.OutputUploadEventLog(string.Format("Remove size 0 file from the contents list.(Name:{0} MacAddress:{1} SerialNo:{2} FileName:{3})",
                                                                            "AutoAddToLib", "AutoAddToLib", "", System.IO.Path.GetFileName(listFile[i])), true);
                        }
                        catch
                        {
                        }
                        deleteFile.Add(listFile[i]);
                        listFile.RemoveAt(i);
                        listSize.RemoveAt(i);
                        // Steps back after removal so the entry shifted into slot i is still
                        // checked, and removes from both lists to keep them paired.
                        i--;
                    }
                }

                FileProcessing(listFile, listSize, ed.UniqueId, outputDir, outputNGDir, deleteFile);

                return (true);
            }
            catch
            {
                return (false);
            }
        }

        /// <summary>
        /// Final step shared by both stream paths. When any file is a Bwc2 or Bwc4 stream or a
        /// snapshot, the wearable camera license decides whether to register or move everything to
        /// NG. A successful DBRegist deletes the local files together with the set-aside empty
        /// ones. On failure the files stay, and after a 5000 ms pause the next scan picks them up
        /// again.
        /// </summary>
        protected void FileProcessing(List<string> listFile, List<long> listSize, string uniqID, string outputDir, string outputNGDir, List<string> deleteFile)
        {
            HardwareInfo hdInfo = new HardwareInfo(defFldName, defFldName);
            bool isLocalType = true;
            if (listFile.Exists(
                item =>
                EventFileInfo.IsBwc2StreamFileName(item)
                || EventFileInfo.IsSnapshotFileName(item)
                || EventFileInfo.IsBwc4StreamFileName(item)))
            {
                isLocalType = WearableCameraLicense.IsWearableCameraLicense();
                hdInfo.serialNo = defFldName;
            }

            string OutputFilePath = "";
            // OutputFilePath is still empty here, so NgFileMove moves the source files themselves.
            if (false == isLocalType)
            {
                //ライセンス無ければNG
                NgFileMove(listFile, outputDir, outputNGDir, OutputFilePath);
                NgFileMove(deleteFile, outputDir, outputNGDir, OutputFilePath);
                return;
            }

            if (DBRegist(hdInfo, listFile, uniqID, listSize, out OutputFilePath))
            {
                // The empty files set aside earlier are deleted together with the registered
                // files, including when DBRegist returned early because the content already
                // existed.
                listFile.AddRange(deleteFile);
                for (int i = 0; i < listFile.Count; i++)
                {
                    DirFileUtil.DeleteFile(listFile[i]);
                }
            }
            else
            {
                BesOutputLog.OutputUploadEventLog("AutoAddToLib DBRegist Filed.", false);
                Thread.Sleep(retryInterval);
            }
        }

        /// <summary>
        /// Moves each file to the same relative place under outputNGDir, built by replacing
        /// outputDir in the path. For example, "R\AutoAddToLib\sub\a.av" becomes
        /// "R\AutoAddToLib_NG\sub\a.av". A failure on one file is logged and the rest still move.
        /// </summary>
        protected void NgFileMove(List<string> listFile, string outputDir, string outputNGDir,string fullPath)
        {
            string folderName = string.Empty;
            if (string.Empty != fullPath)
            {
                folderName = Path.GetDirectoryName(fullPath);
            }

            for (int i = 0; i < listFile.Count; i++)
            {
                try
                {
                    string path = listFile[i];
                    path = path.Replace(outputDir, outputNGDir);
                    if (false == Directory.Exists(Path.GetDirectoryName(path)))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(path));
                    }

                    string fileName = string.Empty;
                    if (string.Empty != folderName)
                    {
                        fileName = Path.Combine(folderName, Path.GetFileName(path) + ".par");
                    }
                    else
                    {
                        fileName = listFile[i] + ".par";
                    }
                    if (false == File.Exists(fileName))
                    {
                        fileName = listFile[i];
                    }
                    if (false == BesErrorUtl.IsSuccess(BesUtil.MoveFileForAutoAddToLib(fileName, path)))
                    {
                        throw new Exception("Cannot move files.");
                    }
                    BesOutputLog.OutputUploadEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.AutoAddtoLibrary.CannotAddLibrary", Path.GetFileName(fileName)), false);
                }
                catch (Exception e)
                {
                    BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList("<RES>BESExtendServerClass.AutoAddtoLibrary.Exception", e.Message), false);
                }
            }
        }
        /// <summary>
        /// Moves every file of baseFile's event to the NG folder. It finds candidates with the
        /// pattern "&lt;key&gt;_*" and keeps only exact key matches, ignoring case, because the
        /// wildcard can match longer keys. Only Av3, meta, bookmark, snapshot, MP4 and Mk4 MP4
        /// files move, and nothing happens when the folder or key cannot be derived.
        /// </summary>
        protected void NgFileMove(string baseFile, string outputDir, string outputNGDir)
        {
            string srcFolder = Path.GetDirectoryName(baseFile);
            string baseFileSameEventCheckKey = EventUtility.GetSameEventCheckKey(baseFile);
            if(string.IsNullOrEmpty(srcFolder) || string.IsNullOrEmpty(baseFileSameEventCheckKey))
            {
                return;
            }

            string dstFolder = srcFolder.Replace(outputDir, outputNGDir);
            if (false == Directory.Exists(dstFolder))
            {
                Directory.CreateDirectory(dstFolder);
            }

            foreach (var fn in DirFileUtil.GetFiles(srcFolder, baseFileSameEventCheckKey + "_*"))
            {
                try
                {
                    EventFileInfo targetEfi = new EventFileInfo(fn);
                    if (false == baseFileSameEventCheckKey.Equals(EventUtility.GetSameEventCheckKey(fn), StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }
                    if (false == (targetEfi.IsAv3File || targetEfi.IsMetaFile || targetEfi.IsBookmarkFile || targetEfi.IsSnapshotFile || targetEfi.IsMp4File || targetEfi.IsMk4Mp4File))
                    {
                        continue;
                    }
                    if (false == BesErrorUtl.IsSuccess(BesUtil.MoveFileForAutoAddToLib(fn, fn.Replace(outputDir, outputNGDir))))
                    {
                        throw new Exception("Cannot move files.");
                    }
                    BesOutputLog.OutputUploadEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.AutoAddtoLibrary.CannotAddLibrary", Path.GetFileName(fn)), false);
                }
                catch (Exception e)
                {
                    BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList("<RES>BESExtendServerClass.AutoAddtoLibrary.Exception", e.Message), false);
                }
            }
        }
        /// <summary>
        /// Processes standalone meta files one by one. A valid meta lists items with sizes, and
        /// together with its optional "_m.xml" management meta they are registered through
        /// DBRegistWCam and deleted, or moved to NG. Returns true if at least one meta in the list
        /// registered. An exception ends the whole loop with false.
        /// </summary>
        protected bool AddToLibraryMP4(List<string> metaList, string outputDir, string outputNGDir)
        {
            bool resultRegist = false;
            try
            {
                HardwareInfo hdInfo = new HardwareInfo(defFldName, defFldName);

                List<string> listFile = new List<string>();
                List<long> listSize = new List<long>();
                List<string> progressMetaList = new List<string>();

                ICV_XML_Parser xmlParser = new ICV_XML_Parser();
                List<int> dataLengthSec = new List<int>();
                List<string> itemName = new List<string>();
                List<long> itemSize = new List<long>();

                string metaFileDirectory = string.Empty;
                string mngMetaFilePath = string.Empty;

                FileInfo fileInfo = null;
                int result = 0;

                for (int i = 0; i < metaList.Count; i++)
                {
                    // Names shorter than 14 characters are moved to the failure folder.
                    if (14 <= Path.GetFileNameWithoutExtension(metaList[i]).Length)
                    {
                        metaFileDirectory = Path.GetDirectoryName(metaList[i]);
                        // The management meta name is the first 14 characters lowercased plus
                        // "_m.xml", so "ABCDEFGHIJKLMNxyz.xml" pairs with "abcdefghijklmn_m.xml"
                        // in the same folder.
                        mngMetaFilePath = Path.Combine(metaFileDirectory, Path.GetFileNameWithoutExtension(metaList[i]).ToLower().Substring(0, 14) + "_m.xml");

                        xmlParser.Open(metaList[i]);
                        if (false == xmlParser.GetWcamInfo(out dataLengthSec, out itemName, out itemSize))
                        {
                            xmlParser.Close();
                            NgFileMove(new List<string> { metaList[i] }, outputDir, outputNGDir, string.Empty);
                            continue;
                        }
                        xmlParser.Close();
                        if (!File.Exists(mngMetaFilePath))
                        {
                            mngMetaFilePath = string.Empty;
                        }
                        // A meta listing no items is treated as a failure: the meta and its
                        // management meta go to NG and nothing is registered.
                        if (0 == itemName.Count)
                        {
                            listFile.Add(metaList[i]);
                            if (false == string.IsNullOrEmpty(mngMetaFilePath))
                            {
                                listFile.Add(mngMetaFilePath);
                            }
                            
                            for (int tmpAdd = 0; tmpAdd < listFile.Count; tmpAdd++)
                            {

                                try
                                {
                                    string failOverPath = listFile[tmpAdd];
                                    failOverPath = failOverPath.Replace(outputDir, outputNGDir);
                                    if (false == Directory.Exists(Path.GetDirectoryName(failOverPath)))
                                    {
                                        Directory.CreateDirectory(Path.GetDirectoryName(failOverPath));
                                    }
                                    if (File.Exists(listFile[tmpAdd]))
                                    {
                                        if (false == BesErrorUtl.IsSuccess(BesUtil.MoveFileForAutoAddToLib(listFile[tmpAdd], failOverPath)))
                                        {
                                            throw new Exception("Cannot move files.");
                                        }
                                        BesOutputLog.OutputUploadEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.AutoAddtoLibrary.CannotAddLibrary", Path.GetFileName(listFile[tmpAdd])), false);
                                    }
                                }
                                catch (Exception e)
                                {
                                    BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList("<RES>BESExtendServerClass.AutoAddtoLibrary.Exception", e.Message), false);
                                }

                            }
                            listFile.Clear();
                            continue;

                        }
                        for (int imc = 0; imc < itemName.Count; imc++)
                        {
                            // Item names in the meta are relative to the meta's folder, so they
                            // are made absolute before existence and size checks.
                            itemName[imc] = metaFileDirectory + "\\" + itemName[imc];
                        }

                        result = checkMetaList(progressMetaList, listFile, itemName, itemSize);

                        // Result -1 means every item exists but some size differs from the
                        // recorded one. Every existing item, the meta and the management meta then
                        // go to NG together.
                        if (-1 == result)
                        {
                            for (int imc = 0; imc < itemName.Count; imc++)
                            {
                                if (!progressMetaList.Contains(itemName[imc]) &&
                                    !listFile.Contains(itemName[imc]) &&
                                    File.Exists(itemName[imc]))
                                {
                                    listFile.Add(itemName[imc]);
                                }
                            }

                            listFile.Add(metaList[i]);
                            if (false == string.IsNullOrEmpty(mngMetaFilePath))
                            {
                                listFile.Add(mngMetaFilePath);
                            }
                            for (int tmpAdd = 0; tmpAdd < listFile.Count; tmpAdd++)
                            {
                                try
                                {
                                    string failOverPath = listFile[tmpAdd];
                                    failOverPath = failOverPath.Replace(outputDir, outputNGDir);
                                    if (false == Directory.Exists(Path.GetDirectoryName(failOverPath)))
                                    {
                                        Directory.CreateDirectory(Path.GetDirectoryName(failOverPath));
                                    }

                                    if (false == BesErrorUtl.IsSuccess(BesUtil.MoveFileForAutoAddToLib(listFile[tmpAdd], failOverPath)))
                                    {
                                        throw new Exception("Cannot move files.");
                                    }
                                    BesOutputLog.OutputUploadEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.AutoAddtoLibrary.CannotAddLibrary", Path.GetFileName(listFile[tmpAdd])), false);
                                }
                                catch (Exception e)
                                {
                                    BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList("<RES>BESExtendServerClass.AutoAddtoLibrary.Exception", e.Message), false);
                                }
                            }
                            listFile.Clear();

                        }
                        else if (0 == result)
                        {
                            try
                            {
                                string failOverPath = metaList[i];
                                failOverPath = failOverPath.Replace(outputDir, outputNGDir);
                                if (false == Directory.Exists(Path.GetDirectoryName(failOverPath)))
                                {
                                    Directory.CreateDirectory(Path.GetDirectoryName(failOverPath));
                                }

                                DirFileUtil.DeleteFile(failOverPath);
                                File.Move(metaList[i], failOverPath);
                                BesOutputLog.OutputUploadEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.AutoAddtoLibrary.CannotAddLibrary", Path.GetFileName(metaList[i])), false);
                            }
                            catch (Exception e)
                            {
                                BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList("<RES>BESExtendServerClass.AutoAddtoLibrary.Exception", e.Message), false);
                            }
                        }
                        else
                        {
                            // Result 1: the items, then the meta, then the management meta form
                            // one registration. listSize is filled from disk in the same order so
                            // each size pairs with its file.
                            progressMetaList.AddRange(itemName);
                            progressMetaList.Add(metaList[i]);
                            if (false == string.IsNullOrEmpty(mngMetaFilePath))
                            {
                                progressMetaList.Add(mngMetaFilePath);
                            }
                            for (int tmpAdd = 0; tmpAdd < progressMetaList.Count; tmpAdd++)
                            {
                                fileInfo = new FileInfo(progressMetaList[tmpAdd]);
                                listSize.Add(fileInfo.Length);
                            }
                            if (false == this.DBRegistWCam(hdInfo, progressMetaList, listSize))
                            {
                                //Change to fail-dir
                                for (int tmpAdd = 0; tmpAdd < progressMetaList.Count; tmpAdd++)
                                {
                                    try
                                    {
                                        string failOverPath = progressMetaList[tmpAdd];
                                        failOverPath = failOverPath.Replace(outputDir, outputNGDir);
                                        if (false == Directory.Exists(Path.GetDirectoryName(failOverPath)))
                                        {
                                            Directory.CreateDirectory(Path.GetDirectoryName(failOverPath));
                                        }

                                        if (false == BesErrorUtl.IsSuccess(BesUtil.MoveFileForAutoAddToLib(progressMetaList[tmpAdd], failOverPath)))
                                        {
                                            throw new Exception("Cannot move files.");
                                        }
                                        BesOutputLog.OutputUploadEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.AutoAddtoLibrary.CannotAddLibrary", Path.GetFileName(progressMetaList[tmpAdd])), false);
                                    }
                                    catch (Exception e)
                                    {
                                        BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList("<RES>BESExtendServerClass.AutoAddtoLibrary.Exception", e.Message), false);
                                    }
                                }
                            }
                            else
                            {
                                //File Delete
                                for (int tmpAdd = 0; tmpAdd < progressMetaList.Count; tmpAdd++)
                                {
                                    DirFileUtil.DeleteFile(progressMetaList[tmpAdd]);
                                }
                                resultRegist = true;
                            }
                            // Both lists are cleared so the next meta in metaList starts a fresh
                            // registration.
                            progressMetaList.Clear();
                            listSize.Clear();
                        }//end of else
                    }//end of if (14 <= Path.GetFileNameWithoutExtension(metaList[i]).Length)
                    else
                    {
                        NgFileMove(new List<string> { metaList[i] }, outputDir, outputNGDir, string.Empty);
                    }
                }//end of for
            }
            catch
            {
                resultRegist = false;
            }
            return resultRegist;

        }//end of AddToLibraryMp4
        /// <summary>
        /// Returns 1 when the name and size counts match and every item exists, appears once and
        /// isn't already in saveData or ngData. Returns 0 at the first missing or repeated item, on
        /// a count mismatch or on any exception. Returns -1 when all exist but some size differs,
        /// though a later missing item still turns it into 0. For sizes [10, 20] with files of 10
        /// and 25 bytes, the result is -1.
        /// </summary>
        protected int checkMetaList(List<string> saveData, List<string> ngData, List<string> metaData, List<long> metaDataSize)
        {
            int iRet = 1;
            List<string> tmpMetaList = new List<string>();
            try
            {
                if (metaData.Count == metaDataSize.Count)
                {
                    for (int i = 0; i < metaData.Count; i++)
                    {
                        if (!File.Exists(metaData[i]))
                        {
                            iRet = 0;
                            break;
                        }
                        else if (saveData.Contains(metaData[i]) ||
                                ngData.Contains(metaData[i]) ||
                                tmpMetaList.Contains(metaData[i]))
                        {
                            iRet = 0;
                            break;
                        }
                        else
                        {
                            FileInfo fi = new FileInfo(metaData[i]);
                            if (fi.Length != metaDataSize[i])
                            {
                                // No break here, so the remaining items are still checked for
                                // existence and repeats, which take precedence.
                                iRet = -1;
                            }
                            tmpMetaList.Add(metaData[i]);
                        }
                    }
                }
                else
                {
                    iRet = 0;
                }
            }
            catch
            {
                iRet = 0;
            }
            return iRet;
        }

        /// <summary>
        /// Same registration sequence as DBRegist, but with an empty unique id and destinations
        /// named after each source file. If any step fails, every file found at savepath under its
        /// source name is moved back, not only the ones moved in this call, and the registration is
        /// cancelled.
        /// </summary>
        protected bool DBRegistWCam(HardwareInfo hdInfo, List<string> listFile, List<long> listSize)
        {
            ULErrorID ret;
            UpdateDataInfo fileUpdInfo = null;
            string path = "";
            try
            {
                if (null == listFile || 0 >= listFile.Count)
                {
                    return (true);
                }

                fileUpdInfo = new UpdateDataInfo(null, hdInfo, listFile.ToArray(), string.Empty, listSize.ToArray(), AddtoLibSrc.AddLib,
                    false, false, uploadhandler, false);
                if (false == ULErrorUtl.IsSuccess(ret = fileUpdInfo.RegisterFileList(new UploadUpdateArgsOfContentsListForServer())))
                {
                    throw new Exception("Cannot register file list.");
                }
                // Already registered: nothing is moved, and AddToLibraryMP4 then deletes the local
                // copies as if it had succeeded.
                if (ULErrorID.AlreadyExists == ret)
                {
                    return (true);
                }

                for (int i = 0; i < listFile.Count; i++)
                {
                    if (false == ULErrorUtl.IsSuccess(ret = fileUpdInfo.RequestFile(new UploadUpdateArgsOfContentsListForServer())))
                    {
                        throw new Exception("Cannot request file.");
                    }
                    if (string.IsNullOrEmpty(fileUpdInfo.savepath))
                    {
                        throw new Exception("Cannot get save path.");
                    }
                    path = Path.Combine(fileUpdInfo.savepath, Path.GetFileName(listFile[i]));

                    if (false == BesErrorUtl.IsSuccess(BesUtil.MoveFileForAutoAddToLib(listFile[i], path)))
                    {
                        throw new Exception("Cannot move files.");
                    }

                    if (false == ULErrorUtl.IsSuccess(ret = fileUpdInfo.RegisterFile(new UploadUpdateArgsOfContentsListForServer(), listSize[i], ULErrorID.Succeed)))
                    {
                        throw new Exception("Cannot register file.");
                    }

                    fileUpdInfo.IndexInc();
                }
                ret = fileUpdInfo.CompleteProc(new UploadUpdateArgsOfContentsListForServer());
                if (false == ULErrorUtl.IsSuccess(ret) && ULErrorID.TrashContentsOver != ret)
                {
                    throw new Exception("Cannot register result.");
                }
                return (true);
            }
            catch
            {
                if (null != fileUpdInfo)
                {
                    for (int i = 0; i < listFile.Count; i++)
                    {
                        try
                        {
                            path = Path.Combine(fileUpdInfo.savepath, Path.GetFileName(listFile[i]));
                            if (File.Exists(path))
                            {
                                File.Move(path, listFile[i]);

                            }
                        }
                        catch
                        {

                        }


                    }
                    fileUpdInfo.StopRegisterFileList(new UploadUpdateArgsOfContentsListForServer());
				}
                return (false);
            }
        }

        /// <summary>
        /// Deletes JPEGs whose name equals BesEnviroment.ThumbnailName, ignoring case, or that
        /// EventUtility.IsThumbnailFile accepts, so they never reach the scan. A delete failure is
        /// ignored and retried on the next cycle.
        /// </summary>
        protected void DeleteContentsThumbnailFile(string outputDir)
        {
            string[] tmpJpgFiles = DirFileUtil.GetFiles(outputDir, "*.jpg");
            for (int i = 0; i < tmpJpgFiles.Length; i++)
            {
                if (0 == string.Compare(BesEnviroment.ThumbnailName, Path.GetFileName(tmpJpgFiles[i]),true) || EventUtility.IsThumbnailFile(tmpJpgFiles[i]))
                {
					string thumbnail = tmpJpgFiles[i];
					try
                    {
                        File.Delete(thumbnail);
                    }
                    catch
                    {
                    }
                }
            }
        }
        /// <summary>
        /// A file is deleted only if it matches the search pattern "tmpMetaFile.xml" and its name
        /// also equals BesEnviroment.TmpMetaName, ignoring case. Failed deletes are skipped until
        /// the next cycle.
        /// </summary>
        protected void DeleteContentsTmpMetaFile(string outputDir)
        {
            string[] tmpMetaFiles = DirFileUtil.GetFiles(outputDir, "tmpMetaFile.xml");
            for (int i = 0; i < tmpMetaFiles.Length; i++)
            {
                if (0 == string.Compare(BesEnviroment.TmpMetaName, Path.GetFileName(tmpMetaFiles[i]), true))
                {
                    string tmpMeta = tmpMetaFiles[i];
					try
                    {
						File.Delete(tmpMeta);
                    }
                    catch
                    {
                    }
                }
            }
        }
    }
}
