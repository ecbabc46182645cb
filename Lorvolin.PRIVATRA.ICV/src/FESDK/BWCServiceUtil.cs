/*
 * Extracts the BES network IP ranges from the encrypted second config read from a BWC and stores
 * them on the BWC information as two parallel arrays. The raw bytes go into a unique temp folder,
 * are decrypted into a second file there, and that file is loaded as server settings. The temp
 * folder is deleted whether or not these steps succeed.
 */
using System.Collections.Generic;
using System.IO;

using Lorvolin.PRIVATRA.ICV.Encryptions;
using Lorvolin.PRIVATRA.ICV.SDK;
using Lorvolin.PRIVATRA.ICV.Utility;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// WV-BWC4000 (BWC mk4) から読み出した設定値の変換
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
    public static class BWCServiceUtil
    {
        /// <summary>
        /// BWCから読み出したconfigをBWC情報に設定する。
        /// config2 (サーバー設定 ServerSettings/BES/IP) のBES-Network IP範囲を BESIPStarts / BESIPEnds に入れる。
        /// 復号・解釈できない場合は空の配列のまま。
        /// </summary>
        /// <param name="configData">BWCから読み出したconfig</param>
        /// <param name="bwcInfo">設定先のBWC情報</param>
        public static void SetConfigDataToBWCInfo(BWCmk4ConfigData configData, BWCInfo4FE bwcInfo)
        {
            // Parallel lists: entry i of starts and entry i of ends together form one range. Both
            // stay empty when decryption fails, when nothing is loaded, or when any level of
            // ServerSettings.BES.IP is null.
            var starts = new List<string>();
            var ends = new List<string>();

            // config2 は BWCNet.GetConfig と同じく、AES(BWCMk4)で復号してから WAP の config 型で読む。
            string folder = TempManager.GetUniqTempFolder();
            try
            {
                string orgFile = Path.Combine(folder, "config2.xml");
                string decodedFile = Path.Combine(folder, "config2_decoded.xml");
                // The bytes are written to disk because decryption and loading both work on file
                // paths.
                File.WriteAllBytes(orgFile, configData.Config2);

                // Any non-zero result skips loading, so a failed decryption yields empty arrays
                // rather than an error.
                if (AesEncryption2.DecodeAesFileBWCMk4(orgFile, decodedFile) == 0)
                {
                    var serializer = new WAPConfigSerializer(folder, null);
                    var serverSettings = serializer.Load(WAPConstDefine.FileName.ServerSettingsFileName, decodedFile) as ServerSettingsConfig;
                    if (serverSettings != null &&
                        serverSettings.ServerSettings != null &&
                        serverSettings.ServerSettings.BES != null &&
                        serverSettings.ServerSettings.BES.IP != null)
                    {
                        foreach (var ip in serverSettings.ServerSettings.BES.IP)
                        {
                            starts.Add(ip.Start);
                            ends.Add(ip.End);
                        }
                    }
                }
            }
            finally
            {
                // Removes the folder together with both files. If an earlier step throws, the
                // exception still propagates after this runs, and the BWC information is then left
                // unassigned.
                Directory.Delete(folder, true);
            }

            bwcInfo.BESIPStarts = starts.ToArray();
            bwcInfo.BESIPEnds = ends.ToArray();
        }
    }
}
