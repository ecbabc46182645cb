/*
 * Application names BE = 0, FE = 1 and Rec = 2, with ALL_APPLI = 3 standing for every one of them.
 */
namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    using System.Runtime.CompilerServices;

    public enum AppliName
    {
        BE,
        FE,
        /// <summary>録画機</summary>
        Rec,
        /// <summary>すべてのアプリケーション</summary>
        ALL_APPLI
    }
}
