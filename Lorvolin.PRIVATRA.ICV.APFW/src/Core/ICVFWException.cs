/*
 * Exception type that only this assembly can construct, since both constructors are internal.
 */
using System;

namespace Lorvolin.PRIVATRA.ICV.APFW.Core
{
    public class ICVFWException : Exception
    {
        internal ICVFWException(string message) : base(message) { }

        /// <summary>
        /// Keeps the underlying failure reachable through InnerException.
        /// </summary>
        internal ICVFWException(string message, Exception innerException) : base(message, innerException) { }

    }
}
