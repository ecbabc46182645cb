/*
 * Recognises AV content files by name and path, and maps between AV, meta and bookmark file names.
 * The name checks share checkExtension, which splits the last path segment into a lowercased stem
 * and extension. AV names use av, av# or av$ and the others use xml, all with a six-character
 * numeric stem and a short suffix. The path check also needs a yyyyMMdd parent folder and an
 * HHmmss start to the name. Most methods catch exceptions and return false, empty or a fallback,
 * but IsLocal throws for unsupported kinds.
 */
using Lorvolin.PRIVATRA.ICV.BES.Base;
using System;
using System.Linq;
using System.IO;


namespace Lorvolin.PRIVATRA.ICV.BES.Utility
{
    public class BesFileChecker
    {
#region AV関連ファイルチェック
        public static bool CheckAVFilePath(string file, bool isUrl)
        {
            // URL paths split on '/' and local paths on the platform separator, so the same checks
            // serve both.
            char sep = isUrl ? '/' : Path.DirectorySeparatorChar;

            if (false == CheckAVFileName(file, sep)) return false;

            if (false == CheckDateTimeFilePath(file, sep)) return false;

            return true;
        }

        /// <summary>
        /// Succeeds only when the parent folder name is exactly eight characters forming a valid
        /// yyyyMMdd date and the file name starts with a valid HHmmss time; e.g.
        /// .../20240115/123045.av passes, while .../20240230/123045.av fails because DateTime
        /// rejects 30 February.
        /// </summary>
        public static bool CheckDateTimeFilePath(string file, char sep)
        {
            if (string.IsNullOrEmpty(file)) return false;

            try
            {
                int pos1 = file.LastIndexOf(sep);
                if (-1 == pos1) return false;

                // When the only separator is the first character, pos1 - 1 is -1 and LastIndexOf
                // throws, which the catch turns into false.
                int pos2 = file.LastIndexOf(sep, pos1 - 1);
                if (-1 == pos2) return false;

                string datestr = file.Substring(pos2 + 1, (pos1 - pos2 - 1)).ToLower();
                // A file name shorter than six characters makes Substring throw, which is also
                // reported as false.
                string timestr = file.Substring(pos1 + 1, 6).ToLower();

                if (8 != datestr.Length) return false;

                Int32 year = Int32.Parse(datestr.Substring(0, 4));
                Int32 month = Int32.Parse(datestr.Substring(4, 2));
                Int32 day = Int32.Parse(datestr.Substring(6, 2));

                Int32 hour = Int32.Parse(timestr.Substring(0, 2));
                Int32 minute = Int32.Parse(timestr.Substring(2, 2));
                Int32 second = Int32.Parse(timestr.Substring(4, 2));

                // The constructor acts as the range check: month 13, hour 24 and similar values
                // throw and return false.
                DateTime dt = new DateTime(year, month, day, hour, minute, second);

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Accepts a stem of six characters that parse as an unsigned integer, optionally followed
        /// by 'l', by '_' and one digit, or by 'l' and one digit; e.g. 123456, 123456L and 123456_2
        /// pass, while 123456_ and 1234567 fail.
        /// </summary>
        public static bool CheckAVFileName(string file, char sep)
        {
            try
            {
                string filename;
                if (!checkExtension(file, sep,
                                    new string[] { "av", 
                                                   "av#", 
                                                   "av$" }, out filename))
                    return false;

                uint res;
                if ((6 == filename.Length)
                    ||
                    ((7 == filename.Length) && ('l' == filename[6]))
                    ||
                    ((8 == filename.Length) && (('_' == filename[6]) || ('l' == filename[6])) &&
                            (('0' <= filename[7]) && (filename[7] <= '9')))
                    )
                {
                    if (uint.TryParse(filename.Substring(0, 6), out res)) return true;
                }

                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Builds "[date/stem,size]" from the parent folder, e.g. .../20240115/123456.av with size
        /// 1024 gives [20240115/123456,1024]. Only a .av extension qualifies, otherwise null; a
        /// missing or invalid date folder falls back to 00000000.
        /// </summary>
        public static string GetDummyFileKey(string file, long size, bool isUrl)
        {
            if (string.IsNullOrEmpty(file)) return null;
            if (!Path.GetExtension(file).ToLower().Equals(".av")) return null;

            char sep = isUrl ? '/' : Path.DirectorySeparatorChar;
            string keyFile = null;

            try
            {
                
                int pos1 = file.LastIndexOf(sep);
                int pos2 = file.LastIndexOf(sep, pos1 - 1);
                
                string datestr = file.Substring(pos2 + 1, (pos1 - pos2 - 1)).ToLower();
                

                
                if (8 != datestr.Length) throw new Exception("");
                
                DateTime dt = new DateTime(Int32.Parse(datestr.Substring(0, 4))
                    , Int32.Parse(datestr.Substring(4, 2))
                    , Int32.Parse(datestr.Substring(6, 2)));

                keyFile = String.Format("{0}/{1}", datestr, Path.GetFileNameWithoutExtension(file));
            }
            catch
            {
                keyFile = String.Format("00000000/{0}", Path.GetFileNameWithoutExtension(file));
            }

            return String.Format("[{0},{1}]", keyFile, size);

        }

        /// <summary>
        /// Maps a content file to its companion XML name in the same folder; the flag named xml is
        /// set when the extension's first letter is upper case, and it makes the marker letter and
        /// the new extension upper case too.
        /// </summary>
        public static string GetBookmarkFileName(ContentsFileKind srcKind, string srcFileName)
        {
            if (string.IsNullOrEmpty(srcFileName)) return string.Empty;

            try
            {
                string ext = Path.GetExtension(srcFileName);
                bool xml = string.IsNullOrEmpty(ext) ? false : ext.Length >= 2 && char.IsUpper(ext[1]);

                string fileName;
                if (ContentsFileKind.AvFile == srcKind || ContentsFileKind.MetaFile == srcKind)
                {
                    string name = Path.GetFileNameWithoutExtension(srcFileName);
                    // A stem with 'l' at position 6 gets marker m, and any other stem gets b; e.g.
                    // 123456l1.av gives 123456m1.xml, 123456_2.AV gives 123456B2.XML and 123456.av
                    // gives 123456b.xml.
                    string ext2 = (6 < name.Length && 'l' == name.ToLower()[6]) ? "m" : "b";

                    fileName = name.Substring(0, 6) + (xml ? ext2.ToUpper() : ext2) +
                        ((7 < name.Length) ? name.Substring(7, (name.Length - 7)) : "") +
                        (xml ? ".XML" : ".xml");
                }
                else if (ContentsFileKind.WCAMFile == srcKind)
                {
                    // Keeps the first 14 characters of the stem; a shorter stem throws and the
                    // method returns an empty string. This suffix is always lower case.
                    fileName = Path.GetFileNameWithoutExtension(srcFileName).Substring(0, 14) + "_m.xml";
                }
                else
                {
                    fileName = Path.GetFileNameWithoutExtension(srcFileName) + (xml ? "M.XML" : "m.xml");
                }
                // Path.Combine throws on a null directory, as for a root path, which also ends in
                // an empty result.
                return Path.Combine(Path.GetDirectoryName(srcFileName), fileName);
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// AV and meta files defer to BesUtil.IsLocalTimeMeta, ElseFile is always local, and any
        /// other kind, such as WCAMFile, throws.
        /// </summary>
        public static bool IsLocal(ContentsFileKind kind, string fileName)
        {
            if (ContentsFileKind.AvFile == kind || ContentsFileKind.MetaFile == kind)
            {
                return BesUtil.IsLocalTimeMeta(fileName);
            }
            else if (ContentsFileKind.ElseFile == kind)
            {
                return true;
            }
            else
            {
                throw new Exception("Invalid contents kind.[" + kind.ToString() + "]");
            }
        }
#endregion

#region AVコンテンツファイルチェック
        public static bool IsAVContentsFileName(string file, char sep)
        {
            if (false == CheckAVFileName(file, sep) &&
                false == CheckAVMetaFileName(file, sep) &&
                false == CheckAVBookFileName(file, sep))
                return false;
            return true;
        }

        /// <summary>
        /// Reverses the mapping back to the AV file: an AV name is returned unchanged, a meta name
        /// swaps its extension, and a bookmark name rewrites its marker; the result is empty when
        /// nothing matches. Meta and bookmark accept different letters at position 6, so their
        /// order does not matter.
        /// </summary>
        public static string GetAVFileName(string file, char sep)
        {
            if (CheckAVFileName(file, sep))
            {
                return file;
            }

            if (CheckAVMetaFileName(file, sep))
            {
                return Path.Combine(Path.GetDirectoryName(file),
                    Path.GetFileNameWithoutExtension(file) +
                    ((Path.GetExtension(file).StartsWith(".X")) ?
                        ".AV" : ".av"));
            }

            if (CheckAVBookFileName(file, sep))
            {
                bool IsXml = Path.GetExtension(file).StartsWith(".X");
                string filename = Path.GetFileNameWithoutExtension(file);
                string newFileName;
                // Marker b goes back to '_' plus the digit and marker m goes back to 'l'; e.g.
                // 123456b2.xml gives 123456_2.av and 123456M1.XML gives 123456L1.AV.
                if ('b' == filename.ToLower()[6])
                {
                    newFileName = filename.Substring(0, 6) + ((7 == filename.Length) ? "" : "_" + filename.Substring(7)) +
                        ((IsXml) ? ".AV" : ".av");
                }
                else
                {
                    newFileName = filename.Substring(0, 6) + ((IsXml) ? "L" : "l") +
                        ((7 == filename.Length) ? "" : filename.Substring(7)) +
                        ((IsXml) ? ".AV" : ".av");
                }

                return Path.Combine(Path.GetDirectoryName(file), newFileName);
            }

            return string.Empty;
        }

        public static bool CheckAVMetaFileName(string file, char sep)
        {
            try
            {
                string filename;
                if (!checkExtension(file, sep, new string[] { "xml" }, out filename))
                    return false;

                uint res;
                if ((6 == filename.Length)
                    ||
                    ((7 == filename.Length) && ('l' == filename[6]))
                    ||
                    ((8 == filename.Length) && (('_' == filename[6]) || ('l' == filename[6])) &&
                            (('0' <= filename[7]) && (filename[7] <= '9')))
                    )
                {
                    if (uint.TryParse(filename.Substring(0, 6), out res)) return true;
                }

                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Accepts xml names whose stem is six numeric characters followed by b or m and at most
        /// one digit, e.g. 123456b or 123456m3.
        /// </summary>
        public static bool CheckAVBookFileName(string file, char sep)
        {
            try
            {
                string filename;
                if (!checkExtension(file, sep, new string[] { "xml" }, out filename))
                    return false;

                uint res;
                if (
                        ((7 == filename.Length) && (('b' == filename[6]) || ('m' == filename[6])))
                        ||
                        ((8 == filename.Length) && (('b' == filename[6]) || ('m' == filename[6])) &&
                            (('0' <= filename[7]) && (filename[7] <= '9')))
                    )
                {
                    if (uint.TryParse(filename.Substring(0, 6), out res)) return true;
                }

                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Splits at the last separator and the last dot. A dot that appears only in a folder name
        /// gives Substring a negative length, so it throws, and each caller catches this as false.
        /// The out value stays empty unless both positions are found.
        /// </summary>
        private static bool checkExtension(string file, char sep, string[] extlist, out string filename)
        {
            filename = string.Empty;

            if (string.IsNullOrEmpty(file)) return false;

            int pos1 = file.LastIndexOf(sep);
            if (-1 == pos1) return false;

            int pos2 = file.LastIndexOf('.');
            if (-1 == pos2) return false;

            filename = file.Substring(pos1 + 1, (pos2 - pos1 - 1)).ToLower();
            string ext = file.Substring(pos2 + 1, (file.Length - pos2 - 1)).ToLower();

            if (!extlist.Contains(ext)) return false;

            return true;
        }
#endregion

    }
}
