using System;
using System.IO;

namespace Lorvolin.PRIVATRA.ICV.Utility
{
    /// <summary>
    /// File and folder helpers shared by the server and the clients. The delete helpers clear
    /// read-only attributes first and take a missing file or folder as success.
    /// </summary>
    public static class DirFileUtil
    {
        public static bool DeleteFile(string path)
        {
            try
            {
                if (File.Exists(path))
                {
                    File.SetAttributes(path, FileAttributes.Normal);
                    File.Delete(path);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static bool DeleteDirectory(string path)
        {
            try
            {
                if (Directory.Exists(path))
                {
                    DeleteDirectoryContents(path);
                    new DirectoryInfo(path).Attributes = FileAttributes.Directory;
                    Directory.Delete(path, true);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Deletes everything inside path; the folder itself stays.
        /// </summary>
        public static bool DeleteDirectoryContents(string path)
        {
            if (!Directory.Exists(path)) { return true; }
            bool ret = true;
            foreach (string file in Directory.GetFiles(path))
            {
                ret &= DeleteFile(file);
            }
            foreach (string dir in Directory.GetDirectories(path))
            {
                ret &= DeleteDirectory(dir);
            }
            return ret;
        }

        /// <summary>
        /// Copies src to dst, creating the folder of dst.
        /// </summary>
        public static bool CopyFile(string src, string dst, bool overwrite)
        {
            try
            {
                string dir = Path.GetDirectoryName(dst);
                if (!string.IsNullOrEmpty(dir)) { Directory.CreateDirectory(dir); }
                if (overwrite && File.Exists(dst)) { File.SetAttributes(dst, FileAttributes.Normal); }
                File.Copy(src, dst, overwrite);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Copies the folder src with all its files and subfolders to dst.
        /// </summary>
        public static bool CopyDirectory(string src, string dst)
        {
            try
            {
                Directory.CreateDirectory(dst);
                foreach (string file in Directory.GetFiles(src))
                {
                    if (!CopyFile(file, Path.Combine(dst, Path.GetFileName(file)), true)) { return false; }
                }
                foreach (string dir in Directory.GetDirectories(src))
                {
                    if (!CopyDirectory(dir, Path.Combine(dst, Path.GetFileName(dir)))) { return false; }
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Moves src to dst, replacing dst. On failure reason holds the cause.
        /// </summary>
        public static bool RenameFile(string src, string dst, out string reason)
        {
            reason = string.Empty;
            try
            {
                if (File.Exists(dst) && !string.Equals(Path.GetFullPath(src), Path.GetFullPath(dst), StringComparison.OrdinalIgnoreCase))
                {
                    File.SetAttributes(dst, FileAttributes.Normal);
                    File.Delete(dst);
                }
                File.Move(src, dst);
                return true;
            }
            catch (Exception ex)
            {
                reason = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Moves src to dst. When dst exists, the first free name "name(n).ext" from n = startNo up
        /// is taken instead.
        /// </summary>
        public static bool RenameDuplicateFile(string src, string dst, int startNo, out Exception ex)
        {
            ex = null;
            try
            {
                string target = dst;
                string dir = Path.GetDirectoryName(dst);
                string name = Path.GetFileNameWithoutExtension(dst);
                string ext = Path.GetExtension(dst);
                for (int n = startNo; File.Exists(target) || Directory.Exists(target); n++)
                {
                    target = Path.Combine(dir, string.Format("{0}({1}){2}", name, n, ext));
                }
                File.Move(src, target);
                return true;
            }
            catch (Exception e)
            {
                ex = e;
                return false;
            }
        }

        /// <summary>
        /// Files of dir matching pattern; none when dir does not exist.
        /// </summary>
        public static string[] GetFiles(string dir, string pattern)
        {
            if (string.IsNullOrEmpty(dir) || !Directory.Exists(dir)) { return new string[0]; }
            return Directory.GetFiles(dir, pattern);
        }

        /// <summary>
        /// Takes ext off the end of file when it ends with it (any case).
        /// </summary>
        public static string RemoveFileExtention(string file, string ext)
        {
            if (string.IsNullOrEmpty(file) || string.IsNullOrEmpty(ext)) { return file; }
            if (file.EndsWith(ext, StringComparison.OrdinalIgnoreCase))
            {
                return file.Substring(0, file.Length - ext.Length);
            }
            return file;
        }

        public static string GetDirectoryName(string path)
        {
            return Path.GetDirectoryName(path);
        }

        /// <summary>
        /// True when both paths name the same file name (any case, folders ignored).
        /// </summary>
        public static bool IsEqualFileName(string path1, string path2)
        {
            if (path1 == null || path2 == null) { return path1 == path2; }
            return string.Equals(Path.GetFileName(path1), Path.GetFileName(path2), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Size of the file in bytes, 0 when it does not exist.
        /// </summary>
        public static long GetFileSize(string path)
        {
            FileInfo info = new FileInfo(path);
            return info.Exists ? info.Length : 0;
        }

        /// <summary>
        /// Total size of the files in dir and its subfolders, 0 when it does not exist.
        /// </summary>
        public static long GetDirectorySize(string dir)
        {
            if (!Directory.Exists(dir)) { return 0; }
            long size = 0;
            foreach (string file in Directory.GetFiles(dir, "*", SearchOption.AllDirectories))
            {
                size += new FileInfo(file).Length;
            }
            return size;
        }
    }
}
