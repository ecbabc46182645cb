using System;
using System.IO;

namespace Lorvolin.PRIVATRA.ICV.Utility
{
    /// <summary>
    /// The work folder of the programs: "TempPath" of the config, else &lt;system temp&gt;\ICV.
    /// Callers make their own unique folder in it for each job.
    /// </summary>
    public static class TempManager
    {
        /// <summary>
        /// The work folder, created when missing. Throws when it cannot be created.
        /// </summary>
        public static string GetTempPath()
        {
            string path = ConfigUtil.GetConfigData("TempPath", string.Empty);
            if (string.IsNullOrEmpty(path))
            {
                path = Path.Combine(Path.GetTempPath(), "ICV");
            }
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// As GetTempPath, but gives the system temp folder instead of throwing.
        /// </summary>
        public static string GetTempPathNoThrowEx()
        {
            try
            {
                return GetTempPath();
            }
            catch
            {
                return Path.GetTempPath();
            }
        }

        /// <summary>
        /// Creates a new, empty folder with a unique name in the work folder and returns its path.
        /// </summary>
        public static string GetUniqTempFolder()
        {
            return GetUniqTempFolder(GetTempPath());
        }

        /// <summary>
        /// Creates a new, empty folder with a unique name under root and returns its path.
        /// </summary>
        public static string GetUniqTempFolder(string root)
        {
            string path;
            do
            {
                path = Path.Combine(root, Guid.NewGuid().ToString("N"));
            } while (Directory.Exists(path) || File.Exists(path));
            Directory.CreateDirectory(path);
            return path;
        }
    }
}
