/*
 * Orders strings ascending for Array.Sort through the non-generic IComparer. Null or empty strings
 * go after all others and compare equal to each other; a non-string argument makes the cast throw.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;

#endregion

namespace Lorvolin.PRIVATRA.ICV.InCarVideoXWrapper
{
    /// <summary>
    /// 文字列の昇順ソートクラス
    /// </summary>
    class StringAscendingComparer : IComparer
    {
        /// <summary>
        /// 文字列の昇順を比較する
        /// </summary>
        /// <param name="x">文字列1</param>
        /// <param name="y">文字列2</param>
        /// <returns></returns>
        public int Compare(object x, object y)
        {
            // どちらとも空の場合は同一
            if ((true == String.IsNullOrEmpty((string)x))
                && (true == String.IsNullOrEmpty((string)y)))
            {
                return 0;
            }

            // xが空だった場合はyが前
            if (true == String.IsNullOrEmpty((string)x))
            {
                return 1;
            }

            // yが空だった場合はxが前
            if (true == String.IsNullOrEmpty((string)y))
            {
                return -1;
            }

            // Non-empty strings use String.Compare, which is culture-sensitive rather than
            // ordinal.
            return String.Compare((string)x, (string)y);
        }
    }
}
