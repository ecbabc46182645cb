// Stand-in for ThoughtWorks.QRCode.Codec.QRCodeEncoder (the ThoughtWorks QR code library, not
// served): the members the QR code dialog uses, handing the encoding on to the QRCoder package.
using System;
using System.Drawing;
using System.Text;
using QRCoder;

namespace ThoughtWorks.QRCode.Codec
{
    public class QRCodeEncoder
    {
        public enum ENCODE_MODE { ALPHA_NUMERIC, NUMERIC, BYTE }

        public enum ERROR_CORRECTION { L, M, Q, H }

        public ENCODE_MODE QRCodeEncodeMode { get; set; } = ENCODE_MODE.BYTE;

        /// <summary>Pixels per module.</summary>
        public int QRCodeScale { get; set; } = 4;

        public ERROR_CORRECTION QRCodeErrorCorrect { get; set; } = ERROR_CORRECTION.M;

        /// <summary>QR code version (1-40); 0 lets the encoder pick the smallest that fits.</summary>
        public int QRCodeVersion { get; set; } = 7;

        /// <summary>
        /// Encodes the text as its bytes in the given encoding (QRCoder writes ISO-8859-1 text
        /// byte for byte, UTF-8 as UTF-8) and draws it black on white.
        /// </summary>
        public Bitmap Encode(string content, Encoding encoding)
        {
            QRCodeGenerator.ECCLevel level = (QRCodeGenerator.ECCLevel)Enum.Parse(typeof(QRCodeGenerator.ECCLevel), this.QRCodeErrorCorrect.ToString());
            int version = (this.QRCodeVersion > 0) ? this.QRCodeVersion : -1;
            using (QRCodeGenerator generator = new QRCodeGenerator())
            using (QRCodeData data = generator.CreateQrCode(content, level, encoding.CodePage == 65001, false, QRCodeGenerator.EciMode.Default, version))
            using (QRCoder.QRCode code = new QRCoder.QRCode(data))
            {
                return code.GetGraphic(this.QRCodeScale);
            }
        }
    }
}
