/*
 * Serializable verify request for a content entity; properties wrap two private fields so callers
 * see plain bools.
 */
namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    using System;
    using System.Reflection;
    using System.Runtime.Serialization;

    [Serializable, Obfuscation(Feature="-rename", Exclude=false)]
    public class VideoVerify
    {
        public int entityID;
        public AddtoLibCheck check;
        [OptionalField(VersionAdded=2)]
        private bool? fileExistenceCheck = false;
        /// <summary>
        /// Not optional for serialization, so it is always read from the stream; the initial true
        /// applies only to newly constructed instances.
        /// </summary>
        public bool permitCheck = true;
        [OptionalField(VersionAdded=3)]
        public bool azureDownloaded;
        [OptionalField(VersionAdded=4)]
        private bool verifyCallFromBEC;

        public bool FileExistenceCheck
        {
            get
            {
                return this.fileExistenceCheck.GetValueOrDefault();
            }
            set
            {
                // Always stores a non-null value, so after any set the getter returns exactly what
                // was set.
                this.fileExistenceCheck = new bool?(value);
            }
        }

        public bool VerifyCallFromBEC
        {
            get
            {
                return this.verifyCallFromBEC;
            }
            set
            {
                this.verifyCallFromBEC = value;
            }
        }
    }
}
