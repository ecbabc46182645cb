/*
 * Runs one configuration update task against a VPU, with a subclass choosing send or receive, the
 * target file name and pattern, the data type, and the reactions to read, upload, delete, error
 * and completion events. Receive picks the file listed by the unit that matches the pattern. It
 * checks that the key in the file name equals the ICVMD5 hash of its content, decrypts it with
 * XORCrypt and deserializes it as XML into the data type. Send then lets onRead change that
 * object, serializes and encrypts it under a new hash-named file, deletes the old file on the unit
 * and uploads the new one. merge reads every matching file, combines the valid ones through the
 * subclass, deletes all matches and uploads the combined result. Local work happens in GUID-named
 * subfolders of two shared temp roots that the static constructor empties.
 */
using Lorvolin.PRIVATRA.ICV.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using System.Security.AccessControl;
using System.Security.Principal;

namespace Lorvolin.PRIVATRA.ICV.FESDK.VPURouteUpdate
{
    /// <summary>
    /// Configファイル（各iniファイル）を更新する為のタスクマネージャー
    /// </summary>
    public abstract class CommonInfo
    {
        /// <summary>
        /// Supplies the URL list, file operation and upload interfaces; every transfer in this
        /// class goes through it.
        /// </summary>
        private IVpuControl vpuControl;
        /// <summary>
        /// Shared by all instances: roots under the common application data folder, inside which
        /// each download or upload gets its own GUID subfolder.
        /// </summary>
        private static string tempDL;
        private static string tempUL;

        /// <summary>
        /// プロセスタイプを取得する
        /// </summary>
        /// <returns>プロセスタイプ</returns>
        protected abstract ProcessType getProcessType();

        /// <summary>
        /// 取得したいファイル名を取得する
        /// </summary>
        /// <returns>ファイル名</returns>
        protected abstract string getTargetFileName();

        /// <summary>
        /// 取得したいファイル名のパターンを取得する
        /// </summary>
        /// <returns>ファイル名</returns>
        protected abstract string getTargetFileNamePattern();

        /// <summary>
        /// データ型を取得する
        /// </summary>
        /// <returns>データ型</returns>
        protected abstract Type getDataType();

        /// <summary>
        /// 読み込み時のイベントメソッドを取得する
        /// このインターフェースで返れるデータ加工する
        /// </summary>
        /// <param name="data">読み込んだデータ</param>
        /// <param name="urls">取得したパス郡</param>
        /// <returns>成否</returns>
        protected abstract bool onRead(ref object data, string[] urls);

        /// <summary>
        /// エラーハンドリング
        /// </summary>
        /// <param name="e">Exception</param>
        protected abstract void onError(Exception e);

        /// <summary>
        /// 完了時のイベントメソッド
        /// </summary>
        protected abstract void onComplete();

        /// <summary>
        /// 削除時に発動表示
        /// </summary>
        /// <param name="url">削除対象URL</param>
        /// <param name="result">処理結果</param>
        protected abstract void onDelete(string url, bool result);

        /// <summary>
        /// アップロード時に発動するイベントメソッド
        /// </summary>
        /// <param name="url">アップロードしたパス</param>
        /// <param name="result">処理結果</param>
        protected abstract void onUpload(string url, bool result);

        /// <summary>
        /// フォルダ複数時処理
        /// </summary>
        /// <param name="datalist">同じバージョンのデータリスト</param>
        /// <param name="urls">URL</param>
        /// <returns>マージされたデータ</returns>
        protected abstract object merge(List<object> datalist, string[] urls);

        /// <summary>
        /// iniファイル更新ブリッジクラス
        /// </summary>
        static CommonInfo()
        {
            // Runs once, before the first instance is built or static member used, and empties
            // both temp roots. Failures are ignored so a locked file cannot stop the type from
            // initializing.
            tempDL = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Lorvolin\ICV\Temp\VPURouteUp\DL");
            tempUL = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Lorvolin\ICV\Temp\VPURouteUp\UP");

            try
            {
                DirFileUtil.DeleteDirectoryContents(tempDL);
                DirFileUtil.DeleteDirectoryContents(tempUL);
            }
            catch { }
        }

