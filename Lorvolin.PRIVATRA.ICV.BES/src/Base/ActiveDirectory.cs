/*
 * Checks a user's credentials against an Active Directory domain over LDAP and reads that domain's
 * users or groups into a sorted list. CheckValidityWithActiveDirectory and ConnectActiveDirectory
 * both go through validateCredentialByDirectoryEntry. That method stores the binding state in
 * fields: loginEntry, user name, password, SSL flag and authentication type.
 * GetActiveDirectoryInfo and IsUserObject reuse that stored state, so one of the bind calls has to
 * run before them. The loaded entries are trimmed, cleaned of a few characters and sorted, then
 * read through Count and the indexer. Separately, the ADUserInfo and ADGroupInfo setters rebuild
 * dictionaries keyed by distinguished name, and MapUserToAllGroups uses the group dictionary to
 * add user DNs to group member sets.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using System.Runtime.InteropServices;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using LdapConnection = System.DirectoryServices.Protocols.LdapConnection;
using LdapException = System.DirectoryServices.Protocols.LdapException;
using SearchRequest = System.DirectoryServices.Protocols.SearchRequest;
using SearchResponse = System.DirectoryServices.Protocols.SearchResponse;

namespace Lorvolin.PRIVATRA.ICV.BES.Base {
    /// <summary>
    /// ADクラスを定義しています。
    /// </summary>
    internal class ActiveDirectory : BesDisposable, IActiveDirectory {
        #region Member Data

        /// <summary>
        /// ユーザ情報リスト。
        /// </summary>
        private List<UserInfoAD> userInfo = new List<UserInfoAD>();

        /// <summary>
        /// ディレクトリエントリ。
        /// </summary>
        private DirectoryEntry loginEntry = null;

        /// <summary>
        /// ユーザ名。
        /// </summary>
        private string strUserName;

        /// <summary>
        /// パスワード。
        /// </summary>
        private string strPassword;

        /// <summary>
        /// ＳＳＬであるかどうか。
        /// </summary>
        private bool boolSSL;

        /// <summary>
        /// ディレクトリ認証状態列挙型。
        /// </summary>
        private AuthenticationTypes enSocketType;

        #endregion

        #region Property
        /// <summary>
        /// ディレクトリ情報の数を取得します。
        /// </summary>
        public int Count {
            // Returns the number of entries loaded by the last GetActiveDirectoryInfo call, or 0
            // when the list is null.
            get {
                if (null != userInfo) {
                    return userInfo.Count;
                } else {
                    return 0;
                }
            }
        }

        /// <summary>
        /// ドメイン名を取得、設定します。
        /// </summary>
        public string Domain { get; set; }

        /// <summary>
        /// 指定された位置にあるディレクトリ情報を取得します。
        /// </summary>
        /// <param name="index">取得する位置のインデックス</param>
        /// <returns>指定された位置にあるディレクトリ情報のインスタンス</returns>
        public UserInfoAD this[int index] {
            // An index outside 0..Count-1 does not throw. It returns a new, empty UserInfoAD, so
            // callers cannot tell a miss from a blank entry except by its fields.
            get {
                if (userInfo.Count > index && index >= 0) {
                    return userInfo[index];
                }
                return new UserInfoAD();
            }
        }
        #endregion

        /// <summary>
        /// Windowsに登録するログインアカウントからLDAPのドメイン／ユーザ情報を取得
        /// </summary>
        /// <param name="domainName">LDAPドメイン名</param>
        /// <param name="loginUserName">LDAPログインユーザ名</param>
        public void GetDomainUserInfo(out string domainName, out string loginUserName) {

            // Both out values start empty so they are defined before the LDAP call runs; if that
            // call throws, the exception reaches the caller.
            domainName = string.Empty;
            loginUserName = string.Empty;

            // Windowsに登録しているドメイン名を取得する。
            var ldapConnection = new LdapConnection((string)null);
            // With no distinguished name and base scope, this request reads the root DSE of the
            // server the default connection reaches. The serverName attribute used next is one of
            // that entry's attributes.
            var request = new SearchRequest();
            request.Scope = System.DirectoryServices.Protocols.SearchScope.Base;
            // serverName holds a DN with DC= parts. GetDomainControlServerName joins those parts
            // with dots; for example, a value ending in "DC=corp,DC=local" gives "corp.local".
            var response = (SearchResponse)ldapConnection.SendRequest(request);

            // 文字列解析後に、編集する。
            domainName = GetDomainControlServerName((string)response.Entries[0].Attributes["serverName"][0]);
            // This is the Windows logon name alone, without any domain prefix.
            loginUserName = System.Windows.Forms.SystemInformation.UserName;

            // ldapConnection was just created, so it is disposed here only on the normal path,
            // after both out values are set.
            if (null != ldapConnection) {
                ldapConnection.Dispose();
                ldapConnection = null;
            }
        }

        /// <summary>
        /// IsServerDown プロパティ情報を返却します。
        /// </summary>
        /// <param name="errorCode">ADアクセス時の認証結果</param>
        /// <returns>プロパティ情報</returns>
        public bool IsServerDown(int errorCode) {
            // Callers can pass the errorCode from CheckValidityWithActiveDirectory here.
            // 0x8007203A is the same code that makes the authentication methods retry without SSL.
            if (unchecked((int)0x8007203A) == errorCode || // The LDAP server is unavailable
                0x51 == errorCode) {       // Error Code: 0x51
                // If the server is down, 
                return true;
            }
            return false;
        }

        #region Public Method

        /// <summary>
        /// ADチェック
        /// </summary>
        /// <param name="domain">ドメイン名</param>
        /// <param name="userName">ユーザ名</param>
        /// <param name="password">パスワード</param>
        /// <param name="useWindowsCredential">Windowsドメイン認証情報を利用する</param>
        /// <param name="errorCode">チェック結果</param>
        /// <returns>チェック結果</returns>
        public bool CheckValidityWithActiveDirectory(string domain, string userName, string password,
                                                     bool useWindowsCredential, out int errorCode) {
            // Set first so the out parameter is assigned on both branches; each branch then
            // overwrites it with the code from its last bind attempt.
            errorCode = 0;

            // With Windows credentials the password is passed as null, and
            // validateCredentialByDirectoryEntry then binds with the current Windows security
            // context.
            if (useWindowsCredential) {
                return authenticateWithWindowsCredential(domain, userName, out errorCode);
            } else {
                return authenticateWithPasswordString(domain, userName, password, out errorCode);
            }
        }

        /// <summary>
        /// Windows ドメイン認証情報を利用した認証を行う。
        /// </summary>
        /// <param name="domain">ドメイン</param>
        /// <param name="userName">ユーザ名</param>
        /// <returns></returns>
        private bool authenticateWithWindowsCredential(string domain, string userName, out int errorCode) {
            // The SSL attempt runs first. A non-SSL attempt follows only for the
            // unavailable-server code, and any other failure code is returned to the caller
            // unchanged.
            errorCode = 0;
            // 1st Try using a SSL connection
            if (validateCredentialByDirectoryEntry(domain, userName, null, true, out errorCode)) {
                return true;
            }

            // Hard coding the error code returned by ADSI library.
            // Checking type of PrincipalException doesn't work because it is also
            // thrown by many other causes that aren't handled by now.
            if (errorCode == unchecked((int)0x8007203A)) {
                // 再度非SSL接続でチャレンジしてみる
                return validateCredentialByDirectoryEntry(domain, userName, null, false, out errorCode);
            }
            return false;
        }

        /// <summary>
        /// パスワード文字列を利用して、認証を行う。
        /// </summary>
        /// <param name="domain">ドメイン</param>
        /// <param name="userName">ユーザ名</param>
        /// <param name="password">パスワード</param>
        /// <returns></returns>
        private bool authenticateWithPasswordString(string domain, string userName, string password,
                                                    out int errorCode) {
            // Same SSL-first order as authenticateWithWindowsCredential, but the supplied password
            // is passed on, so no Secure flag is added for a missing password.
            errorCode = 0;
            // 1st Try using a SSL connection
            if (validateCredentialByDirectoryEntry(domain, userName, password, true, out errorCode)) {
                return true;
            }

            // Hard coding the error code returned by ADSI library.
            // Checking type of PrincipalException doesn't work because it is also
            // thrown by many other causes that aren't handled by now.
            if (errorCode == unchecked((int)0x8007203A)) {
                // 再度非SSL接続でチャレンジしてみる
                return validateCredentialByDirectoryEntry(domain, userName, password, false, out errorCode);
            }
            return false;
        }

        /// <summary>
        /// プリンシパルコンテキストによるクレデンシャルの検証を行います。
        /// </summary>
        /// <param name="domain">ドメイン</param>
        /// <param name="userName">ユーザ名</param>
        /// <param name="password">パスワード</param>
        /// <param name="bSSL">SSLか否か</param>
        /// <param name="errorCode">エラー値</param>
        /// <returns>検証結果</returns>
        private bool validateCredentialByPrincipalContext(string domain, string userName, string password,
                                                          bool bSSL, out int errorCode) {
            // Set before the try so that a successful ValidateCredentials leaves the code at 0.
            errorCode = 0;
            // Negotiate, Signing and Sealing are always requested; SSL only adds SecureSocketLayer
            // and the ":636" port suffix on the domain.
            var option = ContextOptions.Negotiate | ContextOptions.Signing | ContextOptions.Sealing;
            if (bSSL) {
                domain = domain + ":636";
                option = option | ContextOptions.SecureSocketLayer;
            }
            try {
                // The context is disposed on every path, and ValidateCredentials' true or false
                // result is returned directly.
                using (PrincipalContext context = new PrincipalContext(
                                                                ContextType.Domain,
                                                                domain,
                                                                null,
                                                                option)) {
                    return context.ValidateCredentials(userName, password);
                }
            } catch (PrincipalException pe) {
                // The error code comes from the LdapException wrapped inside the
                // PrincipalException.
                errorCode = ((LdapException)pe.InnerException).ErrorCode;
            } catch {
                // Any other exception collapses to the fixed code 0x50, with no detail from the
                // exception itself.
                errorCode = 0x50;
            }
            return false;
        }

        /// <summary>
        /// ドメイン情報から登録されているユーザアカウント情報の取得を行います
        /// </summary>
        /// <param name="domain">ドメイン</param>
        /// <param name="userName">ユーザ名</param>
        /// <param name="password">パスワード</param>
        /// <param name="bSSL">SSL</param>
        /// <param name="errorCode">返却するエラーコード</param>
        /// <returns>認証結果</returns>
        private bool validateCredentialByDirectoryEntry(string domain, string userName, string password,
                                        bool bSSL, out int errorCode) {

            // This method overwrites Domain, strUserName, strPassword, boolSSL, enSocketType and
            // loginEntry. GetActiveDirectoryInfo and IsUserObject read those fields later, so each
            // call replaces the context they work in.
            errorCode = 0;
            // Encryption is the starting flag. It stays alone only for SSL binds, or when the
            // domain already names port 636, and a null password adds Secure.
            enSocketType = AuthenticationTypes.Encryption;

            // Set IPAddress to Domain
            var ldapURL = (string)domain.Clone();
            // Check whether domain contains port "636"
            if (!ldapURL.Contains(":636")) {

                // Example: domain "corp.local" with bSSL true gives "corp.local:636" and
                // Encryption; with bSSL false it gives "corp.local" and Secure. A domain already
                // holding ":636" keeps Encryption whatever bSSL says.
                if (bSSL) {
                    ldapURL += ":636";
                } else {
                    enSocketType = AuthenticationTypes.Secure;
                }
            }

            // Use the Windows credentials if password isn't given.
            if (null == password) {
                // With no password, DirectoryEntry binds with the caller's own Windows credentials
                // when Secure is set.
                enSocketType |= AuthenticationTypes.Secure;
            }

            // Initialize Instance Members to member
            Domain = ldapURL;
            strUserName = userName;
            // A null password stays null, which is what keeps the Windows-credential bind selected
            // for later DirectoryEntry objects built from these fields.
            strPassword = (null != password) ? (string)password.Clone() : null;

            // 入力したユーザ名にドメイン名等が設定されているかをチェック
            if (!(strUserName.Contains("@") || strUserName.Contains("\\"))) {
                // 入力したユーザ名にドメイン名が含まれない場合
                var domainName = ldapURL.Replace(":636", "");
                // 接続先がIPアドレスでない場合は、ユーザ名にドメイン名を設定
                if (!System.Net.IPAddress.TryParse(domainName, out var ipaddress)) {
                    strUserName = userName + "@" + domainName;
                }
            }

            // Stored so that each UserInfoAD built later can carry adSSL.
            boolSSL = bSSL;

            // String Concatenation about Host name for connection Active directory
            //       from "LDAP://" to "LDAP://HOST_NAME"

            var strTmp = "LDAP://";
            strTmp += ldapURL;

            // The entry gets the domain-qualified name, but the bind does not happen until
            // NativeObject is read below.
            loginEntry = new DirectoryEntry(strTmp, strUserName, strPassword, enSocketType);
            // After the entry is built, strUserName reverts to the name as entered. Later uses,
            // such as adUser on loaded entries and IsUserObject's entries, get that unqualified
            // form.
            strUserName = userName;

            // Reading NativeObject forces ADSI to connect and authenticate, so a bad credential or
            // unreachable server shows up here as an exception.
            try {
                // Trying connect (start authentication)
                var nativeObject = loginEntry.NativeObject;
            } catch (COMException ex) {
                // The COM HRESULT, such as 0x8007203A, is passed out so the callers can decide
                // whether to retry without SSL.
                errorCode = ex.ErrorCode;
                return false;
            } catch (Exception) {
                // Non-COM failures return false with errorCode left at 0.
                return false;
            }

            // loginEntry stays in place after a successful bind, for use by
            // GetActiveDirectoryInfo.
            return true;
        }

        /// <summary>
        /// Activeディレクトリへの連携診断接続を行う
        /// </summary>
        /// <param name="domain">ドメイン</param>
        /// <param name="userName">ユーザ名</param>
        /// <param name="password">パスワード</param>
        /// <param name="bSSL">SSL接続するか否か</param>
        /// <returns>Activeディレクトリへの連携診断を行う</returns>
        public bool ConnectActiveDirectory(string domain, string userName, string password, bool bSSL) {
            // The same bind as CheckValidityWithActiveDirectory, with one attempt and no SSL
            // fallback; the error code is thrown away.
            return validateCredentialByDirectoryEntry(domain, userName, password, bSSL, out _);
        }

        /// <summary>
        /// 取り込んだユーザＩＤ情報をソート
        /// </summary>
        /// <param name="adsiFilter">Active Directoryフィルタ</param>
        public void ShakerSortUserInfo(ADSIFilter adsiFilter) {
            // 要素が１件のみもしくは、データなしの場合はソートを行わない。
            // 件数
            var length = Count;
            // ソートSTART値
            var iStart = 0;
            // ソートEND値
            var iEnd = length;
            // iSort is the index of the right element in the first pair, so the gap between
            // compared elements is iSort - iStart.
            var iSort = iEnd;
            bool bSw;
            // An empty list returns here. A single entry runs one pass with no comparisons and
            // then exits.
            if (length < 1) { return; }

            // The comparer is chosen by filter: the user comparer for ADSIFilter.user and the
            // group comparer for anything else.
            CompareDirectoryInfo compare;
            if (adsiFilter == ADSIFilter.user) {
                compare = new ComapreUserInfo();
            } else {
                compare = new ComapreGroupInfo();
            }

            // This is a comb sort. The gap shrinks by about 1.3 each pass, and once it reaches 1
            // the passes keep running until one makes no swap.
            do {
                // Example with 5 entries: the gaps go 4, 3, 2, 1, then stay at 1, since
                // (1*10+3)/13 is 1. When the gap stops changing, iSort is moved by 0.
                var iBord = (length * 10 + 3) / 13;
                if (iBord < 1) {
                    iBord = 1;
                }
                // Moving iSort by the change in gap keeps iSort - iStart equal to the new gap. For
                // 5 entries iSort goes 5→4→3→2→1.
                if (iBord < length) {
                    iSort -= (length - iBord);
                } else {
                    iSort += (iBord - length);
                }
                length = iBord;

                bSw = false;
                var iCntS = iStart;
                // Each pass compares element iCntS with the element one gap to its right and swaps
                // them when the comparer reports they are out of order.
                for (var i = iSort; i < iEnd; i++) {
                    if (compare.Compare(userInfo[iCntS], userInfo[i]) > 0) {
                        var data = userInfo[iCntS];
                        userInfo[iCntS] = userInfo[i];
                        userInfo[i] = data;
                        bSw = true;
                    }
                    iCntS++;
                }
            } while (length > 1 || bSw);
        }

        /// <summary>
        /// ディレクトリから情報を取得し、
        /// ディレクトリサーチ用リストユーザ名に格納
        /// </summary>
        /// <param name="adsiFilter">Active Directoryフィルタ</param>
        /// <returns>取得Okならtrue,失敗はfalse</returns>
        public bool GetActiveDirectoryInfo(ADSIFilter adsiFilter) {
            // Both objects are declared outside the try so the finally block can dispose them even
            // when the search throws.
            DirectorySearcher DirSearch = null;
            SearchResultCollection results = null;
            try {
                // Get a serach filter
                DirSearch = new DirectorySearcher(loginEntry);
                // Earlier results are dropped, so the list holds only the current filter's
                // entries.
                userInfo.Clear();

                // Get a domain controller. 
                DirSearch.SearchScope = SearchScope.Base;
                // A base-scope search on loginEntry returns the bound object itself. Its ADsPath
                // is expected to carry the domain's DC= parts, which give the domain name.
                var res = DirSearch.FindOne();
                var strDomainController = GetDomainControlServerName(res.Path);
                // Fallback order: DC parts of the path, then DC parts of serverName, then the raw
                // Domain value, which can still include ":636".
                if (strDomainController == string.Empty) {
                    if (res.Properties.Contains("serverName")) {
                        strDomainController = GetDomainControlServerName((string)res.Properties["serverName"][0]);
                    } else {
                        strDomainController = Domain;
                    }
                }

                // Search Scope initialize this mode.
                DirSearch.SearchScope = SearchScope.Subtree;

                // LDAP search filter
                var strWhere = string.Empty;
                // Any filter value other than group searches user objects.
                if (adsiFilter != ADSIFilter.group) {
                    //. ユーザを検索
                    strWhere = "(&(ObjectCategory=User)(sAMAccountName=*))";
                } else {
                    //. グループを検索
                    strWhere = "(&(ObjectCategory=Group)(sAMAccountName=*))";
                }

                // Only the attributes listed below come back in each result.
                DirSearch.Filter = strWhere;
                // 検索必要項目を、PropertiesToLoad()関数で設定する。
                DirSearch.PropertiesToLoad.Add("cn");             // User ID
                DirSearch.PropertiesToLoad.Add("displayName");    // Display Name
                DirSearch.PropertiesToLoad.Add("mail");           // Mail Address
                DirSearch.PropertiesToLoad.Add("pwdlastset");     // Password
                DirSearch.PropertiesToLoad.Add("givenName");      // FirstName
                DirSearch.PropertiesToLoad.Add("sn");             // LastName
                DirSearch.PropertiesToLoad.Add("middleName");     // MiddleName
                DirSearch.PropertiesToLoad.Add("description");    // Description
                DirSearch.PropertiesToLoad.Add("sAMAccountName"); // Login User ID
                DirSearch.PropertiesToLoad.Add("memberOf");       // Group
                DirSearch.PropertiesToLoad.Add("distinguishedName");
                //アカウント無効
                DirSearch.PropertiesToLoad.Add("userAccountControl");
                DirSearch.PropertiesToLoad.Add("objectGUID"); //objectGUID
                // Setting a page size makes the searcher page through results, so large
                // directories are not cut off at the server's per-query limit.
                DirSearch.PageSize = 1000;

                // Exceptions from the searches are not caught here; only the finally block runs
                // before they reach the caller.
                results = DirSearch.FindAll();
                if (results == null) {
                    return false;
                }

                // Setting property of the active directory information from LDAP search result.
                foreach (SearchResult searchResult in results) {
                    // Every entry carries the domain and the bind user, password and SSL flag
                    // taken from the fields set at bind time.
                    var ud = new UserInfoAD {
                        members = new HashSet<string>(),
                        domain = strDomainController,
                        // User/Group情報登録時に使うADドメイン情報
                        adUser = strUserName,
                        adPassword = strPassword,
                        adSSL = boolSSL,
                        memberOf = new HashSet<string>()
                    };
                    // The branch is chosen by comparing the filter string, so it always matches
                    // the filter chosen above.
                    if (strWhere == "(&(ObjectCategory=User)(sAMAccountName=*))") {
                        //ユーザ情報
                        if (searchResult.Properties.Contains("displayName")) {
                            ud.displayName = (string)searchResult.Properties["displayName"][0];
                        }
                        if (searchResult.Properties.Contains("mail")) {
                            ud.mailAddress = (string)searchResult.Properties["mail"][0];
                        }
                        if (searchResult.Properties.Contains("description")) {
                            ud.description = (string)searchResult.Properties["description"][0];
                        }
                        if (searchResult.Properties.Contains("pwdlastset")) {
                            ud.password = Convert.ToString(searchResult.Properties["pwdlastset"][0]);
                        }
                        if (searchResult.Properties.Contains("givenName")) {
                            ud.firstName = (string)searchResult.Properties["givenName"][0];
                        }
                        if (searchResult.Properties.Contains("sn")) {
                            ud.lastName = (string)searchResult.Properties["sn"][0];
                        }
                        if (searchResult.Properties.Contains("middleName")) {
                            ud.middleName = (string)searchResult.Properties["middleName"][0];
                        }
                        if (searchResult.Properties.Contains("sAMAccountName")) {
                            ud.loginID = (string)searchResult.Properties["sAMAccountName"][0];
                        }
                        if (searchResult.Properties.Contains("cn")) {
                            ud.userID = (string)searchResult.Properties["cn"][0];
                        }
                        // The two IDs are reconciled. If sAMAccountName is missing, loginID takes
                        // cn; otherwise userID takes sAMAccountName. For example, cn "Sales User"
                        // with sAMAccountName "suser" gives "suser" for both.
                        if (string.IsNullOrEmpty(ud.loginID)) {
                            ud.loginID = ud.userID;
                        } else {
                            ud.userID = ud.loginID;
                        }
                        if (searchResult.Properties.Contains("memberOf")) {
                            for (var iCnt = 0; iCnt < searchResult.Properties["memberOf"].Count; iCnt++) {
                                ud.memberOf.Add((string)searchResult.Properties["memberOf"][iCnt]);
                            }
                        }

                        if (searchResult.Properties.Contains("distinguishedName")) {
                            ud.distinguishedName = (string)searchResult.Properties["distinguishedName"][0];
                        }

                        //アカウント無効
                        if (searchResult.Properties.Contains("userAccountControl")) {
                            // Bit 0x2 of userAccountControl is the account-disabled flag checked
                            // here; when it is set, accountdisable becomes true.
                            var isDisable = (((int)searchResult.Properties["userAccountControl"][0] & 0x2) == 0x0) ? 0 : 1;
                            ud.accountdisable = (isDisable != 0);
                        }

                        //ObjectGUID
                        if (searchResult.Properties.Contains("objectGUID")) {
                            // The raw objectGUID bytes are turned into a Guid and stored as its
                            // string form.
                            ud.GUID = new Guid((byte[])searchResult.Properties["objectGUID"][0]).ToString();
                        }

                        ud.bIsGroup = false;
                        // 最大文字数をトリミング

                        // 担当者メールアドレス:半角256文字でトリミング
                        ud.mailAddress = TrimStringLength(ud.mailAddress, 256);

                        // 担当者姓名(性）:半角50文字でトリミング
                        ud.firstName = TrimStringLength(ud.firstName, 50);

                        // 担当者姓名(名）:半角50文字でトリミング
                        ud.lastName = TrimStringLength(ud.lastName, 50);

                        // 担当者姓名（ミドル）:半角1文字でトリミング
                        ud.middleName = TrimStringLength(ud.middleName, 1);

                        // 担当者ログイン名:半角50文字でトリミング
                        ud.loginID = TrimStringLength(ud.loginID, 50);

                        // GroupName:半角50文字でトリミング
                        ud.userID = TrimStringLength(ud.userID, 50);

                        // Cleaning runs after trimming. Each replacement swaps one character for
                        // one, so the length limits set above still hold.
                        ud.lastName = ReplaceInvalidCharacterNoMultiByte(ud.lastName);
                        ud.firstName = ReplaceInvalidCharacterNoMultiByte(ud.firstName);
                        ud.middleName = ReplaceInvalidCharacterNoMultiByte(ud.middleName);
                        ud.loginID = ReplaceInvalidCharacterNoMultiByte(ud.loginID);

                        // The displayName attribute read earlier is always overwritten at this
                        // point.
                        if (string.IsNullOrEmpty(ud.lastName) && string.IsNullOrEmpty(ud.firstName)) {
                            // 担当者姓名（姓）あるいは担当者姓名（名）が空の場合、ログインIDを指定する。
                            ud.displayName = ud.loginID;
                        } else {
                            // Example: last "Last", first "First", login "flast" gives
                            // "Last,First(flast)". Commas were already replaced in the name parts,
                            // so the only comma is the separator.
                            ud.displayName = ud.lastName + "," + ud.firstName + "(" + ud.loginID + ")";
                        }

                        userInfo.Add(ud);

                    } else {
                        // グループ情報
                        if (searchResult.Properties.Contains("displayName")) {
                            // Each of the next three reads overwrites displayName, so
                            // sAMAccountName wins over cn, and cn over displayName, whenever they
                            // are present.
                            ud.displayName = (string)searchResult.Properties["displayName"][0];
                        }
                        if (searchResult.Properties.Contains("cn")) {
                            ud.displayName = (string)searchResult.Properties["cn"][0];
                        }
                        if (searchResult.Properties.Contains("sAMAccountName")) {
                            ud.displayName = (string)searchResult.Properties["sAMAccountName"][0];
                        }
                        if (searchResult.Properties.Contains("description")) {
                            ud.description = (string)searchResult.Properties["description"][0];
                        }
                        if (searchResult.Properties.Contains("pwdlastset")) {
                            ud.password = Convert.ToString(searchResult.Properties["pwdlastset"][0]);
                        }

                        if (searchResult.Properties.Contains("memberOf")) {
                            for (var iCnt = 0; iCnt < searchResult.Properties["memberOf"].Count; iCnt++) {
                                ud.memberOf.Add((string)searchResult.Properties["memberOf"][iCnt]);
                            }
                        }

                        if (searchResult.Properties.Contains("distinguishedName")) {
                            ud.distinguishedName = (string)searchResult.Properties["distinguishedName"][0];
                        }

                        // Group entries start with an empty members set, which MapUserToAllGroups
                        // fills later.
                        ud.bIsGroup = true;

                        //ObjectGUID
                        if (searchResult.Properties.Contains("objectGUID")) {
                            ud.GUID = new Guid((byte[])searchResult.Properties["objectGUID"][0]).ToString();
                        }

                        // 最大文字数をトリミング

                        // グループ名:半角50文字でトリミング
                        ud.displayName = TrimStringLength(ud.displayName, 50);

                        // Group names get only the length trim and character cleaning; the user
                        // fields are not set here.
                        ud.displayName = ReplaceInvalidCharacterNoMultiByte(ud.displayName);

                        userInfo.Add(ud);
                    }
                }

            } finally {
                // Both the searcher and the result collection are released even if building an
                // entry throws.
                if (null != DirSearch) {
                    DirSearch.Dispose();
                    DirSearch = null;
                }
                if (results != null) {
                    results.Dispose();
                    results = null;
                }
            }

            // ユーザー情報をソート
            ShakerSortUserInfo(adsiFilter);

            // The sort runs after disposal, on the in-memory list only.
            return true;
        }

        /// <summary>
        /// Enueraate Group Member except user object
        /// </summary>
        /// <param name="groupEntry">entry</param>
        /// <param name="strGroupPath">group path</param>
        /// <param name="info">User information</param>
        /// <returns>Success<c>true</c>, false<c>false</c>.</returns>
        private bool EnumGroupMember(DirectoryEntry groupEntry, string strGroupPath, ref UserInfoAD info) {
            // Reading NativeObject binds to the group. If that fails, the method returns false
            // before any search runs.
            try {
                var nativeObject = groupEntry.NativeObject;
            } catch (Exception) {
                return false;
            }
            // The finally block below disposes both this searcher and groupEntry, so the caller
            // must not use groupEntry after this call.
            DirectorySearcher DirSearch = null;
            try {
                DirSearch = new DirectorySearcher(groupEntry);
                DirSearch.Filter = "(objectClass=*)";

                // Active directory returns up to 1500 values for multivalued attributes.  If more than 1500 values are present,
                // the attribute MUST be "ranged retrieved" by specifying the range for each request.  When all the values have
                // been retrieved, Active directory will set the upper limit to * instead of a value.

                uint iStep = 1000;
                // This is the start index of the next member range to request, advanced by 1000
                // after each returned chunk.
                uint AttributeValueIndex = 0;
                bool bIsEnd = false;

                // Example: the first request is "member;range=0-999". A reply under that exact
                // name means more values remain. A reply named "member;range=0-*" is the last
                // chunk and ends the loop after it is processed.
                while (!bIsEnd) {
                    // uint is used, so the range bounds are never negative.
                    var rangeEnd = AttributeValueIndex + (iStep) - 1;
                    var propertyNameString1 = string.Format("member;range={0}-*", AttributeValueIndex);
                    var propertyNameString2 = string.Format("member;range={0}-{1}", AttributeValueIndex, rangeEnd);
                    DirSearch.PropertiesToLoad.Clear();
                    DirSearch.PropertiesToLoad.Add(propertyNameString2);
                    DirSearch.PageSize = 1000;
                    // A null result ends the method with false, and the finally block still
                    // disposes the objects.
                    var res = DirSearch.FindOne();

                    if (res == null) {
                        return false;
                    }

                    // The name under which the server returned the chunk decides whether to
                    // continue. An empty name means no member values came back.
                    var const_name = res.Properties.Contains(propertyNameString2) ?
                             propertyNameString2 : res.Properties.Contains(propertyNameString1) ?
                             propertyNameString1 : "";

                    if (const_name != "") {
                        for (var iCnt = 0; iCnt < res.Properties[const_name].Count; iCnt++) {
                            var strChild = strGroupPath.Substring(0, strGroupPath.LastIndexOf('/') + 1) + (string)res.Properties[const_name][iCnt];
                            if (IsUserObject(strChild)) {
                                var memberDN = (string)res.Properties[const_name][iCnt];
                                // The DN is split on both ',' and '='. Every part that follows a
                                // "CN" part is added, so "CN=User1,CN=Users,DC=corp" adds both
                                // "User1" and "Users".
                                var dnParts = memberDN.Split(',', '=');
                                for (var iCnt2 = 0; iCnt2 < dnParts.Length; iCnt2++) {
                                    if (dnParts[iCnt2].ToUpper() == "CN" && iCnt2 < dnParts.Length - 1) {
                                        if (info.members == null) {
                                            info.members = new HashSet<string>();
                                        }
                                        info.members.Add(dnParts[iCnt2 + 1]);
                                    }
                                }
                            }
                        }
                        // Only reached when a chunk came back, so the next request starts right
                        // after this range's end.
                        AttributeValueIndex = rangeEnd + 1;
                    }

                    // The loop continues only while the reply used the bounded range name.
                    if (const_name != propertyNameString2) {
                        bIsEnd = true;
                    }
                }

            } finally {
                if (null != DirSearch) {
                    DirSearch.Dispose();
                    DirSearch = null;
                }
                // Disposing the passed-in entry here makes this method its owner.
                if (null != groupEntry) {
                    groupEntry.Dispose();
                    groupEntry = null;
                }
            }

            return true;
        }

        /// <summary>
        /// CNがユーザか判定
        /// </summary>
        /// <param name="strChild">CN</param>
        /// <returns>Success<c>true</c>, False<c>False</c>.</returns>
        private bool IsUserObject(string strChild) {
            // This binds with the stored user, password and authentication type from the last
            // validateCredentialByDirectoryEntry call.
            DirectoryEntry tmpEntry = new DirectoryEntry(strChild, strUserName, strPassword, enSocketType);
            try {
                // An unreachable or unreadable object returns false, so it is treated as not a
                // user.
                var nativeObject = tmpEntry.NativeObject;
            } catch (Exception) {
                return false;
            }
            bool IsUserObject = false;

            DirectorySearcher dirSearch = new DirectorySearcher(tmpEntry);
            if (dirSearch != null) {
                dirSearch.Filter = "(objectClass=*)";
                dirSearch.PropertiesToLoad.Clear();
                dirSearch.PropertiesToLoad.Add("objectCategory");

                var res = dirSearch.FindOne();

                if (res != null) {
                    if (res.Properties.Contains("objectCategory")) {
                        var objectCategory = (string)res.Properties["objectCategory"][0];
                        // The check is case-insensitive through ToLower; only objects whose
                        // objectCategory names the Person category count as users.
                        IsUserObject = objectCategory.ToLower().Contains("cn=person");
                    }
                }
                dirSearch.Dispose();
                dirSearch = null;
            }
            if (tmpEntry != null) {
                tmpEntry.Dispose();
                tmpEntry = null;
            }
            return IsUserObject;
        }

        /// <summary>
        /// ドメインのControllerからサーバ名を取得
        /// </summary>
        /// <param name="serviceName">ドメイン名</param>
        /// <returns>出力ドメイン名</returns>
        public string GetDomainControlServerName(string serviceName) {
            // A null or empty input returns an empty string, and GetActiveDirectoryInfo takes that
            // as the signal to try its fallbacks.
            if (string.IsNullOrEmpty(serviceName)) {
                return string.Empty;
            }

            var allNodes = serviceName.Split(',', '/');
            var domain = string.Empty;

            if (null != allNodes) {
                foreach (var node in allNodes) {
                    if (node.StartsWith("DC=") || node.StartsWith("dc=") ||
                        node.StartsWith("Dc=") || node.StartsWith("dC=")) {
                        var buffer = node;
                        buffer = buffer.Replace("DC=", "");
                        buffer = buffer.Replace("dc=", "");
                        buffer = buffer.Replace("Dc=", "");
                        buffer = buffer.Replace("dC=", "");

                        // Only parts that start with DC= in any letter case are kept. Each is
                        // followed by a dot, so "DC=corp,DC=local" builds "corp.local.".
                        domain += buffer + ".";
                    }
                }
            }

            // The trailing dot is removed. Input with no DC parts gives an empty string.
            domain = domain.TrimEnd('.');
            return domain;
        }

        /// <summary>
        /// 指定された禁止文字を半角スペースに置き換える。
        /// </summary>
        /// <param name="StringPre">禁止文字を検索する文字列</param>
        /// <returns>禁止文字を置き換えた文字列</returns>
        private string ReplaceInvalidCharacterNoMultiByte(string StringPre) {
            // Null passes through unchanged.
            string str = StringPre;

            if (str != null) {
                // The characters '<', '>', '\', '&' and ',' each become a space, so the string
                // length does not change.
                str = str.Replace('<', ' ');
                str = str.Replace('>', ' ');
                str = str.Replace('\\', ' ');
                str = str.Replace('&', ' ');
                str = str.Replace(',', ' ');
            }

            return (str);
        }

        /// <summary>
        /// 指定された文字列を長さにトリミングする。
        /// </summary>
        /// <param name="str">文字列</param>
        /// <param name="len">長さ</param>
        /// <returns>トリミングした文字列</returns>
        private string TrimStringLength(string str, int len) {
            // Lengths are counted in UTF-16 characters, so "abcdef" with len 3 gives "abc". A null
            // string, or one no longer than len, is returned unchanged.
            if (str != null) {
                if (len < str.Length) {
                    return str.Substring(0, len);
                }
            }
            return str;
        }

        #endregion

        protected override bool Dispose(bool disposing) {
            try {
                // Only loginEntry is released; the searchers are disposed in the methods that
                // create them.
                if (disposing && null != loginEntry) {
                    loginEntry.Dispose();
                    loginEntry = null;
                }
            } catch (Exception) {
                throw new Exception("The method or operation is not implemented.");
            }
            return true;
        }
        #region Fields

        /// <summary>
        /// Each list is paired with a dictionary keyed by distinguishedName. Only the setters
        /// rebuild the dictionaries, so changing a list through its getter leaves its dictionary
        /// out of sync.
        /// </summary>
        protected List<UserInfoAD> _ADuserInfo = new List<UserInfoAD>();
        protected Dictionary<string, UserInfoAD> _ADuserInfoDictionary = new Dictionary<string, UserInfoAD>();
        protected List<UserInfoAD> _ADgroupInfo = new List<UserInfoAD>();
        protected Dictionary<string, UserInfoAD> _ADgroupInfoDictionary = new Dictionary<string, UserInfoAD>();

        #endregion

        #region IActiveDirectory Members

        public List<UserInfoAD> ADUserInfo {
            get { return _ADuserInfo; }
            set {
                // A null value becomes an empty list. The dictionary is rebuilt from scratch each
                // time.
                _ADuserInfo = value ?? new List<UserInfoAD>();
                _ADuserInfoDictionary = new Dictionary<string, UserInfoAD>();
                foreach (var user in _ADuserInfo) {
                    // Dictionary.Add throws on a duplicate or null distinguishedName. By then the
                    // list field has already been replaced, and the dictionary holds only the
                    // entries before the failing one.
                    _ADuserInfoDictionary.Add(user.distinguishedName, user);
                }
            }
        }

        /// <summary>
        /// Returns the dictionary instance kept by ADUserInfo's setter.
        /// </summary>
        public Dictionary<string, UserInfoAD> ADUserInfoDictionary {
            get { return _ADuserInfoDictionary; }
        }

        public List<UserInfoAD> ADGroupInfo {
            get { return _ADgroupInfo; }
            set {
                _ADgroupInfo = value ?? new List<UserInfoAD>();
                _ADgroupInfoDictionary = new Dictionary<string, UserInfoAD>();
                foreach (var user in _ADgroupInfo) {
                    _ADgroupInfoDictionary.Add(user.distinguishedName, user);
                }
            }
        }

        public Dictionary<string, UserInfoAD> ADGroupInfoDictionary {
            get { return _ADgroupInfoDictionary; }
        }

        /// <summary>
        /// Needs ADGroupInfo set first, and each group's members set non-null, as
        /// GetActiveDirectoryInfo creates it.
        /// </summary>
        public void MapUserToAllGroups(UserInfoAD user, HashSet<string> memberOflist) {
            foreach (var groupdistinguishedName in memberOflist) {
                UserInfoAD adGroup;
                // Group DNs not found among the loaded groups are skipped without error.
                if (ADGroupInfoDictionary.TryGetValue(groupdistinguishedName, out adGroup)) {
                    // The user is added by distinguishedName. Calling this again for the same user
                    // adds nothing new.
                    if (!adGroup.members.Contains(user.distinguishedName)) {
                        adGroup.members.Add(user.distinguishedName);
                    }
                }
            }
        }

        #endregion
    }
}
