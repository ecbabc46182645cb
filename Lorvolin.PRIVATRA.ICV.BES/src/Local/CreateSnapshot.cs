/*
 * Writes a small JPEG thumbnail for recorded video. It picks a time, picks a source file, has the
 * ActiveX component write a BMP snapshot near that time, then shrinks it. The constructor sets the
 * mode: the single-string form keeps 80x60 output and a two-second offset, while the array forms
 * switch to AV3 mode with 160x90 and one second. Create runs ProcessMain, which reads the bookmark
 * time and then resolves the source through getSnapshotTimeAv3 or getSnapshotTime. Those helpers
 * read metadata through ICV_XML_Parser and may resize the output fields before ProcessMain scales
 * the bitmap.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

using System.Drawing;
using System.Drawing.Imaging;

using Lorvolin.PRIVATRA.ICV.BES.Utility;
using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.EventPathLib;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.Utility;

#endregion

namespace Lorvolin.PRIVATRA.ICV.BES.Local
{
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
    internal class CreateSnapshot
    {
        /// <summary>
        /// Holds one entry in single-file mode. In AV3 mode it lists every candidate video or
        /// snapshot file, matched to metadata entries by file name ignoring case.
        /// </summary>
        private string[] stream = null;
        /// <summary>
        /// Outside AV3 mode only meta[0] is read; AV3 mode hands the whole array to the parser and
        /// also scans each file for its recording list.
        /// </summary>
        private string[] meta = null;
        private string bookmark = null;
        private string outputFolder = null;
        /// <summary>
        /// Set only by the array constructors; it sends file selection to getSnapshotTimeAv3 and
        /// names the output after the chosen source.
        /// </summary>
        private bool isAv3 = false;
        private bool isBwc = false;
        /// <summary>
        /// Starts at 80x60, becomes 160x90 in AV3 mode, and may be reset by setSnapshotSize once
        /// the source file is known.
        /// </summary>
        private int snapshotWidth = SnapshotWidthNormal;
        private int snapshotHeight = SnapshotHeightNormal;
        /// <summary>
        /// Passed to GetSnapshot as the time offset; in AV3 mode it is also added to the requested
        /// time before the range check.
        /// </summary>
        private TimeSpan diff = new TimeSpan(0, 0, 0, 2, 0);
        private const int SnapshotWidthNormal = 80;
        private const int SnapshotHeightNormal = 60;
        private const int SnapshotWidthWide = 160;
        private const int SnapshotHeightWide = 90;

        /// <summary>
        /// Only forwarded to GetSnapshot.
        /// </summary>
        private bool isVPU4000 = false;

        public CreateSnapshot(string stream, string meta, string bookmark, string outputFolder)
        {
            this.stream = new string[] { stream };
            this.meta = new string[] { meta };
            this.bookmark = bookmark;
            this.outputFolder = outputFolder;
        }

        /// <summary>
        /// The array form turns on AV3 mode, with 160x90 output and a one-second offset.
        /// </summary>
        public CreateSnapshot(string[] stream, string[] meta, string bookmark, string outputFolder)
        {
            this.stream = stream;
            this.meta = meta;
            this.bookmark = bookmark;
            this.outputFolder = outputFolder;
            isAv3 = true;
            snapshotWidth = SnapshotWidthWide;
            snapshotHeight = SnapshotHeightWide;
            diff = new TimeSpan(0, 0, 1);
        }

        /// <summary>
        /// The BWC flag lets getSnapshotTimeAv3 size the thumbnail from the chosen channel's
        /// recorded resolution.
        /// </summary>
        public CreateSnapshot(string[] stream, string[] meta, string bookmark, string outputFolder, bool isbwc)
                                : this(stream, meta, bookmark, outputFolder)
        {
            isBwc = isbwc;
        }

        /// <summary>
        /// コンストラクタVPU4000用
        /// </summary>
        /// <param name="stream">対象動画ファイル(VPU4000形式)</param>
        /// <param name="meta">メタファイル</param>
        /// <param name="bookmark">しおりファイル</param>
        /// <param name="outputFolder">スナップショット出力フォルダ</param>
        /// <param name="isbwc">BWC2でダウンロードしたI/Fファイルか判定するフラグ(True)</param>
        /// <param name="isVPU4000">VPU4000形式動画ファイルか判定するフラグ(True=VPU4000)</param>
        public CreateSnapshot(string[] stream, string[] meta, string bookmark, string outputFolder, bool isbwc, bool isVPU4000)
                                : this(stream, meta, bookmark, outputFolder, isbwc )
        {
            // Set after the chained constructors have already applied AV3 mode and the BWC flag.
            this.isVPU4000 = isVPU4000;
        }

        /// <summary>
        /// Any exception yields false with a null path; ProcessMain already catches its own errors,
        /// so this only guards what escapes it.
        /// </summary>
        public bool Create(out string snapshotJpg)
        {
            try
            {
                return ProcessMain(out snapshotJpg);
            }
            catch
            {
                snapshotJpg = null;
                return false;
            }
        }

        /// <summary>
        /// Returns true with the JPEG path only when every step succeeds. Each check inside the try
        /// throws, so a missing stream, a missing ActiveX object or a failed GetSnapshot ends in
        /// false with a null path. The finally block releases the parser and bitmaps and removes
        /// the temporary BMP on every exit.
        /// </summary>
        private bool ProcessMain(out string snapshotJpg)
        {
            ICV_XML_Parser parser = null; //しおりファイルパーサー
            Bitmap bmpORG = null;
            Bitmap bmpCUT = null;
            string snapshotPath = null;

            try
            {
                DateTime? snapShotDateTime = null;
                //=================================================================
                //しおりファイルから指定時刻を判定
                //=================================================================
                if (File.Exists(bookmark))
                {
                    // The first classify entry's TimeStamp becomes the requested time. With no
                    // bookmark file or an empty list, the time stays null and the helpers choose
                    // one.
                    parser = new ICV_XML_Parser();
                    if (!parser.Open(bookmark))
                        throw new Exception("Err bookmarkfile open");

                    ClassifyList clist;
                    if (!parser.GetClassifyList(out clist))
                        throw new Exception("Cannot get classify list.");

                    if (clist != null && 0 < clist.Count)
                    {
                        snapShotDateTime = clist.Values[0].TimeStamp;
                    }

                    parser.Close();
                    parser.Dispose();
                    // Nulling the parser stops the finally block from disposing it a second time.
                    parser = null;
                }

                //=================================================================
                //スナップショットを切り出す映像ファイルを検出
                //=================================================================
                string targetStream;
                string targetStream2 = null;
                TimeZoneInfo tzi = null;
                // AV3 mode chooses among several files and names the output after the source; a
                // source ending in p.jpg gets a t.jpg name in its own folder rather than in
                // outputFolder. The other mode uses stream[0] and the fixed thumbnail name.
                if (isAv3)
                {
                    //指定時刻のスナップショットの出力元となる映像ファイルを検出、出力先ファイルを作成
                    snapShotDateTime = getSnapshotTimeAv3(snapShotDateTime, out targetStream, out targetStream2);
                    //出力元がない場合は黒画像を作る
                    if (string.IsNullOrEmpty(targetStream))
                    {
                        // When no file covers the time, a black image at the current size is
                        // written under the thumbnail name and its result is returned, skipping
                        // the ActiveX call.
                        snapshotJpg = Path.Combine(outputFolder, BesEnviroment.ThumbnailName);
                        return createBlackThumbnail(snapshotJpg);
                    }
                    //出力元がp.jpgで終わるファイルの場合はt.jpgに置き換えた名前を出力先ファイル名にする
                    if (targetStream.EndsWith("p.jpg", true, System.Globalization.CultureInfo.CurrentCulture))
                        snapshotJpg = Regex.Replace(targetStream, "p.jpg", "t.jpg", RegexOptions.IgnoreCase);
                    else
                        snapshotJpg = Path.Combine(outputFolder, Path.GetFileNameWithoutExtension(targetStream) + ".jpg");
                }
                else
                {
                    //指定時刻と、メタファイルのタイムゾーン情報を取得
                    string timeZone;
                    string timeDiff;
                    // This also fills timeZone and timeDiff from meta[0]. The returned time is not
                    // null: it falls back to the recording start, then to tick zero.
                    snapShotDateTime = getSnapshotTime(snapShotDateTime, out timeZone, out timeDiff);

                    //ライブ映像ファイルでメタファイルがV2.0以降の場合、
                    //タイムゾーン情報をメタファイルから取得する
                    targetStream = stream[0];
                    bool isLive = false;
                    // An l or L anywhere in the file name marks the stream as live.
                    if (0 <= Path.GetFileName(targetStream).LastIndexOf("l")
                            || 0 <= Path.GetFileName(targetStream).LastIndexOf("L"))
                        isLive = true;

                    // Only live streams whose meta file is V2.0 or later get a TimeZoneInfo;
                    // otherwise tzi stays null for GetSnapshot.
                    if (isLive && !IsBeforeMetaV20(meta[0]))
                    {
                        //<TimeDifference>ダミー項目に対応
                        if (string.IsNullOrEmpty(timeDiff))
                        {
                            // An empty GMT value is derived from the time-zone name.
                            timeDiff = BesUtil.GetTimeDiff(timeZone);
                        }
                        tzi = TimeZoneInfoEx.ConvertTimeZone(timeDiff);
                    }
                    snapshotJpg = Path.Combine(outputFolder, BesEnviroment.ThumbnailName);
                }

                // チェック
                if (!File.Exists(targetStream))
                    throw new Exception("stream file is noting");
                // A second stream is set only in AV3 mode, when two files of the same lowest
                // channel cover the time.
                if (!string.IsNullOrEmpty(targetStream2) && !File.Exists(targetStream2))
                    throw new Exception("stream file2 is noting");
                // The old output is removed first, so a failure later on leaves no stale thumbnail
                // behind.
                if (File.Exists(snapshotJpg))
                    DirFileUtil.DeleteFile(snapshotJpg);

                // ActiveXで指定時刻に近いスナップショットを一時ファイルに出力
                var ax = ICVActiveX.GetActiveX();
                if (ax == null)
                {
                    throw new Exception("Cannot get IBesActiveX IF.");
                }

                // The ActiveX call writes a BMP at the JPEG path with only the extension changed;
                // it is deleted after conversion or in finally.
                snapshotPath = Path.ChangeExtension(snapshotJpg, "bmp");   //AX仕様がbmp出力なので
                // metafile stays null for an empty meta array.
                string metafile = meta.Length > 0 ? meta[0] : null;
                // A time that is still missing is sent as default(DateTime).
                if (!snapShotDateTime.HasValue) snapShotDateTime = default(DateTime);

                if (!ax.GetSnapshot(targetStream, metafile,
                          snapshotPath, "utf-8", snapShotDateTime.Value, diff, tzi, isAv3, isVPU4000, targetStream2))
                {
                    throw new Exception("Error GetSnapshot");
                }

                //縮小してJPEGに出力する
                bmpORG = new Bitmap(snapshotPath);
                // The Bitmap constructor scales to exactly snapshotWidth x snapshotHeight, for
                // example 160x90 in AV3 mode unless setSnapshotSize chose 80x60.
                bmpCUT = new Bitmap(bmpORG, new Size(snapshotWidth, snapshotHeight));
                bmpCUT.Save(snapshotJpg, ImageFormat.Jpeg);
                // Both bitmaps are disposed and nulled before the delete because a Bitmap loaded
                // from a file keeps it locked; nulling also stops finally from disposing them
                // again.
                bmpCUT.Dispose();
                bmpCUT = null;
                bmpORG.Dispose();
                bmpORG = null;

                //一時ファイルを削除
                File.Delete(snapshotPath);
                return true;
            }
            catch
            {
                snapshotJpg = null;
                return false;
            }
            finally
            {
                if (parser != null)
                {
                    parser.Dispose();
                    parser = null;
                }
                if( bmpCUT != null )
                {
                    bmpCUT.Dispose();
                    bmpCUT = null;
                }
                if( bmpORG != null )
                {
                    bmpORG.Dispose();
                    bmpORG = null;
                }
                // This removes the BMP on the error path. A failed delete is swallowed so it
                // cannot replace the method's return value.
                if( File.Exists(snapshotPath) )
                {
                    try
                    {
                        File.Delete(snapshotPath);
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Returns true, meaning before V2.0, when the version cannot be read: a null VersionInfo,
        /// an empty RecVersion, RecorderV15 set, or any exception.
        /// </summary>
        private bool IsBeforeMetaV20(string file)
        {
            try
            {
                ICV_XML_Parser parser = new ICV_XML_Parser();
                parser.Open(file);

                VersionInfo ver;
                parser.GetVersionInfo(out ver);
                if (ver == null || string.IsNullOrEmpty(ver.RecVersion))
                    return true;

                if( ver.RecorderV15 )
                    return true;

                return false;
            }
            catch
            {
                return true;
            }
        }

        /// <summary>
        /// A failed Open or GetFileInfo throws, which ProcessMain turns into false. Otherwise
        /// TimeZone and GMT come back as out values, and a null dt becomes RecStart, or new
        /// DateTime(0) if that is missing too.
        /// </summary>
        private DateTime? getSnapshotTime(DateTime? dt, out string timeZone, out string timeDiff)
        {
            timeZone = null;
            timeDiff = null;
            DateTime? recST = null;

            //メタファイルから利用可能な日時の範囲を取得する
            ICV_XML_Parser parser = new ICV_XML_Parser();
            if (!parser.Open(meta[0]))
                throw new Exception("Err Metafile open");

            MetaFileInfo metainfo;
            if (!parser.GetFileInfo(out metainfo))
                throw new Exception("Get metafile info error");
            timeZone = metainfo.TimeZone;
            timeDiff = metainfo.GMT;
            if (metainfo.RecStart.HasValue)
                recST = metainfo.RecStart.Value;

            // 指定時刻が無い場合は録画開始時刻を指定
            if (!dt.HasValue)
                dt = recST;

            parser.Close();
            parser.Dispose();

            // 指定時刻が取得できない場合は0時扱い
            if (!dt.HasValue)
                dt = new DateTime(0);

            return dt;
        }

        /// <summary>
        /// A stream name that EventFileInfo recognises as a snapshot file wins outright: dt is
        /// returned unchanged and the size comes from the image's own dimensions.
        /// </summary>
        private DateTime? getSnapshotTimeAv3(DateTime? dt, out string targetStream, out string targetStream2)
        {
            targetStream = null;
            targetStream2 = null;

            bool isUserSetting = false;
            string userName = null;
            foreach (var item in stream)
            {
                if (EventFileInfo.IsSnapshotFileName(item))
                {
                    isUserSetting = true;
                    userName = item;
                    break;
                }
            }
            if (isUserSetting)
            {
                //スナップショット名で指定されたファイルをサムネイルだす
                targetStream = userName;
                bool iswide = isWideSnapshot(targetStream);
                setSnapshotSize(iswide);
                return dt;
            }
            else
            {
                //指定時刻を含むビデオファイルのうち、チャンネル番号が最も小さいものを対象とする

                //メタファイルから利用可能な日時の範囲を取得する
                ICV_XML_Parser parser = new ICV_XML_Parser();
                // The whole meta array is opened; PreST and RecordET bound the usable range, and
                // both must be present.
                if (!parser.Open(meta))
                    throw new Exception("Err Metafile open");
                RecInfo recInfo;
                if (!parser.GetRecInfo(out recInfo))
                    throw new Exception("Get metafile info error");

                DateTime? recST = recInfo.PreST;
                DateTime? recET = recInfo.RecordET;
                if (!recST.HasValue || !recET.HasValue)
                    throw new Exception("Get metafile info error");

                // dt is moved forward by diff. It is then reset to PreST plus diff if it is null
                // or outside PreST to RecordET, or to plain PreST when the range is shorter than
                // diff. Example: range 10:00:00 to 10:05:00, no bookmark and diff 1 s gives
                // 10:00:01.
                if (dt.HasValue)
                {
                    //指定時刻に補正時間を加算する
                    dt = (dt + diff);
                }

                // 指定時刻が無いか録画範囲外の場合は録画開始時刻に補正時間を加えた時刻とする
                if (!dt.HasValue || recET < dt.Value || recST > dt.Value) dt = recST + (diff <= recET - recST ? diff : TimeSpan.Zero);
                // 指定時刻を含むビデオファイルを見つける
                var allVideoList = new List<FileRecInfo>();
                // Each meta file contributes at most one candidate: its lowest-channel video
                // covering dt, with ties broken by file name. It counts only if that file name
                // appears in stream.
                foreach (var m in meta)
                {
                    List<FileRecInfo> listInfo;
                    if (!ICV_XML_Parser.GetFileListFromMeta(m, out listInfo))
                        throw new Exception("Get metafile info error");
                    listInfo = listInfo.FindAll(item => {
                        if (item.IsVideo || item.IsBwc2Video)
                        {
                            if (item.PreStart <= dt && dt <= item.RecEnd)
                                return true;
                        }
                        return false;
                        });
                    if (listInfo != null && listInfo.Count > 0)
                    {
                        var fileinfoArray = listInfo.OrderBy(item => item.Ch).ThenBy(item => item.FileName).ToArray();
                        FileRecInfo fileinfo = fileinfoArray[0];
                        if (!string.IsNullOrEmpty(stream.FirstOrDefault(item => fileinfo.FileName.Equals(Path.GetFileName(item), StringComparison.OrdinalIgnoreCase))))
                        {
                            // allVideoList keeps only the lowest channel seen so far: a lower
                            // channel clears it, an equal one appends, a higher one is ignored.
                            // Meta files yielding ch 2, ch 1 and ch 1 leave two ch 1 entries.
                            if (allVideoList.Count == 0)
                            {
                                allVideoList.Add(fileinfo);
                            }
                            else
                            {
                                if (allVideoList[0].Ch > fileinfo.Ch)
                                {
                                    allVideoList.Clear();
                                    allVideoList.Add(fileinfo);
                                }
                                else if (allVideoList[0].Ch == fileinfo.Ch)
                                {
                                    allVideoList.Add(fileinfo);
                                }
                            }
                        }
                    }
                }
                // The first entry becomes targetStream and a second one, if any, targetStream2.
                // With no entry both stay null and ProcessMain writes a black image.
                if (allVideoList.Count > 0)
                {
                    var targetFileRecInfo = allVideoList[0];
                    targetStream = stream.FirstOrDefault(item => targetFileRecInfo.FileName.Equals(Path.GetFileName(item), StringComparison.OrdinalIgnoreCase));
                    // Only BWC mode resizes from the channel's resolution; otherwise the
                    // constructor's 160x90 stays.
                    if (isBwc)
                    {
                        bool iswide = isWideVideo(targetFileRecInfo.Ch);
                        setSnapshotSize(iswide);
                    }
                    if (allVideoList.Count > 1)
                    {
                        var targetFileRecInfo2 = allVideoList[1];
                        targetStream2 = stream.FirstOrDefault(item => targetFileRecInfo2.FileName.Equals(Path.GetFileName(item), StringComparison.OrdinalIgnoreCase));
                    }
                }
                return dt;
            }
        }

        /// <summary>
        /// Uses the current size fields, so in AV3 mode with no chosen file the image is 160x90.
        /// Any error returns false instead of throwing.
        /// </summary>
        private bool createBlackThumbnail(string snapshotJpg)
        {
            try
            {
                //配信サーバと同等の黒画像を作る
                var bmp = new Bitmap(snapshotWidth, snapshotHeight);
                var g = Graphics.FromImage(bmp);
                try
                {
                    g.FillRectangle(Brushes.Black, g.VisibleClipBounds);
                    bmp.Save(snapshotJpg, ImageFormat.Jpeg);
                }
                finally
                {
                    g.Dispose();
                    bmp.Dispose();
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Defaults to wide. Only a stream entry whose InNo equals ch and whose RecResolution
        /// parses lets IsWideVideoArea decide; a failed Open or no match keeps true.
        /// </summary>
        private bool isWideVideo(int ch)
        {
            bool result = true;
            ICV_XML_Parser parser = new ICV_XML_Parser();
            try
            {
                if (parser.Open(meta))
                {
                    StreamInfoList list = null;
                    parser.GetStreamInfoList(out list);
                    Resolution resolution = Resolution.Undefine;
                    // ResolutionMax serves as the not-found marker checked after the loop.
                    resolution = Resolution.ResolutionMax; //4kとかでも判定できるように
                    for (int i = 0; i < list.Count; i++)
                    {
                        Resolution temp = Resolution.Undefine;
                        if (!string.IsNullOrEmpty(list[i].RecResolution) && COMMON.Utility.VPUStringToEnum(list[i].RecResolution, ref temp))
                        {
                            if (list[i].InNo == ch)
                            {
                                resolution = temp;
                                break;
                            }
                        }
                    }
                    if (resolution != Resolution.ResolutionMax)
                    {
                        result = COMMON.Utility.IsWideVideoArea(resolution);
                    }
                }
            }
            finally
            {
                // Close runs on every exit, including when Open failed or the loop threw.
                parser.Close();
            }
            return result;
        }

        /// <summary>
        /// The image is loaded only to read its pixel size, which GetResolution and IsWideVideoArea
        /// classify; an unreadable file leaves the default, wide.
        /// </summary>
        private bool isWideSnapshot(string filename)
        {
            bool result = true;
            try
            {
                using (System.Drawing.Image img = System.Drawing.Image.FromFile(filename))
                {
                    var width = img.Width;
                    var height = img.Height;
                    result = COMMON.Utility.IsWideVideoArea(COMMON.Utility.GetResolution(width, height));
                }
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// Wide gives 160x90, otherwise 80x60; both fields change together.
        /// </summary>
        private void setSnapshotSize(bool iswide)
        {
            snapshotHeight = iswide == true ? SnapshotHeightWide : SnapshotHeightNormal;
            snapshotWidth = iswide == true ? SnapshotWidthWide : SnapshotWidthNormal;
        }
    }
}
