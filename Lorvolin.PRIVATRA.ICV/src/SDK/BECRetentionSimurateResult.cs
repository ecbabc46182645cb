/*
 * Carries the outcome of a retention simulation as a serializable data contract. The outer object
 * holds the settings and server-side facts for one video. The nested SimurateInfo holds the
 * per-drive detail and stays null until one is attached. Each class's constructor seeds every
 * field with a default. Each toDebugString flattens its fields into one comma-separated line, and
 * the outer one embeds the nested line in brackets or prints <null> when no detail is attached.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using Lorvolin.PRIVATRA.ICV.BES.Base;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// BES_Retention_Simulatorでの戻り値情報
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "-rename")]
    [DataContract]
    public class BECRetentionSimurateResult {
        #region メンバ変数

        /// <summary>
        /// 現在日時座表中(UTC)<br/>
        /// server
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public System.DateTime rs_NowDate;

        /// <summary>
        /// 削除対象日時<br/>
        /// 設定
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public ReallocateBaseDateType rs_DateType;

        /// <summary>
        /// 事案管理機能の再配分抑止の対象とするかを設定<br/>
        /// true:対象とする<br/>
        /// false:対象としない<br/>
        /// 設定
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool rs_CaseFileRetention;

        /// <summary>
        /// 動画が現在配置されているドライブID<br/>
        /// server
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public List<int> rs_NowSaveDriveIDList;

        /// <summary>
        /// アーカイブ中かを設定<br/>
        /// true:アーカイブ中であることを示す<br/>
        /// false:アーカイブ中でないことを示す<br/>
        /// server
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool rs_IsArchived;

        /// <summary>
        /// 自動削除の抑止を設定<br/>
        /// true:自動削除を行わない<br/>
        /// false:自動削除を行う<br/>
        /// server
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool rs_NoAutoDelete;

        /// <summary>
        /// 日時の参照先<br/>
        /// server
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public System.DateTime rs_BaseDate;

        /// <summary>
        /// 日時の参照先から数えて何日経っているか！誤差があるので要注意<br/>
        /// server
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public int rs_PastDays;

        /// <summary>
        /// 再配分抑止理由（種別）<br/>
        /// 設定
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public UndeleteReasonType rs_UndeleteReasonType;

        /// <summary>
        /// 再配分抑止理由（その他の場合の事案番号）<br/>
        /// 設定
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string rs_UndeleteReasonCFN;
        
        /// <summary>
        /// シミュレート結果詳細情報
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public SimurateInfo rs_SimInfo;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BECRetentionSimurateResult() {
            // The UTC timestamp is taken once, when the object is built, so rs_NowDate reflects
            // construction time rather than the moment the result is sent or read.
            this.rs_NowDate = System.DateTime.UtcNow;
            // RegisterDate and case-file retention on are what a fresh result reports until a
            // caller overwrites them.
            this.rs_DateType = ReallocateBaseDateType.RegisterDate;
            this.rs_CaseFileRetention = true;
            // Starts as an empty list rather than null because toDebugString enumerates it with
            // Select, which throws on null; with no drives it prints rs_NowSaveDriveIDList=[].
            // DataContractSerializer does not run this constructor, so a deserialized instance has
            // a list only if the payload carried one.
            this.rs_NowSaveDriveIDList = new List<int>();
            this.rs_IsArchived = false;
            this.rs_NoAutoDelete = false;
            // rs_BaseDate and rs_PastDays start at their types' extreme values, so a debug line
            // showing DateTime.MaxValue or -2147483648 means neither was assigned after
            // construction.
            this.rs_BaseDate = System.DateTime.MaxValue;
            this.rs_PastDays = System.Int32.MinValue;
            this.rs_UndeleteReasonType = UndeleteReasonType.None;
            // Empty string, not null; toDebugString prints <null> for both, so the debug output
            // cannot tell them apart.
            this.rs_UndeleteReasonCFN = string.Empty;
            // No simulation detail until one is attached; toDebugString checks for null before
            // calling into it.
            this.rs_SimInfo = null;
        }

        #endregion

        #region 機能

        /// <summary>
        /// デバック用文字列作成
        /// </summary>
        /// <returns>文字列</returns>
        public string toDebugString() {
            // Appends each field as name=value in declaration order, with a leading comma on every
            // segment after the first, and returns the joined line.
            StringBuilder buf = new StringBuilder();

            // Both DateTime fields use the same custom pattern down to milliseconds; the text
            // carries no offset, so a reader must already know rs_NowDate is UTC.
            buf.Append(string.Format("rs_NowDate={0}", this.rs_NowDate.ToString("yyyy/MM/dd hh:mm:ss.fff")));
            // Enum and bool fields pass through string.Format, so enums print by member name and
            // bools as True or False.
            buf.Append(string.Format(", rs_DateType={0}", this.rs_DateType));
            buf.Append(string.Format(", rs_CaseFileRetention={0}", this.rs_CaseFileRetention));
            // Each drive ID is turned into text and joined with commas inside brackets, so IDs 3
            // and 7 give rs_NowSaveDriveIDList=[3,7]. A null list throws here.
            buf.Append(string.Format(", rs_NowSaveDriveIDList=[{0}]", string.Join(",", this.rs_NowSaveDriveIDList.Select(e => e.ToString()).ToArray())));
            buf.Append(string.Format(", rs_IsArchived={0}", this.rs_IsArchived));
            buf.Append(string.Format(", rs_NoAutoDelete={0}", this.rs_NoAutoDelete));
            buf.Append(string.Format(", rs_BaseDate={0}", this.rs_BaseDate.ToString("yyyy/MM/dd hh:mm:ss.fff")));
            buf.Append(string.Format(", rs_PastDays={0}", this.rs_PastDays));
            buf.Append(string.Format(", rs_UndeleteReasonType={0}", this.rs_UndeleteReasonType));
            buf.Append(string.Format(", rs_UndeleteReasonCFN={0}",
                string.IsNullOrEmpty(this.rs_UndeleteReasonCFN) ? "<null>" : this.rs_UndeleteReasonCFN));
            // The nested object's own comma-separated line is wrapped in brackets to keep it
            // grouped, for example rs_SimInfo=[isUnlimited=False, isLoop=False, ...]; without
            // detail the segment reads rs_SimInfo=[<null>].
            buf.Append(string.Format(", rs_SimInfo=[{0}]", this.rs_SimInfo != null ? this.rs_SimInfo.toDebugString() : "<null>"));

            return buf.ToString();
        }
        #endregion

        #region 詳細情報

        /// <summary>
        /// シミュレート結果詳細情報
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataContract]
        public class SimurateInfo {
            #region メンバ変数

            /// <summary>
            /// ドライブに対して、保管期間が無期限か？<br>
            /// server
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public bool isUnlimited { get; set; }

            /// <summary>
            /// 残期間が0日以下だった場合保存期間の設定に基づいて再配分するか？true：再配分<br>
            /// server
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public bool isLoop { get; set; }

            /// <summary>
            /// ドライブに対して対象時刻から削除対象日時までの日数(0未満を0, Int.Maxで無限)<br>
            /// server
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public int restDays { get; set; }

            /// <summary>
            /// 退避ドライブ有無<br>
            /// server
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public bool isExistSaveDrive { get; set; }

            /// <summary>
            /// 退避先ドライブ保管期間が無期限か。true：無期限<br>
            /// server
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public bool isUnlimitedSvaeDrive { get; set; }

            /// <summary>
            /// 対象時刻から退避先ドライブ埋め込み時刻までの日数(0未満を0, Int.Maxで無限)<br>
            /// server
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public int restDaysSaveDrive { get; set; }

            /// <summary>
            /// 条件がひっかった事案情報<br>
            /// server
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public string CFN { get; set; }

            /// <summary>
            /// 現在配置ドライブ有無<br>
            /// server
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public bool isExistNowSaveDrive { get; set; }

            /// <summary>
            /// 現在ドライブ == 退避ドライブ<br>
            /// server
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public bool isSameSaveDrive { get; set; }

            #endregion

            #region コンストラクタ

            /// <summary>
            /// コンストラクタ
            /// </summary>
            public SimurateInfo() {
                // Every property starts at false, 0 or an empty string, so a fresh instance
                // reports finite retention, no save drive, no matched case and zero remaining days
                // until the server fills it in.
                this.isUnlimited = false;
                this.isLoop = false;
                this.restDays = 0;
                this.isExistSaveDrive = false;
                this.isUnlimitedSvaeDrive = false;
                this.restDaysSaveDrive = 0;
                this.CFN = string.Empty;
                this.isExistNowSaveDrive = false;
                this.isSameSaveDrive = false;
            }

            /// <summary>
            /// コピーコンストラクタ
            /// </summary>
            public SimurateInfo(SimurateInfo other) {
                // Copies every property one by one. All of them are value types or strings, so the
                // copy shares no mutable state with other. Passing null throws
                // NullReferenceException on the first read.
                this.isUnlimited = other.isUnlimited;
                this.isLoop = other.isLoop;
                this.restDays = other.restDays;
                this.isExistSaveDrive = other.isExistSaveDrive;
                this.isUnlimitedSvaeDrive = other.isUnlimitedSvaeDrive;
                this.restDaysSaveDrive = other.restDaysSaveDrive;
                this.CFN = other.CFN;
                this.isExistNowSaveDrive = other.isExistNowSaveDrive;
                this.isSameSaveDrive = other.isSameSaveDrive;
            }

            #endregion

            #region 処理

            /// <summary>
            /// デバック用文字列作成<br>
            /// </summary>
            /// <returns>文字列</returns>
            public string toDebugString() {
                // Uses the same name=value, comma-separated layout as the outer toDebugString,
                // which embeds this line inside brackets.
                StringBuilder buf = new StringBuilder();

                buf.Append(string.Format("isUnlimited={0}", this.isUnlimited));
                buf.Append(string.Format(", isLoop={0}", this.isLoop));
                buf.Append(string.Format(", restDays={0}", this.restDays));
                buf.Append(string.Format(", isExistSaveDrive={0}", this.isExistSaveDrive));
                buf.Append(string.Format(", isUnlimitedSvaeDrive={0}", this.isUnlimitedSvaeDrive));
                buf.Append(string.Format(", restDaysSaveDrive={0}", this.restDaysSaveDrive));
                // A null CFN and an empty CFN both print <null>.
                buf.Append(string.Format(", CFN={0}", string.IsNullOrEmpty(this.CFN) ? "<null>" : this.CFN));
                buf.Append(string.Format(", isExistNowSaveDrive={0}", this.isExistNowSaveDrive));
                buf.Append(string.Format(", isSameSaveDrive={0}", this.isSameSaveDrive));

                return buf.ToString();
            }

            #endregion
        }

        #endregion
    }
}
