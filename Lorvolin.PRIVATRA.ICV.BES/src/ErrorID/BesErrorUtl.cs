using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;

namespace Lorvolin.PRIVATRA.ICV.BES.ErrorID
{
    /// <summary>
    /// エラーIDユーティリティクラス
    /// </summary>
    public static class BesErrorUtl
    {

        /// <summary>
        /// エラーでないか判定
        /// </summary>
        /// <param name="err">判定するエラーID</param>
        /// <returns>
        ///     true: エラー（BESErrorKindフラグのうち何れか場合も含む）でないエラー
        ///     false: エラー（BESErrorKindフラグが指定されている場合も含む）
        /// </returns>
        public static bool IsSuccess(this BesErrorID err)
        {
            if ((err & BesErrorID.ErrorKindMask) == 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// エラーでないか判定
        /// </summary>
        /// <param name="err">判定するエラーID</param>
        /// <returns>
        ///     true: エラー（NTErrorKindフラグのうち何れか場合も含む）でないエラー
        ///     false: エラー（NTErrorKindフラグが指定されている場合も含む）
        /// </returns>
        public static bool IsSuccess(this NTErrorID err)
        {
            if (((int)err & unchecked((int)0xFFF00000)) == 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// ネットワーク操作エラーIDから、機器情報取得/更新エラーIDに変換
        /// </summary>
        /// <param name="err">ネットワーク操作エラーID</param>
        /// <returns>機器情報取得/更新エラーID</returns>
        public static bool IsSuccess(this ULErrorID err)
        {
            return ULErrorUtl.IsSuccess(err);
        }

        public static BesErrorID ConvertID(this NTErrorID err)
        {
            return (BesErrorID)err;
        }

        /// <summary>
        /// 機器情報取得/更新エラーIDから、ネットワーク操作エラーIDに変換
        /// </summary>
        /// <param name="err">機器情報取得/更新エラーID</param>
        /// <returns>ネットワーク操作エラーID</returns>
        public static NTErrorID ConvertID(BesErrorID err)
        {
            return (NTErrorID)err;
        }
    }
}
