using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Management;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    //MANTIS:0006035: 2014-10-07 MOD Start
    /// <summary>
    /// BWCレスポンス情報一覧
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    [DataContract]
    public class BWCNetworkList
    {
        // Bluetooth接続通信を使用するか
        [DataMember]
        public bool bleRegistration;

        /// <summary>
        /// WLAN情報リスト
        /// </summary>
        [DataMember]
        public List<BWCNetworkInfo> wlanList;

        /// <summary>
        /// ble情報リスト
        /// </summary>
        [DataMember]
        public List<BWCNetworkInfo> bleList;
    }

    /// <summary>
    /// BWCレスポンス情報
    /// </summary>
    public class BWCNetworkInfo
    {
        // リスト接続番号

        [DataMember]
        public Int32 Index;

        // 使用ユニットタイプ
        [DataMember]
        public String Model;

        // BWCシリアル番号
        [DataMember]
        public String Serial;

        // フォーマット時の論理MACアドレス
        [DataMember]
        public String MAC;

        // LastAccessDate情報
        [DataMember]
        public String LastAccessDate;

    }
    //MANTIS:0006035: 2014-10-07 MOD End
}
