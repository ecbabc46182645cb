/*
 * Pack that only reports an overall result; its one constructor is the result form, so
 * IsSendResult is always true.
 */
using System;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;

namespace Lorvolin.PRIVATRA.ICV.NETWORK.Base
{
    /// <summary>アップロード/アップデート全体の結果通知のパック</summary>
    [Serializable]
    public class UploadPackOfResult : UploadPack
    {
        public UploadPackOfResult(ULErrorID result)
            : base(result)
        {
        }
    }
}
