/*
 * Defines serializable data-contract records for BWC devices, their officers, free fields and list
 * rows, plus a few helpers that derive values from a device record. BWCInfo holds one device's
 * identity, status, storage, field, firmware-update and detection data. Its helper members turn
 * that raw data into answers: status groupings, LAN or USB detection, model checks, the reconnect
 * delay, a parsed charge value and a counter that wraps at 999. BWCInfo4BEC adds upload progress
 * and registration state on top of that. The remaining classes are flat field bags with no logic
 * of their own.
 */
using Lorvolin.PRIVATRA.ICV.BES.Base;
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Runtime.Serialization;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    // ICV Web Server Service Specification
    // 6.43.1 BWC 情報
    // ★VERSION1.0対象外★
    #region BWCInfo
    [Obfuscation(Exclude = false, Feature = "-rename")]
    [DataContract]
    public class BWCInfo : ICloneable
    {
        /// <summary>
        /// Only members marked DataMember are written by a DataContractSerializer. Api,
        /// hdBwcCameraID, hdCameraID and every computed Is… or …DateTime property therefore do not
        /// survive a serialize round trip; after deserialization they hold their defaults or are
        /// recomputed.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string SerialNumber { get; set; }            //DevSerial
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public BWCStatus Status { get; set; }               //BWCStatus
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public BWCStatusDetail StatusDetail { get; set; }   //BWCStatusDetail
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool IsImportCancelled { get; set; }
        /// <summary>
        /// CounterSetup and CounterUP write this value. Only the exact value 999 wraps to 0, so the
        /// counter stays in 0 to 999 as long as it starts in that range.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public int Counter { get; set; }
        /// <summary>
        /// GetMountPointRootPath reads this value to find the parent directory of the RAM disk
        /// mount point.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string RAMMountPoint { get; set; }
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string SDMountPoint { get; set; }
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string CameraID { get; set; }                //DevCameraID
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string IPAddress { get; set; }               //DevIP
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string MacAddress { get; set; }              //ExternalMAC
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string LastUploadDateTime { get; set; }      //lastUploadTimestamp
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public int RemainingEventCounts { get; set; }       //RemainingEvents
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public Int64 Capacity { get; set; }
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public Int64 RemainSize { get; set; }
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string OfficerID { get; set; }               //DevOfficerID
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string AdminOfficerID { get; set; }          //AdminOfficerID①
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string Version { get; set; }                 //FwVer
        /// <summary>
        /// The charge is kept as text. ChargeValue parses it and returns -1 when it is not a valid
        /// integer.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string Charge { get; set; }
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string Field1Name { get; set; }
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string Field2Name { get; set; }
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string Field3Name { get; set; }
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string Field4Name { get; set; }
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string Field5Name { get; set; }
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string Field1Attribute { get; set; }
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string Field2Attribute { get; set; }
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string Field3Attribute { get; set; }
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string Field4Attribute { get; set; }
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string Field5Attribute { get; set; }
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string Field1DefaultValue { get; set; }      //none
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string Field2DefaultValue { get; set; }      //none
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string Field3DefaultValue { get; set; }      //none
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string Field4DefaultValue { get; set; }      //none
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string Field5DefaultValue { get; set; }      //none
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string Field1Value { get; set; }
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string Field2Value { get; set; }
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string Field3Value { get; set; }
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string Field4Value { get; set; }
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string Field5Value { get; set; }
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string TzLongName { get; set; }
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string TzShortName { get; set; }
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string TzRule { get; set; }                  //none
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public int Bps { get; set; }
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public int AudioBps { get; set; }
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public int SDStatus { get; set; }                   //SD_Debug
        /// <summary>
        /// IsBWCmk2, IsBWCmk3 and IsBWCmk4 compare this value for exact, case-sensitive equality.
        /// Any other value, including null, makes all three false.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string ModelName { get; set; }               //ModelName
        /// <summary>
        /// Api has no DataMember, so it is not serialized. Clone copies only the reference, so a
        /// clone shares the same object.
        /// </summary>
        public object Api { get; set; }                     //none
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool? Install { get; set; }                  //none
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string TimeAdjustment { get; set; }          //TimeAdjustment②④⑩
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string BesIPAddressForBWCStatusSend { get; set; }    //none
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string BesVersionForBWCStatusSend { get; set; }      //none
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool boFirmwareChangeTarget { get; set; }    //none
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public int? hardwareID { get; set; }                //none
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public SoftwareID softwareID { get; set; }          //none
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string newVersion { get; set; }              //none
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public BWCFirmwareUpdateStatus updateStatus { get; set; }   //none
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public int FirmwareDownloadProgressValue { get; set; }      //none
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public int? FirmwareUpdateBatteryValue { get; set; }        //none
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public int FirmwareUpdateProgressValue { get; set; }        //none
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool boImportFinishWithRestart { get; set; } //none
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool FirmwareUpdateConfirmChecked { get; set; }      //none
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public BWCFirmwareUpdateConfirmYesNoResult confirmYesNoResult { get; set; } //none
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool boUSBDiscconect { get; set; }           //none

        /// <summary>
        /// MemberwiseClone makes a shallow copy of whatever the runtime type is, so cloning a
        /// BWCInfo4BEC also copies its own fields. Reference-typed members such as Api are shared
        /// between the original and the copy rather than duplicated.
        /// </summary>
        public virtual object Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>
        /// Builds a single comma-separated name=value line from a fixed subset of members. Identity
        /// and credential members such as CameraID, IPAddress, OfficerID and OfficerPW are left
        /// out. String.Format prints a null string, or a nullable with no value, as empty text, and
        /// prints enum values by their names.
        /// </summary>
        public virtual string toDebugString()
        {
            var str = new StringBuilder();
            str.Append(String.Format("SerialNumber={0}", SerialNumber));
            str.Append(String.Format(", Status={0}", Status));
            str.Append(String.Format(", StatusDetail={0}", StatusDetail));
            str.Append(String.Format(", IsImportCancelled={0}", IsImportCancelled));
            str.Append(String.Format(", Counter={0}", Counter));
            str.Append(String.Format(", LastUploadDateTime={0}", LastUploadDateTime));
            str.Append(String.Format(", RemainingEventCounts={0}", RemainingEventCounts));
            str.Append(String.Format(", Capacity={0}", Capacity));
            str.Append(String.Format(", RemainSize={0}", RemainSize));
            str.Append(String.Format(", Version={0}", Version));
            str.Append(String.Format(", Charge={0}", Charge));
            str.Append(String.Format(", TimeAdjustment={0}", TimeAdjustment));
            str.Append(String.Format(", BesIPAddressForBWCStatusSend={0}", BesIPAddressForBWCStatusSend));
            // boConfigChangeTarget is declared further down, in the peripheral-device region, but
            // it is logged here in the middle of the firmware fields.
            str.Append(String.Format(", boConfigChangeTarget={0}", boConfigChangeTarget));
            str.Append(String.Format(", boFirmwareChangeTarget={0}", boFirmwareChangeTarget));
            str.Append(String.Format(", hardwareID={0}", hardwareID));
            str.Append(String.Format(", softwareID={0}", softwareID));
            str.Append(String.Format(", newVersion={0}", newVersion));
            str.Append(String.Format(", updateStatus={0}", updateStatus));
            str.Append(String.Format(", FirmwareDownloadProgressValue={0}", FirmwareDownloadProgressValue));
            str.Append(String.Format(", FirmwareUpdateBatteryValue={0}", FirmwareUpdateBatteryValue));
            str.Append(String.Format(", FirmwareUpdateProgressValue={0}", FirmwareUpdateProgressValue));
            str.Append(String.Format(", boImportFinishWithRestart={0}", boImportFinishWithRestart));
            return str.ToString();
        }

        //全画面確認ダイアログ
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public BWCUpSvcStatus bwcUpSvcStatus { get; set; }          //none

        #region 周辺装置情報対応
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string OfficerPW { get; set; }               //none
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string AdminOfficerPW { get; set; }          //none
        /// <summary>
        /// A non-empty value marks the device as found over LAN. IsDetectedLAN and IsDetectedUSB
        /// are both derived from it.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string DetectedIPAddress { get; set; }       //none
        /// <summary>
        /// IsNullOrEmpty does not trim, so a value made only of whitespace still counts as LAN.
        /// </summary>
        public bool IsDetectedLAN
        {
            get
            {
                return !string.IsNullOrEmpty(DetectedIPAddress);
            }
        }
        /// <summary>
        /// This is the exact complement of IsDetectedLAN. When DetectedIPAddress is null or empty,
        /// the device counts as USB-detected, including when no detection has happened at all.
        /// </summary>
        public bool IsDetectedUSB
        {
            get
            {
                return !IsDetectedLAN;//USBブートではOSがLinuxの場合
            }
        }
        /// <summary>
        /// Holds a DateTime in ToBinary form so that it serializes as a plain long.
        /// DetectedDateTime has no setter, so writers must set this value directly.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public long? DetectedDateTimeBinary { get; set; }   //none
        public DateTime? DetectedDateTime
        {
            get
            {
                // FromBinary restores the DateTime Kind stored by ToBinary. A value encoded from
                // local time is converted into the machine's current time zone.
                return DetectedDateTimeBinary.HasValue ? DateTime.FromBinary(DetectedDateTimeBinary.Value) : (DateTime?)null;
            }
        }
        /// <summary>
        /// DisconnectDateTime reads and writes this value, and IsPastReconnectTime measures its
        /// delay from it.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public long? DisconnectDateTimeBinary { get; set; } //none
        public DateTime? DisconnectDateTime
        {
            get
            {
                return DisconnectDateTimeBinary.HasValue ? DateTime.FromBinary(DisconnectDateTimeBinary.Value) : (DateTime?)null;
            }
            // Setting null clears the stored binary value, which makes IsPastReconnectTime true
            // right away.
            set
            {
                if (value.HasValue)
                {
                    // ToBinary keeps the Kind, so the getter gives back an equivalent DateTime.
                    DisconnectDateTimeBinary = value.Value.ToBinary();
                }
                else
                {
                    DisconnectDateTimeBinary = null;
                }
            }
        }
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool boConfigChangeTarget { get; set; }      //none
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public int? hardwareIDConfig { get; set; }          //none
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public SoftwareID softwareIDConfig { get; set; }    //none
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string newVersionConfig { get; set; }        //none
        /// <summary>
        /// Like DetectedDateTimeBinary, this is stored as a long, and its DateTime view is
        /// read-only.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public long? LastFormatDateTimeBinary { get; set; } //none
        public DateTime? LastFormatDateTime
        {
            get
            {
                return LastFormatDateTimeBinary.HasValue ? DateTime.FromBinary(LastFormatDateTimeBinary.Value) : (DateTime?)null;
            }
        }
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string LastFormatVersion { get; set; }       //none
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public int? LastFormatResult { get; set; }          //none
        #endregion

        #region モデル名 判別
        /// <summary>
        /// BWC-M2 判定
        /// </summary>
        public bool IsBWCmk2
        {
            // For example, a ModelName of "sa366" (lower case) gives false here, because the
            // comparison is ordinal.
            get { return this.ModelName == "SA366"; }
        }

        /// <summary>
        /// BWC-M3 判定
        /// </summary>
        public bool IsBWCmk3
        {
            get { return this.ModelName == "WV-TW370"; }
        }

        /// <summary>
        /// BWC-M4 判定
        /// </summary>
        public bool IsBWCmk4
        {
            get { return this.ModelName == "WV-BWC4000"; }
        }

        /// <summary>
        /// BWC-M2or3 判定
        /// </summary>
        public bool IsBWCmk2or3
        {
            // The combined checks overlap: a device for which IsBWCmk3 is true also makes both
            // IsBWCmk2or3 and IsBWCmk3or4 true.
            get { return IsBWCmk2 || IsBWCmk3; }
        }

        /// <summary>
        /// BWC-M3or4 判定
        /// </summary>
        public bool IsBWCmk3or4
        {
            get { return IsBWCmk3 || IsBWCmk4; }
        }
        #endregion


        /// <summary>
        /// RAMディスクの「MountPoint」からルートパスを取得します。
        /// </summary>
        public string GetMountPointRootPath()
        {
            // Returns null for a missing or empty mount point instead of building a DirectoryInfo.
            if (string.IsNullOrEmpty(RAMMountPoint))
            {
                return null;
            }
            var mountpoint = new System.IO.DirectoryInfo(RAMMountPoint);
            // DirectoryInfo resolves a relative path against the current directory, so FullName is
            // always absolute. For example, a mount point of D:\ram\cam1 yields D:\ram.
            return mountpoint.Parent.FullName;
        }

        /// <summary>
        /// カウンターのセットアップ
        /// </summary>
        public void CounterSetup(string strCounter)
        {
            // int.Parse throws on null, non-numeric or out-of-range text, and Counter then stays
            // unchanged. It accepts surrounding whitespace and a sign.
            var counter = int.Parse(strCounter);
            // The stored value is one past the parsed value. For example, "12" gives 13, "999"
            // gives 0 and "1000" gives 1001, because only exactly 999 wraps.
            this.Counter = counter == 999 ? 0 : counter + 1;
        }

        /// <summary>
        /// カウンターのカウントアップ
        /// </summary>
        public void CounterUP()
        {
            // For example, 998 becomes 999, and 999 then becomes 0.
            this.Counter = this.Counter == 999 ? 0 : this.Counter + 1;
        }

        /// <summary>
        /// バッテリー残量の取得
        /// </summary>
        public int ChargeValue()
        {
            int ret;
            // TryParse fails on null, empty text, text such as "85%" and values outside the int
            // range. Each of these gives -1, while "85" gives 85.
            if (!int.TryParse(this.Charge, out ret))
            {
                return -1;
            }
            return ret;
        }

        /// <summary>
        /// 処理実行中か
        /// </summary>
        public bool IsStatusExecuting
        {
            get
            {
                // CONNECTING, CONNECTED, IMPORTING, UPLOADING and DELETING count as executing.
                // NONE, DETECTED, IMPORTFINISHED, ERROR and CANCELLED do not.
                switch (this.Status)
                {
                    case BWCStatus.NONE:
                        return false;
                    case BWCStatus.DETECTED:
                        return false;
                    case BWCStatus.CONNECTING:
                        return true;
                    case BWCStatus.CONNECTED:
                        return true;
                    case BWCStatus.IMPORTING:
                    case BWCStatus.UPLOADING:
                    case BWCStatus.DELETING:
                        return true;
                    case BWCStatus.IMPORTFINISHED:
                    case BWCStatus.ERROR:
                    case BWCStatus.CANCELLED:
                        return false;
                }
                // Any status not named in the switch falls through to here and counts as not
                // executing.
                return false;
            }
        }

        /// <summary>
        /// 処理終了か
        /// </summary>
        public bool IsStatusFinished
        {
            get
            {
                // This is the mirror image of IsStatusExecuting for the listed statuses. NONE and
                // DETECTED count as finished even though no work has run.
                switch (this.Status)
                {
                    case BWCStatus.NONE:
                        return true;
                    case BWCStatus.DETECTED:
                        return true;
                    case BWCStatus.CONNECTING:
                        return false;
                    case BWCStatus.CONNECTED:
                        return false;
                    case BWCStatus.IMPORTING:
                    case BWCStatus.UPLOADING:
                    case BWCStatus.DELETING:
                        return false;
                    case BWCStatus.IMPORTFINISHED:
                    case BWCStatus.ERROR:
                    case BWCStatus.CANCELLED:
                        return true;
                }
                // A status not named in the switch is neither finished nor executing, because both
                // properties return false for it.
                return false;
            }
        }

        public bool IsStatusError
        {
            get
            {
                // ERROR also makes IsStatusFinished true, so callers that test finished first also
                // catch errors.
                return this.Status == BWCStatus.ERROR;
            }
        }

        /// <summary>
        /// リコネ可能な時刻になっているか
        /// </summary>
        public bool IsPastReconnectTime
        {
            get
            {
                // A device with no recorded disconnect time may reconnect at once.
                if (this.DisconnectDateTime == null)
                {
                    return true;
                }
                // The wait is measured against local DateTime.Now and must be strictly greater
                // than 15 seconds. For example, after a disconnect at 10:00:00, the result is
                // false at 10:00:15 and true at 10:00:16.
                return (DateTime.Now - (DateTime)this.DisconnectDateTime).TotalSeconds > 15;
            }
        }

        //独自項目(すべてのメソッドから参照可能)
        public string hdBwcCameraID { get; set; }
        /// <summary>
        /// Like hdBwcCameraID, this has no DataMember, so it is not serialized and is null after
        /// deserialization.
        /// </summary>
        public string hdCameraID { get; set; }
    }
    #endregion


    /// <summary>
    /// A DataContractSerializer writes the inherited BWCInfo members first and then these members.
    /// With no Order set, members at each level are written in alphabetical order.
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "-rename")]
    [DataContract]
    public class BWCInfo4BEC : BWCInfo
    {
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string BWCUploadMode { get; set; }           //BWCInfoTask：upload_mode
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public int ImportProgress { get; set; }             //BWCInfoTask：upload_progress
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string ElapsedTime { get; set; }             //BWCInfoTask：upload_elapsed_time
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string RemainTime { get; set; }              //BWCInfoTask：upload_remaining_time

        /// <summary>
        /// Defaults to NotInfo, because that member has the value 0.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public RegistStatus Regist { get; set; }            //DevRegistStatus

        /// <summary>
        /// base.Clone already returns a BWCInfo4BEC carrying all the extra fields, so no further
        /// copying is needed.
        /// </summary>
        public override object Clone()
        {
            return base.Clone();
        }

        /// <summary>
        /// Appends a " [4BEC] " marker after the base text, so the added members can be told apart
        /// in a log line.
        /// </summary>
        public override string toDebugString()
        {
            var str = new StringBuilder();
            str.Append(base.toDebugString());
            str.Append(" [4BEC] ");
            str.Append(String.Format("BWCUploadMode={0}", this.BWCUploadMode));
            str.Append(String.Format(", ImportProgress={0}", this.ImportProgress));
            str.Append(String.Format(", ElapsedTime={0}", this.ElapsedTime));
            str.Append(String.Format(", RemainTime={0}", this.RemainTime));
            str.Append(String.Format(", Regist={0}", this.Regist));
            return str.ToString();
        }

        #region Defines
        /// <summary>
        /// 登録ステータス
        /// </summary>
        public enum RegistStatus
        {
            /// <summary>
            /// The explicit 0 makes NotInfo the default value. The later members follow as 1, 2 and
            /// 3.
            /// </summary>
            NotInfo = 0,
            NotRegist,
            Regist,
            Error
        }
        #endregion
    }

    /// <summary>
    /// 警察官情報(取込):XMLファイル用
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "-rename")]
    [DataContract]
    public class OfficerInfo4BWC
    {
        /// <summary>
        /// These are public fields rather than properties, and the serializer writes them in
        /// alphabetical order: first, last, middle, officerID, userID.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string first;

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string last;

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string middle;

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string officerID;

        /// <summary>
        /// userID is an int, so a missing value reads as 0 rather than null.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public int userID;
    }

    /// <summary>
    /// BWC警察官情報の変更(取込):XMLファイル用
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "-rename")]
    [DataContract]
    public class UpdateBWCOfficerInfo
    {
        /// <summary>
        /// The serial field and the other text fields carry no validation or parsing here; they are
        /// moved through exactly as given.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string serial;

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string ts;

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string first;

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string middle;

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string last;

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string newOfficerID;

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string field1Value;

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string field2Value;

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string field3Value;

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string field4Value;

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string field5Value;

        /// <summary>
        /// The password is a plain string field and is serialized along with the other members.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string password;

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string procUser;
    }

    /// <summary>
    /// 自由項目情報
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "-rename")]
    [DataContract]
    public class FreeFieldInfo
    {
        /// <summary>
        /// sysID is a short, so it is limited to the range -32768 to 32767.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public short sysID;

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string field1;

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string field2;

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string field3;

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string field4;

        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string field5;

        /// <summary>
        /// insertDate is kept as text, and nothing here parses it as a date.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string insertDate;
    }

    /// <summary>
    /// ListViewの各アイテムクラス
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "-rename")]
    [DataContract]
    public class ListItem
    {
        /// <summary>
        /// A ListItem is one row of list data, with flat public fields and no logic.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool Check;  //チェックボタン(3番目)
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string FileName;
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string StartTime;     // 開始時刻
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string Officer1;
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string Officer2;
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string Field1;
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string Field2;
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string Field3;
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string Field4;
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string Field5;
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string Error;
        /// <summary>
        /// Hide and Event are bools, so a new or partly deserialized row defaults both to false.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool Hide; // 非表示項目
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public bool Event; // イベントフラグ
        /// <summary>
        /// gridTag is a free-form string, and nothing in these classes reads it.
        /// </summary>
        [Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        public string gridTag;//独自項目
    }

}
