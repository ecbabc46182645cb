/*
 * Turns a drive's minimum-free-space limit into display text: a number, a space, and a localized
 * unit string picked by the limit kind.
 */
using System;
using System.Text;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.Local;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    internal static class DriveExtension
    {
        public static string FreeLimitSizeText(this DriveDetailInfo drive)
        {
            switch (drive.FreeLimitType)
            {
                // The GB figure is drive.space divided by 1000, so a space of 250000 shows as 250
                // followed by the GB unit text.
                case MinimumFreeSpaceKind.GB:
                    return String.Format("{0} {1}",
                                         drive.space / 1000,
                                         ICVResource.GetString("<RES>BESExtendServerClass.Basic.DiskSizeGB"));
                case MinimumFreeSpaceKind.TB:
                    return String.Format("{0} {1}",
                                         drive.FreeLimitTeraByte,
                                         ICVResource.GetString("<RES>BESExtendServerClass.Basic.DiskSizeTB"));
                case MinimumFreeSpaceKind.Percentage:
                    return String.Format("{0} {1}",
                                         drive.FreeLimitPercentage,
                                         ICVResource.GetString("<RES>BESExtendServerClass.Basic.DiskSizePercentage"));
                // Any other limit kind throws NotSupportedException, so callers need one of the
                // three handled kinds.
                default:
                    throw new NotSupportedException();
            }
        }
    }
}
