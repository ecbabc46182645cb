/*
 * Defines a remotable object that forwards a WCamPack request to whatever handler the hosting
 * process attaches to callEvent, and returns the handler's result through the same ref parameter.
 * getData wraps the pack in a ClassWCamEventArg, raises the event, then copies the possibly
 * changed pack back; a handler exception becomes a false return. The remaining types are
 * serializable payloads: enums for request kinds, modes, states and errors, and containers for
 * camera settings, status, subnets and licenses. WCamPack carries its input and output as object,
 * so both sides must agree on which type goes with each WCAM_DATA value.
 */
using RemoteObjectWCam;
using System;
using System.Collections.Generic;
using static RemoteObjectWCam.WearableCameraInfo;

namespace RemoteObjectWCam
{
    public class WearableCamera : MarshalByRefObject
    {
        /// <summary>
        /// Returning null gives the object an infinite remoting lease, so it is not disconnected
        /// after a period without calls.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        public event CallEventHandler callEvent;
        /// <summary>
        /// The argument is passed by ref, so a handler may either set packData or replace the whole
        /// args object; getData reads back whichever one args refers to after the call.
        /// </summary>
        public delegate void CallEventHandler(ref ClassWCamEventArg e);
        /// <summary>
        /// With no handler attached this returns true and leaves pack unchanged. With several
        /// handlers, each runs in turn on the same args variable, so later handlers see earlier
        /// changes.
        /// </summary>
        public bool getData(ref WCamPack pack)
        {
            bool ret = true;

            try
            {
                if (null != this.callEvent)
                {
                    ClassWCamEventArg args = new ClassWCamEventArg(ref pack);
                    this.callEvent(ref args);
                    // WCamPack is a struct, so args holds its own copy; without this write-back
                    // nothing the handler set would reach the caller.
                    pack = args.packData;
                }
            }
            catch
            {
                // If the handler throws, the write-back above is skipped, so the caller's pack
                // keeps the value it was passed with.
                ret = false;
            }
            return ret;
        }
        /// <summary>
        /// Carries one WCamPack copy from getData to the handler and back through packData.
        /// </summary>
        public class ClassWCamEventArg : EventArgs
        {
            private WCamPack _pack;

            public WCamPack packData
            {
                get
                {
                    return this._pack;
                }
                set
                {
                    this._pack = value;
                }
            }
            public ClassWCamEventArg(ref WCamPack pack)
            {
                this._pack = pack;
            }
        }
    }

