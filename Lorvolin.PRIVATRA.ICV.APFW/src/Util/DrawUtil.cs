/*
 * Reads the pixel width and height of a JPEG file by walking its marker segments until it reaches
 * the SOF0 frame header. Returns null when the file cannot be opened, ends early, or a segment
 * does not start with 0xFF.
 */
using System.Windows;
using System.Windows.Controls;
using System.IO;

namespace Lorvolin.PRIVATRA.ICV.APFW.Util
{
    /// <summary>
    /// 画像・描画にかかわる処理の実装
    /// </summary>
    public class DrawUtil
    {
        /// <summary>
        /// JPEG画像からサイズを取得する処理
        /// </summary>
        /// <param name="jpgFName">JPEG画像のファイル名</param>
        /// <returns>JPEG画像の(幅、高さ)、取得できない場合はnull</returns>
        public static ImageSize? GetJpegSize(string jpgFName)
        {
            try
            {
                using (FileStream fs = new FileStream(jpgFName, FileMode.Open, FileAccess.Read))
                {
                    byte[] bin = new byte[8];
                    while (fs.Read(bin, 0, 2) == 2 && (bin[0] == 0xff))
                    {
                        // For SOF0 (0xC0) the next seven bytes are length (2), precision (1),
                        // height (2) and width (2), big-endian; height bytes 03 20 give 3*256+32 =
                        // 800.
                        if (bin[1] == 0xc0 &&
                            fs.Read(bin, 0, 7) == 7)
                            return (new ImageSize((bin[5] * 256 + bin[6]), (bin[3] * 256 + bin[4])));
                        // The start-of-image marker 0xD8 has no length field, so nothing is
                        // skipped after it.
                        if (bin[1] != 0xd8)
                            if (fs.Read(bin, 0, 2) != 2)
                                break;
                            else
                            {
                                // A segment's two-byte length counts itself, hence the minus 2 to
                                // land on the next marker.
                                fs.Position += bin[0] * 256 + bin[1] - 2;
                            }
                    }
                }
            }
            catch
            {
            }

            return (null);
        }

        /// <summary>
        /// 画像サイズを格納する構造体
        /// </summary>
        public struct ImageSize
        {
            public int width;
            public int height;

            public ImageSize(int width, int height)
            {
                this.width = width;
                this.height = height;
            }

        }
    }
}
