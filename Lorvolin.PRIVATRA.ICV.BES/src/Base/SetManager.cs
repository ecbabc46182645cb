/*
 * A manager that adds only a Dispose override. It calls the inherited Disposing when disposing is
 * true, and it always returns true.
 */
using System.Reflection.Emit;
using System.Security.AccessControl;

using Lorvolin.PRIVATRA.ICV.BES.ErrorID;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    internal class SetManager : BaseManager, ISetManager
    {
        #region Behavior Overrides
        protected override bool Dispose(bool disposing)
        {
            // When disposing is false, nothing is released here.
            if(disposing)
            {
                this.Disposing();
            }
            return true;
        }
        #endregion
    }
}
