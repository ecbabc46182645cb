/*
 * Serializable settings bundle built from plain get/set properties: two officer check modes, VPU
 * alarm and relay switches, simple-recording switches, a BCH registration timer and list, and a
 * nested BLE block. The constructor gives the BCH list and the BLE block non-null starting values
 * and sets the recording and VPU switches to Off. The two officer check modes are not touched
 * there, so they hold SwitchValue's zero value. BLEValue in turn creates a fixed array of
 * BLEregisterdValue slots, each holding empty strings. A fresh object can therefore be read down
 * to each registration's fields without null checks, although the BCH list starts empty.
 */
using System;
using System.Collections.Generic;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// BWCFE情報クラス(Ver23仕様)
    /// </summary>
    [Serializable]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class BWCFEInfo
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BWCFEInfo()
        {
            // Starts as an empty list rather than null, so callers can Add entries straight away.
            // The BCH setter can still replace it with null.
            this.bch = new List<BCHInfo>();
            // Running the BLEValue constructor here creates its ten pre-filled registration slots.
            this.ble = new BLEValue();

            this.vpuAlarm = SwitchValue.Off;
            this.simRecStart= SwitchValue.Off;
            this.vpuRelay= SwitchValue.Off;
            this.simRecStop = SwitchValue.Off;
            this.recExtend = SwitchValue.Off;
        }

        /// <summary>
        /// Modes A and B are independent values with no initializer, and nothing in this class
        /// links them.
        /// </summary>
        private SwitchValue officerCheckModeA;
        public SwitchValue OfficerCheckModeA
        {
            set { this.officerCheckModeA = value; }
            get { return officerCheckModeA; }
        }

        private SwitchValue officerCheckModeB;
        public SwitchValue OfficerCheckModeB
        {
            set { this.officerCheckModeB = value; }
            get { return officerCheckModeB; }
        }

        /// <summary>
        /// VPUアラーム
        /// </summary>
        private SwitchValue vpuAlarm =SwitchValue.Off;
        public SwitchValue VPUAlarm
        {
            set { this.vpuAlarm = value; }
            get { return vpuAlarm; }
        }

        /// <summary>
        /// BCH登録ON時間(1minUnit)
        /// </summary>
        private int regOnTimer;
        /// <summary>
        /// Starts at 0, unlike BLE.BLERegOnTimer, which starts at 30. No range check is made on
        /// assignment.
        /// </summary>
        public int RegOnTimer
        {
            set { this.regOnTimer = value; }
            get { return this.regOnTimer; }
        }

        /// <summary>
        /// BCH登録可否情報
        /// </summary>
        private List<BCHInfo> bch;
        /// <summary>
        /// BCH登録可否情報
        /// </summary>
        public List<BCHInfo> BCH
        {
            // Stores the caller's list reference itself, so later changes the caller makes to that
            // list show up here.
            set { this.bch = value; }
            get { return bch; }
        }

        #region 簡易録画
        /// <summary>
        /// 簡易録画開始／停止ボタンの押下
        /// </summary>
        private SwitchValue simRecStart = SwitchValue.Off;
        /// <summary>
        /// 簡易録画開始／停止ボタンの押下
        /// </summary>
        public SwitchValue SimRecStart
        {
            set { this.simRecStart = value; }
            get { return this.simRecStart; }
        }

        /// <summary>
        /// VPUリレー
        /// </summary>
        private SwitchValue vpuRelay = SwitchValue.Off;
        /// <summary>
        /// VPUリレー
        /// </summary>
        public SwitchValue VPURelay
        {
            set { this.vpuRelay = value; }
            get { return this.vpuRelay; }
        }

        /// <summary>
        /// 簡易録画停止
        /// </summary>
        private SwitchValue simRecStop = SwitchValue.Off;
        /// <summary>
        /// 簡易録画停止
        /// </summary>
        public SwitchValue SimRecStop
        {
            set { this.simRecStop = value; }
            get { return this.simRecStop; }
        }

        /// <summary>
        /// 簡易録画延長
        /// </summary>
        private SwitchValue recExtend = SwitchValue.Off;
        /// <summary>
        /// 簡易録画延長
        /// </summary>
        public SwitchValue RecExtend
        {
            set { this.recExtend = value; }
            get { return this.recExtend; }
        }
        #endregion

        /// <summary>
        /// BLE値
        /// </summary>
        private BLEValue ble;
        /// <summary>
        /// The setter accepts any instance, null included, so code that reads BLE after an
        /// assignment cannot count on the instance built by the constructor.
        /// </summary>
        public BLEValue BLE
        {
            set { this.ble = value; }
            get { return ble; }
        }

        /// <summary>
        /// BLE値
        /// </summary>
        [Serializable]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class BLEValue
        {
            /// <summary>
            /// ペアリングデータの保存期間
            /// </summary>
            private int retentionOfPairingData;
            public int RetentionOfPairingData
            {
                set { this.retentionOfPairingData = value; }
                get { return this.retentionOfPairingData; }
            }

            /// <summary>
            /// BLE登録情報
            /// </summary>
            private BLEregisterdValue[] bleRegisterd;
            /// <summary>
            /// Field initializers run before the constructor body, so maxId is already 10 when the
            /// constructor sizes bleRegisterd. Changing maxId later does not resize an existing
            /// array.
            /// </summary>
            protected int maxId = 10;

            /// <summary>
            /// BLE登録情報
            /// </summary>
            public BLEregisterdValue[] BLERegisterd
            {
                // Takes an array of any length. Nothing here enforces the ten slots the
                // constructor creates.
                set { this.bleRegisterd = value; }
                get { return this.bleRegisterd; }
            }

            /// <summary>
            ///  BLE登録可否情報
            /// </summary>
            private SwitchValue bleRegistration = SwitchValue.Off;
            /// <summary>
            /// Registration stays Off until a caller switches it On.
            /// </summary>
            public SwitchValue BLERegistration
            {
                set { this.bleRegistration = value; }
                get { return bleRegistration; }
            }

            /// <summary>
            /// BLE登録ON時間(1minUnit)
            /// </summary>
            private int bleRegOnTimer = 30; // 初期値30min
            /// <summary>
            /// No bounds check is made, so any int, including 0 or a negative value, is stored as
            /// given.
            /// </summary>
            public int BLERegOnTimer
            {
                set { this.bleRegOnTimer = value; }
                get { return this.bleRegOnTimer; }
            }

            /// <summary>
            /// コンストラクタ
            /// </summary>
            public BLEValue()
            {
                bleRegisterd = new BLEregisterdValue[maxId];
                // Each slot gets its own fresh object, so no element is null after construction.
                // For example, BLERegisterd[9].MACAddress reads "".
                for (int loop = 0; loop < maxId; loop++)
                {
                    bleRegisterd[loop] = new BLEregisterdValue();
                }
            }

        }

        /// <summary>
        /// Every field starts as "", but the setters store null as given. A property returns null
        /// only after a caller has assigned null.
        /// </summary>
        [Serializable]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class BLEregisterdValue
        {
            /// <summary>
            /// Model
            /// </summary>
            private string model = "";
            public string Model
            {
                set { this.model = value; }
                get { return this.model; }
            }

            /// <summary>
            /// MACアドレス
            /// </summary>
            private string macAddress = "";
            public string MACAddress
            {
                set { this.macAddress = value; }
                get { return this.macAddress; }
            }

            /// <summary>
            /// 最終接続日時
            /// </summary>
            private string lastAccessDate = "";
            /// <summary>
            /// Kept as a raw string. Nothing here parses or checks the date format.
            /// </summary>
            public string LastAccessDate
            {
                set { this.lastAccessDate = value; }
                get { return this.lastAccessDate; }
            }

            /// <summary>
            /// 警察官ID
            /// </summary>
            private string officerID = "";
            public string OfficerID
            {
                set { this.officerID = value; }
                get { return this.officerID; }
            }
            /// <summary>
            /// Vehicle ID
            /// </summary>
            private string vehicleID = "";
            public string VehicleID
            {
                set { this.vehicleID = value; }
                get { return this.vehicleID; }
            }
        }
    }
}
