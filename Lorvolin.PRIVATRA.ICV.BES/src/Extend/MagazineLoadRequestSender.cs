/*
 * Sends magazine-load requests to DA managers for offline files. Each request item is first
 * matched to its drive record from the active drive list, then items are grouped by the drive's
 * email address. For each address the magazine of every file is looked up through the DA manager
 * API, duplicates are removed, and one mail is sent and logged. Items whose drive cannot be found,
 * or whose drive has no email, are dropped without notice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.Utility;
using static Lorvolin.PRIVATRA.ICV.BES.Utility.DAMAccess;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    /// <summary>
    /// DAマネージャーにマガジン投入依頼の通知メールを送信する機能を提供します。
    /// </summary>
    class MagazineLoadRequestSender
    {
        /// <summary>
        /// DAマネージャーにマガジン投入依頼の通知メールを送信します。
        /// </summary>
        /// <param name="offlineFilePathList"></param>
        /// <param name="driveID"></param>
        /// <param name="requestUser"></param>
        public static BesErrorID SendMail(List<string> offlineFilePathList, int driveID, UserDetailInfo requestUser)
        {
            // Every path is paired with the same drive ID.
            List<MagazineLoadRequestItem> itemList = offlineFilePathList.ConvertAll(item => new MagazineLoadRequestItem(item, driveID));
            return SendMail(itemList, requestUser);
        }

        /// <summary>
        /// DAドライブのメールアドレス単位に、メール情報をを送信します。
        /// </summary>
        /// <param name="itemList"></param>
        public static BesErrorID SendMail(List<MagazineLoadRequestItem> itemList, UserDetailInfo requestUser)
        {
            // A null or empty list means there is nothing to send, reported as ErrorSuccessNoNeed
            // rather than ErrorSuccess.
            if (null == itemList || 0 == itemList.Count)
            {
                return BesErrorID.ErrorSuccessNoNeed;
            }
            // If the drive search fails or finds no drives, this list is empty, the loop does
            // nothing and ErrorSuccess is returned.
            var processItemList = setDriveDetail(itemList);
            BesErrorID resultError = BesErrorID.ErrorSuccess;
            // Each address is handled once; for example, items on drives with addresses A, A and B
            // produce two mails, the first carrying the magazines of both A items.
            foreach (string email in processItemList.Select(item => item.Email).Distinct())
            {
                if (!string.IsNullOrEmpty(email))
                {
                    var magInfoList = processItemList.FindAll(item => (email.Equals(item.Email))).ConvertAll(
                        item => DAMAccessWrapper.GetMagazineInfo(item.OfflineFilePath, item.Drive));
                    // One failed lookup makes the whole call return ErrorSendDriveMail at once,
                    // without sending this address's mail or any later one; mails for earlier
                    // addresses have already gone out.
                    if (magInfoList.Contains(default(DAMMagInfo?)))
                    {
                        return BesErrorID.ErrorSendDriveMail;
                    }
                    // Files on the same magazine yield equal entries, so each magazine is listed
                    // once; no null remains here, so the Cast to the non-nullable type below
                    // cannot fail.
                    magInfoList = magInfoList.Distinct(new DAMMagInfoEqualityComparer()).ToList();
                    MagazineLoadRequestMail mail = new MagazineLoadRequestMail(email, requestUser, magInfoList.Cast<DAMMagInfo>().ToList());
                    BesErrorID error = BesUtil.SendMail(mail.Subject, mail.Content, mail.ToAddress);
                    // A send failure is remembered and the loop goes on, so the method returns the
                    // last failing code, or ErrorSuccess if every send worked.
                    if (!BesErrorUtl.IsSuccess(error))
                    {
                        resultError = error;
                    }
                    // The log message and its success flag follow resultError, the result
                    // accumulated so far, not only this address's send.
                    BesOutputLog.OutputScheduleEventLog(
                        BesErrorUtl.IsSuccess(resultError)
                        ? ICVResource.GetString("<RES>BESExtendServerClass.DataArchiver.CanSendMailForMagazineLoadingRequest")
                        : ICVResource.GetString("<RES>BESExtendServerClass.DataArchiver.CannotSendMailForMagazineLoadingRequest")
                        , BesErrorUtl.IsSuccess(resultError)); 
                }
            }
            return resultError;
        }
        /// <summary>
        /// DA情報を補完します。
        /// </summary>
        /// <param name="itemList"></param>
        /// <returns></returns>
        private static List<MagazineLoadRequestProcessItem> setDriveDetail(List<MagazineLoadRequestItem> itemList)
        {
            List<MagazineLoadRequestProcessItem> resultList = new List<MagazineLoadRequestProcessItem>();

            using (ISettingsManager sd = CreateBaseInstance.CreateSettingsManager(true))
            {
                DriveSearchResult rval;
                DBErrorInfo dbErr;
                // Searches active drives with system ID 0 and requires a non-empty result before
                // any matching is done.
                if (BesErrorUtl.IsSuccess(sd.SearchDrive(new DriveSearchParam { sysID = 0, status = DriveStatus.Active }, out rval, out dbErr))
                    && rval != null && rval.info != null && 0 < rval.info.Count)
                {
                    foreach (var item in itemList.ConvertAll(item => new MagazineLoadRequestProcessItem(item)))
                    {
                        // The first server record listing the drive ID is used, and the matching
                        // drive from its AllDrives becomes the item's Drive; items with no match
                        // are not added.
                        var serverDriveInfo = rval.info.Find(d => d.AllDrives.Exists(m => (m.driveID == item.DriveID)));
                        if (null != serverDriveInfo)
                        {
                            item.Drive = serverDriveInfo.AllDrives.Find(d => (d.driveID == item.DriveID));
                            resultList.Add(item);
                        }
                    }
                }
            }
            return resultList;
        }

        /// <summary>
        /// Adds the resolved drive record to a request item; Email is null until Drive is set.
        /// </summary>
        class MagazineLoadRequestProcessItem : MagazineLoadRequestItem
        {
            public DriveDetailInfo Drive
            {
                get;
                set;
            }
            
            public string Email
            {
                get
                {
                    if (null == this.Drive)
                    {
                        return null;
                    }
                    return this.Drive.Email;
                }
            }

            public MagazineLoadRequestProcessItem(MagazineLoadRequestItem item)
                : base(item.OfflineFilePath, item.DriveID)
            {
            }
        }

        /// <summary>
        /// Treats two magazine infos as equal when ID number, barcode, DA name and DA serial all
        /// match, and two nulls as equal.
        /// </summary>
        class DAMMagInfoEqualityComparer : IEqualityComparer<DAMMagInfo?>
        {
            public bool Equals(DAMMagInfo? x, DAMMagInfo? y)
            {
                if (false == x.HasValue)
                {
                    if (false == y.HasValue)
                    {
                        return true;
                    }
                    return false;
                }
                if (x.Value.magazine_idnumber == y.Value.magazine_idnumber
                    && x.Value.magazine_barcode == y.Value.magazine_barcode
                    && x.Value.da_name == y.Value.da_name
                    && x.Value.da_serial == y.Value.da_serial)
                {
                    return true;
                }
                return false;
            }

            public int GetHashCode(DAMMagInfo? obj)
            {
                if (obj == null)
                {
                    return 0;
                }
                // Null maps to 0; a non-null value hashes as the underlying struct does.
                return obj.GetHashCode();
            }
        }
    }
}
