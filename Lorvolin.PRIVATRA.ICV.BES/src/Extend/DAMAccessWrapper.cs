/*
 * Builds login details for the DA manager API from a drive record and uses them to look up the
 * magazine holding a given file. A non-zero status from the API becomes a null result, so callers
 * can test for failure without checking codes.
 */
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Utility;
using static Lorvolin.PRIVATRA.ICV.BES.Utility.DAMAccess;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    /// <summary>
    /// DA管理者APIのラップを提供するクラスです。
    /// </summary>
    class DAMAccessWrapper
    {
        public static DAMLoginInfo CreateDAMLoginInfo(DriveDetailInfo drive)
        {
            DAMLoginInfo loginInfo = new DAMLoginInfo();
            loginInfo.FATimeout = new FileAccessTimeout();

            loginInfo.Ipaddress = drive.Serveraddress;
            loginInfo.AccountID = drive.account;
            loginInfo.password = drive.password;
            // The timeout that ends up in the login info is the drive's own file timeout.
            loginInfo.FATimeout = drive.filetimeout;

            return loginInfo;
        }
        
        public static DAMMagInfo? GetMagazineInfo(string filepath, DriveDetailInfo drive)
        {
            DAMMagInfo info;
            // Only a return value of 0 counts as success; any other value discards the out
            // parameter and yields null.
            if (0 == DAMAccess.DAMGetMagazineInfo(CreateDAMLoginInfo(drive), filepath, out info))
            {
                return info;
            }
            return null;
        }
    }
}
