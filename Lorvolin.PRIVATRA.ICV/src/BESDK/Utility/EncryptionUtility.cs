/*
 * Declares two enums numbered from 1, so their default value 0 names no member.
 */
using System.Management;
using System.Management.Instrumentation;

namespace BESDK.Utility
{
    public enum HashType
    {
        CRC32 = 1,
        MD5 = 2,
    }

    public enum DataType
    {
        FE = 1,
        CP = 2,
        /// <summary>FE/Androidのインストーラー(.tmp/.apk)</summary>
        LocalFE = 3,
        LocalAndroid = 4
    }
}
