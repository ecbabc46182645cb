/*
 * Pack that asks which steps to run and answers with an UploadUpdateInfo; the parameterless query
 * leaves UpInfo null, and only the answer constructor sets it.
 */
using System;

namespace Lorvolin.PRIVATRA.ICV.NETWORK.Base
{
    /// <summary>実行する工程の問合せ () と、その応答 (UploadUpdateInfo) のパック</summary>
    [Serializable]
    public class UploadPackOfExeProcess
    {
        protected UploadUpdateInfo upInfo;

        /// <summary>工程の問合せ</summary>
        public UploadPackOfExeProcess()
        {
        }

        /// <summary>実行する工程の応答</summary>
        public UploadPackOfExeProcess(UploadUpdateInfo info)
        {
            this.upInfo = info;
        }

        /// <summary>実行する工程</summary>
        public UploadUpdateInfo UpInfo
        {
            get { return upInfo; }
        }
    }
}
