/*
 * Static string helpers: two splitters for container paths and a hash routine. Both splitters
 * catch every exception and report failure as false. They set their outputs to empty strings on
 * entry, so callers always get non-null values. CreateHash rewrites its ref argument in place;
 * APSClient relies on this to turn its session string into the value it puts in request URLs.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;
using System.Management;
using Lorvolin.PRIVATRA.ICV.Utility;
using Lorvolin.PRIVATRA.ICV.APFW.Core;

namespace Lorvolin.PRIVATRA.ICV.APS.Utility
{
    public static class APSUtil
    {
        /// <summary>
        /// Separator for URL-style paths; the container-name splitter uses a backslash instead.
        /// </summary>
        private const String SEP = "/";

        public static bool MSAz_SplitContainerPath(ref String containerpath, out String baseUrl, out String containername)
        {
            // 関数戻り値
            Boolean ret = true;

            baseUrl = "";
            containername = "";

            if (String.IsNullOrEmpty(containerpath))
                return false;

            try
            {
                String path = containerpath;

                // 最後から不要な'/'を削除する。（ターミナルスラッシュ）
                int len = path.Length;
                // Removes one trailing '/' per pass and stops at the first other character; "///"
                // ends as "", so the method returns true with both outputs empty.
                for (int i = len - 1; i >= 0; i--)
                {
                    if (false == path.EndsWith(SEP))
                        break;

                    path = path.Remove(path.Length - 1, 1);
                }

                // 後ろから'/'を探し、
                len = path.Length;
                // Starts one before the end because trimming guarantees the last character is not
                // '/'.
                for (int i = len - 2; i >= 0; i--)
                {
                    if (path[i] == SEP[0])
                    {
                        containername = path.Substring(i + 1, (len - i - 1));
                        // A separator at index 0, as in "/box", sets containername to "box" and
                        // leaves baseUrl empty.
                        if (i < 1)
                            break;

                        baseUrl = path.Substring(0, i);

                        break;
                    }
                }

                if (true == String.IsNullOrEmpty(containername))
                   baseUrl = path;
            }
            catch
            {
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Strips leading backslashes, then splits at the first one left. "\Test\contents" gives
        /// "Test" and "contents", "Test\" gives "Test" and "", and "Test" gives "Test" and "".
        /// Input made only of backslashes gives two empty outputs and a true return.
        /// </summary>
        public static bool MSAz_SplitContainerName(ref String filepath, out String containername, out String contentspath)
        {
            // 関数戻り値
            Boolean ret = true;

            containername = "";
            contentspath  = "";

            if (String.IsNullOrEmpty(filepath))
                return false;

            // Test         →  OK
            // \Test        →  OK
            // Test\contents →  OK
            // \Test\contents → OK
            try
            {
                String path = filepath;

                while (path.Length > 0 && path[0] == '\\')
                {
                    path = path.Remove(0, 1);
                }

                // 一つ目の'\'を探す
                int sep = path.IndexOf('\\');

                if (sep > 0 && sep < path.Length)
                {
                    containername = path.Substring(0, sep);
                    contentspath = path.Length > containername.Length + 1 ?  path.Remove(0, (containername.Length + 1)) : "";
                }
                else
                {
                    containername = path;
                    contentspath = "";
                }
            }
            catch
            {
                ret = false;
            }

            return ret;
        }

        /**
         * 
         * 文字列のMD5暗号化処理
         * 
         * @param src                         暗号化文字列
         * 
         * @return                            true  [正常終了]
         *                                    false [異常終了]
         */
        public static Boolean CreateHash(ref String src, Encoding enc)
        {
            // パラメータチェック
            if (String.IsNullOrEmpty(src))
                return false;

            try
            {
                // The hash input is the string's bytes in the given encoding, so the same text
                // hashed under another encoding gives a different digest for non-ASCII characters.
                Byte[] srcBtArr = enc.GetBytes(src);
                Byte[] dstBtArr = null;

                ICVMD5 md5 = new ICVMD5();

                // MD5暗号化
                dstBtArr = md5.ComputeHash(srcBtArr);

                // 暗号化した文字列を整形
                src = string.Empty;

                // Each byte is formatted on its own by BitConverter as two uppercase hex digits
                // with no dash, for example 0x0F becomes "0F"; ToLower then gives "0f".
                for (Int16 i = 0; i < dstBtArr.Length; i++)
                {
                    src = src + BitConverter.ToString(dstBtArr, i, 1);
                }

                src = src.ToLower();
            }
            catch (Exception ex)
            {
                // src is emptied only after the hash is computed, so an exception from encoding or
                // hashing returns false and leaves src holding its original text.
                return false;
            }

            return true;
        }
    }
}
