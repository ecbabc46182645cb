/*
 * Resolves where this service stores and reads data by looking up drive records in the settings
 * database and building folder paths beneath them. Most methods follow the same sequence: create a
 * settings client, search with system ID 0 and a drive attribute or ID, take the first record, log
 * in to it with BesUtil.FWrapLoginDrive (creating the root when it is reported missing), then
 * build or compare a path and dispose the client in a finally block. CreateContentsPath and
 * CreateLogPath build dated per-device folders for video and log uploads. CreateFieldFile and
 * GetFieldName package the newest free-field labels as a compressed file, and GetIPAddrRange turns
 * stored address ranges into IPAddressRange objects. Failures are reported through a return value
 * (false, null, empty string, -1 or an error ID) rather than by throwing.
 */
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Extend;
using Lorvolin.PRIVATRA.ICV.BES.Utility;
using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;
using Lorvolin.PRIVATRA.ICV.Utility;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

namespace Lorvolin.PRIVATRA.ICV.BES.Local
{
    /// <summary>
    /// BES管理領域設定関連モジュールクラス
    /// </summary>
    [Obfuscation(Feature = "-constants", Exclude = false)]
    class DBServerSettingManager
    {
        #region フィールド/定数定義

        /// <summary>
        /// ロック
        /// </summary>
        protected static readonly object syncObject = new object();
        /// <summary>
        /// ログフォルダ名(FE)
        /// </summary>
        protected const string logfolderFE = "FE";
        /// <summary>
        /// ログフォルダ名(VPU)
        /// </summary>
        protected const string logfolderVPU = "VPU";
        /// <summary>
        /// ログフォルダ名(BWC)(Mk.II)
        /// </summary>
        protected const string logfolderBWC = "BWCMk2";
        /// <summary>
        /// ログフォルダ名(BWC)(Mk.III)
        /// </summary>
        protected const string logfolderBWCMk3 = "BWCMk3";
        /// <summary>
        /// ログフォルダ名(BWC)(Mk.IV)
        /// </summary>
        protected const string logfolderBWCMk4 = "BWC4000";
        /// <summary>
        /// ログフォルダ名
        /// </summary>
        protected const string logfolderElse = "Else";
        /// <summary>
        /// 映像(cts)フォルダ名
        /// </summary>
        protected const string ctsfolder = "Cts";

        /// <summary>
        /// WCAMフォルダ名
        /// </summary>
        protected const string wcamfolder = "WCAM";
        /// <summary>
        /// AV3映像(cts30)フォルダ名
        /// </summary>
        protected const string av3Folder = "Cts30";

        /// <summary>
        /// 入出庫管理領域フォルダ等NW全端末管理領域フォルダ名
        /// </summary>
        protected const string fixedfolder = "Fixed";

        /// <summary>
        /// MP4フォルダ名
        /// </summary>
        protected const string mp4folder = "MP4";

        /// <summary>
        /// WCAM NGフォルダ名
        /// </summary>
        protected const string wcamngfolder = "WCAM_NG";

        /// <summary>
        /// BWC映像格納フォルダ(Mk.IV)
        /// </summary>
        protected const string mk4BwcFolder = "WCAM40";
        /// <summary>
        /// VPU映像格納フォルダ(Mk.IV)
        /// </summary>
        protected const string mk4VpuFolder = "Cts40";
        /// <summary>
        /// フィールドファイル名
        /// </summary>
        protected const string fieldFile = "field.fld";
        /// <summary>
        /// フィールド番号ラベル
        /// </summary>
        protected const string fieldHeader = "Field";
        #endregion

        #region プロパティ
        /// <summary>
        /// 映像フォルダ名(Cts)の取得
        /// </summary>
        public static string CtsFolder
        {
            // Each of these read-only properties returns the matching constant unchanged.
            get { return ctsfolder; }
        }

        /// <summary>
        /// 映像フォルダ名(Cts30)の取得
        /// </summary>
        public static string Cts30Folder
        {
            get { return av3Folder; }
        }

        /// <summary>
        /// WCAMフォルダ名の取得
        /// </summary>
        public static string WcamFolder
        {
            get { return wcamfolder; }
        }

        /// <summary>
        /// 入出庫管理領域フォルダ等NW全端末管理領域フォルダ名の取得
        /// </summary>
        public static string FixedFolder
        {
            get { return fixedfolder; }
        }

        /// <summary>
        /// MP4保存フォルダ名の取得
        /// </summary>
        public static string MP4Folder
        {
            get { return mp4folder; }
        }

        /// <summary>
        /// WCAM40保存フォルダ名の取得
        /// </summary>
        public static string Wcam40Folder
        {
            get { return mk4BwcFolder; }
        }

        /// <summary>
        /// CTS40保存フォルダ名の取得
        /// </summary>
        public static string Cts40Folder
        {
            get { return mk4VpuFolder; }
        }
        #endregion

        #region IP範囲設定関連
        /// <summary>
        /// 端末種別ごとのIP範囲設定を取得する
        /// </summary>
        /// <param name="type">入出庫機種別</param>
        /// <param name="ipRange">IP範囲情報List</param>
        /// <returns>
        /// 戻値
        /// <list type="bullet">
        /// <item>ErrorSuccess：成功</item>
        /// <item>ErrorGenericElse：システムエラー</item>
        /// </list>
        /// </returns>

