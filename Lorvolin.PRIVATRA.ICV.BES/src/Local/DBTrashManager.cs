/*
 * Prepares local folders for uploaded files of two supported device models. Under a contents base
 * path from DBServerSettingManager, it rebuilds the directory layout that follows "/slot0/data/"
 * in each file's device path. The model name selects the contents kind passed to
 * CreateContentsPath, and any other model gets UNSUPPORTED_MODEL_PAIR. StartUploadList stores the
 * base path, and StartUploadFile replaces it in the shared path field with the per-file folder,
 * deleting an existing same-named file first when asked. Rebuilt folders that resolve outside the
 * base are rejected, and the finish and stop calls only return SUCCESS.
 */
using System;
using System.IO;
using ULNW=Lorvolin.PRIVATRA.ICV.NETWORK;
using ULErrID=Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID.ULErrorID;
using ULErrUtl=Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID.ULErrorUtl;
using BESLIB=Lorvolin.PRIVATRA.ICV.BES.Base;


namespace Lorvolin.PRIVATRA.ICV.BES.Local
{
    class DBTrashManager
    {
        #region 変数

        /// <summary>
        /// Holds the base contents path after StartUploadList and the per-file folder after
        /// StartUploadFile; it is null when CreateTrashPath fails.
        /// </summary>
        string path;
        /// <summary>
        /// Assigned only null in this class, so SaveFileName gives null after a successful
        /// StartUploadFile.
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

