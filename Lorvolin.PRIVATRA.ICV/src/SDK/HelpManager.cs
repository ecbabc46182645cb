/*
 * Opens a topic in a PDF help file using the viewer registered for .pdf on this machine.
 * LoadSettingXML reads a settings XML beside the executable, optionally with a culture prefix, and
 * fills the help file path and a key-to-named-destination table. AddContent and SetHelpFilePath
 * can fill the same state directly. Show finds the viewer executable in the registry and picks a
 * DDE service name from its major file version. It then starts the viewer and retries a DDE
 * connection that sends DocOpen and then DocGoToNameDest. Show returns false until a help path and
 * a matching key have been set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using Microsoft.Win32;
using System.Reflection;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// HelpManager class
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "-constants")]
    public class HelpManager : IDisposable
    {
        #region Member valiables

        /// <summary>
        /// Acrobat/Reader起動後の待機時間（ミリ秒）
        /// </summary>
        public const int WAIT_Millisseconds = 30000;

        /// <summary>
        /// Help file path
        /// </summary>
        private string helpPath;

        /// <summary>
        /// XML file path
        /// </summary>
        private string xmlPath;

        /// <summary>
        /// Content List
        /// </summary>
        private Hashtable contentsTable;

        #endregion

        #region Private Function

        /// <summary>
        /// 関連付けされているAcrobat/Readerのパスを返す
        /// </summary>
        /// <returns></returns>
        private string GetAcrobatPath()
        {
            // The first block returns from inside on success; otherwise control falls through to
            // the second lookup, which reuses this variable.
            string resultPath = "";
            try
            {
                // First source is the per-user .pdf handler choice; a missing key or ProgId throws
                // into the empty catch so the class-wide association is tried next.
                using (RegistryKey regUserChoice = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Explorer\FileExts\.pdf\UserChoice"))
                {
                    if (regUserChoice == null)
                        throw new Exception();

                    string fileType = (string)regUserChoice.GetValue("ProgId");
                    if (fileType == null)
                        throw new Exception();

                    regUserChoice.Close();

                    using (RegistryKey regApp = Registry.ClassesRoot.OpenSubKey(fileType + @"\shell\" + "Open" + @"\command"))
                    {
                        if (regApp == null)
                            throw new Exception();

                        resultPath = (string)regApp.GetValue("");
                        resultPath = resultPath.Trim();
                        // Quoted command: take the text between the first two quotes, e.g.
                        // "C:\App\viewer.exe" "%1" gives C:\App\viewer.exe. With no quote, start
                        // is -1, the search from 0 finds none and end is -1, so the space branch
                        // runs.
                        int start = resultPath.IndexOf("\"");
                        int end = resultPath.IndexOf("\"", start + 1);
                        if (start + 1 < end)
                        {
                            resultPath = resultPath.Substring(start + 1, end - (start + 1));
                        }
                        else
                        {
                            // Unquoted command: take the text before the first space, e.g.
                            // C:\App\viewer.exe %1 gives C:\App\viewer.exe; with no space,
                            // Substring gets -1 and throws, which ends this attempt in the catch.
                            int space = resultPath.IndexOf(" ");
                            resultPath = resultPath.Substring(0, space);
                        }
                        regApp.Close();

                        return resultPath;
                    }
                }
            }
            catch
            { }

            try
            {
                // Second source is the default value of HKCR\.pdf, a file type whose open command
                // is parsed the same way; "" is returned when either key is absent.
                using (RegistryKey regFile = Registry.ClassesRoot.OpenSubKey(@".pdf"))
                {
                    if (regFile == null)
                    {
                        return "";
                    }

                    string fileType = (string)regFile.GetValue("");
                    regFile.Close();

                    // Registry key names are case-insensitive, so "open" here matches the same
                    // verb key as "Open" above.
                    using (RegistryKey regApp = Registry.ClassesRoot.OpenSubKey(fileType + @"\shell\" + "open" + @"\command"))
                    {
                        if (regApp == null)
                        {
                            return "";
                        }

                        resultPath = (string)regApp.GetValue("");
                        resultPath = resultPath.Trim();
                        int start = resultPath.IndexOf("\"");
                        int end = resultPath.IndexOf("\"", start + 1);

                        if (start + 1 < end)
                        {
                            resultPath = resultPath.Substring(start + 1, end - (start + 1));
                        }
                        else
                        {
                            int space = resultPath.IndexOf(" ");
                            resultPath = resultPath.Substring(0, space);
                        }

                        regApp.Close();
                    }
                }
            }
            catch
            { }
            // Reached after the second block parses, or after it throws; in that case resultPath
            // keeps whatever was assigned before the throw.
            return resultPath;

        }

        /// <summary>
        /// 指定されたファイルパスからバージョンを取得する
        /// </summary>
        /// <param name="acrobatFilePath"></param>
        /// <returns></returns>
        private int GetAcrobatVersion(string acrobatFilePath)
        {
            // Stays 0 when the file is missing or unreadable; Show treats anything below 8 as
            // unsupported.
            int version = 0;

            try
            {
                version = FileVersionInfo.GetVersionInfo(acrobatFilePath).FileMajorPart;
            }
            catch
            { }
            return version;
        }
        #endregion

        #region Public Function

        /// <summary>
        /// Default constructor
        /// </summary>
        public HelpManager()
        {
            try
            {
                // helpPath starts empty so Show returns false until it is set; xmlPath stays null
                // until LoadSettingXML finds a file.
                this.helpPath = "";
                this.contentsTable = new Hashtable();
            }
            catch
            { }
        }

        /// <summary>
        /// Help file path
        /// </summary>
        public string HelpFilePath
        {
            get
            {
                return this.helpPath;
            }
        }

        /// <summary>
        /// XML file path
        /// </summary>
        public string XMLFilePath
        {
            get
            {
                return this.xmlPath;
            }
        }

        /// <summary>
        /// Help file path setter
        /// </summary>
        /// <param name="path">Help file path</param>
        /// <returns></returns>
        public bool SetHelpFilePath(string path)
        {
            // The return value carries no status; callers should not test it.
            this.helpPath = path;
            return false;
        }

        /// <summary>
        /// 設定XMLを読み込む
        /// </summary>
        /// <param name="settingXMLName">設定XML名(FullPathでもOK)</param>
        /// <param name="CultureName">読み込みファイル作成のCultureName</param>
        public bool LoadSettingXML(string settingXMLName, string CultureName)
        {
            Stream xmlStream = null;
            bool result = false;

            try
            {
                // Stream型の変数を定義する
                string currentFilePath = Path.GetDirectoryName(Application.ExecutablePath);
                // Culture file name is CultureName + "-" + settingXMLName, e.g. "ja-JP" and
                // "Help.xml" give "ja-JP-Help.xml" in the executable's folder; the plain name is
                // used when that file is missing.
                string xmlFileName = string.Empty;
                // CultureNameがある場合、対応する言語ファイルの読み込み
                // CultureNameがない場合、デフォルトの読み込み
                if (!string.IsNullOrEmpty(CultureName))
                {
                    xmlFileName = CultureName + "-" + settingXMLName;
                    if (!File.Exists(Path.Combine(currentFilePath, xmlFileName)))
                    {
                        xmlFileName = settingXMLName;
                    }
                }
                else
                {
                    xmlFileName = settingXMLName;
                }

                // Path.Combine returns a rooted second argument unchanged, so a full path in
                // settingXMLName is used as is.
                string xmlFilePath = Path.Combine(currentFilePath, xmlFileName);

                if (!File.Exists(xmlFilePath))
                    return false;

                // Set before deserializing, so XMLFilePath names the file even when parsing then
                // fails.
                this.xmlPath = xmlFilePath;

                //インスタンスを作成する(FileStreamを開く)
                xmlStream = File.Open(xmlFilePath, FileMode.Open, FileAccess.Read);

                // XML Deserializeインスタンスを作成
                XmlSerializer serializer = new XmlSerializer(typeof(HelpInformation));

                // Malformed XML throws here, and the catch leaves result false with no pages
                // added.
                HelpInformation info = serializer.Deserialize(xmlStream) as HelpInformation;

                // PDF設定
                if (!string.IsNullOrEmpty(info.PDFFileName))
                {
                    // The PDF name is resolved against the executable's folder; an empty name
                    // keeps any earlier help path.
                    this.SetHelpFilePath(Path.Combine(currentFilePath, info.PDFFileName));
                }

                // ページ設定
                if (info.PageList != null)
                {
                    foreach (var page in info.PageList)
                    {
                        // Duplicate keys make AddContent return -1 without throwing, so the first
                        // entry for a key wins and loading goes on.
                        this.AddContent(page.Key, page.Page);
                    }
                }

                // True means the file parsed, even with no pages or no PDF name.
                result = true;
            }
            catch (Exception)
            {
            }
            finally
            {
                // ストリームを閉じる
                if (xmlStream != null)
                {
                    try
                    {
                        xmlStream.Close();
                    }
                    catch
                    {
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Add a content
        /// </summary>
        /// <param name="key">Content key</param>
        /// <param name="content">Content contents</param>
        /// <returns>Number of contents</returns>
        public int AddContent(string key, string content)
        {
            try
            {
                // Hashtable.Add throws on a duplicate or null key; both cases return -1 and leave
                // the table unchanged.
                this.contentsTable.Add(key, content);
                return this.contentsTable.Count;
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// Check a help content exists
        /// </summary>
        /// <returns>false:No additional info. true:There is additional info.</returns>
        public bool IsExist(string key)
        {
            try
            {
                // The Hashtable indexer yields null for a missing key, so missing and empty values
                // both give false; a null key throws and also gives false.
                if (string.IsNullOrEmpty((string)this.contentsTable[key]))
                {
                    return false;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Show
        /// </summary>
        /// <param name="key">Help content key</param>
        public bool Show(string key)
        {
            try
            {
                // The registry is read on every call, so a changed association is picked up
                // without restarting.
                string acrobatPath = GetAcrobatPath();
                string content = (string)this.contentsTable[key];

                if (string.IsNullOrEmpty(key) ||
                    string.IsNullOrEmpty(content) ||
                    string.IsNullOrEmpty(acrobatPath) ||
                    string.IsNullOrEmpty(this.helpPath))
                {
                    return false;
                }

                int version = GetAcrobatVersion(acrobatPath);

                string appName = "";

                // The major version picks the DDE service name: 8 or 9 give "AcroView"; 10 and up
                // give A or R plus the version, e.g. 11 with a path containing Acrobat.exe gives
                // "AcroViewA11". Below 8, including 0 from an unreadable file, throws and Show
                // returns false.
                if ((version == 8) || (version == 9))
                {
                    appName = "AcroView";
                }
                else if (version >= 10)
                {
                    if (acrobatPath.Contains("Acrobat.exe"))
                    {
                        appName = string.Format("AcroViewA{0}", version);
                    }
                    else
                    {
                        appName = string.Format("AcroViewR{0}", version);
                    }
                }
                else
                {
                    // 8未満は考慮対象外
                    throw new Exception();
                }

                //Acrobat/Reader起動
                Process app = new Process();
                app.StartInfo.FileName = acrobatPath;
                // The viewer starts with no arguments; the document is opened over DDE afterwards.
                app.Start();

                // Waits up to WAIT_Millisseconds for the viewer's message loop; on timeout Show
                // returns false without retrying.
                if (!app.WaitForInputIdle(WAIT_Millisseconds))
                {
                    return false;
                }

                bool result = false;
                int timeout = 0;
                // Each pass uses a fresh DdeClient that is disposed, which disconnects and
                // uninitializes, before the next attempt; if the viewer has exited, the loop ends
                // with result true.
                while (true)
                {
                    if (app.HasExited)
                    {
                        result = true;
                        break;
                    }

                    using (var dde = new DdeClient())
                    {
                        try
                        {
                            // Only Connect throws on failure; Initialize and the one-argument
                            // Execute report failure without throwing, so only a failed connection
                            // leads to a retry.
                            dde.Initialize(Ddeml.APPCMD_CLIENTONLY);
                            dde.Connect(appName, "Control");
                            // DocOpen comes first so that DocGoToNameDest finds the named
                            // destination, the table value for key, in the opened help file.
                            dde.Execute("[DocOpen(\"" + this.helpPath + "\")]");
                            dde.Execute("[DocGoToNameDest(\"" + this.helpPath + "\",\"" + content + "\")]");
                            result = true;
                            break;
                        }
                        catch
                        {
                            // The check runs before the sleep: failures at counts 0 to 59 sleep
                            // 500 ms, and the failure at count 60 stops, giving 61 attempts and
                            // about 30 seconds of waiting.
                            if (timeout >= 60)
                            {
                                result = false;
                                break;
                            }
                            // 再実行まで画面待機
                            this.doEvents();
                            System.Threading.Thread.Sleep(500);
                        }
                    }

                    timeout++;
                }
                return result;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (this.contentsTable != null)
                {
                    // Only empties the table; the instance stays usable and can be refilled with
                    // AddContent.
                    this.contentsTable.Clear();
                }
            }
            catch
            { }
        }

        /// <summary>
        /// DoEventsを切り出す（モック化対応）
        /// </summary>
        protected virtual void doEvents()
        {
            Application.DoEvents();
        }

        /// <summary>
        /// XmlSerializer maps these public fields to elements of the same name: PDFFileName, and
        /// PageList containing HelpIndex elements.
        /// </summary>
        public class HelpInformation
        {
            public string PDFFileName = string.Empty;
            public List<HelpIndex> PageList = new List<HelpIndex>();
        }

        /// <summary>
        /// Key is the name passed to Show and IsExist; Page is the named destination inside the
        /// PDF.
        /// </summary>
        public class HelpIndex
        {
            public string Key = string.Empty;
            public string Page = string.Empty;
        }
        #endregion
    }
}
