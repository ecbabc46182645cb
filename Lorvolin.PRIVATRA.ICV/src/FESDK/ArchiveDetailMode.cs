/*
 * Three values: None = 0, forVPU = 1, forBWC = 2.
 */
namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    using System.Runtime.CompilerServices;

    public enum ArchiveDetailMode
    {
        None,
        forVPU,
        forBWC
    }
}