        public DBTrashManager()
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
            // Exceptions, including reading Value when info is null, are swallowed and SUCCESS is
            // returned with path unchanged; only an unsupported model or a failing
            // CreateContentsPath produce another result.
            try
            {
                //ボディかデスクかで処理を振り分ける
                BESLIB.ContentsKind kind = BESLIB.ContentsKind.Nothing;

                switch (info.Value.modelname)
                {
                    case "WV-TW370":
                        kind = BESLIB.ContentsKind.Bwc2Contents;
                        break;
                    case "WV-BWC4000":
                        kind = BESLIB.ContentsKind.Bwc4Contents;
                        break;
                    default:
                        return ULErrID.UNSUPPORTED_MODEL_PAIR;
                }

                int backupNum;
                string datetime;

                ULErrID ret;

                // Errors come back through ret rather than as an exception; on failure the code is
                // logged and returned, and path keeps its earlier value.
                string base_path = DBServerSettingManager.CreateContentsPath(info, out backupNum, out datetime, out ret, kind, true);
                if (ret != ULErrID.SUCCESS)
                {
                    BesOutputLog.OutputUploadEventLog(string.Format("BESRemoteClass_MngDB.DBTrashManager.StartUploadList()-CreateContentsPath failer. ulErrID={0}", ret));

                    return ret;
                }

                path = base_path;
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
            // Stays INVALID_PARAM only if CreateTrashPath throws instead of returning a code.
            ULErrID ret = ULErrID.INVALID_PARAM;
            try
            {
                ret = CreateTrashPath(info, file, overwrite);
                if ( ULErrUtl.IsSuccess(ret) == true )
                {
                    savefile = null;
                }
            }
            catch
            {
            }
            return ret;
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
            //アップロードリスト中止を検知するためのメソッドです。何もすることはありません。
            return ULErrID.SUCCESS;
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

        ///　アップロード先パス作成メソッド
        private ULErrID CreateTrashPath(ULNW.Base.HardwareInfo? info, string file, bool delFile)
        {
            // Cleared first so SavePath is null after every early return below.
            path = null;

            if ( info.HasValue == false || string.IsNullOrEmpty(info.Value.macaddress) )  {
                return ULErrID.INVALID_PARAM;
            }
            if ( string.IsNullOrEmpty(file) ) {
                return ULErrID.INVALID_PARAM;
            }

            //ボディかデスクかで処理を振り分ける
            BESLIB.ContentsKind kind = BESLIB.ContentsKind.Nothing;

            // Same model-to-kind mapping as StartUploadList; a model outside the two listed gets
            // UNSUPPORTED_MODEL_PAIR before any disk access.
            switch (info.Value.modelname)
            {
                case "WV-TW370":
                    kind = BESLIB.ContentsKind.Bwc2Contents;
                    break;
                case "WV-BWC4000":
                    kind = BESLIB.ContentsKind.Bwc4Contents;
                    break;
                default:
                    return ULErrID.UNSUPPORTED_MODEL_PAIR;
            }

            int backupNum;
            string datetime;

            string savePathBase;

            ULErrID ret;

            savePathBase = DBServerSettingManager.CreateContentsPath(info, out backupNum, out datetime, out ret, kind, true);
            if ( ret != ULErrID.SUCCESS )
            {
                BesOutputLog.OutputUploadEventLog(string.Format("BESRemoteClass_MngDB.DBTrashManager.CreateTrashPath()-CreateContentsPath failer. ulErrID={0}", ret));

                return ret;
            }
            // A SUCCESS code paired with an empty base path is still treated as invalid input.
            if ( string.IsNullOrEmpty(savePathBase) )
            {
                BesOutputLog.OutputUploadEventLog(string.Format("BESRemoteClass_MngDB.DBTrashManager.CreateTrashPath()-CreateContentsPath failer. savePathBase={0}", savePathBase));

                return ULErrID.INVALID_PARAM;
            }

            //保存先は基本パスの下に、機器内の "/slot0/data/" 以降のフォルダ構成を再現する
            string contentsKey = "/slot0/data/";  

            try
            {
                int index = file.IndexOf(contentsKey);
                if (index < 0)
                {
                    BesOutputLog.OutputUploadEventLog(string.Format("BESRemoteClass_MngDB.DBTrashManager.CreateTrashPath()-CreateContentsPath failer. file={0}", file));

                    return ULErrID.INVALID_PARAM;
                }

                // Everything from the first "/slot0/data/" on is kept, every occurrence of the key
                // is removed, and the rest is split on '/'. All segments but the last, the file
                // name, are joined with Path.Combine. Example: "/x/slot0/data/A/B/f.mp4" gives A
                // and B, so the folder is base\A\B; a file directly after the key gives an empty
                // ContentsPath and the base itself.
                string[] split = file.Substring(index).Replace(contentsKey, "").Split('/');

                string ContentsPath = String.Empty;
                for (int i = 0; i < split.Length - 1; i++)
                {
                    ContentsPath = Path.Combine(ContentsPath, split[i]);
                }

                string s = Path.Combine(savePathBase, ContentsPath);
                // Checked before anything is created, so a rebuilt path that leaves the base, for
                // instance through ".." segments, creates no directory and returns INVALID_PARAM.
                if (!IsUnderBasePath(savePathBase, s))
                {
                    BesOutputLog.OutputUploadEventLog(string.Format("BESRemoteClass_MngDB.DBTrashManager.CreateTrashPath()-CreateContentsPath failer. file={0}", file));

                    return ULErrID.INVALID_PARAM;
                }
                //指定パスが存在しない場合は作成する
                if (!Directory.Exists(s))
                {
                    Directory.CreateDirectory(s);
                }

                path = s;

                // Only the file name part of file is kept; with delFile true an existing file of
                // that name in the folder is deleted, as the overwrite parameter of
                // StartUploadFile requests.
                string file_path = Path.Combine(path, Path.GetFileName(file));

                if( delFile == true && File.Exists(file_path) )
                {
                    File.Delete(file_path);
                }
            }
            catch (Exception er)
            {
                path = null;

                BesOutputLog.OutputUploadEventLog(string.Format("BESRemoteClass_MngDB.DBTrashManager.CreateTrashPath()-CreateContentsPath failer. ex={0}", er.Message));

                return ULErrID.INVALID_PARAM;
            }
            return ULErrID.SUCCESS;
        }

        /// 指定パスが基本パス配下にあるかを判定する
        private static bool IsUnderBasePath(string basePath, string target)
        {
            // Both paths are made absolute and given exactly one trailing separator, so a sibling
            // such as D:\b2 does not match base D:\b, while the base itself does match. The
            // comparison ignores case. Example: base D:\b with target D:\b\..\c resolves to D:\c\
            // and is rejected.
            string baseFull = Path.GetFullPath(basePath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string targetFull = Path.GetFullPath(target).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return targetFull.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
        }
    }
}