        /// <summary>
        /// インスタンスを初期化する
        /// </summary>
        /// <param name="control">VPUController</param>
        public CommonInfo(IVpuControl control)
        {
            vpuControl = control;
        }

        /// <summary>
        /// タスク実行
        /// </summary>
        /// <exception cref="System.Exception">タスク処理失敗時</exception>
        /// <returns>成否</returns>
        public bool execute()
        {
            // A process type other than Send or Receive does nothing and returns true. Exceptions
            // from either path are reported through onError and become false. The plain false
            // returns inside the paths do not call onError.
            bool result = true;

            try
            {
                switch (getProcessType())
                {
                    case ProcessType.Send:

                        result = executeSend();

                        break;

                    case ProcessType.Receive:

                        result = executeReceive();

                        break;
                }
            }
            catch (Exception e)
            {
                result = false;
                onError(e);
            }

            return result;
        }

        /// <summary>
        /// 送信時の処理
        /// </summary>
        /// <returns>成否</returns>
        private bool executeSend()
        {
            string[] urls;
            object data;//変更データ
            string downloadUrl;

            // read yields a new instance of the data type when no matching file exists or the
            // existing one was rejected, so onRead gets an object to change in those cases too.
            if (!read(out data, out urls, out downloadUrl))
            {
                return false;
            }

            if (!onRead(ref data, urls))
            {
                return false;
            }

            string saveData;
            string dir;
            // save leaves the encrypted file named <target>_<hash>.TXT in a new upload folder. dir
            // is that folder, and the finally removes it whether or not the upload succeeds.
            if (!save(data, out saveData, out dir))
            {
                return false;
            }

            try
            {

                // downloadUrl is null when read found no file or already deleted a rejected one;
                // the new file is then uploaded directly. Otherwise the old file is deleted first,
                // and a failed delete returns false without uploading.
                if (string.IsNullOrEmpty(downloadUrl))
                {
                    if (!upload(saveData))
                    {
                        return false;
                    }
                }
                else
                {

                    //アップロードしたファイルの履歴を削除する
                    if (!delete(downloadUrl))
                    {
                        return false;
                    }
                    if (!upload(saveData))
                    {
                        return false;
                    }
                }
            }
            finally
            {
                DirFileUtil.DeleteDirectory(dir);
            }
            // onComplete runs only when every step succeeded; each earlier false return skips it.
            onComplete();
            return true;
        }

        /// <summary>
        /// 受信時の処理
        /// </summary>
        /// <exception cref="System.Exception">失敗時</exception>
        /// <returns>成否</returns>
        private bool executeReceive()
        {
            string[] urls;
            object data;
            string downloadUrl;

            // Receive stops after onRead: nothing is saved or uploaded, so onRead is where the
            // subclass consumes the data.
            if (!read(out data, out urls, out downloadUrl))
            {
                return false;
            }

            //event処理実行
            if (!onRead(ref data, urls))
            {
                return false;
            }

            onComplete();
            return true;
        }

        /// <summary>
        /// フォルダ複数時の処理
        /// </summary>
        /// <exception cref="System.Exception">失敗時</exception>
        /// <returns>成否</returns>
        public bool merge()
        {
            // dir is declared outside the try so the finally can remove the folder created by save
            // even when a later step throws.
            string dir = null;
            try
            {
                string[] urls;
                object data;
                List<string> downloadUrlList;

                if (!mergeRead(out data, out urls, out downloadUrlList))
                {
                    return false;
                }
                // mergeRead returns true without downloading when one or no URL matches, and merge
                // then has nothing to replace.
                if (downloadUrlList.Count <= 1)
                {//バージョンの違うフォルダがない場合
                    return true;
                }

                string saveData = null;
                // data stays null when fewer than two files survived the key, decrypt and XML
                // checks, so nothing is saved or uploaded and merge still returns true. Example:
                // of three matches, two fail the key check; mergeRead deletes those two and the
                // remaining file is left as it is.
                if (data != null)
                {
                    if (!save(data, out saveData, out dir))
                    {
                        return false;
                    }
                }

                if (saveData != null)
                {
                    // Delete results are ignored here; only the upload result decides the outcome.
                    foreach (string url in downloadUrlList)
                    {
                        delete(url);
                    }
                    if (!upload(saveData))
                    {
                        return false;
                    }
                }

            }
            catch (Exception e)
            {
                onError(e);
                return false;
            }
            finally
            {
                if (dir != null)
                {
                    DirFileUtil.DeleteDirectory(dir);
                }
            }
            return true;
        }

