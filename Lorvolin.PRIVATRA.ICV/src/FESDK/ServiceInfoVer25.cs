// @file ServiceInfoVer25.cs
// @brief サービスINFOクラスを定義する(ver25)
using System;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// サービスINFOクラス(ver25)
    /// </summary>
    [Serializable]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class ServiceInfoVer25 : ServiceInfo
    {
    }
}
