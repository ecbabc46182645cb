/*
 * Defines the serializable data shapes for the detailed search screen, the content property screen
 * and per-content retention simulation entries. Each class here is a DataContract whose DataMember
 * fields and properties travel through DataContractSerializer. Apart from one copy constructor and
 * one debug formatter, the classes only hold data. PropertyInfo is the root object for the
 * property screen and nests PropertyAdv, PropertyCF, PropertyRules and RecordingInfo, while
 * SearchDetailInfo carries a list of PropertiyItem conditions. Lists and nested objects are
 * created by field initializers, which run on new but not when DataContractSerializer rebuilds an
 * object, so a member absent from the payload comes back null.
 */
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using System.Runtime.Serialization;
using static Lorvolin.PRIVATRA.ICV.SDK.FEBase;
using System.Windows;
using Lorvolin.PRIVATRA.ICV.BEC;


namespace Lorvolin.PRIVATRA.ICV.SDK
{
    #region 検索画面

    /// <summary>
    /// 検索詳細検索情報を表します。 
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "-rename")]
    [DataContract]
    public class SearchDetailInfo
    {
        /// 検索対象の範囲
        public enum ContentsStatus
        {
            /// エラー発生状況
            IntegrityError = 8,

            /// エリア
            NormalArea = 16,

            /// アーカイブ
            Archive = 32
        }

        /// 検索項目ID
        public enum RuleID
        {
            /// なし
            None = 0,

            /// 記録日
            RecordDate = 1,

            /// 記録時間 
            RecordStartTime = 2,

            /// Officer
            Officer1 = 3,

            /// Officer
            Officer2 = 4,

            /// Bookmarks
            BookmarkNote = 5,

            /// Field1
            Field1 = 6,

            /// Field2
            Field2 = 7,

            /// Field3
            Field3 = 8,

            /// Field4
            Field4 = 9,

            /// Field5
            Field5 = 10,

            /// ClassifyCode
            ClassifyTag = 11,

            /// ClassifyNote
            ClassifyNote = 12,

            /// Case File Number
            CaseFileNumber = 13,

            /// GPI/Event Trigger GPI
            GPI = 14,

            /// Speed
            Speed = 15,

            /// Group
            Group = 16,

            /// Time Frame
            TimeFame = 17,

            /// Source
            Source = 18,

            /// Upload Start Time
            UploadStartDate = 19,

            /// Upload Start Time
            UploadStartTime = 20,

            /// Redaction Date
            ClipRedactDate = 21,

            /// Redaction Time
            ClipRedactTime = 22,

            /// Publish Export Date
            PublishExportDate = 23,

            /// Publish Export Time
            PublishExportTime = 24,

            /// 配列数取得
            Invalid
        }

        ///ユーザ設定の入力形式
        public enum ImputStyle
        {
            /// 不正
            Invalid = 0,

            /// テキストボックス
            TextBox,

            /// コンボボックス
            ComboBox,

            /// 数値
            Numeric,

            /// 日付
            Date,

            /// 時刻
            Time
        }

        //========================
        // フィールド
        //========================
        /// <summary>
        /// ショートカット名
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string shortcutname;      // ショートカット名称

        /// <summary>
        /// ショートカット名称のリスト
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public List<string> shortcutnamelist = new List<string>();      // ショートカット名称

        /// <summary>
        /// 検索結果状態
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public ContentsStatus status = ContentsStatus.IntegrityError;

        /// <summary>
        /// エラー詳細情報
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public ShowErrorInfo resInfo;

        /// <summary>
        /// 詳細検索プロパティ情報のリスト
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public List<PropertiyItem> condlist = new List<PropertiyItem>();

        /// <summary> プロパティ情報 </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataContract]
        public class PropertiyItem
        {
            /// <summary> 検索項目ID　</summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public RuleID ruleID;

            /// <summary>
            /// 検索キーワード
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public string keywordText;

            /// <summary>
            /// Matching完全一致チェック
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public bool matchCheck;

            /// <summary>
            /// CaseSensitiveチェック
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public bool caseCheck;

            /// <summary>
            /// 二重引用符指定
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public bool doubleCheck;

            /// <summary>
            /// ヌル検索対象チェック
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public bool nullSearch;

            /// <summary>
            /// Source設定
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public ContentsDetailInfoW.ContentsKind sourceKind;

            /// <summary> 検索項目群の範囲情報 </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataContract]
            public class RangeInfo
            {
                /// <summary> ＭｉｎＲａｎｇｅ </summary>
                [Obfuscation(Exclude = false, Feature = "-rename")]
                [DataMember]
                public string fromValue;

                /// <summary> ＭａｘＲａｎｇｅ </summary>
                [Obfuscation(Exclude = false, Feature = "-rename")]
                [DataMember]
                public string toValue;
            }

            /// <summary> 検索項目群の範囲情報 </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public RangeInfo rangeInfo = new RangeInfo();
        }
    }

    /// <summary>
    /// 検索詳細条件を表します。
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "-rename")]
    [DataContract]
    public class AddDetailCondition
    {
        //========================
        // フィールド
        //========================
        /// <summary>
        /// 検索項目ID
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public SearchDetailInfo.RuleID ruleID;

        /// <summary>
        /// 検索詳細設定された入力形式
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public SearchDetailInfo.ImputStyle style;

        /// <summary>
        /// 検索項目Sourceのモードタイプ
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public ContentsDetailInfoW.ContentsKind sourceKind;

        /// <summary>
        /// 検索キーワード
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string keywordText;

        /// <summary>
        /// Matching完全一致チェック
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool matchCheck;

        /// <summary>
        /// CaseSensitiveチェック
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool caseCheck;

        /// <summary>
        /// 二重引用符指定
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool doubleCheck;

        /// <summary>
        /// ヌル検索対象チェック
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool nullSearch;

        /// <summary> 範囲情報  MinRange</summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public int RangeMin;

        /// <summary> 範囲情報 MaxRange</summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public uint RangeMax;

        /// <summary>
        /// 日付MinTime
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string MinDate;

        /// <summary>
        /// 日付MaxTime
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string MaxDate;

        /// <summary>
        /// 詳細検索条件の日付範囲を表す値を表示します。
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataContract]
        public class DateDt
        {
            /// <summary> 開始日ON/OFF　</summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public bool fromChk;

            /// <summary> 終了日ON/OFF　</summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public bool toChk;

            /// <summary> 検索　開始日 　</summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public string from;

            /// <summary> 検索　終了日　</summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public string to;
        }

        /// <summary>
        /// 詳細検索条件の日付情報
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public DateDt dateDt = new DateDt();

        /// <summary>
        /// 詳細検索条件の時刻範囲を表す値を表示します。
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataContract]
        public class IntDt
        {
            /// <summary> 開始時刻ON/OFF　</summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public bool fromChk;

            /// <summary> 終了時刻ON/OFF　</summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public bool toChk;

            /// <summary> 検索　開始時刻　</summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public int from;

            /// <summary> 検索　終了時刻　</summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public uint to;
        }

        /// <summary>
        /// 詳細検索条件の時刻情報
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public IntDt intDt = new IntDt();
    }


    #endregion

    #region マネージャー情報更新

    /// <summary> プロパティ情報 </summary>
    [Obfuscation(Exclude = false, Feature = "-rename")]
    [DataContract]
    public class PropertyInfo
    {
        /// <summary> 操作したユーザのユーザーエンティティID　</summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public int operatorUserID;

        /// <summary> コンテンツID</summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string contentsID;

        /// <summary> 表示/非表示設定 </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool TextField01_Visible;

        /// <summary> 表示/非表示設定 </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool TextField02_Visible;

        /// <summary> 表示/非表示設定 </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool TextField03_Visible;

        /// <summary> 表示/非表示設定 </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool TextField04_Visible;

        /// <summary> 表示/非表示設定 </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool TextField05_Visible;

        /// <summary> 表示/非表示設定 </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool TextOfficer01_Visible;

        /// <summary> 表示/非表示設定 </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool TextOfficer02_Visible;

        /// <summary> 表示/非表示設定 </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool CB_Officer1_Visible;

        /// <summary> 表示/非表示設定 </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool CB_Officer2_Visible;

        /// <summary> 表示/非表示設定 </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool CB_Field1_Visible;

        /// <summary> 表示/非表示設定 </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool CB_Field2_Visible;

        /// <summary> 表示/非表示設定 </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool CB_Field3_Visible;

        /// <summary> 表示/非表示設定 </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool CB_Field4_Visible;

        /// <summary> 表示/非表示設定 </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool CB_Field5_Visible;

        /// <summary> 分類カテゴリ編集ボタン </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool BtnClassifyEdit_Enabled;

        /// <summary> 理由の表示/非表示設定 </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool txtUnverifiedReason_Visible;

        /// <summary> 理由の表示文字列 </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string txtUnverifiedReason_Text;

        /// <summary> ケースファイル番号削除ボタン </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool BtnCaseFileDelete_Enabled;

        /// <summary> ケースファイル番号追加ボタン </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool BtnCaseFileAdd_Enabled;

        /// <summary> コンテンツ詳細情報表示用　ノートラベル設定 </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string labelNoteResID;

        /// <summary> ケースファイル規則 </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public FEBase.CFNRule cfnrule;

        /// <summary> 録画機情報 </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public RecordingInfo recordingInfo;

        /// <summary> ヘッダートリガ情報 </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string[] TriggerName { get; set; }

        /// <summary> コンテンツ詳細情報表示用リストビュー情報 </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public PropertyAdv advInfo = new PropertyAdv();

        /// <summary> ケースファイル番号情報 </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public PropertyCF casefileInfo = new PropertyCF();

        /// <summary> 規則情報 </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public PropertyRules rulesInfo = new PropertyRules();
    }

    /// <summary> コンテンツ詳細情報表示用リストビュー情報 </summary>
    [Obfuscation(Exclude = false, Feature = "-rename")]
    [DataContract]
    public class PropertyAdv
    {
        /// <summary>
        /// コンテンツ詳細情報表示用　抽出ファイル名称
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string fileName;

        /// <summary>
        /// コンテンツ詳細情報表示用　コンテンツ作成日
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string libDatetime;

        /// <summary>
        /// コンテンツ詳細情報表示用　録画時刻
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string recDatetime;

        /// <summary>
        /// コンテンツ詳細情報表示用　録画時間
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string duraTime;

        /// <summary>
        /// コンテンツ詳細情報表示用　抽出開始トリガ
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string recEvent;

        /// <summary>
        /// コンテンツ詳細情報表示用　抽出停止トリガ
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string stopEvent;

        /// <summary>
        /// コンテンツ詳細情報表示用　分類
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string classify;

        /// <summary>
        /// コンテンツ詳細情報表示用　Officer1登録文字列
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string officer1;

        /// <summary>
        /// コンテンツ詳細情報表示用　Officer2登録文字列
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string officer2;

        /// <summary>
        /// コンテンツ詳細情報表示用　Field1登録文字列
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string field1;

        /// <summary>
        /// コンテンツ詳細情報表示用　Field2登録文字列
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string field2;

        /// <summary>
        /// コンテンツ詳細情報表示用　Field3登録文字列
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string field3;

        /// <summary>
        /// コンテンツ詳細情報表示用　Field4登録文字列
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string field4;

        /// <summary>
        /// コンテンツ詳細情報表示用　Field5登録文字列
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string field5;

        /// <summary>
        /// コンテンツ詳細情報表示プロパティ　分類ボタンの表示・非表示
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool ClassifyBtnVisible;

        /// <summary>
        /// コンテンツ詳細情報表示プロパティ　適用ボタンの表示・非表示
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool AppplyBtnVisible;

        /// <summary>
        /// 履歴情報表示の可視状態
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool LoginHistoryBtnVisible;

        /// <summary> 編集分類情報の選択ボタンの表示可否 </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool ClassifyAllSelectCheck_Visible;

        /// <summary> 選択状態 </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool ClassifyAllSelectCheck_Checked;

        /// <summary>
        ///分類編集モード
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool BtnClassifyEdit_Enabled;

        #region リストボックス

        /// <summary> コンテンツ詳細情報表示用　Officer1リストボックス </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public List<string> officer1List = new List<string>();

        /// <summary> コンテンツ詳細情報表示用　Officer2リストボックス </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public List<string> officer2List = new List<string>();

        /// <summary> コンテンツ詳細情報表示用　Field1リストボックス </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public List<string> field1List = new List<string>();

        /// <summary> コンテンツ詳細情報表示用　Field2リストボックス </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public List<string> field2List = new List<string>();

        /// <summary> コンテンツ詳細情報表示用　Field3リストボックス </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public List<string> field3List = new List<string>();

        /// <summary> コンテンツ詳細情報表示用　Field4リストボックス </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public List<string> field4List = new List<string>();

        /// <summary> コンテンツ詳細情報表示用　Field5リストボックス </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public List<string> field5List = new List<string>();

        /// <summary> コンテンツ詳細情報表示用　ビューリストボックス</summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public List<LoginInfo> loginInfo = new List<LoginInfo>();

        /// <summary> コンテンツ詳細情報表示用　ビューリストボックス</summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public List<BMClassifyItemForEdit> bmClassifyList = new List<BMClassifyItemForEdit>();
        #endregion リストボックス
        #region リストボックスアイテム定義

        /// <summary>　ビューリストボックスアイテム</summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataContract]
        public class LoginInfo
        {
            /// <summary>
            /// 録画時刻
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public string timeStamp;

            /// <summary>
            /// コンテンツ詳細情報表示用　Officer1登録文字列
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public string officer1;

            /// <summary>
            /// コンテンツ詳細情報表示用　Officer2登録文字列
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public string officer2;

            /// <summary>
            /// コンテンツ詳細情報表示用　Field1登録文字列
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public string field1;

            /// <summary>
            /// コンテンツ詳細情報表示用　Field2登録文字列
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public string field2;

            /// <summary>
            /// コンテンツ詳細情報表示用　Field3登録文字列
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public string field3;

            /// <summary>
            /// コンテンツ詳細情報表示用　Field4登録文字列
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public string field4;

            /// <summary>
            /// コンテンツ詳細情報表示用　Field5登録文字列
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public string field5;
        }

        #endregion リストボックスアイテム定義
    }

    /// <summary>分類情報用　分類編集画面用リストアイテム情報</summary>
    [Obfuscation(Exclude = false, Feature = "-rename")]
    [DataContract]
    public class BMClassifyItemForEdit
    {
        /// <summary> 開始時間 タイムスタンプ </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string strTS { get; set; }

        /// <summary> 分類コード </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string clsTag { get; set; }

        /// <summary> 理由 </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string note { get; set; }

        /// <summary> 基本分類ID </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string bid { get; set; }

        /// <summary> 修正分類ID </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string vid { get; set; }

        /// <summary> ビデオ領域 </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string area { get; set; }

        /// <summary> チャンネル  </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string ch { get; set; }

        /// <summary> このアイテムのメモが編集可能かどうか </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool boEditNote { get; set; }

        /// <summary> コンストラクタ </summary>
        public BMClassifyItemForEdit()
        {
        }

        /// <summary> コピーコンストラクタ </summary>
        /// <param name="item">項目</param>
        public BMClassifyItemForEdit(BMClassifyItemForEdit item)
        {
            // A null item throws NullReferenceException here, before any member of the new object
            // is set, so a half-filled copy never escapes. The timestamp text is copied as the
            // same string, not parsed or reformatted. Because strings are immutable, sharing the
            // reference is enough to keep the copy independent of the source.
            this.strTS = item.strTS;
            // The classify code string is shared by reference, not duplicated. A later assignment
            // on either object replaces only that object's reference, so the source and the copy
            // still diverge cleanly when one of them is edited.
            this.clsTag = item.clsTag;
            // The note is copied on its own, separately from the boEditNote flag that marks
            // whether it may be edited. Each assignment goes straight through an auto-property
            // setter with no checks, so the order in which the members are copied has no effect on
            // the result.
            this.note = item.note;
            // The base ID and the modified ID are both carried over as is, so the copy keeps the
            // same pair of identifiers as the source. A null or empty value is copied unchanged,
            // with no validation.
            this.bid = item.bid;
            // The value is carried over unchanged. Leaving it out would give the copy a null here
            // while bid still holds the source's value.
            this.vid = item.vid;
            // The area string is copied by reference. Like every member of this class, it is a
            // string or a bool, so no mutable object ends up shared between the source and the
            // copy.
            this.area = item.area;
            // The channel is kept as text, so whatever form the source holds, including null, is
            // reproduced exactly in the copy.
            this.ch = item.ch;
            // The bool is copied by value, which completes all eight serialized members of the
            // class. Any member added to the class later must also be assigned in this
            // constructor. Otherwise the copy silently gets that member's default value while the
            // source keeps its real one.
            this.boEditNote = item.boEditNote;
        }
    }

    /// <summary> ケースファイル番号情報 </summary>
    [Obfuscation(Exclude = false, Feature = "-rename")]
    [DataContract]
    public class PropertyCF
    {
        /// <summary> ケースファイル番号リストボックス </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public List<string> number = new List<string>();
    }

    /// <summary>
    /// 録画機情報
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "-rename")]
    [DataContract]
    public class RecordingInfo
    {
        /// <summary>
        /// VPUかどうか
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool IsVPU { get; set; }

        /// <summary>
        /// 機種名(モデル名)
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string ModelName { get; set; }

        /// <summary>
        /// 録画機シリアルナンバー
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string SerialNumber { get; set; }

        /// <summary>
        /// フームウェアバージョン
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string FirmwareVersion { get; set; }

        /// <summary>
        /// チャンネル1の解像度
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string Camera1Resolution { get; set; }

        /// <summary>
        /// チャンネル1のビットレート
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string Camera1Bitrate { get; set; }

        /// <summary>
        /// チャンネル1の映像フォーマット
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string Camera1VideoFormat { get; set; }

        /// <summary>
        /// チャンネル2の解像度
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string Camera2Resolution { get; set; }

        /// <summary>
        /// チャンネル2のビットレート
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string Camera2Bitrate { get; set; }

        /// <summary>
        /// チャンネル2の映像フォーマット
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string Camera2VideoFormat { get; set; }

        /// <summary>
        /// チャンネル3の解像度
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string Camera3Resolution { get; set; }

        /// <summary>
        /// チャンネル3のビットレート
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string Camera3Bitrate { get; set; }

        /// <summary>
        /// チャンネル3の映像フォーマット
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string Camera3VideoFormat { get; set; }

        /// <summary>
        /// チャンネル4の解像度
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string Camera4Resolution { get; set; }

        /// <summary>
        /// チャンネル4のビットレート
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string Camera4Bitrate { get; set; }

        /// <summary>
        /// チャンネル4の映像フォーマット
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string Camera4VideoFormat { get; set; }

        /// <summary>
        /// チャンネル5の解像度
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string Camera5Resolution { get; set; }

        /// <summary>
        /// チャンネル5のビットレート
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string Camera5Bitrate { get; set; }

        /// <summary>
        /// チャンネル5の映像フォーマット
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string Camera5VideoFormat { get; set; }

        /// <summary>
        /// チャンネル1の表示名
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string Camera1Name { get; set; }

        /// <summary>
        /// チャンネル2の表示名
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string Camera2Name { get; set; }

        /// <summary>
        /// チャンネル3の表示名
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string Camera3Name { get; set; }

        /// <summary>
        /// チャンネル4の表示名
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string Camera4Name { get; set; }

        /// <summary>
        /// チャンネル5の表示名
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string Camera5Name { get; set; }
    }

    /// <summary>
    /// 保存期間シミュレートとしての各コンテンツの情報
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "-rename")]
    [DataContract]
    public class BECRetentionSimurateInfo
    {
        /// <summary>
        /// コンテンツID
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string rs_ContentsID;

        /// <summary>
        /// エンティティID
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public int rs_EntityID;

        /// <summary>
        /// シミュレート対象である場合にはTrue
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool rs_IsSimurating;

        /// <summary>
        /// シミュレートを完了している場合にはTrue
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool rs_IsSimurateSuccess;

        /// <summary>
        /// シミュレート結果
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public BECRetentionSimurateResult rs_SimurateResult;

        /// <summary>
        /// デバッグ用のTOString
        /// </summary>
        /// <returns>デバッグ用情報</returns>
        public string toDebugString() 
        {
            // Builds a single line of name=value pairs in the same order as the members are
            // declared. Each pair after the first brings its own leading ", ", so the result never
            // starts or ends with a separator.
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // string.Format renders a null argument as an empty string, so a missing content ID
            // shows as "rs_ContentsID=" with nothing after the equals sign, not as a word such as
            // null.
            sb.Append(string.Format("rs_ContentsID={0}", this.rs_ContentsID));
            // The int is formatted with the current culture's default formatting. For example, 7
            // gives ", rs_EntityID=7". A zero ID prints as 0, so an ID that was never set is
            // indistinguishable here from an explicit zero.
            sb.Append(string.Format(", rs_EntityID={0}", this.rs_EntityID));
            // A bool formats as "True" or "False", so this segment reads ", rs_IsSimurating=True"
            // or ", rs_IsSimurating=False".
            sb.Append(string.Format(", rs_IsSimurating={0}", this.rs_IsSimurating));
            // This flag is printed independently of rs_IsSimurating, so any combination of the two
            // shows as stored. For example, a content with IsSimurating=False and
            // IsSimurateSuccess=True prints both values exactly as they are.
            sb.Append(string.Format(", rs_IsSimurateSuccess={0}", this.rs_IsSimurateSuccess));
            // The nested result is wrapped in square brackets so its own comma-separated text
            // stays visually grouped. The null check prints "<null>" instead of calling
            // toDebugString on a missing result, which would throw. For example, ContentsID "A1",
            // EntityID 7, True, False and no result produce "rs_ContentsID=A1, rs_EntityID=7,
            // rs_IsSimurating=True, rs_IsSimurateSuccess=False, rs_SimurateResult=[<null>]".
            sb.Append(string.Format(", rs_SimurateResult=[{0}]", 
                this.rs_SimurateResult == null ? "<null>" : this.rs_SimurateResult.toDebugString()));
            // Returns the assembled text with no trailing newline. Only fields are read, so
            // building the string does not change the object.
            return sb.ToString();
        }
    }
    #endregion
}
