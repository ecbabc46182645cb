/*
 * Version pack for field names; its constructors give the info request, the version notice, and a
 * result with or without a version, all handled by UploadPackOfVersionUp.
 */
using System;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;

namespace Lorvolin.PRIVATRA.ICV.NETWORK.Base
{
    /// <summary>フィールド名更新のパック</summary>
    [Serializable]
    public class UploadPackOfFieldName : UploadPackOfVersionUp
    {
        public UploadPackOfFieldName()
        {
        }

        public UploadPackOfFieldName(UploadUpdateArgsOfFieldNameForClient args)
            : base(args)
        {
        }

        public UploadPackOfFieldName(ULErrorID result)
            : base(result)
        {
        }

        public UploadPackOfFieldName(ULErrorID result, string version)
            : base(result, version)
        {
        }
    }
}
