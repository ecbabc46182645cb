namespace Lorvolin.PRIVATRA.ICV.Bwc2SettingLibrary
{
    /// <summary>
    /// 映像の符号化方式 (BWC設定ファイルの Recording の encoding 属性に書く値)
    /// </summary>
    public enum VideoEncoding
    {
        /// <summary>
        /// H.264
        /// </summary>
        H264
    }
}
