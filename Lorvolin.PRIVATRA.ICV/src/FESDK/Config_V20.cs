/*
 * Adds officer-list registration to the configuration chain. The source list is read with
 * GetOfficerList, written as a text file in a temp folder, and passed to the virtual
 * RegisterOfficerFile, which in this class returns NotSupportMethod. Each officer becomes five
 * key=value lines, in officerText order and truncated to per-field lengths, followed by a Border=
 * line, up to a maximum count.
 */
using System.IO;
using System.Reflection;
using System.Security.AccessControl;
using System.Security.Principal;
using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.SDK;
using Lorvolin.PRIVATRA.ICV.Utility;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// Config v20
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "-constants")]
    class Config_V20 : Config_V19
    {
        /// <summary>
        /// 警察官リストの項目名(ReadOfficerFileが読む順)
        /// </summary>
        private static readonly string[] officerText = { "FirstName=", "MiddleName=", "LastName=", "Password=", "ID=" };

        /// <summary>
        /// Constructor
        /// </summary>
        public Config_V20(IVpuControl vpu, IICVActiveXAPI activeX, string actXKey)
            : base(vpu, activeX, actXKey)
        {
        }

        /// <summary>
        /// 警察官情報登録(リストを読み込み、VPU向けのリストファイルを作成して反映する)
        /// </summary>
        /// <param name="srcFilePath">インポート元リストのフルパス</param>
        /// <param name="errMsg">エラー出力</param>
        /// <param name="officerMax">登録MAX件数</param>
        /// <returns>成功／失敗</returns>
        protected ResultCode RegisterOfficer(string srcFilePath, out string errMsg, int officerMax)
        {
            OfficerNameList nameList;
            // On failure, that result and its errMsg are returned before any temp folder is
            // created.
            ResultCode ret = GetOfficerList(srcFilePath, out nameList, out errMsg, officerMax);
            if (ResultCode.Success != ret)
            {
                return ret;
            }

            // ファイル作成用TEMPフォルダ作成
            string tempFolderPath = GetTempFolder();
            string fileName = Path.Combine(tempFolderPath, "wofficer.txt");
            try
            {
                ret = CreateOfficerListFile(nameList, fileName, officerMax);
                if (ResultCode.Success != ret)
                {
                    return ret;
                }
                return RegisterOfficerFile(fileName);
            }
            finally
            {
                // The file and temp folder are removed on every exit, including success, so
                // RegisterOfficerFile must finish with the file before it returns.
                DirFileUtil.DeleteFile(fileName);
                DirFileUtil.DeleteDirectory(tempFolderPath);
            }
        }

        /// <summary>
        /// 警察官リストファイル反映
        /// </summary>
        /// <returns>反映結果</returns>
        protected virtual ResultCode RegisterOfficerFile(string path)
        {
            return ResultCode.NotSupportMethod;
        }

        /// <summary>
        /// レーダーガン登録(件数指定)
        /// </summary>
        protected ResultCode RegisterRadarGun(string[] srcFilePath, int max)
        {
            return base.RegisterRadarGun(srcFilePath);
        }

        /// <summary>
        /// 警察官リストデータ作成
        /// </summary>
        protected virtual ResultCode CreateOfficerListFile(OfficerNameList list, string path)
        {
            // int.MaxValue as the maximum means every officer in the list is written.
            return CreateOfficerListFile(list, path, int.MaxValue);
        }

        /// <summary>
        /// 警察官リストデータ作成
        /// </summary>
        protected virtual ResultCode CreateOfficerListFile(OfficerNameList list, string path, int officerMax)
        {
            // Maximum characters per field in officerText order: FirstName 10, MiddleName 1,
            // LastName 12, Password 256, ID 8.
            int[] columns = new int[5] { 10, 1, 12, 256, 8 };
            return CreateOfficerListFile(list, path, officerMax, columns);
        }

        /// <summary>
        /// 警察官リストデータ作成(1人ごとに各項目を書き、"Border="で区切る)
        /// </summary>
        /// <param name="list">リスト</param>
        /// <param name="path">保存先パス</param>
        /// <param name="officerMax">作成時MAX件数</param>
        /// <param name="columns">項目ごとの最大文字数(FirstName, MiddleName, LastName, Password, ID)</param>
        /// <returns>作成結果</returns>
        protected ResultCode CreateOfficerListFile(OfficerNameList list, string path, int officerMax, int[] columns)
        {
            // An empty list is not rejected; it produces an empty file.
            if (list == null || string.IsNullOrEmpty(path)) return ResultCode.InvalidArgument;
            try
            {
                FileSecurity fileSecurity = new FileSecurity();
                // The created file gets an access rule allowing full control to the World SID.
                FileSystemAccessRule rule = new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null), FileSystemRights.FullControl, AccessControlType.Allow);
                fileSecurity.AddAccessRule(rule);
                // File.Create replaces any existing file at the path.
                using (StreamWriter sw = new StreamWriter(File.Create(path, 4096, FileOptions.Asynchronous, fileSecurity)))
                {
                    int count = 0;
                    foreach (OfficerNameInfo info in list)
                    {
                        // Example: officerMax 2 with three officers writes two blocks; officerMax
                        // 0 writes an empty file.
                        if (count >= officerMax) break;
                        string[] values = { info.FirstName, info.MiddleName, info.LastName, info.Password, info.Id };
                        for (int i = 0; i < officerText.Length; i++)
                        {
                            // Null fields are written as empty values, so every officer block has
                            // exactly five field lines.
                            string value = values[i] ?? string.Empty;
                            //制限MaxLengthにする
                            if (value.Length > columns[i])
                            {
                                // Example: a 12-character first name is cut to its first 10
                                // characters.
                                value = value.Substring(0, columns[i]);
                            }
                            sw.WriteLine("{0}{1}", officerText[i], value);
                        }
                        sw.WriteLine("Border=");
                        count++;
                    }
                }
                return ResultCode.Success;
            }
            catch
            {
                // Any exception, from building the access rule, creating the file or writing it,
                // is logged with the path and reported as FileError.
                log.OutputErrLogging(path);
                return ResultCode.FileError;
            }
        }
    }
}