        /// <summary>
        /// データ読込
        /// </summary>
        /// <param name="result">データ</param>
        /// <param name="urls">URL群</param>
        /// <param name="downloadUrl">読み込んだURl</param>
        /// <returns></returns>
        private bool read(out object result, out string[] urls, out string downloadUrl)
        {
            // The out values are cleared first so every early return leaves them null.
            result = null;
            downloadUrl = null;

            if (!getUrl(out urls))
            {
                return false;
            }

            // Only the first URL matching the pattern is used; other matches are ignored here and
            // handled by merge().
            string url = getTargetUrl(urls, getTargetFileNamePattern());
            string downloadedFile = null;

            string folder = GetTempFolderDownload();
            // Path.GetFileName drops any directory part of the target name. The decrypted copy is
            // written into the same throwaway folder as the download, so the finally removes both.
            string decryptedFile = Path.Combine(folder, Path.GetFileName(getTargetFileName() + "decrypt"));

            // With no matching URL nothing is downloaded; downloadedFile stays null and the branch
            // below returns a new default instance.
            if (!string.IsNullOrEmpty(url))
            {
                if (!download(url, folder, out downloadedFile))
                {
                    return false;
                }

                downloadUrl = url;
            }

            try
            {
                if (string.IsNullOrEmpty(downloadedFile))
                {
                    result = Activator.CreateInstance(getDataType());
                    return true;
                }
                else
                {
                    // A file whose name key differs from its content hash is deleted on the unit
                    // and replaced by a default instance. read still succeeds, so send can upload
                    // a fresh file. If that delete fails, read fails.
                    if (!isValidKey(downloadedFile))
                    {
                        if (!delete(url))
                        {
                            return false;
                        }

                        downloadUrl = null;
                        result = Activator.CreateInstance(getDataType());
                        return true;
                    }
                    try
                    {
                        // A decrypt failure is handled the same way as a key mismatch.
                        if (!XORCrypt.XORDecrypt(downloadedFile, decryptedFile))
                        {
                            if (!delete(url))
                            {
                                return false;
                            }

                            downloadUrl = null;
                            result = Activator.CreateInstance(getDataType());
                        }
                        else
                        {
                            System.IO.Stream stream = System.IO.File.Open(decryptedFile, System.IO.FileMode.Open, System.IO.FileAccess.Read);

                            XmlSerializer serializer = new XmlSerializer(getDataType());

                            result = serializer.Deserialize(stream);
                            stream.Close();
                        }
                        return true;
                    }
                    catch (Exception e)
                    {
                        // File and deserialization errors are reported and then handled like an
                        // invalid file.
                        onError(e);
                        // In this catch block, downloadUrl is cleared after the delete, so
                        // executeSend won't try to delete it a second time.
                        if (!delete(url))
                        {
                            return false;
                        }
                        downloadUrl = null;
                        result = Activator.CreateInstance(getDataType());
                        return true;
                    }
                }
            }
            finally
            {
                // The download folder is removed on every exit, including the early returns above;
                // a failure to remove it is only reported.
                try
                {
                    DirFileUtil.DeleteDirectory(folder);
                }
                catch (Exception e)
                {
                    onError(e);
                }
            }
        }

