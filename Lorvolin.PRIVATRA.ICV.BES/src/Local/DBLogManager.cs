/*
 * Decides where uploaded log files go on local storage and prepares that folder. Each file's
 * folder comes from the year, month and day directories in its source path. When those cannot be
 * read, it comes from numbered overflow folders under a base path from DBServerSettingManager.
 * StartUploadFile writes the folder into the shared path field and, when a same-named file still
 * exists there, writes a numbered alternative name into savefile; callers then read both through
 * SavePath and SaveFileName. StopUploadList reuses the same folder computation to delete every
 * file of an abandoned list, and the finish calls only return SUCCESS.
 */
using System;
using System.IO;
using ULNW=Lorvolin.PRIVATRA.ICV.NETWORK;
using ULErrID=Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID.ULErrorID;
using ULErrUtl=Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID.ULErrorUtl;


namespace Lorvolin.PRIVATRA.ICV.BES.Local
{
    class DBLogManager
    {
        #region 変数

        /// <summary>
        /// Folder chosen by the latest StartUploadList, StartUploadFile or StopUploadList call; it
        /// is null after a failed CreateLogPath.
        /// </summary>
        string path;
        /// <summary>
        /// Alternative file name from the last successful StartUploadFile, or null when the
        /// original name is free in the folder.
        /// </summary>
        string savefile;

        #endregion


        #region プロパティ

        public string SavePath
        {
            get
            {
                return path;
            }
        }
        public string SaveFileName
        {
            get
            {
                return savefile;
            }
        }
        #endregion



        #region コンストラクタ

        public DBLogManager()
        {

        }

        #endregion

        #region アップロードリストを開始する
        /// <summary>
        ///  アップロードリストを開始する
        /// </summary>
        /// <param name="info">HardwareInfo</param>
        /// <param name="fileList">eventファイル名リスト</param>
        /// <param name="sizeList">eventファイルサイズリスト</param>
        /// <returns></returns>
        public ULNW.ErrorID.ULErrorID StartUploadList(
            ULNW.Base.HardwareInfo? info,
            string[] fileList,
            long[] sizeList)
        {
            // Only stores the base log path; any exception is swallowed, so callers always see
            // SUCCESS here.
            try
            {
                path = DBServerSettingManager.CreateLogPath(info);
            }
            catch
            {

            }
            return ULErrID.SUCCESS;
        }
        #endregion

        #region アップロードを開始する
        /// <summary>
        ///  アップロードを開始する。
        /// </summary>
        /// <param name="info">HardwareInfo</param>
        /// <param name="file">eventファイル名</param>
        /// <param name="size">eventファイルサイズ</param>
        /// <param name="overwrite">同名ファイルが存在した場合に前のファイルを削除する</param>
        /// <returns></returns>
        public ULNW.ErrorID.ULErrorID StartUploadFile(ULNW.Base.HardwareInfo? info, string file, long size, bool overwrite)
        {
            // Stays INVALID_PARAM when CreateLogPath throws, for example when
            // Directory.CreateDirectory fails outside its try blocks, because the assignment below
            // never happens.
            ULErrID ret = ULErrID.INVALID_PARAM;
            try
            {
                ret = CreateLogPath(info, file, overwrite);
                if ( ULErrUtl.IsSuccess(ret) == true ) {
                    // Runs only after CreateLogPath succeeded, so path is the target folder; with
                    // overwrite true any same-named file was already deleted there, which makes
                    // CreateSaveFile return null.
                    savefile = CreateSaveFile(path, file);
                }
            }
            catch
            {
            }
            return ret;
        }

