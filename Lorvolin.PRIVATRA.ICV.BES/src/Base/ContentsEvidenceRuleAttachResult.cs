using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// -------------------------------------------------------------
    /// <summary>
    /// エビデンスルール適用クラス
    /// </summary>
    /// -------------------------------------------------------------
    [Serializable()]
    [Obfuscation(Exclude = false, Feature = "-rename")]
    public class ContentsEvidenceRuleAttachResult
    {
        /// <summary>システムID</summary>
        public Int16	sysID;
        /// <summary>取得終了情報ID</summary>
        public Int32	endID;
        /// <summary>情報リスト</summary>
        public List<EntityInfo> info = new List<EntityInfo>();

        /// -------------------------------------------------------------
        /// <summary>
        /// エビデンスルール適用クラス（エビデンス情報）
        /// </summary>
        /// -------------------------------------------------------------
        [Serializable()]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        public class EvidenceInfo
        {
            /// <summary>エビデンスID</summary>
            public Int32 id;

            /// <summary>ドライブ情報リスト</summary>
            public List<AttachDrive> drive = new List<AttachDrive>();
        }

        // No.11656対応 20130130 add start
        /// <summary>
        /// エビデンスルール適用クラス（ドライブ情報）
        /// </summary>
        /// -------------------------------------------------------------
        [Serializable]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        public class AttachDrive
        {
            /// <summary>ドライブID</summary>
            public Int32 driveID;

            /// <summary>フルパス</summary>
            public String fullPath;

            /// <summary>パス</summary>
            public String path;

            /// <summary>アカウント</summary>
            public String account;

            /// <summary>パスワード</summary>
            public String password;

            /// <summary>親ドライブID</summary>
            [OptionalField(VersionAdded = 2)]
            public Int32? ParentDriveId;
            /// <summary>ドライブ優先度</summary>
            [OptionalField(VersionAdded = 2)]
            public Int32? Priority;

            /// <summary>下位ドライブ情報</summary>
            [OptionalField(VersionAdded = 2)]
            public List<AttachDrive> SubDrives;

            // No.11814 20131031 add start
            /// <summary>プロトコルタイプ</summary>
            [OptionalField(VersionAdded = 3)]
            public Protocol protocol;
            /// <summary>削除タイプ</summary>
            [OptionalField(VersionAdded = 3)]
            public DeletionMethod? deletionMethod;
            /// <summary>サーバ名</summary>
            [OptionalField(VersionAdded = 3)]
            public String serveraddress;
            /// <summary>タイムアウト値</summary>
            [OptionalField(VersionAdded = 3)]
            public FileAccessTimeout filetimeout;
            /// <summary>次のドライブ</summary>
            [OptionalField(VersionAdded = 3)]
            public ContentsEvidenceRuleAttachResult.AttachDrive next;
            /// <summary>
            /// 下位ドライブへの引き継ぎ属性(OR条件){0:None,1:MaxRetention,2:DualRecord,4:Repair,8:SyncDevice}
            /// </summary>
            [OptionalField(VersionAdded = 3)]
            public DriveAttribute attr;
            // No.11814 20131031 add end
        }
        // No.11656対応 20130130 add end

        /// -------------------------------------------------------------
        /// <summary>
        /// エビデンスルール適用クラス（対象エビデンス）
        /// </summary>
        /// -------------------------------------------------------------
        [Serializable()]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        public class EntityInfo
        {
            /// <summary>エンティティID</summary>
            public Int32	entityID;

            /// <summary>追加情報</summary>
            public List<EvidenceInfo> newEvidence;

            /// <summary>現状維持情報</summary>
            public List<EvidenceInfo> curEvidence;

            /// <summary>削除対象情報</summary>
            public List<EvidenceInfo> delEvidence;

            /// <summary>グループに該当しない情報</summary>
            public List<Int32> noGroup;

            // 10166対応 20130617 add start
            /// <summary>ドライブ変更内容フラグ</summary>
            [OptionalField(VersionAdded = 2)]
            public bool? drvChange;

            /// <summary>権限変更内容フラグ</summary>
            [OptionalField(VersionAdded = 2)]
            public bool? pmtChange;

            /// <summary>移動ルール情報</summary>
            [OptionalField(VersionAdded = 2)]
            public List<EvidenceInfo> datEvidence;
            // 10166対応 20130617 add end
        }
    }
}
