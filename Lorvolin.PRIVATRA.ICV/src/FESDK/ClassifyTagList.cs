using System;
using System.Collections.Generic;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// 分類タグ候補リストクラス
    /// 最大登録数は50、分類タグ候補として発行した製品リジスタ登録可能リストは10
    /// </summary>
    [Serializable()]
	[System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
	[System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
	public class ClassifyTagList : List<string>
    {
         /// <summary>
        /// 最大登録数
        /// </summary>
        public const int Max_Number = 50;

        /// <summary>
        /// 製品リジスタ登録可能数
        /// </summary>
        public const int Register_Max_Number = 10;

        /// <summary>
        /// 文字列最大長
        /// </summary>
        public const int Max_StringLength = 99;
    }
}
