/*
 * Reversibly scrambles a string with a repeating key. EncodingString reverses the characters, XORs
 * each with its key character and Base64-encodes the two bytes of each char. DecodingString undoes
 * these steps in the opposite order, so both calls need the same key.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Lorvolin.PRIVATRA.ICV.COMMON
{
    class StringConvert
    {
        public static string EncodingString(string src, string key)
        {
            if (src == null)
            {
                return null;
            }
            if (string.IsNullOrEmpty(src) || string.IsNullOrEmpty(key))
            {
                return "";
            }
            string tempKey = key;
            char swap;

            char[] srcChar = src.ToCharArray();
            char[] keyChar = null;

            // Repeats the key until it is strictly longer than src, so the Remove below cannot
            // throw; e.g. src "abc" with key "k" grows to "kkkk" and is cut to "kkk".
            while (src.Length >= tempKey.Length)
            {
                tempKey += key;
            }
            tempKey = tempKey.Remove(src.Length);
            keyChar = tempKey.ToCharArray();

            for (int i = 0; i < srcChar.Length / 2; i++)
            {
                swap = srcChar[i];
                srcChar[i] = srcChar[srcChar.Length - i - 1];
                srcChar[srcChar.Length - i - 1] = swap;
            }

            for (int i = 0; i < srcChar.Length; i++)
            {
                // A character equal to its key character is left unchanged, because XOR would turn
                // it into zero; DecodingString applies the same test.
                if (srcChar[i] != keyChar[i])
                {
                    srcChar[i] = (char)(srcChar[i] ^ keyChar[i]);
                }
            }

            int x = 0;
            // BitConverter gives two bytes per char in the machine's byte order, so the array
            // holds exactly twice the char count.
            byte[] Ary = new byte[srcChar.Length * 2];
            foreach (char b in srcChar)
            {
                byte[] Char = BitConverter.GetBytes(b);
                foreach (byte c in Char)
                {
                    Ary[x] = c; x++;
                }
            }
            return Convert.ToBase64String(Ary);
        }
        public static string DecodingString(string dest, string key)
        {

            if (string.IsNullOrEmpty(dest) || string.IsNullOrEmpty(key))
            {
                return "";
            }
            string tempKey = key;
            char[] destChar;
            char swap;
            char[] keyChar = null;


            int q;
            byte[] Ary;
            string destDestDecodingString = string.Empty;

            string strDecodingString = string.Empty;

            // The key is stretched to the Base64 length, which exceeds the decoded char count, so
            // keyChar[i] stays in range below.
            while (dest.Length >= tempKey.Length)
            {
                tempKey += key;
            }
            tempKey = tempKey.Remove(dest.Length);
            keyChar = tempKey.ToCharArray();

            Ary = Convert.FromBase64String(dest);

            // Rebuilds one char from each pair of bytes, matching the layout EncodingString wrote.
            for (q = 0; q < Ary.Length; q += 2)
            {
                destDestDecodingString += BitConverter.ToChar(Ary, q);
            }
            destChar = destDestDecodingString.ToCharArray();

            // XOR runs before the reversal here because encoding reversed first, so the key meets
            // the same positions in both directions.
            for (int i = 0; i < destChar.Length; i++)
            {

                if (destChar[i] != keyChar[i])
                {
                    destChar[i] = (char)(destChar[i] ^ keyChar[i]);
                }
            }
            for (int i = 0; i < destChar.Length / 2; i++)
            {
                swap = destChar[i];
                destChar[i] = destChar[destChar.Length - i - 1];
                destChar[destChar.Length - i - 1] = swap;

            }
            foreach (char i in destChar)
            {
                strDecodingString += i;
            }
            return strDecodingString;
        }
    }
}
