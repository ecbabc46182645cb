/*
 * Builds StreamFiles groups out of a flat list of recorded file paths. Each group pairs a video or
 * snapshot with its meta and bookmark files, and helpers take path names apart and derive
 * companion file names from a video name. GetUrlListByStremFiles is the entry point. It lowercases
 * the list and then takes one of two routes. For the Ver25 layout it sorts paths by recording type
 * and groups them by bookmark, directory or event key. Otherwise it derives companion names from
 * each video name and keeps only those present in the list. PickUpStreamFiles and GetMetaFileList
 * feed it every file of one directory and pick one result out, while ConvertToStreamFiles builds a
 * group from a SettingInfo by parsing its bookmark or meta XML.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.BEC.Operator;
using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.EventPathLib;
using Lorvolin.PRIVATRA.ICV.FESDK;
using StreamFiles = Lorvolin.PRIVATRA.ICV.FESDK.StreamFiles;

namespace Lorvolin.PRIVATRA.ICV.SDK
{

    /// <summary>
    /// イベントパス取扱用クラス。(Extend)
    /// </summary>
    public class EventUtilityEx
    {
        /// <summary>
        /// ファイルがサーバー上のファイルかどうかを判定
        /// </summary>
        /// <param name="aFileName">対象のファイル名、フルパスで表す。</param>
        /// <returns>判断結果。サーバー上のファイルである、返却値が true。</returns>
        public static bool IsBEFilePath(string aFileName)
        {
            // The name is lowercased before comparing, so "HTTP:" and "Http:" count too. Any other
            // prefix gives false, "https:" included, and a null name throws from ToLower.
            return aFileName.ToLower().StartsWith("http:");
        }

        /// <summary>
        /// ファイルパスよりディレクトリパスを返却する。
        /// </summary>
        /// <param name="aFilePath">対象のファイルパス</param>
        /// <returns>指定したファイルパスの情報が格納されているディレクトリ名。</returns>
        public static string GetDirectoryNameFromFilePath(string aFilePath)
        {
            string dirPath = string.Empty;

            // Server paths keep "%5c" sequences where local paths have separators, so Path helpers
            // cannot split them and the split is done by hand.
            if (IsBEFilePath(aFilePath))
            {
                dirPath = aFilePath.Substring(0, aFilePath.LastIndexOf("%5c") + 3);
            }
            else
            {
                // Local paths follow the platform rules: a bare name such as "x.av" gives an empty
                // string and a root gives null.
                dirPath = Path.GetDirectoryName(aFilePath);
            }
            return dirPath;
        }

        /// <summary>
        /// ファイル名を返却する。
        /// </summary>
        /// <param name="aFilePath">対象のファイルパス</param>
        /// <returns>ファイル名</returns>
        public static string GetFileNameFromFilePath(string aFilePath)
        {
            string fileName = string.Empty;

            if(IsBEFilePath(aFilePath))
            {
                fileName = aFilePath.Substring(aFilePath.LastIndexOf("%5c") + 3);
            }
            else
            {
                fileName = Path.GetFileName(aFilePath);
            }

            return fileName;
        }

        /// <summary>
        /// 指定されたファイル名が時刻イベントの録画ファイル群に含まれる物かを判定する。
        /// （名称から判定する）
        /// </summary>
        /// <param name="aFileName"></param>
        /// <returns></returns>
        public static bool IsLocalTimeEventFileAVV(string aFileName)
        {
            if (string.IsNullOrEmpty(aFileName))
            {
                return false;
            }

            string lowerFileName = aFileName.ToLower();
            // The name is lowercased first, so ".AV" matches too. Restored or failed names ending
            // in ".av$" or ".av#" are rejected here.
            if(!(lowerFileName.EndsWith(".av") ))
            {
                return false;
            }

            // Matches a stem ending in 'l' plus one digit. For "000001l0.av" (length 11), index 6
            // is 'l' and index 7 is '0', so the result is true. A name ending in ".av" but shorter
            // than five characters makes the index negative and throws.
            if('l' == lowerFileName[lowerFileName.Length - 5]
                && '0' <= lowerFileName[lowerFileName.Length - 4]
                && lowerFileName[lowerFileName.Length - 4] <= '9')
            {
                return true;
            }
            else if (lowerFileName.EndsWith("l.av"))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 指定されたファイル名が時刻イベントの録画ファイル群に含まれる物かを判定する。
        /// （名称から判定する）
        /// </summary>
        /// <param name="aFileName"></param>
        /// <returns></returns>
        public static bool IsLocalTimeEventFile(string aFileName)
        {
            bool retVal = false;

            if (string.IsNullOrEmpty(aFileName))
            {
                return false;
            }

            string lowerFileName = aFileName.ToLower();

            // "local" anywhere in the full path counts, directory names included, with case
            // ignored.
            retVal = lowerFileName.Contains("local");

            return retVal;
        }

        /// <summary>
        /// 誘拐イベント拡張子判定
        /// </summary>
        /// <param name="aFileName"></param>
        /// <returns></returns>
        public static bool IsMatchFileExtention(string aFileName, string[] extentionList)
        {
            if (string.IsNullOrEmpty(aFileName))
            {
                return false;
            }
            if (extentionList == null || extentionList.Length == 0)
            {
                return false;
            }
            // Only the file name is lowercased, so entries of extentionList must be lowercase to
            // match. The first entry that ends the name gives true.
            string lowerFileName = aFileName.ToLower();
            foreach (string extention in extentionList)
            {
                if (lowerFileName.EndsWith(extention))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Mk2.0のイベント録画ファイルよりStreamFilesを取得する
        /// </summary>
        /// <param name="pickUpEventFile"></param>
        /// <returns></returns>
        public static StreamFiles PickUpStreamFiles(string pickUpEventFile)
        {
            //動画ファイルのディレクトリ配下のファイルを全て取得する
            FileInfo finfo = new FileInfo(pickUpEventFile);
            DirectoryInfo dinfo = finfo.Directory;
            FileInfo[] files = null;
            try
            {
                // Every file of the directory is listed, not only the event file, because grouping
                // needs the sibling meta and bookmark files. A listing failure is logged and ends
                // the call with null.
                files = dinfo.GetFiles();
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return null;
            }

            if (files.Length == 0)
            {
                return null;
            }

            //sdk側にセットするファイルリストを作る
            List<string> allFilesList = new List<string>();
            foreach (FileInfo tmpfinfo in files)
            {
                // The companion-name helpers split paths at the last '/', so backslashes from
                // local paths are turned into slashes before the list goes on.
                string filename = tmpfinfo.FullName.Replace(@"\", @"/");
                allFilesList.Add(filename);
            }

            //SDKに渡す
            bool isMk25 = EventUtility.IsMk25File(pickUpEventFile);
            // The folder layout chooses the grouping. Ver25 goes through the AVV grouping, since
            // the last argument is true. Any other layout goes through extension-based pairing
            // with restored and failed videos accepted.
            VpuType vt = (isMk25 == true) ? VpuType.Ver25 : VpuType.Ver30;
            // GetUrlListByStremFiles lowercases allFilesList in place, so every path inside the
            // returned groups is lowercase.
            List<StreamFiles> urllist = GetUrlListByStremFiles(allFilesList, true, true, vt, true);
            if (urllist == null || urllist.Count == 0)
            {
                return null;
            }

            //先ほど取得した動画ファイルのフルパスから
            //動画ファイルに関する情報（ビットレート等）を取得する
            foreach (StreamFiles sf in urllist)
            {
                //Mk2.5の誘拐イベントは型が違うのでそのエラー回避
                if (isMk25 == true)
                {
                    // Ver25 groups hold several streams in StreamList, so the picked file is
                    // searched among all of them. Other groups carry a single StreamFile.
                    foreach (string tmpfname in sf.StreamList)
                    {
                        FileInfo tmpfinfo = new FileInfo(tmpfname);
                        // Only file names are compared, ignoring case, because the grouped paths
                        // were lowercased and had their separators changed while finfo keeps the
                        // caller's form.
                        if (finfo.Name.ToLower().Equals(tmpfinfo.Name.ToLower()))
                        {
                            return sf;
                        }
                    }
                }
                else
                {
                    FileInfo tmpfinfo = new FileInfo(sf.StreamFile);
                    if (finfo.Name.ToLower().Equals(tmpfinfo.Name.ToLower()))
                    {
                        return sf;
                    }
                }
            }

            // Null also when the picked file fell into no group: a Ver30 file whose extension is
            // none of .av, .av$ or .av#, or a Ver25 file not tied to any bookmark.
            return null;
        }

        /// <summary>
        /// 取得した設定ファイルよりSDKに渡すデータを作成して返す
        /// Sdカードイベント取得用
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public static StreamFiles ConvertToStreamFiles(SettingInfo info)
        { 
            //SDKへ渡す形へ変更する
            StreamFiles streamFiles = null;
            // Only the first entry of info.Files is read; an empty Files list throws here.
            string tmpStreamFile = info.Files[0].StreamFile;

            //リストア済みファイルが渡されているか
            if (tmpStreamFile.ToLower().EndsWith(".av"))
            {
                //すでにリストア済みAV 
                string tmpBookMarkFile = info.Files[0].BookMarkFile;
                string tmpMetaFile = info.Files[0].MetaFile;
                // A StreamFile ending in ".av" is taken as one already restored video and wrapped
                // as it is, together with its meta and bookmark names.
                streamFiles = new StreamFiles(info.Files[0].StreamFile, tmpMetaFile, tmpBookMarkFile);
            }
            else
            {
                // Set only when the bookmark names no media and the meta file then supplies a
                // non-empty file list.
                bool isMetaOnly = false;

                //未リストアデータ 
                string bookmark = info.Files[0].BookMarkFile;
                List<string> metaList = new List<string>();
                List<string> streamFileList = new List<string>();

                //ブックマークファイルより取得
                List<FileRecInfo> infoList;
                // The bookmark's entries are counted first. If none is video, audio, camera audio,
                // BWC2 video or BWC2 snapshot, the bookmark alone cannot form a group.
                ICV_XML_Parser.GetFileListFromBookmark(bookmark, out infoList);
                int tmpCnt = 0;
                foreach (FileRecInfo recInfo in infoList)
                {
                    if (recInfo.IsVideo ||
                        recInfo.IsAudio ||
                        recInfo.IsCamAudio ||
                        recInfo.IsBwc2Video ||
                        recInfo.IsBwc2Snapshot)
                    {
                        tmpCnt++;
                    }
                }

                //取得できないときはメタから再取得
                if (tmpCnt == 0)
                {
                    infoList = new List<FileRecInfo>();
                    // infoList is replaced by the entries read from the meta file, and only these
                    // are sorted below.
                    ICV_XML_Parser.GetFileListFromMeta(info.Files[0].MetaFile, out infoList);

                    // In this fallback the meta file itself heads the meta list, ahead of any meta
                    // entries that it names.
                    metaList.Add(info.Files[0].MetaFile);
                    if (infoList.Count > 0)
                    {
                        isMetaOnly = true;
                    }
                }

                //リストの振り分け
                foreach (FileRecInfo recInfo in infoList)
                {
                    if (recInfo.IsMeta)
                    {
                        // Meta entries are resolved against the bookmark's directory, not against
                        // StreamFile.
                        metaList.Add(Path.Combine(Path.GetDirectoryName(bookmark), recInfo.FileName));
                    }
                    else if (recInfo.IsVideo ||
                        recInfo.IsAudio ||
                        recInfo.IsCamAudio ||
                        recInfo.IsBwc2Video ||
                        recInfo.IsBwc2Snapshot)
                    {
                        // Media names are appended straight onto StreamFile, so in the unrestored
                        // case StreamFile acts as a path prefix. "d/" plus "x" gives "d/x", while
                        // a prefix without a trailing separator would run into the name.
                        streamFileList.Add(tmpStreamFile + recInfo.FileName);
                    }
                }

                // Entries that are neither meta nor media are dropped and take no part in the
                // group.
                streamFiles = new StreamFiles(streamFileList, metaList, bookmark, false, true, true, isMetaOnly);
            }

            return streamFiles;
        }

        /// <summary>
        /// ブックマークファイルパスからメタリストファイルを取得する
        /// </summary>
        /// <param name="bookmark"></param>
        /// <returns></returns>
        public static List<string> GetMetaFileList(string bookmark)
        {
            FileInfo finfo = new FileInfo(bookmark);
            DirectoryInfo dinfo = finfo.Directory;
            FileInfo[] files = null;
            try
            {
                // Same directory listing as PickUpStreamFiles: all sibling files are needed to
                // rebuild the groups, and a failure is logged and gives null.
                files = dinfo.GetFiles();
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex);
                return null;
            }

            if (files.Length == 0)
            {
                return null;
            }

            //sdk側にセットするファイルリストを作る
            List<string> allFilesList = new List<string>();
            foreach (FileInfo tmpfinfo in files)
            {
                string filename = tmpfinfo.FullName.Replace(@"\", @"/");
                allFilesList.Add(filename);
            }

            //SDKに渡す
            VpuType vt = (EventUtility.IsMk25File(bookmark) == true) ? VpuType.Ver25 : VpuType.Ver30;
            // The grouping is the same as in PickUpStreamFiles, including the in-place lowercasing
            // of allFilesList.
            List<StreamFiles> urllist = GetUrlListByStremFiles(allFilesList, true, true, vt, true);
            if (urllist == null || urllist.Count == 0)
            {
                return null;
            }

            // Only the first group's meta list is returned. When the folder holds several events,
            // the bookmark passed in does not choose which group that is.
            return urllist[0].MetaList;
        }

        /// <summary>
        /// 映像ファイルの拡張子をMETAファイルの拡張子に変更する
        /// </summary>
        /// <param name="avFile"></param>
        /// <returns></returns>
        public static string ReplaceVideoToMetaFileExtention(string avFile)
        {
            try
            {
                // The whole path is lowercased, directory included, so the result matches the
                // lowercased keys that GetUrlListByStremFiles looks names up in.
                avFile = avFile.ToLower();
                string metaFile = "";

                string ext = Path.GetExtension(avFile);
                string newExt = ".xml";
                // Only a failed-restore video (".av#") gets a ".xm#" meta name. Both ".av" and
                // ".av$" map to ".xml".
                if (ext == ".av#")
                {
                    newExt = ".xm#";
                }


                // The path must use '/' separators. With none, an empty string comes back, which
                // the lookup table in GetUrlListByStremFiles does not hold.
                int pos = avFile.LastIndexOf('/');
                if (pos < 0)
                {
                    return "";
                }
                string baseDir = avFile.Substring(0, pos); // 000000_0000/000001
                // A fixed six-character stem follows the last slash, and positions 7 and 8 after
                // the slash hold the suffix. A file name under eight characters throws on the
                // index, which is logged and returns null.
                string baseName = avFile.Substring(pos + 1, 6); // 000001
                string videoNo = "";
                if ('0' <= avFile[pos + 8] && avFile[pos + 8] <= '9')
                {
                    videoNo = new string(avFile[pos + 8], 1);
                }

                // Traces: "d/000001l0.av" gives "d/000001l0.xml". "d/000001.av" has '.' at pos+7
                // and 'a' at pos+8, so videoNo stays empty and the result is "d/000001.xml".
                // "d/000001_1.av" falls to the last branch and gives "d/000001_1.xml".
                if (avFile[pos + 7] == 'l')
                {
                    //              <dirname>/000001l0.av
                    metaFile = baseDir + "/" + baseName + "l" + videoNo + newExt;
                }
                else if (videoNo == "")
                {
                    //              <dirname>/000001.av
                    metaFile = baseDir + "/" + baseName + newExt;
                }
                else
                {
                    //              <dirname>/000001_1.av
                    metaFile = baseDir + "/" + baseName + "_" + videoNo + newExt;
                }
                return metaFile;
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex.Message);
            }

            return null;
        }

        /// <summary>
        /// 映像ファイルの拡張子をブックマークファイルの拡張子に変更する
        /// </summary>
        /// <param name="avFile"></param>
        /// <returns></returns>
        public static string ReplaceVideoToBookmarkFileExtention(string avFile)
        {
            try
            {
                avFile = avFile.ToLower();
                string bookmarkFile = "";
                // Like the meta variant, this needs '/' separators and a file name of at least
                // eight characters; otherwise it returns an empty string or null.
                int pos = avFile.LastIndexOf('/');
                if (pos < 0)
                {
                    return "";
                }
                string baseDir = avFile.Substring(0, pos); // 000000_0000/000001
                string baseName = avFile.Substring(pos + 1, 6); // 000001
                string videoNo = "";
                if ('0' <= avFile[pos + 8] && avFile[pos + 8] <= '9')
                {
                    videoNo = new string(avFile[pos + 8], 1);
                }

                // Traces: "d/000001l0.av" gives "d/000001m0.xml". "d/000001.av" gives
                // "d/000001b.xml". "d/000001_1.av" gives "d/000001b1.xml", so the underscore is
                // dropped. The extension is ".xml" even for ".av#" input.
                if (avFile[pos + 7] == 'l')
                {
                    //                  <dirname>/000001l0.av
                    bookmarkFile = baseDir + "/" + baseName + "m" + videoNo + ".xml";
                }
                else
                {
                    //                  <dirname>/000001.av
                    bookmarkFile = baseDir + "/" + baseName + "b" + videoNo + ".xml";
                }
                return bookmarkFile;
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex.Message);
            }

            return null;
        }

        /// <summary>
        /// 映像ファイルの拡張子を復元方式拡張子に変更する
        /// </summary>
        /// <param name="videoFileName"></param>
        /// <param name="extention"></param>
        /// <returns></returns>
        public static string ReplaceVideoToRestorationExtention(string videoFileName, string extention)
        {
            string decideOwnChangedExtentionFileName = null;
            // The length is taken from the input as given and drives all the index arithmetic
            // below.
            int videoFileNameLength = videoFileName.Length;
            char lastVideoFileNameChar = 'a';
            bool isVideoFileNameExtentionIsUpperCase = false;

            try
            {
                // Case is judged by whether a lowercase ".av" appears anywhere in the path. If
                // none does, the extension counts as uppercase, and the replacement suffix and
                // extension are uppercased to match.
                isVideoFileNameExtentionIsUpperCase = -1 != videoFileName.LastIndexOf(".av") ? false : true;
                // Only the file-name part is lowercased, so the lowercase checks below work.
                // Replace swaps every occurrence of that name in the path.
                videoFileName = videoFileName.Replace(Path.GetFileName(videoFileName), Path.GetFileName(videoFileName).ToLower());

                // A plain video has no restored or failed companions, so no name is derived.
                if (videoFileName.EndsWith(".av"))
                {
                    return null;
                }
                // Reads the character just before the extension dot. For "000001_1.av$" the
                // extension ".av$" has length 4, so index length-5 gives '1'. A path too short for
                // this throws, which is logged and returns null.
                lastVideoFileNameChar = char.Parse(videoFileName.Substring(videoFileNameLength - (Path.GetExtension(videoFileName).Length + 1), 1));
                if (videoFileName.Contains(isVideoFileNameExtentionIsUpperCase ? "local".ToUpper() : "local")) 
                {
                    // Trace: "x/local/000001l0.av$" with ".$$1" has 'l' at length-6 and '0' last,
                    // so the last six characters "l0.av$" become "l0.$$1".
                    if ((videoFileName.Substring(videoFileNameLength- (Path.GetExtension(videoFileName).Length + 2), 1) == "l" && '0' <= lastVideoFileNameChar && lastVideoFileNameChar <= '9')) 
                    {
                        decideOwnChangedExtentionFileName = videoFileName.Replace(videoFileName.Substring(videoFileNameLength - (Path.GetExtension(videoFileName).Length + 2), (Path.GetExtension(videoFileName).Length + 2)), isVideoFileNameExtentionIsUpperCase ? "l".ToUpper() + lastVideoFileNameChar.ToString() + extention.ToUpper() : "l" + lastVideoFileNameChar.ToString() + extention.ToLower());
                    }
                    else if (videoFileName.EndsWith(".av#"))
                    {
                        // Without a digit, "l.av#" is replaced by "l" plus the extension, so
                        // "local/000001l.av#" with ".##2" gives "local/000001l.##2". A "local"
                        // path matching none of these forms leaves the result null.
                        decideOwnChangedExtentionFileName = videoFileName.Replace("l.av#", isVideoFileNameExtentionIsUpperCase ? "l".ToUpper() + extention.ToUpper() : "l" + extention.ToLower());
                    }
                    else if (videoFileName.EndsWith(".av$"))
                    {
                        decideOwnChangedExtentionFileName = videoFileName.Replace("l.av$", isVideoFileNameExtentionIsUpperCase ? "l".ToUpper() + extention.ToUpper() : "l" + extention.ToLower());
                    }
                }
                else if (videoFileName.Substring(videoFileNameLength - (Path.GetExtension(videoFileName).Length + 2), 1) == "_" && '0' <= lastVideoFileNameChar && lastVideoFileNameChar <= '9')
                {
                    // Trace: "d/000001_1.av#" with ".##1" has '_' at length-6 and '1' before the
                    // dot, so "_1.av#" becomes "_1.##1".
                    decideOwnChangedExtentionFileName = videoFileName.Replace(videoFileName.Substring(videoFileNameLength - (Path.GetExtension(videoFileName).Length + 2), (Path.GetExtension(videoFileName).Length + 2)), "_" + lastVideoFileNameChar.ToString() + (isVideoFileNameExtentionIsUpperCase ? extention.ToUpper() : extention.ToLower()));
                }
                else if (videoFileName.EndsWith(".av#"))
                {
                    // Plain failed name: "d/000001.av#" with ".##1" gives "d/000001.##1".
                    decideOwnChangedExtentionFileName = videoFileName.Replace(".av#", isVideoFileNameExtentionIsUpperCase ? extention.ToUpper() : extention.ToLower());
                }
                else if (videoFileName.EndsWith(".av$"))
                {
                    // Plain restored name: "d/000001.av$" with ".$$2" gives "d/000001.$$2". In
                    // "D/000001.AV$" no ".av" is found, so the extension is uppercased, and ".$$2"
                    // has no letters and stays as it is.
                    decideOwnChangedExtentionFileName = videoFileName.Replace(".av$", isVideoFileNameExtentionIsUpperCase ? extention.ToUpper() : extention.ToLower());                
                }
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex.Message);
                return null;
            }
            // Null whenever none of the recognised forms matched.
            return decideOwnChangedExtentionFileName;
        }

        /// <summary>
        /// Ver25 grouping for non-AVV callers. Each path is sorted by GetFolderRecType, so a path
        /// of any other type is left out. RISE_THE_SEAT and BWC_CONNECT share one list.
        /// </summary>
        public static List<StreamFiles> getUrlList25(List<string> urls)
        {
            List<StreamFiles> urlList = new List<StreamFiles>();

            //イベント
            List<string> eventList = urls.FindAll(item => RecType.TRIGGER == EventUtility.GetFolderRecType(item));
            //再生失敗(連続・アクション)
            List<string> resetFaileCrankList = urls.FindAll(item => RecType.CRANK == EventUtility.GetFolderRecType(item));
            //再生失敗(無操作)
            List<string> resetFaileNoOperationList = urls.FindAll(item => RecType.NO_OPERATION == EventUtility.GetFolderRecType(item));
            //再生失敗(立寄り検知)
            List<string> resetFaileDriveThroughList = urls.FindAll(item => RecType.DRIVE_THROUGH_DETECT == EventUtility.GetFolderRecType(item));
            //再生失敗(離席検知・BWC2)
            List<string> resetFaileRiseTheSeatList = urls.FindAll(item => RecType.RISE_THE_SEAT == EventUtility.GetFolderRecType(item) || RecType.BWC_CONNECT == EventUtility.GetFolderRecType(item));

            // The result is ordered as trigger groups, then CRANK groups, then merged groups from
            // the three remaining lists.
            urlList.AddRange(getEventUrlList25(eventList));
            urlList.AddRange(getRestFailUrlList25(resetFaileCrankList));
            urlList.AddRange(getDividedUrlList(resetFaileNoOperationList, resetFaileDriveThroughList, resetFaileRiseTheSeatList));
            
            return urlList;
        }

        /// <summary>
        /// Mk25のイベントファイルリストの組み合わせ
        /// </summary>
        /// <param name="recordedList"></param>
        /// <returns></returns>
        private static List<StreamFiles> getEventUrlList25(List<string> recordedList)
        {
            // The non-AVV form requires a meta file for every group and never builds snapshot-only
            // groups.
            return getEventUrlList25(recordedList, false);
        }

        /// <summary>
        /// Mk25のイベントファイルリストの組み合わせ
        /// </summary>
        /// <param name="recordedList"></param>
        /// <param name="isAVV"></param>
        /// <returns></returns>
        private static List<StreamFiles> getEventUrlList25(List<string> recordedList, bool isAVV)
        {
            List<StreamFiles> eList = new List<StreamFiles>();

            bool isMetaOnly = false;

            //bookmarkの取得
            List<string> bookmarks = recordedList.FindAll(item => Mk25FileType.BookmarkFile == EventUtility.GetFileTypeMk25BWC(item));

            //AVVには何もない物があるのでメタがあればブックマーク有で作成する
            if (isAVV == true && bookmarks.Count == 0)
            {
                // Only the AVV path runs this fallback, and only when no bookmark exists at all.
                List<string> metaList = recordedList.FindAll(item => Mk25FileType.MetaFile == EventUtility.GetFileTypeMk25BWC(item));
                if (metaList.Count > 0)
                {
                    // The last 11 characters of the first meta name are replaced by "00_000b.xml",
                    // which is also 11 characters long. A meta name shorter than 11 characters
                    // throws, and nothing here catches it.
                    string dmyBookmark = metaList[0].Substring(0, metaList[0].Length - 11) + "00_000b.xml";
                    bookmarks.Add(dmyBookmark);
                    isMetaOnly = true;
                }
            }

            // Each bookmark yields at most one group. Files not matched to any bookmark appear in
            // no group.
            foreach (string bookmark in bookmarks)
            {
                //bookmarkと同名のAV3取得
                List<string> av3s = getSameEventFileList(Mk25FileType.Av3File, bookmark, recordedList);
                //bookmarkと同名のメタ取得
                List<string> metas = getSameEventFileList(Mk25FileType.MetaFile, bookmark, recordedList);
                StreamFiles sf = null;

                if (isAVV == true)
                {
                    //bookmarkと同名のJpg取得
                    List<string> jpegs = getSameEventFileList(Mk25FileType.JpegFile, bookmark, recordedList);
                    // AVV rules: an event with both AV3 and JPEG files is skipped. AV3 files alone
                    // need a meta. JPEG files alone must have no meta and form a snapshot group
                    // with a null meta list.
                    if (av3s.Count > 0 && jpegs.Count > 0)
                    {
                        continue;
                    }
                    else if (av3s.Count > 0)
                    {
                        if (metas.Count == 0)
                        {
                            continue;
                        }
                        sf = new StreamFiles(av3s, metas, bookmark, false, true, isAVV, isMetaOnly);
                    }
                    else if (jpegs.Count > 0)
                    {
                        //メタファイルがある場合はSnapshotリストにしない
                        if (metas.Count != 0)
                        {
                            continue;
                        }
                        sf = new StreamFiles(jpegs, null, bookmark, false, true, isAVV, isMetaOnly);
                    }
                }
                else
                {
                    // In the non-AVV form a meta is required, but the AV3 list may be empty.
                    if (metas.Count == 0)
                    {
                        continue;
                    }

                    sf = new StreamFiles(av3s, metas, bookmark, false, true, isAVV, isMetaOnly);
                }

                // sf stays null when an AVV event has neither AV3 nor JPEG files, so no group is
                // added.
                if (sf != null)
                {
                    eList.Add(sf);
                }
            }

            return eList;
        }

        /// <summary>
        /// Mk25の再生失敗ファイルリストの組み合わせ
        /// </summary>
        /// <param name="restFailList"></param>
        /// <returns></returns>
        private static List<StreamFiles> getRestFailUrlList25(List<string> restFailList)
        {
            List<StreamFiles> eList = new List<StreamFiles>();
            List<string> baseDirList = new List<string>();

            // Groups CRANK paths by directory: every file in a directory forms one group whatever
            // its name.
            foreach (string restFail in restFailList)
            {
                try
                {
                    string baseDir = Path.GetDirectoryName(restFail);
                    // baseDirList ensures each directory is grouped only once, at its first path.
                    if (string.IsNullOrEmpty(baseDir) == false && baseDirList.Contains(baseDir) == false)
                    {
                        List<string> sibling = restFailList.FindAll(item => baseDir.Equals(Path.GetDirectoryName(item), StringComparison.OrdinalIgnoreCase));
                        // The first path ending in "b.xml" or "b.xm#", ignoring case, is the
                        // bookmark. If there is none, bookmark is null, no path is excluded as the
                        // bookmark and the group carries a null bookmark.
                        string bookmark      = sibling.Find ( item => item.EndsWith ( "b.xml" , StringComparison.OrdinalIgnoreCase ) || item.EndsWith ( "b.xm#" , StringComparison.OrdinalIgnoreCase ) );
                        List<string> metaList = sibling.FindAll(item => item.EndsWith("m.xml", StringComparison.OrdinalIgnoreCase) || item.EndsWith("m.xm#", StringComparison.OrdinalIgnoreCase));
                        // Streams are every other path in the directory that is neither a meta nor
                        // the bookmark.
                        List<string> streamFileList = sibling.FindAll(item => metaList.Contains(item) == false && bookmark != item);
                        eList.Add(new StreamFiles(streamFileList, metaList, bookmark, true, true));
                        baseDirList.Add(baseDir);
                    }
                }
                catch (Exception ex)
                {
                    // A failure is logged and the loop goes on with the next path, so one bad
                    // entry does not drop the other directories.
                    ICVApplication.AppLogger.Error(ex);
                }
            }

            return eList;
        }

        /// <summary>
        /// 再生失敗(無操作)(立寄り検知)(離席検知)の組み合わせ
        /// </summary>
        /// <param name="divEventList"></param>
        /// <param name="divRestFailList"></param>
        /// <param name="recordingList"></param>
        /// <returns></returns>
        private static List<StreamFiles> getDividedUrlList(List<string> divEventList, List<string> divRestFailList, List<string> recordingList)
        {
            //録画リストにあるものがあれば消す
            divEventList.RemoveAll(item => recordingList.Exists(data => EventPathUtility.IsSameEventIdExceptRecType(item, data)));
            // Both removals change the caller's lists in place. A path is dropped when any path of
            // recordingList has the same event apart from its recording type. recordingList is
            // used only as this filter and is not grouped.
            divRestFailList.RemoveAll(item => recordingList.Exists(data => EventPathUtility.IsSameEventIdExceptRecType(item, data)));

            //AV3は重複があるので分けて処理
            List<StreamFiles> divList = new List<StreamFiles>();
            // The first list gets event-style grouping, which requires a meta. The second gets
            // per-directory grouping.
            divList.AddRange(getEventUrlList25(divEventList));
            divList.AddRange(getRestFailUrlList25(divRestFailList));
            // Groups with an empty BaseDir are dropped before merging, since merging is keyed on
            // BaseDir.
            divList.RemoveAll(item => string.IsNullOrEmpty(item.BaseDir));

            //重複ありのリストを重複なしに変換する
            return combineDividedList(divList);
        }

        /// <summary>
        /// 重複ありのリストを重複なしに変換する
        /// </summary>
        /// <param name="dividedList"></param>
        /// <returns></returns>
        private static List<StreamFiles> combineDividedList(List<StreamFiles> dividedList)
        {
            List<StreamFiles> eList = new List<StreamFiles>();
            // Holds the BaseDir of every group already emitted or merged into another. Later
            // groups with such a BaseDir are skipped.
            List<string> doneDirList = new List<string>();

            try
            {
                foreach (StreamFiles divided in dividedList)
                {
                    if (doneDirList.Contains(divided.BaseDir) == false)
                    {
                        // Scans the whole list from the start for the first group that
                        // IsCombinable accepts and that has not been used yet, and merges it into
                        // the current group with Add.
                        StreamFiles find = dividedList.Find(item => divided.IsCombinable(item) && doneDirList.Contains(item.BaseDir) == false);
                        if (find != null)
                        {
                            try
                            {
                                divided.Add(find);
                                doneDirList.Add(find.BaseDir);
                            }
                            catch (Exception ex)
                            {
                                ICVApplication.AppLogger.Error(ex);
                            }
                        }
                        // The current group is added even if the merge threw. Both BaseDirs are
                        // then marked, so when several groups share a BaseDir only the first is
                        // kept.
                        eList.Add(divided);
                        doneDirList.Add(divided.BaseDir);
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure in the outer loop is logged, and the groups built so far are returned.
                ICVApplication.AppLogger.Error(ex);
            }

            return eList;
        }

        /// <summary>
        /// bookmarkと同じイベントのファイルを取得する
        /// </summary>
        /// <param name="type"></param>
        /// <param name="baseFile"></param>
        /// <param name="baseList"></param>
        /// <returns></returns>
        internal static List<string> getSameEventFileList ( Mk25FileType type , string baseFile , List<string> baseList )
        {
            try
            {
                string baseDir = Path.GetDirectoryName(baseFile);
                // The event key comes from GetSameEventCheckKey. Paths count as the same event
                // when their keys are equal, ignoring case.
                string eventId = EventUtility.GetSameEventCheckKey(baseFile);
                // Without a directory or key, nothing can match, so an empty list comes back.
                if (string.IsNullOrEmpty(baseDir) || string.IsNullOrEmpty(eventId))
                {
                    return new List<string>();
                }

                // While connected over LAN, AV3 and JPEG files are matched by key and type in any
                // directory. Meta and bookmark files still have to share the bookmark's directory.
                if ( FECtrlCommonData.bwcConnectInfo.IsConnectLAN )
                {
                    if (type == Mk25FileType.Av3File || type == Mk25FileType.JpegFile)
                    {
                        return baseList.FindAll(item => eventId.Equals(EventUtility.GetSameEventCheckKey(item), StringComparison.OrdinalIgnoreCase) && type.Equals(EventUtility.GetFileTypeMk25BWC(item)));
                    }
                }

                // Otherwise a file must share the base file's directory (ignoring case), its event
                // key and the requested type.
                return baseList.FindAll(item => baseDir.Equals(Path.GetDirectoryName(item), StringComparison.OrdinalIgnoreCase) && eventId.Equals(EventUtility.GetSameEventCheckKey(item), StringComparison.OrdinalIgnoreCase) && type.Equals(EventUtility.GetFileTypeMk25BWC(item)));
            }
            catch (Exception ex)
            {
                // Errors are logged and give an empty list, so callers treat them as finding no
                // files.
                ICVApplication.AppLogger.Error(ex);
                return new List<string>();
            }
        }

        #region getUrlList

        /// <summary>
        /// ファイルのリストよりデータを組み合わせたデータを作成し返す
        /// </summary>
        /// <param name="urls"></param>
        /// <param name="restoration"></param>
        /// <param name="restorationfailure"></param>
        /// <param name="vpuVersion"></param>
        /// <param name="isCallFromAVV"></param>
        /// <returns></returns>
        public static List<StreamFiles> GetUrlListByStremFiles(List<string> urls, bool restoration, bool restorationfailure, VpuType vpuVersion, bool isCallFromAVV)
        {
            // The SortedList serves only as a set for existence checks on derived names; its
            // values are never read.
            SortedList<string, int> tables = new SortedList<string, int>();

            // Lowercases the caller's list in place, so names derived later, which are also
            // lowercase, match the keys. A path listed twice, including two that differ only by
            // case, makes SortedList.Add throw ArgumentException, which is not caught here.
            for (int i = 0; i < urls.Count; i++)
            {
                //リストは小文字変換しているみたい。
                urls[i] = urls[i].ToLower();
                //Dictionaryのキーは「ファイル名＋絶対パス」とする。
                tables.Add(urls[i], 0);
            }

            List<StreamFiles> rtnVal = new List<StreamFiles>();

            // Ver25 groups through the recording-type helpers. AVV callers keep only trigger and
            // action paths, while others take the full split by folder type.
            if (VpuType.Ver25 == vpuVersion)
            {
                if (isCallFromAVV == true)
                {
                    rtnVal = getUrlList25forAVV(urls);
                }
                else
                {
                    rtnVal = getUrlList25(urls);
                }
            }
            else
            {
                // 拡張子が映像ファイル( .av )、リストア済み( .av$ )及びリストア失敗( .av# )の場合、
                // 関連ファイルが存在するかをチェックし、存在する場合は組み合わせたデータを作成する。 
                for (int i = 0; i < urls.Count; i++)
                {
                    string ext = Path.GetExtension(urls[i]);
                    // 0 skips the path, 1 means plain video, 2 restored and 3 failed. For example,
                    // "d/000001.av$" becomes 2 when restoration is true and 0 when it is false.
                    // Extensions are compared ignoring case.
                    int mode = 0;

                    if (string.Compare(ext, ".av", true) == 0)
                    {
                        mode = 1;
                    }
                    else if (restoration && string.Compare(ext, ".av$", true) == 0)
                    {
                        mode = 2;
                    }
                    else if (restorationfailure && string.Compare(ext, ".av#", true) == 0)
                    {
                        mode = 3;
                    }
                    // Non-video paths such as the XML files are never grouped themselves; they
                    // serve only as lookup targets.
                    if (mode != 0)
                    {
                        // アイテム存在確認用 
                        int item = 0;

                        // 通常の関連ファイル( .xml )を作る 
                        string metaFile = ReplaceVideoToMetaFileExtention(urls[i]);
                        // A derived name is kept only if it is in the input list. Otherwise, or
                        // when the helper returned null, it is null in the group.
                        if (metaFile != null && !(tables.TryGetValue(metaFile, out item)))
                        {
                            metaFile = null;
                        }

                        string bookmarkFile = ReplaceVideoToBookmarkFileExtention(urls[i]);
                        if (bookmarkFile != null && !(tables.TryGetValue(bookmarkFile, out item)))
                        {
                            bookmarkFile = null;
                        }

                        // リストア済み( .av$ )の場合、関連ファイルを作る 
                        string metaFileSec = null;
                        string bookmarkFileSec = null;
                        if (mode == 2)
                        {
                            // Restored videos also look for ".$$1" and ".$$2" companions derived
                            // from the same name.
                            metaFileSec = ReplaceVideoToRestorationExtention(urls[i], ".$$1");
                            if (metaFileSec != null && !(tables.TryGetValue(metaFileSec, out item)))
                            {
                                metaFileSec = null;
                            }

                            bookmarkFileSec = ReplaceVideoToRestorationExtention(urls[i], ".$$2");
                            if (bookmarkFileSec != null && !(tables.TryGetValue(bookmarkFileSec, out item)))
                            {
                                bookmarkFileSec = null;
                            }
                        }

                        // リストア失敗( .av# )の場合、関連ファイルを作る 
                        string metaFileFail = null;
                        string bookmarkFileFail = null;
                        if (mode == 3)
                        {
                            // Failed videos also look for ".##1" and ".##2" companions.
                            metaFileFail = ReplaceVideoToRestorationExtention(urls[i], ".##1");
                            if (metaFileFail != null && !(tables.TryGetValue(metaFileFail, out item)))
                            {
                                metaFileFail = null;
                            }

                            bookmarkFileFail = ReplaceVideoToRestorationExtention(urls[i], ".##2");
                            if (bookmarkFileFail != null && !(tables.TryGetValue(bookmarkFileFail, out item)))
                            {
                                bookmarkFileFail = null;
                            }
                        }

                        // One group is added per accepted video, even if every companion is null.
                        // The two flags mark restored and failed videos.
                        rtnVal.Add(new StreamFiles(
                            urls[i],
                            metaFile, bookmarkFile,
                            metaFileSec, bookmarkFileSec, mode == 2,
                            metaFileFail, bookmarkFileFail, mode == 3
                            ));
                    }
                }
            }
            // Groups follow the order of the input list.
            return rtnVal;
        }

        /// <summary>
        /// AVV用のイベント判断形
        /// </summary>
        /// <param name="urls"></param>
        /// <returns></returns>
        public static List<StreamFiles> getUrlList25forAVV(List<string> urls)
        {
            List<StreamFiles> urlList = new List<StreamFiles>();

            //イベント
            List<string> eventList = new List<string>();
            foreach ( string url in urls )
            {
                // Uses GetRecType, not GetFolderRecType as the non-AVV path does, and keeps only
                // TRIGGER and ACTION paths.
                RecType type = EventUtility.GetRecType(url);
                if (RecType.TRIGGER == type || RecType.ACTION == type)
                {
                    eventList.Add(url);
                }
            }
            

            urlList.AddRange(getEventUrlList25(eventList, true));

            return urlList;
        }
        #endregion

    }
}
