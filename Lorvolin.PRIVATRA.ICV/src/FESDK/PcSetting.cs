/*
 * Serializable PC-side settings whose defaults come from field initializers: Middle view quality,
 * login information set into the BWC enabled, QR code size M, and a scan timeout of 3000. The
 * XmlSerializer attribute on BFAngle controls how that list is written. The setters store values
 * without range checks.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// PC設定情報クラス
    /// </summary>
    [Serializable]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class PcSetting
    {
        private ViewQuality quality = ViewQuality.Middle;
        private FrameRate frameRate;
        private int transInterval;
        private bool setLoginInfoIntoBWC = true;

        /// <summary> ビュー画質設定値 </summary>
        public ViewQuality ViewQuality
        {
            get { return quality; }
            set { quality = value; }
        }

        /// <summary> フレームレート設定値 </summary>
        public FrameRate FrameRate
        {
            get { return frameRate; }
            set { frameRate = value; }
        }

        /// <summary> BWCにログイン情報を設定する </summary>
        public bool SetLoginInfoIntoBWC
        {
            get { return setLoginInfoIntoBWC; }
            set { setLoginInfoIntoBWC = value; }
        }

        /// <summary>
        /// Starts as an empty list, not null. The setter can still replace it with null.
        /// </summary>
        private List<BFAngle> bfAngle = new List<BFAngle>();
        /// <summary>
        /// On a list, XmlElement makes XmlSerializer write each item as a repeated BFAngle element
        /// directly under PcSetting, with no wrapping element.
        /// </summary>
        [XmlElement("BFAngle")]
        public List<BFAngle> BFAngle
        {
            get { return bfAngle; }
            set { bfAngle = value; }
        }

        /// <summary> QRコードサイズ </summary>
        private QRCodeSize qrCodeSize = QRCodeSize.M;
        /// <summary> QRコードサイズ </summary>
        public QRCodeSize QRCodeSize
        {
            get { return qrCodeSize; }
            set { qrCodeSize = value; }
        }

        /// <summary>
        /// QRコード読み取りタイムアウト値設定
        /// </summary>
        private int piScanTimeout = 3000;
        /// <summary>
        /// Any int is accepted. Nothing here checks that it is positive.
        /// </summary>
        public int PIScanTimeout
        {
            get { return piScanTimeout; }
            set { piScanTimeout = value; }
        }
    }
}