        public static BesErrorID GetIPAddrRange(IPMachineType type, out List<IPAddressRange> ipRange)
        {
            // The list is created before the try block, so the caller never receives null. Only
            // the catch block clears it.
            ipRange = new List<IPAddressRange>();

            ISettingsManager client = null;
            DBErrorInfo error;
            IPAddrSearchParam searchParam = null;

            try
            {
                //入出庫機器種別にないシステムID検索条件
                searchParam = new IPAddrSearchParam();
                // System ID 0 selects settings that are not tied to a particular device record, as
                // in every other search in this class.
                searchParam.sysID = 0;
                searchParam.type = type;

                // The client is released in the finally block whether the search succeeds or
                // throws.
                client = CreateBaseInstance.CreateSettingsManager(true);

                BesErrorID err;
                IPAddrSearchResult searchAns;
                // A failed lookup is turned into an exception so that the catch block is the
                // single place that clears the list and returns ErrorGenericElse.
                if (!BesErrorUtl.IsSuccess(err = client.GetIPAddressSetting(searchParam, out searchAns, out error)))
                    throw new Exception();

                if (null != searchAns)
                    for (int i = 0; i < searchAns.info.Count; i++)
                        if (string.IsNullOrEmpty(searchAns.info[i].ipFrom))
                        {
                            ipRange.Add(new IPAddressRange(searchAns.info[i].ipFrom, searchAns.info[i].ipTo));
                        }
                        else
                        {
                            string[] ipaddress = searchAns.info[i].ipFrom.Split('/');
                            ipRange.Add(new IPAddressRange(ipaddress[0], searchAns.info[i].ipTo, (1 < ipaddress.Length ? ipaddress[1] : "255.255.255.0")));
                        }

                return BesErrorID.ErrorSuccess;
            }
            catch
            {
                ipRange.Clear();
                return BesErrorID.ErrorGenericElse;
            }
            finally
            {
                if (null != client)
                {
                    client.Dispose();
                    client = null;
                }
            }
        }

        /// <summary>
        /// フィールドファイル生成
        /// </summary>
        /// <param name="version">現在のフィールドバージョン</param>
        /// <param name="newversion">新しいフィールドバージョン</param>
        /// <returns>ファイルフルパス</returns>
        public static string CreateFieldFile(string version, out string newversion)
        {
            // Set only after the unique temp folder is chosen, so the catch block deletes a folder
            // only when one was actually allocated.
            string tmpdir = null;
            StreamWriter streamWriter = null;

            try
            {
                //フィールド情報取得
                string[] fieldName = null;
                // GetFieldName supplies both the five labels and the version string. A non-success
                // result leaves newversion null through the catch block.
                if (!BesErrorUtl.IsSuccess(GetFieldName(out fieldName, out newversion)))
                    throw new Exception();

                // フィールド情報がなければ終了
                if ((fieldName == null) || (newversion == null)) return null;

                // フィールドバージョンが一致していたら終了
                if (version == newversion)
                {
                    // If the caller already has this version, no file is built. Both outputs come
                    // back null, which callers can read as "nothing new".
                    newversion = null;
                    return null;
                }

                //フォルダ設定
                tmpdir = TempManager.GetUniqTempFolder(Path.Combine(TempManager.GetTempPath(), "BES\\Up"));
                Directory.CreateDirectory(Path.Combine(tmpdir, "tmp"));
                // The text file goes into a "tmp" subfolder because that whole subfolder is what
                // gets compressed. The compressed output is written one level up, outside the
                // folder being compressed.
                string path = Path.Combine(Path.Combine(tmpdir, "tmp"), fieldFile);
                // テキストファイル作成
                streamWriter = new StreamWriter(path, false, Encoding.UTF8);
                for (int i = 0; i < fieldName.Length; i++)
                {
                    string name = fieldName[i];
                    if (name == null) name = string.Empty;
                    // Lines are numbered from 1, so the labels become "Field1=..." through
                    // "Field5=...". A null label is written as "Field3=" with nothing after the
                    // equals sign.
                    streamWriter.WriteLine(fieldHeader + (i + 1).ToString() + "=" + name);
                }
                // Closed before compressing so that all text is flushed to disk before MGZip reads
                // the folder. The extra Close in the finally block then does nothing.
                streamWriter.Close();

                // 圧縮
                path = Path.Combine(tmpdir, fieldFile);
                // Compresses the contents of tmpdir\tmp into tmpdir\field.fld, and that path is
                // what the caller receives.
                MGZip.Compress(Path.Combine(tmpdir, "tmp"), path);

                //圧縮ファイルの場所
                return path;
            }
            catch
            {
                if (tmpdir != null)
                {
                    try
                    {
                        // Cleanup is best effort: a failed delete is swallowed so that the method
                        // still returns null and newversion is still reset.
                        Directory.Delete(tmpdir, true);
                    }
                    catch { }
                }
                newversion = null;
                return null;
            }
            finally
            {
                //ストリーム開放
                if (streamWriter != null)
                {
                    try
                    {
                        streamWriter.Close();
                        streamWriter.Dispose();
                    }
                    catch { }
                    streamWriter = null;
                }

            }
        }

