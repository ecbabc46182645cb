/*
 * Holds up to ten access point settings plus one connection order value. The constructor fills all
 * ten slots with default WLAN objects. GetSetting returns a slot by number, and Swap exchanges two
 * slots to change their order. None of these members ever puts null into a slot.
 */
using System;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// AP設定情報
    /// </summary>
    [Serializable()]
	[System.Reflection.Obfuscation(Exclude=false, Feature="-rename" )]
	public class WLANInfo
    {
        /// <summary>
        /// アクセスポイント情報
        /// </summary>
        [Serializable()]
		[System.Reflection.Obfuscation(Exclude=false, Feature="-rename" )]
		public class WLAN
        {
            /// <summary>
            /// アクセスポイントのSSID
            /// </summary>
            public string SSID
            {
                get { return ssid; }
                set { ssid = (value == null) ? "" : value; }
            }

            /// <summary>
            /// 暗号化方式
            /// </summary>
            public WLANEncryptionType Encryption
            {
                get { return encryption; }
                set { encryption = value; }
            }
            /// <summary>
            /// アクセスポイントのネットワークID
            /// </summary>
            public string NetworkID
            {
                get { return networkId; }
                set { networkId = (value == null) ? "" : value; }
            }
            /// <summary>
            /// 暗号化キーインデックス　使用状況
            /// 汎用AP経由接続で暗号化を使用する場合に、更新権でのログオンと参照権でのログオンのいずれの場合に適用されるかが変わる。
            /// </summary>
            public int IndexKey
            {
                get { return indexKey; }
                // Values outside 1 to 4 are ignored without notice. The key index therefore starts
                // at 1 and always stays within 1 to 4.
                set { if (value < 1 || value > 4) return; indexKey = value; }
            }
            /// <summary>
            /// ユーザー名
            /// </summary>
            public string Username
            {
                get { return username; }
                set { username = (value == null) ? "" : value; }
            }

            /// <summary>
            /// パスワード
            /// </summary>
            public string Password
            {
                get { return password; }
                set { password = (value == null) ? "" : value; }
            }

            private String ssid = "";
            private WLANEncryptionType encryption = WLANEncryptionType.None;
            private String networkId = "";
            private Int32 indexKey = 1;
            private String username = "";
            /// <summary>
            /// The strings start empty and their setters turn null into empty, so they are never
            /// null after construction or setting. Encryption starts at None.
            /// </summary>
            private String password = "";

        }

        /// <summary>
        /// WLAN経由の接続時の接続確立機能を使用するかを設定します。
        /// </summary>
        private WLANConnectionOrder connectionOrder;

	    /// <summary>
	    /// アクセスポイント情報を登録できる数
	    /// </summary>
	    public int MaxSetting { get { return 10; } }

        /// <summary>
        /// WLAN経由の接続時の接続確立機能を使用するかを設定します。
        /// </summary>
        public WLANConnectionOrder ConnectionOrder
        {
            get { return connectionOrder; }
            set { connectionOrder = value; }
        }

        /// <summary>
        /// アクセスポイント情報を登録できる数 分の登録スペースの作成
        /// </summary>
        private WLAN[] settings = new WLAN[10];

        /// <summary>
        /// 登録数分のアクセスポイント情報の作成
        /// </summary>
        public WLANInfo()
        {
            // The loop runs to MaxSetting (10), which matches the array length of 10, so every
            // slot gets its own WLAN object.
            for (int i = 0; i < MaxSetting; i++)
            {
                settings[i] = new WLAN();
            }
        }

        /// <summary>
        /// アクセスポイント設定情報取得
        /// </summary>
        /// <param name="n">設定番号</param>
        /// <returns>アクセスポイント設定情報</returns>
        public WLAN GetSetting(int n)
        {
            // Returns the live WLAN object, so callers edit settings in place through it. An
            // out-of-range number returns null.
            if (n < 0 || n >= MaxSetting)
                return null;
            return settings[n];
        }
        /// <summary>
        /// アクセスポイント設定情報の順序入れ替え
        /// </summary>
        /// <param name="i">入れ替え番号</param>
        /// <param name="j">入れ替え番号</param>
        /// <returns>成功したか</returns>
        public bool Swap(int i, int j)
        {
            // Both indexes must be within 0 to 9. An i equal to j is allowed and leaves the order
            // unchanged.
            if (i < 0 || i >= MaxSetting || j < 0 || j >= MaxSetting)
                return false;
            // Exchanging references moves each WLAN object intact. For example, Swap(0, 2) makes
            // slot 0 hold what slot 2 held, and slot 2 hold what slot 0 held.
            WLAN wlan = settings[j];
            settings[j] = settings[i];
            settings[i] = wlan;
            return true;
        }
    }
}
