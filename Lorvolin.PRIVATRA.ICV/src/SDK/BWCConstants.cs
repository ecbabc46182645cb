/*
 * Holds one public string constant, BECEVENTKEY, shared by code that refers to it.
 */
using System;
using System.Reflection;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    [Obfuscation(Feature = "-constants", Exclude = false)]
    public class BWCConstants
    {
        public const String BECEVENTKEY = "BWC-Mk2";
    }
}
