// @file PCSetInfoVer25.cs
// @brief PC設定情報ver23クラスを定義する。
using System;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    ///**********************************************
    /// PC設定情報クラス
    ///**********************************************
    /// <summary>
    /// PC設定情報クラス(Ver23仕様)
    /// </summary>
    [Serializable]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class PCSetInfoVer25 : PCSetInfo
    {
    }
}
