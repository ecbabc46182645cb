/*
 * Defines a serializable change set for one contents entity. A root object holds a request block
 * plus single items and lists, each describing changes to one kind of related record, such as
 * files, bookmarks, events, drives, streams or MP4 processing requests. Most nested change types
 * split into a Req part and an Opt part. The Req part names the target row and carries a delete
 * flag. The Opt part has nullable or reference-typed fields so that any value can be left unset.
 * Fields marked OptionalField still deserialize from streams written before they existed, and
 * those fields keep their default values.
 */
using System;
using System.Collections.Generic;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// Every nested type here only holds data in public fields and has no behavior, so any checking
    /// of values, or meaning given to unset ones, happens in the code that reads the change set.
    /// </summary>
    [Serializable]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class ContentsChangeInfo
    {
        /// <summary>
        /// One entry of the root file list. Its option part is held in the member named optIndo, so
        /// any code that reaches it by name must use that spelling.
        /// </summary>
        [Serializable]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class ContentsFileChangeInfo
        {
            [Serializable]
            [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
            public class ContentsFileChangeInfoReq
            {
                #region メンバー

                /// <summary>
                /// Plain int, so a key that was never assigned reads as 0 and cannot be told apart
                /// from a real key of 0.
                /// </summary>
                public int no;

                /// <summary>
                /// Added in serialization version 2. A stream written before that has no entry for
                /// it, so the field stays false and an old request never asks for deletion.
                /// </summary>
                [System.Runtime.Serialization.OptionalField(VersionAdded = 2)]
                public bool delete;

                #endregion
            }

            /// <summary>
            /// Every field is nullable or a reference type, so each can stay null when no value is
            /// supplied. For example, a null compSize is distinct from a size of 0.
            /// </summary>
            [Serializable]
            [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
            public class ContentsFileChangeInfoOpt
            {
                #region メンバー

                public string key;
                public string fileName;
                public ContentsFileStatus? status;
                public ContentsFileKind? kind;
                /// <summary>
                /// regStart and regEnd are independent nullables: nothing here requires both to be
                /// set or regStart to come before regEnd.
                /// </summary>
                public DateTime? regStart;
                public DateTime? regEnd;
                public AddtoLibSource? regSource;
                public long? compSize;

                #endregion
            }

            /// <summary>
            /// The initializer runs when the entry is built with new, so reqInfo is non-null on
            /// such an instance. When the object is rebuilt by a runtime formatter that skips
            /// constructors, the value comes from the stream instead.
            /// </summary>
            public ContentsFileChangeInfoReq reqInfo = new ContentsFileChangeInfoReq();
            /// <summary>
            /// Created together with reqInfo, so a new entry always has both parts ready to fill.
            /// </summary>
            public ContentsFileChangeInfoOpt optIndo = new ContentsFileChangeInfoOpt();
        }
        /// <summary>
        /// eventKind, eventType and bookmarkKind appear in both the request and the option part of
        /// a bookmark entry. Setting one copy leaves the other unchanged, so a caller has to fill
        /// the copy the reader expects.
        /// </summary>
        [Serializable]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class ContentsBookmarkChangeInfo
        {
            [Serializable]
            [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
            public class ContentsBookmarkChangeInfoReq
            {
                #region メンバー

                /// <summary>
                /// Sequence number of the bookmark row. As an int it defaults to 0 when unassigned.
                /// </summary>
                public int seq;
                public bool delete;
                public ContentsEventKind? eventKind;
                public string eventType;
                public ContentsBookmarkKind? bookmarkKind;

                #endregion
            }
            [Serializable]
            [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
            public class ContentsBookmarkChangeInfoOpt
            {
                #region メンバー
                public string field4;
                public string field5;
                /// <summary>
                /// Nullable int, so a frame of 0 is a real value and null means none was given.
                /// </summary>
                public int? frame;
                public string md5Key;
                public DateTime? timeStamp;
                public ContentsEventKind? eventKind;
                public string eventType;
                public string eventDesc;
                public ContentsBookmarkKind? bookmarkKind;

                #endregion
            }

            public ContentsBookmarkChangeInfoReq reqInfo = new ContentsBookmarkChangeInfoReq();
            public ContentsBookmarkChangeInfoOpt optInfo = new ContentsBookmarkChangeInfoOpt();
        }
        /// <summary>
        /// Unlike most siblings, this type has only an option part, with no key and no delete flag.
        /// The entity it changes is named by entityID in the root reqInfo, and the root holds it as
        /// a single object rather than a list.
        /// </summary>
        [Serializable]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class ContentsEntityChangeInfo
        {
            [Serializable]
            [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
            public class ContentsEntityChangeInfoOPt
            {
                #region メンバー

                // entityの更新
                public ContentsKind? kind;
                public ContentsStatus? status;
                public DateTime? addtoLibTime;
                public AddtoLibSource? source;

                public string recVersion;
                public string metaVersion;

                public string firmwareVersion;
                public string tvSystem;
                public string title;
                public string note;

                public string key1;
                public string key2;
                public string key3;

                /// <summary>
                /// Nullable bool, so null, true and false are three separate states, and leaving it
                /// null is not the same as setting false.
                /// </summary>
                public bool? noAutoDelete;

                /// <summary>
                /// preEContentsID and nextEContentsID are nullable, so an unset neighbour is null
                /// rather than 0.
                /// </summary>
                public int? preEContentsID;
                public int? nextEContentsID;
                #endregion
            }

            /// <summary>
            /// The only part this type has, created on construction with new.
            /// </summary>
            public ContentsEntityChangeInfoOPt optInfo = new ContentsEntityChangeInfoOPt();

        }
        /// <summary>
        /// Officer entries are keyed by no. The name parts and oid are plain strings, so null and
        /// an empty string are different values to any code that compares them.
        /// </summary>
        [Serializable]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class ContentsOfficerChangeInfo
        {
            [Serializable]
            [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
            public class ContentsOfficerChangeInfoReq
            {
                #region メンバー

                public int no;
                public bool delete;
                #endregion
            }
            [Serializable]
            [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
            public class ContentsOfficerChangeInfoOpt
            {
                #region メンバー

                public string first;
                public string middle;
                public string last;
                public string oid;

                #endregion
            }
            public ContentsOfficerChangeInfoReq reqInfo = new ContentsOfficerChangeInfoReq();
            public ContentsOfficerChangeInfoOpt optInfo = new ContentsOfficerChangeInfoOpt();
        }
        [Serializable]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class ContentsEventChangeInfo
        {
            [Serializable]
            [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
            public class ContentsEventChangeInfoReq
            {
                #region メンバー
                /// <summary>
                /// Event rows are keyed by seq. Like the other int keys, it reads as 0 when left
                /// unassigned.
                /// </summary>
                public int seq;
                public bool delete;
                #endregion
            }
            [Serializable]
            [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
            public class ContentsEventChangeInfoOpt
            {
                #region メンバー
                public DateTime? timeStamp;
                public string gpioStatus;
                /// <summary>
                /// Speeds are nullable decimals rather than doubles, so they keep exact decimal
                /// digits, and null marks a speed that was not supplied.
                /// </summary>
                public decimal? radTargetSpd;
                public decimal? radOwnSpd;
                public decimal? gpsOwnSpd;
                public string gpsLatitude;
                public string gpsLongitude;
                /// <summary>
                /// Declared as a single char here, while the file-info option declares vCH as a
                /// string, so copying between the two needs a conversion.
                /// </summary>
                public char? vCH;
                public DateTime? timeSync;

                /// <summary>
                /// 速度 km/h
                /// </summary>
                public decimal? speedMtr;
                #endregion
            }

            public ContentsEventChangeInfoReq reqInfo = new ContentsEventChangeInfoReq();
            public ContentsEventChangeInfoOpt optInfo = new ContentsEventChangeInfoOpt();
        }
        /// <summary>
        /// The root holds this as a single item rather than a list, so each change set carries at
        /// most one file-info change. Its request part has no key at all.
        /// </summary>
        [Serializable]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class ContentsFileInfoChangeInfo
        {
            [Serializable]
            [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
            public class ContentsFileInfoChangeInfoReq
            {
                #region メンバー
                public bool delete;
                #endregion
            }
            [Serializable]
            [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
            public class ContentsFileInfoChangeInfoOpt
            {
                #region メンバー
                public string fileName;

                public string timeZone;
                public string timeZone2;
                public string timeZoneGmt;
                public string recEvent;
                public string stopEvent;
                /// <summary>
                /// preStart, recStart and recEnd are independent nullables; no ordering between
                /// them is enforced here.
                /// </summary>
                public DateTime? preStart;
                public DateTime? recStart;
                public DateTime? recEnd;
                /// <summary>
                /// Nullable int, so a recording time of 0 is a real value and null means none was
                /// given.
                /// </summary>
                public int? recTime;
                public bool? interval;
                public bool? loop;
                public string shiftStart;
                public string shiftEnd;
                public string field1;
                public string field2;
                public string field3;
                public string field4;
                public string field5;
                /// <summary>
                /// The four slots are kept as separate card and serial string pairs, numbered 1 to
                /// 4, rather than as a collection. Adding a slot means adding fields.
                /// </summary>
                public string slot1Card;
                public string slot1Serial;
                public string slot2Card;
                public string slot2Serial;
                public string slot3Card;
                public string slot3Serial;
                public string slot4Card;
                public string slot4Serial;
                public decimal? radTargetSpd;
                public decimal? radOwnSpd;
                public string radUnit;
                public string radSelect;
                public string gs;
                public string vCH;
                public string linkSource;
                public string prevFileName;
                public string nextFileName;

                #endregion
            }
            public ContentsFileInfoChangeInfoReq reqInfo = new ContentsFileInfoChangeInfoReq();
            public ContentsFileInfoChangeInfoOpt optInfo = new ContentsFileInfoChangeInfoOpt();
        }
        /// <summary>
        /// GPIO entries are keyed by portNo. portSW and portOsd are nullable bools, so an unset
        /// switch is null rather than false.
        /// </summary>
        [Serializable]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class ContentsGPIOChangeInfo
        {
            [Serializable]
            [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
            public class ContentsGPIOChangeInfoReq
            {
                #region メンバー
                public int portNo;
                public bool delete;
                #endregion
            }
            [Serializable]
            [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
            public class ContentsGPIOChangeInfoOpt
            {
                #region メンバー
                public bool? portSW;
                public string asnEV;
                public string name;
                public bool? portOsd;
                #endregion
            }

            public ContentsGPIOChangeInfoReq reqInfo = new ContentsGPIOChangeInfoReq();
            public ContentsGPIOChangeInfoOpt optInfo = new ContentsGPIOChangeInfoOpt();
        }
        /// <summary>
        /// This type has no option part. An entry holds nothing beyond a case file ID and whether
        /// to delete it.
        /// </summary>
        [Serializable]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class ContentsCaseFileChangeInfo
        {
            [Serializable]
            [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
            public class ContentsCaseFileChangeInfoReq
            {
                #region メンバー
                /// <summary>
                /// Plain int key, 0 when unassigned.
                /// </summary>
                public int caseFileID;
                public bool delete;
                #endregion
            }

            public ContentsCaseFileChangeInfoReq reqInfo = new ContentsCaseFileChangeInfoReq();
        }
        [Serializable]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class ContentsDriveChangeInfo
        {
            [Serializable]
            [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
            public class ContentsDriveChangeInfoReq
            {
                #region メンバー
                /// <summary>
                /// Drive entries are keyed by pathNo in the request part. driveID sits in the
                /// option part as a changeable nullable value.
                /// </summary>
                public int pathNo;
                public bool delete;
                #endregion
            }
            [Serializable]
            [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
            public class ContentsDriveChangeInfoOpt
            {
                #region メンバー
                public int? driveID;
                public bool? invalid;
                public string path;

                /// <summary>
                /// Added in serialization version 2. A stream from before that leaves updateDate
                /// null.
                /// </summary>
                [System.Runtime.Serialization.OptionalField(VersionAdded = 2)]
                public DateTime? updateDate;

                /// <summary>
                /// Added in version 3. A stream written at version 2 or earlier has no contentsID
                /// entry, so it stays null.
                /// </summary>
                [System.Runtime.Serialization.OptionalField(VersionAdded = 3)]
                public int? contentsID;

                #endregion
            }

            public ContentsDriveChangeInfoReq reqInfo = new ContentsDriveChangeInfoReq();
            public ContentsDriveChangeInfoOpt optInfo = new ContentsDriveChangeInfoOpt();
        }
        /// <summary>
        /// Request block of the root, with values that apply to the whole change set rather than to
        /// one item.
        /// </summary>
        [Serializable]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class ContentsChangeInfoReq
        {
            /// <summary>
            /// ログ追加系パラメーター
            /// </summary>
            [Flags]
            public enum LogAddParam : int
            {
                /// <summary>通常ログ。</summary>
                Normal = 0,

                /// <summary>ドライブ変更ログ。</summary>
                DriveChangeStatus = 1 << 0,
                /// <summary>変更ログを最初から始める(リストア時)</summary>
                Init = 1 << 1,
                /// <summary>
                /// None is another name for Normal and equals 0. Because a zero flag is contained
                /// in every value, Enum.HasFlag(None) or HasFlag(Normal) is always true, so test
                /// for them with == instead. For example, DriveChangeStatus | Init is 3, and (3
                /// &amp; Init) != 0 picks out Init.
                /// </summary>
                None = Normal,
            }

            #region メンバー
            /// <summary>
            /// Plain int, so a request block made with new names entity 0 until it is assigned.
            /// </summary>
            public int entityID;
            /// <summary>
            /// 自動リンクを行うかどうか
            /// </summary>
            public bool autoLink;

            /// <summary>
            /// ログ追加系パラメーター
            /// </summary>
            [System.Runtime.Serialization.OptionalField(VersionAdded = 2)]
            public LogAddParam logAdd;
            #endregion
        }

        /// <summary>
        /// Held by the root as a single item, like entity and fileInfo.
        /// </summary>
        [Serializable]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class ContentsPermissionChangeInfo
        {
            [Serializable]
            [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
            public class ContentsPermissionChangeInfoReq
            {
                #region メンバー
                /// <summary>
                /// 削除指定用（権限情報用・未設定でdelete指定の場合は自己targetデータを削除）
                /// </summary>
                public bool delete;
                #endregion
            }
            [Serializable]
            [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
            public class ContentsPermissionChangeInfoOpt
            {

                #region メンバー

                public ContentsPermission permission;
                /// <summary>
                /// Starts null: the optInfo initializer creates only this holder, not the list
                /// inside it.
                /// </summary>
                public List<int> fromEvidenceRule;
                #endregion
            }
            public ContentsPermissionChangeInfoReq reqInfo = new ContentsPermissionChangeInfoReq();
            public ContentsPermissionChangeInfoOpt optInfo = new ContentsPermissionChangeInfoOpt();
        }
        /// <summary>
        /// Input entries carry an Int16 number and a StreamType in the request part, next to the
        /// delete flag.
        /// </summary>
        [Serializable]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class ContentsInputChangeInfo
        {
            [Serializable]
            [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
            public class ContentsInputChangeInfoReq
            {
                #region メンバー

                /// <summary>
                /// Int16 holds only -32768 to 32767, a narrower range than the int keys used by
                /// other entries.
                /// </summary>
                public Int16 no;
                public StreamType type;
                public bool delete;

                #endregion
            }
            [Serializable]
            [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
            public class ContentsInputChangeInfoOpt
            {
                #region メンバー

                public string sw;
                public string name;

                #endregion
            }
            public ContentsInputChangeInfoReq reqInfo = new ContentsInputChangeInfoReq();
            public ContentsInputChangeInfoOpt optInfo = new ContentsInputChangeInfoOpt();
        }
        [Serializable]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class ContentsStreamChangeInfo
        {
            [Serializable]
            [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
            public class ContentsStreamChangeInfoReq
            {
                #region メンバー
                /// <summary>
                /// Stream entries are keyed by an Int16 id together with a StreamType.
                /// </summary>
                public Int16 id;
                public StreamType type;
                public bool delete;
                #endregion
            }
            [Serializable]
            [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
            public class ContentsStreamChangeInfoOpt
            {
                #region メンバー
                /// <summary>
                /// Nullable Int16 here, while the preset request carries output as a plain Int16.
                /// </summary>
                public Int16? output;
                public string recRate;
                /// <summary>
                /// The OSD switches are nullable bools, so each can be left unset on its own
                /// without forcing the others to a value.
                /// </summary>
                public bool? osdSW;
                public bool? osdDate;
                public bool? osdGPIO;
                public bool? osdArea;
                public string osdStyle;
                public string osdPos;
                #endregion
            }
            public ContentsStreamChangeInfoReq reqInfo = new ContentsStreamChangeInfoReq();
            public ContentsStreamChangeInfoOpt optInfo = new ContentsStreamChangeInfoOpt();


        }
        [Serializable]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class ContentsPresetChangeInfo
        {
            [Serializable]
            [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
            public class ContentsPresetChangeInfoReq
            {
                #region メンバー
                /// <summary>
                /// Besides delete, a preset request carries three values: no, output and type.
                /// </summary>
                public Int16 no;
                public Int16 output;
                public StreamType type;
                public bool delete;
                #endregion
            }

            [Serializable]
            [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
            public class ContentsPresetChangeInfoOpt
            {
                #region メンバー
                /// <summary>
                /// numinputs is an int, while input is an Int16; both are nullable.
                /// </summary>
                public int? numinputs;
                public string style;
                public Int16? input;
                #endregion
            }

            public ContentsPresetChangeInfoReq reqInfo = new ContentsPresetChangeInfoReq();
            public ContentsPresetChangeInfoOpt optInfo = new ContentsPresetChangeInfoOpt();

        }

        [Serializable]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class ContentsParameterChangeInfo
        {
            [Serializable]
            [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
            public class ContentsParameterChangeInfoReq
            {
                #region メンバー
                /// <summary>
                /// Parameter entries are keyed by an Int16 number.
                /// </summary>
                public Int16 no;
                public bool delete;
                #endregion
            }
            [Serializable]
            [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
            public class ContentsParameterChangeInfoOpt
            {
                #region メンバー
                /// <summary>
                /// Ten positional string slots, param1 to param10. Each is null until set, and what
                /// a slot holds is left to the code that reads it.
                /// </summary>
                public string param1;
                public string param2;
                public string param3;
                public string param4;
                public string param5;
                public string param6;
                public string param7;
                public string param8;
                public string param9;
                public string param10;

                #endregion
            }
            public ContentsParameterChangeInfoReq reqInfo = new ContentsParameterChangeInfoReq();
            public ContentsParameterChangeInfoOpt optInfo = new ContentsParameterChangeInfoOpt();
        }

        // RECEiVE/NET対応
        [Serializable]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class ContentsMP4ChangeInfo
        {
            /// <summary>
            /// Unlike the Req/Opt types, MP4 entries are flat, and their value fields are not
            /// nullable. An unset status, errorcode or progress reads as its type default (0 for
            /// progress) rather than null; only the string fields can be null.
            /// </summary>
            public int systemID;                  // システムID
            public int contentsID;                // 元ファイルID
            public long requestID;                // ﾘｸｴｽﾄID（更新のみ。主キーチェック&ﾚｽﾎﾟﾝｽのみ返却。必須）
            public QueueStatus status;            // ステータス（更新情報のみ）
            public QueueErrorCode errorcode;      // エラーコード（更新情報のみ）
            public int progress;                  // 進捗率（更新情報のみ）
            public string path;                   // 出力先（更新情報のみ。成果物があれば必須）
            public string requestType;            // 指示詳細（更新情報のみ。指示、再開指示時には必須）
            public string note;                   // MP4指示者メモ（更新情報のみ。指示時には必須）
            public string casenumber;             // MP4指示者事件番号（更新情報のみ。指示時には必須）
            public string currentRequestType;     //■指示詳細指示値
            public string currentNote;            //■指示詳細メモ値
            public string currentCasenumber;      //■指示詳細事件番号
            /// <summary>
            /// The three flags are plain bools, so each is false unless set.
            /// </summary>
            public bool redact;                    // 編集可フラグ
            public bool delete;                    // 削除指示フラグ（指示指定用。Trueの場合は、その他項目は入らない）
            public bool edit;                    // mp4加工編集指示情報用(編集指示情報がなければmp4統合情報登録処理を通さない)
        }

        [Serializable]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class ContentsMP4ChangeHistoryInfo
        {
            /// <summary>
            /// A history row carries systemID, contentsID, requestID and historyNo. service gives
            /// the operation kind, and the five action fields hold one kind each for clip, redact,
            /// publish, export and edit steps.
            /// </summary>
            public int systemID;                  // システムID
            public int contentsID;                // 元ファイルID
            public long requestID;                // ﾘｸｴｽﾄID
            public int historyNo;                 // 通番
            /// <summary>
            /// 編集履歴画面の操作種類、編集操作の種別判定用。MP4IF又はIntra-Proto-IFでサービス番号を取得
            /// </summary>
            public MP4HistorySvcKind service;        // サービス種類

            public MP4HistoryActionClipKind actionClip;       // STEP=切り出し情報
            public MP4HistoryActionRedactKind actionRedact;      // STEP=マスキング
            public MP4HistoryActionPublishKind actionPublish;
            public MP4HistoryActionExportKind actionExport;
            public MP4HistoryActionEditKind actionEdit;

            public string detail;                  // 履歴詳細
            /// <summary>
            /// A non-nullable DateTime, so an unset value reads as DateTime.MinValue rather than
            /// null.
            /// </summary>
            public DateTime insertDate;              // サーバ側での登録日時
        }

        // MP4 編集履歴削除時に使用
        [Serializable]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class ContentsClipHistoryChangeInfo
        {
            /// <summary>
            /// contentsID and historyNo are plain ints and read as 0 when not assigned.
            /// </summary>
            public int contentsID;                 // 元ファイルID
            public int historyNo;                  // 履歴No
            public bool delete;                    // 削除指示フラグ
        }

        [Serializable]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class ContentsRedactPublishCntChangeInfo
        {
            /// <summary>
            /// Both flags default to false, so an entry with neither set asks for no count to be
            /// added. Setting both in one entry covers masking and publishing together.
            /// </summary>
            public bool incrementRedact;           //  マスキング実行回数カウントの加算をするときはtrueをセット
            public bool incrementPublish;          //  公開用データ生成実行回数カウントの加算をするときにはtrueをセット
        }

        /// <summary>
        /// entity, fileInfo and permission are single objects, while every other change kind is a
        /// list. None of them is created here, so each stays null until assigned, and a reader has
        /// to check for null before use.
        /// </summary>
        public ContentsEntityChangeInfo entity;
        /// <summary>
        /// Each element is one file change. A new element already holds its own request and option
        /// parts from its initializers.
        /// </summary>
        public List<ContentsFileChangeInfo> file;
        public List<ContentsBookmarkChangeInfo> book;
        public List<ContentsEventChangeInfo> events;
        public List<ContentsOfficerChangeInfo> officer;
        public ContentsFileInfoChangeInfo fileInfo;
        public List<ContentsCaseFileChangeInfo> caseFile;
        public List<ContentsGPIOChangeInfo> gpio;
        /// <summary>
        /// Drive entries may hold fields from serialization versions 2 and 3, so an older stream
        /// can fill a list whose elements lack updateDate or contentsID.
        /// </summary>
        public List<ContentsDriveChangeInfo> drive;
        public List<ContentsInputChangeInfo> inputInfo;
        public List<ContentsStreamChangeInfo> streamInfo;
        public List<ContentsPresetChangeInfo> presetInfo;
        public List<ContentsParameterChangeInfo> parameter;
        public ContentsPermissionChangeInfo permission;
        /// <summary>
        /// RECEiVE/NET対応
        /// MP4情報
        /// </summary>
        [System.Runtime.Serialization.OptionalField(VersionAdded = 3)]
        public List<ContentsMP4ChangeInfo> mp4Info;
        /// <summary>
        /// Like mp4Info, mp4History, clipInfo and redactcntInfo are version 3 optional fields.
        /// Deserializing an older stream leaves them null, the same as lists a caller never set.
        /// </summary>
        [System.Runtime.Serialization.OptionalField(VersionAdded = 3)]
        public List<ContentsMP4ChangeHistoryInfo> mp4History;
        /// <summary>
        /// Each element names one history row by contentsID and historyNo.
        /// </summary>
        [System.Runtime.Serialization.OptionalField(VersionAdded = 3)]
        public List<ContentsClipHistoryChangeInfo> clipInfo;
        [System.Runtime.Serialization.OptionalField(VersionAdded = 3)]
        public List<ContentsRedactPublishCntChangeInfo> redactcntInfo;      // マスキング・公開用実行回数追加用

        // AddLib2.2対応
        /// <summary>
        /// 証拠リンクテーブル情報追加
        /// </summary>
        [System.Runtime.Serialization.OptionalField(VersionAdded = 2)]
        public bool mergeAllCaseFile; // 原ファイル削除時に、全ての証拠リンクに対して開放処理を行わせるかどうか

        /// <summary>
        /// The only root member created by a field initializer. A change set made with new
        /// therefore always has a request block, with entityID 0, autoLink false and logAdd Normal.
        /// </summary>
        public ContentsChangeInfoReq reqInfo = new ContentsChangeInfoReq();

    }
}
