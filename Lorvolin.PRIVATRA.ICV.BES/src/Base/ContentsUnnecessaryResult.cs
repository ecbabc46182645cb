/*
 * Holds the result of a search for contents whose files are flagged as unnecessary. info starts as
 * an empty list and gets one ContentsUnnecessaryResultInfo per hit, giving the system, the
 * content, its status, its path and its key.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// -------------------------------------------------------
    /// <summary>
    /// コンテンツ不要情報検索結果クラス
    /// </summary>
    /// -------------------------------------------------------
    [Serializable()]
    [Obfuscation(Exclude = false, Feature = "-rename")]
    public class ContentsUnnecessaryResult
    {
        /// <summary>情報</summary>
        public List<ContentsUnnecessaryResultInfo>	info = new List<ContentsUnnecessaryResultInfo>();
    }

    /// -------------------------------------------------------
    /// <summary>
    /// コンテンツ不要情報検索結果クラス（コンテンツ情報）
    /// </summary>
    /// -------------------------------------------------------
    [Serializable()]
    public class ContentsUnnecessaryResultInfo
    {
        /// <summary>コンテンツ不要情報検索結果クラス（コンテンツ情報）</summary>
        public short sysID;				// システムID
        public int entityID;			// 情報ID
        public ContentsStatus status;	// ファイル不要なコンテンツステータス
        /// <summary>
        /// path and fileKey are plain strings with no defaults, so rows built without them hold
        /// null.
        /// </summary>
        public String path;				// コンテンツのパス情報
        public String fileKey;			// 識別情報
    }
}
