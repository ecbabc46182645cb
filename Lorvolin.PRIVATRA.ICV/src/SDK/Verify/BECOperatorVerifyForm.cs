/*
 * Builds the localized result message shown after evidence data verification from a service error
 * ID and a database error ID. The database ID selects the base resource text. When the database
 * reports OK, the service ID decides between the success and error text. For a failed service
 * result with database OK or the file-verify ID, a database error message is appended. The
 * DBErrorInfo overload only unwraps the ID and passes it on.
 */
using System.Text;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.BEC;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.APFW.Resource;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;

namespace Lorvolin.PRIVATRA.ICV.SDK.Verify
{
    /// <summary>
    /// 証拠品データ確認画面クラス
    /// </summary>
    public class BECOperatorVerifyForm
    {
        /// <summary>
        /// エラーIDとDBエラー情報の内容から結果メッセージを取得
        /// </summary>
        /// <param name="errID">エラーID</param>
        /// <param name="errInfo">DBエラー情報</param>
        /// <returns>結果メッセージ</returns>
        public static string GetResultString(BesErrorID errID, DBErrorInfo errInfo)
        {
            if (errInfo == null)
            {
                // A null error info yields a null message, not an error text, so callers have to
                // handle null.
                return null;
            }

            return GetResultString(errID, errInfo.errID);
        }

        /// <summary>
        /// エラーIDとDBエラーIDの内容から結果メッセージを取得
        /// </summary>
        /// <param name="errID">エラーID</param>
        /// <param name="dbErrInfoErrID">DBエラー情報のエラーID</param>
        /// <returns>結果メッセージ</returns>
        public static string GetResultString(BesErrorID errID, DBErrorID dbErrInfoErrID)
        {
            //BECError.GetDBErrorMessageで取得する文章を除くとこの値になる文字列
            string retStr = null;
            switch (dbErrInfoErrID)
            {
                case DBErrorID.DBERR_OK:
                    // With database OK, the service result decides: success gives the
                    // Verify.Succeeded text, and any failure, including a hash error, gives the
                    // Verify.Error text.
                    if (BesErrorUtl.IsSuccess(errID))
                    {
                        retStr = ICVResource.GetString("Verify.Succeeded");
                    }
                    else if (errID == BesErrorID.BS_ERR_VERIFY_HASH_ERROR)
                    {
                        retStr = ICVResource.GetString("Verify.Error");
                    }
                    else
                    {
                        retStr = ICVResource.GetString("Verify.Error");
                    }
                    break;
                case DBErrorID.DBERR_VERIFY_ILLECAL:       // 137
                    retStr = ICVResource.GetString("Verify.VerifyError");
                    break;
                case DBErrorID.DBERR_AUTH_ILLFORM:         // 102
                    retStr = ICVResource.GetString("Verify.RightError");
                    break;
                case DBErrorID.DBERR_SYS_NOTSUPPORTED:     // 6000
                    retStr = ICVResource.GetString("Verify.NotSupport");
                    break;
                case DBErrorID.DBERR_SYS_BADHANDLE:        // 6002
                    retStr = ICVResource.GetString("Verify.Error");
                    break;
                case DBErrorID.DBERR_SYS_RESOURCE:         // 6004
                    retStr = ICVResource.GetString("Verify.Error");
                    break;
                case DBErrorID.DBERR_VERIFY_NOHASH:        // 133
                    retStr = ICVResource.GetString("Verify.NoData");
                    break;
                // Any database ID not listed above, such as E_DB_FILE_VERIFY, falls back to the
                // generic Verify.Error text.
                default:
                    retStr = ICVResource.GetString("Verify.Error");
                    break;
            }

            if (!BesErrorUtl.IsSuccess(errID))
            {
                //DBErrorID.DBERR_OK(=0)を「上記以外のエラー」としているためそれ以外または
                //イベントファイルの一部破損(=3001)の場合はエラー理由を表示
                if (dbErrInfoErrID == 0 || dbErrInfoErrID == DBErrorID.E_DB_FILE_VERIFY)
                {
                    // The extra message is looked up by the enum member's name, because
                    // Enum.ToString returns the name for a defined value. For example, a failed
                    // errID with E_DB_FILE_VERIFY gives the Verify.Error text, a space, then the
                    // message for that name. A successful errID never gets this suffix.
                    retStr = retStr + " " + BECError.GetDBErrorMessage(dbErrInfoErrID.ToString());
                }
            }
            return retStr;
        }
    }
}