        /// <summary>
        /// フィールド情報を作成する。
        /// </summary>
        /// <param name="fieldName">フィールド情報５件</param>
        /// <param name="version">フィールドバージョン</param>
        /// <returns>戻値
        /// <list type="bullet">
        /// <item>ErrorSuccess：成功</item>
        /// <item>ErrorGenericElse：システムエラー</item>
        /// </list>
        /// </returns>
        public static BesErrorID GetFieldName(out string[] fieldName, out string version)
        {
            fieldName = null;
            version = null;

            IFreeFieldManager client = null;
            try
            {
                //SWで使用する、各フィールド番号用の文字列を最新バージョン取得
                client = CreateBaseInstance.CreateFreeFieldManager(true);
                BesErrorID ans;
                DBErrorInfo error;

                FreeFieldGetParam param = new FreeFieldGetParam();
                FreeFieldResult searchResult;
                // Uses a parameter object with default contents. A non-success error ID from the
                // client is passed straight back to the caller instead of being turned into
                // ErrorGenericElse.
                if (!BesErrorUtl.IsSuccess(ans = client.GetFreeFieldInfo(param, out searchResult, out error)))
                    return ans;

                FreeFieldResult.FreeFieldDetailInfo latest = null;
                // Keeps the record with the greatest insertDate. When two records share the newest
                // date, the earlier one in the list wins because the comparison is strict.
                for (int i = 0; i < searchResult.info.Count; i++)
                {
                    if (latest == null)
                        latest = searchResult.info[i];
                    else
                        if (latest.insertDate < searchResult.info[i].insertDate)
                        latest = searchResult.info[i];
                }

                // The array always has exactly five entries, matching the five Field lines written
                // by CreateFieldFile. Entries may be null.
                fieldName = new string[5];
                fieldName[0] = latest.field1;
                fieldName[1] = latest.field2;
                fieldName[2] = latest.field3;
                fieldName[3] = latest.field4;
                fieldName[4] = latest.field5;

                // The version is the insert date as 14 digits in year, month, day, hour, minute,
                // second order. For example, hour 9 becomes "09", so versions of the same length
                // compare equal only when the timestamps match to the second.
                version =
                    string.Format("{0:d4}", latest.insertDate.Year) +
                    string.Format("{0:d2}", latest.insertDate.Month) +
                    string.Format("{0:d2}", latest.insertDate.Day) +
                    string.Format("{0:d2}", latest.insertDate.Hour) +
                    string.Format("{0:d2}", latest.insertDate.Minute) +
                    string.Format("{0:d2}", latest.insertDate.Second);

                return BesErrorID.ErrorSuccess;
            }
            catch
            {
                //エラー時は初期値を入れておく
                fieldName = null;
                version = null;
                return BesErrorID.ErrorGenericElse;
            }
            finally
            {
                //インスタンス開放
                if (client != null)
                {
                    client.Dispose();
                    client = null;
                }

            }
        }
        #endregion

        #region 保存先領域設定関連(get)
        /// <summary>
        /// 保存先領域を取得する。
        /// </summary>
        /// <param name="attr">保存先領域種別</param>
        /// <param name="driveID">ドライブID（設定SWで設定したドライブIDが返される）</param>
        /// <param name="path">パス（\は含まずに返される）</param>
        /// <returns>成功:true　失敗:false</returns>
        public static bool GetDrivePath(DriveAttribute attr, out int driveID, out string path)
        {
            // Defaults of 0 and empty string are what the caller sees whenever the lookup fails.
            driveID = 0;
            path = string.Empty;
            DriveDetailInfo drive = null;

            try
            {
                return GetDrivePath(attr, out drive);
            }
            finally
            {
                // The copy happens in finally, after the inner call has returned. On failure the
                // inner call leaves drive null, so the defaults above are kept.
                if (null != drive)
                {
                    driveID = drive.driveID;
                    // FullPath is returned rather than the drive-relative path field.
                    path = drive.FullPath;
                }
            }
        }

        /// <summary>
        /// 保存先領域を取得する。
        /// </summary>
        /// <param name="attr">保存先領域種別</param>
        /// <param name="drive">ドライブ情報（失敗時はnull）</param>
        /// <returns>成功:true　失敗:false</returns>
        public static bool GetDrivePath(DriveAttribute attr, out DriveDetailInfo drive)
        {
            // drive is assigned right after the search, before the login, so the catch block must
            // null it again when the login fails.
            drive = null;
            ISettingsManager client = null;
            try
            {
                //入出庫機器種別にないシステムID検索条件
                DriveSearchParam searchParam = new DriveSearchParam();
                searchParam.sysID = 0;
                searchParam.attribute = attr;

                DBErrorInfo error;

                client = CreateBaseInstance.CreateSettingsManager(true);

                DriveSearchResult searchAns;
                if (!BesErrorUtl.IsSuccess(client.SearchDrive(searchParam, out searchAns, out error)))
                {
                    throw new Exception();
                }
                // Only the first matching record is used, even when the search returns several.
                if ((searchAns.info == null) || (searchAns.info.Count <= 0))
                {
                    throw new Exception();
                }
                drive = searchAns.info[0];

                //接続までしておく
                BesErrorID errid = BesUtil.FWrapLoginDrive(new WrapperParam(searchAns.info[0]), searchAns.info[0].FullPath, searchAns.info[0].account, searchAns.info[0].password, true, false);
                if (BesErrorID.ErrorPathNoExists == errid)
                {
                    // A missing root folder is created rather than treated as an error. Any other
                    // non-success login result makes the method return false.
                    Directory.CreateDirectory(searchAns.info[0].FullPath);
                }
                else if (BesErrorID.ErrorSuccess != errid)
                {
                    throw new Exception();
                }

                return true;
            }
            catch
            {
                drive = null;
                return false;
            }
            finally
            {
                //接続インスタンス開放
                if (client != null)
                {
                    client.Dispose();
                    client = null;
                }
            }
        }

        /// <summary>
        /// 無効contentsフォルダの保存先領域を取得する。
        /// </summary>
        /// <param name="driveID">ドライブID（設定SWで設定したドライブIDが返される）</param>
        /// <param name="path">パス（\は含まずに返される）</param>
        /// <returns>成功:true　失敗:false</returns>
        public static bool GetInvalidContentsPath(out int driveID, out string path)
        {
            // These invalid-contents overloads all use the ContentsInNet drive.
            return GetDrivePath(DriveAttribute.ContentsInNet, out driveID, out path);
        }

