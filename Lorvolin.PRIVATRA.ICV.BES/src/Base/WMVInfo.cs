namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// What IVideoConverter.StartConvertFromAvToWMV converts: the files and the OSD position, and the mode
    /// (WMV, or WMA at one of its bitrates).
    /// </summary>
    public class WMVInfo
    {
        /// <summary>
        /// ソース、変換先、メタファイルのパスとOSDポジション
        /// </summary>
        public ConvertInfo info;

        /// <summary>
        /// 変換モード(osdShow は変換ではない)
        /// </summary>
        public ConvertMode mode;
    }
}
