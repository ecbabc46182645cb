/*
 * Serializable classes that carry contents data as public fields: old and new values for an
 * update, a classification edit, a full detail record built from many table rows, publish rules
 * and publish requests, user and group permissions, and a request to register or update an entity.
 * Nested classes group per-table rows under the record that holds them. The detail types inside
 * ContentsDetailInfo and the input types inside ContentsEntitySet cover similar data, though
 * several fields differ in name or are absent on one side. The only computed member is bookKind,
 * which maps a bookmark's event kind and type to a category; every other value is a field, since
 * [Serializable] formatters copy fields and not properties.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System.Data.SqlClient;
using System.Runtime.InteropServices;

///////////////////////////////////////////////////////////////////////////////
namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
	/// <summary>
	/// コンテンツ基本情報更新用
	/// </summary>
	[Obfuscation(Feature = "-rename", Exclude = false)]
	[Serializable]
	public class ContentsInfoUpdate
	{
		/// <summary>
		/// The two ints default to 0 and every string to null until set. The officer and field
		/// values come in old/new pairs, so a receiver has both the prior and the replacement
		/// value; nothing in this class compares them or requires them to differ.
		/// </summary>
		public int systemId;
		public int entityID;
        public string mainFile;
        /// <summary>
        /// Each officer has a combined value plus last, first and middle parts, all independent
        /// strings; the class does not build one from the others, so the sender must keep them
        /// consistent.
        /// </summary>
        public string officer1old;
        public string officer1lastold;
        public string officer1firstold;
        public string officer1middleold;
        public string officer1new;
        public string officer1lastnew;
        public string officer1firstnew;
        public string officer1middlenew;
        public string officer2old;
        public string officer2lastold;
        public string officer2firstold;
        public string officer2middleold;
        public string officer2new;
        public string officer2lastnew;
        public string officer2firstnew;
        public string officer2middlenew;
        /// <summary>
        /// field1 through field5 follow the same old/new pattern as the officer values and, like
        /// them, are plain strings with no format checked here.
        /// </summary>
        public string field1old;
        public string field2old;
        public string field3old;
        public string field4old;
        public string field5old;
        public string field1new;
        public string field2new;
        public string field3new;
        public string field4new;
        public string field5new;
	}

	/// <summary>
	/// The old and new classification lists are separate and both start as null, so code reading
	/// them must allow for a missing list as well as an empty one.
	/// </summary>
	[Obfuscation(Feature = "-rename", Exclude = false)]
	[Serializable]
	public class ContentsClassifyEditInfo
	{
		public System.String field4;//コンテンツキー分類(PARTID)
		public System.String field5;//コンテンツキー分類(管轄)
		/// <summary>
		/// ts is a plain DateTime, not nullable, so an unset value reads as DateTime.MinValue
		/// rather than null.
		/// </summary>
		public DateTime ts;//テープ先頭時刻
		public List<System.String> classifyOld;//従来の分類
		public List<System.String> classifyNew;//新しい分類
	}

	/// <summary>
	/// classifyInfo is not created by this class and is null until assigned; entityID defaults to
	/// 0.
	/// </summary>
	[Obfuscation(Feature = "-rename", Exclude = false)]
	[Serializable]
	public class ContentsCheckClassifyUpdate
	{
		public int entityID;
		public string mainFile;
		public ContentsClassifyEditInfo classifyInfo;
	}

	/// <summary>
	/// コンテンツ詳細情報照会用
	/// </summary>
	[Obfuscation(Feature = "-rename", Exclude = false)]
	[System.Serializable]
	public class ContentsDetailInfo
	{
		/// <summary>
		/// コンテンツ詳細情報構造体
		/// </summary>
		/// <remarks>
		/// コンテンツの詳細な情報のうち下記テーブルの情報を保持する。<para />
		/// T_ENTITYテーブル<para />
		/// T_FILEテーブル<para />
		/// T_BOOKテーブル<para />
		/// T_FILEINFOテーブル<para />
		/// T_EVENTテーブル<para />
		/// T_GPIOテーブル<para />
		/// T_OFFICERテーブル<para />
		/// T_INPUTINFOテーブル<para />
		/// T_STREAMINFOテーブル<para />
		/// T_PRESETINFOテーブル<para />
		/// </remarks>
		public short sysID;
		/// <summary>
		/// Every list and nested record below starts as null and is filled only by the code that
		/// builds this object, so a table with no rows may appear either as null or as an empty
		/// list.
		/// </summary>
		public int entityID;
		/// <summary>
		/// entity and fileInfo hold a single row each; the other members hold lists of rows.
		/// </summary>
		public ContentsEntityDetail entity;
		public List<ContentsDriveDetail> drive;
		public List<ContentsFilesDetail> file;
		public List<ContentsBookDetail> book;
		public ContentsFileInfoDetail fileInfo;
		public List<ContentsEventDetail> events;
		public List<ContentsGPIODetail> gpio;
		public List<ContentsOfcrDetail> officer;
		public List<ContentsCaseFileDetail> casefile;
		public List<ContentsInputInfoDetail> inputInfo;
		public List<ContentsStreamDetail> streamInfo;
		public List<ContentsPresetDetail> presetInfo;
		public ContentsIsUserPrmtDetail isUserPermission;

		public List<EvidenceRuleDetailInfo> evidence;

		public List<ContentsParamDetail> parameter;

		public List<LoginInfoDetail> loginInfo;

		/// <summary>
		/// existsFile is three-state; null is a separate case from false and has to be handled on
		/// its own.
		/// </summary>
		public bool? existsFile;
		/// <summary>
		/// A field marked OptionalField may be missing from a serialized stream without failing
		/// deserialization; the formatter then leaves it at its default, null for lists and the
		/// zero value for an enum.
		/// </summary>
		[OptionalField(VersionAdded = 2)]
		public OnlineStatus onlineStatus;

		/// <summary>
		/// mp4File and mp4drive reuse ContentsFilesDetail and ContentsDriveDetail, so they hold
		/// rows of the same shape as file and drive; like the other optional lists they are null
		/// when the stream lacks them.
		/// </summary>
		[OptionalField(VersionAdded = 3)]
		public List<ContentsMP4InfoDetail> mp4Info;

		[OptionalField(VersionAdded = 3)]
		public List<ContentsFilesDetail> mp4File;

		[OptionalField(VersionAdded = 3)]
		public List<ContentsMP4HistoryDetail> mp4history;

		[OptionalField(VersionAdded = 3)]
		public List<ContentsDriveDetail> mp4drive;

		[OptionalField(VersionAdded = 3)]
		public List<ContentsClipHistoryInfoDetail> clipInfo;

		/// <summary>
		/// コンテンツ基本情報構造体
		/// </summary>
		[Obfuscation(Feature = "-rename", Exclude = false)]
		[System.Serializable]
		public class ContentsEntityDetail
		{
			/// <summary>
			/// status and kind are non-nullable enums and take the zero value when unset, while
			/// addtoLib and source are nullable, so null stays distinct from any real value.
			/// </summary>
			public ContentsStatus status;
			public ContentsKind kind;
			public string recVersion;
			public string metaVersion;
			public string tvSystem;
			public string firmwareVersion;
			public string title;
			public string note;
			public System.DateTime? addtoLib;
			public AddtoLibSource? source;
			public string key1;
			public string key2;
			public string key3;
			public bool noAutoDelete;
			/// <summary>
			/// preEntityID and nextEntityID are nullable, so null is distinct from an id of 0.
			/// </summary>
			public int? preEntityID;
			public int? nextEntityID;
			public System.DateTime insertDate;
		}

		/// <summary>
		/// ファイル基本情報構造体
		/// </summary>
		[Obfuscation(Feature = "-rename", Exclude = false)]
		[Serializable]
		public class ContentsFilesDetail
		{
			/// <summary>
			/// This row carries no, insertDate, contentsID and driveID, which
			/// ContentsEntitySet.ContentsFileSet lacks; its other fields match that input type by
			/// name and type.
			/// </summary>
			public int no;
			public ContentsFileKind kind;
			public string key;
			public string fileName;
			public ContentsFileStatus status;
			public DateTime regStart;
			public DateTime? regEnd;
			public AddtoLibSource regSource;
			public long? compSize;
			public System.DateTime insertDate;
			/// <summary>
			/// contentsID and driveID read as 0 when deserialized from a stream that lacks them.
			/// </summary>
			[OptionalField(VersionAdded = 2)]
			public int contentsID;
			/// <summary>
			/// Drive that holds the file (matches ContentsDriveDetail.driveID).
			/// </summary>
			[OptionalField(VersionAdded = 2)]
			public int driveID;
		}

		/// <summary>
		/// ブックマーク情報構造体
		/// </summary>
		[Obfuscation(Feature = "-rename", Exclude = false)]
		[Serializable]
		public class ContentsBookDetail
		{
			/// <summary>
			/// seq and insertDate exist here but not in ContentsEntitySet.ContentsBookSet, which
			/// carries the other stored fields under the same names.
			/// </summary>
			public int seq;
			public string field4;
			public string field5;
			public int? frame;
			public string md5Key;
			public DateTime timeStamp;
			public ContentsEventKind eventKind;
			public string eventType;
			public string eventDesc;
			public System.DateTime insertDate;

			/// <summary>
			/// ブックマーク種別
			/// </summary>
			public ContentsBookmarkKind bookKind
			{
				// Computed on every read from eventKind and eventType; with no backing field it is
				// never serialized and is rebuilt from those two fields after deserialization.
				get
				{
					// Snapshot events map to Snapshot, user-input events are split on eventType,
					// and every other event kind falls to Nothing.
					switch (eventKind)
					{
						case ContentsEventKind.Snapshot:
							return ContentsBookmarkKind.Snapshot;

						case ContentsEventKind.UserInput:
							// An empty eventType counts as missing: UserInput with eventType null
							// or "" gives Bookmark, while UserInput with any non-empty text, even
							// " ", gives Classify.
							if (String.IsNullOrEmpty(eventType))
							{
								return ContentsBookmarkKind.Bookmark;
							}
							return ContentsBookmarkKind.Classify;

						// Nothing also results for any eventKind value outside the named cases,
						// including a value not defined in the enum.
						default:
							return ContentsBookmarkKind.Nothing;
					}
				}
			}
		}

		/// <summary>
		/// ファイル情報構造体
		/// </summary>
		[Obfuscation(Feature = "-rename", Exclude = false)]
		[Serializable]
		public class ContentsFileInfoDetail
		{
			/// <summary>
			/// Most values are strings or nullable types, so an unset setting reads as null rather
			/// than as zero or false.
			/// </summary>
			public string fileName;
			public string timeZone;
			public string timeZone2;
			public string timeZoneGmt;	// GMT差分
			public string recEvent;
			public string stopEvent;
			public DateTime? preStart;
			public DateTime? recStart;
			public DateTime? recEnd;
			public int? recDR;
			public bool? interval;
			public bool? loop;
			public string shiftStart;
			public string shiftEnd;
			public string field1;
			public string field2;
			public string field3;
			public string field4;
			public string field5;
			public string slot1Card;
			public string slot1Serial;
			public string slot2Card;
			public string slot2Serial;
			public string slot3Card;
			public string slot3Serial;
			public string slot4Card;
			public string slot4Serial;
			/// <summary>
			/// The radar speeds are decimal? and radUnit is a separate string, so the numbers carry
			/// no unit of their own.
			/// </summary>
			public decimal? radTargetSpd;
			public decimal? radOwnSpd;
			public string radUnit;
			public string radSelect;
			public string linkSource;
			public string gs;
			public string vCH;
			/// <summary>
			/// ContentsEntitySet.ContentsFileInfoSet has recTime, prevFileName and nextFileName
			/// where this type has recDR, prevFName and nextFName, and lacks the last four fields
			/// below; copying between the two types cannot rely on matching names.
			/// </summary>
			public string prevFName;
			public string nextFName;
			/// <summary>
			/// VerNonAVAvail reads as 0 when deserialized from a stream that lacks it.
			/// </summary>
			[OptionalField(VersionAdded = 2)]
			public int VerNonAVAvail;
			public int Protocol;
			public int DeletionMethod;
			public string Email;
		}

		/// <summary>
		/// オフィサー情報構造体
		/// </summary>
		[Obfuscation(Feature = "-rename", Exclude = false)]
		[Serializable]
		public class ContentsOfcrDetail
		{
			/// <summary>
			/// no and name have no counterpart in ContentsEntitySet.ContentsOfcrSet, which carries
			/// only first, middle, last and oid.
			/// </summary>
			public int no;
			public string first;
			public string middle;
			public string last;
			public string oid;
			public string name;
		}

		/// <summary>
		/// イベント情報構造体
		/// </summary>
		[Obfuscation(Feature = "-rename", Exclude = false)]
		[Serializable]
		public class ContentsEventDetail
		{
			/// <summary>
			/// seq exists here and not in ContentsEntitySet.ContentsEventSet; vCH is a nullable
			/// char here but a string in ContentsFileInfoDetail.
			/// </summary>
			public int seq;
			public DateTime timeStamp;
			public string gpioStatus;
			public decimal? radTargetSpd;
			public decimal? radOwnSpd;
			public decimal? gpsOwnSpd;
			/// <summary>
			/// Latitude and longitude are kept as strings, so this type checks no numeric range or
			/// format.
			/// </summary>
			public string gpsLatitude;
			public string gpsLongitude;
			public char? vCH;
			public DateTime? timeSync;
			public decimal? speedMtr;
		}

		/// <summary>
		/// GPIO情報構造体
		/// </summary>
		[Obfuscation(Feature = "-rename", Exclude = false)]
		[Serializable]
		public class ContentsGPIODetail
		{
			/// <summary>
			/// PortNo is capitalized here but spelled portNo in ContentsEntitySet.ContentsGPIOSet,
			/// so a case-sensitive match by name will not pair them.
			/// </summary>
			public int PortNo;
			public bool portSW;
			public string asnEV;
			public string name;
			public bool portOsd;
		}

		/// <summary>
		/// ドライブ情報構造体
		/// </summary>
		[Obfuscation(Feature = "-rename", Exclude = false)]
		[Serializable]
		public class ContentsDriveDetail
		{
			public int pathNo;			// IDではなくPATH-NO
			public int driveID;
			public string fullPath;		// 未使用
			public string path;			// エクスポート先
			public string account;		// エクスポート先 ユーザ名
			public string password;		// エクスポート先 パスワード
			/// <summary>
			/// invalid and invalidDrive are separate flags and can differ; neither is derived from
			/// the other here.
			/// </summary>
			public bool invalid;		// エクスポート先 無効フラグ
			public DateTime insertDate;
			[OptionalField(VersionAdded = 2)]
			public bool invalidDrive; // 送信先のドライブが切断されているか
			/// <summary>
			/// deletionMethod is a nullable enum, so null is distinct from every listed method,
			/// while attr and protocol are not nullable and read as the zero value when missing
			/// from the stream.
			/// </summary>
			[OptionalField(VersionAdded = 3)]
			public Nullable<DeletionMethod> deletionMethod;//削除方法 1:レコーディング後に切断 2:手動切断 3:常時接続
			[OptionalField(VersionAdded = 3)]
			public string serveraddress;//送信先（サーバアドレス）
			[OptionalField(VersionAdded = 3)]
			public FileAccessTimeout filetimeout;//最大ファイルアクセス継続時間struct
			[OptionalField(VersionAdded = 3)]
			public string mailaddress;//メールアドレス
			[OptionalField(VersionAdded = 3)]
			public DriveAttribute attr;//ドライブ属性 0:UNCパス 1:FTPドライブ 2:メール送信先
			[OptionalField(VersionAdded = 3)]
			public DateTime? updateDate;//更新日時
			[OptionalField(VersionAdded = 3)]
			public Protocol protocol;//プロトコル 1:FTP 2:FTPS 3:SFTP
			/// <summary>
			/// contentsID reads as 0 from a stream that lacks it.
			/// </summary>
			[OptionalField(VersionAdded = 4)]
			public int contentsID;
		}

		/// <summary>
		/// 案件番号情報構造体
		/// </summary>
		[Obfuscation(Feature = "-rename", Exclude = false)]
		[Serializable]
		public class ContentsCaseFileDetail
		{
			/// <summary>
			/// ContentsEntitySet.ContentsCaseFileSet carries only caseFileID, so name, number and
			/// insertDate appear only on this detail side.
			/// </summary>
			public int caseFileID;
			public string name;
			public string number;
			public System.DateTime insertDate;
		}

		/// <summary>
		/// ログインユーザーProperty情報構造体
		/// </summary>
		/// <remarks>
		/// ユーザー権限でPropertyのどの項目が参照・更新ができるかを保持する。
		/// </remarks>
		[Obfuscation(Feature = "-rename", Exclude = false)]
		[Serializable]
		public class ContentsIsUserPrmtDetail
		{
			/// <summary>
			/// Every flag defaults to false, both on construction and when an OptionalField flag is
			/// absent from the stream.
			/// </summary>
			public int userID;

			public bool regInfo;									// コンテンツ情報項目の参照可否
			public bool play;										// コンテンツの再生可否
			public bool allFileInfo;								// ファイル他人ファイルのファイル一覧参照可否
			public bool ownFile;									// 自分のドライブのみファイル一覧参照可否
			public bool noOID;										// オフィサーIDマスク可否
			public bool bookmark;									// ブックマーク項目の参照可否
			public bool classify;									// 分類項目の参照可否
			public bool snapshots;									// スナップショット項目の参照可否
			public bool property;									// プロパティ編集の可否
			public bool caseFileNo;									// 案件番号項目の参照可否
			public bool delete;										// コンテンツの削除可否
			public bool verify;										// コンテンツのベリファイ可否
			public bool export;										// コンテンツのエクスポート可否
			public bool archive;									// アーカイブ可否
			[OptionalField(VersionAdded = 2)]
			public bool verifyFile;									// ファイル単位ベリファイ可否
			[OptionalField(VersionAdded = 3)]
			public bool redact;										// トリミング可否
			[OptionalField(VersionAdded = 3)]
			public bool publish;									// 映像出力可否

			/// <summary>
			/// The initializer gives a non-null empty list on construction; formatter
			/// deserialization does not run field initializers and restores this list from the
			/// stream instead.
			/// </summary>
			public List<Permission> prmtForContents = new List<Permission>();	//コンテンツパーミッションに対するログインユーザーパーミッション
		}

		/// <summary>
		/// 入力情報構造体
		/// </summary>
		[Obfuscation(Feature = "-rename", Exclude = false)]
		[Serializable]
		public class ContentsInputInfoDetail
		{
			public short no;		// 入力ポートNo
			public StreamType type;   // 入力ポート種別(入力1～4)
			public string sw;		// 入力スイッチ(オフ／オン)
			public string name;		// 入力名称
		}

		/// <summary>
		/// ストリーム情報構造体
		/// </summary>
		/// <remarks>
		/// ContentsDetailInfoクラスの構造体
		/// </remarks>
		[Obfuscation(Feature = "-rename", Exclude = false)]
		[Serializable]
		public class ContentsStreamDetail
		{
			public short id;			// ストリームID
			public StreamType type;   // ストリーム種別
			public short? output;		// 出力先
			public string recRate;		// レコーディングレート
			public bool? osdSW;		// オンスクリーンディスプレイ入力オフオン
			public bool? osdDate;		// オンスクリーンディスプレイ日時入力オフオン
			public bool? osdGpio;		// オンスクリーンディスプレイＧＰＩＯ入力オフオン
			public bool? osdArea;		// オンスクリーンディスプレイ正位置表示領域表示オフオン
			public string osdStyle;	// オンスクリーンディスプレイ正位置表示スタイル
			public string osdPos;		// オンスクリーンディスプレイ正位置表示情報表示位置
		}

		/// <summary>
		/// プリセット情報構造体
		/// </summary>
		/// <remarks>
		/// ContentsDetailInfoクラスの構造体
		/// </remarks>
		[Obfuscation(Feature = "-rename", Exclude = false)]
		[Serializable]
		public class ContentsPresetDetail
		{
			public short no;
			public short output;		// 出力先
			public StreamType type;		// ストリーム種別			
			public int? numinputs;		// プリセット入力数
			public string style;		// プリセット表示スタイル
			public short? input;		// 入力選択
		}

		/// <summary>
		/// パラメータ情報構造体
		/// </summary>
		[Obfuscation(Feature = "-rename", Exclude = false)]
		[Serializable]
		public class ContentsParamDetail
		{
			public int no;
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
		}

		/// <summary>
		/// ログイン情報構造体
		/// </summary>
		/// <remarks>
		/// コンテンツがライブラリエントリーに登録された時の情報を保持する。
		/// </remarks>
		[Obfuscation(Feature = "-rename", Exclude = false)]
		[Serializable]
		public class LoginInfoDetail
		{
			public DateTime? timeStamp;						// 登録時刻
			public string first1;							// 名
			public string middle1;							// ミドルネーム
			public string last1;							// 姓	
			public string oid1;								// オフィサーID（ソース）
			public string name1;							// 登録ログイン名（ソース）
			public string first2;							// 名
			public string middle2;							// ミドルネーム
			public string last2;							// 姓	
			public string oid2;								// オフィサーID（ソース）
			public string name2;							// 登録ログイン名（ソース）
			public string field1;							// 任意1
			public string field2;							// 任意2
			public string field3;							// 任意3
			public string field4;							// コンテンツキー01（入力項目）
			public string field5;							// コンテンツキー02（入力項目）
		}

		/// <summary>
		/// MP4フォーマット情報
		/// T_MP4INFOテーブル
		/// </summary>
		[Obfuscation(Feature = "-rename", Exclude = false)]
		[Serializable]
		public class ContentsMP4InfoDetail
		{
			/// <summary>
			/// requestID has the same 64-bit type as
			/// ContentsEntitySet.ContentsEntityInfoSet.requestID, which is nullable there and not
			/// here.
			/// </summary>
			public Int64 requestID;					// リクエストID
			public int contentsID;					// コンテンツID
			public int mp4contentsID;				// MP4変換後コンテンツID
			/// <summary>
			/// status, errorCode and progress are independent fields; the class does not check that
			/// progress lies in any range or that errorCode agrees with status.
			/// </summary>
			public QueueStatus status;				// ステータス
			public int errorCode;					// エラーコード
			public int progress;					// 進捗度
			public int videoChannel;				// 映像ストリーム
			public int audioChannel;				// 音声ストリーム
			public AudioMode audioMode;				// 音声モード
			public DateTime startTime;				// 開始時刻
			public DateTime endTime;				// 終了時刻
			public string osdDataInfo;				// OSD 設定
			public string requestType;				// 過去の遺産
			public string note;						// 備考
			public string caseNumber;				// 案件番号
			public DateTime insertdate;				// 登録日時
			public int registNo;					// リクエスト内部連番
		}

		/// <summary>
		/// MP4フォーマットの処理履歴情報
		/// T_MP4HISTORYテーブル
		/// </summary>
		[Obfuscation(Feature = "-rename", Exclude = false)]
		[Serializable]
		public class ContentsMP4HistoryDetail
		{
			/// <summary>
			/// userid and uid are separate fields of different types; neither is derived from the
			/// other here.
			/// </summary>
			public int systemID;						// システムID
			public int contentsID;						// コンテンツID
			public Int64 requestID;						// リクエストID
			public int historyNo;						// 履歴No
			public int userid;							// ユーザーID
			public string uid;							// UID
			public bool backworker;						// バックワーカー処理の場合、1。ログインの場合、0。
			/// <summary>
			/// service selects which action field applies, but all five action fields are always
			/// present and keep their own stored values; this class does not clear the ones that do
			/// not apply.
			/// </summary>
			public MP4HistorySvcKind service;			// 処理区分　１：切り出し　２：トリミング　３：出力　４：エクスポート
			public MP4HistoryActionClipKind actionClip;		//クリップ処理種別　１：切り出し　２：メール通知再生
			public MP4HistoryActionRedactKind actionRedact;	//トリミング処理種別　１：除外　２：保護
			public MP4HistoryActionPublishKind actionPublish;//出力処理種別　１：コンテンツ配布　２：ファイル出力
			public MP4HistoryActionExportKind actionExport;	//エクスポート処理種別　１：MP4　２：ICVX
			public MP4HistoryActionEditKind actionEdit;		//編集処理種別　１：ファイル削除
			public string detail;						// ２つの処理種別に応じた追加情報を記載。例）コンテンツ配布　500：配布成功　　1100：配布先デバイス接続不可
			public DateTime insertDate;					// 登録日時
		}

		/// <summary>
		/// コンテンツの未変換切り出し履歴情報
		/// T_CLIP_HISTORYテーブル
		/// ※DBから取得したClipInfoバイナリファイルがClipInfoIntermediate構造体だとデシリアライズに失敗するので、専用の構造体を作成した
		/// </summary>
		[Obfuscation(Feature = "-rename", Exclude = false)]
		[Serializable]
		public class ContentsClipHistoryInfoDetail
		{
			/// <summary>
			/// duration is stored and not computed from startTime and endTime, so the three can
			/// disagree; for a clip from 10:00:00 to 10:00:30 a consistent duration would be 30.
			/// </summary>
			public int historyNo;								// 履歴No
			public DateTime startTime;							// 切り出し開始時刻
			public DateTime endTime;							// 終了時刻
			public int duration;								// 切り出し時間(秒単位)
		}
	}

	/// <summary>
	/// コンテンツ出力設定情報照会・セット用
	/// </summary>
	/// <remarks>
	/// コンテンツ出力設定情報の情報を保持する。
	/// T_PUBLISH_RULEテーブルの情報。
	/// </remarks>
	[Obfuscation(Feature = "-rename", Exclude = false)]
	[System.Serializable]
	public class ContentsPublishRuleInfoDetail
	{
		/// <summary>
		/// collate is a plain int; any int is accepted by the type, not only the 0 and 1 its
		/// comment lists.
		/// </summary>
		public int publishRuleID;		// 出力ルールID
		public string publishRuleName;	// 出力ルール名
		public int publishRulePriority;	// 優先度
		public int publishRuleRetention; // 共有日数
		public int collate;		// 重複排除有無 0:しない 1:する
	}

	/// <summary>
	/// コンテンツ出力情報追加用
	/// </summary>
	/// <remarks>
	/// 下記テーブルの情報を保持する。<para />
	/// T_PUBRLSTテーブル
	/// </remarks>
	[Obfuscation(Feature = "-rename", Exclude = false)]
	[System.Serializable]
	public class ContentsPublishAddInfo
	{
		/// <summary>
		/// The required and optional marks are comments only: every int defaults to 0 and every
		/// string to null, so a missing required id arrives as 0 rather than failing here.
		/// </summary>
		public int contentsID;						// コンテンツID										[In]必須
		public int publishRuleID;					// 出力ルールID										[In]必須
		public int publishUserID;					// 出力ユーザID										[In]必須	
		public int publishRulePriority;				// 出力ルール優先度								[In]任意
		public string publishComments;				// 出力ルールコメント								[In]任意
		public string publishEmails;					// 出力ルールEメール								[In]任意
		public int publishRuleRetention;				// 出力ルール共有期間								[In]任意
		public string caseNumber;					// 案件番号											[In]任意

	}

	/// <summary>
	/// コンテンツ操作権限照会・更新用
	/// </summary>
	/// <remarks>
	/// 権限セットで更新を行っている場合は、ユーザにアクションが指定されている
	/// 権限に従って、更新処理を行う。<para />
	/// 下記テーブルの情報を保持する。<para />
	/// T_PERMISSIONテーブル
	/// </remarks>
	[Obfuscation(Feature = "-rename", Exclude = false)]
	[System.Serializable]
	public class ContentsPermission
	{
		// set/getで使われている
		/// <summary>
		/// ユーザのコンテンツに対するパーミッション情報
		/// </summary>
		[Obfuscation(Feature = "-rename", Exclude = false)]
		[Serializable]
		public class ContentsPermissionUser
		{
			/// <summary>
			/// A new user entry starts with an empty permission list, so code reading a freshly
			/// constructed entry does not meet a null list.
			/// </summary>
			public short sysID;
			public int userID;
			public List<Permission> permission = new List<Permission>();	// ユーザへのパーミッション
		}

		/// <summary>
		/// グループのコンテンツに対するパーミッション情報
		/// </summary>
		[Obfuscation(Feature = "-rename", Exclude = false)]
		[Serializable]
		public class ContentsPermissionGroup
		{
			/// <summary>
			/// Built like the user entry, with groupID in place of userID and its own empty
			/// permission list on construction.
			/// </summary>
			public short sysID;
			public int groupID;
			public List<Permission> permission = new List<Permission>();	// グループへのパーミッション
		}

		/// <summary>
		/// Unlike the nested permission lists, these two outer lists are not initialized and are
		/// null until assigned.
		/// </summary>
		public List<ContentsPermissionUser> userPermission;	// ユーザへのパーミッション
		public List<ContentsPermissionGroup> groupPermission;	// グループへのパーミッション
	}

	/// <summary>
	/// コンテンツ登録・更新実行用
	/// </summary>
	/// <remarks>
	/// コンテンツ詳細情報セットでは下記テーブルの情報を保持する。<para />
	/// T_FILEテーブル<para />
	/// T_BOOKテーブル<para />
	/// T_FILEINFOテーブル<para />
	/// T_EVENTテーブル<para />
	/// T_GPIOテーブル<para />
	/// T_OFFICERテーブル<para />
	/// T_CASEFILEテーブル<para />
	/// T_INPUTINFOテーブル<para />
	/// T_STREAMINFOテーブル<para />
	/// T_PRESETINFOテーブル<para />
	/// T_PARAMテーブル<para />
	/// コンテンツ情報セットでは下記テーブルの情報を保持する。<para />
	/// T_ENTITYテーブル<para />
	/// T_DRIVEテーブル<para />
	/// T_PERMISSIONテーブル
	/// </remarks>
	[System.Serializable]
	[Obfuscation(Feature = "-rename", Exclude = false)]
	public class ContentsEntitySet
	{
		/// <summary>
		/// reqInfo and reqEntity are created with the object and are non-null after construction,
		/// while every list, fileInfo and permission below start as null.
		/// </summary>
		public ContentsBaseSetReq reqInfo = new ContentsBaseSetReq();

		// set/getで使われている
		/// <summary>
		/// コンテンツ基本情報構造体
		/// </summary>
		[Obfuscation(Feature = "-rename", Exclude = false)]
		[Serializable]
		public class ContentsBaseSetReq
		{
			/// <summary>
			/// autoLink defaults to false.
			/// </summary>
			public bool autoLink;
		}

		public ContentsEntityInfoSet reqEntity = new ContentsEntityInfoSet();
		public List<ContentsCaseFileSet> caseFile;
		public List<ContentsFileSet> file;
		public List<ContentsBookSet> book;
		public ContentsFileInfoSet fileInfo;
		public List<ContentsOfcrSet> officer;
		public List<ContentsEventSet> events;
		public List<ContentsGPIOSet> gpio;
		public List<ContentsDriveSet> drive;
		public List<ContentsInputInfoSet> inputInfo;
		public List<ContentsStreamInfoSet> streamInfo;
		public List<ContentsPresetInfoSet> presetInfo;
		public List<ContentsParameterSet> parameter;
		public ContentsPermissionSet permission;	//ブック・スナップショットにて指定された権限の情報

		/// <summary>
		/// ファイル基本情報構造体
		/// ContentsEntityInfoクラスの構造体
		/// </summary>
		[Obfuscation(Feature = "-rename", Exclude = false)]
		[Serializable]
		public class ContentsFileSet
		{
			public ContentsFileKind kind;
			public string key;
			public string fileName;
			public ContentsFileStatus status;
			public DateTime regStart;
			public DateTime? regEnd;
			public AddtoLibSource regSource;
			public long? compSize;
		}

		/// <summary>
		/// ブックマーク情報構造体
		/// ContentsEntityInfoクラスの構造体
		/// </summary>
		[Obfuscation(Feature = "-rename", Exclude = false)]
		[Serializable]
		public class ContentsBookSet
		{
			public string field4;
			public string field5;
			public int? frame;
			public string md5Key;
			public DateTime timeStamp;
			public ContentsEventKind eventKind;
			public string eventType;
			public string eventDesc;
		}

		/// <summary>
		/// ファイル情報構造体
		/// ContentsEntityInfoクラスの構造体
		/// </summary>
		[Obfuscation(Feature = "-rename", Exclude = false)]
		[Serializable]
		public class ContentsFileInfoSet
		{
			/// <summary>
			/// field5 is declared before field4; the formatter matches fields by name, so this
			/// order has no effect on serialization.
			/// </summary>
			public string fileName;
			public string timeZone;
			public string timeZone2;
			public string timeZoneGmt;	// GMT差分
			public string recEvent;
			public string stopEvent;
			public DateTime? preStart;
			public DateTime? recStart;
			public DateTime? recEnd;
			public int? recTime;
			public bool? interval;
			public bool? loop;
			public string shiftStart;
			public string shiftEnd;
			public string field1;
			public string field2;
			public string field3;
			public string field5;
			public string field4;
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
		}

		/// <summary>
		/// 入力情報登録更新用
		/// </summary>
		[Obfuscation(Feature = "-rename", Exclude = false)]
		[Serializable]
		public class ContentsInputInfoSet
		{
			public short no;		// 入力ポートNo
			public StreamType type;   // 入力ポート種別(入力1～4)
			public string sw;		// 入力スイッチ(オフ／オン)
			public string name;		// 入力名称
		}

		/// <summary>
		/// ストリーム情報登録更新用
		/// </summary>
		[Serializable]
		[Obfuscation(Feature = "-rename", Exclude = false)]
		public class ContentsStreamInfoSet
		{
			/// <summary>
			/// osdGPIO is spelled osdGpio in ContentsDetailInfo.ContentsStreamDetail, so a
			/// case-sensitive match by name will not pair them.
			/// </summary>
			public short id;			// ストリームID
			public StreamType type;	// ストリーム種別
			public short? output;		// 出力先
			public string recRate;		// レコーディングレート
			public bool? osdSW;		// オンスクリーンディスプレイ入力オフオン
			public bool? osdDate;		// オンスクリーンディスプレイ日時入力オフオン
			public bool? osdGPIO;		// OSD　ＧＰＩＯ入力オフオン
			public bool? osdArea;		// オンスクリーンディスプレイ正位置表示領域表示オフオン
			public string osdStyle;	// オンスクリーンディスプレイ正位置表示スタイル
			public string osdPos;		// オンスクリーンディスプレイ正位置表示情報表示位置
		}

		/// <summary>
		/// プリセット情報登録更新用
		/// </summary>
		[Serializable]
		[Obfuscation(Feature = "-rename", Exclude = false)]
		public class ContentsPresetInfoSet
		{
			public short no;
			public short output;		// 出力先
			public StreamType type;   // ストリーム種別			
			public int? numinputs;		// プリセット入力数
			public string style;		// プリセット表示スタイル
			public short? input;		// 入力選択
		}

		/// <summary>
		/// オフィサー情報構造体
		/// </summary>
		[Serializable]
		[Obfuscation(Feature = "-rename", Exclude = false)]
		public class ContentsOfcrSet
		{
			public string first;
			public string middle;
			public string last;
			public string oid;
		}

		/// <summary>
		/// イベント情報構造体
		/// ContentsEntityInfoクラスの構造体
		/// </summary>
		[Serializable]
		[Obfuscation(Feature = "-rename", Exclude = false)]
		public class ContentsEventSet
		{
			/// <summary>
			/// Holds the same values as ContentsDetailInfo.ContentsEventDetail except seq, in a
			/// different declaration order.
			/// </summary>
			public DateTime timeStamp;
			public string gpioStatus;
			public string gpsLatitude;
			public string gpsLongitude;
			public char? vCH;
			public DateTime? timeSync;
			public decimal? speedMtr;
			public decimal? radTargetSpd;
			public decimal? radOwnSpd;
			public decimal? gpsOwnSpd;
		}

		/// <summary>
		/// GPIO情報構造体
		/// </summary>
		[Serializable]
		[Obfuscation(Feature = "-rename", Exclude = false)]
		public class ContentsGPIOSet
		{
			public int portNo;
			public bool portSW;
			public string asnEV;
			public string name;
			public bool portOsd;
		}

		/// <summary>
		/// コンテンツ基本情報構造体
		/// ContentsEntityInfoクラスの構造体
		/// </summary>
		[Obfuscation(Feature = "-rename", Exclude = false)]
		[Serializable]
		public class ContentsEntityInfoSet
		{
			/// <summary>
			/// kind starts as AVContents on construction, while status and every other field take
			/// their type's default.
			/// </summary>
			public ContentsKind kind = ContentsKind.AVContents;
			public string recVersion;
			public string metaVersion;
			public string tvSystem;
			public string firmwareVersion;
			public ContentsStatus status;
			public string title;
			public string note;
			public string key1;
			public string key2;
			public string key3;
			public bool noAutoDelete;
			public DateTime? addtoLibTime;
			public AddtoLibSource? source;
			/// <summary>
			/// preEContentsID, nextEContentsID and requestID are nullable, so null is distinct from
			/// 0.
			/// </summary>
			public int? preEContentsID;
			public int? nextEContentsID;
			public Int64? requestID;	// 変換要求ID
		}

		/// <summary>
		/// 案件番号情報構造体
		/// </summary>
		[Obfuscation(Feature = "-rename", Exclude = false)]
		[Serializable]
		public class ContentsCaseFileSet
		{
			/// <summary>
			/// Only the id is carried; the name and number seen in ContentsCaseFileDetail are not
			/// part of this input.
			/// </summary>
			public int caseFileID;
		}

		/// <summary>
		/// ドライブ情報構造体
		/// </summary>
		[Obfuscation(Feature = "-rename", Exclude = false)]
		[Serializable]
		public class ContentsDriveSet
		{
			/// <summary>
			/// Carries three fields, far fewer than ContentsDetailInfo.ContentsDriveDetail.
			/// </summary>
			public int driveID;
			public string path;
			public bool invalid;
		}

		/// <summary>
		/// コンテンツの操作権限設定
		/// </summary>
		[Obfuscation(Feature = "-rename", Exclude = false)]
		[Serializable]
		public class ContentsPermissionSet
		{
			/// <summary>
			/// permission holds the user and group lists as a ContentsPermission, and
			/// fromEvidenceRule is a separate int list; both are null until assigned.
			/// </summary>
			public ContentsPermission permission;
			public List<int> fromEvidenceRule;
		}

		/// <summary>
		/// パラメータ情報構造体
		/// </summary>
		[Obfuscation(Feature = "-rename", Exclude = false)]
		[Serializable]
		public class ContentsParameterSet
		{
			/// <summary>
			/// param1 to param10 are untyped strings; this type gives them no meaning or format and
			/// offers exactly ten slots.
			/// </summary>
			public int no;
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
		}
	}

}
