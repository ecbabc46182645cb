/*
 * Carries the text of an exception raised by an API in the called process as its message.
 */
using System;

namespace Lorvolin.PRIVATRA.ICV.APFW.Core
{
    /// <summary>
    /// 呼び出し先プロセスのAPIで発生した例外
    /// </summary>
    public class ICVApplicationException : Exception
    {
        public ICVApplicationException(string exceptionInfo) : base(exceptionInfo)
        {
        }
    }
}
