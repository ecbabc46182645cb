/*
 * Packs a folder tree into one gzip-compressed archive and unpacks it again, orders dotted version
 * strings, and keeps per-item version numbers and switches in a small XML file. Compress writes an
 * 8-byte CompHeader, then CompressFolder walks subfolders before files, and CompressFile emits one
 * CompInfo record followed by the raw bytes for each file; an empty CompInfo closes the stream.
 * Decompress checks the header id, then DecompressMGZ reads records back until that empty one and
 * recreates each file under a root folder. UpdateVersion_Parser must be opened with Open or
 * OpenNew before any getter or setter is used, and every setter saves the file at once.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace Lorvolin.PRIVATRA.ICV.COMMON
{
    /////////////////////////////////////////
    // バージョン比較IComparer
    /////////////////////////////////////////
    #region VersionComparer
    /// <summary>
    /// 文字列型でバージョン比較をします
    /// </summary>
    class VersionComparer : System.Collections.Generic.IComparer<string>
    {
        /// <summary>
        /// 比較を行います
        /// </summary>
        /// <param name="ver1"></param>
        /// <param name="ver2"></param>
        /// <returns>2つのバージョンが等しい：0、ver1 > ver2：1、ver1 &lt; ver2：-1</returns>
        public int Compare(string ver1, string ver2)
        {
            // Delegates to CompareMain, so the same ordering is available both as an IComparer for
            // sorting and as a static call.
            return CompareMain(ver1, ver2);
        }

        /// <summary>
        /// 2つのバージョンを比較する
        /// </summary>
        /// <param name="ver1"></param>
        /// <param name="ver2"></param>
        /// <returns></returns>
        public static int CompareMain(string ver1, string ver2)
        {
            // nullや空文字の場合の比較
            if (string.IsNullOrEmpty(ver1))
            {
                // Null and empty count as equal to each other and as lower than any non-empty
                // version, so such entries sort first.
                return string.IsNullOrEmpty(ver2) ? 0 : -1;
            }
            else if (string.IsNullOrEmpty(ver2))
            {
                return 1;
            }

            // Each dotted segment is compared as text with string.Compare; segments are not parsed
            // as numbers.
            string[] ver1_list = ver1.Split('.');
            string[] ver2_list = ver2.Split('.');
            // ret stays 0 only if every shared segment matched and both lists have the same
            // length.
            int ret = 0;

            //要素数の少ない方でループさせる
            for (int i = 0, count = Math.Min(ver1_list.Length, ver2_list.Length); i < count; i++)
            {
                ret = string.Compare(ver1_list[i], ver2_list[i]);

                // The first differing segment decides the result. Its string.Compare value is
                // returned unchanged, so callers should look only at its sign.
                if (ret != 0)
                    break;
                //要素数の少ない方の最後まで比較して数値が同じ場合を考慮
                if ((count - 1) == i)
                {
                    // When all shared segments match, the version with more segments is greater.
                    // For "1.2" against "1.2.0", count is 2 and both segments are equal. At i = 1
                    // ver1 has fewer segments, so ret becomes -1.
                    if (ret == 0 && ver1_list.Length != ver2_list.Length)
                        ret = (ver1_list.Length > ver2_list.Length) ? 1 : -1;
                }
            }

            return ret;
        }
    }
    #endregion

    /////////////////////////////////////////
    // mgzファイル用圧縮/解凍クラス
    /////////////////////////////////////////
    #region MGZip
    /// <summary>
    /// GZipStreamラッパークラス
    /// </summary>
    class MGZip
    {
        /// <summary>
        /// 圧縮ファイルのヘッダー
        /// </summary>
        protected class CompHeader
        {
            /// <summary>
            /// Decompress compares the id it reads from the archive with this default value and
            /// throws when they differ.
            /// </summary>
            public uint id = 0xF8920943;
            /// <summary>
            /// Written into the header, but Decompress does not check it.
            /// </summary>
            public int version = 1;

            /// <summary>
            /// Fixed at 8: the 4-byte id plus the 4-byte version. This matches what GetBits
            /// produces and what Decompress asks the stream for.
            /// </summary>
            public int Size()
            {
                return 8;
            }

            public void GetBits(out byte[] header)
            {
                byte[] id_b = BitConverter.GetBytes(id);
                byte[] version_b = BitConverter.GetBytes(version);

                // The header is the id bytes followed by the version bytes, with no length prefix.
                header = new byte[id_b.Length + version_b.Length];
                Buffer.BlockCopy(id_b, 0, header, 0, id_b.Length);
                Buffer.BlockCopy(version_b, 0, header, id_b.Length, version_b.Length);
            }

            public void Restore(ref byte[] header)
            {
                id = BitConverter.ToUInt32(header, 0);
                // The version is read directly after the id; GetBytes(version).Length is just the
                // 4-byte width of an int, used here as the offset.
                version = BitConverter.ToInt32(header, BitConverter.GetBytes(version).Length);
            }
        }

        /// <summary>
        /// 圧縮ファイルのメンバー情報
        /// </summary>
        protected class CompInfo
        {
            /// <summary>
            /// memberSize is the byte length of everything after the 4-byte size prefix. GetBits
            /// computes it, and Restore takes it from the caller.
            /// </summary>
            protected int memberSize = 0;
            protected int fullPathSize = 0;
            protected int pathSize = 0;
            public string fullPath = String.Empty;
            public string path = String.Empty;
            public long srcSize = 0;

            /// <summary>
            /// Returns 4, the width of the size prefix that DecompressMGZ reads before each record.
            /// </summary>
            public int ReadSize()
            {
                return BitConverter.GetBytes(memberSize).Length;
            }

            public void GetBits(out byte[] info)
            {
                // "Unicode" is UTF-16 little-endian, two bytes per character. Restore must decode
                // the strings with the same encoding.
                Encoding unicode = Encoding.GetEncoding("Unicode");
                int offset = 0;

                byte[] fullpath_b = unicode.GetBytes(fullPath);
                byte[] path_b = unicode.GetBytes(path);
                byte[] srcSize_b = BitConverter.GetBytes(srcSize);

                fullPathSize = fullpath_b.Length;
                pathSize = path_b.Length;

                byte[] fullpath_c = BitConverter.GetBytes(fullPathSize);
                byte[] path_c = BitConverter.GetBytes(pathSize);

                // The body is laid out as: a 4-byte fullPath length, the fullPath bytes, a 4-byte
                // path length, the path bytes, and an 8-byte srcSize. For fullPath "ab\c.txt" (16
                // bytes) and an empty path, memberSize is 4+16+4+0+8 = 32 and the array is 36
                // bytes. An all-empty record gives 16 and 20.
                memberSize = fullpath_c.Length + fullpath_b.Length +
                             path_c.Length + path_b.Length +
                             srcSize_b.Length;

                byte[] memberSize_c = BitConverter.GetBytes(memberSize);

                // The array holds the size prefix plus the body it measures.
                info = new byte[memberSize_c.Length + (memberSize)];

                Buffer.BlockCopy(memberSize_c, 0, info, offset, memberSize_c.Length);
                offset += memberSize_c.Length;
                Buffer.BlockCopy(fullpath_c, 0, info, offset, fullpath_c.Length);
                offset += fullpath_c.Length;
                Buffer.BlockCopy(fullpath_b, 0, info, offset, fullpath_b.Length);
                offset += fullpath_b.Length;
                Buffer.BlockCopy(path_c, 0, info, offset, path_c.Length);
                offset += path_c.Length;
                Buffer.BlockCopy(path_b, 0, info, offset, path_b.Length);
                offset += path_b.Length;
                Buffer.BlockCopy(srcSize_b, 0, info, offset, srcSize_b.Length);
                offset += srcSize_b.Length;
            }

            /// <summary>
            /// info must start at the fullPath length field, because the caller has already
            /// consumed the size prefix. memSize is only recorded.
            /// </summary>
            public void Restore(ref byte[] info, int memSize)
            {
                int offset = 0;

                Encoding unicode = Encoding.GetEncoding("Unicode");

                memberSize = memSize;

                fullPathSize = BitConverter.ToInt32(info, offset);
                offset += BitConverter.GetBytes(fullPathSize).Length;
                fullPath = unicode.GetString(info, offset, fullPathSize);
                offset += (fullPathSize);

                pathSize = BitConverter.ToInt32(info, offset);
                offset += BitConverter.GetBytes(pathSize).Length;
                path = unicode.GetString(info, offset, pathSize);
                offset += (pathSize);
                // Leading backslashes are dropped so that Path.Combine in DecompressMGZ treats the
                // folder as relative to the target root rather than as rooted.
                path = path.TrimStart('\\');

                // srcSize is the last field and tells DecompressMGZ how many raw file bytes follow
                // this record.
                srcSize = BitConverter.ToInt64(info, offset);
                offset += BitConverter.GetBytes(srcSize).Length;
            }
        }

        /// <summary>
        /// バージョンを取得する（未実装）
        /// </summary>
        /// <param name="mgzFileName"></param>
        /// <returns></returns>
        public static string GetVersion(string mgzFileName)
        {
            return null;
        }

        /// <summary>
        /// バージョンを書き込む（未実装）
        /// </summary>
        /// <param name="mgzFileName"></param>
        /// <param name="version"></param>
        /// <returns></returns>
        public static bool SetVersion(string mgzFileName, string version)
        {
            return false;
        }

        /// <summary>
        /// フォルダを圧縮する
        /// </summary>
        /// <param name="compPath"></param>
        /// <param name="mgzFileName"></param>
        /// <returns></returns>
        public static bool Compress(string compPath, string mgzFileName)
        {
            // 出力ファイルが存在する場合は処理しない
            if (File.Exists(mgzFileName))
            {
                return false;
            }

            FileStream fs = null;
            GZipStream gs = null;
            bool isError = false;
            byte[] bits = null;

            try
            {
                // CreateNew refuses to overwrite an existing file. From here on, the stream holds
                // the header, then one record plus raw bytes per file, then the empty terminator
                // record.
                fs = File.Open(mgzFileName, FileMode.CreateNew);
                // Everything after this, header included, is written through gs, so the whole
                // archive is a single gzip stream.
                gs = new GZipStream(fs, CompressionMode.Compress);

                CompHeader ch = new CompHeader();

                ch.GetBits(out bits);
                gs.Write(bits, 0, bits.Length);
                gs.Flush();

                // A false from the folder walk is turned into an exception, so the catch and
                // finally blocks clean up exactly as they do for I/O errors.
                if (CompressFolder(compPath, compPath, mgzFileName, ref gs, ref fs) == false)
                    throw new Exception("Compress failure");

                // A default CompInfo has empty paths. Written last, it is the terminator record
                // that makes DecompressMGZ stop.
                CompInfo ci = new CompInfo();
                ci.GetBits(out bits);
                gs.Write(bits, 0, bits.Length);
            }
            catch
            {
                isError = true;
                // The finally block still runs after this return: it closes the streams and
                // deletes the incomplete output.
                return false;
            }
            finally
            {
                // gs is closed before fs because closing the GZipStream writes the remaining
                // compressed data and the gzip trailer into fs.
                if (gs != null)
                {
                    try
                    {
                        gs.Close();
                        gs.Dispose();
                    }
                    catch { }

                    gs = null;
                }

                if (fs != null)
                {
                    try
                    {
                        fs.Close();
                        fs.Dispose();
                    }
                    catch { }

                    fs = null;
                }

                // Deletion happens only after both streams are closed, so the archive file is no
                // longer held open.
                if (isError && File.Exists(mgzFileName))
                {
                    File.Delete(mgzFileName);
                }
            }

            return true;
        }

        /// <summary>
        /// フォルダを圧縮する
        /// </summary>
        /// <param name="compPath">圧縮ディレクトリ</param>
        /// <param name="mgzFileName">圧縮ファイル名</param>
        /// <param name="retEx">エラー内容</param>
        /// <returns></returns>
        public static bool Compress(string compPath, string mgzFileName, out Exception retEx)
        {
            // retEx stays null on success and on the early return for an existing output file.
            // Otherwise it carries the exception that stopped compression.
            retEx = null;

            // 出力ファイルが存在する場合は処理しない
            if (File.Exists(mgzFileName))
            {
                return false;
            }

            FileStream fs = null;
            GZipStream gs = null;
            bool isError = false;
            byte[] bits = null;

            try
            {
                fs = File.Open(mgzFileName, FileMode.CreateNew);
                gs = new GZipStream(fs, CompressionMode.Compress);

                CompHeader ch = new CompHeader();

                ch.GetBits(out bits);
                gs.Write(bits, 0, bits.Length);
                gs.Flush();

                if (CompressFolder(compPath, compPath, mgzFileName, ref gs, ref fs) == false)
                    throw new Exception("Compress failure");

                CompInfo ci = new CompInfo();
                ci.GetBits(out bits);
                gs.Write(bits, 0, bits.Length);
            }
            catch (Exception ex)
            {
                // The cleanup is the same as in the other overload. The only difference is that
                // the caught exception is handed back, including the "Compress failure" thrown
                // after a false folder walk.
                retEx = ex;
                isError = true;
                return false;
            }
            finally
            {
                if (gs != null)
                {
                    try
                    {
                        gs.Close();
                        gs.Dispose();
                    }
                    catch { }

                    gs = null;
                }

                if (fs != null)
                {
                    try
                    {
                        fs.Close();
                        fs.Dispose();
                    }
                    catch { }

                    fs = null;
                }

                if (isError && File.Exists(mgzFileName))
                {
                    File.Delete(mgzFileName);
                }
            }

            return true;
        }

        /// <summary>
        /// フォルダを解凍する
        /// </summary>
        /// <param name="mgzFileName"></param>
        /// <param name="rootPath"></param>
        /// <returns></returns>
        public static bool Decompress(string mgzFileName, string rootPath)
        {
            // A missing archive or a null root returns before any stream is opened.
            if (File.Exists(mgzFileName) == false ||
                rootPath == null)
            {
                return false;
            }

            FileStream fs = null;
            GZipStream gs = null;

            try
            {
                fs = File.Open(mgzFileName, FileMode.OpenOrCreate, FileAccess.Read, FileShare.Read);
                gs = new GZipStream(fs, CompressionMode.Decompress);

                CompHeader ch = new CompHeader();

                UInt32 id_org = ch.id;
                // The buffer is larger than needed; only ch.Size() bytes (8) are requested.
                byte[] buff = new byte[30];

                // When the first read returns no bytes, the id check is skipped. DecompressMGZ
                // then fails on its first size read, so the method still returns false.
                if (gs.Read(buff, 0, ch.Size()) != 0)
                {
                    // Restore overwrites ch.id, which is why the default id was saved in id_org
                    // first.
                    ch.Restore(ref buff);
                    if (id_org != ch.id)
                        throw new Exception("Not mgz  file");
                }

                if (DecompressMGZ(rootPath, ref gs, ref fs) == false)
                    throw new Exception("Decompress failure");
            }
            catch
            {
                // Any exception, including a wrong id, ends in false. Files already written under
                // rootPath stay where they are.
                return false;
            }
            finally
            {
                if (gs != null)
                {
                    try
                    {
                        gs.Close();
                        gs.Dispose();
                    }
                    catch { }

                    gs = null;
                }

                if (fs != null)
                {
                    try
                    {
                        fs.Close();
                        fs.Dispose();
                    }
                    catch { }

                    fs = null;
                }
            }

            return true;
        }


        /// <summary>
        /// フォルダを圧縮する
        /// </summary>
        /// <param name="path"></param>
        /// <param name="root"></param>
        /// <param name="mgzFileName"></param>
        /// <param name="gs"></param>
        /// <param name="fs"></param>
        /// <returns></returns>
        protected static bool CompressFolder(string path, string root
                                                , string mgzFileName
                                                , ref GZipStream gs
                                                , ref FileStream fs)
        {
            // The walk is depth-first: all subfolders of a folder are packed before its own files,
            // and records appear in the archive in that order. root stays the top folder
            // throughout, so every record's path is relative to it.
            int i = 0;

            // ディレクトリを再帰呼び出し
            string[] directoryArry = Directory.GetDirectories(path);
            for (i = 0; i < directoryArry.Length; i++)
            {
                if (directoryArry[i] == "." || directoryArry[i] == "..")
                {
                    // 「.」「..」をスキップ
                    continue;
                }
                if (CompressFolder(directoryArry[i], root, mgzFileName, ref gs, ref fs) == false)
                {
                    return false;
                }
            }

            // ファイルを圧縮
            string[] fileArry = Directory.GetFiles(path);
            for (i = 0; i < fileArry.Length; i++)
            {
                // Skips the archive being written when it lies inside the packed folder. The test
                // is an exact string match against mgzFileName.
                if (fileArry[i] != mgzFileName)
                {
                    // The first failing file aborts the whole walk, and the false is passed up
                    // through each recursion level to Compress.
                    if (CompressFile(fileArry[i], root, ref gs, ref fs) == false)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// ファイルを圧縮する
        /// </summary>
        /// <param name="path"></param>
        /// <param name="root"></param>
        /// <param name="gs"></param>
        /// <param name="fs"></param>
        /// <returns></returns>
        protected static bool CompressFile(string path, string root, ref GZipStream gs, ref FileStream fs)
        {
            // A file that disappeared between listing and packing makes the whole compression
            // fail.
            if (File.Exists(path) == false)
                return false;

            FileStream readfs = null;

            try
            {
                CompInfo ci = new CompInfo();
                string compress_path = Path.GetDirectoryName(path);
                byte[] bits = null;
                const int ReadMax = 1000;
                byte[] readbits = new byte[ReadMax];
                int readsize = 0;

                readfs = File.Open(path, FileMode.Open, FileAccess.Read);

                ci.fullPath = path;
                // path holds the file's folder relative to root, without leading separators. For
                // root "C:\data\" and file "C:\data\sub\x.txt", removing the 7 characters of
                // "C:\data" from "C:\data\sub" leaves "\sub", which becomes "sub". A file directly
                // in root gets an empty path.
                ci.path = compress_path.Substring(root.TrimEnd('\\', '/').Length).TrimStart('\\', '/');
                // srcSize is taken before reading. DecompressMGZ copies back exactly this many
                // bytes, so the file must not change length while it is being packed.
                ci.srcSize = readfs.Length;

                ci.GetBits(out bits);
                gs.Write(bits, 0, bits.Length);

                // Copies in chunks of up to 1000 bytes until Read returns 0. Only the bytes
                // actually read are written to gs.
                do
                {
                    readsize = readfs.Read(readbits, 0, readbits.Length);
                    if (readsize != 0)
                        gs.Write(readbits, 0, readsize);
                } while (readsize > 0);

                gs.Flush();
            }
            catch
            {
                // A failure here can leave a partly written record in gs. Compress then discards
                // the whole archive.
                return false;
            }
            finally
            {
                if (readfs != null)
                {
                    try
                    {
                        readfs.Close();
                        readfs.Dispose();
                    }
                    catch { }

                    readfs = null;
                }
            }

            return true;
        }

        /// <summary>
        /// A single GZipStream.Read may return fewer bytes than asked. This loop keeps reading
        /// until count bytes are in buffer or the stream ends, and returns the total, so a result
        /// below count means the data ran out.
        /// </summary>
        internal static int ReadFull(GZipStream gs, byte[] buffer, int count)
        {
            int total = 0, n;
            while (total < count && (n = gs.Read(buffer, total, count - total)) > 0)
                total += n;
            return total;
        }

        /// <summary>
        /// MGZファイルを解凍する
        /// </summary>
        /// <param name="rootPath"></param>
        /// <param name="gs"></param>
        /// <param name="fs"></param>
        /// <returns></returns>
        protected static bool DecompressMGZ(string rootPath, ref GZipStream gs, ref FileStream fs)
        {
            FileStream copyfs = null;

            try
            {
                int readsize = 0;
                long tmpsize = 0;
                long readsizeAll = 0;
                CompInfo ci = new CompInfo();
                const int ReadMax = 1000;
                byte[] readbits = new byte[ReadMax];
                // memsize is 4, the width of the size prefix in front of each record.
                int memsize = ci.ReadSize();

                //Rootパスが無ければ作成
                if (!Directory.Exists(rootPath))
                    Directory.CreateDirectory(rootPath);

                // Each pass handles one record and its data. After a file, readsize holds the last
                // chunk length, or the record length for an empty file, so the condition stays
                // true. The loop really ends through the terminator break or a return.
                do
                {
                    //Size
                    readsize = ReadFull(gs, readbits, memsize);
                    // A short size read means the stream ended before the terminator record.
                    if (readsize != memsize)
                        return false;

                    // tmpsize is the record body length written by CompInfo.GetBits, for example
                    // 32 for the sample record there.
                    tmpsize = BitConverter.ToInt32(readbits, 0);

                    // Paths are stored as UTF-16, two bytes per character; a record longer than
                    // the buffer gets a buffer of its own size.
                    if (tmpsize > readbits.Length)
                        readbits = new byte[tmpsize];
                    readsize = ReadFull(gs, readbits, (int)tmpsize);
                    // The whole body must be present before it is parsed.
                    if (readsize != tmpsize)
                        return false;

                    ci.Restore(ref readbits, (int)tmpsize);

                    // The empty record written last by Compress has an empty fullPath. It ends the
                    // loop normally, and the method returns true.
                    if (string.IsNullOrEmpty(ci.fullPath))
                        break;

                    // rootPath is normalised to end in exactly one backslash; repeating this on
                    // each pass is harmless.
                    rootPath = rootPath.TrimEnd('\\');
                    rootPath += "\\";

                    string rootFull = Path.GetFullPath(rootPath);
                    if (!rootFull.EndsWith("\\"))
                        rootFull += "\\";

                    // Path.Combine and GetFullPath resolve any ".." segments in the stored
                    // relative folder before the check below.
                    string cpath = Path.GetFullPath(Path.Combine(rootPath, ci.path));
                    string cpathDir = cpath.EndsWith("\\") ? cpath : cpath + "\\";

                    // Both strings are full paths ending in a separator, so the prefix test
                    // accepts only folders at or below the root. With root "C:\out", a record path
                    // "..\x" resolves to "C:\x\", which does not start with "C:\out\", so
                    // extraction stops with false.
                    if (!cpathDir.StartsWith(rootFull, StringComparison.OrdinalIgnoreCase))
                        return false;

                    if (!Directory.Exists(cpath))
                        Directory.CreateDirectory(cpath);

                    // Only the file name of the stored full path is used. The folder comes from
                    // the relative path, so the source's absolute location is not recreated.
                    cpath = Path.Combine(cpath, Path.GetFileName(ci.fullPath));

                    // FileMode.Create overwrites any existing file of the same name.
                    copyfs = File.Open(cpath, FileMode.Create);

                    readsizeAll = 0;
                    tmpsize = ci.srcSize;
                    // Copies exactly srcSize bytes in steps of at most 1000, so reads never run
                    // into the next record. For example, 2500 bytes are read as 1000, 1000 and
                    // 500.
                    while (readsizeAll < tmpsize)
                    {
                        int remaining = ReadMax;

                        if ((tmpsize - readsizeAll) < ReadMax)
                            remaining = (int)(tmpsize - readsizeAll);

                        readsize = gs.Read(readbits, 0, remaining);
                        // Zero means the archive ended inside a file's data. The partly written
                        // file is closed in finally and left on disk.
                        if (readsize == 0)
                            return false;

                        copyfs.Write(readbits, 0, readsize);
                        readsizeAll += readsize;
                    }

                    try
                    {
                        copyfs.Close();
                        copyfs.Dispose();
                    }
                    catch { }

                    // Setting copyfs to null keeps the finally block from closing it a second
                    // time.
                    copyfs = null;

                } while (readsize > 0);
            }
            catch
            {
                return false;
            }
            finally
            {
                if (copyfs != null)
                {
                    try
                    {
                        copyfs.Close();
                        copyfs.Dispose();
                    }
                    catch { }

                    copyfs = null;
                }
            }

            return true;
        }
    }

    #endregion

    /////////////////////////////////////////
    // XMLファイル読み込み
    /////////////////////////////////////////
    #region UpdateVersion_Parser
    /// <summary>
    /// 更新バージョンファイルを読み込みます
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
    class UpdateVersion_Parser : IDisposable
    {
        /// <summary>
        /// バージョン取得時の項目
        /// </summary>
        public enum ConfigType
        {
            /// <summary>
            /// Member names double as XML element names under LOCAL and OLD through ToString, so
            /// renaming a member changes which element is read or written.
            /// </summary>
            VPUConfig  = 0,
            VPUFirmware = 1,
            UserList = 2,
            Fields = 3,
            FEAppli = 4,
            BECAppli = 5,
            BESAppli = 6,
            VPUConfigV19 = 7,
            VPUConfigV12 = 8,
            CAMFirmware = 9,
            UserPermissionList = 10
        }

        /// <summary>
        /// doc is null before Open or OpenNew. Every getter and setter dereferences it, so using
        /// them too early shows up as a logged exception and a false result.
        /// </summary>
        private System.Xml.XmlDocument doc = null;
        /// <summary>
        /// The path every setter saves back to.
        /// </summary>
        private string file = string.Empty;
        /// <summary>
        /// The file has a VERSION root with LOCAL and OLD children, each holding one element per
        /// ConfigType.
        /// </summary>
        private const string root = "VERSION";
        private const string local = "LOCAL";
        private const string old = "OLD";
        private const string sw = "SW";
        public const string vpu = "VPU";
        public const string corruptedXmlFile = "UpdateVersion-Corrupted.xml";

        /// <summary>
        /// エラーリストを取得します
        /// </summary>
        public System.Collections.Generic.List<Exception> ErrorMsgList { get { return errorMsgList; } }
        /// <summary>
        /// Every caught exception is appended here. Nothing in this class clears the list, so it
        /// grows across calls and reopenings.
        /// </summary>
        private System.Collections.Generic.List<Exception> errorMsgList = new System.Collections.Generic.List<Exception>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public UpdateVersion_Parser()
        {
        }

        /// <summary>
        /// Disposeメソッド
        /// </summary>
        public void Dispose()
        {
            Close();
        }

        /// <summary>
        /// ファイルを開く
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public bool Open(string file)
        {
            // Clearing the previous state first means a failed open leaves file null, so later
            // setters cannot save into the earlier file.
            this.Close();

            if (string.IsNullOrEmpty(file))
            {
                return false;
            }

            try
            {
                doc = new System.Xml.XmlDocument();
                doc.Load(file);
            }
            catch (Exception ex)
            {
                errorMsgList.Add(ex);
                return false;
            }

            this.file = file;
            return true;
        }

        /// <summary>
        /// ファイルがない場合新規作成し、
        /// ファイルがあった場合は、Openします
        /// 　－＞基本ツリーのみ作ります
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public bool OpenNew(string file)
        {
            this.Close();

            if (string.IsNullOrEmpty(file))
            {
                return false;
            }

            // ファイルが存在している場合は代わりに開いて処理を終了する
            if (File.Exists(file) && Open(file))
            {
                return true;
            }
            // Reached when the file is missing or failed to load; a failed load has already logged
            // its exception.
            try
            {
                if(File.Exists(file))
                {
                    // An unreadable file is moved to UpdateVersion-Corrupted.xml in the same
                    // folder, but only when ICV.Utility.DirFileUtil.DeleteFile returns true for
                    // that name. Otherwise the old file stays and is overwritten below.
                    string dir = Path.GetDirectoryName(file);
                    string new_file = dir + Path.DirectorySeparatorChar + corruptedXmlFile;
                    if (ICV.Utility.DirFileUtil.DeleteFile(new_file))
                    {
                        File.Move(file, new_file);
                    }
                }
                // The new file is created with an access rule that gives the well-known World SID
                // full control.
                System.Security.AccessControl.FileSecurity fsec = new System.Security.AccessControl.FileSecurity();
                System.Security.AccessControl.FileSystemAccessRule fsar =
                    new System.Security.AccessControl.FileSystemAccessRule(
                        new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.WorldSid, null),
                        System.Security.AccessControl.FileSystemRights.FullControl, System.Security.AccessControl.AccessControlType.Allow);
                fsec.AddAccessRule(fsar);
                // Closing at once releases the handle so that XmlTextWriter can open the same
                // path.
                File.Create(file, 4096, FileOptions.Asynchronous, fsec).Close();
                
                // Writes an XML declaration and an empty VERSION root. This is loaded back so the
                // children can be added through the DOM.
                System.Xml.XmlTextWriter xtw = new System.Xml.XmlTextWriter(file, System.Text.Encoding.UTF8);

                //ファイルの開始
                xtw.WriteStartDocument();

                //ルート要素の開始
                xtw.WriteStartElement(root);

                //ルート要素の終了
                xtw.WriteEndElement();
                xtw.WriteEndDocument();
                xtw.Close();

                doc = new System.Xml.XmlDocument();
                doc.Load(file);

                // LOCAL and OLD are added as empty elements under VERSION; the version setters
                // later create the per-type elements inside them.
                System.Xml.XmlNode nd = doc.SelectSingleNode(root);
                System.Xml.XmlText txt = doc.CreateTextNode("");
                System.Xml.XmlElement ele = doc.CreateElement(local);
                nd.AppendChild(ele);
                ele.AppendChild(txt);
                ele = doc.CreateElement(old);
                nd.AppendChild(ele);
                ele.AppendChild(txt);

                // file is assigned only after this save succeeds, so a failure anywhere above
                // leaves file null.
                doc.Save(file);
            }
            catch (Exception ex)
            {
                errorMsgList.Add(ex);
                return false;
            }

            this.file = file;
            return true;
        }

        /// <summary>
        /// ファイルを閉じます
        /// </summary>
        /// <returns></returns>
        public bool Close()
        {
            // Only the in-memory document is dropped. Nothing is saved here, since each setter has
            // already saved.
            if (doc != null)
            {
                doc = null;
            }

            file = null;

            return true;
        }

        /// <summary>
        /// swスイッチ(bool)を設定する
        /// </summary>
        /// <param name="type"></param>
        /// <param name="sw"></param>
        /// <returns></returns>
        public bool SetSwitch(ConfigType type, bool sw)
        {
            try
            {
                System.Xml.XmlNode nd = null;
                System.Xml.XmlNode ndWk = null;
                // The bool parameter sw hides the class constant of the same name, so the
                // attribute name is reached as UpdateVersion_Parser.sw. The element for type must
                // already exist under LOCAL; this method does not create it.
                nd = doc.SelectSingleNode("VERSION/LOCAL");
                if ((ndWk = nd.SelectSingleNode(type.ToString())) == null)
                {
                    throw new Exception("Nothing node.");
                }

                ((System.Xml.XmlElement)ndWk).SetAttribute(UpdateVersion_Parser.sw, sw.ToString());

                // Saved immediately, so each switch change reaches disk on its own.
                doc.Save(file);
            }
            catch (Exception ex)
            {
                errorMsgList.Add(ex);
                return false;
            }

            return true;
        }

        /// <summary>
        ///swスイッチを取得する
        /// </summary>
        /// <param name="type"></param>
        /// <param name="sw"></param>
        /// <returns></returns>
        public bool GetSwitch(ConfigType type, out bool sw)
        {
            sw = false;

            try
            {
                System.Xml.XmlNode nd = null;
                System.Xml.XmlNode ndWk = null;
                nd = doc.SelectSingleNode("VERSION/LOCAL");
                if ((ndWk = nd.SelectSingleNode(type.ToString())) == null)
                {
                    throw new Exception("Nothing node.");
                }

                // bool.Parse accepts the "True"/"False" text that bool.ToString writes. A missing
                // attribute reads as an empty string, fails to parse, and is logged, with sw left
                // false.
                sw = bool.Parse(((System.Xml.XmlElement)ndWk).GetAttribute(UpdateVersion_Parser.sw));
            }
            catch (Exception ex)
            {
                errorMsgList.Add(ex);
                sw = false;
                return false;
            }

            return true;
        }

        /// <summary>
        /// 属性swスイッチを設定する
        /// </summary>
        /// <param name="type"></param>
        /// <param name="attributename">属性名</param>
        /// <param name="sw">スイッチ</param>
        /// <returns></returns>
        public bool SetAttributeSwitch(ConfigType type, string attributename, bool sw)
        {
            try
            {
                System.Xml.XmlNode nd = null;
                System.Xml.XmlNode ndWk = null;
                // Works like SetSwitch, but sets an attribute name chosen by the caller on the
                // type's LOCAL element.
                nd = doc.SelectSingleNode("VERSION/LOCAL");
                if ((ndWk = nd.SelectSingleNode(type.ToString())) == null)
                {
                    throw new Exception("Nothing node.");
                }

                ((System.Xml.XmlElement)ndWk).SetAttribute(attributename, sw.ToString());

                doc.Save(file);
            }
            catch (Exception ex)
            {
                errorMsgList.Add(ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 属性swスイッチを取得する
        /// </summary>
        /// <param name="type"></param>
        /// <param name="attributename">属性名</param>
        /// <param name="defaultvalue">デフォルト</param>
        /// <param name="sw">スイッチ</param>
        /// <returns></returns>
        public bool GetAttributeSwitch(ConfigType type, string attributename, bool? defaultvalue, out bool sw)
        {
            sw = false;

            try
            {
                System.Xml.XmlNode nd = null;
                System.Xml.XmlNode ndWk = null;
                nd = doc.SelectSingleNode("VERSION/LOCAL");
                if ((ndWk = nd.SelectSingleNode(type.ToString())) == null)
                {
                    throw new Exception("Nothing node.");
                }

                sw = bool.Parse(((System.Xml.XmlElement)ndWk).GetAttribute(attributename));
            }
            catch (Exception ex)
            {
                errorMsgList.Add(ex);
                
                // When a default is given, any failure, whether a missing node or an unparsable
                // attribute, is still logged but returns true with the default. The result then no
                // longer shows whether a value was stored.
                if(defaultvalue.HasValue)
                {
                    sw = defaultvalue.Value;
                    return true;
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// バージョンを取得する
        /// </summary>
        /// <param name="type"></param>
        /// <param name="version"></param>
        /// <returns></returns>
        public bool GetVersion(ConfigType type, out string version)
        {
            version = null;

            try
            {
                System.Xml.XmlNode nd = null;

                nd = doc.SelectSingleNode("VERSION/LOCAL");

                // A missing LOCAL or type element throws NullReferenceException, which is logged.
                // An existing but empty element yields an empty string and true.
                version = nd.SelectSingleNode(type.ToString()).InnerText;
            }
            catch (Exception ex)
            {
                errorMsgList.Add(ex);
                version = null;
            }

            return version != null;
        }

        /// <summary>
        /// 更新前のバージョンを取得する
        /// </summary>
        /// <param name="type"></param>
        /// <param name="version"></param>
        /// <returns></returns>
        public bool GetOldVersion(ConfigType type, out string version)
        {
            version = null;

            try
            {
                System.Xml.XmlNode nd = null;

                nd = doc.SelectSingleNode("VERSION/OLD");

                // Same lookup as GetVersion, but under OLD.
                version = nd.SelectSingleNode(type.ToString()).InnerText;
            }
            catch (Exception ex)
            {
                errorMsgList.Add(ex);
                version = null;
            }

            return version != null;
        }

        /// <summary>
        /// バージョンを設定する
        /// </summary>
        /// <param name="type"></param>
        /// <param name="version"></param>
        /// <returns></returns>
        public bool SetVersion(ConfigType type, string version)
        {
            try
            {
                System.Xml.XmlNode nd = null;

                nd = doc.SelectSingleNode("VERSION/LOCAL");

                // An existing element has its text replaced. Otherwise a new element named after
                // type is appended under LOCAL, so SetVersion also creates the elements that the
                // switch methods require.
                if (nd.SelectSingleNode(type.ToString()) != null)
                {
                    nd.SelectSingleNode(type.ToString()).InnerText = version;
                }
                else
                {
                    System.Xml.XmlElement ele = doc.CreateElement(type.ToString());
                    System.Xml.XmlText txt = doc.CreateTextNode(version);
                    nd.AppendChild(ele);
                    ele.AppendChild(txt);
                }

                doc.Save(file);
            }
            catch (Exception ex)
            {
                errorMsgList.Add(ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 更新前のバージョンを設定する
        /// </summary>
        /// <param name="type"></param>
        /// <param name="version"></param>
        /// <returns></returns>
        public bool SetOldVersion(ConfigType type, string version)
        {
            try
            {
                System.Xml.XmlNode nd = null;

                // Mirrors SetVersion for the OLD branch, which OpenNew creates empty.
                nd = doc.SelectSingleNode("VERSION/OLD");

                if (nd.SelectSingleNode(type.ToString()) != null)
                {
                    nd.SelectSingleNode(type.ToString()).InnerText = version;
                }
                else
                {
                    System.Xml.XmlElement ele = doc.CreateElement(type.ToString());
                    System.Xml.XmlText txt = doc.CreateTextNode(version);
                    nd.AppendChild(ele);
                    ele.AppendChild(txt);
                }

                doc.Save(file);
            }
            catch (Exception ex)
            {
                errorMsgList.Add(ex);
                return false;
            }

            return true;
        }
    }
    #endregion

    /////////////////////////////////////////
    // MY extensions
    /////////////////////////////////////////
    #region PathEx
    public static class PathEx
    {
        /// <summary>
        /// Path.Combine throws on a null argument. This wrapper returns the other argument instead,
        /// or null when both are null: Combine("C:\a", null) gives "C:\a".
        /// </summary>
        public static string Combine(string path1, string path2)
        {
            if (path1 == null && path2 == null)
                return null;

            if (path1 == null)
                return path2;

            if (path2 == null)
                return path1;

            return Path.Combine(path1, path2);
        }
    }
    #endregion
}
