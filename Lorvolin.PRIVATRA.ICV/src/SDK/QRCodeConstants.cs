using System.Reflection;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// Fixed QR code dimensions. 77 is the module count per side for QR version 15 (17 + 4 × 15).
    /// Each scale value is the number of pixels per module, so the image width is 77 × scale, for
    /// example 231, 308 or 385 pixels.
    /// </summary>
    [Obfuscation(Feature = "-constants", Exclude = false)]
    public class QRCodeConstants
    {
        /// <summary>
        /// QRコードレベル
        /// </summary>
        public const int QRCODE_CELLCOUNT = 77;

        /// <summary>
        /// バージョン
        /// </summary>
        public const int QRCODE_VERSION = 15;

        /// <summary>
        /// 拡大率　小
        /// </summary>
        public const int QRCODE_SCALE_SMALL = 3;

        /// <summary>
        /// 拡大率　中
        /// </summary>
        public const int QRCODE_SCALE_MEDIUM = 4;

        /// <summary>
        /// 拡大率　大
        /// </summary>
        public const int QRCODE_SCALE_LARGE = 5;
    }
}
