/*
 * Overwrite-mode rollover: source lookup and copying run as in RolloverBase, writing a new copy
 * even though the target already holds one, and the database update first queues the existing
 * copies for deletion. Cleanup goes through ExistingRolloverBase, which skips it after a failure.
 */
using System.Collections.Generic;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Utility;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    /// <summary>
    /// 素材が保存されたドライブに対してロールオーバーを行う場合(Overwriteモードの場合)の
    /// ロールオーバー処理を提供します。
    /// </summary>
    class OverwriteRollover : ExistingRolloverBase
    {
        public OverwriteRollover(int entityId, ContentsDetailInfo contents, PhysicalAllocateDrive currentDrive, LogicalAllocateDrive nextDrive, List<ContentsDetailInfo> mp4contents, List<PhysicalAllocateDrive> mp4currentDrive)
            : base(entityId, contents, currentDrive, nextDrive, mp4contents, mp4currentDrive)
        {
        }

        protected override BesErrorID _GetSourceDrive()
        {
            return base._GetSourceDrive();
        }

        protected override BesErrorID _CopyContents()
        {
            return base._CopyContents();
        }

        protected override BesErrorID _UpdateDB()
        {
            // The existing main and MP4 copies on the target are added to _deletingDrives before
            // the base update runs, marking them to be replaced by the new copy.
            _deletingDrives.Add(_existedDrive);
            _deletingDrives.AddRange(_existedMP4Drive);

            return base._UpdateDB();
        }

        protected override BesErrorID _DeleteUnnecessaryContents()
        {
            return base._DeleteUnnecessaryContents();
        }
    }
}
