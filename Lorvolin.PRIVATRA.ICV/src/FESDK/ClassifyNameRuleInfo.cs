/*
 * Defines the object shape that XmlSerializer maps for CFN registration rules. A CFNRule holds a
 * Hash string and an array of Info blocks. Each block names a class in an attribute and carries
 * one CFN rule and one Offload element. CFN carries format, example and description text, and
 * Offload carries an optional priority.
 */
#region using

using System;
using System.Reflection;
using System.Xml.Serialization;

#endregion

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    #region Member

    /// <summary>
    /// CFNの登録規則を持つクラス
    /// </summary>
    [Serializable]
    [Obfuscation(Feature = "-rename",
        Exclude = (false))]
    public class CFNRule
    {
        public string Hash;

        public Info[] HashBlock;
    }

    /// <summary>
    /// CFNのClassInfoを持つクラス
    /// </summary>
    [Serializable]
    [Obfuscation(Feature = "-rename",
        Exclude = (false))]
    public class Info
    {
        /// <summary>
        /// Written as an attribute of the Info element rather than as a child element.
        /// </summary>
        [XmlAttribute]
        public string clsname;
        public CFN CFN;
        public Offload Offload;
    }

    /// <summary>
    /// CFNの規則を持つクラス
    /// </summary>
    [Serializable]
    [Obfuscation(Feature = "-rename",
        Exclude = (false))]
    [Obfuscation(Feature = "-constants",
        Exclude = (false))]
    public class CFN
    {
        /// <summary>
        /// CFNの拡張フィールド登録文字数
        /// </summary>
        public const int MAX_LENGTH_FORMAT = 256;

        /// <summary>
        /// CFNの備考登録文字数
        /// </summary>
        public const int MAX_LENGTH_EXAMPLE = 50;

        /// <summary>
        /// CFNの説明登録文字数
        /// </summary>
        public const int MAX_LENGTH_DESCRIPTION = 1024;

        /// <summary>
        /// The length constants above are not applied here; Format, Example and Description accept
        /// strings of any length.
        /// </summary>
        [XmlAttribute]
        public string req;
        public string Format;
        public string Example;
        public string Description;
    }

    /// <summary>
    /// CFNのOffloadを持つクラス
    /// </summary>
    [Serializable]
    [Obfuscation(Feature = "-rename",
        Exclude = (false))]
    public class Offload
    {
        /// <summary>
        /// Hidden from XmlSerializer so the nullable value is written only through Xmlpriority.
        /// </summary>
        [XmlIgnore]
        public int? priority { get; set; }

        [XmlAttribute("priority")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public int Xmlpriority
        {
            // Reading this while priority is null throws InvalidOperationException. XmlSerializer
            // reads it only when XmlprioritySpecified is true.
            get { return priority.Value; }
            set { priority = value; }
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool XmlprioritySpecified
        {
            // XmlSerializer checks this Specified property, so the priority attribute is left out
            // whenever priority is null.
            get { return priority != null; }
        }
    }

    #endregion
}
