using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Data.Sql;
using System.Data.SqlClient;

using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.COMMON;
using System.Diagnostics;
using Lorvolin.PRIVATRA.ICV.NETWORK;


namespace Lorvolin.PRIVATRA.ICV.BES.Utility
{
    #region BESUtil
    /// <summary>
    ///
    /// </summary>
    internal partial class BesUtil
    {
        #region データ取得用[netapi32]
        /// <summary>
        /// サーバー上の共有フォルダ情報の取得
        /// </summary>
        /// <param name="machineName"></param>
        /// <param name="list"></param>
        /// <param name="err"></param>
        /// <returns></returns>
        private static bool GetShareFolder(
            string machineName,
            ref List<SrvDriveElement> list,
            string account,
            string password,
            out DBErrorInfo err)
        {
            err = new DBErrorInfo();
            machineName = string.IsNullOrEmpty(machineName) ? null : machineName.TrimEnd('\\');

            if (string.IsNullOrEmpty(machineName) || (machineName.IndexOf(@"\\") != 0) || machineName.IndexOf(@"\", 2) >= 0)
            {
                err.errID = DBErrorID.InvalidParam;
                return false;
            }

            IntPtr pBuff = IntPtr.Zero;
            try
            {
                // ドメインログイン
                if (BesUtil.LoginDrive(machineName, account, password, true, true) == BesErrorID.ErrorPathInvalidAccount)
                {
                    err.errID = DBErrorID.PathInvalidAccount;
                    return false;
                }

                int entriesread;
                int totalentries;
                int resume = 0;

                Type SHARE_INFO_1Type = typeof(SHARE_INFO_1);

                // 上記で取得したドメイン情報に対し、遠隔の共有フォルダ情報を取得する
                if (NetShareEnum(machineName, 1, out pBuff, -1, out entriesread, out totalentries, ref resume) == 0)
                {
                    int iStructSize = Marshal.SizeOf(SHARE_INFO_1Type);
                    SrvDriveElement drv = null;

                    // エントリ数Loop
                    for (int i = 0; i < totalentries; ++i)
                    {
                        SHARE_INFO_1 s = (SHARE_INFO_1)Marshal.PtrToStructure(new IntPtr(pBuff.ToInt64() + ((long)i * iStructSize)), SHARE_INFO_1Type);

                        if (s.shi1_type != 0)
                        {
                            continue;
                        }

                        drv = new SrvDriveElement();

                        // 構造体格納
                        drv.name = Marshal.PtrToStringUni(s.shi1_netname);
                        list.Add(drv);

                        try
                        {
                            // サーバ上での共有フォルダ情報 文字列作成
                            string strPath_S = string.Format(@"{0}\{1}", machineName, drv.name);
                            var attr = new DirectoryInfo(strPath_S).Attributes;
                            drv.fileAttr = attr;
                        }
                        catch
                        {
                            // 現状ではキーオンリーで返す仕様を尊守するが・・・？（共有情報のときはそれも可）
                            // e.g. TEST$
                        }
                    }
                }
                else
                {
                    err.errID = DBErrorID.PathInvalidAccount;
                    return false;
                }
            }
            catch
            {
                err.errID = DBErrorID.InvalidRequest;
                return false;
            }
            finally
            {
                if (pBuff != IntPtr.Zero)
                {
                    NetApiBufferFree(pBuff);
                }
            }
            return true;
        }
        #endregion
        #endregion

        private static bool SearchServerFolderInfo(
            ref List<SrvDriveElement> list,
            string startPath,
            List<string> ignFolder,
            int? hierarchy,
            string account,
            string password,
            out DBErrorInfo err)
        {
            return SearchServerFolderInfo(ref list, startPath, ignFolder, hierarchy, account, password, out err, false);
        }

        /// <summary>
        /// 詳細なサーバ情報の取得（再帰的処理）
        /// </summary>
        /// <param name="list"></param>
        /// <param name="startPath"></param>
        /// <param name="ignFolder"></param>
        /// <param name="hierarchy"></param>
        /// <param name="err"></param>
        /// <returns></returns>
        private static bool SearchServerFolderInfo(
            ref List<SrvDriveElement> list,
            string startPath,
            List<string> ignFolder,
            int? hierarchy,
            string account,
            string password,
            out DBErrorInfo err,
            bool noPassClear
            )
        {
            err = new DBErrorInfo();
            SrvDriveElement child = null;

            if (string.Compare(Path.GetPathRoot(startPath), startPath, true) != 0)
            {
                // ドライブルートのみの場合は、切り落とさないように
                startPath = startPath.TrimEnd('\\');
            }

            if (list == null)
            {
                list = new List<SrvDriveElement>();
            }
            if (string.IsNullOrEmpty(startPath))
            {
                err.errID = DBErrorID.InvalidParam;
                return false;
            }

            BesErrorID loginResult = BesUtil.LoginDrive(startPath, account, password, true, !noPassClear);
            if (loginResult == BesErrorID.ErrorPathInvalidAccount)
            {
                // 検索開始パス上にここに記載されているフォルダが含まれる場合、その旨
                child = new SrvDriveElement();

                // パスの最後の文字列を検索
                int lastLocation = startPath.LastIndexOf('\\');
                if (lastLocation >= 0)
                {
                    child.name = startPath.Substring(lastLocation);
                }
                else
                {
                    child.name = startPath;
                }
                child.certification = true;

                list.Add(child);

                err.errID = DBErrorID.PathInvalidAccount;
                return false;
            }
            if (loginResult == BesErrorID.ErrorPathNoExists)
            {
                err.errID = DBErrorID.InvalidFilePath;
                return false;
            }

            DirectoryInfo dir;
            // サーバー上でのフォルダ情報 文字列作成
            try
            {
                dir = new DirectoryInfo(startPath);
                bool IsValid = false;

                // 検索開始先指定パスがディレクトリだと見なせなければ処理を抜ける
                if ((dir.Attributes & FileAttributes.Directory) == 0)
                {
                    return false;
                }

                foreach (DirectoryInfo d in dir.GetDirectories())
                {
                    if ((d.Attributes & FileAttributes.Directory) != 0)
                    {
                        IsValid = true;
                        if (IsValid)
                        {
                            child = new SrvDriveElement();
                            child.name		= d.Name;
                            child.fileAttr	= d.Attributes;
                            // A folder whose access control cannot be read is left out, as one that
                            // cannot be searched is, and the search goes on with the next folder.
                            try
                            {
                                DirectorySecurity sec = d.GetAccessControl();
                                child.daclProtected = sec.AreAccessRulesProtected;
                                child.saclProtected = sec.AreAuditRulesProtected;

                                IsValid = true;
                            }
                            catch
                            {
                                IsValid = false;
                            }
                            if (IsValid && (!hierarchy.HasValue || hierarchy > 0))
                            {
                                // 下位階層の情報を取得する
                                child.child = new List<SrvDriveElement>();

                                IsValid = SearchServerFolderInfo(ref child.child,
                                    d.FullName, ignFolder, (!hierarchy.HasValue ? (int?)null : hierarchy - 1), account, password, out err);
                            }

                            if (IsValid)
                            {
                                list.Add(child);
                            }
                        }
                        if (!string.IsNullOrEmpty(d.FullName) && !IsValid && ignFolder != null && !ignFolder.Contains(d.FullName))
                        {
                            ignFolder.Add(d.FullName);
                        }
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        #region サーバーIPの問い合わせ
        public static void GetIgnoreFolder(out List<string> ignFolder)
        {
            DriveSearchParam d = new DriveSearchParam();

            ignFolder = new List<string>();
            ignFolder.Add(Environment.GetFolderPath(Environment.SpecialFolder.System));
            ignFolder.Add(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
            ignFolder.Add(Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles));
            ignFolder.Add(Environment.GetFolderPath(Environment.SpecialFolder.Cookies));
            ignFolder.Add(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
            ignFolder.Add(Environment.GetFolderPath(Environment.SpecialFolder.Favorites));
            ignFolder.Add(Environment.GetFolderPath(Environment.SpecialFolder.History));
            ignFolder.Add(Environment.GetFolderPath(Environment.SpecialFolder.InternetCache));
            ignFolder.Add(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles));
            ignFolder.Add(Environment.GetFolderPath(Environment.SpecialFolder.Templates));
            ignFolder.Add(Environment.GetFolderPath(Environment.SpecialFolder.Startup));
            ignFolder.Add(Environment.GetFolderPath(Environment.SpecialFolder.Recent));
            ignFolder.Add(Environment.GetFolderPath(Environment.SpecialFolder.StartMenu));
            ignFolder.Add(Environment.GetFolderPath(Environment.SpecialFolder.Programs));
            ignFolder.Add(Environment.GetFolderPath(Environment.SpecialFolder.SendTo));
            ignFolder.Add(Environment.GetEnvironmentVariable("windir"));
        }

        /// <summary>
        /// データベースサーバー一覧取得
        /// </summary>
        /// <param name="serverList"></param>
        /// <returns>true:正常取得された／false:取得に失敗</returns>
        public static bool GetDataBaseServer(out List<string> serverList)
        {
            serverList = new List<string>();
            DataTable table = SqlDataSourceEnumerator.Instance.GetDataSources();
            string instanceName = string.Empty;

            for (int nCnt = 0; nCnt < table.Rows.Count; nCnt++)
            {
                // Sql情報取得
                DataRow row1 = table.Rows[nCnt];
                string serverName = string.Empty;
                for (int nCntCol1 = 0; nCntCol1 < table.Columns.Count; nCntCol1++)
                {
                    string value = row1[table.Columns[nCntCol1]].ToString();
                    if (table.Columns[nCntCol1].Caption == "ServerName" && !string.IsNullOrEmpty(value))
                    {
                        serverName = value;
                    }
                    if (table.Columns[nCntCol1].Caption == "InstanceName" && !string.IsNullOrEmpty(serverName))
                    {
                        if (!string.IsNullOrEmpty(value))
                        {
                            serverName = serverName + @"\" + value;
                        }

                        serverList.Add(serverName);
                    }
                }
            }

            return true;
        }
        #endregion

        /// <summary>
        /// 設定値書込み
        /// </summary>
        /// <param name="key"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        public static BesErrorID WriteConfig(string key, string value)
        {
            XmlDocument doc				= new XmlDocument();
            XmlNode parentNode			= null;
            XmlNode childNode			= null;
            XmlAttribute attr			= null;
            bool ChangeKeyOK  			= false;
            ISetManager isetReconnect	= null;
            IUserManager iuser			= null;
            
            bool ReLogin = false;

            try
            {
                doc.Load(GetConfigFileName());

                parentNode = doc["configuration"]["appSettings"];

                foreach (XmlNode keyNode in parentNode.ChildNodes)
                {
                    if (string.Compare(keyNode.Attributes.GetNamedItem("key").Value, key) == 0)
                    {
                        keyNode.Attributes.GetNamedItem("value").Value = value;
                        ChangeKeyOK = true;
                        break;
                    }
                }

                // APPSETTINGS内にKEYが存在していなかった場合は、追記する
                if (!ChangeKeyOK)
                {
                    // add element
                    childNode = doc.CreateNode(parentNode.NodeType, "add", parentNode.NamespaceURI);
                    // 共通属性設定
                    attr = doc.CreateAttribute("key");
                    attr.Value = key;
                    childNode.Attributes.Append(attr);

                    attr = doc.CreateAttribute("value");
                    attr.Value = value;
                    childNode.Attributes.Append(attr);

                    parentNode.AppendChild(childNode);
                }

                doc.Save(GetConfigFileName());

                // オブジェクト再接続要求
                if (key == "ServerConnectDBName" && !string.IsNullOrEmpty(value))
                {
                    // ユーザ名とパスワードはインスタンスごと変更不可のため更新を行わない
                    isetReconnect = Base.CreateBaseInstance.CreateSetManager();

                    SqlConnectionStringBuilder b = new SqlConnectionStringBuilder(value);
                    b.UserID = StringConvert.DecodingString(b.UserID, BesEnviroment.PassKey);
                    b.Password = StringConvert.DecodingString(b.Password, BesEnviroment.PassKey);
                    isetReconnect.OnlyHost = b.ConnectionString;

                    isetReconnect.Dispose();
                    isetReconnect = null;

                    ReLogin = true;
                }
                else if (key == "SID")
                {
                    // SIDを更新
                    short sid;
                    if (short.TryParse(value, out sid))
                    {
                        BesEnviroment.SystemID = sid;
                        ReLogin = true;
                    }
                }

                if (ReLogin)
                {
                    // システム側でDBServiceインスタンスキャッシュを行っているので、再接続要求
                    UserLogin ur = new UserLogin();
                    ur.loginName = BesEnviroment.BackWorkerName;
                    ur.passwd = BesEnviroment.BackWorkerPass;
                    ur.admin = false;

                    // BES_SETTINGデータベースへの切り替えのため、ログアウトは現在のサーバーアドレスへ
                    iuser = Base.CreateBaseInstance.CreateUserManager(true);
                    iuser.Logout(null);

                    // ログインはBES_SETTINGデータベースへ
                    ur.version = System.Diagnostics.FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;
                    int loginerr;
                    string message;
                    DBErrorInfo dbInfo;
                    iuser.Login(ur, false, out loginerr, out message, out dbInfo);

                    iuser.Dispose();
                    iuser = null;
                }
            }
            catch (Exception e)
            {
                BesOutputLog.OutputError(e.Message);
                return BesErrorID.ErrorFileWrite;
            }
            finally
            {
                if (isetReconnect != null)
                {
                    isetReconnect.Dispose();
                    isetReconnect = null;
                }
                if (iuser != null)
                {
                    iuser.Dispose();
                    iuser = null;
                }
            }
            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// 設定値書込み
        /// </summary>
        /// <param name="key"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        public static BesErrorID WriteSettingConfig(string section, string key, string value)
        {
            XmlDocument doc = new XmlDocument();
            string filePath = BesUtil.GetBESUploadConfigFileName();

            try
            {
                FileAttributes originalAttribute = File.GetAttributes(filePath);

                // 属性を念のためNormalにしておく
                File.SetAttributes(filePath, FileAttributes.Normal);
                doc.Load(filePath);

                // Setting要素が存在しない時は作成
                var node = doc["configuration"]["applicationSettings"][section];
                if (node == null)
                {
                    XmlNode sectionNode = createSectionNode(doc, section, "");
                    XmlNode settingNode = createSettingNode(doc, key, value, sectionNode.NamespaceURI);
                    doc["configuration"]["applicationSettings"][section].AppendChild(settingNode);
                }
                else
                {
                    XmlNode keyNode = null;
                    if (!changeSettingValue(node.ChildNodes, key, value, out keyNode))
                    {
                        XmlNode newNode = createSettingNode(doc, key, value, node.NamespaceURI);
                        if (keyNode != null)
                        {
                            node.RemoveChild(keyNode);
                        }
                        node.AppendChild(newNode);
                    }
                }
                doc.Save(filePath);
                // 元の属性に戻す
                File.SetAttributes(filePath, originalAttribute);
            }
            catch (Exception e)
            {
                BesOutputLog.OutputError(e.Message);
                return BesErrorID.ErrorFileWrite;
            }

            return BesErrorID.ErrorSuccess;
        }

        private static bool changeSettingValue(XmlNodeList list, string key, string value, out XmlNode settingNode)
        {
            bool changed = false;
            settingNode = null;
            foreach (XmlNode node in list)
            {
                // keyを検索
                if (node.Attributes.GetNamedItem("name").Value == key)
                {
                    // valueを検索
                    foreach (XmlNode childNode in node.ChildNodes)
                    {
                        if (childNode.Name == "value")
                        {
                            childNode.InnerText = value;
                            changed = true;
                            break;
                        }
                    }

                    // valueが見つからなかった場合はキーを戻す
                    if (!changed)
                    {
                        settingNode = node;
                    }
                }
            }

            return changed;
        }

        private static XmlNode createSectionNode(XmlDocument doc, string section, string namespaceUri)
        {
            var appsettings = doc["configuration"]["applicationSettings"];
            XmlNode node = doc.CreateNode(XmlNodeType.Element, section, namespaceUri);

            appsettings.AppendChild(node);

            return appsettings;
        }

        private static XmlNode createSettingNode(XmlDocument doc, string key, string value, string namespaceUri)
        {
            XmlNode node = doc.CreateNode(XmlNodeType.Element, "setting", namespaceUri);
            XmlAttribute attr = doc.CreateAttribute("name");
            attr.Value = key;
            node.Attributes.Append(attr);
            attr = doc.CreateAttribute("serializeAs");
            attr.Value = "String";
            node.Attributes.Append(attr);

            XmlNode vnode = doc.CreateNode(XmlNodeType.Element, "value", namespaceUri);
            vnode.InnerText = value;
            node.AppendChild(vnode);

            return node;
        }

        /// <summary>
        /// 設定値読込み
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string ReadConfig(string key)
        {
            return ReadConfig(key, GetConfigFileName());
        }

        /// <summary>
        /// 設定値読込み
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string ReadConfig(string key, string cfgFile)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(cfgFile);
                foreach (XmlNode child in doc["configuration"]["appSettings"].ChildNodes)
                {
                    if (child.Attributes.GetNamedItem("key").Value == key)
                    {
                        return child.Attributes.GetNamedItem("value").Value;
                    }
                }
            }
            catch
            {
            }

            return string.Empty;
        }

        public static string ReadMP4CSConfig(string section, string key)
        {
            return ReadUploadConfig(GetMP4_SettingConfigFileName(), section, key);
        }

        public static string ReadUploadConfig(string section, string key)
        {
            return ReadUploadConfig(GetBESUploadConfigFileName(), section, key);
        }

        private static string ReadUploadConfig(string folderName, string section, string key)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(folderName);
                foreach (XmlNode child in doc["configuration"]["applicationSettings"][section].ChildNodes)
                {
                    if (child.Attributes.GetNamedItem("name").Value == key)
                    {
                        return child.InnerText;
                    }
                }
            }
            catch
            {
            }

            return string.Empty;
        }

        #region read設定値(全セクション:int)
        /// <summary>
        /// 読み出し:UploadConfigセクションにあるint型の値を読み出し
        /// </summary>
        /// <param name="key"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        public static bool ReadUploadConfigIntValue(string key, out int val)
        {
            const string section = "Lorvolin.PRIVATRA.ICV.BES.ConfigFile.Upload";
            return readUploadConfigIntValue(section, key, out val);
       }

        /// <summary>
        /// 読み出し:SearchConfigセクションにあるint型の値を読み出し
        /// </summary>
        /// <param name="key"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        public static bool ReadSearchConfigIntValue(string key, out int val)
        {
            const string section = "Lorvolin.PRIVATRA.ICV.BES.ConfigFile.Search";
            return readUploadConfigIntValue(section, key, out val);
        }

        /// <summary>
        /// 読み出し:TimeOutConfigセクションにあるint型の値を読み出し
        /// </summary>
        /// <param name="key"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        public static bool ReadTimeoutConfigIntValue(string key, out int val)
        {
            const string section = "Lorvolin.PRIVATRA.ICV.BES.ConfigFile.Timeout";
            return readUploadConfigIntValue(section, key, out val);
        }

        /// <summary>
        /// 読み出し:HttpFileTransferConfigセクションにあるint型の値を読み出し
        /// </summary>
        /// <param name="key"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        public static bool ReadHttpFileTransferConfigIntValue(string key, out int val)
        {
            const string section = "Lorvolin.PRIVATRA.ICV.BES.ConfigFile.HttpFileTransfer";
            return readUploadConfigIntValue(section, key, out val);
        }

        /// <summary>
        /// 読み出し:MaxCountConfigセクションにあるint型の値を読み出し
        /// </summary>
        /// <param name="key"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        public static bool ReadMaxCountConfigIntValue(string key, out int val)
        {
            const string section = "Lorvolin.PRIVATRA.ICV.BES.ConfigFile.MaxCount";
            return readUploadConfigIntValue(section, key, out val);
        }
        
        /// <summary>
        /// 
        /// </summary>
        /// <param name="key"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        public static bool ReadADAutoSyncIntervalConfigIntValue(string key, out int val)
        {
            const string section = "Lorvolin.PRIVATRA.ICV.BES.ConfigFile.Interval";
            return readUploadConfigIntValue(section, key, out val);
        }
        #endregion

        #region read設定値とデフォルト値(ドライブ・ディレクトリ操作設定値: "Drive", Int32)
        //
        //  BESサーバ上ドライブ・ディレクトリ操作設定値 取得メソッド
        //
        /// <summary>
        /// ライブラリ残容量設定値(固定バイト)
        /// </summary>
        /// <returns></returns>
        public static long GetLibraryMarginBytes()
        {
            int libMb = 50;

            if (readDriveConfigIntValue("LibraryMarginMegabytes", out libMb))
            {
                libMb = (5 <= libMb && libMb <= 1024) ? libMb : 50;
            }

            return libMb * 1024L * 1024L;
        }

        /// <summary>
        /// ライブラリ残容量設定値(固定バイト＋パーセンテージ) ※二つの単純な合算
        /// </summary>
        /// <returns></returns>
        public static long GetLibraryMarginBytes(long TotalSize)
        {
            int libMb = 50;
            int libMbLimit = 100;
            long libLimitBytes =0;

            if (readDriveConfigIntValue("LibraryMarginMegabytes", out libMb))
            {
                libMb = (5 <= libMb) ? libMb : 50;
            }
            else
            {
                libMb = 50;
            }

            if (readDriveConfigIntValue("LibraryMarginPercentage", out libMbLimit))
            {
                libMbLimit = (0 <= libMbLimit && 100 >= libMbLimit) ? libMbLimit : 100;
            }
            else
            {
                libMbLimit = 100;
            }

            libLimitBytes = TotalSize * libMbLimit / 100 - (libMb * 1024L * 1024L);

            if (0 >libLimitBytes)
            {
                //決められたマージンバイト計算時に未載処理回避の為オーバーフローしたら、判定不能のサイズにし、登録不確になるように。
                libLimitBytes = TotalSize + 1;
            }
            else
            {
                libLimitBytes = TotalSize - libLimitBytes;
            }
            return libLimitBytes;
        }

        /// <summary>
        /// マージンバイト(固定バイト) ※ダウンロードストール　ロック判定値取得用
        /// </summary>
        /// <returns></returns>
        public static long GetMarginBytes()
        {
            int libMb = 50;

            if (readDriveConfigIntValue("LibraryMarginMegabytes", out libMb))
            {
                libMb = (5 <= libMb) ? libMb : 50;
            }
            else
            {
                libMb = 50;
            }

            return libMb;
        }

        /// <summary>
        /// マージンパーセンテージ ※ダウンロードストール　ロック判定値取得用
        /// </summary>
        /// <returns></returns>
        public static long GetMarginPercentage()
        {
            int libPer = 100;

            if (readDriveConfigIntValue("LibraryMarginPercentage", out libPer))
            {
                libPer = (0 <= libPer && 100 >= libPer) ? libPer : 100;
            }
            else
            {
                libPer = 100;
            }

            return libPer;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public static int GetEventTableUpdateFlg()
        {
            int libMb = 1;

            if (!readConfigStringEvent("EventTableUpdateFlg", out libMb))
            {
                libMb = 1;
            }

            return libMb;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="key"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        private static bool readConfigStringEvent(string key, out int val)
        {
            const string section = "Lorvolin.PRIVATRA.ICV.BES.ConfigFile.TableUpdateFlg";
            return readConfigStringEventValue(section, key, out val);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        private static bool readConfigStringEventValue(string section, string key, out int val)
        {
            val = 1;

            bool libMb;

            if (!Boolean.TryParse(BesUtil.ReadUploadConfig(section, key), out libMb))
            {
                return false;
            }
            if (!libMb)
            {
                val = 0;
            }

            return true;
        }

        /// <summary>
        /// ドライブ操作用設定値読み出し (char型を除く)
        /// </summary>
        /// <param name="key"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        private static bool readDriveConfigIntValue(string key, out int val)
        {
            const string section = "Lorvolin.PRIVATRA.ICV.BES.ConfigFile.Drive";
            return readUploadConfigIntValue(section, key, out val);
        }
        #endregion

        #region read設定値と デフォルト値 (自動取込み設定値: "AutoAddToLib", Int32)
        /// <summary>
        /// AddLibrary自動実行 同時処理数を取得
        /// </summary>
        /// <returns></returns>
        public static int GetAutoAddtoLibThreadCount()
        {
            int threadCount = 1;
            try
            {
                // 取得できなかったらデフォルトの値を返す
                if (!readAutoAddtoLibIntValue("AutoAddToLibThreadCount", out threadCount))
                {
                    threadCount = 1;
                }
                // 範囲外だったらデフォルトの値を返す
                else if (threadCount < 1)
                {
                    threadCount = 1;
                }
                // 範囲外だったらデフォルトの値を返す
                else if (threadCount > 65535)
                {
                    threadCount = 65535;
                }

            }
            catch
            {
                threadCount = 1;
            }

            return threadCount;
        }
        /// <summary>
        /// 自動取込み設定値読み出し
        /// </summary>
        /// <param name="key"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        private static bool readAutoAddtoLibIntValue(string key, out int val)
        {
            const string section = "Lorvolin.PRIVATRA.ICV.BES.ConfigFile.AutoAddToLib";
            return readUploadConfigIntValue(section, key, out val);
        }
        #endregion

        #region read設定値とデフォルト値(Register設定値: "Register", Int32)
        /// <summary>
        /// プロセス起動間隔を取得
        /// </summary>
        /// <returns></returns>
        public static int GetRegisterThreadCount()
        {
            int threadCount = 1;
            try
            {
                // 取得できなかったらデフォルトの値を返す
                if (!readRegisterIntValue("RegisterThreadCount", out threadCount))
                {
                    threadCount = 1;
                }
                // 範囲外だったらデフォルトの値を返す
                else if (threadCount < 1)
                {
                    threadCount = 1;
                }
                // 範囲外だったらデフォルトの値を返す
                else if (threadCount > 65535)
                {
                    threadCount = 65535;
                }
            }
            catch
            {
                threadCount = 1;
            }

            return threadCount;
        }
        /// <summary>
        /// Register設定値読み出し
        /// </summary>
        /// <param name="key"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        private static bool readRegisterIntValue(string key, out int val)
        {
            const string section = "Lorvolin.PRIVATRA.ICV.BES.ConfigFile.Register";
            return readUploadConfigIntValue(section, key, out val);
        }
        #endregion

        #region read設定値とデフォルト値 (取込み時圧縮: "Ingester", Int32)
        /// <summary>
        /// 取込み時の同時圧縮処理数を取得
        /// </summary>
        /// <returns></returns>
        public static int GetIngesterThreadCount()
        {
            int threadCount = 1;
            try
            {
                // 取得できなかったらデフォルトの値を返す
                if (!readIngesterIntValue("IngesterThreadCount", out threadCount))
                {
                    threadCount = 1;
                }
                // 範囲外だったらデフォルトの値を返す
                else if (threadCount < 1)
                {
                    threadCount = 1;
                }
                // 範囲外だったらデフォルトの値を返す
                else if (threadCount > 65535)
                {
                    threadCount = 65535;
                }
            }
            catch
            {
                threadCount = 1;
            }

            return threadCount;
        }
        /// <summary>
        /// ライブラリ登録(自動取込み)設定値読み出し
        /// </summary>
        /// <param name="key"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        private static bool readIngesterIntValue(string key, out int val)
        {
            const string section = "Lorvolin.PRIVATRA.ICV.BES.ConfigFile.Ingester";
            return readUploadConfigIntValue(section, key, out val);
        }
        #endregion

        #region read設定値とデフォルト値 (MP4データ取込み時圧縮: "MP4Ingester", Int32)
        /// <summary>
        /// MP4取込み時の同時圧縮処理数を取得
        /// </summary>
        /// <returns></returns>
        public static int GetMP4IngesterThreadCount()
        {
            int threadCount = 1;
            try
            {
                // 取得できなかったらデフォルトの値を返す
                if (!readMP4IngesterIntValue("MP4IngesterThreadCount", out threadCount))
                {
                    threadCount = 1;
                }
                    // 範囲外だったらデフォルトの値を返す
                else if (threadCount < 1)
                {
                    threadCount = 1;
                }
                // 範囲外だったらデフォルトの値を返す
                else if (threadCount > 65535)
                {
                    threadCount = 65535;
                }
            }
            catch
            {
                threadCount = 1;
            }

            return threadCount;
        }
        /// <summary>
        /// ライブラリ登録(自動取込み)設定値読み出し
        /// </summary>
        /// <param name="key"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        private static bool readMP4IngesterIntValue(string key, out int val)
        {
            const string section = "Lorvolin.PRIVATRA.ICV.BES.ConfigFile.MP4Ingester";
            return readUploadConfigIntValue(section, key, out val);
        }
        #endregion
        #region read設定値とデフォルト値(スナップショット設定値: "SnapshotThread", Int32)
        /// <summary>
        /// スナップショット同時処理数を取得
        /// </summary>
        /// <returns></returns>
        public static int GetSnapshotThreadCount()
        {
            int threadCount = 1;
            try
            {
                // 取得できなかったらデフォルトの値を返す
                if (!readSnapshotThreadIntValue("SnapshotThreadCount", out threadCount))
                {
                    threadCount = 1;
                }
                // 範囲外だったらデフォルトの値を返す
                else if (threadCount < 1)
                {
                    threadCount = 1;
                }
                // 範囲外だったらデフォルトの値を返す
                else if (threadCount > 65535)
                {
                    threadCount = 65535;
                }

            }
            catch
            {
                threadCount = 1;
            }

            return threadCount;
        }
        /// <summary>
        /// スナップショット設定値読み出し
        /// </summary>
        /// <param name="key"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        private static bool readSnapshotThreadIntValue(string key, out int val)
        {
            const string section = "Lorvolin.PRIVATRA.ICV.BES.ConfigFile.SnapshotThread";
            return readUploadConfigIntValue(section, key, out val);
        }
        #endregion
        #region read設定値とデフォルト値(メタデータ作成設定値: "CreateMetaThread", Int32)
        /// <summary>
        /// メタデータ作成同時処理数を取得
        /// </summary>
        /// <returns></returns>
        public static int GetCreateMetaThreadCount()
        {
            int threadCount = 3;
            try
            {
                // 取得できなかったらデフォルトの値を返す
                if (!readCreateMetaThreadIntValue("CreateMetaThreadCount", out threadCount))
                {
                    threadCount = 3;
                }
                // 範囲外だったらデフォルトの値を返す
                else if (threadCount < 1)
                {
                    threadCount = 3;
                }
                // 範囲外だったらデフォルトの値を返す
                else if (threadCount > 65535)
                {
                    threadCount = 65535;
                }

            }
            catch
            {
                threadCount = 3;
            }

            return threadCount;
        }
        /// <summary>
        /// メタデータ作成設定値読み出し
        /// </summary>
        /// <param name="key"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        private static bool readCreateMetaThreadIntValue(string key, out int val)
        {
            const string section = "Lorvolin.PRIVATRA.ICV.BES.ConfigFile.CreateMetaThread";
            return readUploadConfigIntValue(section, key, out val);
        }
        #endregion
        // =====================================

        #region read設定値とデフォルト値(登録例外期間 過去Ex: "ExceptionDaysPastEx", Int32)
        /// <summary>
        /// 例外期間過去を返す
        /// </summary>
        /// <returns></returns>
        public static int GetExceptionDaysPastEx()
        {
#if DEBUG
            int DaysPast = 0;
#else
            int DaysPast = 0;
#endif
            try
            {
                if (!readExceptionDaysPastValue("ExceptionDaysPastEx", out DaysPast))
                {
                    DaysPast = 0;
                }
                else if (DaysPast < 0)
                {
                    DaysPast = 0;
                }
                else if (DaysPast > 65535)
                {
                    DaysPast = 65535;
                }

            }
            catch
            {
                DaysPast = 0;
            }

            return DaysPast;
        }

        #endregion
        #region read設定値とデフォルト値(登録例外期間 過去: "ExceptionDaysPast", Int32)
        /// <summary>
        /// 例外期間過去を返す
        /// </summary>
        /// <returns></returns>
        public static int GetExceptionDaysPast()
        {
            #if DEBUG
            int DaysPast = 180;
            #else
            int DaysPast = 180;
            #endif
            try
            {
                // 取得できなかったらデフォルトの値を返す
                if (!readExceptionDaysPastValue("ExceptionDaysPast", out DaysPast))
                {
                    DaysPast = 180;
                }
                    // 範囲外だったらデフォルトの値を返す
                else if (DaysPast < 0)
                {
                    DaysPast = 0;
                }
                    // 範囲外だったらデフォルトの値を返す
                else if (DaysPast > 65535)
                {
                    DaysPast = 65535;
                }

            }
            catch
            {
                DaysPast = 180;
            }

            return DaysPast;
        }

        /// <summary>
        /// ライブラリ登録例外期間 過去の例外度数を取得
        /// </summary>
        /// <param name="key"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        private static bool readExceptionDaysPastValue(string key, out int val)
        {
            const string section = "Lorvolin.PRIVATRA.ICV.BES.ConfigFile.Upload";
            return readUploadConfigIntValue(section, key, out val);
        }
        #endregion
        #region read設定値とデフォルト値(登録例外期間 未来: "ExceptionDaysFuture", Int32)
        /// <summary>
        /// 例外期間未来を返す
        /// </summary>
        /// <returns></returns>
        public static int GetExceptionDaysFuture()
        {
            int DaysFuture = 10;

            try
            {
                // 取得できなかったらデフォルトの値を返す
                if (!readExceptionDaysFutureValue("ExceptionDaysFuture", out DaysFuture))
                {
                    DaysFuture = 10;
                }
                    // 範囲外だったらデフォルトの値を返す
                else if (DaysFuture < 0)
                {
                    DaysFuture = 0;
                }
                    // 範囲外だったらデフォルトの値を返す
                else if (DaysFuture > 65535)
                {
                    DaysFuture = 65535;
                }

            }
            catch
            {
                DaysFuture = 10;
            }

            return DaysFuture;
        }

        /// <summary>
        /// ライブラリ登録例外期間 未来の例外度数を取得
        /// </summary>
        /// <param name="key"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        private static bool readExceptionDaysFutureValue(string key, out int val)
        {
            const string section = "Lorvolin.PRIVATRA.ICV.BES.ConfigFile.Upload";
            return readUploadConfigIntValue(section, key, out val);
        }
        #endregion

        #region read設定値とデフォルト値(ログ出力設定値: "LogOutputValues", Int32)
        /// <summary>
        /// ログ出力設定の10000件
        /// </summary>
        /// <returns></returns>
        public static int GetLogOverValue()
        {
            int OverValue = 10000;

            try
            {
                // 取得できなかったらデフォルトの値を返す
                if (!readLogOutputValueIntValue("OverValue", out OverValue))
                {
                    OverValue = 10000;
                }
                    // 範囲外だったらデフォルトの値を返す
                else if (OverValue < 1)
                {
                    OverValue = 10000;
                }
                    // 範囲外だったらデフォルトの値を返す
                else if (OverValue > 65535)
                {
                    OverValue = 65535;
                }

            }
            catch
            {
                OverValue = 10000;
            }

            return OverValue;
        }

        /// <summary>
        /// ログ出力設定の5000件
        /// </summary>
        /// <returns></returns>
        public static int GetLogUnderValue()
        {
            int UnderValue = 5000;

            try
            {
                // 取得できなかったらデフォルトの値を返す
                if (!readLogOutputValueIntValue("UnderValue", out UnderValue))
                {
                    UnderValue = 5000;
                }
                    // 範囲外だったらデフォルトの値を返す
                else if (UnderValue < 1)
                {
                    UnderValue = 5000;
                }
                    // 範囲外だったらデフォルトの値を返す
                else if (UnderValue > 65535)
                {
                    UnderValue = 65535;
                }

            }
            catch
            {
                UnderValue = 5000;
            }

            return UnderValue;

            }

        /// <summary>
        /// ログ出力設定値読み出し
        /// </summary>
        /// <param name="key"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        private static bool readLogOutputValueIntValue(string key, out int val)
        {
            const string section = "Lorvolin.PRIVATRA.ICV.BES.ConfigFile.LogOutputValues";
            return readUploadConfigIntValue(section, key, out val);
        }
        #endregion

        #region read設定値とデフォルト値(同時コピー操作変更処理情報: "CopyInfo", Boolean)
        /// <summary>
        ///同時コピー処理
        /// </summary>
        /// <returns></returns>
        public static bool GetCopyMode()
        {
            bool IsCopy = true;

            try
            {
                // 処理ジョブ間時間の取得できなかったらデフォルトの値を返す
                if (!Boolean.TryParse(readCopyInfo("IsCopy"), out IsCopy))
                {
                    IsCopy = true;
                }
            }
            catch
            {
                IsCopy = true;
            }

            return IsCopy;

        }

        /// <summary>
        /// ファイルの読み書きに使うバッファのサイズの取得
        /// </summary>
        /// <returns></returns>
        public static int GetReadWriteBuffer()
        {
            int ReadWrite = 51200;

            try
            {
                // 処理ジョブ間時間の取得できなかったらデフォルトの値を返す
                if (!Int32.TryParse(readCopyInfo("ReadWriteBufferSize"), out ReadWrite))
                {
                    ReadWrite = 51200;
                }
                    // 範囲外だったらデフォルトの値を返す
                else if (ReadWrite < 1)
                {
                    ReadWrite = 51200;
                }
                    // 範囲外だったらデフォルトの値を返す
                else if (ReadWrite > 2097151)
                {
                    ReadWrite = Int32.MaxValue;
                }
                else
                {
                    ReadWrite = ReadWrite * 1024;
                }

            }
            catch
            {
                ReadWrite = 51200;
            }

            return ReadWrite;

        }

        /// <summary>
        /// ファイル読み書きの間隔の取得
        /// </summary>
        /// <returns></returns>
        public static int GetReadWriteWait()
        {
            int ReadWrite = 0;

            try
            {
                // 処理ジョブ間時間の取得できなかったらデフォルトの値を返す
                if (!Int32.TryParse(readCopyInfo("ReadWriteWait"), out ReadWrite))
                {
                    ReadWrite = 0;
                }
                    // 範囲外だったらデフォルトの値を返す
                else if (ReadWrite < 0)
                {
                    ReadWrite = 0;
                }
                    // 範囲外だったらデフォルトの値を返す
                else if (ReadWrite > 65535)
                {
                    ReadWrite = 65535;
                }

            }
            catch
            {
                ReadWrite = 0;
            }

            return ReadWrite;

        }

        /// <summary>
        /// ファイルデータコピー・レプリケート取得時に決まった数取得した回数取得後Sleep処理を挟む
        /// </summary>
        /// <returns></returns>
        public static int GetSpecifiedNumOfSleep()
        {
            int SleepNum = 12;

            try
            {
                // 処理ジョブ間時間の取得できなかったらデフォルトの値を返す
                if (!Int32.TryParse(readCopyInfo("SpecifiedNumOfSleep"), out SleepNum))
                {
                    SleepNum = 12;
                }
                    // 範囲外だったらデフォルトの値を返す
                else if (SleepNum < 0)
                {
                    SleepNum = 12;
                }
                    // 範囲外だったらデフォルトの値を返す
                else if (SleepNum > 65535)
                {
                    SleepNum = 65535;
                }

            }
            catch
            {
                SleepNum = 12;
            }

            return SleepNum;

        }

        /// <summary>
        /// オペレーション情報取得
        /// </summary>
        /// <param name="key"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        private static string readCopyInfo(string key)
        {
            const string section = "Lorvolin.PRIVATRA.ICV.BES.ConfigFile.CopyInfo";
            return ReadUploadConfig(section, key);
        }
        #endregion

        #region read設定値とデフォルト値(更新・アップロード時接続情報: "UpdateUpload", string)
        /// <summary>
        /// 更新端末操作情報取得
        /// </summary>
        /// <returns></returns>
        public static string GetUpdateTerminal()
        {
            string Terminal = string.Empty;

            try
            {
                Terminal = useUpdateUpload("UseUpdateConnection");
            }
            catch
            {
                Terminal = string.Empty;
            }

            return Terminal;

        }
        /// <summary>
        /// アップロード端末操作情報取得
        /// </summary>
        /// <returns></returns>
        public static string GetUploadTerminal()
        {
            string Terminal = string.Empty;

            try
            {
                Terminal = useUpdateUpload("UseUploadConnection");
            }
            catch
            {
                Terminal = string.Empty;
            }

            return Terminal;

        }

        /// <summary>
        /// アップデートとアップロード値の取得とデフォルト値(更新・アップロード時接続情報)
        /// </summary>
        /// <param name="key"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        private static string useUpdateUpload(string key)
        {
            const string section = "Lorvolin.PRIVATRA.ICV.BES.ConfigFile.UpdateUpload";
            return ReadUploadConfig(section, key);
        }
        #endregion

        #region read設定値とデフォルト値(既定の送信者メールアドレス: "EmailAddressSentBySystem", String)
        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public static string GetEmailAddressSentBySystem()
        {
            string MailAddress = string.Empty;

            try
            {
                MailAddress = readEmailAddressSentBySystem("EmailAddressSentBySystem");
            }
            catch
            {
                MailAddress = string.Empty;
            }

            return MailAddress;

        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="key"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        private static string readEmailAddressSentBySystem (string key)
        {
            const string section = "Lorvolin.PRIVATRA.ICV.BES.ConfigFile.Alert";
            return ReadUploadConfig(section, key);
        }
        #endregion

        #region read設定値とデフォルト値(BWCファームウェアアップデート対象とする最低のバッテリー残量[%])
        /// <summary>  
        /// 
        /// </summary>
        /// <returns></returns>
        public static int GetBWCFirmwareUpdateBatteryValue()
        {
            try
            {
                string val = useUpdateUpload("BWCFirmwareUpdateBatteryValue");
                if (string.IsNullOrEmpty(val))
                {
                    return BWC_FIRMWARE_UPDATE_BATTERY_VALUE_DEFALT;
                }

                int ret = Int32.Parse(val);
                if (ret < 0 || ret > 100)
                {
                    return BWC_FIRMWARE_UPDATE_BATTERY_VALUE_DEFALT;
                }

                return ret;
            }
            catch
            {
                return BWC_FIRMWARE_UPDATE_BATTERY_VALUE_DEFALT;
            }
        }
        #endregion

        #region read設定値とデフォルト値(管理端末切り替えを無効にする [Boolean])

        public static bool GetOfficerAdminListUpdateEnabled()
        {
            try
            {
                return Boolean.Parse(useUpdateUpload("OfficerAdminListUpdateEnabled"));
            }
            catch
            {
                return true;
            }
        }
        #endregion

        #region read設定値とデフォルト値(管理者端末切替情報暗号化フラグ値[Boolean])

        public static bool GetOfficerListUpdateAesEncrypted()
        {
            try
            {
                return Boolean.Parse(useUpdateUpload("OfficerListUpdateAesEncrypted"));
            }
            catch
            {
                return true;
            }
        }
        #endregion

        #region read設定値とデフォルト値(データベース最大接続数 [Int16]) 形式
        #region read設定値とデフォルト値(データベース最大接続数 [Int])
        /// <summary>
        ///DB最大接続数
        /// </summary>
        /// <returns></returns>
        public static int GetConnectMaxHandle()
        {
            int MaxHandle = 9000;

            try
            {
                // 処理ジョブ間時間の取得できなかったらデフォルトの値を返す
                if (!ReadServerConnectMaxCountIntValue("ConnectMaxHandle", out MaxHandle))
                {
                    MaxHandle = 9000;
                }
                    // 範囲外だったらデフォルトの値を返す
                else if (MaxHandle < 0)
                {
                    MaxHandle = 0;
                }
                    // 範囲外だったらデフォルトの値を返す
                else if (MaxHandle > 65535)
                {
                    MaxHandle = 65535;
                }

            }
            catch
            {
                MaxHandle = 9000;
            }

            return MaxHandle;
        }
        #endregion

        /// <summary>
        /// サーバ接続最大数
        /// </summary>
        /// <param name="key"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        public static bool ReadServerConnectMaxCountIntValue(string key, out int val)
        {
            const string section = "Lorvolin.PRIVATRA.ICV.BES.ConfigFile.UpdateUpload";
            return readUploadConfigIntValue(section, key, out val);
        }
#endregion
    }
}
