/*
 * Handles back-end requests on user accounts: changing a user's content-search settings, reading
 * the user-info update time, changing and deleting users, two login variants, reading user details
 * and searching users. Each handler builds a UserEventArgs for its ProcID and answers a null
 * manager with ErrorInServer and, where it takes a parameter, a null parameter with InvalidParam.
 * It then calls one IUserManager method and uses BesErrorUtl.IsSuccess on the returned status to
 * choose between the success fields and the manager's error info. Exceptions inside the try are
 * logged and reported as ErrorInServer, and every exit assigns a NORMAL_DATA SendDataPack keyed by
 * the numeric ProcID. The back-end login also returns the executing assembly's file version and
 * looks up a hardware ID through GetHardwareID.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using BesUtlIf = Lorvolin.PRIVATRA.ICV.BES.ErrorID.BesErrorUtl;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
	/// <summary>
	/// BackEnd 端面専用の処理クラス
	/// </summary>
	internal partial class ServiceForBEC : BesDisposable , IServiceForBEC
	{
        /// <summary>
		/// 視聴ビデオ構成変更処理
		/// </summary>
		/// <param name="uManager">ユーザ管理インタフェース</param>
		/// <param name="pID">処理ID</param>
		/// <param name="param">処理パラメタ</param>
		/// <param name="retPack">返信パケット</param>
        /// <remarks>2013.08.07 追加</remarks>
        protected void ChangeUserVideoSearchParam(ref IUserManager uManager,
			ProcID pID, ref UserChangeContentsSearch param, out SendDataPack retPack)
		{
			//結果格納
			UserEventArgs outPak = new UserEventArgs(pID);
			//Err
			DBErrorInfo err = new DBErrorInfo();
			
			// Set before any check, so the early error replies below carry End as well.
			outPak.End = true;

			// A missing manager counts as a server-side fault, not a bad request, so it gets
			// ErrorInServer. The out retPack must be assigned before this early return.
			if (uManager == null)
			{
				//該当データがない状態の場合はエラー
				outPak.IsSuccess = false;
				outPak.ErrorErrID = DBErrorID.ErrorInServer;

				retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, outPak);
				return;
			}

			// The nested reqInfo is required too, because the success log below reads its
			// searchID.
			if (param == null || param.reqInfo == null)
			{
				//パラメータエラー
				outPak.IsSuccess = false;
				outPak.ErrorErrID = DBErrorID.InvalidParam;
				retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, outPak);
				return;
			}
			try
			{
				// The manager fills err through the out parameter, and only the returned status
				// decides success. err is read only on the failure branch.
				if (BesUtlIf.IsSuccess(uManager.ChangeContentsSearchInfo(param, out err)))
				{
					//成功したとき
					outPak.IsSuccess = true;

					// The second argument is true on success logs and false on failure and
					// exception logs throughout these handlers.
					BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CanChangeVdoSearch"
					, new object[] { uManager.ProcessUserID
					, param.reqInfo != null ? param.reqInfo.searchID.ToString() : "No Info"
					})
					, true);
				}
				else
				{
					// The whole error info from the manager is passed back, while the catch paths
					// below set only an error ID.
					outPak.Error = err;
					outPak.IsSuccess = false;

					BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(
					 BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotChangeVdoSearch"
					, new object[] { uManager.ProcessUserID
					, param.reqInfo != null ? param.reqInfo.searchID.ToString() : "No Info"
					, err.errID})
					, err.err), false);
				}
			}
			catch (Exception ex)
			{
				//エラー
				outPak.IsSuccess = false;
				// An exception from the manager or from logging ends here. The reply still goes
				// out below instead of the exception reaching the caller.
				outPak.ErrorErrID = DBErrorID.ErrorInServer;

				BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.Exception", pID), ex.Message), false);
				BesOutputLog.OutputError(ex.Message);
			}

			// This is the shared exit for the success, failure and exception paths, so each of
			// them produces exactly one reply.
			retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, outPak);

		}

		/// <summary>
		/// ユーザ情報更新時刻取得
		/// </summary>
		/// <remarks>2014.07添加</remarks>
		/// <param name="uManager">ユーザ管理インタフェース</param>
		/// <param name="pID">処理ID</param>
		/// <param name="retPack">返信パケット</param>
		protected void GetUserInfoUpdatetime(ref IUserManager uManager,
			ProcID pID, out SendDataPack retPack)
		{
			//結果格納
			UserEventArgs outPak = new UserEventArgs(pID);
			//Err
			DBErrorInfo err = new DBErrorInfo();

			// There is no request parameter, so the only guard needed is the manager check.
			outPak.End = true;

			if (uManager == null)
			{
				//該当データがない状態の場合はエラー
				outPak.IsSuccess = false;
				outPak.ErrorErrID = DBErrorID.ErrorInServer;

				retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, outPak);
				return;
			}
			try
			{
				//検索実行
				DateTime? updateTime;
				// updateTime is nullable. On success it is sent even when the manager leaves it
				// null.
				if (!BesUtlIf.IsSuccess(uManager.GetUserInfoUpdateTime(out updateTime,out err)))
				{
					outPak.Error = err;
					outPak.IsSuccess = false;
				}
				else
				{
					//成功したとき
					outPak.IsSuccess = true;

					// The DateTime? is boxed into UserData, so a null update time reaches the
					// client as a null UserData.
					outPak.UserData = updateTime;
				}
			}
			catch (Exception ex)
			{
				//エラー
				outPak.IsSuccess = false;
				outPak.ErrorErrID = DBErrorID.ErrorInServer;

				BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.Exception", pID), ex.Message), false);
				BesOutputLog.OutputError(ex.Message);
			}

			retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, outPak);

		}

		/// <summary>
		/// ユーザ情報設定処理
		/// </summary>
		/// <param name="uManager">ユーザ管理インタフェース</param>
		/// <param name="pID">処理ID</param>
		/// <param name="param">処理パラメタ</param>
		/// <param name="retPack">返信パケット</param>
		/// <remarks>既存のChangeUserInfo()から無効設定分を削除</remarks>
		/// <remarks>2013.07.22 更新ぜんぶ</remarks>
		protected void ChangeUserInfo(ref IUserManager uManager,
			ProcID pID, ref UserChangeInfo param, out SendDataPack retPack)
		{
			//結果格納
			UserEventArgs outPak = new UserEventArgs(pID);
			//Err
			DBErrorInfo err = new DBErrorInfo();
			
			outPak.End = true;

			if (uManager == null)
			{
				//該当データがない状態の場合はエラー
				outPak.IsSuccess = false;
				outPak.ErrorErrID = DBErrorID.ErrorInServer;

				retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, outPak);
				return;
			}

			// reqInfo is checked here because both log calls read param.reqInfo.userID.
			if (param == null || param.reqInfo == null)
			{
				//パラメータエラー
				outPak.IsSuccess = false;
				outPak.ErrorErrID = DBErrorID.InvalidParam;
				retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, outPak);
				return;
			}
			try
			{
				// The false flag is passed through to ChangeInfo unchanged.
				if (BesUtlIf.IsSuccess(uManager.ChangeInfo(param, false,out err)))
				{

					//成功したとき
					outPak.IsSuccess = true;
					// A successful change returns no data, so UserData is cleared to null.
					outPak.UserData = null;

					BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CanChangeUserInfo"
					, new object[] { param.reqInfo.userID })
					, true);
				}
				else
				{
					// The failure is logged before the error is copied into the reply. The order
					// has no effect because neither step changes err.
					BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(
					 BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotChangeUserInfo"
					, new object[] { param.reqInfo.userID, err.errID})
					, err.err), false);

					outPak.Error = err;
					outPak.IsSuccess = false;
				}
			}
			catch (Exception ex)
			{
				//エラー
				outPak.IsSuccess = false;
				outPak.ErrorErrID = DBErrorID.ErrorInServer;

				BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.Exception", pID), ex.Message), false);
				BesOutputLog.OutputError(ex.Message);
			}

			retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, outPak);

		}

		/// <summary>
		/// ユーザ削除処理
		/// </summary>
		/// <param name="uManager">ユーザ管理インタフェース</param>
		/// <param name="pID">処理ID</param>
		/// <param name="param">処理パラメタ</param>
		/// <param name="retPack">返信パケット</param>
		protected void DeleteUser(ref IUserManager uManager,
			ProcID pID, ref UserDel param, out SendDataPack retPack)
		{
			//結果格納
			UserEventArgs outPak = new UserEventArgs(pID);
			//Err
			DBErrorInfo err = new DBErrorInfo();
			
			outPak.End = true;

			if (uManager == null)
			{
				//該当データがない状態の場合はエラー
				outPak.IsSuccess = false;
				outPak.ErrorErrID = DBErrorID.ErrorInServer;

				retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, outPak);
				return;
			}

			// Only the parameter object itself is checked, since the logs read param.userID
			// directly.
			if (param == null)
			{
				//パラメータエラー
				outPak.IsSuccess = false;
				outPak.ErrorErrID = DBErrorID.InvalidParam;
				retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, outPak);
				return;
			}
			try
			{
				// Unlike the other handlers, the failure branch comes first here. The outcome is
				// the same.
				if (!BesUtlIf.IsSuccess(uManager.Del(param, out err)))
				{
					outPak.Error = err;
					outPak.IsSuccess = false;
					BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(
					 BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotDelUserInfo"
					, new object[] { param.userID})
					, err.err), false);
				}
				else
				{
					//成功したとき
					outPak.IsSuccess = true;
					// A deletion returns no payload.
					outPak.UserData = null;

					BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CanDelUserInfo"
					, new object[] { param.userID })
					, true);
				}
			}
			catch (Exception ex)
			{
				//エラー
				outPak.IsSuccess = false;
				outPak.ErrorErrID = DBErrorID.ErrorInServer;

				BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.Exception", pID), ex.Message), false);
				BesOutputLog.OutputError(ex.Message);
			}

			retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, outPak);

		}

		/// <summary>
		/// ユーザログイン
		/// </summary>
		/// <param name="uManager">ユーザ管理インタフェース</param>
		/// <param name="pID">処理ID</param>
		/// <param name="param">処理パラメタ</param>
		/// <param name="retPack">返信パケット</param>
		protected void LoginUser(ref IUserManager uManager,
			ProcID pID, ref UserLogin param, out SendDataPack retPack, string clientip)
		{

			//結果格納
			UserEventArgs outPak = new UserEventArgs(pID);
			//Err
			DBErrorInfo err = new DBErrorInfo();
			
			outPak.End = true;

			if (uManager == null)
			{
				//該当データがない状態の場合はエラー
				outPak.IsSuccess = false;
				outPak.ErrorErrID = DBErrorID.ErrorInServer;

				retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, outPak);
				return;
			}

			if (param == null)
			{
				//パラメータエラー
				outPak.IsSuccess = false;
				outPak.ErrorErrID = DBErrorID.InvalidParam;
				retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, outPak);
				return;
			}
			try
			{
				//バージョン情報を返信情報に追加。
				List<string> dataList = new List<string>();
				// Slot 0 holds a placeholder for the user ID and slot 1 holds the server file
				// version. Because UserData is set before the login check, a failed login still
				// returns ["", version] and a success returns, for example, ["42", version].
				dataList.Add(string.Empty);
				// If this line throws, UserData is never assigned and the catch reports
				// ErrorInServer.
				string version = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;
				dataList.Add(version);
				outPak.UserData = dataList;

                // These three values stay null when the request has no hardware info, and they
                // reach the login-setting log as nulls.
                string clientIP = null;
                int? hwId = null;
                MachineType? machineType = null;
                // CSTE-10180 ハードIDの再設定を行う。
                if (param.hardwareInfo != null)
                {
                    // hardwareInfo is a nullable struct, so .Value is safe inside this guard. The
                    // result can still be null for an unknown type or a failed lookup.
                    hwId = this.GetHardwareID(param.hardwareInfo.Value);

                    // CSTE-10181 ハードIDがある場合は、クライアントIPも再設定を行う。
                    clientIP = clientip;
                    // Only these two type strings set a machine type. Any other type leaves both
                    // machineType and hwId null.
                    if ("BackEndOperate" == param.hardwareInfo.Value.type)
                    {
                        machineType = MachineType.BEOperate;
                    }
                    else if ("BackEndAdmin" == param.hardwareInfo.Value.type)
                    {
                        machineType = MachineType.BEAdmin;
                    }
                }

                //検索実行
                int userid = 0;
				// On success LoginCheck supplies the user ID through userid. On failure userid is
				// not used.
				if (!BesUtlIf.IsSuccess(uManager.LoginCheck(param, false, pID, out userid, out err)))
				{
					//多言語情報の取得でも使用されている。
					//この関数は変更できないため、ここで対応する。
					if (DBErrorID.InvalidConnection == err.errID)
					{
						// The remap happens before the logging and before err is copied to the
						// reply, so the event log, the setting log and the client all see
						// UserNomatchPasswd.
						err.errID = DBErrorID.UserNomatchPasswd;
					}

					BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(
					 BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotLogin"
					, new object[] { param.loginName,err.errID})
					, err.err), false);

                    // このメソッドではハードIDがあれば、あとで書き換える。
#pragma warning disable CS0618 // 型またはメンバーが旧型式です
                    BesOutputLog.OutputUserSettingLogin(param.loginName, false, (int)err.errID,machineType, hwId, clientIP);
#pragma warning restore CS0618 // 型またはメンバーが旧型式です

                    // The remapped error is the one returned to the client.
                    outPak.Error = err;
					outPak.IsSuccess = false;
				}
				else
				{
					//成功したとき
					outPak.IsSuccess = true;
					// The empty placeholder is replaced in place, while the version string in slot
					// 1 is kept.
					dataList[0] = userid.ToString();
					outPak.UserData = dataList;

					BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CanLogin"
					, new object[] { param.loginName })
					, true);

					// このメソッドではハードIDがあれば、あとで書き換える。
#pragma warning disable CS0618 // 型またはメンバーが旧型式です
					BesOutputLog.OutputUserSettingLogin(param.loginName, true, null, machineType, hwId, clientIP);
#pragma warning restore CS0618 // 型またはメンバーが旧型式です
				}
			}
			catch (Exception ex)
			{
				//エラー
				outPak.IsSuccess = false;
				outPak.ErrorErrID = DBErrorID.ErrorInServer;

				BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.Exception", pID), ex.Message), false);
				BesOutputLog.OutputError(ex.Message);
			}

			// An exception after the version list was assigned leaves that list in UserData even
			// though IsSuccess is false.
			retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, outPak);

		}

		/// <summary>
		/// HardwareIDの取得
		/// </summary>
		/// <returns>HardwareID</returns>
		private int? GetHardwareID(HardwareInfo hardwareInfo)
        {
            // ベースインスタンスの作成
            CreateBaseInstance.CreateMachineSetting(true);

            // バックエンドの場合HW情報は端末設定のみサポートの仕様なので分岐
            SoftwareID softwareId = SoftwareID.Nothing;
            // This runs after CreateMachineSetting, so an unsupported type still triggers that
            // call before returning null.
            if (hardwareInfo.type == "BackEndOperate")
            {
                // Only the two back-end type strings are supported, and every other type returns
                // null.
                softwareId = SoftwareID.BEOperate;
            }
            else if (hardwareInfo.type == "BackEndAdmin")
            {
                softwareId = SoftwareID.BEAdmin;
            }
            else
            {
                return null;
            }

            // Software IDからハードID取得
            DBHardwareManager hw = new DBHardwareManager(softwareId, hardwareInfo, null);
            MachineDetailInfo machineDetailInfo;
            // The detail info output is not used. Only the returned ID matters here.
            int hardwareID = hw.SearchHardwareInfo(out machineDetailInfo, false, false);
            // Zero or negative results are treated as "not found". For example, 0 or -1 becomes
            // null and 17 is returned as 17.
            if (0 < hardwareID)
            {
                return hardwareID;
            }
            return null;
        }

        /// <summary>
		/// ユーザログイン
		/// </summary>
		/// <param name="uManager">ユーザ管理インタフェース</param>
		/// <param name="pID">処理ID</param>
		/// <param name="param">処理パラメタ</param>
		/// <param name="retPack">返信パケット</param>
		/// <remarks>2013.07.xx 更新</remarks>
		protected void LoginUserFE(ref IUserManager uManager,
			ProcID pID, ref UserLogin param, out SendDataPack retPack)
		{
			//結果格納
			UserEventArgs outPak = new UserEventArgs(pID);
			//Err
			DBErrorInfo err = new DBErrorInfo();
			
			outPak.End = true;

			if (uManager == null)
			{
				//該当データがない状態の場合はエラー
				outPak.IsSuccess = false;
				outPak.ErrorErrID = DBErrorID.ErrorInServer;

				retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, outPak);
				return;
			}

			if (param == null)
			{
				//パラメータエラー
				outPak.IsSuccess = false;
				outPak.ErrorErrID = DBErrorID.InvalidParam;
				retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, outPak);
				return;
			}
			try
			{
				//検索実行
				int userid = 0;
				// This is the same login check as LoginUser, but without the InvalidConnection
				// remap, hardware or IP details, or event-log entries.
				if (!BesUtlIf.IsSuccess(uManager.LoginCheck(param, false, pID, out userid, out err)))
				{
#pragma warning disable CS0618 // 型またはメンバーが旧型式です
					BesOutputLog.OutputUserSettingLogin(param.loginName, false, (int)err.errID);
#pragma warning restore CS0618 // 型またはメンバーが旧型式です
					outPak.Error = err;
					outPak.IsSuccess = false;
				}
				else
				{
					//成功したとき
					outPak.IsSuccess = true;
					// The user ID is returned as a bare int, unlike LoginUser, which returns a
					// list with the version string.
					outPak.UserData = userid;
#pragma warning disable CS0618 // 型またはメンバーが旧型式です
					BesOutputLog.OutputUserSettingLogin(param.loginName, true, null);
#pragma warning restore CS0618 // 型またはメンバーが旧型式です
				}
			}
			catch (Exception ex)
			{
				//エラー
				outPak.IsSuccess = false;
				outPak.ErrorErrID = DBErrorID.ErrorInServer;

				// This catch writes only the error log, with no event-log entry.
				BesOutputLog.OutputError(ex.Message);
			}

			retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, outPak);

		}

		/// <summary>
		/// ユーザ情報取得処理
		/// </summary>
		/// <param name="uManager">ユーザ管理インタフェース</param>
		/// <param name="pID">処理ID</param>
		/// <param name="param">処理パラメタ</param>
		/// <param name="retPack">返信パケット</param>
		protected void GetUserInformation(ref IUserManager uManager,
			ProcID pID, ref UserGetInformation param, out SendDataPack retPack)
		{
			//結果格納
			UserEventArgs outPak = new UserEventArgs(pID);
			//Err
			DBErrorInfo err = new DBErrorInfo();
			
			outPak.End = true;

			if (uManager == null)
			{
				//該当データがない状態の場合はエラー
				outPak.IsSuccess = false;
				outPak.ErrorErrID = DBErrorID.ErrorInServer;

				retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, outPak);
				return;
			}

			if (param == null)
			{
				//パラメータエラー
				outPak.IsSuccess = false;
				outPak.ErrorErrID = DBErrorID.InvalidParam;
				retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, outPak);
				return;
			}
			try
			{
				//検索実行
				UserDetailInfo detail;
				// detail is sent only on success, and the failure branch ignores it.
				if (!BesUtlIf.IsSuccess(uManager.GetUserInformation(param, out detail, out err)))
				{
					outPak.Error = err;
					outPak.IsSuccess = false;

					BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(
					 BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotGetUserInfo"
					, new object[] { param.userID, err.errID })
					, err.err), false);
				}
				else
				{
					//成功したとき
					outPak.IsSuccess = true;
					outPak.UserData = detail;
				}
			}
			catch (Exception ex)
			{
				//エラー
				outPak.IsSuccess = false;
				outPak.ErrorErrID = DBErrorID.ErrorInServer;

				BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.Exception", pID), ex.Message), false);
				BesOutputLog.OutputError(ex.Message);
			}

			retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, outPak);

		}

		/// <summary>
		/// ユーザ検索処理
		/// </summary>
		/// <param name="uManager">ユーザ管理インタフェース</param>
		/// <param name="pID">処理ID</param>
		/// <param name="param">処理パラメタ</param>
		/// <param name="retPack">返信パケット</param>
		/// <remarks>Base単体情報取得を追加</remarks>
		/// <remarks>2013.02.26 改修1回目</remarks>
		protected void SearchUser(ref IUserManager uManager,
			ProcID pID, ref UserSearchParam param, out SendDataPack retPack)
		{
			//結果格納
			UserEventArgs outPak = new UserEventArgs(pID);
			//Err
			DBErrorInfo err = new DBErrorInfo();

			outPak.End = true;

			if (uManager == null)
			{
				//該当データがない状態の場合はエラー
				outPak.IsSuccess = false;
				outPak.ErrorErrID = DBErrorID.ErrorInServer;

				retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, outPak);
				return;
			}

			if (param == null)
			{
				//パラメータエラー
				outPak.IsSuccess = false;
				outPak.ErrorErrID = DBErrorID.InvalidParam;
				retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, outPak);
				return;
			}
			try
			{
				// One handler serves two ProcIDs, and the ID selects a list search or a detail
				// search. Both take the same parameter type.
				if (pID == ProcID.UserSearch)
				{
					//検索実行
					UserSearchResult searchResult;
					if (!BesUtlIf.IsSuccess(uManager.SearchList(param, out searchResult, out err)))
					{
						outPak.Error = err;
						outPak.IsSuccess = false;

						BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(
						 BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotSearchUser"
						, new object[] { err.errID })
						, err.err), false);
					}
					else
					{
						//成功したとき
						outPak.IsSuccess = true;
						outPak.UserData = searchResult;
					}
				}
				else if (pID == ProcID.UserSearchDetail)
				{
					UserSearchResultDetail detailResult;
					// The detail search returns a different result type, so UserData's runtime
					// type depends on pID.
					if (!BesUtlIf.IsSuccess(uManager.SearchDetail(param, out detailResult, out err)))
					{
						outPak.Error = err;
						outPak.IsSuccess = false;

						BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(
						 BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotSearchUser"
						, new object[] { err.errID })
						, err.err), false);
					}
					else
					{
						//成功したとき
						outPak.IsSuccess = true;
						outPak.UserData = detailResult;
					}

				}
				else
				{
					outPak.IsSuccess = false;
					// Any other ProcID is refused without calling the manager and without any log
					// entry.
					outPak.ErrorErrID = DBErrorID.Nosupport;
				}
			}
			catch (Exception ex)
			{
				//エラー
				outPak.IsSuccess = false;
				outPak.ErrorErrID = DBErrorID.ErrorInServer;
				BesOutputLog.OutputBECEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.Exception", pID), ex.Message), false);
				BesOutputLog.OutputError(ex.Message);
			}

			retPack = new SendDataPack(SendDataPack.NORMAL_DATA, (int)pID, outPak);

		}

    }
}
