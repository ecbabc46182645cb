// @file CardInfoVer25.cs
// @brief カード情報ver23クラスを定義する。
using System;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// カード情報クラス(Ver23仕様)
    /// </summary>
    [Serializable]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
    public class CardInfoVer25 : CardInfo
    {
        /// <summary>
        /// イベント録画用カードエラーステータス(Ver23仕様)
        /// int値として扱い、値の解釈はクライアントアプリで行う
        /// </summary>
        private int eventRecCardErrorStatus;
        /// <summary>
        /// Plain int with no validation. The constructor sets it to CARDERRORSTATUS_NORMAL (0), and
        /// the class constants below give the known bit values.
        /// </summary>
        public int EventRecCardErrorStatus
        {
            set
            {
                this.eventRecCardErrorStatus = value;
            }
            get
            {
                return this.eventRecCardErrorStatus;
            }
        }

        /// <summary>
        ///常時録画用カードエラーステータス(Ver23仕様)
        /// int値として扱い、値の解釈はクライアントアプリで行う
        /// </summary>
        private int backgroundRecCardErrorStatus;
        public int BackgroundRecCardErrorStatus
        {
            set
            {
                this.backgroundRecCardErrorStatus = value;
            }
            get
            {
                return this.backgroundRecCardErrorStatus;
            }
        }

        /// <summary>
        /// マルチカード対応観点追加する項目
        /// </summary>
        private bool[] occupied;
        
        /// <summary>
        /// Value 0 means writable. Because 0 is the default of any new enum array, fresh ValidMedia
        /// and ValidMediaForGUI entries read SSDWritable.
        /// </summary>
        public enum ValidMediaType
        {
            SSDWritable = 0,     //記録用メディアとして使用可（ライトプロテクトOFF）
            SSDNonWritable = 1,   //記録用メディアとして使用不可（ライトプロテクトON）
        }

        /// <summary>
        /// ライトプロテクトの状況 ver25
        /// </summary>
        private ValidMediaType[] validMedia;
        /// <summary>
        /// Get-only, but it returns the live array, so callers change the write-protect state by
        /// assigning elements in place. It holds cardNum entries.
        /// </summary>
        public ValidMediaType[] ValidMedia
        {
            get
            {
                return this.validMedia;
            }
        }

        /// <summary>
        /// ライトプロテクトの状況通知する際に利用する ver25
        /// </summary>
        private ValidMediaType[] validMediaForGUI;
        /// <summary>
        /// A separate array from validMedia, so the state shown to the GUI can differ from the
        /// recording state until a caller copies one into the other.
        /// </summary>
        public ValidMediaType[] ValidMediaForGUI
        {
            get
            {
                return this.validMediaForGUI;
            }
        }

        /// <summary>
        /// cardNum goes to the base constructor and also sizes all three per-card arrays. With
        /// cardNum 2, for example, Occupied is {false, false} and both media arrays are
        /// {SSDWritable, SSDWritable}.
        /// </summary>
        public CardInfoVer25(int cardNum) : base(cardNum)
        {
            this.eventRecCardErrorStatus = CARDERRORSTATUS_NORMAL;
            this.backgroundRecCardErrorStatus = CARDERRORSTATUS_NORMAL;
            this.occupied = new bool[cardNum];
            this.validMedia = new ValidMediaType[cardNum];       //ライトプロテクトの状況 ver25
            this.validMediaForGUI = new ValidMediaType[cardNum];       //ライトプロテクトの状況通知する際に利用する ver25
        }
        /// <summary>
        /// Returns the same live array on each call, so writing Occupied[i] updates this object
        /// directly.
        /// </summary>
        public bool[] Occupied
        {
            get
            {
                return this.occupied;
            }
        }

        /// <summary>
        /// Zero means no error. RESTORE, CARDFULL and NOCARD are distinct single bits (1, 2, 4), so
        /// a status of 6 has both the CARDFULL and NOCARD bits set.
        /// </summary>
        public const int CARDERRORSTATUS_NORMAL = 0x00000000;
        public const int CARDERRORSTATUS_RESTORE = 0x00000001;
        public const int CARDERRORSTATUS_CARDFULL = 0x00000002;
        public const int CARDERRORSTATUS_NOCARD = 0x00000004;
    }
}
