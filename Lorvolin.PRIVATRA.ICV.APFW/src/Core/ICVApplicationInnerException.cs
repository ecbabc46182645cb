/*
 * A plain exception type deriving directly from Exception, whose constructors only forward the
 * message and inner exception to the base.
 */
namespace Lorvolin.PRIVATRA.ICV.APFW.Core
{
    using System;

    public class ICVApplicationInnerException : Exception
    {
        public ICVApplicationInnerException()
        {
        }

        public ICVApplicationInnerException(string message) : base(message)
        {
        }

        /// <summary>
        /// Wrapping keeps the original error reachable through InnerException.
        /// </summary>
        public ICVApplicationInnerException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
