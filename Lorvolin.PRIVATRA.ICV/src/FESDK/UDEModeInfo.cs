/*
 * Holds a serializable bundle of settings: an on/off flag plus four nested value objects for
 * device management, contents management, proxy and notification, along with a separate SSLInfo
 * holding three verification flags. The constructor creates each nested object, so a fresh
 * instance returns no null from its getters, and each nested object carries its own field
 * defaults. All properties are plain pass-through accessors with no validation. Range checks on
 * ports or intervals, and handling of null after a setter assigns null, are left to callers.
 */
using System;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// Fields rather than properties are what a [Serializable] formatter records, so renaming a
    /// private field here or in a nested class changes the stored form.
    /// </summary>
    [Serializable]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class UDEModeInfo
    {

        /// <summary>
        /// Defaults to false, so a new instance starts with the mode off.
        /// </summary>
        private bool modeUDE;

        private DMInfoValue dmInfo;

        private CMInfoValue cmInfo;

        private ProxyValue proxy;

        private NotificationValue notification;

        /// <summary>
        /// Creating the four objects here instead of leaving them null lets callers read nested
        /// values such as DMInfo.Port straight away. A deserialized instance takes the stored
        /// values instead.
        /// </summary>
        public UDEModeInfo()
        {
            // デフォルト値のセット
            dmInfo = new DMInfoValue();
            cmInfo = new CMInfoValue();
            proxy = new ProxyValue();
            notification = new NotificationValue();
        }
        /// <summary>
        /// UDEモードの有効／無効を取得する
        /// </summary>
        /// <value></value>
        public bool ModeUDE 
        {
            get
            {
                return modeUDE;
            }
            set
            {
                modeUDE = value;
            }
        }

        /// <summary>
        /// DeviceManagement制御情報を取得する
        /// </summary>
        /// <value></value>
        public DMInfoValue DMInfo
        {
            get
            {
                return dmInfo;
            }
            // Null is accepted and makes the getter return null from then on, so code reading
            // DMInfo.Domain must guard against it wherever a caller may assign null; the other
            // three setters behave the same way.
            set
            {
                dmInfo = value;
            }
        }

        /// <summary>
        /// ContentsManagement制御情報を取得する
        /// </summary>
        /// <value></value>
        public CMInfoValue CMInfo
        {
            get
            {
                return cmInfo;
            }
            set
            {
                cmInfo = value;
            }
        }

        /// <summary>
        /// Proxy制御情報を取得する
        /// </summary>
        /// <value></value>
        public ProxyValue Proxy
        {
            get
            {
                return proxy;
            }
            set
            {
                proxy = value;
            }
        }

        /// <summary>
        /// Notification制御情報を取得する
        /// </summary>
        /// <value></value>
        public NotificationValue Notification
        {
            get
            {
                return notification;
            }
            set
            {
                notification = value;
            }
        }

        /// <summary>
        /// Device management settings; a new object starts with empty strings, port 8990 and
        /// keep-alive 60, so its strings are not null unless a setter assigns null.
        /// </summary>
        [Serializable]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class DMInfoValue
        {
            private string customerID = "";

            private string domain = "";

            private int port = 8990;

            private int keepAlive = 60;

            private string userName= "";

            private string password = "";

            /// <summary>
            /// DM：顧客IDを取得・設定する
            /// </summary>
            /// <value></value>
            public string CustomerID
            {
                get
                {
                    return customerID;
                }
                set
                {
                    customerID = value;
                }
            }


            /// <summary>
            ///  DM：ドメインを取得・設定する
            /// </summary>
            /// <value></value>
            public string Domain
            {
                get
                {
                    return domain;
                }
                set
                {
                    domain = value;
                }
            }

            /// <summary>
            /// DM：ポートを取得・設定する
            /// </summary>
            /// <value></value>
            public int Port
            {
                get
                {
                    return port;
                }
                // No range check: any int, including zero or a negative value, is stored as given,
                // and KeepAlive works the same way.
                set
                {
                    port = value;
                }
            }

            /// <summary>
            /// DM：Keep-Alive間隔を取得・設定する
            /// </summary>
            /// <value></value>
            public int KeepAlive
            {
                get
                {
                    return keepAlive;
                }
                set
                {
                    keepAlive = value;
                }
            }
            public string UserName
            {
                get
                {
                    return userName;
                }
                set
                {
                    userName = value;
                }
            }
            public string Password
            {
                get
                {
                    return password;
                }
                set
                {
                    password = value;
                }
            }
        }

        /// <summary>
        /// Contents management settings; a new object starts with an empty domain and URL path and
        /// with port 443.
        /// </summary>
        [Serializable]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class CMInfoValue
        {
            private string domain = "";

            private int port = 443;

            private string urlPath = "";


            /// <summary>
            /// CM：ドメインを取得・設定する
            /// </summary>
            /// <value></value>
            public string Domain
            {
                get
                {
                    return domain;
                }
                set
                {
                    domain = value;
                }
            }

            /// <summary>
            /// CM：ポートを取得・設定する
            /// </summary>
            /// <value></value>
            public int Port
            {
                get
                {
                    return port;
                }
                set
                {
                    port = value;
                }
            }

            /// <summary>
            /// CM：URLパスを取得・設定する
            /// </summary>
            /// <value></value>
            public string UrlPath
            {
                get
                {
                    return urlPath;
                }
                set
                {
                    urlPath = value;
                }
            }
        }

        /// <summary>
        /// Proxy settings; UseProxy starts false, and the empty Url and port 8080 are kept even
        /// while the proxy is off.
        /// </summary>
        [Serializable]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class ProxyValue
        {
            private bool useProxy;

            private string url= "";

            private int port= 8080;

            /// <summary>
            /// Proxy：Proxyを使用するか取得・設定する
            /// </summary>
            /// <value></value>
            public bool UseProxy
            {
                get
                {
                    return useProxy;
                }
                set
                {
                    useProxy = value;
                }
            }

            /// <summary>
            /// Proxy：URLを取得・設定する
            /// </summary>
            /// <value></value>
            public string Url
            {
                get
                {
                    return url;
                }
                set
                {
                    url = value;
                }
            }

            /// <summary>
            /// Proxy：ポートを取得・設定する
            /// </summary>
            /// <value></value>
            public int Port
            {
                get
                {
                    return port;
                }
                set
                {
                    port = value;
                }
            }
        }

        /// <summary>
        /// Holds only the notification interval, which is 60 on a new object; no unit is defined
        /// here.
        /// </summary>
        [Serializable]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class NotificationValue
        {
            private int interval = 60;

            /// <summary>
            /// Notification：通知間隔を取得・設定する
            /// </summary>
            /// <value></value>
            public int Interval
            {
                get
                {
                    return interval;
                }
                set
                {
                    interval = value;
                }
            }
        }
    }

    /// <summary>
    /// All three flags start false as auto-property defaults. UDEModeInfo holds no SSLInfo, so this
    /// object is created and stored on its own.
    /// </summary>
    [Serializable]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class SSLInfo
    {
        public bool boCertificateVerification { get; set; }
        public bool boFqdnVerification { get; set; }
        public bool boProhibitSelfSignedCertificates { get; set; }
    }
}
