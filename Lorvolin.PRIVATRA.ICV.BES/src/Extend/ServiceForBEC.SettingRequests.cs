/*
 * Serves settings requests from BEC. ProcSetting unpacks the procedure ID and payload, creates a
 * settings manager tagged with the caller's identity, and hands both to one handler. It sends the
 * reply over the TCP link and disposes the manager. Each handler follows the same pattern: it
 * marks the args as final, rejects a null manager as a server error and a null parameter as
 * invalid, and calls one manager method. It copies that method's error or result into the args and
 * wraps them in a normal-data pack keyed by the procedure ID. Handlers only fill the out pack and
 * never send it themselves. AddUser uses a user manager instead and is not among ProcSetting's
 * branches.
 */
using System;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
	/// <summary>
	/// BECとの通信を行うクラス
	/// </summary>
	internal partial class ServiceForBEC : BesDisposable, IServiceForBEC
	{
		/// <summary>
		/// Adds one user through uManager and always returns a reply in retPack. A null manager
		/// yields ErrorInServer, and a null param or null reqInfo yields InvalidParam. reqInfo must
		/// be present because both log messages read reqInfo.userNum. On success the new user ID
		/// from Add is returned in UserData.
		/// </summary>
		protected void AddUser( ref IUserManager uManager, ProcID pID, ref UserSet param, out SendDataPack retPack )
		{
			UserEventArgs args = new UserEventArgs( pID );
			DBErrorInfo err = new DBErrorInfo();
			// End is set before any check, so every reply this method builds is marked final,
			// including the early-return error replies.
			args.End = true;

			if( uManager == null )
			{
				args.IsSuccess = false;
				args.ErrorErrID = DBErrorID.ErrorInServer;
				retPack = new SendDataPack( SendDataPack.NORMAL_DATA, (int) pID, args );
				return;
			}

			if( ( param == null ) || ( param.reqInfo == null ) )
			{
				args.IsSuccess = false;
				args.ErrorErrID = DBErrorID.InvalidParam;
				retPack = new SendDataPack( SendDataPack.NORMAL_DATA, (int) pID, args );
				return;
			}

			try
			{
				int userID;

				// On failure the whole DBErrorInfo filled by Add is copied into args.Error, so the
				// reply carries both the error ID and the text that are also written to the log.
				if( !BesErrorUtl.IsSuccess( uManager.Add( param, false, out userID, out err ) ) )
				{
					BesOutputLog.OutputBECEventLog( BesOutputLog.StringList(
						BesOutputLog.StringFormat( "<RES>BESExtendServerClass.ForBEC.CannotAddUser", param.reqInfo.userNum, err.errID ),
						err.err ), false );
					args.Error = err;
					args.IsSuccess = false;
				}
				else
				{
					args.IsSuccess = true;
					args.UserData = userID;
					BesOutputLog.OutputBECEventLog( BesOutputLog.StringFormat( "<RES>BESExtendServerClass.ForBEC.CanAddUser", param.reqInfo.userNum ), true );
				}
			}
			catch( Exception ex )
			{
				args.IsSuccess = false;
				args.ErrorErrID = DBErrorID.ErrorInServer;
				BesOutputLog.OutputBECEventLog( BesOutputLog.StringList(
					BesOutputLog.StringFormat( "<RES>BESExtendServerClass.Basic.Exception", pID ),
					ex.Message ), false );
				BesOutputLog.OutputError( ex.Message );
			}
			retPack = new SendDataPack( SendDataPack.NORMAL_DATA, (int) pID, args );
		}

		/// <summary>
		/// Handles one settings request end to end and throws if pack or com is null. The payload
		/// must be a SendBECPack whose DataObject type matches what the selected handler expects.
		/// The manager is disposed on every path through the try block. Exceptions are passed back
		/// up after a failure reply has been attempted.
		/// </summary>
		protected void ProcSetting( ref SendDataPack pack, ref ITcpCom com )
		{
			if( ( pack == null ) || ( com == null ) )
				throw new Exception( "Invalid param" );

			SendBECPack param = (SendBECPack) pack.DataObject;
			ProcID pID = (ProcID) pack.PackID;
			ISettingsManager set = CreateBaseInstance.CreateSettingsManager( true );
			SendDataPack retPack = null;
			SrvSettingEventArgs args = null;

			// The 64-bit process ID puts ProcKey in the high half and ProcUser in the low half.
			// For example, ProcKey 2 and ProcUser 5 give 2 shifted left by 32, plus 5, which is
			// 8589934597. ProcKey is widened to long first, because shifting a 32-bit int by 32 in
			// C# shifts by zero. If ProcUser is signed, the uint cast keeps a negative value from
			// sign-extending over the high half.
			set.ProcessUserID = ( ( (long) param.ProcKey ) << 32 ) | (uint) param.ProcUser;

			try
			{
				// Each branch casts DataObject to the type its handler needs. A mismatched payload
				// throws InvalidCastException, which the catch below turns into an ErrorInServer
				// reply. Branches for parameterless searches never read DataObject.
				if( pID == ProcID.SettingDriveAdd )
				{
					DriveSet drive = (DriveSet) param.DataObject;
					SettingDriveAdd( ref set, pID, ref drive, out retPack );
				}
				else if( pID == ProcID.SettingDriveSearch )
				{
					DriveSearchParam drive = (DriveSearchParam) param.DataObject;
					SettingDriveSearch( ref set, pID, ref drive, out retPack );
				}
				else if( pID == ProcID.SettingDriveChange )
				{
					DriveChangeInfo drive = (DriveChangeInfo) param.DataObject;
					SettingDriveChange( ref set, pID, ref drive, out retPack );
				}
				else if( pID == ProcID.SettingNetworkAdd )
				{
					ServerNetworkSetting netp = (ServerNetworkSetting) param.DataObject;
					SettingNetworkAdd( ref set, pID, ref netp, out retPack );
				}
				else if( pID == ProcID.SettingNetworkSearch )
				{
					SettingNetworkSearch( ref set, pID, out retPack );
				}
				else if( pID == ProcID.SettingScheduleAdd )
				{
					ScheduleSetting schedule = (ScheduleSetting) param.DataObject;
					SettingScheduleAdd( ref set, pID, ref schedule, out retPack );
				}
				else if( pID == ProcID.SettingScheduleSearch )
				{
					SettingScheduleSearch( ref set, pID, out retPack );
				}
				else if( pID == ProcID.SettingLogicalDriveSearch )
				{
					LogicalDriveSearchParam drive = (LogicalDriveSearchParam) param.DataObject;
					SettingSearchLogicalDrive( ref set, pID, ref drive, out retPack );
				}
				else if( pID == ProcID.SettingDBServerSearch )
				{
					SettingSearchDBServer( ref set, pID, out retPack );
				}
				else if( pID == ProcID.SettingDBSearch )
				{
					DBSearchParam db = (DBSearchParam) param.DataObject;
					SettingSearchDB( ref set, pID, ref db, out retPack );
				}
				else if( pID == ProcID.SettingAllAdd )
				{
					ServerSettingAll ss = (ServerSettingAll) param.DataObject;
					AllAdd( ref set, pID, ref ss, out retPack );
				}
				else if( pID == ProcID.SettingPasswordAdd )
				{
					PasswordSetting p = (PasswordSetting) param.DataObject;
					SetPasswordPolicy( ref set, pID, ref p, out retPack );
				}
				else if( pID == ProcID.SettingPasswordSearch )
				{
					GetPasswordPolicy( ref set, pID, out retPack );
				}
				else if( pID == ProcID.SettingIPAddrAdd )
				{
					IPAddrSet ip = (IPAddrSet) param.DataObject;
					SetIPAddress( ref set, pID, ref ip, out retPack );
				}
				else if( pID == ProcID.SettingIPAddrSearch )
				{
					IPAddrSearchParam ip = (IPAddrSearchParam) param.DataObject;
					SearchIPAddress( ref set, pID, ref ip, out retPack );
				}
				else if( pID == ProcID.CreateServerFolder )
				{
					SrvFolderCreateParam sp = (SrvFolderCreateParam) param.DataObject;
					CreateServerFolder( ref set, pID, ref sp, out retPack );
				}
				else if( pID == ProcID.SettingOtherAdd )
				{
					OtherSetting os = (OtherSetting) param.DataObject;
					SettingOtherAdd( ref set, pID, ref os, out retPack );
				}
				else if( pID == ProcID.SettingOtherSearch )
				{
					SettingOtherSearch( ref set, pID, out retPack );
				}
				else if( pID == ProcID.SettingStreamingRulesChange )
				{
					StreamingRulesChangeParam param2 = (StreamingRulesChangeParam) param.DataObject;
					SettingStreamingRulesChange( ref set, pID, ref param2, out retPack );
				}
				else if( pID == ProcID.SettingStreamingRulesSearch )
				{
					StreamingRulesSearchParam param2 = (StreamingRulesSearchParam) param.DataObject;
					SettingStreamingRulesSearch( ref set, pID, ref param2, out retPack );
				}
				else if( pID == ProcID.SettingLicenseSearch )
				{
					LicenseSearchParam param2 = (LicenseSearchParam) param.DataObject;
					SearchLicense( ref set, pID, ref param2, out retPack );
				}
				else if( pID == ProcID.SettingDAInfo )
				{
					GettingDASetting( ref set, pID, out retPack );
				}
				else if( pID == ProcID.SettingFeatureEnabled )
				{
					GetFeatureEnabled( ref set, pID, out retPack );
				}
				else if( pID == ProcID.SettingAzurePermitted )
				{
					GetPermittedStorageParam param2 = (GetPermittedStorageParam) param.DataObject;
					GetPermittedStorage( ref set, pID, ref param2, out retPack );
				}
				else if( pID == ProcID.SettingReallocateBaseDateTypeSearch )
				{
					GetReallocateBaseDateTypeSetting( ref set, pID, out retPack );
				}
				else if( pID == ProcID.SettingDriveChangeSystemSetting )
				{
					SystemSettingInfoForDrive param2 = (SystemSettingInfoForDrive) param.DataObject;
					SetSystemSettingForDrive( ref set, pID, ref param2, out retPack );
				}
				else if( pID == ProcID.SettingLogChangeSystemSetting )
				{
					SystemSettingInfoForLog param2 = (SystemSettingInfoForLog) param.DataObject;
					SetSystemSettingForLog( ref set, pID, ref param2, out retPack );
				}
				else if( pID == ProcID.SettingPasswordHistoryAdd )
				{
					PasswordHistorySetting p = (PasswordHistorySetting) param.DataObject;
					SettingPasswordHistoryAdd( ref set, pID, ref p, out retPack );
				}
				else if( pID == ProcID.SettingPasswordHistorySearch )
				{
					PasswordHistorySearchParam p = (PasswordHistorySearchParam) param.DataObject;
					// Unlike the other handlers, this one takes its parameter first and by value
					// rather than by ref.
					SettingPasswordHistorySearch( p, ref set, pID, out retPack );
				}
				else if( pID == ProcID.SettingUploadVideoInBoxNGSearch )
				{
					SettingUploadVideoInBoxNGSearch( ref set, pID, out retPack );
				}
				else if( pID == ProcID.BESDateTimeNowGet )
				{
					BESDateTimeNowGet( ref set, pID, out retPack );
				}
				else if( pID == ProcID.SettingNWAuthFileRemoteUpdateAdd )
				{
					NWAuthFileRemoteUpdateSettingInfo param2 = (NWAuthFileRemoteUpdateSettingInfo) param.DataObject;
					SetNWAuthFileRemoteUpdate( ref set, pID, ref param2, out retPack );
				}
				else if( pID == ProcID.SettingNWAuthFileRemoteUpdateSearch )
				{
					GetNWAuthFileRemoteUpdate( ref set, pID, out retPack );
				}
				else
				{
					// An unrecognised procedure ID still gets a reply, marked final with
					// Nosupport, so the peer is not left waiting.
					args = new SrvSettingEventArgs( pID );
					args.End = true;
					args.ErrorErrID = DBErrorID.Nosupport;
					args.IsSuccess = false;
					retPack = new SendDataPack( SendDataPack.NORMAL_DATA, (int) pID, args );
				}


				// A failed send is raised as an exception on purpose, which routes it into the
				// catch below. There a second, ErrorInServer reply is attempted over the same
				// connection.
				if ( ( retPack != null ) &&
					 ( SendResult( ref com, ref retPack ) != BesErrorID.ErrorSuccess ) )
					throw new Exception( "Error to send result" );
			}
			catch( Exception ex )
			{
				// Fresh args replace whatever the handler produced, and the exception message
				// travels to the client in ErrorErr. If this second send also fails, "Error to
				// send result" is thrown instead. Otherwise a new exception carrying only the
				// original message is thrown, without the original attached as an inner exception.
				args = new SrvSettingEventArgs( pID );
				args.End = true;
				args.ErrorErrID = DBErrorID.ErrorInServer;
				args.ErrorErr = ex.Message;
				args.IsSuccess = false;
				retPack = new SendDataPack( SendDataPack.NORMAL_DATA, (int) pID, args );
				if( ( retPack != null ) &&
					( SendResult( ref com, ref retPack ) != BesErrorID.ErrorSuccess ) )
					throw new Exception( "Error to send result" );

				throw new Exception( ex.Message );
			}
			finally
			{
				// Runs after both normal completion and a rethrow, so the settings manager created
				// for this request does not outlive it.
				set.Dispose();
				set = null;
			}
		}

		/// <summary>
		/// Runs a database search with param and returns the DBSearchResult in UserData on success.
		/// Unlike the neighbouring handlers, it writes no event log on either outcome. Exceptions
		/// from the manager are not caught here and surface in ProcSetting's catch.
		/// </summary>
		protected void SettingSearchDB( ref ISettingsManager sSetting, ProcID pID, ref DBSearchParam param, out SendDataPack retPack )
		{
			SrvSettingEventArgs args = new SrvSettingEventArgs( pID );
			DBErrorInfo err = new DBErrorInfo();
			args.End = true;

			if( sSetting == null )
			{
				args.IsSuccess = false;
				args.ErrorErrID = DBErrorID.ErrorInServer;
				retPack = new SendDataPack( SendDataPack.NORMAL_DATA, (int) pID, args );
				return;
			}

			if( param == null )
			{
				args.IsSuccess = false;
				args.ErrorErrID = DBErrorID.InvalidParam;
				retPack = new SendDataPack( SendDataPack.NORMAL_DATA, (int) pID, args );
				return;
			}

			DBSearchResult ret;
			// On failure, ret is not placed in the reply; only the manager's error info is
			// returned.
			if( !BesErrorUtl.IsSuccess( sSetting.SearchDataBaseInfo( param, out ret, out err ) ) )
			{
				args.Error = err;
				args.IsSuccess = false;
			}
			else
			{
				args.IsSuccess = true;
				args.UserData = ret;
			}
			retPack = new SendDataPack( SendDataPack.NORMAL_DATA, (int) pID, args );
		}

		/// <summary>
		/// Looks up IP address settings matching param and returns the IPAddrSearchResult in
		/// UserData on success. Both outcomes are logged, and a failure logs the manager's error ID
		/// and text.
		/// </summary>
		protected void SearchIPAddress( ref ISettingsManager sSetting, ProcID pID, ref IPAddrSearchParam param, out SendDataPack retPack )
		{
			SrvSettingEventArgs args = new SrvSettingEventArgs( pID );
			DBErrorInfo err = new DBErrorInfo();
			args.End = true;

			if( sSetting == null )
			{
				args.IsSuccess = false;
				args.ErrorErrID = DBErrorID.ErrorInServer;
				retPack = new SendDataPack( SendDataPack.NORMAL_DATA, (int) pID, args );
				return;
			}

			if( param == null )
			{
				args.IsSuccess = false;
				args.ErrorErrID = DBErrorID.InvalidParam;
				retPack = new SendDataPack( SendDataPack.NORMAL_DATA, (int) pID, args );
				return;
			}

			IPAddrSearchResult ret;
			// The success log message takes no arguments, so nothing about the query or result
			// reaches the log.
			if( !BesErrorUtl.IsSuccess( sSetting.GetIPAddressSetting( param, out ret, out err ) ) )
			{
				args.Error = err;
				args.IsSuccess = false;
				BesOutputLog.OutputBECEventLog( BesOutputLog.StringList(
					BesOutputLog.StringFormat( "<RES>BESExtendServerClass.ForBEC.CannotGetIPAddress", err.errID ),
					err.err ), false );
			}
			else
			{
				args.IsSuccess = true;
				args.UserData = ret;
				BesOutputLog.OutputBECEventLog( BesOutputLog.StringFormat( "<RES>BESExtendServerClass.ForBEC.CanGetIPAddress" ), true );
			}
			retPack = new SendDataPack( SendDataPack.NORMAL_DATA, (int) pID, args );
		}

		/// <summary>
		/// Stores the IP address settings in param through the manager. On success the reply
		/// carries only the status and no UserData, so the peer cannot read back what was saved.
		/// </summary>
		protected void SetIPAddress( ref ISettingsManager sSetting, ProcID pID, ref IPAddrSet param, out SendDataPack retPack )
		{
			SrvSettingEventArgs args = new SrvSettingEventArgs( pID );
			DBErrorInfo err = new DBErrorInfo();
			args.End = true;

			if( sSetting == null )
			{
				args.IsSuccess = false;
				args.ErrorErrID = DBErrorID.ErrorInServer;
				retPack = new SendDataPack( SendDataPack.NORMAL_DATA, (int) pID, args );
				return;
			}

			if( param == null )
			{
				args.IsSuccess = false;
				args.ErrorErrID = DBErrorID.InvalidParam;
				retPack = new SendDataPack( SendDataPack.NORMAL_DATA, (int) pID, args );
				return;
			}

			// err comes straight from SetIPAddressSetting and is forwarded unchanged to both the
			// reply and the log.
			if( !BesErrorUtl.IsSuccess( sSetting.SetIPAddressSetting( param, out err ) ) )
			{
				args.Error = err;
				args.IsSuccess = false;
				BesOutputLog.OutputBECEventLog( BesOutputLog.StringList(
					BesOutputLog.StringFormat( "<RES>BESExtendServerClass.ForBEC.CannotSetIPAddress", err.errID ),
					err.err ), false );
			}
			else
			{
				args.IsSuccess = true;
				BesOutputLog.OutputBECEventLog( BesOutputLog.StringFormat( "<RES>BESExtendServerClass.ForBEC.CanSetIPAddress" ), true );
			}
			retPack = new SendDataPack( SendDataPack.NORMAL_DATA, (int) pID, args );
		}

		/// <summary>
		/// Applies a drive change through ChangeDriveInfo. The reply carries only success or the
		/// manager's error. The success log records param.reqDriveID, which is why a null param
		/// must be rejected before this point.
		/// </summary>
		protected void SettingDriveChange( ref ISettingsManager sSetting, ProcID pID, ref DriveChangeInfo param, out SendDataPack retPack )
		{
			SrvSettingEventArgs args = new SrvSettingEventArgs( pID );
			DBErrorInfo err = new DBErrorInfo();
			args.End = true;

			if( sSetting == null )
			{
				args.IsSuccess = false;
				args.ErrorErrID = DBErrorID.ErrorInServer;
				retPack = new SendDataPack( SendDataPack.NORMAL_DATA, (int) pID, args );
				return;
			}

			if( ( param == null ) )
			{
				args.IsSuccess = false;
				args.ErrorErrID = DBErrorID.InvalidParam;
				retPack = new SendDataPack( SendDataPack.NORMAL_DATA, (int) pID, args );
				return;
			}

			// Nothing is logged about the drive on failure; only the error ID and text are
			// recorded.
			if( !BesErrorUtl.IsSuccess( sSetting.ChangeDriveInfo( param, out err ) ) )
			{
				args.Error = err;
				args.IsSuccess = false;
				BesOutputLog.OutputBECEventLog( BesOutputLog.StringList(
					BesOutputLog.StringFormat( "<RES>BESExtendServerClass.ForBEC.CannotChangeDrive", err.errID ),
					err.err ), false );
			}
			else
			{
				args.IsSuccess = true;
				BesOutputLog.OutputBECEventLog( BesOutputLog.StringFormat( "<RES>BESExtendServerClass.ForBEC.CanChangeDrive", param.reqDriveID ), true );
			}
			retPack = new SendDataPack( SendDataPack.NORMAL_DATA, (int) pID, args );
		}

		/// <summary>
		/// Reads the current password policy; the request needs no input beyond the manager. On
		/// success the PasswordSetting from the manager is returned in UserData, and a null manager
		/// still yields an ErrorInServer reply.
		/// </summary>
		protected void GetPasswordPolicy( ref ISettingsManager sSetting, ProcID pID, out SendDataPack retPack )
		{
			SrvSettingEventArgs args = new SrvSettingEventArgs( pID );
			DBErrorInfo err = new DBErrorInfo();
			args.End = true;

			if( sSetting == null )
			{
				args.IsSuccess = false;
				args.ErrorErrID = DBErrorID.ErrorInServer;
				retPack = new SendDataPack( SendDataPack.NORMAL_DATA, (int) pID, args );
				return;
			}

			PasswordSetting param;
			// param is assigned by the manager through its out argument, so it never refers to
			// data from the request.
			if( !BesErrorUtl.IsSuccess( sSetting.GetPasswordPolicy( out param, out err ) ) )
			{
				args.Error = err;
				args.IsSuccess = false;
				BesOutputLog.OutputBECEventLog( BesOutputLog.StringList(
					BesOutputLog.StringFormat( "<RES>BESExtendServerClass.ForBEC.CannotGetPasswordPolicy", err.errID ),
					err.err ), false );
			}
			else
			{
				BesOutputLog.OutputBECEventLog( BesOutputLog.StringFormat( "<RES>BESExtendServerClass.ForBEC.CanGetPasswordPolicy" ), true );
				args.UserData = param;
				args.IsSuccess = true;
			}
			retPack = new SendDataPack( SendDataPack.NORMAL_DATA, (int) pID, args );
		}

		/// <summary>
		/// Replaces the password policy with param. The reply carries only success or the manager's
		/// error, and both outcomes are written to the BEC event log.
		/// </summary>
		protected void SetPasswordPolicy( ref ISettingsManager sSetting, ProcID pID, ref PasswordSetting param, out SendDataPack retPack )
		{
			SrvSettingEventArgs args = new SrvSettingEventArgs( pID );
			DBErrorInfo err = new DBErrorInfo();
			args.End = true;

			if( sSetting == null )
			{
				args.IsSuccess = false;
				args.ErrorErrID = DBErrorID.ErrorInServer;
				retPack = new SendDataPack( SendDataPack.NORMAL_DATA, (int) pID, args );
				return;
			}

			if( ( param == null ) )
			{
				args.IsSuccess = false;
				args.ErrorErrID = DBErrorID.InvalidParam;
				retPack = new SendDataPack( SendDataPack.NORMAL_DATA, (int) pID, args );
				return;
			}

			// A null param never reaches the manager, because it was already answered with
			// InvalidParam above.
			if( !BesErrorUtl.IsSuccess( sSetting.SetPasswordPolicy( param, out err ) ) )
			{
				args.Error = err;
				args.IsSuccess = false;
				BesOutputLog.OutputBECEventLog( BesOutputLog.StringList(
					BesOutputLog.StringFormat( "<RES>BESExtendServerClass.ForBEC.CannotChangePasswordPolicy", err.errID ),
					err.err ), false );
			}
			else
			{
				args.IsSuccess = true;
				BesOutputLog.OutputBECEventLog( BesOutputLog.StringFormat( "<RES>BESExtendServerClass.ForBEC.CanChangePasswordPolicy" ), true );
			}
			retPack = new SendDataPack( SendDataPack.NORMAL_DATA, (int) pID, args );
		}
	}
}