        /// <summary>
        /// データ読込
        /// </summary>
        /// <param name="result">データ</param>
        /// <param name="urls">URL群</param>
        /// <param name="downloadUrlList">読み込んだURl郡</param>
        /// <returns></returns>
        private bool mergeRead(out object result, out string[] urls, out List<string> downloadUrlList)
        {
            result = null;
            downloadUrlList = null;

            if (!getUrl(out urls))
            {
                return false;
            }

            // Unlike read, every matching URL is collected, and each one gets its own download
            // folder in the loop below.
            downloadUrlList = getTargetUrlList(urls, getTargetFileNamePattern());
            if (downloadUrlList.Count <= 1)
            {//バージョンの違うフォルダがない場合
                return true;
            }

            List<object> datalist = new List<object>();
            foreach (string url in downloadUrlList)
            {
                string downloadedFile = null;
                string folder = GetTempFolderDownload();
                string decryptedFile = Path.Combine(folder, Path.GetFileName(getTargetFileName() + "decrypt"));

                // One failed download aborts the whole merge with false. A bad key or a failed
                // decrypt only deletes that file and moves on.
                if (!download(url, folder, out downloadedFile))
                {
                    return false;
                }

                try
                {
                    // The continue statements below still run the finally, so each download folder
                    // is removed.
                    if (!isValidKey(downloadedFile))
                    {
                        delete(url);
                        continue;
                    }
                    try
                    {
                        if (!XORCrypt.XORDecrypt(downloadedFile, decryptedFile))
                        {
                            delete(url);
                            continue;
                        }

                        Stream stream = File.Open(decryptedFile, FileMode.Open, FileAccess.Read);

                        XmlSerializer serializer = new XmlSerializer(getDataType());

                        object data = serializer.Deserialize(stream);
                        stream.Close();
                        datalist.Add(data);
                        continue;

                    }
                    catch (Exception e)
                    {

                        delete(url);
                        onError(e);
                        continue;
                    }
                }
                finally
                {
                    try
                    {
                        DirFileUtil.DeleteDirectory(folder);
                    }
                    catch (Exception e)
                    {
                        onError(e);
                    }
                }
            }

            // merge is asked to combine only when at least two files were readable. With one or
            // none, result stays null and the caller skips saving.
            if (datalist.Count >= 2)
            {
                result = merge(datalist, urls);
            }
            return true;
        }

        /// <summary>
        /// データ保存
        /// </summary>
        /// <param name="data">データ</param>
        /// <param name="resultFile">暗号化したファイル</param>
        /// <param name="dir">保存した先フォルダ</param>
        /// <returns>成否</returns>
        private bool save(object data, out string resultFile, out string dir)
        {
            bool result = true;

            // Each save gets a new GUID folder; resultFile points inside it, so the caller deletes
            // the folder after uploading.
            dir = GetTempFolderUpload();

            string saveData = System.IO.Path.Combine(dir, @"plain.TXT");
            string encryptData = System.IO.Path.Combine(dir, @"encrypt.TXT");
            resultFile = null;

            try
            {
                // The plain file is created with an access rule giving the World SID (Everyone)
                // full control.
                System.Security.AccessControl.FileSecurity fs = new System.Security.AccessControl.FileSecurity();
                //フルコントロールを許可
                System.Security.AccessControl.FileSystemAccessRule acRule = new System.Security.AccessControl.FileSystemAccessRule(new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.WorldSid, null), System.Security.AccessControl.FileSystemRights.FullControl, System.Security.AccessControl.AccessControlType.Allow);
                //アクセス規則の追加
                fs.AddAccessRule(acRule);

                // Serializes with the runtime type of data into plain.TXT, using a 10 KB buffer.
                using (System.IO.Stream stream = File.Create(saveData, 10 * 1024, FileOptions.Asynchronous,fs))
                {
                    XmlSerializer serializer = new XmlSerializer(data.GetType());
                    serializer.Serialize(stream, data);
                }

                if (!XORCrypt.XOREncrypt(saveData, encryptData))
                {
                    result = false;
                    return result;
                }

                // The lowercase hex hash of the encrypted bytes becomes the name suffix, e.g.
                // target A gives A_<32 hex digits>.TXT. isValidKey later recomputes the hash and
                // compares it with the text after the last underscore.
                string resultKey = getHashKey(encryptData);
                resultFile = System.IO.Path.Combine(dir, getTargetFileName() + "_" + resultKey + @".TXT");
                string oldFilePath;
                if (!DirFileUtil.RenameFile(encryptData, resultFile, out oldFilePath))
                {
                    result = false;
                    return result;
                }

            }
            catch (Exception e)
            {
                // Errors are reported and rethrown, so execute or merge turn them into false.
                onError(e);
                result = false;
                throw e;
            }
            finally
            {
                // The plain and intermediate files are always removed. The named result file is
                // removed only when a step failed, so on success it is the only file left in dir.
                if (System.IO.File.Exists(saveData))
                {
                    System.IO.File.Delete(saveData);
                }
                if (System.IO.File.Exists(encryptData))
                {
                    System.IO.File.Delete(encryptData);
                }
                if (!result && System.IO.File.Exists(resultFile))
                {
                    System.IO.File.Delete(resultFile);
                }
                if (System.IO.File.Exists(Path.GetDirectoryName(encryptData)))
                {
                    System.IO.File.Delete(Path.GetDirectoryName(encryptData));
                }
            }


