/*
 * Rollover for a target drive that holds no copy of the content yet: every step runs as defined in
 * RolloverBase, with nothing found or reused on the target beforehand.
 */
using System.Collections.Generic;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Utility;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    /// <summary>
    /// ロールオーバー先のドライブに素材が存在しない場合のロールオーバー処理を提供します。
    /// </summary>
    class NonExistingRollover : RolloverBase
    {
        public NonExistingRollover(int entityId, ContentsDetailInfo contents, PhysicalAllocateDrive currentDrive, LogicalAllocateDrive nextDrive, List<ContentsDetailInfo> mp4contents, List<PhysicalAllocateDrive> mp4currentDrive)
            : base(entityId, contents, currentDrive, nextDrive, mp4contents, mp4currentDrive)
        {
        }
    }
}