    // RemoteObjectWCam の列挙型情報
    public class WearableCameraEnumInfo
    {
        // WCAMRemoteのモード情報
        public enum WCAM_MODE
        {
            M_SINGLE = 0,                                   // 単局モード
            M_MULTI = 1,                                    // 多局モード
            // The names the back-end server uses
            WCAM_MODE_NOMAL = M_SINGLE,
            /// <summary>
            /// These aliases share the underlying values of M_SINGLE (0) and M_MULTI (1), so they
            /// compare equal, and ToString on such a value may return either name.
            /// </summary>
            WC_MODE_PAIR = M_MULTI,
        }
        // Wearable Camera の動作状態情報
        public enum WCAM_STATUS
        {
            CONNECTING,                                     // 未接続
            CONNECTED                                       // 接続済み
        }
        // Wearable Camera のダウンロード状態情報
        public enum WCAM_DWNSTAT
        {
            DS_DISCONNECT,                        // 未接続
            DS_CONNECT,                           // 接続中
            DS_DOWNLOAD,                          // ダウンロード中
            /// <summary>
            /// DS_UNMANAGE has the underlying value 3.
            /// </summary>
            DS_UNMANAGE
        }
        // Wearable Camera のアップロード状態情報
        public enum WCAM_UPDSTAT
        {
            US_NONE,                              // 未接続
            US_CONNECT,                           // 接続中
            US_UPLOAD,                            // アップロード中
            /// <summary>
            /// US_UNMANAGE is 3; WCAM_UPDSTAT_BEFORE below is another name for US_NONE (0), not a
            /// new state.
            /// </summary>
            US_UNMANAGE,
            // The name the back-end server uses
            WCAM_UPDSTAT_BEFORE = US_NONE
        }
        // Wearable Camera のエラー ID 情報
        public enum WCAM_ERR_ID
        {
            /// <summary>
            /// Non is 0, the default, so a newly created WCamPack reports no error until errID is
            /// set.
            /// </summary>
            Non,                                            // エラーなし
            ErrMacAddress,                                  // Macアドレスが存在しない
            ErrInputValue,                                  // 設定値が不正である
            ErrUpdate                                       // 更新データの排他エラー
        }
        // WCAMRemote 内のデータ
        public enum WCAM_DATA
        {
            GetCameraSetting,                               // カメラ設定情報の取得
            GetSubnetSetting,                               // サブネットアドレス情報の取得
            GetCameraStatus,                                // カメラ状態の取得
            GetCameraUploadStatus,                          // カメラのアップロード状態の取得
            GetWearableCameraLicense,                       // ライセンス情報の取得
            SetCameraSetting,                               // カメラ設定情報の更新
            SetUserId,                                      // カメラ使用者の更新
            SetSubnetSetting,                               // サブネットアドレス情報の更新
            SetCameraLED,                                   //LED点灯の更新
            // The names the back-end server uses for the same requests
            WCTYPE_GETINFO = GetCameraStatus,
            /// <summary>
            /// Each WCTYPE name reuses an existing value rather than adding one, and the pairs do
            /// not follow declaration order: for example, WCTYPE_GETINFO is GetCameraStatus (2),
            /// while WCTYPE_GETENABLESTATUS is GetCameraSetting (0).
            /// </summary>
            WCTYPE_GETSTATUS = GetCameraUploadStatus,
            WCTYPE_GETENABLESTATUS = GetCameraSetting,
            WCTYPE_GETSUBNET = GetSubnetSetting,
            WCTYPE_GETLICENSE = GetWearableCameraLicense,
            WCTYPE_SETWCAMINFO = SetCameraSetting,
            WCTYPE_SETOFFICERID = SetUserId,
            WCTYPE_SETSUBNETMASK = SetSubnetSetting,
            WCTYPE_SETLED = SetCameraLED
        }
    }

    // RemoteObjectWCam 内のクラス情報
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
    public class WearableCameraInfo : WearableCameraEnumInfo
    {
        public const string ipcServerName = "ipc://wcamServer/WearableCamera";

        /// <summary>
        /// Marked Serializable so the struct can be copied by value across the remoting boundary as
        /// getData's ref parameter.
        /// </summary>
        [Serializable]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public struct WCamPack
        {
            /// <summary>
            /// Defaults to 0, which is GetCameraSetting, when the pack is not explicitly filled in.
            /// </summary>
            public WCAM_DATA mode;
            public object param;
            public object getData;
            public WCAM_ERR_ID errID;
        }

