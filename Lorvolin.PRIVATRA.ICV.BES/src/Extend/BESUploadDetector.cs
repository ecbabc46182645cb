/*
 * Polls a notice folder under the common application data directory for files whose names contain
 * _COMPOK_ or _COMPNG_, and uploads the folder each notice points to. Start runs
 * CheckNotifyStatusFile on a thread that rescans the folder whenever a file is created there or 15
 * seconds pass. That thread hands each newly seen notice to its own RegistEntityContents thread.
 * The shared uploadFile list, guarded by UploadFileLock, holds the notices in flight so that a
 * rescan does not start a second upload, and each upload thread removes its entry when it ends.
 * Stop only sets isStop, which both the scan loop and the upload threads poll.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.NETWORK.Local;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    /// <summary>
    /// WCAM管理アプリにて撮影したデータを自動でアップロードするためのクラス
    /// </summary>
    public class BESUploadDetector
    {
        /// <summary>
        /// スレッドを停止するフラグ
        /// </summary>
        protected bool isStop = false;

        /// <summary>
        /// スレッドを保持するためのオブジェクト
        /// </summary>
        protected System.Threading.Thread fileWatcherThread = null;

        /// <summary>
        /// WCAM管理アプリから発行される通知フラッグを監視するためのクラス
        /// </summary>
        private FileSystemWatcher watcher = null;

        /// <summary>
        /// 通知フラッグ
        /// </summary>
        protected List<string> uploadFile = new List<string>();
        /// <summary>
        /// Guards adds to and removes from uploadFile, which happen on the scan thread and on
        /// upload threads.
        /// </summary>
        private object UploadFileLock = new object();

        /// <summary>
        /// コンストラクター
        /// </summary>
        public BESUploadDetector()
        {
            // Only sets up the watcher; nothing is scanned or uploaded until Start.
            this.Initialize();
        }

        /// <summary>
        /// 初期化
        /// </summary>
        protected void Initialize()
        {
            this.watcher = new FileSystemWatcher();
            // The folder path is fixed, and the scan thread reads it back through watcher.Path; if
            // the folder does not exist, GetFiles throws on every pass.
            this.watcher.Path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Lorvolin\ICV\Wcam\Notice");
            this.watcher.IncludeSubdirectories = false;
            // EnableRaisingEvents is never set, so the watcher serves only as the blocking
            // WaitForChanged call in the scan loop, which waits for Created events.
            this.watcher.NotifyFilter = NotifyFilters.FileName;
        }

        /// <summary>
        /// スレッド開始
        /// </summary>
        public void Start()
        {
            // Each call creates a new thread, and isStop is not reset here, so after Stop a later
            // Start runs a loop that exits at once.
            this.fileWatcherThread = new System.Threading.Thread(new System.Threading.ThreadStart(this.CheckNotifyStatusFile));
            this.fileWatcherThread.Start();
        }
        
        /// <summary>
        /// スレッド停止
        /// </summary>
        public void Stop()
        {
            // The scan loop sees the flag only between files or after WaitForChanged returns, so
            // it can take up to 15 seconds to end; upload threads already past their isStop check
            // run to the end.
            this.isStop = true;
        }

        /// <summary>
        /// 通知フラッグを監視して、アップロードを開始するスレッドメソッド
        /// </summary>
        protected void CheckNotifyStatusFile()
        {
            while (!this.isStop)
            {
                try
                {
                    // Each pass lists the whole folder again, so a notice left behind by a failed
                    // upload is tried again.
                    string[] notifyDirs = Directory.GetFiles(this.watcher.Path, "*", SearchOption.TopDirectoryOnly);
                    foreach (var item in notifyDirs)
                    {
                        if (this.isStop)
                        {   //スレッド停止にフラッグが立っていたらループを抜ける
                            break;
                        }

                        // Files without either marker are ignored and left in place.
                        if (Path.GetFileName(item).Contains("_COMPOK_") ||
                            Path.GetFileName(item).Contains("_COMPNG_"))
                        {   //通知ファイルの場合

                            // Skips notices whose upload thread is still running; the entry is
                            // removed in the finally block of RegistEntityContents.
                            if (!this.uploadFile.Contains(item))
                            {   //初見のファイルの場合
                                try
                                {
                                    // Opening the file acts as a readiness test: if it is still
                                    // locked or unreadable, the constructor throws, the catch
                                    // skips the file, and a later pass tries again.
                                    using (StreamReader sr = new StreamReader(item))
                                    {
                                        if (sr != null)
                                        {   //ファイルオープンに成功
                                            sr.Close();
                                            lock (this.UploadFileLock)
                                            {
                                                // Added before the thread starts so that the next
                                                // scan cannot start a duplicate upload for the same
                                                // notice.
                                                this.uploadFile.Add(item);
                                            }
                                            // One thread per notice, with the notice path passed
                                            // as the start argument.
                                            new System.Threading.Thread(this.RegistEntityContents) { Name = "BESUploadDetector" }.Start(item);
                                        }
                                    }
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                    // Blocks until a file is created in the folder or 15000 ms pass, and the loop
                    // rescans in either case; exceptions from the listing or the wait are
                    // swallowed and the loop runs again.
                    this.watcher.WaitForChanged(WatcherChangeTypes.Created, 15000);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// アップロード処理スレッドメソッド
        /// </summary>
        /// <param name="statusFileName">通知ファイルのパス</param>
        protected void RegistEntityContents(object statusFileName)
        {
            try
            {
                string saveFolderPath = string.Empty;
                bool isAddLibraryStatusNg = false;
                string serialNoFromDirName = string.Empty;
                using (System.IO.StreamReader sr = new System.IO.StreamReader(statusFileName.ToString()))
                {
                    // The first line of the notice is the folder that holds the files to upload;
                    // ReadLine returns null for an empty notice.
                    saveFolderPath = sr.ReadLine();
                    sr.Close();
                }

                if (Path.GetFileName(statusFileName.ToString()).Contains("_COMPNG_"))
                {
                    // An NG notice still uploads, but with the NG flag passed to UpdateDataInfo.
                    isAddLibraryStatusNg = true;

                    string[] dirName = saveFolderPath.Split(Path.DirectorySeparatorChar);
                    if (dirName.Length >= 2)
                    {
                        // Takes the second-to-last path segment. Example: C:\Wcam\SN001\0001
                        // splits into [..., SN001, 0001] and gives SN001. A trailing separator
                        // leaves an empty last element, so the folder name itself is taken.
                        serialNoFromDirName = dirName[dirName.Length - 2];
                    }
                }

                string[] filePaths = this.GetFileList(saveFolderPath);
                // With nothing to upload, the notice is kept and the finally block drops it from
                // uploadFile, so a later scan tries it again.
                if (filePaths.Length == 0)
                {   //登録対象のファイルがない場合は抜ける
                    return;
                }

                // Sizes are kept in the same order as filePaths because UpdateDataInfo receives
                // them as parallel arrays.
                List<long> sizeList = new List<long>();
                foreach (var item in filePaths)
                {
                    FileInfo fileInfo = new FileInfo(item);
                    //XMLが混じっていたらシリアル番号を抽出する
                    if (Path.GetExtension(fileInfo.Name).Equals(".xml"))
                    {
                        // An XML file overrides any folder-derived serial, for OK and NG notices
                        // alike; GetSerialNo returns an empty string if the XML cannot be opened,
                        // and that empty string still replaces the folder-derived serial.
                        serialNoFromDirName = this.GetSerialNo(fileInfo);
                    }
                    sizeList.Add(fileInfo.Length);
                }

                // This is the last point where Stop can cancel an upload; once the upload begins,
                // it runs to the end.
                if (this.isStop)
                {   //スレッド停止要求が来ている場合はここで終了する
                    return;
                }

                // For an OK notice with no XML file, serialNoFromDirName is still empty here.
                NETWORK.Base.HardwareInfo hWInfo = new NETWORK.Base.HardwareInfo("Wearable",serialNoFromDirName);
                UpdateDataInfo u = new UpdateDataInfo(
                    null,  // ビデオインデックス
                    hWInfo, // 機器情報
                    filePaths, // ファイルパスの配列
                    null, // 派生用のファイルパス
                    sizeList.ToArray(),  // ファイルパスに対応するファイルサイズの配列
                    AddtoLibSrc.AppLocal, // インポートの有無
                    isAddLibraryStatusNg,   // Ngフラグ【Upが完了しているが、内容が不正】
                    false    // プラザでの転送時に削除するかどうか
                    ,new FileUploadUpdateHandler( BERemote.FileDownUploadHandler)  
                );    // 個別進捗率のハンドラ
                u.enableAsyncIntegrityCheck = false;
                UploadUpdateArgsOfContentsListForServer args = new UploadUpdateArgsOfContentsListForServer();
                args.SavePath = saveFolderPath;
                // The notice is deleted only if registration succeeds and CompleteProc reports
                // Success or RegistByServer; any other result, or any exception, keeps the notice
                // for a retry.
                if (u.RegisterFileList(args) == ULErrorID.Success)
                {
                    ULErrorID result = u.CompleteProc(args);
                    if (result == ULErrorID.Success || result == ULErrorID.RegistByServer)
                    {   //通知ファイル消す
                        new FileInfo(statusFileName.ToString()).Delete();
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // Runs on every exit path, including the early returns, so a later scan can pick
                // the notice up again if it still exists.
                lock (this.UploadFileLock)
                {
                    this.uploadFile.Remove(statusFileName.ToString());
                }
            }
        }

        /// <summary>
        /// Returns the top-level files of folderPath with every file other than .xml and .jpg
        /// first, in listing order, followed by one .xml and one .jpg. When several files share one
        /// of those two extensions, only the last one listed is kept. Example: [a.mp4, b.xml,
        /// c.jpg, d.jpg] gives [a.mp4, b.xml, d.jpg]. The extension test is case-sensitive, so .XML
        /// and .JPG files go into the first group.
        /// </summary>
        private string[] GetFileList(string folderPath)
        {
            // A null or empty path yields an empty array; a missing folder makes GetFiles throw,
            // which the catch in RegistEntityContents absorbs.
            if (string.IsNullOrEmpty(folderPath) || folderPath.Length <= 0)
            {   //空文字
                return new List<string>().ToArray();
            }

            //動画フォルダ内の全ファイルパスを取得
            string[] retList = Directory.GetFiles(folderPath, "*", SearchOption.TopDirectoryOnly);
            List<string> wkList = new List<string>();
            int indexXml = -1;
            int indexJpg = -1;
            for (int i = 0; i < retList.Length; i++)
            {
                if (Path.GetExtension(retList[i]).Equals(".xml"))
                {
                    indexXml = i;
                }
                else if (Path.GetExtension(retList[i]).Equals(".jpg"))
                {
                    indexJpg = i;
                }
                else
                {
                    wkList.Add(retList[i]);
                }
            }
            if (indexXml >= 0)
            {
                wkList.Add(retList[indexXml]);
            }
            if (indexJpg >= 0)
            {
                wkList.Add(retList[indexJpg]);
            }
            retList = wkList.ToArray();
            return retList;
        }

        /// <summary>
        /// XMLファイルからシリアル番号抽出
        /// </summary>
        /// <param name="xmlFileInfo">XMLファイル情報</param>
        /// <returns>シリアル番号</returns>
        private string GetSerialNo(FileInfo xmlFileInfo)
        {
            // Stays empty if the parser cannot open the file.
            string strSerialNo = string.Empty;
            ICV_XML_Parser icvParser = new ICV_XML_Parser();
            if (icvParser.Open(xmlFileInfo.FullName))
            {
                icvParser.GetWcamSerialNo(out strSerialNo);
                icvParser.Close();
            }
            return strSerialNo;
        }
        
    }
}
