using System;
using System.Collections.Generic;
using System.Reflection;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// -------------------------------------------------------
    /// <summary>
    /// 事件ファイルに結び付くコンテンツリストクラス（管理侍より移行）
    /// </summary>
    /// -------------------------------------------------------
    [Serializable()]
    [Obfuscation(Exclude = false, Feature = "-rename")]
    public class CaseFileLinkContents
    {
        // No.11202対応 20130121 
        /// <summary>事件ファイルに紐付けられたコンテンツ情報</summary>
        public List<CaseFileLinkContentsInfo> info = new List<CaseFileLinkContentsInfo>();

        /// --------------------------------------------------
        /// <summary>
        /// 事件ファイルに紐付けられたコンテンツ情報クラス
        /// </summary>
        /// --------------------------------------------------
        [Serializable()]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        public class CaseFileLinkContentsInfo
        {
            /// <summary>コンテンツID</summary>
            public Int32			eContentsID;

            /// <summary>無制限保持フラグ</summary>
            public Boolean			unlimited;

            // No.11202対応 20130121
            /// <summary>更新日時</summary>
            public DateTime updateDate;

            /// <summary>保持期間</summary>
            public Int32 retention;

            /// <summary>現ドライブID</summary>
            public Int32 currentDriveId;

            /// <summary>次ドライブ属性</summary>
            public DriveAttribute nextDriveAttr;
        }
    }
}