        /// <summary>
        /// Returns a free name in dir only when the file's own name is taken there. The name must
        /// end in '-' plus a number, and that number is counted up with the same zero padding until
        /// no file exists. Example: if ev-0007.dat exists, ev-0008.dat is tried next and returned
        /// when absent. Returns null when the name is free, has no '-', has a non-numeric suffix,
        /// or on any exception.
        /// </summary>
        private string CreateSaveFile(string dir, string file)
        {
            try
            {
                if (!(File.Exists(Path.Combine(dir, Path.GetFileName(file)))))
                {
                    return null;
                }

                char sp = '-';
                string name = Path.GetFileNameWithoutExtension(file);
                int pos = name.LastIndexOf(sp);
                if (0 > pos)
                {
                    return null;
                }

                int value = 0;
                if (!int.TryParse(name.Substring(pos + 1), out value))
                {
                    return null;
                }

                // Width of the numeric suffix, used as the "d" format width so padding is kept; a
                // value that outgrows it, such as 9999 becoming 10000, simply gets longer.
                int len = name.Length - (pos + 1);
                string ret;
                // Ends only when a candidate does not exist; the first candidate normally rebuilds
                // the taken name, so at least one increment usually happens.
                for (; ; )
                {
                    ret = Path.Combine(dir, name.Substring(0, pos) + sp + value.ToString("d" + len) + Path.GetExtension(file));

                    if (!File.Exists(ret))
                    {
                        break;
                    }

                    value++;
                }

                return ret;
            }
            catch 
            {
                return null;
            }
        }
        #endregion

        #region アップロードを終了する
        /// <summary>
        ///  アップロードを終了する。
        /// </summary>
        /// <param name="info">HardwareInfo</param>
        /// <param name="file">eventファイル名</param>
        /// <param name="compsize">圧縮ファイルサイズ。０は非圧縮ファイル</param>
        /// <returns></returns>
        public ULNW.ErrorID.ULErrorID FinishUploadFile(ULNW.Base.HardwareInfo? info, string file, long compsize)
        {
            //ファイルアップロード終了を検知するためのメソッドです。何もすることはありません。
            return ULErrID.SUCCESS;
        }
        #endregion

        #region アップロードリストを中止する
        /// <summary>
        ///  アップロードリストを中止する
        /// </summary>
        /// <param name="info">HardwareInfo</param>
        /// <param name="fileList">eventファイル名リスト</param>
        /// <param name="sizeList">eventファイルサイズリスト</param>
        /// <returns></returns>
        public ULNW.ErrorID.ULErrorID StopUploadList(
            ULNW.Base.HardwareInfo? info,
            string[] fileList,
            long[] sizeList)
        {
            // Becomes INVALID_PARAM when DeleteLogList throws partway, which leaves the remaining
            // files in the list undeleted.
            ULErrID ret = ULErrID.INVALID_PARAM;
            try
            {
                ret = DeleteLogList(info, fileList);
            }
            catch
            {
            }
            return ret;
        }
        #endregion

        #region アップロードリストを終了する
        /// <summary>
        ///  アップロードリストを終了する。
        /// </summary>
        /// <param name="info">HardwareInfo</param>
        /// <param name="fileList">eventファイル名リスト</param>
        /// <param name="sizeList">eventファイルサイズリスト</param>
        /// <returns></returns>
        public ULNW.ErrorID.ULErrorID FinishUploadList(
            ULNW.Base.HardwareInfo? info,
            string[] fileList,
            long[] sizeList)
        {
            //リスト終了を検知するためのメソッドです。何もすることはありません。
            return ULErrID.SUCCESS;
        }
        #endregion

        /// <summary>
        /// Deletes each listed file by running the folder computation with delFile true, and
        /// returns SUCCESS whatever each file's result is. A null list returns SUCCESS with nothing
        /// done; an exception from any file ends the loop and reaches the caller.
        /// </summary>
        private ULErrID DeleteLogList(ULNW.Base.HardwareInfo? info, string[] list)
        {
            if (list == null)
            {
                return ULErrID.SUCCESS;
            }
            for (int i = 0; i < list.Length; i++)
            {
                DeleteLogPath(info, list[i]);
            }
            return ULErrID.SUCCESS;
        }

        /// <summary>
        /// 指定ファイルの削除
        /// </summary>
        /// <param name="info"></param>
        /// <param name="file"></param>
        /// <returns></returns>
        private ULErrID DeleteLogPath(ULNW.Base.HardwareInfo? info, string file)
        {
            // Besides deleting, this creates the target folder if it is missing and leaves path
            // pointing at it.
            return CreateLogPath(info, file, true);
        }

