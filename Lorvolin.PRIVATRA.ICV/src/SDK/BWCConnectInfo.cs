/*
 * Holds the process-wide connection and login state for the BWC. One instance, created eagerly and
 * returned by GetInstance, carries flags for USB, LAN and WiFi-Direct-only links, the logged-in
 * role, the device IP address, the officer ID and the fetched file list. Setting IsConnectLAN to
 * false also wipes the role, IP address and officer ID. Status turns the flags into one connection
 * type.
 */
using System.Net;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    public class BWCConnectInfo
    {
        /// <summary>
        /// Built once when the class is first used; with the private constructor this is the only
        /// instance there is.
        /// </summary>
        private static BWCConnectInfo instance = new BWCConnectInfo();

        /// <summary>
        /// Strings start empty and FileList starts as an empty array, so none of them is null
        /// before a connection.
        /// </summary>
        private BWCConnectInfo()
        {
            LoginTypeStatus = LoginType.Nothing;
            IPAddress = "";
            OfficerID = "";
            FileList = new string[] { };
        }

        /// <summary>
        /// シングルトンとして生成
        /// </summary>
        /// <returns></returns>
        public static BWCConnectInfo GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// 接続種別
        /// </summary>
        public enum ConnectType
        {
            Disconnect,
            ConnectUSB,
            ConnectLAN
        }

        /// <summary>
        /// 操作者種別
        /// </summary>
        public enum LoginType
        {
            Nothing,
            Officer,
            Admin
        }

        /// <summary>
        /// BWCに対するWiFi Directのみでの接続
        /// </summary>
        public bool IsConnectBWCOnly { get; set; }
        /// <summary>
        /// USB接続されているか
        /// </summary>
        public bool IsConnectUSB { get; set; }
        private bool isConnectLAN;
        /// <summary>
        /// LAN接続されているか
        /// </summary>
        public bool IsConnectLAN
        {
            get { return isConnectLAN; }
            set
            {
                isConnectLAN = value;
                // Only a false assignment clears session data; setting true keeps the old values.
                // IsConnectUSB has no such reset, and IsAuthenticationCompleted and FileList are
                // left as they are here.
                if (!value)
                {
                    LoginTypeStatus = LoginType.Nothing;
                    IPAddress = "";
                    OfficerID = "";
                }
            }
        }

        /// <summary>
        /// 接続状態取得処理
        /// </summary>
        public ConnectType Status
        {
            get
            {
                // Reads the static instance, which is the same object as this. LAN is checked
                // first, so with both LAN and USB true the result is ConnectLAN; with neither it
                // is Disconnect.
                if (instance.IsConnectLAN)
                {
                    return ConnectType.ConnectLAN;
                }
                else if (instance.IsConnectUSB)
                {
                    return ConnectType.ConnectUSB;
                }
                return ConnectType.Disconnect;
            }
        }

        /// <summary>
        /// ログイン状態
        /// </summary>
        public LoginType LoginTypeStatus { get; set; }

        /// <summary>
        /// 接続中の本体のIPアドレス
        /// </summary>
        public string IPAddress { get; set; }

        /// <summary>
        /// 接続しているOfficer ID
        /// </summary>
        public string OfficerID { get; set; }

        /// <summary>
        /// 認証が行われたかどうか
        /// </summary>
        public bool IsAuthenticationCompleted { get; set; }

        /// <summary>
        /// 接続後mk4のフォルダから取得したファイル一覧
        /// </summary>
        public string[] FileList { get; set; }
    }
}
