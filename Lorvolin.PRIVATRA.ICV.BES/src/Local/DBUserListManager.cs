/*
 * Builds compressed user-list and permission-list packages from the user database for upload. The
 * public CreateUserList gets two user lists through GetUserList and does nothing when the database
 * update time matches the stored version. Otherwise it writes wofficer.txt and wofficerFE.txt into
 * a tmp folder under a unique temp upload directory, optionally AES-encrypts each file in place,
 * zips the tmp folder, and returns the zip path with a new version stamp. CreatePermissionList
 * uses the same directory, encryption and zip steps for user04.xml, whose per-user permissions
 * GetPermissionList merges from group permissions, with an MD5 hash over its HashBlock element.
 * Failures are logged and give null, and the tmp staging folder is deleted on the way out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Reflection;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;
using Lorvolin.PRIVATRA.ICV.Utility;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Utility;
using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.FESDK;
using PENS = Lorvolin.PRIVATRA.ICV.Encryptions;

namespace Lorvolin.PRIVATRA.ICV.BES.Local
{
    [Obfuscation(Exclude = false, Feature = "-constants")]
    class DBUserListManager
    {
        /// <summary>
        /// 用戸一覧ファイルのファイル名
        /// </summary>
        public const string filename = "wofficer.txt";

        public const string filenameFE = "wofficerFE.txt";
        /// <summary>
        /// 用戸一覧バージョン
        /// </summary>
        private string version;
        /// <summary>
        /// ハードウェア情報
        /// </summary>
        private HardwareInfo info;

        /// <summary>
        /// User number left out of the text user lists; it is compared case-insensitively against
        /// each userNum, and an empty value keeps every user.
        /// </summary>
        public string exceptUser;

        /// <summary>
        /// 最大ユーザ数
        /// </summary>
        public const int maxUserNum = 1000;
        /// <summary>
        /// Name of the XML permission file inside the tmp folder, and also the name of the zip that
        /// CreatePermissionList returns.
        /// </summary>
        public const string permissionFilenameFE = "user04.xml";
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="version">HW指定バージョン</param>
        public DBUserListManager(HardwareInfo info, string version)
        {
            this.info = info;
            this.version = version;
            // The exclusion value is fixed at construction unless the public field is reassigned
            // later.
            exceptUser = Lorvolin.PRIVATRA.ICV.Utility.ConfigUtil.GetConfigData("ExceptUserFromList", "Arbitrator");
        }


        /// <summary>
        /// USERLISTファイル作成処理
        /// </summary>
        private void CreateUserList(string filename, List<UserDetailInfo> userInfo, DateTime dt, bool isSaveAdPassword)
        {
            // Writes one user list as key=value lines in UTF-8: an empty first line, then for each
            // user FirstName, MiddleName, LastName, ID and optionally Password. A null userInfo
            // gives a file holding only the empty line. The stream is closed on the success path,
            // and closed again in finally only if an exception left it open; exceptions still
            // reach the caller.
            StreamWriter sw = null;
            try
            {
                sw = new StreamWriter(filename, false, Encoding.UTF8);

                sw.WriteLine("");
                if (userInfo != null)
                {
                    for (int i = 0; i < userInfo.Count; i++)
                    {
                        // Skips the user only when exceptUser is set and equals userNum ignoring
                        // case; e.g. with exceptUser "Arbitrator", a user numbered "ARBITRATOR" is
                        // left out.
                        if (!(string.IsNullOrEmpty(exceptUser) || string.Compare(exceptUser, userInfo[i].userNum, true) != 0)) continue;
                        // The separator depends on the list index, not on the count of records
                        // written, so it goes before every record except the one at index 0.
                        if (i != 0)
                        {
                            sw.WriteLine("Border=-");
                        }
                        // An empty or null first or last name is written as a single space so the
                        // line keeps a value; the middle name is written as it is.
                        sw.WriteLine("FirstName=" + (string.IsNullOrEmpty(userInfo[i].first) ? " " : userInfo[i].first));
                        sw.WriteLine("MiddleName=" + userInfo[i].middle);
                        sw.WriteLine("LastName=" + (string.IsNullOrEmpty(userInfo[i].last) ? " " : userInfo[i].last));
                        sw.WriteLine("ID=" + userInfo[i].userNum);
                        // AD-login users get a Password line only when the password policy keeps
                        // AD passwords; all other users always get one.
                        if (isSaveAdPassword || !userInfo[i].adLogin)
                        {
                            sw.WriteLine("Password=" + GetUserHushPassward(userInfo[i].password));
                        }
                    }
                }
                sw.Close();
                sw.Dispose();
                sw = null;

            }
            finally
            {
                if (sw != null)
                {
                    try
                    {
                        sw.Close();
                    }
                    catch
                    {
                    }
                    sw = null;
                }
            }
        }

        /// <summary>
        /// ユーザ一覧ファイルの作成
        /// </summary>
        /// <param name="hwversion">HW指定バージョン</param>
        /// <param name="version">生成された一覧バージョン</param>
        /// <returns>ユーザリスト圧縮ファイルに出力した結果</returns>
        public string CreateUserList(string appVersion, string hwversion, string vpuVersion, out string version)
        {
            // Returns the path of the zipped user list and sets version to its stamp. It returns
            // null, with version null, when nothing changed, when list upload is disabled, or on
            // any failure. The steps run in a fixed order: read the password policy, fetch users,
            // decide encryption, write and encrypt wofficer.txt, then wofficerFE.txt, then zip;
            // each later step runs only while Success is still true.
            ULErrorID err = ULErrorID.ERR_ERROR;
            version = null;
            string strUploadDir = null;
            StreamWriter sw = null;
            List<UserDetailInfo> userInfoRecorder, userInfoFE;
            try
            {
                //保存ADユーザーのパスワードの設定を取得する
                bool isSaveAdPassword = getSaveAdUserPasswordSetting();

                //ユーザーリストの取得
                DateTime dt;
                // dt receives the database last-update time, or the current time when the database
                // reports none; it becomes the returned version.
                err = GetUserList(out userInfoRecorder, out userInfoFE, out dt);

                if (!ULErrorUtl.IsSuccess(err))
                {
                    throw new Exception("Get user list error");
                }
                // This check follows IsSuccess, so it is reached only when IsSuccess accepts the
                // unchanged code; no directory exists yet, so there is nothing to clean up.
                if (err == ULErrorID.ERR_DB_NO_CHANGED)
                {
                    return null;
                }
                //アップロードディレクトリ決める
                if (!BesUtil.GetOfficerAdminListUpdateEnabled())
                {
                    // The enable setting is checked after the database queries, so a disabled
                    // upload still costs those reads but creates no files.
                    return null;
                }
                // Each call gets its own folder under the temp path's BES\Up. Files are staged in
                // its tmp subfolder, which is what gets zipped and later deleted, leaving the zip
                // in the parent folder.
                strUploadDir = TempManager.GetUniqTempFolder(Path.Combine(TempManager.GetTempPath(), @"BES\Up")); //同期処理内で全ファイルの処理
                Directory.CreateDirectory(Path.Combine(strUploadDir, "tmp"));
                //ユーザーリストをWindows用にも出力するとき、暗号化が必要
		bool isAesEncrypt = false;
                // For hardware 2.5 and 4.0 with an empty appVersion, files are encrypted only if
                // the VPU version check passes and the AES setting is on; with an appVersion, the
                // setting alone decides. For 2.0, files are encrypted when the FE check passes, or
                // when appVersion is empty and the VPU check passes. Any other hwversion leaves
                // the files unencrypted.
                if("2.5" == hwversion || "4.0" == hwversion)
                {
			bool VPUAesEncryptVersion = UtilFunc.checkVPUAesEncryptVersion(vpuVersion);
			if (string.IsNullOrEmpty(appVersion))
			{
				if (VPUAesEncryptVersion)
				{
					isAesEncrypt = BesUtil.GetOfficerListUpdateAesEncrypted();
				}
				else
				{
					isAesEncrypt = false;
				}
			}
			else
			{
				isAesEncrypt = BesUtil.GetOfficerListUpdateAesEncrypted();
			}
		}
		else if ("2.0" == hwversion)
        	{
                	bool isFEAesEncryptVersion = UtilFunc.checkFEAesEncryptVersion(appVersion);
                	bool VPUAesEncryptVersion = UtilFunc.checkVPUAesEncryptVersion(vpuVersion);

                	//FE Ver2.10以降 or FE VerNULL かつ、VPU_Ver2.10以降 or VPU_VerNULL の場合
                	if(isFEAesEncryptVersion || (string.IsNullOrEmpty(appVersion) & VPUAesEncryptVersion))
                	{
                		isAesEncrypt = true;
                	}
                	else
                	{
                		isAesEncrypt = false;
                	}
		}
		bool Success = true;
		string filenamePath = Path.Combine(Path.Combine(strUploadDir, "tmp"), filename);
           
                //user list file (wofficer.txt)の作成
			    CreateUserList(filenamePath, userInfoRecorder, dt, isSaveAdPassword);

			 if (isAesEncrypt)
			 {
				  // パスを取得（保存先同じolder）
				  string sourceFilename = Path.GetFileNameWithoutExtension(filenamePath) + "tmp";
				  // The encrypted copy goes next to the source with "tmp" added to the base name;
				  // e.g. tmp\wofficer.txt encrypts to tmp\wofficertmp.txt, which is then copied
				  // over wofficer.txt.
				  string outFilename = Path.Combine(Path.GetDirectoryName(filenamePath), sourceFilename) + Path.GetExtension(filenamePath);
				  try
				  {
		
					// A negative result counts as failure: the plain file stays in tmp, but
					// Success false stops the later steps and the whole upload folder is deleted.
					int exitValue = PENS.AesEncryption.EncodeAesFile(filenamePath, outFilename);
					 if (exitValue < 0)	
					 {	   
						 BesOutputLog.OutputElseEventLog(string.Format("Failed to Encode AES File. src: {0}, dest: {1}", filenamePath, outFilename));
						 Success = false;
					 }
					 else
					 {
						DirFileUtil.CopyFile(outFilename, filenamePath, true);
					 }
				  }
				  finally
				  {
					 // The encrypted temporary copy is removed whether encryption succeeded,
					 // failed or threw, so only wofficer.txt remains to be zipped.
					 if (File.Exists(outFilename))
					 {
						DirFileUtil.DeleteFile(outFilename);
					 }
				  }
			 }
			
       	// The FE list is written only if the recorder list step succeeded, and it uses the same
       	// policy flag and encryption decision.
       	if(Success)
       	{
                //user list file (wofficerFE.txt)の作成
                string file1 = Path.Combine(Path.Combine(strUploadDir, "tmp"), filenameFE);
		// userInfoFE holds every valid user with no 1000 cap, unlike the recorder list.
		CreateUserList(file1, userInfoFE, dt,  isSaveAdPassword);

		 if (isAesEncrypt)
		 {
  			// パスを取得（保存先同じolder）
  			string file1sourceFilename = Path.GetFileNameWithoutExtension(file1) + "tmp";
  			string file1outFilename = Path.Combine(Path.GetDirectoryName(file1), file1sourceFilename) + Path.GetExtension(file1);
  			try
  			{
				int exitValue = PENS.AesEncryption.EncodeAesFile(file1, file1outFilename);
				 if (exitValue < 0)	
				 {	   
				 	BesOutputLog.OutputElseEventLog(string.Format("Failed to Encode AES File. src: {0}, dest: {1}", file1, file1outFilename));
					Success = false;
				 }
				 else
				 {
   					DirFileUtil.CopyFile(file1outFilename, file1, true);
				 }
   			}
   			finally
   			{
     				if (File.Exists(file1outFilename))
     				{
        					DirFileUtil.DeleteFile(file1outFilename);
     				}
  			}
		 }
		 
       }                                               
			
                string zipFilename = null;
		Exception exc = null;

		if(Success)
		{
                 	//ファイルの圧縮
                 	zipFilename = Path.Combine(strUploadDir, filename);
                 	// The whole tmp folder is compressed, so both text files go into one archive
                 	// saved as wofficer.txt in the upload folder; exc receives the compressor's
                 	// exception for logging.
                 	Success = MGZip.Compress(Path.Combine(strUploadDir, "tmp"), zipFilename, out exc);
		}
                // On failure the upload folder is deleted best-effort, any compressor exception is
                // logged, and null is returned with version still null.
                if(!Success)
                {
                    if (strUploadDir != null)
                    {
                        try
                        {
                            Directory.Delete(strUploadDir, true);
                        }
                        catch
                        {
                        }
                    }
                    if (exc != null)
                    {
                        BesOutputLog.OutputNetworkEventLog(exc.ToString());
                    }
                    return null;
                }
                //結果を返す
                version = dt.Year.ToString("d4")+ dt.Month.ToString("d2") + dt.Day.ToString("d2")+ 
                          dt.Hour.ToString("d2") + dt.Minute.ToString("d2") + dt.Second.ToString("d2");
                // version was built just above from dt as a four-digit year followed by two-digit
                // month, day, hour, minute and second, 14 digits in all, which is the layout
                // IsUpdate parses back.
                return zipFilename;
            }
            catch (Exception e)
            {
                // Any exception, including the one thrown when GetUserList fails, is logged by
                // message only; the upload folder is deleted best-effort and null is returned.
                BesOutputLog.OutputError(e.Message);
                if (strUploadDir != null)
                {
                    try
                    {
                        Directory.Delete(strUploadDir, true);
                    }
                    catch
                    {
                    }
                }
                version = null;
                return null;
            }
            finally
            {
                if (sw != null)
                {
                    try
                    {
                        sw.Close();
                    }
                    catch
                    {
                    }
                    sw = null;
                }
                // Removes the staging folder on every exit after it was created, so on success
                // only the zip is left in the upload folder.
                if (strUploadDir != null && Directory.Exists(Path.Combine(strUploadDir, "tmp")))
                {
                    DirFileUtil.DeleteDirectory(Path.Combine(strUploadDir, "tmp"));
                }
            }
        }

        /// <summary>
        /// 与えられたパスワード文字列からユーザパスワードを取得する
        /// </summary>
        /// <param name="password">与えられたパスワード文字列</param>
        /// <returns>ユーザパスワード</returns>
        private string GetUserHushPassward(string password)
        {
            // Passes the stored password string through StringConvert.DecodingString with
            // BesEnviroment.PassKey; its result is written after Password=.
            return StringConvert.DecodingString(password, BesEnviroment.PassKey);
        }

        /// <summary>
        /// ユーザ一覧に変更があったか確認を行う処理
        /// </summary>
        /// <param name="update">最終更新日時</param>
        /// <returns>true：更新あり、false：更新なし</returns>
        private bool IsUpdate(DateTime update)
        {
            // Parses version by position as a 4-digit year, then two digits each for the remaining
            // fields, and reports a change when the database time differs. A version that is too
            // short or not numeric, or that gives an invalid date, throws inside the try and
            // counts as changed, so a list is rebuilt.
            if (string.IsNullOrEmpty(this.version))
            {
                return true;
            }
            bool ret = false;
            try
            {
                Int32 currentyyyy = Int32.Parse(this.version.Substring(0, 4));
                int currentMM = Int32.Parse(this.version.Substring(4, 2));
                int currentdd = Int32.Parse(this.version.Substring(6, 2));
                // currentWD takes characters 8-9 and is passed as the hour argument, so currenthh
                // and currentmm become minute and second.
                int currentWD = Int32.Parse(this.version.Substring(8, 2));
                int currenthh = Int32.Parse(this.version.Substring(10, 2));
                int currentmm = Int32.Parse(this.version.Substring(12, 2));
                System.DateTime currentDate = new System.DateTime(currentyyyy, currentMM, currentdd, currentWD,currenthh,currentmm);
                // Equality is the only test; any difference, earlier or later, counts as changed.
                ret = DateTime.Compare(update, currentDate) != 0;
            }
            catch
            {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// 用戸情報の取得
        /// </summary>
        /// <param name="userInfo">用戸情報リスト</param>
        /// <param name="update">最終更新日時</param>
        /// <returns>取得結果</returns>
        private ULErrorID GetUserList(out List<UserDetailInfo> userInfoRecorder, out List<UserDetailInfo> userInfoFE, out DateTime update)
        {
            // Fetches two sorted user lists with one user manager, which finally disposes. It
            // returns ERR_DB_NO_CHANGED when the database update time matches this.version or when
            // both searches find no users, and SUCCESS otherwise. On any failure it returns an
            // error code with both lists null.
            ULErrorID ret = ULErrorID.ERR_ERROR;
            DBErrorInfo dbErr;

            userInfoRecorder = null;
            userInfoFE = null;
            // update defaults to now so the caller gets a stamp even when the database has no
            // update time; in that case IsUpdate is not consulted and the lists are always
            // fetched.
            update = DateTime.Now;

            IUserManager iUM = null;

            try
            {
                iUM = CreateBaseInstance.CreateUserManager(true);
                // Get the date of the last update
                DateTime? dtLastUpdated;
                if (!BesErrorUtl.IsSuccess(iUM.GetUserInfoUpdateTime(out dtLastUpdated, out dbErr)))
                {
                    ret = ConvertErr.Convert(BesErrorID.ErrorDB, dbErr);
                    // ret already holds the converted database error when this throws, and the
                    // catch below returns it.
                    throw new Exception("Get user info update time error");
                }
                else if (dtLastUpdated != null)
                {
                    update = dtLastUpdated.Value;
                    if (!IsUpdate(update))
                    {
                        ret = ULErrorID.ERR_DB_NO_CHANGED;
                        return ret;
                    }
                }

                // Get userInfoRecorder
                UserSearchParam searchParam = new UserSearchParam();
                // The recorder list takes only machine users that are valid.
                searchParam.machineUser = true;
                searchParam.validFlag = true;
                UserSearchResultDetail userResult;
                if (!BesErrorUtl.IsSuccess(iUM.SearchDetail(searchParam, out userResult, out dbErr)))
                {
                    ret = ConvertErr.Convert(BesErrorID.ErrorDB, dbErr);
                    throw new Exception("Get user list error");
                }
                else if (userResult.userInfo != null && 0 < userResult.userInfo.Count)
                {
                    userInfoRecorder = new List<UserDetailInfo>(userResult.userInfo);
                    userInfoRecorder.Sort(new UsrInfoAscendingComparer());
                    // Keeps the first 1000 users after sorting by userNum; e.g. 1200 users give
                    // RemoveRange(1000, 200), which drops the 200 users that sort last.
                    if (maxUserNum < userInfoRecorder.Count)
                    {
                        userInfoRecorder.RemoveRange(maxUserNum, userInfoRecorder.Count - maxUserNum);
                    }
                }

                //Get userInfoFE
                UserSearchParam searchParamFE = new UserSearchParam();
                // The FE list takes every valid user, machine user or not, with no cap.
                searchParamFE.validFlag = true;
                UserSearchResultDetail userResultFE;
                if (!BesErrorUtl.IsSuccess(iUM.SearchDetail(searchParamFE, out userResultFE, out dbErr)))
                {
                    ret = ConvertErr.Convert(BesErrorID.ErrorDB, dbErr);
                    throw new Exception("Get user list error");
                }
                else if (userResultFE.userInfo != null && 0 < userResultFE.userInfo.Count)
                {
                    userInfoFE = new List<UserDetailInfo>(userResultFE.userInfo);
                    userInfoFE.Sort(new UsrInfoAscendingComparer());
                }

                // Both lists empty is reported as unchanged, so the caller writes nothing even
                // though the update time differed.
                if (userInfoRecorder == null && userInfoFE == null)
                {
                    ret = ULErrorID.ERR_DB_NO_CHANGED;
                }
                else
                { 
                ret = ULErrorID.SUCCESS;
                }
                return ret;
   
            }
            catch
            {
                // ret is ERR_ERROR if the manager could not be created, or the converted database
                // error if a query failed.
                userInfoRecorder = null;
                userInfoFE = null;
                return ret;
            }
            finally
            {
                if (iUM != null)
                {
                    iUM.Dispose();
                    iUM = null;
                }
            }
        }

        /// <summary>
        /// Returns the path of the zipped permission file, or null when hwversion is neither 2.5
        /// nor 4.0, when no valid users are found, when list upload is disabled, or on any failure.
        /// It applies the same 2.5/4.0 encryption rule as CreateUserList. There is no update-time
        /// check, so a package is built on every call that finds users.
        /// </summary>
        public string CreatePermissionList(string appVersion, string hwversion, string vpuVersion)
        {
            ULErrorID err = ULErrorID.ERR_ERROR;
            string strUploadDir = null;
            StreamWriter sw = null;
            List<UserDetailInfo> userInfoFE;
            try
            {
            
                // Other hardware versions stop here, before any database access.
                if ("2.5" != hwversion && "4.0" != hwversion)
                    return null;
                
                
                
                //保存ADユーザーのパスワードの設定を取得する
                getSaveAdUserPasswordSetting();
                
                
                
                //ユーザーリストの取得
                
                err = GetPermissionList(out userInfoFE);

                if (!ULErrorUtl.IsSuccess(err))
                {
                    throw new Exception("Get user list error");
                }
                if (err == ULErrorID.ERR_DB_NO_CHANGED)
                {
                    return null;
                }
                //アップロードディレクトリ決める
                if (!BesUtil.GetOfficerAdminListUpdateEnabled())
                {
                    return null;
                }
                strUploadDir = TempManager.GetUniqTempFolder(Path.Combine(TempManager.GetTempPath(), @"BES\Up")); //同期処理内で全ファイルの処理
                // Same staging layout as CreateUserList: one unique upload folder with a tmp
                // subfolder that gets zipped.
                Directory.CreateDirectory(Path.Combine(strUploadDir, "tmp"));

                //ユーザーリストをWindows用にも出力するとき、暗号化が必要
                bool isAesEncrypt = false;
                if("2.5" == hwversion || "4.0" == hwversion)
                {
                	bool VPUAesEncryptVersion = UtilFunc.checkVPUAesEncryptVersion(vpuVersion);

                	if (string.IsNullOrEmpty(appVersion))
                	{
                		if (VPUAesEncryptVersion)
                		{
                			isAesEncrypt = BesUtil.GetOfficerListUpdateAesEncrypted();
                		}
                		else
                		{
                			isAesEncrypt = false;
                		}
                	}
                	else
                	{
                		isAesEncrypt = BesUtil.GetOfficerListUpdateAesEncrypted();
                	}
		}else if ("2.0" == hwversion)
		{
			return null;
		}
                bool Success = true;	

                //user list file (user04.xml)の作成

                string file1 = Path.Combine(Path.Combine(strUploadDir, "tmp"), permissionFilenameFE);
		// userInfoFE is non-null here because GetPermissionList returns SUCCESS only with a filled
		// list.
		CreatePermissionList(file1, userInfoFE, true);

		if (isAesEncrypt)
		{
  			// パスを取得（保存先同じolder）
  			string file1sourceFilename = Path.GetFileNameWithoutExtension(file1) + "tmp";
  			// As with the user lists, user04.xml encrypts to user04tmp.xml, which is copied back
  			// over user04.xml and then deleted.
  			string file1outFilename = Path.Combine(Path.GetDirectoryName(file1), file1sourceFilename) + Path.GetExtension(file1);
  			try
  			{
				int exitValue = PENS.AesEncryption.EncodeAesFile(file1, file1outFilename);
				 if (exitValue < 0)	
				 {	   
				 	BesOutputLog.OutputElseEventLog(string.Format("Failed to Encode AES File. src: {0}, dest: {1}", file1, file1outFilename));
					Success = false;
				 }
				 else
				 {
   					DirFileUtil.CopyFile(file1outFilename, file1, true);
				 }
   			}
   			finally
   			{
     				if (File.Exists(file1outFilename))
     				{
        					DirFileUtil.DeleteFile(file1outFilename);
     				}
  			}
		}

		string zipFilename = null;
		Exception exc = null;
        	
		if(Success)
		{
                 //ファイルの圧縮
                 	zipFilename = Path.Combine(strUploadDir, permissionFilenameFE);
                 	// The archive holds the tmp folder's content and is stored as user04.xml in
                 	// the upload folder.
                 	Success = MGZip.Compress(Path.Combine(strUploadDir, "tmp"), zipFilename, out exc);
		}
                if(!Success)
                {
                    if (strUploadDir != null)
                    {
                        try
                        {
                            Directory.Delete(strUploadDir, true);
                        }
                        catch
                        {
                        }
                    }
                    if (exc != null)
                    {
                        BesOutputLog.OutputNetworkEventLog(exc.ToString());
                    }
                    return null;
                }
                //結果を返す
                return zipFilename;
            }
            catch (Exception e)
            {
                BesOutputLog.OutputError(e.Message);
                if (strUploadDir != null)
                {
                    try
                    {
                        Directory.Delete(strUploadDir, true);
                    }
                    catch
                    {
                    }
                }
                // There is no local or out parameter named version here, so this clears the
                // instance field, and the next IsUpdate call reports a change.
                version = null;
                return null;
            }
            finally
            {
                if (sw != null)
                {
                    try
                    {
                        sw.Close();
                    }
                    catch
                    {
                    }
                    sw = null;
                }
                if (strUploadDir != null && Directory.Exists(Path.Combine(strUploadDir, "tmp")))
                {
                    DirFileUtil.DeleteDirectory(Path.Combine(strUploadDir, "tmp"));
                }
            }
        }
        /// <summary>
        /// Loads all valid users, looks up each distinct group once through a group manager, and
        /// adds that group's permissions to every member's own permission list without duplicates;
        /// the list is then sorted by userNum. The UserDetailInfo objects from the search are
        /// changed in place. A user whose groups list is null throws, and the catch returns a null
        /// list with ret still ERR_ERROR.
        /// </summary>
        private ULErrorID GetPermissionList(out List<UserDetailInfo> userInfoFE)
        {
            ULErrorID ret = ULErrorID.ERR_ERROR;
            DBErrorInfo dbErr;

            userInfoFE = null;

            IUserManager iUM = null;

            try
            {
                UserSearchParam searchParamFE = new UserSearchParam();
                searchParamFE.validFlag = true;

                iUM = CreateBaseInstance.CreateUserManager(true);

                UserSearchResultDetail userResultFE;
                if (!BesErrorUtl.IsSuccess(iUM.SearchDetail(searchParamFE, out userResultFE, out dbErr)))
                {
                    ret = ConvertErr.Convert(BesErrorID.ErrorDB, dbErr);
                    throw new Exception("Get user list error");
                }
                else if (userResultFE.userInfo != null && 0 < userResultFE.userInfo.Count)
                {
                    userInfoFE = new List<UserDetailInfo>(userResultFE.userInfo);

                    // Create Dictionary where Key is GroupID and Value is List of Permissions assigned to group
                    List<int> list = new List<int>();
                    // Collects distinct group IDs across all users; e.g. users in groups {1,2} and
                    // {2,3} give [1,2,3], so each group is queried only once.
                    foreach(UserDetailInfo usr in userInfoFE) 
                    {                        
                      foreach (int g in usr.groups) 
                      {
                          if(list.Contains(g) == false) 
                          {
                             list.Add(g);
                          }
                      }
                    }
                
                    Dictionary<int, List<Lorvolin.PRIVATRA.ICV.BES.Base.Permission>> dicGroups = new Dictionary<int, List<Lorvolin.PRIVATRA.ICV.BES.Base.Permission>>();
                    using(IGroupManager grpManager = CreateBaseInstance.CreateGroupManager(true))
                    {
                    	foreach(int grpID in list)
                    	{
                    	    GroupDetailInfo res = new GroupDetailInfo();
                            dbErr = new DBErrorInfo();
                    	    // Groups whose lookup fails or that carry no permissions stay out of
                    	    // the dictionary, so their members gain nothing from them. The ID list
                    	    // holds no duplicates, so Add never meets an existing key.
                    	    if((BesErrorUtl.IsSuccess(grpManager.GetGroupInformation(new GroupGetInformation() { groupID = grpID, sysID = 0 }, out res, out dbErr)) == true) && res.permission != null && res.permission.Count > 0)
                    	    {
                    	   		dicGroups.Add(grpID, res.permission);
                    	   	}
                    	}
                    }
                    
                    //Add Permission mask for each user generated from groups
                    foreach(UserDetailInfo usr in userInfoFE) 
                    {                        
                      foreach (int g in usr.groups) 
                      {
                          if(dicGroups.ContainsKey(g) == true) 
                          {
                               foreach(Lorvolin.PRIVATRA.ICV.BES.Base.Permission p in dicGroups[g]) 
                               {
                                   // Contains keeps each permission once per user, so the sum in
                                   // CreatePermissionList counts each value once.
                                   if (!usr.permission.Contains(p)) 
                                   {
                                        usr.permission.Add(p);
                                   }
                               }
                          }
                      }
                    }                      
                  
                    userInfoFE.Sort(new UsrInfoAscendingComparer());
                }

                // With no valid users the result is reported as unchanged, and the caller builds
                // nothing.
                if (userInfoFE == null)
                {
                    ret = ULErrorID.ERR_DB_NO_CHANGED;
                }
                else
                { 
                    ret = ULErrorID.SUCCESS;
                }
                return ret;
   
            }
            catch
            {
                userInfoFE = null;
                return ret;
            }
            finally
            {
                if (iUM != null)
                {
                    iUM.Dispose();
                    iUM = null;
                }
            }
        }
        /// <summary>
        /// ユーザー許可一覧ファイル作成処理
        /// </summary>
        private void CreatePermissionList(string filename, List<UserDetailInfo> userInfo, bool isSaveAdPassword)
        {
            // Serializes one Permission.Info per user (ID and the summed permission values) into
            // the Permission XML. It computes an MD5 over the exact serialized HashBlock element,
            // stores it as lowercase hex in Hash, then serializes again to the file. Both passes
            // use the same serializer and namespaces, and HashBlock does not change between them,
            // so the hashed HashBlock text is reproduced in the file.
            StreamWriter sw = null;
   
            try
            {
                Lorvolin.PRIVATRA.ICV.FESDK.Permission permissionFile = new Lorvolin.PRIVATRA.ICV.FESDK.Permission();
                List<Lorvolin.PRIVATRA.ICV.FESDK.Permission.Info> lstPHPermissionInfo = new List<Lorvolin.PRIVATRA.ICV.FESDK.Permission.Info>();
             
                for (int i = 0; i < userInfo.Count; i++)
                {
                	 Lorvolin.PRIVATRA.ICV.FESDK.Permission.Info pHPermissionInfo = new Lorvolin.PRIVATRA.ICV.FESDK.Permission.Info();
                	 pHPermissionInfo.ID = userInfo[i].userNum;
                	 pHPermissionInfo.Permission = 0;

                	 for(int j = 0; j < userInfo[i].permission.Count; j++)
                	 {
                	 	// Permission values are added as longs; because each user's list holds no
                	 	// duplicates, values that are distinct single bits combine like a mask,
                	 	// e.g. 1 and 4 give 5.
                	 	pHPermissionInfo.Permission += (long)userInfo[i].permission[j];
                	 }

                	 lstPHPermissionInfo.Add(pHPermissionInfo);
                }
                 permissionFile.HashBlock = lstPHPermissionInfo.ToArray();
                 System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(Lorvolin.PRIVATRA.ICV.FESDK.Permission));
                 System.Xml.Serialization.XmlSerializerNamespaces ns = new System.Xml.Serialization.XmlSerializerNamespaces();
                 // An empty prefix and namespace mapping suppresses the default xsi and xsd
                 // namespace declarations on the root element.
                 ns.Add(string.Empty, string.Empty);
   				 // StringWriterUTF8 makes the XML declaration of this first pass say utf-8,
   				 // matching the UTF-8 StreamWriter used for the file.
   				 StringWriter writer = new StringWriterUTF8();
                 serializer.Serialize(writer, permissionFile, ns);
                 string strXml = writer.ToString();
                 writer.Close();
                 writer.Dispose();
                 writer = null;
                 
                 // Finds the HashBlock element: the open and close tags when it has entries,
                 // otherwise the self-closing form that an empty array produces. The hash covers
                 // the tags as well as the content.
                 int nStart = strXml.IndexOf("<HashBlock>");
                 int nEnd;
                 if(nStart < 0)
                 {
                    nStart = strXml.IndexOf("<HashBlock />");
                    nEnd = nStart + "<HashBlock />".Length;
                 }
                 else
                 {
                 	nEnd = strXml.IndexOf("</HashBlock>") + "</HashBlock>".Length;
                 }
                 
                 // ComputeHash -   returns byte array  
                 ICVMD5 MD5 = new ICVMD5();

                 // The substring runs from the start of the opening tag to just past the closing
                 // tag, and its UTF-8 bytes are hashed.
                 byte[] bytHash = MD5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(strXml.Substring(nStart, nEnd - nStart)));
                              
                 // Convert byte array to a string   
                 System.Text.StringBuilder sb = new System.Text.StringBuilder();
                 foreach (byte b in bytHash)
                 {
                    // Each byte becomes two lowercase hex digits, so n bytes give 2n characters,
                    // e.g. 16 bytes give 32.
                    sb.Append(b.ToString("x2"));
                 }

                 // Hash is set only after hashing, so its own value is not part of the hashed
                 // text.
                 permissionFile.Hash = sb.ToString();

                 sw = new StreamWriter(filename, false, Encoding.UTF8);
                 serializer.Serialize(sw, permissionFile, ns);
                 sw.Close();
                 sw.Dispose();
                 sw = null;

            }
            finally
            {
                if (sw != null)
                {
                    try
                    {
                        sw.Close();
                    }
                    catch
                    {
                    }
                    sw = null;
                }
            }
        }

        //保存ADユーザーのパスワードの設定を取得する
        private bool getSaveAdUserPasswordSetting()
        {
            // Reads the password policy and returns whether AD users' passwords are kept; a failed
            // read is logged and, like a null setting, treated as true.
            using (ISettingsManager ismgr = CreateBaseInstance.CreateSettingsManager(true))
            {
                PasswordSetting passSetting;
                DBErrorInfo dbErr;
                if (!BesErrorUtl.IsSuccess(ismgr.GetPasswordPolicy(out passSetting, out dbErr)))
                {
                    BesOutputLog.OutputElseEventLog(string.Format("Failed to get Password Policy. {0},{1}", dbErr.errID, dbErr.err));
                    return true; // 失敗した場合も[ADユーザーのパスワードを残す]にする
                }

                return (passSetting.saveADuserPassword == null) ? true : (bool)passSetting.saveADuserPassword;
                
            }
        }

        #region ソートの比較用クラス

        /// <summary>
        /// 用戸情報比較用クラス(昇順)
        /// </summary>
        public class UsrInfoAscendingComparer : IComparer<UserDetailInfo>
        {
            /// <summary>
            /// 比較結果を返す
            /// </summary>
            /// <param name="x">入力データ</param>
            /// <param name="y">入力データ</param>
            /// <returns>比較結果</returns>
            public int Compare(UserDetailInfo x, UserDetailInfo y)
            {
                // Orders users by userNum with string.Compare, which is culture-sensitive and
                // places a null userNum first; if x or y itself is null, the exception is
                // swallowed and the two count as equal.
                try
                {
                    return string.Compare(x.userNum, y.userNum);
                }
                catch
                {
                    return 0;
                }
            }
        }

        #endregion ソートの比較用クラス

		/// <summary>
		/// 抽象クラスを具象クラス化
		/// CS0592: リリース時ビルドエラー対応
		/// </summary>
		private class StringWriterUTF8 : StringWriter
		{
			/// <summary>
			/// StringWriter reports UTF-16 by default, and XmlSerializer writes the writer's
			/// Encoding into the XML declaration; this override makes it declare utf-8.
			/// </summary>
			public override Encoding Encoding
			{
				get
				{
					return Encoding.UTF8;
				}
			}
		}
    }
}
