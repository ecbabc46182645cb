/*
 * Carries the result of a content search: whether the limit was exceeded, the hit count, one
 * ContentsInfo per content and an optional list of content IDs. ContentsInfo mostly holds plain
 * fields. Many are marked OptionalField with a VersionAdded, so serialized data written before a
 * field existed can still be read, with that field left at its default. Its computed members work
 * from those fields: IsSplitFile from the two link IDs, MP4FileCount from kind and mainFile, and
 * both display counts through one shared check on kind and recVersion. SortNoComparer orders
 * contents that share a linkID by linkSortNo.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using Lorvolin.PRIVATRA.ICV.BES.Utility;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// -------------------------------------------------------
    /// <summary>
    /// コンテンツ検索結果クラス
    /// </summary>
    /// -------------------------------------------------------
    [Serializable()]
    [Obfuscation(Exclude = false, Feature = "-rename")]
    public class ContentsSearchResult
    {
        /// <summary>最大取得件数を超えているかの有無</summary>
        public	bool					limitOver;					// true:上限超え
        /// <summary>該当件数</summary>
        public	int						hitCount;					// 検索該当数
        /// <summary>コンテンツ情報</summary>
        public	List<ContentsInfo>		contInfo = new List<ContentsInfo>();

        //-------------------------------------------------
        // 変更点
        // No.11202対応 20130121 Add
        // コンテンツ数チェック用にコンテンツIDだけではあるが、リストを返す項目を追加
        /// <summary>コンテンツ数チェック用にコンテンツIDだけではあるが、リストを返す項目を追加</summary>
        [OptionalField(VersionAdded = 2)]
        public List<int> contentsIDList;
    }

    /// --------------------------------------------
    /// <summary>
    /// コンテンツ検索結果クラス（コンテンツ情報）
    /// </summary>
    /// --------------------------------------------
    [Serializable()]
    [Obfuscation(Exclude = false, Feature = "-rename")]
    public class ContentsInfo
    {
        // 情報
        /// <summary>システムID</summary>
        public Int16			    sysID;
        /// <summary>情報ID</summary>
        public Int32			    entityID;
        /// <summary>コンテンツ種別</summary>
        public ContentsKind		kind;
        /// <summary>先頭映像・音声 撮影開始日時</summary>
        public DateTime?			recordPreST;
        /// <summary>撮影開始日時</summary>
        public DateTime?			recordST;
        /// <summary>撮影終了日時</summary>
        public DateTime?			recordED;
        /// <summary>撮影時タイムゾーン</summary>
        public String			    timeZone;
        /// <summary>撮影時タイムゾーン２</summary>
        public String			    timeZone2;
        /// <summary>撮影時タイムゾーンGMT形式</summary>//BOPで参照する判断する項目
        public String			    timeZoneGmt;    
        /// <summary>担当者1</summary>
        public String			    officer1;
        /// <summary>担当者2</summary>
        public String			    officer2;
        /// <summary>表示フィールド1</summary>
        public String			    field1;
        /// <summary>表示フィールド2</summary>
        public String			    field2;
        /// <summary>表示フィールド3</summary>
        public String			    field3;
        /// <summary>表示フィールド4</summary>
        public String			    field4;
        /// <summary>表示フィールド5</summary>
        public String			    field5;
        /// <summary>登録残ドライブパス</summary>
        public String			    Path;
        /// <summary>本体のファイル名</summary>
        public String			    mainFile;
        /// <summary>映像カメラ本体ファイル有無</summary>
        public bool				    mainVideo;						//true：映像カメラ情報ファイル有り
        /// <summary>映像カメラサブファイル有無</summary>
        public bool				    subVideo;						//true：映像カメラ情報サブファイル有り
        /// <summary>リンク先コンテンツID</summary>
        public Int32?			    preEntityID;
        /// <summary>リンク元コンテンツID</summary>
        public Int32?			    nextEntityID;
        /// <summary>記録解像度</summary>
        [OptionalField(VersionAdded = 3)]
        public int recordDR;
        /// <summary>記録レート</summary>
        public String			    recordRate;
        /// <summary>デュアル記録録画インターバル</summary>
        public bool 			    recordInterval;
        //-------------------------------------------------

        /// <summary>重複フラグ</summary>
        [OptionalField(VersionAdded = 4)]
        public bool isDuplicated;

        /// <summary>複数コンテンツ連携ID（証拠品化判定用）</summary>
        [OptionalField(VersionAdded = 5)]
        public int? linkID;

        /// <summary>複数コンテンツ連携の順序</summary>
        [OptionalField(VersionAdded = 5)]
        public int? linkSortNo;

        #region 複数コンテンツ映像カメラ分割量拡張対応に付き再生時間追加  20130510 Add Start

        ///<summary>総記録時間１(単位：秒)  複数コンテンツでの分割がない場合の情報</summary>
        [OptionalField(VersionAdded = 6)]
        public double totalDurationSec1;

        ///<summary>総記録時間２(単位：秒)  複数コンテンツでの分割が4GBに起因する場合の分割後情報</summary>
        [OptionalField(VersionAdded = 6)]
        public double totalDurationSec2;

        ///<summary>総記録時間３(単位：秒)  複数コンテンツでの分割が予約による記録終了の場合の分割後情報</summary>
        [OptionalField(VersionAdded = 6)]
        public double totalDurationSec3;

        ///<summary>総記録時間４(単位：秒)  複数コンテンツでの分割が予約開始時刻起因の場合の分割後情報</summary>
        [OptionalField(VersionAdded = 6)]
        public double totalDurationSec4;

        ///<summary>総記録時間５(単位：秒)  複数コンテンツでの分割がPC W/Lによる記録終了の場合の分割後情報</summary>
        [OptionalField(VersionAdded = 6)]
        public double totalDurationSec5;
        #endregion

        #region 複数メタファイル分割対策の為以下の項目追加  20130510 Add Start

        /// <summary>アップロードメタ情報有効日時</summary>
        [OptionalField(VersionAdded = 7)]
        public DateTime uploadStartTime;

        /// <summary>AV以外のVerify結果状態</summary>
        [OptionalField(VersionAdded = 8)]
        public VerifyNonAV verifyNonAV;

        /// <summary>
        /// 転送プロトコルタイプ
        /// </summary>
        [OptionalField(VersionAdded = 9)]
        public int? protocol;

        /// <summary>
        /// 完了後のファイルの削除タイプ
        /// </summary>
        public int? deletetype;

        /// <summary>
        /// E-mailアドレス
        /// </summary>
        public String mailaddress;

        /// <summary>
        /// 保全状態
        /// </summary>
        public int? dataArchiveStatus;

        /// <summary>
        /// 保全対象DriveId
        /// </summary>
        public int? toArchiveDriveID;

        /// <summary>
        /// 作成バージョン
        /// </summary>
        [OptionalField(VersionAdded = 10)]
        public String recVersion;

        /// <summary>
        /// 公表件数
        /// </summary>
        [OptionalField(VersionAdded = 11)]
        public int redactCnt;

        /// <summary>
        /// 再生用クリップ件数
        /// </summary>
        [OptionalField(VersionAdded = 11)]
        public int publishCnt;

        #endregion

        /// <summary>コンテンツ状態</summary>
        [OptionalField(VersionAdded = 12)]
        public int? contStatus;

        /// <summary>
        /// 分納コンテンツであるか
        /// </summary>
        public bool IsSplitFile
        {
            // True when preEntityID or nextEntityID has a value; a content with neither set is not
            // split.
            get
            {
                // Either side is enough: a content with only preEntityID, only nextEntityID, or
                // both returns true.
                if (this.preEntityID.HasValue || this.nextEntityID.HasValue)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// mp4コンテンツなら、含まれるetsuファイル数を返します。mp4コンテンツでない場合、0を返します。(20130601 ManageStation受入対応 Add)
        /// </summary>
        public int MP4FileCount 
        { 
            get 
            {
                // FMT is used only for its length, 18 characters, the shortest mainFile that can
                // hold a bracketed count. Its '(' sits at index 15, matching FIRST_BRACKET_INDEX.
                const string FMT = "###_yyyyMMdd_nn(1)";
                // Only WCAMContents items get a count; every other kind falls through to 0.
                if (ContentsKind.WCAMContents == this.kind)
                {
                    const int FIRST_BRACKET_INDEX = 15;
                    // The length check guarantees that index 15 exists and leaves at least one
                    // character between the brackets. The name must have '(' at index 15 and end
                    // in ')'. Example: "AAA_12345678_01(3)" has length 18 and passes.
                    if (null != this.mainFile &&
                        FMT.Length <= this.mainFile.Length && 
                        '(' == this.mainFile[FIRST_BRACKET_INDEX] && 
                        ')' == this.mainFile[this.mainFile.Length - 1])
                    {
                        int i;
                        // Parses the text between the brackets, starting at 16 with length
                        // mainFile.Length - 17. For "AAA_12345678_01(3)" that is Substring(16, 1)
                        // = "3", which returns 3. A name of length 19 ending in "(12)" gives
                        // Substring(16, 2) = "12".
                        if (int.TryParse(
                            this.mainFile.Substring(
                            FIRST_BRACKET_INDEX + 1, this.mainFile.Length - FIRST_BRACKET_INDEX - 2), out i))
                        {
                            return i;
                        }
                    }
                    // Reached for a WCAMContents item whose mainFile is null, too short, lacks the
                    // brackets in place, or holds non-numeric text between them such as "(x)".
                    // Such a content counts as one file.
                    return 1;    
                }

                // The result for every kind other than WCAMContents.
                return 0; 
            } 
        }

        /// --------------------------------------------
        /// <summary>
        /// 公表件数 表示判定処理
        /// </summary>
        /// <returns></returns>
        /// --------------------------------------------
        public int? DisplayRedactCount()
        {
            // Shares its gate with DisplayPublishCount; only the value passed in differs.
            return this.getRedactPublishValue(this.redactCnt);
        }

        /// --------------------------------------------
        /// <summary>
        /// 再生用クリップ件数
        /// </summary>
        /// <returns></returns>
        /// --------------------------------------------
        public int? DisplayPublishCount()
        {
            // Returns publishCnt under the same kind and version gate as the redact count.
            return this.getRedactPublishValue(this.publishCnt);
        }

        /// --------------------------------------------
        /// <summary>
        /// 表示判定処理(共通)
        /// </summary>
        /// <param name="value">表示対象であれば返す値 表示対象でなければnullを返す</param>
        /// <returns></returns>
        /// --------------------------------------------
        private int? getRedactPublishValue(int value)
        {
            // Stays null for every kind except AVContents. Non-AV kinds therefore always pass the
            // version check below, and only the kind list decides their result.
            string verStr = null;
            // Av3であることを確認
            if (ContentsKind.AVContents == this.kind)
            {
                // recVersion may be null. A non-null value goes through long.Parse below, so text
                // that is not an integer throws FormatException and a number outside long's range
                // throws OverflowException.
                verStr = this.recVersion;
            }

            // 対象のレコーダのバージョンかを判定
            bool boConfigExist = false;

            // nullは前の仕様で取得していた情報なのでBwc3以前のものとする
            if (null == verStr || 100 == long.Parse(verStr))
            {
                // Set for AV items with no recVersion or a version that parses to exactly 100 (so
                // "0100" also matches), and for all non-AV kinds.
                boConfigExist = true;
            }

            // Av3でなく(Av3でかつ、bwcbasse.iniのバージョンであり、Av3公表・再生クリップ回数がEntityになければ)なに、Av3でmk3,bwc2でなければ-1もしくはnull
            if ((ContentsKind.AVContents == this.kind && !boConfigExist) ||
                ContentsKind.Mk3Contents == this.kind ||
                ContentsKind.Bwc2Contents == this.kind ||
                ContentsKind.Mk4Contents == this.kind ||
                ContentsKind.Bwc4Contents == this.kind)
            {
                // Examples: an AV item with recVersion "200" returns value, while one with "100"
                // or null gets null. Mk3, Bwc2, Mk4 and Bwc4 items return value whatever
                // recVersion holds.
                return value;
            }

            // Covers AV items with version 100 or none, and every kind not listed, such as
            // WCAMContents.
            return null;
        }

        /// <summary>分類タグリスト</summary>
        public List<String> classifyTag = new List<String>();
        /// <summary>事件ファイルにひもづけられた通常情報の番号リスト</summary>
        [OptionalField(VersionAdded = 5)]
        public List<String> caseFile = new List<String>();

        /// -------------------------------------------------------------
        /// <summary>
        /// 複数コンテンツ間でのソートという１クラス１メソッドというレアケース
        /// </summary>
        /// -------------------------------------------------------------
        public class SortNoComparer : IComparer<ContentsInfo>
        {
            /// <summary>クラスContentsInfoのCompareのデフォルト実装</summary>
            /// <param name="x">比較したいクラスContentsInfo</param>
            /// <param name="y">比較対象のクラスContentsInfo</param>
            /// <returns>比較結果</returns>
            public int Compare(ContentsInfo x, ContentsInfo y)
            {
                // Only items that share a linkID and both carry a linkSortNo get an order. All
                // other pairs compare as equal, so this comparer gives no order across different
                // links or for unlinked items.
                if (x.linkID.HasValue
                    && y.linkID.HasValue
                    && x.linkSortNo.HasValue
                    && y.linkSortNo.HasValue
                    && x.linkID.GetValueOrDefault() == y.linkID.GetValueOrDefault())
                {
                    // Example: both items have linkID 7, with sort numbers 2 and 5. The result is
                    // -3, so x sorts first; equal sort numbers give 0.
                    return x.linkSortNo.Value - y.linkSortNo.Value;
                }
                // With a result of 0, List.Sort, which is not stable, may leave such items in any
                // relative order.
                return 0;
            }
        }
    }
}
