/*
 * Version pack for the user permission list; its constructors give the info request, the version
 * notice, and a result with or without a version, all through the UploadPackOfVersionUp
 * constructors.
 */
using System;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;

namespace Lorvolin.PRIVATRA.ICV.NETWORK.Base
{
    /// <summary>ユーザ操作権限リスト更新のパック</summary>
    [Serializable]
    public class UploadPackOfUserPermissionList : UploadPackOfVersionUp
    {
        public UploadPackOfUserPermissionList()
        {
        }

        public UploadPackOfUserPermissionList(UploadUpdateArgsOfUserPermissionListForClient args)
            : base(args)
        {
        }

        public UploadPackOfUserPermissionList(ULErrorID result)
            : base(result)
        {
        }

        public UploadPackOfUserPermissionList(ULErrorID result, string version)
            : base(result, version)
        {
        }
    }
}
