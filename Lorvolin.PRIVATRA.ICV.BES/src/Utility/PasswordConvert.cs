using Lorvolin.PRIVATRA.ICV.COMMON;

namespace Lorvolin.PRIVATRA.ICV.BES.Utility
{
    /// <summary>
    /// パスワード文字列暗号化クラス
    /// </summary>
    public class PasswordConvert
    {
        /// <summary>
        /// 文字列暗号化
        /// </summary>
        /// <param name="src">暗号化対象文字列</param>
        /// <param name="key">暗号キー文字列</param>
        /// <returns>暗号化後の文字列</returns>
        public static string EncodingString(string src, string key)
        {
            // Thin wrapper so callers in this assembly encode stored passwords through
            // StringConvert.EncodingString with a caller-supplied key.
            return StringConvert.EncodingString(src, key);
        }

        /// <summary>
        /// 文字列復号化
        /// </summary>
        /// <param name="dest">復号化対象文字列</param>
        /// <param name="key">復号オブジェクト鍵文字列</param>
        /// <returns>復号後の文字列</returns>
        public static string DecodingString(string dest, string key)
        {
            // Key must match the one used to encode; the work is done entirely by
            // StringConvert.DecodingString.
            return StringConvert.DecodingString(dest, key);
        }
    }

}
