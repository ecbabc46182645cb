/*
 * Serializable containers for content lookups and MP4 copy requests, holding only fields and no
 * logic. A system and content id go in, and a list of entity ids, per-entity status rows with a
 * mail address, or per-entity requesting users come back. MP4 requests are described by a search
 * parameter and a list of detail rows carrying channel, audio mode, time range and queue state.
 * The MP4 types hold the system id as Int32 while the other types use Int16, so passing a value
 * from one to the other needs an explicit narrowing cast.
 */
using System;
using System.Collections.Generic;
using Lorvolin.PRIVATRA.ICV.COMMON;

namespace  Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
	/// コンテンツ情報全取得Get用入出力パラメータ
	/// </summary>
    [Serializable]
	[System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class ContentsAllGetSearchParam
    {
		public Int16 systemId;		// 入力パラメータ：システムＩＤ
		public Int32 ContentsId;	// 入力パラメータ：コンテンツＩＤ
	}

	/// <summary>
	/// コンテンツ情報取得（Get）結果返却（DA）
	/// </summary>
    [Serializable]
	[System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class ContentsAllGetSearchParamResult
    {
		/// <summary>
		/// Starts as an empty list, so a caller can add entity ids right after new without a null
		/// check.
		/// </summary>
		public List<Int32> info = new List<Int32>(); // DA用リストのエンティティID
	};

	/// <summary>
	/// コンテンツ情報ステータス取得（Status）入出力パラメータ
	/// </summary>
    [Serializable]
	[System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class ContentsGetDAInfo
    {
        [Serializable]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class ContentsGetParamDAInfo
        {
			public Int16	sysID;		//システムID
			public Int32	entityID;	//エンティティID
			public Int32	status;		//状態
			public string	mailaddress;//送信先メールアドレス
		}

		public List<ContentsGetParamDAInfo> info = new List<ContentsGetParamDAInfo>();
        /// <summary>
        /// Nullable and null by default, so a reader can tell an unset value apart from an explicit
        /// 0.
        /// </summary>
        public int? isUserPermissionUser = null;
    }

	/// <summary>
	/// コンテンツメール送信情報（Send）結果返却（DA）
	/// </summary>
    [Serializable]
	[System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class ContentsSendMail
	{
		[Serializable]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class ContentsSendMailInfo
		{
			public Int16	sysID;		//システムID
			public Int32	entityID;	//エンティティID
			public UserDetailInfo requestUser;// ユーザ情報
		}
		public List<ContentsSendMailInfo> info = new List<ContentsSendMailInfo>();
	}


	// FTL順次取り込み汎用コピー機能対応
	// DAのGetMP4リストと処理実行の対応で、MAのdefinition.hにはない情報をメンバ変数に定義
	[Serializable]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class ContentsMP4SearchParam
	{
		public Int32 systemID;		// IN使用 実在：システムID
		public Int32 contentsID;	// IN使用 実在：コンテンツID
		public Int32 mp4contentsID;	// OUT使用 実在：MP4コンテンツID
		public Int64 requestID;		// リクエストID
		/// <summary>
		/// Unlike the single status on ContentsMP4Info, this holds a list of queue states and has
		/// no initializer, so it is null until a caller assigns one.
		/// </summary>
		public List<QueueStatus> status;// キュー状態

	}

    [Serializable]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class ContentsMP4SearchResult
	{
		public List<ContentsMP4Info> contInfo = new List<ContentsMP4Info>(); // DA用リストのエンティティID
	};

	// MP4情報　機器から取り込んだFTL（MAなどで抽出・変更したMP4）をCSMSへコピー
	// DAのGetMP4リストと処理実行の対応で、MAのdefinition.hにはない情報をメンバ変数に定義
	[Serializable]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class ContentsMP4Info
	{
		public Int32 systemID;		// メール通知情報のシステムID 実在
		public Int32 contentsID;	// メール通知情報のコンテンツID 実在
		public Int32 mp4contentsID;	// メール通知情報のMP4コンテンツID 実在
		public Int64 requestID;		// リクエストID
		public QueueStatus status;	// キュー状態
		public Int32 progress;		// 進行状況（％）
		public Int32 videoChannel;	// FTLの映像を参照するチャンネル（０リスタート）
		public Int32 audioChannel;	// FTLの音声を参照するチャンネル（０リスタート）
		public AudioMode audioMode;	// 音声モード 0…元音声　1…FTL音声 ※C1暗号化対応 2013/03/04 
		/// <summary>
		/// startTime and endTime are plain DateTime, so an unset time range reads as
		/// DateTime.MinValue rather than null.
		/// </summary>
		public DateTime startTime;	// 時間範囲 開始時刻
		public DateTime endTime;	// 時間範囲 終了時刻
		public string osdDataInfo;	// OSD情報
		public bool cancelFlag;		// キャンセルフラグ
		public DateTime insertDate;	// 登録日時
		public Int32 registNo;		// 登録番号

		public string macaddress;	// Macアドレス

    };
}