        [Serializable]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public struct StatusInfo
        {
            [Serializable]
            [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
            public struct Status
            {
                public WCAM_MODE OpeForm;                  // 動作モード
                public string OfficerID;                  // 登録 Office ID 情報
                public int Port;                          // Wearable camera ポート情報
                public WCAM_DWNSTAT DwnStatus;             // ダウンロード状態
                public WCAM_UPDSTAT UpdStatus;             // アップロード状態
                public string RemainStr;                  // 録画残時間
                public bool RsvNonMng;                    // 管理外の Wearable camera から予約完了か
                public bool Control;                      // 外部パケットに対しているか
                public bool Complete;                     // アップロード、ダウンロード処理が完了している。
                /// <summary>
                /// OptionalField lets deserialization succeed when the incoming data has no Charge
                /// value, leaving it null.
                /// </summary>
                [System.Runtime.Serialization.OptionalField(VersionAdded = 9)]
                public int? Charge;//充電状態
                public long? FreeSpace;//空き容量
                public long? TotalCapacity;//容量
            }
        }

        [Serializable]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class WcamInfoInfo
        {
            [Serializable]
            [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
            public class WcamInfo
            {
                /// <summary>
                /// A struct field, so it starts with all members zeroed or null; CamInfo is created
                /// eagerly, so it is never null on a new WcamInfo.
                /// </summary>
                public StatusInfo.Status CamStat;            // Office ID 登録カメラ動作情報（動作状態）
                public CameraInfo.Camera CamInfo = new CameraInfo.Camera();             // Office ID 登録カメラ動作情報（カメラ情報）
            }

            /// <summary>
            /// String-keyed: Add throws on a duplicate key, while the indexer overwrites the
            /// existing entry.
            /// </summary>
            public Dictionary<string, WcamInfo> CameraStatus = new Dictionary<string, WcamInfo>();       // カメラ詳細設定情報
        }

        [Serializable]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class CameraInfo
        {
            [Serializable]
            [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
            public class Camera
            {
                public string Mac;                        // カメラ MAC address 情報
                public string Ip;                         // カメラ IP address 情報
                public string Title;                      // カメラ Title 情報
                public string Serial;                     // serial number
                public string Version;                    // camera software version
                public string User;                       // camera user id
                public string Password;                   // camera user password
                public string LastUploadDate;             // camera upload date
                /// <summary>
                /// Shared backing store for Timeadjusting and TimeadjustingString, so writing
                /// either property changes what the other reads.
                /// </summary>
                private string _timeadjustingString;        // time adjusting mode
                [System.Runtime.Serialization.OptionalField(VersionAdded = 2)]
                public bool? install;//ビデオ接続、使用状態（2K化前はあり得なかった状態が存在するか）
                public string Modelname;//機種（MK1、MK2）
                public bool Timeadjusting
                {
                    get
                    {
                        // The comparison is exact and case-sensitive. Only "OFF" reads as false,
                        // so null, "ON", "off" or an empty string all read as true; a fresh Camera
                        // therefore reports true.
                        if (this._timeadjustingString == "OFF")
                            return false;
                        else
                            return true;
                    }
                    set
                    {
                        // Writes only "ON" or "OFF", so a bool round-trip through this property
                        // always reads back the same value.
                        if (value)
                            this._timeadjustingString = "ON";
                        else
                            this._timeadjustingString = "OFF";
                    }
                }
                public string TimeadjustMk2string;//時刻同期OFF、MK1と2K、5Kのキー値違い
                /// <summary>
                /// Stores any text unchecked. For example, setting "off" here makes Timeadjusting
                /// read true.
                /// </summary>
                public string TimeadjustingString
                {
                    get
                    {
                        return this._timeadjustingString;
                    }
                    set
                    {
                        this._timeadjustingString = value;
                    }
                }
                [System.Runtime.Serialization.OptionalField(VersionAdded = 3)]
                public string VideoResolution;//ビデオ解像度
                public string VideoBps;//ビデオ品質
                public string AudioBps;//オーディオ品質

            }

            /// <summary>
            /// Camera entries keyed by string; Camera is a class, so entries are shared references
            /// rather than copies.
            /// </summary>
            public Dictionary<string, Camera> CameraSetting = new Dictionary<string, Camera>();       // カメラ詳細設定情報
        }

        [Serializable]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class SubnetInfo
        {
            [Serializable]
            [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
            public class Subnet
            {
                public string NetAddr;                    // Subnet address
                public string Mask;                       // Subnet mask
            }

            /// <summary>
            /// Ordered list that may hold duplicate or empty entries; nothing here checks NetAddr
            /// or Mask.
            /// </summary>
            public List<Subnet> SubnetSetting = new List<Subnet>();       // サブネット設定情報
        }

        [Serializable]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class LicenseInfo
        {
            [Serializable]
            [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
            public class License
            {
                public bool FeatureEnabled;          // Wearable camera license 機能状態
                /// <summary>
                /// A plain int, with no range enforced in this type.
                /// </summary>
                public int LicensedNumber;           // Wearable camera license 数
                public string LicenseID;             // Wearable camera Office ID
                public bool DesktopExperience;      //デスクトップエクスペリエンスがサーバにインストール済みかどうか
            }
        }
    }
}
