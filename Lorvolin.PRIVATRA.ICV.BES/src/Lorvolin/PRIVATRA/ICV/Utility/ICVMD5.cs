using System;
using System.Security.Cryptography;
using System.Text;

namespace Lorvolin.PRIVATRA.ICV.Utility
{
    /// <summary>
    /// MD5 (the framework's) for hashes of files and data; ComputeHash(string) gives the hash of a
    /// text (UTF-8) as upper-case hex, as the admin password is kept.
    /// </summary>
    public class ICVMD5 : MD5
    {
        private readonly MD5 md5 = MD5.Create();

        public static string ComputeHash(string text)
        {
            using (MD5 hash = MD5.Create())
            {
                return BitConverter.ToString(hash.ComputeHash(Encoding.UTF8.GetBytes(text ?? string.Empty))).Replace("-", string.Empty);
            }
        }

        public override void Initialize()
        {
            md5.Initialize();
        }

        protected override void HashCore(byte[] array, int ibStart, int cbSize)
        {
            md5.TransformBlock(array, ibStart, cbSize, null, 0);
        }

        protected override byte[] HashFinal()
        {
            md5.TransformFinalBlock(new byte[0], 0, 0);
            byte[] hash = md5.Hash;
            md5.Initialize();
            return hash;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) { md5.Dispose(); }
            base.Dispose(disposing);
        }
    }
}
