/*
 * A name/value pair of strings that supports both binary and data-contract serialization. The
 * parameterless constructor leaves both values null for serializers to fill, and the two-argument
 * constructor sets them directly.
 */
using System;
using System.Runtime.Serialization;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    [System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
    [Serializable()]
    [DataContract()]
    public sealed class SetParamData
    {
        [System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
        [DataMember()]
        public string ParamName
        {
            get;
            set;
        }

        [System.Reflection.Obfuscation(Feature = "-rename", Exclude = false)]
        [DataMember()]
        public string ParamValue
        {
            get;
            set;
        }

        public SetParamData()
        {
        }

        public SetParamData(string aName, string aValue)
        {
            ParamName = aName;
            ParamValue = aValue;
        }
    }
}
