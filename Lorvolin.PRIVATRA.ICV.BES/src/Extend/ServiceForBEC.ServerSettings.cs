/*
 * Turns server-setting requests into reply packets by handing each request to a settings manager
 * and packaging the outcome. Every handler follows the same path: a null manager is answered with
 * ErrorInServer, a null (or, for logical drives, empty) request with InvalidParam, and otherwise
 * the manager's success or error decides the reply. The outcome goes into a SrvSettingEventArgs
 * tagged with the process ID, with End set, and is wrapped in a NORMAL_DATA SendDataPack under the
 * same ID. Most handlers also write an event-log entry for success or failure. The network
 * handlers blank the user ID and password in connection strings before logging them or sending
 * them back.
 */
using System;
using System.ServiceProcess;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.BES.Utility;
using Lorvolin.PRIVATRA.ICV.Utility;
using System.Data.SqlClient;
using Stat = Lorvolin.PRIVATRA.ICV.BES.Base.DBErrorID;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    internal partial class ServiceForBEC : BesDisposable, IServiceForBEC
    {

        /// <summary>
        /// Saves a whole settings bundle; the manager must really be a ServerSetting, because the
        /// cast throws InvalidCastException for any other ISettingsManager. Unlike the other
        /// handlers, a null param is not rejected here and is handed straight to SetAllSetting.
        /// </summary>
        protected void AllAdd(ref ISettingsManager sSetting, ProcID pID, ref ServerSettingAll param, out SendDataPack retPack)
        {
            // The process ID is stored both in the event args and as the packet's type number, so
            // the client can match the reply to its request.
            var result = new SrvSettingEventArgs(pID);
            var error = new DBErrorInfo();
            result.End = true; //BEC側で次の設定を行わないフラグを設定

            // A missing manager is treated as a server-side fault (ErrorInServer), not a bad
            // request, and is checked before anything else.
            if (sSetting == null)
            {
                result.IsSuccess = false;
                result.ErrorErrID = Stat.ErrorInServer;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, result);
                return;
            }

            // Success is assumed up front and only cleared when the save reports failure, so on
            // failure the reply carries both IsSuccess false and the manager's error details.
            result.IsSuccess = true;
            // Every section the request carries is stored in one call; a missing section is left
            // as it is.
            if (!((ServerSetting)sSetting).SetAllSetting(ref param, out error).IsSuccess())
            {
                result.IsSuccess = false;
                result.Error = error;
            }

            // Only the status object goes into the reply.
            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, result);
        }

        /// <summary>
        /// Reads the database server information and returns it as UserData; it takes no request
        /// parameter, and a failure is not written to the event log.
        /// </summary>
        protected void SettingSearchDBServer(ref ISettingsManager sSetting, ProcID pID
                                            , out SendDataPack retPack)
        {
            var result = new SrvSettingEventArgs(pID);
            var error = new DBErrorInfo();
            result.End = true;

            if (sSetting == null)
            {
                result.IsSuccess = false;
                result.ErrorErrID = Stat.ErrorInServer;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, result);
                return;
            }

            DBServerInfo info;
            if (!sSetting.SearchDataBaseServerInfo(out info, out error).IsSuccess())
            {
                result.Error = error;
                result.IsSuccess = false;
            }
            else
            {
                result.IsSuccess = true;
                result.UserData = info;
            }

            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, result);
        }

        /// <summary>
        /// 選択論理ドライブを取得する
        /// </summary>
        protected void SettingSearchLogicalDrive(ref ISettingsManager sSetting, ProcID pID, ref LogicalDriveSearchParam param,
                                                out SendDataPack retPack)
        {
            var result = new SrvSettingEventArgs(pID);
            var error = new DBErrorInfo();
            result.End = true;

            if (sSetting == null)
            {
                result.IsSuccess = false;
                result.ErrorErrID = Stat.ErrorInServer;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, result);
                return;
            }

            // At least one of logical or network must be present. With logical set and network
            // null the request passes; with both null it is refused as InvalidParam before the
            // manager is called.
            if (param == null || (param.logical == null && param.network == null))
            {
                result.IsSuccess = false;
                result.ErrorErrID = Stat.InvalidParam;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, result);
                return;
            }

            LogicalDriveInfo info;
            if (!sSetting.SearchLogicalDriveInfo(param, out info, out error).IsSuccess())
            {
                // The failure entry formats the process ID into the message, and a null or empty
                // error text is replaced by "", so the log always gets a second string.
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.Exception", pID)
                                                                    , string.IsNullOrEmpty(error.err) ? "" : error.err), false);
                result.Error = error;
                result.IsSuccess = false;
            }
            else
            {
                result.IsSuccess = true;
                result.UserData = info;
            }

            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, result);
        }

        /// <summary>
        /// サーバフォルダ作成と定足数ドライブ取得の一体処理
        /// </summary>
        protected void CreateServerFolder(ref ISettingsManager sSetting, ProcID pID, ref SrvFolderCreateParam param,
                                           out SendDataPack retPack)
        {
            // Folder creation and the quorum-drive lookup happen in one manager call, whose
            // SrvFolderCreateResult becomes UserData on success.
            var result = new SrvSettingEventArgs(pID);
            var error = new DBErrorInfo();
            result.End = true;

            if (sSetting == null)
            {
                result.IsSuccess = false;
                result.ErrorErrID = Stat.ErrorInServer;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, result);
                return;
            }

            if (param == null)
            {
                result.IsSuccess = false;
                result.ErrorErrID = Stat.InvalidParam;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, result);
                return;
            }

            SrvFolderCreateResult info;
            if (!sSetting.CreateServerFolder(param, out info, out error).IsSuccess())
            {
                // Logged the same way as a failed logical-drive search, with the process ID in the
                // message.
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.Exception", pID)
                                                                    , string.IsNullOrEmpty(error.err) ? "" : error.err), false);
                result.Error = error;
                result.IsSuccess = false;
            }
            else
            {
                result.IsSuccess = true;
                result.UserData = info;
            }

            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, result);
        }

        /// <summary>
        /// Adds and removes drives in one AddDelDrive call, then on success logs which drives were
        /// removed and added.
        /// </summary>
        protected void SettingDriveAdd(ref ISettingsManager sSetting, ProcID pID, ref DriveSet param, out SendDataPack retPack)
        {
            var result = new SrvSettingEventArgs(pID);
            var error = new DBErrorInfo();
            result.End = true;

            if (sSetting == null)
            {
                result.IsSuccess = false;
                result.ErrorErrID = Stat.ErrorInServer;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, result);
                return;
            }
            if (param == null)
            {
                result.IsSuccess = false;
                result.ErrorErrID = Stat.InvalidParam;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, result);
                return;
            }

            // The summary text is only built on success; a failure logs the error ID and the
            // manager's error text instead.
            string str = string.Empty;
            if (!sSetting.AddDelDrive(param, out error).IsSuccess())
            {
                result.Error = error;
                result.IsSuccess = false;
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotAddDrive", error.errID)
                                                                    , error.err), false);
            }
            else
            {
                result.IsSuccess = true;

                // Deletions are listed before additions, and either list may be null. For one
                // deletion of drive 3 and one added path, the text is the delete heading, "DriveID
                // : 3", a blank line, the add heading, then the path. If both lists are null, an
                // empty string is still logged as a success.
                if (param.delDrives != null)
                {
                    str += BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CanDeleteDrive") + Environment.NewLine;
                    foreach (DriveSet.DriveDel del in param.delDrives)
                    {
                        str += "DriveID : " + del.driveID.ToString() + Environment.NewLine;
                    }
                    str += Environment.NewLine;
                }
                if (param.drives != null)
                {
                    str += BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CanAddDrive") + Environment.NewLine;
                    foreach (DriveSet.DriveParam add in param.drives)
                    {
                        str += add.FullPath + Environment.NewLine;
                    }
                }

                BesOutputLog.OutputBECEventLog(str, true);
            }
            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, result);

        }

        /// <summary>
        /// Searches drives with the request's criteria and returns the DriveSearchResult as
        /// UserData; a failure is logged with its error ID.
        /// </summary>
        protected void SettingDriveSearch(ref ISettingsManager sSetting, ProcID pID, ref DriveSearchParam param,
                                            out SendDataPack retPack)
        {
            var result = new SrvSettingEventArgs(pID);
            var error = new DBErrorInfo();
            result.End = true;

            if (sSetting == null)
            {
                result.IsSuccess = false;
                result.ErrorErrID = Stat.ErrorInServer;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, result);
                return;
            }

            if (param == null)
            {
                result.IsSuccess = false;
                result.ErrorErrID = Stat.InvalidParam;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, result);
                return;
            }

            DriveSearchResult search;
            if (!sSetting.SearchDrive(param, out search, out error).IsSuccess())
            {
                result.Error = error;
                result.IsSuccess = false;
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotSearchDrive", error.errID)
                                                                    , error.err), false);
            }
            else
            {
                result.IsSuccess = true;
                result.UserData = search;
            }

            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, result);
        }

        /// <summary>
        /// Applies new network settings. When a connection string is given, it is logged three
        /// ways: the incoming value before the change, and then either a failure entry with the
        /// error code or a success entry.
        /// </summary>
        protected void SettingNetworkAdd(ref ISettingsManager sSetting, ProcID pID, ref ServerNetworkSetting param,
                                        out SendDataPack retPack)
        {
            var result = new SrvSettingEventArgs(pID);
            var error = new DBErrorInfo();
            result.End = true;

            if (sSetting == null)
            {
                result.IsSuccess = false;
                result.ErrorErrID = Stat.ErrorInServer;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, result);
                return;
            }

            if (param == null)
            {
                result.IsSuccess = false;
                result.ErrorErrID = Stat.InvalidParam;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, result);
                return;
            }

            // The configured database name is read once and shared by every connection log call
            // below.
            string name = BesUtil.ReadConfig("ServerConnectDBName");

            // SqlConnectionStringBuilder throws ArgumentException on a malformed string, so a bad
            // conectDBString stops the handler here, before any setting is applied. The user ID
            // and password are blanked so the logged string carries no credentials.
            if (!String.IsNullOrEmpty(param.conectDBString))
            {
                SqlConnectionStringBuilder tmp = new SqlConnectionStringBuilder(param.conectDBString);
                tmp.UserID = "";
                tmp.Password = "";
                BesOutputLog.OutputNetworkSettingForDBConnect((int)sSetting.ProcessUserID, tmp.ConnectionString, name, true, null);
            }


            if (!sSetting.SetServerNetworkSetting(param, out error).IsSuccess())
            {
                result.Error = error;
                result.IsSuccess = false;
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotSetNetwork", error.errID)
                                                                    , error.err), false);
                if (!String.IsNullOrEmpty(param.conectDBString))
                {
                    SqlConnectionStringBuilder tmp = new SqlConnectionStringBuilder(param.conectDBString);
                    tmp.UserID = "";
                    tmp.Password = "";
                    // The double cast keeps the error ID's low 16 bits, so the logged code always
                    // lies between 0 and 65535.
                    BesOutputLog.OutputNetworkSettingForDBConnect((int)sSetting.ProcessUserID, tmp.ConnectionString, name, false, (int)(ushort)error.errID);
                }
            }
            else
            {
                //ClearPollingFlag
                BesUtil.ClearPollEnable();

                // This runs only after the polling flag has been cleared, so a failed change
                // leaves the polling flag untouched.
                result.IsSuccess = true;
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CanSetNetwork"), true);
                if (!String.IsNullOrEmpty(param.conectDBString))
                {
                    SqlConnectionStringBuilder tmp = new SqlConnectionStringBuilder(param.conectDBString);
                    tmp.UserID = "";
                    tmp.Password = "";

                    // If the config value ChangedDBUserID is missing, it defaults to -999. The
                    // process user ID is logged only when it equals this value; for example, a
                    // config value of 5 with process user 5 logs 5, while a missing value logs
                    // null, unless the process user ID is itself -999.
                    int id = ConfigUtil.GetConfigData("ChangedDBUserID", -999);

                    BesOutputLog.OutputNetworkSettingForDBConnect(
                        id == (int)sSetting.ProcessUserID ? (int?)(int)sSetting.ProcessUserID : null, tmp.ConnectionString,
                        name, true, null);
                }
            }

            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, result);
        }

        /// <summary>
        /// Returns the current network settings. Before they go into the reply, the user ID and
        /// password are stripped from the connection string.
        /// </summary>
        protected void SettingNetworkSearch(ref ISettingsManager sSetting, ProcID pID, out SendDataPack retPack)
        {
            var result = new SrvSettingEventArgs(pID);
            var error = new DBErrorInfo();
            result.End = true;

            if (sSetting == null)
            {
                result.IsSuccess = false;
                result.ErrorErrID = Stat.ErrorInServer;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, result);
                return;
            }

            ServerNetworkSetting setting;
            if (!sSetting.GetServerNetworkSetting(out setting, out error).IsSuccess())
            {
                result.Error = error;
                result.IsSuccess = false;
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotGetNetwork", error.errID)
                                                                    , error.err), false);
            }
            else
            {
                // Rebuilding the string blanks the credentials, so the reply carries no user ID or
                // password in it. A string the builder cannot parse throws here, after the read
                // has already succeeded.
                SqlConnectionStringBuilder tmp = new SqlConnectionStringBuilder(setting.conectDBString);
                tmp.UserID = string.Empty;
                tmp.Password = string.Empty;
                setting.conectDBString = tmp.ConnectionString;

                BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CanGetNetwork"), true);
                result.IsSuccess = true;
                result.UserData = setting;
            }

            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, result);
        }

        /// <summary>
        /// Saves schedule settings. After a successful save it reschedules the delete job when the
        /// request changed it, and logs the outcome either way.
        /// </summary>
        protected void SettingScheduleAdd(ref ISettingsManager sSetting, ProcID pID, ref ScheduleSetting param,
                                            out SendDataPack retPack)
        {
            var result = new SrvSettingEventArgs(pID);
            var error = new DBErrorInfo();
            result.End = true;

            if (sSetting == null)
            {
                result.IsSuccess = false;
                result.ErrorErrID = Stat.ErrorInServer;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, result);
                return;
            }

            if (param == null)
            {
                result.IsSuccess = false;
                result.ErrorErrID = Stat.InvalidParam;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, result);
                return;
            }

            if (!sSetting.SetScheduleSetting(param, out error).IsSuccess())
            {
                result.Error = error;
                result.IsSuccess = false;
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotSetSchedule", error.errID)
                                                                    , error.err), false);
            }
            else
            {
                result.IsSuccess = true;
                // Only a request that carries a delete schedule triggers ChangeScheduleTime, and
                // only after the settings were saved. If that call throws, no reply packet is
                // built.
                if (param.delSchedule != null && param.delSchedule.HasValue == true)
                {
                    //削除スケジュールの再設定
                    CreateServerInstance.CreateScheduler().ChangeScheduleTime();
                }
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CanSetSchedule"), true);
            }
            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, result);
        }

        /// <summary>
        /// Reads the stored schedule settings and returns them as UserData; a failure is logged
        /// with its error ID and the manager's error text.
        /// </summary>
        protected void SettingScheduleSearch(ref ISettingsManager sSetting, ProcID pID, out SendDataPack retPack)
        {
            var result = new SrvSettingEventArgs(pID);
            var error = new DBErrorInfo();
            result.End = true;

            if (sSetting == null)
            {
                result.IsSuccess = false;
                result.ErrorErrID = Stat.ErrorInServer;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, result);
                return;
            }

            ScheduleSetting setting;
            if (!sSetting.GetScheduleSetting(out setting, out error).IsSuccess())
            {
                result.Error = error;
                result.IsSuccess = false;
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotGetSchedule", error.errID)
                                                                    , error.err), false);
            }
            else
            {
                // The settings are placed in the reply before the success entry is written to the
                // log.
                result.IsSuccess = true;
                result.UserData = setting;

                BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotGetSchedule"), true);
            }

            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, result);
        }

    }
}
