/*
 * Serializable data contract that groups the values for a login request: an admin-mode flag, a
 * user name and password, and a host name and port number.
 */
using System.Reflection;
using System.Runtime.Serialization;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    [Obfuscation(Exclude = false, Feature = "-rename")]
    [DataContract]
    public class LoginRequestData
    {
        [DataMember]
        public bool adminMode { get; set; }
        [DataMember]
        public string userName { get; set; }
        [DataMember]
        public string userPass { get; set; }
        [DataMember]
        public string hostName { get; set; }
        [DataMember]
        public int port { get; set; }
    }
}
