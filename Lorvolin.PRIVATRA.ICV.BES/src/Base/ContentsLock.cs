/*
 * Lock request that only two static factories build, because the constructor is private.
 * UseNewLock fills newLock with a system id and an entity id, and UseUpdateLock fills updateLock
 * with an existing lock id. Each factory sets one of the two parts and leaves the other null, so a
 * reader can tell the kind of request from whichever property is non-null. All state is protected
 * and exposed only through read-only properties.
 */
namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    using System;
    using System.Reflection;
    using System.Runtime.Serialization;

    [Serializable, Obfuscation(Feature="-rename", Exclude=false)]
    public class ContentsLock
    {
        protected ContentsLockNew newLock;
        protected ContentsLockUpdate updateLock;
        protected ContentsLockKind lockKind;
        protected int delaySec;
        protected bool share;
        protected bool checkOnly;

        /// <summary>
        /// Private, so instances come only from UseNewLock or UseUpdateLock.
        /// </summary>
        private ContentsLock()
        {
        }

        public ContentsLockNew NewLock
        {
            get
            {
                return this.newLock;
            }
        }

        public ContentsLockUpdate UpdateLock
        {
            get
            {
                return this.updateLock;
            }
        }

        public ContentsLockKind LockKind
        {
            get
            {
                return this.lockKind;
            }
        }

        public int DelaySec
        {
            get
            {
                return this.delaySec;
            }
        }

        public bool Share
        {
            get
            {
                return this.share;
            }
        }

        public bool CheckOnly
        {
            get
            {
                return this.checkOnly;
            }
        }

        /// <summary>
        /// Forwards with carePlayLock false, so share follows the FileDelete rule alone.
        /// </summary>
        public static ContentsLock UseNewLock(short sysID, int entityID, ContentsLockKind lockKind, int delaySec, bool checkOnly)
        {
            return UseNewLock(sysID, entityID, lockKind, delaySec, checkOnly, false);
        }

        public static ContentsLock UseNewLock(short sysID, int entityID, ContentsLockKind lockKind, int delaySec, bool checkOnly, bool carePlayLock)
        {
            ContentsLock result = new ContentsLock();
            result.newLock = new ContentsLockNew();
            result.newLock.sysID = sysID;
            result.newLock.entityID = entityID;
            result.lockKind = lockKind;
            result.delaySec = delaySec;
            result.checkOnly = checkOnly;
            // share is false when lockKind has the FileDelete bit and true otherwise.
            if ((lockKind & ContentsLockKind.FileDelete) != 0)
            {
                result.share = false;
            }
            else
            {
                result.share = true;
            }
            // carePlayLock overrides the rule above: share becomes true even when FileDelete is
            // set, and FilePlay is added, so FileDelete with carePlayLock gives FileDelete |
            // FilePlay with share true.
            if (carePlayLock) 
            {
                result.share = true;
                result.lockKind = result.lockKind | ContentsLockKind.FilePlay;
            }
            return result;
        }

        /// <summary>
        /// Only the lock id and the delay are set; lockKind stays 0, share and checkOnly stay
        /// false, and NewLock returns null.
        /// </summary>
        public static ContentsLock UseUpdateLock(long lockID, int delaySec)
        {
            ContentsLock result = new ContentsLock();
            result.updateLock = new ContentsLockUpdate();
            result.updateLock.lockID = lockID;
            result.delaySec = delaySec;
            return result;
        }

        [Serializable, Obfuscation(Feature="-rename", Exclude=false)]
        public class ContentsLockNew
        {
            public short sysID;
            public int entityID;
            [OptionalField(VersionAdded=2)]
            public bool linkLock;
            [OptionalField(VersionAdded=3)]
            public bool mp4linkLock;
        }

        [Serializable, Obfuscation(Feature="-rename", Exclude=false)]
        public class ContentsLockUpdate
        {
            public long lockID;
        }
    }
}
