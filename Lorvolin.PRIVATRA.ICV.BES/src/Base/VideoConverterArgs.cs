/*
 * Pairs a ConvertInfo with a ConvertMode in two public fields so they travel together as one
 * argument object.
 */
namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// -------------------------------------------------------------------
    /// <summary>
    /// ビデオコンバートクラス
    /// </summary>
    /// --------------------------------------------------------------------	
    public class VideoConverterArgs
    {
        public ConvertInfo info;
        public ConvertMode mode;
    }
}
