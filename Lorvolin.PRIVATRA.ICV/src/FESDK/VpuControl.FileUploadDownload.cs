/*
 * Handles file transfers and five-field settings for a VPU through the inCarVideoX object. Field
 * attributes and defaults come from 5Fields.txt in the config directory and are written back to
 * it; display names come from the newest *.fld file there. Uploads start with UpStart and then
 * wait on upEventQueue. Downloads either run a DownloadThread, read one byte range directly, or go
 * through Open, Read and Close steps. In the stepwise path, each Read starts an asynchronous write
 * and blocks until the static callback finds its waiting item by call key and wakes it. CheckCard
 * judges from the card info whether recordable, writable media is present.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.SDK;
using System.ServiceModel;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// VPUコントロールクラス
    /// VPUに関する操作を委譲する
    /// </summary>
    public partial class VpuControl : VpuControlBase
    {
        /// <summary>
        /// Static, so one status object is shared by every VpuControl instance.
        /// </summary>
        public static VPUStatus vpuStatus = new VPUStatus();

        #region ■通知イベント引数を保管するプール


        private class NotifyEventArgsPoolItem
        {
            public string _actXKey;
            public NotifyEventArgs _args;

            public NotifyEventArgsPoolItem(string actXKey, NotifyEventArgs args)
            {
                _actXKey = actXKey;
                _args = args;
            }
        }
        #endregion

        #region ■5Fields

        /// <summary>
        /// 5Fields情報のリストを返す(VPU本体から取得)
        /// </summary>
        /// <param name="atrib">フィールド属性配列を返す箱</param>
        /// <param name="fdef">フィールドデフォルト値配列を返す箱</param>
        /// <returns>成否</returns>
        public override bool GetFiveFiledValue(out string[] atrib, out string[] fdef)
        {
            // Callers get these defaults, always with false, when the file is missing. When
            // parsing stops early they get partly filled arrays, also with false.
            atrib = new string[5] { "Not Specified", "Not Specified", "Not Specified", "Not Specified", "Not Specified" };
            fdef = new string[5] { "", "", "", "", "" };

            string file = null;
            string settingValue;

            int fieldIndex = 0;
            bool chg5Fields = false;
            bool isAttribute = true;

            file = Path.Combine(config.GetConfigDirectory(), "5Fields.txt");

            if (!File.Exists(file))
            {
                return false;
            }

            try
            {
                using (StreamReader sr = File.OpenText(file))
                {
                    String line;
                    String expectedKey;

                    while ((line = sr.ReadLine()) != null)
                    {
                        // Blank lines and lines starting with # are skipped anywhere in the file.
                        if (line.Length == 0 || line[0] == '#') continue;

                        // Nothing is parsed until a line equal to Change5Fields=ON appears,
                        // compared as a whole line ignoring case. Without that line the method
                        // returns false with the defaults.
                        if (!chg5Fields)
                        {
                            expectedKey = "Change5Fields=ON";

                            if (string.Compare(expectedKey, line, true) == 0)
                            {
                                chg5Fields = true;
                            }

                            continue;
                        }

                        if (chg5Fields)
                        {
                            // Parsing is a strict sequence: FIELD_STR plus N plus .Attribute, then
                            // the same with .Default, for N from 1 to 5. Any other line, including
                            // Name lines and entries out of order, is ignored until the expected
                            // key shows up.
                            if (isAttribute)
                            {
                                expectedKey = FIELD_STR + (fieldIndex + 1) + ".Attribute";

                                if (line.StartsWith(expectedKey, StringComparison.OrdinalIgnoreCase))
                                {
                                    int posn;

                                    posn = line.IndexOf('=');

                                    // A matching key with no = is logged, and the same key is
                                    // still awaited.
                                    if (posn < 0)
                                    {
                                        ICVApplication.AppLogger.Error(line);
                                    }
                                    else
                                    {
                                        settingValue = line.Substring(posn + 1);
                                        atrib[fieldIndex] = ChangeVpuString(settingValue);

                                        isAttribute = false;
                                    }
                                }
                            }
                            else
                            {
                                expectedKey = FIELD_STR + (fieldIndex + 1) + ".Default";

                                if (line.StartsWith(expectedKey, StringComparison.OrdinalIgnoreCase))
                                {
                                    int posn;

                                    posn = line.IndexOf('=');

                                    if (posn < 0)
                                    {
                                        ICVApplication.AppLogger.Error(line);
                                    }
                                    else
                                    {
                                        settingValue = line.Substring(posn + 1);

                                        // Defaults are cut to the first 50 characters before
                                        // characters the VPU rejects are removed, so the stored
                                        // value can be shorter than 50. Example: a 60-character
                                        // value keeps characters 0 to 49.
                                        if (string.IsNullOrEmpty(settingValue))
                                        {
                                            settingValue = "";
                                        }
                                        else if (50 < settingValue.Length)
                                        {
                                            settingValue = settingValue.Substring(0, 50);
                                        }

                                        settingValue = UtilFunc.RemoveIncorrectCharacterForVpu(settingValue);
                                        fdef[fieldIndex] = settingValue;


                                        isAttribute = true;
                                        fieldIndex++;
                                        // The loop ends right after the fifth Default line,
                                        // leaving fieldIndex at 5.
                                        if (fieldIndex >= atrib.Length) break;
                                    }
                                }
                            }
                        }
                    }

                    // Only a file with all five pairs counts as a change; fewer completed pairs
                    // make the result false.
                    if (atrib.Length != fieldIndex)
                    {
                        chg5Fields = false;
                    }
                }
            }
            catch (Exception e)
            {
                // Read errors are logged and also give false.
                ICVApplication.AppLogger.Error(e.Message);
                chg5Fields = false;
            }
            return chg5Fields;
        }

        /// <summary>
        /// 5フィールドの表示用名取得
        /// BESから配信された最新の項目名ファイル(*.fld)があればその名前、なければ既定名
        /// </summary>
        /// <param name="fiveField"></param>
        /// <returns></returns>
        public override ResultCode GetFiveFieldName(out string[] fiveField)
        {
            // These names are returned when no .fld file exists.
            fiveField = new string[] { "Agency", "Unit", "Shift", "Area", "Vehicle ID" };

            FileInfo newest = null;
            foreach (string file in Directory.GetFiles(config.GetConfigDirectory(), "*.fld"))
            {
                FileInfo info = new FileInfo(file);
                // The newest file by UTC write time wins; on equal times the first one listed is
                // kept.
                if (newest == null || newest.LastWriteTimeUtc < info.LastWriteTimeUtc)
                {
                    newest = info;
                }
            }
            if (newest == null)
            {
                return ResultCode.Success;
            }

            string[] names;
            // If the chosen file cannot be read, the default names remain and the error code is
            // returned.
            ResultCode ret = GetFiveFieldName(newest.FullName, out names);
            if (ResultCode.Success == ret)
            {
                fiveField = names;
            }
            return ret;
        }

        /// <summary>
        /// 項目名ファイル("FieldN=名前"の行)から5フィールドの名前を読む
        /// </summary>
        /// <param name="srcFilePath">項目名ファイル</param>
        /// <param name="fiveField">項目名(読めなかった項目は空文字列)</param>
        /// <returns></returns>
        public override ResultCode GetFiveFieldName(string srcFilePath, out string[] fiveField)
        {
            // Fields with no matching line stay empty strings.
            fiveField = new string[] { "", "", "", "", "" };
            try
            {
                foreach (string line in File.ReadAllLines(srcFilePath, System.Text.Encoding.UTF8))
                {
                    int pos = line.IndexOf('=');
                    int no;
                    // A line counts only when it starts with Field (case-sensitive), has a whole
                    // number between Field and =, and that number is 1 to 5. Example: Field3=Shift
                    // sets index 2, while Field6=X, Field=X and FieldA=X are skipped. A later line
                    // with the same number overwrites an earlier one.
                    if (pos > 5 && line.StartsWith("Field") && int.TryParse(line.Substring(5, pos - 5), out no) && 1 <= no && no <= 5)
                    {
                        fiveField[no - 1] = line.Substring(pos + 1);
                    }
                }
                return ResultCode.Success;
            }
            catch (Exception e)
            {
                ICVApplication.AppLogger.Error(srcFilePath, e);
                return ResultCode.FileError;
            }
        }

        /// <summary>
        /// 5Fields情報1行分を作成しファイルに記述する
        /// </summary>
        /// <param name="info">Officer情報</param>
        /// <param name="fatr">フィールド属性配列</param>
        /// <param name="fdef">フィールドデフォルト値配列</param>
        /// <returns>成否</returns>
        public override ResultCode CreateFiveFieldTextFile(OfficerInfo info, string[] fatr, string[] fdef)
        {
            // Overwrites 5Fields.txt with Change5Fields=Off. GetFiveFiledValue therefore reports
            // no change until the line is edited to ON.
            string file = Path.Combine(config.GetConfigDirectory(), "5Fields.txt");
            try
            {
                // The file is created with an access rule giving the World SID (Everyone) full
                // control.
                System.Security.AccessControl.FileSecurity fs = new System.Security.AccessControl.FileSecurity();
                //フルコントロールを許可
                System.Security.AccessControl.FileSystemAccessRule result = new System.Security.AccessControl.FileSystemAccessRule(new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.WorldSid, null), System.Security.AccessControl.FileSystemRights.FullControl, System.Security.AccessControl.AccessControlType.Allow);
                //アクセス規則の追加
                fs.AddAccessRule(result);

                using (StreamWriter sr = new StreamWriter(File.Create(file, 4096, FileOptions.Asynchronous, fs)))
                {
                    sr.WriteLine("# To change the attribute of 5 fields, set the \"Change5Fields\" to ON");
                    sr.WriteLine("Change5Fields=Off");
                    sr.WriteLine("");

                    // One block is written per entry of fatr, so fdef and the names from info must
                    // cover as many indexes; otherwise the indexing throws and FileError is
                    // returned. Each block holds Name, Attribute and Default lines in the order
                    // GetFiveFiledValue reads them.
                    for (int i = 0; i < fatr.Length; i++)
                    {
                        sr.WriteLine("Field{0}.Name={1}", i + 1, info.GetFieldName(i));
                        sr.WriteLine("Field{0}.Attribute={1}", (i + 1), fatr[i]);
                        sr.WriteLine("Field{0}.Default={1}", (i + 1), fdef[i]);
                        sr.WriteLine("");
                    }

                    sr.Close();
                }

                return ResultCode.Success;
            }
            catch (Exception e)
            {
                ICVApplication.AppLogger.Error(file, e);
                return ResultCode.FileError;
            }
        }

        /// <summary>
        /// VPU設定5Fields属性を文字置き換えする
        /// </summary>
        /// <param name="atr">フィールド属性</param>
        /// <returns>VPU側規定文字列に置き換えられたフィールド属性</returns>
        public override string ChangeVpuString(string atr)
        {
            // Input is upper-cased first, so the matches below ignore case. Example: mandatory
            // returns MANDATORY, VALIDATE returns VALIDATED or UNSPECIFIED depending on
            // IsVpuFiveFields, and any unknown word returns UNSPECIFIED.
            atr = atr.ToUpper();

            if (String.Compare(atr, "VALIDATE", false) == 0)
            {
                if (IsVpuFiveFields())
                {
                    atr = "VALIDATED";
                }
                else
                {
                    atr = "UNSPECIFIED";
                }
            }
            else if (String.Compare(atr, "MANDATORY", false) == 0
                     || String.Compare(atr, "PROTECTED", false) == 0
                     || String.Compare(atr, "VALIDATED", false) == 0
                     || String.Compare(atr, "INVISIBLE", false) == 0)
            {
            }
            else
            {
                atr = "UNSPECIFIED";
            }

            return atr;
        }
        #endregion

        #region ■ファイルアップロード


        /// <summary>
        /// VPUへデータをアップロードする
        /// </summary>
        /// <param name="local">ローカルのパス</param>
        /// <param name="url">送信先URL</param>
        /// <returns>成否</returns>
        public override ResultCode UploadFile(string local, string url)
        {
            string fileName = null;
            try
            {
                // A path that makes GetFileName throw is treated like an empty file name.
                fileName = Path.GetFileName(local);
            }
            catch
            {
                fileName = null;
            }

            if (string.IsNullOrEmpty(fileName))
            {
                ICVApplication.AppLogger.Error(ResultCode.FailedTransmitFileToVpu.ToString());

                return ResultCode.FailedTransmitFileToVpu;
            }

            if (string.IsNullOrEmpty(url))
            {
                url = GetImportUrl();
                if (string.IsNullOrEmpty(url))
                {
                    ICVApplication.AppLogger.Error(ResultCode.FailedTransmitFileToVpu.ToString());

                    return ResultCode.FailedTransmitFileToVpu;
                }

                url = url + "/" + fileName;
            }

            if (!inCarVideoX.UpStart(actXKey, 0, url, local, 1))
            {
                ICVApplication.AppLogger.Error(ResultCode.FailedTransmitFileToVpu.ToString());

                return ResultCode.FailedTransmitFileToVpu;
            }

            int start = Environment.TickCount;
            // Polls upEventQueue and calls Application.DoEvents so the UI thread keeps processing
            // messages. It leaves only when a dequeued value is 0; nonzero values are discarded
            // and waiting continues. If inCarVideoX becomes null meanwhile, Success is returned.
            while (true)
            {
                if (inCarVideoX == null) return ResultCode.Success;
                lock (upEventQueue)
                {
                    if (upEventQueue.Count > 0 && upEventQueue.Dequeue() == 0)
                    {
                        break;
                    }
                }

                Application.DoEvents();
            }

            return ResultCode.Success;
        }


        #endregion

        #region ■ファイルダウンロード


        /// <summary>
        /// Vpuからデータをダウンロードする
        /// </summary>
        /// <param name="url">取得先URL</param>
        /// <param name="local">ローカルのパス</param>
        /// <returns>成否</returns>
        public override ResultCode DownloadFile(string url, string local)
        {
            return DownloadFile(url, local, false);
        }

        /// <summary>
        /// Vpuからデータをダウンロードする
        /// </summary>
        /// <param name="url">URL(ファイルパス付き)</param>
        /// <param name="local">local保存先パス</param>
        /// <param name="isPreventEvents">true=DownloadExecutorEvent.Downloaded,DownloadExecutorEvent.TransferCompleted,DownloadExecutorEvent.DownloadingChangedを呼ばない（false=通常と同じ挙動ならfalse）</param>
        /// <returns></returns>
        public override ResultCode DownloadFile(string url, string local, bool isPreventEvents)
        {
            // Runs a one-file DownloadThread whose Start gives the result. isPreventEvents is
            // passed inverted to Dispose.
            DownloadThread pth = new DownloadThread(this, inCarVideoX, actXKey, null);
            ResultCode rt = pth.Start(new string[] { url }, new string[] { local });
            pth.Dispose(isPreventEvents ? false : true);
            pth = null;
            return rt;
        }


        /// <summary>
        /// Opens the file on the unit, seeks to offset in bytes and reads count bytes in one call.
        /// It returns null when open or seek fails, and the finally closes any opened handle.
        /// </summary>
        public override byte[] DownloadFile(string source, long offset, int count)
        {
            int fid = -1;
            try
            {
                string convertedSource = ConvertInternalPathToInCarVideoXPath(source, false);
                fid = inCarVideoX.FsOpen(actXKey, convertedSource, 5/*read(0x0001) & binary(0x0004)*/, "UTF-8");
                if (fid == -1)
                {
                    ICVApplication.AppLogger.Error(convertedSource);
                    return null;
                }

                if (!inCarVideoX.FsSeekD(actXKey, fid, offset, 0/*ワイド文字モードOFF(シーク位置はバイト長で計算する)*/))
                {
                    ICVApplication.AppLogger.Error(convertedSource);
                    return null;

                }

                return inCarVideoX.FsRead(actXKey, fid, count);
            }
            finally
            {
                if (fid != -1)
                {
                    inCarVideoX.FsClose(actXKey, fid);
                }
            }
        }

        /// <summary>
        /// Prepares a stepwise download: it puts the source size into length, opens the source for
        /// reading and opens destination for writing. The returned handle is passed to
        /// DownloadFile_Read and DownloadFile_Close.
        /// </summary>
        public override int DownloadFile_Open(string source, string destination, out long length)
        {
            int fid = -1;
            length = 0;
            try
            {
                string convertedSource = ConvertInternalPathToInCarVideoXPath(source, false);
                if (string.IsNullOrEmpty(convertedSource))
                {
                    ICVApplication.AppLogger.Error(convertedSource);
                    return -1;
                }

                length = (long)inCarVideoX.FsGetSizeD(actXKey, convertedSource);
                if (length < 0)
                {
                    ICVApplication.AppLogger.Error(convertedSource);
                    return -1;
                }

                fid = inCarVideoX.FsOpen(actXKey, convertedSource, 5/*read(0x0001) & binary(0x0004)*/, "UTF-8");
                // An open failure is only logged; fid stays -1, which DownloadFile_Read treats as
                // nothing to read.
                if (fid == -1)
                {
                    ICVApplication.AppLogger.Error(convertedSource);
                }

                long HddFreeSpace = 0;
                // If the destination cannot be opened, both handles go through DownloadFile_Close
                // and -1 is returned.
                if (inCarVideoX.FsWriteOpen(actXKey, destination, out HddFreeSpace) != ResultCode.Success)
                {
                    ICVApplication.AppLogger.Error(convertedSource);
                    DownloadFile_Close(fid, destination);
                    return -1;
                }
            }
            catch { }

            return fid;
        }

        public override bool DownloadFile_Read(int fid, int count, string destination, out int readLen)
        {
            readLen = 0;
            // A -1 handle reports success with readLen 0.
            if (fid == -1) return true;

            string callKey = "";
            {
                // The key combines the time to the millisecond, the handle and the thread id, so
                // each pending read has its own entry in the shared table.
                callKey = String.Format("DVD{0}_FID{1}_TID{2}",
                    DateTime.Now.ToString("yyyyMMddHHmmssfff"),
                    fid,
                    System.Threading.Thread.CurrentThread.ManagedThreadId);
            }

            try
            {
                DownloadFileReadASyncItem item = new DownloadFileReadASyncItem(callKey, actXKey, destination, fid, count);
                // The item is registered before FsWriteASync starts, so a callback arriving at
                // once still finds it.
                lock (_lockObj_DownloadFileReadASyncList)
                {
                    _lockObj_DownloadFileReadASyncList.Add(callKey, item);
                }

                inCarVideoX.FsWriteASync(actXKey, destination, fid, count, callKey);

                ResultCode result = ResultCode.Success;
                // Monitor.Wait has no timeout; a result that arrives before the wait has set done.
                lock (item)
                {
                    while (!item.done) System.Threading.Monitor.Wait(item);
                    // readLen and result come from the callback. Only the two Importing error
                    // codes give false; other result codes still return true.
                    readLen = item.dataLen;
                    result = item.result;
                }
                if (result == ResultCode.ConnectionErrorInImporting || result == ResultCode.FileWriteErrorInImporting)
                {
                    return false;
                }
            }
            finally
            {
                // The entry is removed on every exit so the table does not keep finished reads.
                lock (_lockObj_DownloadFileReadASyncList)
                {
                    _lockObj_DownloadFileReadASyncList.Remove(callKey);
                }
            }
            return true;
        }

        /// <summary>
        /// Serves both as the table of pending reads keyed by call key and as the lock guarding
        /// that table.
        /// </summary>
        private static Dictionary<string, DownloadFileReadASyncItem> _lockObj_DownloadFileReadASyncList = new Dictionary<string, DownloadFileReadASyncItem>();
        /// <summary>
        /// Callback for a finished asynchronous write: it looks up the item by callKey under the
        /// table lock, records the length and result, sets done and wakes the waiting reader. An
        /// unknown callKey makes the indexer throw KeyNotFoundException.
        /// </summary>
        public static void inCarVideoX_FsWriteASyncResult(string actXKey, string path, int fid, int dwSize, int dataLen, ResultCode result, string callKey)
        {
            lock (_lockObj_DownloadFileReadASyncList)
            {
                DownloadFileReadASyncItem item = _lockObj_DownloadFileReadASyncList[callKey];
                // Locks are taken table first, then item. DownloadFile_Read never holds both at
                // once, so the two paths cannot deadlock.
                lock (item)
                {
                    item.dataLen = dataLen;
                    item.result = result;
                    item.done = true;
                    System.Threading.Monitor.Pulse(item);
                }
            }
        }

        /// <summary>
        /// One pending read: its inputs are fixed at construction, while result, dataLen and done
        /// are written by the callback under the item's lock.
        /// </summary>
        private class DownloadFileReadASyncItem
        {
            public string callKey { get; private set; }
            public string actXKey { get; private set; }
            public string path { get; private set; }
            public int fid { get; private set; }
            public int dwSize { get; private set; }
            public ResultCode result { get; set; }
            public int dataLen { get; set; }
            public bool done { get; set; }

            public DownloadFileReadASyncItem(string callKey, string actXKey, string path, int fid, int dwSize)
            {
                this.callKey = callKey;
                this.actXKey = actXKey;
                this.path = path;
                this.fid = fid;
                this.dwSize = dwSize;
                this.result = ResultCode.Success;
                this.dataLen = 0;
            }
        }


        private delegate void ASyncMethodDelegate();

        private delegate void ReceiveNotifyDelegate(params string[] param);

        public override void DownloadFile_Close(int fid, string destination)
        {
            // Each handle is closed only when present and close errors are ignored, so callers may
            // pass -1 or an empty destination.
            if (fid != -1)
            {
                try
                {
                    inCarVideoX.FsClose(actXKey, fid);
                }
                catch { }
            }

            if (!string.IsNullOrEmpty(destination))
            {
                try
                {
                    inCarVideoX.FsWriteClose(actXKey, destination);
                }
                catch { }
            }
        }

        /// <summary>
        /// <para>VPUのExportパスを取得する</para>
        /// <para>アクセスURLを返す</para>
        /// <para> - IPアドレスが無い場合 空文字を返す</para>
        /// </summary>
        /// <returns>VPUのExportパス</returns>
        public override string GetExportUrl()
        {
            // Export and import URLs use port 81 on the unit's IP. With no IP an empty string is
            // returned so callers can detect it.
            if (string.IsNullOrEmpty(this.IPAddress)) return "";
            return "http://" + this.IPAddress + ":" + 81 + "/export";
        }

        /// <summary>
        /// VPUのImportパスを取得する
        /// </summary>
        /// <returns>VPUのImportパス</returns>
        public override string GetImportUrl()
        {
            if (string.IsNullOrEmpty(this.IPAddress)) return "";
            return "http://" + this.IPAddress + ":" + 81 + "/import";
        }

        public override string GetFECPUploadUrl()
        {
            if (string.IsNullOrEmpty(this.IPAddress)) return "";
            // The firmware upload URL uses the default HTTP port and slot0; callers add a slash
            // and the file name.
            return "http://" + this.IPAddress + "/firm-upload/slot0";
        }

        #endregion

        #region ■メディア


        /// <summary>
        /// VPUのカードの状態をチェックする
        /// </summary>
        /// <returns>成否</returns>
        public override ResultCode CheckCard()
        {
            CardInfo info;
            ResultCode result = GetCardInfo(out info);
            // Card info errors are logged and returned unchanged.
            if (result != ResultCode.Success)
            {
                ICVApplication.AppLogger.Error(result.ToString());
                return result;
            }

            // On units at 4.2.7 or later (VpuType tells no firmware below VPU4.0, so every VPU4.0
            // or later unit), an empty recording list is reported before any card is checked.
            if (info.EntryNumber == 0 && vpuVersion >= VpuType.Ver40)
            {
                return ResultCode.VideoNotFound;
            }

            // Only present cards are checked, using the background-recording arrays when
            // isVpuBackgroundRec is set and the normal ones otherwise. The first present card
            // without write access returns MediaWriteProtect even if a later card is writable.
            // Example: cards [0,1] with read-write [0,0] give MediaWriteProtect, and cards [0,0]
            // give MediaNotFound.
            bool isMedia = false;

            for (int i = 0; i < info.MaxCard; i++)
            {
                if (isVpuBackgroundRec)
                {
                    if (info.CardBG[i] == 0)
                    {
                        continue;
                    }
                    if (info.ReadWriteBG[i] == 0)
                    {
                        return ResultCode.MediaWriteProtect;
                    }
                }
                else
                {
                    if (info.Card[i] == 0)
                    {
                        continue;
                    }

                    if (info.ReadWrite[i] == 0)
                    {
                        return ResultCode.MediaWriteProtect;
                    }
                }

                isMedia = true;
            }


            if(!isMedia){ return ResultCode.MediaNotFound;}


            return ResultCode.Success;
        }
        #endregion
    }
}
