/*
 * Packs a folder tree into one gzip-compressed archive and unpacks it again, keeps a small XML
 * file of component versions and on/off switches, compares dotted version strings, joins paths
 * with null handling, and supplies a default base for an event-receiver interface. Compress writes
 * an 8-byte CompHeader, then a CompInfo record followed by the raw bytes of each file, and then an
 * empty CompInfo as the end marker. Decompress checks the header, and DecompressMGZ walks the
 * records until that marker, writing each file under the target root. UpdateVersion_Parser holds
 * one XmlDocument and its file path from a successful Open or OpenNew until Close, and each of its
 * setters saves the whole document back to that path at once. Its getters and setters catch their
 * own errors, record them in ErrorMsgList and report failure as false.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

using System.Xml.Serialization;
using System.Diagnostics;

using Lorvolin.PRIVATRA.ICV.Utility;

using System.Web;
using System.Security.AccessControl;
using System.Security.Principal;

using System.IO.Compression;
using System.Windows;
using System.Xml;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.FESDK;
using System.Reflection;

#endregion

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    #region Global

    /// <summary>
    /// Version比較器
    /// </summary>
    public class VersionComparer : IComparer<string>
    {
        #region IComparer<string> メンバ

        /// <summary>
        /// Delegates to CompareMain, so an ascending sort with this comparer puts older versions
        /// first and null or empty strings before any non-empty version.
        /// </summary>
        public int Compare(string ver1, string ver2)
        {
            return(CompareMain(ver1, ver2));
        }

        #endregion

        /// <summary>
        /// ファームウェアのバージョン情報(ピリオド区切りの文字列)を比較する静的メソッド
        /// ※数値として比較せず文字列として比較する。
        /// </summary>
        /// <param name="ver1">ファームウェアのバージョン情報１</param>
        /// <param name="ver2">ファームウェアのバージョン情報２</param>
        /// <returns>ver2からみてver1がどのくらい新しいか(new)古いか(old)を数値で返す。Comparerのようなインターフェースだが戻り値に注意。</returns>
        /// <remarks>
        /// ファームウェアバージョンの標準フォーマットは以下である。
        /// MAJOR.MINOR.BUGFIX.BUILD ※.BUILDは""でもくずれない。
        /// 以下は、互換性について。
        ///     MAJOR    ：互換性なし
        ///     MINOR    ：OEM側に影響しないお客様向け機能追加 バリエーション作成・修正
        ///     BUGFIX   ：お客様も影響あり なので、こちらも対応する。
        ///     BUILD    ：完全に内部ビルドなので、BUG FIXなどで再ビルドした時の回数になる。
        /// 
        /// 戻り値    ver1 = ver2: 0
        ///           ver1 > ver2: 1
        ///           ver1 < ver2: -1
        /// </remarks>
        public static int CompareMain(string ver1, string ver2)
        {
            // nullチェック
            if (string.IsNullOrEmpty(ver1))
            {
                 // Null and empty are treated alike: two missing versions are equal, and a missing
                 // ver1 counts as older than any present ver2.
                 if (string.IsNullOrEmpty(ver2))
                 {
                    return 0;
                 }
                 else
                 {
                    return -1;
                 }
            }
            // Reached only when ver1 is present, so a missing ver2 makes ver1 the newer one.
            if (string.IsNullOrEmpty(ver2))
            {
                return 1;
            }
            // Split keeps empty segments, so "1..2" gives three parts and a trailing dot adds an
            // empty last part, which compares lower than any non-empty segment.
            string[] arr1 = ver1.Split('.');
            string[] arr2 = ver2.Split('.');
            int result = 0;    // 戻り値
            // Only the common prefix of segments is compared pair by pair; extra segments on the
            // longer side matter only when that whole prefix is equal.
            int arrcnt = System.Math.Min(arr1.Length, arr2.Length);  // 最小の配列数で比較する
            for (int i = 0; i < arrcnt; i++)
            {
                // Segments compare as culture-sensitive text, not as numbers: "10" against "9" is
                // decided by '1' against '9', so "1.10" comes out older than "1.9". result takes
                // whatever sign string.Compare gives.
                result = string.Compare(arr1[i], arr2[i]);
                if (result != 0)
                {
                    break;
                }
                if (arrcnt - 1 == i && result == 0 && arr1.Length != arr2.Length)  // 差分はNEWがより長いMAJOR.MINOR.BUGFIX.BUILD形式とし ※.BUILD は""でもくずれない
                {
                    if (arr1.Length > arr2.Length)
                    {
                        result = 1;
                    }
                    else
                    {
                        result = -1;
                    }
                }
            }
            // When all compared segments match and both have the same number of segments, result
            // stays 0.
            return(result);
        }
    }

    #endregion

    #region MGZip

    /// <summary>
    /// 独自圧縮ファイル mgz 対応クラス
    /// </summary>
    public class MGZip
    {
        #region Restore/Get Version info

        /// <summary>
        /// mgzファイルのバージョンを取得 
        /// </summary>
        /// <param name="mgzFileName">mgzファイルのフルパス</param>
        /// <returns>バージョン または null</returns>
        public static string GetVersion(string mgzFileName)
        {
            return null;
        }

        /// <summary>
        /// mgzファイルのvesrionをセットする。
        /// 但し、mgzファイル内のファイルの変更は行わない。
        /// ※ヘッダファイル内のバージョン情報のみ変更。
        /// </summary>
        /// <param name="mgzFileName"></param>
        /// <param name="version"></param>
        /// <returns></returns>
        public static bool SetVersion(string mgzFileName, string version)
        {
            return false;
        }

        #endregion

        /// <summary>
        /// 任意のフォルダを mgz ファイルに圧縮
        /// </summary>
        /// <param name="compPath">圧縮フォルダ</param>
        /// <param name="mgzFileName">mgzファイル名</param>
        /// <returns>TRUE=圧縮完了, FALSE=圧縮失敗</returns>
        /// <remarks>
        /// ContentsIDで作成したフォルダでは、実体を使用しているのでcompPathにはContentsIDの値
        /// </remarks>
        public static bool Compress(string compPath, string mgzFileName)
        {
            // ファイルが存在していたら、終了
            if (File.Exists(mgzFileName))
            {
                // An existing target is left untouched and reported as failure; the CreateNew mode
                // below would also refuse it.
                return false;
            }

            // オープン
            FileStream fs = null;
            GZipStream gs = null;

            // Set only in the catch block; the finally block uses it to delete the partially
            // written archive after a failure.
            bool isError    = false;

            try
            {
                // CreateNew throws if the file appeared after the check above, and the catch turns
                // that into false.
                fs = File.Open(mgzFileName, FileMode.CreateNew);
                gs = new GZipStream(fs, CompressionMode.Compress);

                byte[] data;

                // header
                var header      = new CompHeader();
                // The header is the 8-byte id and format version that Decompress checks before it
                // reads any record.
                header.GetBits(out data);
                gs.Write(data, 0, data.Length);
                gs.Flush();

                // buffer
                if (!CompressFolder(compPath, compPath, mgzFileName, ref gs, ref fs))
                {
                    throw new Exception("Compress failure");
                }

                // end characteristic
                var entry       = new CompInfo();
                entry.GetBits(out data);
                gs.Write(data, 0, data.Length);
            }
            catch
            {
                isError         = true;
                // The finally block still runs after this return, closing both streams and
                // deleting the incomplete file.
                return false;
            }
            finally
            {
                // The GZipStream is closed before the FileStream, so its remaining compressed data
                // and the gzip trailer reach the file first.
                if (gs != null)
                {
                    try
                    {
                        gs.Close();
                        gs.Dispose();
                    }
                    catch { }
                    gs          = null;
                }
                if (fs != null)
                {
                    try
                    {
                        fs.Close();
                        fs.Dispose();
                    }
                    catch { }
                    fs          = null;
                }
                if( isError && File.Exists( mgzFileName ) )
                {
                    File.Delete( mgzFileName );
                }
            }
            // Reached only when no exception occurred, since the catch returns false.
            return true;
        }

        /// <summary>
        /// 任意のフォルダを mgz ファイルに圧縮(エラー情報付き)
        /// </summary>
        /// <param name="compPath">圧縮フォルダ</param>
        /// <param name="mgzFileName">mgzファイル名</param>
        /// <param name="retEx">例外情報</param>
        /// <returns>TRUE=圧縮完了, FALSE=圧縮失敗</returns>
        /// <remarks>
        /// ContentsIDで作成したフォルダでは、実体を使用しているのでcompPathにはContentsIDの値
        /// </remarks>
        public static bool Compress(string compPath, string mgzFileName, out System.Exception retEx)
        {
            // Same steps as the two-argument overload; retEx stays null on success and when the
            // target already exists, and holds the caught exception otherwise.
            retEx = null;
            // ファイルが存在していたら、終了
            if (File.Exists(mgzFileName))
            {
                return false;
            }

            // オープン
            FileStream fs = null;
            GZipStream gs = null;

            bool isError = false;

            try
            {
                fs = File.Open(mgzFileName, FileMode.CreateNew);
                gs = new GZipStream(fs, CompressionMode.Compress);

                byte[] data;

                // header
                var header = new CompHeader();
                header.GetBits(out data);
                gs.Write(data, 0, data.Length);
                gs.Flush();

                // buffer
                if (!CompressFolder(compPath, compPath, mgzFileName, ref gs, ref fs))
                {
                    throw new Exception("Compress failure");
                }

                // end characteristic
                var entry = new CompInfo();
                entry.GetBits(out data);
                gs.Write(data, 0, data.Length);
            }
            catch (Exception ex)
            {
                // The exception is handed back to the caller instead of being dropped; the partial
                // archive is still removed in finally.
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
        /// mgz ファイルデーターを任意のフォルダに解凍
        /// </summary>
        /// <param name="mgzFileName">mgzファイル名</param>
        /// <param name="rootPath">mgzファイルを解凍する基になるフォルダ</param>
        /// <returns>TRUE=解凍完了, FALSE=解凍失敗</returns>
        public static bool Decompress(string mgzFileName, string rootPath)
        {
            // A missing archive or a null root fails without touching the file system. An empty
            // rootPath passes this check and fails later, when DecompressMGZ tries to create that
            // folder.
            if (!File.Exists(mgzFileName) || rootPath == null)
            {
                return false;
            }

            // オープン
            FileStream fs = null;
            GZipStream gs = null;

            try
            {
                // Opened read-only with shared read; the file is known to exist from the check
                // above.
                fs = File.Open(mgzFileName, FileMode.OpenOrCreate, FileAccess.Read, FileShare.Read);
                gs = new GZipStream(fs, CompressionMode.Decompress);

                // ヘッダー取得
                var header = new CompHeader();
                // lastId keeps the expected identifier of a fresh CompHeader, so it can be
                // compared with what Restore reads from the stream.
                uint lastId = header.id;

                //30バイトの大きさのバッファを用意
                byte[] buff = new byte[30];

                // Only header.Size() bytes (8) are requested into the 30-byte buffer. If the
                // stream yields nothing, the id check is skipped and the record loop starts at
                // once.
                if (gs.Read(buff, 0, header.Size()) != 0)
                {
                    header.Restore(ref buff);
                    // Any other identifier means the file is not in this format; the throw ends in
                    // the catch and a false result.
                    if (lastId != header.id)
                    {
                        throw new Exception("Not mgz  file");
                    }
                }

                // The stream is now positioned at the first CompInfo record.
                if (!DecompressMGZ(rootPath, ref gs, ref fs))
                {
                    // Files already written by DecompressMGZ before its failure stay on disk.
                    throw new Exception("Decompress failure");
                }
            }
            catch
            {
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
        /// Depth-first walk: all subfolders are written before the files of the current folder, and
        /// each subfolder recurses with the same root. The first failing file or folder stops the
        /// walk and returns false, and records written before it stay in the stream.
        /// </summary>
        protected static bool CompressFolder(string path, string root, string mgzFileName, 
                                             ref GZipStream gs, ref FileStream fs)
        {
            string[] childFolders = Directory.GetDirectories(path);
            foreach (string folder in childFolders)
            {
                if (folder != "." && folder != "..")
                {
                    if (!CompressFolder(folder, root, mgzFileName, ref gs, ref fs))
                    {
                        return false;
                    }
                }
            }

            string[] files = Directory.GetFiles(path);
            foreach (string file in files)
            {
                // Exact string comparison: the archive is skipped only if its path is spelled the
                // same way as the enumerated one, which matters when mgzFileName lies inside
                // compPath.
                if (file != mgzFileName)
                {
                    if (!CompressFile(file, root, ref gs, ref fs))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Writes one record: a CompInfo header that describes the file, then the file's bytes
        /// unchanged; compression comes only from the gzip stream around them.
        /// </summary>
        protected static bool CompressFile(string path, string root, 
                                           ref GZipStream gs, ref FileStream fs)
        {
            // A file that disappeared after enumeration fails the whole archive.
            if (!File.Exists(path))
            {
                return false;
            }
            FileStream fp = null;
            try
            { 
                var spec    = new CompInfo();
                string dir  = Path.GetDirectoryName(path);

                byte[] header;
                byte[] buffer = new byte[1000];
                int srcLen;

                fp  = File.Open(path, FileMode.Open, FileAccess.Read);

                // The full source path is stored, but DecompressMGZ uses only its file-name part.
                spec.fullPath = path;
                // The relative folder is made by removing root from the directory and trimming
                // leading separators, for example root "C:\src" and dir "C:\src\a\b" give "a\b".
                // Files directly in root get "".
                spec.path   = dir.Substring(root.TrimEnd(new char[] { '\\', Path.DirectorySeparatorChar }).Length).TrimStart(new char[] { '\\', Path.DirectorySeparatorChar });
                // srcSize is the length at open time; DecompressMGZ reads exactly this many bytes
                // after the header to find where the next record starts.
                spec.srcSize = fp.Length;
                spec.GetBits(out header);

                // Writing file info.
                gs.Write(header, 0, header.Length);

                // Writing file body.
                do
                {
                    // Copies in 1000-byte chunks until Read returns 0.
                    srcLen = fp.Read(buffer, 0, buffer.Length);
                    if (srcLen != 0)
                    {
                        gs.Write(buffer, 0, srcLen);
                    }
                }
                while (srcLen > 0);
                gs.Flush();
            }
            catch  
            {
                return false;
            }
            finally
            {
                if (fp != null)
                {
                    try
                    {
                        fp.Close();
                        fp.Dispose();
                    }
                    catch { }
                    fp = null;
                }
            }
            return true;
        }

        /// <summary>
        /// Reads records until the terminator with an empty fullPath and recreates each file under
        /// rootPath. Any error, including a truncated stream or a path that resolves outside
        /// rootPath, returns false and leaves the files already extracted in place.
        /// </summary>
        protected static bool DecompressMGZ(string rootPath, 
                                            ref GZipStream gs, ref FileStream fs)
        {
            FileStream fp = null;
            try
            {
                int readed  = 0;
                long size   = 0;
                long wroteSize  = 0;

                var spec = new CompInfo();
                byte[] buffer = new byte[1000];

                // Gives 4, the byte count of the int length prefix that starts every record.
                int ginSize = spec.ReadSize();

                if (!Directory.Exists(rootPath))
                {
                    Directory.CreateDirectory(rootPath);
                }

                do
                {
                    // size情報の取得
                    readed = COMMON.MGZip.ReadFull(gs, buffer, ginSize);
                    // The prefix is the memberSize written by CompInfo.GetBits and does not count
                    // its own 4 bytes.
                    if (readed != ginSize)
                    {
                        throw new Exception("Header error");
                    }

                    // 詳細情報の取得
                    size = BitConverter.ToInt32(buffer, 0);
                    // The buffer grows to fit records with long paths and is then reused; it stays
                    // large enough for the 1000-byte body chunks below.
                    if (size > buffer.Length)
                    {
                        buffer = new byte[size];
                    }
                    // Reads the rest of the record: the two path lengths, the UTF-16 path bytes
                    // and the 8-byte file size.
                    readed = COMMON.MGZip.ReadFull(gs, buffer, (int)size);
                    if (readed != size)
                    {
                        throw new Exception("Header error2");
                    }
                    spec.Restore(ref buffer, (int)size);

                    // 全データ終了判定
                    if (string.IsNullOrEmpty(spec.fullPath))
                    {
                        // The terminator that Compress writes last marks the normal end of the
                        // archive.
                        break;
                    }

                    int toWriteSize = 1000;
                    // Strips trailing backslashes and adds exactly one, so "D:\out\\" and "D:\out"
                    // both become "D:\out\".
                    rootPath = rootPath.TrimEnd(new char[] { '\\' });
                    rootPath = rootPath + @"\";
                    // Example: rootPath "D:\out\", stored path "a\b" and fullPath
                    // "C:\src\a\b\x.txt" give filefolder "D:\out\a\b" and filePath
                    // "D:\out\a\b\x.txt"; the drive and folder inside fullPath are ignored.
                    string filefolder = Path.Combine(rootPath, spec.path);
                    string filePath = Path.Combine(filefolder, Path.GetFileName(spec.fullPath));
                    // Rejects a record whose target resolves outside rootPath, for example a
                    // stored path holding "..\..", before any folder or file is created for it.
                    if (!IsUnderRoot(rootPath, filePath))
                    {
                        throw new Exception("Path error");
                    }
                    if (!Directory.Exists(filefolder))
                    {
                        Directory.CreateDirectory(filefolder);
                    }
                    filefolder = filePath;
                    // FileMode.Create overwrites an existing file of the same name.
                    fp = File.Open(filefolder, FileMode.Create);

                    // file body
                    wroteSize = 0;
                    size = spec.srcSize;
                    // Reads at most 1000 bytes at a time and never more than the remaining
                    // srcSize, so the stream stops exactly at the start of the next record. A
                    // srcSize of 0 leaves an empty file.
                    while(wroteSize < size)
                    {
                        toWriteSize = 1000;
                        if (size - wroteSize < 1000)
                        {
                            toWriteSize = (int)(size - wroteSize);
                        }
                        readed = gs.Read(buffer, 0, toWriteSize);
                        // A read of 0 before srcSize bytes have arrived means the archive ends too
                        // early.
                        if (readed == 0)
                        {
                            throw new Exception("Stream error");
                        }

                        fp.Write(buffer, 0, readed);
                        wroteSize += readed;
                    }

                    // ファイルをクローズ
                    try
                    {
                        // Each file is closed before the next record so fp can be reused; the
                        // finally block only handles a file left open by an exception.
                        fp.Close();
                        fp.Dispose();
                    }
                    catch { }
                    // readed still holds a positive count from the record read or the last body
                    // read, so the loop ends only through the terminator break or an exception.
                    fp = null;
                }
                while (readed > 0);
            }
            catch
            {
                return false;
            }
            finally
            {
                if (fp != null)
                {
                    try
                    {
                        fp.Close();
                        fp.Dispose();
                    }
                    catch { }
                    fp = null;
                }
            }
            return true;
        }


        /// <summary>
        /// Both paths are made absolute, which resolves ".." segments, and the root gets a trailing
        /// separator so that "D:\out" does not match "D:\out2\x". The prefix test ignores case.
        /// </summary>
        private static bool IsUnderRoot(string rootPath, string target)
        {
            string baseFull = Path.GetFullPath(rootPath);
            if (!baseFull.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                baseFull += Path.DirectorySeparatorChar;
            }
            string full = Path.GetFullPath(target);
            return full.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
        }

        #region 独自ヘッダー／フッター

        /// <summary>
        /// Fixed 8-byte archive header: the uint id at offset 0 and the int version at offset 4, in
        /// BitConverter's native byte order. Restore overwrites both fields from a buffer laid out
        /// the same way.
        /// </summary>
        protected class CompHeader
        {
            public uint id   = 0xF8920943;      // 独自GZip識別子(4170320195)
            public int version = 1;

            public int Size()
            {
                // 4 bytes of id plus 4 of version, matching what GetBits produces.
                return 8;
            }
            public void GetBits(out byte[] header)
            {
                var id_b = BitConverter.GetBytes(id);
                var version_b = BitConverter.GetBytes(version);

                header = new byte[id_b.Length + version_b.Length];
                Buffer.BlockCopy(id_b, 0, header, 0, id_b.Length);
                Buffer.BlockCopy(version_b, 0, header, id_b.Length, version_b.Length);
            }
            public void Restore(ref byte[] header)
            {
                id = BitConverter.ToUInt32(header, 0);
                // The offset is the byte size of an int, 4, so version is read right after the id.
                version = BitConverter.ToInt32(header, BitConverter.GetBytes(version).Length);
            }
        }

        /// <summary>
        /// One archive record. GetBits lays it out as memberSize (int), fullPathSize (int),
        /// fullPath in UTF-16, pathSize (int), path in UTF-16 and srcSize (long). Restore parses
        /// the same layout without the leading memberSize, which DecompressMGZ reads separately.
        /// </summary>
        protected class CompInfo
        {
            protected int memberSize;
            protected int fullPathSize;
            protected int pathSize;

            public string fullPath = string.Empty;   /* Compress Fullpath name.      */
            public string path     = string.Empty;   /* Compress source file path.   */
            public long   srcSize;                   /* Compress source file size    */

            public int ReadSize()
            {
                // Always 4, the width of an int, whatever memberSize holds.
                return BitConverter.GetBytes(memberSize).Length;
            }

            public void GetBits(out byte[] info)
            {
                // "Unicode" is UTF-16 little-endian: two bytes for each basic character of the
                // paths.
                var encoding = System.Text.Encoding.GetEncoding("Unicode");

                int offset = 0;

                var fullpath_b  = encoding.GetBytes(fullPath);
                var path_b      = encoding.GetBytes(path);
                var srcsize_b   = BitConverter.GetBytes(srcSize);

                // GetBits also updates the three size fields as a side effect.
                fullPathSize = fullpath_b.Length;
                pathSize = path_b.Length;

                var fullpathsize_b = BitConverter.GetBytes(fullPathSize);
                var pathsize_b = BitConverter.GetBytes(pathSize);

                // Example: fullPath "C:\a.txt" (8 characters, 16 bytes) and an empty path give
                // memberSize 4 + 16 + 4 + 0 + 8 = 32 and a 36-byte record.
                memberSize = fullpathsize_b.Length + fullpath_b.Length +
                             pathsize_b.Length + path_b.Length +
                             srcsize_b.Length;

                var size_b  = BitConverter.GetBytes(memberSize);

                // The leading memberSize counts only the bytes after it, so the total is 4 bytes
                // more.
                info = new byte[size_b.Length + memberSize];

                Buffer.BlockCopy(size_b, 0, info, offset, size_b.Length);
                offset  += size_b.Length;
                Buffer.BlockCopy(fullpathsize_b, 0, info, offset, fullpathsize_b.Length);
                offset  += fullpathsize_b.Length;
                Buffer.BlockCopy(fullpath_b, 0, info, offset, fullpath_b.Length);
                offset  += fullpath_b.Length;
                Buffer.BlockCopy(pathsize_b, 0, info, offset, pathsize_b.Length);
                offset  += pathsize_b.Length;
                Buffer.BlockCopy(path_b, 0, info, offset, path_b.Length);
                offset  += path_b.Length;
                Buffer.BlockCopy(srcsize_b, 0, info, offset, srcsize_b.Length);
                offset  += srcsize_b.Length;
            }

            public void Restore(ref byte[] info, int memSize)
            {
                int offset = 0;

                var encoding = System.Text.Encoding.GetEncoding("Unicode");

                // Stored as given; the fields below are located through their own length prefixes.
                memberSize  = memSize;

                fullPathSize = BitConverter.ToInt32(info, offset);
                offset = offset + BitConverter.GetBytes(fullPathSize).Length;
                // fullPathSize is a byte count, so it goes straight to GetString as the length.
                fullPath = encoding.GetString(info, offset, fullPathSize);
                offset = offset + fullPathSize;

                pathSize = BitConverter.ToInt32(info, offset);
                offset = offset + BitConverter.GetBytes(pathSize).Length;
                path = encoding.GetString(info, offset, pathSize);
                offset = offset + pathSize;
                // Leading backslashes are removed so Path.Combine treats path as relative to the
                // extraction root and not as a rooted path that would replace it.
                path = path.TrimStart(new char[] { '\\' });

                // The last 8 bytes hold the body length that DecompressMGZ copies after this
                // record.
                srcSize = BitConverter.ToInt64(info, offset);
                offset = offset + BitConverter.GetBytes(srcSize).Length;
            }

        };

        #endregion
    }
    #endregion

    /// <summary>
    ///  UpdateVersion.xml情報アクセスクラス
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
    public class UpdateVersion_Parser : IDisposable
    {
        #region 定数定義
        /// <summary>
        /// The loaded document: null before Open or OpenNew and after Close, and every accessor
        /// reads and writes through it.
        /// </summary>
        private XmlDocument doc;

        // 以下は、UpdateVersion.xml のノードに対応しています。
        private const string root = "VERSION";  // root

        /// <summary>
        /// Parent of the current-version elements, with one child per ConfigType name, each of
        /// which may carry the SW attribute.
        /// </summary>
        private const string local = "LOCAL";  // リンクノード(current version & switch)

        /// <summary>
        /// Parent of the old-version elements, which GetOldVersion and SetOldVersion read and
        /// write.
        /// </summary>
        private const string old = "OLD";  // サブリンクノード(old version)

        // ※アトリビュート
        private const string sw = "SW";  // SW

        public const string vpu = "VPU";  // VPU (旧リリース包のSW) V10 CME_VPU

        /// <summary>
        /// 破損したUpdateVersion.xmlを移動したパスになるファイル名
        /// ※フォルダ名を含まない
        /// </summary>
        public const string corruptedXmlFile = "UpdateVersion-Corrupted.xml";

        #endregion

        /// <summary>
        /// 設定種別 ※enum順に注意して。
        /// </summary>
        public enum ConfigType
        {
            /// <summary>
            /// VPU内のConfigファイル(互換)をIN /OUT
            /// </summary>
            /// <remarks>当該ノードの前に「BWC-」or「CME-」が付いて肉をのこす</remarks>
            VPUConfig = 0,
            /// <summary>
            /// 各リリースにあるFirm情報
            /// </summary>
            /// <remarks>当該ノードの前に「BWC-」or「CME-」or「BWC-Version-number」or 「CME-Version-number」が付いて肉をのこす</remarks>
            VPUFirmware,
            /// <summary>
            /// ユーザー情報
            /// </summary>
            UserList,
            /// <summary>
            /// ベースフィールド情報
            /// </summary>
            Fields,
            /// <summary>
            /// FEAppli情報
            /// </summary>
            FEAppli,
            /// <summary>
            /// BECAppli情報
            /// </summary>
            BECAppli,
            /// <summary>
            /// BESAppli情報
            /// </summary>
            BESAppli,
            /// <summary>
            /// V19用VPU内のConfigファイルをINOUT
            /// </summary>
            VPUConfigV19,
            /// <summary>
            /// V12用VPU内のConfigファイルをINOUT
            /// </summary>
            VPUConfigV12,
            /// <summary>
            /// Firmware for CAMERA
            /// </summary>
            CAMFirmware,

            /// <summary>
            /// ユーザー権限情報(2018/01/20 Ver2_8_00対応)
            /// </summary>
            UserPermissionList,

            /// <summary>アプリケーション(FEAppliと同じ)</summary>
            ApplicationList = FEAppli,

            /// <summary>VPU2.0の環境設定(VPUConfigと同じ)</summary>
            VPUConfigSettingVpu2_0 = VPUConfig,
        };

        /// <summary>
        /// 外部からUpdateVersion_Parser破損情報を取得する為のプロパティ
        /// </summary>
        public List<Exception> ErrorMsgList
        {
            // The list grows with every caught exception and nothing in this class clears it,
            // Close included, so it also keeps failures from earlier files.
            get { return errorMsgList; }
        }

        /// <summary>
        /// ファイルパスを格納
        /// </summary>
        private string file = string.Empty;

        /// <summary>
        /// 直近のエラー情報
        /// </summary>
        private List<Exception> errorMsgList = new List<Exception>();

        /// <summary>
        /// No file is loaded until Open or OpenNew; accessors called earlier fail on the null
        /// document, record the error and return false.
        /// </summary>
        public UpdateVersion_Parser()
        {

        }

        #region IDisposable メンバ

        public void Dispose()
        {
            // Only drops the document reference; each setter has already saved its change to disk.
            Close();
        }

        #endregion

        /// <summary>
        /// UpdateVersion.xmlを開く
        /// </summary>
        /// <param name="file">ファイルのFULLPATH</param>
        /// <returns>TRUE=開いた, FALSE=開けなかった</returns>
        public bool Open( string file )
        {
            // Drops any previous document first, so a failed Open leaves no earlier file attached.
            Close();
            if( string.IsNullOrEmpty( file ) )
            {
                return false;
            }

            try
            {
                // doc is assigned before Load, so after a load error it holds an empty document
                // while file stays null, and later accessors find no VERSION/LOCAL node and return
                // false.
                doc = new XmlDocument();
                doc.Load(file);
            }
            catch (Exception ex)
            {
                errorMsgList.Add(ex);
                return false;
            }
            // The path is kept only after a successful load; the setters save to it.
            this.file = file;
            return true;
        }

        /// <summary>
        /// 新規xmlファイルの作成を行う。
        /// UpdateVersion.xmlが破損していたら、退避しxmlを作り直す。
        /// </summary>
        /// <param name="file">ファイルのFULLPATH</param>
        /// <returns></returns>
        public bool OpenNew( string file )
        {
            Close();
            if( string.IsNullOrEmpty( file ) )
            {
                return false;
            }

            // A readable existing file is kept as it is, and no base nodes are added to it.
            if( System.IO.File.Exists( file ) )
            {
                if (Open(file))
                {
                    return true;                  
                }
            }
            try
            {
                // 破損したファイルを退避する
                if (System.IO.File.Exists(file))
                {
                    // Reached with an existing file only when Open could not parse it. It is moved
                    // to UpdateVersion-Corrupted.xml in the same folder only when
                    // DirFileUtil.DeleteFile on that name returns true; otherwise it stays, and
                    // File.Create below overwrites it.
                    string dir = Path.GetDirectoryName(file);
                    string corruptedPath = dir + Path.DirectorySeparatorChar.ToString() + corruptedXmlFile;
                    if (DirFileUtil.DeleteFile(corruptedPath))
                    {
                        System.IO.File.Move(file, corruptedPath);
                    }
                }

                // 全ユーザーにフルコントロールを許可してファイルを作成する
                FileSecurity fileSecurity = new FileSecurity();
                // The rule grants the Everyone well-known SID (WorldSid) full control and is
                // applied when the file is created.
                FileSystemAccessRule fileSystemAccessRule = new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null), FileSystemRights.FullControl, AccessControlType.Allow);
                fileSecurity.AddAccessRule(fileSystemAccessRule);

                // ファイル作成
                System.IO.File.Create(file, 4096, FileOptions.Asynchronous, fileSecurity).Close();

                #region 基礎データ作成

                // まずファイル作成
                var xtw = new System.Xml.XmlTextWriter(file, System.Text.Encoding.UTF8);

                // The writer produces an XML declaration and an empty VERSION element, which is
                // then reloaded so that nodes can be added through the DOM.
                xtw.WriteStartDocument();               // 文書の始まり

                xtw.WriteStartElement(root);            // rootの作成

                xtw.WriteEndElement();                
                xtw.WriteEndDocument();

                xtw.Close();

                // パース
                doc = new XmlDocument();
                doc.Load(file);

                // 基本ノード作成

                XmlNode _rootNod = doc.SelectSingleNode(root);

                // newtext is one empty text node; the second AppendChild below moves it from LOCAL
                // to OLD, since a node can have only one parent.
                string strSpace = "";
                XmlText newtext = doc.CreateTextNode(strSpace);

                XmlElement _eleLocalNod = doc.CreateElement(local);
                _rootNod.AppendChild(_eleLocalNod);
                _eleLocalNod.AppendChild(newtext);

                XmlElement _eleOldNod = doc.CreateElement(old);
                _rootNod.AppendChild(_eleOldNod);
                _eleOldNod.AppendChild(newtext);

                // UpdateVersion保存
                doc.Save(file);
                #endregion
            }
            catch (Exception ex)
            {
                // Any failure in moving, creating, writing or saving lands here and returns false;
                // file stays null, so later setters cannot save.
                errorMsgList.Add(ex);
                return false;
            }
            // file is set only after the new document has been saved.
            this.file = file;

            return true;
        }

        /// <summary>
        /// XMLを閉じる
        /// </summary>
        /// <returns>TRUE=成功, FALSE=失敗</returns>
        public bool Close()
        {
            // Always returns true; after it, every accessor fails on the null document until Open
            // or OpenNew succeeds.
            if (doc != null)
            {
                // 内容は変えていないが、明字的に破棄する
                doc = null;
            }
            file = null;
            return true;
        }

        /// <summary>
        /// スイッチ設定
        /// </summary>
        /// <param name="type">設定種別</param>
        /// <param name="sw">設定（TRUE=アクセス可能,FALSE=アクセス不可）</param>
        /// <returns>TRUE=sw設定成功, FALSE=sw設定失敗</returns>
        public bool SetSwitch(ConfigType type, bool sw)
        {
            try
            {
                XmlNode rootNod = null;
                XmlNode objNod = null;

                // If VERSION/LOCAL is missing, rootNod is null and the next call throws, which
                // ends in the catch just like a missing child.
                rootNod = doc.SelectSingleNode(root + "/" + local);

                // The child element is named by the enum name, so ConfigType.UserList maps to
                // VERSION/LOCAL/UserList. Aliases such as ApplicationList and FEAppli share one
                // value, so ToString gives the same name and both reach the same element.
                objNod = rootNod.SelectSingleNode(type.ToString());

                if (objNod == null)
                {
                    throw new Exception("Nothing node.");
                }

                var el = (System.Xml.XmlElement)objNod;
                // bool.ToString writes "True" or "False", which GetSwitch reads back with
                // bool.Parse.
                el.SetAttribute(UpdateVersion_Parser.sw, sw.ToString());

                // Each successful change is written to disk at once; a failed save is recorded and
                // returns false, while the change stays in memory.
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
        /// スイッチ取得
        /// </summary>
        /// <param name="type">設定種別</param>
        /// <param name="sw">取得（TRUE=アクセス可能,FALSE=アクセス不可）</param>
        /// <returns>TRUE=sw設定取得, FALSE=sw設定取得失敗</returns>
        public bool GetSwitch(ConfigType type, out bool sw)
        {
            sw = false;
            try
            {
                XmlNode rootNod = null;
                XmlNode objNod = null;

                rootNod = doc.SelectSingleNode(root + "/" + local);
                objNod = rootNod.SelectSingleNode(type.ToString());

                if (objNod == null)
                {
                    throw new Exception("Nothing node.");
                }

                var el = (System.Xml.XmlElement)objNod;

                // An absent SW attribute gives an empty string, which bool.Parse rejects; that
                // failure is recorded and reported as false with sw false.
                sw              = bool.Parse(el.GetAttribute(UpdateVersion_Parser.sw));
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
        /// アトリビュートスイッチ設定
        /// </summary>
        /// <param name="type">ルートノード</param>
        /// <param name="attributename">設定アトリビュート名</param>
        /// <param name="sw">設定スイッチ</param>
        /// <returns>TRUE=sw設定成功, FALSE=sw設定失敗</returns>
        public bool SetAttributeSwitch(ConfigType type, string attributename, bool sw)
        {
            try
            {
                XmlNode rootNod = null;
                XmlNode objNod = null;

                rootNod = doc.SelectSingleNode(root + "/" + local);
                objNod = rootNod.SelectSingleNode(type.ToString());

                if (objNod == null)
                {
                    throw new Exception("Nothing node.");
                }

                var el = (System.Xml.XmlElement)objNod;
                // Any attribute name can be written here; SW is simply the one SetSwitch uses.
                el.SetAttribute(attributename, sw.ToString());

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
        /// アトリビュートスイッチ取得
        /// </summary>
        /// <param name="type">ルートノード</param>
        /// <param name="attributename">取得アトリビュート名</param>
        /// <param name="defaultvalue">取得失敗時の既定値</param>
        /// <param name="sw">取得スイッチ</param>
        /// <returns>TRUE=sw取得成功, FALSE=sw取得失敗</returns>
        public bool GetAttributeSwitch(ConfigType type, string attributename, bool? defaultvalue, out bool sw)
        {
            sw = false;
            try
            {
                XmlNode rootNod = null;
                XmlNode objNod = null;

                rootNod = doc.SelectSingleNode(root + "/" + local);
                objNod = rootNod.SelectSingleNode(type.ToString());

                if (objNod == null)
                {
                    throw new Exception("Nothing node.");
                }

                var el = (System.Xml.XmlElement)objNod;

                sw = bool.Parse(el.GetAttribute(attributename));
            }
            catch (Exception ex)
            {
                errorMsgList.Add(ex);
                // Example: with defaultvalue true and no such attribute, the parse fails and the
                // error is still recorded, but the call returns true with sw = true. With a null
                // default it returns false and sw stays false.
                if (defaultvalue != null)
                {
                    sw = defaultvalue.Value;
                    return true;
                }
                return false;
            }

            return true;
        }

        /// <summary>
        /// 配下バージョン取得（current version）
        /// </summary>
        /// <param name="type">設定種別</param>
        /// <param name="version">バージョン</param>
        /// <returns>TRUE=バージョン取得成功, FALSE=バージョン取得失敗</returns>
        public bool GetVersion(ConfigType type, out string version)
        {
            version = null;

            try
            {
                XmlNode rootNod = null;

                rootNod = doc.SelectSingleNode(root + "/" + local);

                // A missing child makes SelectSingleNode return null and InnerText throw; an
                // existing empty element yields "" and counts as success.
                version = rootNod.SelectSingleNode(type.ToString()).InnerText;
            }
            catch (Exception ex)
            {
                errorMsgList.Add(ex);
                version = null;
            }

            // version is null only after a failure, so this check mirrors whether the lookup
            // succeeded.
            if (version != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 配下バージョン取得（old version）
        /// </summary>
        /// <param name="type">設定種別</param>
        /// <param name="version">バージョン</param>
        /// <returns>TRUE=バージョン取得成功, FALSE=バージョン取得失敗</returns>
        public bool GetOldVersion(ConfigType type, out string version)
        {
            version = null;
            try
            {
                XmlNode rootNod = null;

                rootNod = doc.SelectSingleNode(root + "/" + old);

                // Same lookup as GetVersion, but under VERSION/OLD.
                version = rootNod.SelectSingleNode( type.ToString() ).InnerText;
            }
            catch (Exception ex)
            {
                errorMsgList.Add(ex);
                version = null;
            }

            if (version != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 配下バージョン設定
        /// </summary>
        /// <param name="type">設定種別</param>
        /// <param name="version">バージョン</param>
        /// <returns>TRUE=バージョン設定成功, FALSE=バージョン設定失敗</returns>
        public bool SetVersion(ConfigType type, string version)
        {
            try
            {
                XmlNode rootNod = null;

                rootNod = doc.SelectSingleNode(root + "/" + local);

                // An existing element has its text replaced, which also drops any child nodes;
                // otherwise a new element is appended at the end of LOCAL with the version as its
                // only child. A new element carries no SW attribute, so GetSwitch fails for it
                // until SetSwitch runs.
                if (rootNod.SelectSingleNode(type.ToString()) != null)
                {
                    rootNod.SelectSingleNode(type.ToString()).InnerText = version;
                }
                else
                {
                    // ノードを新規作成する。
                    XmlElement newElement = doc.CreateElement(type.ToString());

                    XmlText newText = doc.CreateTextNode(version);

                    rootNod.AppendChild(newElement);
                    newElement.AppendChild(newText);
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
        /// 配下バージョン設定(old version)
        /// </summary>
        /// <param name="type">設定種別</param>
        /// <param name="version">バージョン</param>
        /// <returns>TRUE=バージョン設定成功, FALSE=バージョン設定失敗</returns>
        public bool SetOldVersion(ConfigType type, string version)
        {
            try
            {
                XmlNode rootNod = null;

                // A file without an OLD element makes rootNod null, so the call fails and returns
                // false and OLD is not created.
                rootNod = doc.SelectSingleNode(root + "/" + old);

                if (rootNod.SelectSingleNode(type.ToString()) != null)
                {
                    rootNod.SelectSingleNode(type.ToString()).InnerText = version;
                }
                else
                {
                    // ノードを新規作成する。
                    XmlElement newElement = doc.CreateElement(type.ToString());

                    XmlText newText = doc.CreateTextNode(version);

                    rootNod.AppendChild(newElement);
                    newElement.AppendChild(newText);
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
    #region PathEx

    /// <summary>
    /// パス情報結合クラス
    /// </summary>
    public static class PathEx
    {
        /// <summary>
        /// フォルダ--ファイル結合
        /// </summary>
        /// <param name="path1">合成先パス情報</param>
        /// <param name="path2">合成パース情報</param>
        /// <returns>合成されたフルパス</returns>
        public static string Combine(string path1, string path2)
        {
            // Null means absent: both null give null, and one null returns the other unchanged.
            if (path1 == null && path2 == null)
            {
                return null;
            }

            // どちらかかnullの場合は、そのまま返す
            if (path1 == null)
            {
                return path2;
            }
            if (path2 == null)
            {
                return path1;
            }
            // Path.Combine returns path2 alone when it is rooted, so "C:\a" and "D:\b" give
            // "D:\b"; otherwise it inserts a separator, so "C:\a" and "b.txt" give "C:\a\b.txt".
            return Path.Combine(path1, path2);
        }
    }

    #endregion

    #region ICVActXAPLReceiverAPIImplBase

    /// <summary>
    /// イベント受け取り用クラス
    /// </summary>
    public abstract class ICVActXAPLReceiverAPIImplBase : Lorvolin.PRIVATRA.ICV.APFW.Core.ICVAPIReceiver, IICVActXAPLReceiverAPI
    {
        /// <summary>
        /// Every handler in this base writes an empty trace line through ICVApplication.AppLogger
        /// and then throws NotImplementedException, so a derived receiver has to override each
        /// callback it can be sent. The trace comes first, so the call is logged even though it
        /// then fails.
        /// </summary>
        public virtual void ActX_OnMetaData(string actXKey, int object_num, string timestamp, string strElements)
        {
            ICVApplication.AppLogger.Trace("");
            throw new System.NotImplementedException();
        }

        public virtual void ActX_OnFrameReceived(string actXKey, int object_num, string timestamp)
        {
            ICVApplication.AppLogger.Trace("");
            throw new System.NotImplementedException();
        }

        public virtual void ActX_OnFlagsChanged(string actXKey, int object_num, string timestamp, uint gpi, uint flags)
        {
            ICVApplication.AppLogger.Trace("");
            throw new System.NotImplementedException();
        }

        public virtual void ActX_OnUTCChanged(string actXKey, int object_num, string timestamp, uint gpi, uint flags)
        {
            ICVApplication.AppLogger.Trace("");
            throw new System.NotImplementedException();
        }

        public virtual void ActX_OnUpEvent(string actXKey, int id, int code)
        {
            ICVApplication.AppLogger.Trace("");
            throw new System.NotImplementedException();
        }

        public virtual void ActX_OnVpuEvConnect(string actXKey, int handle, string ip, string mac, string systemName, string version)
        {
            ICVApplication.AppLogger.Trace("");
            throw new System.NotImplementedException();
        }

        public virtual void ActX_OnVpuEvDisconnect(string actXKey, bool isDialogShow)
        {
            ICVApplication.AppLogger.Trace("");
            throw new System.NotImplementedException();
        }

        public virtual void ActX_OnVpuEvDisconnectEx(string actXKey, int handle)
        {
            ICVApplication.AppLogger.Trace("");
            throw new System.NotImplementedException();
        }

        public virtual void ActX_OnErrorMessage(string actXKey, int error_code, string message)
        {
            ICVApplication.AppLogger.Trace("");
            throw new System.NotImplementedException();
        }

        public virtual void ActX_OnReadFile(string actXKey, int instance_id, string strFileName, int totalFileNum, int readedFileNum)
        {
            ICVApplication.AppLogger.Trace("");
            throw new System.NotImplementedException();
        }

        public virtual void ActX_OnFileStatus(string actXKey, int instance_id, int status)
        {
            ICVApplication.AppLogger.Trace("");
            throw new System.NotImplementedException();
        }

        public virtual void VPUNet_Timeout(string actXKey)
        {
            ICVApplication.AppLogger.Trace("");
            throw new System.NotImplementedException();
        }

        public virtual void VPUNet_Notify(string actXKey, string[] msgs)
        {
            ICVApplication.AppLogger.Trace("");
            throw new System.NotImplementedException();
        }

        public virtual void VPUNet_IndicatorNotify_ConnectRoute(string actXKey, VPUConnectRoute route)
        {
            ICVApplication.AppLogger.Trace("");
            throw new System.NotImplementedException();
        }

        public virtual void VPUNet_IndicatorNotify_OccupiedState(string actXKey, VPUOccupiedState state)
        {
            ICVApplication.AppLogger.Trace("");
            throw new System.NotImplementedException();
        }

        public virtual void VPUNet_ConnectASync_Response(VpuType vpuType, string ipAddress, ResultCode resWaitNotify, VPUNetConnectRetCD retDetail)
        {
            ICVApplication.AppLogger.Trace("");
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// The Form_ handlers take only an int type, plus the dropped file names for DragDrop, and
        /// keep the same trace-then-throw default.
        /// </summary>
        public virtual void Form_Click(int type)
        {
            ICVApplication.AppLogger.Trace("");
            throw new System.NotImplementedException();
        }

        public virtual void Form_DoubleClick(int type)
        {
            ICVApplication.AppLogger.Trace("");
            throw new System.NotImplementedException();
        }

        public virtual void Form_DragDrop(int type, string[] files)
        {
            ICVApplication.AppLogger.Trace("");
            throw new System.NotImplementedException();
        }

        public virtual void Form_MouseUp(int type)
        {
            ICVApplication.AppLogger.Trace("");
            throw new System.NotImplementedException();
        }

        public virtual void Form_EscapeKeyPressed(int type)
        {
            ICVApplication.AppLogger.Trace("");
            throw new System.NotImplementedException();
        }

        public virtual void Form_AltF4KeyPressed(int type)
        {
            ICVApplication.AppLogger.Trace("");
            throw new System.NotImplementedException();
        }

        public virtual void FsWriteASyncResult(string actXKey, string path, int fd, int len, int dataLen, ResultCode result, string callKey)
        {
            ICVApplication.AppLogger.Trace("");
            throw new System.NotImplementedException();
        }

        public virtual void API_Timeout_Detected(string msg)
        {
            ICVApplication.AppLogger.Trace("");
            throw new System.NotImplementedException();
        }

        public virtual void ReCreateActiveX(string actXKey)
        {
            ICVApplication.AppLogger.Trace("");
            throw new System.NotImplementedException();
        }

        public virtual void WindowLock(string actXKey)
        {
            ICVApplication.AppLogger.Trace("");
            throw new System.NotImplementedException();
        }

        public virtual void WindowUnlock(string actXKey)
        {
            ICVApplication.AppLogger.Trace("");
            throw new System.NotImplementedException();
        }

        public virtual void ActX_OnTimeChangedMP4(string actXKey, int object_num, string timestamp, uint gpi, uint flags)
        {
            ICVApplication.AppLogger.Trace("");
            throw new System.NotImplementedException();
        }

        public virtual void BWCNet_ScanBroadCastAsyncResponse(BWCScanInfo result)
        {
            ICVApplication.AppLogger.Trace("");
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Same default as the handlers above; NotImplementedException here is the same System
        /// type, reached through the using directive.
        /// </summary>
        public virtual void Request_VSDoFormatASyncResult(ResultCode result)
        {
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        public virtual void Send_PartialPosition(int movement)
        {
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }
    }

    #endregion

}
