/*
 * Holds bookmark-related XML data as nested structs: single bookmarks, merged bookmarks linked to
 * an ID, case file numbers, meta changes and fixed-security event records. The outer struct
 * collects them in lists and strings. XMLBookmark works out its bookmark kind from its own fields
 * on each read. The two XMLMergedBookmark constructors build a merged record, one from an
 * XMLBookmark and one from ContentsDetailInfo.ContentsBookDetail, and both start it as not
 * deleted. All of these are structs, so assigning one copies its fields, but copies of a List
 * field still point to the same list.
 */
using System.Collections.Generic;

using Lorvolin.PRIVATRA.ICV.BES.Base;

namespace Lorvolin.PRIVATRA.ICV.BES.Utility
{
    /// <summary>ブックマーク情報保存用の構造体</summary>
    public struct XMLBookmarkData
    {
        #region ブックマーク情報保存用の構造体
        /// <summary>ブックマーク設定用の構造体</summary>        
        public struct XMLBookmark
        {
            /// <summary>タイプ</summary>
            public string field4;
            /// <summary>カテゴリー</summary>
            public string field5;
            /// <summary>タイムスタンプ</summary>
            public string ts;
            /// <summary>UTCタイムスタンプ</summary>
            public string utcTs;

            /// <summary>チャンネル</summary>
            public string channel;
            /// <summary>ブックマーク番号</summary>
            public string bid;
            /// <summary>イベント種別</summary>
            public string evType;
            /// <summary>イベント詳細</summary>
            public string desc;
            /// <summary>フレーム</summary>
            public string frame;
            /// <summary>ミリ秒</summary>
            public string msec;
            /// <summary>ＭＤ５キー</summary>
            public string md5Key;

            /// <summary>ブックマークの種類</summary>
            public ContentsEventKind bookType;
            /// <summary>タイプからブックマークの種類(ブックマーク/Classify/スナップショット)を取得する</summary>
            /// <returns>ブックマークの種類を列挙で</returns>
            public ContentsBookmarkKind bookKind
            {
                // Nothing is stored; the kind is worked out again on every read from bookType and,
                // for user input, evType, so changing either field changes the result.
                get
                {
                    switch (bookType)
                    {
                        // A Snapshot event maps straight to the Snapshot kind, whatever evType
                        // holds.
                        case ContentsEventKind.Snapshot:
                            return ContentsBookmarkKind.Snapshot;
                        case ContentsEventKind.UserInput:
                            // User input with a non-empty evType counts as Classify. A null or
                            // empty evType means a plain Bookmark, so bookType = UserInput with
                            // evType = "" gives Bookmark.
                            if (!string.IsNullOrEmpty(evType))
                                return ContentsBookmarkKind.Classify;
                            else
                                return ContentsBookmarkKind.Bookmark;
                        // ContentsEventKind.Nothing, and any value outside the two cases above,
                        // gives ContentsBookmarkKind.Nothing.
                        default:
                            return ContentsBookmarkKind.Nothing;
                    }
                }
            }
        }
        /// <summary>ブックマーク(マージ)設定用の構造体</summary>
        public struct XMLMergedBookmark
        {
            /// <summary>タイプ</summary>
            public string field4;
            /// <summary>カテゴリー</summary>
            public string field5;
            /// <summary>タイムスタンプ</summary>
            public string ts;
            /// <summary>UTCタイムスタンプ</summary>
            public string utcTs;
            /// <summary>イベント種別</summary>
            public string evType;
            /// <summary>イベント詳細</summary>
            public string desc;
            /// <summary>フレーム</summary>
            public string frame;
            /// <summary>ＭＤ５キー</summary>
            public string md5Key;

            /// <summary>ブックマークの種類</summary>
            public ContentsEventKind bookType;

            /// <summary>デバイスID</summary>
            public int entityID;
            /// <summary>リンク先IDがtureの場合、entityIDがデバイスID、falseの場合、ケースファイル履歴ID</summary>
            public bool linkPosition;
            /// <summary>SEQ</summary>
            public int seq;
            /// <summary>削除対象フラグ</summary>
            public bool deleted;
            /// <summary>コンストラクタ</summary>
            /// <param name="org">ブックマークデータの構造体</param>
            /// <param name="position">デバイスIDか、ケースファイル履歴IDかを指定する</param>
            /// <param name="id">IDを設定する</param>
            /// <param name="sq">SEQを設定する</param>
            public XMLMergedBookmark(XMLBookmark org, bool position, int id, int sq)
            {
                // Only the fields that both structs share are copied; the source's channel, bid
                // and msec have no place in the merged record and are dropped.
                this.field4 = org.field4;
                this.field5 = org.field5;
                this.ts = org.ts;
                this.utcTs = org.utcTs;
                this.evType = org.evType;
                this.desc = org.desc;
                this.frame = org.frame;
                this.md5Key = org.md5Key;

                this.bookType = org.bookType;

                // The position flag sets how id is read: true makes entityID a device ID, false
                // makes it a case-file history ID.
                linkPosition = position;
                entityID = id;
                // Here the sequence number comes from the sq argument. The other constructor takes
                // it from the source record instead.
                seq = sq;
                // Every field, including deleted, is set so the struct starts fully assigned. A
                // new merged bookmark is never marked for deletion.
                deleted = false;
            }

