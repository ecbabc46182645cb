/*
 * Saves and loads a per-ID search history as an XML file in the Lorvolin\ICV\ICV_BEC subfolder of
 * the common application data folder. Write and Load build the same path from the ID after
 * FileNameProhibitionCheck strips characters that file names cannot contain, so a history written
 * under one ID is read back under the same ID. Errors in either method go to
 * BECErrorCTRL.ShowError and are not thrown to the caller.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// レコーダ側語句検索の履歴情報の保存・読込
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
    public class BECHistorySerializer
    {
        /// <summary>
        /// The nine characters removed from IDs; the backslash and the double quote are written
        /// escaped.
        /// </summary>
        private const string FileNameProhibition = "\\/:*?\"<>|";

        /// <summary>
        /// ICV_BEC以下に検索履歴(XML)を保存する
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="history"></param>
        public void Write(string ID, SearchHistory history)
        {
            FileStream sw = null;

            try
            {
                // The file name is the cleaned ID followed directly by "his.xml", so ID "ab:c"
                // gives "abchis.xml", and IDs that differ only in removed characters share one
                // file.
                string path = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Lorvolin\ICV\ICV_BEC"), FileNameProhibitionCheck(ID) + @"his.xml");

                if (!File.Exists(path))
                {
                    File.Delete(path);
                }

                // The access rule grants the Everyone (world) SID full control over the new file.
                System.Security.AccessControl.FileSecurity sec = new System.Security.AccessControl.FileSecurity();
                System.Security.AccessControl.FileSystemAccessRule rule
                    = new System.Security.AccessControl.FileSystemAccessRule(
                        new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.WorldSid, null),
                        System.Security.AccessControl.FileSystemRights.FullControl, System.Security.AccessControl.AccessControlType.Allow);
                sec.AddAccessRule(rule);

                // File.Create overwrites any existing file and uses a 10240-byte buffer. It throws
                // if the ICV_BEC folder does not exist, and the catch below handles that.
                sw = File.Create(path, 1024 * 10, FileOptions.Asynchronous, sec); //10K

                XmlSerializer serializer = new XmlSerializer(typeof(SearchHistory));
                serializer.Serialize(sw, history);
            }
            catch (Exception ex)
            {
                // The exception is shown, not rethrown, so the caller is not told when the history
                // was left unsaved.
                Lorvolin.PRIVATRA.ICV.BEC.BECErrorCTRL.ShowError(ex, "ErrMsg.Application.History");
            }
            finally
            {
                if (sw != null)
                {
                    try
                    {
                        // Errors from closing are swallowed so that cleanup cannot replace the
                        // outcome of the try block.
                        sw.Close();
                        sw.Dispose();
                    }
                    catch
                    {
                    }
                    sw = null;
                }
            }
        }

        /// <summary>
        /// ICV_BEC以下に保存された検索履歴(XML)を読み込む
        /// </summary>
        /// <param name="ID"></param>
        public SearchHistory Load(string ID)
        {
            // This empty history is returned when the file is absent, so the caller gets an empty
            // result instead of null in that case.
            SearchHistory info = new SearchHistory();

            FileStream sr = null;
            try
            {
                string path = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Lorvolin\ICV\ICV_BEC"), FileNameProhibitionCheck(ID) + @"his.xml");

                if (File.Exists(path))
                {
                    sr = File.Open(path, FileMode.Open, FileAccess.Read);

                    XmlSerializer serializer = new XmlSerializer(typeof(SearchHistory));
                    // If deserialization throws, this assignment is skipped and info keeps the
                    // empty default.
                    info = serializer.Deserialize(sr) as SearchHistory;
                }
            }
            catch (Exception ex)
            {
                Lorvolin.PRIVATRA.ICV.BEC.BECErrorCTRL.ShowError(ex, "ErrMsg.Application.History");
            }
            finally
            {
                if (sr != null)
                {
                    try
                    {
                        sr.Close();
                        sr.Dispose();
                    }
                    catch
                    {
                    }
                    sr = null;
                }
            }

            return info;
        }

        /// <summary>ID（ファイル名）に不正な文字が含まれている場合は除去する。</summary>
        /// <param name="orgString">string 入力文字列</param>
        /// <returns>string 置換後文字列</returns>
        protected string FileNameProhibitionCheck(string orgString)
        {
            // A null input makes Replace throw inside the loop, and the try blocks in Write and
            // Load catch it.
            string rtnString = orgString;

            // ファイル名使用不可文字が入力されているか
            for (int i = 0; i < FileNameProhibition.Length; i++)
            {
                // Each prohibited character is removed, not substituted, so "a/b?c" becomes "abc".
                // An ID made only of prohibited characters becomes empty, which gives the file
                // name "his.xml".
                rtnString = rtnString.Replace(FileNameProhibition[i].ToString(), "");
            }
            return rtnString;
        }
    }
}
