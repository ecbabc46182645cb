/*
 * Ignore-mode rollover: no source lookup and no copy are done, and the copies already on the
 * target are taken as the destination. The database update and cleanup then run as in the base
 * classes, with cleanup skipped after a failure.
 */
using System.Collections.Generic;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Utility;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    /// <summary>
    /// 素材が保存されたドライブに対してロールオーバーを行う場合(Ignoreモードの場合)の
    /// ロールオーバー処理を提供します。
    /// </summary>
    class IgnoreRollover : ExistingRolloverBase
    {
        public IgnoreRollover(int entityId, ContentsDetailInfo contents, PhysicalAllocateDrive currentDrive, LogicalAllocateDrive nextDrive, List<ContentsDetailInfo> mp4contents, List<PhysicalAllocateDrive> mp4currentDrive)
            : base(entityId, contents, currentDrive, nextDrive, mp4contents, mp4currentDrive)
        {
        }

        protected override BesErrorID _GetSourceDrive()
        {
            return BesErrorID.ErrorSuccess;
        }

        protected override BesErrorID _CopyContents()
        {
            // Instead of copying, the destination fields are set to the drives that already hold
            // the content and its MP4 copies.
            _dstDrive = _existedDrive;
            _mp4dstDrive = _existedMP4Drive;
            return BesErrorID.ErrorSuccess;
        }

        protected override BesErrorID _UpdateDB()
        {
            return base._UpdateDB();
        }

        protected override BesErrorID _DeleteUnnecessaryContents()
        {
            return base._DeleteUnnecessaryContents();
        }
    }
}
