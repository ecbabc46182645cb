/*
 * Static helpers for export sizing: they turn a byte count into whole megabytes, format a count of
 * seconds as hh:mm:ss, and estimate how many discs a recording of a given length needs. The disc
 * estimate multiplies the duration by one of the bitrate constants and divides the result by the
 * disc size minus a reserved margin, rounding up. The methods share no state and can be called in
 * any order.
 */
namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// エクスポート系ユーティリティ
    /// </summary>
    [global::System.Reflection.
    Obfuscation(Feature = "-constants", Exclude = false)]
    public class BECExportDVDWMVUtil
    {
        #region Constant

        /// <summary>
        /// DVDのMK-25空き容量
        /// </summary>
        public const long dvdLimitFreeSpaceMk25 = 314572800;

        /// <summary>
        /// 予想DVDディスクサイズ バイト単位
        /// ※ハイビットレート制限２点用計算
        /// </summary>
        public const long dvdDiskSize = 4706074624;

        /// <summary>
        /// DVDの8割空き容量制限値
        /// </summary>
        public const long dvdLimitFreeSpace = ((100 * 1024) * 1024);

        /// <summary>
        /// DVD推奨容量算出時のビットレート
        /// </summary>
        public const long dvdBitrate = 550001;

        /// <summary>
        /// DVD推奨容量算出時のビットレートハイビットレート用
        /// </summary>
        public const long dvdBitrate6 = 750001;

        /// <summary>
        /// WMV推奨容量算出時のビットレート
        /// </summary>
        public const long wmvBitrate = 375001;

        /// <summary>
        /// WMV推奨容量算出時のビットレートハイビットレート用
        /// </summary>
        public const long wmvBitrate6 = 1000001;

        /// <summary>
        /// WMV推奨容量算出時のビットレートハイビットレート用
        /// </summary>
        public const long wmvBitrate14 = 1750001;

        /// <summary>
        /// WMA推奨容量算出時のビットレート
        /// </summary>
        public const long wmaBitrate = 8001;

        #endregion

        /// <summary>
        /// バイトサイズをMBにして返す
        /// </summary>
        /// <param name="byteSize"></param>
        /// <returns></returns>
        public static long CalcMBSize(long byteSize)
        {
            // Rounds any partial megabyte up and then adds 2. For example, 0 bytes gives 2, 1 byte
            // gives 3, and 1048576 bytes gives 1 + 2 = 3.
            return (long)System.Math.Ceiling((double)byteSize / 1024 / 1024) + 2;
        }

        /// <summary>
        /// 秒数を hh:mm:ss 形式で返す
        /// </summary>
        /// <param name="secTotal"></param>
        /// <returns></returns>
        public static string IntToStringTime(int secTotal)
        {
            //duration (00:24:29)
            int hour = secTotal / 60 / 60;
            // The minutes are the total minutes less those already counted in whole hours. For
            // example, 1469 seconds gives 0 hours, 24 minutes and 29 seconds, which formats as
            // "00:24:29".
            int minute = (secTotal / 60) - (hour * 60);
            int second = secTotal - ((hour * 60 * 60) + (minute * 60));
            // The d2 format pads each part to at least two digits, so hours above 99 print with
            // more digits.
            return string.Format("{0, 2:d2}", hour)
                       + ":" + string.Format("{0, 2:d2}", minute)
                       + ":" + string.Format("{0, 2:d2}", second);
        }

        /// <summary>
        /// DVD-R Mk2.5必要枚数
        /// </summary>
        /// <param name="totalSeconds"></param>
        /// <param name="isMk25"></param>
        /// <returns></returns>
        public static int calcNeedDiscNum(double totalSeconds, bool isMk25)
        {
            int reVal = 0;

            // Both branches use the same usable capacity, 4706074624 - 314572800 = 4391501824
            // bytes; isMk25 only chooses the bitrate.
            long diskSize = BECExportDVDWMVUtil.dvdDiskSize - BECExportDVDWMVUtil.dvdLimitFreeSpaceMk25;

            long expByte = 0;
            // The cast to long drops any fractional seconds before they are multiplied by the
            // bitrate.
            if (isMk25)
                expByte = (long)totalSeconds * BECExportDVDWMVUtil.dvdBitrate6 + 2;
            else
                expByte = (long)totalSeconds * BECExportDVDWMVUtil.dvdBitrate + 2;
            
            // Integer division followed by a remainder check is a ceiling division. For example,
            // 3600 s at 550001 gives 1980003602, which is 0 full discs plus a remainder, so the
            // result is 1. Zero seconds still gives 2 bytes and therefore 1 disc.
            reVal = (int)(expByte / diskSize);
            if ((expByte % diskSize) > 0)
            {
                reVal++;
            }

            return reVal;
        }
    }
}