            return true;

        }

        /// <summary>
        /// ダウンロード
        /// </summary>
        /// <param name="url">URL</param>
        /// <param name="tmpdir">保存フォルダ</param>
        /// <param name="path">保存先のパス</param>
        /// <returns>成否</returns>
        protected bool download(string url, string tmpdir, out string path)
        {
            // A null or empty URL counts as success with path null, which read treats as no file.
            path = null;

            if (string.IsNullOrEmpty(url))
            {
                return true;
            }
            // The same prefixed string names both the source on the unit and the local path.
            // Example: url x.TXT with folder F gives the local path F\firm-download/x.TXT.
            url = "firm-download/" + url;
            object dthread = null;
            // StartFECPImporting hands back a DownloadThread as an object. Joining its
            // ThreadObject blocks this caller until it ends, so the download is synchronous.
            if (vpuControl.GetFileOperationInterface().StartFECPImporting(url, tmpdir, out dthread) != ResultCode.Success)
            {
                return false;
            }

            ((DownloadThread)dthread).ThreadObject.Join();
            if (((DownloadThread)dthread).DownloadResult != ResultCode.Success)
            {
                return false;
            }

            path = System.IO.Path.Combine(tmpdir, url);
            return true;
        }

        /// <summary>
        /// VPUへデータをアップロードする
        /// </summary>
        /// <param name="path">ローカルのパス</param>
        /// <returns>成否</returns>
        protected bool upload(string path)
        {
            // The file keeps its local name on the unit, appended to the upload URL. onUpload
            // receives that full URL and the outcome.
            string url = vpuControl.GetFECPUploadUrl();
            url = url + "/" + Path.GetFileName(path);

            bool result = vpuControl.GetConfigInterface().SendFileToVpu(path, url) == ResultCode.Success;
            onUpload(url, result);
            return result;
        }

        /// <summary>
        /// 指定したURLのファイル削除処理
        /// </summary>
        /// <param name="url">URL</param>
        /// <returns>成否</returns>
        protected bool delete(string url)
        {
            // Deletes are addressed under firm-upload/ while downloads use firm-download/ with the
            // same name. onDelete is told the prefixed path.
            url = "firm-upload/" + url;

            bool result = vpuControl.GetFileOperationInterface().FsDelete(url) == ResultCode.Success;
            onDelete(url, result);
            return result;
        }

