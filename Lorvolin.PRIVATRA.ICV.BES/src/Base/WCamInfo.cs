/*
 * Carries cameras found by a search as a list of WCamInfo rows, one per camera. Each row holds
 * selection state, identity, network addresses, login details and time adjustment state as plain
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    [Serializable]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class WCamResult
    {
        /// <summary>
        /// Starts empty, so rows can be added right after new WCamResult().
        /// </summary>
        public List<WCamInfo> info = new List<WCamInfo>();

        [Serializable]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class WCamInfo
        {
            public bool check; //選択状態
            public string status; // 検索時のカメラ状態
            public string cameraName; // カメラ名称
            public string version; // バージョン
            public string serial; // シリアルNo
            public string macAddress; // MACアドレス
            public string ipAddress; // IPアドレス
            public string officerId; // 警察官番号
            public string userId; // ユーザーID
            public string password; // パスワード
            public bool timeAdjusting; // 時刻補正 調整中
            /// <summary>
            /// Optional, so a stream that lacks it deserializes with Modelname left null.
            /// </summary>
            [OptionalField(VersionAdded = 2)]
            public string Modelname; // ＨＷモデル名称
            public string TimeadjustMk2string; // 最終調整日
        }

    }
}
