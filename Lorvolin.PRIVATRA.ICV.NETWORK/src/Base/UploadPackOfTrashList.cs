using System;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;

namespace Lorvolin.PRIVATRA.ICV.NETWORK.Base
{
    /// <summary>ゴミ箱ファイル一覧のアップロードのパック</summary>
    [Serializable]
    public class UploadPackOfTrashList : UploadPackOfFileList
    {
        /// <summary>一覧要求</summary>
        public UploadPackOfTrashList()
        {
        }

        /// <summary>ファイル要求 (先頭から)</summary>
        public UploadPackOfTrashList(string file)
            : base(file, 0, 0)
        {
        }

        /// <summary>一覧の通知</summary>
        public UploadPackOfTrashList(UploadUpdateArgsOfTrashListForClient args)
            : base(args.Hardware, args.FileList)
        {
        }

        /// <summary>結果通知</summary>
        public UploadPackOfTrashList(ULErrorID result)
            : base(result)
        {
        }
    }
}
