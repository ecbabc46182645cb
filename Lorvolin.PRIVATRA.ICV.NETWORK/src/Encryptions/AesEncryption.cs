namespace Lorvolin.PRIVATRA.ICV.Encryptions
{
    /// <summary>
    /// AES for list files (officer list, user permission). The key is read like AesEncryption2's, from
    /// the appSettings entries "AesKey.File" and "AesIV.File" (Base64).
    /// </summary>
    public static class AesEncryption
    {
        /// <summary>ファイル暗号化 (0:成功 負:失敗)</summary>
        public static int EncodeAesFile(string srcFile, string dstFile)
        {
            return AesEncryption2.TransformFile("File", true, srcFile, dstFile);
        }

        /// <summary>ファイル復号 (0:成功 負:失敗)</summary>
        public static int DecodeAesFile(string srcFile, string dstFile)
        {
            return AesEncryption2.TransformFile("File", false, srcFile, dstFile);
        }
    }
}
