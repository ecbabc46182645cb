using System;
using System.IO;
using System.Text;

namespace Lorvolin.PRIVATRA.ICV.Utility
{
    /// <summary>
    /// XOR scrambling of the small files exchanged with recorders (user lists, officer lists,
    /// authentication files). The key was removed from this library: it is read from the
    /// appSettings entry "XORCryptKey" (key text); without it every call fails.
    /// </summary>
    public static class XORCrypt
    {
        public static bool XOREncrypt(string srcPath, string dstPath)
        {
            return Convert(srcPath, dstPath);
        }

        public static bool XORDecrypt(string srcPath, string dstPath)
        {
            return Convert(srcPath, dstPath);
        }

        public static bool XORDecrypt(string srcPath, out MemoryStream ms)
        {
            ms = null;
            try
            {
                byte[] data = Apply(File.ReadAllBytes(srcPath));
                if (data == null) { return false; }
                ms = new MemoryStream(data);
                return true;
            }
            catch
            {
                return false;
            }
        }

        private static bool Convert(string srcPath, string dstPath)
        {
            try
            {
                byte[] data = Apply(File.ReadAllBytes(srcPath));
                if (data == null) { return false; }
                File.WriteAllBytes(dstPath, data);
                return true;
            }
            catch
            {
                return false;
            }
        }

        private static byte[] Apply(byte[] data)
        {
            string keyText = ConfigUtil.GetConfigData("XORCryptKey", string.Empty);
            if (string.IsNullOrEmpty(keyText)) { return null; }
            byte[] key = Encoding.UTF8.GetBytes(keyText);
            for (int i = 0; i < data.Length; i++)
            {
                data[i] ^= key[i % key.Length];
            }
            return data;
        }
    }
}
