using System;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;

namespace Lorvolin.PRIVATRA.ICV.NETWORK.Base
{
    /// <summary>ログファイル一覧のアップロードのパック</summary>
    [Serializable]
    public class UploadPackOfLogList : UploadPackOfFileList
    {
        /// <summary>一覧要求</summary>
        public UploadPackOfLogList()
        {
        }

        /// <summary>ファイル要求 (先頭から)</summary>
        public UploadPackOfLogList(string file)
            : base(file, 0, 0)
        {
        }

        /// <summary>一覧の通知</summary>
        public UploadPackOfLogList(UploadUpdateArgsOfLogListForClient args)
            : base(args.Hardware, args.FileList)
        {
        }

        /// <summary>結果通知</summary>
        public UploadPackOfLogList(ULErrorID result)
            : base(result)
        {
        }
    }
}
