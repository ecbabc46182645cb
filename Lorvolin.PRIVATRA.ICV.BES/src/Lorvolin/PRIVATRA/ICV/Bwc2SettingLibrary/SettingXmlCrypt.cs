/*
 * Encrypts or decrypts every *.xml file directly in a folder, replacing each file with its
 * transformed content under the same name. The model name only picks the key format passed to
 * AesEncryption2.
 */
using System.IO;

using Lorvolin.PRIVATRA.ICV.Encryptions;
using Lorvolin.PRIVATRA.ICV.FESDK;

namespace Lorvolin.PRIVATRA.ICV.Bwc2SettingLibrary
{
    /// <summary>
    /// BWC設定ファイル(*.xml)の暗号化・復号 (ファイル名はそのまま置き換える)
    /// WV-BWC4000 は BWC mk4 の AES 鍵、その他の機種は "BWC" の AES 鍵 (appSettings AesKey.BWC / AesIV.BWC)
    /// </summary>
    public static class SettingXmlCrypt
    {
        public static ResultCode DecryptFiles(string modelName, string folder)
        {
            return transformFiles(modelName, folder, false);
        }

        public static ResultCode EncryptFiles(string modelName, string folder)
        {
            return transformFiles(modelName, folder, true);
        }

        private static ResultCode transformFiles(string modelName, string folder, bool encrypt)
        {
            // Only the exact model name tested here selects BWCMk4; any other name, null included,
            // selects BWC.
            string format = ("WV-BWC4000" == modelName) ? "BWCMk4" : "BWC";
            foreach (string file in Directory.GetFiles(folder, "*.xml"))
            {
                // The result goes to name.xml.tmp first, and the original is deleted and replaced
                // only after a zero return. Files handled earlier in the loop stay transformed
                // when a later one fails.
                string work = file + ".tmp";
                if (0 != AesEncryption2.TransformFile(format, encrypt, file, work))
                {
                    File.Delete(work);
                    return ResultCode.InvalidFile;
                }
                File.Delete(file);
                File.Move(work, file);
            }
            return ResultCode.Succeed;
        }
    }
}
