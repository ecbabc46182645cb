/*
 * Computes the response to a challenge code for challenge-response authentication. A static key is
 * decoded once, when the class is first used. CreateResponseCode then builds a keyed hash over the
 * zero-padded auth string and the challenge and returns it as hex. The class has no instance
 * state; that static key is the only state shared between calls.
 */
using System.Reflection;
using System;
using System.Text;
using System.Security.Cryptography;
using System.Diagnostics;

using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.Encryptions;

//＜目的＞
//チャレンジレスポンス認証を実現する。
//
//チャレンジコードはVPUアプリが生成し、
//VPUアプリからのレスポンスコード要求を受けて、
//本クラスでチャレンジコードに対するレスポンスコードを生成し、
//VPUアプリに返信する。

namespace Lorvolin.PRIVATRA.ICV.Authentication
{
    [Obfuscation(Exclude = false, Feature = "-constants")]
    public class ChallengeResponseBWC
    {
        /// <summary>
        /// Joins the padded auth string and the challenge code with an @ separator.
        /// </summary>
        const String HASHVALUE_FORMAT = "{0}@{1}";
    
        //パスフレーズをbase64通した値
        private static String _strKey;
        
        //static イニシャライザ
        static ChallengeResponseBWC()
        {
            // Runs once, before the first call to CreateResponseCode. An exception while decoding
            // reaches that first caller as a TypeInitializationException, outside the method's try
            // block.
            _strKey = null;
            String strEncriptedKey = "ENCRYPTED_KEY_PLACEHOLDER";
            _strKey = BlowfishEncryption.DecodeBlowFish((BlowfishEncryption.VPUVER)2, strEncriptedKey); //----VPU側は内部でBlowFishを2度利用する。
        }
        
        /// <summary>
        /// レスポンスコードを生成します。
        /// </summary>
        /// <param name="ccode">[in] チャレンジコード。VPUアプリからセットされたチャレンジコード.</param>
        /// <param name="strAuth">[in] 認証情報。「認証キー＋Unit番号」のBlowfish暗号化文字列.</param>
        /// <returns>レスポンスコードを生成されたかどうか</returns>
        public static bool CreateResponseCode(String ccode, String strAuth, out String rcode)
        {
            rcode = null;

            // Null or empty auth returns false with rcode left null and no hashing done. ccode is
            // not checked; a null ccode formats as empty text.
            if ((String.IsNullOrEmpty(strAuth)))
            {
                return false;
            }

            try
            {
                //レスポンスコード作成のためのハッシュ生成元
                String strHashSource = String.Format(HASHVALUE_FORMAT, strAuth.PadRight(128, '0'), ccode);
                
                //レスポンスコード（ハッシュ値）を作成
                using (HMAC HMAC = new ICVHMACSHA256(Encoding.ASCII.GetBytes(_strKey)))
                {
                    // PadRight only lengthens: auth "AB" becomes AB plus 126 zeros, while a string
                    // of 128 or more characters is used as is.
                    byte[] hmacbyte = HMAC.ComputeHash(Encoding.UTF8.GetBytes(strHashSource));
                    // BitConverter writes each byte as two uppercase hex digits separated by
                    // dashes. Removing the dashes leaves 2N characters for an N-byte hash; for
                    // example, bytes 0A,FF give 0AFF.
                    rcode = BitConverter.ToString(hmacbyte).Replace("-", string.Empty);
                }
            }
            catch
            {
                // Any failure ends here as false, including a null key rejected by
                // Encoding.ASCII.GetBytes. The assert fires only in debug builds.
                Debug.Assert(false);
                return false;
            }

            return true;
        }
    }
}
