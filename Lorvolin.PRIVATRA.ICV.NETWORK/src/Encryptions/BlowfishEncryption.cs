/*
 * Encrypts and decrypts byte arrays and strings with Blowfish, one 8-byte block at a time, and
 * takes the key for each VPUVER value from the application's configuration. Byte input is copied
 * into a buffer rounded up to the block size. The zero tail of that buffer serves as padding, and
 * Process transforms the buffer in place. The string overloads add UTF-8 and Base64 on top of
 * this, and strip trailing NULs after decryption. No state is kept between calls: every call
 * builds a new engine and reads its key again.
 */
using System;
using System.Configuration;
using System.Security.Cryptography;
using System.Text;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Parameters;

namespace Lorvolin.PRIVATRA.ICV.Encryptions
{
    /// <summary>
    /// Blowfish (ECB, zero padding to the 8-byte block) with one key per device/format version.
    /// The keys were removed from this library: each is read from the appSettings entry
    /// "BlowfishKey.&lt;VPUVER name&gt;" (key text). Without that entry Encode/Decode throw.
    /// </summary>
    public static class BlowfishEncryption
    {
        /// <summary>鍵の版</summary>
        public enum VPUVER
        {
            /// <summary>
            /// The member name, not its number, forms the configuration key that GetKey reads, so
            /// renaming a member changes which appSettings entry is used.
            /// </summary>
            VPU1V06 = 0,
            VER12 = 1,
            VPUver2 = 2,
            VPUVER20 = 3,
            VERSION_M2 = 4,
            Ver25 = 5,
            VPU40 = 6,
            VSys3 = 7,
            VSys5 = 8,
        }

        private const int BlockSize = 8;

        /// <summary>暗号化後のサイズ(ブロック長に切り上げ)</summary>
        public static int CalcBlowFishEncodeSize(int size)
        {
            // Integer round-up to a multiple of 8: size 13 gives (13+7)/8*8 = 16, size 16 stays
            // 16, and size 0 gives 0.
            return (size + BlockSize - 1) / BlockSize * BlockSize;
        }

        /// <summary>暗号化</summary>
        public static byte[] EncodeBlowFish(VPUVER ver, byte[] data)
        {
            // The new array is zero-filled, so the bytes past data.Length become the padding: a
            // 5-byte input is encrypted as 8 bytes.
            byte[] buf = new byte[CalcBlowFishEncodeSize(data.Length)];
            Buffer.BlockCopy(data, 0, buf, 0, data.Length);
            return Process(ver, true, buf);
        }

        /// <summary>復号(パディングは残る)</summary>
        public static byte[] DecodeBlowFish(VPUVER ver, byte[] data)
        {
            // Process handles whole blocks only, so a length that is not a multiple of 8 is
            // rejected before the key is read.
            if (0 != data.Length % BlockSize)
            {
                throw new CryptographicException("Invalid data length");
            }
            // Cloning leaves the caller's array unchanged, because Process overwrites its buffer.
            return Process(ver, false, (byte[])data.Clone());
        }

        /// <summary>文字列を暗号化して Base64 で返す</summary>
        public static string EncodeBlowFish(VPUVER ver, string text)
        {
            return Convert.ToBase64String(EncodeBlowFish(ver, Encoding.UTF8.GetBytes(text)));
        }

        /// <summary>Base64 の暗号文字列を復号する</summary>
        public static string DecodeBlowFish(VPUVER ver, string text)
        {
            // TrimEnd strips the zero padding added by the byte encoder, and with it any NUL
            // characters that really ended the original text.
            return Encoding.UTF8.GetString(DecodeBlowFish(ver, Convert.FromBase64String(text))).TrimEnd('\0');
        }

        private static byte[] Process(VPUVER ver, bool encrypt, byte[] buf)
        {
            BlowfishEngine engine = new BlowfishEngine();
            engine.Init(encrypt, new KeyParameter(GetKey(ver)));
            // Each 8-byte block is processed on its own with the same key, with no chaining
            // between blocks, and the output overwrites the input at the same offset.
            for (int i = 0; i < buf.Length; i += BlockSize)
            {
                engine.ProcessBlock(buf, i, buf, i);
            }
            return buf;
        }

        private static byte[] GetKey(VPUVER ver)
        {
            // For VPUVER.VER12 the entry read is "BlowfishKey.VER12", and the key bytes are the
            // UTF-8 encoding of that setting's text.
            string key = ConfigurationManager.AppSettings["BlowfishKey." + ver.ToString()];
            if (string.IsNullOrEmpty(key))
            {
                throw new CryptographicException("No key for " + ver.ToString());
            }
            return Encoding.UTF8.GetBytes(key);
        }
    }
}
