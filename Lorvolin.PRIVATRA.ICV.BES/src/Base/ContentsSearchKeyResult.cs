using System;
using System.Collections.Generic;
using System.Reflection;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// -------------------------------------------------------
    /// <summary>
    /// コンテンツキー検索結果クラス
    /// </summary>
    /// -------------------------------------------------------
    [Serializable()]
    [Obfuscation(Exclude = false, Feature = "-rename")]
    public class ContentsSearchKeyResult
    {
        /// <summary>コンテンツ情報</summary>
        public List<ContentsIDInfo>		contInfo		= new List<ContentsIDInfo>();
    }

    /// -------------------------------------------------------
    /// <summary>
    /// コンテンツキー検索結果クラス（コンテンツ情報）
    /// </summary>
    /// -------------------------------------------------------
    [Serializable()]
    [Obfuscation(Exclude = false, Feature = "-rename")]
    public class ContentsIDInfo
    {
        /// <summary>システムID</summary>
        public Int16			sysID;
        /// <summary>情報ID</summary>
        public Int32			entityID;
        /// <summary>コンテンツステータス</summary>
        public ContentsStatus	status;
    }
}
