/*
 * Carries one trash-list transfer request for the server through its phases. An Init method
 * records the phase in trans, together with the hardware info, the save path and the file names
 * and sizes. The matching SetResult method later stores the outcome. Each SetResult first checks
 * that trans still holds its own phase; if not, it returns false and changes nothing, so it must
 * follow its own Init call. The constructor fixes notify as a log-list request, so an instance is
 * reused across phases by calling the next Init.
 */
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;

namespace Lorvolin.PRIVATRA.ICV.NETWORK.Base
{
    public class UploadUpdateArgsOfLogListForServer : UploadUpdateArgsOfHardware
    {
        protected string[] filelist;
        protected long[] sizelist;
        protected string savepath;
        protected string savefile;
        /// <summary>
        /// Starts as Success. Only the SetResult calls and InitForFinishingLogFile overwrite it, so
        /// the other Init calls leave the previous outcome in place.
        /// </summary>
        protected ULErrorID result = ULErrorID.Success;
        protected bool overwrite;
        public string SavePath
        {
            get { return savepath; }
            set { savepath = value; }
        }
        public string SaveFileName
        {
            get { return savefile; }
            set { savefile = value; }
        }
        /// <summary>
        /// Single-file phases wrap their file in a one-element array, so this returns that file.
        /// For a list it returns only the first entry, and null when there is none.
        /// </summary>
        public string FileName
        {
            get
            {
                if (filelist == null || filelist.Length == 0) return null;
                return filelist[0];
            }
        }
        public ULErrorID Result { get { return result; } }
        public long[] FileSizeList { get { return sizelist; } }
        public string[] FileList { get { return filelist; } }
        /// <summary>
        /// Returns 0 when no sizes are held, as after InitForCancelofLogFile.
        /// </summary>
        public long FileSize
        {
            get
            {
                if (sizelist == null || sizelist.Length == 0) return 0;
                return sizelist[0];
            }
        }
        public bool Overwrite { get { return overwrite; } }
		public UploadUpdateArgsOfLogListForServer()
            : base()
		{
			this.notify = UploadUpdateNotify.RequestOfLogListForServer;
		}
        #region " Utility Method "
        /// <summary>
        /// Only filelist is checked. Sizelist is stored as given and its length is not compared
        /// with filelist. Both arrays are kept by reference, so later changes by the caller show
        /// through FileList and FileSizeList. The save path is set by the matching SetResult call,
        /// not here.
        /// </summary>
        public bool InitForStartingListofLogFile(HardwareInfo? info, string[] filelist, long[] sizelist)
        {
            if (filelist == null || filelist.Length == 0) return false;
            this.trans = UploadUpdateTrans.StartFileList;
            this.info = info;
            this.filelist = filelist;
            this.sizelist = sizelist;
            return true;
        }
        public bool SetResultForStartingListofLogFile(ULErrorID result, string savePath)
        {
            if (UploadUpdateTrans.StartFileList != this.trans) return false;
            this.result = result;
            this.savepath = savePath;
            // The outcome is stored before this check, so a default (zero) ULErrorID is kept but
            // reported as false; any other value returns true.
            if (default(ULErrorID) == result) return false;
            return true;
        }
        public bool InitForStartingLogFile(HardwareInfo? info, string savePath, string file, long size, bool overwrite)
        {
            this.trans = UploadUpdateTrans.StartFile;
            this.info = info;
            this.savepath = savePath;
            this.filelist = new string[1];
            this.filelist[0] = file;
            this.sizelist = new long[1];
            this.sizelist[0] = size;
            // Only this phase sets overwrite; the other phases leave its last value.
            this.overwrite = overwrite;
            return true;
        }
        public bool SetResultForStartingLogFile(ULErrorID result)
        {
            if (UploadUpdateTrans.StartFile != this.trans) return false;
            this.result = result;
            if (default(ULErrorID) == result) return false;
            return true;
        }
        public bool InitForFinishingLogFile(HardwareInfo? info, string savePath, string file, long size, ULErrorID err)
        {
            this.trans = UploadUpdateTrans.FinishFile;
            this.info = info;
            this.savepath = savePath;
            this.filelist = new string[1];
            this.filelist[0] = file;
            this.sizelist = new long[1];
            this.sizelist[0] = size;
            // This phase stores the transfer's own error as the result before any
            // SetResultForFinishingLogFile call.
            this.result = err;
            return true;
        }
        public bool SetResultForFinishingLogFile(ULErrorID result)
        {
            if (UploadUpdateTrans.FinishFile != this.trans) return false;
            this.result = result;
            if (default(ULErrorID) == result) return false;
            return true;
        }
        public bool InitForFinishingListofLogFile(HardwareInfo? info, string savePath, string[] filelist, long[] sizelist)
        {
            // Unlike the starting-list phase, this needs a non-empty save path, and it returns
            // false without touching any field when the path is missing.
            if (string.IsNullOrEmpty(savePath)) return false;
            if (filelist == null || filelist.Length == 0) return false;
            this.trans = UploadUpdateTrans.FinishFileList;
            this.info = info;
            this.savepath = savePath;
            this.filelist = filelist;
            this.sizelist = sizelist;
            return true;
        }
        public bool SetResultForFinishingListofLogFile(ULErrorID result)
        {
            if (UploadUpdateTrans.FinishFileList != this.trans) return false;
            this.result = result;
            if (default(ULErrorID) == result) return false;
            return true;
        }
        public bool InitForStoppingListofLogFile(HardwareInfo? info, string savePath, string[] filelist, long[] sizelist)
        {
            // Stopping takes its inputs without checks, so null lists are accepted and then read
            // back as null and 0.
            this.trans = UploadUpdateTrans.StopFileList;
            this.info = info;
            this.savepath = savePath;
            this.filelist = filelist;
            this.sizelist = sizelist;
            return true;
        }
        public bool SetResultForStoppingListofLogFile(ULErrorID result)
        {
            if (UploadUpdateTrans.StopFileList != this.trans) return false;
            this.result = result;
            if (default(ULErrorID) == result) return false;
            return true;
        }
        public bool InitForCancelofLogFile(HardwareInfo? info, string savePath, string file)
        {
            this.trans = UploadUpdateTrans.CancelFile;
            this.info = info;
            this.savepath = savePath;
            this.filelist = new string[1];
            this.filelist[0] = file;
            // Clearing the sizes makes FileSize 0 and FileSizeList null for a cancel.
            this.sizelist = null;
            return true;
        }
        public bool SetResultForCancelLogFile(ULErrorID result)
        {
            if (UploadUpdateTrans.CancelFile != this.trans) return false;
            this.result = result;
            if (default(ULErrorID) == result) return false;
            return true;
        }
        #endregion
    }
}
