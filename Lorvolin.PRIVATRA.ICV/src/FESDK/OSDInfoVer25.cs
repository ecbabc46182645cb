// @file OSDInfoVer25.cs
// @brief OSD設定情報ver25クラスを定義する
using System;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// OSD設定情報クラス(ver25仕様)
    /// </summary>
    [Serializable]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class OSDInfoVer25 : OSDInfo
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public OSDInfoVer25()
        {
            // Only the two VehicleID switches are set here. The time and trigger switches and
            // DisplayPosition keep their enum's zero value until assigned, after the base OSDInfo
            // constructor has run.
            _osdVehicleIDFrontSwitch = SwitchValue.Off;
            _osdVehicleIDOtherSwitch = SwitchValue.Off;
        }

        /// <summary>
        /// Has no initializer, so it reads as the zero value of DisplayPosition on a new instance.
        /// </summary>
        private DisplayPosition _displayPosition;
        /// <summary>
        /// ビデオ出力の表示モード切り替え
        /// </summary>
        public DisplayPosition DisplayPosition
        {
            get { return _displayPosition; }
            set { _displayPosition = value; }
        }

        /// <summary>
        /// Each on-screen item has a Front switch and an Other switch. The two are stored
        /// separately, so the front camera and the remaining cameras can show different overlays.
        /// </summary>
        private SwitchValue _osdTimeFrontSwitch;
        /// <summary>
        /// 時刻表示(Front)のオン/オフ
        /// </summary>
        public SwitchValue OsdTimeFrontSwitch
        {
            get { return _osdTimeFrontSwitch; }
            set { _osdTimeFrontSwitch = value; }
        }

        private SwitchValue _osdTimeOtherSwitch;
        /// <summary>
        /// 時刻表示(その他カメラ)のオン/オフ
        /// </summary>
        public SwitchValue OsdTimeOtherSwitch
        {
            get { return _osdTimeOtherSwitch; }
            set { _osdTimeOtherSwitch = value; }
        }

        /// <summary>
        /// Trigger display is not reset by the constructor, unlike the VehicleID switches.
        /// </summary>
        private SwitchValue _osdTriggerFrontSwitch;
        /// <summary>
        /// トリガー発生の表示(Front)のオン/オフ
        /// </summary>
        public SwitchValue OsdTriggerFrontSwitch
        {
            get { return _osdTriggerFrontSwitch; }
            set { _osdTriggerFrontSwitch = value; }
        }

        private SwitchValue _osdTriggerOtherSwitch;
        /// <summary>
        /// トリガー発生の表示(その他カメラ)のオン/オフ
        /// </summary>
        public SwitchValue OsdTriggerOtherSwitch
        {
            get { return _osdTriggerOtherSwitch; }
            set { _osdTriggerOtherSwitch = value; }
        }

        /// <summary>
        /// VehicleID表示(Front)のオン/オフ
        /// </summary>
        private SwitchValue _osdVehicleIDFrontSwitch;
        /// <summary>
        /// Set to Off in the constructor as well as having no initializer.
        /// </summary>
        public SwitchValue OsdVehicleIDFrontSwitch
        {
            get { return _osdVehicleIDFrontSwitch; }
            set { _osdVehicleIDFrontSwitch = value; }
        }

        /// <summary>
        /// VehicleID表示(その他カメラ)のオン/オフ
        /// </summary>
        private SwitchValue _osdVehicleIDOtherSwitch;
        public SwitchValue OsdVehicleIDOtherSwitch
        {
            get { return _osdVehicleIDOtherSwitch; }
            set { _osdVehicleIDOtherSwitch = value; }
        }
    }
}
