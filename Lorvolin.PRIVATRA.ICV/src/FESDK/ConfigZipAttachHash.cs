/*
 * Packs a list of serializable settings objects into one archive file and reads them back.
 * Compress works in a private temp folder. It serializes a version marker and then each item with
 * BinaryFormatter into Setting.cfg, appends a hash of everything written, archives the folder with
 * MGZip and copies the result to the requested path. Decompress extracts an archive into a folder
 * the caller supplies and returns every non-version object. CheckConsistency extracts into its own
 * temp folder and compares the trailing hash with one recomputed over the rest of the file. All
 * three turn any exception into a false result and delete their working folder before returning.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;

using System.Reflection;
using System.Threading;


using Lorvolin.PRIVATRA.ICV.SDK;
using Lorvolin.PRIVATRA.ICV.Utility;


using System.Security.AccessControl;
using System.Security.Principal;
using System.Runtime.Serialization.Formatters.Binary;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// Holds no state: the methods share only the two constants below, and Compress and
    /// CheckConsistency each take a fresh unique temp folder per call.
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
    public class ConfigZipAttachHash
    {

        /// <summary>
        /// Version tag Compress writes first; Decompress and CheckConsistency reject a file whose
        /// version object carries any other value.
        /// </summary>
        const string FileVersionV19 = "ICV15";

        /// <summary>
        /// Fixed name of the serialized data file inside the archive; the readers look for it only
        /// at the top level of the extracted folder.
        /// </summary>
        const string configName = "Setting.cfg";

        /// <summary>
        /// MGZip圧縮処理+チェックサムファイル生成
        /// </summary>
        /// <param name="mgzFileName">圧縮対象</param>
        /// <param name="infolist">圧縮元の情報</param>
        /// <returns>成功/失敗</returns>
        public static bool Compress(string mgzFileName, object[] infolist)
        {
            // Declared outside the try so the finally block can close the stream and delete the
            // folder whichever step failed.
            string tempFolder = null;
            FileStream fileStream = null;
            string destPath = null;
            try
            {

                // 一時フォルダを取得
                tempFolder = TempManager.GetUniqTempFolder(Path.Combine(TempManager.GetTempPath(), "ConfigZip"));

                string configPath = Path.Combine(tempFolder, configName);

                //ファイルセキュリティを全ユーザー読み取り可に設定
                FileSecurity fs = new FileSecurity();
                // The current user gets full control and the world SID gets read access; the same
                // security object is applied again to the finished archive further down.
                fs.AddAccessRule(new FileSystemAccessRule(WindowsIdentity.GetCurrent().User, FileSystemRights.FullControl, AccessControlType.Allow));

                FileSystemAccessRule rule =
                    new FileSystemAccessRule(
                    new SecurityIdentifier(WellKnownSidType.WorldSid, null),
                    FileSystemRights.Read,
                    AccessControlType.Allow);

                fs.AddAccessRule(rule);

                // The access rules above are applied as part of creating the file.
                fileStream = File.Create(configPath, 4096, FileOptions.Asynchronous, fs);

                // ファイルが作成されていない場合は以後の処理は中止
                if (fileStream != null)
                {

                    // The version marker goes first: CheckConsistency scans only up to the first
                    // version object, and both readers fail when none is found.
                    object temp = ICVBEUtil.ICVObjectSerializerToBE(new SettingFileVersion { Version = FileVersionV19 });

                    BinaryFormatter formatter = new BinaryFormatter();
                    //バージョン情報を記録
                    formatter.Serialize(fileStream, temp);

                    // A null list still yields a valid file holding only the version marker and
                    // the hash.
                    if (infolist != null)
                    {
                        for (int i = 0; i < infolist.Length; i++)
                        {

                            //Utility Type 追加書き込み
                            try
                            {
                                // Each item passes through ICVBEUtil.ICVObjectSerializerToBE
                                // before serialization; a failure on any item ends the call with
                                // false, and the finally block still discards the partial file and
                                // the temp folder.
                                temp = ICVBEUtil.ICVObjectSerializerToBE(infolist[i]);
                                BinaryFormatter formatter2 = new BinaryFormatter();
                                //情報を記録
                                formatter2.Serialize(fileStream, temp);
                            }
                            catch
                            {
                                //シリアライズ処理でエラーが発生した場合中断する
                                return false;
                            }
                        }
                    }

                    //MD5を記録
                    byte[] checksum = null;

                    // The write handle is closed and the file reopened so the hash is computed
                    // from the bytes actually on disk, read from position 0.
                    fileStream.Close();
                    fileStream.Dispose();
                    //編集するため一度ファイルを閉じる
                    fileStream = null;

                    //編集ファイル
                    fileStream = File.Open(configPath, FileMode.Open, FileAccess.ReadWrite);

                    //ファイルデータチェックサムを作成
                    checksum = new ICVMD5().ComputeHash(fileStream);
                    // The position is set to the end explicitly so the hash is appended after the
                    // data and never overwrites it; the readers treat the last 16 bytes as this
                    // hash. For 984 bytes of serialized data the finished file is 1000 bytes long.
                    fileStream.Position = fileStream.Length;

                    //ファイル末尾にchecksumを記録する
                    fileStream.Write(checksum, 0, checksum.Length);

                    // 常に閉じる
                    fileStream.Close();
                    fileStream.Dispose();
                    // A null stream tells the finally block there is nothing left to close.
                    fileStream = null;

                }

                // The archive is built inside the temp folder under the target's file name and
                // only then copied out, so a failed compression leaves the destination path
                // untouched.
                destPath = Path.Combine(tempFolder,Path.GetFileName(mgzFileName));

                    //作成ファイルをMgZipで圧縮する
                    if (!MGZip.Compress(tempFolder, destPath))
                    {
                        // These bare exceptions only route control to the catch block, which turns
                        // them into a false result.
                        throw new Exception();
                    }

                    //作成の指定先にコピー
                    if (!DirFileUtil.CopyFile(destPath, mgzFileName,true))
                    {
                        throw new Exception();
                    }

                   try 
                   {
                        //アクセス権の付与を試してみる
                        FileInfo f = new FileInfo(mgzFileName);
                        // Setting rights on the copied archive is best effort: a failure is
                        // ignored and Compress still returns true.
                        f.SetAccessControl(fs);
                   }
                   catch
                   {
                        //ダメでした
                   }

                   
            }
            catch
            {
                return false;
            }
            finally
            {
                // 一時フォルダの削除
                if (fileStream != null)
                {

                    try 
                    { 
                        fileStream.Close();
                        fileStream.Dispose(); 
                    }

                    catch { }

                    fileStream = null;
                }
                // Runs on success and on every failure, removing the data file and the
                // intermediate archive with the folder.
                DirFileUtil.DeleteDirectory(tempFolder);
            }

            //checksumを付け足したもの
            return true;
        }


        /// <summary>
        /// MGZip圧縮の解凍
        /// </summary>
        /// <param name="mgzFileName"></param>
        /// <param name="rootPath"></param>
        /// <param name="infolist"></param>
        /// <returns></returns>
        public static bool Decompress(string mgzFileName, string rootPath, out object[] infolist)
        {
            // infolist stays null on every failure path because it is assigned only after the
            // whole file has been read.
            infolist = null;
            FileStream fileStream = null;
            try
            {
                // The archive is extracted straight into rootPath, and the finally block deletes
                // that folder, so the caller must pass a folder whose contents may be removed.
                if (!MGZip.Decompress(mgzFileName, rootPath))
                {
                    throw new Exception();
                }

                string[] pathList = Directory.GetFiles(rootPath, configName, SearchOption.TopDirectoryOnly);

                // Only the first match is used; a missing Setting.cfg makes the call return false.
                if (pathList == null || pathList.Length == 0 || !File.Exists(pathList[0]))
                {
                    throw new Exception();
                }

                List<object> cloneList = new List<object>();
                SettingFileVersion version = null;

                fileStream = File.Open(pathList[0], FileMode.Open, FileAccess.Read);
                if (fileStream != null)
                {
                    // チェックサムを除いたファイル長さを計算
                    long fileLength = fileStream.Length;
                    // The last 16 bytes hold the hash written by Compress and are not
                    // deserialized; a file of 16 bytes or fewer is read whole. For a 1000-byte
                    // file, objects are read from bytes 0 to 983.
                    if (fileLength > 16)
                    {
                        fileLength -= 16;
                    }

                    // Objects are read one after another until the stream reaches the start of the
                    // hash; comparing the hash is left to CheckConsistency.
                    while (fileStream.Position < fileLength)
                    {
                        BinaryFormatter formatter = new BinaryFormatter();
                        formatter.Binder = new ICVObjectDeserializationBinder();

                        object temp = formatter.Deserialize(fileStream);

                        //バージョン情報を取得
                        if (temp is SettingFileVersion)
                        {
                            version = temp as SettingFileVersion;
                            // A version object with any value other than FileVersionV19 fails the
                            // whole call, and version objects never enter the result.
                            if (version.Version != FileVersionV19)
                            {
                                throw new Exception();
                            }
                        }

                        else if (temp != null)
                        {
                            // Null entries are dropped, so the returned array can be shorter than
                            // the number of objects read.
                            cloneList.Add(temp);
                        }
                    }

                    // A file holding data objects but no version object is rejected.
                    if (version == null)
                    {
                        throw new Exception();
                    }

                    fileStream.Close();
                    fileStream.Dispose();
                    fileStream = null;

                    infolist = cloneList.ToArray();
                }
            }
            catch
            {
                return false;
            }
            finally
            {
                if (fileStream != null)
                {
                    try 
                    {
                        fileStream.Close();
                        fileStream.Dispose(); 
                    }

                    catch { }

                    fileStream = null;
                }
                // rootPath is deleted even on success, so the returned objects are the only
                // output.
                DirFileUtil.DeleteDirectory(rootPath);
            }
            return true;
        }


        /// <summary>
        /// チェックサム読込み確認
        /// </summary>
        /// <param name="mgzFileName"></param>
        /// <returns></returns>
        public static bool CheckConsistency(string mgzFileName)
        {
            // A missing archive returns false before any temp folder is created.
            if (File.Exists(mgzFileName) == false)
            {
                return false;
            }

            string rootPath = null;
            FileStream fileStream = null;

            try
            {
                // Extracts into its own unique temp folder, so no caller folder is touched.
                rootPath = TempManager.GetUniqTempFolder(Path.Combine(TempManager.GetTempPath(), "ConfigZip"));

                if (!MGZip.Decompress(mgzFileName, rootPath))
                {
                    throw new Exception();
                }

                string[] pathList = Directory.GetFiles(rootPath, configName, SearchOption.TopDirectoryOnly);

                if (pathList == null || pathList.Length == 0 || !File.Exists(pathList[0]))
                {
                    throw new Exception();
                }

                SettingFileVersion version = null;

                //ファイルからチェックサムを読み込む
                fileStream = File.Open(pathList[0], FileMode.Open, FileAccess.Read);
                if (fileStream != null)
                {
                    // チェックサムを除いたファイル長さを計算
                    long fileLength = fileStream.Length;
                    if (fileLength > 16)
                    {
                        fileLength -= 16;
                    }

                    // Only objects up to the first version marker are read; data objects before it
                    // are deserialized and ignored, and those after it are never read.
                    while (fileStream.Position < fileLength)
                    {
                        BinaryFormatter formatter = new BinaryFormatter();
                        formatter.Binder = new ICVObjectDeserializationBinder();

                        object temp = formatter.Deserialize(fileStream);

                        //バージョン情報を取得
                        if (temp is SettingFileVersion)
                        {
                            version = temp as SettingFileVersion;

                            // The first version object decides the outcome: a matching tag ends
                            // the scan and any other value fails the check.
                            if (version != null && version.Version == FileVersionV19)
                            {
                                break;
                            }
                            else
                            {
                                throw new Exception();
                            }


                        }
                    }

                    if (version == null)
                    {
                        throw new Exception();
                    }

                    // Jumps straight to the start of the hash, however far the scan got.
                    fileStream.Position = fileLength;
                    byte[] checksumReaded = new byte[16];
                    fileStream.Read(checksumReaded, 0, 16);

                    fileStream.Close();
                    fileStream.Dispose();

                    fileStream = null;


                    //計算チェックサム
                    byte[] bytes = File.ReadAllBytes(pathList[0]);
                    // The hash is recomputed from a fresh read of the file cut to fileLength
                    // bytes, which is everything except the trailing 16.
                    byte[] bytes2 = new byte[fileLength];
                    Array.Copy(bytes, bytes2, bytes2.Length);
                    byte[] checksumComputed = new ICVMD5().ComputeHash(bytes2);

                    // All 16 stored bytes are compared with the start of the computed hash, and
                    // one mismatch fails the check.
                    for (int i = 0; i < checksumReaded.Length; i++)
                    {
                        if (checksumReaded[i] != checksumComputed[i])
                        {
                            throw new Exception();
                        }
                    }
                }
            }
            catch
            {
                return false;
            }
            finally
            {
                if (fileStream != null)
                {
                    try 
                    {
                        fileStream.Close();
                        fileStream.Dispose(); 
                    }
                    catch { }
                    fileStream = null;
                }
                // Removes the extracted temp folder whether the check passed or failed.
                DirFileUtil.DeleteDirectory(rootPath);
            }
            return true;
        }
    }
}
