using System;
using System.IO;
using Lorvolin.PRIVATRA.ICV.Utility;

namespace Lorvolin.PRIVATRA.ICV.BES.Utility
{
    /// <summary>
    /// The work folder of the Azure transfers: "AzureTempFolder" of the config, else Azure in
    /// the server's work folder. The server sets it at start (SetAzureTmp).
    /// </summary>
    public static class AzureTempFolder
    {
        private static string azureTempPath;

        public static string AzureTempPath
        {
            get
            {
                if (azureTempPath == null) { SetAzureTmp(); }
                return azureTempPath;
            }
        }

        public static void SetAzureTmp()
        {
            string path = ConfigUtil.GetConfigData("AzureTempFolder", string.Empty);
            if (string.IsNullOrEmpty(path))
            {
                path = Path.Combine(TempManager.GetTempPathNoThrowEx(), "Azure");
            }
            Directory.CreateDirectory(path);
            azureTempPath = path;
        }
    }
}
