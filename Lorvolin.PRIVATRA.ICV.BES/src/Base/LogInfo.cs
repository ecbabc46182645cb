/*
 * Describes stored log records and the requests used to write, search, roll over and delete them.
 * LogSearchParam gathers filters, with nested classes for a user, a date window and content. Most
 * of its members are nullable or reference types, so each can be left unset apart from the rest,
 * and LogSearchResult returns the matching LogDetailInfo rows. LogSet carries the fields of one
 * record to write: the same fields as LogDetailInfo, less sysID, logNo, insertDate and
 * ContentsKind. LogDel names a single record by number, while LogBatchDel selects by system,
 * cut-off date and eternal kind, with a limit on how many are processed.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lorvolin.PRIVATRA.ICV.COMMON;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    [Serializable]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class LogSearchParam
    {
        [Serializable]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class FilterUser
        {
            public string userNum; // ユーザ番号
            public Int32? groupID; // グループＩＤ
        }

        /// <summary>
        /// Both bounds are DateTime?, so either can be left null independently of the other.
        /// </summary>
        [Serializable]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class FilterDateTime
        {
			// Nullableに変更
            public DateTime? from; // 開始年月日
			// Nullableに変更
            public DateTime? to; // 終了年月日
        }

        [Serializable]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class FilterContents
        {
            /// <summary>
            /// No initializer, so this list is null unless the caller creates it.
            /// </summary>
            public List<Int32> entityID; // エンティティＩＤ
            public bool delContents; // 映像本体の削除フラグ
        }

        public Int16? sysID; // システムＩＤ
        public Int64? logNo; // ログ番号
        public List<OperationKind> filterKind; // ログ種別
        public List<FilterUser> filterUser; // ユーザ番号・グループＩＤ
        public FilterDateTime filterDate; // 操作日時
        public FilterDateTime filterDeleteDate; // 映像本体削除日時
        public bool? filterEternal; // 永続種別
        public FilterContents filterContents; // 映像にたいする操作
		/// <summary>
		/// OptionalField lets a stream without this field still deserialize. Formatter
		/// deserialization runs no field initializer, so in that case the value is null, while an
		/// object built with new starts at 0.
		/// </summary>
		[OptionalField(VersionAdded = 2)]
		public int? maxCounts = 0;      // 全世代容量オフロード処理で削除できるログ件数の最大数。１つのトランザクションの量を減らす場合に指定。
    }

    [Serializable]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class LogDetailInfo
    {
        public Int16 sysID; // システムＩＤ
        public Int64 logNo; // ログ番号
        public DateTime insertDate; // 記録日時
        public string operateUserNum1; // ユーザ番号
        public string operateUserNum2; // ユーザ番号
        public OperationKind kind; // ログ種別
        public Int32? entityID; // エンティティＩＤ
        public string sourceObject; // 指示元オブジェクト
        public string type; // 指示オブジェクト種別
        public string param1; // 指示オブジェクト付帯情報１
        public string param2; // 指示オブジェクト付帯情報２
        public bool eternal; // 永続種別
        public bool success; // 成功失敗
        public Int32? errorID; // エラーＩＤ
        public DateTime? deleteSource; // 削除日時（映像本体）

		/// <summary>
		/// Optional, so a stream that lacks it deserializes without error and leaves the value
		/// null.
		/// </summary>
		[OptionalField(VersionAdded = 2)]
		public Int32? ContentsKind;			// OperationKind.GetContents　コンテンツ種類
    }

    [Serializable]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class LogSearchResult
    {
        /// <summary>
        /// No initializer, so the list is null until the producer assigns one.
        /// </summary>
        public List<LogDetailInfo> info;
    }

    [Serializable]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class LogSet
    {
        public string operateUserNum1;
        public string operateUserNum2;
        public OperationKind kind;
        public Int32? entityID; // エンティティＩＤ
        public string sourceObject;
        public string type;
        public string param1;
        public string param2;
        public bool eternal;
        public bool success;
        public Int32? errorID; // エラーＩＤ
        public DateTime? deleteSource; // 削除日時（映像本体）
    }

    [Serializable]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class LogRolloverSet
    {
        public Int32 entityID; // エンティティＩＤ
        public int fromDriveId; // 切替前ドライブID
        public int toDriveId; // 切替後ドライブID
    }

    [Serializable]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class LogDel
    {
        public Int64 logNo; // ログ番号
    }

    [Serializable]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class LogBatchDel
    {
        public Int16 sysID; // システムＩＤ
        /// <summary>
        /// All four members are non-nullable, so every batch request carries a concrete value for
        /// each: DateTime.MinValue, false and 0 when never set.
        /// </summary>
        public DateTime deleteDate; // 削除日時
        public bool deleteEternal; // 削除対象とする永続種別
        public Int32 procLimit; // 処理件数上限
    }

    /// <summary>
    /// Internal, unlike every other type here; it pairs a start and an end progress value.
    /// </summary>
    [Serializable]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    internal class InnerTaskDLFileInfo
    {
        public Int32 startProgress;
        public Int32 endProgress;
    }
}
