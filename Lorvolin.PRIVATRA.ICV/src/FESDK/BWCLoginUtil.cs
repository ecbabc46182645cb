/*
 * Derives a login hash and an encrypted machine identifier. CreateHash joins the user id, the
 * password and a Blowfish-decoded shared secret as "id:pw@secret" and returns the SHA-256 digest
 * of that text as lowercase hex. CreateUUID takes such a hash, turns its first 32 hex characters
 * into a 16-byte IV, reads this machine's hardware UUID through WMI, and AES-encrypts that UUID
 * with the same decoded secret as the key. The hashing and WMI helpers return null instead of
 * throwing when they fail.
 */
using System;
using System.Management;
using System.Security.Cryptography;
using System.Text;

using Lorvolin.PRIVATRA.ICV.Encryptions;
using System.Runtime.InteropServices;
using System.Reflection;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// [ICVRequirement-3588] Ver1.4 オフライン検索 パスワードHash計算処理を共通化
    /// </summary>
    [ObfuscationAttribute(Exclude = false, Feature = "-constants")]
    public static class BWCLoginUtil
    {
        /// <summary>
        /// RW LENGTH
        /// </summary>
        private const int RWLEN = 4096;             /* RW length */

        /// <summary>
        /// AES(BlowFish) SHARED KEY
        /// </summary>
        private const string SHARED = "SHARED_KEY_PLACEHOLDER";

        /// <summary>
        /// AESh@bVYÌZbgðÝè·é
        /// </summary>
        /// <param name="AesCtx">ØíEZbgiA2mÌwèjRXebNXÖÌ|C^</param>
        /// <param name="Seed">FØ¶¬(256 bits)iA32o¤gpER[hÌfFAended with 0x00)</param>
        /// <param name="KeyBitLen">L[ÌrbgiA128/192/256j</param>
        [DllImport("alps_libaes.dll")]
        private static extern int
        s_aes_setkey(Byte[] AesCtx, Byte[] Seed, UInt16 KeyBitLen);

        /// <summary>
        /// AEShðpúüNAv`[iCBCjð0¦·é
        /// </summary>
        /// <param name="AesCtx">ØíEZbgiA2mÌwèjRXebNXÖÌ|C^</param>
        /// <param name="byIV">Í[ÌoEhªO[^</param>
        /// <param name="EncBuf">hbNXÍpobt@</param>
        /// <param name="PlainBuf">QÆppobt@</param>
        /// <param name="Len">Qobt@)[tFKv]</param>
        [DllImport("alps_libaes.dll")]
        private static extern int
        s_aes_cbc_encrypt(Byte[] AesCtx, Byte[] byIV,
                Byte[] EncBuf, Byte[] PlainBuf, UInt32 Len);

        /// <summary>
        /// AESðpúüNAv`[iCBCjðf¦·é
        /// </summary>
        /// <param name="AesCtx">ØíEZbgiA2mÌwèjRXebNXÖÌ|C^</param>
        /// <param name="byIV">Ðäªfü[^</param>
        /// <param name="PlainBuf">ÍpobtH</param>
        /// <param name="EncBuf">ÝprobtH[^</param>
        /// <param name="Len">Qobt)[tFKv]</param>
        [DllImport("alps_libaes.dll")]
        private static extern int
        s_aes_cbc_decrypt(Byte[] AesCtx, Byte[] byIV,
                Byte[] PlainBuf, Byte[] EncBuf, UInt32 Len);

        /// <summary>
        /// HASHl
        /// </summary>
        /// <param name="id">[U¼</param>
        public static string CreateHash(string id, string pw)
        {
            // For id "u1" and pw "p", the hashed text is "u1:p@" followed by the decoded secret,
            // and the result is 64 hex characters, or null if hashing threw.
            return SHA256Hash(string.Format("{0}:{1}@{2}", id, pw,
                BlowfishEncryption.DecodeBlowFish(
                    BlowfishEncryption.VPUVER.VERSION_M2, SHARED)));
        }

        /// <summary>
        /// UUID¶¬
        /// </summary>
        public static string CreateUUID(string hash)
        {
            // Null when the WMI query throws, and empty when it returns no rows; either value goes
            // on to the encryption unchanged.
            var uuid = GetUUIDByUserPc();
            // Only the first 32 hex characters are used, and these parse to the 16 bytes an AES IV
            // needs; a null hash or one shorter than 32 characters throws here rather than
            // yielding null.
            var iv = hash.Substring(0, 32);
            // The secret is decoded with the same call as in CreateHash, so the hash and the
            // encrypted UUID share one secret.
            return AES256Encrypt(uuid,
                BlowfishEncryption.DecodeBlowFish(
                    BlowfishEncryption.VPUVER.VERSION_M2, SHARED),
                iv);
        }

        /// <summary>
        /// @\ì Ls15931 SHA256Hash¶¬¥AESÃ¥»
        /// </summary>
        private static string SHA256Hash(string input)
        {
            StringBuilder strBd = new StringBuilder();
            try
            {
                using (SHA256 sHA256 = new SHA256CryptoServiceProvider())
                {
                    byte[] inputByte = Encoding.UTF8.GetBytes(input);
                    byte[] hashValue = sHA256.ComputeHash(inputByte);

                    //`Ôð16iâ¶ñÉÏ·
                    for (var i = 0; i < hashValue.Length; i++)
                    {
                        // The x2 format gives two lowercase hex digits per byte, so the 32-byte
                        // digest becomes 64 characters; for example, byte 0x0A appends "0a".
                        strBd.Append(string.Format("{0:x2}", hashValue[i]));
                    }
                }
            }
            catch (Exception)
            {
                // Any failure while encoding or hashing gives the caller null, not an exception.
                return null;
            }

            return strBd.ToString();
        }

        /// <summary>
        /// [UPCÌUUIDðæ¾
        /// </summary>
        private static string GetUUIDByUserPc()
        {
            string hostName = "localhost";
            string uuid = "";

            try
            {
                // hostName is fixed, so only the local machine's WMI namespace is ever queried.
                var scope = new ManagementScope(string.Format(@"\\{0}\root\CIMV2", hostName), null);
                scope.Connect();

                var query = new ObjectQuery("SELECT UUID FROM Win32_ComputerSystemProduct");

                var searcher = new ManagementObjectSearcher(scope, query);
                // If several rows come back, the last one wins; with no rows, uuid stays empty.
                foreach (ManagementObject mo in searcher.Get())
                {
                    uuid = mo["UUID"].ToString();
                }

                // Strips the hyphens, so the usual 36-character 8-4-4-4-12 form becomes 32 hex
                // characters.
                uuid = uuid.Replace("-", string.Empty);
            }
            catch (Exception)
            {
                // A connection or query failure, or a row whose UUID is null, ends here with null.
                return null;
            }

            return uuid;
        }

        /// <summary>
        /// A^[pJZpÅÃ¦·é (·¬Årij
        /// </summary>
        /// <param name="input">Ãlñ</param>
        private static string AES256Encrypt(string input, string key, string iv)
        {
            // The key bytes are the UTF-8 encoding of the string, so the key length in bytes
            // equals the secret's UTF-8 length.
            byte[] byte_key = Encoding.UTF8.GetBytes(key);
            byte[] byte_iv = new byte[iv.Length / 2];
            string strEncStr;

            // Parses the IV two hex characters at a time: "0a1b..." gives 0x0A, 0x1B and so on.
            // iIndex counts bytes and byIvCnt tracks the matching string offset. An odd trailing
            // character is ignored because the length is halved with integer division.
            for (int iIndex = 0, byIvCnt = 0; iIndex < iv.Length / 2; iIndex++, byIvCnt += 2)
            {
                byte_iv[iIndex] = Convert.ToByte(iv.Substring(byIvCnt, 2), 16);
            }

            //@\ì Ls15931 AESÃç¸Ý ±±©çb
            AesEncryption2.EncodeAesTextBWCMk4(input, out strEncStr, 256, byte_key, byte_iv);

            // strEncStr holds whatever EncodeAesTextBWCMk4 wrote to its out parameter, after being
            // given key size 256.
            return strEncStr;
        }
    }
}