        /// <summary>
        /// 無効contentsフォルダの保存先領域を取得する。
        /// </summary>
        /// <returns>成功:true　失敗:false</returns>
        public static bool GetInvalidContentsPath(out DriveDetailInfo drive)
        {
            return GetDrivePath(DriveAttribute.ContentsInNet, out drive);
        }

        /// <summary>
        /// contentsフォルダの保存先領域を取得する。
        /// </summary>
        /// <param name="withcts">サフィックスを付加するか否か（true：付加する false：付加しない）</param>
        /// <param name="driveID">ドライブID（設定SWで設定したドライブIDが返される）</param>
        /// <param name="path">パス（\は含まずに返される）</param>
        /// <returns>成功:true　失敗:false</returns>
        public static bool GetInvalidContentsPath(bool withcts, out int driveID, out string path)
        {
            bool ans = GetDrivePath(DriveAttribute.ContentsInNet, out driveID, out path);
            if (withcts == true)
                path = Path.Combine(path, ctsfolder);

            return ans;
        }

        /// <summary>
        /// Videoインボックスの保存先領域を取得する。
        /// </summary>
        /// <param name="withcts">サフィックスを付加するか否か（true:付加する, false:付加しない）</param>
        /// <param name="driveID">ドライブID（設定SWで設定したドライブIDが返される）</param>
        /// <param name="path">パス（\は含まずに返される）</param>
        /// <returns>成功:true　失敗:false</returns>
        public static bool GetVideoInboxPath(bool withcts, out int driveID, out string path)
        {
            // Same pattern as above, but for the VideoInbox drive.
            bool ans = GetDrivePath(DriveAttribute.VideoInbox, out driveID, out path);
            if (withcts == true)
                path = Path.Combine(path, ctsfolder);

            return ans;
        }

        /// <summary>
        /// FEログ保存先領域を取得する。
        /// </summary>
        /// <param name="path">パス（\は含まずに返される）</param>
        /// <returns>成功:true　失敗:false</returns>
        public static bool GetFELogPath(out string path)
        {
            int driveID;
            bool ans = GetDrivePath(DriveAttribute.Log, out driveID, out path);
            // On failure the result is the bare folder name "FE", because path was empty. The
            // boolean result is what marks success.
            path = Path.Combine(path, logfolderFE);
            return ans;
        }
        #endregion

        #region 保存先領域設定関連(not get)
        /// <summary>
        /// 保存先領域と一致するか判定する。
        /// </summary>
        /// <param name="driveID">ドライブID</param>
        /// <param name="path">パス</param>
        /// <returns>一致:true　不一致:false</returns>
        public static bool IsMatchContentsPath(int driveID, string path)
        {
            // Compares against the ContentsInBox drive, which is a different attribute from the
            // ContentsInNet drive used by GetInvalidContentsPath.
            return IsMatchDrivePath(DriveAttribute.ContentsInBox, driveID, path);
        }