        ///　アップロード先パス作成メソッド
        private ULErrID CreateLogPath(ULNW.Base.HardwareInfo? info, string file, bool delFile)
        {
            // Cleared first so SavePath is null after any early return below.
            path = null;

            // A missing info, an empty MAC address or an empty file name is rejected before any
            // disk access.
            if ( info.HasValue == false || string.IsNullOrEmpty(info.Value.macaddress) )  {
                return ULErrID.INVALID_PARAM;
            }
            if ( string.IsNullOrEmpty(file) ) {
                return ULErrID.INVALID_PARAM;
            }
            
            string savePathBase;
            if (string.IsNullOrEmpty(savePathBase = DBServerSettingManager.CreateLogPath(info)))
            {
                return ULErrID.INVALID_PARAM; //エラーの場合はNULL。それ以外は、外部からもらったパスに情報をつけて返却
            }

            string ymPath = "";
            try {
                // Splitting on the platform separator, the three directories above the file name
                // are read as day, month and year. They must lie in 1–31, 1–12 and above 0, and
                // are rebuilt as year/month/day; for example segments 40, 03, 05 give 40\3\5,
                // since int.ToString drops leading zeros. A short path or a non-numeric segment
                // throws and lands in the catch.
                string[] split = file.Split(System.IO.Path.DirectorySeparatorChar);
                int value;

                // Runs exactly once: every path through the body ends in break, so the loop only
                // gives the three checks a common exit.
                for (bool b = true; b == true;)
                {
                    value = int.Parse(split[split.Length - 2]);
                    if ( 1 > value || 31 < value )
                    {
                        b = false;
                        ymPath = null;
                        break;
                    }

                    ymPath = Path.Combine(value.ToString(), ymPath);

                    value = int.Parse(split[split.Length - 3]);
                    if ( 1 > value || 12 < value )
                    {
                        b = false;
                        ymPath = null;
                        break;
                    }

                    ymPath = Path.Combine(value.ToString(), ymPath);

                    value = int.Parse(split[split.Length - 4]);
                    if (0 >= value )
                    {
                        b = false;
                        ymPath = null;
                        break;
                    }

                    ymPath = Path.Combine(value.ToString(), ymPath);
                    break;
                }
            } catch {
                ymPath = null;
            }

            path = null;

            if( String.IsNullOrEmpty(ymPath) == true )
            {
                //年/月をパスに含められない場合
                try
                {
                    // Fallback when no date folders can be built: tries numbered subfolders 1, 2,
                    // 3 and so on under the base. It creates and uses the first missing one, or
                    // reuses the first existing one that holds fewer than 1000 files. Example: if
                    // 1 holds 1000 files and 2 does not exist, 2 is created and chosen.
                    for (int i = 1; true; i++)
                    {
                        path = System.IO.Path.Combine(savePathBase, i.ToString());

                        if (!Directory.Exists(path))
                        {
                            Directory.CreateDirectory(path);
                            break;
                        }
                        else
                        {
                            DirectoryInfo dInfo = new DirectoryInfo(path);
                            FileInfo[] fInfos = dInfo.GetFiles();
                            if (1000 > fInfos.Length) {
                                break;
                            }
                        }
                    }
                } catch {
                    // A failure here leaves path null, which makes the Path.Combine in the delete
                    // step throw and return INVALID_PARAM.
                    path = null;
                }
            }
            else
            {
                path = System.IO.Path.Combine(savePathBase, ymPath);

                //指定パスが存在しない場合は作成する
                if ( Directory.Exists(path) == false ) {
                    // Outside any try, so a failure to create the folder propagates to the
                    // caller's catch.
                    Directory.CreateDirectory(path);
                }
            }

            try {
                // Only the file name part of file is used, so the source directories never appear
                // in the deleted path.
                if ( delFile == true && File.Exists(Path.Combine(path, Path.GetFileName(file))) ) {
                    File.Delete( Path.Combine(path, Path.GetFileName(file)) );
                }
            } catch {
                path = null;
                return ULErrID.INVALID_PARAM;
            }

            return ULErrID.SUCCESS;
        }
    }
}
