/*
 * Builds stored-procedure call descriptions for memo records, IP address settings and extended
 * network settings, with one method per request kind. Each method casts e.Info to its own request
 * type, sets e.Transaction, fills one or more QueryParameter objects with a command name, the
 * Stored and ErrorCheck flags and an ordered SQLParameter list, and then assigns the finished list
 * to e.Query. No method here executes anything; each only fills e. Every parameter list starts
 * with @SystemID and carries a processing user ID, and every method except NetworkAdd produces
 * exactly one query.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Lorvolin.PRIVATRA.ICV.BES.Utility;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
	internal partial class ServerSetting : BaseManager, ISettingsManager
	{
		#region ISettingsManager メンバ

		/// <summary>
		/// AVCメモ検索クエリー作成
		/// </summary>
		/// <param name="e"></param>
		protected void SearchSettingMemoQuery(ref GetQueryArgs e)
		{
			// A single query is built here, so e.Query ends up as a one-element list and
			// e.Transaction is set to false below.
			QueryParameter query = new QueryParameter();
			List<QueryParameter> queryArray = new List<QueryParameter>();
			List<SQLParameter> sqlParam = null;
			// This is an explicit cast. A null e.Info passes it and is caught by the check below,
			// while an object of any other type throws InvalidCastException before any field of e
			// is written.
			ServerProcMemoSearch param = (ServerProcMemoSearch)e.Info;
			SQLParameter paramTmp = new SQLParameter();

			if (param == null)
			{
				// The reason is recorded in e.ErrID before throwing. The bare Exception carries no
				// message, so e.ErrID is the only place the cause is left, and e.Query is never
				// assigned on this path.
				e.ErrID = DBErrorID.InvalidParam;
				throw new Exception();
			}

			// Transaction stays off because the list will hold one procedure call only.
			e.Transaction = false;
			// Stored and ErrorCheck are set true on every query built in this region, whatever the
			// request kind.
			query.Stored = true;
			query.ErrorCheck = true;
			query.Command = "gsp_SettingMemoSearch";
			sqlParam = new List<SQLParameter>();
			// The parameters are listed in a fixed order: @SystemID, @MemoID, @Item, @Param1 to
			// @Param6, @Number, @ProcUserID, eleven in all. Each value is taken from param
			// unconverted, so a null field becomes a null value in the list.
			paramTmp.param = "@SystemID";
			paramTmp.value = BesEnviroment.SystemID;
			sqlParam.Add(paramTmp);
			paramTmp.param = "@MemoID";
			paramTmp.value = param.memoID;
			sqlParam.Add(paramTmp);
			paramTmp.param = "@Item";
			paramTmp.value = param.item;
			sqlParam.Add(paramTmp);
			paramTmp.param = "@Param1";
			paramTmp.value = param.param1;
			sqlParam.Add(paramTmp);
			paramTmp.param = "@Param2";
			paramTmp.value = param.param2;
			sqlParam.Add(paramTmp);
			paramTmp.param = "@Param3";
			paramTmp.value = param.param3;
			sqlParam.Add(paramTmp);
			paramTmp.param = "@Param4";
			paramTmp.value = param.param4;
			sqlParam.Add(paramTmp);
			paramTmp.param = "@Param5";
			paramTmp.value = param.param5;
			sqlParam.Add(paramTmp);
			paramTmp.param = "@Param6";
			paramTmp.value = param.param6;
			sqlParam.Add(paramTmp);
			paramTmp.param = "@Number";
			paramTmp.value = param.number;
			sqlParam.Add(paramTmp);
			paramTmp.param = "@ProcUserID";
			// The user ID comes from the procUserID field, as in the other memo and IP methods.
			paramTmp.value = this.procUserID;
			sqlParam.Add(paramTmp);

			// The parameter list is attached to the query, and the query is wrapped in a fresh
			// list that replaces whatever e.Query held before.
			query.Parameter = sqlParam;
			queryArray.Add(query);
			e.Query = queryArray;
		}



		/// <summary>
		/// AVCメモ更新クエリー作成
		/// </summary>
		/// <param name="e"></param>
		protected void ChangeSettingMemoQuery(ref GetQueryArgs e)
		{
			QueryParameter query = new QueryParameter();
			List<QueryParameter> queryArray = new List<QueryParameter>();
			List<SQLParameter> sqlParam = null;
			// Both the request and its reqInfo part must be present, because @MemoID is read from
			// reqInfo. optInfo may be null.
			ServerProcMemoChange param = (ServerProcMemoChange)e.Info;
			SQLParameter paramTmp = new SQLParameter();

			if (param == null || param.reqInfo == null)
			{
				e.ErrID = DBErrorID.InvalidParam;
				throw new Exception();
			}
			// This is one call only, so no transaction is requested.
			e.Transaction = false;
			query.Stored = true;
			query.ErrorCheck = true;
			query.Command = "gsp_SettingMemoChange";
			sqlParam = new List<SQLParameter>();
			paramTmp.param = "@SystemID";
			paramTmp.value = BesEnviroment.SystemID;
			sqlParam.Add(paramTmp);
			paramTmp.param = "@MemoID";
			paramTmp.value = param.reqInfo.memoID;
			sqlParam.Add(paramTmp);

			// 更新したい値がある場合だけ
			// この部分ではnull、空チェック不要
			if (param.optInfo != null)
			{
				// Each optional value is copied as given, with no conversion, in the same order
				// the search query uses.
				paramTmp.param = "@Item";
				paramTmp.value = param.optInfo.item;
				sqlParam.Add(paramTmp);
				paramTmp.param = "@Param1";
				paramTmp.value = param.optInfo.param1;
				sqlParam.Add(paramTmp);
				paramTmp.param = "@Param2";
				paramTmp.value = param.optInfo.param2;
				sqlParam.Add(paramTmp);
				paramTmp.param = "@Param3";
				paramTmp.value = param.optInfo.param3;
				sqlParam.Add(paramTmp);
				paramTmp.param = "@Param4";
				paramTmp.value = param.optInfo.param4;
				sqlParam.Add(paramTmp);
				paramTmp.param = "@Param5";
				paramTmp.value = param.optInfo.param5;
				sqlParam.Add(paramTmp);
				paramTmp.param = "@Param6";
				paramTmp.value = param.optInfo.param6;
				sqlParam.Add(paramTmp);
				paramTmp.param = "@Number";
				paramTmp.value = param.optInfo.number;
				sqlParam.Add(paramTmp);
			}
			// @ProcUserID is added after the optional block, so it is the last entry either way.
			// Example: with optInfo null, the list holds @SystemID, @MemoID and @ProcUserID, three
			// entries; with optInfo set, it holds eleven, matching the search query's order.
			paramTmp.param = "@ProcUserID";
			paramTmp.value = this.procUserID;
			sqlParam.Add(paramTmp);

			query.Parameter = sqlParam;
			queryArray.Add(query);
			e.Query = queryArray;
		}



		/// <summary>
		/// AVCメモ削除クエリー作成
		/// </summary>
		/// <param name="e"></param>
		protected void DeleteSettingMemoQuery(ref GetQueryArgs e)
		{
			QueryParameter query = new QueryParameter();
			List<QueryParameter> queryArray = new List<QueryParameter>();
			List<SQLParameter> sqlParam = null;
			// Removal needs only the memo ID, so the list is @SystemID, @MemoID and @ProcUserID.
			ServerProcMemoDel param = (ServerProcMemoDel)e.Info;
			SQLParameter paramTmp = new SQLParameter();

			// As in the other memo methods, a null request leaves InvalidParam in e.ErrID and
			// throws before e.Query is set.
			if (param == null)
			{
				e.ErrID = DBErrorID.InvalidParam;
				throw new Exception();
			}

			e.Transaction = false;
			query.Stored = true;
			query.ErrorCheck = true;
			query.Command = "gsp_SettingMemoDel";
			sqlParam = new List<SQLParameter>();
			paramTmp.param = "@SystemID";
			paramTmp.value = BesEnviroment.SystemID;
			sqlParam.Add(paramTmp);
			paramTmp.param = "@MemoID";
			paramTmp.value = param.memoID;
			sqlParam.Add(paramTmp);
			paramTmp.param = "@ProcUserID";
			paramTmp.value = this.procUserID;
			sqlParam.Add(paramTmp);

			query.Parameter = sqlParam;
			queryArray.Add(query);
			e.Query = queryArray;
		}



		/// <summary>
		/// AVCメモ追加クエリー作成
		/// </summary>
		/// <param name="e"></param>
		protected void AddSettingMemoQuery(ref GetQueryArgs e)
		{
			QueryParameter query = new QueryParameter();
			List<QueryParameter> queryArray = new List<QueryParameter>();
			List<SQLParameter> sqlParam = null;
			// A null request is caught below; a request of the wrong type throws
			// InvalidCastException at this cast.
			ServerProcMemoSet param = (ServerProcMemoSet)e.Info;
			SQLParameter paramTmp = new SQLParameter();

			if (param == null)
			{
				e.ErrID = DBErrorID.InvalidParam;
				throw new Exception();
			}
			e.Transaction = false;
			query.Stored = true;
			query.ErrorCheck = true;
			query.Command = "gsp_SettingMemoAdd";
			sqlParam = new List<SQLParameter>();
			paramTmp.param = "@SystemID";
			paramTmp.value = BesEnviroment.SystemID;
			sqlParam.Add(paramTmp);
			paramTmp.param = "@Item";
			// item is cast to int before being stored, unlike the search and change queries, which
			// pass their item fields unconverted.
			paramTmp.value = (int)param.item;
			sqlParam.Add(paramTmp);
			// @OnlyOne sits between @Item and the six Param values and is passed through
			// unchanged.
			paramTmp.param = "@OnlyOne";
			paramTmp.value = param.onlyOne;
			sqlParam.Add(paramTmp);
			paramTmp.param = "@Param1";
			paramTmp.value = param.param1;
			sqlParam.Add(paramTmp);
			paramTmp.param = "@Param2";
			paramTmp.value = param.param2;
			sqlParam.Add(paramTmp);
			paramTmp.param = "@Param3";
			paramTmp.value = param.param3;
			sqlParam.Add(paramTmp);
			paramTmp.param = "@Param4";
			paramTmp.value = param.param4;
			sqlParam.Add(paramTmp);
			paramTmp.param = "@Param5";
			paramTmp.value = param.param5;
			sqlParam.Add(paramTmp);
			paramTmp.param = "@Param6";
			paramTmp.value = param.param6;
			sqlParam.Add(paramTmp);
			paramTmp.param = "@Number";
			paramTmp.value = param.number;
			sqlParam.Add(paramTmp);
			paramTmp.param = "@ProcUserID";
			paramTmp.value = this.procUserID;
			sqlParam.Add(paramTmp);
			// @MemoID is the only output parameter built in this region. output is set true, and
			// its value is the enum member SqlDbType.BigInt rather than a memo ID. It is added
			// last, after @ProcUserID, making thirteen entries.
			paramTmp.param = "@MemoID";
			paramTmp.value = SqlDbType.BigInt;
			paramTmp.output = true;
			sqlParam.Add(paramTmp);

			query.Parameter = sqlParam;
			queryArray.Add(query);
			e.Query = queryArray;
		}

		/// <summary>
		/// IPAddress検索クエリー作成
		/// </summary>
		/// <param name="e">処理要求情報</param>
		protected void SearchIPAddressQuery(ref GetQueryArgs e)
		{
			QueryParameter query = new QueryParameter();
			List<QueryParameter> queryArray = new List<QueryParameter>();
			List<SQLParameter> sqlParam = null;
			// The cast and null check follow the memo methods: a wrong type throws
			// InvalidCastException, and null sets InvalidParam and throws.
			IPAddrSearchParam requestParam = (IPAddrSearchParam)e.Info;
			SQLParameter paramTmp = new SQLParameter();


			if (requestParam == null)
			{
				e.ErrID = DBErrorID.InvalidParam;
				throw new Exception();
			}
			e.Transaction = false;
			query.Stored = true;
			query.ErrorCheck = true;
			query.Command = "gsp_SettingIPAddressSearch";
			sqlParam = new List<SQLParameter>();
			paramTmp.param = "@SystemID";
			// The system ID is whatever BesUtil.IsNullEmpty returns for the request's sysID and
			// BesEnviroment.SystemID. Every other method sends BesEnviroment.SystemID directly.
			paramTmp.value = BesUtil.IsNullEmpty(requestParam.sysID,BesEnviroment.SystemID);
			sqlParam.Add(paramTmp);
			paramTmp.param = "@Type";

			//enum型の値をsqlparamに使用する場合はshortへ変換
			paramTmp.value = requestParam.type == null ? (short?)null : (short)requestParam.type;
			sqlParam.Add(paramTmp);

			// The list ends up as @SystemID, @Type and @ProcUserID, three entries.
			paramTmp.param = "@ProcUserID";
			paramTmp.value = this.procUserID;
			sqlParam.Add(paramTmp);

			query.Parameter = sqlParam;
			queryArray.Add(query);
			e.Query = queryArray;
		}

		/// <summary>
		/// IPAddress保存
		/// </summary>
		/// <param name="e">処理要求情報</param>
		protected void AddIPAddressQuery(ref GetQueryArgs e)
		{
			QueryParameter query = new QueryParameter();
			List<QueryParameter> queryArray = new List<QueryParameter>();
			List<SQLParameter> sqlParam = null;
			IPAddrSet requestParam = (IPAddrSet)e.Info;
			SQLParameter paramTmp = new SQLParameter();


			// A null request sets InvalidParam in e.ErrID and throws before CreateIPAddressXML is
			// reached.
			if (requestParam == null)
			{
				e.ErrID = DBErrorID.InvalidParam;
				throw new Exception();
			}
			e.Transaction = false;
			query.Stored = true;
			query.ErrorCheck = true;
			query.Command = "gsp_SettingIPAddressAdd";
			sqlParam = new List<SQLParameter>();
			paramTmp.param = "@SystemID";
			paramTmp.value = BesEnviroment.SystemID;
			sqlParam.Add(paramTmp);
			paramTmp.param = "@IPAddress";
			// The request's param is passed through CreateIPAddressXML, and that single result is
			// the only data parameter, so each save is one query with three parameters.
			paramTmp.value = CreateIPAddressXML(requestParam.param);
			sqlParam.Add(paramTmp);
			paramTmp.param = "@ProcUserID";
			paramTmp.value = this.procUserID;
			sqlParam.Add(paramTmp);

			query.Parameter = sqlParam;
			queryArray.Add(query);
			e.Query = queryArray;
		}

		/// <summary>
		/// 拡張ネットワーク設定情報取得
		/// </summary>
		/// <param name="e"></param>
		protected void NetworkSearch(ref GetQueryArgs e)
		{
			QueryParameter query = new QueryParameter();
			List<QueryParameter> queryArray = new List<QueryParameter>();
			List<SQLParameter> sqlParam = null;
			SQLParameter paramTmp = new SQLParameter();

			// Unlike the memo and IP methods, there is no null check before the query is built.
			// The parameters depend only on the system ID and the user ID.
			ServerNetworkSetting param = (ServerNetworkSetting)e.Info;

			e.Transaction = false;
			query.Stored = true;
			query.ErrorCheck = true;
			query.Command = "gsp_SettingNetworkSearch";

			sqlParam = new List<SQLParameter>();
			paramTmp.param = "@SystemID";
			paramTmp.value = BesEnviroment.SystemID;
			sqlParam.Add(paramTmp);
			paramTmp.param = "@ProcUserID";
			// The user ID here comes from the ProcessUserID member, while the memo and IP methods
			// read the procUserID field.
			paramTmp.value = this.ProcessUserID;
			sqlParam.Add(paramTmp);

			query.Parameter = sqlParam;
			queryArray.Add(query);
			e.Query = queryArray;
		}

		/// <summary>
		/// 拡張ネットワーク設定情報追加
		/// </summary>
		/// <param name="e"></param>
		protected void NetworkAdd(ref GetQueryArgs e)
		{
			// query starts null, and a new QueryParameter is created inside each block that runs,
			// one per setting written.
			QueryParameter query = null;
			List<QueryParameter> queryArray = new List<QueryParameter>();
			List<SQLParameter> sqlParam = null;
			SQLParameter paramTmp = new SQLParameter();

			// param is read without a null check, so e.Info must hold a ServerNetworkSetting.
			// Every setting below is optional and is written only when its field is not null.
			ServerNetworkSetting param = (ServerNetworkSetting)e.Info;
			// This is the only method that sets Transaction true and the only one that can put
			// more than one query in e.Query, up to fourteen, one per non-null setting.
			e.Transaction = true;

			// Each block calls gsp_SystemSettingAdd with a FunctionCode cast to int as @IParamID,
			// the matching ParamName as @ParamName, and the setting in @ValN or @ValS. Blocks run
			// in source order, so e.Query lists settings in that order. Example: with only
			// smtpServer and smtpPort set, e.Query holds two queries, the first using @ValS and
			// the second using @ValN.
			if (param.strmClientPort != null)
			{
				query = new QueryParameter();
				query.Stored = true;
				query.ErrorCheck = true;
				query.Command = "gsp_SystemSettingAdd";

				sqlParam = new List<SQLParameter>();
				paramTmp.param = "@SystemID";
				paramTmp.value = BesEnviroment.SystemID;
				sqlParam.Add(paramTmp);
				paramTmp.param = "@IParamID";
				paramTmp.value = (int)FunctionCode.ServerBecStreamPort;
				sqlParam.Add(paramTmp);
				paramTmp.param = "@ParamName";
				paramTmp.value = ParamName.ServerBecStreamPortName.ToString();
				sqlParam.Add(paramTmp);
				paramTmp.param = "@ValN";
				paramTmp.value = param.strmClientPort;
				sqlParam.Add(paramTmp);
				paramTmp.param = "@ErrorCode";
				// Every block passes the same ProcessErrorCode.SettingServerDb value as @ErrorCode
				// and ends with @ProcUserID, giving six parameters per query.
				paramTmp.value = (int)ProcessErrorCode.SettingServerDb;	//ERRORCODE					
				sqlParam.Add(paramTmp);
				paramTmp.param = "@ProcUserID";
				paramTmp.value = this.procUserID;
				sqlParam.Add(paramTmp);

				query.Parameter = sqlParam;
				queryArray.Add(query);
			}
			// The FE port follows the same six-parameter pattern as the client port, with its own
			// FunctionCode and ParamName.
			if (param.strmFEPort != null)
			{
				query = new QueryParameter();
				query.Stored = true;
				query.ErrorCheck = true;
				query.Command = "gsp_SystemSettingAdd";

				sqlParam = new List<SQLParameter>();
				paramTmp.param = "@SystemID";
				paramTmp.value = BesEnviroment.SystemID;
				sqlParam.Add(paramTmp);
				paramTmp.param = "@IParamID";
				paramTmp.value = (int)FunctionCode.ServerFEStreamPort;
				sqlParam.Add(paramTmp);
				paramTmp.param = "@ParamName";
				paramTmp.value = ParamName.ServerFEStreamPortName.ToString();
				sqlParam.Add(paramTmp);
				paramTmp.param = "@ValN";
				paramTmp.value = param.strmFEPort;
				sqlParam.Add(paramTmp);
				paramTmp.param = "@ErrorCode";
				paramTmp.value = (int)ProcessErrorCode.SettingServerDb;	//ERRORCODE					
				sqlParam.Add(paramTmp);
				paramTmp.param = "@ProcUserID";
				paramTmp.value = this.procUserID;
				sqlParam.Add(paramTmp);

				query.Parameter = sqlParam;
				queryArray.Add(query);
			}
			if (param.strmIPAddr != null)
			{
				query = new QueryParameter();
				query.Stored = true;
				query.ErrorCheck = true;
				query.Command = "gsp_SystemSettingAdd";

				sqlParam = new List<SQLParameter>();
				paramTmp.param = "@SystemID";
				paramTmp.value = BesEnviroment.SystemID;
				sqlParam.Add(paramTmp);
				paramTmp.param = "@IParamID";
				paramTmp.value = (int)FunctionCode.ServerStrmIPAddress;
				sqlParam.Add(paramTmp);
				paramTmp.param = "@ParamName";
				paramTmp.value = ParamName.ServerStrmIPName.ToString();
				sqlParam.Add(paramTmp);
				paramTmp.param = "@ValS";
				// The stream IP address is the only setting converted with ToString before
				// sending, and it goes into @ValS.
				paramTmp.value = param.strmIPAddr.ToString();
				sqlParam.Add(paramTmp);
				paramTmp.param = "@ErrorCode";
				paramTmp.value = (int)ProcessErrorCode.SettingServerDb;	//ERRORCODE					
				sqlParam.Add(paramTmp);
				paramTmp.param = "@ProcUserID";
				paramTmp.value = this.procUserID;
				sqlParam.Add(paramTmp);

				query.Parameter = sqlParam;
				queryArray.Add(query);
			}
			// The video, audio and control port blocks below each send their value through @ValN.
			if (param.strmBesVdoPort != null)
			{
				query = new QueryParameter();
				query.Stored = true;
				query.ErrorCheck = true;
				query.Command = "gsp_SystemSettingAdd";

				sqlParam = new List<SQLParameter>();
				paramTmp.param = "@SystemID";
				paramTmp.value = BesEnviroment.SystemID;
				sqlParam.Add(paramTmp);
				paramTmp.param = "@IParamID";
				paramTmp.value = (int)FunctionCode.ServerStrmBesVideoPort;
				sqlParam.Add(paramTmp);
				paramTmp.param = "@ParamName";
				paramTmp.value = ParamName.ServerBesStreamVideoPortName.ToString();
				sqlParam.Add(paramTmp);
				paramTmp.param = "@ValN";
				paramTmp.value = param.strmBesVdoPort;
				sqlParam.Add(paramTmp);
				paramTmp.param = "@ErrorCode";
				paramTmp.value = (int)ProcessErrorCode.SettingServerDb;	//ERRORCODE					
				sqlParam.Add(paramTmp);
				paramTmp.param = "@ProcUserID";
				paramTmp.value = this.procUserID;
				sqlParam.Add(paramTmp);

				query.Parameter = sqlParam;
				queryArray.Add(query);
			}

			if (param.strmBesAdoPort != null)
			{
				query = new QueryParameter();
				query.Stored = true;
				query.ErrorCheck = true;
				query.Command = "gsp_SystemSettingAdd";

				sqlParam = new List<SQLParameter>();
				paramTmp.param = "@SystemID";
				paramTmp.value = BesEnviroment.SystemID;
				sqlParam.Add(paramTmp);
				paramTmp.param = "@IParamID";
				paramTmp.value = (int)FunctionCode.ServerStrmBesAudioPort;
				sqlParam.Add(paramTmp);
				paramTmp.param = "@ParamName";
				paramTmp.value = ParamName.ServerBesStreamAudioPortName.ToString();
				sqlParam.Add(paramTmp);
				paramTmp.param = "@ValN";
				paramTmp.value = param.strmBesAdoPort;
				sqlParam.Add(paramTmp);
				paramTmp.param = "@ErrorCode";
				paramTmp.value = (int)ProcessErrorCode.SettingServerDb;	//ERRORCODE					
				sqlParam.Add(paramTmp);
				paramTmp.param = "@ProcUserID";
				paramTmp.value = this.procUserID;
				sqlParam.Add(paramTmp);

				query.Parameter = sqlParam;
				queryArray.Add(query);
			}
			if (param.strmBeCtrlPort != null)
			{
				query = new QueryParameter();
				query.Stored = true;
				query.ErrorCheck = true;
				query.Command = "gsp_SystemSettingAdd";

				sqlParam = new List<SQLParameter>();
				paramTmp.param = "@SystemID";
				paramTmp.value = BesEnviroment.SystemID;
				sqlParam.Add(paramTmp);
				paramTmp.param = "@IParamID";
				paramTmp.value = (int)FunctionCode.ServerStrmCtrlPort;
				sqlParam.Add(paramTmp);
				paramTmp.param = "@ParamName";
				paramTmp.value = ParamName.ServerBeStreamCtrlPortName.ToString();
				sqlParam.Add(paramTmp);
				paramTmp.param = "@ValN";
				paramTmp.value = param.strmBeCtrlPort;
				sqlParam.Add(paramTmp);
				paramTmp.param = "@ErrorCode";
				paramTmp.value = (int)ProcessErrorCode.SettingServerDb;	//ERRORCODE					
				sqlParam.Add(paramTmp);
				paramTmp.param = "@ProcUserID";
				paramTmp.value = this.procUserID;
				sqlParam.Add(paramTmp);

				query.Parameter = sqlParam;
				queryArray.Add(query);
			}

			if (param.officeName != null)
			{
				query = new QueryParameter();
				query.Stored = true;
				query.ErrorCheck = true;
				query.Command = "gsp_SystemSettingAdd";

				sqlParam = new List<SQLParameter>();
				paramTmp.param = "@SystemID";
				paramTmp.value = BesEnviroment.SystemID;
				sqlParam.Add(paramTmp);
				paramTmp.param = "@IParamID";
				paramTmp.value = (int)FunctionCode.ServerOfficeName;
				sqlParam.Add(paramTmp);
				paramTmp.param = "@ParamName";
				paramTmp.value = ParamName.ServerOfficeCodeName.ToString();
				sqlParam.Add(paramTmp);
				paramTmp.param = "@ValS";
				// The office name is sent as text in @ValS, under the ServerOfficeName code and
				// the ServerOfficeCodeName name.
				paramTmp.value = param.officeName;
				sqlParam.Add(paramTmp);
				paramTmp.param = "@ErrorCode";
				paramTmp.value = (int)ProcessErrorCode.SettingServerDb;	//ERRORCODE					
				sqlParam.Add(paramTmp);
				paramTmp.param = "@ProcUserID";
				paramTmp.value = this.procUserID;
				sqlParam.Add(paramTmp);

				query.Parameter = sqlParam;
				queryArray.Add(query);
			}

			if (param.smtpServer != null)
			{
				query = new QueryParameter();
				query.Stored = true;
				query.ErrorCheck = true;
				query.Command = "gsp_SystemSettingAdd";

				sqlParam = new List<SQLParameter>();
				paramTmp.param = "@SystemID";
				paramTmp.value = BesEnviroment.SystemID;
				sqlParam.Add(paramTmp);
				paramTmp.param = "@IParamID";
				paramTmp.value = (int)FunctionCode.ServerSMTPServer;
				sqlParam.Add(paramTmp);
				paramTmp.param = "@ParamName";
				paramTmp.value = ParamName.ServerSMTPServer.ToString();
				sqlParam.Add(paramTmp);
				paramTmp.param = "@ValS";
				// The SMTP server, account and password values are all sent through @ValS exactly
				// as given, with no transformation in this method.
				paramTmp.value = param.smtpServer;
				sqlParam.Add(paramTmp);
				paramTmp.param = "@ErrorCode";
				paramTmp.value = (int)ProcessErrorCode.SettingServerDb;	//ERRORCODE					
				sqlParam.Add(paramTmp);
				paramTmp.param = "@ProcUserID";
				paramTmp.value = this.procUserID;
				sqlParam.Add(paramTmp);

				query.Parameter = sqlParam;
				queryArray.Add(query);
			}
			if (param.smtpAccount != null)
			{
				query = new QueryParameter();
				query.Stored = true;
				query.ErrorCheck = true;
				query.Command = "gsp_SystemSettingAdd";

				sqlParam = new List<SQLParameter>();
				paramTmp.param = "@SystemID";
				paramTmp.value = BesEnviroment.SystemID;
				sqlParam.Add(paramTmp);
				paramTmp.param = "@IParamID";
				paramTmp.value = (int)FunctionCode.ServerSMTPAccount;
				sqlParam.Add(paramTmp);
				paramTmp.param = "@ParamName";
				paramTmp.value = ParamName.ServerSMTPAccount.ToString();
				sqlParam.Add(paramTmp);
				paramTmp.param = "@ValS";
				paramTmp.value = param.smtpAccount;
				sqlParam.Add(paramTmp);
				paramTmp.param = "@ErrorCode";
				paramTmp.value = (int)ProcessErrorCode.SettingServerDb;	//ERRORCODE					
				sqlParam.Add(paramTmp);
				paramTmp.param = "@ProcUserID";
				paramTmp.value = this.procUserID;
				sqlParam.Add(paramTmp);

				query.Parameter = sqlParam;
				queryArray.Add(query);
			}
			if (param.smtpPassword != null)
			{
				query = new QueryParameter();
				query.Stored = true;
				query.ErrorCheck = true;
				query.Command = "gsp_SystemSettingAdd";

				sqlParam = new List<SQLParameter>();
				paramTmp.param = "@SystemID";
				paramTmp.value = BesEnviroment.SystemID;
				sqlParam.Add(paramTmp);
				paramTmp.param = "@IParamID";
				paramTmp.value = (int)FunctionCode.ServerSMTPPassword;
				sqlParam.Add(paramTmp);
				paramTmp.param = "@ParamName";
				paramTmp.value = ParamName.ServerSMTPPassword.ToString();
				sqlParam.Add(paramTmp);
				paramTmp.param = "@ValS";
				paramTmp.value = param.smtpPassword;
				sqlParam.Add(paramTmp);
				paramTmp.param = "@ErrorCode";
				paramTmp.value = (int)ProcessErrorCode.SettingServerDb;	//ERRORCODE					
				sqlParam.Add(paramTmp);
				paramTmp.param = "@ProcUserID";
				paramTmp.value = this.procUserID;
				sqlParam.Add(paramTmp);

				query.Parameter = sqlParam;
				queryArray.Add(query);
			}
			if (param.smtpPort != null)
			{
				query = new QueryParameter();
				query.Stored = true;
				query.ErrorCheck = true;
				query.Command = "gsp_SystemSettingAdd";

				sqlParam = new List<SQLParameter>();
				paramTmp.param = "@SystemID";
				paramTmp.value = BesEnviroment.SystemID;
				sqlParam.Add(paramTmp);
				paramTmp.param = "@IParamID";
				paramTmp.value = (int)FunctionCode.ServerSMTPPort;
				sqlParam.Add(paramTmp);
				paramTmp.param = "@ParamName";
				paramTmp.value = ParamName.ServerSMTPPort.ToString();
				sqlParam.Add(paramTmp);
				paramTmp.param = "@ValN";
				// The SMTP port, unlike the other SMTP settings, goes through @ValN.
				paramTmp.value = param.smtpPort;
				sqlParam.Add(paramTmp);
				paramTmp.param = "@ErrorCode";
				paramTmp.value = (int)ProcessErrorCode.SettingServerDb;	//ERRORCODE					
				sqlParam.Add(paramTmp);
				paramTmp.param = "@ProcUserID";
				paramTmp.value = this.procUserID;
				sqlParam.Add(paramTmp);

				query.Parameter = sqlParam;
				queryArray.Add(query);
			}
			//以下、ポーリング設定
			if (param.pollingSetting != null)
			{
				// The polling setting is sent through @ValN under
				// FunctionCode.SereverPollingSetting, with the name spelled the same way in
				// ParamName.
				query = new QueryParameter();
				query.Stored = true;
				query.ErrorCheck = true;
				query.Command = "gsp_SystemSettingAdd";

				sqlParam = new List<SQLParameter>();
				paramTmp.param = "@SystemID";
				paramTmp.value = BesEnviroment.SystemID;
				sqlParam.Add(paramTmp);
				paramTmp.param = "@IParamID";
				paramTmp.value = (int)FunctionCode.SereverPollingSetting;
				sqlParam.Add(paramTmp);
				paramTmp.param = "@ParamName";
				paramTmp.value = ParamName.SereverPollingSetting.ToString();
				sqlParam.Add(paramTmp);
				paramTmp.param = "@ValN";
				paramTmp.value = param.pollingSetting;
				sqlParam.Add(paramTmp);
				paramTmp.param = "@ErrorCode";
				paramTmp.value = (int)ProcessErrorCode.SettingServerDb;	//ERRORCODE					
				sqlParam.Add(paramTmp);
				paramTmp.param = "@ProcUserID";
				paramTmp.value = this.procUserID;
				sqlParam.Add(paramTmp);

				query.Parameter = sqlParam;
				queryArray.Add(query);
			}

			// The metadata port block sits after the polling block, so when both are present its
			// query follows the polling query in e.Query.
			if (param.strmBesMetaPort != null)
			{
				query = new QueryParameter();
				query.Stored = true;
				query.ErrorCheck = true;
				query.Command = "gsp_SystemSettingAdd";

				sqlParam = new List<SQLParameter>();
				paramTmp.param = "@SystemID";
				paramTmp.value = BesEnviroment.SystemID;
				sqlParam.Add(paramTmp);
				paramTmp.param = "@IParamID";
				paramTmp.value = (int)FunctionCode.ServerStrmBesMetaPort;
				sqlParam.Add(paramTmp);
				paramTmp.param = "@ParamName";
				paramTmp.value = ParamName.ServerBesStreamMetaPortName.ToString();
				sqlParam.Add(paramTmp);
				paramTmp.param = "@ValN";
				paramTmp.value = param.strmBesMetaPort;
				sqlParam.Add(paramTmp);
				paramTmp.param = "@ErrorCode";
				paramTmp.value = (int)ProcessErrorCode.SettingServerDb;	//ERRORCODE					
				sqlParam.Add(paramTmp);
				paramTmp.param = "@ProcUserID";
				paramTmp.value = this.procUserID;
				sqlParam.Add(paramTmp);

				query.Parameter = sqlParam;
				queryArray.Add(query);
			}

			//ポーリング設定　for BWC
			if (param.bwcPollingSetting != null)
			{
				query = new QueryParameter();
				query.Stored = true;
				query.ErrorCheck = true;
				query.Command = "gsp_SystemSettingAdd";

				sqlParam = new List<SQLParameter>();
				paramTmp.param = "@SystemID";
				paramTmp.value = BesEnviroment.SystemID;
				sqlParam.Add(paramTmp);
				paramTmp.param = "@IParamID";
				paramTmp.value = (int)FunctionCode.ServerPollingSettingForBWC;
				sqlParam.Add(paramTmp);
				paramTmp.param = "@ParamName";
				paramTmp.value = ParamName.ServerPollingSettingForBWC.ToString();
				sqlParam.Add(paramTmp);
				paramTmp.param = "@ValN";
				// The BWC polling value also goes through @ValN, as the last possible entry in the
				// list.
				paramTmp.value = param.bwcPollingSetting;
				sqlParam.Add(paramTmp);
				paramTmp.param = "@ErrorCode";
				paramTmp.value = (int)ProcessErrorCode.SettingServerDb;	//ERRORCODE					
				sqlParam.Add(paramTmp);
				paramTmp.param = "@ProcUserID";
				paramTmp.value = this.procUserID;
				sqlParam.Add(paramTmp);

				query.Parameter = sqlParam;
				queryArray.Add(query);
			}

			// If every setting is null, queryArray stays empty, and e.Query becomes an empty list
			// while Transaction remains true.
			e.Query = queryArray;
		}

		/// <summary>
		/// 拡張ネットワーク設定情報取得
		/// </summary>
		/// <param name="e"></param>
		protected void OtherSearchQuery(ref GetQueryArgs e)
		{
			// Builds the same query as NetworkSearch: the same procedure with @SystemID and
			// @ProcUserID taken from the same sources. The only difference is that e.Info is cast
			// to OtherSetting.
			QueryParameter query = new QueryParameter();
			List<QueryParameter> queryArray = new List<QueryParameter>();
			List<SQLParameter> sqlParam = null;
			SQLParameter paramTmp = new SQLParameter();

			// The cast still throws InvalidCastException if e.Info holds something other than an
			// OtherSetting, even though no member of it feeds the parameters. A null e.Info passes
			// without error.
			OtherSetting param = (OtherSetting)e.Info;

			// This is a single query, so the transaction flag is off.
			e.Transaction = false;
			query.Stored = true;
			query.ErrorCheck = true;
			query.Command = "gsp_SettingNetworkSearch";

			sqlParam = new List<SQLParameter>();
			paramTmp.param = "@SystemID";
			paramTmp.value = BesEnviroment.SystemID;
			sqlParam.Add(paramTmp);
			paramTmp.param = "@ProcUserID";
			paramTmp.value = this.ProcessUserID;
			sqlParam.Add(paramTmp);

			query.Parameter = sqlParam;
			queryArray.Add(query);
			e.Query = queryArray;
		}

		#endregion
	}


}
