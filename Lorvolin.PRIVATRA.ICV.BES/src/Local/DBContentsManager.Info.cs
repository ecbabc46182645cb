using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.EventPathLib;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;

namespace Lorvolin.PRIVATRA.ICV.BES.Local
{
    internal partial class DBContentsManager
    {
        /// <summary>Save folder of the contents (GetSavePath fills it).</summary>
        public string SavePath
        {
            get { return savePath; }
            set { savePath = value; }
        }

        #region entity and file information

        private ContentsDetailInfo getContentsDetailInformation(ContentsInfoLoad load)
        {
            return GetContentsDetailInformation(sysID, entityID, load);
        }

        /// <summary>
        /// Reads the contents information; throws when the DB read fails, as the callers handle
        /// it in their catch.
        /// </summary>
        private static ContentsDetailInfo GetContentsDetailInformation(short sysID, int entityID, ContentsInfoLoad load)
        {
            ContentsGetInfomation getInfo = new ContentsGetInfomation();
            getInfo.sysID = sysID;
            getInfo.entityID = entityID;
            getInfo.load = load;

            using (IContentsManager mngCnt = CreateBaseInstance.CreateContentsManager(true))
            {
                DBErrorInfo dbEI;
                ContentsDetailInfo detail;
                if (!BesErrorUtl.IsSuccess(mngCnt.GetContentsInformation(getInfo, out detail, out dbEI)))
                {
                    throw new Exception(ConvertErr.GetErrMessage("Cannot get contents info.", dbEI, false));
                }
                return detail;
            }
        }

        private ULErrorID setFileInfo(int no, string fileName, string key)
        {
            return setFileInfo(no, fileName, key, null, null);
        }

        private ULErrorID setFileInfo(int no, string fileName, string key, ContentsFileStatus? status, long? compSize)
        {
            ContentsChangeInfo.ContentsFileChangeInfo fileinfo = new ContentsChangeInfo.ContentsFileChangeInfo();
            fileinfo.reqInfo.no = no;
            fileinfo.optIndo.fileName = fileName;
            fileinfo.optIndo.key = key;
            fileinfo.optIndo.status = status;
            fileinfo.optIndo.compSize = compSize;
            if (status.HasValue && IsComplete(status.Value))
            {
                fileinfo.optIndo.regEnd = DateTime.Now;
            }
            return changeFileInfo(fileinfo);
        }

        private ULErrorID deleteFileInfo(int no)
        {
            ContentsChangeInfo.ContentsFileChangeInfo fileinfo = new ContentsChangeInfo.ContentsFileChangeInfo();
            fileinfo.reqInfo.no = no;
            fileinfo.reqInfo.delete = true;
            return changeFileInfo(fileinfo);
        }

        private ULErrorID changeFileInfo(ContentsChangeInfo.ContentsFileChangeInfo fileinfo)
        {
            ContentsChangeInfo changeInfo = new ContentsChangeInfo();
            changeInfo.reqInfo.entityID = entityID;
            changeInfo.reqInfo.autoLink = false;
            changeInfo.file = new List<ContentsChangeInfo.ContentsFileChangeInfo>();
            changeInfo.file.Add(fileinfo);

            using (IContentsManager mngCnt = CreateBaseInstance.CreateContentsManager(true))
            {
                if (0 < userID)
                {
                    mngCnt.ProcessUserID = userID;
                }
                DBErrorInfo dbEI;
                if (!BesErrorUtl.IsSuccess(mngCnt.ChangeInfo(changeInfo, out dbEI)))
                {
                    return ConvertErr.Convert(BesErrorID.ErrorDB, dbEI);
                }
            }
            return ULErrorID.Success;
        }

        #endregion

        #region event ID, title and file keys

        /// <summary>
        /// The first 25 characters of the first event file name (by name): serial, start time,
        /// event kind and slot, which all files of one event share.
        /// </summary>
        private string getEventIDBaseString(string[] fileList)
        {
            return eventIDBaseString(fileList);
        }

        private static string eventIDBaseString(string[] fileList)
        {
            string first = fileList
                .Select(item => Path.GetFileName(RemoveUploadingExtention(item)))
                .Where(item => EventFileInfo.IsEventFile(item))
                .OrderBy(item => item, StringComparer.OrdinalIgnoreCase)
                .FirstOrDefault();
            if (first == null)
            {
                return null;
            }
            return first.Substring(0, 25);
        }

        /// <summary>
        /// Title of an AV3 event: the event ID base, with the number of video files appended when
        /// there are more than one, e.g. "title(3)".
        /// </summary>
        public static string GetAv3Title(string[] fileList)
        {
            string title = eventIDBaseString(fileList);
            if (title == null)
            {
                return null;
            }
            int fileCnt = fileList.Count(item => IsAv3File(RemoveUploadingExtention(item)));
            if (1 < fileCnt)
            {
                title += string.Format("({0})", fileCnt);
            }
            return title;
        }

        /// <summary>
        /// Key of an AV3 file: the name without extension and the size in ten digits, as the event
        /// unique ID is made.
        /// </summary>
        public static string GetAv3FileKeyString(string filepath, long size)
        {
            return Path.GetFileNameWithoutExtension(RemoveUploadingExtention(filepath)) + "-" + size.ToString("0000000000");
        }

        /// <summary>
        /// Key of an MP4 file of an MP4 conversion request: the name without extension and the
        /// request ID in ten digits.
        /// </summary>
        public static string GetMP4FileKeyString(string filepath, long requestID)
        {
            return Path.GetFileNameWithoutExtension(RemoveUploadingExtention(filepath)) + "-" + requestID.ToString("0000000000");
        }

        #endregion
    }
}
