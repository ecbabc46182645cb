/*
 * Extends BWCInfo with data-contract members that hold one BWC's front-end state. These are BES IP
 * ranges as parallel start/end arrays, upload progress and time strings, a registration result, an
 * error-detail code, mount and upload-request flags and a scan miss counter. The nested enums fix
 * the code numbers: registration failures are negative and NORMAL is zero. The two setters write
 * the base Status and StatusDetail together with StatusDetailFE in one call, and toDebugString
 * layers these members onto the base debug text.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    //MANTIS:6035 2014-10-20 MOD Start
    /// <summary>
    /// BWC情報
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]   //BladeWorks - BradWorks対応
    [DataContract]
    public class BWCInfo4FE : BWCInfo
    {
        /// <summary>
        /// エラー事由(FE用)
        /// </summary>
        public enum BWCStatusDetailFE
        { // FE用
            /// <summary>BES未登録</summary>
            NOT_REGISTED_IN_BES=0,//FE用
            /// <summary>マウント失敗(挿抜あり)</summary>
            MOUNT_ERROR = 1,
            /// <summary>認証失敗()</summary>
            AUTH_ERROR =2,
            /// <summary>設定読み込み失敗</summary>
            FAILED_READ_CONFIG=3,
            /// <summary>機器アクセスエラー</summary>
            DEVICE_ACCESS_ERROR=4,
            /// <summary>通信エラー</summary>
            NETWORK_ERROR = 5,	// K2対応 通信エラー独自実装
            /// <summary>整合性アクセスエラー</summary>
            INTEGRITY_CHECK_ERROR = 6,
            //MANTIS:4432 通信一時停止でのアップロード禁止時にBWCアップロードを行うとエラーとなる　START
            /// <summary>通信一時停止での禁止エラー</summary>
            EXCLUDE_NETWORK = 7,
            //MANTIS:4432 通信一時停止でのアップロード禁止時にBWCアップロードを行うとエラーとなる　END
        }

        /// <summary>
        /// 登録状態(FE用)
        /// </summary>
        public enum RegistStatus
        {
            /// <summary>正常</summary>
            NORMAL = 0,
            /// <summary>通信失敗(登録)</summary>
			NETWORKERROR = -1,
			/// <summary>整合性違反による登録失敗(登録)</summary>
            INTEGRITYERROR = -2,
            /// <summary>機器アクセスエラー(登録)</summary>
            DEVICEACCESSERROR = -3,
            /// <summary>BES未登録(登録)</summary>
            NOTREGISTEDINBES=-4,
            /// <summary>その他エラー(登録)</summary>
            ERROR = -5
        }
        /// <summary>
        /// BESサーバIP範囲(開始)
        /// </summary>
        [DataMember]
        public String[] BESIPStarts { get; set; }
        /// <summary>
        /// BESサーバIP範囲(終了)
        /// </summary>
        [DataMember]
        public String[] BESIPEnds { get; set; }
        /// <summary>
        /// ビデオ進捗(アップロード用)
        /// </summary>
        [DataMember]
        public int ImportProgress { get; set; }
        /// <summary>
        /// ビデオ経過時間(アップロード用)
        /// </summary>
        [DataMember]
        public String ElapsedTime { get; set; }
        /// <summary>
        /// ビデオ残り時間(アップロード用)
        /// </summary>
        [DataMember]
        public String RemainTime { get; set; }
        /// <summary>
        /// 登録状態
        /// </summary>
        [DataMember]
        public RegistStatus Regist { get; set; }
        /// <summary>
        /// 取込済み再生リスト個数(BWCから通知)
        /// </summary>
        [DataMember]
        public String ProcessedEventNum { get; set; }
        /// <summary>
        /// 取込済み再生リスト個数(BWCから通知)
        /// </summary>
        [DataMember]
        public String TotalEventNum { get; set; }
        /// <summary>
        /// エラー事由(FE用)
        /// </summary>
        [DataMember]
        public BWCStatusDetailFE StatusDetailFE { get; set; }
        /// <summary>
        /// ドライブレター取得成否
        /// </summary>
        [DataMember]
        public bool IsMountCompleted { get; set; }
        /// <summary>
        /// FEからのアップロード要求有無
        /// </summary>
        [DataMember]
        public bool IsRequestUploadFromFE { get; set; }
        /// <summary> スキャン失敗回数</summary>
        [DataMember]
        public int ScanNoHitCount { get; set; }

        /// <summary>
        /// The result is exactly what BWCInfo.Clone returns, so that method decides whether the
        /// members declared here reach the copy.
        /// </summary>
        public override object Clone()
        {
            return base.Clone();
        }

        
        public override string toDebugString()
        {
            StringBuilder sb = new StringBuilder();
            // Base text comes first, and the literal " [4FE] " marker separates it from this
            // class's members so a reader can see where the derived part starts.
            sb.Append(base.toDebugString());
            sb.Append(" [4FE] ");
            // A null array is swapped for an empty one because string.Join throws on null. Null
            // and empty both print as BESIPStarts=[], and {"a","b"} prints as BESIPStarts=[a,b]
            // with no spaces.
            sb.Append(string.Format("BESIPStarts=[{0}]", string.Join(",", BESIPStarts ?? new String[0])));
            sb.Append(string.Format(", BESIPEnds=[{0}]", string.Join(",", BESIPEnds ?? new String[0])));
            sb.Append(string.Format(", ImportProgress={0}", ImportProgress));
            // A null string formats as empty text, so an unset ElapsedTime shows as "ElapsedTime="
            // with nothing after it.
            sb.Append(string.Format(", ElapsedTime={0}", ElapsedTime));
            sb.Append(string.Format(", RemainTime={0}", RemainTime));
            // Enum values print by member name, e.g. Regist=NETWORKERROR for -1. A number with no
            // matching member prints as the number.
            sb.Append(string.Format(", Regist={0}", Regist));
            sb.Append(string.Format(", ProcessedEventNum={0}", ProcessedEventNum));
            sb.Append(string.Format(", TotalEventNum={0}", TotalEventNum));
            sb.Append(string.Format(", StatusDetailFE={0}", StatusDetailFE));
            sb.Append(string.Format(", IsMountCompleted={0}", IsMountCompleted));
            return sb.ToString();
        }


        /// <summary>
        /// BWC状態設定(4FE用)
        /// </summary>
        /// <param name="bwcStatus"></param>
        /// <param name="bwcStatusDetail"></param>
        /// <param name="bwcStatusDetailFE"></param>
        public void SetBWCStatus(BWCStatus bwcStatus, BWCStatusDetail bwcStatusDetail, BWCStatusDetailFE bwcStatusDetailFE)
        {
            // No check is made that the base status and the two detail codes agree. All three are
            // taken as given and overwrite the previous values.
            this.Status = bwcStatus;
            this.StatusDetail = bwcStatusDetail;
            this.StatusDetailFE = bwcStatusDetailFE;
        }

        /// <summary>
        /// BWC状態設定（ERRORへ変更時用）(4FE用)
        /// </summary>
        /// <param name="bwcStatusDetail"></param>
        /// <param name="bwcStatusDetailFE"></param>
        public void SetBWCStatusERROR(BWCStatusDetail bwcStatusDetail, BWCStatusDetailFE bwcStatusDetailFE)
        {
            // Works like SetBWCStatus but fixes Status to BWCStatus.ERROR, so an error transition
            // only needs the two detail codes, e.g. StatusDetailFE = NETWORK_ERROR (5).
            this.Status = BWCStatus.ERROR;
            this.StatusDetail = bwcStatusDetail;
            this.StatusDetailFE = bwcStatusDetailFE;
        }
    }
    //MANTIS:6035 2014-10-20 MOD End
}
