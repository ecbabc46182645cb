/*
 * Reads and writes server settings. GetPasswordSetting turns parameter rows into a
 * PasswordSetting. WriteNetworkSetting writes port values to configuration and hands the database
 * switch to NewDBConnectionSet. That method does nothing when the server and catalog are
 * unchanged; otherwise it connects with stored credentials, creates a sysadmin login with a random
 * numeric suffix, refreshes release records through ChangeLocalUpdateModule and the schema through
 * UpdateDataBase, drops the system's previous login, records the change, and rewrites SID and the
 * connection string. Its finally block drops the new login when a later step fails, unless the old
 * one is already gone. AddNewDrive checks each drive with isValidDrivePath and a login test before
 * storing through ExecuteSQL.
 */
using System;
using System.Collections.Generic;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using System.Data.SqlClient;
using Lorvolin.PRIVATRA.ICV.BES.Utility;
using System.IO;
using System.ServiceProcess;
using Lorvolin.PRIVATRA.ICV.COMMON;
using System.Reflection;
using System.Xml.Serialization;
using Lorvolin.PRIVATRA.ICV.BES.Extend;
using Lorvolin.PRIVATRA.ICV.BES.Local;


namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// サーバー設定クラス
    /// </summary>
    internal partial class ServerSetting : BaseManager, ISettingsManager
    {
        /// <summary>
        /// パスワード運用設定の取得
        /// </summary>
        protected BesErrorID GetPasswordSetting(ref ProcInfo info)
        {
            // CommonExecuteSQL fills info.data with one row per parameter; on failure its error is
            // returned and this method never sets info.retData.
            BesErrorID err = CommonExecuteSQL(ref info, "Get password setting error");
            if (BesErrorUtl.IsSuccess(err) == false)
            {
                // 取得できなかった場合
                return err;
            }

            // Fields that no row maps to keep whatever the PasswordSetting constructor gives them,
            // and if a parameter ID appears in several rows, the last row wins.
            PasswordSetting setting = new PasswordSetting();
            int paramID;
            
            // 取得したものから。必要な情報を抜き取る
            foreach (SQLReadData data in info.data)
            {
                // IParamID picks the target field, and the value comes from ValN, ValB or ValS
                // depending on the parameter; rows whose ID is not numeric are skipped, and
                // numeric IDs that match no branch have no effect.
                if (int.TryParse(data.data["IParamID"].ToString(), out paramID) == false)
                {
                    // 読み替えられない場合は、次の情報へ
                    continue;
                }
                
                // パスワード運用設定のクラスに、データを Parameter 個別に返す
                if (paramID == (int)CommonPassword.ParameterInfo.DefaultPasswdMaxLength)
                {
                    // Numeric parameters are read from the ValN column through ConvertInt32Null
                    // into nullable int fields; the length and validity-day branches all follow
                    // this pattern.
                    setting.maxStrLeng = BesUtil.ConvertInt32Null(data.data[WordString.ValN]);
                }
                else if (paramID == (int)CommonPassword.ParameterInfo.DefaultPasswdMinLength)
                {
                    setting.minStrLeng = BesUtil.ConvertInt32Null(data.data[WordString.ValN]);
                }
                else if (paramID == (int)CommonPassword.ParameterInfo.DefaultPasswdUseNumber)
                {
                    // Flag parameters read ValB through ConvertInt and cast the result to a
                    // nullable bool; every flag branch below uses the same call and argument.
                    setting.withNumeric = (bool?)BesUtil.ConvertInt(data.data[WordString.ValB], 1);
                }
                else if (paramID == (int)CommonPassword.ParameterInfo.DefaultPasswdUseSymbol)
                {
                    setting.mixStringSize = (bool?)BesUtil.ConvertInt(data.data[WordString.ValB], 1);
                }
                else if (paramID == (int)CommonPassword.ParameterInfo.DefaultPasswdValidDays)
                {
                    setting.effectiveDay = BesUtil.ConvertInt32Null(data.data[WordString.ValN]);
                }
                else if (paramID == (int)CommonPassword.ParameterInfo.DefaultPaswdOsLogin)
                {
                    setting.osLogin = (bool?)BesUtil.ConvertInt(data.data[WordString.ValB], 1);
                }
                else if (paramID == (int)CommonPassword.ParameterInfo.SavePasswordADUser)
                {
                    setting.saveADuserPassword = (bool?)BesUtil.ConvertInt(data.data[WordString.ValB], 1);
                }
                else if (paramID == (int)CommonPassword.ParameterInfo.DefaultPasswdValid)
                {
                    // サーバーのパスワードポリシー有効設定の取得
                    setting.serverPassPolicyValid = (bool?)BesUtil.ConvertInt(data.data[WordString.ValB], 1);
                }
                else if (paramID == (int)CommonPassword.ParameterInfo.LengthPolicyEnabled)
                {
                    // 長さポリシーの取得
                    setting.lengthPolicy = (bool?)BesUtil.ConvertInt(data.data[WordString.ValB], 1);
                }
                else if (paramID == (int)CommonPassword.ParameterInfo.DurationPolicyEnabled)
                {
                    // 期間ポリシーの取得
                    setting.durationPolicy = (bool?)BesUtil.ConvertInt(data.data[WordString.ValB], 1);
                }

                else if (paramID == (int)CommonPassword.ParameterInfo.VPUAdminID)
                {
                    // サーバ制御 VPU ID
                    setting._vpuID = BesUtil.ConvertString(data.data[WordString.ValS]);
                }
                else if (paramID == (int)CommonPassword.ParameterInfo.VPUAdminPW)
                {
                    // サーバ制御 VPU ID PW
                    setting._vpuPW = BesUtil.ConvertString(data.data[WordString.ValS]);
                }
                else if (paramID == (int)CommonPassword.ParameterInfo.BECAdminID)
                {
                    // サーバ制御 BEC ID
                    setting._bwcID = BesUtil.ConvertString(data.data[WordString.ValS]);
                }
                else if (paramID == (int)CommonPassword.ParameterInfo.BECAdminPW)
                {
                    // サーバ制御 BEC ID PW
                    setting._bwcPW = BesUtil.ConvertString(data.data[WordString.ValS]);
                }
                else if (paramID == (int)CommonPassword.ParameterInfo.VPUAdminIDBefore)
                {
                    // サーバ制御 VPU ID (変更前)
                    setting._vpuID_Bef = BesUtil.ConvertString(data.data[WordString.ValS]);
                }
                else if (paramID == (int)CommonPassword.ParameterInfo.VPUAdminPWBefore)
                {
                    // サーバ制御 VPU ID PW (変更前)
                    setting._vpuPW_Bef = BesUtil.ConvertString(data.data[WordString.ValS]);
                }
                else if (paramID == (int)CommonPassword.ParameterInfo.BECAdminIDBefore)
                {
                    // サーバ制御 BEC ID (変更前)
                    setting._bwcID_Bef = BesUtil.ConvertString(data.data[WordString.ValS]);
                }
                else if (paramID == (int)CommonPassword.ParameterInfo.BECAdminPWBefore)
                {
                    // サーバ制御 BEC ID PW (変更前)
                    setting._bwcPW_Bef = BesUtil.ConvertString(data.data[WordString.ValS]);
                }

                else if (paramID == (int)CommonPassword.ParameterInfo.VPUFeID)
                {
                    // サーバ制御 VPU Fe ID
                    setting._vpuFeID = BesUtil.ConvertString(data.data[WordString.ValS]);
                }
                else if (paramID == (int)CommonPassword.ParameterInfo.VPUFePW)
                {
                    // サーバ制御 VPU Fe ID PW
                    setting._vpuFePW = BesUtil.ConvertString(data.data[WordString.ValS]);
                }
                else if (paramID == (int)CommonPassword.ParameterInfo.BECFeID)
                {
                    // サーバ制御 BEC Fe ID
                    setting._bwcFeID = BesUtil.ConvertString(data.data[WordString.ValS]);
                }
                else if (paramID == (int)CommonPassword.ParameterInfo.BECFePW)
                {
                    // サーバ制御 BEC Fe ID PW
                    setting._bwcFePW = BesUtil.ConvertString(data.data[WordString.ValS]);
                }
                else if (paramID == (int)CommonPassword.ParameterInfo.VPUFeIDBefore)
                {
                    // サーバ制御 VPU Fe ID (変更前)
                    setting._vpuFeID_Bef = BesUtil.ConvertString(data.data[WordString.ValS]);
                }
                else if (paramID == (int)CommonPassword.ParameterInfo.VPUFePWBefore)
                {
                    // サーバ制御 VPU Fe ID PW (変更前)
                    setting._vpuFePW_Bef = BesUtil.ConvertString(data.data[WordString.ValS]);
                }
                else if (paramID == (int)CommonPassword.ParameterInfo.BECFeIDBefore)
                {
                    // サーバ制御 BEC Fe ID (変更前)
                    setting._bwcFeID_Bef = BesUtil.ConvertString(data.data[WordString.ValS]);
                }
                else if (paramID == (int)CommonPassword.ParameterInfo.BECFePWBefore)
                {
                    // サーバ制御 BEC Fe ID PW (変更前)
                    setting._bwcFePW_Bef = BesUtil.ConvertString(data.data[WordString.ValS]);
                }
            }

            // The filled object goes back through info.retData, and success is returned even when
            // no row matched, in which case the caller gets an object holding only defaults.
            info.retData = setting;
            return BesErrorID.ErrorSuccess;		            
        }

        /// <summary>
        /// ネットワーク周りの設定を行う
        /// </summary>
        /// <param name="network"></param>
        /// <returns></returns>
        protected BesErrorID WriteNetworkSetting(ref ServerNetworkSetting network, out DBErrorInfo err)
        {
            // err is created before any check so the caller always gets a DBErrorInfo, even when
            // NewDBConnectionSet is never reached.
            err = new DBErrorInfo();
            BesErrorID res = BesErrorID.ErrorSuccess;
            // Without database use nothing is written and ErrorGenericSupport is returned.
            if (IsDBUse == false)
            {
                res = BesErrorID.ErrorGenericSupport;
            }
            else
            {
                // DBとの接続にかかる情報の更新
                if ((BesErrorUtl.IsSuccess(res) == true) && (string.IsNullOrEmpty(network.conectDBString) == false))
                {
                    // BEC のポートの設定
                    if ((BesErrorUtl.IsSuccess(res) == true) && (network.becPort.HasValue == true))
                    {
                        // The whole block runs only when conectDBString is non-empty, so an empty
                        // string writes no port and returns ErrorSuccess. Each write runs only
                        // while res is still success and the port has a value, so the first failed
                        // WriteConfig stops the later ones; ports already written stay written.
                        res = BesUtil.WriteConfig(Enum.GetName(typeof(ParamName), ParamName.ServerBecPortName), network.becPort.ToString());
                    }

                    // BEC UpReceiveForAdmin の設定
                    if ((BesErrorUtl.IsSuccess(res) == true) && (network.becUpPortForAdmin.HasValue == true))
                    {
                        res = BesUtil.WriteConfig(Enum.GetName(typeof(ParamName), ParamName.ServerBecUpPortForAdminName),
                            network.becUpPortForAdmin.ToString());
                    }
                    
                    // BEC UpReceiveForClient のポートの設定
                    if ((BesErrorUtl.IsSuccess(res) == true) && (network.becUpPortForClient.HasValue == true))
                    {
                        res = BesUtil.WriteConfig(Enum.GetName(typeof(ParamName), ParamName.ServerBecUpPortForClientName),
                            network.becUpPortForClient.ToString());
                    }

                    // FE UpServer のポート設定
                    if ((BesErrorUtl.IsSuccess(res) == true) && (network.feUpPort.HasValue == true))
                    {
                        res = BesUtil.WriteConfig(Enum.GetName(typeof(ParamName), ParamName.ServerFEUpPort), network.feUpPort.ToString());
                    }

                    // FE BrodacastServer のポート設定
                    if ((BesErrorUtl.IsSuccess(res) == true) && (network.broadCastPort.HasValue == true))
                    {
                        res = BesUtil.WriteConfig(Enum.GetName(typeof(ParamName), ParamName.ServerSearchFEPortName), network.broadCastPort.ToString());
                    }

                    // DB設定情報を更新しないといけない
                    if ((BesErrorUtl.IsSuccess(res) == true) && (string.IsNullOrEmpty(network.conectDBString) == false))
                    {
                        // The database switch comes after the five port writes and before the HTTP
                        // port, and its DBErrorInfo goes straight back to the caller.
                        res = NewDBConnectionSet(ref network, out err);
                    }
                    // The HTTP port is written only when NewDBConnectionSet's result passes
                    // IsSuccess.
                    if ((BesErrorUtl.IsSuccess(res) == true) && (network.httpPort.HasValue == true))
                    {
                        res = BesUtil.WriteConfig(Enum.GetName(typeof(ParamName), ParamName.ServerHttpPortName), network.httpPort.ToString());
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// データベースの接続を新しくする情報を作る
        /// </summary>
        /// <returns></returns>
        protected BesErrorID NewDBConnectionSet(ref ServerNetworkSetting network, out DBErrorInfo err)
        {
            // The current connection string is read before the arguments are checked, so a request
            // for the same database can return early.
            err = new DBErrorInfo();
            SqlConnectionStringBuilder setting = null;
            string befOld = BesUtil.ReadConfig(ParamName.ServerConnectDBName.ToString());
            // A null network or empty connection string is rejected before any configuration or
            // database is touched.
            if ((network == null) || (string.IsNullOrEmpty(network.conectDBString) == true))
            {
                return BesErrorID.ErrorGenericParam;
            }

            // With no stored connection string there is nothing to compare, so the full switch
            // runs.
            if (string.IsNullOrEmpty(befOld) == false)
            {
                try
                {
                    setting = new SqlConnectionStringBuilder(befOld);
                    SqlConnectionStringBuilder sql = new SqlConnectionStringBuilder(network.conectDBString);
                    // Server and catalog are compared without regard to case; for example "Data
                    // Source=SRV1;Initial Catalog=ICV" against "data source=srv1;initial
                    // catalog=icv" returns ErrorSuccessNoNeed and changes nothing. A string that
                    // fails to parse goes to the empty catch and falls through to the full switch.
                    if ((string.Compare(setting.DataSource, sql.DataSource, true) == 0)
                        && (string.Compare(setting.InitialCatalog, sql.InitialCatalog, true) == 0))
                    {
                        // データソースが同じときは、何もしない
                        return BesErrorID.ErrorSuccessNoNeed;
                    }
                }
                catch
                {
                }
            }

            IDBAccess access = null;
            BesErrorID res;
            // If the system info query yields no SystemID, this 1 is the ID used for matching rows
            // and for the SID written later.
            short systemID = 1;
            int newUserInt = 0;
            bool isFindUser = false;
            string newUser = null;
            string loginUser = string.Empty;
            string instMachine = string.Empty;
            int putInt = 0;
            DBErrorInfo getError = new DBErrorInfo();
            // isError stays true until every step has succeeded; the finally block reads it with
            // isOldDropped and newUser to decide whether to drop the login made here.
            bool isError = true;
            bool isSamePasswd = false;
            bool isOldDropped = false;
            // The SID in effect before the switch is kept so it can be written back if saving the
            // connection string fails.
            short useSystemID = BesEnviroment.SystemID;

            // 重複しないユーザー名の生成
            Random rnd = new System.Random();
            
            // From here on, every exit from the try, including the early returns, passes through
            // the finally block that closes and disposes access.
            access = CreateBaseInstance.CreateDBAccess(false);
            try
            {
                // Server and catalog come from the requested string, but the user and password are
                // replaced with the stored DBUFE and DBPFE values.
                setting = new SqlConnectionStringBuilder(network.conectDBString);

                setting.UserID = BesUtil.ReadConfig("DBUFE");
                setting.Password = BesUtil.ReadConfig("DBPFE");
                // If either stored value is missing, nothing is opened and ErrorDBOpen is returned
                // with InvalidDBConnection.
                if (string.IsNullOrEmpty(setting.UserID) == true ||
                    string.IsNullOrEmpty(setting.Password) == true)
                {
                    err.errID = DBErrorID.InvalidDBConnection;
                    return BesErrorID.ErrorDBOpen;
                }
                // Stored credentials are decoded with BesEnviroment.PassKey, the same key later
                // used to encode the new login for storage.
                setting.UserID = StringConvert.DecodingString(setting.UserID, BesEnviroment.PassKey);
                setting.Password = StringConvert.DecodingString(setting.Password, BesEnviroment.PassKey);

                // データベースに接続する
                if (BesErrorUtl.IsSuccess(res = access.Open(setting.ConnectionString)) == false)
                {
                    // A failed open is reported as InvalidDBConnection, while the access error
                    // code itself is returned.
                    err.errID = DBErrorID.InvalidDBConnection;
                    return res;
                }

                // 自分のシステムIDを取得する
                string sql = "EXEC dbo.gsp_ICVSystemInfoGet";
                List<SQLReadData> result;
                // This query and those after it pass err by reference, so a failure leaves the DB
                // error filled in by access.Query.
                if (BesErrorUtl.IsSuccess(res = access.Query(false, true, ref sql, out result, ref err)) == false)
                {
                    // DBと認証に失敗している
                    return res;
                }
                // The SystemID of the first row is taken as this system's ID, and every row is
                // then scanned for entries belonging to that ID.
                if ((result != null) && (result.Count > 0))
                {
                    // 一番最初のものはシステムIDである
                    if ((result[0].data.Contains(WordString.SystemID) == true) && (result[0].data[WordString.SystemID] != null))
                    {
                        // 自分のシステムIDを格納する
                        systemID = (short)BesUtil.ConvertInt(result[0].data[WordString.SystemID], 16);
                    }

                    // ログインユーザー表記も取得しておく
                    foreach (SQLReadData data in result)
                    {
                        // A row matches when its SystemID text equals systemID, compared without
                        // regard to case; if several rows match, the last one's LoginUser wins. If
                        // none matches, loginUser stays empty and no old login will be dropped.
                        if ((data.data.Contains(WordString.LoginUser) == true) && (data.data[WordString.LoginUser] != null) &&
                            (data.data.Contains(WordString.SystemID) == true) && (result[0].data[WordString.SystemID] != null) &&
                            (string.Compare(systemID.ToString(), data.data[WordString.SystemID].ToString(), true) == 0))
                        {
                            // 自システムのシステムID のユーザー名を取得する
                            loginUser = BesUtil.ConvertString(data.data[WordString.LoginUser]);
                        }

                        // The install-time machine name found here is later passed as @OldMachine
                        // so the stored machine entry can be replaced.
                        if ((data.data.Contains(WordString.InstMachine) == true) && (data.data[WordString.InstMachine] != null) &&
                            (data.data.Contains(WordString.SystemID) == true) && (result[0].data[WordString.SystemID] != null) &&
                            (string.Compare(systemID.ToString(), data.data[WordString.SystemID].ToString(), true) == 0))
                        {
                            // 自システムのシステムID のマシン名はインスト時のもの
                            instMachine = BesUtil.ConvertString(data.data[WordString.InstMachine]);
                        }
                    }
                }                

                // 設定されていなければ、設定に失敗したものとして扱う
                string user = BesUtil.ReadConfig("UserPF");
                string passWD = BesUtil.ReadConfig("DBFP");
                // Without a stored login prefix and password no login can be made, so the switch
                // fails with ErrorSettingNetworkChange.
                if (string.IsNullOrEmpty(user) == true || string.IsNullOrEmpty(passWD) == true)
                {
                    err.errID = DBErrorID.ErrorInServer;
                    return BesErrorID.ErrorSettingNetworkChange;
                }
                // Both are stored encoded; user is used as the login name prefix and passWD as the
                // new login's password.
                user = StringConvert.DecodingString(user, BesEnviroment.PassKey);
                passWD = StringConvert.DecodingString(passWD, BesEnviroment.PassKey);

                // ログインの一覧を取得する
                sql = "EXEC sys.sp_helplogins";
                // sys.sp_helplogins lists the server's logins, which is used both to avoid name
                // clashes and to confirm that the old login exists.
                if (BesErrorUtl.IsSuccess(res = access.Query(false, true, ref sql, out result, ref err)) == false)
                {
                    // DBと認証に失敗している
                    return res;
                }

                // 既存のログインと重複しない番号を探す
                if ((result != null) && (result.Count > 0))
                {
                    // If the list is empty the loop is skipped, leaving newUserInt at 0 and
                    // isSamePasswd false.
                    isFindUser = false;
                    while (isFindUser == false)
                    {
                        // Each pass draws a candidate from 0 to 999998 and assumes it is free
                        // until a row clashes.
                        isFindUser = true;

                        // 乱数を生成する
                        newUserInt = rnd.Next(999999);
                        
                        // データベース内のログインユーザーと、生成した番号が重複していないかを確認する
                        foreach (SQLReadData data in result)
                        {
                            // Only rows that have both the LoginName and AUser columns and a
                            // non-null login name are considered.
                            if ((data.data.Contains(WordString.LoginName) == true) && (data.data.Contains(WordString.AUser) == true) &&
                                (data.data[WordString.LoginName] != null))
                            {
                                // A pass that finds no clash walks every row, so the final pass
                                // always sees the whole list and isSamePasswd is correct even if
                                // earlier passes broke off.
                                string oldUser = BesUtil.ConvertString(data.data[WordString.LoginName]);
                                if ((string.IsNullOrEmpty(loginUser) == false) && (string.Compare(oldUser, loginUser, true) == 0))
                                {
                                    // 自システムのシステムID のユーザーが存在する
                                    isSamePasswd = true;
                                }
                                
                                // ログイン名からユーザー名の接頭辞を取り除く
                                oldUser = oldUser.Replace(user, "");

                                // Replace removes every occurrence of the prefix, and only a
                                // purely numeric remainder counts. For example, with prefix "icv"
                                // the login "icv42" leaves 42, which clashes with candidate 42,
                                // while "icvadmin" never clashes.
                                if ((int.TryParse(oldUser, out putInt) == true) && (newUserInt == putInt))
                                {
                                    // ユーザー名が競合する場合は、新しい乱数を作り直して最初からやり直し
                                    isFindUser = false;
                                    // break leaves the row scan with isFindUser false, so the
                                    // while loop draws a new number and rescans from the first
                                    // row.
                                    break;
                                }
                            }
                        }
                    }
                }

                // ユーザー名を生成する
                newUser = string.Format("{0}{1}", user, newUserInt);

                // ログインを作成する
                sql = string.Format("CREATE LOGIN [{0}] WITH PASSWORD=N'{1}', DEFAULT_DATABASE=[{2}], DEFAULT_LANGUAGE=[us_english], " +
                     @"CHECK_EXPIRATION=OFF, CHECK_POLICY=OFF",
                     EscapeSqlName(newUser),
                     EscapeSqlString(passWD),
                     EscapeSqlName(setting.InitialCatalog));
                // The login gets the decoded password and the new catalog as its default database,
                // with expiration and policy checks off. Names are bracket-escaped and string
                // values quote-escaped before being placed in the SQL text.
                if (BesErrorUtl.IsSuccess(res = access.Query(false, false, ref sql, out result, ref err)) == false)
                {
                    // 新しいログイン名の作成に失敗したので、もとに戻す
                    newUser = null;
                    // Clearing newUser stops the finally block from issuing a DROP for a login
                    // that was never created.
                    return res;
                }

                // sys admin 権限を与える
                sql = string.Format("EXEC sys.sp_addsrvrolemember @loginame = N'{0}', " +
                     @"@rolename = N'sysadmin'",
                     EscapeSqlString(newUser));
                // The new login is added to the sysadmin server role by name.
                if (BesErrorUtl.IsSuccess(res = access.Query(false, false, ref sql, out result, ref err)) == false)
                {
                    // ログイン権限の付与に失敗したので、もとに戻す
                    newUser = null;
                    return res;
                }

                // ローカルの更新モジュールを最新にする
                if (ChangeLocalUpdateModule(setting.ConnectionString) == false)
                {
                    // If the release records cannot be refreshed against the new database, the
                    // switch fails with ErrorDBRequest and InvalidFilePath.
                    err.errID = DBErrorID.InvalidFilePath;
                    return BesErrorID.ErrorDBRequest;
                }

                // データベースのバージョンアップが行われる場合はそれを更新する
                if (UpdateDataBase.Update(setting.ConnectionString) == false)
                {
                    // A failed schema update is reported as ErrorDBRead with ErrorInServer.
                    err.errID = DBErrorID.ErrorInServer;
                    return BesErrorID.ErrorDBRead;
                }

                // 以前のログインユーザー（自分のシステム ID に従ったログイン）が存在する場合は削除する
                // (after the module and schema updates, so that their failure leaves it in place)
                if ((isSamePasswd == true) && (string.IsNullOrEmpty(loginUser) == false))
                {
                    // The old login is dropped only when sp_helplogins showed it, so a name
                    // recorded in system info but missing on the server is left alone.
                    sql = string.Format("DROP LOGIN [{0}]", EscapeSqlName(loginUser));
                    if (BesErrorUtl.IsSuccess(res = access.Query(false, true, ref sql, out result, ref err)) == false)
                    {
                        // 以前のログインを削除できない場合 - DB で何かを使用している
                        err.errID = DBErrorID.SettingUsedDB;
                        // If the drop fails, the old login remains and the finally block drops the
                        // new one, leaving the server as it was apart from the module and schema
                        // updates.
                        return res;
                    }
                    // Once the old login is gone, the new one is the system's only login, so later
                    // failures keep it.
                    isOldDropped = true;
                }

                // 保存用にエンコードする
                setting.UserID = StringConvert.EncodingString(newUser, BesEnviroment.PassKey);
                // The connection string saved below therefore holds the new user and password
                // encoded with PassKey, not in plain text.
                setting.Password = StringConvert.EncodingString(passWD, BesEnviroment.PassKey);

                // SystemInfo の更新を行う
                string newMachine = System.Environment.UserDomainName + "\\" + System.Environment.MachineName;
                // The new machine is the domain and machine name, for example "CORP\HOST01"; the
                // stored procedure gets the new and old user and machine so it can replace this
                // system's entry.
                sql = string.Format("EXEC gsp_ICVSystemInfoSet @SystemID = {0}, @NewUser = N'{1}', @OldUser = N'{2}', " +
                     @"@NewMachine = N'{3}', @OldMachine = N'{4}'",
                     systemID,
                     EscapeSqlString(newUser),
                     EscapeSqlString(loginUser),
                     EscapeSqlString(newMachine),
                     EscapeSqlString(instMachine)
                    );
                if (BesErrorUtl.IsSuccess(res = access.Query(false, true, ref sql, out result, ref err)) == false)
                {
                    // DBに保存ができない場合 - 何が起こっているのか不明
                    return res;
                }
            
                // SID is written before the connection string so that a failed connection string
                // write can put the previous SID back.
                if (BesErrorUtl.IsSuccess(res = BesUtil.WriteConfig("SID", systemID.ToString())) == false)
                {
                    err.errID = DBErrorID.ErrorInServer;
                    return res;
                }
                // This is the same key the start of the method reads through
                // ParamName.ServerConnectDBName.ToString(), since an enum's ToString gives its
                // member name.
                if (BesErrorUtl.IsSuccess(res = BesUtil.WriteConfig("ServerConnectDBName", setting.ConnectionString)) == false)
                {
                    // システムIDを元に戻す
                    BesUtil.WriteConfig("SID", useSystemID.ToString());
                    // The SID rollback's own result is not checked; the connection string write
                    // error is the one returned.
                    err.errID = DBErrorID.ErrorInServer;
                    return res;
                }
                // Only this point marks success; every return above leaves isError true.
                isError = false;
            }
            catch(Exception err2)
            {
                // Any exception is logged and reported as ErrorSettingNetworkChange, and the
                // finally block still runs its cleanup.
                BesOutputLog.OutputError(err2.Message);
                err.errID = DBErrorID.ErrorInServer;
                return BesErrorID.ErrorSettingNetworkChange;
            }
            finally
            {
                // A login created in this call is dropped on any failure after creation, unless
                // the previous login is already dropped (it is then the system's only login); the
                // result of the drop is not checked.
                if ((isError == true) && (isOldDropped == false) && (access != null) && (string.IsNullOrEmpty(newUser) == false))
                {
                    // 失敗した場合は、作成したログインを削除する
                    List<SQLReadData> dropResult;
                    // The name is bracket-escaped exactly as it was when the login was created.
                    string dropSql = string.Format("DROP LOGIN [{0}]", EscapeSqlName(newUser));
                    // getError receives the drop's error so the caller's err still holds the
                    // failure that caused the rollback.
                    access.Query(false, false, ref dropSql, out dropResult, ref getError);
                }

                // Closing and disposing here covers the early returns as well as success and
                // exceptions.
                if (access != null)
                {
                    access.Close();
                    access.Dispose();
                    access = null;
                }
            }

            // Reached only after isError was cleared, so no rollback ran.
            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// SQL の識別子に埋め込む値をエスケープする
        /// </summary>
        private static string EscapeSqlName(string value)
        {
            // Doubles closing brackets so the value can sit inside [ ], for example "a]b" becomes
            // "a]]b"; null is returned as is, and string.Format renders it as empty.
            return (value == null) ? value : value.Replace("]", "]]");
        }

        /// <summary>
        /// SQL の文字列リテラルに埋め込む値をエスケープする
        /// </summary>
        private static string EscapeSqlString(string value)
        {
            // Doubles single quotes for an N'...' literal, for example "O'Brien" becomes
            // "O''Brien"; null passes through unchanged.
            return (value == null) ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// 更新モジュールの、BESセットアップ関係をローカルで上書き
        /// </summary>
        /// <param name="connect">接続文字列</param>
        /// <returns>true:成功 false:失敗</returns>
        private bool ChangeLocalUpdateModule(string connect)
        {
            IMachineManager machineSetting = null;
            SoftwareReleasedSearchParam param = new SoftwareReleasedSearchParam();
            SoftwareReleasedSearchResult result;
            DBErrorInfo err;
            // The local BEA and BEC folders under the install path hold the installers whose
            // versions are compared with the database records.
            string admPath = System.IO.Path.Combine(BesUtil.GetInstallPath(), "BEA");
            string optPath = System.IO.Path.Combine(BesUtil.GetInstallPath(), "BEC");
            SoftwareReleasedChangeInfo change = new SoftwareReleasedChangeInfo();
            // Both local installer versions are read once before the loop and are compared with
            // each matching release record.
            string oldAdmVer = BesUtil.GetMsiVersion(System.IO.Path.Combine(admPath, "BEASetup.msi"));
            string oldOptVer = BesUtil.GetMsiVersion(System.IO.Path.Combine(optPath, "BECSetup.msi"));

            try
            {
                machineSetting = CreateBaseInstance.CreateMachineSetting(false);
                // The machine manager is pointed at the new database by the connection string it
                // is given, not at the one currently in configuration.
                machineSetting.SetDBInfo(connect, -1);
                machineSetting.ProcessUserID = 1;


                // A default search parameter is used; a failed search, a null result or a null
                // list all return false.
                if ((BesErrorUtl.IsSuccess(machineSetting.SearchSoftwareReleased(param, out result, out err)) == false)
                    || (result == null) || (result.info == null))
                {
                    return false;
                }
                // change is reused for each record; optInfo is recreated per record so earlier
                // values don't carry over, while the reqInfo fields are overwritten each time.
                foreach (SoftwareReleasedSearchResult.SoftwareReleasedDetailInfo data in result.info)
                {
                    if (data.softwareID == SoftwareID.BEAdmin)
                    {
                        // The request identifies the database record by its softwareID and
                        // version, and newVersion is set only when the local installer's version
                        // differs, for example a record at 2.0 with a local 2.1 gets newVersion
                        // 2.1. The comment and modulePath always take the local version and
                        // folder.
                        change.optInfo = new SoftwareReleasedChangeInfo.SoftwareReleasedChangeInfoOpt();
                        change.reqInfo.softwareID = data.softwareID;
                        change.reqInfo.version = data.version;
                        if (data.version != oldAdmVer)
                        {
                            change.optInfo.newVersion = oldAdmVer;
                        }
                        change.optInfo.comment = oldAdmVer;
                        change.optInfo.modulePath = admPath;
                        change.optInfo.noMakeParam_Hash = true;
                        
                        // The first failed change aborts the whole refresh with false.
                        if (BesErrorUtl.IsSuccess(machineSetting.ChangeSoftwareReleasedInfo(change, null, null, out err))
                            == false)
                        {
                            return false;
                        }
                    }
                    else if (data.softwareID == SoftwareID.BEOperate)
                    {
                        // Same handling as BEAdmin, but using the BEC folder and its installer
                        // version.
                        change.optInfo = new SoftwareReleasedChangeInfo.SoftwareReleasedChangeInfoOpt();
                        change.reqInfo.softwareID = data.softwareID;
                        change.reqInfo.version = data.version;
                        if (data.version != oldOptVer)
                        {
                            change.optInfo.newVersion = oldOptVer;
                        }
                        change.optInfo.comment = oldOptVer;
                        change.optInfo.modulePath = optPath;
                        change.optInfo.noMakeParam_Hash = true;
                        
                        if (BesErrorUtl.IsSuccess(machineSetting.ChangeSoftwareReleasedInfo(change, null, null, out err))
                            == false)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        // Any other record is unregistered when its module folder does not exist
                        // on this machine.
                        bool isExists;
                        try
                        {
                            // Directory.Exists returns false for a null or empty path, and the
                            // catch treats any other failure the same way.
                            isExists = Directory.Exists(data.modulePath);
                        }
                        catch
                        {
                            // 確認できない場合は存在しないものとして扱う
                            isExists = false;
                        }

                        if (isExists == false)
                        {
                            SoftwareReleasedUnreg delete = new SoftwareReleasedUnreg();
                            delete.softwareID = data.softwareID;
                            delete.version = data.version;
                            // The unregister result is not checked, so a failed unregister does
                            // not stop the loop.
                            machineSetting.UnregistSoftwareReleased(delete, null, out err);
                        }
                    }
                }
            }
            catch
            {
                // An exception anywhere in the search or changes makes the caller treat the
                // refresh as failed.
                return false;
            }
            finally
            {
                // The manager is disposed on every exit, including the early returns inside the
                // loop.
                if (machineSetting != null)
                {
                    machineSetting.Dispose();
                    machineSetting = null;
                }
            }
            return true;
        }


        /// <summary>
        /// パス登録
        /// </summary>
        protected BesErrorID AddNewDrive(ref ProcInfo info)
        {
            // The error detail is cleared first so a stale value from an earlier call does not
            // reach the caller.
            info.err.err = null;
            BesErrorID res = BesErrorID.ErrorSuccess;

            // Drive checks run only with database use, but ExecuteSQL below runs either way.
            if (IsDBUse == true)
            {
                // info.obj must hold a DriveSet, and a null drive list skips the checks.
                DriveSet set = (DriveSet)info.obj;
                if (set.drives != null)
                {
                    foreach (DriveSet.DriveParam node in set.drives)
                    {
                        // パスを確認する
                        if (isValidDrivePath(node) == false)
                        {
                            // パスが不正であれば、登録失敗
                            info.err.errID = DBErrorID.InvalidFilePath;
                            // The first invalid drive aborts the request before ExecuteSQL, so
                            // none of the drives are stored.
                            return BesErrorID.ErrorGenericParam;
                        }

                        // ドライブへのログインを確認する
                        string path = string.Empty;
                        if (ProtocolExtension.IsUncPath(node.Protocol))
                        {
                            // For UNC protocols the login target is the share plus the subpath,
                            // for example drive "\\srv\share" with path "data" gives
                            // "\\srv\share\data"; other protocols use the drive alone.
                            path = System.IO.Path.Combine(node.drive, node.path);
                        }
                        else
                        {
                            path = node.drive;
                        }
                        
                        res = BesUtil.FWrapLoginDrive(new WrapperParam(node), path, node.account,
                            node.password, true, true);
                        // Only a bad account stops the request; any other result from the login
                        // test is overwritten by ExecuteSQL below.
                        if (res == BesErrorID.ErrorPathInvalidAccount)
                        {
                            info.err.errID = DBErrorID.PathInvalidAccount;
                            return BesErrorID.ErrorPathInvalidAccount;
                        }
                    }
                }
            } 

            // ExecuteSQL stores the request from info, and its error is logged and returned as it
            // is.
            res = ExecuteSQL(ref info);
            if (BesErrorUtl.IsSuccess(res) == false)
            {
                BesOutputLog.OutputError("An error occurred when add new drive.");
                return res;
            }
            return BesErrorID.ErrorSuccess;
        }


        /// <summary>
        /// UNC entries need both drive and path, for example "\\srv\share" with "data"; other
        /// protocols need only a drive such as "D:", and an empty path is accepted.
        /// </summary>
        private bool isValidDrivePath(DriveSet.DriveParam item)
        {
            if (ProtocolExtension.IsUncPath(item.Protocol))
            {
                // UNC パスは、ドライブとパスの両方が含まれている必要がある
                if ((string.IsNullOrEmpty(item.drive) == true) ||
                    (string.IsNullOrEmpty(item.path) == true))
                {
                    return false;
                }
            }
            else
            {
                // ドライブだけで登録するものは、ドライブ名を含める必要がある
                if (string.IsNullOrEmpty(item.drive) == true)
                {
                    return false;
                }                    
            }
            return true;
        }

    }
}
