/*
 * Serializable record for one BCH entry, carrying an integer ID and model, IP and MAC strings
 * through plain get/set properties with no checks. The strings start null and ID starts at 0.
 * BWCFEInfo.BCH holds a list of these.
 */
using System;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// BCH情報クラス(Ver23仕様)
    /// </summary>
    [Serializable]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class BCHInfo
    {
        private int id;
        public int ID
        {
            get { return id; }
            set { id = value; }
        }

        private string model;
        public string Model
        {
            get { return model; }
            set { model = value; }
        }

        private string ip;
        public string IP
        {
            get { return ip; }
            set { ip = value; }
        }

        private string mac;
        public string MAC
        {
            get { return mac; }
            set { mac = value; }
        }
    }

}
