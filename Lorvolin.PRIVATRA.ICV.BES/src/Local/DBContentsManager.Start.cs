using System;
using System.IO;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;

namespace Lorvolin.PRIVATRA.ICV.BES.Local
{
    internal partial class DBContentsManager
    {
        /// <summary>
        /// One manager per upload step: the entity ID and save folder handed back at the list
        /// start come again with every later step of the same list.
        /// </summary>
        public DBContentsManager(int entityID, int userID, string savePath, long requestID)
        {
            this.entityID = entityID;
            this.userID = userID;
            // The client adds a separator to the folder; the uploading table holds it without.
            this.savePath = string.IsNullOrEmpty(savePath) ? null : savePath.TrimEnd(Path.DirectorySeparatorChar);
            this.requestID = requestID;
        }

        /// <summary>Entity ID of the contents; 0 until the list is finished for new contents.</summary>
        public int EntityID
        {
            get { return entityID; }
        }

        /// <summary>
        /// Starts a contents list. An incomplete entry with the same unique ID is resumed in its own
        /// folder; otherwise only a new save folder is made, and the entry is created when the list
        /// finishes. The folder must have room for the whole list and no other upload in it.
        /// </summary>
        public ULErrorID StartUploadList(HardwareInfo? info, string[] fileList, string uniqueID, long[] sizeList, bool divided)
        {
            try
            {
                ULErrorID err;
                ContentsKind kind = GetContentsKind(fileList, false);
                if (!string.IsNullOrEmpty(uniqueID))
                {
                    string dividedUniqueID;
                    err = SearchID(uniqueID, fileList, sizeList, ContentsKindExtension.IsAv3EventContents(kind), divided, out dividedUniqueID);
                    if (ULErrorID.NoAdvancedFileSys != err)
                    {
                        return err;
                    }
                }
                if (!IsRegistered())
                {
                    savePath = DBServerSettingManager.CreateContentsPath(info, out err, kind);
                    if (!ULErrorUtl.IsSuccess(err))
                    {
                        return err;
                    }
                }
                string path = GetSavePath();
                if (string.IsNullOrEmpty(path))
                {
                    return ULErrorID.ErrorAddContents;
                }
                if (!ChkCapacity(path, GetTotalSize(sizeList)))
                {
                    return ULErrorID.UploadCapacity;
                }
                return InputUploading(path) ? ULErrorID.OK : ULErrorID.ErrorAddContents;
            }
            catch (Exception ex)
            {
                BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList(
                    BesOutputLog.StringFormat("<RES>BERemoteClass_MngDB.ContentsListUpload.Exception", GetEntityIDString()),
                    ex.Message), false);
                return ULErrorID.ErrorDB;
            }
        }

        /// <summary>
        /// Starts one file of the list: the folder must have room for it, and the part of it
        /// already in the folder gives the offset the transfer resumes from.
        /// </summary>
        public ULErrorID StartUploadFile(string file, long size, out long pos)
        {
            pos = 0;
            string path = GetSavePath();
            if (string.IsNullOrEmpty(path))
            {
                return ULErrorID.ErrorAddContents;
            }
            string saveFile = Path.Combine(path, Path.GetFileName(file));
            if (File.Exists(saveFile))
            {
                pos = new FileInfo(saveFile).Length;
            }
            return ChkCapacity(path, size - pos) ? ULErrorID.OK : ULErrorID.UploadCapacity;
        }
    }
}
