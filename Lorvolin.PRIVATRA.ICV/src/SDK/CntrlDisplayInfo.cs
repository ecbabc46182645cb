/*
 * Describes which operations are enabled for a video selection, along with the list's item count
 * and recorded durations, as a serializable data contract. Flags for playback, properties,
 * verification, deletion and archiving sit on the outer object. The three external-output flags
 * live in the nested OutMenu held by outitem. The constructor turns on every operation except
 * restoring from archive.
 */
using System.Reflection;
using System.Runtime.Serialization;

namespace Lorvolin.PRIVATRA.ICV.SDK {
    /// <summary>
    /// 操作可能メニュー情報
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "-rename")]
    [DataContract]
    public class CntrlDisplayInfo {
        #region サブクラス

        /// <summary>
        /// 外部出力メニュー情報
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataContract]
        public class OutMenu
        {
            #region メンバ変数

            /// <summary>
            /// DVD出力可能<br>
            /// server
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public bool isDVDEnable;

            /// <summary>
            /// wmv出力可能<br>
            /// server
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public bool isWMVEnable;
            /// <summary>
            /// エクスポート出力可能<br>
            /// server
            /// </summary>
            [Obfuscation(Exclude = false, Feature = "-rename")]
            [DataMember]
            public bool isExportEnable;
            #endregion
        }
        #endregion

        #region メンバ変数

        /// <summary>
        /// 再生操作可能<br>
        /// server
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool isPlayEnable;

        /// <summary>
        /// プロパティ操作可能<br>
        /// server
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool isPropertyEnable;

        /// <summary>
        /// 照合処理操作可能<br>
        /// server
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool isVerifyEnable;

        /// <summary>
        /// 削除操作可能<br>
        /// server
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool isDeleteEnable;

        /// <summary>
        /// アーカイブ操作可能<br>
        /// server
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool isToArchiveEnable;

        /// <summary>
        /// リストア操作可能<br>
        /// server
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool isFromArchiveEnable;

        /// <summary>
        /// ビデオリストアイテム数<br>
        /// server
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public int VideoListCount;

        /// <summary>
        /// 総時間(sec)
        /// server
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public double TotalSec;

        /// <summary>
        /// 各チャンネル録画時間
        /// server
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public double[] ChannelSec;

        /// <summary>
        /// 外部出力メニュー<br>
        /// server
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public OutMenu outitem = new OutMenu();
        #endregion

        #region コンストラクタ

        /// <summary>
        /// 初期値設定
        /// </summary>
        public CntrlDisplayInfo() {
            // The body can set outitem's flags because the field initializer that creates outitem
            // runs before the constructor body. DataContractSerializer runs neither, so a
            // deserialized instance takes its values only from the payload.
            isPlayEnable = true;
            isPropertyEnable = true;
            isVerifyEnable = true;
            // OutMenu's fields have no initializers, so without these three lines every output
            // flag would default to false.
            outitem.isDVDEnable = true;
            outitem.isExportEnable = true;
            outitem.isWMVEnable = true;

            isDeleteEnable = true;

            isToArchiveEnable = true;
            // Restore is the only flag that starts off, the opposite of archiving, which starts
            // enabled.
            isFromArchiveEnable = false;

            VideoListCount = 0;
            TotalSec = 0.0;
            // Holds five per-channel durations, each 0.0. Indexing past 4 throws
            // IndexOutOfRangeException unless a longer array is assigned or deserialized.
            ChannelSec = new double[5];
        }
        #endregion
    }
}