        /// <summary>
        /// URL取得
        /// </summary>
        /// <param name="urls">URL群退避箱</param>
        /// <returns>成否</returns>
        protected bool getUrl(out string[] urls)
        {
            if (vpuControl.GetFECPFirmUrlList(out urls) != ResultCode.Success)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// URLから new_RECORDINC_xxx_IPC.TXTをピックアップする
        /// </summary>
        /// <param name="urls">URL群</param>
        /// <param name="filenamePattern">取得したいファイル名パターン</param>
        /// <returns>URL</returns>
        private string getTargetUrl(string[] urls, string filenamePattern)
        {
            string target = null;
            foreach (string url in urls)
            {
                // IsMatch finds the pattern anywhere in the URL unless the pattern is anchored,
                // ignoring case. The result is null when nothing matches.
                if (Regex.IsMatch(url, filenamePattern, RegexOptions.IgnoreCase))
                {
                    target = url;
                    break;
                }
            }
            return target;
        }

        /// <summary>
        /// URLから new_RECORDINC_xxx_IPC.TXTをすべて取得する
        /// </summary>
        /// <param name="urls">URL群</param>
        /// <param name="filenamePattern">取得したいファイル名パターン</param>
        /// <returns>URL</returns>
        private List<string> getTargetUrlList(string[] urls, string filenamePattern)
        {
            List<string> list = new List<string>();
            foreach (string url in urls)
            {
                if (Regex.IsMatch(url, filenamePattern, RegexOptions.IgnoreCase))
                {
                    list.Add(url);
                }
            }
            return list;
        }

        /// <summary>
        /// キー算出
        /// </summary>
        /// <param name="path">キー目的のファイルパス</param>
        /// <returns>キー値</returns>
        protected string calcHash(string path)
        {
            // Returns the CRC32 as eight uppercase hex digits, e.g. 0x811DD44E becomes 811DD44E.
            uint arrayHash = Lorvolin.PRIVATRA.ICV.Utility.CRC32.Compute(System.IO.File.ReadAllBytes(path));
            string key = string.Format("{0:X8}", arrayHash);

            return key;
        }

        /// <summary>
        /// MD5ハッシュ値を取得する
        /// </summary>
        /// <param name="path">対象ファイルパス</param>
        /// <returns>キー値</returns>
        private string getHashKey(string path)
        {
            string result = null;
            FileStream stream = null;
            try
            {
                // Each hash byte becomes two lowercase hex digits. isValidKey compares ignoring
                // case, so the case of the key in the name does not matter.
                stream = System.IO.File.Open(path, System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite);
                Byte[] HashKey = new ICVMD5().ComputeHash(stream);
                System.Text.StringBuilder sb = new System.Text.StringBuilder();

                for (int i = 0; i < HashKey.Length; i++)
                {
                    sb.Append(HashKey[i].ToString("x2"));
                }
                result = sb.ToString();
                return result;

            }
            catch (Exception e)
            {
                // Any error is reported and gives null, which isValidKey treats as invalid.
                onError(e);
                result = null;
                return result;
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                    stream.Dispose();
                    stream = null;
                }
            }
        }

        /// <summary>
        /// ファイル名のキーとファイルのハッシュ値が一致するか検証する
        /// </summary>
        /// <param name="filePath">対象ファイルパス</param>
        /// <returns>一致すればtrue</returns>
        private bool isValidKey(string filePath)
        {
            try
            {
                string key = getHashKey(filePath);
                if (string.IsNullOrEmpty(key)) return false;

                // The name key is the text after the last underscore of the file name without
                // extension, e.g. A_B_9f3c.TXT gives 9f3c.
                string fileHashKey = getFileHashKey(filePath);

                return key.Equals(fileHashKey, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception e)
            {
                onError(e);
                return false;
            }
        }

        private string getFileHashKey(string path)
        {
            string filenameNecessaryPart;
            string retkey = null;
            bool HashKeyOK = false;

            //new_RECORDINC_ReportForm_811DD44E.TXT -> 811DD44Eの箇所を抜き取る

            try
            {
                string Filename = System.IO.Path.GetFileNameWithoutExtension(path);

                // Each underscore restarts collection, so only the text after the last underscore
                // remains. A name with no underscore, or one ending in an underscore, gives null.
                for (int i = 0; i < Filename.Length; i++)
                {
                    filenameNecessaryPart = Filename.Substring(i, 1);

                    if ("_" == filenameNecessaryPart)
                    {
                        HashKeyOK = true;
                        retkey = null;
                        continue;
                    }
                    if (HashKeyOK)
                    {
                        retkey = retkey + filenameNecessaryPart;
                    }
                }
            }
            catch (Exception e)
            {
                onError(e);
                retkey = null;
            }
            return retkey;
        }

        /// <summary>
        /// ダウンロード用キャッシュフォルダ作成処理
        /// </summary>
        protected string GetTempFolderDownload()
        {
            // A new GUID folder per call keeps repeated or parallel reads from sharing files;
            // callers delete it when done.
            string GUID = Guid.NewGuid().ToString();

            string Temp = Path.Combine(tempDL, GUID);

            Directory.CreateDirectory(Temp);

            return Temp;
        }

        /// <summary>
        /// アップロード用キャッシュフォルダ作成処理
        /// </summary>
        protected string GetTempFolderUpload()
        {
            // Same scheme as GetTempFolderDownload, under the upload root used by save.
            string GUID = Guid.NewGuid().ToString();

            string Temp = Path.Combine(tempUL, GUID);

            Directory.CreateDirectory(Temp);

            return Temp;
        }
    }
}
