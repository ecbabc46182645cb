/*
 * Holds a database error code and a message, and reports success only when both are unset.
 */
using System;

using Lorvolin.PRIVATRA.ICV.BES.ErrorID;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// DBエラー情報
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    [Serializable]
    public class DBErrorInfo
    {
        /// <summary>
        /// DB回りのエラー
        /// </summary>
        public DBErrorID errID;

        /// <summary>
        /// エラー概要
        /// </summary>
        public string err = string.Empty;

        /// <summary>
        /// エラーなし判定
        /// </summary>
        /// <returns>正常に取得できたかどうかを判別するためのフラグ</returns>
        public bool IsSuccess()
        {
            //異常がない場合は成功を返す
            if (string.IsNullOrEmpty(err) && (ushort)errID == (ushort)DBErrorID.None)
            {
                // A null or empty message with errID None gives true; any message, or any ID other
                // than None, gives false; the IDs are compared as ushort values.
                return true;
            }
            return false;
        }
    }
}
