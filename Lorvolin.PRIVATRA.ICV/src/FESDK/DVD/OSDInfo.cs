namespace Lorvolin.PRIVATRA.ICV.FESDK.DVD
{
    /// <summary>
    /// DVD出力時のOSD情報（FEBase.DVD.OSDInfoのFESDK側）
    /// </summary>
    public class OSDInfo
    {
        /// <summary>
        /// 画像ファイルパス
        /// </summary>
        public string srcPath;

        /// <summary>
        /// メタデータファイルパス
        /// </summary>
        public string metaPath;

        /// <summary>
        /// メタ情報
        /// </summary>
        public MetaInfo metaInfo;

        /// <summary>
        /// Main or Sub(1 or 2)
        /// </summary>
        public int wnd;
    }
}
