/*
 * Serializable base packs whose kind is read from flags set by the constructor that built them,
 * not from separate types. UploadPack holds the result flag together with the result, version and
 * hardware info. UploadPackOfVersionUp adds an update flag for version notices.
 * UploadPackOfFileList adds list and file request flags along with the file position and list
 * data. Receivers test IsSendResult, IsUpdate, IsReqList and IsReqFile to tell the cases apart.
 */
using System;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;

namespace Lorvolin.PRIVATRA.ICV.NETWORK.Base
{
    /// <summary>
    /// アップロード/アップデート通信で FE と BES が SendDataPack.DataObject として交わすパックの基底。
    /// 結果通知 (IsSendResult) か、機器情報付きの送信かを持つ。
    /// </summary>
    [Serializable]
    public abstract class UploadPack
    {
        /// <summary>
        /// sendResult stays false and result stays Success unless the result constructor is used.
        /// </summary>
        protected bool sendResult = false;
        protected ULErrorID result = ULErrorID.Success;
        /// <summary>
        /// Null unless a subclass constructor sets it.
        /// </summary>
        protected string version;
        protected HardwareInfo? info;

        /// <summary>要求 (結果も情報も持たない)</summary>
        protected UploadPack()
        {
        }

        /// <summary>結果通知</summary>
        protected UploadPack(ULErrorID result)
        {
            this.sendResult = true;
            this.result = result;
        }

        /// <summary>結果</summary>
        public ULErrorID Result
        {
            get { return result; }
        }

        /// <summary>バージョン</summary>
        public string Version
        {
            get { return version; }
        }

        /// <summary>機器情報</summary>
        public HardwareInfo? Hardware
        {
            get { return info; }
        }

        /// <summary>結果通知のパックか</summary>
        public bool IsSendResult()
        {
            return sendResult;
        }
    }

    /// <summary>
    /// バージョン更新のパック。() は情報要求、(args) は機器の現バージョン通知 (IsUpdate)、
    /// (result[, version]) は結果通知。
    /// </summary>
    [Serializable]
    public abstract class UploadPackOfVersionUp : UploadPack
    {
        protected bool update = false;

        protected UploadPackOfVersionUp()
        {
        }

        protected UploadPackOfVersionUp(UploadUpdateArgsOfVersionUpForClient args)
        {
            // Only this constructor sets update, which lets IsUpdate tell a version notice apart
            // from the empty info request.
            this.update = true;
            this.info = args.Hardware;
            this.version = args.Version;
        }

        protected UploadPackOfVersionUp(ULErrorID result)
            : base(result)
        {
        }

        protected UploadPackOfVersionUp(ULErrorID result, string version)
            : base(result)
        {
            this.version = version;
        }

        /// <summary>機器の現バージョン通知 (更新要否を判定する) か</summary>
        public bool IsUpdate()
        {
            return update;
        }
    }

    /// <summary>
    /// ファイル一覧のアップロードのパック。() は一覧要求 (IsReqList)、(file...) はファイル要求 (IsReqFile)、
    /// (args) は一覧の通知、(result) は結果通知。
    /// </summary>
    [Serializable]
    public abstract class UploadPackOfFileList : UploadPack
    {
        /// <summary>
        /// A list notice sets neither of these flags nor sendResult, so it is the case where all
        /// three are false.
        /// </summary>
        protected bool reqList = false;
        protected bool reqFile = false;
        protected string file;
        /// <summary>
        /// Offset and size stay 0 except in the file request constructor.
        /// </summary>
        protected long fileOffset;
        protected long fileSize;
        protected string[] fileList;

        protected UploadPackOfFileList()
        {
            // Here the parameterless form is the list request, unlike UploadPackOfVersionUp, whose
            // parameterless form sets no flag.
            this.reqList = true;
        }

        protected UploadPackOfFileList(string file, long offset, long size)
        {
            this.reqFile = true;
            this.file = file;
            this.fileOffset = offset;
            this.fileSize = size;
        }

        protected UploadPackOfFileList(HardwareInfo? info, string[] fileList)
        {
            this.info = info;
            this.fileList = fileList;
        }

        protected UploadPackOfFileList(ULErrorID result)
            : base(result)
        {
        }

        /// <summary>要求ファイル</summary>
        public string File
        {
            get { return file; }
        }

        /// <summary>要求ファイルの送信開始位置</summary>
        public long FileOffset
        {
            get { return fileOffset; }
        }

        /// <summary>要求ファイルのサイズ</summary>
        public long FileSize
        {
            get { return fileSize; }
        }

        /// <summary>通知されたファイル一覧</summary>
        public string[] FileList
        {
            get { return fileList; }
        }

        /// <summary>一覧要求か</summary>
        public bool IsReqList()
        {
            return reqList;
        }

        /// <summary>ファイル要求か</summary>
        public bool IsReqFile()
        {
            return reqFile;
        }
    }
}
