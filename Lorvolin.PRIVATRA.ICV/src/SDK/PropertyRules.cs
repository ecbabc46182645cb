using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using Lorvolin.PRIVATRA.ICV.BES.Base;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// 賞罰規程
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "-rename")]
    [DataContract]
    public class PropertyRules
    {
        #region メンバ変数

        /// <summary>
        /// 総保存期間（日）<br>
        /// server
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public int totalRetention { get; set; }

        /// <summary>
        /// 配下全てのドライブの保存日数について最大の日数<br>
        /// server
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public int maxRetention { get; set; }

        /// <summary>
        /// 賞罰規程情報<br>
        /// server
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public List<RulesInfo> ruleslist = new List<RulesInfo>();

        /// <summary>
        /// グループ共有情報<br>
        /// server
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public List<GroupInfo> grouplist = new List<GroupInfo>();

        /// <summary>
        /// ユーザー情報<br>
        /// server
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public List<UserInfo> userlist = new List<UserInfo>();

        /// <summary>
        /// 保管期限テキスト情報<br>
        /// server
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public List<string> retentionStrings = new List<string>();

        /// <summary>
        /// フリーフィールド表示情報<br>
        /// server
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public FreeFieldInfo freefieldInfo = new FreeFieldInfo();

        /// <summary>
        /// 再配分シミュレーション情報<br>
        /// server
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public BECRetentionSimurateInfo becRetentionSimurateInfo = new BECRetentionSimurateInfo();
        #endregion

        #region 詳細情報


        /// <summary>
        /// 権限情報
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataContract]
        public class RulePermission
        {
            #region サブクラス

            /// <summary>
            /// ユーザー権限情報
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataContract]
            public class RulePermissionUser
            {
                #region メンバ変数

                /// <summary>
                /// ユーザーID<br>
                /// server
                /// </summary>
                [Obfuscation(Exclude = false, Feature = "-rename")]
                [DataMember]
                public List<int> userID = new List<int>();

                /// <summary>
                /// 権限情報<br>
                /// server
                /// </summary>
                [Obfuscation(Exclude = false, Feature = "-rename")]
                [DataMember]
                public List<Permission> permission = new List<Permission>();

                #endregion
            }

            /// <summary>
            /// グループ権限情報
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataContract]
            public class RulePermissionGroup
            {
                #region メンバ変数

                /// <summary>
                /// グループID<br>
                /// server
                /// </summary>
                [Obfuscation(Exclude = false, Feature = "-rename")]
                [DataMember]
                public List<int> groupID = new List<int>();

                /// <summary>
                /// 権限情報<br>
                /// server
                /// </summary>
                [Obfuscation(Exclude = false, Feature = "-rename")]
                [DataMember]
                public List<Permission> permission = new List<Permission>();

                #endregion
            }
            #endregion
            #region メンバ変数

            /// <summary>
            /// ユーザー権限情報リスト<br>
            /// server
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public List<RulePermissionUser> userPermission = new List<RulePermissionUser>();

            /// <summary>
            /// グループ権限情報リスト<br>
            /// server
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public List<RulePermissionGroup> groupPermission = new List<RulePermissionGroup>();

            #endregion
        }

        /// <summary>
        /// グループ共有情報
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataContract]
        public class GroupInfo
        {
            #region メンバ変数

            /// <summary>
            /// グループID<br>
            /// server
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public int groupID;

            /// <summary>
            /// グループ名称<br>
            /// server
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public string name;

            #endregion
        }

        /// <summary>
        /// ユーザー情報
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataContract]
        public class UserInfo
        {
            #region メンバ変数

            /// <summary>
            /// ユーザーID<br>
            /// server
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public int userID;

            /// <summary>
            /// ユーザーID文字列<br>
            /// server
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public string userNum;

            #endregion
        }

        /// <summary>
        /// ドライブ情報
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataContract]
        public class RuleDrive
        {
            #region メンバ変数

            /// <summary>
            /// ドライブID<br>
            /// server
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public int driveID;

            /// <summary>
            /// パス（物理／ネット）<br>
            /// server
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public string path;

            /// <summary>
            /// コンテンツ格納先<br>
            /// server
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public bool isContents;

            /// <summary>
            /// ドライブ名称<br>
            /// server
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public string name;

            /// <summary>
            /// 無期限指定<br>
            /// server
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public bool unlimited;

            /// <summary>
            /// 保存期間<br>
            /// server
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public int retention;

            /// <summary>
            /// 退避先ドライブID<br>
            /// server
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public int nextDriveID;

            /// <summary>
            /// 退避先<br>
            /// server
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public RuleDrive nextDrive;

            /// <summary>
            /// サブドライブ<br>
            /// server
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public List<DriveDetailInfo> subDrives;
            #endregion
        }

        /// <summary>
        /// 条件
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataContract]
        public class Criteria
        {
            #region メンバ変数

            /// <summary>
            /// 事案分類<br>
            /// server
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public string classify;

            /// <summary>
            /// 担当者1<br>
            /// server
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public string officer1;

            /// <summary>
            /// 担当者2<br>
            /// server
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public string officer2;

            /// <summary>
            /// ブックマーク<br>
            /// server
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public string bookmark;

            /// <summary>
            /// フリーフィールド1<br>
            /// server
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public string field1;

            /// <summary>
            /// フリーフィールド2<br>
            /// server
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public string field2;

            /// <summary>
            /// フリーフィールド3<br>
            /// server
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public string field3;

            /// <summary>
            /// フリーフィールド4<br>
            /// server
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public string field4;

            /// <summary>
            /// フリーフィールド5<br>
            /// server
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public string field5;

            /// <summary>
            /// コンテンツ区分<br>
            /// server
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public int? contentskind;

            #endregion
        }

        /// <summary>
        /// 賞罰規程
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataContract]
        public class RulesInfo
        {
            #region メンバ変数

            /// <summary>
            /// 賞罰規程ID<br>
            /// server
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public int evidenceID;

            /// <summary>
            /// 名前<br>
            /// server
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public string name;
            /// <summary>
            /// 保存期間<br>
            /// server
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public int retention;

            /// <summary>
            /// 無効<br>
            /// server
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public bool invalid;

            /// <summary>
            /// 条件情報<br>
            /// server
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public Criteria criteria = new Criteria();

            /// <summary>
            /// 権限情報<br>
            /// server
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public RulePermission permission = new RulePermission();

            /// <summary>
            /// ドライブ情報<br>
            /// server
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public List<RuleDrive> drives = new List<RuleDrive>();

            #endregion
        }
        #endregion
    }
}
