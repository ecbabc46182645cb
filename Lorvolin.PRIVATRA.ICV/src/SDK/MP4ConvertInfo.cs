/*
 * Describes one MP4 conversion request as DataContract types. MP4ConvertInfo holds the cut-out
 * instructions (channels, time range, reason, OSD) and the status, error code and progress
 * results. It nests an AzureProxyInfo for proxy and storage settings and a list of MP4FileInfo
 * entries. Only members marked DataMember are serialized, so a field added without that attribute
 * is dropped whenever the object is serialized.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Reflection;
using Lorvolin.PRIVATRA.ICV.BES.Base;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// 仮想クリップ生成情報
    /// </summary>
    [Obfuscation(Feature = "renaming", Exclude = false), DataContract]
    public class MP4ConvertInfo
    {
        /// <summary>
        /// 配信要求ID
        /// </summary>
        [DataMember]
        public Int64 requestID;

        /// <summary>
        /// 元コンテンツID
        /// </summary>
        [DataMember]
        public String contentsID;

        /// <summary>
        /// 仮想クリップコンテンツID
        /// </summary>
        [DataMember]
        public Int32 mp4contentsID;

        /// <summary>
        /// ステータス】実行状態（要求　実行中　正常完了　異常完了）
        /// </summary>
        [DataMember]
        public QueueStatus status;

        /// <summary>
        /// 【結果】エラーコード
        /// </summary>
        [DataMember]
        public Int32 errorCode;

        /// <summary>
        /// 【結果】進捗率
        /// </summary>
        [DataMember]
        public Int32 progress;

        /// <summary>
        /// 【指示】元ビデオ切り出し対象CH映像 FE_MKSDK.MP4CONVERT_CH_INVALIDかFE_MKSDK.MP4CONVERT_CH_MIXで指定　
        /// </summary>
        [DataMember]
        public Int32 videoChannel;

        /// <summary>
        /// 【指示】元オーディオ切り出しCH音声の有効無効
        /// </summary>
        [DataMember]
        public Boolean[] audioChannel;

        /// <summary>
        /// 【指示】後付けビデオ対応　後付けオーディオ切り出しCH音声の有効無効
        /// </summary>
        [DataMember]
        public Boolean[] camAudioChannel;

        /// <summary>
        /// 【指示】元オーディオLRミックスの有効
        /// </summary>
        [DataMember]
        public Boolean isAudioLRMode;

        /// <summary>
        /// 【指示】切り出し開始時刻
        /// </summary>
        [DataMember]
        public String startTime;

        /// <summary>
        ///【指示】切り出し終了時刻
        /// </summary>
        [DataMember]
        public String endTime;

        /// <summary>
        /// 【指示】仮想クリップ生成理由
        /// </summary>
        [DataMember]
        public String requestType;

        /// <summary>
        /// Kept as its own member next to requestType; nothing in this class links the two, so code
        /// that sets one must handle the other itself.
        /// </summary>
        [DataMember]
        public String currentRequestType;

        /// <summary>
        /// 【指示】仮想クリップ生成理由
        /// </summary>
        [DataMember]
        public String requestNote;

        /// <summary>
        /// Independent of requestNote; the pair is serialized as two separate members.
        /// </summary>
        [DataMember]
        public String currentRequestNote;
	
        /// <summary>
        /// 【指示】切り出し指示理由の案件番号
        /// </summary>
        [DataMember]
        public String caseNumber;

        /// <summary>
        /// DataMember names default to the field name and are case-sensitive, so this, caseNumber
        /// and casenumber are three distinct serialized members.
        /// </summary>
        [DataMember]
        public String currentCaseNumber;

        /// <summary>
        /// 【指示】OSD付与情報
        /// </summary>
        [DataMember]
        public MP4OSDInfo osdInfo;

        /// <summary>
        /// 【指示】OSD文字列のリスト
        /// </summary>
        [DataMember]
        public List<String> osdname;

        /// <summary>
        /// レジストリ増加番号
        /// </summary>
        [DataMember]
        public Int32 registNo;

        /// <summary>
        /// DTR集計対象判断用
        /// </summary>
        [DataMember]
        public String historyDisplay;

        /// <summary>
        /// 削除フラグ（true：削除済み／false：未削除）
        /// </summary>
        [DataMember]
        public Boolean delete;
        /// <summary>
        /// Separate from both requestNote and currentRequestNote.
        /// </summary>
        [DataMember]
        public String note;
        [DataMember]
        public String casenumber;
        [DataMember]
        public String path;
        /// <summary>
        /// If a serialized payload omits this member, the field keeps its default of false.
        /// </summary>
        [DataMember]
        public bool isUseAzureProxyServer;
        /// <summary>
        /// Null unless assigned; when set, it is serialized nested inside this object.
        /// </summary>
        [DataMember]
        public AzureProxyInfo azureinfo;
        /// <summary>
        /// Null unless assigned; each entry pairs a file kind with a file name.
        /// </summary>
        [DataMember]
        public List<MP4FileInfo> files;
    }

    /// <summary>
    /// Holds proxy server and storage account settings, plus a retry count and timeout for writes
    /// and another pair for reads.
    /// </summary>
    [Obfuscation(Feature = "renaming", Exclude = false), DataContract]
    public class AzureProxyInfo
    {
        [DataMember]
        public string proxyserverIP;
        [DataMember]
        public string storageAccount;
        [DataMember]
        public string serverAddress;
        [DataMember]
        public string password;
        /// <summary>
        /// Write settings; reads use the separate readretry and readtimeout pair below.
        /// </summary>
        [DataMember]
        public int writeretry;
        [DataMember]
        public int writetimeout;
        [DataMember]
        public int readretry;
        [DataMember]
        public int readtimeout;
    }

    /// <summary>
    /// Describes one file of a conversion as a kind and a name; MP4ConvertInfo.files holds a list
    /// of these.
    /// </summary>
    [Obfuscation(Feature = "renaming", Exclude = false), DataContract]
    public class MP4FileInfo
    {
        [DataMember]
        public ContentsFileKind kind;
        [DataMember]
        public String filename;
    }
}
