/*
 * Produces the response code for a challenge sent by the VPU application, using the same steps as
 * ChallengeResponseBWC but with its own static key field. The key is decoded once on first use of
 * the class, then read by every CreateResponseCode call. That method zero-pads the auth string,
 * appends @ and the challenge, hashes the result with the key, and returns the hash as hex.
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
    public class ChallengeResponseVPU
    {
        /// <summary>
        /// Puts an @ separator between the padded auth string and the challenge code.
        /// </summary>
        const String HASHVALUE_FORMAT = "{0}@{1}";
    
        //パスフレーズをbase64通した値
        private static String _strKey;
        
        //static イニシャライザ
        static ChallengeResponseVPU()
        {
            // Runs once, before CreateResponseCode is first called. A decoding exception reaches
            // that caller as a TypeInitializationException rather than being caught inside the
            // method.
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

            // A null or empty auth string returns false immediately with rcode null. A null ccode
            // is not rejected; String.Format renders it as empty text.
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
                    // Since PadRight never shortens, auth "XYZ" becomes XYZ followed by 125 zeros,
                    // and longer strings stay unchanged.
                    byte[] hmacbyte = HMAC.ComputeHash(Encoding.UTF8.GetBytes(strHashSource));
                    // Removes the dashes that BitConverter puts between byte pairs, giving
                    // uppercase hex such as 0AFF for bytes 0A and FF.
                    rcode = BitConverter.ToString(hmacbyte).Replace("-", string.Empty);
                }
            }
            catch
            {
                // Any exception, including one from a null decoded key in Encoding.ASCII.GetBytes,
                // is reported as false. The assert acts only in debug builds.
                Debug.Assert(false);
                return false;
            }

            return true;
        }
    }
}
