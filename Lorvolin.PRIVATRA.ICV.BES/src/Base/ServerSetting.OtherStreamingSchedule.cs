/*
 * Handles server-setting requests: each method takes a ProcInfo by reference, returns a
 * BesErrorID, and on the IsDBUse path may leave a result object in info.retData. When IsDBUse is
 * set, a handler does one of two things. It may run ExecuteSQL and turn the rows into setting
 * objects, keyed by IParamID or, for streaming rules, read from columns holding XML lists. Or it
 * skips SQL and fills the result from BesUtil calls for drives, folders, database servers and
 * archiver values. When IsDBUse is not set, most handlers pass the request to ExecuteSQL, log a
 * failure and return its code without building a result here. A success code does not always mean
 * info.retData was set, because in several handlers only the IsDBUse path assigns it.
 */
using System;

using System.Data.SqlClient;
using System.Data.Common;



using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;

using Lorvolin.PRIVATRA.ICV.BES.Utility;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Microsoft.Win32;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Security.Principal;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    partial class ServerSetting : BaseManager
    {

        /// <summary>
        /// Builds an OtherSetting from parameter rows. Each row's IParamID picks the field to fill,
        /// and the value comes from the column that matches the field type: ValB for flags, ValN
        /// for numbers and ValS for strings. A parameter with no row keeps the null it starts with,
        /// so null here means no row was returned for that parameter.
        /// </summary>
        protected BesErrorID SearchOther(ref ProcInfo info)
        {
            OtherSetting setting = new OtherSetting();
            // The OSD sub-object is created before any row is read because the OSD cases write
            // straight into its fields; without it those assignments would throw
            // NullReferenceException.
            setting.strmOSDInfo = new StreamingOSDInfo();
            BesErrorID ret = BesErrorID.ErrorSuccess;

            // When ExecuteSQL fails or returns no data, retData still gets a setting with every
            // field null. On failure the caller gets the error that ExecuteSQL returned.
            if (IsDBUse)
            {
                ret = ExecuteSQL(ref info);
                if (ret == BesErrorID.ErrorSuccess)
                {
                    // A null data list skips both the row loop and the UTC timestamp below.
                    // besDateTimeUtcNow is therefore set whenever info.data is not null, even if
                    // it holds no rows. It is taken from the server clock at search time, not from
                    // the database.
                    if (info.data != null)
                    {
                        foreach (SQLReadData row in info.data)
                        {
                            // IParamID is compared against ParamName values cast to int. If two
                            // rows carry the same ID, the later one overwrites the earlier, so row
                            // order decides the result.
                            int igid = (int)BesUtil.ConvertInt(row.data["IParamID"], 32);
                            switch (igid)
                            {
                                case (int)ParamName.ServerBesStreamVideoOnlyWhileRec:
                                    {
                                        setting.strmVideoOnlyWhileRec = (bool?)BesUtil.ConvertInt(row.data["ValB"], 1);
                                        break;
                                    }
                                case (int)ParamName.ServerBesStreamAudioOnlyWhileRec:
                                    {
                                        setting.strmAudioOnlyWhileRec = (bool?)BesUtil.ConvertInt(row.data["ValB"], 1);
                                        break;
                                    }
                                case (int)ParamName.ServerBesStreamRemoteRec:
                                    {
                                        setting.strmRemoteRec = (bool?)BesUtil.ConvertInt(row.data["ValB"], 1);
                                        break;
                                    }
                                case (int)ParamName.PublishRequestTypeList:
                                    {
                                        // String parameters use ConvertString on ValS, while
                                        // numeric ones such as the offload defaults, bitrates and
                                        // framerates go through ConvertInt32Null on ValN.
                                        // Resolutions are kept as strings and are not parsed into
                                        // numbers.
                                        setting.publishRequestTypeList = BesUtil.ConvertString(row.data["ValS"]);
                                        break;
                                    }
                                    
                                case (int)ParamName.OffloadRuleClassifiedDefault:
                                    {
                                        setting.offloadRuleClassifiedDefault = BesUtil.ConvertInt32Null(row.data["ValN"]);
                                        break;
                                    }
                                case (int)ParamName.OffloadRuleUnclassifiedDefault:
                                    {
                                        setting.offloadRuleUnclassifiedDefault = BesUtil.ConvertInt32Null(row.data["ValN"]);
                                        break;
                                    }
                                case (int)ParamName.VPUMk2StreamingBitrate:
                                    {
                                        setting.vpuMk2StreamingBitrate = BesUtil.ConvertInt32Null(row.data["ValN"]);
                                        break;
                                    }
                                case (int)ParamName.VPUMk2StreamingResolution:
                                    {
                                        setting.vpuMk2StreamingResolution = BesUtil.ConvertString(row.data["ValS"]);
                                        break;
                                    }
                                case (int)ParamName.VPUMk2StreamingFramerate:
                                    {
                                        setting.vpuMk2StreamingFramerate = BesUtil.ConvertInt32Null(row.data["ValN"]);
                                        break;
                                    }
                                case (int)ParamName.VPUMk3StreamingBitrate:
                                    {
                                        setting.vpuMk3StreamingBitrate = BesUtil.ConvertInt32Null(row.data["ValN"]);
                                        break;
                                    }
                                case (int)ParamName.VPUMk3StreamingResolution:
                                    {
                                        setting.vpuMk3StreamingResolution = BesUtil.ConvertString(row.data["ValS"]);
                                        break;
                                    }
                                case (int)ParamName.VPUMk3StreamingFramerate:
                                    {
                                        setting.vpuMk3StreamingFramerate = BesUtil.ConvertInt32Null(row.data["ValN"]);
                                        break;
                                    }
                                case (int)ParamName.ServerBesStreamRemoteRecStop:
                                    {
                                        setting.strmRemoteRecStop = (bool?)BesUtil.ConvertInt(row.data["ValB"], 1);
                                        break;
                                    }
                                // From here on the flags are stored on setting.strmOSDInfo rather
                                // than on setting itself, with the same ValB to bool? conversion
                                // as the flags above.
                                case (int)ParamName.ServerBesStreamOSDField1:
                                    {
                                        setting.strmOSDInfo.field1 = (bool?)BesUtil.ConvertInt(row.data["ValB"], 1);
                                        break;
                                    }
                                case (int)ParamName.ServerBesStreamOSDField2:
                                    {
                                        setting.strmOSDInfo.field2 = (bool?)BesUtil.ConvertInt(row.data["ValB"], 1);
                                        break;
                                    }
                                case (int)ParamName.ServerBesStreamOSDField3:
                                    {
                                        setting.strmOSDInfo.field3 = (bool?)BesUtil.ConvertInt(row.data["ValB"], 1);
                                        break;
                                    }
                                case (int)ParamName.ServerBesStreamOSDField4:
                                    {
                                        setting.strmOSDInfo.field4 = (bool?)BesUtil.ConvertInt(row.data["ValB"], 1);
                                        break;
                                    }
                                case (int)ParamName.ServerBesStreamOSDField5:
                                    {
                                        setting.strmOSDInfo.field5 = (bool?)BesUtil.ConvertInt(row.data["ValB"], 1);
                                        break;
                                    }
                                case (int)ParamName.ServerBesStreamOfficer1ID:
                                    {
                                        setting.strmOSDInfo.officer1Id = (bool?)BesUtil.ConvertInt(row.data["ValB"], 1);
                                        break;
                                    }
                                case (int)ParamName.ServerBesStreamOfficer1Name:
                                    {
                                        setting.strmOSDInfo.officer1Name = (bool?)BesUtil.ConvertInt(row.data["ValB"], 1);
                                        break;
                                    }
                                case (int)ParamName.ServerBesStreamOfficer2ID:
                                    {
                                        setting.strmOSDInfo.officer2Id = (bool?)BesUtil.ConvertInt(row.data["ValB"], 1);
                                        break;
                                    }
                                case (int)ParamName.ServerBesStreamOfficer2Name:
                                    {
                                        setting.strmOSDInfo.officer2Name = (bool?)BesUtil.ConvertInt(row.data["ValB"], 1);
                                        break;
                                    }
                                case (int)ParamName.ServerBesStreamGPSLAT:
                                    {
                                        setting.strmOSDInfo.gpslat = (bool?)BesUtil.ConvertInt(row.data["ValB"], 1);
                                        break;
                                    }
                                case (int)ParamName.ServerBesStreamGPSLON:
                                    {
                                        setting.strmOSDInfo.gpslon = (bool?)BesUtil.ConvertInt(row.data["ValB"], 1);
                                        break;
                                    }
                                case (int)ParamName.ServerBesStreamGPSSPD:
                                    {
                                        setting.strmOSDInfo.gpsspd = (bool?)BesUtil.ConvertInt(row.data["ValB"], 1);
                                        break;
                                    }
                                case (int)ParamName.ServerBesStreamRadarOWN:
                                    {
                                        setting.strmOSDInfo.radarown = (bool?)BesUtil.ConvertInt(row.data["ValB"], 1);
                                        break;
                                    }
                                case (int)ParamName.ServerBesStreamRadarTGT:
                                    {
                                        setting.strmOSDInfo.radartgt = (bool?)BesUtil.ConvertInt(row.data["ValB"], 1);
                                        break;
                                    }
                                case (int)ParamName.ServerBesStreamVIDAREA:
                                    {
                                        setting.strmOSDInfo.vehicleidatarea = (bool?)BesUtil.ConvertInt(row.data["ValB"], 1);
                                        break;
                                    }
                                case (int)ParamName.ServerBesStreamTrigger:
                                    {
                                        setting.strmOSDInfo.trigger = (bool?)BesUtil.ConvertInt(row.data["ValB"], 1);
                                        break;
                                    }
                                case (int)ParamName.ServerBesStreamTimestamp:
                                    {
                                        setting.strmOSDInfo.timestamp = (bool?)BesUtil.ConvertInt(row.data["ValB"], 1);
                                        break;
                                    }
                                case (int)ParamName.ServerBesIdentifer:
                                    {
                                        setting.besIdentifer = BesUtil.ConvertString(row.data["ValS"]);
                                        break;
                                    }
                                // An ID that matches no case is skipped without error, so extra
                                // rows for other parameters in the result set are tolerated.
                                default:
                                    {
                                        break;
                                    }
                            }
                        }

                        // BES現在時刻設定
                        setting.besDateTimeUtcNow = DateTime.UtcNow.ToString("yyyy/MM/dd HH:mm:ss");
                    }
                }
                // Assigned only on the IsDBUse path; the other path leaves info.retData as
                // ExecuteSQL left it.
                info.retData = setting;
            }
            else
            {
                // Without IsDBUse the request is only forwarded to ExecuteSQL. No OtherSetting is
                // built, and a failure is logged before its code is returned.
                ret = ExecuteSQL(ref info);
                if (!BesErrorUtl.IsSuccess(ret))
                {
                    // error occured
                    // add log
                    BesOutputLog.OutputError("Search database drive error");
                }
            }

            return ret;
        }

        /// <summary>
        /// Applies a streaming-rule change through ExecuteSQL and returns its code. When IsDBUse is
        /// set and ProcessUserID equals BesEnviroment.EmergencyID, no SQL runs at all and the
        /// method returns ErrorSuccess with info.err cleared. The return code alone therefore does
        /// not show whether the change was made or skipped.
        /// </summary>
        protected BesErrorID ChangeStreamingRules(ref ProcInfo info)
        {
            // Error details are reset first, so the skipped path does not hand back an errID or
            // err that was already in info.err.
            info.err.errID = DBErrorID.Nothing;
            info.err.err = null;

            BesErrorID err = BesErrorID.ErrorSuccess;
            
            if (IsDBUse)
            {
                // 先の大文字の、プロセスIDによる影響の判定は、配信中など、緊急録画ユーザーによる配信権限付与でのトリガーと、
                // それによって発生したSettingManagerの機能を回避することを目的としている。
                // この機能によって、BESが記録しているユーザーの認証情報が消え、緊急録画停止時の認証に影響を及ぼしていた。

                if (ProcessUserID != BesEnviroment.EmergencyID)
                {
                    err = ExecuteSQL(ref info);
                    if (!BesErrorUtl.IsSuccess(err))
                    {
                        // error occured
                        // add log
                        BesOutputLog.OutputError("Add streaing rules to DB, error");
                    }
                }
            }
            else
            {
                // The non-IsDBUse path has no process-user check and always runs the SQL.
                err = ExecuteSQL(ref info);
                if (!BesErrorUtl.IsSuccess(err))
                {
                    // error occured
                    // add log
                    BesOutputLog.OutputError("Add streaing rules to BES, error");
                }
            }

            return err;
        }

        /// <summary>
        /// Runs the streaming-rule query and, when IsDBUse is set, turns each row into a
        /// StreamingRule whose criteria, users and groups are decoded from three XML columns. An
        /// SQL failure returns before any result is assigned. A null or empty row set still yields
        /// a result object with an empty streamingRules list.
        /// </summary>
        protected BesErrorID SearchStreamingRules(ref ProcInfo info)
        {
            info.err.err = null;
            BesErrorID ret = BesErrorID.ErrorSuccess;

            // リザルトデータ
            StreamingRulesSearchResult resultData = new StreamingRulesSearchResult();
            resultData.streamingRules.Clear();   // for fail safe.

            // Unlike the other handlers here, ExecuteSQL runs before the IsDBUse check, so both
            // modes execute the query and share the same early return on failure.
            ret = ExecuteSQL(ref info);
            if (!BesErrorUtl.IsSuccess(ret))
            {
                // error occured
                // add log
                BesOutputLog.OutputError("Search StreamingRules error");
                return ret;
            }

            if (IsDBUse)
            {
                if (info.data != null && info.data.Count > 0)
                {
                    foreach (SQLReadData row in info.data)
                    {
                        StreamingRule rule = new StreamingRule();

                        // SystemID is narrowed to short and StreamingRuleID to int after
                        // conversion. The rule ID and name use the NoNull conversions, while note
                        // uses plain ConvertString.
                        rule.systemID = (short)BesUtil.ConvertInt(row.data["SystemID"], 16);
                        rule.streamingRuleID = (int)BesUtil.ConvertIntNoNull(row.data["StreamingRuleID"], 32);

                        rule.name = BesUtil.ConvertStringNoNull(row.data["Name"]);
                        rule.note = BesUtil.ConvertString(row.data["Note"]);

                        // データベースからXMLにて結果を取得する
                        if (row.data["CriteriaXML"] != null)
                        {
                            // Both a missing column value and an empty converted string leave
                            // criteriaList as it was after construction; the same two checks guard
                            // the users and groups columns below.
                            string xml = BesUtil.ConvertString(row.data["CriteriaXML"]);

                            if (!string.IsNullOrEmpty(xml))
                            {
                                var doc = new System.Xml.XmlDocument();

                                // LoadXml throws XmlException on text that is not well-formed XML,
                                // and nothing in this method catches it. Such a row ends the
                                // search with an exception rather than a BesErrorID.
                                doc.LoadXml(xml);

                                // クライアントにXMLを返信
                                foreach (var cnode in doc.ChildNodes)
                                {
                                    // Each top-level node is cast to XmlElement, so the XML is
                                    // expected to hold only elements at that level, and each child
                                    // node of it becomes one entry. Only the CID and TValue
                                    // attributes are read; element names are not checked. For
                                    // example, a root element holding two child elements that
                                    // carry CID and TValue yields two criteria, in document order.
                                    foreach (System.Xml.XmlNode user in (System.Xml.XmlElement)cnode)
                                    {
                                        // 追加対象
                                        StreamingRuleCriteria target = new StreamingRuleCriteria();

                                        // CID is converted to int and cast to
                                        // StreamingRuleCriteriaID without a range check, so a
                                        // number outside the enum is kept as its raw value.
                                        target.id = (StreamingRuleCriteriaID)BesUtil.ConvertInt(BesUtil.GetXmlAttrValue(user.Attributes["CID"]), 32);
                                        target.targetValue = BesUtil.ConvertStringNoNull(BesUtil.GetXmlAttrValue(user.Attributes["TValue"]));

                                        rule.criteriaList.Add(target);
                                    }
                                }
                            }
                        }

                        if (row.data["UsersXML"] != null)
                        {
                            string xml = BesUtil.ConvertString(row.data["UsersXML"]);

                            if (!string.IsNullOrEmpty(xml))
                            {
                                var doc = new System.Xml.XmlDocument();

                                doc.LoadXml(xml);

                                // クライアントにXMLを返信
                                foreach (var cnode in doc.ChildNodes)
                                {
                                    foreach (System.Xml.XmlNode user in (System.Xml.XmlElement)cnode)
                                    {
                                        // 追加対象
                                        StreamingRuleUser target = new StreamingRuleUser();

                                        // User entries follow the same layout as the criteria,
                                        // reading the UID and UName attributes; groups below read
                                        // GID and GName the same way.
                                        target.id = (int)BesUtil.ConvertInt(BesUtil.GetXmlAttrValue(user.Attributes["UID"]), 32);
                                        target.name = BesUtil.ConvertString(BesUtil.GetXmlAttrValue(user.Attributes["UName"]));

                                        rule.userList.Add(target);
                                    }
                                }
                            }
                        }

                        if (row.data["GroupsXML"] != null)
                        {
                            string xml = BesUtil.ConvertString(row.data["GroupsXML"]);

                            if (!string.IsNullOrEmpty(xml))
                            {
                                var doc = new System.Xml.XmlDocument();

                                doc.LoadXml(xml);

                                // クライアントにXMLを返信
                                foreach (var cnode in doc.ChildNodes)
                                {
                                    foreach (System.Xml.XmlNode user in (System.Xml.XmlElement)cnode)
                                    {
                                        // 追加対象
                                        StreamingRuleGroup target = new StreamingRuleGroup();

                                        target.id = (int)BesUtil.ConvertInt(BesUtil.GetXmlAttrValue(user.Attributes["GID"]), 32);
                                        target.name = BesUtil.ConvertString(BesUtil.GetXmlAttrValue(user.Attributes["GName"]));

                                        rule.groupList.Add(target);
                                    }
                                }
                            }
                        }

                        // A rule is added even when all three XML columns were empty, so a rule
                        // with no criteria, users or groups still appears in the result.
                        resultData.streamingRules.Add(rule);    // 追加
                    }
                }

                // Only the IsDBUse path hands back the result list; without it info.retData is
                // whatever ExecuteSQL left there.
                info.retData = resultData;
            }

            return ret;
        }
        /// <summary>
        /// When IsDBUse is set, fills a DASetting from three data-archiver parameters read through
        /// BesUtil, without running SQL, and always returns ErrorSuccess on that path. Each
        /// parameter that cannot be read gets a fixed fallback instead of producing an error.
        /// </summary>
        protected BesErrorID GetDAInfo(ref ProcInfo info)
        {
            DASetting setting = new DASetting();

            BesErrorID ret = BesErrorID.ErrorSuccess;

            // One variable receives all three out values in turn. Each read overwrites it, so it
            // only holds the right value right after the call that filled it.
            int volumeIntValue = 0;



            if (IsDBUse)
            {

                if (Lorvolin.PRIVATRA.ICV.BES.Utility.BesUtil.ReadDataArchiverParamIntValue("isEnabledDA", out volumeIntValue))
                {

                    // Any nonzero value enables the archiver; for example, a stored 2 gives
                    // isDAEnabled true. A stored 0 or a failed read gives false.
                    if (volumeIntValue == 0)
                    {
                        setting.isDAEnabled = false;
                    }
                    else
                    {
                        setting.isDAEnabled = true;
                    }
                }
                else
                {
                    setting.isDAEnabled = false;
                }



                if (Lorvolin.PRIVATRA.ICV.BES.Utility.BesUtil.ReadDataArchiverParamIntValue("raid_type", out volumeIntValue))
                {

                    setting.raid_type = volumeIntValue;
                }
                else
                {
                    // When raid_type cannot be read, 3 is used as it stands; encrypt_type below
                    // falls back to 1 in the same way.
                    setting.raid_type = 3;
                }


                if (Lorvolin.PRIVATRA.ICV.BES.Utility.BesUtil.ReadDataArchiverParamIntValue("encrypt_type", out volumeIntValue))
                {

                    setting.encrypt_type = volumeIntValue;
                }
                else
                {
                    setting.encrypt_type = 1;
                }

              
                info.retData = setting;


            }
            else
            {

                // Without IsDBUse the request goes to ExecuteSQL. A failure is logged and
                // returned, and no DASetting is produced here.
                ret = ExecuteSQL(ref info);
                if (!BesErrorUtl.IsSuccess(ret))
                {
                    // error occured
                    // add log
                    BesOutputLog.OutputError("Search logical drive error");
                    return ret;
                }


            }


            return ret;
        }

        /// <summary>
        /// When IsDBUse is set, the value comes from BesUtil.GetReallocateBaseDateType, no SQL
        /// runs, and the method returns ErrorSuccess. Otherwise ExecuteSQL decides the code, and a
        /// failure is logged and still returned unchanged.
        /// </summary>
        protected BesErrorID GetReallocateBaseDateType(ref ProcInfo info)
        {
            
            BesErrorID ret = BesErrorID.ErrorSuccess;

            if (IsDBUse)
            {
                //リザルトデータ
                ReallocateBaseDateType rbType = BesUtil.GetReallocateBaseDateType();
                info.retData = rbType;
            }
            else
            {

                ret = ExecuteSQL(ref info);
                if (!BesErrorUtl.IsSuccess(ret))
                {
                    // error occured
                    // add log
                    BesOutputLog.OutputError("Search ReallocateBaseDateType error");
                }


            }


            return ret;
        }
        /// <summary>
        /// Delegates entirely to CommonExecuteSQL and passes it the text to log on failure; no
        /// result object is built here.
        /// </summary>
        protected BesErrorID AddSchedule(ref ProcInfo info)
        {
            return CommonExecuteSQL(ref info, "Add Schedule error");
        }

        /// <summary>
        /// Runs the schedule query through CommonExecuteSQL, then maps the parameter rows to a
        /// ScheduleSetting. A failure from the query is returned as is, before any mapping.
        /// </summary>
        protected BesErrorID SearchSchedule(ref ProcInfo info)
        {
            // SQLの実行
            BesErrorID ret = CommonExecuteSQL(ref info, "Search Setting error");
            if (ret != BesErrorID.ErrorSuccess)
            {
                return ret;
            }

            ScheduleSetting setting = new ScheduleSetting();

            // This branch tests DBAccess rather than IsDBUse. When DBAccess is null, the method
            // returns ErrorSuccess without assigning info.retData.
            if (DBAccess != null)
            {
                // Unlike SearchOther, an empty result counts as an error here: it is logged,
                // ErrorDBRequest is returned, and info.retData is left untouched.
                if ((info.data == null) || (info.data.Count == 0))
                {
                    BesOutputLog.OutputError("Search error");
                    return BesErrorID.ErrorDBRequest;
                }

                foreach (SQLReadData row in info.data)
                {
                    // The IParamID is matched directly against fixed numbers in an if-else chain.
                    // An ID that matches none is ignored, and a repeated ID overwrites the earlier
                    // value. Fields with no matching row keep their initial values.
                    int igid = (int)BesUtil.ConvertInt(row.data["IParamID"], 32);

                    // 切り替え
                    if (igid == 10000)
                    {
                        // 削除スケジュール
                        setting.delSchedule = BesUtil.ParseDateTime(row.data["ValD"]);

                    }
                    else if (igid == 10005)
                    {
                        // 無効動画削除までの期間
                        setting.periodInvalidVideo = BesUtil.ConvertInt32Null(row.data["ValN"]);

                    }
                    else if (igid == 10003)
                    {
                        // 保存期間がオーバーしたユーザログ削除開始時
                        setting.periodUserLog = BesUtil.ConvertInt32Null(row.data["ValN"]);

                    }
                    else if (igid == 10009)
                    {
                        // アップロードを行っていない端末について警告を行う日時
                        setting.alertUploading = BesUtil.ConvertInt32Null(row.data["ValN"]);

                    }
                    else if (igid == 10010)
                    {
                        // グループに警告を送信する日
                        setting.sendToGroup = BesUtil.ConvertInt32Null(row.data["ValN"]);

                    }
                    else if (igid == 10007)
                    {
                        // 勤務時間帯
                        setting.workTime = BesUtil.ConvertInt32Null(row.data["ValN"]);

                    }
                    else if (igid == 10008)
                    {
                        // 事案ファイルを残すかどうか
                        setting.caseFileRetension = (bool?)BesUtil.ConvertInt(row.data["ValB"], 1);
                    }

                }// foreach

                info.retData = setting;
            }

            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// 論理ドライブ情報の取得を行います。
        /// </summary>
        protected BesErrorID SearchLogicalDrive(ref ProcInfo info)
        {
            // info.err is replaced with a new DBErrorInfo instead of having its fields reset. On
            // the IsDBUse path it is then overwritten again through the out parameter of
            // FWrapGetServerDriveInfo.
            info.err = new DBErrorInfo();

            // The cast runs before the IsDBUse check, so info.obj must not be of another type in
            // either mode, or an InvalidCastException is thrown.
            LogicalDriveSearchParam logicalParam = (LogicalDriveSearchParam)info.obj;

            // 返信先
            LogicalDriveInfo retInfo = new LogicalDriveInfo();

            BesErrorID ret = BesErrorID.ErrorSuccess;

            // 合致したデータベースのリスト
            if (IsDBUse)
            {
                // 検索結果無視フォルダの取得
                BesUtil.GetIgnoreFolder(out retInfo.ignFolder);

                // The ignore-folder list is read first because it is passed into the drive query
                // and is also returned in retInfo.ignFolder. On failure the query's details stay
                // only in info.err, the return becomes ErrorSettingLogicalDriveSearch, and
                // info.retData is not set.
                if (!BesUtil.FWrapGetServerDriveInfo(out retInfo.driveInfo, retInfo.ignFolder, logicalParam.logical, logicalParam.network, out info.err, logicalParam.NoPassClear))
                {
                    return BesErrorID.ErrorSettingLogicalDriveSearch;
                }

                info.retData = retInfo;
            }
            else
            {
                ret = ExecuteSQL(ref info);
                if (!BesErrorUtl.IsSuccess(ret))
                {
                    // error occured
                    // add log
                    BesOutputLog.OutputError("Search logical drive error");
                    return ret;
                }
            }

            return ret;
        }

        /// <summary>
        /// サーバフォルダの作成
        /// </summary>
        protected BesErrorID CreateServerFolder(ref ProcInfo info)
        {
            // When IsDBUse is set, creates the requested server folder, optionally removes it
            // again at once, and reports the created path and whether it already existed.
            // Otherwise the request goes to ExecuteSQL.
            info.err = new DBErrorInfo();

            SrvFolderCreateParam sfcp = (SrvFolderCreateParam)info.obj;

            // 返信先
            SrvFolderCreateResult result = new SrvFolderCreateResult();

            BesErrorID ret = BesErrorID.ErrorSuccess;

            // 合致したデータベースのリスト
            if (IsDBUse)
            {
                // The create call's own BesErrorID becomes the return value, so
                // ErrorSuccessAlready reaches the caller when the folder was already there.
                ret = BesUtil.FWrapCreateLocalFolder(new WrapperParam(sfcp), sfcp.path, sfcp.account, sfcp.password, sfcp.isPasswordEncoded);
                if (BesErrorUtl.IsSuccess(ret))
                {
                    result.createdPath = sfcp.path;

                    // The delete below sits only in the newly created branch. A folder that
                    // already existed is therefore never removed, even when isDeleteAfterCreate is
                    // set.
                    if (ret == BesErrorID.ErrorSuccessAlready)
                    {
                        result.isAlreadyExist = true;
                    }
                    else
                    {
                        result.isAlreadyExist = false;

                        // テンポラリに作成した場合は即削除を行います。
                        if (sfcp.isDeleteAfterCreate)
                        {
                            // The delete result is not checked and does not change ret. The caller
                            // still gets the create result, and createdPath still names a folder
                            // that has just been deleted.
                            BesUtil.FWrapDeleteFolder(new WrapperParam(sfcp), sfcp.path, sfcp.account, sfcp.password, true);
                        }
                    }
                }

                // The result is assigned even when creation failed; in that case createdPath is
                // left unset.
                info.retData = result;
            }
            else
            {
                ret = ExecuteSQL(ref info);
                if (!BesErrorUtl.IsSuccess(ret))
                {
                    // error occured
                    // add log
                    BesOutputLog.OutputError("Search logical drive error");
                }
            }

            return ret;
        }

        /// <summary>
        /// データベースサーバ情報の取得を行います。
        /// </summary>
        protected BesErrorID SearchDataBaseServerInfo(ref ProcInfo info)
        {
            // When IsDBUse is set, the server list comes from BesUtil.GetDataBaseServer, no SQL
            // runs, and the method returns ErrorSuccess on that path. Otherwise ExecuteSQL's code
            // is returned after a failure is logged.
            info.err.errID = DBErrorID.Nothing;
            info.err.err = null;


            // 返信先
            DBServerInfo retInfo = new DBServerInfo();

            BesErrorID ret = BesErrorID.ErrorSuccess;

            // 合致したデータベースのリスト
            if (IsDBUse)
            {
                BesUtil.GetDataBaseServer(out retInfo.dbServer);

                // 返答リストに追加
                info.retData = retInfo;
            }
            else
            {
                ret = ExecuteSQL(ref info);
                if (!BesErrorUtl.IsSuccess(ret))
                {
                    // error occured
                    // add log
                    BesOutputLog.OutputError("Search database drive error");
                }
            }


            return ret;
        }

        /// <summary>
        /// データベース情報の取得を行います。
        /// </summary>
        protected BesErrorID SearchDataBaseInfo(ref ProcInfo info)
        {
            // Takes the same steps as SearchDataBaseServerInfo, filling a DBServerInfo from
            // GetDataBaseServer, so both requests return the same data when IsDBUse is set.
            info.err.errID = DBErrorID.Nothing;
            info.err.err = null;


            // 返信先
            DBServerInfo retInfo = new DBServerInfo();

            BesErrorID ret = BesErrorID.ErrorSuccess;

            // 合致したデータベースのリスト
            if (IsDBUse)
            {
                BesUtil.GetDataBaseServer(out retInfo.dbServer);

                // 返答リストに追加
                info.retData = retInfo;
            }
            else
            {
                ret = ExecuteSQL(ref info);
                if (!BesErrorUtl.IsSuccess(ret))
                {
                    // error occured
                    // add log
                    BesOutputLog.OutputError("Search database drive error");
                }
            }


            return ret;
        }

        /// <summary>
        /// Applies a full set of settings. When IsDBUse is set, an optional network change is
        /// written first and the rest goes through ExecuteSQL. A failure in either step restores
        /// the config file and returns ErrorGenericCntChg. Without IsDBUse, ExecuteSQL's failure
        /// code is returned directly.
        /// </summary>
        protected BesErrorID SetAllSetting(ref ProcInfo info)
        {
            info.err.errID = DBErrorID.Nothing;
            info.err.err = null;


            BesErrorID ret = BesErrorID.ErrorSuccess;

            // 締め作業
            string currentXmlFileName = BesUtil.GetConfigFileName();
            // The backup stays null unless a network change is made, which is how the catch block
            // knows whether the config file needs restoring.
            byte[] configBackup = null;

            // 入力受付情報
            ServerSettingAll inSetting = (ServerSettingAll)info.obj;

            // info.obj is cast before the mode check, so it must not hold another type in either
            // mode, even though only the IsDBUse path uses it.
            if (IsDBUse)
            {
                try
                {
                    // パス変更ならここで行う
                    if (inSetting.network != null)
                    {
                        // 転送先コピー(一時記憶用)
                        ServerNetworkSetting netTemp = inSetting.network;
                        // The file is read before WriteNetworkSetting, so the copy holds the
                        // config as it was before the change. If this read itself throws, the
                        // catch finds no backup and writes nothing back.
                        configBackup = File.ReadAllBytes(currentXmlFileName);

                        // netTemp is a local passed by ref, so if WriteNetworkSetting assigns a
                        // new value to it, inSetting.network is not reassigned. Its out parameter
                        // also replaces info.err.
                        ret = WriteNetworkSetting(ref netTemp, out info.err);
                        if (!BesErrorUtl.IsSuccess(ret))
                        {
                            // errID is set before throwing, so a network failure can still be told
                            // apart from an SQL failure even though both end in the same
                            // ErrorGenericCntChg return.
                            info.err.errID = DBErrorID.SettingServerNetworkAddErr;
                            throw new Exception("Network setting error");
                        }
                    }

                    // 各種設定
                    ret = ExecuteSQL(ref info);
                    if (!BesErrorUtl.IsSuccess(ret))
                    {
                        // error occured
                        // add log
                        throw new Exception("Search database drive error");
                    }

                }
                catch (Exception e)
                {
                    // エラーメッセ－ジ
                    BesOutputLog.OutputError(e.Message);

                    // エディットがあるなら状態を戻す
                    if (configBackup != null)
                    {
                        // The restore runs after a network failure and an SQL failure alike. A
                        // failed SQL step therefore also undoes a network change already written
                        // to the config file.
                        File.WriteAllBytes(currentXmlFileName, configBackup);
                    }

                    // The specific code in ret is dropped here; only the log message and info.err
                    // keep the detail.
                    return BesErrorID.ErrorGenericCntChg;
                }
            }
            else
            {
                // The non-IsDBUse path has no backup or rollback, and the ExecuteSQL code is
                // returned as is.
                ret = ExecuteSQL(ref info);
                if (!BesErrorUtl.IsSuccess(ret))
                {
                    // error occured
                    // add log
                    BesOutputLog.OutputError("Search database drive error");
                    return ret;
                }
            }

           

            return BesErrorID.ErrorSuccess;
        }


        /// <summary>
        /// Updates password settings in three steps. First, when IsDBUse is set and either
        /// _isVpuFEChanged or _isBwcFEChanged is true, IncludeFEAuthFileInFEApp must succeed. Then
        /// the SQL runs through CommonExecuteSQL. Finally, again only with IsDBUse,
        /// SetupNetworkConnectAuthInfo is called.
        /// </summary>
        protected BesErrorID SetPasswordSetting(ref ProcInfo info)
        {
            // パスワード変更による影響を受けるファイルのパージ
            {
                if (IsDBUse)
                {
                    // Because of the as-cast, an info.obj of another type or a null one skips the
                    // check and goes straight to the SQL step.
                    PasswordSetting setting = info.obj as PasswordSetting;
                    if (setting != null)
                    {
                        if (setting._isVpuFEChanged == true || setting._isBwcFEChanged == true)
                        {
                            if (false == Lorvolin.PRIVATRA.ICV.Authentication.FEAuthFileUtil.IncludeFEAuthFileInFEApp(setting))
                            {
                                // A failed check returns ErrorDBRead before CommonExecuteSQL is
                                // reached, so no SQL runs for this request.
                                return BesErrorID.ErrorDBRead;
                            }
                        }
                    }
                }
            }

            // SQLの実行
            BesErrorID ret = CommonExecuteSQL(ref info, "Set password error");

            // ローカルのパス情報ファイルを更新する。
            if (IsDBUse)
            {
                // This runs whatever CommonExecuteSQL returned. Its outcome is only written to the
                // event log and never changes ret.
                bool ok = Lorvolin.PRIVATRA.ICV.BES.Extend.BESRemoteUpdateBase.SetupNetworkConnectAuthInfo();
                BesOutputLog.OutputElseEventLog(string.Format("[AUTH] ServerSetting-SetPasswordSetting() : SetupNetworkConnectAuthInfo()={0}", ok), ok);
            }

            return ret;
        }
        

    }
}
