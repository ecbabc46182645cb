using Lorvolin.PRIVATRA.ICV.NETWORK.Base;

namespace Lorvolin.PRIVATRA.ICV.BES.Local
{
    /// <summary>
    /// Event Argument Checker Class
    /// </summary>
    class ArgsChecker
    {
        /// <summary>
        /// ArgsChecker 
        /// this class does not constract.
        /// </summary>
        private ArgsChecker()
        {
        }

        /// <summary>
        /// object type check function.
        /// </summary>
        /// <param name="obj">checking object parameter</param>
        /// <param name="type">checking type parameter ( fullnamespace )</param>
        /// <returns></returns>
        static public bool ArgsCheck(object obj, string type)
        {
            // Compares the full runtime type name, so a subclass of the wanted type is rejected.
            if (obj == null || obj.GetType().ToString() != type)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// method overload.
        /// dataobject or filepath check function
        /// </summary>
        /// <param name="obj">ReceiveNetEventArgs parameter</param>
        /// <param name="type">checking type parameter ( fullnamespace )</param>
        /// <returns></returns>
        static public bool ArgsCheck(ReceiveNetEventArgs obj, string type)
        {
            if (obj == null)
            {
                return false;
            }

            // A non-empty FilePath is accepted without looking at DataPack, so file-based events
            // pass whatever type is asked for.
            if (!string.IsNullOrEmpty(obj.FilePath))
            {
                return true;
            }

            if (obj.DataPack == null || obj.DataPack.DataObject == null || obj.DataPack.DataObject.GetType().ToString() != type)
            {
                return false;
            }

            return true;
        }
    }

    /// <summary>
    /// Thread Synchronization flag
    /// base
    /// </summary>
    class SyncBool
    {
        /// <summary>
        /// A bare field with no locking or volatile; SyncFlag gives no memory barrier by itself.
        /// </summary>
        protected bool syncFlag;

        /// <summary>
        /// thread synchronization property
        /// </summary>
        public bool SyncFlag
        {
            set
            {
                this.syncFlag = value;
            }
            get
            {
                return this.syncFlag;
            }
        }
    }
}
