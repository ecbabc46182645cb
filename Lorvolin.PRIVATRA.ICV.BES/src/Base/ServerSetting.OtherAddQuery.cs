/*
 * Turns a settings request into a list of stored-procedure calls for the server settings manager
 * and hands the list back through GetQueryArgs. OtherAddQuery reads an OtherSetting from e.Info
 * and, for each of its fields that holds a value, appends one gsp_SystemSettingAdd call. That call
 * carries the system ID, the setting's ParamName as both a number and a name, the value under
 * @ValB, @ValS or @ValN, a fixed error code and the processing user. StreamingRulesSearchQuery and
 * StreamingRulesChangeQuery each build a single call, to gsp_StreamingRulesSearch or
 * gsp_StreamingRulesChange, keyed by the same BesEnviroment.SystemID. All three methods put their
 * result in e.Query and set e.Transaction, which is true only for the settings batch.
 */
using System.Collections.Generic;
using Lorvolin.PRIVATRA.ICV.BES.Utility;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    partial class ServerSetting : BaseManager, ISettingsManager
    {
        /// <summary>
        /// SQLクエリ作成
        /// </summary>
        /// <param name="e">パラメータ等</param>
        protected void OtherAddQuery(ref GetQueryArgs e)
        {
            // OtherAddQuery works as a chain of 31 independent blocks, one per setting, each
            // guarded by its own HasValue or null check. Any subset of settings can be written in
            // one request, and a field left unset adds no call. Each block assigns a new
            // QueryParameter to param at its top, so no block inherits Command or Parameter from
            // the one before.
            QueryParameter param = null;
            // paramlist receives the calls in the order the blocks appear below, so that order is
            // the order of e.Query. If typ has no field set, the list stays empty and is still
            // returned as e.Query.
            List<QueryParameter> paramlist = new List<QueryParameter>();
            // Each block replaces sqlparamlist with a fresh list before filling it, so every call
            // owns its own six-entry parameter list rather than sharing one.
            List<SQLParameter> sqlparamlist = null;
            // This single SQLParameter variable serves every parameter in every block. Its param
            // and value fields are overwritten immediately before each Add.
            SQLParameter sqlparm = new SQLParameter();


            // An explicit cast, so it throws if e.Info holds some other type. From here on typ is
            // only read, never changed.
            OtherSetting typ = (OtherSetting)e.Info;


            #region SPクエリ作成

            // Set before any block runs, so even an empty batch is flagged true. Both
            // streaming-rules builders below set false instead.
            e.Transaction = true;

            // 動画配信データ送信有無(録画中のみ）
            if (typ.strmVideoOnlyWhileRec.HasValue)
            {
                // Every settings call is built with Stored and ErrorCheck both true, the same
                // flags the two streaming-rules builders use for their single call.
                param = new QueryParameter();
                param.Stored = true;
                param.ErrorCheck = true;

                // All 31 blocks name this same procedure. Between blocks only the ParamName
                // member, the value parameter's name (@ValB, @ValS or @ValN) and the value itself
                // change.
                param.Command = "gsp_SystemSettingAdd";
                sqlparamlist = new List<SQLParameter>();

                // Each block adds its parameters in this fixed sequence: @SystemID, @IParamID,
                // @ParamName, the value parameter, @ErrorCode, @ProcUserID. The system ID comes
                // from BesEnviroment, not from typ.
                sqlparm.param = "@SystemID";
                sqlparm.value = BesEnviroment.SystemID;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@IParamID";
                // The setting is identified twice from one enum member: as its integer here and as
                // its member name on the next step. For ServerBesStreamVideoOnlyWhileRec,
                // @IParamID gets that member's integer and @ParamName the text
                // "ServerBesStreamVideoOnlyWhileRec". Renaming or renumbering the member therefore
                // changes what is sent.
                sqlparm.value = (int)ParamName.ServerBesStreamVideoOnlyWhileRec;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ParamName";
                // ToString on an enum member yields the member's identifier, so @ParamName follows
                // the C# name exactly, including case.
                sqlparm.value = ParamName.ServerBesStreamVideoOnlyWhileRec.ToString();
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ValB";
                // The nullable field itself is passed. The HasValue guard above means it is never
                // empty at this point, and it is sent under @ValB.
                sqlparm.value = typ.strmVideoOnlyWhileRec;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ErrorCode";
                // Every block passes ErrCodeDataNotFoundError, converted to its integer, as
                // @ErrorCode. No block chooses a different code.
                sqlparm.value = (int)ErrorCode.ErrCodeDataNotFoundError;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ProcUserID";
                // procUserID is a member of this class rather than part of typ, so all calls in
                // one batch carry the same user.
                sqlparm.value = procUserID;
                sqlparamlist.Add(sqlparm);

                // The parameter list is attached only after all six entries are added, and the
                // finished call is then appended to the batch.
                param.Parameter = sqlparamlist;
                paramlist.Add(param);
            }

            // 音声配信データ送信有無(録画中のみ）
            if (typ.strmAudioOnlyWhileRec.HasValue)
            {
                // Same six-parameter shape as the block above, for the
                // ServerBesStreamAudioOnlyWhileRec member. The value again goes under @ValB.
                param = new QueryParameter();
                param.Stored = true;
                param.ErrorCheck = true;

                // Only the ParamName member and the field read differ from the video block. The
                // procedure, flags, error code and user are identical.
                param.Command = "gsp_SystemSettingAdd";
                sqlparamlist = new List<SQLParameter>();

                sqlparm.param = "@SystemID";
                sqlparm.value = BesEnviroment.SystemID;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@IParamID";
                sqlparm.value = (int)ParamName.ServerBesStreamAudioOnlyWhileRec;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ParamName";
                sqlparm.value = ParamName.ServerBesStreamAudioOnlyWhileRec.ToString();
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ValB";
                // strmAudioOnlyWhileRec is sent as is under @ValB. Its own HasValue check means it
                // is written independently of the video setting.
                sqlparm.value = typ.strmAudioOnlyWhileRec;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ErrorCode";
                sqlparm.value = (int)ErrorCode.ErrCodeDataNotFoundError;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ProcUserID";
                sqlparm.value = procUserID;
                sqlparamlist.Add(sqlparm);

                param.Parameter = sqlparamlist;
                paramlist.Add(param);
            }

            // 外付けカメラ経由のリモート録画
            if (typ.strmRemoteRec.HasValue)
            {
                // Written only when strmRemoteRec has a value. It uses ServerBesStreamRemoteRec
                // and the @ValB column, like the two blocks before it.
                param = new QueryParameter();
                param.Stored = true;
                param.ErrorCheck = true;

                param.Command = "gsp_SystemSettingAdd";
                sqlparamlist = new List<SQLParameter>();

                sqlparm.param = "@SystemID";
                sqlparm.value = BesEnviroment.SystemID;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@IParamID";
                sqlparm.value = (int)ParamName.ServerBesStreamRemoteRec;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ParamName";
                sqlparm.value = ParamName.ServerBesStreamRemoteRec.ToString();
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ValB";
                // The @ValB value is the strmRemoteRec nullable, already checked to hold a value.
                sqlparm.value = typ.strmRemoteRec;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ErrorCode";
                sqlparm.value = (int)ErrorCode.ErrCodeDataNotFoundError;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ProcUserID";
                sqlparm.value = procUserID;
                sqlparamlist.Add(sqlparm);

                param.Parameter = sqlparamlist;
                paramlist.Add(param);
            }

            // Publish送信種別設定リスト
            if (typ.publishRequestTypeList != null)
            {
                // publishRequestTypeList is tested against null rather than HasValue, so any
                // non-null value, including an empty one, produces a call.
                param = new QueryParameter();
                param.Stored = true;
                param.ErrorCheck = true;

                param.Command = "gsp_SystemSettingAdd";
                sqlparamlist = new List<SQLParameter>();

                sqlparm.param = "@SystemID";
                sqlparm.value = BesEnviroment.SystemID;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@IParamID";
                sqlparm.value = (int)ParamName.PublishRequestTypeList;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ParamName";
                sqlparm.value = ParamName.PublishRequestTypeList.ToString();
                sqlparamlist.Add(sqlparm);

                // This is the first block that sends its value under @ValS rather than @ValB. The
                // value is typ.publishRequestTypeList passed unchanged.
                sqlparm.param = "@ValS";
                sqlparm.value = typ.publishRequestTypeList;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ErrorCode";
                sqlparm.value = (int)ErrorCode.ErrCodeDataNotFoundError;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ProcUserID";
                sqlparm.value = procUserID;
                sqlparamlist.Add(sqlparm);

                param.Parameter = sqlparamlist;
                paramlist.Add(param);
            }

            // 分類済みファイルオフロード設定
            if (typ.offloadRuleClassifiedDefault.HasValue)
            {

                // Written only when offloadRuleClassifiedDefault has a value. Its value goes under
                // @ValN.
                param = new QueryParameter();
                param.Stored = true;
                param.ErrorCheck = true;

                param.Command = "gsp_SystemSettingAdd";
                sqlparamlist = new List<SQLParameter>();

                sqlparm.param = "@SystemID";
                sqlparm.value = BesEnviroment.SystemID;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@IParamID";
                sqlparm.value = (int)ParamName.OffloadRuleClassifiedDefault;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ParamName";
                sqlparm.value = ParamName.OffloadRuleClassifiedDefault.ToString();
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ValN";
                // The nullable itself is passed as the @ValN value for the
                // OffloadRuleClassifiedDefault member.
                sqlparm.value = typ.offloadRuleClassifiedDefault;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ErrorCode";
                sqlparm.value = (int)ErrorCode.ErrCodeDataNotFoundError;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ProcUserID";
                sqlparm.value = procUserID;
                sqlparamlist.Add(sqlparm);

                param.Parameter = sqlparamlist;
                paramlist.Add(param);
            }

            // 未分類済みファイルオフロード設定
            if (typ.offloadRuleUnclassifiedDefault.HasValue)
            {
                // The unclassified counterpart of the block above, guarded by its own HasValue
                // check. Either rule can therefore be written without the other.
                param = new QueryParameter();
                param.Stored = true;
                param.ErrorCheck = true;

                param.Command = "gsp_SystemSettingAdd";
                sqlparamlist = new List<SQLParameter>();

                sqlparm.param = "@SystemID";
                sqlparm.value = BesEnviroment.SystemID;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@IParamID";
                sqlparm.value = (int)ParamName.OffloadRuleUnclassifiedDefault;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ParamName";
                sqlparm.value = ParamName.OffloadRuleUnclassifiedDefault.ToString();
                sqlparamlist.Add(sqlparm);

                // Like the classified rule, this value uses the @ValN column, under the
                // OffloadRuleUnclassifiedDefault member.
                sqlparm.param = "@ValN";
                sqlparm.value = typ.offloadRuleUnclassifiedDefault;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ErrorCode";
                sqlparm.value = (int)ErrorCode.ErrCodeDataNotFoundError;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ProcUserID";
                sqlparm.value = procUserID;
                sqlparamlist.Add(sqlparm);

                param.Parameter = sqlparamlist;
                paramlist.Add(param);
            }

            // BES-BESデータ通信速度（kbps）
            if (typ.vpuMk2StreamingBitrate.HasValue)
            {
                // The first of six VPU streaming blocks, three for the Mk2 members and three for
                // the Mk3 members. Each is checked and written on its own.
                param = new QueryParameter();
                param.Stored = true;
                param.ErrorCheck = true;

                param.Command = "gsp_SystemSettingAdd";
                sqlparamlist = new List<SQLParameter>();

                sqlparm.param = "@SystemID";
                sqlparm.value = BesEnviroment.SystemID;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@IParamID";
                sqlparm.value = (int)ParamName.VPUMk2StreamingBitrate;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ParamName";
                sqlparm.value = ParamName.VPUMk2StreamingBitrate.ToString();
                sqlparamlist.Add(sqlparm);

                // The bitrate value goes under @ValN, for the VPUMk2StreamingBitrate member.
                sqlparm.param = "@ValN";
                sqlparm.value = typ.vpuMk2StreamingBitrate;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ErrorCode";
                sqlparm.value = (int)ErrorCode.ErrCodeDataNotFoundError;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ProcUserID";
                sqlparm.value = procUserID;
                sqlparamlist.Add(sqlparm);

                param.Parameter = sqlparamlist;
                paramlist.Add(param);
            }

            // BES-BES配信要求解像度（幅x高さ）
            if (typ.vpuMk2StreamingResolution != null)
            {
                // The resolution is tested against null, not HasValue, and is sent under @ValS.
                // Any non-null value produces a call.
                param = new QueryParameter();
                param.Stored = true;
                param.ErrorCheck = true;

                param.Command = "gsp_SystemSettingAdd";
                sqlparamlist = new List<SQLParameter>();

                sqlparm.param = "@SystemID";
                sqlparm.value = BesEnviroment.SystemID;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@IParamID";
                sqlparm.value = (int)ParamName.VPUMk2StreamingResolution;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ParamName";
                sqlparm.value = ParamName.VPUMk2StreamingResolution.ToString();
                sqlparamlist.Add(sqlparm);

                // @ValS receives vpuMk2StreamingResolution unchanged. Nothing here checks its
                // format.
                sqlparm.param = "@ValS";
                sqlparm.value = typ.vpuMk2StreamingResolution;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ErrorCode";
                sqlparm.value = (int)ErrorCode.ErrCodeDataNotFoundError;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ProcUserID";
                sqlparm.value = procUserID;
                sqlparamlist.Add(sqlparm);

                param.Parameter = sqlparamlist;
                paramlist.Add(param);
            }

            // BES-BESフレームレート
            if (typ.vpuMk2StreamingFramerate.HasValue)
            {
                // The framerate is guarded by HasValue and, like the bitrate, written under @ValN.
                param = new QueryParameter();
                param.Stored = true;
                param.ErrorCheck = true;

                param.Command = "gsp_SystemSettingAdd";
                sqlparamlist = new List<SQLParameter>();

                sqlparm.param = "@SystemID";
                sqlparm.value = BesEnviroment.SystemID;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@IParamID";
                sqlparm.value = (int)ParamName.VPUMk2StreamingFramerate;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ParamName";
                sqlparm.value = ParamName.VPUMk2StreamingFramerate.ToString();
                sqlparamlist.Add(sqlparm);

                // @ValN receives vpuMk2StreamingFramerate for the VPUMk2StreamingFramerate member.
                sqlparm.param = "@ValN";
                sqlparm.value = typ.vpuMk2StreamingFramerate;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ErrorCode";
                sqlparm.value = (int)ErrorCode.ErrCodeDataNotFoundError;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ProcUserID";
                sqlparm.value = procUserID;
                sqlparamlist.Add(sqlparm);

                param.Parameter = sqlparamlist;
                paramlist.Add(param);
            }

            // BES-BESデータ通信速度（kbps）（MK３用）
            if (typ.vpuMk3StreamingBitrate.HasValue)
            {
                // The Mk3 blocks repeat the Mk2 triple with the VPUMk3 ParamName members and the
                // vpuMk3 fields. Setting only the Mk3 fields leaves the Mk2 entries out of the
                // batch.
                param = new QueryParameter();
                param.Stored = true;
                param.ErrorCheck = true;

                param.Command = "gsp_SystemSettingAdd";
                sqlparamlist = new List<SQLParameter>();

                sqlparm.param = "@SystemID";
                sqlparm.value = BesEnviroment.SystemID;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@IParamID";
                sqlparm.value = (int)ParamName.VPUMk3StreamingBitrate;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ParamName";
                sqlparm.value = ParamName.VPUMk3StreamingBitrate.ToString();
                sqlparamlist.Add(sqlparm);

                // The Mk3 bitrate uses the @ValN column, matching its Mk2 counterpart.
                sqlparm.param = "@ValN";
                sqlparm.value = typ.vpuMk3StreamingBitrate;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ErrorCode";
                sqlparm.value = (int)ErrorCode.ErrCodeDataNotFoundError;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ProcUserID";
                sqlparm.value = procUserID;
                sqlparamlist.Add(sqlparm);

                param.Parameter = sqlparamlist;
                paramlist.Add(param);
            }

            // BES-BES配信要求解像度（幅x高さ）（MK３用）
            if (typ.vpuMk3StreamingResolution != null)
            {
                // As with Mk2, the Mk3 resolution uses a null test and the @ValS column.
                param = new QueryParameter();
                param.Stored = true;
                param.ErrorCheck = true;

                param.Command = "gsp_SystemSettingAdd";
                sqlparamlist = new List<SQLParameter>();

                sqlparm.param = "@SystemID";
                sqlparm.value = BesEnviroment.SystemID;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@IParamID";
                sqlparm.value = (int)ParamName.VPUMk3StreamingResolution;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ParamName";
                sqlparm.value = ParamName.VPUMk3StreamingResolution.ToString();
                sqlparamlist.Add(sqlparm);

                // @ValS receives vpuMk3StreamingResolution unchanged, under the
                // VPUMk3StreamingResolution member.
                sqlparm.param = "@ValS";
                sqlparm.value = typ.vpuMk3StreamingResolution;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ErrorCode";
                sqlparm.value = (int)ErrorCode.ErrCodeDataNotFoundError;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ProcUserID";
                sqlparm.value = procUserID;
                sqlparamlist.Add(sqlparm);

                param.Parameter = sqlparamlist;
                paramlist.Add(param);
            }

            // BES-BESフレームレート（MK３用）
            if (typ.vpuMk3StreamingFramerate.HasValue)
            {
                // The Mk3 framerate uses HasValue and @ValN, mirroring the Mk2 framerate block.
                param = new QueryParameter();
                param.Stored = true;
                param.ErrorCheck = true;

                param.Command = "gsp_SystemSettingAdd";
                sqlparamlist = new List<SQLParameter>();

                sqlparm.param = "@SystemID";
                sqlparm.value = BesEnviroment.SystemID;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@IParamID";
                sqlparm.value = (int)ParamName.VPUMk3StreamingFramerate;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ParamName";
                sqlparm.value = ParamName.VPUMk3StreamingFramerate.ToString();
                sqlparamlist.Add(sqlparm);

                // @ValN receives vpuMk3StreamingFramerate for the VPUMk3StreamingFramerate member.
                sqlparm.param = "@ValN";
                sqlparm.value = typ.vpuMk3StreamingFramerate;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ErrorCode";
                sqlparm.value = (int)ErrorCode.ErrCodeDataNotFoundError;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ProcUserID";
                sqlparm.value = procUserID;
                sqlparamlist.Add(sqlparm);

                param.Parameter = sqlparamlist;
                paramlist.Add(param);
            }

            // RemoteRec電源オフ機能
            if (typ.strmRemoteRecStop.HasValue)
            {
                // Written only when strmRemoteRecStop has a value, under the
                // ServerBesStreamRemoteRecStop member and the @ValB column.
                param = new QueryParameter();
                param.Stored = true;
                param.ErrorCheck = true;

                param.Command = "gsp_SystemSettingAdd";
                sqlparamlist = new List<SQLParameter>();

                sqlparm.param = "@SystemID";
                sqlparm.value = BesEnviroment.SystemID;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@IParamID";
                sqlparm.value = (int)ParamName.ServerBesStreamRemoteRecStop;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ParamName";
                sqlparm.value = ParamName.ServerBesStreamRemoteRecStop.ToString();
                sqlparamlist.Add(sqlparm);

                // The nullable strmRemoteRecStop is sent as is, already known to hold a value.
                sqlparm.param = "@ValB";
                sqlparm.value = typ.strmRemoteRecStop;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ErrorCode";
                sqlparm.value = (int)ErrorCode.ErrCodeDataNotFoundError;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ProcUserID";
                sqlparm.value = procUserID;
                sqlparamlist.Add(sqlparm);

                param.Parameter = sqlparamlist;
                paramlist.Add(param);
            }

            // OSD情報
            // OSD情報区画１
            if (typ.strmOSDInfo.field1.HasValue)
            {
                // This starts seventeen blocks that read fields of typ.strmOSDInfo rather than of
                // typ directly. All seventeen send their value under @ValB, each with its own
                // HasValue check.
                param = new QueryParameter();
                param.Stored = true;
                param.ErrorCheck = true;

                param.Command = "gsp_SystemSettingAdd";
                sqlparamlist = new List<SQLParameter>();

                sqlparm.param = "@SystemID";
                sqlparm.value = BesEnviroment.SystemID;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@IParamID";
                sqlparm.value = (int)ParamName.ServerBesStreamOSDField1;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ParamName";
                sqlparm.value = ParamName.ServerBesStreamOSDField1.ToString();
                sqlparamlist.Add(sqlparm);

                // field1 maps to ServerBesStreamOSDField1. Each of the five field blocks pairs
                // fieldN with the ParamName member ending in the same number.
                sqlparm.param = "@ValB";
                sqlparm.value = typ.strmOSDInfo.field1;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ErrorCode";
                sqlparm.value = (int)ErrorCode.ErrCodeDataNotFoundError;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ProcUserID";
                sqlparm.value = procUserID;
                sqlparamlist.Add(sqlparm);

                param.Parameter = sqlparamlist;
                paramlist.Add(param);
            }

            // OSD情報区画２
            if (typ.strmOSDInfo.field2.HasValue)
            {
                // Same shape as the field1 block, for ServerBesStreamOSDField2. It is written
                // regardless of whether field1 was set.
                param = new QueryParameter();
                param.Stored = true;
                param.ErrorCheck = true;

                param.Command = "gsp_SystemSettingAdd";
                sqlparamlist = new List<SQLParameter>();

                sqlparm.param = "@SystemID";
                sqlparm.value = BesEnviroment.SystemID;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@IParamID";
                sqlparm.value = (int)ParamName.ServerBesStreamOSDField2;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ParamName";
                sqlparm.value = ParamName.ServerBesStreamOSDField2.ToString();
                sqlparamlist.Add(sqlparm);

                // @ValB receives strmOSDInfo.field2 unchanged.
                sqlparm.param = "@ValB";
                sqlparm.value = typ.strmOSDInfo.field2;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ErrorCode";
                sqlparm.value = (int)ErrorCode.ErrCodeDataNotFoundError;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ProcUserID";
                sqlparm.value = procUserID;
                sqlparamlist.Add(sqlparm);

                param.Parameter = sqlparamlist;
                paramlist.Add(param);
            }

            // OSD情報区画３
            if (typ.strmOSDInfo.field3.HasValue)
            {
                // Written for strmOSDInfo.field3 under ServerBesStreamOSDField3.
                param = new QueryParameter();
                param.Stored = true;
                param.ErrorCheck = true;

                param.Command = "gsp_SystemSettingAdd";
                sqlparamlist = new List<SQLParameter>();

                sqlparm.param = "@SystemID";
                sqlparm.value = BesEnviroment.SystemID;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@IParamID";
                sqlparm.value = (int)ParamName.ServerBesStreamOSDField3;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ParamName";
                sqlparm.value = ParamName.ServerBesStreamOSDField3.ToString();
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ValB";
                sqlparm.value = typ.strmOSDInfo.field3;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ErrorCode";
                sqlparm.value = (int)ErrorCode.ErrCodeDataNotFoundError;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ProcUserID";
                sqlparm.value = procUserID;
                sqlparamlist.Add(sqlparm);

                param.Parameter = sqlparamlist;
                paramlist.Add(param);
            }

            // OSD情報区画４
            if (typ.strmOSDInfo.field4.HasValue)
            {
                // Written for strmOSDInfo.field4 under ServerBesStreamOSDField4.
                param = new QueryParameter();
                param.Stored = true;
                param.ErrorCheck = true;

                param.Command = "gsp_SystemSettingAdd";
                sqlparamlist = new List<SQLParameter>();

                sqlparm.param = "@SystemID";
                sqlparm.value = BesEnviroment.SystemID;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@IParamID";
                sqlparm.value = (int)ParamName.ServerBesStreamOSDField4;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ParamName";
                sqlparm.value = ParamName.ServerBesStreamOSDField4.ToString();
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ValB";
                sqlparm.value = typ.strmOSDInfo.field4;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ErrorCode";
                sqlparm.value = (int)ErrorCode.ErrCodeDataNotFoundError;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ProcUserID";
                sqlparm.value = procUserID;
                sqlparamlist.Add(sqlparm);

                param.Parameter = sqlparamlist;
                paramlist.Add(param);
            }

            // OSD情報区画５
            if (typ.strmOSDInfo.field5.HasValue)
            {
                // Last of the numbered field blocks, for strmOSDInfo.field5 under
                // ServerBesStreamOSDField5.
                param = new QueryParameter();
                param.Stored = true;
                param.ErrorCheck = true;

                param.Command = "gsp_SystemSettingAdd";
                sqlparamlist = new List<SQLParameter>();

                sqlparm.param = "@SystemID";
                sqlparm.value = BesEnviroment.SystemID;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@IParamID";
                sqlparm.value = (int)ParamName.ServerBesStreamOSDField5;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ParamName";
                sqlparm.value = ParamName.ServerBesStreamOSDField5.ToString();
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ValB";
                sqlparm.value = typ.strmOSDInfo.field5;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ErrorCode";
                sqlparm.value = (int)ErrorCode.ErrCodeDataNotFoundError;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ProcUserID";
                sqlparm.value = procUserID;
                sqlparamlist.Add(sqlparm);

                param.Parameter = sqlparamlist;
                paramlist.Add(param);
            }

            // 要員１‐ID
            if (typ.strmOSDInfo.officer1Id.HasValue)
            {
                // The four officer blocks cover id and name for officers 1 and 2, each written
                // separately. Setting only a name sends no id entry.
                param = new QueryParameter();
                param.Stored = true;
                param.ErrorCheck = true;

                param.Command = "gsp_SystemSettingAdd";
                sqlparamlist = new List<SQLParameter>();

                sqlparm.param = "@SystemID";
                sqlparm.value = BesEnviroment.SystemID;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@IParamID";
                sqlparm.value = (int)ParamName.ServerBesStreamOfficer1ID;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ParamName";
                sqlparm.value = ParamName.ServerBesStreamOfficer1ID.ToString();
                sqlparamlist.Add(sqlparm);

                // officer1Id is passed under @ValB with the ServerBesStreamOfficer1ID member.
                sqlparm.param = "@ValB";
                sqlparm.value = typ.strmOSDInfo.officer1Id;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ErrorCode";
                sqlparm.value = (int)ErrorCode.ErrCodeDataNotFoundError;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ProcUserID";
                sqlparm.value = procUserID;
                sqlparamlist.Add(sqlparm);

                param.Parameter = sqlparamlist;
                paramlist.Add(param);
            }

            // 要員１‐名称
            if (typ.strmOSDInfo.officer1Name.HasValue)
            {
                // officer1Name maps to ServerBesStreamOfficer1Name and, like the id, goes in the
                // @ValB column.
                param = new QueryParameter();
                param.Stored = true;
                param.ErrorCheck = true;

                param.Command = "gsp_SystemSettingAdd";
                sqlparamlist = new List<SQLParameter>();

                sqlparm.param = "@SystemID";
                sqlparm.value = BesEnviroment.SystemID;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@IParamID";
                sqlparm.value = (int)ParamName.ServerBesStreamOfficer1Name;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ParamName";
                sqlparm.value = ParamName.ServerBesStreamOfficer1Name.ToString();
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ValB";
                sqlparm.value = typ.strmOSDInfo.officer1Name;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ErrorCode";
                sqlparm.value = (int)ErrorCode.ErrCodeDataNotFoundError;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ProcUserID";
                sqlparm.value = procUserID;
                sqlparamlist.Add(sqlparm);

                param.Parameter = sqlparamlist;
                paramlist.Add(param);
            }

            // 要員２‐ID
            if (typ.strmOSDInfo.officer2Id.HasValue)
            {
                // officer2Id maps to ServerBesStreamOfficer2ID.
                param = new QueryParameter();
                param.Stored = true;
                param.ErrorCheck = true;

                param.Command = "gsp_SystemSettingAdd";
                sqlparamlist = new List<SQLParameter>();

                sqlparm.param = "@SystemID";
                sqlparm.value = BesEnviroment.SystemID;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@IParamID";
                sqlparm.value = (int)ParamName.ServerBesStreamOfficer2ID;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ParamName";
                sqlparm.value = ParamName.ServerBesStreamOfficer2ID.ToString();
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ValB";
                sqlparm.value = typ.strmOSDInfo.officer2Id;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ErrorCode";
                sqlparm.value = (int)ErrorCode.ErrCodeDataNotFoundError;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ProcUserID";
                sqlparm.value = procUserID;
                sqlparamlist.Add(sqlparm);

                param.Parameter = sqlparamlist;
                paramlist.Add(param);
            }

            // 要員２‐名称
            if (typ.strmOSDInfo.officer2Name.HasValue)
            {
                // officer2Name maps to ServerBesStreamOfficer2Name.
                param = new QueryParameter();
                param.Stored = true;
                param.ErrorCheck = true;

                param.Command = "gsp_SystemSettingAdd";
                sqlparamlist = new List<SQLParameter>();

                sqlparm.param = "@SystemID";
                sqlparm.value = BesEnviroment.SystemID;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@IParamID";
                sqlparm.value = (int)ParamName.ServerBesStreamOfficer2Name;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ParamName";
                sqlparm.value = ParamName.ServerBesStreamOfficer2Name.ToString();
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ValB";
                sqlparm.value = typ.strmOSDInfo.officer2Name;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ErrorCode";
                sqlparm.value = (int)ErrorCode.ErrCodeDataNotFoundError;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ProcUserID";
                sqlparm.value = procUserID;
                sqlparamlist.Add(sqlparm);

                param.Parameter = sqlparamlist;
                paramlist.Add(param);
            }

            // GPS位置 緯度
            if (typ.strmOSDInfo.gpslat.HasValue)
            {
                // The three GPS blocks (gpslat, gpslon, gpsspd) map to ServerBesStreamGPSLAT,
                // GPSLON and GPSSPD. Each is independent and uses @ValB.
                param = new QueryParameter();
                param.Stored = true;
                param.ErrorCheck = true;

                param.Command = "gsp_SystemSettingAdd";
                sqlparamlist = new List<SQLParameter>();

                sqlparm.param = "@SystemID";
                sqlparm.value = BesEnviroment.SystemID;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@IParamID";
                sqlparm.value = (int)ParamName.ServerBesStreamGPSLAT;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ParamName";
                sqlparm.value = ParamName.ServerBesStreamGPSLAT.ToString();
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ValB";
                sqlparm.value = typ.strmOSDInfo.gpslat;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ErrorCode";
                sqlparm.value = (int)ErrorCode.ErrCodeDataNotFoundError;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ProcUserID";
                sqlparm.value = procUserID;
                sqlparamlist.Add(sqlparm);

                param.Parameter = sqlparamlist;
                paramlist.Add(param);
            }

            // GPS位置 経度
            if (typ.strmOSDInfo.gpslon.HasValue)
            {
                // gpslon is written even when gpslat is not. The two are not checked together.
                param = new QueryParameter();
                param.Stored = true;
                param.ErrorCheck = true;

                param.Command = "gsp_SystemSettingAdd";
                sqlparamlist = new List<SQLParameter>();

                sqlparm.param = "@SystemID";
                sqlparm.value = BesEnviroment.SystemID;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@IParamID";
                sqlparm.value = (int)ParamName.ServerBesStreamGPSLON;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ParamName";
                sqlparm.value = ParamName.ServerBesStreamGPSLON.ToString();
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ValB";
                sqlparm.value = typ.strmOSDInfo.gpslon;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ErrorCode";
                sqlparm.value = (int)ErrorCode.ErrCodeDataNotFoundError;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ProcUserID";
                sqlparm.value = procUserID;
                sqlparamlist.Add(sqlparm);

                param.Parameter = sqlparamlist;
                paramlist.Add(param);
            }

            // GPS速度
            if (typ.strmOSDInfo.gpsspd.HasValue)
            {
                // gpsspd maps to ServerBesStreamGPSSPD.
                param = new QueryParameter();
                param.Stored = true;
                param.ErrorCheck = true;

                param.Command = "gsp_SystemSettingAdd";
                sqlparamlist = new List<SQLParameter>();

                sqlparm.param = "@SystemID";
                sqlparm.value = BesEnviroment.SystemID;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@IParamID";
                sqlparm.value = (int)ParamName.ServerBesStreamGPSSPD;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ParamName";
                sqlparm.value = ParamName.ServerBesStreamGPSSPD.ToString();
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ValB";
                sqlparm.value = typ.strmOSDInfo.gpsspd;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ErrorCode";
                sqlparm.value = (int)ErrorCode.ErrCodeDataNotFoundError;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ProcUserID";
                sqlparm.value = procUserID;
                sqlparamlist.Add(sqlparm);

                param.Parameter = sqlparamlist;
                paramlist.Add(param);
            }

            // RADAR自車速度
            if (typ.strmOSDInfo.radarown.HasValue)
            {
                // The two radar blocks map radarown to ServerBesStreamRadarOWN and radartgt to
                // ServerBesStreamRadarTGT, both under @ValB.
                param = new QueryParameter();
                param.Stored = true;
                param.ErrorCheck = true;

                param.Command = "gsp_SystemSettingAdd";
                sqlparamlist = new List<SQLParameter>();

                sqlparm.param = "@SystemID";
                sqlparm.value = BesEnviroment.SystemID;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@IParamID";
                sqlparm.value = (int)ParamName.ServerBesStreamRadarOWN;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ParamName";
                sqlparm.value = ParamName.ServerBesStreamRadarOWN.ToString();
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ValB";
                sqlparm.value = typ.strmOSDInfo.radarown;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ErrorCode";
                sqlparm.value = (int)ErrorCode.ErrCodeDataNotFoundError;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ProcUserID";
                sqlparm.value = procUserID;
                sqlparamlist.Add(sqlparm);

                param.Parameter = sqlparamlist;
                paramlist.Add(param);
            }

            // RADAR対象車速度
            if (typ.strmOSDInfo.radartgt.HasValue)
            {
                // radartgt is guarded on its own, so it can be written without radarown.
                param = new QueryParameter();
                param.Stored = true;
                param.ErrorCheck = true;

                param.Command = "gsp_SystemSettingAdd";
                sqlparamlist = new List<SQLParameter>();

                sqlparm.param = "@SystemID";
                sqlparm.value = BesEnviroment.SystemID;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@IParamID";
                sqlparm.value = (int)ParamName.ServerBesStreamRadarTGT;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ParamName";
                sqlparm.value = ParamName.ServerBesStreamRadarTGT.ToString();
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ValB";
                sqlparm.value = typ.strmOSDInfo.radartgt;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ErrorCode";
                sqlparm.value = (int)ErrorCode.ErrCodeDataNotFoundError;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ProcUserID";
                sqlparm.value = procUserID;
                sqlparamlist.Add(sqlparm);

                param.Parameter = sqlparamlist;
                paramlist.Add(param);
            }

            // 車載装置識別番号（MC2用）
            if (typ.strmOSDInfo.vehicleidatarea.HasValue)
            {
                // vehicleidatarea maps to ServerBesStreamVIDAREA.
                param = new QueryParameter();
                param.Stored = true;
                param.ErrorCheck = true;

                param.Command = "gsp_SystemSettingAdd";
                sqlparamlist = new List<SQLParameter>();

                sqlparm.param = "@SystemID";
                sqlparm.value = BesEnviroment.SystemID;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@IParamID";
                sqlparm.value = (int)ParamName.ServerBesStreamVIDAREA;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ParamName";
                sqlparm.value = ParamName.ServerBesStreamVIDAREA.ToString();
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ValB";
                sqlparm.value = typ.strmOSDInfo.vehicleidatarea;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ErrorCode";
                sqlparm.value = (int)ErrorCode.ErrCodeDataNotFoundError;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ProcUserID";
                sqlparm.value = procUserID;
                sqlparamlist.Add(sqlparm);

                param.Parameter = sqlparamlist;
                paramlist.Add(param);
            }

            // トリガー（MC2用）
            if (typ.strmOSDInfo.trigger.HasValue)
            {
                // trigger maps to ServerBesStreamTrigger, under @ValB like the other strmOSDInfo
                // entries.
                param = new QueryParameter();
                param.Stored = true;
                param.ErrorCheck = true;

                param.Command = "gsp_SystemSettingAdd";
                sqlparamlist = new List<SQLParameter>();

                sqlparm.param = "@SystemID";
                sqlparm.value = BesEnviroment.SystemID;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@IParamID";
                sqlparm.value = (int)ParamName.ServerBesStreamTrigger;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ParamName";
                sqlparm.value = ParamName.ServerBesStreamTrigger.ToString();
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ValB";
                sqlparm.value = typ.strmOSDInfo.trigger;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ErrorCode";
                sqlparm.value = (int)ErrorCode.ErrCodeDataNotFoundError;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ProcUserID";
                sqlparm.value = procUserID;
                sqlparamlist.Add(sqlparm);

                param.Parameter = sqlparamlist;
                paramlist.Add(param);
            }

            // タイムスタンプ
            if (typ.strmOSDInfo.timestamp.HasValue)
            {
                // timestamp maps to ServerBesStreamTimestamp. It is the last of the strmOSDInfo
                // blocks.
                param = new QueryParameter();
                param.Stored = true;
                param.ErrorCheck = true;

                param.Command = "gsp_SystemSettingAdd";
                sqlparamlist = new List<SQLParameter>();

                sqlparm.param = "@SystemID";
                sqlparm.value = BesEnviroment.SystemID;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@IParamID";
                sqlparm.value = (int)ParamName.ServerBesStreamTimestamp;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ParamName";
                sqlparm.value = ParamName.ServerBesStreamTimestamp.ToString();
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ValB";
                sqlparm.value = typ.strmOSDInfo.timestamp;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ErrorCode";
                sqlparm.value = (int)ErrorCode.ErrCodeDataNotFoundError;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ProcUserID";
                sqlparm.value = procUserID;
                sqlparamlist.Add(sqlparm);

                param.Parameter = sqlparamlist;
                paramlist.Add(param);
            }

            // BESIdentifier
            if (typ.besIdentifer != null)
            {
                // besIdentifer is tested against null and sent under @ValS. Being the last block,
                // its call, when present, is always the final entry of e.Query.
                param = new QueryParameter();
                param.Stored = true;
                param.ErrorCheck = true;

                param.Command = "gsp_SystemSettingAdd";
                sqlparamlist = new List<SQLParameter>();

                sqlparm.param = "@SystemID";
                sqlparm.value = BesEnviroment.SystemID;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@IParamID";
                sqlparm.value = (int)ParamName.ServerBesIdentifer;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ParamName";
                sqlparm.value = ParamName.ServerBesIdentifer.ToString();
                sqlparamlist.Add(sqlparm);

                // @ValS receives typ.besIdentifer unchanged, under the ServerBesIdentifer member.
                sqlparm.param = "@ValS";
                sqlparm.value = typ.besIdentifer;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ErrorCode";
                sqlparm.value = (int)ErrorCode.ErrCodeDataNotFoundError;
                sqlparamlist.Add(sqlparm);

                sqlparm.param = "@ProcUserID";
                sqlparm.value = procUserID;
                sqlparamlist.Add(sqlparm);

                param.Parameter = sqlparamlist;
                paramlist.Add(param);
            }

            #endregion
            // e is passed by ref, so the caller's GetQueryArgs sees this list and the Transaction
            // flag. For example, with only strmRemoteRec and vpuMk2StreamingBitrate set, the list
            // holds two calls: RemoteRec with @ValB first, then the bitrate with @ValN.
            e.Query = paramlist;
        }

        /// <summary>
        /// SQLクエリ作成（ストリーミング制御条件検索用
        /// </summary>
        /// <param name="e">パラメータ等</param>
        protected void StreamingRulesSearchQuery(ref GetQueryArgs e)
        {
            // StreamingRulesSearchQuery builds exactly one call, so param is created here once
            // rather than per block.
            QueryParameter param = new QueryParameter();
            List<QueryParameter> paramlist = new List<QueryParameter>();
            List<SQLParameter> sqlparamlist = null;
            SQLParameter sqlparm = new SQLParameter();

            // An explicit cast, so a different type in e.Info makes this method throw before any
            // query is built.
            StreamingRulesSearchParam typ = (StreamingRulesSearchParam)e.Info;

            #region SPクエリ作成

            // Marked false, unlike the settings batch in OtherAddQuery.
            e.Transaction = false;

            param.Stored = true;
            param.ErrorCheck = true;

            // The search call carries @SystemID as its only parameter, taken from BesEnviroment,
            // so nothing from typ reaches the procedure.
            param.Command = "gsp_StreamingRulesSearch";
            sqlparamlist = new List<SQLParameter>();

            sqlparm.param = "@SystemID";
            sqlparm.value = BesEnviroment.SystemID;
            sqlparamlist.Add(sqlparm);

            param.Parameter = sqlparamlist;
            // The returned list always has exactly one entry.
            paramlist.Add(param);
            #endregion

            // The single-entry list becomes e.Query, visible to the caller through the ref
            // parameter.
            e.Query = paramlist;
        }

        /// <summary>
        /// SQLクエリ作成（ストリーミング制御条件更新用）
        /// </summary>
        /// <param name="e">パラメータ等</param>
        protected void StreamingRulesChangeQuery(ref GetQueryArgs e)
        {
            // StreamingRulesChangeQuery also builds exactly one call, with two parameters instead
            // of one.
            QueryParameter param = new QueryParameter();
            List<QueryParameter> paramlist = new List<QueryParameter>();
            List<SQLParameter> sqlparamlist = null;
            SQLParameter sqlparm = new SQLParameter();

            // The cast throws if e.Info holds another type. typ is read only by the @Param step
            // below.
            StreamingRulesChangeParam typ = (StreamingRulesChangeParam)e.Info;

            #region SPクエリ作成

            // false here as well. Only OtherAddQuery sets true.
            e.Transaction = false;

            param.Stored = true;
            param.ErrorCheck = true;

            // The change call sends @SystemID first and @Param second, in that order.
            param.Command = "gsp_StreamingRulesChange";
            sqlparamlist = new List<SQLParameter>();

            sqlparm.param = "@SystemID";
            sqlparm.value = BesEnviroment.SystemID;
            sqlparamlist.Add(sqlparm);

            sqlparm.param = "@Param";
            // The whole rule set travels in this one parameter. Its value is whatever
            // CreateStreamingRulesChangeParam returns for typ, and no other part of typ is sent.
            sqlparm.value = CreateStreamingRulesChangeParam(typ);
            sqlparamlist.Add(sqlparm);

            param.Parameter = sqlparamlist;
            paramlist.Add(param);
            #endregion

            // As in the other builders, the result is handed back through e.Query, here as a
            // single-entry list.
            e.Query = paramlist;
        }
    }
}
