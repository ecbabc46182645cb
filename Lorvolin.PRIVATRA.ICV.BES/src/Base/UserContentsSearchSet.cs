using System;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// ユーザ別コンテンツ検索設定
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    [Serializable]
    public class UserContentsSearchSet
    {
        /// <summary>
        /// 最大値登録可能数
        /// </summary>
        public int? regMax;
        
        /// <summary>
        /// ユーザ別コンテンツ検索設定（登録情報）
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Serializable]
        public class UserContentsSearchSetReq
        {
            /// <summary>
            /// ユーザID
            /// </summary>
            public int userID;
            
            /// <summary>
            /// 名称
            /// </summary>
            public string name = string.Empty;
            
            /// <summary>
            /// ユーザ別コンテンツ検索パラメータ
            /// </summary>
            public UserContentsSearchParam param = new UserContentsSearchParam();
        }

        /// <summary>
        /// ユーザ別コンテンツ検索設定（任意情報）
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Serializable]
        public class UserContentsSearchSetOpt
        {
            /// <summary>
            /// 備考
            /// </summary>
            public string note;
        }

        /// <summary>
        /// ユーザ別コンテンツ検索設定（登録情報）
        /// </summary>
        public UserContentsSearchSetReq reqInfo = new UserContentsSearchSetReq();

        /// <summary>
        /// ユーザ別コンテンツ検索設定（任意情報）
        /// </summary>
        public UserContentsSearchSetOpt optInfo = new UserContentsSearchSetOpt();
    }
}
