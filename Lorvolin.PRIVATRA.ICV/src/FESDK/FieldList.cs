/*
 * Defines only limits for five string fields: how many entries each field's list may hold and how
 * many characters each entry may have. Variants cover firmware 1.9 and 2.5. Although it derives
 * from List<string>, it adds nothing beyond these constants and does not enforce them itself.
 */
#region using

using System;
using System.Collections.Generic;
using System.Reflection;

#endregion

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    #region Class

    /// <summary>
    /// 文字列の固定長固定数リスト
    /// </summary>
    [Obfuscation(Feature = "-constants",
        Exclude = (false))]
    public class FieldList : List<string>
    {
        #region 定義

        // Field文字列数
        public const Int32 Field1List_Max_Length = 100;
        public const Int32 Field2List_Max_Length = 100;
        public const Int32 Field3List_Max_Length = 100;
        public const Int32 Field4List_Max_Length = 100;
        /// <summary>
        /// Field5 allows ten times the entries of Fields 1 to 4: 1000 against 100.
        /// </summary>
        public const Int32 Field5List_Max_Length = 1000;

        // Field文字数
        public const Int32 Field1_Max_Length = 50;
        public const Int32 Field2_Max_Length = 50;
        public const Int32 Field3_Max_Length = 50;
        public const Int32 Field4_Max_Length = 50;
        public const Int32 Field5_Max_Length = 50;

        // ファームバージョン1.9の場合
        public const Int32 Field3_Max_Length_V19 = 10;
        /// <summary>
        /// Like Field3_Max_Length_V19, this cuts the firmware 1.9 entry length from 50 to 10
        /// characters.
        /// </summary>
        public const Int32 Field4_Max_Length_V19 = 10;

        // ファームバージョン2.5の場合
        public const Int32 Field1List_Max_Length_V25 = 1000;
        /// <summary>
        /// The 2.5 limits raise the Field1 to Field4 list sizes from 100 to 1000 entries. Field5 is
        /// 1000 in both sets.
        /// </summary>
        public const Int32 Field2List_Max_Length_V25 = 1000;
        public const Int32 Field3List_Max_Length_V25 = 1000;
        public const Int32 Field4List_Max_Length_V25 = 1000;
        public const Int32 Field5List_Max_Length_V25 = 1000;

        #endregion
    }

    #endregion
}
