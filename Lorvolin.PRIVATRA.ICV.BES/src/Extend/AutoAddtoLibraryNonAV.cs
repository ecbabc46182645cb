/*
 * Watches a configured drop folder for non-AV content files paired with XML bookmark files whose
 * names end in "m.xml", and registers each valid pair in the library; rejected files are moved to
 * an NG folder. Start launches one monitor thread, CheckingFolderNonAV. That thread wakes on
 * chkEvent, matches content files to bookmarks, tags each bookmark NONAV or FIXED in targetData,
 * and starts worker threads up to autoAddtoLibMaxThreadCount. Each worker runs AddToLibraryNonAV,
 * which validates the bookmark, hashes the listed files and passes them to NonAVDBRegist for
 * upload registration. Workers record finished bookmarks in targetDelData, and the monitor later
 * drops those bookmarks from targetData; this class changes both lists under objLock.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.IO;
using System.Security.Cryptography;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;
using System.Drawing.Imaging;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Utility;
using Lorvolin.PRIVATRA.ICV.Utility;
using Lorvolin.DORBENEX.License;


namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    /// <summary>
    /// Specializes AutoAddtoLibrary for non-AV content. It uses shared state not declared here
    /// (targetData, chkEvent, objLock, the output folders) and adds bookmark matching, hashing and
    /// registration.
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
    /// <summary>
    /// Auto Add to Library Nonav management class.
    /// </summary>
    class AutoAddtoLibraryNonAV : AutoAddtoLibrary
    {
        //****************************************************
        //* Constants
        //****************************************************
        // Fixed directory name
        protected const string defFldNameNonAV = "AutoAddToLibNonAV";

        //****************************************************
        //* Public Methods
        //****************************************************
        /// <summary>
        /// Start this class.
        /// </summary>
        /// <param name="uploadhandler">File upload/update handler</param>
        /// <remarks>The following process is included in this method.
        /// (1) Start a thread to watch for the AutoAddtoLib directory
        /// (2) Start a check timer
        /// </remarks>
        public void Start(FileUploadUpdateHandler uploadhandler)
        {
            // Already started
            if (autoThread != null)
            {
                // A non-null autoThread means Start already ran, so a second call neither rereads
                // the settings nor spawns another monitor.
                return;
            }

            folderName = ConfigUtil.GetConfigData(defFldNameNonAV, defFldNameNonAV);
            // The worker limit is read once here. The monitor compares GetThreadCount against it
            // before starting each worker.
            autoAddtoLibMaxThreadCount = BesUtil.GetAutoAddtoLibThreadCount();
            // Set the upload handler.
            this.uploadhandler = uploadhandler;
            // start must be true before the thread runs, because CheckingFolderNonAV leaves both
            // of its loops as soon as it reads false.
            start = true;
            // Start watch for the AutoAddtLib directory thread
            autoThread = new Thread(new ThreadStart(CheckingFolderNonAV));
            autoThread.Name = "Auto Add to Library NonAV Thread (AutoAddtoLibraryNonAV)";
            autoThread.Start();
            // Start timer
            StartCheckTimer();
        }

        /// <summary>
        /// Watch for the AutoAddtoLib directory
        /// </summary>
        protected void CheckingFolderNonAV()
        {
            // Remembers the folder last passed to StartCheckFile, so file checking is restarted
            // only when GetCheckFolder returns a different folder.
            string checkportablefolder = null;

            try
            {
                while (start)
                {
                    try
                    {
                        // addtolib is false while the monitor waits idle and true while a pass is
                        // running.
                        addtolib = false;
                        // Waits up to one second for chkEvent. On a timeout the loop rereads
                        // start, so clearing start stops an idle monitor within about a second.
                        if (!chkEvent.WaitOne(1000, false))
                        {
                            continue;
                        }

                        addtolib = true;
                        while (start)
                        {
                            // Cleared at the top of each inner pass. The inner loop keeps
                            // repeating until one of its breaks, so chkEvent only matters for
                            // waking the idle outer wait.
                            chkEvent.Reset();

                            // Without usable output and NG folders the pass ends, and the thread
                            // goes back to waiting on chkEvent.
                            if (!GetCheckFolder(out outputDir, out outputNGDir))
                            {
                                break;
                            }

                            if (string.IsNullOrEmpty(checkportablefolder) || !checkportablefolder.Equals(outputDir))
                            {
                                StartCheckFile(outputDir);
                                checkportablefolder = outputDir;
                            }

                            //check license
                            ClientLicense cLicense = new ClientLicense();
                            // The license is checked on every pass. Turning the feature off stops
                            // new work at the next pass without ending the thread.
                            if (!cLicense.GetFeatureEnabled(ClientLicense.LicenseFeatures.ContentFolderMonitoring ))
                            {
                                break;
                            }

                            //delete thumbnail file
                            DeleteContentsThumbnailFile(outputDir);
                            DeleteContentsTmpMetaFile(outputDir);
                            // files is the full folder listing, and the two lists below are
                            // filtered views of it.
                            string[] files = DirFileUtil.GetFiles(outputDir, "*.*");
                            List<string> NonAVFilePathList = GetNonAVFilePathList(files);
                            List<string> targetNonAVBookmarkFilePathList = GetNonAVBookmarkFilePathList(files);

                            List<string> tmpNonAVBookmarkFilePathList = new List<string>();//list for nonav
                            List<string> tmpFixedBookmarkFilePathList = new List<string>(); //list for fixed

                            // Walks backward so that RemoveAt does not shift entries still to be
                            // visited. Entry i is dropped when files[i] is already a key in
                            // targetData or is listed in autoAddtoLibThread.
                            for (int i = NonAVFilePathList.Count - 1; 0 <= i; i--)
                            {
                                if (targetData.Contains(files[i]) || IsListed(autoAddtoLibThread, files[i]))
                                {
                                    NonAVFilePathList.RemoveAt(i);
                                }
                            }

                            //Search Bookmark File that has the corresponding target file
                            for (int i = 0; i < NonAVFilePathList.Count; ++i)
                            {
                                // Every remaining content file is compared with every bookmark, so
                                // the cost grows with their product. The first match ends the
                                // inner loop for that content file.
                                for (int j = 0; j < targetNonAVBookmarkFilePathList.Count; ++j)
                                {
                                    string bookmark;
                                    string ext = Path.GetExtension(NonAVFilePathList[i]);
                                    // The expected bookmark path is the content path with its
                                    // extension swapped for "m.xml". For example,
                                    // "C:\in\report.pdf" gives "C:\in\reportm.xml", and
                                    // "C:\in\data" with no extension gives "C:\in\datam.xml".
                                    if (ext == "")
                                    {
                                        bookmark = NonAVFilePathList[i] + "m.xml";
                                    }
                                    else
                                    {
                                        bookmark = NonAVFilePathList[i]
                                            .Replace(Path.GetExtension(NonAVFilePathList[i]), "m.xml");
                                    }

                                    // The paths must be equal as strings. Both sides come from the
                                    // same GetFiles listing, so they share the folder prefix.
                                    if (bookmark == targetNonAVBookmarkFilePathList[j])
                                    {
                                        if (!tmpNonAVBookmarkFilePathList.Contains(targetNonAVBookmarkFilePathList[j])
                                            || !tmpFixedBookmarkFilePathList.Contains(targetNonAVBookmarkFilePathList[j]))
                                        {
                                            // chkBookmark becomes true only when the bookmark
                                            // exists, opens, reads as a bookmark and is not the
                                            // other bookmark kind.
                                            bool chkBookmark = false;

                                            ICV_XML_Parser parser = new ICV_XML_Parser();

                                        // A bookmark that cannot be opened is moved to the NG
                                        // folder, and the search for this target ends.
                                        if (File.Exists(targetNonAVBookmarkFilePathList[j]))
                                        {
                                            if (!parser.Open(targetNonAVBookmarkFilePathList[j]))
                                            {
                                                List<string> actionfileNames = new List<string>();
                                                actionfileNames.Add(targetNonAVBookmarkFilePathList[j]);
                                                NgFileMove(actionfileNames, outputDir, outputNGDir, targetNonAVBookmarkFilePathList[j].Replace(outputDir, outputNGDir));
                                                break; //break for j
                                            }

                                            if (parser.IsBookmarkFile()
                                                && !parser.IsOtherBookmarkFile())
                                            {
                                                    chkBookmark = true;
                                                }
                                            }

                                            // A matched bookmark goes to the FIXED list only when
                                            // the content extension is exactly ".n3r" or ".n3a"
                                            // and chkBookmark is true. Every other match goes to
                                            // the NONAV list, including those two extensions when
                                            // the check failed.
                                            if (ext == ".n3r" || ext == ".n3a")
                                            {
                                                if (chkBookmark)
                                                {
                                                    tmpFixedBookmarkFilePathList.Add(targetNonAVBookmarkFilePathList[j]);
                                                    break; //break for j
                                                }
                                            }

                                            tmpNonAVBookmarkFilePathList.Add(targetNonAVBookmarkFilePathList[j]);
                                            break; //break for j
                                        }
                                    }
                                }
                            }

                            // New matches are tagged by kind. A bookmark that is already in
                            // targetData keeps its earlier tag.
                            if (tmpNonAVBookmarkFilePathList.Count > 0)
                            {
                                foreach (string actionfile in tmpNonAVBookmarkFilePathList)
                                {
                                    if (!targetData.Contains(actionfile))
                                    {
                                        targetData.Add(actionfile, "NONAV");
                                    }
                                }
                            }

                            if (tmpFixedBookmarkFilePathList.Count > 0)
                            {
                                foreach (string actionfile in tmpFixedBookmarkFilePathList)
                                {
                                    if (!targetData.Contains(actionfile))
                                    {
                                        targetData.Add(actionfile, "FIXED");
                                    }
                                }
                            }

                            // The pass ends once nothing new matched and targetData is empty.
                            // Otherwise queued entries are dispatched below, even when this pass
                            // found nothing new.
                            if (tmpNonAVBookmarkFilePathList.Count <= 0 && targetData.Count <= 0)
                            {
                                // No AutoAddToLib file
                                break;  // break while loop for
                            }

                            // Vanished bookmarks are collected here and removed only after the
                            // foreach, so the keys of targetData do not change while they are
                            // being enumerated.
                            List<string> notExistfilelist = new List<string>();
                            foreach (string actionfile in targetData.Keys)
                            {
                                // Waits here until a worker slot frees up. The loop holds the
                                // thread and reads autoAddtoLibThread under objLock.
                                while (GetThreadCount() >= autoAddtoLibMaxThreadCount)
                                {
                                    // Busy-waits in 100 ms steps until a running worker finishes
                                    // and frees a slot.
                                    Thread.Sleep(100);
                                }   // Sleep to avoid Access violation

                                if (File.Exists(actionfile))
                                {
                                    Thread startAutoAddtoLibThread = null;
                                    // A worker starts only for an entry that no worker owns and
                                    // that is not waiting in targetDelData. Any other entry is
                                    // left for a later pass.
                                    if (targetData[actionfile].Equals("NONAV")
                                    && !IsListed(autoAddtoLibThread, actionfile)
                                    && !IsListed(targetDelData, actionfile))
                                    {
                                        startAutoAddtoLibThread = new Thread(StartAutoAddtoLibforNonAV);
                                        startAutoAddtoLibThread.Name = "AutoAddToLib(Non-AV)";
                                    }
                                    else if (targetData[actionfile].Equals("FIXED")
                                    && !IsListed(autoAddtoLibThread, actionfile) 
                                    && !IsListed(targetDelData, actionfile))
                                    {
                                        startAutoAddtoLibThread = new Thread(StartAutoAddtoLibforFixedSecurity);
                                        startAutoAddtoLibThread.Name = "AutoAddToLib(FixedSecurity)";
                                    }

                                    if (startAutoAddtoLibThread != null)
                                    {
                                        // The file is listed before the thread starts, so the next
                                        // pass's IsListed checks already see it. The worker
                                        // removes the entry in its finally block.
                                        lock (objLock)
                                        {
                                            autoAddtoLibThread.Add(actionfile);
                                        }
                                        // Background threads do not keep the process alive when it
                                        // shuts down.
                                        startAutoAddtoLibThread.IsBackground = true;
                                        startAutoAddtoLibThread.Start(actionfile);
                                    }
                                }
                                else
                                {
                                    notExistfilelist.Add(actionfile);
                                }
                            }

                            lock (objLock)
                            {
                                // Bookmarks that workers finished without an exception are removed
                                // from targetData together with their targetDelData record. The
                                // loop runs backward so RemoveAt keeps the earlier indexes valid.
                                for (int i = targetDelData.Count - 1; 0 <= i; i--)
                                {
                                    targetData.Remove(targetDelData[i]);
                                    targetDelData.RemoveAt(i);
                                }
                            }

                            if (notExistfilelist.Count > 0)
                            {
                                foreach (string notexistfile in notExistfilelist)
                                {
                                    // A missing bookmark is forgotten only if no worker still owns
                                    // it.
                                    if (!IsListed(autoAddtoLibThread, notexistfile) 
                                        && targetData.Contains(notexistfile))
                                    {
                                        targetData.Remove(notexistfile);
                                    }
                                }
                            }
                            // Short pause between passes while work remains.
                            Thread.Sleep(100);
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception ends only the current pass. The outer loop logs it and goes
                        // back to waiting, so one bad file does not stop the monitor.
                        BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList("<RES>BESExtendServerClass.AutoAddtoLibrary.Exception", "Error to check files in AutoAddToLib folder.", ex.Message), false);
                    }
                }
            }
            finally
            {
                // Runs on every exit path, so file checking is always stopped.
                StopCheckFile();
                addtolib = false;
            }
        }

        /// <summary>
        /// AutoAddToLib NON-AV thread.
        /// </summary>
        /// <param name="fileName">target file (Non-AV)</param>
        protected void StartAutoAddtoLibforNonAV(object fileName)
        {
            string actionfile = (string)fileName;
            FileStream stream = null;
            bool isException = false;
            try
            {
                bool isSucceed = false;
                // Opening with FileShare.None fails while another handle is open on the file, so a
                // file that is still being written throws and is retried later. The stream is
                // closed at once because only the check is needed.
                if ((stream = File.Open(actionfile, FileMode.Open,
                    FileAccess.Read, FileShare.None)) != null)
                {
                    stream.Close();
                    stream = null;

                    // Output running log
                    BesOutputLog.OutputUploadEventLog(BesOutputLog.StringFormat(
                        "<RES>BESExtendServerClass.Startup.AutoAddtoLib_Non-AV_Thread", actionfile), true);

                    // Run AddToLibrary
                    isSucceed = AddToLibraryNonAV(actionfile, outputDir, outputNGDir, false);

                    // Output completed log
                    BesOutputLog.OutputUploadEventLog(BesOutputLog.StringFormat(
                        "<RES>BESExtendServerClass.End.AutoAddtoLib_Non-AV_Thread", actionfile), isSucceed);
                }
            }
            catch
            {
                // A failed open check or any exception skips targetDelData, so the entry stays in
                // targetData. A later pass starts a new worker only after this one has slept
                // retryInterval and released the entry below.
                isException = true;
                Thread.Sleep(retryInterval);
            }
            finally
            {
                lock (objLock)
                {
                    // Only a run that finished without an exception, whether it succeeded or not,
                    // marks the bookmark for removal from targetData.
                    if (!isException)
                    {
                        targetDelData.Add(actionfile);
                    }
                    // Delete file form thread list
                    autoAddtoLibThread.Remove(actionfile);
                }
            }
        }

        /// <summary>
        /// AutoAddToLib FixedSecurity thread.
        /// </summary>
        /// <param name="fileName">target file (FixedSecurity)</param>
        protected void StartAutoAddtoLibforFixedSecurity(object fileName)
        {
            string actionfile = (string)fileName;
            FileStream stream = null;
            bool isException = false;
            try
            {
                bool isSucceed = false;
                if ((stream = File.Open(actionfile, FileMode.Open,
                    FileAccess.Read, FileShare.None)) != null)
                {
                    stream.Close();
                    stream = null;

                    // Output running log
                    BesOutputLog.OutputUploadEventLog(BesOutputLog.StringFormat(
                        "<RES>BESExtendServerClass.Startup.AutoAddtoLib_Non-AV_Thread", actionfile), true);

                    // Run AddToLibrary
                    isSucceed = AddToLibraryNonAV(actionfile, outputDir, outputNGDir, true);

                    // Output completed log
                    BesOutputLog.OutputUploadEventLog(BesOutputLog.StringFormat(
                        "<RES>BESExtendServerClass.End.AutoAddtoLib_Non-AV_Thread", actionfile), isSucceed);
                }
            }
            catch
            {
                // Same retry rule as the non-AV worker: an exception keeps the entry queued and
                // delays its release by retryInterval.
                isException = true;
                Thread.Sleep(retryInterval);
            }
            finally
            {
                lock (objLock)
                {
                    if (!isException)
                    {
                        targetDelData.Add(actionfile);
                    }
                    // Delete file form thread list
                    autoAddtoLibThread.Remove(actionfile);
                }
            }
        }
        
        /// <summary>
        /// Add to library NON-AV file.
        /// </summary>
        /// <param name="NonAVBookmarkFilePath">NonAV bookmark file path</param>
        /// <param name="outputDir">Output folder path</param>
        /// <param name="outputNGDir">Output NG folder path</param>
        /// <param name="isFixedSecurity">FixedSecurity has or not</param>
        /// <returns>Operation success or failure</returns>
        protected bool AddToLibraryNonAV(string NonAVBookmarkFilePath, string outputDir, string outputNGDir, bool isFixedSecurity)
        {
            // Paths resolved from the bookmark, one per checked entry, in entry order.
            List<string> childfilelist = new List<string>();
            XMLBookmarkData xmlBookmark;

            // Create move file list and file size list
            List<string> fileList = new List<string>();
            // Nothing is ever added here, so NonAVFileProcessing receives an empty list from this
            // method.
            List<string> deleteFile = new List<string>();
            // Sizes are added in the same order as fileList, so that NonAVDBRegist can pair them
            // by index.
            List<long> sizeList = new List<long>();
            bool isSucceed = false;
            // Every rejection sets this flag, and a set flag moves fileList to the NG folder at
            // the end.
            bool chkParseFlg = false;

            try
            {
                if (NonAVBookmarkFilePath == null
                    || string.IsNullOrEmpty(NonAVBookmarkFilePath))
                {
                    return isSucceed;
                }

                // File size 0 is considered an error.
                FileInfo fi = new FileInfo(NonAVBookmarkFilePath);
                // An empty bookmark is rejected before parsing, and only the bookmark itself is
                // moved to NG.
                if (0 >= fi.Length)
                {
                    try
                    {
                        fileList.Add(NonAVBookmarkFilePath);
                        // File size 0 match.
                        BesOutputLog.OutputUploadEventLog(
                            string.Format("Remove size 0 file from the contents list.(Name:AutoAddToLib MacAddress:AutoAddToLib SerialNo: FileName:{0})"
                                    , Path.GetFileName(NonAVBookmarkFilePath))
                            , false);
                    }
                    catch
                    {
                    }
                    chkParseFlg = true;
                }
                else
                {
                    // The branches below judge the parse by the fields of xmlBookmark rather than
                    // by a return value.
                    ParseXmlBookmark(NonAVBookmarkFilePath, out xmlBookmark);

                    // Not bookmark check
                    if (null == xmlBookmark.bookmark)
                    {
                        fileList.Add(NonAVBookmarkFilePath);
                        chkParseFlg = true;
                        try
                        {
                            BesOutputLog.OutputUploadEventLog(
                                                         BesOutputLog.StringFormat(
                                                             "<RES>BESExtendServerClass.AutoAddtoLib_Non-AV_Thread.NotBookmark"),
                                                         false);
                        }
                        catch
                        {
                        }
                    }
                    //Not Old Event Bookmark check
                    else if (String.IsNullOrEmpty(xmlBookmark.metaChanges))
                    {
                        // A bookmark with an empty metaChanges is rejected and logged under the
                        // OldBookmark key.
                        fileList.Add(NonAVBookmarkFilePath);
                        chkParseFlg = true;
                        try
                        {
                            BesOutputLog.OutputUploadEventLog(
                                                         BesOutputLog.StringFormat(
                                                             "<RES>BESExtendServerClass.AutoAddtoLib_Non-AV_Thread.OldBookmark"),
                                                         false);
                        }
                        catch
                        {
                        }
                    }
                    //Not fixed file check
                    else if(isFixedSecurity && xmlBookmark.xmlXMLFixedSecurityEventInfo == null)
                    {
                        // In fixed mode a null fixed-security list is rejected and logged under
                        // the same NotBookmark key as the first check.
                        fileList.Add(NonAVBookmarkFilePath);
                        chkParseFlg = true;
                        try
                        {
                            BesOutputLog.OutputUploadEventLog(
                                                            BesOutputLog.StringFormat(
                                                                "<RES>BESExtendServerClass.AutoAddtoLib_Non-AV_Thread.NotBookmark"),
                                                            false);
                        }
                        catch
                        { }
                    }
                    //file name check
                    else if (String.IsNullOrEmpty(xmlBookmark.xmlMetaChanges.fileName)
                        && (xmlBookmark.xmlXMLFixedSecurityEventInfo.Count == 0
                        || xmlBookmark.xmlXMLFixedSecurityEventInfo.Count > 0
                        && String.IsNullOrEmpty(xmlBookmark.xmlXMLFixedSecurityEventInfo[0].fileName)))
                    {
                        // The condition reads: metaChanges file name empty AND (no fixed-security
                        // entries OR an empty name in the first one), because && binds tighter
                        // than ||. Only the first entry's name is examined here.
                        fileList.Add(NonAVBookmarkFilePath);
                        chkParseFlg = true;
                        try
                        {
                            //File name not exists
                            BesOutputLog.OutputUploadEventLog(
                                                         BesOutputLog.StringFormat(
                                                             "<RES>BESExtendServerClass.AutoAddtoLib_Non-AV_Thread.FNameNotExist"),
                                                         false);
                        }
                        catch
                        {
                        }
                    }
                    else
                    {
                        //Create add target file
                        int cnt = 0;
                        // Set when any resolved path is null or names a file that does not exist.
                        bool chkFileExits = false;
                        // Set when any existing child file has length zero.
                        bool chk0file = false;
                        // Non-AV mode checks one file, while fixed mode checks one file per
                        // fixed-security entry.
                        int chkCnt = 1;
                        if (isFixedSecurity)
                        {
                            chkCnt = xmlBookmark.xmlXMLFixedSecurityEventInfo.Count;
                        }

                        for (cnt = 0; cnt < chkCnt; cnt++)
                        {
                            if (isFixedSecurity)
                            {
                                // Names are resolved against the bookmark's folder.
                                // CombineInFolder returns null for a name that leads outside it,
                                // and the check below counts that as a missing file.
                                childfilelist.Add(CombineInFolder(Path.GetDirectoryName(NonAVBookmarkFilePath), xmlBookmark.xmlXMLFixedSecurityEventInfo[cnt].fileName));
                            }
                            else
                            {
                                childfilelist.Add(CombineInFolder(Path.GetDirectoryName(NonAVBookmarkFilePath), xmlBookmark.xmlMetaChanges.fileName));
                            }
                            if (childfilelist[cnt] == null || !File.Exists(childfilelist[cnt]))
                            {
                                chkFileExits = true;
                            }
                            else
                            {
                                // Only existing files enter fileList, so fileList and
                                // childfilelist differ in length when something is missing.
                                fileList.Add(childfilelist[cnt]);

                                fi = new FileInfo(childfilelist[cnt]);
                                if (fi.Length == 0)
                                {
                                    chk0file = true;
                                }
                            }
                        }

                        // The bookmark is appended last. For example, fixed mode with entries
                        // a.bin and b.bin that both exist gives fileList [dir\a.bin, dir\b.bin,
                        // bookmark].
                        fileList.Add(NonAVBookmarkFilePath);

                        //File Exit Check
                        if (chkFileExits)
                        {
                            chkParseFlg = true;
                            try
                            {
                                //File not exist
                                BesOutputLog.OutputUploadEventLog(
                                    BesOutputLog.StringFormat(
                                        "<RES>BESExtendServerClass.AutoAddtoLib_Non-AV_Thread.FNameFileNotExist",
                                        childfilelist),
                                    false);
                            }
                            catch
                            {
                            }
                        }
                        else if (chk0file)
                        {
                            // One empty child file rejects the whole set, but the log names only
                            // the first child.
                            chkParseFlg = true;
                            try
                            {
                                // File size 0 match.
                                BesOutputLog.OutputUploadEventLog(
                                                            string.Format("Remove size 0 file from the contents list.(Name:AutoAddToLib MacAddress:AutoAddToLib SerialNo: FileName:{0})"
                                                                    , Path.GetFileName(childfilelist[0]))
                                                            , false);
                            }
                            catch
                            {
                            }
                        }
                        else
                        {
                            //Calc file hash value and wirte bookmark file
                            BesErrorID retval;
                            if (isFixedSecurity)
                            {
                                // Fixed mode passes every resolved child to the hash writer, while
                                // non-AV mode passes only the first.
                                retval = CreateBaseInstance.CreateIntegrityChecker().WriteFixedSecurityHash(NonAVBookmarkFilePath, childfilelist);
                            }
                            else
                            {
                                retval = CreateBaseInstance.CreateIntegrityChecker().WriteOtherHash(NonAVBookmarkFilePath, childfilelist[0]);
                            }

                            // If the hash write fails, the files are sent to NG without
                            // registration.
                            if (retval != BesErrorID.SV_SUCCESS)
                            {
                                chkParseFlg = true;
                            }
                            else
                            {
                                // Sizes are read children first, then the bookmark, matching the
                                // order of fileList. The example above gives [size of a.bin, size
                                // of b.bin, size of bookmark].
                                for (cnt = 0; cnt < chkCnt; cnt++)
                                {
                                    fi = new FileInfo(childfilelist[cnt]);
                                    sizeList.Add(fi.Length);
                                }

                                // The bookmark is measured after the hash call, so its registered
                                // size reflects any change that call made.
                                fi = new FileInfo(NonAVBookmarkFilePath);

                                if (fi == null)
                                {
                                    chkParseFlg = true;
                                }
                                else
                                {
                                    sizeList.Add(fi.Length);

                                    // Post processing of the library process non-AV file
                                    NonAVFileProcessing(fileList, sizeList, outputDir, outputNGDir, deleteFile);
                                    // isSucceed becomes true once post-processing has run, even
                                    // when registration inside it failed and moved the files to
                                    // NG.
                                    isSucceed = true;
                                }
                            }
                        }
                    }
                }

                // Error destination
                if (chkParseFlg)
                {
                    // The NG destination is the bookmark path with the outputDir text replaced by
                    // outputNGDir. For example, "C:\in\xm.xml" with NG folder "C:\ng" becomes
                    // "C:\ng\xm.xml".
                    NgFileMove(fileList, outputDir, outputNGDir, NonAVBookmarkFilePath.Replace(outputDir, outputNGDir));
                }
            }
            catch (Exception ex)
            {
                // On any exception, whatever fileList holds is sent to NG together with the
                // bookmark, the full exception text is logged, and the method returns false.
                fileList.Add(NonAVBookmarkFilePath);
                NgFileMove(fileList, outputDir, outputNGDir, NonAVBookmarkFilePath.Replace(outputDir, outputNGDir));
                BesOutputLog.OutputUploadEventLog(
                    BesOutputLog.StringList(
                        "<RES>BESExtendServerClass.AutoAddtoLibrary.Exception", ex.ToString()),
                    false);
            }

            return isSucceed;
        }

        /// <summary>
        /// Combine a file name with a folder; null when the result lies outside the folder.
        /// </summary>
        /// <param name="folder">Base folder</param>
        /// <param name="name">File name</param>
        /// <returns>Combined path or null</returns>
        private static string CombineInFolder(string folder, string name)
        {
            // Path.Combine returns name unchanged when name is rooted, so an absolute name is also
            // subject to the prefix test below.
            string combined = Path.Combine(folder, name);
            // A single trailing separator is forced onto the base, so that "C:\in" does not accept
            // "C:\input\x".
            string baseFull = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)
                + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(combined);
            // The comparison ignores case. For example, folder "C:\in" with name "..\x.txt"
            // resolves to "C:\x.txt", which lacks the prefix "C:\in\", so null is returned.
            if (!full.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            // Returns the combined path as built, not its normalized full form.
            return combined;
        }

        /// <summary>
        /// Parse XML bookmark.
        /// </summary>
        /// <param name="filename">bookmark file</param>
        /// <param name="data">XMLBookmarkData</param>
        /// <returns>parse result</returns>
        private bool ParseXmlBookmark(string filename, out XMLBookmarkData data)
        {
            // Only the bookmark path is supplied, and the other inputs are null, empty or false.
            // The returned error ID is converted to a bool.
            return BesErrorUtl.IsSuccess(
                BesOutsideInfo.FWrapParseXmlBookmarkFromBEC(null, filename, "", "", false, null, null, out data)
            );
        }


        /// <summary>
        /// Post processing for library file
        /// </summary>
        /// <param name="listFile">File list</param>
        /// <param name="listSize">File size list</param>
        /// <param name="outputDir">Output folder path</param>
        /// <param name="outputNGDir">Output NG folder path</param>
        /// <param name="deleteFile">Delete file</param>
        protected void NonAVFileProcessing(List<string> listFile, List<long> listSize, string outputDir, string outputNGDir, List<string> deleteFile)
        {
            // Set the device information to the metadata
            HardwareInfo hdInfo = new HardwareInfo(defFldNameNonAV, 
                defFldNameNonAV);

            // Receives the last destination path from NonAVDBRegist. It stays empty if
            // registration fails before any file is requested, and that value is then passed to
            // NgFileMove.
            string path = "";
            // Register NonAV database
            if (NonAVDBRegist(hdInfo, listFile, listSize, out path))
            {
                // Add a file not to move
                listFile.AddRange(deleteFile);
                // Delete file
                for (int i = 0; i < listFile.Count; ++i)
                {
                    // After a successful registration, every entry of listFile is deleted from its
                    // source path. listFile was extended with deleteFile above, so the caller's
                    // list gains those entries too.
                    DirFileUtil.DeleteFile(listFile[i]);
                }
            }
            else
            {
                // Move NG file to NG folder
                NgFileMove(listFile, outputDir, outputNGDir, path);
                // On failure both lists go to NG, with the path from NonAVDBRegist as the
                // destination argument.
                NgFileMove(deleteFile, outputDir, outputNGDir, path);
            }
        }

        /// <summary>
        /// Get NonAV bookmark files.
        /// </summary>
        /// <param name="files">file list</param>
        /// <returns>file list</returns>
        protected List<string> GetNonAVBookmarkFilePathList(string[] files)
        {
            List<string> result = new List<string>();

            foreach (string fname in files)
            {
                // Tests only the file-name suffix, ignoring case, so "reportm.xml" and
                // "REPORTM.XML" both match, as does any name ending in those letters.
                if (Path.GetFileName(fname).EndsWith("m.xml",
                    StringComparison.OrdinalIgnoreCase))
                {
                    result.Add(fname);
                }
            }

            return result;
        }

        /// <summary>
        /// Get NonAV files.
        /// </summary>
        /// <param name="files">file list</param>
        /// <returns>file list</returns>
        protected List<string> GetNonAVFilePathList(string[] files)
        {
            List<string> result = new List<string>();

            foreach (string fname in files)
            {
                // Drops the listed extensions, ignoring case, and anything
                // EventUtility.IsBookmarkFile accepts. Every other file counts as content.
                if (!Path.GetFileName(fname).EndsWith(".av", StringComparison.OrdinalIgnoreCase)
                    && !Path.GetFileName(fname).EndsWith(".exe", StringComparison.OrdinalIgnoreCase)
                    && !Path.GetFileName(fname).EndsWith(".com", StringComparison.OrdinalIgnoreCase)
                    && !Path.GetFileName(fname).EndsWith(".bat", StringComparison.OrdinalIgnoreCase)
                    && !Path.GetFileName(fname).EndsWith(".msi", StringComparison.OrdinalIgnoreCase)
                    && !Path.GetFileName(fname).EndsWith(".lnk", StringComparison.OrdinalIgnoreCase)
                    && false == EventUtility.IsBookmarkFile(fname))
                {
                    result.Add(fname);
                }
            }

            return result;
        }

        /// <summary>
        /// Register DB NonAV file.
        /// </summary>
        /// <param name="hdInfo">Device information</param>
        /// <param name="listFile">File list</param>
        /// <param name="listSize">File size list</param>
        /// <param name="path">The destination path</param>
        /// <returns>Operation success or failure</returns>
        protected bool NonAVDBRegist(HardwareInfo hdInfo, List<string> listFile, List<long> listSize, out string path)
        {
            ULErrorID retval;
            UpdateDataInfo updataInfo = null;
            // Assigned up front because an out parameter must be set on every return path.
            path = string.Empty;

            try
            {
                // A null or empty list counts as success, with nothing registered.
                if (listFile == null || 0 >= listFile.Count)
                {
                    return true;
                }

                // Update data information
                updataInfo = new UpdateDataInfo(null, hdInfo, listFile.ToArray(), null, listSize.ToArray(),
                    AddtoLibSrc.Autoaddtolib, false, false, uploadhandler, ".par", false);

                // Register file list
                if (ULErrorUtl.IsSuccess(retval = updataInfo.RegisterFileList(new UploadUpdateArgsOfContentsListForServer())) == false)
                {
                    // Registration runs in a fixed order: the file list first, then a request,
                    // move and register for each file, then completion. Any failed step throws
                    // into the catch below.
                    throw new Exception("Cannot register file list.");
                }

                // listSize is read by the same index as listFile, so it must hold at least as many
                // entries.
                for (int i = 0; i < listFile.Count; ++i)
                {
                    // To get the file
                    if (ULErrorUtl.IsSuccess(retval = updataInfo.RequestFile(new UploadUpdateArgsOfContentsListForServer())) == false)
                    {
                        throw new Exception("Cannot request file.");
                    }

                    // Get the destination path
                    if (string.IsNullOrEmpty(updataInfo.savepath))
                    {
                        throw new Exception("Cannot get save path.");
                    }

                    // The destination is the save folder plus the file name from GetFile,
                    // recomputed for each file. path keeps the last one for the caller.
                    path = Path.Combine(updataInfo.savepath, Path.GetFileName(updataInfo.GetFile()));

                    // According to the status of a file, creating a difference file or move the file
                    if (BesErrorUtl.IsSuccess(
                        BesUtil.MoveFileForAutoAddToLib(listFile[i], path)
                    ) == false)
                    {
                        throw new Exception("Cannot move files.");
                    }

                    //File registration
                    if (ULErrorUtl.IsSuccess(retval = updataInfo.RegisterFile(new UploadUpdateArgsOfContentsListForServer(), listSize[i], ULErrorID.SV_SUCCESS)) == false)
                    {
                        throw new Exception("Cannot register file.");
                    }

                    // An increment number of a file
                    updataInfo.IndexInc();
                }

                // End of processing
                retval = updataInfo.CompleteProc(new UploadUpdateArgsOfContentsListForServer());
                // A result-file processing timeout is accepted as success, and any other failure
                // throws.
                if (ULErrorUtl.IsSuccess(retval) == false
                    && retval != ULErrorID.FE_NET_RESULTFILE_PROCTIMEOUT)
                {
                    throw new Exception("Cannot register result.");
                }
                return true;
            }
            catch (Exception)
            {
                // Stops the worker thread
                if (updataInfo != null)
                {
                    // The registration started by RegisterFileList is stopped only when the
                    // UpdateDataInfo was created.
                    updataInfo.StopRegisterFileList(new UploadUpdateArgsOfContentsListForServer());
                }
                // The caller then moves the files to the NG folder.
                return false;
            }
        }
    }
}
