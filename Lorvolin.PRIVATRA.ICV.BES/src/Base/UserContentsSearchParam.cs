using System;
using System.Collections.Generic;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// ユーザ別コンテンツ検索パラメータ
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    [Serializable]
    public class UserContentsSearchParam
    {
        /// <summary>
        /// OR条件の領域の中の検索条件
        /// </summary>
        public List<List<ContentsSearchParam.IContentsSearchItem>> orItems = new List<List<ContentsSearchParam.IContentsSearchItem>>();
        
        /// <summary>
        /// AND条件の領域の中の検索条件
        /// </summary>
        public List<List<ContentsSearchParam.IContentsSearchItem>> andItems = new List<List<ContentsSearchParam.IContentsSearchItem>>();

        /// <summary>
        /// OR条件とAND条件の領域の整列条件
        /// </summary>
        public SearchPattern betweenListPattern;

        /// <summary>
        /// コンテンツの状態
        /// </summary>
        public ContentsStatus? contStatus;
    }
}
