using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using System.Reflection;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.Authentication;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// 
    /// </summary>
    public class FEBase
    {
        #region system information

        /// <summary>
        /// System Information
        /// </summary>
        [DataContract]
        public class SystemInfo
        {
            /// <summary>
            /// Recorder software version
            /// </summary>
            [DataMember] public string recorderVersion;

            /// <summary>
            /// Micor controller version
            /// </summary>
            [DataMember] public string microconVersion;

            /// <summary>
            /// VPU1 MAC address
            /// </summary>
            [DataMember] public string macAddress1;

            /// <summary>
            /// VPU2 MAC address
            /// </summary>
            [DataMember] public string macAddress2;

            /// <summary>
            /// BIOS creation date
            /// </summary>
            [DataMember] public string biosCreationDate;

            /// <summary>
            /// Control panel version
            /// </summary>
            [DataMember] public string controlPanelVersion;

            /// <summary>
            /// SD controller ASIC version
            /// </summary>
            [DataMember] public string sdControllerVersion;

            /// <summary>
            /// Recorder serial number.
            /// </summary>
            [DataMember] public string serialNumber;

            /// <summary>
            /// Recorder model name
            /// </summary>
            [DataMember] public string modelName;
            /// <summary>
            /// レコーダーソフトウェアバージョン
            /// </summary>
            public string RecorderVersion
            {
                get { return recorderVersion; }
                set { recorderVersion = value == null ? "" : value; }
            }
            /// <summary>
            /// マイコンバージョン
            /// </summary>
            public string MicrocontrollerVersion
            {
                get { return microconVersion; }
                set { microconVersion = value == null ? "" : value; }
            }
            /// <summary>
            /// MACアドレス（無線）
            /// </summary>
            public string RecorderMACAddress1
            {
                get { return macAddress1; }
                set { macAddress1 = value == null ? "" : value; }
            }
            /// <summary>
            /// MACアドレス（映像保管）
            /// </summary>
            public string RecorderMACAddress2
            {
                get { return macAddress2; }
                set { macAddress2 = value == null ? "" : value; }
            }
            /// <summary>
            /// BIOS作成日
            /// </summary>
            public string BIOSCreationDate
            {
                get { return biosCreationDate; }
                set { biosCreationDate = value == null ? "" : value; }
            }
            /// <summary>
            /// コントロールパネルバージョン
            /// </summary>
            public string ControlPanelVersion
            {
                get { return controlPanelVersion; }
                set { controlPanelVersion = value == null ? "" : value; }
            }
            /// <summary>
            /// SDコントローラバージョン
            /// </summary>
            public string SDControllerVersion
            {
                get { return sdControllerVersion; }
                set { sdControllerVersion = value == null ? "" : value; }
            }
            /// <summary>
            /// シリアルナンバー
            /// </summary>
            public string RecorderSerialNumber
            {
                get { return serialNumber; }
                set { serialNumber = value == null ? "" : value; }
            }
            /// <summary>
            /// 型番
            /// </summary>
            public string RecorderModelName
            {
                get { return modelName; }
                set { modelName = value == null ? "" : value; }
            }
        }
        #endregion

        #region Card information
        /// <summary>
        /// Card Information
        /// </summary>
        [DataContract]
        public class CardInfo
        {
            /// <summary>khi truy cập Card and Media Information tren FE</summary>
            [DataMember] private int freeSpace;

            /// <summary>Recording slot row</summary>
            [DataMember] private int recordingSlot;
            /// <summary>Card slot status array</summary>
            [DataMember] private FESDK.CardInfo.CardType[] card;

            /// <summary>Read / write status array</summary>
            [DataMember] private FESDK.CardInfo.ReadWriteType[] readWrite;

            /// <summary>Formatting state array</summary>
            [DataMember] private FESDK.CardInfo.FormatState[] format;

            /// <summary>Full capacity array</summary>
            [DataMember] private long[] totalCapacity;

            /// <summary>Remaining capacity array</summary>
            [DataMember] private long[] remainCapacity;

            /// <summary>Number of positions in the directory</summary>
            [DataMember] private int entryNumber;

            /// <summary>Flag requiring restoration</summary>
            [DataMember] private bool needRestore;

            /// <summary>Number of files containing portions of media information browsing information</summary>
            [DataMember] private int numberOfPlaybackFiles;

            /// <summary>Flag requiring card replacement</summary>
            [DataMember] private bool[] needReplaceCard;

            /// <summary>Card type array</summary>
            [DataMember] private FESDK.CardInfo.DetailCardType[] detailCard;

            /// <summary>Formatting state array</summary>
            [DataMember] private FESDK.CardInfo.DetailFormatState[] detailFormat;

            /// <summary>Estimated remaining time on constant recording mode</summary>
            [DataMember] private int remainMinutes;

            /// <summary>Detailed memory card state</summary>
            [DataMember] private FESDK.CardInfo.DetailCardState[] detailCardState;

            // khi background
            /// <summary>khi truy cập Card and Media Information tren FE</summary>
            [DataMember] private int freeSpaceBG;

            /// <summary>Recording slot row</summary>
            [DataMember] private int recordingSlotBG;
            /// <summary>Card slot status array</summary>
            [DataMember] private FESDK.CardInfo.CardType[] cardBG;

            /// <summary>Read / write status array</summary>
            [DataMember] private FESDK.CardInfo.ReadWriteType[] readWriteBG;

            /// <summary>Formatting state array</summary>
            [DataMember] private FESDK.CardInfo.FormatState[] formatBG;

            /// <summary>Full capacity array</summary>
            [DataMember] private long[] totalCapacityBG;

            /// <summary>Remaining capacity array</summary>
            [DataMember] private long[] remainCapacityBG;
            /// <summary>Estimated remaining time on constant recording mode</summary>
            [DataMember] private long totalRecTimeBG;

            /// <summary>
            /// 
            /// </summary>
            public int MaxCard
            {
                get
                {
                    // Throws NullReferenceException when built with the parameterless constructor,
                    // because only CardInfo(int) allocates the per-slot arrays; the slot count
                    // equals the length given there.
                    return this.card.Length;
                }
            }

            /// <summary>
            /// Media Storage Management開始する際に使われる。<BR></BR>
            /// Get or set the remaining memory card capacity. Expresses remaining card capacity[MB].
            /// </summary>
            public int FreeSpace
            {
                get
                {
                    return this.freeSpace;
                }
                set
                {
                    this.freeSpace = value;
                }
            }

            /// <summary>
            /// Gets or sets recording slot rows.
            /// </summary>
            public int RecordingSlot
            {
                get
                {
                    return this.recordingSlot;
                }
                set
                {
                    this.recordingSlot = value;
                }
            }

            /// <summary>
            /// Get memory card slot status array.
            /// </summary>
            public FESDK.CardInfo.CardType[] Card
            {
                get
                {
                    return this.card;
                }
            }

            /// <summary>
            /// Get read / write state array.
            /// </summary>
            public FESDK.CardInfo.ReadWriteType[] ReadWrite
            {
                get
                {
                    return this.readWrite;
                }
            }

            /// <summary>
            /// Get initialized state array.
            /// </summary>
            public FESDK.CardInfo.FormatState[] Format
            {
                get
                {
                    return this.format;
                }
            }

            /// <summary>
            /// Get full capacity of memory card array.
            /// </summary>
            public long[] TotalCapacity
            {
                get
                {
                    return this.totalCapacity;
                }
            }

            /// <summary>
            /// Get remaining capacity array
            /// Expresses remaining card capacity[MB].
            /// </summary>
            public long[] RemainCapacity
            {
                get
                {
                    return this.remainCapacity;
                }
            }

            /// <summary>
            /// Gets or sets number of positions in catalog.
            /// </summary>
            public int EntryNumber
            {
                get
                {
                    return this.entryNumber;
                }
                set
                {
                    this.entryNumber = value;
                }
            }

            /// <summary>
            /// Gets or sets estimated remaining time under continuous recording mode. [Minute]
            /// </summary>
            public int RemainMinutes
            {
                get
                {
                    return this.remainMinutes;
                }
                set
                {
                    this.remainMinutes = value;
                }
            }
            /// <summary>
            /// Get or Set Necessity of restoration flag.
            /// </summary>
            public bool NeedRestore
            {
                get
                {
                    return this.needRestore;
                }
                set
                {
                    this.needRestore = value;
                }
            }

            /// <summary>
            /// Get or Set Number of media information playback file strings.
            /// </summary>
            public int NumberOfPlaybackFiles
            {
                get
                {
                    return this.numberOfPlaybackFiles;
                }
                set
                {
                    this.numberOfPlaybackFiles = value;
                }
            }

            /// <summary>
            /// Gets detailed memory card type array.
            /// </summary>
            public FESDK.CardInfo.DetailCardType[] DetailCard
            {
                get
                {
                    return this.detailCard;
                }
            }

            /// <summary>
            /// Gets detailed formatted status array.
            /// </summary>
            public FESDK.CardInfo.DetailFormatState[] DetailFormat
            {
                get
                {
                    return this.detailFormat;
                }
            }

            /// <summary>
            /// Get Necessity of memory card exchange flag array.
            /// </summary>
            public bool[] NeedReplaceCard
            {
                get
                {
                    return this.needReplaceCard;
                }
            }

            /// <summary>
            /// These slot strings start as "" and their setters turn null into "", so a caller
            /// never sees null unless deserialization skips the initializer.
            /// </summary>
            [DataMember]
            private string slot1ModelName = "";

            [DataMember]
            private string slot1SerialNo = "";

            [DataMember]
            private string slot2ModelName = "";

            [DataMember]
            private string slot2SerialNo = "";

            /// <summary>
            /// cnstructor
            /// </summary>
            public CardInfo()
            {
            }

            /// <summary>
            /// constructor
            /// </summary>
            /// <param name="cardNum">Total memory cards</param>
            public CardInfo(int cardNum)
            {
                // Every per-slot array gets the same length cardNum so one slot index is valid
                // across all of them; a negative cardNum throws OverflowException.
                this.card = new FESDK.CardInfo.CardType[cardNum];
                this.readWrite = new FESDK.CardInfo.ReadWriteType[cardNum];
                this.format = new FESDK.CardInfo.FormatState[cardNum];
                this.totalCapacity = new long[cardNum];
                this.remainCapacity = new long[cardNum];
                this.detailCard = new FESDK.CardInfo.DetailCardType[cardNum];
                this.detailFormat = new FESDK.CardInfo.DetailFormatState[cardNum];
                this.needReplaceCard = new bool[cardNum];
                this.detailCardState = new FESDK.CardInfo.DetailCardState[cardNum];

                // khi background
                this.cardBG = new FESDK.CardInfo.CardType[cardNum];
                this.readWriteBG = new FESDK.CardInfo.ReadWriteType[cardNum];
                this.formatBG = new FESDK.CardInfo.FormatState[cardNum];
                this.totalCapacityBG = new long[cardNum];
                this.remainCapacityBG = new long[cardNum];
            }

            /// <summary>
            /// Get detailed card state distribution
            /// </summary>
            public FESDK.CardInfo.DetailCardState[] DetailState
            {
                get
                {
                    return this.detailCardState;
                }
            }

            // khi background
            /// <summary>
            /// Media Storage Management開始する際に使われる。<BR></BR>
            /// Get or set the remaining memory card capacity. Expresses remaining card capacity[MB].
            /// </summary>
            public int FreeSpaceBG
            {
                get
                {
                    return this.freeSpaceBG;
                }
                set
                {
                    this.freeSpaceBG = value;
                }
            }

            /// <summary>
            /// Gets or sets recording slot rows.
            /// </summary>
            public int RecordingSlotBG
            {
                get
                {
                    return this.recordingSlotBG;
                }
                set
                {
                    this.recordingSlotBG = value;
                }
            }

            /// <summary>
            /// Get memory card slot status array.
            /// </summary>
            public FESDK.CardInfo.CardType[] CardBG
            {
                get
                {
                    return this.cardBG;
                }
                set
                {
                    this.cardBG = value;
                }
            }

            /// <summary>
            /// Get read / write state array.
            /// </summary>
            public FESDK.CardInfo.ReadWriteType[] ReadWriteBG
            {
                get
                {
                    return this.readWriteBG;
                }
                set
                {
                    this.readWriteBG = value;
                }
            }

            /// <summary>
            /// Get initialized state array.
            /// </summary>
            public FESDK.CardInfo.FormatState[] FormatBG
            {
                get
                {
                    return this.formatBG;
                }
                set
                {
                    this.formatBG = value;
                }
            }

            /// <summary>
            /// Get full capacity of memory card array.
            /// </summary>
            public long[] TotalCapacityBG
            {
                get
                {
                    return this.totalCapacityBG;
                }
                set
                {
                    this.totalCapacityBG = value;
                }
            }

            /// <summary>
            /// Get remaining capacity array
            /// Expresses remaining card capacity[MB].
            /// </summary>
            public long[] RemainCapacityBG
            {
                get
                {
                    return this.remainCapacityBG;
                }
                set
                {
                    this.remainCapacityBG = value;
                }
            }

            /// <summary>
            /// Gets or sets estimated remaining time under continuous recording mode. [Minute]
            /// </summary>
            public long TotalRecTimeBG
            {
                get
                {
                    return this.totalRecTimeBG;
                }
                set
                {
                    this.totalRecTimeBG = value;
                }
            }

            /// <summary>
            /// Gets or sets slot 1 model name.
            /// </summary>
            public string Slot1ModelName
            {
                get
                {
                    return this.slot1ModelName;
                }
                set
                {
                    this.slot1ModelName = value == null ? "" : value;
                }
            }

            /// <summary>
            /// Gets or sets serial number of slot 1.
            /// </summary>
            public string Slot1SerialNo
            {
                get
                {
                    return this.slot1SerialNo;
                }
                set
                {
                    this.slot1SerialNo = value == null ? "" : value;
                }
            }

            /// <summary>
            /// Gets or sets slot 2 model name.
            /// </summary>
            public string Slot2ModelName
            {
                get
                {
                    return this.slot2ModelName;
                }
                set
                {
                    this.slot2ModelName = value == null ? "" : value;
                }
            }

            /// <summary>
            /// Gets or sets serial number of slot 2.
            /// </summary>
            public string Slot2SerialNo
            {
                get
                {
                    return this.slot2SerialNo;
                }
                set
                {
                    this.slot2SerialNo = value == null ? "" : value;
                }
            }
        }
        #endregion

        #region Version up information containment structure
        /// <summary>
        /// Version up information containment structure
        /// </summary>
        [DataContract]
        public class VersionUpInfo
        {
            /// <summary>
            /// Software version of recorder
            /// </summary>
            [DataMember] private string recorderVersion;

            /// <summary>
            /// Microcontroller version
            /// </summary>
            [DataMember] private string microconVersion;

            /// <summary>
            /// Control panel version
            /// </summary>
            [DataMember] private string controlPanelVersion;

            /// <summary>
            /// SD controller version
            /// </summary>
            [DataMember] private string sdControllerVersion;

            /// <summary>
            /// Recorder software version
            /// </summary>
            public string RecorderVersion
            {
                get { return this.recorderVersion; }
                set { this.recorderVersion = value == null ? "" : value; }
            }

            /// <summary>
            /// MicrocontrollerのVersion
            /// </summary>
            public string MicrocontrollerVersion
            {
                get { return this.microconVersion; }
                set { this.microconVersion = value == null ? "" : value; }
            }

            /// <summary>
            /// コントロールパネルバージョン
            /// </summary>
            public string ControlPanelVersion
            {
                get { return this.controlPanelVersion; }
                set { this.controlPanelVersion = value == null ? "" : value; }
            }

            /// <summary>
            /// SDコントローラバージョン
            /// </summary>
            public string SDControllerVersion
            {
                get { return this.sdControllerVersion; }
                set { this.sdControllerVersion = value == null ? "" : value; }
            }
        }
        #endregion

        #region 保守用カウンタ情報
        /// <summary>
        /// Information about maintenance counters
        /// </summary>
        [DataContract]
        public class ServiceInfo
        {
            /// <summary>writing count to the 第１SDメモリーカード</summary>
            [DataMember] private int slot0WritingCount;
            /// <summary>
            /// writing count to the 第2メモリーカード
            /// </summary>
            [DataMember] private int slot1WritingCount;
            /// <summary>
            /// 通電時間
            /// </summary>
            [DataMember] private int recorderOperatingTime;
            /// <summary>
            /// fan作動時間
            /// </summary>
            [DataMember] private int fanOperatingTime;
            /// <summary>
            /// カメラ起動回数
            /// </summary>
            [DataMember] private int cameraStartingCount;
            /// <summary>
            /// カメラ通電時間
            /// </summary>
            [DataMember] private int cameraOperatingTime;
            /// <summary>
            /// Camera IR change count
            /// </summary>
            [DataMember] private int irChangeCount;
            /// <summary>
            /// Camera zoom operating distance
            /// </summary>
            [DataMember] private int zoomOperatingCount;
            /// <summary>
            /// Control panel operation time
            /// </summary>
            [DataMember] private int controlPanelOperatingTime;
            /// <summary>
            /// Backlight operation time
            /// </summary>
            [DataMember] private int backLightOperatingTime;

            /// <summary>
            /// データの窓口
            /// </summary>
            /// <param name="data">データ</param>
            /// <returns>成功/失敗</returns>
            public bool SetData(string[] data)
            {
                // The outer catch turns any failure into false, such as fewer than eight lines or
                // a line with no comma, and fields already parsed keep their new values.
                try
                {
                    //１　SDメモリーカードの書き込み回数
                    string[] buf = data[0].Split(new char[] { ',' });
                    try
                    {
                        this.slot0WritingCount = int.Parse(buf[1]);
                    }
                    catch
                    {
                        // -1 marks an unreadable counter while the parse as a whole still
                        // succeeds.
                        this.slot0WritingCount = -1;
                    }
                    //２　SDメモリーカードの書き込み回数
                    buf = data[1].Split(new char[] { ',' });
                    try
                    {
                        this.slot1WritingCount = int.Parse(buf[1]);
                    }
                    catch
                    {
                        this.slot1WritingCount = -1;
                    }

                    // 通電時間
                    buf = data[2].Split(new char[] { ',' });
                    // Unlike the card and camera counters, the power-on time has no inner catch,
                    // so a bad value here fails the whole SetData call and later lines are not
                    // read.
                    this.recorderOperatingTime = int.Parse(buf[1]);

                    // fan作動時間
                    buf = data[3].Split(new char[] { ',' });
                    // Also without an inner catch: a bad fan time returns false and leaves the
                    // camera counters unchanged.
                    this.fanOperatingTime = int.Parse(buf[1]);

                    // カメラ起動回数
                    buf = data[4].Split(new char[] { ',' });
                    try
                    {
                        this.cameraStartingCount = int.Parse(buf[1]);
                    }
                    catch
                    {
                        this.cameraStartingCount = -1;
                    }

                    // カメラ起動時間
                    buf = data[5].Split(new char[] { ',' });
                    try
                    {
                        this.cameraOperatingTime = int.Parse(buf[1]);
                    }
                    catch
                    {
                        this.cameraOperatingTime = -1;
                    }

                    // カメラIR切替え回数
                    buf = data[6].Split(new char[] { ',' });
                    try
                    {
                        this.irChangeCount = int.Parse(buf[1]);
                    }
                    catch
                    {
                        this.irChangeCount = -1;
                    }

                    // カメラZOOM動作距離
                    buf = data[7].Split(new char[] { ',' });
                    try
                    {
                        this.zoomOperatingCount = int.Parse(buf[1]);
                    }
                    catch
                    {
                        this.zoomOperatingCount = -1;
                    }
                }
                catch
                {
                    return false;
                }

                // controlPanelOperatingTime and backLightOperatingTime are never filled by
                // SetData; they change only through their setters.
                return true;
            }

            /// <summary>
            /// 1st-Number of writes to SD memory card
            /// </summary>
            public int Slot0WritingCount
            {
                get { return this.slot0WritingCount; }
                set { this.slot0WritingCount = value; }
            }

            /// <summary>
            /// 2nd-Number of SD memory card writes
            /// </summary>
            public int Slot1WritingCount
            {
                get { return this.slot1WritingCount; }
                set { this.slot1WritingCount = value; }
            }

            /// <summary>
            /// Power-on time
            /// </summary>
            public int RecorderOperatingTime
            {
                get { return this.recorderOperatingTime; }
                set { this.recorderOperatingTime = value; }
            }

            /// <summary>
            /// FAN operation time
            /// </summary>
            public int FANOperatingTime
            {
                get { return this.fanOperatingTime; }
                set { this.fanOperatingTime = value; }
            }

            /// <summary>
            /// Number of camera launches
            /// </summary>
            public int CameraStartingCount
            {
                get { return this.cameraStartingCount; }
                set { this.cameraStartingCount = value; }
            }

            /// <summary>
            /// Camera powered time
            /// </summary>
            public int CameraOperatingTime
            {
                get { return this.cameraOperatingTime; }
                set { this.cameraOperatingTime = value; }
            }

            /// <summary>
            /// IRカメラの切り替え回数
            /// </summary>
            public int IRChangeCount
            {
                get { return this.irChangeCount; }
                set { this.irChangeCount = value; }
            }

            /// <summary>
            /// Operating distance of camera zoom
            /// </summary>
            public int ZoomOperatingCount
            {
                get { return this.zoomOperatingCount; }
                set { this.zoomOperatingCount = value; }
            }

            /// <summary>
            /// コントロールパネル操作時間
            /// </summary>
            public int ControlPanelOperatingTime
            {
                get { return this.controlPanelOperatingTime; }
                set { this.controlPanelOperatingTime = value; }
            }

            /// <summary>
            /// Backlight 発光時間の合計
            /// </summary>
            public int BackLightOperatingTime
            {
                get { return this.backLightOperatingTime; }
                set { this.backLightOperatingTime = value; }
            }
        }
        #endregion

        #region Officer information storage structure
        /// <summary>
        /// Officer information storage structure
        /// </summary>
        [DataContract]
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [Obfuscation(Feature = "-constants", Exclude = false)]
        public class OfficerNameInfo
        {
            /// <summary>
            /// These limits are public constants, so callers compile them into their own
            /// assemblies; changing one needs those callers rebuilt too.
            /// </summary>
            [Obfuscation(Feature = "-rename", Exclude = false)]
            public const int FirstName_Max_Length = 50;
            [Obfuscation(Feature = "-rename", Exclude = false)]
            public const int MiddleName_Max_Length = 1;
            [Obfuscation(Feature = "-rename", Exclude = false)]
            public const int LastName_Max_Length = 50;
            [Obfuscation(Feature = "-rename", Exclude = false)]
            public const int ID_Max_Length = 50;
            [Obfuscation(Feature = "-rename", Exclude = false)]
            public const int Password_Max_Length = 256;
            /// <summary>
            /// The password allows 256 characters here but only 12 under the VPU limit, so a
            /// password that passes one check can fail the other.
            /// </summary>
            [Obfuscation(Feature = "-rename", Exclude = false)]
            public const int Password_Max_Length_VPU = 12;
            [Obfuscation(Feature = "-rename", Exclude = false)]
            public const int FirstName_Max_Length_V12 = 10;
            [Obfuscation(Feature = "-rename", Exclude = false)]
            public const int LastName_Max_Length_V12 = 12;
            [Obfuscation(Feature = "-rename", Exclude = false)]
            public const int ID_Max_Length_V12 = 8;

            /// <summary>No.</summary>
            [DataMember]
            private int no;

            /// <summary>Officer ID</summary>
            [DataMember]
            private string id = "";

            /// <summary>First name</summary>
            [DataMember]
            private string firstName = "";

            /// <summary>Middle name</summary>
            [DataMember]
            private string middleName = "";

            /// <summary>Last name</summary>
            [DataMember]
            private string lastName = "";

            /// <summary>
            /// Unlike the other string fields, the Password setter stores null as given, so this
            /// field can hold null after the constructors that pass null.
            /// </summary>
            [DataMember]
            private string password = "";

            /// <summary>
            /// Constructor
            /// </summary>
            public OfficerNameInfo()
            {
            }

            /// <summary>
            /// constructor
            /// </summary>
            /// <param name="no">No</param>
            public OfficerNameInfo(int no)
            {
                this.No = no;
            }

            /// <summary>
            /// constructor
            /// </summary>
            /// <param name="no">No</param>
            /// <param name="id">ID</param>
            /// <param name="first">First name</param>
            /// <param name="middle">Middle name</param>
            /// <param name="last">Last name</param>
            public OfficerNameInfo(int no, string id, string first, string middle, string last)
            {
                this.No = no;
                this.Id = id;
                this.FirstName = first;
                this.MiddleName = middle;
                this.LastName = last;
                // Deliberately sets the password to null, not "", so Equals treats this entry as
                // differing from one with an empty password.
                this.Password = null;
            }

            /// <summary>
            /// constructor
            /// </summary>
            /// <param name="no">No</param>
            /// <param name="id">ID</param>
            /// <param name="first">First name</param>
            /// <param name="middle">Middle name</param>
            /// <param name="last">Last name</param>
            /// <param name="pw">Password</param>
            public OfficerNameInfo(int no, string id, string first, string middle, string last, string pw)
                : this(id, first, middle, last, pw)
            {
                this.No = no;
            }

            /// <summary>
            /// constructor
            /// </summary>
            /// <param name="id">ID</param>
            /// <param name="first">First name</param>
            /// <param name="middle">Middle name</param>
            /// <param name="last">Last name</param>
            /// <param name="pw">Password</param>
            public OfficerNameInfo(string id, string first, string middle, string last, string pw)
            {
                this.Id = id;
                this.FirstName = first;
                this.MiddleName = middle;
                this.LastName = last;
                this.Password = pw;
            }

            /// <summary>No (1~1000) </summary>
            public int No
            {
                get { return this.no; }
                set { this.no = value; }
            }

            /// <summary>
            /// Officer ID
            /// </summary>
            public string Id
            {
                get { return this.id; }
                set { this.id = value == null ? "" : value; }
            }

            /// <summary>
            /// No information
            /// </summary>
            /// <returns>true:Blank, false:1 or more</returns>
            public bool IsEmpty()
            {
                // Only the ID decides emptiness; an entry with names but no ID still counts as
                // empty.
                return String.IsNullOrEmpty(this.id);
            }

            /// <summary>
            /// First name length:0~50 characters
            /// </summary>
            public string FirstName
            {
                get { return this.firstName; }
                set { this.firstName = value == null ? "" : value; }
            }

            /// <summary>
            /// Middle name length:0~50 characters
            /// </summary>
            public string MiddleName
            {
                get { return this.middleName; }
                set { this.middleName = value == null ? "" : value; }
            }

            /// <summary>
            /// Last name length:0~50 characters
            /// </summary>
            public string LastName
            {
                get { return this.lastName; }
                set { this.lastName = value == null ? "" : value; }
            }

            /// <summary>
            /// Get Full name（First name MiddleName Last name）
            /// </summary>
            public string FullName
            {
                get
                {
                    // The first name is always followed by a space, so an empty first name gives a
                    // leading space, e.g. "" and "Doe" give " Doe".
                    string fullName = this.firstName + " ";

                    if (!String.IsNullOrEmpty(this.middleName))
                    {
                        fullName += this.middleName + " ";
                    }

                    fullName += this.lastName;

                    return fullName;
                }
            }

            /// <summary>
            /// Gets or sets password.
            /// </summary>
            public string Password
            {
                get { return this.password; }
                set { this.password = value; }
            }

            /// <summary>
            /// IsRequired = false lets older payloads without this member deserialize; on that path
            /// the field initializer does not run, so it is left false, not true.
            /// </summary>
            [DataMember(IsRequired = false)]
            private bool isPasswordFieldExist = true;

            /// <summary>
            /// Gets or sets IsPasswordFieldExist.
            /// </summary>
            public bool IsPasswordFieldExist
            {
                get { return this.isPasswordFieldExist; }
                set { this.isPasswordFieldExist = value; }
            }
        }
        #endregion

        #region Officer information storage list class
        /// <summary>
        /// Officer information storage list class
        /// </summary>
        [Obfuscation(Feature = "-constants", Exclude = false)]
        public class OfficerNameList : List<OfficerNameInfo>
        {
            /// <summary>
            /// Maximum number（1,000）
            /// </summary>
            [Obfuscation(Feature = "-constants", Exclude = false)]
            public const int Officer_Max_Number = 1000;

            /// <summary>
            /// The larger limit for the V25 list sits beside the 1,000 default, and neither limit
            /// is enforced by this class.
            /// </summary>
            [Obfuscation(Feature = "-constants", Exclude = false)]
            public const int Officer_Max_Number_V25 = 40000;

            /// <summary>
            /// Constructor
            /// </summary>
            public OfficerNameList()
            {
            }

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="collection">作成済み<see cref="OfficerNameList"/></param>
            public OfficerNameList(OfficerNameList collection)
                : base(collection)
            {
            }

            /// <summary>
            /// Extract from file
            /// </summary>
            /// <param name="info">Officer details</param>
            /// <returns>true:hit,false:Not hit</returns>
            public bool Equals(OfficerNameList info)
            {
                if (info == null)
                {
                    return false;
                }

                // The counts must match, because the loop below only checks that each entry here
                // has a match in info, not the other way round.
                if (this.Count != info.Count)
                {
                    return false;
                }

                foreach (var officer in this)
                {
                    // Matching is by content, not by position, so the same entries in a different
                    // order still compare equal; with duplicates, two lists with the same count
                    // but different multiplicities can also compare equal.
                    if (!info.Exists(
                        delegate(OfficerNameInfo item)
                        {
                            return
                                    item.No == officer.No &&
                                    item.Id == officer.Id &&
                                    item.FirstName == officer.FirstName &&
                                    item.MiddleName == officer.MiddleName &&
                                    item.LastName == officer.LastName &&
                                    item.Password == officer.Password;
                        }))
                    {
                        return false;
                    }
                }

                return true;
            }

            /// <summary>
            /// Extract from file
            /// </summary>
            /// <param name="id">Search terms</param>
            /// <returns>検索条件に<see cref="OfficerNameInfo" />一致<see cref="OfficerNameInfo" /></returns>
            public OfficerNameInfo GetOfficerNameInfo(string id)
            {
                foreach (OfficerNameInfo nameInfo in this)
                {
                    // The ID lookup ignores case, while Equals compares IDs case-sensitively, so
                    // "a1" finds "A1" here but the two lists are still unequal.
                    if (String.Compare(nameInfo.Id, id, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        return nameInfo;
                    }
                }
                return null;
            }
        }

        #endregion

        #region Officer Information Containment Structure
        /// <summary>
        /// Officer Information Containment Structure
        /// </summary>
        [DataContract]
        public class OfficerInfo
        {
            /// <summary>timestamp</summary>
            [DataMember]
            private string ts;

            /// <summary>Field name up to 5 items</summary>
            [DataMember]
            private List<string> fieldNames = new List<string>();

            /// <summary>Up to 5 field values</summary>
            [DataMember]
            private List<string> fieldValues = new List<string>();

            /// <summary>Shift Started</summary>
            [DataMember]
            private string shiftStart;

            /// <summary>Shift Ended</summary>
            [DataMember]
            private string shiftEnd;

            /// <summary>Name List</summary>
            [DataMember]
            private OfficerNameList nameList;

            /// <summary>
            /// Both auth members are created up front, so the copy constructor can write into their
            /// fields without a null check.
            /// </summary>
            [DataMember] public IoTAuthInfoCFG FrontEndAuth = new IoTAuthInfoCFG();

            [DataMember] public IoTAuthInfoCFG ServerAuth = new IoTAuthInfoCFG();
            /// <summary>
            /// Constructor
            /// </summary>
            public OfficerInfo()
            {
                // Padding to five slots fixes the field count at 5 for a new object; indexes 0 to
                // 4 are then always valid.
                while (this.fieldNames.Count < 5)
                {
                    this.fieldNames.Add("");
                }

                while (this.fieldValues.Count < 5)
                {
                    this.fieldValues.Add("");
                }
            }

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="info">Instance of this type to copy</param>
            public OfficerInfo(OfficerInfo info)
            {
                while (this.fieldNames.Count < 5)
                {
                    this.fieldNames.Add("");
                }

                while (this.fieldValues.Count < 5)
                {
                    this.fieldValues.Add("");
                }

                // A null source or any failure while copying resets the names and values to "" and
                // stops the copy, so later fields such as the shifts and name list stay at their
                // defaults.
                try
                {
                    if (info == null) throw new Exception("No object.");

                    // GetFieldName returns "" for an index the source does not have, so a source
                    // with fewer slots copies as blanks.
                    for (int i = 0; i < this.fieldNames.Count; i++)
                    {
                        this.fieldNames[i] = info.GetFieldName(i);
                    }

                    for (int i = 0; i < this.fieldValues.Count; i++)
                    {
                        this.fieldValues[i] = info.GetFieldValue(i);
                    }

                    this.shiftStart = info.ShiftStart;
                    this.shiftEnd = info.ShiftEnd;

                    if (info.NameList != null)
                    {
                        // The name list is copied shallowly: the new list holds the same
                        // OfficerNameInfo objects as the source.
                        this.nameList = new OfficerNameList(info.NameList);
                    }
                    else
                    {
                        this.nameList = null;
                    }

                    // The auth ID and password are copied field by field into the new instances,
                    // so the two objects do not share their auth objects.
                    this.FrontEndAuth._authID = info.FrontEndAuth._authID;
                    this.FrontEndAuth._authPW = info.FrontEndAuth._authPW;
                    this.ServerAuth._authID = info.ServerAuth._authID;
                    this.ServerAuth._authPW = info.ServerAuth._authPW;
                }
                catch
                {
                    for (int i = 0; i < this.fieldNames.Count; i++)
                    {
                        this.fieldNames[i] = "";
                    }

                    for (int i = 0; i < this.fieldValues.Count; i++)
                    {
                        this.fieldValues[i] = "";
                    }
                }
            }

            /// <summary>
            /// If all members match, return true;
            /// If it is different at all, return false.
            /// </summary>
            /// <param name="info">Instance of this type</param>
            /// <returns>true:Match,false:Not match</returns>
            public bool Equals(OfficerInfo info)
            {
                // Throws NullReferenceException when info is null; the timestamp is compared here
                // but is not copied by the copy constructor, so a copy can compare unequal to its
                // source.
                if (this.ts != info.ts)
                {
                    return false;
                }

                // Both objects are assumed to have at least as many fields as this one, which
                // holds when both were built by these constructors with five slots.
                for (int i = 0; i < this.fieldNames.Count; i++)
                {
                    if (this.fieldNames[i] != info.fieldNames[i])
                    {
                        return false;
                    }
                }

                for (int i = 0; i < this.fieldValues.Count; i++)
                {
                    if (this.fieldValues[i] != info.fieldValues[i])
                    {
                        return false;
                    }
                }

                if (this.shiftStart != info.shiftStart)
                {
                    return false;
                }

                if (this.shiftEnd != info.shiftEnd)
                {
                    return false;
                }

                // compare the name list
                if (this.nameList == null && info.nameList != null)
                {
                    return false;
                }

                // OfficerNameList.Equals returns false for a null argument, which covers the case
                // where this list is set and the other is null.
                if (this.nameList != null && !this.nameList.Equals(info.nameList))
                {
                    return false;
                }

                // compare the front-end login information
                if (this.FrontEndAuth == null && info.FrontEndAuth != null)
                {
                    return false;
                }

                if (this.FrontEndAuth != null && info.FrontEndAuth == null)
                {
                    return false;
                }

                if (this.FrontEndAuth != null && info.FrontEndAuth != null)
                {
                    // The credentials are compared through GetAuthID and GetAuthPW, not the raw
                    // fields the copy constructor writes.
                    string authId1 = this.FrontEndAuth.GetAuthID();
                    string authPw1 = this.FrontEndAuth.GetAuthPW();
                    string authId2 = info.FrontEndAuth.GetAuthID();
                    string authPw2 = info.FrontEndAuth.GetAuthPW();

                    if (authId1 != authId2)
                    {
                        return false;
                    }

                    if (authPw1 != authPw2)
                    {
                        return false;
                    }
                }

                // compare the server login information
                if (this.ServerAuth == null && info.ServerAuth != null)
                {
                    return false;
                }

                if (this.ServerAuth != null && info.ServerAuth == null)
                {
                    return false;
                }

                if (this.ServerAuth != null && info.ServerAuth != null)
                {
                    string authId1 = this.ServerAuth.GetAuthID();
                    string authPw1 = this.ServerAuth.GetAuthPW();
                    string authId2 = info.ServerAuth.GetAuthID();
                    string authPw2 = info.ServerAuth.GetAuthPW();

                    if (authId1 != authId2)
                    {
                        return false;
                    }

                    if (authPw1 != authPw2)
                    {
                        return false;
                    }
                }

                return true;
            }
            /// <summary>
            /// Get filed name.
            /// </summary>
            /// <param name="n">Index number</param>
            /// <returns>Name of field</returns>
            public string GetFieldName(int n)
            {
                // Out-of-range indexes give "" instead of throwing, so callers can loop up to any
                // count safely.
                if (n < 0 || n >= this.fieldNames.Count)
                {
                    return "";
                }

                return this.fieldNames[n];
            }

            /// <summary>
            /// Set field name if it is within the field name storage range (0 to 4)
            /// </summary>
            /// <param name="n">Index number</param>
            /// <param name="name">名称</param>
            /// <returns>成功/失敗</returns>
            public bool SetFieldName(int n, string name)
            {
                if (n < 0 || n >= this.fieldNames.Count) return false;
                this.fieldNames[n] = name == null ? "" : name;
                return true;
            }

            /// <summary>
            /// Get field value if within the field value storage range (0 to 4)
            /// </summary>
            /// <param name="n">Index number</param>
            /// <returns>フィールド値</returns>
            public string GetFieldValue(int n)
            {
                if (n < 0 || n >= this.fieldValues.Count)
                {
                    return "";
                }

                return this.fieldValues[n];
            }

            /// <summary>
            /// Set field value if it is within range of field value storage (0 to 4)
            /// </summary>
            /// <param name="n">Index number</param>
            /// <param name="val">値</param>
            /// <returns>成功/失敗</returns>
            public bool SetFieldValue(int n, string val)
            {
                if (n < 0 || n >= this.fieldValues.Count)
                {
                    return false;
                }

                this.fieldValues[n] = val == null ? "" : val;
                return true;
            }

            /// <summary>
            /// Timestamp
            /// </summary>
            public string TimeStamp
            {
                get { return this.ts; }
                set { this.ts = value; }
            }

            /// <summary>
            /// No (yyyy:MM:dd:HH:mm:ss(To 0 time))
            /// </summary>
            public string ShiftStart
            {
                get { return this.shiftStart; }
                set { this.shiftStart = value; }
            }

            /// <summary>
            /// No(yyyy:MM:dd:HH:mm:ss(To 0 time))
            /// </summary>
            public string ShiftEnd
            {
                get { return this.shiftEnd; }
                set { this.shiftEnd = value; }
            }

            /// <summary>
            /// Officer name table
            /// </summary>
            public OfficerNameList NameList
            {
                get { return this.nameList; }
                set { this.nameList = value; }
            }

            /// <summary>
            /// Field count
            /// </summary>
            public int FieldNameNum
            {
                get { return this.fieldNames != null ? this.fieldNames.Count : 0; }
            }

            /// <summary>
            /// Value count
            /// </summary>
            public int FieldValueNum
            {
                get { return this.fieldValues != null ? this.fieldValues.Count : 0; }
            }
        }
        #endregion

        #region Administrator information storage class
        /// <summary>
        /// Administrator information storage class
        /// Information about administrative personnel kept, deriving from official information.
        /// </summary>
        [DataContract]
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [Obfuscation(Feature = "-constants", Exclude = false)]
        public class AdminInfo : OfficerNameList
        {
            /// <summary>
            /// Maximum number of Administrators
            /// </summary>
            [Obfuscation(Feature = "-rename", Exclude = false)]
            public const int ADMIN_MAX_NUM = 10;

            /// <summary>
            /// Generic constructor
            /// </summary>
            public AdminInfo()
            {
            }

            /// <summary>
            /// Create copy constructor.
            /// </summary>
            /// <param name="collection">複製コレクション</param>
            public AdminInfo(OfficerNameList collection)
                : base(collection)
            {
            }

            /// <summary>
            /// Gets the number of administrators.
            /// </summary>
            [Obfuscation(Feature = "-rename", Exclude = false)]
            public int AdminNum
            {
                get { return Count; }
            }

            /// <summary>
            /// Gets full name of an administrator at the specified index.
            /// </summary>
            /// <param name="index">インデックス</param>
            /// <returns>Administrator's full name</returns>
            [Obfuscation(Feature = "-rename", Exclude = false)]
            public string GetFullName(int index)
            {
                if (index < 0 || index >= this.AdminNum)
                {
                    return "";
                }

                // Under the ja-JP culture the family name comes first and the middle name is left
                // out, e.g. "Yamada Taro".
                if (System.Globalization.CultureInfo.CurrentCulture.Name == "ja-JP")
                {
                    return this[index].LastName + " " + this[index].FirstName;
                }

                // The middle name is always joined in, so an empty one leaves two spaces, e.g.
                // "John  Doe".
                return this[index].FirstName + " " + this[index].MiddleName + " " + this[index].LastName;
            }

            /// <summary>
            /// Gets ID of an administrator at the specified index.
            /// </summary>
            /// <param name="index">インデックス</param>
            /// <returns>Administrative Person ID</returns>
            [Obfuscation(Feature = "-rename", Exclude = false)]
            public string GetID(int index)
            {
                if (index < 0 || index >= this.AdminNum)
                {
                    return "";
                }

                return this[index].Id;
            }

            /// <summary>
            /// Gets password of an administrator at specified index.
            /// </summary>
            /// <param name="index">インデックス</param>
            /// <returns>Administrative Person Password</returns>
            [Obfuscation(Feature = "-rename", Exclude = false)]
            public string GetPassword(int index)
            {
                if (index < 0 || index >= this.AdminNum)
                {
                    return "";
                }

                // This can return null, unlike the "" used for a bad index, because the Password
                // setter keeps null.
                return this[index].Password;
            }
        }
        #endregion

        #region Play Time Content Structure
        /// <summary>
        /// Play Time Content Structure
        /// </summary>
        [DataContract]
        public class PlayTimeInfo
        {
            /// <summary>Kick-off time</summary>
            [DataMember] public string startTime;

            /// <summary>End time</summary>
            [DataMember] public string endTime;

            /// <summary>duration</summary>
            [DataMember] public string duration;
        }
        #endregion

        #region Time Information Containment Structure
        /// <summary>
        /// Time Information Containment Structure
        /// </summary>
        [DataContract]
        public class TimeInfo
        {
            /// <summary>Time Zone details</summary>
            [DataMember] TimeZoom[] timeZoneList;

            /// <summary>Currently selected time zone</summary>
            [DataMember] int selectTimeZoneIndex;

            /// <summary>Filename rule</summary>
            [DataMember] FilenameRule timeSelect;

            /// <summary>Current time zone (for lower functions)</summary>
            [DataMember] TimeZoneValue timeZone;

            /// <summary>
            /// constructor
            /// </summary>
            public TimeInfo()
            {
                // The list is loaded up front, so CurrentTimeZone can index it at once with the
                // default selected index of 0.
                this.timeZoneList = FEBaseUtil.GetTimeZoneList();
            }

            /// <summary>
            /// Handle time zone information.
            /// Hereafter, we will delegate one target as a whole, it does not accept setting null.
            /// </summary>
            public TimeZoom[] TimeZoneList
            {
                get
                {
                    return this.timeZoneList;
                }
                set
                {
                    // subscribe
                    this.timeZoneList = value;
                    // Get the number of table and selected index of record
                    // If it deviates, set all to the default value.
                    if ((this.timeZoneList == null) || (this.timeZoneList.Length <= this.selectTimeZoneIndex))
                    {
                        this.selectTimeZoneIndex = 0;
                        this.timeZone = TimeZoneValue.HawaiiStandardTime;
                    }
                }
            }

            /// <summary>
            /// Gets or sets the current time zone.
            /// </summary>
            public TimeZoom CurrentTimeZone
            {
                get
                {
                    if (this.timeZoneList == null) return null;
                    // Throws IndexOutOfRangeException when the deserialized index is past the end
                    // of a shorter list, since only the TimeZoneList setter checks the range.
                    return this.timeZoneList[this.selectTimeZoneIndex];
                }
                set
                {
                    if (this.timeZoneList == null) return;
                    for (int i = 0; i < this.timeZoneList.Length; i++)
                    {
                        // A zone matches only when all three strings match; with no match the
                        // selection does not change, and a null value throws
                        // NullReferenceException.
                        if (
                            this.timeZoneList[i].LongAreaName == value.LongAreaName &&
                            this.timeZoneList[i].ShortAreaName == value.ShortAreaName &&
                            this.timeZoneList[i].TimeDifference == value.TimeDifference)
                        {
                            this.selectTimeZoneIndex = i;
                            // The enum value is taken to be the list index, so the TimeZoneValue
                            // order has to follow the list order.
                            this.timeZone = (TimeZoneValue)i;
                            break;
                        }
                    }
                }
            }

            /// <summary>
            /// Gets or sets the current time zone.
            /// </summary>
            public TimeZoneValue TimeZone
            {
                get
                {
                    return this.timeZone;
                }
                set
                {
                    // Values outside the current table are ignored, and the index is kept equal to
                    // the enum value.
                    if (this.timeZoneList == null ||
                        this.timeZoneList.Length <= (int)value) return;
                    this.timeZone = value;
                    this.selectTimeZoneIndex = (int)value;
                }
            }

            /// <summary>
            /// Gets or sets the filename rule.
            /// </summary>
            public FilenameRule TimeSelect
            {
                get
                {
                    return this.timeSelect;
                }
                set
                {
                    this.timeSelect = value;
                }
            }

            /// <summary>
            /// Timezone class
            /// 
            /// Only hold string information.
            /// </summary>
            [DataContract]
            [Obfuscation(Feature = "-rename", Exclude = false)]
            public class TimeZoom
            {
                /// <summary>Abbreviation</summary>
                [DataMember]
                private string shortAreaName = "";

                /// <summary>Area name</summary>
                [DataMember]
                private string longAreaName = "";

                /// <summary>Time difference</summary>
                [DataMember]
                private string timeDifference = "";

                /// <summary>
                /// SHORT AREA NAME（because of reason time zone conversion） 
                /// </summary>
                public string ShortAreaName
                {
                    get { return this.shortAreaName; }
                    set { this.shortAreaName = value == null ? "" : value; }
                }

                /// <summary>
                /// LONG AREA NAME（When creating report） 
                /// </summary>
                public string LongAreaName
                {
                    get { return this.longAreaName; }
                    set { this.longAreaName = value == null ? "" : value; }
                }

                /// <summary>
                /// Time difference
                /// </summary>
                public string TimeDifference
                {
                    get { return this.timeDifference; }
                    set { this.timeDifference = value == null ? "" : value; }
                }

                /// <summary>
                /// constructor
                /// </summary>
                public TimeZoom()
                {
                }

                /// <summary>
                /// constructor 
                /// </summary>
                /// <param name="shortName">Abbreviation</param>
                /// <param name="longName">Area name</param>
                /// <param name="td">Time difference</param>
                public TimeZoom(string shortName, string longName, string td)
                {
                    this.ShortAreaName = shortName;
                    this.LongAreaName = longName;
                    this.TimeDifference = td;
                }
            }
        }
        #endregion

        #region Network Information Containment Structure
        /// <summary>
        /// Network Information Containment Structure
        /// </summary>
        [DataContract]
        public class NetworkInfo
        {

            /// <summary>Network information</summary>
            [DataMember]
            protected Network[] port;

            /// <summary>Maximum number of ports</summary>
            [DataMember]
            protected int maxPort = 3;

            /// <summary> maximum number of ports</summary>
            public int MaxPort
            {
                get { return maxPort; }
            }

            [DataMember]
            private int _httpPortMedia = 80;

            [DataMember]
            private int _httpPortRAM = 81;

            /// <summary>
            /// constructor
            /// </summary>
            public NetworkInfo()
            {
                // The array size comes from maxPort at construction time; changing maxPort later
                // does not resize the array.
                this.port = new Network[this.MaxPort];
                for (int i = 0; i < this.port.Length; i++)
                {
                    this.port[i] = new Network();
                }
            }

            /// <summary>
            /// Get network information
            /// if the abnormal value is handed over, null will be returned.
            /// </summary>
            /// <param name="portNo">Port Number</param>
            /// <returns>Network Information</returns>
            public Network GetPortInfo(int portNo)
            {
                if (portNo < 0 || portNo >= this.port.Length)
                {
                    return null;
                }
                return this.port[portNo];
            }

            /// <summary>
            /// Set network information
            /// If the abnormal value is handed over, it will return FALSE.
            /// </summary>
            /// <param name="portNo">Port Number</param>
            /// <param name="network">Network information</param>
            /// <returns>Success/Failure</returns>
            public bool SetPortInfo(int portNo, Network network)
            {
                if (portNo < 0 || portNo >= this.port.Length)
                {
                    return false;
                }
                // A null network is stored as given, after which IsEqual throws for that port.
                this.port[portNo] = network;
                return true;
            }

            /// <summary>
            /// Return the consistency value of network setting information
            /// </summary>
            /// <param name="info">外部Network Information</param>
            /// <returns>Consent/mismatch</returns>
            public bool IsEqual(NetworkInfo info)
            {
                // Throws when info is null or has fewer ports than this one; extra ports in info
                // are not compared.
                for (int i = 0; i < this.MaxPort; i++)
                {
                    if (!(this.GetPortInfo(i).IsEqual(info.GetPortInfo(i))))
                    {
                        return false;
                    }
                }
                return true;
            }

            public int HTTPPortMedia
            {
                get{ return this._httpPortMedia; }
                set { this._httpPortMedia = value; }
            }

            public int HTTPPortRAM
            {
                get { return this._httpPortRAM; }
                set { this._httpPortRAM = value; }
            }

            /// <summary>
            /// Network settings storage structure
            /// </summary>
            [DataContract]
            public class Network
            {
                /// <summary>Whether to use DHCP</summary>
                [DataMember]
                private DHCPType dhcp;

                /// <summary>Whether to use DHCP</summary>
                public DHCPType DHCP
                {
                    get { return this.dhcp; }
                    set { this.dhcp = value; }
                }

                /// <summary>IP address</summary>
                [DataMember]
                private string ipAddress = "";

                /// <summary>Subnet mask</summary>
                [DataMember]
                private string subnetMask = "";

                /// <summary>Default gateway</summary>
                [DataMember]
                private string defaultGateway = "";

                /// <summary>DNS server</summary>
                [DataMember]
                private string dnsServer = "";

                /// <summary>Gets IP address.</summary>
                public string IPAddress
                {
                    get { return this.ipAddress; }
                    set { this.ipAddress = value == null ? "" : value; }
                }

                /// <summary>Gets subnet mask</summary>
                public string SubnetMask
                {
                    get { return this.subnetMask; }
                    set { this.subnetMask = value == null ? "" : value; }
                }

                /// <summary>Get Default Gateway</summary>
                public string DefaultGateway
                {
                    get { return this.defaultGateway; }
                    set { this.defaultGateway = value == null ? "" : value; }
                }

                /// <summary>Gets DNS server settings.</summary>
                public string DNSServer
                {
                    get { return this.dnsServer; }
                    set { this.dnsServer = value == null ? "" : value; }
                }

                /// <summary>
                /// Compare network settings information.
                /// </summary>
                /// <param name="net">Network information</param>
                /// <returns>compare result</returns>
                public bool IsEqual(Network net)
                {
                    if (this.dhcp != net.dhcp)
                    {
                        return false;
                    }

                    if (this.ipAddress != net.ipAddress)
                    {
                        return false;
                    }

                    if (this.subnetMask != net.subnetMask)
                    {
                        return false;
                    }

                    if (this.defaultGateway != net.defaultGateway)
                    {
                        return false;
                    }

                    if (this.dnsServer != net.dnsServer)
                    {
                        return false;
                    }

                    if (this.priority != net.priority)
                    {
                        return false;
                    }

                    return true;
                }

                /// <summary>Port priority</summary>
                [DataMember]
                private string priority = "";

                /// <summary>Get and set port priority.</summary>
                public string Priority
                {
                    get { return this.priority; }
                    set { this.priority = value == null ? "" : value; }
                }
            }
        }
        #endregion

        #region Wireless LAN Information Containment Structure
        /// <summary>
        /// Wireless LAN Information Containment Structure
        /// </summary>
        [DataContract]
        public class WLANInfo
        {
            /// <summary>Connection setting information</summary>
            [DataMember]
            protected WLAN[] settings = new WLAN[10];

            /// <summary>Connecting device information</summary>
            [DataMember]
            private Lorvolin.PRIVATRA.ICV.FESDK.WLANConnectionOrder connectionOrder;

            /// <summary>Get Maximum number of setting information.</summary>
            public int MaxSetting
            {
                get { return 10; }
            }

            /// <summary>Get Connection status information.</summary>
            public Lorvolin.PRIVATRA.ICV.FESDK.WLANConnectionOrder ConnectionOrder
            {
                get { return this.connectionOrder; }
                set { this.connectionOrder = value; }
            }

            /// <summary>
            /// constructor
            /// </summary>
            public WLANInfo()
            {
                // Every slot gets a WLAN object, so GetSetting never returns null for an index
                // from 0 to 9.
                for (int i = 0; i < this.MaxSetting; i++)
                {
                    this.settings[i] = new WLAN();
                }
            }

            /// <summary>
            /// Get individual connection setting information
            /// </summary>
            /// <param name="n">Setting Number</param>
            /// <returns>Connection setting information</returns>
            public WLAN GetSetting(int n)
            {
                if (n < 0 || n >= this.MaxSetting)
                {
                    return null;
                }
                return this.settings[n];
            }

            /// <summary>
            /// Number of connection setting information exchanges
            /// </summary>
            /// <param name="i">Setting assignment number1</param>
            /// <param name="j">Setting assignment number2</param>
            /// <returns>Success/Failure</returns>
            public bool Swap(int i, int j)
            {
                if (i < 0 || i >= this.MaxSetting || j < 0 || j >= this.MaxSetting)
                {
                    return false;
                }

                // Swapping an index with itself is allowed and leaves the array unchanged.
                WLAN t = this.settings[j];
                this.settings[j] = this.settings[i];
                this.settings[i] = t;
                return true;
            }

            /// <summary>
            /// Wireless LAN settings information storage structure
            /// </summary>
            [DataContract]
            public class WLAN
            {
                /// <summary>SSID</summary>
                [DataMember]
                private string ssid = "";

                /// <summary>Encryption method</summary>
                [DataMember]
                private WLANEncryptionType encryption = WLANEncryptionType.None;

                /// <summary>Network password</summary>
                [DataMember]
                private string networkId = "";

                /// <summary>Preset value key number setting</summary>
                [DataMember]
                private int indexKey = 1;

                /// <summary>Gets or sets SSID.</summary>
                public string SSID
                {
                    get { return this.ssid; }
                    set { this.ssid = value == null ? "" : value; }
                }

                /// <summary>Gets or sets encryption method</summary>
                public Lorvolin.PRIVATRA.ICV.FESDK.WLANEncryptionType Encryption
                {
                    get { return this.encryption; }
                    set { this.encryption = value; }
                }

                /// <summary>Get and Set Network password</summary>
                public string NetworkID
                {
                    get { return this.networkId; }
                    set { this.networkId = value == null ? "" : value; }
                }

                /// <summary>Gets preset value key number setting.</summary>
                public int IndexKey
                {
                    get { return this.indexKey; }
                    set
                    {
                        // Return unless it is 1 to 4.
                        if (value < 1 || value > 4)
                        {
                            return;
                        }
                        // Yes, then set.
                        this.indexKey = value;
                    }
                }
            }
        }
        #endregion

        #region スケジュール録画情報格納構造体
        /// <summary>
        /// スケジュール録画情報格納構造体
        /// </summary>
        [DataContract]
        public class ProgramedRecordInfo
        {
            /// <summary>スケジュール録画にOnするかoffするか</summary>
            [DataMember]
            private bool isProgramedRecord;

            /// <summary>
            /// スケジュール録画の設定
            /// </summary>
            [DataContract]
            private class ProgremedRecord
            {
                /// <summary>有効かどうか</summary>
                [DataMember]
                public bool valid;

                /// <summary>開始時刻文字列</summary>
                [DataMember]
                public string start;

                /// <summary>終了時刻文字列</summary>
                [DataMember]
                public string end;
            }

            /// <summary>ProgremedRecord配列</summary>
            [DataMember]
            private ProgremedRecord[] programRecord;

            /// <summary>
            /// constructor
            /// </summary>
            public ProgramedRecordInfo()
            {
                // Eight entries are created, indexed by the ProgramRecordDay value, so each enum
                // value has to be below 8.
                this.programRecord = new ProgremedRecord[8];
                for (int i = 0; i < this.programRecord.Length; i++)
                {
                    this.programRecord[i] = new ProgremedRecord();
                }
            }

            /// <summary>
            /// 常時オンの録画スケジュールかどうか。
            /// </summary>
            public bool IsProgramedRecord
            {
                get
                {
                    return this.isProgramedRecord;
                }
                set
                {
                    this.isProgramedRecord = value;
                }
            }

            /// <summary>
            /// 指定された曜日に録画スケジュールが開始終了設定されているかどうかを取得し、
            /// また開始終了時間情報文字列を返す。
            /// </summary>
            /// <param name="day">録画スケジュールの曜日フラグ</param>
            /// <param name="valid">開始終了時間が設定されているかどうのフラグ</param>
            /// <param name="start">開始時間情報文字列</param>
            /// <param name="end">終了時間情報文字列</param>
            public void GetDateTime(Lorvolin.PRIVATRA.ICV.FESDK.ProgramRecordDay day,
                out bool valid, out string start, out string end)
            {
                // Casting the day to int does no range check; a value of 8 or more throws
                // IndexOutOfRangeException.
                start = this.programRecord[(int)day].start;
                end = this.programRecord[(int)day].end;
                valid = this.programRecord[(int)day].valid;
            }

            /// <summary>
            /// 指定された曜日に録画スケジュールが開始終了設定を行う。
            /// </summary>
            /// <param name="day">録画スケジュールの曜日フラグ</param>
            /// <param name="valid">開始終了時間が設定されているかどうのフラグ</param>
            /// <param name="start">Stating time</param>
            /// <param name="end">End time string</param>
            public void SetDateTime(Lorvolin.PRIVATRA.ICV.FESDK.ProgramRecordDay day,
                bool valid, string start, string end)
            {
                this.programRecord[(int)day].valid = valid;
                this.programRecord[(int)day].start = start;
                this.programRecord[(int)day].end = end;
            }
        }
        #endregion

        #region Camera information storage structure
        /// <summary>
        /// Camera information storage structure
        /// </summary>
        [DataContract]
        public class CameraList : FESDK.CameraList
        {
            /// <summary>
            /// constructor
            /// </summary>
            public CameraList()
            {
            }
        }
        #endregion

        #region Camera Information Containment Structure
        /// <summary>
        /// Camera Information Containment Structure
        /// </summary>
        [DataContract]
        public class CameraInfo
        {
            /// <summary>Auto zoom magnification</summary>
            [DataMember]
            private int autoZoomMagnification;

            /// <summary>Auto zoon time</summary>
            [DataMember]
            private int autoZoomTime;

            /// <summary>Auto zoom return end position</summary>
            [DataMember]
            private int autoZoomEndPosition;

            /// <summary>Zoon limit</summary>
            [DataMember]
            private int zoomLimit;

            /// <summary>IR setting level</summary>
            [DataMember]
            private IRLevelValue irLevel;

            /// <summary>IR time</summary>
            [DataMember]
            private int irTime;

            /// <summary>AGC level</summary>
            [DataMember]
            private AGCLevelValue agcLevel;

            /// <summary>Up side down</summary>
            [DataMember]
            private SwitchValue flip;

            /// <summary>Autofocus</summary>
            [DataMember]
            private AutoFocusMode autoFocus;

            /// <summary>Gets or sets auto zoom magnification.</summary>
            public int AutoZoomMagnification
            {
                get { return this.autoZoomMagnification; }
                set { this.autoZoomMagnification = value; }
            }

            /// <summary>Gets or sets auto zoon time.</summary>
            public int AutoZoomTime
            {
                get { return this.autoZoomTime; }
                set { this.autoZoomTime = value; }
            }

            /// <summary>Gets or sets auto zoom return end position.</summary>
            public int AutoZoomEndPosition
            {
                get { return this.autoZoomEndPosition; }
                set { this.autoZoomEndPosition = value; }
            }

            /// <summary>Gets or sets zoom limit.</summary>
            public int ZoomLimit
            {
                get { return this.zoomLimit; }
                set { this.zoomLimit = value; }
            }

            /// <summary>Gets or sets IR setting level.</summary>
            public IRLevelValue IRLevel
            {
                get { return this.irLevel; }
                set { this.irLevel = value; }
            }

            /// <summary>Gets or sets IR time.</summary>
            public int IRTime
            {
                get { return this.irTime; }
                set { this.irTime = value; }
            }

            /// <summary>Gets or sets AGC level.</summary>
            public AGCLevelValue AGCLevel
            {
                get { return this.agcLevel; }
                set { this.agcLevel = value; }
            }

            /// <summary>Gets or sets upside down</summary>
            public SwitchValue Flip
            {
                get { return this.flip; }
                set { this.flip = value; }
            }

            /// <summary>Gets or sets autofocus.</summary>
            public AutoFocusMode AutoFocus
            {
                get { return this.autoFocus; }
                set { this.autoFocus = value; }
            }
        }
        #endregion

        #region Information about GPIO settings
        /// <summary>
        /// Information about GPIO settings
        /// </summary>
        [DataContract]
        public class GPIInfo
        {
            /// <summary>GPIO signal (Yes / No) </summary>
            [DataMember]
            private string signal;

            /// <summary>GPIO signal-specific information array</summary>
            [DataMember]
            private GPI[] information;

            /// <summary>Operation（Yes / No) </summary>
            [DataMember]
            private bool enable;

            /// <summary>Maximum input existence channel</summary>
            [DataMember]
            protected int maxChannel = 8;

            /// <summary>
            /// constructor
            /// </summary>
            public GPIInfo()
            {
                // Channels are allocated for the default count of 8.
                this.information = new GPI[this.maxChannel];
                for (int i = 0; i < this.maxChannel; i++)
                {
                    this.information[i] = new GPI();
                }
            }

            /// <summary>
            /// constructor
            /// </summary>
            /// <param name="maxNum">Maximum input existence channel</param>
            public GPIInfo(int maxNum)
            {
                // The array is sized first and maxChannel set afterwards; a negative maxNum throws
                // OverflowException.
                this.information = new GPI[maxNum];
                for (int i = 0; i < maxNum; i++)
                {
                    this.information[i] = new GPI();
                }
                this.maxChannel = maxNum;
            }

            /// <summary>
            /// Gets or sets GPIO Out settings
            /// </summary>
            public bool Enable
            {
                get { return this.enable; }
                set { this.enable = value; }
            }

            /// <summary>GPIO output assignment format (for triple)</summary>
            public string Signal
            {
                get { return this.signal; }
                set { this.signal = value; }
            }

            /// <summary>
            /// Get maximum input existence channel
            /// </summary>
            public int MaxChannel
            {
                get { return this.maxChannel; }
            }

            /// <summary>
            /// Get GPIO individual information
            /// </summary>
            /// <param name="ch">チャンネル</param>
            /// <returns>GPIO individual information</returns>
            public virtual GPI GetGPI(int ch)
            {
                //Return null if the argument value exceeds range
                if (ch < 0 || ch >= this.MaxChannel)
                {
                    return null;
                }

                //Return information for each channel
                return this.information[ch];
            }

            /// <summary>
            /// GPIO information storage structure for each channel
            /// </summary>
            [DataContract]
            [Obfuscation(Feature = "-rename", Exclude = false)]
            public class GPI
            {
                /// <summary>Name</summary>
                [DataMember]
                private string name = "";

                /// <summary>Action</summary>
                [DataMember]
                private TriggerAction action;

                /// <summary>Detection</summary>
                [DataMember]
                private TriggerDetection detection;

                /// <summary>Printable</summary>
                [DataMember]
                private string printable = "";

                /// <summary>Signal</summary>
                [DataMember]
                private bool signal;

                /// <summary>Name</summary>
                public string Name
                {
                    get { return this.name; }
                    set { this.name = value == null ? "" : value; }
                }

                /// <summary>Action</summary>
                public TriggerAction Action
                {
                    get { return this.action; }
                    set { this.action = value; }
                }

                /// <summary>Detection</summary>
                public TriggerDetection Detection
                {
                    get { return this.detection; }
                    set { this.detection = value; }
                }

                /// <summary>Printable</summary>
                public string Printable
                {
                    get
                    {
                        // The stored value "OFF" is read back as "", while any other value,
                        // including null, is returned as stored.
                        if (this.printable == "OFF") return "";
                        else return this.printable;
                    }
                    set { this.printable = value; }
                }

                /// <summary>Signal</summary>
                public bool Signal
                {
                    get { return this.signal; }
                    set { this.signal = value; }
                }
            }
        }
        #endregion

        #region GPS Communications Information Storage Structure
        /// <summary>
        /// GPS Communications Information Storage Structure
        /// </summary>
        [DataContract]
        public class GPSInfo : object
        {
            /// <summary>Collection time Specified value [Seconds]</summary>
            [DataMember]
            private int collectionTime;

            /// <summary>Connection Status</summary>
            [DataMember]
            private ConnectState connectState;

            /// <summary>Geodetic Reference Frame and Vertical Datum</summary>
            [DataMember]
            private GeodeticSystem geodeticSystem;

            /// <summary>Aquisition Time</summary>
            public int CollectionTime
            {
                get { return this.collectionTime; }
                set { this.collectionTime = value; }
            }

            /// <summary>Connection Status</summary>
            public ConnectState Connect
            {
                get { return this.connectState; }
                set { this.connectState = value; }
            }

            /// <summary>Geodetic Reference Frame and Vertical Datum</summary>
            public GeodeticSystem Geodetic
            {
                get { return this.geodeticSystem; }
                set { this.geodeticSystem = value; }
            }
        }
        #endregion

        #region Radar Gun Communication Information Storage Structure
        /// <summary>
        /// Radar Gun Communication Information Storage Structure
        /// </summary>
        [DataContract]
        public class RadarGunInfo : object
        {
            /// <summary>Radar model type</summary>
            [DataMember]
            private string model;

            /// <summary>Baud rate [bps]</summary>
            [DataMember]
            private int baudRate;

            /// <summary>Bit length</summary>
            [DataMember]
            private int bitLength;

            /// <summary>Stop bit</summary>
            [DataMember]
            private int stopBit;

            /// <summary>Paritx check</summary>
            [DataMember]
            private SerialParity  perity;

            /// <summary>Responce terminator</summary>
            [DataMember]
            private string delimiter;

            /// <summary>Buffer size [byte]</summary>
            [DataMember]
            private int bufferSize;

            /// <summary>Reception timeout [seconds]</summary>
            [DataMember]
            private int receiveTimeout;

            /// <summary>Speedometr units</summary>
            [DataMember]
            private SpeedUnit unit;

            /// <summary>Own vehicle speed [km/h]</summary>
            [DataMember]
            private int ownSpeed;

            /// <summary>Target Speed [km/h]</summary>
            [DataMember]
            private int targetSpeed;

            /// <summary>Radar conntection state</summary>
            [DataMember]
            private ConnectState raderConnect;

            /// <summary>Camera selection based on trigger speed</summary>
            [DataMember]
            private CameraSelectionBySpeed cameraSelection;

            [DataMember]
            private string[] modelList;

            /// <summary>Gets or sets Radar model type.</summary>
            public string Model
            {
                get { return this.model; }
                set { this.model = value; }
            }

            public string[] ModelList
            {
                get { return this.modelList; }
                set { this.modelList = value; }
            }

            /// <summary>Gets or sets baud rate[bps].</summary>
            public int BaudRate
            {
                get { return this.baudRate; }
                set { this.baudRate = value; }
            }

            /// <summary>Gets or sets bit length.</summary>
            public int BitLength
            {
                get { return this.bitLength; }
                set { this.bitLength = value; }
            }

            /// <summary>Gets or sets stop bit.</summary>
            public int StopBit
            {
                get { return this.stopBit; }
                set { this.stopBit = value; }
            }

            /// <summary>Gets or sets ParityCheck.</summary>
            public SerialParity Parity
            {
                get { return this.perity; }
                set { this.perity = value; }
            }

            /// <summary>Responce terminator</summary>
            public string Delimiter
            {
                // Both sides guard against null, because deserialization can leave the field null
                // without calling the setter.
                get { return this.delimiter ?? string.Empty; }
                set { this.delimiter = value == null ? "" : value; }
            }

            /// <summary>Gets or sets buffer size[byte].</summary>
            public int BufferSize
            {
                get { return this.bufferSize; }
                set { this.bufferSize = value; }
            }

            /// <summary>Gets or sets receive timeout[seconds]</summary>
            public int ReceiveTimeout
            {
                get { return this.receiveTimeout; }
                set { this.receiveTimeout = value; }
            }

            /// <summary>Gets or sets Speedometer Unit.</summary>
            public SpeedUnit Unit
            {
                get { return this.unit; }
                set { this.unit = value; }
            }

            /// <summary>Gets or sets Target Speed[km/h].</summary>
            public int TargetSpeed
            {
                get { return this.targetSpeed; }
                set { this.targetSpeed = value; }
            }

            /// <summary>Gets or sets own vehicle speed[km/h].</summary>
            public int OwnSpeed
            {
                get { return this.ownSpeed; }
                set { this.ownSpeed = value; }
            }

            /// <summary>Gets or sets Radar conntection state.</summary>
            public ConnectState Connect
            {
                get { return this.raderConnect; }
                set { this.raderConnect = value; }
            }

            /// <summary>Gets or sets camera selection based on trigger speed.</summary>
            public CameraSelectionBySpeed CameraSelection
            {
                get { return this.cameraSelection; }
                set { this.cameraSelection = value; }
            }
        }
        #endregion

        #region GPO settings information storage structure
        /// <summary>
        /// GPO settings information storage structure
        /// </summary>
        [DataContract]
        public class GPOInfo
        {
            /// <summary>GPOSignal-specific information on GPO signals</summary>
            [DataMember]
            private GPO[] information;

            /// <summary>Maximum output existence channel</summary>
            [DataMember]
            private int maxChannel = 3; 

            /// <summary>
            /// constructor
            /// </summary>
            public GPOInfo()
            {
                // The output array is fixed at three channels here; GetGPO checks against that
                // same field.
                this.information = new GPO[this.maxChannel];
                for (int i = 0; i < this.maxChannel; i++)
                {
                    this.information[i] = new GPO();
                }
            }

            /// <summary>
            /// Get maximum output existence channel
            /// </summary>
            public int MaxChannel { get { return this.maxChannel; } }

            /// <summary>
            /// Get GPO individual information
            /// </summary>
            /// <param name="ch">チャンネル</param>
            /// <returns>GPO individual information</returns>
            public GPO GetGPO(int ch)
            {
                //Return null if the argument value exceeds range
                if (ch < 0 || ch >= this.maxChannel)
                {
                    return null;
                }

                //Return information for each channel
                return this.information[ch];
            }

            /// <summary>
            /// GPO information storage structure for each channel
            /// </summary>
            [DataContract]
            public class GPO
            {
                /// <summary>Gets or sets GPOSignal-specific information on GPO signals.</summary>
                [DataMember]
                private GPOSignal signal;

                /// <summary>Gets or sets GPOSignal-specific information on GPO signals.</summary>
                public GPOSignal Signal
                {
                    get { return this.signal; }
                    set { this.signal = value; }
                }
            }
        }
        #endregion


        ///==========================================
        ///全製品バージョン共通
        ///==========================================
        #region OSD
        /// <summary>
        /// OSD
        /// </summary>
        [DataContract]
        public class OSDInfo
        {
            /// <summary>Time</summary>
            [DataMember]
            private bool showTime;

            /// <summary>GPI</summary>
            [DataMember]
            private bool showGpio;

            /// <summary>VehicleID</summary>
            [DataMember]
            private bool showVehicle;

            /// <summary>Main OSD</summary>
            [DataMember]
            private bool showMainOsd;

            /// <summary>Sub OSD</summary>
            [DataMember]
            private bool showSubOsd;

            /// <summary>Date style</summary>
            [DataMember]
            private DateTimeStyle style;

            /// <summary>Main OSD display position</summary>
            [DataMember]
            private OSDDisplayPosition mainPosition;

            /// <summary>Sub OSD display position</summary>
            [DataMember]
            private OSDDisplayPosition subPosition;

            /// <summary>Time</summary>
            public bool ShowTime
            {
                get { return this.showTime; }
                set { this.showTime = value; }
            }

            /// <summary>GPI</summary>
            public bool ShowGPI
            {
                get { return this.showGpio; }
                set { this.showGpio = value; }
            }

            /// <summary>Vehicle ID</summary>
            public bool ShowVehicleID
            {
                get { return this.showVehicle; }
                set { this.showVehicle = value; }
            }

            /// <summary>Main OSD</summary>
            public bool ShowMainOSD
            {
                get { return this.showMainOsd; }
                set { this.showMainOsd = value; }
            }

            /// <summary>Sub OSD</summary>
            public bool ShowSubOSD
            {
                get { return this.showSubOsd; }
                set { this.showSubOsd = value; }
            }

            /// <summary>Date style</summary>
            public DateTimeStyle DateStyle
            {
                get { return this.style; }
                set { this.style = value; }
            }

            /// <summary>Main OSD display position</summary>
            public OSDDisplayPosition MainDisplayPosition
            {
                get { return this.mainPosition; }
                set { this.mainPosition = value; }
            }

            /// <summary>Sub OSD display position</summary>
            public OSDDisplayPosition SubDisplayPosition
            {
                get { return this.subPosition; }
                set { this.subPosition = value; }
            }
        }
        #endregion


        ///==========================================
        ///Version12
        ///==========================================
        #region Information storage structure
        /// <summary>
        /// Version12：OSD
        /// </summary>
        [DataContract]
        public class OSDInfoMetaVer25
        {
            /// <summary>For OSD string (used for overlay string data)</summary>
            [DataMember]
            private int id;

            /// <summary>Display date and time</summary>
            [DataMember]
            private bool showDate;

            /// <summary>Display field name</summary>
            [DataMember]
            private bool showField;

            /// <summary>Display record trigger method</summary>
            [DataMember]
            private bool showTrigger;

            /// <summary>Show officer ID</summary>
            [DataMember]
            private bool showOfficerId;

            /// <summary>Show camera ID</summary>
            [DataMember]
            private bool showCameraId;

            /// <summary>OSD Display Position </summary>
            [DataMember]
            private OSDDisplayPosition showOSDPosition;

            /// <summary>ID</summary>
            public int Id
            {
                get { return this.id; }
                set { this.id = value; }
            }

            /// <summary>Display date and time</summary>
            public bool ShowDate
            {
                get { return this.showDate; }
                set { this.showDate = value; }
            }

            /// <summary>Display field name</summary>
            public bool ShowField
            {
                get { return this.showField; }
                set { this.showField = value; }
            }

            /// <summary>Display record trigger method</summary>
            public bool ShowTrigger
            {
                get { return this.showTrigger; }
                set { this.showTrigger = value; }
            }

            /// <summary>Show officer ID</summary>
            public bool ShowOfficerId
            {
                get { return this.showOfficerId; }
                set { this.showOfficerId = value; }
            }

            /// <summary>Show camera ID</summary>
            public bool ShowCameraId
            {
                get { return this.showCameraId; }
                set { this.showCameraId = value; }
            }

            /// <summary>OSD Display Position </summary>
            public OSDDisplayPosition ShowOSDPosition
            {
                get { return this.showOSDPosition; }
                set { this.showOSDPosition = value; }
            }
        }
        #endregion


        ///==========================================
        ///全製品バージョン共通
        ///==========================================
        #region Information storage structure
        /// <summary>
        /// Recording setting information saved to the VPU.
        /// </summary>
        [DataContract]
        public class RecordInfo
        {
            /// <summary>Recording video quality</summary>
            [DataMember]
            private RecordQualityValue quality;

            /// <summary>Power-on recording</summary>
            [DataMember]
            private SwitchValue powerOnRecord;

            /// <summary>Continuous record after power-on startup</summary>
            [DataMember]
            private SwitchValue endlessRecord;

            /// <summary>Intermittent recording operation turns to continuous recording</summary>
            [DataMember]
            private SwitchValue intermittentRecord;

            /// <summary>Record time</summary>
            [DataMember]
            private int recordTime;

            /// <summary>Video recording before start of record</summary>
            [DataMember]
            private int videoPreRecordTime;

            /// <summary>Video recording after record event end</summary>
            [DataMember]
            private int videoPostRecordTime;

            /// <summary>Microphone</summary>
            [DataMember]
            private SwitchValue audio2Record;

            /// <summary>Recording audio input</summary>
            [DataMember]
            private AudioInputSource audioSelect;

            /// <summary>Audio recording before start of record</summary>
            [DataMember]
            private int audioPreRecordTime;

            /// <summary>Audio recording after record event end</summary>
            [DataMember]
            private int audioPostRecordTime;

            /// <summary>Switches the microport for ON / OFF recording lamp replacement</summary>
            [DataMember]
            private SwitchValue recordTally;

            /// <summary>Switches the microport for ON / OFF error lamp replacement</summary>
            [DataMember]
            private SwitchValue errorTally;

            /// <summary>Whether or not to forcibly classify</summary>
            [DataMember]
            private ForceClassifyType forceClassify;

            /// <summary>Upload during recording setting</summary>
            [DataMember]
            private SwitchValueDefaultOff uploadduringRecord;

            /// <summary>Background recording method</summary>
            [DataMember]
            private RecMode backgroundRecMod;

            /// <summary>Sensor mode</summary>
            [DataMember]
            private InitBackRecPreset backRecPpreset;

            /// <summary>Gets or sets recordinq video quality.</summary>
            public RecordQualityValue RecordQuality
            {
                get { return this.quality; }
                set
                {
                    // Only these four qualities are accepted; any other value is ignored and the
                    // previous quality stays.
                    if (value != RecordQualityValue.VGA_2Mbps &&
                        value != RecordQualityValue.VGA_1Mbps &&
                        value != RecordQualityValue.QVGA_1Mbps &&
                        value != RecordQualityValue.QVGA_512Kbps)
                    {
                        return;
                    }

                    this.quality = value;
                }
            }

            /// <summary>Set or get power-on recording.</summary>
            public SwitchValue PowerOnRecord
            {
                get { return this.powerOnRecord; }
                set { this.powerOnRecord = value; }
            }

            /// <summary>
            /// Set or get continuous record after power-on startup.
            /// </summary>
            public SwitchValue EndlessRecord
            {
                get { return this.endlessRecord; }
                set { this.endlessRecord = value; }
            }

            /// <summary>Sets or gets Intermittent recording operation turns to continuous recording.</summary>
            public SwitchValue IntermittentRecord
            {
                get { return this.intermittentRecord; }
                set { this.intermittentRecord = value; }
            }

            /// <summary>
            /// Sets or gets record time [seconds].
            /// </summary>
            public int RecordTime
            {
                get { return this.recordTime; }
                set { this.recordTime = value; }
            }

            /// <summary>
            /// pre-捕Video recording before Trigger[seconds].
            /// </summary>
            public int VideoPreRecordTime
            {
                get { return this.videoPreRecordTime; }
                set { this.videoPreRecordTime = value; }
            }

            /// <summary>
            /// Sets or gets video recording after record event end [seconds].
            /// </summary>
            public int VideoPostRecordTime
            {
                get { return this.videoPostRecordTime; }
                set { this.videoPostRecordTime = value; }
            }

            /// <summary>Sets or gets microphone.</summary>
            public SwitchValue Audio2Record
            {
                get { return this.audio2Record; }
                set { this.audio2Record = value; }
            }

            /// <summary>Sets or gets recording audio input.</summary>
            public AudioInputSource AudioSelect
            {
                get { return this.audioSelect; }
                set { this.audioSelect = value; }
            }

            /// <summary>
            /// Sets or gets audio recording before start of record [seconds].
            /// </summary>
            public int AudioPreRecordTime
            {
                get { return this.audioPreRecordTime; }
                set { this.audioPreRecordTime = value; }
            }

            /// <summary>
            /// Sets or gets audio recording after record event end [seconds].
            /// </summary>
            public int AudioPostRecordTime
            {
                get { return this.audioPostRecordTime; }
                set { this.audioPostRecordTime = value; }
            }

            /// <summary>Sets or gets recording tally.</summary>
            public SwitchValue RecordTally
            {
                get { return this.recordTally; }
                set { this.recordTally = value; }
            }

            /// <summary>Sets or gets error tally.</summary>
            public SwitchValue ErrorTally
            {
                get { return this.errorTally; }
                set { this.errorTally = value; }
            }

            /// <summary>Sets or gets Not forcibly classify.</summary>
            public ForceClassifyType ForceClassify
            {
                get { return this.forceClassify; }
                set { this.forceClassify = value; }
            }

            /// <summary>Sets or gets Upload during recording setting.</summary>
            public SwitchValueDefaultOff UploadDuringRecord
            {
                get { return this.uploadduringRecord; }
                set { this.uploadduringRecord = value; }
            }

            /// <summary>Sets or gets background recording method.</summary>
            public RecMode BackgroundRecMod
            {
                get { return this.backgroundRecMod; }
                set { this.backgroundRecMod = value; }
            }

            /// <summary>Sets or gets sensor mode.</summary>
            public InitBackRecPreset BackRecPreset
            {
                get { return this.backRecPpreset; }
                set { this.backRecPpreset = value; }
            }
        }
        #endregion

        #region
        /// <summary>
        /// Administrator menu setting information storage structure
        /// </summary>
        [DataContract]
        public class AdminSetInfo
        {
            /// <summary>Power off time [sec] </summary>
            [DataMember]
            private int powerOffTime;

            /// <summary>Admin lock</summary>
            [DataMember]
            private KeyLockValue adminLock;

            /// <summary>Initialize operation</summary>
            [DataMember]
            private SwitchValue presetOperation;

            /// <summary>Power off time [sec]</summary>
            public int PowerOffTime
            {
                get { return this.powerOffTime; }
                set { this.powerOffTime = value; }
            }

            /// <summary>Admin lock</summary>
            public KeyLockValue AdminLock
            {
                get { return this.adminLock; }
                set { this.adminLock = value; }
            }

            /// <summary>
            /// 動作選択upload method[SD/SD&amp;AIR/AIR]
            /// </summary>
            [DataMember]
            private UploadType uploadMode;

            /// <summary>export media</summary>
            [DataMember]
            private SwitchValue exportOperation;

            /// <summary>System name</summary>
            [DataMember]
            private string systemName = "";

            public UploadType UploadMode
            {
                get { return this.uploadMode; }
                set { this.uploadMode = value; }
            }

            /// <summary>export media</summary>
            public SwitchValue ExportOperation
            {
                get { return this.exportOperation; }
                set { this.exportOperation = value; }
            }

            /// <summary>Initialize operation</summary>
            public SwitchValue PresetOperation
            {
                get { return this.presetOperation; }
                set { this.presetOperation = value; }
            }

            /// <summary>System name</summary>
            public string SystemName
            {
                get
                {
                    return this.systemName;
                }
                set
                {
                    // Null and "" both end up as "".
                    this.systemName = string.IsNullOrEmpty(value) ? "" : value;
                }
            }
        }
        #endregion

        #region PC Setting Information Containment Structure
        /// <summary>
        /// PC Setting Information Containment Structure
        /// </summary>
        [DataContract]
        public class PCSetInfo
        {
            /// <summary>Guest User</summary>
            [DataMember]
            private SwitchValue guestLogin;

            /// <summary>Clear User information</summary>
            [DataMember]
            private SwitchValue clearUserInfo;

            /// <summary>Guest User</summary>
            public SwitchValue GuestLogin
            {
                get { return this.guestLogin; }
                set { this.guestLogin = value; }
            }

            /// <summary>Clear User information</summary>
            public SwitchValue ClearUserInfo
            {
                get { return this.clearUserInfo; }
                set { this.clearUserInfo = value; }
            }
        }
        #endregion

        #region
        /// <summary>
        /// Camera allocation information storage structure
        /// </summary>
        [DataContract]
        [KnownType(typeof(VideoAllocationInfoVer25))]
        public class VideoAllocationInfo
        {
            /// <summary>Camera connection</summary>
            [DataMember]
            protected SwitchValue[] cameraConnection;

            /// <summary>A list of Presets</summary>
            [DataMember]
            private List<Preset> presets = new List<Preset>();

            ///<summary>Quality list</summary> 
            [DataMember]
            private RecordQualityValue[] quality = new RecordQualityValue[2];

            /// <summary>
            /// constructor
            /// </summary>
            public VideoAllocationInfo()
            {
                // Six connection slots and three presets by default; the quality array always has
                // two entries.
                this.cameraConnection = new SwitchValue[6];
                this.presets.Add(new Preset());
                this.presets.Add(new Preset());
                this.presets.Add(new Preset());
            }

            /// <summary>
            /// constructor
            /// </summary>
            /// <param name="maxPreset">Maximum number of presets</param>
            public VideoAllocationInfo(int maxPreset)
            {
                this.cameraConnection = new SwitchValue[6];
                for (int i = 0; i < maxPreset; i++)
                {
                    this.presets.Add(new Preset());
                }
            }

            /// <summary>Get the maximum number of presets</summary>
            public int MaxPreset
            {
                get
                {
                    return this.presets.Count;
                }
            }

            /// <summary>
            /// Set quality
            /// In the case of 2ch model, only 0 is valid.
            /// </summary>
            /// <param name="streamNo">Specify any from 0 to 1 as stream number.</param>
            /// <param name="quality">画質</param>
            /// <returns>Success/Failure</returns>
            public bool SetQuality(int streamNo, RecordQualityValue quality)
            {
                // Only streams 0 and 1 are valid, matching the two-entry quality array.
                if (streamNo != 0 && streamNo != 1)
                {
                    return false;
                }

                // The quality set allowed here differs from RecordInfo.RecordQuality, which
                // accepts QVGA values but not D1_STD or CIF.
                if (
                    quality != RecordQualityValue.VGA_2Mbps &&
                    quality != RecordQualityValue.D1_STD &&
                    quality != RecordQualityValue.VGA_1Mbps &&
                    quality != RecordQualityValue.CIF)
                {
                    return false;
                }

                this.quality[streamNo] = quality;
                return true;
            }

            /// <summary>
            /// Get quality
            /// In the case of 2ch model, only 0 is valid.
            /// </summary>
            /// <param name="streamNo">Specify any from 0 to 1 as stream number.</param>
            /// <returns>画質</returns>
            public RecordQualityValue GetQuality(int streamNo)
            {
                if (streamNo != 0 && streamNo != 1)
                {
                    return RecordQualityValue.Unknown;
                }

                return this.quality[streamNo];
            }

            /// <summary>
            /// Confirm camera connection state.
            /// </summary>
            /// <param name="no">Camera number</param>
            /// <returns>ビデオ入力切り替え</returns>
            public virtual bool IsConnectCamera(int no)
            {
                // The upper bound is hard-coded to 6 rather than read from the array; after a
                // shorter array is deserialized, this can throw.
                if (no < 0 || no >= 6)
                {
                    return false;
                }
                if (this.cameraConnection[no] != SwitchValue.On)
                {
                    return false;
                }
                return true;
            }

            /// <summary>
            /// Set camera connection status.
            /// </summary>
            /// <param name="on_off">Camera 1~5 connection status array</param>
            /// <returns>Success/Failure</returns>
            public virtual bool SetCameraConnection(SwitchValue[] on_off)
            {
                if (on_off == null || on_off.Length != 6)
                {
                    return false;
                }
                // The caller's array is stored by reference, so later changes to it change this
                // object.
                this.cameraConnection = on_off;
                return true;
            }

            /// <summary>
            /// Get camera connection status.
            /// </summary>
            /// <returns>Camera 1~5 connection status array</returns>
            public virtual SwitchValue[] GetCameraConnection()
            {
                return this.cameraConnection;
            }

            /// <summary>
            /// Get information about individual presets
            /// </summary>
            /// <param name="presetNo">プリセット番号</param>
            /// <returns>プリセット情報</returns>
            public Preset GetPreset(int presetNo)
            {
                if (presetNo < 0 || presetNo >= this.presets.Count)
                {
                    return null;
                }
                return this.presets[presetNo];
            }

            /// <summary>
            /// Individual preset information storage structure
            /// </summary>
            [DataContract]
            public class Preset
            {
                /// <summary>Output division format(Main overall screen)/// </summary>
                [DataMember]
                private VideoSplitType mainVideoSplit;

                /// <summary>Output division format(Sub overall screen)/// </summary>
                [DataMember]
                private VideoSplitType subVideoSplit;

                /// <summary>
                /// Main video stream display camera number settings
                /// </summary>
                [DataMember]
                private int[] mainStreamCamera;

                /// <summary>
                /// Sub video stream display camera number settings
                /// </summary>
                [DataMember]
                private int[] subStreamCamera;

                /// <summary>
                /// Get Record Template Type
                /// If Main video azzight is 1 and Sub video azzight is 0, it returns 1ch.(Used for back up recording)
                /// If Main video azzight is 1 and Sub video azzight is 1, it returns 2ch.
                /// If Main video azzight is 0 and Sub video azzight is 4, it returns 4ch.
                /// If Main video azzight is 1 and Sub video azzight is 4, it returns 5ch.
                /// </summary>
                public RecordingModeType RecordMode
                {
                    get
                    {
                        // Only the first camera of each stream is checked; a value of 0 means no
                        // camera is assigned.
                        if (this.mainStreamCamera[0] != 0 && this.subStreamCamera[0] == 0)
                        {
                            return RecordingModeType.Record_1ch;
                        }
                        // Record_2ch needs exactly one sub camera, while Record_4ch and Record_5ch
                        // need several.
                        if (this.mainStreamCamera[0] != 0 && this.subStreamCamera.Length == 1 && this.subStreamCamera[0] != 0)
                        {
                            return RecordingModeType.Record_2ch;
                        }
                        if (this.mainStreamCamera[0] == 0 && this.subStreamCamera.Length > 1 && this.subStreamCamera[0] != 0)
                        {
                            return RecordingModeType.Record_4ch;
                        }
                        if (this.mainStreamCamera[0] != 0 && this.subStreamCamera.Length > 1 && this.subStreamCamera[0] != 0)
                        {
                            return RecordingModeType.Record_5ch;
                        }
                        // Returned when neither stream has a first camera, or when the main stream
                        // is empty and only one sub camera is set.
                        return RecordingModeType.Record_None;
                    }
                }

                /// <summary>
                /// Output division format(Main overall screen)
                /// </summary>
                public VideoSplitType MainVideoSplit
                {
                    get
                    {
                        return this.mainVideoSplit;
                    }
                }

                /// <summary>
                /// Output division format(Sub overall screen)
                /// </summary>
                public VideoSplitType SubVideoSplit
                {
                    get
                    {
                        return this.subVideoSplit;
                    }
                    set
                    {
                        this.subVideoSplit = value;
                    }
                }

                /// <summary>
                /// Main video stream display camera number settings
                /// </summary>
                public int[] MainStreamCamera
                {
                    get
                    {
                        return this.mainStreamCamera;
                    }
                    set
                    {
                        this.mainStreamCamera = value;
                    }
                }

                /// <summary>
                /// Sub video stream display camera number settings
                /// </summary>
                public int[] SubStreamCamera
                {
                    get
                    {
                        return this.subStreamCamera;
                    }
                    set
                    {
                        this.subStreamCamera = value;
                    }
                }

                /// <summary>
                /// constructor
                /// </summary>
                public Preset()
                {
                    Clear();
                }

                /// <summary>
                /// Clear all set values.
                /// </summary>
                public void
                    Clear()
                {
                    // Both streams reset to a full-screen layout, each with one camera slot set to
                    // 0.
                    this.mainVideoSplit = VideoSplitType.Full;
                    this.subVideoSplit = VideoSplitType.Full;
                    this.mainStreamCamera = new int[1];
                    this.subStreamCamera = new int[1];
                }

                /// <summary>
                /// Compare preset for match.
                /// </summary>
                /// <param name="p">比較対象</param>
                /// <returns>true:一致,false:Mismatch</returns>
                public bool IsEqual(Preset p)
                {
                    if (p == null)
                    {
                        return false;
                    }
                    if (this.mainVideoSplit != p.mainVideoSplit)
                    {
                        return false;
                    }
                    if (this.subVideoSplit != p.subVideoSplit)
                    {
                        return false;
                    }
                    //Main Video stream display camera number
                    if (this.mainStreamCamera.Length != p.mainStreamCamera.Length)
                    {
                        return false;
                    }
                    for (int i = 0; i < this.mainStreamCamera.Length; i++)
                    {
                        if (this.mainStreamCamera[i] != p.mainStreamCamera[i])
                        {
                            return false;
                        }
                    }

                    //Sub Video stream display camera number
                    if (this.subStreamCamera.Length != p.subStreamCamera.Length)
                    {
                        return false;
                    }
                    // The loop uses p's length, which equals this length after the check above.
                    for (int i = 0; i < p.subStreamCamera.Length; i++)
                    {
                        if (this.subStreamCamera[i] != p.subStreamCamera[i])
                        {
                            return false;
                        }
                    }
                    return true;
                }
            }
        }
        #endregion

        ///==========================================
        ///Version12
        ///==========================================
        #region VideoAllocationInfo
        /// <summary>
        /// VideoAllocation information storage structure Version12  
        /// </summary>
        [DataContract]
        public class VideoAllocationInfoVer25 : VideoAllocationInfo
        {
            /// <summary>
            /// The Ver25 members are auto-properties marked DataMember, so the contract uses the
            /// properties' backing data; they start null until set.
            /// </summary>
            [DataMember]
            public string FrontCameraName
            {
                get;
                set;
            }
            [DataMember]
            public string Other1CameraName
            {
                get;
                set;
            }
            [DataMember]
            public string Other2CameraName
            {
                get;
                set;
            }
            [DataMember]
            public string Other3CameraName
            {
                get;
                set;
            }
            [DataMember]
            public string Other4CameraName
            {
                get;
                set;
            }

            [DataMember]
            public Resolution ResolutionFrontCamera
            {
                get;
                set;
            }

            [DataMember]
            public Resolution ResolutionOtherCameras
            {
                get;
                set;
            }

            [DataMember]
            public BitRate BitRateFrontCamera
            {
                get;
                set;
            }

            [DataMember]
            public BitRate BitRateOtherCameras
            {
                get;
                set;
            }

            [DataMember]
            public VideoEncodingFE VideoEncodingFrontCamera
            {
                get;
                set;
            }
            [DataMember]
            public VideoEncodingFE VideoEncodingOtherCameras
            {
                get;
                set;
            }

            /// <summary>
            /// This property is separate from the inherited cameraConnection field, which the
            /// overridden methods below use.
            /// </summary>
            [DataMember]
            public SwitchValue[] CameraConnection
            {
                get;
                set;
            }

            [DataMember]
            public Resolution ResolutionOtherCamera1
            {
                get;
                set;
            }

            [DataMember]
            public Resolution ResolutionOtherCamera2
            {
                get;
                set;
            }

            [DataMember]
            public Resolution ResolutionOtherCamera3
            {
                get;
                set;
            }

            [DataMember]
            public Resolution ResolutionOtherCamera4
            {
                get;
                set;
            }

            [DataMember]
            public BitRate BitRateOtherCamera1
            {
                get;
                set;
            }

            [DataMember]
            public BitRate BitRateOtherCamera2
            {
                get;
                set;
            }

            [DataMember]
            public BitRate BitRateOtherCamera3
            {
                get;
                set;
            }

            [DataMember]
            public BitRate BitRateOtherCamera4
            {
                get;
                set;
            }

            [DataMember]
            public VideoEncodingFE VideoEncodingOtherCamera1
            {
                get;
                set;
            }
            [DataMember]
            public VideoEncodingFE VideoEncodingOtherCamera2
            {
                get;
                set;
            }
            [DataMember]
            public VideoEncodingFE VideoEncodingOtherCamera3
            {
                get;
                set;
            }
            [DataMember]
            public VideoEncodingFE VideoEncodingOtherCamera4
            {
                get;
                set;
            }
            [DataMember]
            public string FrontCameraModelName
            {
                get;
                set;
            }
            [DataMember]
            public string Other1CameraModelName
            {
                get;
                set;
            }
            [DataMember]
            public string Other2CameraModelName
            {
                get;
                set;
            }
            [DataMember]
            public string Other3CameraModelName
            {
                get;
                set;
            }
            [DataMember]
            public string Other4CameraModelName
            {
                get;
                set;
            }
            /// <summary>
            /// constructor
            /// </summary>
            public VideoAllocationInfoVer25()
                : base()
            {
                // Narrows the inherited six-slot connection array to five; the base constructor
                // has already run.
                this.cameraConnection = new SwitchValue[5];
            }

            /// <summary>
            /// StatusConfirm camera connection.
            /// </summary>
            /// <param name="no">Camera number</param>
            /// <returns>ビデオ入力切り替え</returns>
            public override bool IsConnectCamera(int no)
            {
                // The Ver25 model has five cameras, indexes 0 to 4.
                if (no < 0 || no >= 5)
                {
                    return false;
                }
                if (this.cameraConnection[no] != SwitchValue.On)
                {
                    return false;
                }
                return true;
            }

            /// <summary>
            /// Set camera connection status.
            /// </summary>
            /// <param name="on_off">Camera 1~5 connection status array</param>
            /// <returns>Success/Failure</returns>
            public override bool SetCameraConnection(SwitchValue[] on_off)
            {
                if (on_off == null || on_off.Length != 5)
                {
                    return false;
                }
                this.cameraConnection = on_off;
                return true;
            }

            /// <summary>
            /// Get camera connection status.
            /// </summary>
            /// <returns>Camera 1~5 connection status array</returns>
            public override SwitchValue[] GetCameraConnection()
            {
                return this.cameraConnection;
            }

            /// <summary>
            /// Get camera model name
            /// </summary>
            /// <param name="cameraNo">Camera index(0:Front・1:Rear 1・2:Rear 2・3:Rear 3・4:Rear4)</param>
            /// <returns>Camera model name</returns>
            public string GetCameraModelName(int cameraNo)
            {
                string cameraModelName = null;

                // Unknown indexes return null, not an error.
                switch (cameraNo)
                {
                    case 0:
                        cameraModelName = this.FrontCameraModelName;
                        break;
                    case 1:
                        cameraModelName = this.Other1CameraModelName;
                        break;
                    case 2:
                        cameraModelName = this.Other2CameraModelName;
                        break;
                    case 3:
                        cameraModelName = this.Other3CameraModelName;
                        break;
                    case 4:
                        cameraModelName = this.Other4CameraModelName;
                        break;
                }

                return cameraModelName;
            }

            /// <summary>
            /// Set camera model name
            /// </summary>
            /// <param name="cameraNo">Camera index(0:Front・1:Rear 1・2:Rear 2・3:Rear 3・4:Rear4)</param>
            /// <param name="modelName">Camera model name</param>
            /// <returns>Success/Failure</returns>
            public bool SetCameraModelName(int cameraNo, string modelName)
            {
                switch (cameraNo)
                {
                    case 0:
                        this.FrontCameraModelName = modelName;
                        break;
                    case 1:
                        this.Other1CameraModelName = modelName;
                        break;
                    case 2:
                        this.Other2CameraModelName = modelName;
                        break;
                    case 3:
                        this.Other3CameraModelName = modelName;
                        break;
                    case 4:
                        this.Other4CameraModelName = modelName;
                        break;
                    default:
                        return false;
                }

                return true;
            }
        }
        #endregion

        #region Camera Hardware Information
        /// <summary>
        /// CameraHardwareInfo 
        /// </summary>
        [DataContract]
        public struct CameraHardwareInfo
        {
            [DataMember]
            public int? port;

            [DataMember]
            public string cameraModel;

            [DataMember]
            public string fw1Version;

            [DataMember]
            public string fw2Version;

            [DataMember]
            public string fw1Filename;

            [DataMember]
            public string fw2Filename;

            /// <summary>
            /// s must hold at least five strings; a shorter array throws IndexOutOfRangeException.
            /// </summary>
            public CameraHardwareInfo(int? p, string[] s)
            {
                port = p;
                cameraModel = s[0];
                fw1Version = s[1];
                fw2Version = s[2];
                fw1Filename = s[3];
                fw2Filename = s[4];
            }
        }
        #endregion

        #region Access Point Information Contaniner
        [DataContract]
        [Obfuscation(Feature = "-rename", Exclude = false)]
        public class AccessPointInfo
        {
            [DataMember]
            private string _macAddress = string.Empty;

            [DataMember]
            private string _channel = string.Empty;

            [DataMember]
            private string _ssid = string.Empty;

            public string MacAddress
            {
                get { return this._macAddress; }
                // Null is turned into string.Empty so these never return null after a set.
                set { this._macAddress = value ?? string.Empty; }
            }

            public string Channel
            {
                get { return this._channel; }
                set { this._channel = value ?? string.Empty; }
            }

            public string SSID
            {
                get { return this._ssid; }
                set { this._ssid = value ?? string.Empty; }
            }
        }
        #endregion

        #region AudioAllocationInfo
        /// <summary>
        /// Audio allocation information storage structure
        /// </summary>
        [DataContract]
        [KnownType(typeof(AudioAllocationInfoVer25))]
        public class AudioAllocationInfo
        {
            /// <summary>Recording audio input of each channel</summary>
            [DataMember]
            private AudioInputSource[] audioSelect;

            /// <summary>
            /// Maximum number of audio channels
            /// </summary>
            public virtual int MaxChannel
            {
                get
                {
                    return 4;
                }
            }

            /// <summary>
            /// constructor
            /// </summary>
            public AudioAllocationInfo()
            {
                // The virtual MaxChannel is called from the base constructor, so a derived
                // override runs before the derived constructor; Ver25 therefore gets 3 slots.
                this.audioSelect = new AudioInputSource[this.MaxChannel];
            }

            /// <summary>
            /// Set recording audio input of a channel
            /// </summary>
            /// <param name="ch">Channel</param>
            /// <param name="input">Audio input source</param>
            /// <returns>Success/Failure</returns>
            public bool SetAudioInput(int ch, AudioInputSource input)
            {
                // The bound comes from MaxChannel, which must not exceed the array length set in
                // the constructor.
                if (ch < 0 || ch >= this.MaxChannel)
                {
                    return false;
                }
                this.audioSelect[ch] = input;
                return true;
            }

            /// <summary>
            /// Get recording audio input of a channel
            /// </summary>
            /// <param name="ch">Channel</param>
            /// <returns>Audio input source</returns>
            public AudioInputSource GetAudioInput(int ch)
            {
                if (ch < 0 || ch >= this.MaxChannel)
                {
                    return AudioInputSource.Unknown;
                }
                return this.audioSelect[ch];
            }
        }
        #endregion

        ///==========================================
        ///Version12
        ///==========================================
        #region AudioAllocationInfo
        /// <summary>
        /// Audio allocation information storage structure version12 
        /// </summary>
        [DataContract]
        public class AudioAllocationInfoVer25 : AudioAllocationInfo
        {
            [DataMember]
            private SwitchValue[] _audioSelect;
            /// <summary>
            /// Three inputs, used both for the Ver25 switch array and, through the MaxChannel
            /// override, for the base audioSelect array.
            /// </summary>
            private const int MAX_AUDIO_CHANNEL = 3;

            [DataMember]
            private bool[] _cameraAudioSelect;
            private const int MAX_CAMERAAUDIO_CHANNEL = 4;

            /// <summary>
            /// constructor
            /// </summary>
            public AudioAllocationInfoVer25()
            {
                this._audioSelect = new SwitchValue[MAX_AUDIO_CHANNEL];
                this._cameraAudioSelect = new bool[MAX_CAMERAAUDIO_CHANNEL];

                for (int i = 0; i < this._cameraAudioSelect.Length; i++)
                {
                    this._cameraAudioSelect[i] = false;
                }
            }

            /// <summary>
            /// Gets or sets Record audio input source.
            /// </summary>
            public SwitchValue[] AudioSelect
            {
                get
                {
                    return this._audioSelect;
                }
                set
                {
                    this._audioSelect = value;
                }
            }

            public override int MaxChannel
            {
                get
                {
                    return MAX_AUDIO_CHANNEL;
                }
            }

            public bool[] CameraAudioSelect
            {
                get { return this._cameraAudioSelect; }
                set { this._cameraAudioSelect = value; }
            }
        }
        #endregion


        ///==========================================
        ///全製品バージョン共通
        ///==========================================
        #region 出荷時情報格納構造体
        /// <summary>
        /// 出荷時情報格納構造体
        /// </summary>
        [DataContract]
        public class DefaultInfo
        {
            /// <summary>カメラ選択</summary>
            [DataMember] private InitCameraSelection cameraSelection;

            /// <summary>Backlight</summary>
            [DataMember] private InitSwitchValue backlight;

            /// <summary>IR</summary>
            [DataMember]
            private InitIROption irMode;

            /// <summary>記録対象カメラ</summary>
            [DataMember] private InitSwitchValue[] audioRec;

            /// <summary>Camera LED</summary>
            [DataMember]
            private InitSwitchValue cameraLED;

            /// <summary>AEシフト</summary>
            [DataMember] private InitAEShift aeShift;

            /// <summary>音声入力ソース</summary>
            [DataMember] private InitAudioInputSource audioSelection;

            /// <summary>マイク</summary>
            [DataMember] private InitSwitchValue audio2Record;

            /// <summary>LPRモード</summary>
            [DataMember] private InitLPRMode lpr;

            /// <summary>スルーアウト</summary>
            [DataMember] private InitThroughOut throughOut;

            /// <summary>
            /// コンストラクタ
            /// </summary>
            public DefaultInfo()
            {
                // Four default audio records; Ver25 adds a separate five-entry camera array.
                this.audioRec = new InitSwitchValue[4];
            }

            /// <summary>
            /// カメラ選択
            /// </summary>
            public InitCameraSelection CameraSelection
            {
                get { return this.cameraSelection; }
                set { this.cameraSelection = value; }
            }

            /// <summary>
            /// バックライト
            /// </summary>
            public InitSwitchValue Backlight
            {
                get { return this.backlight; }
                set { this.backlight = value; }
            }

            /// <summary>
            /// IR
            /// </summary>
            public InitIROption IR
            {
                get { return this.irMode; }
                set { this.irMode = value; }
            }

            /// <summary>
            /// Record target camere取得または設けます。
            /// </summary>
            public InitSwitchValue[] AudioRec
            {
                get { return this.audioRec; }
                set { this.audioRec = value; }
            }

            /// <summary>
            /// Lamp present status of Record target camere取得または設けます。
            /// </summary>
            public InitSwitchValue CameraLED
            {
                get { return this.cameraLED; }
                set { this.cameraLED = value; }
            }

            /// <summary>
            /// AEShift
            /// </summary>
            public InitAEShift AEShift
            {
                get { return this.aeShift; }
                set { this.aeShift = value; }
            }

            /// <summary>
            /// Record audio input
            /// </summary>
            public InitAudioInputSource AudioSelection
            {
                get { return this.audioSelection; }
                set { this.audioSelection = value; }
            }

            /// <summary>
            /// Microphone (leave). 
            /// </summary>
            public InitSwitchValue Audio2Record
            {
                get { return this.audio2Record; }
                set { this.audio2Record = value; }
            }

            /// <summary>
            /// LPRMode
            /// </summary>
            public InitLPRMode LPRMode
            {
                get { return this.lpr; }
                set { this.lpr = value; }
            }

            public InitThroughOut ThroughOut
            {
                get { return this.throughOut; }
                set { this.throughOut = value; }
            }
        }
        #endregion

        ///==========================================
        ///Version12
        ///==========================================
        #region 出荷時情報格納構造体
        /// <summary>
        /// 出荷時情報格納構造体Version12  
        /// </summary>
        [DataContract]
        public class DefaultInfoVer25 : DefaultInfo
        {
            /// <summary>Record target camere(5ch)</summary>
            [DataMember]
            private InitSwitchValue[] _cameraRec;

            [DataMember]
            private InitSwitchValue _frontCameraLED;

            [DataMember]
            private InitSwitchValue _rearCameraLED;

            /// <summary>
            /// NightVIEW
            /// </summary>
            [DataMember]
            private InitNightViewMode _nightViewMode;

            public DefaultInfoVer25()
                : base()
            {
                this._cameraRec = new InitSwitchValue[5];
                // The Ver25 default turns both camera LEDs on; this is not the enum's default
                // value.
                this._frontCameraLED = InitSwitchValue.On;
                this._rearCameraLED = InitSwitchValue.On;
            }

            /// <summary>
            /// Record target camere(5ch)
            /// </summary>
            public InitSwitchValue[] CameraRec
            {
                get { return this._cameraRec; }
                set { this._cameraRec = value; }
            }

            /// <summary>
            /// Plump strong free status:Front camera
            /// </summary>
            public InitSwitchValue FrontCameraLED
            {
                get { return this._frontCameraLED; }
                set { this._frontCameraLED = value; }
            }

            /// <summary>
            /// Plump strong free status:Rear camera
            /// </summary>
            public InitSwitchValue RearCameraLED
            {
                get { return this._rearCameraLED; }
                set { this._rearCameraLED = value; }
            }

            /// <summary>
            /// NightViewMode
            /// </summary>
            public InitNightViewMode NightViewMode
            {
                get { return this._nightViewMode; }
                set { this._nightViewMode = value; }
            }
        }
        #endregion

        ///==========================================
        ///Version12
        ///==========================================
        #region Information storage structure
        /// <summary>
        /// Recording setting information information save to VPUVersion12  
        /// </summary>
        [DataContract]
        public class RecordInfoVer25 : RecordInfo
        {
            /// <summary>Image recording selection Yes/No</summary>
            [DataMember]
            private SwitchValue[] _recChannelSelectCamera;

            /// <summary>Audio recording selection Yes/No</summary>
            [DataMember]
            private SwitchValue[] _recChannelSelectAudio;

            /// <summary>Background Image recording selection Yes/No</summary>
            [DataMember]
            private SwitchValue[] _backgroundChannelSelectCamera;

            /// <summary>Background Audio recording selection Yes/No</summary>
            [DataMember]
            private SwitchValue[] _backgroundChannelSelectAudio;

            /// <summary>Background Camera・Audio recording selection Yes/No</summary>
            [DataMember]
            private SwitchValue[] _backgroundChannelSelectCameraAudio;

            public RecordInfoVer25()
                : base()
            {
                // Five camera and three audio channels, matching the Ver25 camera and audio
                // counts.
                _recChannelSelectCamera = new SwitchValue[5];
                _recChannelSelectAudio = new SwitchValue[3];
                _backgroundChannelSelectCamera = new SwitchValue[5];
                _backgroundChannelSelectAudio = new SwitchValue[3];
                // Overrides the base defaults: upload during recording on, endless recording off.
                UploadDuringRecord = SwitchValueDefaultOff.On;

                EndlessRecord = SwitchValue.Off;
                // The combined background array has four entries, all set to Off explicitly.
                _backgroundChannelSelectCameraAudio = new SwitchValue[4];
                for (int index = 0; index < _backgroundChannelSelectCameraAudio.Length; index++)
                {
                    _backgroundChannelSelectCameraAudio[index] = SwitchValue.Off;
                }
            }
            /// <summary>
            /// Image recording selection Yes/no(5ch)
            /// </summary>
            public SwitchValue[] RecChannelSelectCamera
            {
                get { return this._recChannelSelectCamera; }
                set { this._recChannelSelectCamera = value; }
            }

            /// <summary>
            /// Audio recording selection Yes/no(3ch)
            /// </summary>
            public SwitchValue[] RecChannelSelectAudio
            {
                get { return this._recChannelSelectAudio; }
                set { this._recChannelSelectAudio = value; }
            }

            /// <summary>
            /// Background Image recording selection Yes/no(5ch)
            /// </summary>
            public SwitchValue[] BackgroundChannelSelectCamera
            {
                get { return this._backgroundChannelSelectCamera; }
                set { this._backgroundChannelSelectCamera = value; }
            }

            /// <summary>
            /// Background Audio recording selection Yes/no(3ch)
            /// </summary>
            public SwitchValue[] BackgroundChannelSelectAudio
            {
                get { return this._backgroundChannelSelectAudio; }
                set { this._backgroundChannelSelectAudio = value; }
            }

            /// <summary>
            /// Background Camera・Audio recording selection Yes/no(4ch)
            /// </summary>
            public SwitchValue[] BackgroundChannelSelectCameraAudio
            {
                get { return _backgroundChannelSelectCameraAudio; }
                set { _backgroundChannelSelectCameraAudio = value; }
            }
        }
        #endregion

        ///==========================================
        ///全製品バージョン共通
        ///==========================================
        #region WLAN Information Container Structure
        /// <summary>WLAN Information Container Structure Version12</summary>
        [DataContract]
        public class WLANInfoVer25 : WLANInfo
        {
            /// <summary>Whether to record and output a stream of wireless Access Point</summary>
            [DataMember]
            private bool _isSettedWLAN2;

            /// <summary>Whether to set WLAN2 access point</summary>
            public bool IsWLAN2APUse
            {
                set { this.isWlan2APUse = value; }
                get { return this.isWlan2APUse; }
            }

            /// <summary>WLAN2 Details of access point</summary>
            public WLAN2AP WLAN2APSettings
            {
                set { this.wlan2APSettings = value; }
                get { return this.wlan2APSettings; }
            }

            /// <summary>Whether to record and output a stream of wireless Access Point</summary>
            public bool IsSettedWLAN2
            {
                get { return this._isSettedWLAN2; }
                set { this._isSettedWLAN2 = value; }
            }
            /// <summary>
            /// The AP is in use by default, and its settings start with WPA2, 5 GHz and country
            /// "US".
            /// </summary>
            [DataMember] private bool isWlan2APUse = true;
            [DataMember] private WLAN2AP wlan2APSettings = new WLAN2AP();

            /// <summary>
            /// Wireless LAN settings information storage structure
            /// </summary>
            [DataContract]
            public class WLAN2AP
            {
                /// <summary>SSID</summary>
                [DataMember]
                private string ssid = "";

                /// <summary>NetworkAuthencticationProtocol</summary>
                [DataMember]
                private WLAN2Protocol protocol = WLAN2Protocol.WPA2;

                /// <summary>Network password</summary>
                [DataMember]
                private string psk = "";

                /// <summary>Band value</summary>
                [DataMember]
                private WLAN2Band band = WLAN2Band.Band_5GHz;

                /// <summary>If band value is 5GHz then you have to set the auto channel function </summary>
                [DataMember]
                private WLAN2BroadcastSSID broadcastSSID;

                /// <summary>If band value is 5GHz then you have to set the auto channel function </summary>
                [DataMember]
                private WLAN2Bonding bonding;

                /// <summary>Country code</summary>
                [DataMember]
                private string country = "US";

                /// <summary>Gets or sets SSID.</summary>
                public string SSID
                {
                    get { return this.ssid; }
                    set { this.ssid = value == null ? "" : value; }
                }

                /// <summary>Gets or sets NetworkAuthencticationProtocol.</summary>
                public WLAN2Protocol Protocol
                {
                    get { return this.protocol; }
                    set { this.protocol = value; }
                }

                /// <summary>Gets or sets Network password.</summary>
                public string PSK
                {
                    get { return this.psk; }
                    set { this.psk = value == null ? "" : value; }
                }

                /// <summary>Gets or sets Band value.</summary>
                public WLAN2Band Band
                {
                    get { return this.band; }
                    set { this.band = value; }
                }

                /// <summary>Gets or sets broadcastSSID.If band value is 5GHz then you have to set the auto channel function.</summary>
                public WLAN2BroadcastSSID BroadcastSSID
                {
                    get { return this.broadcastSSID; }
                    set { this.broadcastSSID = value; }
                }

                /// <summary>Gets or sets Bonding.If band value is 5GHz then you have to set the auto channel function.</summary>
                public WLAN2Bonding Bonding
                {
                    get { return this.bonding; }
                    set { this.bonding = value; }
                }

                /// <summary>Gets or sets Country code</summary>
                public string Country
                {
                    get { return this.country; }
                    set { this.country = value == null ? "" : value; }
                }
            }
        }
        #endregion

        ///==========================================
        ///Version12
        ///==========================================
        #region Recorder software version up information containment structure
        /// <summary>
        /// 
        /// </summary>
        [DataContract]
        public class SystemInfoVer25 : SystemInfo
        {
            /// <summary>Power-on time [minute]</summary>
            [DataMember]
            private int recorderOperatingTime;

            /// <summary>FAN operation time [minute]</summary>
            [DataMember]
            private int fanOperatingTime;

            /// <summary>Camera version information container structure</summary>
            [DataMember]
            private ServiceCameraInfo[] serviceCameraInfo;

            /// <summary>Access opint information container structure</summary>
            [DataMember]
            private AccessPointInfo accessPointInfo;

            /// <summary>Camera hardware version information container structure</summary>
            [DataMember]
            private CameraHardwareInfo[] cameraHardwareInfo;

            /// <summary>Wireless LAN hardware address</summary>
            [DataMember]
            private string uploadLanMacaddress = "";

            /// <summary>Wireless LAN IP address</summary>
            [DataMember]
            private string uploadLanIpaddress = "";

            /// <summary>Video storage LAN hardware address</summary>
            [DataMember]
            private string wirelessLanMacaddress = "";

            /// <summary>Video storage LAN IP address</summary>
            [DataMember]
            private string wirelessLanIpaddress = "";

            public SystemInfoVer25()
                : base()
            {
                // One ServiceCameraInfo per camera, five in all, so no index is null at first.
                this.serviceCameraInfo = new ServiceCameraInfo[5];
                this.serviceCameraInfo[0] = new ServiceCameraInfo();
                this.serviceCameraInfo[1] = new ServiceCameraInfo();
                this.serviceCameraInfo[2] = new ServiceCameraInfo();
                this.serviceCameraInfo[3] = new ServiceCameraInfo();
                this.serviceCameraInfo[4] = new ServiceCameraInfo();
                this.accessPointInfo = new AccessPointInfo();
                // Five nulls let the CameraHardwareInfo constructor read s[0] to s[4] without
                // throwing, so every model and firmware field starts null.
                string[] ss = new string[5];
                for (int i = 0; i < 5; i++)
                {
                    ss[i] = null;
                }
                this.cameraHardwareInfo = new CameraHardwareInfo[5];
                for (int i = 0; i < this.cameraHardwareInfo.Length; i++)
                {
                    this.cameraHardwareInfo[i] = new CameraHardwareInfo(null, ss);
                }
            }

            /// <summary>
            /// Sets or gets Power-on time [minute].
            /// </summary>
            public int RecorderOperatingTime
            {
                get { return this.recorderOperatingTime; }
                set { this.recorderOperatingTime = value; }
            }

            /// <summary>
            /// Sets or gets FAN operation time [minute].
            /// </summary>
            public int FANOperatingTime
            {
                get { return this.fanOperatingTime; }
                set { this.fanOperatingTime = value; }
            }

            /// <summary>
            /// Gets or sets upload LAN MAC address.
            /// </summary>
            public string UploadLanMacaddress
            {
                get
                {
                    return this.uploadLanMacaddress;
                }
                set
                {
                    this.uploadLanMacaddress = value == null ? "" : value;
                }
            }

            /// <summary>
            /// Gets or sets upload LAN IP address.
            /// </summary>
            public string UploadLanIpaddress
            {
                get
                {
                    return this.uploadLanIpaddress;
                }
                set
                {
                    this.uploadLanIpaddress = value == null ? "" : value;
                }
            }

            /// <summary>
            /// Gets or sets WLAP MAC address.
            /// </summary>
            public string WirelessLanMacaddress
            {
                get
                {
                    return this.wirelessLanMacaddress;
                }
                set
                {
                    this.wirelessLanMacaddress = value == null ? "" : value;
                }
            }

            /// <summary>
            /// Gets or sets WLAP IP address.
            /// </summary>
            public string WirelessLanIpaddress
            {
                get
                {
                    return this.wirelessLanIpaddress;
                }
                set
                {
                    this.wirelessLanIpaddress = value == null ? "" : value;
                }
            }

            /// <summary>
            /// Gets or sets camera Serveice Data.
            /// </summary>
            public ServiceCameraInfo[] ServiceCameraInfo
            {
                get
                {
                    return this.serviceCameraInfo;
                }
                set
                {
                    this.serviceCameraInfo = value;
                }
            }

            /// <summary>
            /// Gets or sets access point information.
            /// </summary>
            public AccessPointInfo AccessPointInfo
            {
                get
                {
                    return this.accessPointInfo;
                }
                set
                {
                    this.accessPointInfo = value;
                }
            }

            /// <summary>
            /// Get Camera hardware information
            /// </summary>
            public CameraHardwareInfo[] CameraHardwareInfo
            {
                get
                {
                    return this.cameraHardwareInfo;
                }

                set
                {
                    this.cameraHardwareInfo = value;
                }
            }
        }
        #endregion

        #region Camera version information container structure
        /// <summary>
        /// Camera version information container structure
        /// </summary>
        [DataContract]
        [Obfuscation(Feature = "-rename", Exclude = false)]
        public class ServiceCameraInfo
        {
            /// <summary>Firm version string</summary>
            [DataMember]
            private string _firmwareVersion;

            /// <summary>IP address string</summary>
            [DataMember]
            private string _ipAddress;

            public string FirmwareVersion
            {
                get
                {
                    return this._firmwareVersion;
                }
                set
                {
                    this._firmwareVersion = value;
                }
            }

            public string IpAddress
            {
                get
                {
                    return this._ipAddress;
                }
                set
                {
                    this._ipAddress = value;
                }
            }
        }
        #endregion

        ///==========================================
        ///Version12
        ///==========================================
        #region Radar Gun Communication Information Storage Structure
        /// <summary>
        /// Speed meter settinf structure Version12
        /// </summary>
        [DataContract]
        public class RadarGunInfoVer25 : RadarGunInfo
        {
            /// <summary>Moduele manufacturer</summary>
            [DataMember]
            private string _vendor;

            /// <summary>Own speed source</summary>
            [DataMember]
            private SpeedSource _ownSpeedSource;

            [DataMember]
            private RadarLibList _radarlibList = new RadarLibList();

            public RadarGunInfoVer25()
                : base()
            {
            }

            /// <summary>
            ///Gets or sets Moduele manufacturer.
            /// </summary>
            public string Vendor
            {
                get { return this._vendor; }
                set { this._vendor = value; }
            }

            public RadarLibList RadarList
            {
                get { return this._radarlibList; }
                set { this._radarlibList = value; }
            }

            /// <summary>
            /// Gets or sets own vehicle speed source[Radar/OBD].
            /// </summary>
            public SpeedSource OwnSpeedSource
            {
                get { return this._ownSpeedSource; }
                set { this._ownSpeedSource = value; }
            }

            /// <summary>
            /// List of radar models
            /// </summary>
            [DataContract]
            [Obfuscation(Feature = "-rename", Exclude = false)]
            [Obfuscation(Feature = "-constants", Exclude = false)]
            public class RadarLibList
            {
                [Obfuscation(Feature = "-constants", Exclude = false)]
                public const int MAX_REGIST = 25;

                public RadarLib this[int index]
                {
                    get
                    {
                        // Indexes outside 0 to 24 read as null, and writes there are ignored.
                        if ((0 <= index) && (index < RadarLibList.MAX_REGIST))
                        {
                            return this._radarlib[index];
                        }
                        return null;
                    }
                    set
                    {
                        if ((0 <= index) && (index < RadarLibList.MAX_REGIST))
                        {
                            this._radarlib[index] = value;
                        }
                    }
                }

                public int Length
                {
                    get
                    {
                        return this._radarlib.Length;
                    }
                }

                [DataMember]
                private RadarLib[] _radarlib = new RadarLib[25];

                public void SetList(List<string> list)
                {
                    // Always replaces the array, so a null list clears all entries.
                    this._radarlib = new RadarLib[RadarLibList.MAX_REGIST];

                    if (list == null)
                    {
                        return;
                    }

                    for (int index = 0; index < RadarLibList.MAX_REGIST && index < list.Count; index++)
                    {
                        // Each entry reads "vendor,model"; entries with fewer than two parts leave
                        // a null slot, and anything after the second comma is ignored.
                        string[] s = list[index].Split(new Char[] { ',' });
                        RadarLib l = null;
                        if (s.Length >= 2)
                        {
                            l = new RadarLib();
                            l.Vendor = s[0];
                            l.Model = s[1];
                            this[index] = l;
                        }
                    }
                }
            }
            /// <summary>
            /// Radar model information structure
            /// </summary>
            [DataContract]
            [Obfuscation(Feature = "-rename", Exclude = false)]
            public class RadarLib
            {
                [DataMember]
                private string _vendor;

                [DataMember]
                private string _model;

                /// <summary>
                /// Gets or sets Manfacturer name
                /// </summary>
                public string Vendor
                {
                    get { return this._vendor; }
                    set { this._vendor = value; }
                }

                /// <summary>
                /// Gets or sets Radar model name
                /// </summary>
                public string Model
                {
                    get { return this._model; }
                    set { this._model = value; }
                }
            }
        }
        #endregion

        ///==========================================
        ///Version12
        ///==========================================
        #region NetworkInfo
        /// <summary>
        /// Network information storage structure
        /// </summary>
        [DataContract]
        public class NetworkInfoVer25 : NetworkInfo
        {
            /// <summary>Whether to record and output a stream of wireless Access Point</summary>
            [DataMember]
            private bool _isSettedWLAN2;

            /// <summary>Gets or sets Whether to record and output a stream of wireless Access Point.</summary>
            public bool IsSettedWLAN2
            {
                get
                {
                    return this._isSettedWLAN2;
                }

                set
                {
                    this._isSettedWLAN2 = value;
                }
            }

            /// <summary>
            /// constructor
            /// </summary>
            public NetworkInfoVer25()
                : base()
            {
                // maxPort is raised to 4 and the base array of 3 Network objects is replaced by
                // NetworkVer25 entries.
                this.maxPort = 4;
                _isSettedWLAN2 = false;
                this.port = new Network[this.MaxPort];
                for (int i = 0; i < this.port.Length; i++)
                {
                    this.port[i] = new NetworkVer25();
                }
            }

            /// <summary>
            /// Network settings storage structure Ver25
            /// </summary>
            [DataContract]
            [Obfuscation(Feature = "-rename", Exclude = false)]
            [Obfuscation(Feature = "-constants", Exclude = false)]
            public class NetworkVer25 : Network
            {
                private const int MAX_DHCP = 4;

                [DataMember]
                private int _selected;

                [DataMember]
                private Network[] _dhcpPort;

                public NetworkVer25()
                    : base()
                {
                    // Each Ver25 port holds four nested Network entries, none of them null.
                    this._dhcpPort = new Network[MAX_DHCP];
                    for (int index = 0; index < MAX_DHCP; index++)
                    {
                        this._dhcpPort[index] = new Network();
                    }
                }

                /// <summary>
                /// Gets or sets DHCP port information.
                /// </summary>
                public Network[] DHCPPort
                {
                    get { return this._dhcpPort; }
                    set { this._dhcpPort = value; }
                }

                /// <summary>
                /// Get maximum number
                /// </summary>
                public int GetMaxDHCP()
                {
                    return MAX_DHCP;
                }

                /// <summary>
                /// Gets or sets Selected value.
                /// </summary>
                public int Selected
                {
                    get { return this._selected; }
                    set { this._selected = value; }
                }
            }
        }
        #endregion

        ///==========================================
        ///Version12
        ///==========================================
        #region Information storage structure
        /// <summary>
        /// Memory card information
        /// </summary>
        [DataContract]
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [Obfuscation(Feature = "-constants", Exclude = false)]
        public class CardInfoVer25 : CardInfo
        {
            [Obfuscation(Feature = "-constants", Exclude = false)]
            public const int CARDERRORSTATUS_NORMAL = 0x00000000;
            [Obfuscation(Feature = "-constants", Exclude = false)]
            public const int CARDERRORSTATUS_RESTORE = 0x00000001;
            [Obfuscation(Feature = "-constants", Exclude = false)]
            public const int CARDERRORSTATUS_CARDFULL = 0x00000002;
            [Obfuscation(Feature = "-constants", Exclude = false)]
            public const int CARDERRORSTATUS_NOCARD = 0x00000004;

            [DataMember]
            private int eventRecCardErrorStatus;

            [DataMember]
            private int backgroundRecCardErrorStatus;

            /// <summary>No occupied slot yes</summary>
            [DataMember]
            private bool[] occupied;

            /// <summary>Medium Valid</summary>
            [DataMember]
            private FESDK.CardInfoVer25.ValidMediaType[] validMedia;

            /// <summary>Medium used for GUI Valid</summary>
            [DataMember]
            private FESDK.CardInfoVer25.ValidMediaType[] validMediaForGUI;

            public CardInfoVer25(int cardNum)
                : base(cardNum)
            {
                // Both error statuses start at no error; the other arrays get one entry per card.
                this.eventRecCardErrorStatus = CARDERRORSTATUS_NORMAL; 
                this.backgroundRecCardErrorStatus = CARDERRORSTATUS_NORMAL;
                this.occupied = new bool[cardNum];
                validMedia = new FESDK.CardInfoVer25.ValidMediaType[cardNum];
                validMediaForGUI = new FESDK.CardInfoVer25.ValidMediaType[cardNum];
            }

            /// <summary>
            /// Get or Set Error status of Event Recording Slot
            /// </summary>
            public int EventRecCardErrorStatus
            {
                get { return this.eventRecCardErrorStatus; }
                set { this.eventRecCardErrorStatus = value; }
            }

            public int BackgroundRecCardErrorStatus
            {
                get { return this.backgroundRecCardErrorStatus; }
                set { this.backgroundRecCardErrorStatus = value; }
            }

            /// <summary>
            /// No occupied slot yes
            /// </summary>
            public bool[] Occupied
            {
                get { return this.occupied; }
            }

            /// <summary>
            ///  Get Medium Valid
            /// </summary>
            public FESDK.CardInfoVer25.ValidMediaType[] ValidMedia 
            {
                get { return this.validMedia; }
            }

            public FESDK.CardInfoVer25.ValidMediaType[] ValidMediaForGUI
            {
                get { return this.validMediaForGUI; }
            }
        }
        #endregion

        #region 
        /// <summary>
        ///  class
        /// </summary>
        [DataContract]
        public class ClassifyTagList : FESDK.ClassifyTagList
        {
        }

        /// <summary>Field structure for file (serialization structure) object</summary>
        [DataContract]
        public class CFNRule
        {
            /// <summary>Hash</summary>
            [DataMember]
            public string Hash;

            /// <summary>Information structure object</summary>
            [DataMember]
            public Info[] HashBlock;

            /// <summary>
            /// constructor
            /// </summary>
            public CFNRule()
            {
            }

            /// <summary>
            /// Structure storing Rule information
            /// </summary>
            [DataContract]
            public class Info
            {
                /// <summary>Hash</summary>
                [DataMember]
                public string clsname;

                /// <summary>FiledInfo structure</summary>
                [DataMember]
                public CFN CFN;
            }

            /// <summary>
            /// Structure of information for each field (serialization structure)
            /// </summary>
            [DataContract]
            public class CFN
            {
                [Obfuscation(Feature = "-constants", Exclude = false)]
                public const int MAX_LENGTH_FORMAT = 256;

                [Obfuscation(Feature = "-constants", Exclude = false)]
                public const int MAX_LENGTH_EXAMPLE = 50;

                [Obfuscation(Feature = "-constants", Exclude = false)]
                public const int MAX_LENGTH_DESCRIPTION = 1024;

                /// <summary>Input necessity (Must/May)</summary>
                [DataMember]
                public string req;

                /// <summary>Input format choises (for Triple) </summary>
                [DataMember]
                public string Format;

                /// <summary>Example</summary>
                [DataMember]
                public string Example;

                /// <summary>Description</summary>
                [DataMember]
                public string Description;
            }
        }

        /// <summary>
        ///  class
        /// </summary>
        public class FieldList : FESDK.FieldList
        {
            /// <summary>
            /// constructor
            /// </summary>
            public FieldList()
            {
            }
        }

        /// <summary>File List</summary>
        [DataContract]
        public class StreamFiles
        {
            /// <summary>av3 file name list</summary>
            [DataMember]
            public List<string> stream { get; set; }
            /// <summary>meta file name list</summary>
            [DataMember]
            public List<string> meta { get; set; }

            /// <summary>bookmark的案av3 file name</summary>
            [DataMember]
            public string bookmark { get; set; }
            /// <summary>予備1ファイル名</summary>
            [DataMember]
            public string rest1 { get; set; }
            /// <summary>予備2ファイル名</summary>
            [DataMember]
            public string rest2 { get; set; }
            /// <summary>予備2ファイル名有無</summary>
            [DataMember]
            public bool rest { get; set; }
            /// <summary>失敗ファイル名</summary>
            [DataMember]
            public string restfail1 { get; set; }
            /// <summary>失敗ファイル名</summary>
            [DataMember]
            public string restfail2 { get; set; }
            /// <summary>失敗ファイル名有無</summary>
            [DataMember]
            public bool restfail { get; set; }
            /// <summary>Mark25 </summary>
            [DataMember]
            public bool isMk25 { get; set; }
            /// <summary>一つのチャンネル分の場合のav3 file name</summary>
            [DataMember]
            public string anotherBookmark { get; set; }
            /// <summary>AVV用ビデオファイル</summary>
            [DataMember]
            public bool isAVV { get; set; }
            /// <summary>AVVスタンドアロン用ビデオファイル</summary>
            [DataMember]
            public bool isStandAloneAVV { get; set; }
            /// <summary>If no bookmark file exists (correponding to only meta file) file nmae set</summary>
            [DataMember]
            public bool isDummyBookmark { get; set; }
        }

        /// <summary>FileTransferProgress</summary>
        [DataContract]
        public class FileTransferProgress : FESDK.IFileTransferProgress
        {
            /// <summary>
            /// ID
            /// </summary>
            [DataMember]
            private Lorvolin.PRIVATRA.ICV.NETWORK.Base.UploadUpdateID id;

            [DataMember]
            private string currentFile;

            [DataMember]
            private long currentFileOffset;

            [DataMember]
            private int currentFileProgress;

            [DataMember]
            private int totalProgress;

            [DataMember]
            private int fileNum;

            [DataMember]
            private int remainTransferTime;

            [DataMember]
            private string version;

            [DataMember]
            private int fileListProgressForUpload;

            [DataMember]
            private string mainFileForUpload;

            [DataMember]
            private int transferCurrentFileIndex;

            /// <summary>
            /// ID
            /// </summary>
            /// <returns></returns>
            public Lorvolin.PRIVATRA.ICV.NETWORK.Base.UploadUpdateID GetID()
            {
                return this.id;
            }

            /// <summary>
            /// ID
            /// </summary>
            /// <param name="id"></param>
            public void SetID(Lorvolin.PRIVATRA.ICV.NETWORK.Base.UploadUpdateID id)
            {
                this.id = id;
            }

            /// <summary>Returns the file name being transferred.</summary>
            public string GetCurrentFile()
            {
                return this.currentFile;
            }

            /// <summary>
            /// Set the file name being transferred.
            /// </summary>
            public void SetCurrentFile(string currentFile)
            {
                this.currentFile = currentFile;
            }

            /// <summary>
            /// Returns the number of bytes already transferred in the file being transferred.
            /// </summary>
            public long GetCurrentFileOffset()
            {
                return this.currentFileOffset;
            }

            /// <summary>
            /// Sets the number of bytes already transferred in the file being transferred.
            /// </summary>
            /// <param name="currentFileOffset">The number of bytes already transferred in the file being transferred.</param>
            public void SetCurrentFileOffset(long currentFileOffset)
            {
                this.currentFileOffset = currentFileOffset;
            }

            /// <summary>
            /// Return the progress of the file being transferred.
            /// </summary>
            public int GetCurrentFileProgress()
            {
                return this.currentFileProgress;
            }

            /// <summary>
            /// 転送中ファイルの進捗を設定する。
            /// </summary>
            public void SetCurrentFileProgress(int currentFileProgress)
            {
                this.currentFileProgress = currentFileProgress;
            }

            /// <summary>
            /// 全体の転送進捗
            /// </summary>
            public int GetTotalProgress()
            {
                return this.totalProgress;
            }

            /// <summary>
            /// Set overall transfer progress.
            /// </summary>
            public void SetTotalProgress(int totalProgress)
            {
                this.totalProgress = totalProgress;
            }

            /// <summary>
            /// Returns the filename of the specified index
            /// </summary>
            public string GetFile(int idx)
            {
                // Always returns string.Empty, whatever the index.
                return string.Empty;
            }

            /// <summary>
            /// File total units during transfer.
            /// </summary>
            public int GetFileNum()
            {
                return this.fileNum;
            }

            /// <summary>
            /// Sets the number of files during transfer.
            /// </summary>
            public void SetFileNum(int fileNum)
            {
                this.fileNum = fileNum;
            }

            /// <summary>
            /// Returns the remaining number of seconds (-1 if unknown)
            /// </summary>
            public int GetRemainTransferTime()
            {
                return this.remainTransferTime;
            }

            /// <summary>
            /// Sets the number of remaining seconds (-1 if unknown)
            /// </summary>
            public void SetRemainTransferTime(int remainTransferTime)
            {
                this.remainTransferTime = remainTransferTime;
            }

            /// <summary>
            /// Returns the version.
            /// </summary>
            public string GetVersion()
            {
                return this.version;
            }

            /// <summary>
            /// Set Version.
            /// </summary>
            public void SetVersion(string version)
            {
                this.version = version;
            }

            /// <summary>
            /// ファイルリストアップロード中の進捗率
            /// </summary>
            /// <returns></returns>
            public int GetFileListProgressForUpload()
            {
                return this.fileListProgressForUpload;
            }

            /// <summary>
            /// ファイルリストアップロード中の進捗率。
            /// </summary>
            /// <param name="fileListProgressForUpload"></param>
            public void SetFileListProgressForUpload(int fileListProgressForUpload)
            {
                this.fileListProgressForUpload = fileListProgressForUpload;
            }

            /// <summary>
            /// Returns the main file name during upload.
            /// </summary>
            /// <returns></returns>
            public string GetMainFileForUpload()
            {
                return this.mainFileForUpload;
            }

            /// <summary>
            /// main file name for upload
            /// </summary>
            /// <param name="mainFileForUpload"></param>
            public void SetMainFileForUpload(string mainFileForUpload)
            {
                this.mainFileForUpload = mainFileForUpload;
            }

            /// <summary>
            /// Returns the file index being transferred.
            /// </summary>
            /// <returns></returns>
            public int GetTransferCurrentFileIndex()
            {
                return this.transferCurrentFileIndex;
            }

            /// <summary>
            /// Sets the file index being transferred.
            /// </summary>
            /// <param name="transferCurrentFileIndex"></param>
            public void SetTransferCurrentFileIndex(int transferCurrentFileIndex)
            {
                this.transferCurrentFileIndex = transferCurrentFileIndex;
            }
        }
        #endregion

        #region Management information
        /// <summary>
        /// Information about the bookmark screen.
        /// </summary>
        [DataContract]
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [Obfuscation(Feature = "-constants", Exclude = false)]
        public class Bookmark
        {
            /// <summary>Time stamp</summary>
            [DataMember]
            public string TimeStamp { get; set; }

            /// <summary>Vehicle ID</summary>
            [DataMember]
            public string VehicleId { get; set; }

            /// <summary>Area</summary>
            [DataMember]
            public string Area { get; set; }

            /// <summary>note</summary>
            [DataMember]
            public string Note { get; set; }

            /// <summary>Vehicle ID maximum length</summary>
            [Obfuscation(Feature = "-constants", Exclude = false)]
            public const int VehicleIdMax = 50;

            /// <summary>Maximum area length</summary>
            [Obfuscation(Feature = "-constants", Exclude = false)]
            public const int AreaMax = 10;
            
            /// <summary>Maximum area length [Version2系</summary>
            [Obfuscation(Feature = "-constants", Exclude = false)]
            public const int AreaMax_V20 = 50;

            /// <summary>Maximum note length</summary>
            [Obfuscation(Feature = "-constants", Exclude = false)]
            public const int NoteMax = 3000;
        }
        #endregion

        #region Classification information
        /// <summary>
        /// Information about the classification screen.
        /// </summary>
        [DataContract]
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [Obfuscation(Feature = "-constants", Exclude = false)]
        public class Classify : Bookmark
        {
            /// <summary>Event Type</summary>
            [DataMember]
            public string EventType { get; set; }

            /// <summary>Classification ID/Change ID</summary>
            [DataMember]
            public string Bid { get; set; }

            /// <summary>Maximum number of event types</summary>
            [Obfuscation(Feature = "-constants", Exclude = false)]
            public const int EventMax = 99;
        }
        #endregion

        #region Snapshot
        /// <summary>
        /// Information about still picture images
        /// </summary>
        [DataContract]
        [Obfuscation(Feature = "-rename", Exclude = false)]
        [Obfuscation(Feature = "-constants", Exclude = false)]
        public class Snapshot
        {
            /// <summary>timestamp</summary>
            [DataMember]
            public string TimeStamp { get; set; }

            /// <summary>Vehicle ID</summary>
            [DataMember]
            public string VehicleId { get; set; }

            /// <summary>note</summary>
            [DataMember]
            public string Note { get; set; }

            /// <summary> </summary>
            [DataMember]
            public int Frame { get; set; }

            /// <summary>Hash of image data</summary>
            [DataMember]
            public string Md5key { get; set; }

            /// <summary>Vehicle ID maximum length</summary>
            [Obfuscation(Feature = "-constants", Exclude = false)]
            public const int VehicleIdMax = 50;

            /// <summary>Maximum frame</summary>
            [Obfuscation(Feature = "-constants", Exclude = false)]
            public const int FrameMax = 2;

            /// <summary>Maximum note length</summary>
            [Obfuscation(Feature = "-constants", Exclude = false)]
            public const int NoteMax = 3000;

            /// <summary>Image data Maximum hash length</summary>
            [Obfuscation(Feature = "-constants", Exclude = false)]
            public const int Md5keyMax = 64;
        }
        #endregion

        #region Still picture file list
        /// <summary>
        /// 静止Still picture file list
        /// </summary>
        [Obfuscation(Feature = "-rename", Exclude = false)]
        public class SnapshotList : SortedList<string, Snapshot>
        {
        }
        #endregion

        #region Record event information
        /// <summary>
        /// Record event information
        /// </summary>
        [DataContract]
        [Obfuscation(Feature = "-rename", Exclude = false)]
        public class LastErrorLog
        {
            /// <summary>Error type</summary>
            [DataMember]
            public string Type { get; set; }

            /// <summary>Error code</summary>
            [DataMember]
            public string Code { get; set; }

            /// <summary>Error message</summary>
            [DataMember]
            public string Message { get; set; }

            /// <summary>timestamp</summary>
            [DataMember]
            public string TimeStamp { get; set; }
        }
        #endregion

        #region VPU settings information
        /// <summary>
        /// 保存データ構造体
        /// </summary>
        [DataContract]
        [Obfuscation(Feature = "-rename", Exclude = false)]
        public class MetaInfo
        {
            /// <summary>Meta information maintenance Bit field</summary>
            [DataMember]
            public long Mask { get; set; }

            /// <summary>Stored data example Bit field</summary>
            [DataMember]
            public long ValidFlag { get; set; }

            /// <summary>Recorder version</summary>
            [DataMember]
            public string RecorderVersion { get; set; }

            /// <summary>OSD</summary>
            [DataMember]
            public OSDInfo OSDSetting { get; set; }

            /// <summary>Video allocation</summary>
            [DataMember]
            public VideoAllocationInfo VideoSetting { get; set; }

            /// <summary>Audio allocation</summary>
            [DataMember]
            public AudioAllocationInfo AudioSetting { get; set; }

            /// <summary>官吏情報</summary>
            [DataMember]
            public OfficerInfo OfficerSetting { get; set; }

            /// <summary>MD5</summary>
            [DataMember]
            public string MD5Key1 { get; set; }

            /// <summary>Timezone</summary>
            [DataMember]
            public string TimeZone { get; set; }

            /// <summary>Record trigger method</summary>
            [DataMember]
            public RecStartType RecordTrigger { get; set; }

            /// <summary>GPIO Settings</summary>
            [DataMember]
            public GPIInfo GPISetting { get; set; }

            /// <summary>Speed unit</summary>
            [DataMember]
            public SpeedUnit SpeedUnit { get; set; }

            /// <summary>Stating time</summary>
            [DataMember]
            public string RecordStartTime { get; set; }

            /// <summary>End time</summary>
            [DataMember]
            public string RecordEndTime { get; set; }

            /// <summary>Duration</summary>
            [DataMember]
            public int RecordDuration { get; set; }

            /// <summary>Intermitent recording (constant recording)</summary>
            [DataMember]
            public bool IntermittentRecord { get; set; }

            /// <summary>Recording Quolity</summary>
            [DataMember]
            public RecordQualityValue RecordRate { get; set; }

            /// <summary>Recording Quolity for Main Stream</summary>
            [DataMember]
            public RecordQualityValue RecordRateV2 { get; set; }

            /// <summary>file name</summary>
            [DataMember]
            public string FileName { get; set; }

            /// <summary>Video playback intermittent time span</summary>
            [DataMember]
            public string[] VideoPlayTimeSpan { get; set; }

            /// <summary>Video playback intermittent start time span</summary>
            [DataMember]
            public string[] VideoPlayTimeStart { get; set; }

            /// <summary>Video playback intermittent end time span</summary>
            [DataMember]
            public string[] VideoPlayTimeEnd { get; set; }

            /// <summary>Audio playback intermittent time span</summary>
            [DataMember]
            public string[] AudioPlayTimeSpan { get; set; }

            /// <summary>Audio playback intermittent start time span</summary>
            [DataMember]
            public string[] AudioPlayTimeStart { get; set; }

            /// <summary>Audio playback intermittent end time span</summary>
            [DataMember]
            public string[] AudioPlayTimeEnd { get; set; }

            /// <summary>Camera Audio playback intermittent time span</summary>
            [DataMember]
            public string[] CamAudioPlayTimeSpan { get; set; }

            /// <summary>Camera Audio playback intermittent start time span</summary>
            [DataMember]
            public string[] CamAudioPlayTimeStart { get; set; }

            /// <summary>Camera Audio playback intermittent end time span</summary>
            [DataMember]
            public string[] CamAudioPlayTimeEnd { get; set; }

            ///==========================================
            ///Version12
            ///==========================================
            /// <summary>GPIOSettings(Version12以降)</summary>
            [DataMember]
            public GPIInfoVer25 GPIInfoVer25 { get; set; }
            [DataMember]
            public string SpeedTriggerTarget { get; set; }
            [DataMember]
            public string SpeedTriggerOwn { get; set; }
            [DataMember]
            public SwitchValue[] RecStatVideo { get; set; }
            [DataMember]
            public SwitchValue[] RecStatAudio { get; set; }
            [DataMember]
            public SwitchValue[] RecStatCamAudio { get; set; }

            /// <summary>Firmware version of recorded device at recording time</summary>
            [DataMember]
            public string FirmwareVersion { get; set; }

            /// <summary>OSD setting at recording time</summary>
            [DataMember]
            public OSDInfoMetaVer25[] OSDSettingVer25 { get; set; }

            /// <summary>BWC recording file flag</summary>
            [DataMember]
            public bool IsBWC { get; set; }

            /// <summary>BWC snapshot file flag</summary>
            [DataMember]
            public bool IsBWCSnapshot { get; set; }

            ///==========================================
            ///全製品バージョン共通
            ///==========================================
            /// <summary>BWCCamera Id</summary>
            [DataMember]
            public string BwcCameraId { get; set; }

            /// <summary>Video channel(if dual channer model, 0:Front, 1:Microphone・Camera Audio Case of 5ch model, 0:Front・1:Rear1・2:Rear2・3:Rear3・4:Rear4) </summary>
            [DataMember]
            public int VideoChannel { get; set; }

            [DataMember]
            public String ImageStabilization { get; set; }
        }
        #endregion

        #region File for distributing events
        /// <summary>
        /// Event distribution file
        /// </summary>
        [DataContract]
        [Obfuscation(Feature = "-rename", Exclude = false)]
        public class EventData
        {
            /// <summary>Record event start time</summary>
            [DataMember]
            public string EventRecoredStartDateTime { get; set; }

            /// <summary>全つAvビデオファイル名</summary>
            [DataMember]
            public List<string> BookmarkFilePath { get; set; }

            /// <summary>file size</summary>
            [DataMember]
            public List<Int64> BookmarkFileSize { get; set; }

            /// <summary>av3 video file name</summary>
            [DataMember]
            public List<string> Av3FilePath { get; set; }

            /// <summary>av3 file size</summary>
            [DataMember]
            public List<Int64> Av3FileSize { get; set; }

            /// <summary>av3 file type</summary>
            [DataMember]
            public List<string> Av3FileType { get; set; }

            /// <summary>Metadata file name</summary>
            [DataMember]
            public List<string> MetaFilePath { get; set; }

            /// <summary>file size</summary>
            [DataMember]
            public List<Int64> MetaFileSize { get; set; }

            /// <summary>Hash of event</summary>
            [DataMember]
            public string EventHashKey { get; set; }
        }
        #endregion

        #region DVD

        /// <summary>
        ///  class
        /// </summary>
        [DataContract]
        public class DVD
        {
            /// <summary>
            /// constructor
            /// </summary>
            public DVD()
            {
            }

            /// <summary>
            /// OSD
            /// </summary>
            [DataContract]
            public class OSDInfo
            {
                /// <summary>src</summary>
                [DataMember]
                public string srcPath;

                /// <summary>meta</summary>
                [DataMember]
                public string metaPath;

                /// <summary>Media Information管理構造体</summary>
                [DataMember]
                public MetaInfo metaInfo;

                /// <summary>Recording creating character 0</summary>
                [DataMember]
                public int wnd;
            }

            /// <summary>
            /// Object holding the current settings in the screen.
            /// </summary>
            [DataContract]
            public class CurrentSetting
            {
                /// <summary>position</summary>
                [DataMember]
                public Lorvolin.PRIVATRA.ICV.BES.Base.OSDPosition position;

                /// <summary>video1</summary>
                [DataMember]
                public bool video1;

                /// <summary>video2</summary>
                [DataMember]
                public bool video2 = false;

                /// <summary>audio1</summary>
                [DataMember]
                public bool audio1;

                /// <summary>audio2</summary>
                [DataMember]
                public bool audio2;

                /// <summary>audio3</summary>
                [DataMember]
                public bool audio3;

                /// <summary>audio4</summary>
                [DataMember]
                public bool audio4;

                /// <summary>video3</summary>
                [DataMember]
                public bool video3 = false;

                /// <summary>video4</summary>
                [DataMember]
                public bool video4 = false;

                /// <summary>video5</summary>
                [DataMember]
                public bool video5 = false;

                /// <summary>checkVerifyAfterBurn</summary>
                [DataMember]
                public bool checkVerifyAfterBurn = false;

                /// <summary>camAudio2</summary>
                [DataMember]
                public bool camAudio2 = false;

                /// <summary>camAudio3</summary>
                [DataMember]
                public bool camAudio3 = false;

                /// <summary>camAudio4</summary>
                [DataMember]
                public bool camAudio4 = false;

                /// <summary>camAudio5</summary>
                [DataMember]
                public bool camAudio5 = false;

                /// <summary>List of OSD display data</summary>
                [DataMember]
                public List<Lorvolin.PRIVATRA.ICV.BES.Base.OSDDataInfo> osddatalist = new List<Lorvolin.PRIVATRA.ICV.BES.Base.OSDDataInfo>();

                /// <summary>List of files to save</summary>
                [DataMember]
                public List<string> filelist = new List<string>();

                /// <summary>Controller drive</summary>
                [DataMember]
                public string drive = "";

                /// <summary>Stored item selection index</summary>
                [DataMember]
                public List<int> selectIndexList = new List<int>();

                /// <summary>Event data list</summary>
                [DataMember]
                public List<Lorvolin.PRIVATRA.ICV.SDK.FEBase.EventData> eventDataList = new List<EventData>();
            }
        }
        #endregion

    }
}
