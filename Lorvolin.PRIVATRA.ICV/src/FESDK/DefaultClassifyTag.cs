/*
 * Holds one default classification tag string. It starts empty, and the setter stores whatever it
 * is given, including null.
 */
using System;
using Lorvolin.PRIVATRA.ICV.Encryptions;
using System.Xml.Serialization;
using System.Reflection;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// 既定の区分タグを持つクラス
    /// </summary>
    [Serializable]
    [System.Reflection.Obfuscation(Feature = "-rename", Exclude = (false))]
    public class DefaultClassifyTag
    {
        private string defaultTag = string.Empty;

        public string DefaultTag
        {
            get { return defaultTag; }
            set { defaultTag = value; }
        }
    }
}
