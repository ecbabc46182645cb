/*
 * Encrypts and decrypts strings and files with AES in CBC mode with PKCS7 padding, where each
 * format name selects its own key and IV settings. Every public method gets its cipher from
 * Create. The text methods wrap the bytes in UTF-8 and Base64, and the file methods stream the
 * data through a CryptoStream in TransformFile. Failures come back as false or -1, not as
 * exceptions. The key and IV come from GetSetting, except in the one BWCMk4 overload that passes
 * them in.
 */
using System;
using System.Configuration;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Lorvolin.PRIVATRA.ICV.Encryptions
{
    /// <summary>
    /// AES (CBC, PKCS7) for texts and files, done by .NET's Aes. The fixed keys of each format were
    /// removed from this library: they are read from the appSettings entries "AesKey.&lt;format&gt;"
    /// and "AesIV.&lt;format&gt;" (Base64), format = Text, BWCMk4 or VPUmk4UDE. Without them the
    /// calls fail.
    /// </summary>
    public static class AesEncryption2
    {
        /// <summary>文字列を暗号化して Base64 で返す</summary>
        public static bool EncodeAesText(string text, ref string encoded)
        {
            try
            {
                encoded = EncodeText("Text", text, 0, null, null);
                return true;
            }
            catch
            {
                // Unlike the BWCMk4 form, this leaves encoded unchanged on failure, because it is
                // a ref parameter.
                return false;
            }
        }

        /// <summary>BWC mk4 用 文字列暗号化</summary>
        public static bool EncodeAesTextBWCMk4(string text, out string encoded)
        {
            // A zero keySize and a null key and IV make Create read the BWCMk4 settings.
            return EncodeAesTextBWCMk4(text, out encoded, 0, null, null);
        }

        /// <summary>BWC mk4 用 文字列暗号化(鍵長・鍵・IV 指定)</summary>
        public static bool EncodeAesTextBWCMk4(string text, out string encoded, int keySize, byte[] key, byte[] iv)
        {
            try
            {
                encoded = EncodeText("BWCMk4", text, keySize, key, iv);
                return true;
            }
            catch
            {
                encoded = null;
                return false;
            }
        }

        /// <summary>BWC mk4 用 文字列復号</summary>
        public static bool DecodeAesTextBWCMk4(string encoded, out string text)
        {
            try
            {
                using (Aes aes = Create("BWCMk4", 0, null, null))
                using (ICryptoTransform dec = aes.CreateDecryptor())
                {
                    byte[] bin = Convert.FromBase64String(encoded);
                    // Reverses EncodeText: Base64 to bytes, decrypt with padding removal, then
                    // UTF-8; bad Base64, a wrong key or bad padding all throw and end in false.
                    text = Encoding.UTF8.GetString(dec.TransformFinalBlock(bin, 0, bin.Length));
                }
                return true;
            }
            catch
            {
                text = null;
                return false;
            }
        }

        /// <summary>VPU mk4 UDE 用 ファイル暗号化 (0:成功)</summary>
        public static int EncodeAesFileVPUmk4UDE(string srcFile, string dstFile)
        {
            return TransformFile("VPUmk4UDE", true, srcFile, dstFile);
        }

        /// <summary>VPU mk4 UDE 用 ファイル復号 (0:成功)</summary>
        public static int DecodeAesFileVPUmk4UDE(string srcFile, string dstFile)
        {
            return TransformFile("VPUmk4UDE", false, srcFile, dstFile);
        }

        /// <summary>BWC mk4 用 ファイル暗号化 (0:成功)</summary>
        public static int EncodeAesFileBWCMk4(string srcFile, string dstFile)
        {
            return TransformFile("BWCMk4", true, srcFile, dstFile);
        }

        /// <summary>BWC mk4 用 ファイル復号 (0:成功)</summary>
        public static int DecodeAesFileBWCMk4(string srcFile, string dstFile)
        {
            return TransformFile("BWCMk4", false, srcFile, dstFile);
        }

        /// <summary>
        /// Exceptions are left to the public callers, which turn them into false.
        /// </summary>
        private static string EncodeText(string format, string text, int keySize, byte[] key, byte[] iv)
        {
            using (Aes aes = Create(format, keySize, key, iv))
            using (ICryptoTransform enc = aes.CreateEncryptor())
            {
                byte[] bin = Encoding.UTF8.GetBytes(text);
                return Convert.ToBase64String(enc.TransformFinalBlock(bin, 0, bin.Length));
            }
        }

        internal static int TransformFile(string format, bool encrypt, string srcFile, string dstFile)
        {
            try
            {
                // The CryptoStream is the innermost using, so it is disposed first and writes the
                // final padded block before the destination file closes; the destination is
                // created or truncated before copying, so a failure during the copy can leave a
                // partial file.
                using (Aes aes = Create(format, 0, null, null))
                using (ICryptoTransform tr = encrypt ? aes.CreateEncryptor() : aes.CreateDecryptor())
                using (FileStream src = File.OpenRead(srcFile))
                using (FileStream dst = File.Create(dstFile))
                using (CryptoStream cs = new CryptoStream(dst, tr, CryptoStreamMode.Write))
                {
                    src.CopyTo(cs);
                }
                return 0;
            }
            catch
            {
                // Any failure, including a missing setting or an unreadable source, gives -1, and
                // the exception itself is not kept.
                return -1;
            }
        }

        private static Aes Create(string format, int keySize, byte[] key, byte[] iv)
        {
            Aes aes = Aes.Create();
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            // A keySize of 0 or less keeps the default size; the key assigned next must still be
            // 16, 24 or 32 bytes and the IV 16 bytes, or the setters throw.
            if (0 < keySize)
            {
                aes.KeySize = keySize;
            }
            // An explicit key or IV wins; null falls back to the setting, e.g. format "Text" reads
            // "AesKey.Text" and "AesIV.Text".
            aes.Key = key ?? GetSetting("AesKey." + format);
            aes.IV = iv ?? GetSetting("AesIV." + format);
            return aes;
        }

        private static byte[] GetSetting(string name)
        {
            string value = ConfigurationManager.AppSettings[name];
            // An absent or empty setting throws CryptographicException, and a value that is not
            // Base64 throws FormatException; the public callers catch both.
            if (string.IsNullOrEmpty(value))
            {
                throw new CryptographicException("No " + name);
            }
            return Convert.FromBase64String(value);
        }
    }
}
