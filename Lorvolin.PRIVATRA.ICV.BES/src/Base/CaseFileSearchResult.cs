using System;
using System.Collections.Generic;
using System.Reflection;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// --------------------------------------------
    /// <summary>
    /// 事件ファイル検索結果クラス
    /// </summary>
    /// --------------------------------------------
    [Serializable()]
    [Obfuscation(Exclude = false, Feature = "-rename")]
    public class CaseFileSearchResult
    {
        /// <summary>事件ファイル情報</summary>
        public List<CaseFileInfo> info = new List<CaseFileInfo>();
    }
}
