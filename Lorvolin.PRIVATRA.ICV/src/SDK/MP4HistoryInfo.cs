using System;
using System.Runtime.Serialization;
using System.Reflection;
using Lorvolin.PRIVATRA.ICV.BES.Base;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// MP4ファイル操作履歴情報
    /// </summary>
    [Obfuscation(Feature = "renaming", Exclude = false), DataContract]
    public class MP4HistoryInfo
    {
        /// <summary>
        /// システムキー
        /// </summary>
        [DataMember]
        public Int32 systemID;

        /// <summary>
        /// コンテンツ番号
        /// </summary>
        [DataMember]
        public Int32 contentsID;

        /// <summary>
        /// 配信要求ID
        /// </summary>
        [DataMember]
        public Int64 requestID;

        /// <summary>
        /// 操作履歴番号
        /// </summary>
        [DataMember]
        public Int32 historyNo;

        /// <summary>
        /// ユーザID
        /// </summary>
        [DataMember]
        public Int32 userid;

        /// <summary>
        /// UID
        /// </summary>
        [DataMember]
        public String uid;

        /// <summary>
        /// バックワーカー
        /// </summary>
        [DataMember]
        public Boolean backworker;
        
        /// <summary>
        /// 要求元機能
        /// </summary>
        [DataMember]
        public MP4HistorySvcKind service;

        /// <summary>
        /// 仮想クリップ操作
        /// </summary>
        [DataMember]
        public MP4HistoryActionClipKind actionClip;

        /// <summary>
        /// MP4秘匿化操作
        /// </summary>
        [DataMember]
        public MP4HistoryActionRedactKind actionRedact;

        /// <summary>
        /// MP4ファイル配信操作
        /// </summary>
        [DataMember]
        public MP4HistoryActionPublishKind actionPublish;

        /// <summary>
        /// MP4ファイルエクスポート操作
        /// </summary>
        [DataMember]
        public MP4HistoryActionExportKind actionExport;

        /// <summary>
        /// 投稿映像編集操作
        /// </summary>
        [DataMember]
        public MP4HistoryActionEditKind actionEdit;

        /// <summary>
        /// 詳細
        /// </summary>
        [DataMember]
        public String detail;

        /// <summary>
        /// 操作時刻
        /// </summary>
        [DataMember]
        public String insertDate;
    }
}
