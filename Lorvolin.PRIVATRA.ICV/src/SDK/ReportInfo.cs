using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// 報告書情報
    /// </summary>
    [DataContract]
    public class ReportInfo
    {
        /// <summary>
        /// 時間フレーム情報
        /// </summary>
        [DataMember]
        public TimeFrameInfo timeframe = new TimeFrameInfo();

        /// <summary>
        /// パラメータ情報
        /// </summary>
        [DataMember]
        public Parameters paramerters = new Parameters();

        /// <summary>
        /// 抽出リスト
        /// </summary>
        [DataMember]
        public List<VideoInfo> videolist = new List<ReportInfo.VideoInfo>();

        /// <summary>
        /// 選択ログ一覧
        /// </summary>
        [DataMember]
        public LogItemsTree logitemsTree = new LogItemsTree();

        /// <summary>
        /// パラメータ1の名称
        /// </summary>
        [DataMember]
        public string field5Name;

        /// <summary>
        /// パラメータ2の名称
        /// </summary>
        [DataMember]
        public string field4Name;

        /// <summary>
        /// 推測削除
        /// <para>true : 削除を行う</para>
        /// <para>false : 削除を行わない</para>
        /// </summary>
        [DataMember]
        public bool chkDeleteFile = false;

        #region "Inner Classs"
        /// <summary>
        /// 時間フレーム
        /// </summary>
        [DataContract]
        public class TimeFrameInfo
        {
            /// <summary>
            /// 開始日時 (true : 処理対象とする、false : 処理対象としない)
            /// </summary>
            [DataMember]
            public bool chkFromDateTime = false;

            /// <summary>
            /// 開始日時
            /// </summary>
            [DataMember]
            public string fromDateTime;

            /// <summary>
            /// 開始日時 : 最小値
            /// </summary>
            [DataMember]
            public string fromMinDateTime;

            /// <summary>
            /// 終了日時 (true : 処理対象とする、false : 処理対象としない)
            /// </summary>
            [DataMember]
            public bool chkToDateTime = false;

            /// <summary>
            /// 終了日時
            /// </summary>
            [DataMember]
            public string toDateTime;

            /// <summary>
            /// 終了日時 : 最大値
            /// </summary>
            [DataMember]
            public string toMaxDateTime;
        }

        /// <summary>
        /// Report criteria: user and group name lists plus three typed parameter slots. The
        /// initializers only run on construction. DataContractSerializer skips constructors and
        /// field initializers, so a deserialized instance whose payload omits one of these members
        /// keeps it null rather than empty.
        /// </summary>
        [DataContract]
        public class Parameters
        {
            /// <summary>
            /// Userリスト
            /// </summary>
            [DataMember]
            public List<string> userNamelist = new List<string>();

            /// <summary>
            /// Groupリスト
            /// </summary>
            [DataMember]
            public List<string> groupNamelist = new List<string>();

            /// <summary>
            /// パラメータ1
            /// </summary>

            [DataMember]
            public Param param1 = new Param();
            /// <summary>
            /// パラメータ2
            /// </summary>
            [DataMember]
            public Param param2 = new Param();
            /// <summary>
            /// パラメータ3
            /// </summary>
            [DataMember]
            public Param param3 = new Param();

            /// <summary>
            /// パラメータ
            /// </summary>
            [DataContract]
            public class Param
            {
                /// <summary>
                /// パラメータ種別
                /// </summary>
                [DataMember]
                public paramType type;
                                
                /// <summary>
                /// パラメータ内容
                /// </summary>
                [DataMember]
                public string value;
            }
        }

        /// <summary>
        /// パラメータ名
        /// </summary>
        public enum paramType
        {
            /// <summary>
            /// 不定
            /// </summary>
            Nothing=0,
            /// <summary>
            /// ユーザ
            /// </summary>
            User=1,
            /// <summary>
            /// グループ
            /// </summary>
            Group =2,
        }

        /// <summary>
        /// 抽出ファイル情報
        /// </summary>
        [DataContract]
        public class VideoInfo
        {
            /// <summary>
            /// 抽出ファイルのElementID
            /// </summary>
            [DataMember]
            public int entityID;

            /// <summary>
            /// 記録開始日時
            /// </summary>
            [DataMember]
            public string recordST;

            /// <summary>
            /// Field_5
            /// </summary>
            [DataMember]
            public string field5Value;

            /// <summary>
            /// Field_4
            /// </summary>
            [DataMember]
            public string field4Value;
        }

        /// <summary>
        /// LogItems
        /// </summary>
        [DataContract]
        public class LogItems
        {

            /// <summary>
            /// 操作分類
            /// </summary>
            /// <remarks>内部の利用のみ</remarks>
            [DataMember]
            public Lorvolin.PRIVATRA.ICV.COMMON.OperationKind operKind;

            /// <summary>
            /// リソースID
            /// </summary>
            /// <remarks>リソースの文言を捕捉する</remarks>
            [DataMember]
            public string nameResID;

            /// <summary>
            /// 選択情報
            /// </summary>
            [DataMember]
            public bool Checked;

            /// <summary>
            /// LogItemsの新しいインスタンスを初期化する
            /// </summary>
            public LogItems()
            {

            }

            /// <summary>
            /// LogItemsの新しいインスタンスを初期化する
            /// </summary>
            /// <param name="resID">リソースID</param>
            /// <param name="kind">操作分類</param>
            public LogItems(string resID, Lorvolin.PRIVATRA.ICV.COMMON.OperationKind kind)
            {
                // Unlike the parameterless constructor, this one ties the item to an operation
                // kind and a resource ID in one step.
                this.operKind = kind;
                this.nameResID = resID;
                // Items built this way start selected, while the parameterless constructor leaves
                // Checked at its default of false. A list filled through this constructor
                // therefore has every category item checked until it is cleared.
                this.Checked = true;
            }
        }

        /// <summary>
        /// LogItemsTree
        /// </summary>
        [DataContract]
        public class LogItemsTree
        {
            /// <summary>
            /// ファイル操作分類の展開状態(true : 展開状態)
            /// </summary>
            [DataMember]
            public bool chkFileExpand;

            /// <summary>
            /// システム操作分類の展開状態(true : 展開状態)
            /// </summary>
            [DataMember]
            public bool chkSystemExpand;

            /// <summary>
            /// グループ操作分類の展開状態(true : 展開状態)
            /// </summary>
            [DataMember]
            public bool chkGroupExpand;


            /// <summary>
            /// ユーザ操作分類の展開状態(true : 展開状態)
            /// </summary>
            [DataMember]
            public bool chkUserExpand;

            /// <summary>
            /// 証拠操作分類の展開状態(true : 展開状態)
            /// </summary>
            [DataMember]
            public bool chkEvidenceExpand;


            /// <summary>
            /// 分類操作分類の展開状態(true : 展開状態)
            /// </summary>
            [DataMember]
            public bool chkClassifyExpand;

            /// <summary>
            /// 事案ファイル操作分類の展開状態(true : 展開状態)
            /// </summary>
            [DataMember]
            public bool chkCaseFileExpand;


            /// <summary>
            /// リモート操作分類の展開状態(true : 展開状態)
            /// </summary>
            [DataMember]
            public bool chkRemoteExpand;

            /// <summary>
            /// 報告書操作分類の展開状態(true : 展開状態)
            /// </summary>
            [DataMember]
            public bool chkReportExpand;

            /// <summary>
            /// ストリーム操作分類の展開状態(true : 展開状態)
            /// </summary>
            [DataMember]
            public bool chkStreamExpand;

            /// <summary>
            /// その他操作分類の展開状態(true : 展開状態)
            /// </summary>
            [DataMember]
            public bool chkOtherExpand;

            /// <summary>
            /// ファイル操作分類の選択状態
            /// </summary>
            [DataMember]
            public List<LogItems> fileItems = new List<LogItems>();

            /// <summary>
            /// システム操作分類の選択状態
            /// </summary>
            [DataMember]
            public List<LogItems> systemItems = new List<LogItems>();

            /// <summary>
            /// グループ操作分類の選択状態
            /// </summary>
            [DataMember]
            public List<LogItems> groupItems = new List<LogItems>();


            /// <summary>
            /// ユーザ操作分類の選択状態
            /// </summary>
            [DataMember]
            public List<LogItems> userItems = new List<LogItems>();

            /// <summary>
            /// 証拠操作分類の選択状態
            /// </summary>
            [DataMember]
            public List<LogItems> evidenceItems = new List<LogItems>();


            /// <summary>
            /// 分類操作分類の選択状態
            /// </summary>
            [DataMember]
            public List<LogItems> classifyItems = new List<LogItems>();

            /// <summary>
            /// 事案ファイル操作分類の選択状態
            /// </summary>
            [DataMember]
            public List<LogItems> caseFileItems = new List<LogItems>();


            /// <summary>
            /// リモート操作分類の選択状態
            /// </summary>
            [DataMember]
            public List<LogItems> remoteItems = new List<LogItems>();

            /// <summary>
            /// 報告書操作分類の選択状態
            /// </summary>
            [DataMember]
            public List<LogItems> reportItems = new List<LogItems>();

            /// <summary>
            /// ストリーム操作分類の選択状態
            /// </summary>
            [DataMember]
            public List<LogItems> streamItems = new List<LogItems>();

            /// <summary>
            /// その他操作分類の選択状態
            /// </summary>
            [DataMember]
            public List<LogItems> otherItems = new List<LogItems>();
        }
        #endregion
    }
}
