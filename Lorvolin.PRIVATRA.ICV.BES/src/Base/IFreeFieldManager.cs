/*
 * Declares a disposable manager that stores free-field settings and reads them back, returning a
 * BesErrorID and DBErrorInfo detail.
 */
using System;
using System.Data.SqlClient;

using Lorvolin.PRIVATRA.ICV.BES.ErrorID;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    public interface IFreeFieldManager : IBaseManager, IDisposable
    {
        BesErrorID SetFreeField(FreeFieldSet ffSet, out DBErrorInfo err);
        BesErrorID GetFreeFieldInfo(FreeFieldGetParam param, out FreeFieldResult result, out DBErrorInfo err);
    }
}
