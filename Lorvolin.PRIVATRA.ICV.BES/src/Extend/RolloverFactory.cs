/*
 * Picks the rollover variant for one entity from its recorded drives. With no record on the next
 * drive it picks NonExistingRollover. If such records exist, it picks IgnoreRollover when one of
 * them found by path is a Library drive, and OverwriteRollover otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.Utility;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    static class RolloverFactory
    {
        public static RolloverBase CreateRolloverProcess(int entityId, ContentsDetailInfo contents, PhysicalAllocateDrive currentDrive, LogicalAllocateDrive nextDrive, List<ContentsDetailInfo> mp4contents, List<PhysicalAllocateDrive> mp4currentDrive)
        {
            // This is true when any recorded drive id belongs to the next logical drive.
            bool existing = contents.drive.Exists(item => { return nextDrive.Contains(item.driveID); });

            var srcAttr = currentDrive.attr;
            var dstAttr = nextDrive.attr;
            if (existing)
            {
                //Examining Both of existing driver attribute and moved driver attribute once more which is registered on DB,
                //to judge whether exists source files on ACL(even by referrer content)
                var coppableAttr = DriveAttribute.Nothing;
                // The second pass matches records by path, not by drive id, so it can find none;
                // the attribute then stays Nothing and OverwriteRollover is chosen.
                foreach (var item in contents.drive.FindAll(item => { return nextDrive.ContainsPath(item.fullPath); }))
                {
                    if (item != null)
                    {
                        // A Library record decides the result at once and ends the loop.
                        if (item.attr == DriveAttribute.Library)
                        {
                            coppableAttr = DriveAttribute.Library;
                            break;
                        }
                        // Once Archive is set it is kept, while any other attribute is replaced by
                        // the next one; for example, attributes Archive then Library still end as
                        // Library, giving IgnoreRollover.
                        if (coppableAttr != DriveAttribute.Archive)
                        {
                            coppableAttr = item.attr;
                        }
                    }
                }
                if (DriveAttribute.Library == coppableAttr)
                {
                    return new IgnoreRollover(entityId, contents, currentDrive, nextDrive, mp4contents, mp4currentDrive);
                }

                return new OverwriteRollover(entityId, contents, currentDrive, nextDrive, mp4contents, mp4currentDrive);
            }
            else
            {
                return new NonExistingRollover(entityId, contents, currentDrive, nextDrive, mp4contents, mp4currentDrive);
            }
        }
    }
}