        /// <summary>
        /// 保存先領域と一致するか判定する。
        /// </summary>
        /// <param name="attr">保存先領域種別</param>
        /// <param name="driveID">ドライブID</param>
        /// <param name="path">パス</param>
        /// <returns>一致:true　不一致:false</returns>
        public static bool IsMatchDrivePath(DriveAttribute attr, int driveID, string path)
        {
            DBErrorInfo error;

            ISettingsManager client = null;
            try
            {
                //入出庫機器種別にないシステムID検索条件
                DriveSearchParam searchParam = new DriveSearchParam();
                searchParam.sysID = 0;
                searchParam.attribute = attr;

                client = CreateBaseInstance.CreateSettingsManager(true);

                DriveSearchResult searchAns;
                if (!BesErrorUtl.IsSuccess(client.SearchDrive(searchParam, out searchAns, out error)))
                {
                    throw new Exception();
                }
                if ((searchAns.info == null) || (searchAns.info.Count <= 0))
                {
                    throw new Exception();
                }
                // The drive ID must match the first record before any path comparison is tried.
                if (driveID != searchAns.info[0].driveID)
                {
                    throw new Exception("Not match drive id.");
                }

                //マッチング用にドライブ以下のパスを取り出し
                if (searchAns.info[0].drive.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    path = path.Replace(searchAns.info[0].drive, "");
                else
                    path = path.Replace(searchAns.info[0].drive + Path.DirectorySeparatorChar.ToString(), "");

                // Trailing separators are trimmed on both sides, so "Video\Box\" and "Video\Box"
                // count as equal. The comparison itself is ordinal and case-sensitive.
                while (path.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    path = path.Substring(0, path.Length - 1);

                while (searchAns.info[0].path.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    searchAns.info[0].path = searchAns.info[0].path.Substring(0, searchAns.info[0].path.Length - 1);

                if (path != searchAns.info[0].path)
                {
                    throw new Exception("Not match drive path.");
                }

                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                //接続インスタンス開放
                if (client != null)
                {
                    client.Dispose();
                    client = null;
                }
            }
        }
        #endregion

        #region 保存先パス生成関連
        /// <summary>
        /// AVデータ格納用のパスを生成する。
        /// </summary>
        /// <param name="info">ハードウェア情報</param>
        /// <returns>生成パス（失敗した場合は空文字）</returns>
        public static string CreateContentsPath(HardwareInfo? info)
        {
            int driveID;
            string path;
            ULErrorID err;

            // The convenience overloads discard the drive ID and relative path. Three of them map
            // the bool to WCAM or AV contents, and all end in the six-argument version with
            // isWCAM_NG false.
            return CreateContentsPath(info, out driveID, out path, out err, false);
        }

        /// <summary>
        /// AVデータ格納用のパスを生成する。
        /// </summary>
        /// <param name="info">ハードウェア情報</param>
        /// <param name="err">Error_ContentsDirCreateFailed：ディレクトリの作成に失敗<BR></BR>
        /// ErrorMountFailed：ドライブのマウントに失敗<BR></BR>
        /// ErrorSuccess：成功<BR></BR>
        /// ErrorGenericElse：何らかのエラーで生成に失敗した場合</param>
        /// <returns>生成パス（失敗した場合は空文字）</returns>
        public static string CreateContentsPath(HardwareInfo? info, out ULErrorID err)
        {
            int driveID;
            string path;

            return CreateContentsPath(info, out driveID, out path, out err, false);
        }

        /// <summary>
        /// AVデータ格納用のパスを生成する。
        /// </summary>
        /// <param name="info">ハードウェア情報</param>
        /// <param name="err">1001：パスが無いためディレクトリの作成を試みたが権限が無いため作成できず<BR></BR>
        /// 101：他のエラーコードが返ったとき<BR></BR>
        /// 1003：何らかのエラーで生成に失敗した場合</param>
        /// <param name="isWCAM">true：WCAMコンテンツ false：AVコンテンツ</param>
        /// <returns>生成パス（失敗した場合は空文字）</returns>
        public static string CreateContentsPath(HardwareInfo? info, out ULErrorID err, bool isWCAM)
        {
            int driveID;
            string path;

            return CreateContentsPath(info, out driveID, out path, out err, isWCAM);
        }

        /// <summary>
        /// AVデータ格納用のパスを生成する。
        /// </summary>
        /// <param name="info">ハードウェア情報</param>
        /// <param name="err">Error_ContentsDirCreateFailed：ディレクトリの作成に失敗<BR></BR>
        /// ErrorMountFailed：ドライブのマウントに失敗<BR></BR>
        /// ErrorSuccess：成功<BR></BR>
        /// ErrorGenericElse：何らかのエラーで生成に失敗した場合</param>
        /// <param name="contentsKind">編集区分</param>
        /// <returns>生成パス（失敗した場合は空文字）</returns>
        public static string CreateContentsPath(HardwareInfo? info, out ULErrorID err, ContentsKind contentsKind)
        {
            int driveID;
            string path;

            return CreateContentsPath(info, out driveID, out path, out err, contentsKind);
        }

        /// <summary>
        /// AVデータ格納用のパスを生成する。
        /// </summary>
        /// <param name="info">ハードウェア情報</param>
        /// <param name="driveID">戻り値：ドライブID　失敗時:0</param>
        /// <param name="path">戻り値：ドライブ以下のパス　失敗時:空文字</param>
        /// <param name="err">Error_ContentsDirCreateFailed：ディレクトリの作成に失敗<BR></BR>
        /// ErrorMountFailed：ドライブのマウントに失敗<BR></BR>
        /// ErrorSuccess：成功<BR></BR>
        /// ErrorGenericElse：何らかのエラーで生成に失敗した場合</param>
        /// <param name="isWCAM">true：WCAMコンテンツ格納先を取得 false：v-courtコンテンツ格納先を取得</param>
        /// <returns>生成パス（失敗した場合は空文字）</returns>
        public static string CreateContentsPath(HardwareInfo? info, out int driveID, out string path, out ULErrorID err, bool isWCAM)
        {
            ContentsKind kind = ContentsKind.Nothing;
            // true selects WCAMContents and false selects AVContents, so only these two kinds can
            // be reached through this overload.
            if (isWCAM)
            {
                kind = ContentsKind.WCAMContents;
            }
            else
            {
                kind = ContentsKind.AVContents;
            }

            return CreateContentsPath(info, out driveID, out path, out err, kind);
        }

        /// <summary>
        /// AVデータ格納用のパスを生成する。
        /// </summary>
        /// <param name="info">ハードウェア情報</param>
        /// <param name="driveID">戻り値：ドライブID　失敗時:0</param>
        /// <param name="path">戻り値：ドライブ以下のパス　失敗時:空文字</param>
        /// <param name="err">Error_ContentsDirCreateFailed：ディレクトリの作成に失敗<BR></BR>
        /// ErrorMountFailed：ドライブのマウントに失敗<BR></BR>
        /// ErrorSuccess：成功<BR></BR>
        /// ErrorGenericElse：何らかのエラーで生成に失敗した場合</param>
        /// <param name="contentsKind">編集区分</param>
        /// <returns>生成パス（失敗した場合は空文字）</returns>
        public static string CreateContentsPath(HardwareInfo? info, out int driveID, out string path, out ULErrorID err, ContentsKind contentsKind)
        {
            return CreateContentsPath(info, out driveID, out path, out err, contentsKind, false);
        }


        /// <summary>
        /// AVデータ格納用のパスを生成する。
        /// </summary>
        /// <param name="info">ハードウェア情報</param>
        /// <param name="driveID">戻り値：ドライブID　失敗時:0</param>
        /// <param name="path">戻り値：ドライブ以下のパス　失敗時:空文字</param>
        /// <param name="err">Error_ContentsDirCreateFailed：ディレクトリの作成に失敗<BR></BR>
        /// ErrorMountFailed：ドライブのマウントに失敗<BR></BR>
        /// ErrorSuccess：成功<BR></BR>
        /// ErrorGenericElse：何らかのエラーで生成に失敗した場合</param>
        /// <param name="contentsKind">編集区分</param>
        /// <param name="isWCAM_NG">true：WCAMからのNG映像転送、false：その他</param>
        /// <returns>生成パス（失敗した場合は空文字）</returns>
        public static string CreateContentsPath(HardwareInfo? info, out int driveID, out string path, out ULErrorID err, ContentsKind contentsKind, bool isWCAM_NG)
        {
            driveID = 0;
            path = string.Empty;
            // err starts as success. Specific failure codes are set just before throwing, so the
            // catch block can tell a known cause apart from an unexpected one.
            err = ULErrorID.ErrorSuccess;
            DBErrorInfo error;

            ISettingsManager client = null;
            DriveSearchParam searchParam;
            DriveSearchResult searchAns;
            string savepath = string.Empty;
            try
            {
                //入出庫機器種別にないシステムID検索条件
                if (info == null)
                {
                    throw new Exception("Error hardware info");
                }

                if ((ContentsKind.Bwc2Contents == contentsKind) || (ContentsKind.Bwc4Contents == contentsKind))
                {
                    if (string.IsNullOrEmpty(info.Value.serialNo))
                    {
                        throw new Exception("Error hardware info");
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(info.Value.macaddress))
                    {
                        throw new Exception("Error hardware info");
                    }
                }

                searchParam = new DriveSearchParam();
                searchParam.sysID = 0;
                searchParam.attribute = DriveAttribute.VideoInbox;

                client = CreateBaseInstance.CreateSettingsManager(true);

                if (!BesErrorUtl.IsSuccess(client.SearchDrive(searchParam, out searchAns, out error)))
                {
                    throw new Exception();
                }

                if ((searchAns.info == null) || (searchAns.info.Count <= 0))
                {
                    throw new Exception();
                }
                // The drive ID and relative path are first taken from the record. The relative
                // path is replaced once the full folder path has been built.
                savepath = searchAns.info[0].FullPath;

                driveID = searchAns.info[0].driveID;
                path = searchAns.info[0].path;

                //接続までしておく
                BesErrorID errid = BesUtil.FWrapLoginDrive(new WrapperParam(searchAns.info[0]), savepath, searchAns.info[0].account, searchAns.info[0].password, true, false);
                if (BesErrorID.ErrorPathNoExists == errid)
                {
                    try
                    {
                        Directory.CreateDirectory(savepath);
                    }
                    catch (IOException)
                    {
                        err = ULErrorID.Error_ContentsDirCreateFailed;
                        throw new Exception();
                    }
                    catch
                    {
                        // Any other exception during creation keeps err at success until the outer
                        // catch block, which turns it into ErrorGenericElse.
                        throw new Exception();
                    }
                }
                else if (BesErrorID.ErrorSuccess != errid)
                {
                    err = ULErrorID.ErrorMountFailed;
                    throw new Exception();
                }

                string mac;
                if ((ContentsKind.Bwc2Contents == contentsKind) || (ContentsKind.Bwc4Contents == contentsKind))
                {
                    //BWCはシリアル番号を使用する
                    mac = info.Value.serialNo;
                }
                else
                {
                    //BWC以外はMacAddressの「-」「：」を除いていない→「：」と「-」を取り除く
                    mac = info.Value.macaddress.Replace(":", "");
                    mac = mac.Replace("-", "");
                }
                // The time is read once, so the date folders and the time folder below all come
                // from the same moment.
                DateTime now = DateTime.Now;
                lock (syncObject)
                {
                    string status = string.Empty;
                    // A device named "MP4SVC" always goes to the MP4 folder, whatever contents
                    // kind was passed.
                    if (info.Value.name == "MP4SVC")
                    {
                        //mp4
                        status = mp4folder;
                    }
                    else
                    {
                        if (ContentsKind.WCAMContents == contentsKind)
                        {
                            //wcam
                            status = wcamfolder;
                        }
                        else if (ContentsKind.Mk3Contents == contentsKind)
                        {
                            //AV3
                            status = av3Folder;
                        }
                        else if (ContentsKind.AVContents == contentsKind)
                        {
                            //cts
                            status = ctsfolder;
                        }
                        else if (ContentsKind.Bwc2Contents == contentsKind)
                        {
                            //wcam
                            if (isWCAM_NG)
                            {
                                status = wcamngfolder;
                            }
                            else
                            {
                                status = wcamfolder;
                            }
                        }
                        else if (ContentsKind.FixedSecurityContents == contentsKind)
                        {
                            //入出庫管理領域フォルダ等NW全端末管理領域フォルダ
                            status = fixedfolder;
                        }
                        else if (ContentsKind.Bwc4Contents == contentsKind)
                        {
                            //WCAM40
                            if (isWCAM_NG)
                            {
                                status = wcamngfolder;
                            }
                            else
                            {
                                status = mk4BwcFolder;
                            }
                        }
                        else if (ContentsKind.Mk4Contents == contentsKind)
                        {
                            //CTS40
                            status = mk4VpuFolder;
                        }
                        else
                        {
                            // Any kind not listed above, including Nothing, falls back to the Cts
                            // folder.
                            status = ctsfolder;
                        }
                    }

                    // The layout is root\folder\yyyy\MM\dd\deviceID, with zero-padded date parts.
                    // For AV contents this gives a path like root\Cts\yyyy\MM\dd\001122AABBCC.
                    savepath = savepath + Path.DirectorySeparatorChar.ToString() + status + Path.DirectorySeparatorChar.ToString() +
                                    now.Year.ToString("d4") + Path.DirectorySeparatorChar.ToString() +
                                    now.Month.ToString("d2") + Path.DirectorySeparatorChar.ToString() +
                                    now.Day.ToString("d2") + Path.DirectorySeparatorChar.ToString() +
                                    mac;

                    if (!isWCAM_NG)
                    {
                        //時刻(3桁までのミリ秒)のフォルダ名
                        string time = now.Hour.ToString("d2") + now.Minute.ToString("d2") + now.Second.ToString("d2") + now.Millisecond.ToString("d3");

                        //もしこの新しいフォルダが存在していたらさらにサフィックスをつける
                        if (Directory.Exists(Path.Combine(savepath, time)))
                        {
                            int newsuffix = 0;
                            while (Directory.Exists(Path.Combine(savepath, time + "-" + newsuffix.ToString("d3")))) newsuffix++;

                            time = time + "-" + newsuffix.ToString("d3");
                        }

                        savepath = Path.Combine(savepath, time);
                    }
                    //ドライブ以下のパス
                    path = savepath.Substring(searchAns.info[0].FullPath.Length + 1);

                    // NG transfers reuse the per-device folder without a time folder, so it may
                    // already exist and is not created again.
                    if (!Directory.Exists(savepath))
                    {
                        try
                        {
                            Directory.CreateDirectory(savepath);
                        }
                        catch (IOException)
                        {
                            err = ULErrorID.Error_ContentsDirCreateFailed;
                            throw new Exception();
                        }
                        catch
                        {
                            throw new Exception();
                        }
                    }
                }
                return savepath;
            }
            catch
            {
                // Keeps a specific code set before the throw. Only an unexplained failure becomes
                // ErrorGenericElse.
                if (ULErrorUtl.IsSuccess(err))
                {
                    err = ULErrorID.ErrorGenericElse;
                }
                driveID = 0;
                path = string.Empty;
                savepath = string.Empty;
                // On failure all three outputs are reset together: drive ID 0 and empty strings.
                return savepath;
            }
            finally
            {
                //接続インスタンス開放
                if (client != null)
                {
                    client.Dispose();
                    client = null;
                }
            }
        }

        /// <summary>
        /// ログデータ格納用のパスを生成する。
        /// </summary>
        /// <param name="info">ハードウェア情報</param>
        /// <returns>生成パス（失敗した場合null）</returns>
        public static string CreateLogPath(HardwareInfo? info)
        {
            DBErrorInfo error;

            ISettingsManager client = null;

            DriveSearchParam searchParam;
            DriveSearchResult searchAns;
            string savepath = string.Empty;
            try
            {
                //入出庫機器種別にないシステムID検索条件
                if (info == null)
                {
                    throw new Exception("Error hardware info");
                }
                // Log folders are always keyed by MAC address, including for body-worn devices.
                if (string.IsNullOrEmpty(info.Value.macaddress))
                {
                    throw new Exception("Error hardware info");
                }

                searchParam = new DriveSearchParam();
                searchParam.sysID = 0;
                searchParam.attribute = DriveAttribute.Log;

                client = CreateBaseInstance.CreateSettingsManager(true);

                if (!BesErrorUtl.IsSuccess(client.SearchDrive(searchParam, out searchAns, out error)))
                {
                    throw new Exception();
                }

                if ((searchAns.info == null) || (searchAns.info.Count <= 0))
                {
                    throw new Exception();
                }
                savepath = searchAns.info[0].FullPath;

                //接続までしておく
                BesErrorID errid = BesUtil.FWrapLoginDrive(new WrapperParam(searchAns.info[0]), savepath, searchAns.info[0].account, searchAns.info[0].password, true, false);
                // Unlike CreateContentsPath, a failure to create the root here is not given its
                // own error. Any exception simply makes the method return null.
                if (BesErrorID.ErrorPathNoExists == errid)
                {
                    Directory.CreateDirectory(savepath);
                }
                else if (BesErrorID.ErrorSuccess != errid)
                {
                    throw new Exception();
                }

                string logfolder;

                // The folder is chosen from the device type. A type containing "FrontEnd" gives
                // the FE folder and a type containing "VPU" gives the VPU folder, while BWC must
                // match exactly. An empty or unmatched type gives the "Else" folder.
                if (string.IsNullOrEmpty(info.Value.type))
                {
                    //ログフォルダ名(機種が取り出せなかった状態の場合)
                    logfolder = ConfigUtil.GetConfigData("LogFolderNameElse", logfolderElse);
                }
                else if (0 <= info.Value.type.IndexOf("FrontEnd"))
                {
                    //ログフォルダ名(FE)
                    logfolder = ConfigUtil.GetConfigData("LogFolderNameFE", logfolderFE);
                }
                else if (0 <= info.Value.type.IndexOf(logfolderVPU))
                {
                    //ログフォルダ名(VPU)
                    logfolder = ConfigUtil.GetConfigData("LogFolderNameVPU", logfolderVPU);
                }
                else if ("BWC" == info.Value.type)
                {
                    //ログフォルダ名(BWC Mk.II)
                    logfolder = ConfigUtil.GetConfigData("LogFolderNameBWC", logfolderBWC);

                    // The model name refines the BWC choice. All three BWC variants read the same
                    // config key "LogFolderNameBWC", so a configured value replaces all three
                    // defaults alike.
                    if ("WV-TW370" == info.Value.modelname)
                    {
                        //ログフォルダ名(BWC Mk.III)
                        logfolder = ConfigUtil.GetConfigData("LogFolderNameBWC", logfolderBWCMk3);
                    }
                    else if ("WV-BWC4000" == info.Value.modelname)
                    {
                        //ログフォルダ名(BWC Mk.IV)
                        logfolder = ConfigUtil.GetConfigData("LogFolderNameBWC", logfolderBWCMk4);
                    }
                }
                else
                {
                    //ログフォルダ名(機種が取り出せなかった状態の場合)
                    logfolder = ConfigUtil.GetConfigData("LogFolderNameElse", logfolderElse);
                }

                savepath = Path.Combine(savepath, logfolder);

                // For BWC devices colons become hyphens ("00:11" becomes "00-11"). For others
                // colons are removed and any hyphens are kept as they are.
                if ("BWC" == info.Value.type)
                {
                    //BWC機器はMACアドレスの区切り文字が"-"
                    savepath = Path.Combine(savepath, info.Value.macaddress.Replace(":","-"));
                }
                else
                {
                    savepath = Path.Combine(savepath, info.Value.macaddress.Replace(":", ""));
                }

                // Each device folder is created once and reused on later calls. No date or time
                // level is added, unlike the contents paths.
                if (!Directory.Exists(savepath))
                {
                    Directory.CreateDirectory(savepath);
                }

                return savepath;
            }
            catch
            {
                // null, not an empty string, marks failure for this method.
                savepath = null;
                return savepath;
            }
            finally
            {
                //接続インスタンス開放
                if (client != null)
                {
                    client.Dispose();
                    client = null;
                }
            }
        }
        #endregion

        #region パス分解関連
        /// <summary>
        /// フルパスから通信対象機器の容量監視フォルダ(ドライブ)のパスと通信対象機器の容量監視フォルダ以下のパスを再生する。
        /// </summary>
        /// <param name="savepath">フルパス</param>
        /// <param name="driveID">戻り値：ドライブID　失敗時0</param>
        /// <param name="path">戻り値：ドライブIDから再生した通信対象機器の容量監視フォルダ以下のパス　失敗時空文字</param>
        public static void SplitPath(string savepath, out int driveID, out string path)
        {
            driveID = 0;
            path = "";
            ISettingsManager client = null;
            try
            {
                DBErrorInfo error;

                DriveSearchParam searchParam = new DriveSearchParam();
                searchParam.sysID = 0;
                searchParam.attribute = DriveAttribute.VideoInbox;

                DriveSearchResult searchAns;
                client = CreateBaseInstance.CreateSettingsManager(true);

                if (!BesErrorUtl.IsSuccess(client.SearchDrive(searchParam, out searchAns, out error)))
                {
                    throw new Exception();
                }

                if ((searchAns.info == null) || (searchAns.info.Count <= 0))
                {
                    throw new Exception();
                }

                // Checks every VideoInbox drive record in order and uses the first one whose
                // relative path appears anywhere in savepath.
                for (int i = 0; i < searchAns.info.Count; i++)
                {
                    int findIndex = savepath.IndexOf(searchAns.info[i].path);
                    // When no record matches, the loop ends without assigning anything and the
                    // defaults of 0 and empty string stay.
                    if (0 <= findIndex)
                    {
                        driveID = searchAns.info[i].driveID;
                        // Takes everything after the matched drive path and one separator. For
                        // example, savepath "X:\In\Cts\a" with drive path "In" gives index 3 and
                        // result "Cts\a". If the match ends exactly at the end of savepath,
                        // Substring throws and the catch block resets the outputs.
                        path = savepath.Substring(findIndex + searchAns.info[i].path.Length + 1, savepath.Length - findIndex - searchAns.info[i].path.Length - 1);
                        break;
                    }
                }
            }
            catch
            {
                driveID = 0;
                path = string.Empty;
            }
            finally
            {
                //接続インスタンス開放
                if (client != null)
                {
                    client.Dispose();
                    client = null;
                }
            }
        }
        #endregion
        #region 容量監視関連

        /// <summary>
        /// DBに登録している容量監視領域の空きが閾値を下回った場合に返されるサイズの取得
        /// </summary>
        /// <param name="driveID">ドライブID</param>
        /// <returns>サイズ　0以上:取得成功していた場合のサイズ　-1:取得失敗</returns>
        public static Int64 GetWarnigSize(int driveID)
        {
            Int64 size = -1;
            DBErrorInfo error;

            ISettingsManager client = null;

            try
            {
                //ドライブの情報を取得
                DriveSearchParam searchParam = new DriveSearchParam();
                searchParam.sysID = 0;
                // Searches by drive ID instead of attribute, so this works for any registered
                // drive.
                searchParam.driveID = driveID;

                client = CreateBaseInstance.CreateSettingsManager(true);

                DriveSearchResult searchAns;
                if (!BesErrorUtl.IsSuccess(client.SearchDrive(searchParam, out searchAns, out error)))
                {
                    throw new Exception();
                }
                if ((searchAns.info == null) || (searchAns.info.Count <= 0))
                {
                    throw new Exception();
                }

                //接続までしておく
                string savepath = searchAns.info[0].FullPath;
                BesErrorID errid = BesUtil.FWrapLoginDrive(new WrapperParam(searchAns.info[0]), savepath, searchAns.info[0].account, searchAns.info[0].password, true, false);
                // A missing path is accepted here without creating it, because only the stored
                // size setting is needed. Any other login failure returns -1.
                if ((BesErrorID.ErrorPathNoExists != errid) && (BesErrorID.ErrorSuccess != errid))
                {
                    throw new Exception();
                }

                // The value returned is the space figure stored in the drive record. It is not
                // measured from the disk.
                size = searchAns.info[0].space;
                return size;
            }
            catch
            {
                size = -1;
                return size;
            }
            finally
            {
                //接続インスタンス開放
                if (client != null)
                {
                    client.Dispose();
                    client = null;
                }
            }
        }
        #endregion
    }
}
