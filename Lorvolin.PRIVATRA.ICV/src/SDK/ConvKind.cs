/*
 * Lists the device kinds to convert, numbered implicitly from zero in declaration order, so
 * reordering members changes their values.
 */
using System.Reflection;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// 変換対象の機器種別（MultiConvertInfoの選択数・一覧の並び順）
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "-rename")]
    public enum ConvKind
    {
        VPUmk4,
        VPUmk3,
        /// <summary>MK2</summary>
        VPUav,
        BWC,
        WCAM,
    }
}
