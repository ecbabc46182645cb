/*
 * Holds four string constants that tag which side an update request targets: FE, BE, VPU or CP.
 */
namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// アップデートリクエストタイプ定義クラス
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
    public class VersionUpType
    {
        public const string ReqType_FE = "FE";
        public const string ReqType_BE = "BE";
        public const string ReqType_VPU = "VPU";
        public const string ReqType_CP = "CP";
    }
}
