/*
 * Static helpers shared by the video player code. They cover setting decoder parameters on a
 * player instance, creating a temp folder, converting recording start times to UTC and detecting
 * the recorder generation of a file. They also compare version numbers, test whether a device path
 * is a directory, build slot URLs and format timestamps. None of them keeps state; those that
 * touch the player take the IICVActiveXAPI object and the instance key and call it directly.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml;
using System.IO;
using Lorvolin.PRIVATRA.ICV.SDK;
using Lorvolin.PRIVATRA.ICV.Utility;
using Lorvolin.PRIVATRA.ICV.COMMON;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// No instance members; everything is static.
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
    public class VpuControlCommon
    {
        /// <summary>
        /// デコード解像度取得
        /// </summary>
        /// <param name="mode">0：再生　1：ﾘｰﾌﾟﾚ 2：ﾀﾞｳﾝﾛｰﾄﾞ</param>
        /// <param name="inCarVideoX">PI操作</param>
        /// <param name="actXKey">インスタンスのキー</param>
        /// <param name="viewQuality">再生解像度設定</param>
        public static void SetDecResolution(int mode, IICVActiveXAPI inCarVideoX, string actXKey, ViewQuality viewQuality, FrameRate frameRate, int transInterval, bool isAVV, IVpuControl vpuControl)
        {
            // Forwards with anotherBookmarkFile set to null.
            SetDecResolution(mode, inCarVideoX, actXKey, viewQuality, frameRate, transInterval, isAVV, null, vpuControl);
        }


        public static void SetDecResolution(int mode, IICVActiveXAPI inCarVideoX, string actXKey, ViewQuality viewQuality, FrameRate frameRate, int transInterval, bool isAVV, string anotherBookmarkFile, IVpuControl vpuControl)
        {
            // The source resolution supplies the size used for Original and High, and decides
            // which of the fixed sizes Middle and Low use.
            Resolution decResolution = vpuControl.GetDecResolution(mode, anotherBookmarkFile);

            // Original and High keep the decoded size, with DrawEffect "0" and "1"; Middle and Low
            // use fixed sizes, with DrawEffect "1" and "0".
            if (ViewQuality.Original == viewQuality)
            {
                // はめ殺し（オリジナル）
                inCarVideoX.SetParam(actXKey, "DecResolutionWidth", ResolutionEx.GetDecWidth(decResolution).ToString());
                inCarVideoX.SetParam(actXKey, "DecResolutionHeight", ResolutionEx.GetDecHeight(decResolution).ToString());
                inCarVideoX.SetParam(actXKey, "DrawEffect", "0");
            }
            else if (ViewQuality.High == viewQuality)
            {
                // 高品質（オリジナルで誤摺りぼかし使用）
                inCarVideoX.SetParam(actXKey, "DecResolutionWidth", ResolutionEx.GetDecWidth(decResolution).ToString());
                inCarVideoX.SetParam(actXKey, "DecResolutionHeight", ResolutionEx.GetDecHeight(decResolution).ToString());
                inCarVideoX.SetParam(actXKey, "DrawEffect", "1");
            }
            else if (ViewQuality.Middle == viewQuality)
            {
                // 中品質（高解像度フレームサイズ1/2で誤摺りぼかし使用）
                if (ResolutionEx.GetDecWidth(decResolution) == 3840 || ResolutionEx.GetDecWidth(decResolution) == 2560)
                {
                    // A decoded width of 3840 or 2560 gives 1920x1536; any other width, such as
                    // 1920, gives 960x768.
                    inCarVideoX.SetParam(actXKey, "DecResolutionWidth", "1920");
                    inCarVideoX.SetParam(actXKey, "DecResolutionHeight", "1536");
                }
                else
                {
                    inCarVideoX.SetParam(actXKey, "DecResolutionWidth", "960");
                    inCarVideoX.SetParam(actXKey, "DecResolutionHeight", "768");
                }
                inCarVideoX.SetParam(actXKey, "DrawEffect", "1");
            }
            else
            {
                // 低品質（高解像度フレームサイズ1/2で誤摺りぼかしなし）
                if (ResolutionEx.GetDecWidth(decResolution) == 3840 || ResolutionEx.GetDecWidth(decResolution) == 2560)
                {
                    // Every quality other than Original, High and Middle lands here. The width
                    // test is the same as for Middle but the heights are smaller: 1920x1024 for
                    // 3840- or 2560-wide sources, otherwise 960x512.
                    inCarVideoX.SetParam(actXKey, "DecResolutionWidth", "1920");
                    inCarVideoX.SetParam(actXKey, "DecResolutionHeight", "1024");
                }
                else
                {
                    inCarVideoX.SetParam(actXKey, "DecResolutionWidth", "960");
                    inCarVideoX.SetParam(actXKey, "DecResolutionHeight", "512");
                }
                inCarVideoX.SetParam(actXKey, "DrawEffect", "0");
            }
            // Forward and backward modes get the same fixed values in every case.
            inCarVideoX.SetParam(actXKey, "ForwardMode", "01");
            inCarVideoX.SetParam(actXKey, "BackwardMode", "00");


            // ThinOut is written only for modes 0 and 1; mode 2 and any other value leave whatever
            // the instance already holds.
            if (mode == 0)
            {
                //レコーダー指定の動画の時間単位取得
                if (FrameRate._15fps == frameRate)
                {
                    // In mode 0, ThinOut equals the recording rate for 15, 10 and 5 fps; any other
                    // rate gets "0".
                    inCarVideoX.SetParam(actXKey, "ThinOut", "15");
                }
                else if (FrameRate._10fps == frameRate)
                {
                    inCarVideoX.SetParam(actXKey, "ThinOut", "10");
                }
                else if (FrameRate._5fps == frameRate)
                {
                    inCarVideoX.SetParam(actXKey, "ThinOut", "5");
                }
                else 
                {
                    // このモードの設定は都度落ち変換を行う。
                    inCarVideoX.SetParam(actXKey, "ThinOut", "0");
                }

            }
            else if (mode == 1)
            {
                //リープレモードでは、レコーダーが30fps記録でなければ
                //再生フレームレートに設定しない
                if (isAVV)
                {
                    // In mode 1 an AVV source always gets "15", whatever frameRate is.
                    inCarVideoX.SetParam(actXKey, "ThinOut", "15");
                }
                else
                {

                    if (FrameRate._15fps == frameRate)
                    {
                        // Otherwise mode 1 maps 15 fps to "10", 10 and 5 fps to "5", and every
                        // other rate to "15".
                        inCarVideoX.SetParam(actXKey, "ThinOut", "10");
                    }
                    else if (FrameRate._10fps == frameRate)
                    {
                        inCarVideoX.SetParam(actXKey, "ThinOut", "5");
                    }
                    else if (FrameRate._5fps == frameRate)
                    {
                        inCarVideoX.SetParam(actXKey, "ThinOut", "5");
                    }
                    else
                    {
                        inCarVideoX.SetParam(actXKey, "ThinOut", "15");
                    }
                    
                }
            }

            // TransInterval is written last, in every mode.
            inCarVideoX.SetParam(actXKey, "TransInterval", transInterval.ToString());
        }

        /// <summary>
        /// 動画プレイヤーの一時フォルダパスを取得する
        /// </summary>
        /// <returns></returns>
        public static string GetTempFolder()
        {
            string tempFolder = null;
            try
            {
                // Any failure creating the folder yields null instead of an exception, so callers
                // must check the result.
                tempFolder = TempManager.GetUniqTempFolder(Path.Combine(TempManager.GetTempPath(), "VpuControl"));
            }
            catch
            {
                return null;
            }
            return tempFolder;
        }


        /// <summary>
        /// 録画時間文字列から録画開始時間を取得する
        /// </summary>
        /// <param name="timestr">録画時間文字列</param>
        /// <param name="local">ローカル時刻の場合true</param>
        /// <param name="timezone">タイムゾーン</param>
        /// <param name="timeStamp">録画開始時間</param>
        /// <param name="timeStamp2">夏時間の重複時の録画開始時間</param>
        public static void getTimeStamp(string timestr, bool local, TimeZoneInfo timezone, out DateTime timeStamp, out DateTime timeStamp2)
        {
            // 録画開始時間
            timeStamp = Utility.ConvertStringToDateTime(timestr);
            // timeStamp2 stays MinValue unless the converter reports a daylight-saving date, so
            // MinValue tells callers there is no second candidate.
            timeStamp2 = DateTime.MinValue;

            // With local false, the parsed value is returned unchanged.
            if (local)
            {
                // If the conversion throws, timeStamp keeps the parsed value and timeStamp2 stays
                // MinValue.
                try
                {
                    DateTime utc1; 
                    DateTime utc2; 
                    bool isDSTDate;

                    // UTCに変換した時刻を取得する
                    TimeZoneInfoEx.ConvertTimeToUtc(timeStamp, timezone, out utc1, out utc2, out isDSTDate);

                    // utc1 is used in both branches; utc2 is taken only when the converter reports
                    // a DST date.
                    if(isDSTDate == true)
                    {
                        timeStamp = utc1;
                        timeStamp2 = utc2;
                    }
                    else
                    {
                        timeStamp = utc1;
                    }
                }
                catch
                {
                    //変換できない場合は何もしない
                }
            }
        }


        /// <summary>
        /// VPUバージョンを確認する
        /// </summary>
        /// <param name="avFile">avファイル</param>
        /// <param name="metaFile">meta.iccファイル</param>
        /// <param name="actXApi">メタ情報を取得するために使用する</param>
        /// <param name="actXKey">インスタンスのキー</param>
        public static VpuType judgeVpuVersion(string avFile, string metaFile, IICVActiveXAPI actXApi, string actXKey)
        {
            // Without an av file the result is Unknown, even if a meta file is given.
            if (string.IsNullOrEmpty(avFile))
            {
                return VpuType.Unknown;
            }

            // The meta file is consulted first: major version 3 maps to Ver20 and 2 to Ver19. Any
            // other value, or a file that cannot be opened or read, falls through to asking the
            // player.
            if (string.IsNullOrEmpty(metaFile) == false && File.Exists(metaFile))
            {
                ICV_XML_Parser xmlParser = new ICV_XML_Parser();
                try
                {
                    if (xmlParser.Open(metaFile))
                    {
                        VersionInfo verInfo = null;
                        if (xmlParser.GetVersionInfo(out verInfo))
                        {
                            switch (getMetaVersion_MajourValue(verInfo.MetaVersion))
                            {
                                case 3:
                                    return VpuType.Ver20;

                                case 2:
                                    return VpuType.Ver19;
                            }

                        }
                    }
                }
                finally
                {
                    // The parser is closed on every exit from the block, including the early
                    // returns from the switch.
                    xmlParser.Close();
                }
            }

            // The fallback creates a Ver20 instance under actXKey and reads MetaVersion from the
            // av file. Only major version 3 is recognised there, so a major-2 file without a
            // readable meta file yields Unknown.
            if (actXApi.CreateInstance(actXKey, VpuType.Ver20, ScreenType.FE) == ResultCode.Success)
            {
                string result = actXApi.GetXMLElement(actXKey, avFile, "MetaVersion");
                if (string.IsNullOrEmpty(result) == false)
                {
                    XmlDocument xmlDocument = new XmlDocument();
                    // LoadXml is not inside a try, so malformed XML from GetXMLElement propagates
                    // to the caller.
                    xmlDocument.LoadXml(result);
                    XmlNode nMetaVersion = xmlDocument.SelectSingleNode("MetaVersion");
                    if (nMetaVersion == null)
                    {
                        return VpuType.Unknown;
                    }

                    switch (getMetaVersion_MajourValue(nMetaVersion.InnerText))
                    {
                        case 3:
                            return VpuType.Ver20;
                    }
                }
            }

            return VpuType.Unknown;
        }
        
        /// <summary>
        /// MetaVersion文字列（例：2.01）からメジャー番号を取得する
        /// </summary>
        /// <param name="strMetaVersion">取得文字列</param>
        /// <returns>番号</returns>
        private static int getMetaVersion_MajourValue(string strMetaVersion)
        {
            // Returns the integer before the first dot: "2.01" gives 2 and "3" gives 3. Null or
            // empty input returns -1, but a non-numeric string returns 0, because int.TryParse
            // sets its output to 0 on failure.
            int ret = -1;
            if (!string.IsNullOrEmpty(strMetaVersion))
            {
                int minorIndex = strMetaVersion.IndexOf('.');
                if (minorIndex < 0)
                {
                    int.TryParse(strMetaVersion, out ret);
                }
                else
                {
                    int.TryParse(strMetaVersion.Substring(0, minorIndex), out ret);
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns true when the first three entries of vpuVer, read as integers, are at least
        /// firstVer.secondVer.thirdVer, compared part by part. For example, {"1","04","01"} against
        /// 1, 4, 2 has equal first and second parts, then 1 &lt; 2, so the result is false.
        /// int.Parse throws on non-numeric entries, and fewer than three entries also throw.
        /// </summary>
        public static bool checkVPUVersion(string[] vpuVer, int firstVer, int secondVer, int thirdVer)
        {
            if (int.Parse(vpuVer[0]) > firstVer)
            {
                return true;
            }
            else if (int.Parse(vpuVer[0]) < firstVer)
            {
                return false;
            }

            if (int.Parse(vpuVer[1]) > secondVer)
            {
                return true;
            }
            else if (int.Parse(vpuVer[1]) < secondVer)
            {
                return false;
            }

            if (int.Parse(vpuVer[2]) < thirdVer)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 指定したパスがディレクトリかどうかを判定する
        /// ディレクトリが見つかればtrueを、ディレクトリがなければfalseを
        /// </summary>
        /// <param name="inCarVideoX"></param>
        /// <param name="actXKey"></param>
        /// <param name="dirNamePath"></param>
        /// <returns></returns>
        public static bool JudgeNameIsDirectory(IICVActiveXAPI inCarVideoX, string actXKey, string dirNamePath)
        {
            bool judge = false;
            int handle = -1;
            try
            {
                //ディレクトリの取得ができたらtrueを返す
                handle = inCarVideoX.FsOpen(actXKey, dirNamePath, 2, "UTF-8");
                // FsOpen is called with mode value 2 and UTF-8; any handle other than -1 counts as
                // a directory, and any exception leaves the result false.
                if (handle != -1)
                {
                    judge = true;
                }
            }
            catch
            {

            }
            finally
            {
                // The handle is closed whenever one was obtained, and close errors are ignored so
                // they cannot change the answer.
                if (handle != -1)
                {
                    try
                    {
                        //FsOpenを取得できた時はハンドルを閉じる
                        inCarVideoX.FsClose(actXKey, handle);
                    }
                    catch { }
                }
            }
            return judge;
        }


        /// <summary>
        /// 指定したファイルリストのフルパスをurlに変換する
        /// </summary>
        /// <param name="fileList">[/]で区切っているファイルリスト</param>
        /// <returns></returns>
        public static string[] fileListToUrlList(int slotNo, string[] fileList, VpuType vpuVersion, string dir)
        {
            string[] urllist = null;


            // For Ver12 each entry is split on backslashes and segments 4 and 5 are kept:
            // "a\b\c\d\e\f" with slot 1 becomes "slot1/data/e/f". Entries with fewer than six
            // segments throw.
            if (vpuVersion == VpuType.Ver12)
            {
                urllist = new string[fileList.Length];
                for (int i = 0; i < fileList.Length; i++)
                {
                    string[] names = fileList[i].Split(new char[] { '\\' });
                    urllist[i] = "slot" + slotNo.ToString() +
                                        "/data/" +
                                        names[4] +
                                        "/" +
                                        names[5];
                }
            }
            else
            {

                urllist = new string[fileList.Length];
                for (int i = 0; i < fileList.Length; i++)
                {

                    // Other types use the entry as it is, under "data" when dir is exactly "data"
                    // and directly under the slot otherwise.
                    if (dir == "data")
                    {
                        urllist[i] = "slot" + slotNo.ToString() +
                        "/data/" +
                         fileList[i];
                    }
                    else 
                    {
                        urllist[i] = "slot" + slotNo.ToString() +
                        "/" +
                         fileList[i];
                    }

                    

                }


            }
            return urllist;
        }


        public static String toStringVpuStartEndTime(DateTime dt)
        {
            // Builds "yyyy/MM/dd HH:mm:ss:fff", with a colon rather than a dot before the
            // milliseconds. The separators are appended as literals, so the culture's date and
            // time separators cannot change them.
            StringBuilder sb = new StringBuilder();
            sb.Append(dt.ToString("yyyy"));
            sb.Append("/");
            sb.Append(dt.ToString("MM"));
            sb.Append("/");
            sb.Append(dt.ToString("dd"));
            sb.Append(" ");
            sb.Append(dt.ToString("HH"));
            sb.Append(":");
            sb.Append(dt.ToString("mm"));
            sb.Append(":");
            sb.Append(dt.ToString("ss"));
            sb.Append(":");
            sb.Append(dt.ToString("fff"));

            return sb.ToString();
        }

    }
}
