/*
 * Per-step flags naming which upload and update steps to run, with one constructor that sets each
 * listed step flag to the same value.
 */
using System;

namespace Lorvolin.PRIVATRA.ICV.NETWORK.Base
{
    /// <summary>アップロード/アップデートで実行する工程 (FE から BES へ UploadPackOfExeProcess で送る)</summary>
    [Serializable]
    public class UploadUpdateInfo
    {
        /// <summary>処理ユーザID</summary>
        public int? userID;
        public bool upFieldName;
        public bool upVPUFirm;
        public bool upCameraFirm;
        public bool upVPUSetting;
        public bool upFE;
        public bool upUserList;
        public bool upUserPermissionList;
        public bool upLog;
        public bool upFile;
        /// <summary>BEC からのコンテンツアップロード (接続数制限によるアップロード抑止を受けない)。全工程指定には含まない</summary>
        public bool upFileBEC;
        public bool upTrash;

        /// <param name="all">全工程を実行する(true) / しない(false)。upFileBEC は false のまま</param>
        public UploadUpdateInfo(bool all)
        {
            // There is no parameterless constructor, so callers start from all on or all off and
            // then change single flags; userID is left null.
            upFieldName = all;
            upVPUFirm = all;
            upCameraFirm = all;
            upVPUSetting = all;
            upFE = all;
            upUserList = all;
            upUserPermissionList = all;
            upLog = all;
            upFile = all;
            upTrash = all;
        }
    }
}
