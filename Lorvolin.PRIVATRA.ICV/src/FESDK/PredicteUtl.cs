/*
 * Supplies three string predicates that test, ignoring case, whether a file name ends in ".av",
 * ".av$" or ".av#".
 */
using System;
using Lorvolin.PRIVATRA.ICV.SDK;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    internal static class PredicteUtl
    {
        #region predicate
        /// <summary>
        /// .AV拡張子を持つファイルを抽出
        /// </summary>
        public static bool ExtructAVFiles(string str)
        {
            // ".AV"で終わるかどうか
            if (!str.ToLower().EndsWith(".av"))
            {
                // Because of ToLower, "CLIP.AV" matches here, but "clip.av$" does not. No name
                // satisfies more than one of the three tests.
                return false;
            }
            return true;
        }


        /// <summary>
        /// 未取得スナップショット退避フォルダに存在する
        /// 未取得のスナップショットファイルを抽出
        /// </summary>
        public static bool ExtructRestAVFiles(string str)
        {
            // ".av$"で終わるかどうか
            if (!str.ToLower().EndsWith(".av$"))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 未取得スナップショット退避フォルダに存在する
        /// 前回取得に失敗するなどしたスナップショットファイルを抽出
        /// </summary>
        public static bool ExtructRestFailAVFiles(string str)
        {
            // ".av#"で終わるかどうか
            if (!str.ToLower().EndsWith(".av#"))
            {
                return false;
            }
            return true;
        }
        #endregion
    }
}
