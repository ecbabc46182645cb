using System;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// ユーザ別コンテンツ検索条件変更
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    [Serializable]
    public class UserChangeContentsSearch
    {
        /// <summary>
        /// 登録情報
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Serializable]
        public class UserChangeContentsSearchReq
        {
            /// <summary>
            /// 検索条件ID
            /// </summary>
            public int searchID;
        }

        /// <summary>
        /// 任意情報
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [Serializable]
        public class UserChangeContentsSearchOpt
        {
            /// <summary>
            /// 名称検索パターン
            /// </summary>
            public string name;
            
            /// <summary>
            /// 備考検索パターン
            /// </summary>
            public string note;
            
            /// <summary>
            /// ユーザ別コンテンツ検索パラメータ
            /// </summary>
            public UserContentsSearchParam param;
        }

        /// <summary>
        /// ユーザ別コンテンツ検索条件変更（登録情報）
        /// </summary>
        public UserChangeContentsSearchReq reqInfo = new UserChangeContentsSearchReq();

        /// <summary>
        /// ユーザ別コンテンツ検索条件変更（任意情報）
        /// </summary>
        public UserChangeContentsSearchOpt optInfo = new UserChangeContentsSearchOpt();
    }
}
