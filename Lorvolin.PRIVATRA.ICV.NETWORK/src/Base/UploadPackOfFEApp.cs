/*
 * Version pack for the FE application; its constructors give the info request, the version notice,
 * and a result with or without a version, all handled by UploadPackOfVersionUp.
 */
using System;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;

namespace Lorvolin.PRIVATRA.ICV.NETWORK.Base
{
    /// <summary>FEアプリケーション更新のパック</summary>
    [Serializable]
    public class UploadPackOfFEApp : UploadPackOfVersionUp
    {
        public UploadPackOfFEApp()
        {
        }

        public UploadPackOfFEApp(UploadUpdateArgsOfFEAppForClient args)
            : base(args)
        {
        }

        public UploadPackOfFEApp(ULErrorID result)
            : base(result)
        {
        }

        public UploadPackOfFEApp(ULErrorID result, string version)
            : base(result, version)
        {
        }
    }
}
