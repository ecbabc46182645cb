/*
 * Sorts strings ordinally in ascending order, with null and empty strings last and equal to each
 * other; for example "b", "", "A" sorts to "A", "b", "".
 */
using System;
using System.Collections.Generic;

namespace Lorvolin.PRIVATRA.ICV.APFW.Util.SortUtil
{
    /// <summary>
    /// 文字列の昇順ソートの比較関数
    /// </summary>
    public class StrAscComparer : IComparer<string>
    {
        public int Compare(string x, string y)
        {
            if (string.IsNullOrEmpty(x) && string.IsNullOrEmpty(y)) return 0;
            if (string.IsNullOrEmpty(x)) return 1;
            if (string.IsNullOrEmpty(y)) return -1;
            return string.Compare(x, y, StringComparison.Ordinal);
        }
    }
}
