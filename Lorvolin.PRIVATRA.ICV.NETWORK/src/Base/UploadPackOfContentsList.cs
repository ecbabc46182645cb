/*
 * File list pack for contents. In the list notice case it adds per-file sizes, an identifier, the
 * library source, and MP4 split and retry data. Request and result packs leave all of these at
 * their defaults.
 */
using System;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;

namespace Lorvolin.PRIVATRA.ICV.NETWORK.Base
{
    /// <summary>コンテンツ(映像)一覧のアップロードのパック</summary>
    [Serializable]
    public class UploadPackOfContentsList : UploadPackOfFileList
    {
        /// <summary>
        /// Outside a list notice, sizeList and uniqID stay null and the number and flag fields stay
        /// 0 or false.
        /// </summary>
        protected long[] sizeList;
        protected string uniqID;
        /// <summary>
        /// Request and result packs keep IngestArea; only the list notice constructor replaces it.
        /// </summary>
        protected AddtoLibSrc src = AddtoLibSrc.IngestArea;
        protected bool onlyUpload;
        protected bool dividedFlag;
        protected int mp4baseContentsID;
        protected long mp4requestID;
        protected int retryCnt;

        /// <summary>一覧要求</summary>
        public UploadPackOfContentsList()
        {
        }

        /// <summary>ファイル要求 (offset から、全体 size)</summary>
        public UploadPackOfContentsList(string file, long offset, long size)
            : base(file, offset, size)
        {
        }

        /// <summary>一覧の通知</summary>
        public UploadPackOfContentsList(UploadUpdateArgsOfContentsListForClient args)
            : base(args.Hardware, args.FileList)
        {
            // The base constructor has already stored the hardware info and file list; every extra
            // value is taken from args here.
            this.sizeList = args.FileSizeList;
            this.uniqID = args.UniqueID;
            this.src = args.AddtoLibrarySource;
            this.onlyUpload = args.OnlyUpload;
            this.dividedFlag = args.DividedFlag;
            this.mp4baseContentsID = args.MP4BaseContentsID;
            this.mp4requestID = args.MP4RequestID;
            this.retryCnt = args.RetryCnt;
        }

        /// <summary>結果通知 (登録・整合性確認の結果)</summary>
        public UploadPackOfContentsList(ULErrorID result)
            : base(result)
        {
        }

        /// <summary>整合性確認を含む登録結果</summary>
        public ULErrorID ResultIntegrityCheck
        {
            // Returns the same field as Result, which only the result constructor sets.
            get { return result; }
        }

        public long[] FileSizeList
        {
            get { return sizeList; }
        }

        public string UniqueID
        {
            get { return uniqID; }
        }

        public AddtoLibSrc AddtoLibrarySource
        {
            get { return src; }
        }

        public bool OnlyUpload
        {
            get { return onlyUpload; }
        }

        public bool DividedFlag
        {
            get { return dividedFlag; }
        }

        public int MP4BaseContentsID
        {
            get { return mp4baseContentsID; }
        }

        public long MP4RequestID
        {
            get { return mp4requestID; }
        }

        /// <summary>リトライ回数 (0 以下は指定なし)</summary>
        public int RetryCnt
        {
            get { return retryCnt; }
        }
    }
}
