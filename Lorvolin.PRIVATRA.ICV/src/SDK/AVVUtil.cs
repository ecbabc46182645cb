/*
 * Decides from file names and extensions which files the AV viewer accepts and can play, and sorts
 * stream file sets into BWC, BWC mk4 and VPU4000 event kinds. It also checks whether the primary
 * screen meets a minimum size. Path stripping and extension matching go through EventUtilityEx,
 * .av names are matched against two six-digit patterns, and the event kinds are decided by
 * EventFileInfo name tests once StreamFiles reports IsMk25Files. All methods are static and keep
 * no state.
 */
using System;
using System.Text.RegularExpressions;
using System.Drawing;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.APFW.WinAPI;
using Lorvolin.PRIVATRA.ICV.EventPathLib;
using System.Reflection;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// AVV
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
    public class AVVUtil
    {
        #region Const
        //FEBase transfer file name.
        private const string PARSE_REGEX_MK2_AV_LOCAL = @"^(\d{6})([l])(\.av|\d{1}\.av)$";
        /// <summary>
        /// Both patterns are matched ignoring case. The local form is six digits, then an l, then
        /// either .av or one digit and .av, as in 123456l.av or 123456L2.av. The world form is six
        /// digits, then either .av or an underscore, one digit and .av, as in 123456.av or
        /// 123456_2.av. Names such as 1234567.av or 123456_12.av match neither form.
        /// </summary>
        private const string PARSE_REGEX_MK2_AV_WORLD = @"^(\d{6})(\.av|_\d{1}\.av)$";
        #endregion

        #region Public Functions

        /// <summary>
        /// ビューワで処理可能化ファイルか共通処理を判定
        /// </summary>
        /// <param name="aFileName">ファイル名</param>
        /// <returns>判定結果</returns>
        public static bool IsAVViewerCanAcceptFile(string aFileName)
        {
            // This is the outer extension gate for IsAVViewerCanPlayFile, which narrows the result
            // further by file name.
            return EventUtilityEx.IsMatchFileExtention(aFileName, new string[] { ".av", ".av3", ".mp4", ".jpg" });
        }
        /// <summary>
        /// ビューワで再生処理可能ファイル判定
        /// </summary>
        /// <param name="aFileName">ファイル名</param>
        /// <returns>判定結果</returns>
        public static bool IsAVViewerCanPlayFile(string aFileName)
        {
            //受け付け可能なファイルでなければ処理を終了する
            if (!IsAVViewerCanAcceptFile(aFileName))
            {
                return false;
            }

            string fname = EventUtilityEx.GetFileNameFromFilePath(aFileName);

            try
            {
                //InCarVideoXSイベントファイルかどうか
                if (IsEventByInCarVideoXS(fname))
                {
                    // For .av3, .mp4 and .jpg names, the EventFileInfo constructor serves as the
                    // name check: its object is discarded, and if it throws, the catch below turns
                    // that into false.
                    new EventFileInfo(fname);
                    return true;
                }

                //Mk2形式のイベントファイルかどうか見る
                if (IsMk2TypeEventFileName(fname))
                {
                    // Only .av names get this far, because every other accepted extension has
                    // already returned above. For example, 123456l.av plays while event.av does
                    // not.
                    return true;
                }

                return false;
            }
            catch
            {
                // Any exception raised by the checks inside the try becomes false instead of
                // propagating.
                return false;
            }
        }
        /// <summary>
        /// Eventファイルで、Mk2形式（.av、_XXX.av）かどうか見る
        /// </summary>
        /// <param name="aFilePath">ファイル名</param>
        /// <returns>判定結果</returns>
        public static bool IsMk2TypeEventFileName(string aFilePath)
        {
            // Accepts a full path, matches only its file name, and tries the local form before the
            // world form.
            string fname = EventUtilityEx.GetFileNameFromFilePath(aFilePath);


            //ローカル設定にて、Mk2形式のイベントファイルかどうか
            if (Regex.IsMatch(fname, PARSE_REGEX_MK2_AV_LOCAL, RegexOptions.IgnoreCase))
            {
                return true;
            }
            //ワールド設定にて、Mk2形式のイベントファイルかどうか
            if (Regex.IsMatch(fname, PARSE_REGEX_MK2_AV_WORLD, RegexOptions.IgnoreCase))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// InCarVideoXSで保存したファイル名かどうか＆拡張子がav3,mp4,jpg
        /// </summary>
        /// <param name="aFileName">ファイル名</param>
        /// <returns>判定結果</returns>
        public static bool IsEventByInCarVideoXS(string aFileName)
        {
            return EventUtilityEx.IsMatchFileExtention(aFileName, new string[] { ".av3", ".mp4", ".jpg" });
        }

        /// <summary>
        /// Snapshot画像かどうか＆拡張子がjpg
        /// </summary>
        /// <param name="aFileName">ファイル名</param>
        /// <returns>判定結果</returns>
        public static bool IsSnapshot(string aFileName)
        {
            return EventUtilityEx.IsMatchFileExtention(aFileName, new string[] { ".jpg" });
        }

        /// <summary>
        /// ファイルがBWCイベントかを判定
        /// </summary>
        /// <param name="aStreamFiles">判定対象のファイルパスリストオブジェクト</param>
        /// <returns></returns>
        public static bool IsBWCEvent(StreamFiles aStreamFiles)
        {
            // Null input or an empty StreamFile gives false before any name is parsed.
            if (aStreamFiles == null || String.IsNullOrEmpty(aStreamFiles.StreamFile))
            {
                return false;
            }

            //vfe-4000イベントでなければfalseを返す
            if (!aStreamFiles.IsMk25Files)
            {
                return false;
            }

            //取得したイベントがBWCイベントでなければfalseを返す
            string evFileName = EventUtilityEx.GetFileNameFromFilePath(aStreamFiles.StreamFile);
            // True for either the BWC2 or the BWC4 name form, whereas IsBWCmk4Event accepts only
            // the BWC4 form.
            return (EventFileInfo.IsBwc2FileName(evFileName) || EventFileInfo.IsBwc4FileName(evFileName));
        }
         
        /// <summary>
        /// BWCイベントファイルかどうかを判定(BWCmk4:eventDataが存在する(.av3、.jpgのみの拡張子))
        /// </summary>
        /// <param name="aStreamFiles">判定対象のファイルパスリストオブジェクト</param>
        /// <returns></returns>
        public static bool IsBWCmk4Event(StreamFiles aStreamFiles)
        {
            // Unlike IsBWCEvent, this does not test StreamFile for empty; the value goes straight
            // to the name helpers.
            if (aStreamFiles == null)
            {
                return false;
            }

            //vfe-4000イベントでなければfalseを返す
            if (!aStreamFiles.IsMk25Files)
            {
                return false;
            }

            //取得したイベントがBWC4イベントでなければfalseを返す
            return EventFileInfo.IsBwc4FileName(EventUtilityEx.GetFileNameFromFilePath(aStreamFiles.StreamFile));
        }

        /// <summary>
        /// BWCイベントファイルかどうかを判定(VPU4000:eventDataが存在しない(.mp4、.av3、.jpgの拡張子が含まれる))
        /// </summary>
        /// <param name="aStreamFiles">判定対象のファイルパスリストオブジェクト</param>
        /// <returns></returns>
        public static bool IsVPU4000Event(StreamFiles aStreamFiles)
        {
            if (aStreamFiles == null)
            {
                return false;
            }

            //vfe-4000イベントでなければfalseを返す
            if (!aStreamFiles.IsMk25Files)
            {
                return false;
            }

            //取得したイベントがVPU4000イベントでなければfalseを返す
            return EventFileInfo.IsMk4FileName(EventUtilityEx.GetFileNameFromFilePath(aStreamFiles.StreamFile));
        }
        #endregion

        #region Viewerサイズ判定

        /// <summary>
        /// 表示領域の背景色を設定
        /// </summary>
        /// <param name="col">背景色</param>
        public static void SetVideoAreaBackColor(System.Drawing.Color col)
        {
        }

        /// <summary>
        /// VPUControlefの親FormのClientSizeに合わせて、表示領域のサイズを変更
        /// </summary>
        public static void SetVideoAreaSizeToVPUControl()
        {
            return;
        }

        /// <summary>
        /// メイン画面にて最低サイズ以下のViewサイズの場合、「切り捨ての可能性」ため、メッセージ表示させる
        /// </summary>
        public static bool isViewSizeOK()
        {
            //推奨解像度
            int X = WindowsAPI.GetSystemMetrics(WindowsAPI.SystemMetric.SM_CXSCREEN);
            int Y = WindowsAPI.GetSystemMetrics(WindowsAPI.SystemMetric.SM_CYSCREEN);

            // The size comes from the primary screen in pixels, and both dimensions must reach the
            // minimum. For example, 1366 x 768 passes, 1280 x 720 fails because 720 is below 735,
            // and 800 x 1200 fails on width.
            if (1024 > X ||
                735 > Y)
            {
                return false;
            }

            return true;
        }
        #endregion
    }
}
