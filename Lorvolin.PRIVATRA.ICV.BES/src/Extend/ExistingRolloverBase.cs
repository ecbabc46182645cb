/*
 * Base for rollovers whose target already holds a copy of the content. On construction it finds
 * that existing copy, and each MP4 copy, among the drives of the next logical drive, and it skips
 * cleanup when the rollover has failed. Subclasses decide whether the existing copy is reused or
 * replaced.
 */
using System;
using System.Collections.Generic;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Utility;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    /// <summary>
    /// 既に素材が存在しているドライブでロールオーバーを行う場合のロールオーバー処理にかかる基本機能を提供します。
    /// </summary>
    class ExistingRolloverBase : RolloverBase
    {
        protected PhysicalAllocateDrive _existedDrive;
        /// <summary>
        /// Filled in the same order as _mp4contents, one entry per MP4 content; stays empty when no
        /// MP4 contents are given.
        /// </summary>
        protected List<PhysicalAllocateDrive> _existedMP4Drive = new List<PhysicalAllocateDrive>();

        public ExistingRolloverBase(int entityId, ContentsDetailInfo contents, PhysicalAllocateDrive currentDrive, LogicalAllocateDrive nextDrive, List<ContentsDetailInfo> mp4contents, List<PhysicalAllocateDrive> mp4currentDrive)
            : base(entityId, contents, currentDrive, nextDrive, mp4contents, mp4currentDrive)
        {
            // The first drive of the content whose ID belongs to the next logical drive is taken
            // as the existing copy; a content with no such drive cannot use this rollover, so
            // construction throws InvalidOperationException, and the same holds for each MP4
            // content below.
            var drive = _contents.drive.Find(item => _nextDirve.Contains(item.driveID));
            if (null == drive)
            {
                throw new InvalidOperationException();
            }
            _existedDrive = new PhysicalAllocateDrive(drive);

            if (null != _mp4contents)
            {
                foreach (var content in _mp4contents)
                {
                    var mp4drive = content.drive.Find(item => _nextDirve.Contains(item.driveID));
                    if (null == mp4drive)
                    {
                        throw new InvalidOperationException();
                    }
                    _existedMP4Drive.Add(new PhysicalAllocateDrive(mp4drive));
                }
            }
        }
        protected override BesErrorID _DeleteUnnecessaryContents()
        {
            // When the recorded result is a failure, deletion is skipped and success is returned,
            // so the copies are kept.
            if (!BesErrorUtl.IsSuccess(_result))
            {
                return BesErrorID.ErrorSuccess;
            }

            return base._DeleteUnnecessaryContents();
        }
    }
}
