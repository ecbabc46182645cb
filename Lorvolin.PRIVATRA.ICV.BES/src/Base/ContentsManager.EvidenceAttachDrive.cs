namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    internal partial class ContentsManager
    {
        /// <summary>
        /// One drive of an evidence attach chain read from the DB XML, with the chain attributes
        /// (Root, NextDriveID) used to link the drives.
        /// </summary>
        private class EvidenceAttachDrive
        {
            public ContentsEvidenceRuleAttachResult.AttachDrive attachDrive;
            public bool isRoot;
            public int nextId;
        }
    }
}
