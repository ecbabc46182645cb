/*
 * Each handler answers a client request for one server setting. It checks the settings manager,
 * reads or writes one value through it, and puts the result in a SrvSettingEventArgs. That object
 * is wrapped in a NORMAL_DATA SendDataPack tagged with the ProcID. A null manager gives
 * ErrorInServer. A failed call copies the returned DBErrorInfo. A successful read sets UserData.
 * The password and network-auth handlers also write a localized entry to the BEC event log. The
 * class also holds per-endpoint integrity checkers, a static table of Azure temp folders keyed by
 * IP address, a static lock object, and small private holder types for copy, restore and folder
 * state.
 */
using System.Collections.Generic;
using System.Net;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Utility;

using System.Windows;

using System.Drawing.Imaging;

using System.ServiceProcess;
using Microsoft.Azure.Storage.Blob;
using Microsoft.Azure.Storage.DataMovement;


namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    /// <summary>
    ///外部と連携するBES用のクラスのスタブ
    /// </summary>
    partial class ServiceForBEC : BesDisposable, IServiceForBEC
    {
        public ServiceForBEC()
        {
        }

        /// <summary>
        /// Holds one integrity checker per remote endpoint; Dictionary.Add with an endpoint already
        /// present would throw, so each key appears once.
        /// </summary>
        private Dictionary<EndPoint,IIntegrityChecker> verifyList = new Dictionary<EndPoint,IIntegrityChecker>();
        /// <summary>
        /// データベース作成 
        /// </summary>
        protected SyncBool dbCreate = new SyncBool() ;

        protected bool stopFlag = true;

        /// <summary>
        /// Passes the search parameter to GetPasswordSetting. On success, UserData holds the
        /// returned PasswordHistorySetting and a success line is logged. On failure, the log entry
        /// combines the formatted message (with the error ID) and the raw error text, and is
        /// written with false instead of true.
        /// </summary>
        protected void SettingPasswordHistorySearch( BES.Base.PasswordHistorySearchParam param, ref ISettingsManager sSetting, ProcID pID, out SendDataPack retPack)
        {
            SrvSettingEventArgs e = new SrvSettingEventArgs(pID);
            DBErrorInfo errInfo = new DBErrorInfo();
            // End is set before the null check, so the early error reply carries it as well as the
            // normal ones.
            e.End = true;
            // With no manager there is no DBErrorInfo to return, so only ErrorErrID is set and
            // nothing is logged.
            if( sSetting == null )
            {
                e.IsSuccess = false;
                e.ErrorErrID = DBErrorID.ErrorInServer;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA,(int)pID,e);
                return;
            }
            PasswordHistorySetting passwordSetting;

            // BesErrorUtl.IsSuccess judges the BesErrorID the manager returns; errInfo is replaced
            // by the one the call fills in, so the empty instance above only covers paths that
            // skip the call.
            if( !BesErrorUtl.IsSuccess(sSetting.GetPasswordSetting(param, out passwordSetting, out  errInfo)) )
            {
                e.Error = errInfo;
                e.IsSuccess = false;
                //ここで、システム管理画面での操作を、BEWに通知する。失敗しているメッセージと、メッセージの１行目がわかる自動的に変更できません。
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotGetSSDPassword", errInfo.errID), errInfo.err), false);
                
            }
            else
            {
                e.IsSuccess = true;
                e.UserData = passwordSetting;

                BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CanGetSSDPassword"), true);
            }
            // Success and failure share this single exit; the ProcID cast to int tags the pack so
            // the reply can be matched to its request.
            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, e);
        }

        /// <summary>
        ///  不正搬入NGフォルダを参照する転送先プラザ個数を取得します。
        /// </summary>
        protected void SettingUploadVideoInBoxNGSearch(ref ISettingsManager sSetting, ProcID pID, out SendDataPack retPack)
        {
            // Same flow as the password search, but it takes no search parameter and writes no
            // event-log entry on either outcome.
            SrvSettingEventArgs e = new SrvSettingEventArgs(pID);
            DBErrorInfo errInfo = new DBErrorInfo();
            e.End = true;
            if (sSetting == null)
            {
                e.IsSuccess = false;
                e.ErrorErrID = DBErrorID.ErrorInServer;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, e);
                return;
            }
            UploadVideoInboxNGSettingInfo info;

            if (!BesErrorUtl.IsSuccess(sSetting.GetUploadVideoInboxNG(out info, out errInfo)))
            {
                e.Error = errInfo;
                e.IsSuccess = false;
            }
            else
            {
                e.IsSuccess = true;
                e.UserData = info;
            }
            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, e);
        }

        /// <summary>
        /// Returns whatever BESDateTimeNowInfo the manager builds as UserData; like the inbox
        /// query, it logs nothing.
        /// </summary>
        protected void BESDateTimeNowGet(ref ISettingsManager sSetting, ProcID pID, out SendDataPack retPack)
        {
            SrvSettingEventArgs e = new SrvSettingEventArgs(pID);
            DBErrorInfo errInfo = new DBErrorInfo();
            e.End = true;
            if (sSetting == null)
            {
                e.IsSuccess = false;
                e.ErrorErrID = DBErrorID.ErrorInServer;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, e);
                return;
            }
            BESDateTimeNowInfo info;

            if (!BesErrorUtl.IsSuccess(sSetting.GetBESDateTimeNow(out info, out errInfo)))
            {
                e.Error = errInfo;
                e.IsSuccess = false;
            }
            else
            {
                e.IsSuccess = true;
                e.UserData = info;
            }
            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, e);
        }
        /// <summary>
        /// The manager is checked before the parameter, so a call where both are null reports
        /// ErrorInServer, not InvalidParam.
        /// </summary>
        protected void SetNWAuthFileRemoteUpdate(ref ISettingsManager sSetting, ProcID pID, ref NWAuthFileRemoteUpdateSettingInfo param, out SendDataPack retPack)
        {
            SrvSettingEventArgs e = new SrvSettingEventArgs(pID);
            DBErrorInfo errInfo = new DBErrorInfo();
            e.End = true;
            if( sSetting == null )
            {
                e.IsSuccess = false;
                e.ErrorErrID = DBErrorID.ErrorInServer;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA,(int)pID,e);
                return;
            }
            // A null setting object is rejected as InvalidParam before the manager is called.
            if( param == null )
            {
                e.IsSuccess = false;
                e.ErrorErrID = DBErrorID.InvalidParam;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA,(int)pID,e);
                return;
            }
            if( !BesErrorUtl.IsSuccess(sSetting.SetNWAuthFileRemoteUpdateSetting(param, out errInfo)) )
            {
                e.Error = errInfo;
                e.IsSuccess = false;
                //ここで、システム管理画面での操作を、BEWに通知する。失敗しているメッセージと、メッセージの１行目がわかる自動的に変更できません。
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotChangeNWAuthFileRemoteUpdateSetting", errInfo.errID), errInfo.err), false);
            }
            else
            {
                // A successful update returns no UserData; the client learns only IsSuccess.
                e.IsSuccess = true;

                BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CanChangeNWAuthFileRemoteUpdateSetting"), true);
            }
            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, e);
        }

        /// <summary>
        /// Read counterpart of SetNWAuthFileRemoteUpdate, logging the matching Can/Cannot Get
        /// message.
        /// </summary>
        protected void GetNWAuthFileRemoteUpdate(ref ISettingsManager sSetting, ProcID pID, out SendDataPack retPack)
        {
            SrvSettingEventArgs e = new SrvSettingEventArgs(pID);
            DBErrorInfo errInfo = new DBErrorInfo();
            e.End = true;
            if( sSetting == null )
            {
                e.IsSuccess = false;
                e.ErrorErrID = DBErrorID.ErrorInServer;
                retPack = new SendDataPack(SendDataPack.NORMAL_DATA,(int)pID,e);
                return;
            }
            NWAuthFileRemoteUpdateSettingInfo param;
            if( !BesErrorUtl.IsSuccess(sSetting.GetNWAuthFileRemoteUpdateSetting(out param, out errInfo)) )
            {
                e.Error = errInfo;
                e.IsSuccess = false;
                //ここで、システム管理画面での操作を、BEWに通知する。失敗しているメッセージと、メッセージの１行目がわかる自動的に変更できません。
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotGetNWAuthFileRemoteUpdateSetting", errInfo.errID), errInfo.err), false);
            }
            else
            {

                // The log is written before UserData and IsSuccess are set; the order does not
                // matter because the reply pack is built only after this block.
                BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CanGetNWAuthFileRemoteUpdateSetting"), true);


                e.UserData = param;
                e.IsSuccess = true;
            }
            retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, e);
        }

        /// <summary>
        /// Pairs a TCP connection with a stop flag that a worker can poll.
        /// </summary>
        private class DummyPackectThreadInfo
        {
            public ITcpCom com;
            public bool stop;
        }

        /// <summary>
        /// Static, so one table is shared by every instance; each IP address maps to a list of
        /// folder pairs.
        /// </summary>
        private static Dictionary<IPAddress, List<AzureFolderPath>> azureTempPath = new Dictionary<IPAddress, List<AzureFolderPath>>();
        /// <summary>
        /// Holds one copy or move job: source and destination paths, the move flag, a numeric
        /// status, and the resulting BesErrorID and DBErrorInfo.
        /// </summary>
        private class BECCopyInfo
        {
            public string srcPath;
            public string destPath;
            public bool move;
            public double status;
            public DBErrorInfo err;
            public BesErrorID ret;
            public WrapperParam wparam;
        }

        /// <summary>
        /// Tracks a restore for one entity and user, with current and maximum counts; err starts
        /// non-null so it can be read before any failure fills it.
        /// </summary>
        private class RestoreArchiveInfo
        {
            public int entityID;
            public int maxCount;
            public int curCount;
            public int userID;
            public double status;
            public BesErrorID ret;
            public DBErrorInfo err = new DBErrorInfo();
        }

        /// <summary>
        /// Links an entity's Azure folder path to a BES temporary folder path.
        /// </summary>
        private class AzureFolderPath
        {
            public int entityID;
            public string azurefolderPath;
            public string besTempfolderPath;
        }
       /// <summary>
       /// Static, so the lock object is shared by every instance of the class.
       /// </summary>
       private static object mp4cliplock = new object();

    }
}
