// @file ProgramedRecordInfoVer25.cs
// @brief プログラム録画設定情報ver25クラスを定義する。
using System;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// プログラム録画設定情報クラス(ver23仕様)
    /// </summary>
    [Serializable]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class ProgramedRecordInfoVer25 : ProgramedRecordInfo
    {
    }
}
