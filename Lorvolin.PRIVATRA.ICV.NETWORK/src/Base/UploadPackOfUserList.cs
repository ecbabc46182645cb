/*
 * Version pack for the user list; its constructors give the info request, the version notice, and
 * a result with or without a version, all handled by UploadPackOfVersionUp.
 */
using System;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;

namespace Lorvolin.PRIVATRA.ICV.NETWORK.Base
{
    /// <summary>ユーザリスト更新のパック</summary>
    [Serializable]
    public class UploadPackOfUserList : UploadPackOfVersionUp
    {
        public UploadPackOfUserList()
        {
        }

        public UploadPackOfUserList(UploadUpdateArgsOfUserListForClient args)
            : base(args)
        {
        }

        public UploadPackOfUserList(ULErrorID result)
            : base(result)
        {
        }

        public UploadPackOfUserList(ULErrorID result, string version)
            : base(result, version)
        {
        }
    }
}
