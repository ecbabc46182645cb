/*
 * Converts between byte arrays and hexadecimal text, two characters per byte, so binary data can
 * round-trip through a string.
 */
using System.Text;
using System;

namespace Lorvolin.PRIVATRA.ICV.APFW.Util
{
    public class ConvertUtil
    {
        /// <summary>
        /// バイト配列を16進数の文字列に変換
        /// </summary>
        /// <param name="bytesArray">16進数文字列に変換するバイト配列</param>
        /// <returns>16進数の文字列</returns>
        public static string ToHexStr(byte[] bytesArray)
        {
            if (bytesArray == null || bytesArray.Length == 0)
            {
                return string.Empty;
            }

            StringBuilder sb = new StringBuilder(bytesArray.Length * 2);
            foreach (byte b in bytesArray)
            {
                // Convert.ToString gives a single digit for values below 16, so a leading zero is
                // added; for example {0x0A, 0xFF} gives "0aff", always in lowercase.
                if (b < 0x10)
                {
                    sb.Append('0');
                }
                sb.Append(Convert.ToString(b, 16));
            }

            return sb.ToString();
        }

        /// <summary>
        /// 16進数の文字列をバイト配列に変換
        /// </summary>
        /// <param name="hexStr">16進数の文字列</param>
        /// <returns>バイト配列</returns>
        public static byte[] FromHexStr(string hexStr)
        {
            if (string.IsNullOrEmpty(hexStr))
            {
                // Empty input yields null here, whereas ToHexStr turns an empty array into an
                // empty string.
                return null;
            }
            if (hexStr.Length % 2 > 0)
            {
                throw new ArgumentException();
            }

            int length = hexStr.Length / 2;
            byte[] result = new byte[length];

            int index = 0;
            for (int i = 0; i < length; i++)
            {
                // Each pair is parsed in base 16 regardless of letter case, so "0AfF" gives {0x0A,
                // 0xFF}; a non-hex character makes Convert.ToByte throw FormatException.
                result[i] = Convert.ToByte(hexStr.Substring(index, 2), 16);
                index += 2;
            }

            return result;
        }
    }
}
