using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using Lorvolin.PRIVATRA.ICV.BES.Base;

namespace Lorvolin.PRIVATRA.ICV.SDK {
    /// <summary>
    /// 評価結果
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "-rename")]
    [DataContract]
    public class EvaluateInfo {

        #region サブクラス

        /// <summary>
        /// グループ権限結果情報
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataContract]
        public class GroupPermInfo {
            #region メンバ変数

            /// <summary>
            /// エラー時　グループ名称<br>
            /// server
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public string name;

            /// <summary>
            /// 権限情報<br>
            /// server
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public List<Permission> perm = new List<Permission>();
            #endregion
        }

        /// <summary>
        /// 賞罰規程権限結果情報
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataContract]
        public class RulePermInfo {
            #region メンバ変数

            /// <summary>
            /// エラー時　賞罰規程名称<br>
            /// server
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public string name;

            /// <summary>
            /// ユーザー権限情報<br>
            /// server
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public List<Permission> userPerm = new List<Permission>();

            /// <summary>
            /// グループ権限情報<br>
            /// server
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public List<Permission> groupPerm = new List<Permission>();

            /// <summary>
            /// マージ権限情報<br>
            /// server
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public List<Permission> mergePerm = new List<Permission>();
            #endregion
        }
        #endregion

        #region メンバ変数

        /// <summary>
        /// ユーザー権限情報<br>
        /// server
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public List<Permission> userPerm = new List<Permission>();

        /// <summary>
        /// グループ権限情報リスト<br>
        /// server
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public List<GroupPermInfo> groupPerm = new List<GroupPermInfo>();

        /// <summary>
        /// 賞罰規程権限情報リスト<br>
        /// server
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public List<RulePermInfo> rulePerm = new List<RulePermInfo>();

        /// <summary>
        /// 総権限情報リスト<br>
        /// server
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public List<Permission> totalPerm = new List<Permission>();

        #endregion
    }
}
