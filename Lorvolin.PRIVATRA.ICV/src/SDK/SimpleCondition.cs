using System.Reflection;
using System.Runtime.Serialization;
using Lorvolin.PRIVATRA.ICV.BES.Base;

namespace Lorvolin.PRIVATRA.ICV.SDK {
    /// <summary>
    /// 簡易検索情報
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "-rename")]
    [DataContract]
    public class SimpleCondition {

        #region サブクラス

        /// <summary>
        /// 日付時刻
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataContract]
        public class DateDt {
            #region メンバ変数
            /// <summary>
            /// 選択
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public bool check;

            /// <summary>
            /// 年
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public int year;

            /// <summary>
            /// 月
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public int month;

            /// <summary>
            /// 日
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public int day;

            /// <summary>
            /// 時
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public int hour;

            /// <summary>
            /// 分
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public int minute;

            /// <summary>
            /// 午前午後区分
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public string AmPm;
            #endregion
        }

        #endregion

        #region メンバ変数

        /// <summary>
        /// 検索種別リソースID<br>
        /// server
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string searchTypeResID;

        /// <summary>
        /// 検索履歴タグ<br>
        /// server
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string searchHistoryTag;

        /// <summary>
        /// 検索文字列<br>
        /// server
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string searchText;

        /// <summary>
        /// コンテンツ区分<br>
        /// server
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public ContentsDetailInfoW.ContentsKind contKind;

        /// <summary>
        /// 最小日時文字列<br>
        /// server
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string MinDate;

        /// <summary>
        /// 最大日時文字列<br>
        /// server
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string MaxDate;

        /// <summary>
        /// 全件チェック<br>
        /// server
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool fromAllChk = true;

        /// <summary>
        /// 開始日時情報<br>
        /// server
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public DateDt fromDt = new DateDt();

        /// <summary>
        /// 終了日時情報<br>
        /// server
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public DateDt toDt = new DateDt();
        #endregion
    }
}
