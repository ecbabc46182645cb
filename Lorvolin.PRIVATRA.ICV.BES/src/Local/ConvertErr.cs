/*
 * Maps a business-layer error code and a database error result onto one ULErrorID, and picks or
 * joins the message text that goes with it.
 */
using System;

using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;

namespace Lorvolin.PRIVATRA.ICV.BES.Local
{
    internal class ConvertErr
    {
        /// <summary>
        /// The database result is checked first, and err is looked at only when errDB.IsSuccess()
        /// is true. MaxCountOver gives TooManyResults, the four Failed_ codes fall through to
        /// DBOperationFailed, and any other database failure gives DBError. For err only the
        /// ErrorKindMask bits count: the Net and MachineSet kinds give SystemError, the DB kind
        /// gives DBError, and any other failing kind gives Internal.
        /// </summary>
        public static ULErrorID Convert(BesErrorID err, DBErrorInfo errDB)
        {
            //DBエラーの方を優先
            if (errDB.IsSuccess() == false)
            {
                switch (errDB.errID)
                {
                    case DBErrorID.MaxCountOver:
                        return ULErrorID.TooManyResults;
                    case DBErrorID.Failed_NG:
                    case DBErrorID.Failed_InsertData:
                    case DBErrorID.Failed_UpdateData:
                    case DBErrorID.Failed_DeleteData:
                        break;
                    default:
                        return ULErrorID.DBError;
                }
                return ULErrorID.DBOperationFailed;
            }
            else if (BesErrorUtl.IsSuccess(err) == false)
            {
                switch (err & BesErrorID.ErrorKindMask)
                {
                    case BesErrorID.ErrorNet:
                    case BesErrorID.ErrorMachineSet:
                        return ULErrorID.SystemError;
                    case BesErrorID.ErrorDB:
                        return ULErrorID.DBError;
                    default:
                        break;
                }
                return ULErrorID.Internal;
            }
            return ULErrorID.None;
        }

        /// <summary>
        /// With combine false, a non-empty database text replaces msg. With combine true, it is
        /// appended in parentheses: msg "Save failed" with err "timeout" gives "Save
        /// failed(timeout)".
        /// </summary>
        public static string GetErrMessage(string msg, DBErrorInfo errDB, bool combine)
        {
            //combineがTrueだったら後ろにDBのエラー文字列まで含めた文字列を返却する

            if (combine == false)
            {
                if (string.IsNullOrEmpty(errDB.err) == false)
                {
                    //DBのエラー文字列がある場合はこちらを優先
                    return errDB.err;
                }
                else
                {
                    return msg;
                }
            }
            else
            {
                if (string.IsNullOrEmpty(errDB.err) == false)
                {
                    return msg + "(" + errDB.err + ")";
                }
                else
                {
                    return msg;
                }
            }
        }

    }
}
