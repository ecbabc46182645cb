/*
 * Builds and checks the folder tree a user picks a destination folder from. SetFolderTreeItems
 * loads the drives on the first call and, once SearchItem is set, one level of child folders. It
 * stores each item in the root list, in its parent's Child list and in a flat dictionary keyed by
 * full path, and AddFolderItem then mirrors those lists into a WinForms TreeView. The ignore list
 * gathered while loading and the item attributes feed CheckOfFolder, while typed paths go through
 * CheckOfValidInputFolderPath and FWrapGetFolderInformation. FWrapGetFolderInformation asks the
 * settings manager or BesUtil about the parent folder and proves write access by creating and
 * removing a random folder. Static helpers split paths into a drive or server part and the
 * remainder, and keep per-drive account entries.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using CommonAPI = Lorvolin.PRIVATRA.ICV.BES.Base;
using ErrorID = Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using COMMON = Lorvolin.PRIVATRA.ICV.COMMON;

namespace Lorvolin.PRIVATRA.ICV.BES.Utility
{
    /// <summary>
    /// フォルダ設定
    /// </summary>
    public class FolderSetting
    {
        //表示用の親フォルダリスト
        private List<FolderBrowzerItem> _rootItems = new List<FolderBrowzerItem>();
        /// <summary>
        /// Flat index of every loaded item by FullPath, drives and child folders alike; the Network
        /// placeholder, whose FullPath is null, sits under the key "RootNode". SetFolderTreeItems
        /// uses it to find the parent whose Child list receives a search result.
        /// </summary>
        private Dictionary<string, FolderBrowzerItem> _rootItemsDictionary = new Dictionary<string, FolderBrowzerItem>();
        public FolderSetting()
		{
        }

        //表示用の親フォルダリスト
        public List<FolderBrowzerItem> RootItems
        {
            get
            {
                return _rootItems;
            }
            set
            {
                // A null assignment is replaced by an empty list, so the getter never hands back
                // null.
                _rootItems = value == null ? new List<FolderBrowzerItem>() : value;
            }
        }
        //表示用の親フォルダリスト
        public Dictionary<string, FolderBrowzerItem> RootItemsDictionary
        {
            get
            {
                return _rootItemsDictionary;
            }
            set
            {
                // Null becomes an empty dictionary, so callers can index and enumerate it without
                // a null check.
                _rootItemsDictionary = value == null ? new Dictionary<string, FolderBrowzerItem>() : value;
            }
        }

        //除外フォルダリスト
        private List<string> _ignList = new List<string>();
        //ドライブリスト（ネットワークドライブ以外のローカルドライブのリスト）
        private Dictionary<string, FolderBrowzerItem> _localDriveRootsDictionary = new Dictionary<string, FolderBrowzerItem>();
        //ドライブリスト（ネットワークドライブ以外のローカルドライブのリスト）
        public Dictionary<string, FolderBrowzerItem> LocalDriveRootsDictionary
        {
            get
            {
                return _localDriveRootsDictionary;
            }
            set
            {
                // Null becomes an empty dictionary; after a successful first load
                // SetFolderTreeItems points this field at the same instance as
                // RootItemsDictionary.
                _localDriveRootsDictionary = value == null ? new Dictionary<string, FolderBrowzerItem>() : value;
            }
        }


        /// <summary>
        /// 検索UserID（ネットワークドライブ用）
        /// </summary>
        public string SearchUserID { get; set; }
        /// <summary>
        /// 検索Password（ネットワークドライブ用）
        /// </summary>
        public string SearchPassword { get; set; }
        /// <summary>
        /// 検索フォルダー（ネットワークドライブ用）
        /// </summary>
        public FolderBrowzerItem SearchItem { get; set; }


        /// <summary>
        /// ドライブ情報取得処理（SearchItemがnullの場合はドライブ一覧、それ以外はSearchItemの子フォルダを取得する）
		/// </summary>
        public void SetFolderTreeItems(bool isGetServerDriveInfo, ref CommonAPI.DBErrorInfo errorInfo)
        {
            // Chooses one of three searches by SearchItem. None means list the drives (hierarchy
            // 0), a local item means list its direct subfolders (hierarchy 1), and a network item
            // means list its subfolders with SearchUserID and SearchPassword. The outcome is
            // written into errorInfo, and the tree data is only filled when errID is zero.
            using (CommonAPI.ISettingsManager manager = CommonAPI.CreateBaseInstance.CreateSettingsManager(true))
            {
                // ドライブ情報パラメーターの作成
                CommonAPI.LogicalDriveSearchParam searchParam = new CommonAPI.LogicalDriveSearchParam();
                searchParam.logical = null;
                searchParam.network = null;
                List<FolderBrowzerItem> bindList = null;
                // First load: a fresh root list replaces _rootItems, but _rootItemsDictionary is
                // kept, so repeating a first load with the same drives makes Dictionary.Add below
                // throw on the repeated keys.
                if (this.SearchItem == null) // 初回の処理
                {
                    // ローカル
                    searchParam.logical = new CommonAPI.LogicalDriveSearchParam.LogicalDrive();
                    searchParam.logical.hierarchy = 0;
                    searchParam.logical.startPath = null;

                    bindList = _rootItems = new List<FolderBrowzerItem>();
                }
                else if (this.SearchItem.LogicalDrive)
                {
                    // ローカル
                    searchParam.logical = new CommonAPI.LogicalDriveSearchParam.LogicalDrive();
                    searchParam.logical.hierarchy = 1;
                    searchParam.logical.startPath = this.SearchItem.FullPath;

                    // SearchItem.FullPath must already be a dictionary key, or the indexer throws
                    // KeyNotFoundException; the item's Child list is replaced, so earlier children
                    // leave the list although they stay in the dictionary.
                    bindList = this._rootItemsDictionary[this.SearchItem.FullPath].Child = new List<FolderBrowzerItem>();
                }
                else if (!this.SearchItem.LogicalDrive)
                {
                    // ネットワーク
                    searchParam.network = new CommonAPI.LogicalDriveSearchParam.NetworkDrive();
                    searchParam.network.account = this.SearchUserID;
                    searchParam.network.password = this.SearchPassword;
                    // encPass marks the password as still needing conversion through
                    // StringConvert.EncodingString, which the non-server branch below performs.
                    searchParam.network.encPass = true;
                    searchParam.network.hierarchy = 1;
                    searchParam.network.startPath = this.SearchItem.FullPath;
                    searchParam.network.protocol = CommonAPI.Protocol.File;
                    searchParam.network.deletetype = 0; // 0:通常　1：完全削除
                    searchParam.network.serveraddress = null;
                    searchParam.network.filetimeout = null;

                    // The Network placeholder has a null FullPath, so it is looked up under
                    // "RootNode", the key it was stored with on the first load.
                    bindList = this._rootItemsDictionary[this.SearchItem.FullPath ?? "RootNode"].Child = new List<FolderBrowzerItem>();
                }


                // Created up front so the non-server branch can fill its ignFolder and driveInfo
                // fields through out arguments.
                CommonAPI.LogicalDriveInfo retDriveInfo = new CommonAPI.LogicalDriveInfo();
                // true asks the settings manager to search; false runs the search locally through
                // BesUtil, which needs the ignore folders and the converted password prepared
                // here.
                if (isGetServerDriveInfo)
                {
                    // 処理を実行し、実際情報取得とexcepsなどを判定する
                    manager.SearchLogicalDriveInfo(searchParam, out retDriveInfo, out errorInfo);
                }
                else
                {
                    //無視フォルダを取得する。
                    BesUtil.GetIgnoreFolder(out retDriveInfo.ignFolder);
                    // サーバSearchLogicalDriveInfoと同じように復号化
                    if (searchParam.network != null && searchParam.network.encPass && !string.IsNullOrEmpty(searchParam.network.password))
                    {
                        // Only done for a network search with a non-empty password flagged by
                        // encPass; the converted value replaces the one in searchParam.
                        searchParam.network.password = COMMON.StringConvert.EncodingString(searchParam.network.password, BesEnviroment.PassKey);
                    }
                    BesUtil.FWrapGetServerDriveInfo(out retDriveInfo.driveInfo, retDriveInfo.ignFolder, searchParam.logical, searchParam.network, out errorInfo);
                }
                // 処理に成功したら、反映
                if ((ushort)errorInfo.errID == 0)
                {
                    //無視フォルダのリストを作成
                    if (retDriveInfo.ignFolder != null)
                    {
                        foreach (string s in retDriveInfo.ignFolder)
                        {
                            // Trailing backslashes are trimmed so "C:\Temp\" and "C:\Temp" become
                            // one entry; the list is a field, so it keeps growing across calls
                            // without duplicates.
                            string ss = s.TrimEnd('\\');
                            if (!string.IsNullOrEmpty(s) && !_ignList.Contains(ss))
                            {
                                _ignList.Add(ss);
                            }
                        }
                    }

                    if (this.SearchItem == null)// 初回の処理
                    {
                        // Each drive root becomes a collapsed local item whose DispName and
                        // FullPath are both the reported name, with no credentials; attribute
                        // flags stay at their defaults here.
                        for (int ii = 0; ii < retDriveInfo.driveInfo.driveRoot.Count; ii++)
                        {
                            FolderBrowzerItem item = new FolderBrowzerItem();
                            item.Child = new List<FolderBrowzerItem>();
                            item.DispName = retDriveInfo.driveInfo.driveRoot[ii].baseInfo.name;
                            item.FullPath = retDriveInfo.driveInfo.driveRoot[ii].baseInfo.name;
                            item.LogicalDrive = true;
                            item.Expanded = false;
                            item.UserID = null;
                            item.Password = null;
                            item.FreeSpace = retDriveInfo.driveInfo.driveRoot[ii].baseInfo.totalFreeSpace;
                            item.driveType = retDriveInfo.driveInfo.driveRoot[ii].baseInfo.driveType;
                            bindList.Add(item);
                            this._rootItemsDictionary.Add(item.FullPath, item);
                        }

                        // ネットワークの追加は実際に取得して表示するのではなく、ひとまずネットワークの先頭に存在するよう見せかける
                        FolderBrowzerItem networkItem = new FolderBrowzerItem();
                        // The Network entry is a placeholder with no path and no children; it is
                        // appended after the drives, and its folders are fetched later through the
                        // network branch above.
                        networkItem.Child = new List<FolderBrowzerItem>();
                        networkItem.DispName = "Network";
                        networkItem.FullPath = null;
                        networkItem.LogicalDrive = false;
                        networkItem.Expanded = false;
                        networkItem.UserID = null;
                        networkItem.Password = null;
                        bindList.Add(networkItem);
                        this._rootItemsDictionary.Add("RootNode", networkItem);

                        // From here both fields refer to one dictionary, so every child folder
                        // added on later expansions is also a key of LocalDriveRootsDictionary,
                        // which CheckOfEffectiveFolderPath reads.
                        this._localDriveRootsDictionary = this._rootItemsDictionary;
                    }
                    else // 2回目以降
                    {
                        // Marks the searched item as expanded even when the search returned no
                        // folders.
                        this.SearchItem.Expanded = true;
                        for (int ii = 0; ii < retDriveInfo.driveInfo.driveRoot.Count; ii++)
                        {
                            string d1 = Path.GetPathRoot(this.SearchItem.FullPath);
                            string d2 = Path.GetPathRoot(retDriveInfo.driveInfo.driveRoot[ii].baseInfo.name);
                            // The searched item's free space is filled only while it is still 0,
                            // from a drive root whose path root matches its own ignoring case; for
                            // the Network placeholder GetPathRoot(null) gives null and nothing is
                            // copied.
                            if (this.SearchItem.FreeSpace == 0
                                && !string.IsNullOrEmpty(d1) && !string.IsNullOrEmpty(d2)
                                && string.Compare(d1, d2, true) == 0)
                            {
                                this.SearchItem.FreeSpace = retDriveInfo.driveInfo.driveRoot[ii].baseInfo.totalFreeSpace;
                            }
                            for (int jj = 0; jj < retDriveInfo.driveInfo.driveRoot[ii].driveInfo.Count; jj++)
                            {
                                FolderBrowzerItem item = new FolderBrowzerItem();
                                item.Child = new List<FolderBrowzerItem>();
                                item.DispName = retDriveInfo.driveInfo.driveRoot[ii].driveInfo[jj].name;
                                // Children take the searched path as prefix; the Network
                                // placeholder contributes an empty prefix, so its children keep
                                // the name returned by the search, with a trailing separator added
                                // by CombinePath.
                                item.FullPath = CombinePath(this.SearchItem.FullPath ?? "",
                                    retDriveInfo.driveInfo.driveRoot[ii].driveInfo[jj].name);
                                // Only DriveType.Network marks a child as non-local, which decides
                                // whether a later expansion of it takes the local or the network
                                // search branch.
                                item.LogicalDrive = (retDriveInfo.driveInfo.driveRoot[ii].baseInfo.driveType == System.IO.DriveType.Network) ? false : true;
                                item.Expanded = false;
                                // Credentials are copied from the current search so a deeper
                                // expansion of a network folder can reuse them.
                                item.UserID = this.SearchUserID;
                                item.Password = this.SearchPassword;
                                item.FreeSpace = retDriveInfo.driveInfo.driveRoot[ii].baseInfo.totalFreeSpace;
                                item.daclProtected = retDriveInfo.driveInfo.driveRoot[ii].driveInfo[jj].daclProtected;
                                item.saclProtected = retDriveInfo.driveInfo.driveRoot[ii].driveInfo[jj].saclProtected;
                                item.attribute = retDriveInfo.driveInfo.driveRoot[ii].driveInfo[jj].fileAttr;
                                item.driveType = retDriveInfo.driveInfo.driveRoot[ii].baseInfo.driveType;

                                bindList.Add(item);
                                // Add throws ArgumentException if this path is already a key, as
                                // happens when an item's children are loaded a second time.
                                this._rootItemsDictionary.Add(item.FullPath, item);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// フォルダ情報追加処理
        /// </summary>
        public void AddFolderItem(TreeNodeCollection treeNodes, List<FolderBrowzerItem> folderItems)
        {
            // Merges items into one TreeView level and recurses into Child, matching nodes by
            // Name, which is FullPath or "RootNode" for the Network placeholder, so calling it
            // again with the same data reuses nodes instead of duplicating them.
            foreach (FolderBrowzerItem fbi in folderItems)
            {
                TreeNode checkNode = null;
                if (treeNodes.ContainsKey(fbi.FullPath ?? "RootNode"))
                {
                    checkNode = treeNodes[fbi.FullPath ?? "RootNode"];
                }
                else
                {
                    checkNode = new TreeNode(fbi.DispName);
                    checkNode.Name = fbi.FullPath ?? "RootNode";
                    checkNode.Tag = fbi;
                    // An empty child node makes the tree draw an expand button before the real
                    // subfolders are known; it is not removed here.
                    checkNode.Nodes.Add(new TreeNode()); // ダミー
                    treeNodes.Add(checkNode);
                }

                if (checkNode != null && fbi.Child != null && 0 < fbi.Child.Count)
                {
                    // A newly created node always holds the dummy, so only an existing node with
                    // no child nodes at all is expanded after its children are added.
                    bool isExpand = (checkNode.Nodes.Count == 0 && 0 < fbi.Child.Count);
                    AddFolderItem(checkNode.Nodes, fbi.Child);
                    if (isExpand)
                    {
                        checkNode.Expand();
                    }
                }
            }
        }


        /// <summary>
        /// 残量チェック対象フォルダであるかどうかの判断
        /// </summary>
        public bool CheckOfEffectiveFolderPath(string folderPath, bool isGetServerDriveInfo, out bool isGetInfoErr)
        {
            // Answers true when the path begins with any local drive key, ignoring case, or with a
            // backslash as UNC paths do; before any successful load the dictionary is empty, so
            // only backslash paths pass.
            isGetInfoErr = false;
            // ローカルドライブ
            foreach (string driveLetter in this._localDriveRootsDictionary.Keys)
            {
                // The placeholder key is skipped so the literal text "RootNode" never counts as a
                // drive prefix.
                if (!driveLetter.Equals("RootNode") &&
                    folderPath.StartsWith(driveLetter, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            if (folderPath.StartsWith("\\"))
            {
                // UNCパス。
                return true;
            }
            // サーバドライブに接続していなければfalseを返すべきもの
            return false;
        }
        /// <summary>
        /// 置換え後のパスを作成。
        /// </summary>
        public string GetReplacedFolderPath(string replaceFrom)
        {
            // Collapses every doubled backslash, then restores the leading pair for UNC paths:
            // "\\srv\\share" becomes "\srv\share" and then "\\srv\share", while "C:\\a" becomes
            // "C:\a".
            string replaced = replaceFrom.Replace(@"\\", @"\");
            if (replaced.StartsWith(@"\"))
            {
                return @"\" + replaced;
            }
            return replaced;
        }


        /// <summary>
        /// サーバードライブ情報、存在判定取得処理。
        /// </summary>
        /// <param name="searchDriveInfoError">受け取り先</param>
        /// <param name="networkPassword">平文のパスワード</param>
        public FolderSetting.FolderBrowzerItem FWrapGetFolderInformation(WrapperParam wparam, string searchFolderPath, ref CommonAPI.DBErrorInfo searchDriveInfoError, string networkAccount, string networkPassword, out bool isExistFolder, out bool isInputRootDirectoryPath, bool isGetServerDriveInfo)
        {
            // Overload for a plain password: it passes isPasswordEncoded false, which flags the
            // password for conversion.
            return FWrapGetFolderInformation(wparam, searchFolderPath, ref searchDriveInfoError, networkAccount, networkPassword, false, out isExistFolder, out isInputRootDirectoryPath, isGetServerDriveInfo);
        }
        //  isPasswordEncoded：true 暗号化済み, false 暗号化されていない
        public FolderSetting.FolderBrowzerItem FWrapGetFolderInformation(WrapperParam wparam, string searchFolderPath, ref CommonAPI.DBErrorInfo searchDriveInfoError, string networkAccount, string networkPassword, bool isPasswordEncoded, out bool isExistFolder, out bool isInputRootDirectoryPath, bool isGetServerDriveInfo)
        {
            // Searches one level under the parent of the typed path to see whether the folder
            // exists and to read its protection and attributes. It then copies size figures from
            // the first drive root and checks write access, reporting a failure as
            // PathInvalidAccount and isReadOnly.
            FolderBrowzerItem retVal = new FolderBrowzerItem();
            retVal.FullPath = searchFolderPath;

            // サーバドライブ情報、存在判定
            CommonAPI.LogicalDriveSearchParam searchParam;
            string searchRootFolder = "";
            string searchFolderName = "";
            isInputRootDirectoryPath = false;
            DirectoryInfo dir = new DirectoryInfo(searchFolderPath);
            // A null Parent means the path is a drive or share root, which is searched itself; no
            // check of a child name follows.
            if (dir.Parent == null)
            {
                // ルートフォルダを指定した
                searchRootFolder = dir.FullName;
                isInputRootDirectoryPath = true;
            }
            else
            {
                // フォルダまで指定
                string fullName = dir.FullName;
                // Cuts the last occurrence of the folder name from the full path to get the
                // parent: "C:\Data\Sub" gives searchRootFolder "C:\Data\" and searchFolderName
                // "Sub".
                searchRootFolder = fullName.Substring(0, fullName.LastIndexOf(dir.Name, StringComparison.OrdinalIgnoreCase));
                searchFolderName = dir.Name;
            }
            searchParam = new CommonAPI.LogicalDriveSearchParam();
            searchParam.logical = null;
            searchParam.network = null;
            // A leading backslash selects the network search with the given account; every other
            // path uses the local search.
            if (searchFolderPath.StartsWith(@"\"))
            {
                // ネットワークドライブ
                searchParam.network = new CommonAPI.LogicalDriveSearchParam.NetworkDrive();
                searchParam.network.account = networkAccount;
                searchParam.network.password = networkPassword;
                // encPass is the inverse of isPasswordEncoded, so a plain password is flagged and
                // converted before use.
                searchParam.network.encPass = !isPasswordEncoded;
                searchParam.network.hierarchy = 1;
                searchParam.network.startPath = searchRootFolder;
            }
            else
            {
                // ローカルドライブ
                searchParam.logical = new CommonAPI.LogicalDriveSearchParam.LogicalDrive();
                searchParam.logical.hierarchy = 1;
                searchParam.logical.startPath = searchRootFolder;
            }
            using (CommonAPI.ISettingsManager manager = CommonAPI.CreateBaseInstance.CreateSettingsManager(true))
            {
                isExistFolder = false;

                bool isExecOk = false;
                // ドライブ情報パラメーターの作成
                CommonAPI.LogicalDriveInfo retDriveInfo = new CommonAPI.LogicalDriveInfo();
                // In the server branch isExecOk follows the manager's status, in the local branch
                // it is BesUtil's return value; both branches fill searchDriveInfoError.
                if (isGetServerDriveInfo)
                {
                    // 処理を実行し、実際情報取得とexcepsなどを判定する
                    if (ErrorID.BesErrorUtl.IsSuccess(manager.SearchLogicalDriveInfo(searchParam, out retDriveInfo, out searchDriveInfoError)))
                    {
                        isExecOk = true;
                    }
                }
                else
                {
                    //無視フォルダを取得する。
                    BesUtil.GetIgnoreFolder(out retDriveInfo.ignFolder);
                    // サーバSearchLogicalDriveInfoと同じように復号化
                    if (searchParam.network != null && searchParam.network.encPass && !string.IsNullOrEmpty(searchParam.network.password))
                    {
                        searchParam.network.password = COMMON.StringConvert.EncodingString(searchParam.network.password, BesEnviroment.PassKey);
                    }

                    isExecOk = BesUtil.FWrapGetServerDriveInfo(out retDriveInfo.driveInfo, retDriveInfo.ignFolder, searchParam.logical,
                        searchParam.network, out searchDriveInfoError);
                }
                // Looks for a child of the parent whose name equals the requested name ignoring
                // case; the first match supplies daclProtected and the attributes, sets
                // isExistFolder and ends both loops. Root paths skip this, so isExistFolder stays
                // false for them.
                if (isExecOk && !isInputRootDirectoryPath)
                {
                    // ネットワークドライブ情報の補完。取得成功時は最上位のドライブ情報も対象とする。
                    for (int ii = 0; ii < retDriveInfo.driveInfo.driveRoot.Count; ii++)
                    {
                        for (int jj = 0; jj < retDriveInfo.driveInfo.driveRoot[ii].driveInfo.Count; jj++)
                        {
                            if (string.Compare(retDriveInfo.driveInfo.driveRoot[ii].driveInfo[jj].name, searchFolderName, true) == 0)
                            {
                                retVal.daclProtected = retDriveInfo.driveInfo.driveRoot[ii].driveInfo[jj].daclProtected;
                                retVal.attribute = retDriveInfo.driveInfo.driveRoot[ii].driveInfo[jj].fileAttr;

                                isExistFolder = true;
                                break;
                            }
                        }
                        if (isExistFolder)
                        {
                            break;
                        }
                    }
                }

                // The credentials are stored as given, in whatever form isPasswordEncoded
                // describes.
                retVal.UserID = networkAccount;
                retVal.Password = networkPassword;
                // Size figures come only from the first drive root and only when the search
                // produced one; otherwise they keep their defaults of 0.
                if (retDriveInfo.driveInfo != null && retDriveInfo.driveInfo.driveRoot != null && 0 < retDriveInfo.driveInfo.driveRoot.Count
                    && retDriveInfo.driveInfo.driveRoot[0].baseInfo != null)
                {
                    retVal.FreeSpace = retDriveInfo.driveInfo.driveRoot[0].baseInfo.totalFreeSpace;
                    retVal.TotalSize = retDriveInfo.driveInfo.driveRoot[0].baseInfo.totalSize;
                    retVal.LibraryMarginSize = retDriveInfo.driveInfo.driveRoot[0].baseInfo.libraryMarginSize;
                }
                // メッセージ書き出し用のDBErrorInfoのerrIDはエラーコードに変換されてしまっているのでエラーかどうかの判定を修正(エラーの場合はCanExecがfalseで抜けてしまうので、DBErrorInfoのerrIDでの判定しか行われない）
                if((ushort)searchDriveInfoError.errID==0)
                {
                    // アカウントチェック
                    string path = string.Empty;
                    // Write access is tested on the folder itself when it exists or is a root,
                    // otherwise on its parent; a missing "C:\Data\New" is tested in "C:\Data\".
                    if (isExistFolder || isInputRootDirectoryPath)
                    {
                        path = dir.FullName;
                    }
                    else
                    {
                        path = searchRootFolder;
                    }
                    if (!FWrapcheckCreateFolder(wparam, path, networkAccount, networkPassword, isPasswordEncoded, isGetServerDriveInfo))
                    {
                        // A failed create test turns a successful search into PathInvalidAccount
                        // and marks the item read-only; the item is still returned.
                        searchDriveInfoError.errID = CommonAPI.DBErrorID.PathInvalidAccount;
                        retVal.isReadOnly = true;
                    }
                }
                return retVal;
            }
        }
        /// <summary>
        /// 実際に作成を行い、即削除することで作成権限の確認を行う。
        /// ファイルアクセス権だけではダメな時があるのでローカルでは実際にフォルダ作成処理を行う
        /// </summary>
        private bool FWrapcheckCreateFolder(WrapperParam wparam, string path, string userid, string password, bool isPasswordEncoded, bool isServer)
        {
            // Tries to create a folder with a random name under path and reports whether that
            // worked, removing the folder again afterwards.
            bool retVal = false;

            // ランダムなディレクトリパスを作成していずれかのパスが作成できれば終わり（アクセスエラー等でなければ）
            bool exit = false;
            while (exit == false)
            {
                // GetRandomFileName returns a name such as "abcdefgh.ijk"; dropping the dot gives
                // an 11-character folder name.
                string tempFolderPath = Path.Combine(path, Path.GetRandomFileName().Replace(".", ""));
                if (isServer)
                {
                    CommonAPI.SrvFolderCreateResult createResult;
                    // The server call creates and deletes in one request (isDelete true); the loop
                    // repeats with a new name only when the server reports that the name already
                    // existed.
                    retVal = CreateServerFolder(tempFolderPath, userid, password, isPasswordEncoded, true, out createResult);
                    if (createResult == null || !createResult.isAlreadyExist)
                    {
                        exit = true;
                    }
                }
                else
                {
                    ErrorID.BesErrorID execRet = BesUtil.FWrapCreateLocalFolder(wparam, tempFolderPath, userid, password,isPasswordEncoded);
                    if (ErrorID.BesErrorUtl.IsSuccess(execRet))
                    {
                        retVal = true;
                        // ErrorSuccessAlready counts as success but means the folder was there
                        // before, so it is not deleted and the loop tries another name.
                        if (execRet != ErrorID.BesErrorID.ErrorSuccessAlready)
                        {
                            // 削除は表示時に検索するスレッドでサーバーパスが終端であるか判定されて問題となることがあったため対応 2012/9/3
                            if (!isPasswordEncoded)
                            {
                                // The delete call is given the password in converted form, so a
                                // plain one is converted first; the delete's own result does not
                                // change retVal.
                                password = COMMON.StringConvert.EncodingString(password, BesEnviroment.PassKey);
                            }
                            BesUtil.FWrapDeleteFolder(wparam, tempFolderPath, userid, password,true);
                            exit = true;
                        }
                    }
                    else
                    {
                        // Any non-success status ends the loop with false.
                        retVal = false;
                        exit = true;
                    }
                }
            }
            return retVal;
        }
        /// <summary>
        /// 入力値として適切であるかどうかをチェックする
        /// </summary>
        public bool CheckOfValidInputFolderPath(ref string inputFolderPath, int maxPath, ref string errorMessage, bool isGetServerDriveInfo)
        {
            // Validates a typed path and returns an error key through errorMessage; on success the
            // ref path is replaced by its normalized DirectoryInfo.FullName.
            if (string.IsNullOrEmpty(inputFolderPath))
            {
                errorMessage = "NoSelectFolder";
                return false;
            }

            // Trailing separators do not count toward the limit: with maxPath 201, a path of 201
            // characters after trimming fails and one of 200 passes. maxPath 201 selects the path
            // message, any other value the drive message.
            if (inputFolderPath.TrimEnd(new char[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar }).Length > (maxPath - 1))
            {
                if (201 == maxPath)
                {
                    errorMessage = "PathLengthError";
                }
                else
                {
                    errorMessage = "DriveLengthError";
                }
                return false;
            }
            try
            {
                bool isGetInfoErr;
                // A path that is not on a loaded local drive and does not start with a backslash
                // is rejected here.
                if (!this.CheckOfEffectiveFolderPath(inputFolderPath, isGetServerDriveInfo, out isGetInfoErr))
                {
                    errorMessage = isGetInfoErr ? "GetLogicalDriveError" : "CreateFolderError";
                    return false;
                }

                // A UNC path with nothing after the server part, such as "\\srv", yields an empty
                // GetPath result and is rejected.
                if (inputFolderPath.StartsWith(@"\\") && string.IsNullOrEmpty(GetPath(inputFolderPath)))
                {
                    // 選択したフォルダが正常なものか理解できなかったのでエラー
                    errorMessage = "NetworkFolder";
                    return false;
                }

                // 内部的なディレクトリ区切り等を整理する
                DirectoryInfo di = new DirectoryInfo(inputFolderPath);
                // DirectoryInfo throws on malformed paths, which lands in the catch below as
                // CreateFolderError.
                inputFolderPath = di.FullName;
            }
            catch
            {
                // 選択したフォルダが正常なものか理解できなかったのでエラー
                errorMessage = "CreateFolderError";
                return false;
            }
            return true;
        }
        /// <summary>
        /// ツリーでフォルダ選択したときに、そのフォルダが選択可能かどうかをチェック
        /// </summary>
        public string CheckOfFolder(ref FolderBrowzerItem item)
        {
            // Returns an empty string when the tree item can be chosen, otherwise a message key.
            // The checks run in a fixed order, so an ignored folder reports IngnoreFolder even if
            // it is also read-only. The ref item is not modified.
            if (item.FullPath == null)
            {
                return "NetworkFolder";
            }
            string retVal;
            // 除外フォルダ判定
            foreach (string ignPath in this._ignList)
            {
                // A match is either equality or the ignore path plus a separator as prefix, so
                // with "C:\Windows" ignored, "c:\windows\temp" is rejected but "C:\WindowsOld" is
                // not.
                string _ingPath = ignPath.ToLower()+"\\";
                string lowerFolder = item.FullPath.ToLower();
                if (string.Compare(lowerFolder, ignPath, true) == 0 || lowerFolder.IndexOf(_ingPath) == 0)
                {
                    return "IngnoreFolder";
                }
            }
            // The attribute flags are only filled for child folders loaded by SetFolderTreeItems;
            // drive items keep zero and pass these tests.
            if ((item.attribute & System.IO.FileAttributes.ReadOnly) != 0)
            {
                return "ReadonlyFolder";
            }
            if ((item.attribute & System.IO.FileAttributes.Offline) != 0)
            {
                return "OfflineFolder";
            }
            if ((item.attribute & System.IO.FileAttributes.System) != 0)
            {
                return "SystemFolder";
            }
            if (item.daclProtected)
            {
                // DACLを持つオブジェクトなので読み取りアクセスが出来ない
                return "PrivateFolder";
            }

            // A drive or share root has an empty remainder: "C:\" gives drive "C:" and path "",
            // and is rejected.
            string driveLetter = GetDrive(item.FullPath);
            retVal = GetPath(item.FullPath);
            if (string.IsNullOrEmpty(driveLetter) || string.IsNullOrEmpty(retVal))
            {
                // ドライブのルートディレクトリなので置換できない
                return "RootDirectoryError";
            }
            return "";
        }
        /// <summary>
        /// パスの連結
        /// </summary>
        private string CombinePath(string path1, string path2)
        {
            // Both parts get a trailing separator before joining, so the result ends with one
            // unless both are empty: "C:\" and "Data" give "C:\Data\".
            if (0 < path1.Length && path1[path1.Length - 1] != System.IO.Path.DirectorySeparatorChar)
            {
                path1 += System.IO.Path.DirectorySeparatorChar;
            }
            if (0 < path2.Length && path2[path2.Length - 1] != System.IO.Path.DirectorySeparatorChar)
            {
                path2 += System.IO.Path.DirectorySeparatorChar;
            }
            return Path.Combine(path1, path2);
        }
        /// <summary>
        /// パスからドライブ名（ネットワークドライブの場合は\\Server）を取得（終端の\は取る）
        /// </summary>
        public static string GetDrive(string path1)
        {
            // A volume separator means a local path, whose root is returned without the trailing
            // separator: "C:\Data" gives "C:".
            if (0 <= path1.IndexOf(System.IO.Path.VolumeSeparatorChar))
            {
                // ボリューム区切り文字があればローカルフォルダ
                return Path.GetPathRoot(path1).TrimEnd(System.IO.Path.DirectorySeparatorChar);
            }
            else if (3 <= path1.Length && path1[0] == System.IO.Path.DirectorySeparatorChar && path1[1] == System.IO.Path.DirectorySeparatorChar)
            {
                // UNCパス
                int driveCharCount = path1.IndexOf(System.IO.Path.DirectorySeparatorChar, 2);
                // For UNC paths the part ends at the first separator after the leading pair:
                // "\\srv\share\a" gives "\\srv", and "\\srv" alone, with no further separator,
                // keeps its full length.
                if (driveCharCount == -1)
                {
                    driveCharCount = path1.Length;
                }
                return path1.Substring(0, driveCharCount).TrimEnd(System.IO.Path.DirectorySeparatorChar);
            }
            else
            {
                // Any other path falls back to GetPathRoot, which gives an empty string for a
                // relative path.
                return Path.GetPathRoot(path1).TrimEnd(System.IO.Path.DirectorySeparatorChar);
            }
        }
        /// <summary>
        /// パスからドライブ名（ネットワークドライブの場合は\\Server）を取ったパスの部分を取得（最初と最後の\は取る）
        /// </summary>
        public static string GetPath(string path1)
        {
            // Removes the GetDrive prefix and trims separators on both ends: "\\srv\share\a\"
            // gives "share\a" and "C:\" gives an empty string.
            return path1.Substring(GetDrive(path1).Length).Trim(System.IO.Path.DirectorySeparatorChar);
        }
        //フォルダのドライブに対してアカウント情報を更新する。
        public class AccountInfo
        {
            /// <summary>
            /// Holds one account per drive or server key; UpdateAccountDictionary returns the
            /// stored instance itself, so changes made through it show up in the dictionary.
            /// </summary>
            public string UserID;
            public string Password;
            public AccountInfo(string id, string pass)
            {
                this.UserID = id;
                this.Password = pass;
            }
        }

        public static FolderSetting.AccountInfo UpdateAccountDictionary(ref Dictionary<string, AccountInfo> dictionary, string path, string userid, string password)
        {

            // The key is the uppercased path root minus its last backslash: "c:\data" gives "C:",
            // and a UNC root "\\srv\share" gives "\\SRV". If the root has no backslash, Remove(-1)
            // throws and the catch keeps the root unchanged.
            string part = Path.GetPathRoot(path).ToUpper();
            // UNCパスの場合は\\ServerName、ローカルの場合はC:
            try
            {
                part = part.Remove(part.LastIndexOf('\\'));
            }
            catch
            {
                ;
            }
            // A null dictionary is replaced by a new one, which reaches the caller through the ref
            // parameter.
            if (dictionary == null)
            {
                dictionary = new Dictionary<string, AccountInfo>();
            }
            if (dictionary.ContainsKey(part))
            {
                // An existing entry is only overwritten when a user ID is given, so an empty ID
                // never erases stored credentials; a new key is added even with empty values.
                if (!string.IsNullOrEmpty(userid))
                {
                    // 見つかった
                    dictionary[part].UserID = userid;
                    dictionary[part].Password = password;
                }
            }
            else
            {
                dictionary.Add(part, new AccountInfo(userid, password));
            }
            return dictionary[part];
        }

        /// <summary>
        /// フォルダ作成処理。
        /// リモート側で作成ディレクトリのルートがユーザー権限で読込み可能/書込み可能である必要がある
        /// </summary>
        /// <param name="path">作成ディレクトリのパス</param>
        /// <param name="isDelete">作成後即削除にするかどうか</param>
        /// <param name="userid">作成ディレクトリのルート部分がアクセスできないときのユーザーID</param>
        /// <param name="password">作成ディレクトリのルート部分がアクセスできないときのパスワード</param>
        public static bool CreateServerFolder(string path, string userid, string password, bool isDelete)
        {
            CommonAPI.SrvFolderCreateResult ret;
            // Treats the password as not yet converted and discards the detailed result.
            return CreateServerFolder(path, userid, password, false, isDelete, out ret);
        }
        //  isPasswordEncoded：true 暗号化済み, false 暗号化されていない
        public static bool CreateServerFolder(string path, string userid, string password, bool isPasswordEncoded, bool isDelete, out CommonAPI.SrvFolderCreateResult result)
        {
            // Asks the settings manager to create the folder, optionally deleting it right after.
            // Returns true only when the status is success, errID is zero and a created path was
            // reported.
            using (CommonAPI.ISettingsManager manager = CommonAPI.CreateBaseInstance.CreateSettingsManager(true))
            {
                CommonAPI.SrvFolderCreateParam param = new CommonAPI.SrvFolderCreateParam();
                result = new CommonAPI.SrvFolderCreateResult();

                param.path = path;
                param.account = userid;
                param.password = password;
                param.isPasswordEncoded = isPasswordEncoded;
                param.isDeleteAfterCreate = isDelete;
                param.protocol = CommonAPI.Protocol.File;	// 処理はファイルコピー
                param.deletetype = CommonAPI.DeletionMethod.Normal;		// 0:通常　1：完全削除
                param.serveraddress = null;
                param.filetimeout = null;

                // 処理を実行し、実際情報取得とexcepsなどを判定する
                CommonAPI.DBErrorInfo retException;
                if (!ErrorID.BesErrorUtl.IsSuccess(manager.CreateServerFolder(param, out result, out retException))
                    || (ushort)retException.errID != 0)
                {
                    return false;
                }
                // A successful status without a created path still counts as failure.
                if (result == null || string.IsNullOrEmpty(result.createdPath))
                {
                    // statusが成功でも終わりの処理があるので
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// フォルダブラウザ用のアイテム情報クラス
        /// </summary>
		#region public class FolderBrowzerItem
        public class FolderBrowzerItem
		{
            /// <summary>
            /// ユーザーに見せるパス
            /// </summary>
            public string DispName;
            /// <summary>
            /// 本来のフォルダパス
            /// </summary>
            public string FullPath;
            /// <summary>
            /// フォルダ情報
            /// </summary>
            public List<FolderBrowzerItem> Child;
            /// <summary>
            /// ローカルドライブかどうかのフラグ
            /// </summary>
            public bool LogicalDrive;
            /// <summary>
            /// フォルダノードが展開されているかどうかのフラグ
            /// </summary>
            public bool Expanded;
            /// <summary>
            /// アクセス制限を回避するユーザー情報（WorkmateBESユーザーID）
            /// </summary>
            public string UserID;
            /// <summary>
            /// アクセス制限を回避するパスワード
            /// </summary>
            public string Password;
            /// <summary>
            /// ドライブの空き容量
            /// </summary>
            public long FreeSpace;
            /// <summary>
            /// DACL保護フラグ。true  保護
            /// </summary>
            public bool daclProtected;
            /// <summary>
            /// SACL保護フラグ。true　保護
            /// </summary>
            public bool saclProtected;
            /// <summary>
            /// ファイルが持つ属性(FileAtrributes)[FileInfo]
            /// </summary>
            public FileAttributes attribute;
            /// <summary>
            /// Total size and library margin are only filled by FWrapGetFolderInformation, from the
            /// first drive root it gets back.
            /// </summary>
            public long TotalSize;
            public long LibraryMarginSize;

            /// <summary>
            /// Set true by FWrapGetFolderInformation when the write test fails.
            /// </summary>
            public bool isReadOnly;

            /// <summary>
            /// Set by SetFolderTreeItems from the drive root's type; a Network value also makes
            /// LogicalDrive false for child folders.
            /// </summary>
            public DriveType driveType;
        }
		#endregion

        /// <summary>
        /// Exception type that only passes its message on to Exception.
        /// </summary>
        public class UseUserPasswordException : Exception
        {
            public UseUserPasswordException(string message)
                : base(message)
            {
            }
        }
    }
}
