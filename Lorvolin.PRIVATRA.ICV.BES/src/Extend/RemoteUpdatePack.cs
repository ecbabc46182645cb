/*
 * Holds a version string, optional hardware info and a ULErrorID result, all set only through the
 * constructors and exposed read-only. IsSendResult and IsUpdate classify the pack solely by
 * whether the result differs from ERR_NONE.
 */
using System;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;
using System.Reflection;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    [Serializable, 
     Obfuscation(
       Exclude = false, 
       Feature = "-rename")]
    class RemoteUpdatePack
    {
        public string Version
        {
            get
            {
                return this.version;
            }
        }

        public HardwareInfo? Hardware
        {
            get
            {
                return this.info;
            }
        }

        public ULErrorID Result
        {
            get
            {
                return this.result;
            }
        }

        protected HardwareInfo? info = null;
        protected string version = null;
        protected ULErrorID result = ULErrorID.ERR_NONE;

        public RemoteUpdatePack(RemoteUpdateArgs args)
        {
            this.version = args.Version;
            this.info = args.Hardware;
            this.result = args.UpdateResult;
        }

        /// <summary>
        /// Leaves version and hardware null; any result other than ERR_NONE here makes IsSendResult
        /// true.
        /// </summary>
        public RemoteUpdatePack(ULErrorID result)
        {
            this.result = result;
        }

        public RemoteUpdatePack(ULErrorID result, string version)
        {
            this.version = version;
            this.result = result;
        }

        /// <summary>
        /// With no arguments the result stays ERR_NONE, so IsUpdate returns true and IsSendResult
        /// returns false.
        /// </summary>
        public RemoteUpdatePack()
        {
        }

        /// <summary>
        /// Always the opposite of IsSendResult: true exactly when result equals ERR_NONE.
        /// </summary>
        public bool IsUpdate()
        {
            if (this.IsSendResult())
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        public bool IsSendResult()
        {
            if (this.result != ULErrorID.ERR_NONE)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
