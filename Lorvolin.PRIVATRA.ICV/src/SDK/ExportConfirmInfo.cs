/*
 * Holds the answer to an export confirmation as a serializable data contract: the ICVMsgBoxResult
 * that was picked plus an isAll flag.
 */
using System.Runtime.Serialization;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    [DataContract]
    public class ExportConfirmInfo
    {
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public ICVMsgBoxResult result { get; set; }

        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool isAll { get; set; }
    }

 
}
