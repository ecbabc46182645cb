using System.Runtime.Serialization;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// 時刻設定保持クラス
    /// </summary>
    [DataContract]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class BWCTimeSetting
    {
        /// <summary>
        /// タイムゾーン略称
        /// </summary>
        [DataMember]
        public string TimeZoneShortName { get; set; }
        /// <summary>
        /// タイムゾーン名称
        /// </summary>
        [DataMember]
        public string TimeZoneLongName { get; set; }
        /// <summary>
        /// サマータイム変更ルール候補
        /// </summary>
        [DataMember]
        public string TimeZoneRule { get; set; }
    }
}
