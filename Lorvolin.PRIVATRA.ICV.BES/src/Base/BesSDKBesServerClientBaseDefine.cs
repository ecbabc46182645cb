using System;
using System.Collections.Generic;
using System.Reflection;
using Lorvolin.PRIVATRA.ICV.BES.Utility;


namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// ストリーミング 表示設定情報データ
    /// </summary>
    [Obfuscation(Exclude=false, Feature="-rename")]
    [Serializable]
    public class StreamingOSDInfo
    {
        /// <summary>
        /// Each flag is nullable so that an unset value can be told apart from off; see
        /// hasNullValue.
        /// </summary>
        public bool? osdDisplay;                      //表示設定 OSD表示 on/off
        public bool? field1;                          //表示設定 表示に関する設定　Free入力1
        public bool? field2;                          //表示設定 表示に関する設定　Free入力2
        public bool? field3;                          //表示設定 表示に関する設定　Free入力3
        public bool? field4;                          //表示設定 表示に関する設定　Free入力4
        public bool? field5;                          //表示設定 表示に関する設定　Free入力5
        public bool? officer1Id;                      //表示設定 表示に関する設定　オフィサー1 部署番号
        public bool? officer1Name;                    //表示設定 表示に関する設定　オフィサー1 名前
        public bool? officer2Id;                      //表示設定 表示に関する設定　オフィサー2 部署番号
        public bool? officer2Name;                    //表示設定 表示に関する設定　オフィサー2 名前
        public bool? gpslat;                          //表示設定 表示に関する設定　GPS 緯度
        public bool? gpslon;                          //表示設定 表示に関する設定　GPS 経度
        public bool? gpsspd;                          //表示設定 表示に関する設定　GPS 速度
        public bool? radarown;                        //表示設定 表示に関する設定　レーダー 自車速度
        public bool? radartgt;                        //表示設定 表示に関する設定　レーダー 目標速
        public bool? vehicleidatarea;                 //表示設定 表示に関する設定　車載器ID
        public bool? trigger;                         //表示設定 表示に関する設定　録画トリガ
        public bool? timestamp;                       //表示設定 表示に関する設定　現在時刻
        /// <summary>
        /// A list of field names, unlike the on/off flags above it, and it may be left null.
        /// </summary>
        public List<string> fieldNameList;            //表示設定 表示に関する設定　フィールド名(上書符号器用)

        /// <summary>
        /// nullを持っているかどうか検査する
        /// </summary>
        /// <returns></returns>
        public bool hasNullValue()
        {
            // Returns on the first unset flag, so the result only tells that some flag is missing,
            // not which one or how many.
            if (osdDisplay == null)         return true;            //表示設定 OSD表示 on/off
            if (field1 == null)             return true;            //表示設定 表示に関する設定　Free入力1
            if (field2 == null)             return true;            //表示設定 表示に関する設定　Free入力2
            if (field3 == null)             return true;            //表示設定 表示に関する設定　Free入力3
            if (field4 == null)             return true;            //表示設定 表示に関する設定　Free入力4
            if (field5 == null)             return true;            //表示設定 表示に関する設定　Free入力5
            if (officer1Id == null)         return true;            //表示設定 表示に関する設定　オフィサー1 部署番号
            if (officer1Name == null)       return true;            //表示設定 表示に関する設定　オフィサー1 名前
            if (officer2Id == null)         return true;            //表示設定 表示に関する設定　オフィサー2 部署番号
            if (officer2Name == null)       return true;            //表示設定 表示に関する設定　オフィサー2 名前
            if (gpslat == null)             return true;            //表示設定 表示に関する設定　GPS 緯度
            if (gpslon == null)             return true;            //表示設定 表示に関する設定　GPS 経度
            if (gpsspd == null)             return true;            //表示設定 表示に関する設定　GPS 速度
            if (radarown == null)           return true;            //表示設定 表示に関する設定　レーダー 自車速度
            if (radartgt == null)           return true;            //表示設定 表示に関する設定　レーダー 目標速
            if (vehicleidatarea == null)    return true;            //表示設定 表示に関する設定　車載器ID
            if (trigger == null)            return true;            //表示設定 表示に関する設定　録画トリガ
            if (timestamp == null)          return true;            //表示設定 表示に関する設定　現在時刻
            // Only the eighteen nullable flags are checked; fieldNameList is not, so a null or
            // empty name list still gives false here.
            return false;
        }
    }


    /// <summary>
    /// Streaming Rule情報データ
    /// </summary>
    [Obfuscation(Exclude=false, Feature="-rename")]
    [Serializable]
    public class StreamingRule
    {
        public short                        systemID            { get; set; }   //システムID
        public int                          streamingRuleID     { get; set; }   //ルールID
        public string                       name                { get; set; }   //表示名
        public string                       note                { get; set; }   //備考
        public List<StreamingRuleCriteria>  criteriaList        { get; set; }   //判定項目リスト
        public List<StreamingRuleUser>      userList            { get; set; }   //判定対象ユーザリスト
        public List<StreamingRuleGroup>     groupList           { get; set; }   //判定対象グループリスト
        public StreamingRuleCRUD            crud                { get; set; }   //クラス状態 
        /// <summary>
        /// Only the Delete state counts as deleted; None and every other state read false.
        /// </summary>
        public bool IsDel
        {
            get
            {
                return crud == StreamingRuleCRUD.Delete;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public StreamingRule() : this(null){}

        /// <summary>
        /// コンストラクタ2
        /// </summary>
        /// <param name="src"></param>
        public StreamingRule(StreamingRule src)
        {
            if (src == null)
            {
                // A rule built without a source starts in the None state with ID 0 and empty
                // lists, so callers can add criteria, users and groups without null checks.
                crud = StreamingRuleCRUD.None;
                // The system ID comes from the current environment instead of staying 0, so a new
                // rule belongs to this system unless overwritten.
                systemID = BesEnviroment.SystemID;
                streamingRuleID = 0;
                name = String.Empty;
                note = String.Empty;
                criteriaList = new List<StreamingRuleCriteria>();
                userList = new List<StreamingRuleUser>();
                groupList = new List<StreamingRuleGroup>();
            }
            else
            {
                crud = src.crud;
                systemID = src.systemID;
                streamingRuleID = src.streamingRuleID;
                name = src.name;
                note = src.note;

                // The new lists hold the same criteria, user and group objects as the source, so
                // editing an element through the copy also changes the source; a null list in the
                // source throws ArgumentNullException here.
                criteriaList = new List<StreamingRuleCriteria>(src.criteriaList);
                userList = new List<StreamingRuleUser>(src.userList);
                groupList = new List<StreamingRuleGroup>(src.groupList);
            }
        }
    }


    /// <summary>
    /// Streaming Rule 判定項目データ
    /// </summary>
    [Obfuscation(Exclude=false, Feature="-rename")]
    [Serializable]
    public class StreamingRuleCriteria
    {
        public StreamingRuleCriteriaID  id              { get; set; }       //項目ID
        public string                   targetValue     { get; set; }       //対象値

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public StreamingRuleCriteria() : this(null) { }

        /// <summary>
        /// コンストラクタ2
        /// </summary>
        /// <param name="src"></param>
        public StreamingRuleCriteria(StreamingRuleCriteria src)
        {
            if (src == null)
            {
                // With no source the criterion defaults to Agency with an empty target value.
                id              = StreamingRuleCriteriaID.Agency;
                targetValue     = String.Empty;
            }
            else
            {
                id              = src.id;
                targetValue     = src.targetValue;
            }
        }
    }


    /// <summary>
    /// Streaming Rule 紐付ユーザデータ
    /// </summary>
    [Obfuscation(Exclude=false, Feature="-rename")]
    [Serializable]
    public class StreamingRuleUser
    {
        public int      id      { get; set; }        //判定項目ID
        public string   name    { get; set; }        //名前

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public StreamingRuleUser() : this(null) { }

        /// <summary>
        /// コンストラクタ2
        /// </summary>
        /// <param name="src"></param>
        public StreamingRuleUser(StreamingRuleUser src)
        {
            if (src == null)
            {
                // With no source the ID is 0 and the name is empty rather than null.
                id      = 0;
                name    = String.Empty;
            }
            else
            {
                id      = src.id;
                name    = src.name;
            }
        }
    }


    /// <summary>
    /// Streaming Rule 紐付グループデータ
    /// </summary>
    [Obfuscation(Exclude=false, Feature="-rename")]
    [Serializable]
    public class StreamingRuleGroup
    {
        public int      id      { get; set; }        //判定項目ID
        public string   name    { get; set; }        //名前

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public StreamingRuleGroup() : this(null) { }

        /// <summary>
        /// コンストラクタ2
        /// </summary>
        /// <param name="src"></param>
        public StreamingRuleGroup(StreamingRuleGroup src)
        {
            if (src == null)
            {
                // With no source the ID is 0 and the name is empty rather than null.
                id              = 0;
                name            = String.Empty;
            }
            else
            {
                id              = src.id;
                name            = src.name;
            }
        }
    }



    /// <summary>
    /// Streaming Rule取得パラメータ
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "-rename")]
    [Serializable]
    public class StreamingRulesSearchParam
    {
        /// <summary>
        /// Null asks for the whole rule list and 0 asks for a new rule, so 0 must not be used as a
        /// real rule ID.
        /// </summary>
        public int? streamingRuleID { get;          //ルールID　nullは一覧表示、NEWは0
            set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public StreamingRulesSearchParam() 
        {
            // Starts null, so a parameter sent without setting the ID requests the full list.
            streamingRuleID = null;
        }
    }


    /// <summary>
    /// Streaming Rule変更パラメータ
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "-rename")]
    [Serializable]
    public class StreamingRulesChangeParam
    {
        public List<StreamingRule> streamingRules { get;        //Streaming Rule情報
            set; }
        /// <summary>
        /// Not set by the constructor and stays null until the caller fills it.
        /// </summary>
        public List<string> criteriaNameList { get; set; }        //Criteria名

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public StreamingRulesChangeParam()
        {
            // Starts empty rather than null, so callers can add rules straight away.
            streamingRules = new List<StreamingRule>();
        }
     
    }

    /// <summary>
    /// Streaming Rule取得結果
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "-rename")]
    [Serializable]
    public class StreamingRulesSearchResult
    {
        public List<StreamingRule> streamingRules { get;        //Streaming Rule情報
            set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public StreamingRulesSearchResult()
        {
            // Starts empty, so an empty search result still gives an empty list rather than null.
            streamingRules = new List<StreamingRule>();
        }
    }



    /// <summary>
    /// BWCシフト情報 変更指示データ（BES→BESクライアント）
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "-rename")]
    [Serializable]
    public class BWCShiftChangeDispInfo
    {
        /// <summary>
        /// Field names, values, attributes and default values come in five matching sets, one per
        /// free input field.
        /// </summary>
        public string _ID;                         //BWC所有者番号（バッジ番号）
        public string _FirstName;                  //BWC所有者名　ファーストネーム
        public string _MiddleName;                 //BWC所有者名　ミドルネーム
        public string _LastName;                   //BWC所有者名　ラストネーム
        public string _Field1Name;                 //フィールド１名称
        public string _Field1Value;                //フィールド１値
        public string _Field1Attribute;            //フィールド１属性
        public string _Field1DefaultValue;         //フィールド１デフォルト値
        public string _Field2Name;                 //フィールド２名称
        public string _Field2Value;                //フィールド２値
        public string _Field2Attribute;            //フィールド２属性
        public string _Field2DefaultValue;         //フィールド２デフォルト値
        public string _Field3Name;                 //フィールド３名称
        public string _Field3Value;                //フィールド３値
        public string _Field3Attribute;            //フィールド３属性
        public string _Field3DefaultValue;         //フィールド３デフォルト値
        public string _Field4Name;                 //フィールド４名称
        public string _Field4Value;                //フィールド４値
        public string _Field4Attribute;            //フィールド４属性
        public string _Field4DefaultValue;         //フィールド４デフォルト値
        public string _Field5Name;                 //フィールド５名称
        public string _Field5Value;                //フィールド５値
        public string _Field5Attribute;            //フィールド５属性
        public string _Field5DefaultValue;         //フィールド５デフォルト値

    }

    /// <summary>
    /// BWCシフト情報 変更選択リストデータ（BESクライアント→BES）
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "-rename")]
    [Serializable]
    public class BWCShiftChangeInfo
    {
        public string _ProcUser;                // BESクライアント操作者CrewID（暗号化済み）
        /// <summary>
        /// The old number is sent only in encrypted form, unlike the new number.
        /// </summary>
        public string _ID_ORG;       　　         //変更前BWC所有者番号（バッジ番号 暗号化済み）
        /// <summary>
        /// The new number is sent both plain and encrypted; keep the two in step with each other.
        /// </summary>
        public string _ID_NEW;                  //変更後BWC所有者番号（バッジ番号）
        public string _ID_NEW_enc;              //変更後BWC所有者番号（バッジ番号 暗号化済み）
        /// <summary>
        /// Built from the encrypted new owner number encrypted again with ClientLicense, so it must
        /// change whenever _ID_NEW_enc changes.
        /// </summary>
        public string _Password;                //認証パスワード（暗号化済みの変更後BWC所有者番号をClientLicenseで暗号化）
        public string _FirstName;               //BWC所有者名　ファーストネーム
        public string _MiddleName;              //BWC所有者名　ミドルネーム
        public string _LastName;                //BWC所有者名　ラストネーム
        public string _Field1Value;             //フィールド１値（暗号化済み）
        public string _Field2Value;             //フィールド２値（暗号化済み）
        public string _Field3Value;             //フィールド３値（暗号化済み）
        public string _Field4Value;             //フィールド４値（暗号化済み）
        public string _Field5Value;             //フィールド５値（暗号化済み） 

    }

    /// <summary>
    /// アップロード動画画質設定情報
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "-rename")]
    [Serializable]
    public class UploadVideoInboxNGSettingInfo
    {
        /// <summary>
        /// With false, upload is NG; with true, the step is skipped.
        /// </summary>
        public Boolean _UploadVideoInboxNG;       //アップロード動画画質設定　アップNG ＆ 外部アップあり⇒アップ済み　false:アップNG　true:省略
    }

    /// <summary>
    /// BES日時
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "-rename")]
    [Serializable]
    public class BESDateTimeNowInfo
    {
        /// <summary>
        /// Stored as the long from DateTime.ToBinary so the Kind survives serialization; read it
        /// through _BESDateTime.
        /// </summary>
        public long? _BESDateTimeBinaly;       //BES日時
        /// <summary>
        /// Sent together with the local value as a separate long; read it through _BESDateTimeUTC.
        /// </summary>
        public long? _BESDateTimeUTCBinaly;    //BES日時UTC

        public DateTime? _BESDateTime
        {
            get
            {
                // A missing binary value gives a null time instead of DateTime.MinValue, so
                // callers can tell "not sent" from a real time.
                if (_BESDateTimeBinaly == null)
                {
                    return null;
                }

                // FromBinary keeps the DateTimeKind stored in the value, so a local time read back
                // stays local and is not shifted to UTC.
                return DateTime.FromBinary((long)_BESDateTimeBinaly);
            }
        }
        public DateTime? _BESDateTimeUTC
        {
            get
            {
                // A missing binary value gives null here as well, independent of the local value.
                if (_BESDateTimeUTCBinaly == null)
                {
                    return null;
                }

                // Kept apart from the local value so callers never have to convert between the two
                // themselves.
                return DateTime.FromBinary((long)_BESDateTimeUTCBinaly);
            }
        }

    }

    /// <summary>
    /// 機器認証リモートアップ 有効化フラグ
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "-rename")]
    [Serializable]
    public class NWAuthFileRemoteUpdateSettingInfo
    {
        /// <summary>
        /// The two flags are independent, so the VPU and BWC auth files can be enabled one without
        /// the other.
        /// </summary>
        public bool _EnableVpuFEAuth;       //VPU認証ファイル 有効化フラグ
        public bool _EnableBwcFEAuth;       //BWC認証ファイル 有効化フラグ
    }
}