            /// <summary>ブックマークデータの構造体から</summary>
            /// <param name="org">ブックマークデータの構造体</param>
            /// <param name="position">デバイスIDか、ケースファイル履歴IDかを指定する</param>
            /// <param name="id">IDを設定する</param>
            /// <param name="isUtc">タイムスタンプをUTCタイムスタンプにも設定するか</param>
            public XMLMergedBookmark(ContentsDetailInfo.ContentsBookDetail org, bool position, int id, bool isUtc)
            {
                this.field4 = org.field4;
                this.field5 = org.field5;
                // ts is the text from timeStamp.ToString(), so its format follows that value's
                // type rather than the string kept in XMLBookmark.ts.
                this.ts = org.timeStamp.ToString();
                
                // With isUtc true, utcTs gets the same string as ts; with false it stays null, so
                // callers must allow a null UTC timestamp.
                this.utcTs = isUtc ? this.ts : null;

                this.evType = org.eventType;
                this.desc = org.eventDesc;
                // A null frame stays null instead of becoming an empty string; otherwise its
                // string form is stored.
                this.frame = org.frame == null ? null : org.frame.ToString();
                this.md5Key = org.md5Key;

                // eventKind maps to bookType, so bookKind-style checks on the merged data use the
                // detail's event kind.
                this.bookType = org.eventKind;

                linkPosition = position;
                entityID = id;
                // seq is copied from the source detail, unlike the XMLBookmark constructor, which
                // takes it as an argument.
                seq = org.seq;
                deleted = false;
            }
        }

        /// <summary>ケースファイル情報設定用の構造体</summary>
        public struct XMLCaseFile
        {
            /// <summary>
            /// Each case file entry holds only its number as a string.
            /// </summary>
            public string caseFileNum;
        }

        /// <summary>ブックマークその他設定用の構造体</summary>
        public struct XMLMetaChanges
        {
            /// <summary>Officer更新情報</summary>
            public List<ContentsAddInfo.ContentsOfcrSet> officer;
            /// <summary>フィールド情報1</summary>
            public string field1;
            /// <summary>フィールド情報2</summary>
            public string field2;
            /// <summary>フィールド情報3</summary>
            public string field3;
            /// <summary>フィールド情報4</summary>
            public string field4;
            /// <summary>フィールド情報5</summary>
            public string field5;
            /// <summary>File名</summary>
            public string fileName;
            /// <summary>Mp4での記録開始時間</summary>
            public string recordStart;
            /// <summary>ハッシュキー</summary>
            public string hashKey;
        }
        /// <summary>フィックスドセキュリティイベント情報設定用の構造体</summary>
        public struct XMLFixedSecurityEventInfo
        {
            /// <summary>ファイル名</summary>
            public string fileName;
            /// <summary>記録開始時刻</summary>
            public string recST;
            /// <summary>記録終了時刻</summary>
            public string recET;
            /// <summary>記録時間</summary>
            public string recDR;
            /// <summary>HASHキー</summary>
            public string hashKey;
        }
        #endregion ブックマーク情報保存用の構造体

        /// <summary>xml:ブックマーク情報</summary>
        public List<XMLBookmark> bookmark;
        /// <summary>xml:ケースファイル情報</summary>
        public List<XMLCaseFile> caseFile;
        /// <summary>xml:マージブックマーク情報</summary>
        public List<XMLMergedBookmark> mergedBookmark;

        /// <summary>xml:ブック関連情報</summary>
        public string metaChanges;

        /// <summary>xml:ForceClassify注釈</summary>
        public string forceClassifyNote;

        /// <summary>xml:ブックマーク関連情報</summary>
        public XMLMetaChanges xmlMetaChanges;
        /// <summary>xml:フィックスドセキュリティイベント情報</summary>
        public List<XMLFixedSecurityEventInfo> xmlXMLFixedSecurityEventInfo;
    }
}
