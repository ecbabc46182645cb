/*
 * Maps permission data for XML serialization: a Hash string and an array of Info blocks. Each
 * block pairs an ID, written as an XML attribute, with a permission value stored as a long.
 */
using System;
using System.Xml.Serialization;
using System.Reflection;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// 権限情報を持つクラス
    /// </summary>
    [Serializable]
    [Obfuscation(Feature = "-rename", Exclude = (false))]
    public class Permission
    {
        /// <summary>
        /// エレメントのリスト
        /// </summary>
        [Serializable]
        [Obfuscation(Feature = "-rename", Exclude = (false))]
        public class Info
        {
            [XmlAttribute]
            public string ID;
            public long Permission;
        }

        public string Hash;
        public Info[] HashBlock;
    }
}
