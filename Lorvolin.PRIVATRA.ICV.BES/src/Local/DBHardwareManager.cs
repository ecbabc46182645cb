/*
 * Keeps one device's database record in step with what the device reports, and decides whether a
 * software package should be sent to it. A constructor takes the machine type, software ID,
 * hardware info and reported version. It turns the software ID into a versioned one and builds the
 * device's lookup name. The check methods then find or add the Machine_Info row, read Install_Info
 * and the released-software table, and leave UpdateFile and Version set only when a transfer is
 * due. UpdateResult and UpdateResultEx record the outcome later, and the Ex helpers take an
 * explicit machine ID so camera firmware rows can be handled per software ID. The machineID field
 * is shared state that most instance methods read, so a register or search call must run before
 * any install query; static members act on whole sets of rows by type, MAC or IP, and the
 * remaining helpers rewrite recorder and BWC settings packages in temp folders before they are
 * sent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.IO;

using Lorvolin.PRIVATRA.ICV.NETWORK;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.Utility;
using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.Encryptions;
using Lorvolin.PRIVATRA.ICV.BES.Utility;
using Lorvolin.PRIVATRA.ICV.Bwc2SettingLibrary;

namespace Lorvolin.PRIVATRA.ICV.BES.Local
{
    /// <summary>
    /// 本体通信データ管理クラス
    /// </summary>
    [global::System.Reflection.Obfuscation(Exclude = false, ApplyToMembers = true, Feature = "-constants")]
    class DBHardwareManager
    {
        /// <summary>
        /// constants
        /// </summary>
        private const string nameaddletter = ":";

        /// <summary>
        /// Values below are captured at construction and rewritten by the update checks; version
        /// and file end up null whenever no update is to be sent.
        /// </summary>
        private string version;
        /// <summary>
        /// Holds the path of the release package that GetUpdateFile or GetUpdateVPUFirmFile chose.
        /// CheckHardwareInfo and CheckVPUFirmInfo write the new install_info version only when it
        /// is non-empty, and callers read it afterwards through UpdateFile. It starts null and is
        /// cleared again on every branch of those methods that decides not to send anything.
        /// </summary>
        private string file;
        /// <summary>
        /// Hardware data as the device reported it. SetHWInfoName rewrites its name and MAC address
        /// on this field during construction, so every later lookup, GetMachineSet and
        /// UpdateHardwareInfo sees the suffixed name and the MAC in colon form, not the raw values
        /// the device sent.
        /// </summary>
        private HardwareInfo info;
        /// <summary>
        /// The first constructor sets it from its argument. The statusInfo constructor sets it
        /// through SetHWStatus, and only for devices at version "4.0"; otherwise it stays null.
        /// When it is non-null, setSSDApplyStatus fills in its apply status, UpdateHardwareInfo
        /// sends it on every call and GetMachineSet copies it into a new row.
        /// </summary>
        private HardwareStatus status;
        /// <summary>
        /// Limits every instance search to one Machine_Info partition. Its value also changes
        /// behaviour: MachineType.Nothing turns RegistHardwareInfo into a success that does
        /// nothing, makes UpdateOnlyHardwareInfo and UpdateProcessFlag return false, and the two
        /// stream types skip the MAC suffix in SetHWInfoName.
        /// </summary>
        private MachineType type;
        /// <summary>
        /// The software ID after ModifySoftwareID. It is the Install_Info key for every non-Ex
        /// method and decides which package family rules apply in IsUpdate, UpdateResult and the
        /// comment builders. The Ex methods take their own softID parameter, which hides this field
        /// inside them.
        /// </summary>
        private SoftwareID softID;
        /// <summary>
        /// -1 means no Machine_Info row has been found or added yet; every search and register step
        /// overwrites it.
        /// </summary>
        private int machineID = -1;
        /// <summary>
        /// Copied from the stored row's confirm flag whenever RegistHardwareInfo or
        /// UpdateOnlyHardwareInfo finds the row, and set true by SetNewestReleaseSoftToInstallInfo
        /// once it has confirmed the row. A row that RegistHardwareInfo has just added leaves it at
        /// false, so the three GetUpdate methods send nothing on a machine's first contact.
        /// </summary>
        private bool confirm;
        /// <summary>
        /// Cleared only by ModifySoftwareID for recorder config packages whose version or option
        /// rules out an update. While false, GetUpdateFile never hands out a file even when one is
        /// released.
        /// </summary>
        private bool update = true;
        /// <summary>
        /// Vehicle and camera IDs are taken from the DB row when the machine already exists, so a
        /// confirmed DB value wins over what the device reported.
        /// </summary>
        private string vehicleID = String.Empty;
        /// <summary>
        /// Written into config2.xml by updateBwcCameraIDSetting. vehicleID is used by addVehicleID
        /// and is embedded in the install comment of config packages. Both hold the stored values
        /// once RegistHardwareInfo has found the row, and the device's own values when it had to
        /// add one.
        /// </summary>
        private string cameraID = String.Empty;

        /// <summary>
        /// Null means "leave the DB value unchanged"; UpdateHardwareInfo only sends these when they
        /// have a value.
        /// </summary>
        private Nullable<bool> logCollection = null;
        private Nullable<int> validPeriodTime = null;
        private Nullable<int> processFlag = null;
        private Nullable<int> processFlagVTime = null;
        private Nullable<bool> autoDelByFlag = null;
        /// <summary>
        /// These are bit masks, not flag values. UpdateProcessFlag ANDs them with the stored
        /// processFlag to see whether a write is needed, and UpdateHardwareInfo passes them to the
        /// DB layer as add and delete masks whenever they hold a value.
        /// </summary>
        private Nullable<int> addProcessFlag = null;
        private Nullable<int> delProcessFlag = null;

        /// <summary>
        /// The time-adjust flag for BWC rows is stored in the port of the first camera entry, not
        /// in a dedicated column.
        /// </summary>
        private const int FINISHED_ADJUST_TIME_VALUE = 99; // 時刻調整完了時のMACHINE_INFOの「PORT」に入れる値
        /// <summary>
        /// SetAdjustTimeState writes one of these two values into the first camera slot of every
        /// BWC row for a MAC. GetAdjustTimeState treats only the finished value as done, so a real
        /// port number left in that slot reads as not finished.
        /// </summary>
        private const int NOT_FINISHED_ADJUST_TIME_VALUE = 0; // 時刻調整未完了時のMACHINE_INFOの「PORT」に入れる値

        /// <summary>
        /// get
        /// </summary>
        public string UpdateFile
        {
            // Stays null until a check method picks a package, and is cleared again when an update
            // is blocked, so a null here means nothing is to be sent.
            get
            {
                return file;
            }
        }

        /// <summary>
        /// get
        /// </summary>
        public string Version
        {
            // Starts as the version the device reported. After a check method runs, it holds the
            // package version to send, or null when nothing is sent, so it no longer shows the
            // device's own version. UpdateResult compares whatever value it holds at that point.
            get
            {
                return version;
            }
        }

        /// <summary>
        /// get
        /// </summary>
        public HardwareInfo Hardware
        {
            // Returns the info field itself, so name and macaddress already carry the changes made
            // by SetHWInfoName. RegistHardwareInfo reads type here to choose serial matching for
            // BWC devices.
            get
            {
                return info;
            }
        }

        /// <summary>
        /// get
        /// </summary>
        public SoftwareID Software
        {
            // May differ from the ID given to the constructor. For example, VPUConfig with version
            // "4.0" and no option comes back as VPUConfig40, and VPUConfig with version "1.2" and
            // no option comes back as Nothing.
            get
            {
                return softID;
            }
        }

        /// <summary>
        /// Set
        /// </summary>
        public Nullable<bool> LogCollection
        {
            // Used when GetMachineSet builds a new row, and by UpdateHardwareInfo, which sends it
            // only when it differs from the stored value; leaving it null keeps the stored value.
            set
            {
                logCollection = value;
            }
        }

        /// <summary>
        /// Set
        /// </summary>
        public Nullable<int> ProcessFlag
        {
            // Only GetMachineSet reads this, for new rows. UpdateHardwareInfo never sends it and
            // changes the flag only through the add and delete masks, so setting it does not alter
            // a row that already exists.
            set
            {
                processFlag = value;
            }
        }

        /// <summary>
        /// Set
        /// </summary>
        public Nullable<int> AddProcessFlag
        {
            // Must be set before RegistHardwareInfo, UpdateOnlyHardwareInfo or UpdateProcessFlag
            // runs for the bits to reach the row. While it has a value, UpdateHardwareInfo sends
            // it on every call without comparing it with the stored flag.
            set
            {
                addProcessFlag = value;
            }
        }

        /// <summary>
        /// Set
        /// </summary>
        public Nullable<int> DeleteProcessFlag
        {
            // Handled like the add mask: any bit set here is sent for clearing on every
            // UpdateHardwareInfo call, and UpdateProcessFlag skips its write only when none of
            // these bits is set in the stored flag.
            set
            {
                delProcessFlag = value;
            }
        }

        /// <summary>
        /// Set
        /// </summary>
        public Nullable<int> PeriodTime
        {
            // While set, it is sent on every UpdateHardwareInfo call and copied into new rows by
            // GetMachineSet; null leaves the stored period unchanged.
            set
            {
                validPeriodTime = value;
            }
        }

        /// <summary>
        /// Set
        /// </summary>
        public Nullable<int> ProcessFlagValidTime
        {
            // Handled the same way as PeriodTime: sent whenever it has a value, and ignored while
            // null.
            set
            {
                processFlagVTime = value;
            }
        }

        /// <summary>
        /// Set
        /// </summary>
        public Nullable<bool> AutoDeleteByProcessFlag
        {
            // Read into autoDeleteForFlagZero by UpdateHardwareInfo and
            // UpdateHardwareInfoCameraEx; leaving it unset sends false. UpdateProcessFlag(bool)
            // does not set that field, and the static overloads take their own autoDelete
            // argument.
            set
            {
                autoDelByFlag = value;
            }
        }


        /// <summary>
        /// Insert or Update Machine_Info.
        /// </summary>
        /// <param name="type">MachineType</param>
        /// <param name="id">SoftwareID</param>
        /// <param name="info">HardwareInfo</param>
        /// <param name="status">HardwareStatus</param>
        /// <param name="version">Version</param>
        public DBHardwareManager(MachineType type, SoftwareID id, HardwareInfo info, HardwareStatus status, string version)
        {
            // This overload stores the caller's status as given instead of building one through
            // SetHWStatus. For a version "4.0" device, setSSDApplyStatus later sets the SSD apply
            // status on that object before the row is written.
            this.type = type;
            this.info = info;
            this.status = status;
            this.version = version;
            // ModifySoftwareID must run after info is set because it reads info.version,
            // info.option and info.modelname, and it may clear update.
            this.softID = ModifySoftwareID(id, info);
            // Must run after type is set, since stream types skip the MAC suffix.
            SetHWInfoName();
        }

        /// <summary>
        /// Insert or Update Machine_Info.
        /// </summary>
        /// <param name="type">MachineType</param>
        /// <param name="id">SoftwareID</param>
        /// <param name="info">HardwareInfo</param>
        /// <param name="version">Version</param>
        public DBHardwareManager(MachineType type, SoftwareID id, HardwareInfo info, string version)
        {
            // No status is supplied, so status stays null. setSSDApplyStatus then does nothing,
            // UpdateHardwareInfo sends no hardware status, and updateSSDInfo treats the device
            // password as unknown.
            this.type = type;
            this.info = info;
            this.version = version;
            this.softID = ModifySoftwareID(id, info);
            SetHWInfoName();
        }

        /// <summary>
        /// Insert or Update Machine_Info.
        /// </summary>
        /// <param name="type">MachineType</param>
        /// <param name="id">SoftwareID</param>
        /// <param name="info">HardwareInfo</param>
        /// <param name="version">Version</param>
        /// <param name="statusInfo">HardwareStatusInfo</param>
        public DBHardwareManager(MachineType type, SoftwareID id, HardwareInfo info, string version, Nullable<HardwareStatusInfo> statusInfo)
        {
            // Same set-up order as the other constructors; the only extra step is deriving status
            // from the raw status struct below.
            this.type = type;
            this.info = info;
            this.version = version;
            this.softID = ModifySoftwareID(id, info);
            SetHWInfoName();
            // Runs after SetHWInfoName; it replaces status only for version "4.0" devices,
            // otherwise status stays null.
            SetHWStatus(statusInfo);
        }

        /// <summary>
        /// Search install info or FE_FirmVer_List.ini by MAC address
        /// </summary>
        /// <param name="id">SoftwareID</param>
        /// <param name="info">HardwareInfo</param>
        /// <param name="version">Version</param>
        public DBHardwareManager(SoftwareID id, HardwareInfo info, string version)
        {
            // Nothing serves only as a placeholder here, because SetMachineType below replaces it
            // from info.type. If the type string is not recognised it stays Nothing and
            // registration does nothing.
            this.type = MachineType.Nothing;
            this.info = info;
            this.version = version;
            this.softID = ModifySoftwareID(id, info);
            // Type is derived from info.type before the name is built, because SetHWInfoName reads
            // type.
            SetMachineType(info);
            SetHWInfoName();
        }

        /// <summary>
        /// change or set SoftwareID
        /// </summary>
        /// <param name="id">SoftwareID</param>
        /// <param name="info">HardwareInfo</param>
        /// <returns>SoftwareID</returns>
        private SoftwareID ModifySoftwareID(SoftwareID id, HardwareInfo info)
        {
            // Maps a generic software ID to the versioned one the release table uses. Example:
            // VPUConfig with version "2.5" and no option gives VPUConfig25. An unmatched version
            // falls through and returns the original id.
            if (SoftwareID.VPUConfig == id)
            {
                // No option: versions 1.2 and 1.9 are registered but marked not updatable.
                if (info.option == null)
                {
                    // Tested before the other versions. With no option, version "1.2" maps to
                    // Nothing, so the check methods only register the machine and never look at
                    // install_info.
                    if ("1.2" == info.version)
                    {
                        update = false;
                        return SoftwareID.Nothing;
                    }
                    else if ("1.9" == info.version)
                    {
                        update = false;
                        return SoftwareID.VPUConfig19;
                    }
                    else if ("2.5" == info.version)
                    {
                        return SoftwareID.VPUConfig25;
                    }
                    else if ("4.0" == info.version)
                    {
                        return SoftwareID.VPUConfig40;
                    }
                }
                else if ((int)VPUSoftwareStatus.OK == info.option)
                {
                    if ("1.9" == info.version)
                    {
                        return SoftwareID.VPUConfig19;
                    }
                    else if ("2.5" == info.version)
                    {
                        return SoftwareID.VPUConfig25;
                    }
                    else if ("4.0" == info.version)
                    {
                        return SoftwareID.VPUConfig40;
                    }
                    return id;
                }
                else
                {
                    // Any option other than null or OK turns updates off and maps to Nothing, so
                    // the check methods stop right after registration whatever the version is.
                    update = false;
                    return SoftwareID.Nothing;
                }
            }
            else if (SoftwareID.VPUFirmware == id)
            {
                // Unlisted firmware versions keep the generic VPUFirmware id.
                if ("2.5" == info.version)
                {
                    return SoftwareID.VPUFirmware25;
                }
                else if ("4.0" == info.version)
                {
                    return SoftwareID.VPUFirmware40;
                }
            }
            else if (SoftwareID.BWCFirmware == id)
            {
                // BWC IDs are keyed on model name rather than version.
                if ("WV-BWC4000" == info.modelname)
                {
                    return SoftwareID.BWCFirmware40;
                }
                else if ("WV-TW370" == info.modelname)
                {
                    return SoftwareID.BWCFirmware30;
                }
            }

            else if (SoftwareID.BWCConfig == id)
            {
                // Config IDs use the same model mapping as firmware. An unknown model keeps the
                // generic BWCConfig, which deleteBwcIgnoreFiles still accepts with its own file
                // list.
                if ("WV-BWC4000" == info.modelname)
                {
                    return SoftwareID.BWCConfig40;
                }
                else if ("WV-TW370" == info.modelname)
                {
                    return SoftwareID.BWCConfig30;
                }
            }
            // Reached for IDs outside these four families, for firmware and BWC values that match
            // nothing, and for VPUConfig with no option whose version is not one of the four
            // listed.
            return id;
        }

        /// <summary>
        /// Set MachineName.
        /// </summary>
        private void SetHWInfoName()
        {
            // Always null here, so the first IsNullOrEmpty test in each branch below only guards
            // the MAC/IP precedence order.
            string nameaddMACADDR = null;
            //接尾辞付きノード名
            if (string.Compare(info.name, "VPU") == 0)
            {
                // A "VPU" name becomes a configurable prefix, with "Recorder" as the default,
                // before the suffix is added.
                info.name = ConfigUtil.GetConfigData("RecorderPrefixForDB", "Recorder");
            }

            // MAC suffix wins over IP. Stream types skip it, so they fall back to the IP suffix.
            if (string.IsNullOrEmpty(nameaddMACADDR) && !string.IsNullOrEmpty(info.macaddress) &&
                MachineType.FrontEndStream != type && MachineType.VPUStream != type)
            {
                //接尾辞はMacAddress
                info.macaddress = info.macaddress.Replace("-", ":");
                // Dashes in the stored MAC become colons, and the suffix drops every colon. A MAC
                // sent with dashes and the same MAC sent with colons therefore produce the same
                // name and match the same row.
                nameaddMACADDR = nameaddletter + info.macaddress.Replace(":", "");
            }

            // Used only when no MAC suffix was built: either the device has no MAC, or it is a
            // stream type. The IP is appended as given, after the colon separator.
            if (string.IsNullOrEmpty(nameaddMACADDR) && !string.IsNullOrEmpty(info.ipaddress))
            {
                //接尾辞はIPAddress
                nameaddMACADDR = nameaddletter + info.ipaddress;
            }

            // With neither MAC nor IP the name stays bare. Every such device of one machine type
            // then shares the same lookup key in SearchHardwareInfo.
            if (string.IsNullOrEmpty(nameaddMACADDR))
            {
                //接尾辞がなければそのままの名称を使う
                return;
            }
            // The name is the lookup key in SearchHardwareInfo, so changing this format splits one
            // device into two DB rows.
            info.name += nameaddMACADDR;
        }

        /// <summary>
        /// Set HardwareStatus.
        /// </summary>
        /// <param name="info">HardwareStatusInfo</param>
        private void SetHWStatus(Nullable<HardwareStatusInfo> statusInfo)
        {
            // Only "4.0" recorders report SSD status; the password arrives Blowfish-encoded and is
            // stored decoded so setSSDApplyStatus can compare plain text.
            if (statusInfo.HasValue && info.version == "4.0")
            {
                // A fresh object replaces any earlier status. Fields that statusInfo does not
                // supply stay at the defaults of a new HardwareStatus and are sent that way when
                // the row is written.
                HardwareStatus stat = new HardwareStatus();

                if (statusInfo.Value.ssdStatus1 != null)
                {
                    // Enum.ToObject converts the raw number without checking it against the
                    // defined members, so the DB receives whatever code the device sent.
                    stat.SSDStatus1 = (SSDStatus)Enum.ToObject(typeof(SSDStatus), statusInfo.Value.ssdStatus1);
                }
                if (statusInfo.Value.ssdStatus2 != null)
                {
                    stat.SSDStatus2 = (SSDStatus)Enum.ToObject(typeof(SSDStatus), statusInfo.Value.ssdStatus2);
                }
                // An empty or missing password leaves SSDPassword unset. setSSDApplyStatus then
                // finds it different from the stored password and marks the new password as still
                // pending.
                if (!string.IsNullOrEmpty(statusInfo.Value.ssdPassword))
                {
                    stat.SSDPassword = BlowfishEncryption.DecodeBlowFish(BlowfishEncryption.VPUVER.VPU40, statusInfo.Value.ssdPassword);
                }

                // Only reached on a "4.0" device that sent status; every other device keeps status
                // null, which turns off all SSD handling further on.
                status = stat;
            }
        }

        /// <summary>
        /// Check Machine_Info
        /// </summary>
        /// <returns>ErrorID</returns>
        public ULErrorID CheckHardwareInfo()
        {
            // Sequence: register or refresh the machine row, decide whether an update applies,
            // then record the new version in install_info.
            bool success = true;

            //本体通信データ登録
            if (success)
            {
                // Registration runs first because it sets machineID. GetUpdateFile and
                // UpdateInstallInfo use that ID as their row key, so changing the order would make
                // them read or write the wrong row.
                success = RegistHardwareInfo(null, false);
            }

            // A Nothing software ID means registration only, so the result reflects just the
            // registration step.
            if (SoftwareID.Nothing == softID)
            {
                if (!success)
                {
                    return ULErrorID.Failed;
                }
                return ULErrorID.ULNothing;
            }

            // Filled by GetUpdateFile with the install comment built from the release entry. It is
            // stored with the new version so that later checks can read back the release date and
            // vehicle ID through InstallComment.
            string comment = null;
            //アップデートの有無判定
            if (success)
            {
                // On success GetUpdateFile also sets file and version, which the caller then reads
                // through UpdateFile and Version. If registration failed, this step is skipped and
                // the method reports Failed.
                success = GetUpdateFile(out comment);
            }

            // file is non-null only when GetUpdateFile picked a released package to send.
            if (success && !String.IsNullOrEmpty(file))
            {
                //アップデートをかける場合はinstall_infoテーブルの新バージョンを書き込む
                success = UpdateInstallInfo(null, null, null, comment);
            }

            // One Failed result covers a failed registration, a failed update decision and a
            // failed install_info write; the log written by each step is the only record of which
            // one failed.
            if (!success)
            {
                return ULErrorID.Failed;
            }
            return ULErrorID.ULNothing;
        }

        /// <summary>
        /// Check VPU Firm Machine_Info
        /// </summary>
        /// <returns>ErrorID</returns>
        public ULErrorID CheckVPUFirmInfo(bool bUpdate)
        {
            // Same flow as CheckHardwareInfo, but bUpdate=false suppresses both the update and the
            // DB completion write.
            bool success = true;

            //本体通信データ登録
            if (success)
            {
                // Registration again comes first to set machineID; if it fails, the firmware step
                // is skipped.
                success = RegistHardwareInfo(null, false);
            }

            // A Nothing ID, such as a VPUConfig "1.2" device without an option, ends here after
            // registration, whatever bUpdate is.
            if (SoftwareID.Nothing == softID)
            {
                if (!success)
                {
                    return ULErrorID.Failed;
                }
                return ULErrorID.ULNothing;
            }

            string comment = null;
            //アップデートの有無判定
            if (success)
            {
                // With bUpdate false, GetUpdateVPUFirmFile clears file and version and skips
                // syncing the DB, so the install_info write below is skipped too. An install row
                // that is missing is still created as Complete.
                success = GetUpdateVPUFirmFile(bUpdate, out comment);
            }

            if (success && !String.IsNullOrEmpty(file))
            {
                //アップデートをかける場合はinstall_infoテーブルの新バージョンを書き込む
                success = UpdateInstallInfo(null, null, null, comment);
            }

            if (!success)
            {
                return ULErrorID.Failed;
            }
            return ULErrorID.ULNothing;
        }

        /// <summary>
        /// Check Camera Info
        /// </summary>
        /// <param name="e"></param>
        /// <returns>ErrorID</returns>
        public ULErrorID CheckCameraInfo(ref FileUploadUpdateArgs e)
        {
            // Camera firmware takes the same path as CheckHardwareInfo, except that the per-camera
            // install comments are written from the data that GetUpdateCameraFile leaves in e.
            bool success = true;

            //本体通信データ登録
            if (success)
            {
                // Registration sets machineID. GetUpdateCameraFile uses it both for its install
                // search and for creating any missing camera rows.
                success = RegistHardwareInfo(null, false);
            }

            // On this path softID is expected to be CameraFirmwareAll. Any other ID that is not
            // Nothing makes GetUpdateCameraFile return false, so the method reports Failed without
            // changing any install rows.
            if (SoftwareID.Nothing == softID)
            {
                if (!success)
                {
                    return ULErrorID.Failed;
                }
                return ULErrorID.ULNothing;
            }

            string comment = null;
            //アップデートの有無判定
            if (success)
            {
                // e is passed by reference; GetUpdateCameraFile sets update data on it for rows
                // that need firmware, or clears that data when no transfer should happen.
                success = GetUpdateCameraFile(ref e, out comment);
            }

            //アップロードデータに含まれるカメラファームウェア情報をアップデート
            if (success)
            {
                // Writes the comments that GetUpdateCameraFile queued per camera software ID. Only
                // the last call's result is kept in success.
                if (((UploadUpdateArgsOfCameraFirmwareForServer)e).UpdateFirmInfo.Count > 0)
                {
                    // Precondition: e must be an UploadUpdateArgsOfCameraFirmwareForServer,
                    // because every access casts it and this method has no catch of its own.
                    for (int i = 0; i < ((UploadUpdateArgsOfCameraFirmwareForServer)e).UpdateFirmInfo.Count; i++)
                    {
                        // Null version, new version and status mean only the comment and
                        // lastUpdate are sent. The status is not Complete, so UpdateInstallInfoEx
                        // does not stamp an install date.
                        success = UpdateInstallInfoEx(machineID,
                                                    (SoftwareID)(((UploadUpdateArgsOfCameraFirmwareForServer)e).UpdateFirmInfo[i].CameraSoftwareID),
                                                    null, null, null,
                                                    ((UploadUpdateArgsOfCameraFirmwareForServer)e).UpdateFirmInfo[i].CameraComment); // update レコーダからのバージョンは上書きしない
                    }
                }
            }

            if (!success)
            {
                return ULErrorID.Failed;
            }
            return ULErrorID.ULNothing;
        }

        /// <summary>
        /// 本体通信データアップデート
        /// </summary>
        /// <param name="upload"></param>
        /// <param name="force"></param>
        /// <returns></returns>
        public ULErrorID UpdateUploadTime(DateTime upload, bool force)
        {
            bool success = true;

            if (success)
            {
                // The upload time becomes lastUpload on an existing row, or on the row that is
                // added. With force true the row is written even when no other field changed.
                success = RegistHardwareInfo(upload, force);
            }

            if (!success)
            {
                return ULErrorID.Failed;
            }
            return ULErrorID.ULNothing;
        }

        /// <summary>
        /// Get IPAddress from Machine_Info
        /// </summary>
        /// <param name="type">MachineType</param>
        /// <returns>List IPAddress</returns>
        public static List<string> GetIPList(MachineType type)
        {
            // Returns null both when the search fails and when no rows exist, and an empty list
            // never.
            IMachineManager bm = null;
            // Filled in search order; GetIPList returns it only when the search succeeds and finds
            // rows.
            List<string> list = new List<string>();

            try
            {
                DBErrorInfo err;
                MachineSearchResult sres;
                MachineSearchParam sprm = new MachineSearchParam();
                sprm.sysID = (Int16)RevisionID.REVISIONID_0;
                sprm.type = type;
                // Each call creates its own manager and disposes it in finally, on the early
                // return as well.
                bm = CreateBaseInstance.CreateMachineSetting(true);
                if (!BesErrorUtl.IsSuccess(bm.SearchMachine(sprm, out sres, out err)))
                {
                    throw new Exception("Search machine error");
                }
                else if (sres.info == null)
                {
                    return null;
                }

                for (int i = 0; i < sres.info.Count; i++)
                {
                    // One entry per matching row. Null IPs and repeated IPs are kept as they come,
                    // so callers may see both.
                    list.Add(sres.info[i].ipAddress);
                }
            }
            catch (Exception)
            {
                // Any exception, including the search failure raised above, becomes a null result
                // with nothing logged.
                list = null;
            }
            finally
            {
                if (bm != null)
                {
                    bm.Dispose();
                    bm = null;
                }
            }
            return list;
        }

        /// <summary>
        /// Update Machine_info and Install_Info.
        /// </summary>
        /// <param name="result">ULErrorID</param>
        /// <param name="force">Force update</param>
        /// <returns>ErrorID</returns>
        public ULErrorID UpdateResult(ULErrorID result, bool force)
        {
            // Records the outcome of a finished transfer. It is skipped with success when the
            // device's version does not match the pending new version.
            bool success = true;

            if (success)
            {
                // Refreshes the row and sets machineID first, because IsMatchNewVersion and
                // IsCompleteVpuConfig look up the install row by that ID.
                success = RegistHardwareInfo(null, force);
            }

            if (success)
            {
                // Compares the device's version with the pending newVersion. For config and
                // back-end IDs, the release date stored in the install comment must also match the
                // release table before the result counts.
                if (!IsMatchNewVersion())
                {
                    return ULErrorID.ULNothing;
                }

                // InvalidUpdateFile is not treated as failure for the listed IDs. The row stays
                // Updating so the transfer is retried.
                InstallStatus stat = ULErrorUtl.IsSuccess(result) ? InstallStatus.Complete : InstallStatus.Failed;
                // Example: InvalidUpdateFile for VPUFirmware25 becomes Updating, while the same
                // result for an ID missing from the list below stays Failed and goes through the
                // failure branch.
                if (ULErrorID.InvalidUpdateFile == result)
                {
                    if (SoftwareID.FE == softID ||
                        SoftwareID.VPUConfig == softID || SoftwareID.VPUConfig19 == softID ||SoftwareID.VPUConfig25 == softID ||
                        SoftwareID.VPUFirmware == softID || SoftwareID.VPUFirmware25 == softID ||
                        SoftwareID.BEAdmin == softID || SoftwareID.BEOperate == softID ||
                        SoftwareID.BWCConfig == softID || SoftwareID.BWCFirmware == softID ||
                        SoftwareID.BWCFirmware30 == softID || SoftwareID.BWCConfig30 == softID ||
                        SoftwareID.VPUFirmware40 == softID || SoftwareID.VPUConfig40 == softID ||
                        SoftwareID.BWCFirmware40 == softID || SoftwareID.BWCConfig40 == softID)
                    {
                        stat = InstallStatus.Updating;
                    }
                }
                if (InstallStatus.Complete == stat)
                {
                    // Firmware records the real version. Config packages write the literal
                    // "Complete" as version and clear newVersion, because they have no version of
                    // their own.
                    if (SoftwareID.VPUConfig != softID && SoftwareID.VPUConfig19 != softID && SoftwareID.VPUConfig25 != softID &&
                        SoftwareID.BWCConfig != softID && SoftwareID.BWCConfig30 != softID &&
                        SoftwareID.VPUConfig40 != softID && SoftwareID.BWCConfig40 != softID)
                    {
                        // Example: firmware that finished at "2.5" sends version "2.5", null
                        // newVersion and Complete, and UpdateInstallInfo stamps the install date
                        // because the status is Complete.
                        success = UpdateInstallInfo(version, null, stat, null);
                    }
                    else
                    {
                        // Return value ignored, so a failed write here still reports success.
                        UpdateInstallInfo("Complete", "", stat, null);
                    }
                }
                else
                {
                    // A config row already marked "Complete" has its pending version moved into
                    // newVersion on failure.
                    if (IsCompleteVpuConfig())
                    {
                        // Sends an empty current version and puts this instance's version back as
                        // newVersion, so the row no longer reads "Complete" and the version stays
                        // pending.
                        success = UpdateInstallInfo("", version, stat, null);
                    }
                    else
                    {
                        // Firmware, back-end rows and config rows not marked "Complete" change
                        // only their status; the version columns are sent as null.
                        success = UpdateInstallInfo(null, null, stat, null);
                    }
                }
            }
            else if (!success)
            {
                // Registration failed, yet the install row is still flagged UpdateError, using
                // whatever machineID the failed call left; the result of this write is ignored.
                UpdateInstallInfo(null, null, InstallStatus.UpdateError, null);
            }

            if (!success)
            {
                return ULErrorID.Failed;
            }
            return ULErrorID.ULNothing;
        }

        /// <summary>
        /// Update Machine_info and Install_Info.
        /// </summary>
        /// <param name="softID">SoftwareID</param>
        /// <param name="version">Version</param>
        /// <param name="result">ULErrorID</param>
        /// <param name="force">Force update</param>
        /// <returns>ErrorID</returns>
        public ULErrorID UpdateResultEx(SoftwareID softID, string version, ULErrorID result, bool force)
        {
            // In this method the softID and version parameters hide the fields of the same names,
            // so every check below uses the values the caller passed in.
            bool success = true;

            if (success)
            {
                // Registration sets the machineID field, which this method then passes explicitly
                // to each Ex helper.
                success = RegistHardwareInfo(null, force);
            }

            if (success)
            {
                // Because the Ex lookup takes machine and software ID as arguments, one instance
                // can record results for several camera firmware rows on the same machine.
                if (!IsMatchNewVersionEx(machineID, softID, version))
                {
                    return ULErrorID.ULNothing;
                }

                // A success result maps to Complete and any other result maps to Failed, before
                // the InvalidUpdateFile exception below is applied.
                InstallStatus stat = ULErrorUtl.IsSuccess(result) ? InstallStatus.Complete : InstallStatus.Failed;
                if (ULErrorID.InvalidUpdateFile == result)
                {
                    if (SoftwareID.FE == softID ||
                        SoftwareID.VPUConfig == softID || SoftwareID.VPUConfig19 == softID || SoftwareID.VPUConfig25 == softID ||
                        SoftwareID.VPUFirmware == softID || SoftwareID.VPUFirmware25 == softID ||
                        SoftwareID.BEAdmin == softID || SoftwareID.BEOperate == softID ||
                        SoftwareID.BWCConfig == softID || SoftwareID.BWCFirmware == softID ||
                        SoftwareID.BWCConfig30 == softID || SoftwareID.BWCFirmware30 == softID ||
                        SoftwareID.VPUConfig40 == softID || SoftwareID.VPUFirmware40 == softID ||
                        SoftwareID.BWCConfig40 == softID || SoftwareID.BWCFirmware40 == softID ||
                        IsCameraSoftwareID(softID))
                    {
                        // Unlike UpdateResult, camera firmware IDs are also left Updating on
                        // InvalidUpdateFile, so a camera that rejected the file is tried again.
                        stat = InstallStatus.Updating;
                    }
                }
                if (InstallStatus.Complete == stat)
                {
                    if (SoftwareID.VPUConfig != softID && SoftwareID.VPUConfig19 != softID && SoftwareID.VPUConfig25 != softID &&
                        SoftwareID.BWCConfig != softID && SoftwareID.BWCConfig30 != softID &&
                        SoftwareID.VPUConfig40 != softID && SoftwareID.BWCConfig40 != softID)
                    {
                        // For firmware and camera rows, version and newVersion are sent as null
                        // here; only the status and install date change.
                        success = UpdateInstallInfoEx(machineID, softID, null, null, stat, null);
                    }
                    else
                    {
                        // Config packages store the literal "Complete" and clear newVersion, as in
                        // UpdateResult; the result of this write is ignored.
                        UpdateInstallInfoEx(machineID, softID, "Complete", "", stat, null);
                    }
                }
                else
                {
                    if (IsCompleteVpuConfigEx(machineID, softID))
                    {
                        // Puts the reported version back as the pending newVersion and empties the
                        // current version, mirroring the config branch of UpdateResult.
                        success = UpdateInstallInfoEx(machineID, softID, "", version, stat, null);
                    }
                    else
                    {
                        success = UpdateInstallInfoEx(machineID, softID, null, null, stat, null);
                    }
                }
            }
            else if (!success)
            {
                // Registration failed: this install row is still marked UpdateError for the
                // machineID left by the failed call.
                UpdateInstallInfoEx(machineID, softID, null, null, InstallStatus.UpdateError, null);
            }

            if (!success)
            {
                return ULErrorID.Failed;
            }
            return ULErrorID.ULNothing;
        }

        /// <summary>
        /// Update Only Machine_info
        /// </summary>
        /// <returns></returns>
        public ULErrorID UpdateHardwareInfo()
        {
            try
            {
                MachineDetailInfo info;

                // Searches by name with BWC filtering. Unlike RegistHardwareInfo, it never adds a
                // row and does not copy confirm, vehicle or camera IDs from the row.
                machineID = SearchHardwareInfo(out info);
                if (0 > machineID)
                {
                    return ULErrorID.NotFoundMachineInfo;
                }

                // The version and name fields are compared against the DB row; null fields from
                // the device are never written over DB values.
                if (!UpdateHardwareInfo(info, null, null, false, false)) // update ビデオ機器からのバージョンは上書きしない
                {
                    return ULErrorID.General;
                }

                return ULErrorID.ULNothing;
            }
            catch
            {
                // Any exception, including a search error rethrown by SearchHardwareInfo, is
                // reported as General rather than NotFoundMachineInfo.
                return ULErrorID.General;
            }

        }

        /// <summary>
        /// Search Machine_Info
        /// </summary>
        /// <param name="info">MachineDetailInfo</param>
        /// <returns>int</returns>
        private int SearchHardwareInfo(out MachineDetailInfo info)
        {
            // Name lookup with bwcFiltering true, used by every caller that does not match by
            // serial number.
            return SearchHardwareInfo(out info, true, false);
        }

        /// <summary>
        /// Lookup by name by default. With searchSameSerial, lookup is by serial number and the
        /// newest insertDate wins among duplicates. Returns -1 when nothing is found, and rethrows
        /// on DB errors.
        /// </summary>
        public int SearchHardwareInfo(out MachineDetailInfo info, bool bwcFiltering, bool searchSameSerial = false)
        {
            IMachineManager bm = null;
            // Stays -1 when the search succeeds with no rows; info then stays null, which callers
            // must check before reading it.
            int ret = -1;
            info = null;

            try
            {
                DBErrorInfo err;
                MachineSearchResult sres;
                MachineSearchParam sprm = new MachineSearchParam();
                sprm.sysID = (Int16)RevisionID.REVISIONID_0;
                // Every search is limited to this instance's machine type, so the same name
                // registered under another type is not found.
                sprm.type = type;
                if (searchSameSerial)
                {
                    // An empty serial cannot identify a device, so it is treated as an error
                    // instead of matching every row.
                    if (string.IsNullOrEmpty(this.info.serialNo))
                    {
                        throw new Exception("Search machine error: serialNo is empty");
                    }
                    sprm.serialNumber = this.info.serialNo;
                }
                else
                {
                    sprm.name = this.info.name;
                }
                // Passed to the search in both the name and serial modes.
                sprm.bwcFiltering = bwcFiltering;

                bm = CreateBaseInstance.CreateMachineSetting(true);
                if (!BesErrorUtl.IsSuccess(bm.SearchMachine(sprm, out sres, out err)))
                {
                    throw new Exception("Search machine error");
                }

                if (null != sres.info && 0 < sres.info.Count)
                {
                    if (searchSameSerial)
                    {
                        foreach (var i in sres.info)
                        {
                            if (info == null)
                            {
                                info = i;
                                ret = i.machineID;
                                continue;
                            }
                            else if (DateTime.Compare(info.insertDate, i.insertDate) < 0)
                            {
                                info = i;
                                ret = i.machineID;
                            }
                        }
                    }
                    else
                    {
                        // The name search takes the first row returned. If several rows share a
                        // name, which one wins depends on the search order.
                        info = sres.info[0];
                        ret = sres.info[0].machineID;
                    }
                }
            }
            catch (System.Exception e)
            {
                BesOutputLog.OutputError(e.Message);
                BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList("<RES>BERemoteClass_MngDB.BERemote.Exception", e.Message), false);
                // Rethrown after logging, so callers decide; `throw e` resets the stack trace.
                throw e;
            }
            finally
            {
                if (bm != null)
                {
                    bm.Dispose();
                    bm = null;
                }
            }
            return ret;
        }

        /// <summary>
        /// Unregist Machine_Info
        /// </summary>
        /// <returns>ErrorID</returns>
        public bool UnRegistHardwareInfo()
        {
            MachineDetailInfo info;
            IMachineManager bm = null;

            try
            {
                // Looks the row up by name, even for BWC devices that RegistHardwareInfo matches
                // by serial number.
                machineID = SearchHardwareInfo(out info);
                // Nothing registered counts as success.
                if (0 > machineID)
                {
                    return true;
                }

                DBErrorInfo err;
                MachineDel del = new MachineDel();
                del.machineID = machineID;

                bm = CreateBaseInstance.CreateMachineSetting(true);
                // One call removes the single row found; other rows with the same name are left
                // alone.
                if (!BesErrorUtl.IsSuccess(bm.DelMachine(del, out err)))
                {
                    throw new Exception("Del machine error");
                }
                // Reset so later calls on this instance do not target the deleted row.
                machineID = -1;
                return true;
            }
            catch (System.Exception e)
            {
                BesOutputLog.OutputError(e.Message);
                // Failures are logged and give false. If only the delete failed, machineID keeps
                // the ID that was found.
                return false;
            }
            finally
            {
                if (bm != null)
                {
                    bm.Dispose();
                    bm = null;
                }
            }
        }

        /// <summary>
        /// Check updating.
        /// </summary>
        /// <returns>bool</returns>
        public bool IsUpdating()
        {
            // Registering first guarantees machineID is valid for the install query.
            if (!RegistHardwareInfo(null, false))
            {
                return false;
            }

            IMachineManager bm = null;
            try
            {
                // A separate manager from the one RegistHardwareInfo used; it is disposed in
                // finally.
                bm = CreateBaseInstance.CreateMachineSetting(true);
                DBErrorInfo err;
                InstallSearchResult sres;

                InstallSearchParam sprm = new InstallSearchParam();
                // Uses the machineID just set by registration and the softID field.
                sprm.machineID = machineID;
                sprm.softwareID = softID;

                if (!BesErrorUtl.IsSuccess(bm.SearchInstall(sprm, out sres, out err)))
                {
                    throw new Exception("Search install info error");
                }

                // Only the first row is examined; the Ex variant picks the row matching softID.
                if (sres == null || 0 >= sres.info.Count)
                {
                    return false;
                }

                // A row without a status counts as not updating.
                if (!sres.info[0].status.HasValue)
                {
                    return false;
                }

                if (InstallStatus.Updating != sres.info[0].status.Value)
                {
                    return false;
                }
                return true;
            }
            catch (System.Exception e)
            {
                BesOutputLog.OutputError(e.Message);
                // Errors also give false, so callers cannot tell a failed query from a row that is
                // not updating.
                return false;
            }
            finally
            {
                if (bm != null)
                {
                    bm.Dispose();
                    bm = null;
                }
            }
        }

        /// <summary>
        /// Check updating.
        /// </summary>
        /// <param name="softID">SoftwareID</param>
        /// <returns>bool</returns>
        public bool IsUpdatingEx(SoftwareID softID)
        {
            // Even this status query refreshes the machine row, because RegistHardwareInfo writes
            // to it each time it finds the row.
            if (!RegistHardwareInfo(null, false))
            {
                return false;
            }

            IMachineManager bm = null;
            try
            {
                bm = CreateBaseInstance.CreateMachineSetting(true);
                DBErrorInfo err;
                InstallSearchResult sres;

                InstallSearchParam sprm = new InstallSearchParam();
                sprm.machineID = machineID;
                // Uses the softID parameter, which hides the field in this method.
                sprm.softwareID = softID;

                if (!BesErrorUtl.IsSuccess(bm.SearchInstall(sprm, out sres, out err)))
                {
                    throw new Exception("Search install info error");
                }

                if (sres == null || 0 >= sres.info.Count)
                {
                    return false;
                }

                Nullable<InstallStatus> status = null;
                // When several rows come back, take the one for this softID; if none matches,
                // status stays null and the result is false.
                if (sres.info.Count > 1)
                {
                    for (int i = 0; i < sres.info.Count; i++)
                    {
                        if (softID == sres.info[i].softwareID)
                        {
                            status = sres.info[i].status;
                            break;
                        }
                    }

                }
                else
                {
                    // With one row, that row is taken without checking its softwareID.
                    status = sres.info[0].status;
                }

                if (!status.HasValue)
                {
                    return false;
                }

                if (InstallStatus.Updating != status.Value)
                {
                    return false;
                }
                return true;
            }
            catch (System.Exception e)
            {
                BesOutputLog.OutputError(e.Message);
                return false;
            }
            finally
            {
                if (bm != null)
                {
                    bm.Dispose();
                    bm = null;
                }
            }
        }

        /// <summary>
        /// Check camera inforamation.
        /// </summary>
        /// <param name="HardwareInfo">CameraHardwareInfo[]</param>
        /// <returns>bool</returns>
        public bool IsUpdatingCamera(CameraHardwareInfoNT[] info)
        {
            bool bRet = false;

            if (info != null)
            {
                // Stops at the first camera that needs an update; a camera with a null port is
                // skipped.
                for (int i = 0; i < info.Length; i++)
                {
                    CameraHardwareInfoNT camInfo = info[i];
                    // Holds the version parsed from a staged file name by GetCameraFirmVersion;
                    // the same variable is reused for both firmware slots.
                    string filever = "";

                    if (camInfo.port != null)
                    {
                        // Only ports 1 to 5 are real camera slots; other values are ignored.
                        if (camInfo.port >= 1 && camInfo.port <= 5)
                        {
                            // Updating means the reported running version differs from the version
                            // embedded in the staged firmware file name.
                            if (camInfo.fw1Filename != "" &&
                                camInfo.fw1Version != "" &&
                                UtilFunc.GetCameraFirmVersion(camInfo.fw1Filename, out filever) &&
                                camInfo.fw1Version != "" &&
                                UtilFunc.checkVersionStr(camInfo.fw1Version, filever) != 0)
                            {
                                // Example: a camera running 1.10 with a staged file whose name
                                // gives 1.20 compares unequal, so the method returns true without
                                // looking at the other cameras.
                                bRet = true;
                                break;
                            }
                            // The second firmware slot is tested only when the first slot did not
                            // already decide.
                            if (camInfo.fw2Filename != "" &&
                                camInfo.fw2Version != "" &&
                                UtilFunc.GetCameraFirmVersion(camInfo.fw2Filename, out filever) &&
                                camInfo.fw2Version != "" &&
                                UtilFunc.checkVersionStr(camInfo.fw2Version, filever) != 0)
                            {
                                bRet = true;
                                break;
                            }
                        }
                    }
                }
            }

            return bRet;
        }

        /// <summary>
        /// Check re-regist period for clear info
        /// </summary>
        /// <param name="type">MachineType</param>
        /// <param name="interval">re-regist interval</param>
        /// <returns>bool</returns>
        public static void CheckUpdateIntervalHardwareInfo(MachineType type, int interval)
        {
            IMachineManager bm = null;
            try
            {
                DBErrorInfo err;
                MachineSearchResult sres;
                MachineSearchParam sprm = new MachineSearchParam();
                sprm.sysID = (Int16)RevisionID.REVISIONID_0;
                // No name filter: every row of the given type is checked against the interval.
                sprm.type = type;

                bm = CreateBaseInstance.CreateMachineSetting(true);
                if (!BesErrorUtl.IsSuccess(bm.SearchMachine(sprm, out sres, out err)))
                {
                    throw new Exception("Search machine error");
                }
                else if (sres.info == null)
                {
                    return;
                }

                // Read once, so all rows are measured against the same moment.
                DateTime now = DateTime.Now;
                for (int i = 0; i < sres.info.Count; i++)
                {
                    // The interval is in milliseconds.
                    TimeSpan span = new TimeSpan(0, 0, 0, 0, interval);
                    // Example: interval 60000 and a row last seen 30 seconds ago gives a diff of
                    // 30 s, which is below the 60 s span, so the row is kept; a row last seen 90
                    // seconds ago is deleted.
                    TimeSpan? diff = (sres.info[i].lastUpdate != null) ? 
                        new TimeSpan?(now - sres.info[i].lastUpdate.GetValueOrDefault()) : null;
                    // Rows seen within the interval are kept. Rows with no lastUpdate, or older
                    // than the interval, are deleted. Delete errors are ignored per row.
                    if (diff.HasValue && span > diff.Value)
                    {
                        continue;
                    }

                    MachineDel del = new MachineDel();
                    del.machineID = sres.info[i].machineID;
                    bm.DelMachine(del, out err);
                }
            }
            catch (System.Exception)
            {
                // Search errors end the sweep quietly; rows already deleted stay deleted and
                // nothing is logged.
                return;
            }
            finally
            {
                if (bm != null)
                {
                    bm.Dispose();
                    bm = null;
                }
            }
            return;
        }

        /// <summary>
        /// 本体通信データアップデート
        /// </summary>
        /// <param name="info"></param>
        /// <param name="force"></param>
        /// <returns></returns>
        public bool UpdateOnlyHardwareInfo(Nullable<DateTime> upload, bool force)
        {
            // A Nothing type gives false here, whereas RegistHardwareInfo reports true for it.
            if (MachineType.Nothing == type)
            {
                return false;
            }

            try
            {
                MachineDetailInfo info;

                // Name lookup with BWC filtering, even for devices that RegistHardwareInfo would
                // match by serial.
                machineID = SearchHardwareInfo(out info);
                if (0 <= machineID)
                {
                    // Unlike RegistHardwareInfo, this never adds a row; a cleared machine stays
                    // cleared.
                    confirm = info.confirm;
                    // The result of this call is ignored; true is returned once the row has been
                    // found.
                    UpdateHardwareInfo(info, upload, null, force, false);
                }
                else
                {
                    //クリアした後だったら、なにもしない
                    return false;
                }
                return true;
            }
            catch
            {
                // Any exception, including a rethrown search error, gives false.
                return false;
            }
        }

        /// <summary>
        /// 本体通信データ処理フラグアップデート
        /// </summary>
        /// <param name="force"></param>
        /// <returns></returns>
        public bool UpdateProcessFlag(bool force)
        {
            if (MachineType.Nothing == type)
            {
                return false;
            }

            IMachineManager bm = null;
            try
            {
                MachineDetailInfo info;

                // A missing row counts as failure here; this method never adds one.
                machineID = SearchHardwareInfo(out info);
                if (machineID < 0)
                {
                    return false;
                }

                // Skips the DB write when every add bit is already set and no delete bit is set.
                // Example: flag 0b0110, add 0b0010, del 0b1000 needs no change.
                if (!force)
                {
                    if (null == addProcessFlag || addProcessFlag.Value == (Nullable<int>)(info.processFlag.GetValueOrDefault() & addProcessFlag.Value))
                    {
                        // With both masks null the test passes at once, so a call without force
                        // writes nothing and returns true.
                        if (null == delProcessFlag || 0 == (Nullable<int>)(info.processFlag.GetValueOrDefault() & delProcessFlag.Value))
                        {
                            return true;
                        }
                    }
                }

                // Only the ID and the masks are set; every other change field keeps the default of
                // a new MachineChangeInfo, and autoDeleteForFlagZero is not set.
                bm = CreateBaseInstance.CreateMachineSetting(true);

                MachineChangeInfo chgInf = new MachineChangeInfo();
                chgInf.reqInfo.machineID = machineID;
                chgInf.optInfo.addProcessFlag = addProcessFlag;
                chgInf.optInfo.delProcessFlag = delProcessFlag;
                DBErrorInfo err;
                return (BesErrorUtl.IsSuccess(bm.ChangeMachineInfo(chgInf, out err)));
            }
            catch
            {
                return false;
            }
            finally
            {
                if (bm != null)
                {
                    bm.Dispose();
                    bm = null;
                }
            }
        }

        /// <summary>
        /// 本体通信データ登録
        /// </summary>
        /// <param name="upload"></param>
        /// <param name="force"></param>
        /// <returns></returns>
        public bool RegistHardwareInfo(Nullable<DateTime> upload, bool force)
        {
            bool filt = false;
            // BWC rows are matched by serial number (updateSameSerial), and the name is rewritten
            // so a renamed BWC keeps one row.
            if (Hardware.type == "BWC"){
                filt = true;
            }
            // bwcFiltering is always false on this path, while BWC devices also turn on serial
            // matching.
            return RegistHardwareInfo(upload, force, false, filt);
        }

        /// <summary>
        /// Finds or adds the machine row and sets machineID. Nothing types are a no-op success.
        /// Returns false on any DB error.
        /// </summary>
        public bool RegistHardwareInfo(Nullable<DateTime> upload, bool force, bool bwcFiltering, bool updateSameSerial = false)
        {
            if (MachineType.Nothing == type)
            {
                return true;
            }

            MachineDetailInfo info;
            IMachineManager bm = null;

            bool ret = false;
            try
            {
                // 認証状態クリアの場合、DB登録の前にSSDパスワードをDBのPasswordタイプSSDの最新のパスワードに
                // セットして登録する。
                if (!setSSDApplyStatus())
                {
                    // A failed SSD password lookup stops registration before the machine search,
                    // so machineID keeps its value from any earlier call.
                    return false;
                }

                // With updateSameSerial true, an empty serialNo makes the search throw, and this
                // method logs the error and returns false.
                machineID = SearchHardwareInfo(out info, bwcFiltering, updateSameSerial);
                if (0 <= machineID)
                {
                    // Copies the stored approval so that later update decisions in this instance
                    // follow it.
                    confirm = info.confirm;
                    // The return value is ignored; a failed field update still counts as
                    // registered.
                    UpdateHardwareInfo(info, upload, null, force, updateSameSerial);

                    vehicleID = info.field5;
                    cameraID = info.cameraID;
                }
                else
                {
                    // A new device: its own vehicle and camera IDs are used, because there is no
                    // stored value yet.
                    vehicleID = this.info.field5;
                    cameraID = this.info.cameraId;

                    DBErrorInfo err;
                    //Addall
                    bm = CreateBaseInstance.CreateMachineSetting(true);

                    int id;
                    // Built from the device data and this instance's flag settings; the row starts
                    // unconfirmed.
                    MachineSet set = GetMachineSet();
                    // AddMachine fills lastUpload from here, because GetMachineSet does not.
                    set.optInfo.lastUpload = upload;
                    if (!BesErrorUtl.IsSuccess(bm.AddMachine(set, out id, out err)))
                    {
                        throw new Exception("Add machine error");
                    }
                    // machineID becomes the new row's ID; install rows created afterwards are
                    // attached to it.
                    machineID = id;
                }

                ret = true;
            }
            catch (System.Exception e)
            {
                BesOutputLog.OutputError(e.Message);
                ret = false;
            }
            finally
            {
                if (bm != null)
                {
                    bm.Dispose();
                    bm = null;
                }
            }
            return ret;
        }

        /// <summary>
        /// get MachineSet
        /// </summary>
        /// <returns>MachineSet</returns>
        public MachineSet GetMachineSet()
        {
            MachineSet set = new MachineSet();
            set.reqInfo.type = type;
            // New rows start unconfirmed. SetNewestReleaseSoftToInstallInfo later flips confirm,
            // and GetUpdateFile refuses updates while it is false.
            set.reqInfo.confirm = false;
            // The suffixed name from SetHWInfoName, which name searches later use to find this
            // row.
            set.reqInfo.name = info.name;
            set.optInfo.install = null;
            set.optInfo.version = info.version;
            set.optInfo.address = info.macaddress;
            set.optInfo.address2 = info.macaddress2;
            set.optInfo.ipAddress = info.ipaddress;
            // Stamped with local time. lastUpload is not set here; RegistHardwareInfo fills it
            // from its upload argument.
            set.optInfo.lastUpdate = DateTime.Now;
            set.optInfo.officer1 = info.officer1;
            set.optInfo.officer2 = info.officer2;
            set.optInfo.field1 = info.field1;
            set.optInfo.field2 = info.field2;
            set.optInfo.field3 = info.field3;
            set.optInfo.field4 = info.field4;

            set.optInfo.field5 = info.field5;
            // field5 goes into both vehicle columns, and cameraId into both camera columns below,
            // so the general and the device-specific columns start with the same value.
            set.optInfo.vpuField5 = info.field5;

            set.optInfo.recVersion = info.recorderVersion;
            set.optInfo.micVersion = info.microconVersion;
            set.optInfo.biosCreateDate = info.biosCreateDate;
            set.optInfo.cpVersion = info.ctrlpanelVersion;
            set.optInfo.sdCtrlVersion = info.sdctrlVersion;
            set.optInfo.serialNumber = info.serialNo;
            set.optInfo.cameraID = info.cameraId;
            set.optInfo.bwcCameraID = info.cameraId;
            set.optInfo.model = info.modelname;
            // New rows start with no group and no install setting.
            set.optInfo.groupID = null;

            // The flag and period settings come from this instance. The add and delete masks and
            // autoDelByFlag are not part of a new row.
            set.optInfo.logCollection = logCollection;
            set.optInfo.processFlag = processFlag;
            set.optInfo.validPeriodTime = validPeriodTime;
            set.optInfo.processFlagVTime = processFlagVTime;

            // Extra camera entries beyond the DB array length are dropped silently.
            for (int i = 0; i < info.cameraHardwareInfo.Length; i++)
            {
                if (set.optInfo.CameraHardwareInfo.Length > i)
                {
                    set.optInfo.CameraHardwareInfo[i].port = info.cameraHardwareInfo[i].port;
                    set.optInfo.CameraHardwareInfo[i].cameraModel = info.cameraHardwareInfo[i].cameraModel;
                    set.optInfo.CameraHardwareInfo[i].fw1Version = info.cameraHardwareInfo[i].fw1Version;
                    set.optInfo.CameraHardwareInfo[i].fw2Version = info.cameraHardwareInfo[i].fw2Version;
                    set.optInfo.CameraHardwareInfo[i].fw1Filename = info.cameraHardwareInfo[i].fw1Filename;
                    set.optInfo.CameraHardwareInfo[i].fw2Filename = info.cameraHardwareInfo[i].fw2Filename;
                }
            }

            // A null status is passed through as null.
            set.optInfo.hardwareStatus = status;

            set.optInfo.softwareID = softID;
            // appVer is read from Hardware, which is the same info field.
            set.optInfo.softwareVer = Hardware.appVer;

            return set;
        }

        /// <summary>
        /// 認証状態クリアの場合、DB登録の前にSSDパスワードをDBのPasswordタイプSSDの最新のパスワード
        /// にセットして登録する。
        /// </summary>
        /// <returns>正常時はtrue、異常時はfalse</returns>
        private bool setSSDApplyStatus()
        {
            bool ret = true;

            // Only "4.0" recorders with a reported status. A failed password lookup returns false,
            // which aborts registration.
            if (status != null && info.version == "4.0")
            {
                // The settings manager is disposed by the using block on every path, including
                // when an exception is thrown.
                using (ISettingsManager sm = CreateBaseInstance.CreateSettingsManager(true))
                {
                    DBErrorInfo err = new DBErrorInfo();
                    PasswordHistorySearchParam param = new PasswordHistorySearchParam();
                    param.passwordType = PasswordType.SSD;
                    // A count of 1 asks only for the newest SSD password entry, which is the one
                    // compared below.
                    param.count = 1;
                    PasswordHistorySetting setting = new PasswordHistorySetting();
                    if (!BesErrorUtl.IsSuccess(sm.GetPasswordSetting(param, out setting, out err)))
                    {
                        // This makes RegistHardwareInfo stop before any machine search or write.
                        ret = false;
                    }

                    Nullable<SSDApplyStatus> stat = null;
                    // No password history leaves SSDApplyStatus untouched.
                    if (setting.passwordHistoryList.Count > 0 && status != null)
                    {
                        // Compares the decrypted latest SSD password with what the device
                        // reported. A mismatch marks the new password as still pending.
                        if (setting.passwordHistoryList[0].passwordDecrypt.Equals(status.SSDPassword))
                        {
                            stat = SSDApplyStatus.Applied;
                        }
                        else
                        {
                            stat = SSDApplyStatus.WaitForAppliying;
                        }
                        // The apply status is set on status, which UpdateHardwareInfo or
                        // GetMachineSet then send to the DB with the row.
                        status.SSDApplyStatus = stat;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Update PeriodTime.
        /// </summary>
        /// <param name="type">MachineType</param>
        /// <param name="validPeriodTime">PeriodTime</param>
        public static void UpdatePeriodTime(MachineType type, Nullable<int> processFlag, int validPeriodTime)
        {
            IMachineManager bm = null;
            try
            {
                DBErrorInfo err;
                MachineSearchResult search;
                MachineSearchParam param = new MachineSearchParam();
                param.sysID = (Int16)RevisionID.REVISIONID_0;
                param.type = type;
                // Only rows with this processFlag are changed; a null processFlag is passed to the
                // search as given.
                param.processFlag = processFlag;

                bm = CreateBaseInstance.CreateMachineSetting(true);
                if (!BesErrorUtl.IsSuccess(bm.SearchMachine(param, out search, out err)))
                {
                    throw new Exception("Search machine error");
                }
                else if (search.info == null)
                {
                    return;
                }

                for (int i = 0; i < search.info.Count; i++)
                {
                    MachineChangeInfo change = new MachineChangeInfo();
                    change.reqInfo.machineID = search.info[i].machineID;
                    // Period changes never trigger auto-deletion of rows whose flag reaches zero.
                    change.reqInfo.autoDeleteForFlagZero = false;
                    // The period is the only optional field set; every other change field keeps
                    // the default of a new MachineChangeInfo.
                    change.optInfo.validPeriodTime = validPeriodTime;
                    // Each row is changed on its own and its result is ignored.
                    bm.ChangeMachineInfo(change, out err);
                }
            }
            catch (System.Exception)
            {
                return;
            }
            finally
            {
                if (bm != null)
                {
                    bm.Dispose();
                    bm = null;
                }
            }
        }

        /// <summary>
        /// Update processFlag.
        /// </summary>
        /// <param name="type">MachineType</param>
        /// <param name="processFlag">processFlag</param>
        public static void UpdateProcessFlag(MachineType type, int processFlag, Nullable<int> addflag, Nullable<int> delflag, bool autoDelete)
        {
            IMachineManager bm = null;
            try
            {
                DBErrorInfo err;
                MachineSearchResult sres;
                MachineSearchParam sprm = new MachineSearchParam();
                sprm.sysID = (Int16)RevisionID.REVISIONID_0;
                sprm.type = type;
                // Rows are chosen by their current processFlag value, then each receives the same
                // add and delete masks.
                sprm.processFlag = processFlag;

                bm = CreateBaseInstance.CreateMachineSetting(true);
                if (!BesErrorUtl.IsSuccess(bm.SearchMachine(sprm, out sres, out err)))
                {
                    throw new Exception("Search machine error");
                }
                else if (sres.info == null)
                {
                    return;
                }

                for (int i = 0; i < sres.info.Count; i++)
                {
                    MachineChangeInfo chgInf = new MachineChangeInfo();
                    chgInf.reqInfo.machineID = sres.info[i].machineID;
                    // Passed to the DB layer for each row as autoDeleteForFlagZero.
                    chgInf.reqInfo.autoDeleteForFlagZero = autoDelete;
                    chgInf.optInfo.addProcessFlag = addflag;
                    chgInf.optInfo.delProcessFlag = delflag;
                    // Per-row errors are ignored, so a partial failure is not reported.
                    bm.ChangeMachineInfo(chgInf, out err);
                }
            }
            catch (System.Exception)
            {
                return;
            }
            finally
            {
                if (bm != null)
                {
                    bm.Dispose();
                    bm = null;
                }
            }
        }

        /// <summary>
        /// Update Machine_Info.
        /// </summary>
        /// <param name="info">Setting information</param>
        /// <param name="upload">upload time</param>
        /// <param name="confirm">confirm flag</param>
        /// <param name="force">Force update execute flag</param>
        /// <returns>bool</returns>
        private bool UpdateHardwareInfo(MachineDetailInfo info, Nullable<DateTime> upload, Nullable<bool> confirm, bool force, bool updateSameSerial = false)
        {
            IMachineManager bm = null;
            bool ret = false;
            try
            {
                DBErrorInfo err;
                // A write happens only when at least one field changed, upload is given, or force
                // is set. Unchanged fields are sent as null, which means leave as is.
                bool update = (null == upload) ? false : true;

                MachineChangeInfo chg = new MachineChangeInfo();
                // Targets the row the caller's search returned, not the machineID field.
                chg.reqInfo.machineID = info.machineID;
                // Leaving autoDelByFlag unset sends false.
                chg.reqInfo.autoDeleteForFlagZero = autoDelByFlag.HasValue ? autoDelByFlag.Value : false;
                if (null != confirm)
                {
                    chg.optInfo.confirm = confirm;
                    update = true;
                }
                else
                {
                    chg.optInfo.confirm = null;
                }
                // Example: stored version "2.5" and device version "4.0" sends "4.0"; a null
                // device version sends null and keeps "2.5".
                if (info.version != this.info.version && null != this.info.version)
                {
                    chg.optInfo.version = this.info.version;
                    update = true;
                }
                else
                {
                    chg.optInfo.version = null;
                }
                // install is never changed from here; only the install_info methods touch it.
                chg.optInfo.install = null;
                chg.optInfo.name = null;
                // BWC rows matched by serial get the current suffixed name written, so a device
                // that now carries a different name keeps its row. Writing the name alone does not
                // set update.
                if (updateSameSerial)
                {
                    chg.optInfo.name = this.info.name;
                }
                // this.info.macaddress is already in colon form from SetHWInfoName, so a stored
                // value with dashes counts as different and is rewritten.
                if (info.address != this.info.macaddress && null != this.info.macaddress)
                {
                    chg.optInfo.address = this.info.macaddress;
                    update = true;
                }
                else
                {
                    chg.optInfo.address = null;
                }
                if (info.address2 != this.info.macaddress2 && null != this.info.macaddress2)
                {
                    chg.optInfo.address2 = this.info.macaddress2;
                    update = true;
                }
                else
                {
                    chg.optInfo.address2 = null;
                }
                if (info.ipAddress != this.info.ipaddress && null != this.info.ipaddress)
                {
                    chg.optInfo.ipAddress = this.info.ipaddress;
                    update = true;
                }
                else
                {
                    chg.optInfo.ipAddress = null;
                }
                //④ADD_20150403_本体通信時間保持
                chg.optInfo.lastUpdate = new Nullable<DateTime>(DateTime.Now);
                // lastUpdate was set just above on every call, but on its own it does not mark the
                // row as changed.
                if (info.officer1 != this.info.officer1 && null != this.info.officer1)
                {
                    chg.optInfo.officer1 = this.info.officer1;
                    update = true;
                }
                else
                {
                    chg.optInfo.officer1 = null;
                }
                if (info.officer2 != this.info.officer2 && null != this.info.officer2)
                {
                    chg.optInfo.officer2 = this.info.officer2;
                    update = true;
                }
                else
                {
                    chg.optInfo.officer2 = null;
                }
                if (info.field1 != this.info.field1 && null != this.info.field1)
                {
                    chg.optInfo.field1 = this.info.field1;
                    update = true;
                }
                else
                {
                    chg.optInfo.field1 = null;
                }
                if (info.field2 != this.info.field2 && null != this.info.field2)
                {
                    chg.optInfo.field2 = this.info.field2;
                    update = true;
                }
                else
                {
                    chg.optInfo.field2 = null;
                }
                if (info.field3 != this.info.field3 && null != this.info.field3)
                {
                    chg.optInfo.field3 = this.info.field3;
                    update = true;
                }
                else
                {
                    chg.optInfo.field3 = null;
                }
                if (info.field4 != this.info.field4 && null != this.info.field4)
                {
                    chg.optInfo.field4 = this.info.field4;
                    update = true;
                }
                else
                {
                    chg.optInfo.field4 = null;
                }
                //[ST-17]_S_2014.09.23_車両ID上書き抑制
                if (info.field5 != this.info.field5 && (null != this.info.field5) && !info.confirm)
                {
                    // Example: an unconfirmed row storing vehicle A, with the device reporting B,
                    // writes B to both columns; a confirmed row keeps A in field5 while vpuField5
                    // still receives B.
                    chg.optInfo.field5 = this.info.field5;
                    chg.optInfo.vpuField5 = this.info.field5;
                    update = true;
                }
                else
                {
                    chg.optInfo.field5 = null;
                    // vpuField5 receives the device value in both branches, so it follows the
                    // device even when field5 is held.
                    chg.optInfo.vpuField5 = this.info.field5;
                    update = true;
                }
                //[ST-17]_E
                if (info.recVersion != this.info.recorderVersion && null != this.info.recorderVersion)
                {
                    // The version fields below follow the same rule: a non-null device value that
                    // differs from the stored one is sent, and anything else is sent as null.
                    chg.optInfo.recVersion = this.info.recorderVersion;
                    update = true;
                }
                else
                {
                    chg.optInfo.recVersion = null;
                }
                if (info.micVersion != this.info.microconVersion && null != this.info.microconVersion)
                {
                    chg.optInfo.micVersion = this.info.microconVersion;
                    update = true;
                }
                else
                {
                    chg.optInfo.micVersion = null;
                }
                if (info.biosCreateDate != this.info.biosCreateDate && null != this.info.biosCreateDate)
                {
                    chg.optInfo.biosCreateDate = this.info.biosCreateDate;
                    update = true;
                }
                else
                {
                    chg.optInfo.biosCreateDate = null;
                }
                if (info.cpVersion != this.info.ctrlpanelVersion && null != this.info.ctrlpanelVersion)
                {
                    chg.optInfo.cpVersion = this.info.ctrlpanelVersion;
                    update = true;
                }
                else
                {
                    chg.optInfo.cpVersion = null;
                }
                if (info.sdCtrlVersion != this.info.sdctrlVersion && null != this.info.sdctrlVersion)
                {
                    chg.optInfo.sdCtrlVersion = this.info.sdctrlVersion;
                    update = true;
                }
                else
                {
                    chg.optInfo.sdCtrlVersion = null;
                }
                if (info.serialNumber != this.info.serialNo && null != this.info.serialNo)
                {
                    chg.optInfo.serialNumber = this.info.serialNo;
                    update = true;
                }
                else
                {
                    chg.optInfo.serialNumber = null;
                }
                if (info.model != this.info.modelname && null != this.info.modelname)
                {
                    chg.optInfo.model = this.info.modelname;
                    update = true;
                }
                else
                {
                    chg.optInfo.model = null;
                }
                // The camera ID follows the same rule as field5: confirmed rows keep the DB value,
                // and the change is always written.
                if (info.cameraID != this.info.cameraId && null != this.info.cameraId && !info.confirm)
                {
                    // Example: an unconfirmed row with a different camera ID writes the device ID
                    // to both columns; a confirmed row keeps the stored cameraID and updates only
                    // bwcCameraID.
                    chg.optInfo.cameraID = this.info.cameraId;
                    chg.optInfo.bwcCameraID = this.info.cameraId;
                    update = true;
                }
                else
                {
                    chg.optInfo.cameraID = null;
                    chg.optInfo.bwcCameraID = this.info.cameraId;
                    update = true;
                }
                if (upload != null)
                {
                    chg.optInfo.lastUpload = upload;
                    update = true;
                }
                else
                {
                    chg.optInfo.lastUpload = null;
                }
                chg.optInfo.groupID = null;

                // Compared with this instance's setting, not with the device; null leaves the
                // stored value unchanged.
                if (info.logCollection != logCollection && null != logCollection)
                {
                    chg.optInfo.logCollection = logCollection;
                    update = true;
                }
                else
                {
                    chg.optInfo.logCollection = null;
                }
                // The masks are sent whenever they are set, without comparing them with the stored
                // flag, so every call with a mask writes it.
                if (addProcessFlag.HasValue)
                {
                    chg.optInfo.addProcessFlag = addProcessFlag;
                    update = true;
                }
                else
                {
                    chg.optInfo.addProcessFlag = null;
                }
                if (delProcessFlag.HasValue)
                {
                    chg.optInfo.delProcessFlag = delProcessFlag;
                    update = true;
                }
                else
                {
                    chg.optInfo.delProcessFlag = null;
                }
                if (validPeriodTime.HasValue)
                {
                    chg.optInfo.validPeriodTime = validPeriodTime;
                    update = true;
                }
                else
                {
                    chg.optInfo.validPeriodTime = null;
                }
                if (processFlagVTime.HasValue)
                {
                    chg.optInfo.processFlagVTime = processFlagVTime;
                    update = true;
                }
                else
                {
                    chg.optInfo.processFlagVTime = null;
                }
                // Iterates the DB camera slots; indices missing from either device or change
                // arrays are skipped.
                for (int i = 0; i < info.CameraHardwareInfo.Length; i++)
                {
                    if (this.info.cameraHardwareInfo.Length > i && chg.optInfo.CameraHardwareInfo.Length > i)
                    {
                        // Unlike the fields above, the camera slots have no null guard; a device
                        // null that differs from the stored value is sent as null, the same value
                        // used for no change.
                        if (info.CameraHardwareInfo[i].port != this.info.cameraHardwareInfo[i].port)
                        {
                            chg.optInfo.CameraHardwareInfo[i].port = this.info.cameraHardwareInfo[i].port;
                            update = true;
                        }
                        else
                        {
                            chg.optInfo.CameraHardwareInfo[i].port = null;
                        }
                        if (info.CameraHardwareInfo[i].cameraModel != this.info.cameraHardwareInfo[i].cameraModel)
                        {
                            chg.optInfo.CameraHardwareInfo[i].cameraModel = this.info.cameraHardwareInfo[i].cameraModel;
                            update = true;
                        }
                        else
                        {
                            chg.optInfo.CameraHardwareInfo[i].cameraModel = null;
                        }
                        if (info.CameraHardwareInfo[i].fw1Version != this.info.cameraHardwareInfo[i].fw1Version)
                        {
                            chg.optInfo.CameraHardwareInfo[i].fw1Version = this.info.cameraHardwareInfo[i].fw1Version;
                            update = true;
                        }
                        else
                        {
                            chg.optInfo.CameraHardwareInfo[i].fw1Version = null;
                        }
                        if (info.CameraHardwareInfo[i].fw2Version != this.info.cameraHardwareInfo[i].fw2Version)
                        {
                            chg.optInfo.CameraHardwareInfo[i].fw2Version = this.info.cameraHardwareInfo[i].fw2Version;
                            update = true;
                        }
                        else
                        {
                            chg.optInfo.CameraHardwareInfo[i].fw2Version = null;
                        }
                        if (info.CameraHardwareInfo[i].fw1Filename != this.info.cameraHardwareInfo[i].fw1Filename)
                        {
                            chg.optInfo.CameraHardwareInfo[i].fw1Filename = this.info.cameraHardwareInfo[i].fw1Filename;
                            update = true;
                        }
                        else
                        {
                            chg.optInfo.CameraHardwareInfo[i].fw1Filename = null;
                        }
                        if (info.CameraHardwareInfo[i].fw2Filename != this.info.cameraHardwareInfo[i].fw2Filename)
                        {
                            chg.optInfo.CameraHardwareInfo[i].fw2Filename = this.info.cameraHardwareInfo[i].fw2Filename;
                            update = true;
                        }
                        else
                        {
                            chg.optInfo.CameraHardwareInfo[i].fw2Filename = null;
                        }

                    }
                }

                // Status is sent whenever it is present, so devices that report status have it
                // rewritten on every call.
                if (null != status)
                {
                    chg.optInfo.hardwareStatus = status;
                    update = true;
                }
                else
                {
                    chg.optInfo.hardwareStatus = null;
                }

                // The field5 and camera ID blocks set update in both branches, so this test always
                // passes and every call writes the row, which refreshes lastUpdate.
                if (update || force)
                {
                    bm = CreateBaseInstance.CreateMachineSetting(true);
                    if (!BesErrorUtl.IsSuccess(bm.ChangeMachineInfo(chg, out err)))
                    {
                        throw new Exception("Change machine error");
                    }
                }
                // True also covers the case where nothing was written.
                ret = true;
            }
            catch (System.Exception e)
            {
                BesOutputLog.OutputError(e.Message);
                ret = false;
            }
            finally
            {
                if (bm != null)
                {
                    bm.Dispose();
                    bm = null;
                }
            }
            return ret;
        }

        /// <summary>
        /// Update Machine_Info.<br/>
        /// カメラ情報の登録・変更
        /// </summary>
        /// <param name="info">Setting information</param>
        /// <param name="upload">upload time</param>
        /// <param name="confirm">confirm flag</param>
        /// <param name="force">Force update execute flag</param>
        /// <returns>ターゲットID</returns>
        public int UpdateHardwareInfoCamera(CameraHardwareInfoNT[] caminfo)
        {
            // Looks up by the suffixed name built in SetHWInfoName. Returns the machine ID, or -1
            // if the row is missing or on error.
            return UpdateHardwareInfoCameraEx(this.type, this.info.name, caminfo);
        }

        /// <summary>
        /// Update Machine_Info.<br/>
        /// カメラ情報の登録・変更
        /// </summary>
        /// <param name="info">Setting information</param>
        /// <param name="upload">upload time</param>
        /// <param name="confirm">confirm flag</param>
        /// <param name="force">Force update execute flag</param>
        /// <returns>ターゲットID</returns>
        private int UpdateHardwareInfoCameraEx(MachineType type, string name, CameraHardwareInfoNT[] caminfo)
        {
            IMachineManager bm = null;
            // -1 is returned for a missing row and for any error; a row that is found returns its
            // ID even when nothing changed.
            int ret = -1;
            try
            {
                DBErrorInfo err;
                MachineDetailInfo info = new MachineDetailInfo();

                int id = -1;
                MachineSearchResult sres;
                MachineSearchParam sprm = new MachineSearchParam();
                sprm.sysID = (Int16)RevisionID.REVISIONID_0;
                sprm.type = type;
                // Exact name search without setting bwcFiltering, unlike the instance
                // SearchHardwareInfo.
                sprm.name = name;

                bm = CreateBaseInstance.CreateMachineSetting(true);
                if (!BesErrorUtl.IsSuccess(bm.SearchMachine(sprm, out sres, out err)))
                {
                    throw new Exception("Search machine error");
                }
                if (null != sres.info && 0 < sres.info.Count)
                {
                    // The first row with this name is the one updated.
                    info = sres.info[0];
                    id = sres.info[0].machineID;
                }
                else
                {
                    return ret;
                }

                bool update = false;

                MachineChangeInfo chg = new MachineChangeInfo();
                chg.reqInfo.machineID = id;
                chg.reqInfo.autoDeleteForFlagZero = autoDelByFlag.HasValue ? autoDelByFlag.Value : false;
                chg.optInfo.confirm = null;
                chg.optInfo.version = null;
                chg.optInfo.install = null;
                chg.optInfo.name = null;
                chg.optInfo.address = null;
                chg.optInfo.address2 = null;
                chg.optInfo.ipAddress = null;
                // lastUpdate is null as well, so a camera-only update does not count as contact
                // from the device.
                chg.optInfo.lastUpdate = null;
                chg.optInfo.officer1 = null;
                chg.optInfo.officer2 = null;
                chg.optInfo.field1 = null;
                chg.optInfo.field2 = null;
                chg.optInfo.field3 = null;
                chg.optInfo.field4 = null;
                chg.optInfo.field5 = null;
                chg.optInfo.recVersion = null;
                chg.optInfo.micVersion = null;
                chg.optInfo.biosCreateDate = null;
                chg.optInfo.cpVersion = null;
                chg.optInfo.sdCtrlVersion = null;
                chg.optInfo.serialNumber = null;
                chg.optInfo.model = null;
                chg.optInfo.lastUpload = null;
                chg.optInfo.groupID = null;

                chg.optInfo.logCollection = null;
                chg.optInfo.hardUID = null;
                chg.optInfo.validPeriodTime = null;
                chg.optInfo.addProcessFlag = null;
                chg.optInfo.delProcessFlag = null;
                chg.optInfo.processFlagVTime = null;
                chg.optInfo.comment = null;
                chg.optInfo.vpuField5 = null;

                // Only camera fields change; all others are explicitly null so the row is
                // otherwise untouched.
                for (int i = 0; i < info.CameraHardwareInfo.Length; i++)
                {
                    // Slots beyond the length of caminfo are left alone, so a shorter array
                    // changes only the leading slots.
                    if (caminfo.Length > i && chg.optInfo.CameraHardwareInfo.Length > i)
                    {
                        if (info.CameraHardwareInfo[i].port != caminfo[i].port)
                        {
                            chg.optInfo.CameraHardwareInfo[i].port = caminfo[i].port;
                            update = true;
                        }
                        else
                        {
                            chg.optInfo.CameraHardwareInfo[i].port = null;
                        }
                        if (info.CameraHardwareInfo[i].cameraModel != caminfo[i].cameraModel)
                        {
                            chg.optInfo.CameraHardwareInfo[i].cameraModel = caminfo[i].cameraModel;
                            update = true;
                        }
                        else
                        {
                            chg.optInfo.CameraHardwareInfo[i].cameraModel = null;
                        }
                        if (info.CameraHardwareInfo[i].fw1Version != caminfo[i].fw1Version)
                        {
                            chg.optInfo.CameraHardwareInfo[i].fw1Version = caminfo[i].fw1Version;
                            update = true;
                        }
                        else
                        {
                            chg.optInfo.CameraHardwareInfo[i].fw1Version = null;
                        }
                        if (info.CameraHardwareInfo[i].fw2Version != caminfo[i].fw2Version)
                        {
                            chg.optInfo.CameraHardwareInfo[i].fw2Version = caminfo[i].fw2Version;
                            update = true;
                        }
                        else
                        {
                            chg.optInfo.CameraHardwareInfo[i].fw2Version = null;
                        }
                        if (info.CameraHardwareInfo[i].fw1Filename != caminfo[i].fw1Filename)
                        {
                            chg.optInfo.CameraHardwareInfo[i].fw1Filename = caminfo[i].fw1Filename;
                            update = true;
                        }
                        else
                        {
                            chg.optInfo.CameraHardwareInfo[i].fw1Filename = null;
                        }
                        if (info.CameraHardwareInfo[i].fw2Filename != caminfo[i].fw2Filename)
                        {
                            chg.optInfo.CameraHardwareInfo[i].fw2Filename = caminfo[i].fw2Filename;
                            update = true;
                        }
                        else
                        {
                            chg.optInfo.CameraHardwareInfo[i].fw2Filename = null;
                        }
                    }
                }

                if (update)
                {
                    // Writes only when at least one camera field differs.
                    if (!BesErrorUtl.IsSuccess(bm.ChangeMachineInfo(chg, out err)))
                    {
                        throw new Exception("Change machine error");
                    }
                }
                ret = id;
            }
            catch (System.Exception e)
            {
                BesOutputLog.OutputError(e.Message);
            }
            finally
            {
                if (bm != null)
                {
                    bm.Dispose();
                    bm = null;
                }
            }
            return ret;
        }

        /// <summary>
        /// Update Machine_Info.<br/>
        /// カメラファーム情報の登録・変更
        /// </summary>
        /// <param name="info">Setting information</param>
        /// <param name="upload">upload time</param>
        /// <param name="confirm">confirm flag</param>
        /// <param name="force">Force update execute flag</param>
        /// <returns>ターゲットID</returns>
        public bool UpdateInstallInfoCamera(int machineID, CameraHardwareInfoNT[] info, bool bnewversion, bool bcurversion, bool bstatus)
        {
            // Reconciles each camera firmware install row: the new version from the release table,
            // the current version and status from the uploaded camera info. Only changed values
            // are written.
            IMachineManager bm = null;
            // Stays false unless every step up to the final loop completes.
            bool ret = false;
            try
            {
                bm = CreateBaseInstance.CreateMachineSetting(true);
                DBErrorInfo err;
                InstallSearchResult sres;
                int i, j;

                InstallSearchParam sprm = new InstallSearchParam();
                sprm.sysID = (Int16)RevisionID.REVISIONID_0;
                sprm.machineID = machineID;
                // CameraFirmwareAll asks for the machine's camera install rows; the loops below
                // also filter each row with IsCameraSoftwareID.
                sprm.softwareID = SoftwareID.CameraFirmwareAll;
                if (!BesErrorUtl.IsSuccess(bm.SearchInstall(sprm, out sres, out err)))
                {
                    throw new Exception("Cannot search install info.");
                }
                if (sres.info == null)
                {
                    // No install rows yet: there is nothing to reconcile, and this counts as
                    // success.
                    return true;
                }
                if (0 >= sres.info.Count)
                {
                    return true;
                }

                // Three parallel arrays hold the pending writes for each row; null means that
                // column is left alone.
                string[] newverstr = new string[sres.info.Count];
                string[] curverstr = new string[sres.info.Count];
                Nullable<InstallStatus>[] statstr = new Nullable<InstallStatus>[sres.info.Count];
                for (i = 0; i < sres.info.Count; i++)
                {
                    newverstr[i] = null;
                    curverstr[i] = null;
                    statstr[i] = null;
                }

                // カメラ最新版バージョンを取得
                if (bnewversion)
                {
                    SoftwareReleasedSearchResult relsoft;
                    SoftwareReleasedSearchParam relsoftprm = new SoftwareReleasedSearchParam();
                    relsoftprm.sysID = (Int16)RevisionID.REVISIONID_0;
                    relsoftprm.softwareID = SoftwareID.CameraFirmwareAll;
                    // Every camera release is fetched in one search and matched to install rows by
                    // software ID.
                    if (!BesErrorUtl.IsSuccess(bm.SearchSoftwareReleased(relsoftprm, out relsoft, out err)))
                    {
                        throw new Exception("Search releasedsoftware error");
                    }

                    if (null != relsoft.info && 0 < relsoft.info.Count)
                    {
                        for (i = 0; i < sres.info.Count; i++)
                        {
                            if (IsCameraSoftwareID(sres.info[i].softwareID))
                            {
                                for (j = 0; j < relsoft.info.Count; j++)
                                {
                                    if (IsCameraSoftwareID(relsoft.info[j].softwareID) &&
                                        !String.IsNullOrEmpty(relsoft.info[j].version) &&
                                        sres.info[i].softwareID == relsoft.info[j].softwareID)
                                    {
                                        // Null and differing cases write the same values; an equal
                                        // version leaves newverstr null so nothing is written.
                                        if (sres.info[i].newVersion == null)
                                        {
                                            newverstr[i] = relsoft.info[j].version;
                                            // The copy in memory is updated as well, so the status
                                            // logic below compares against the new release.
                                            sres.info[i].newVersion = relsoft.info[j].version;
                                        }
                                        else if (sres.info[i].newVersion != relsoft.info[j].version)
                                        {
                                            newverstr[i] = relsoft.info[j].version;
                                            sres.info[i].newVersion = relsoft.info[j].version;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // 現在のバージョンを取得
                if (info != null)
                {
                    // Camera info drives the current version and the status; without it only
                    // release versions are written.
                    if (bcurversion || bstatus)
                    {
                        for (i = 0; i < sres.info.Count; i++)
                        {
                            SoftwareID sid = sres.info[i].softwareID;
                            string dbCurVersion = sres.info[i].version;
                            string dbNewVersion = sres.info[i].newVersion;
                            InstallStatus dbStatus = InstallStatus.Nothing;
                            if (sres.info[i].status.HasValue)
                            {
                                dbStatus = sres.info[i].status.Value;
                            }

                            if (IsCameraSoftwareID(sid))
                            {
                                // With no pending new version, the row is Complete and the camera
                                // loop below leaves it alone.
                                if (bstatus && String.IsNullOrEmpty(sres.info[i].newVersion))
                                {
                                    statstr[i] = InstallStatus.Complete;
                                }
                                // Starts Complete; the first matching camera that needs an update
                                // lowers it to Standby or Updating. Standby is never raised back.
                                Nullable<InstallStatus> statwork = InstallStatus.Complete;

                                string curverwork = "";

                                for (j = 0; j < info.Length; j++)
                                {
                                    // A null port becomes 0 and fails the 1 to 5 slot check below.
                                    int port = info[j].port != null ? info[j].port.Value : 0;
                                    string camsname = info[j].cameraModel;
                                    string curfirmverstr = "";
                                    string curfirmfilestr = "";
                                    if (SoftwareIDToFrimNo(sid) == 1)
                                    {
                                        curfirmverstr = info[j].fw1Version;
                                        curfirmfilestr = info[j].fw1Filename;
                                    }
                                    else if (SoftwareIDToFrimNo(sid) == 2)
                                    {
                                        curfirmverstr = info[j].fw2Version;
                                        curfirmfilestr = info[j].fw2Filename;
                                    }
                                    else
                                    {
                                        continue;
                                    }

                                    // A camera counts only in a real slot, with a model name, and
                                    // when that model matches the row.
                                    if (port >= 1 && port <= 5 &&
                                        !String.IsNullOrEmpty(camsname) &&
                                        SoftwareIDToModelName(sid) == camsname)
                                    {
                                        // 現在のバージョン表示があれば更新する
                                        if (bcurversion)
                                        {
                                            if (String.IsNullOrEmpty(curverwork))
                                            {
                                                // The first matching camera supplies the displayed
                                                // version even when it is already current.
                                                curverwork = curfirmverstr;
                                            }
                                            // The last camera whose version differs from the new
                                            // one wins, so a lagging camera is shown instead of an
                                            // up-to-date one.
                                            if (UtilFunc.checkVersionStr(dbNewVersion, curfirmverstr) != 0)
                                            {
                                                curverwork = curfirmverstr;
                                            }
                                        }
                                        if (bstatus && !statstr[i].HasValue)
                                        {
                                            // インストールステータスが新バージョン適用がなければ、
                                            // 初めてインストール開始
                                            if (UtilFunc.checkVersionStr(dbNewVersion, curfirmverstr) != 0)
                                            {
                                                // 更新対象機器で、最新バージョンが現行バージョンと異なるなら、
                                                // カメラファームファイル形式をまずチェック
                                                if (String.IsNullOrEmpty(curfirmfilestr))
                                                {
                                                    // Example: a pending version with no staged file
                                                    // name gives Standby; a staged file at the new
                                                    // version while statwork is still Complete gives
                                                    // Updating.
                                                    statwork = InstallStatus.Standby;
                                                }
                                                else
                                                {
                                                    string filever = "";
                                                    if (UtilFunc.GetCameraFirmVersion(curfirmfilestr, out filever))
                                                    {
                                                        // 更新ファイルが最新バージョン以外ならStandby
                                                        if (UtilFunc.checkVersionStr(dbNewVersion, filever) != 0)
                                                        {
                                                            statwork = InstallStatus.Standby;
                                                        }
                                                        // 更新ファイルが最新＆Completeならカメラアップデート開始
                                                        else if (InstallStatus.Complete == statwork)
                                                        {
                                                            statwork = (InstallStatus?)(InstallStatus.Updating);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // カメラファーム形式情報が不明ならStandby
                                                        statwork = InstallStatus.Standby;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                if (bcurversion)
                                {
                                    curverstr[i] = curverwork;
                                }
                                // Values equal to the DB are dropped so only real changes are
                                // written.
                                if (curverstr[i] == dbCurVersion)
                                {
                                    // Plain string equality decides here, not checkVersionStr.
                                    curverstr[i] = null;
                                }
                                if (bstatus)
                                {
                                    if (!statstr[i].HasValue)
                                    {
                                        statstr[i] = statwork;
                                    }
                                }
                                // Example: a computed Complete while the stored status is already
                                // Complete leaves statstr null, so nothing is written.
                                if (statstr[i].HasValue && statstr[i].Value == dbStatus)
                                {
                                    statstr[i] = null;
                                }
                            }
                        }
                    }
                }

                for (i = 0; i < sres.info.Count; i++)
                {
                    // A row is written only when at least one of the three values changed; the
                    // write's result is ignored, so ret becomes true anyway.
                    if (null != newverstr[i] || null != curverstr[i] || statstr[i].HasValue)
                    {
                        this.UpdateInstallInfoEx(machineID, sres.info[i].softwareID,
                            curverstr[i], newverstr[i], statstr[i], null);
                    }
                }

                ret = true;
            }
            catch (System.Exception e)
            {
                BesOutputLog.OutputError(e.Message);
            }
            finally
            {
                if (bm != null)
                {
                    bm.Dispose();
                    bm = null;
                }
            }
            return ret;
        }

        /// <summary>
        /// Get Released firmware Upddate date.
        /// </summary>
        /// <param name="info">InstallDetailInfo</param>
        /// <returns>Update date</returns>
        private Nullable<DateTime> GetReleasedSoftUpdateDate(InstallSearchResult.InstallDetailInfo info)
        {
            Nullable<DateTime> ret = null;
            string path = null;
            string comment = null;
            // Returns only the release update date; the path and comment are discarded.
            path = SearchReleasedPath(info, out comment, out ret);
            return ret;
        }

        /// <summary>
        /// Search Latest released software path.
        /// </summary>
        /// <param name="info">InstallDetailInfo</param>
        /// <param name="comment">InstallComment Out</param>
        /// <returns>Released path.</returns>
        private string SearchReleasedPath(InstallSearchResult.InstallDetailInfo info, out string comment)
        {
            Nullable<DateTime> updateDate;
            string path = null;
            // comment holds the raw release comment here, before it is wrapped below.
            if (null == (path = SearchReleasedPath(info, out comment, out updateDate)))
            {
                return null;
            }

            // Config packages embed the vehicle ID in the comment. ChkVPUConfigUpdated reads it
            // back to detect a vehicle change. VPUConfig19 is absent from this list.
            if (SoftwareID.VPUConfig == softID || SoftwareID.VPUConfig25 == softID ||
                SoftwareID.BWCConfig == softID || SoftwareID.BWCConfig30 == softID ||
                SoftwareID.VPUConfig40 == softID || SoftwareID.BWCConfig40 == softID)
            {
                // The wrapped comment carries the release comment, the new version, the release
                // date and, for config packages, the vehicle ID. IsMatchNewVersion and
                // ChkVPUConfigUpdated read the date and the vehicle back through InstallComment.
                comment = InstallComment.CreateComment(comment, info.newVersion, updateDate, vehicleID);
            }
            else
            {
                comment = InstallComment.CreateComment(comment, info.newVersion, updateDate);
            }
            return path;
        }

        /// <summary>
        /// Search Latest released software path.
        /// </summary>
        /// <param name="info">InstallDetailInfo</param>
        /// <param name="comment">InstallComment Out</param>
        /// <returns>Released path.</returns>
        private string SearchReleasedPathEx(InstallSearchResult.InstallDetailInfo info, out string comment)
        {
            Nullable<DateTime> updateDate;
            string path = null;
            // The plain path search runs first; a null path returns null before any comment is
            // built.
            if (null == (path = SearchReleasedPath(info, out comment, out updateDate)))
            {
                return null;
            }

            // Same as the overload above, but keyed on the install row's software ID so it works
            // for camera rows sharing one machine.
            if (SoftwareID.VPUConfig == info.softwareID || SoftwareID.VPUConfig25 == info.softwareID ||
                SoftwareID.BWCConfig == info.softwareID || SoftwareID.BWCConfig30 == info.softwareID ||
                SoftwareID.VPUConfig40 == info.softwareID || SoftwareID.BWCConfig40 == info.softwareID)
            {
                // A row found here gets the vehicle ID in its comment, exactly as in
                // SearchReleasedPath.
                comment = InstallComment.CreateComment(comment, info.newVersion, updateDate, vehicleID);
            }
            else
            {
                comment = InstallComment.CreateComment(comment, info.newVersion, updateDate);
            }
            return path;
        }

        /// <summary>
        /// Search Latest released software path.
        /// </summary>
        /// <param name="info">InstallDetailInfo</param>
        /// <param name="comment">InstallComment Out</param>
        /// <param name="updateDate">Update date Out</param>
        /// <returns>Released path.</returns>
        private string SearchReleasedPath(InstallSearchResult.InstallDetailInfo info, out string comment, out Nullable<DateTime> updateDate)
        {
            // Uses the install row's own sysID, software ID and pending newVersion, so the release
            // must match that exact version.
            return SearchReleasedPath(info.sysID, info.softwareID, info.newVersion, out comment, out updateDate);
        }

        /// <summary>
        /// Search Latest released software path from InstallSearchResult.InstallDetailInfo.
        /// </summary>
        /// <param name="info">InstallDetailInfo</param>
        /// <param name="updateDate">Update date Out</param>
        private void GetReleasedSoftUpdateDate(SoftwareID softID, String newVersion, out Nullable<DateTime> updateDate)
        {
            string comment = null;
            // Always searches revision 0 and discards the path and comment.
            SearchReleasedPath((short)RevisionID.REVISIONID_0, softID, newVersion, out comment, out updateDate);
        }

        /// <summary>
        /// Search Latest released software path.
        /// </summary>
        /// <param name="sysID">SysID</param>
        /// <param name="softID">SoftwareID</param>
        /// <param name="newVersion">Target release version</param>
        /// <param name="comment">InstallComment Out</param>
        /// <param name="updateDate">Update date Out</param>
        /// <returns>Released path.</returns>
        private string SearchReleasedPath(Int16 sysID, SoftwareID softID, string newVersion, out string comment, out Nullable<DateTime> updateDate)
        {
            IMachineManager bm = null;
            string ret = null;
            // The outputs are cleared first, so every failure path returns a null path, a null
            // comment and a null date.
            comment = null;
            updateDate = null;
            try
            {
                bm = CreateBaseInstance.CreateMachineSetting(true);
                DBErrorInfo err;
                SoftwareReleasedSearchResult relsoft;
                SoftwareReleasedSearchParam relsoftprm = new SoftwareReleasedSearchParam();
                relsoftprm.sysID = sysID;
                relsoftprm.softwareID = softID;
                relsoftprm.version = newVersion;
                if (!BesErrorUtl.IsSuccess(bm.SearchSoftwareReleased(relsoftprm, out relsoft, out err)))
                {
                    throw new Exception("Search releasedsoftware error");
                }

                // Takes the first file in the module folder of the first matching release. An
                // empty folder throws, is logged, and gives null.
                if (null != relsoft.info && 0 < relsoft.info.Count)
                {
                    // Get latest version of Released path
                    ret = Directory.GetFiles(relsoft.info[0].modulePath)[0];
                    // comment and date are set only after the file lookup succeeds, so a failed
                    // lookup returns none of them.
                    comment = relsoft.info[0].comment;
                    updateDate = relsoft.info[0].updateDate;
                }
            }
            catch (System.Exception e)
            {
                BesOutputLog.OutputError(e.Message);
            }
            finally
            {
                if (bm != null)
                {
                    bm.Dispose();
                    bm = null;
                }
            }
            return ret;
        }

        /// <summary>
        /// Search Latest released software path.
        /// </summary>
        /// <param name="results">InstallSearchParam Out</param>
        /// <param name="results">InstallSearchResult Out</param>
        /// <param name="results">DBErrorInfo</param>
        /// <returns>True or False</returns>
        private bool SetNewestReleaseSoftToInstallInfo(InstallSearchParam param, out InstallSearchResult result, out DBErrorInfo err)
        {
            // For back-end software: seeds or advances the install row to the newest release, then
            // marks the machine confirmed so updates may be sent.
            IMachineManager bm = null;
            result = null;
            err = null;
            try
            {
                bm = CreateBaseInstance.CreateMachineSetting(true);
                // Backエンドはレコーダのバージョンに依存しないので,
                // レコーダからの情報が無かった場合はバージョン情報だけ事前にデータベースに入れておく
                if (!BesErrorUtl.IsSuccess(bm.SearchInstall(param, out result, out err)))
                {
                    throw new Exception("Search install info error");
                }

                DBErrorInfo errrel;
                SoftwareReleasedSearchResult relsoft;
                SoftwareReleasedSearchParam relsoftprm = new SoftwareReleasedSearchParam();
                relsoftprm.sysID = (Int16)RevisionID.REVISIONID_0;
                relsoftprm.softwareID = softID;
                // Searches by the softID field; no version is given, and the first result is taken
                // as the newest release below.
                if (!BesErrorUtl.IsSuccess(bm.SearchSoftwareReleased(relsoftprm, out relsoft, out errrel)))
                {
                    throw new Exception("Search releasedsoftware error");
                }

                if (relsoft.info == null || 0 >= relsoft.info.Count)
                {
                    // No release at all: the install search result goes back as it is, and confirm
                    // is not changed.
                    return true;
                }

                if (result.info != null && 0 < result.info.Count)
                {
                    // The device is older than the release, so the row is moved to Standby with
                    // the release as newVersion and re-read so the caller sees it.
                    if (0 > VersionComparer.CompareMain(version, relsoft.info[0].version))
                    {
                        // Example: a device at "1.0" with newest release "1.1" compares negative,
                        // so the row gets version "1.0", newVersion "1.1" and status Standby.
                        if (!UpdateInstallInfo(version, (string)relsoft.info[0].version, InstallStatus.Standby, null))
                        {
                            // An empty message is thrown only to reach the catch, which logs it
                            // and returns false.
                            throw new Exception("");
                        }
                        if (!BesErrorUtl.IsSuccess(bm.SearchInstall(param, out result, out err)))
                        {
                            throw new Exception("Search install info error");
                        }
                    }
                }
                else
                {
                    // No row yet: created as Standby when older, or Complete when already current.
                    if (0 > VersionComparer.CompareMain(version, relsoft.info[0].version))
                    {
                        if (!RegistInstallInfo(version, (string)relsoft.info[0].version, InstallStatus.Standby, null, false))
                        {
                            throw new Exception("");
                        }
                    }
                    else
                    {
                        // A device at or above the newest release starts Complete with no pending
                        // version.
                        if (!RegistInstallInfo(version, null, InstallStatus.Complete, null, false))
                        {
                            throw new Exception("");
                        }
                    }
                    if (!BesErrorUtl.IsSuccess(bm.SearchInstall(param, out result, out err)))
                    {
                        throw new Exception("Search install info error");
                    }
                }

                //車両IDの更新
                MachineDetailInfo machinedetailinfo;
                // machineID is refreshed here by a name search; a missing machine gives -1 and the
                // confirm step is skipped.
                machineID = SearchHardwareInfo(out machinedetailinfo);

                // Confirmation is set here only; confirm false blocks updates in GetUpdateFile.
                if (machineID >= 0 && machinedetailinfo != null && machinedetailinfo.confirm == false)
                {
                    // Passes confirm true. The other change fields follow the usual compare rules,
                    // so this call also refreshes the row.
                    bool bRet = UpdateHardwareInfo(machinedetailinfo, null, true, false);
                    if (bRet == true)
                    {
                        confirm = true;
                    }
                }

                return true;
            }
            catch (System.Exception e)
            {
                BesOutputLog.OutputError(e.Message);
                result = null;
                err = null;
                return false;
            }
            finally
            {
                if (bm != null)
                {
                    bm.Dispose();
                    bm = null;
                }
            }
        }

        /// <summary>
        /// Check update.
        /// </summary>
        /// <param name="info">InstallDetailInfo</param>
        /// <returns>bool</returns>
        public bool IsUpdate(InstallSearchResult.InstallDetailInfo info)
        {
            // install explicitly false disables updates for the row; null counts as enabled.
            if (info.install.HasValue && !info.install.Value)
            {
                return false;
            }
            // An empty newVersion means nothing is pending.
            if (String.IsNullOrEmpty(info.newVersion))
            {
                return false;
            }
            else if (version == info.newVersion)
            {
                // Example: a device already at the pending version gets nothing for firmware,
                // while a config package is resent only if ChkVPUConfigUpdated finds a changed
                // release date or a different vehicle ID.
                if (ChkVPUConfigUpdated(info))
                    return true;
                else
                    return false;
            }
            else if (String.IsNullOrEmpty(version))
            {
                // Device version unknown: any pending version is sent.
                return true;
            }
            else if (SoftwareID.VPUConfig == softID || SoftwareID.VPUConfig19 == softID || SoftwareID.VPUConfig25 == softID ||
                    SoftwareID.BWCConfig == softID || SoftwareID.BWCConfig30 == softID ||
                    SoftwareID.VPUConfig40 == softID || SoftwareID.BWCConfig40 == softID)
            {
                // Config and firmware families are sent whenever the versions differ, even when
                // the device is newer; the comparison below applies only to the remaining IDs,
                // such as the back-end software.
                return true;
            }
            else if (SoftwareID.VPUFirmware == softID || SoftwareID.VPUFirmware25 == softID ||
                SoftwareID.BWCFirmware == softID || SoftwareID.BWCFirmware30 == softID ||
                SoftwareID.VPUFirmware40 == softID || SoftwareID.BWCFirmware40 == softID) // update 新形式アップデート対応
            {
                return true;
            }
            else if (0 <= VersionComparer.CompareMain(version, info.newVersion))
            {
                // Example for those IDs: device "2.0" and pending "1.5" compare as non-negative,
                // so nothing is sent.
                return false;
            }
            return true;
        }

        /// <summary>
        /// ChkVPUConfigUpdated.
        /// </summary>
        /// <param name="info">InstallDetailInfo</param>
        /// <returns>bool</returns>
        private bool ChkVPUConfigUpdated(InstallSearchResult.InstallDetailInfo info)
        {
            if (SoftwareID.VPUConfig != softID && SoftwareID.VPUConfig19 != softID && SoftwareID.VPUConfig25 != softID &&
                SoftwareID.BWCConfig != softID && SoftwareID.BWCConfig30 != softID &&
                SoftwareID.VPUConfig40 != softID && SoftwareID.BWCConfig40 != softID)
                return false;

            // The comment stores the release date the device last received. Without it, or without
            // a release date, no resend is forced.
            Nullable<DateTime> vpuupdatedate = InstallComment.GetUddateDate(info.installComment);
            if (vpuupdatedate == null)
                return false;

            // Looks up the date of the release for this row's newVersion in the release table.
            Nullable<DateTime> relsoftupdatedate = GetReleasedSoftUpdateDate(info);
            if (relsoftupdatedate == null)
                return false;


            // If the dates differ, the release entry changed after the device received it, and the
            // method returns true.
            if (vpuupdatedate == relsoftupdatedate)
            {
                // Same release: config types other than VPUConfig19 resend only when the vehicle
                // ID recorded in the comment differs from the current one.
                if (SoftwareID.VPUConfig == softID || SoftwareID.VPUConfig25 == softID ||
                    SoftwareID.BWCConfig == softID || SoftwareID.BWCConfig30 == softID ||
                    SoftwareID.VPUConfig40 == softID || SoftwareID.BWCConfig40 == softID)
                {
                    string field5 = InstallComment.GetField5(info.installComment);
                    // Example: the comment holds vehicle A and the current vehicleID is A, so
                    // false; if it is B, true, and the config is resent with the new ID.
                    if (null == field5 || vehicleID == field5)
                    {
                        return false;
                    }
                }
                else
                {
                    // VPUConfig19 with matching dates is never resent.
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Compare info.version and this.version if match recorder version and version is not null.
        /// </summary>
        /// <param name="info">InstallDetailInfo</param>
        /// <returns>Result</returns>
        private bool IsUpdateVersionNowInDB(InstallSearchResult.InstallDetailInfo info)
        {
            // Config rows hold "Complete" rather than a version, so their current version is never
            // synced from the device.
            if (SoftwareID.VPUConfig == softID || SoftwareID.VPUConfig19 == softID || SoftwareID.VPUConfig25 == softID ||
                SoftwareID.BWCConfig == softID || SoftwareID.BWCConfig30 == softID ||
                SoftwareID.VPUConfig40 == softID || SoftwareID.BWCConfig40 == softID)
            {
                return false;
            }

            // Both empty: there is nothing to sync.
            if (String.IsNullOrEmpty(version) && String.IsNullOrEmpty(info.version))
            {
                return false;
            }
            else if (0 == VersionComparer.CompareMain(version, info.version))
            {
                return false;
            }

            // A differing version means the row should take the device's version.
            return true;
        }

        /// <summary>
        /// Compare DB recorder version and this.version if match recorder version and version is not null.
        /// </summary>
        /// <param name="info">InstallDetailInfo</param>
        /// <returns>Result</returns>
        private bool IsUpdateDB(InstallSearchResult.InstallDetailInfo info)
        {
            // An unknown device version never overwrites the DB.
            if (String.IsNullOrEmpty(version))
            {
                return false;
            }
            else if (0 == VersionComparer.CompareMain(version, info.version))
            {
                return false;
            }

            // The versions differ, so the caller records the device's version as Complete.
            return true;
        }

        /// <summary>
        /// Check whether the DB recorder version is "Complete".
        /// </summary>
        /// <returns>Result</returns>
        private bool IsCompleteVpuConfig()
        {
            // Only config IDs carry the "Complete" marker; others return false without a DB call.
            if ((SoftwareID.VPUConfig != softID) && (SoftwareID.VPUConfig19 != softID) && (SoftwareID.VPUConfig25 != softID) &&
                (SoftwareID.BWCConfig != softID) && (SoftwareID.BWCConfig30 != softID) && 
                (SoftwareID.VPUConfig40 != softID) && (SoftwareID.BWCConfig40 != softID))
                return false;

            IMachineManager bm = null;
            try
            {
                bm = CreateBaseInstance.CreateMachineSetting(true);
                DBErrorInfo err;
                InstallSearchResult search;

                InstallSearchParam param = new InstallSearchParam();
                param.sysID = (Int16)RevisionID.REVISIONID_0;
                // Uses the machineID and softID fields, so the machine must already be registered.
                param.machineID = machineID;
                param.softwareID = softID;
                if (!BesErrorUtl.IsSuccess(bm.SearchInstall(param, out search, out err)))
                {
                    throw new Exception("Cannot search install info.");
                }

                if (search.info == null || 0 >= search.info.Count)
                {
                    return false;
                }
                else if (0 == String.Compare("Complete", search.info[0].version, true))
                {
                    // The test ignores case and matches the literal that the config branches
                    // write.
                    return true;
                }

                return false;
            }
            catch
            {
                return false;
            }
            finally
            {
                if (bm != null)
                {
                    bm.Dispose();
                    bm = null;
                }
            }
        }

        /// <summary>
        /// Check whether the DB recorder version is "Complete".
        /// </summary>
        /// <returns>Result</returns>
        private bool IsCompleteVpuConfigEx(int machineID, SoftwareID softID)
        {
            if ((SoftwareID.VPUConfig != softID) && (SoftwareID.VPUConfig19 != softID) && (SoftwareID.VPUConfig25 != softID) &&
                (SoftwareID.BWCConfig != softID) && (SoftwareID.BWCConfig30 != softID) && 
                (SoftwareID.VPUConfig40 != softID) && (SoftwareID.BWCConfig40 != softID))
                return false;

            IMachineManager bm = null;
            try
            {
                bm = CreateBaseInstance.CreateMachineSetting(true);
                DBErrorInfo err;
                InstallSearchResult search;

                InstallSearchParam param = new InstallSearchParam();
                param.sysID = (Int16)RevisionID.REVISIONID_0;
                param.machineID = machineID;
                param.softwareID = softID;
                if (!BesErrorUtl.IsSuccess(bm.SearchInstall(param, out search, out err)))
                {
                    throw new Exception("Cannot search install info.");
                }

                if (search.info == null || 0 >= search.info.Count)
                {
                    return false;
                }
                else
                {
                    // Stays empty if no row among several matches softID, which never equals
                    // "Complete".
                    string version = "";
                    if (search.info.Count > 1)
                    {
                        for (int i = 0; i < search.info.Count; i++)
                        {
                            if (softID == search.info[i].softwareID)
                            {
                                version = search.info[i].version;
                                break;
                            }
                        }
                    }
                    else
                    {
                        version = search.info[0].version;
                    }

                    if (0 == String.Compare("Complete", version, true))
                    {
                        return true;
                    }
                }
                return false;
            }
            catch
            {
                return false;
            }
            finally
            {
                if (bm != null)
                {
                    bm.Dispose();
                    bm = null;
                }
            }
        }

        /// <summary>
        /// Compare info.version and this.version if match new version and newVersion is not null.
        /// </summary>
        /// <returns>Result</returns>
        private bool IsMatchNewVersion()
        {
            IMachineManager bm = null;
            try
            {
                bm = CreateBaseInstance.CreateMachineSetting(true);
                DBErrorInfo err;
                InstallSearchResult search;

                InstallSearchParam param = new InstallSearchParam();
                param.sysID = (Int16)RevisionID.REVISIONID_0;
                param.machineID = machineID;
                param.softwareID = softID;
                if (!BesErrorUtl.IsSuccess(bm.SearchInstall(param, out search, out err)))
                {
                    throw new Exception("Cannot search install info.");
                }

                // No row gives false and the result is ignored. An empty newVersion means nothing
                // pending, so any result is accepted.
                if (search.info == null || 0 >= search.info.Count)
                {
                    return false;
                } if (String.IsNullOrEmpty(search.info[0].newVersion))
                {
                    return true;
                }

                // Case-insensitive string equality, not a version compare: "1.0" and "1.00" do not
                // match.
                bool ret = (0 == String.Compare(version, search.info[0].newVersion, true));

                //Check update target and vehicleID, releasedDate if hardware target
                if (SoftwareID.VPUConfig != softID && SoftwareID.VPUConfig19 != softID && SoftwareID.VPUConfig25 != softID &&
                    SoftwareID.BEAdmin != softID && SoftwareID.BEOperate != softID &&
                    SoftwareID.BWCConfig != softID && SoftwareID.BWCConfig30 != softID &&
                    SoftwareID.VPUConfig40 != softID && SoftwareID.BWCConfig40 != softID)
                {
                    // Firmware and camera IDs stop here; only config and back-end software also
                    // check the release date.
                    return ret;
                }

                if (!ret)
                {
                    return ret;
                }

                Nullable<DateTime> relsoftupdatedate;
                GetReleasedSoftUpdateDate(softID, search.info[0].newVersion, out relsoftupdatedate);
                // Release missing: fall back to the plain version match.
                if (relsoftupdatedate == null)
                {
                    return ret;
                }

                Nullable<DateTime> vpuupdatedate = InstallComment.GetUddateDate(search.info[0].installComment);
                if (vpuupdatedate == null)
                {
                    // The release date is known but the comment has none: treated as no match, so
                    // UpdateResult records nothing.
                    return false;
                }

                // Example: same version, but the release was registered again with a new date, so
                // the dates differ and the result is ignored.
                return (relsoftupdatedate == vpuupdatedate);
            }
            catch
            {
                return false;
            }
            finally
            {
                if (bm != null)
                {
                    bm.Dispose();
                    bm = null;
                }
            }
        }

        /// <summary>
        /// Compare info.version and this.version if match new version and newVersion is not null.
        /// </summary>
        /// <param name="machineID">Target machine number</param>
        /// <param name="softID">SoftwareID</param>
        /// <param name="version">version</param>
        /// <returns>Result</returns>
        private bool IsMatchNewVersionEx(int machineID, SoftwareID softID, String version)
        {
            IMachineManager bm = null;
            try
            {
                bm = CreateBaseInstance.CreateMachineSetting(true);
                DBErrorInfo err;
                InstallSearchResult search;

                InstallSearchParam param = new InstallSearchParam();
                param.sysID = (Int16)RevisionID.REVISIONID_0;
                param.machineID = machineID;
                param.softwareID = softID;
                if (!BesErrorUtl.IsSuccess(bm.SearchInstall(param, out search, out err)))
                {
                    throw new Exception("Cannot search install info.");
                }

                if (search.info == null || 0 >= search.info.Count)
                {
                    return false;
                }
                else
                {
                    // The empty defaults mean a row among several that matches nothing behaves
                    // like an empty newVersion and accepts any result.
                    string newVersion = "";
                    string installComment = "";
                    if (search.info.Count > 1)
                    {
                        for (int i = 0; i < search.info.Count; i++)
                        {
                            if (softID == search.info[i].softwareID)
                            {
                                newVersion = search.info[i].newVersion;
                                installComment = search.info[i].installComment;
                                break;
                            }
                        }
                    }
                    else
                    {
                        newVersion = search.info[0].newVersion;
                        installComment = search.info[0].installComment;
                    }

                    if (String.IsNullOrEmpty(newVersion))
                    {
                        return true;
                    }

                    // Compares the version parameter, which hides the field here.
                    bool ret = (0 == String.Compare(version, newVersion, true));

                    //Check update target and vehicleID, releasedDate if hardware target
                    if (SoftwareID.VPUConfig != softID && SoftwareID.VPUConfig19 != softID && SoftwareID.VPUConfig25 != softID &&
                        SoftwareID.BEAdmin != softID && SoftwareID.BEOperate != softID &&
                        SoftwareID.BWCConfig != softID && SoftwareID.BWCConfig30 != softID &&
                        SoftwareID.VPUConfig40 != softID && SoftwareID.BWCConfig40 != softID)
                    {
                        return ret;
                    }

                    if (!ret)
                    {
                        return ret;
                    }

                    Nullable<DateTime> relsoftupdatedate;
                    GetReleasedSoftUpdateDate(softID, newVersion, out relsoftupdatedate);
                    if (relsoftupdatedate == null)
                    {
                        return ret;
                    }

                    Nullable<DateTime> vpuupdatedate = InstallComment.GetUddateDate(installComment);
                    if (vpuupdatedate == null)
                    {
                        return false;
                    }

                    return (relsoftupdatedate == vpuupdatedate);
                }
            }
            catch
            {
                return false;
            }
            finally
            {
                if (bm != null)
                {
                    bm.Dispose();
                    bm = null;
                }
            }
        }

        /// <summary>
        /// Update Machine_Info.
        /// </summary>
        /// <param name="comment">InstallComment Out</param>
        /// <returns>bool</returns>
        private bool GetUpdateFile(out string comment)
        {
            IMachineManager bm = null;
            bool ret = false;
            comment = null;
            try
            {
                bm = CreateBaseInstance.CreateMachineSetting(true);
                DBErrorInfo err;
                InstallSearchResult search;
                InstallSearchParam sprm = new InstallSearchParam();
                sprm.sysID = (Int16)RevisionID.REVISIONID_0;
                sprm.machineID = machineID;
                sprm.softwareID = softID;

                // Back-end software creates its install row from the release table, as the
                // recorder does not report it.
                if (SoftwareID.BEAdmin == softID || SoftwareID.BEOperate == softID)
                {
                    // Back-end software builds or advances its row from the release table before
                    // deciding.
                    if (!(SetNewestReleaseSoftToInstallInfo(sprm, out search, out err)))
                    {
                        throw new Exception("Cannot set newest install info.");
                    }
                }
                else
                {
                    if (!BesErrorUtl.IsSuccess(bm.SearchInstall(sprm, out search, out err)))
                    {
                        throw new Exception("Cannot search install info.");
                    }
                }

                // Only the first install row is examined; the search is keyed by machine and
                // softID.
                if (search.info != null && 0 < search.info.Count)
                {
                    if (IsUpdate(search.info[0])) // update
                    {
                        // Syncs the current version reported by the device into the DB before
                        // deciding.
                        if (IsUpdateVersionNowInDB(search.info[0]))
                        {
                            // The result is ignored; the decision goes on either way.
                            UpdateInstallInfo(version, null, null, null);
                        }

                        // Not confirmed, or an update disabled by ModifySoftwareID: report nothing
                        // to send.
                        if (!confirm || !update)
                        {
                            file = null;
                            // version is cleared too, so Version no longer shows the device's
                            // version once this check has run.
                            version = null;
                        }
                        else
                        {
                            // Version now reports the package version to be sent.
                            version = search.info[0].newVersion;
                            comment = "";
                            // Null when the release folder is missing or empty; version is then
                            // cleared so no transfer is attempted.
                            file = SearchReleasedPath(search.info[0], out comment);
                            if (file == null)
                            {
                                version = null;
                            }
                        }
                    }
                    else
                    {
                        // Already current but the DB differs, so record it as Complete.
                        if (IsUpdateDB(search.info[0]))
                        {
                            if (SoftwareID.VPUConfig != softID && SoftwareID.VPUConfig19 != softID && SoftwareID.VPUConfig25 != softID &&
                                SoftwareID.BWCConfig != softID && SoftwareID.BWCConfig30 != softID &&
                                SoftwareID.VPUConfig40 != softID && SoftwareID.BWCConfig40 != softID)
                            {
                                UpdateInstallInfo(version, null, InstallStatus.Complete, null);
                            }
                            else
                            {
                                UpdateInstallInfo("Complete", "", InstallStatus.Complete, null);
                            }
                            file = null;
                            version = null;
                        }
                        else
                        {
                            // Neither an update nor a change to the DB: both outputs are cleared.
                            file = null;
                            version = null;
                        }
                    }
                }
                else
                {
                    // First contact for this software: row created as Complete at the reported
                    // version.
                    RegistInstallInfo(version, null, InstallStatus.Complete, null, false);
                    // version is cleared after the row is written, so Version reads null from here
                    // on.
                    version = null;
                    file = null;
                }

                ret = true;
            }
            catch (System.Exception e)
            {
                BesOutputLog.OutputError(e.Message);
            }
            finally
            {
                if (bm != null)
                {
                    bm.Dispose();
                    bm = null;
                }
            }
            // True means the decision ran, not that a file was chosen; callers check UpdateFile
            // for that.
            return ret;
        }

        /// <summary>
        /// Update Machine_Info.
        /// </summary>
        /// <param name="comment">InstallComment Out</param>
        /// <returns>bool</returns>
        private bool GetUpdateVPUFirmFile(bool bUpdate, out string comment)
        {
            IMachineManager bm = null;
            bool ret = false;
            comment = null;
            try
            {
                bm = CreateBaseInstance.CreateMachineSetting(true);
                DBErrorInfo err;
                InstallSearchResult search;
                InstallSearchParam sprm = new InstallSearchParam();
                sprm.sysID = (Int16)RevisionID.REVISIONID_0;
                sprm.machineID = machineID;
                sprm.softwareID = softID;

                if (SoftwareID.BEAdmin == softID || SoftwareID.BEOperate == softID)
                {
                    if (!(SetNewestReleaseSoftToInstallInfo(sprm, out search, out err)))
                    {
                        throw new Exception("Cannot set newest install info.");
                    }
                }
                else
                {
                    if (!BesErrorUtl.IsSuccess(bm.SearchInstall(sprm, out search, out err)))
                    {
                        throw new Exception("Cannot search install info.");
                    }
                }
                if (search.info != null && 0 < search.info.Count)
                {
                    // bUpdate false sends every existing row to the else branch, which also skips
                    // the DB sync, so only file and version are cleared.
                    if (IsUpdate(search.info[0]) && bUpdate != false) // update
                    {
                        if (IsUpdateVersionNowInDB(search.info[0]))
                        {
                            UpdateInstallInfo(version, null, null, null);
                        }

                        if (!confirm || !update)
                        {
                            file = null;
                            version = null;
                        }
                        else
                        {
                            version = search.info[0].newVersion;
                            comment = "";
                            file = SearchReleasedPath(search.info[0], out comment);
                            if (file == null)
                            {
                                version = null;
                            }
                        }
                    }
                    else
                    {
                        if (IsUpdateDB(search.info[0]) && bUpdate != false)
                        {
                            if (SoftwareID.VPUConfig != softID && SoftwareID.VPUConfig19 != softID && SoftwareID.VPUConfig25 != softID &&
                                SoftwareID.BWCConfig != softID && SoftwareID.BWCConfig30 != softID &&
                                SoftwareID.VPUConfig40 != softID && SoftwareID.BWCConfig40 != softID)
                            {
                                UpdateInstallInfo(version, null, InstallStatus.Complete, null);
                            }
                            else
                            {
                                UpdateInstallInfo("Complete", "", InstallStatus.Complete, null);
                            }
                            file = null;
                            version = null;
                        }
                        else
                        {
                            file = null;
                            version = null;
                        }
                    }
                }
                else
                {
                    // A missing row is still created even when bUpdate is false.
                    RegistInstallInfo(version, null, InstallStatus.Complete, null, false);
                    version = null;
                    file = null;
                }

                ret = true;
            }
            catch (System.Exception e)
            {
                BesOutputLog.OutputError(e.Message);
            }
            finally
            {
                if (bm != null)
                {
                    bm.Dispose();
                    bm = null;
                }
            }
            return ret;
        }

        /// <summary>
        /// Update Machine_Info.
        /// </summary>
        /// <param name="comment">InstallComment Out</param>
        /// <returns>bool</returns>
        private bool GetUpdateCameraFile(ref FileUploadUpdateArgs e, out string comment)
        {
            IMachineManager bm = null;
            bool ret = false;
            comment = null;
            try
            {
                bm = CreateBaseInstance.CreateMachineSetting(true);
                DBErrorInfo err;
                InstallSearchResult search;
                InstallSearchParam sprm = new InstallSearchParam();
                sprm.sysID = (Int16)RevisionID.REVISIONID_0;
                sprm.machineID = machineID;
                sprm.softwareID = softID;

                // Only the aggregate camera ID is handled; any other ID fails without DB changes.
                if (SoftwareID.CameraFirmwareAll == softID)
                {
                    if (!BesErrorUtl.IsSuccess(bm.SearchInstall(sprm, out search, out err)))
                    {
                        throw new Exception("Cannot search install info.");
                    }
                }
                else
                {
                    return false;
                }

                if (search.info != null && 0 < search.info.Count)
                {
                    bool fupdate = false;

                    // The version reported by a matching camera, per install row. An empty value
                    // means no matching camera was seen.
                    string[] candver = new string[search.info.Count];
                    // アップロードされた機器のバージョンを一旦取得
                    if (((UploadUpdateArgsOfCameraFirmwareForServer)e).CameraHardwareInfo.Length > 0)
                    {
                        // Each row is checked against every uploaded camera.
                        for (int i = 0; i < search.info.Count; i++)
                        {
                            int mid = search.info[i].machineID;
                            SoftwareID sid = search.info[i].softwareID;
                            string cver = search.info[i].version;
                            string nver = search.info[i].newVersion;
                            bool fupd = false;
                            string fver = "";

                            // Reset for each row, so rows with no matching camera stay empty and
                            // are skipped in the DB pass.
                            candver[i] = "";

                            if (IsCameraSoftwareID(sid))
                            {
                                if (!search.info[i].install.HasValue || search.info[i].install.Value)
                                {
                                    // Rows without a pending version are not compared; candver
                                    // stays empty for them.
                                    if (!String.IsNullOrEmpty(search.info[i].newVersion))
                                    {
                                        for (int j = 0; j < ((UploadUpdateArgsOfCameraFirmwareForServer)e).CameraHardwareInfo.Length; j++)
                                        {
                                            // A null port becomes 0 and fails the slot test.
                                            int port = ((UploadUpdateArgsOfCameraFirmwareForServer)e).CameraHardwareInfo[j].port != null ? ((UploadUpdateArgsOfCameraFirmwareForServer)e).CameraHardwareInfo[j].port.Value : 0;
                                            string camsname = ((UploadUpdateArgsOfCameraFirmwareForServer)e).CameraHardwareInfo[j].cameraModel;
                                            string curfirmverstr = "";
                                            string curfirmfilestr = "";
                                            // fupd marks that some camera differs from the new
                                            // version. fupdate marks that the upload should carry
                                            // update data, which is suppressed when the staged
                                            // file already has the new version.
                                            if (port >= 1 && port <= 5)
                                            {
                                                if (SoftwareIDToFrimNo(sid) == 1)
                                                {
                                                    curfirmverstr = ((UploadUpdateArgsOfCameraFirmwareForServer)e).CameraHardwareInfo[j].fw1Version;
                                                    curfirmfilestr = ((UploadUpdateArgsOfCameraFirmwareForServer)e).CameraHardwareInfo[j].fw1Filename;
                                                }
                                                else if (SoftwareIDToFrimNo(sid) == 2)
                                                {
                                                    curfirmverstr = ((UploadUpdateArgsOfCameraFirmwareForServer)e).CameraHardwareInfo[j].fw2Version;
                                                    curfirmfilestr = ((UploadUpdateArgsOfCameraFirmwareForServer)e).CameraHardwareInfo[j].fw2Filename;
                                                }
                                                else
                                                {
                                                    continue;
                                                }

                                                // A camera affects a row only when its model matches
                                                // the row's model name.
                                                if (SoftwareIDToModelName(sid) == camsname)
                                                {
                                                    // Example: pending 2.0, camera running 1.0 and
                                                    // staged file 1.5: fupd is set, and because the file
                                                    // is not 2.0, fupdate too; a staged file at 2.0
                                                    // leaves fupdate unchanged.
                                                    if (UtilFunc.checkVersionStr(nver, curfirmverstr) != 0)
                                                    {
                                                        fupd = true;
                                                        fver = curfirmverstr;

                                                        if (curfirmfilestr != "")
                                                        {
                                                            string filever = "";
                                                            if (UtilFunc.GetCameraFirmVersion(curfirmfilestr, out filever))
                                                            {
                                                                // ファームウェア更新ファイルが新バージョンより低ければ何もしない
                                                                if (UtilFunc.checkVersionStr(nver, filever) != 0)
                                                                {
                                                                    fupdate = true;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // 形式情報が不明なものは通す
                                                                fupdate = true;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // 更新ファイルがないものは通す
                                                            fupdate = true;
                                                        }
                                                    }
                                                    // The last matching camera overwrites earlier ones.
                                                    candver[i] = curfirmverstr;
                                                }
                                            }
                                        }
                                        // フェールセーフ更新対応
                                        if (fupd)
                                        {
                                            // The released path for this row becomes the update
                                            // data. comment is overwritten for each row, so the
                                            // out value ends up holding the last row processed.
                                            string candcmnt = "";
                                            candcmnt = SearchReleasedPathEx(search.info[i], out comment);
                                            if (candcmnt != null)
                                            {
                                                ((UploadUpdateArgsOfCameraFirmwareForServer)e).SetUpdateData(candcmnt, nver, (int)sid, cver, comment);
                                            }
                                            // Keeps the version of a differing camera so the DB
                                            // shows an out-of-date one.
                                            candver[i] = fver;
                                        }
                                    }
                                }
                            }
                        }
                        // アップデートをかけない場合はアップロードデータを捨てて設定
                        if (!confirm || !update)
                        {
                            // Unconfirmed or disabled: the collected update data is dropped
                            // further below by ClearUpdateData.
                            fupdate = false;
                        }
                    }
                    // DB更新
                    for (int i = 0; i < search.info.Count; i++)
                    {
                        if (IsCameraSoftwareID(search.info[i].softwareID) && !String.IsNullOrEmpty(candver[i]))
                        {
                            // Camera already on the new version: mark Complete unless the DB
                            // already says so.
                            if (UtilFunc.checkVersionStr(search.info[i].newVersion, candver[i]) == 0)
                            {
                                // Version and status already match, so nothing is written.
                                if (UtilFunc.checkVersionStr(search.info[i].version, candver[i]) == 0 &&
                                    search.info[i].status == InstallStatus.Complete)
                                {
                                    continue; // 現行バージョンを変更する必要なし
                                }
                                // Status Complete also stamps the install date.
                                this.UpdateInstallInfoEx(search.info[i].machineID, search.info[i].softwareID,
                                    candver[i], null, InstallStatus.Complete, null);
                            }
                            else
                            {
                                if (UtilFunc.checkVersionStr(search.info[i].version, candver[i]) != 0)
                                {
                                    // The camera is still behind: its version is recorded and the
                                    // status is left as is.
                                    this.UpdateInstallInfoEx(search.info[i].machineID, search.info[i].softwareID,
                                        candver[i], null, null, null);
                                }
                            }
                        }
                    }

                    // アップデートをかけない場合は以下のケース用にアップロードデータを捨てて設定
                    if (!fupdate)
                    {
                        ((UploadUpdateArgsOfCameraFirmwareForServer)e).ClearUpdateData();
                    }
                }

                // 対象機種が見つからなかった場合をチェック
                SoftwareID[] cameraIDs = CameraSoftwareIDList();
                // No install rows at all: one Complete row is created for each camera ID.
                if (search.info == null)
                {
                    for (int i = 0; i < cameraIDs.Length; i++)
                    {
                        RegistInstallInfoEx(machineID, cameraIDs[i], null, null, InstallStatus.Complete, null, false);
                    }
                }
                else if (search.info.Count < cameraIDs.Length + 1)
                {
                    // Fewer rows than camera IDs plus one: each camera ID without a row gets a
                    // Complete row; rows are only added, never removed.
                    for (int i = 0; i < cameraIDs.Length; i++)
                    {
                        SoftwareID candid = cameraIDs[i];
                        bool found = false;
                        for (int j = 0; j < search.info.Count; j++)
                        {
                            if (search.info[j].softwareID == candid)
                            {
                                found = true;
                            }
                        }
                        if (!found)
                        {
                            RegistInstallInfoEx(machineID, candid, null, null, InstallStatus.Complete, null, false);
                        }
                    }
                }
                
                // Reached even when no row was written; creating missing rows does not change the
                // result.
                ret = true;
            }
            catch (System.Exception ex)
            {
                BesOutputLog.OutputError(ex.Message);
            }
            finally
            {
                if (bm != null)
                {
                    bm.Dispose();
                    bm = null;
                }
            }
            return ret;
        }

        /// <summary>
        /// Unregist Install_Info
        /// </summary>
        /// <param name="confirm">confirm flag</param>
        /// <returns>ErrorID</returns>
        private bool UnRegistInstallInfo(Nullable<bool> confirm)
        {
            IMachineManager bm = null;
            bool ret = false;
            try
            {
                DBErrorInfo err;
                InstallDel del = new InstallDel();
                // Deletes the row for this instance's machineID and softID.
                del.machineID = machineID;
                del.softwareID = softID;
                bm = CreateBaseInstance.CreateMachineSetting(true);
                if (!BesErrorUtl.IsSuccess(bm.DelInstall(del, out err)))
                {
                    throw new Exception("Change install info error");
                }

                // A null confirm leaves the machine's approval flag untouched.
                if (null != confirm)
                {
                    MachineChangeInfo chg = new MachineChangeInfo();
                    chg.reqInfo.machineID = machineID;
                    chg.optInfo.confirm = confirm;
                    if (!BesErrorUtl.IsSuccess(bm.ChangeMachineInfo(chg, out err)))
                    {
                        throw new Exception("Change machine error");
                    }
                }
                ret = true;
            }
            catch (System.Exception e)
            {
                BesOutputLog.OutputError(e.Message);
            }
            finally
            {
                if (bm != null)
                {
                    bm.Dispose();
                    bm = null;
                }
            }
            return ret;
        }

        /// <summary>
        /// Regist Install_Info
        /// </summary>
        /// <param name="version">Currently applied version</param>
        /// <param name="newversion">Update version</param>
        /// <param name="status">Executin status</param>
        /// <param name="comment">InstallComment</param>
        /// <param name="setInstDate">Set install_date flag</param>
        /// <returns>ErrorID</returns>
        private bool RegistInstallInfo(string version, string newversion, InstallStatus status, string comment, bool setInstDate)
        {
            IMachineManager bm = null;
            bool ret = false;
            try
            {
                // Nulls become empty strings, so the add never receives a null version.
                if (null == version)
                {
                    version = string.Empty;
                }
                if (null == newversion)
                {
                    newversion = string.Empty;
                }

                DBErrorInfo err;
                InstallSet set = new InstallSet();
                set.reqInfo.machineID = machineID;
                set.reqInfo.softwareID = softID;
                // New rows are always enabled for install.
                set.optInfo.install = true;
                set.optInfo.version = version;
                set.optInfo.newVersion = newversion;
                set.optInfo.status = status;
                set.optInfo.installComment = comment;
                set.optInfo.lastUpdate = DateTime.Now;

                bm = CreateBaseInstance.CreateMachineSetting(true);
                if (!BesErrorUtl.IsSuccess(bm.AddInstall(set, out err)))
                {
                    throw new Exception("Add install info error");
                }

                // Every caller shown passes false, so every new row also gets the fixed install
                // date from the change below; that change's result is not checked.
                if (!setInstDate)
                {
                    InstallChangeInfo chg = new InstallChangeInfo();
                    chg.reqInfo.machineID = machineID;
                    chg.reqInfo.softwareID = softID;
                    chg.optInfo.version = null;
                    chg.optInfo.newVersion = null;
                    chg.optInfo.lastUpdate = null;
                    chg.optInfo.status = null;
                    chg.optInfo.installComment = null;
                    //アップデートをすればInstallDateは入力される。レコーダからバージョンが取れない場合は
                    //強制的にInstallDateに空文字を入れる。
                    chg.optInfo.installDate = new DateTime(1753, 1, 1);
                    BesErrorUtl.IsSuccess(bm.ChangeInstallInfo(chg, out err));
                }

                ret = true;
            }
            catch (System.Exception e)
            {
                BesOutputLog.OutputError(e.Message);
            }
            finally
            {
                if (bm != null)
                {
                    bm.Dispose();
                    bm = null;
                }
            }
            return ret;
        }

        /// <summary>
        /// Regist Install_Info
        /// </summary>
        /// <param name="machineID">Target machine number</param>
        /// <param name="version">Currently applied version</param>
        /// <param name="newversion">Update version</param>
        /// <param name="status">Executin status</param>
        /// <param name="comment">InstallComment</param>
        /// <param name="setInstDate">Set install_date flag</param>
        /// <returns>ErrorID</returns>
        private bool RegistInstallInfoEx(int machineID, SoftwareID softID, string version, string newversion, InstallStatus status, string comment, bool setInstDate)
        {
            IMachineManager bm = null;
            bool ret = false;
            try
            {
                if (null == version)
                {
                    version = string.Empty;
                }
                if (null == newversion)
                {
                    newversion = string.Empty;
                }

                DBErrorInfo err;
                InstallSet set = new InstallSet();
                // Same steps as RegistInstallInfo, but with explicit machine and software IDs, so
                // camera rows can be added for a machine.
                set.reqInfo.machineID = machineID;
                set.reqInfo.softwareID = softID;
                set.optInfo.install = true;
                set.optInfo.version = version;
                set.optInfo.newVersion = newversion;
                set.optInfo.status = status;
                set.optInfo.installComment = comment;
                set.optInfo.lastUpdate = DateTime.Now;

                bm = CreateBaseInstance.CreateMachineSetting(true);
                if (!BesErrorUtl.IsSuccess(bm.AddInstall(set, out err)))
                {
                    throw new Exception("Add install info error");
                }

                if (!setInstDate)
                {
                    InstallChangeInfo chg = new InstallChangeInfo();
                    chg.reqInfo.machineID = machineID;
                    chg.reqInfo.softwareID = softID;
                    chg.optInfo.version = null;
                    chg.optInfo.newVersion = null;
                    chg.optInfo.lastUpdate = null;
                    chg.optInfo.status = null;
                    chg.optInfo.installComment = null;
                    //アップデートをすればInstallDateは入力される。レコーダからバージョンが取れない場合は
                    //強制的にInstallDateに空文字を入れる。
                    chg.optInfo.installDate = new DateTime(1753, 1, 1);
                    BesErrorUtl.IsSuccess(bm.ChangeInstallInfo(chg, out err));
                }

                ret = true;
            }
            catch (System.Exception e)
            {
                BesOutputLog.OutputError(e.Message);
            }
            finally
            {
                if (bm != null)
                {
                    bm.Dispose();
                    bm = null;
                }
            }
            return ret;
        }

        /// <summary>
        /// Update Install_Info
        /// </summary>
        /// <param name="version">Currently applied version</param>
        /// <param name="newversion">Update version</param>
        /// <param name="stat">Executin status</param>
        /// <param name="comment">InstallComment</param>
        /// <returns>ErrorID</returns>
        private bool UpdateInstallInfo(string version, string newversion, Nullable<InstallStatus> stat, string comment)
        {
            IMachineManager bm = null;
            bool ret = false;
            try
            {
                bm = CreateBaseInstance.CreateMachineSetting(true);
                DBErrorInfo err;
                InstallChangeInfo chg = new InstallChangeInfo();
                // Targets the row for the machineID and softID fields, so registration must have
                // set machineID first.
                chg.reqInfo.machineID = machineID;
                chg.reqInfo.softwareID = softID;
                // Callers pass null for columns they do not mean to change; an empty string is a
                // real value, as in the config paths that clear newVersion with "".
                chg.optInfo.version = version;
                chg.optInfo.newVersion = newversion;
                // lastUpdate is stamped on every call.
                chg.optInfo.lastUpdate = DateTime.Now;
                chg.optInfo.status = stat;
                chg.optInfo.installComment = comment;
                //⑤ADD_20150403_事前アップデート動作改修
                Nullable<DateTime> updatedate;
                // Install date is stamped only when the status becomes Complete, and is otherwise
                // sent as null.
                if (InstallStatus.Complete == stat)
                {
                    updatedate = DateTime.Now;
                }
                else
                {
                    updatedate = null;
                }
                chg.optInfo.installDate = updatedate;
                if (!BesErrorUtl.IsSuccess(bm.ChangeInstallInfo(chg, out err)))
                {
                    throw new Exception("Change install info error");
                }
                ret = true;
            }
            catch (System.Exception e)
            {
                BesOutputLog.OutputError(e.Message);
            }
            finally
            {
                if (bm != null)
                {
                    bm.Dispose();
                    bm = null;
                }
            }
            return ret;
        }

        /// <summary>
        /// Update Install_Info
        /// </summary>
        /// <param name="machineID">Target machine number</param>
        /// <param name="version">Currently applied version</param>
        /// <param name="newversion">Update version</param>
        /// <param name="stat">Executin status</param>
        /// <param name="comment">InstallComment</param>
        /// <returns>ErrorID</returns>
        private bool UpdateInstallInfoEx(int machineID, SoftwareID softID, string version, string newversion, Nullable<InstallStatus> stat, string comment)
        {
            IMachineManager bm = null;
            bool ret = false;
            try
            {
                bm = CreateBaseInstance.CreateMachineSetting(true);
                DBErrorInfo err;
                InstallChangeInfo chg = new InstallChangeInfo();
                // Identical to UpdateInstallInfo apart from the explicit IDs.
                chg.reqInfo.machineID = machineID;
                chg.reqInfo.softwareID = softID;
                chg.optInfo.version = version;
                chg.optInfo.newVersion = newversion;
                chg.optInfo.lastUpdate = DateTime.Now;
                chg.optInfo.status = stat;
                chg.optInfo.installComment = comment;
                //⑤ADD_20150403_事前アップデート動作改修
                Nullable<DateTime> updatedate;
                if (InstallStatus.Complete == stat)
                {
                    updatedate = DateTime.Now;
                }
                else
                {
                    updatedate = null;
                }
                chg.optInfo.installDate = updatedate;
                if (!BesErrorUtl.IsSuccess(bm.ChangeInstallInfo(chg, out err)))
                {
                    throw new Exception("Change install info error");
                }
                ret = true;
            }
            catch (System.Exception e)
            {
                BesOutputLog.OutputError(e.Message);
            }
            finally
            {
                if (bm != null)
                {
                    bm.Dispose();
                    bm = null;
                }
            }
            return ret;
        }

        /// <summary>
        /// Set MachineType.
        /// </summary>
        /// <param name="info">target info</param>
        private void SetMachineType(HardwareInfo info)
        {
            // Unknown type strings map to Nothing, which makes registration a no-op.
            if ("BackEndOperate" == info.type)
            {
                type = MachineType.BEOperate;
            }
            else if ("BackEndAdmin" == info.type)
            {
                type = MachineType.BEAdmin;
            }
            else if ("FrontEnd" == info.type)
            {
                type = MachineType.FrontEnd;
            }
            else if ("ControlPanel" == info.type)
            {
                type = MachineType.ControlPanel;
            }
            else if ("VPU" == info.type)
            {
                // The "VPU" type string maps to VPUSetting; SetHWInfoName separately checks for
                // the name "VPU".
                type = MachineType.VPUSetting;
            }
            else if ("FrontEndStreaming" == info.type)
            {
                type = MachineType.FrontEndStream;
            }
            else if ("VPUStreaming" == info.type)
            {
                type = MachineType.VPUStream;
            }
            else if ("BWC" == info.type)
            {
                // The "BWC" type string also turns on serial matching in RegistHardwareInfo, which
                // reads Hardware.type directly.
                type = MachineType.BWCSetting;
            }
            else
            {
                type = MachineType.Nothing;
            }
        }

        /// <summary>
        /// Delete all hardware info of type assigned.
        /// </summary>
        /// <param name="type">MachineType</param>
        public static void ClearMachineInfoAll(MachineType type)
        {
            IMachineManager bm = null;
            try
            {
                DBErrorInfo err;
                MachineSearchResult sres;
                MachineSearchParam sprm = new MachineSearchParam();
                sprm.sysID = (Int16)RevisionID.REVISIONID_0;
                // Every row of this type is deleted, with no name filter.
                sprm.type = type;

                bm = CreateBaseInstance.CreateMachineSetting(true);
                if (!BesErrorUtl.IsSuccess(bm.SearchMachine(sprm, out sres, out err)))
                {
                    throw new Exception("Search machine error");
                }
                else if (sres.info == null)
                {
                    return;
                }

                for (int i = 0; i < sres.info.Count; i++)
                {
                    MachineDel del = new MachineDel();
                    del.machineID = sres.info[i].machineID; ;
                    // Delete errors for a row are ignored and the loop goes on.
                    bm.DelMachine(del, out err);
                }
            }
            catch (System.Exception)
            {
                return;
            }
            finally
            {
                if (bm != null)
                {
                    bm.Dispose();
                    bm = null;
                }
            }
        }

        /// <summary>
        /// Delete all hardware info of type assigned.
        /// </summary>
        /// <param name="type">MachineType</param>
        public static void ClearMachineInfo(MachineType type, string ipaddress)
        {
            IMachineManager bm = null;
            try
            {
                DBErrorInfo err;
                MachineSearchResult sres;
                MachineSearchParam sprm = new MachineSearchParam();
                sprm.sysID = (Int16)RevisionID.REVISIONID_0;
                sprm.type = type;
                // The IP filter is added to the type filter; every match is deleted, not only the
                // first.
                sprm.ipAddress = ipaddress;

                bm = CreateBaseInstance.CreateMachineSetting(true);
                if (!BesErrorUtl.IsSuccess(bm.SearchMachine(sprm, out sres, out err)))
                {
                    throw new Exception("Search machine error");
                }
                else if (sres.info == null)
                {
                    return;
                }

                for (int i = 0; i < sres.info.Count; i++)
                {
                    MachineDel del = new MachineDel();
                    del.machineID = sres.info[i].machineID; ;
                    // Each row is deleted on its own; errors are ignored.
                    bm.DelMachine(del, out err);
                }
            }
            catch (System.Exception)
            {
                return;
            }
            finally
            {
                if (bm != null)
                {
                    bm.Dispose();
                    bm = null;
                }
            }
        }

        /// <summary>
        /// adding vehicleID to VPUConfig from FE and rezip it
        /// </summary>
        /// <param name="version">version file</param>
        /// <param name="before">before zip folder path</param>
        /// <param name="after">before zip folder path</param>
        private void addVehicleID(string version, ref string before, ref string after)
        {
            object[] objs;
            string[] searchFiles, notSearchFiles;

            bool isSucc;
            // Unpacks the recorder settings package, injects the vehicle ID, prunes classify tags,
            // and repacks it into a new temp folder returned through after.
            string configFile = "VPUSetting.crgz";
            // Stays -1 until a ConfigApplication object is found.
            int confignumber = -1;
            // The vehicle ID is stored at index 4 of ConfigApplication.FieldDefault.
            int vehicleIdIndex = 4;

            //解凍する
            if (version == "4.0")
            {
                string modelName = string.Empty;
                string recorderVersion = string.Empty;
                // Versions "4.0" and "2.5" use their own decompressors; the model name and
                // recorder version outputs are discarded.
                isSucc = ConfigZip.DecompressVer40(
                    System.IO.Path.Combine(before, configFile),
                    before,
                    VpuVer40_Detail.CMDecompress,
                    out objs, out searchFiles, out notSearchFiles, out modelName, out recorderVersion);
            }
            else if (version == "2.5")
            {
                string modelName = string.Empty;
                string recorderVersion = string.Empty;
                isSucc = ConfigZip.DecompressVer30(
                    System.IO.Path.Combine(before, configFile),
                    before,
                    VpuVer30_Detail.CMDecompress,
                    out objs, out searchFiles, out notSearchFiles, out modelName, out recorderVersion);
            }
            else
            {
                // Every other version uses the generic format.
                isSucc = ConfigZip.Decompress(
                    System.IO.Path.Combine(before, configFile),
                    before,
                    out objs, out searchFiles, out notSearchFiles);
            }
            if (!isSucc)
            {
                //    補足：解凍失敗
                throw new Exception("Err UploadUpdateTrans(ConfigZip.Decompress)");
            }

            //設定ファイル(FE)の情報を準備
            if (null != objs)
            {
                // The last element is never examined.
                for (int i = 0; i < objs.Length - 1; i++)
                {
                    if (objs[i] is ConfigApplication)
                    {
                        // Only the first ConfigApplication is edited.
                        confignumber = i;
                        break;
                    }
                }
            }

            // A package without ConfigApplication cannot carry a vehicle ID, so it is rejected.
            if (-1 != confignumber)
            {
                ((ConfigApplication)objs[confignumber]).FieldDefault[vehicleIdIndex] = (vehicleID == null) ? "" : vehicleID;
            }
            else
            {
                //    補足：VehicleID情報を取得できない。
                throw new Exception("Err UploadUpdateTrans(SetVehicleID)");
            }

            //分類タグの更新
            int classifyIndex = -1;
            int defClassifyIndex = -1;
            int cfnRuleIndex = -1;
            ClassifyTagList classifyTagList = null;
            DefaultClassifyTag defaultClassify = null;
            CFNRule cfnRule = null;
            // If objs holds several objects of a type, the last one wins.
            for (int i = 0; i < objs.Length; i++)
            {
                if (objs[i] is ClassifyTagList)
                {
                    classifyTagList = (ClassifyTagList)objs[i];
                    classifyIndex = i;
                }
                if (objs[i] is DefaultClassifyTag)
                {
                    defaultClassify = (DefaultClassifyTag)objs[i];
                    defClassifyIndex = i;
                }
                if (objs[i] is CFNRule)
                {
                    cfnRule = (CFNRule)objs[i];
                    cfnRuleIndex = i;
                }
                //FE_Name配列の初期化ロジックは行わない
                //ユーザ配列を同じ順番に読み込んでいないため
            }
            // 分類タグ（タグ配列・初期設定値・机番設定）の更新をする。
            updateClassifyInfo(ref classifyTagList, ref defaultClassify, ref cfnRule);
            // Written back only when the object existed; updateClassifyInfo may have replaced the
            // list or the rule with new objects.
            if (null != classifyTagList && classifyIndex != -1)
            {
                objs[classifyIndex] = classifyTagList;
            }
            if (null != defaultClassify && defClassifyIndex != -1)
            {
                objs[defClassifyIndex] = defaultClassify;
            }
            if (null != cfnRule && cfnRuleIndex != -1)
            {
                objs[cfnRuleIndex] = cfnRule;
            }

            // 機器保護者名/個人識別情報のリストがあるか
            if (!BesUtil.GetOfficerAdminListUpdateEnabled())
            {
                // With officer and admin list updates turned off, each AdminInfo entry is replaced
                // by an empty AdminInfo array, so the package carries no entries.
                for (int i = 0; i < objs.Length; i++)
                {
                    if (objs[i] is AdminInfo)
                    {
                        objs[i] = new AdminInfo[0];
                    }
                }
            }

            // SSDパスワードを更新する
            SSDInfo ssdInfo;
            // Appended only when the DB's latest SSD password differs from the device's.
            if (version == "4.0" && updateSSDInfo(out ssdInfo))
            {
                // SSD info is added as a new last element after the other edits, so the earlier
                // indices are not affected.
                Array.Resize<object>(ref objs, objs.Length + 1);
                objs[objs.Length - 1] = ssdInfo; 
            }

            if (version == "2.5" || version == "4.0")
            {
                // Server credentials are blanked before the package is sent.
                for (int i = 0; i < objs.Length; i++)
                {
                    if (objs[i] is OfficerInfo)
                    {
                        OfficerInfo officer = objs[i] as OfficerInfo;

                        officer.ServerAuth.SetAuthID("");
                        officer.ServerAuth.SetAuthPW("");
                        objs[i] = officer;
                    }
                }
            }

            // after is a new temp folder; AddVehicleID deletes it once repacking is done.
            after = TempManager.GetUniqTempFolder(System.IO.Path.Combine(TempManager.GetTempPath(), "BES\\Up"));

            //圧縮する
            string packageFile = System.IO.Path.Combine(after, configFile);

            if (version == "4.0")
            {
                // Each version is packed with the compressor that matches the one used to unpack
                // it.
                isSucc = ConfigZip.CompressVer40(packageFile, objs, searchFiles, notSearchFiles);
            }
            else if (version == "2.5")
            {
                isSucc = ConfigZip.CompressVer30(packageFile, objs, searchFiles, notSearchFiles);
            }
            else
            {
                // The duplicate assignment has no effect beyond a single one.
                isSucc = isSucc = ConfigZip.Compress(packageFile, objs, searchFiles, notSearchFiles);
            }
            if (!isSucc)
            {
                //補足：圧縮失敗
                throw new Exception("Err UploadUpdateTrans(ConfigZip.Compress)");
            }
        }

        /// <summary>
        /// updateClassifyInfo 作業机管理テーブル参照で正しい分類情報に更新する。
        ///  (1)分類リストの作業机のタグ存在チェック
        ///  (2)分類リストの作業机のタグにないものを間引く
        ///  (3)既定の分類の作業机のタグ存在チェック
        ///  (4)CFN情報がタグにないものを間引く
        /// </summary>
        /// <param name="classifyTagList">分類リストの作業机のタグ</param>
        /// <param name="defaultClassify">既定の分類</param>
        private void updateClassifyInfo(ref ClassifyTagList classifyTagList, ref DefaultClassifyTag defaultClassify, ref CFNRule cfnRule)
        {
            // Names of all classify entries in the DB, used as the allow list below.
            ClassifyTagList dbClassifyList = new ClassifyTagList();
            Dictionary<string, Info> dbClassifyInfo = new Dictionary<string, Info>();
            ClassifySearchResult searchRes = null;

            using (IClassifyManager cm = CreateBaseInstance.CreateClassifyManager(true))
            {
                DBErrorInfo err = new DBErrorInfo();
                try
                {
                    ClassifySearchResult search = new ClassifySearchResult();
                    ClassifySearchParam srch_param = new ClassifySearchParam();
                    srch_param.sysID = (short)RevisionID.REVISIONID_0;
                    if (!BesErrorUtl.IsSuccess(cm.SearchList(srch_param, out search, out err)))
                    {
                        throw new Exception("Err UploadUpdateTrans(ClassifyType)");
                    }
                    searchRes = search;
                }
                catch (Exception)
                {
                    //作業机管理テーブルから取得できない。
                    throw new Exception("Err UploadUpdateTrans(ClassifyType)");
                }
            }

            // The search result is never null when reached here; a failure throws above.
            if (null == searchRes)
            {
                return;
            }

            //(1)作業机管理テーブルから更新するオブジェクトを作っておく。
            //(2)作業机別CFN情報からの更新
            foreach (ClassifyDetailInfo info in searchRes.info)
            {
                // Every DB entry is added, with its CFN data built from the DB columns.
                dbClassifyList.Add(info.name);

                //作業机別CFN情報からの更新
                Info items = new Info();
                items.clsname = info.name;
                items.CFN = new CFN();
                items.CFN.req = ConfigZip.cfnRequiredValue(info.cfnRequired);
                items.CFN.Format = info.cfnFormat;
                items.CFN.Example = info.cfnExample;
                items.CFN.Description = info.cfnDescription;
                // CFNグループのリソースキー「cfnGroupShort」「cfnGroupLong」
                // 将来拡張予定だが、現状の契約上、製品・SEが1回でも触った作業机分類以外は
                // DBに値がはいっていない。機器登録する前の状態ではnullのデータが入っているはず
                // なので、別途値を入れる必要はない。
                dbClassifyInfo.Add(info.name, items);
            }

            //(1)分類リストの作業机のタグ存在チェック
            if (null!=classifyTagList && 0<classifyTagList.Count)
            {
                ClassifyTagList formatList = new ClassifyTagList();
                // Example: package tags A, B and C with the DB holding A and C leave A and C, in
                // their original order.
                foreach (string name in classifyTagList)
                {
                    if (dbClassifyList.Contains(name))
                    {
                        formatList.Add(name);
                    }
                }
                //(2)分類リストの作業机のタグにないものを間引く
                classifyTagList = formatList;
            }

            //(3)既定の分類の作業机のタグ存在チェック
            if (null != classifyTagList && null != defaultClassify)
            {
                if (! String.IsNullOrEmpty(defaultClassify.DefaultTag))
                {
                    // Example: a default tag B that was removed above becomes empty.
                    if (! classifyTagList.Contains(defaultClassify.DefaultTag))
                    {
                        //存在しない場合は、「なし」を設定する。
                        defaultClassify.DefaultTag = String.Empty;
                    }
                }
            }

            //(4)CFN情報がタグにないものを間引く
            if (null != cfnRule && null!=cfnRule.HashBlock && 0<cfnRule.HashBlock.Length)
            {
                List<Info> checkedCfnHashBlock = new List<Info>();
                // Each block that is kept is replaced by the DB's CFN data for that name, not by
                // the package's own data.
                foreach (Info info in cfnRule.HashBlock)
                {
                    if (dbClassifyInfo.ContainsKey(info.clsname))
                    {
                        checkedCfnHashBlock.Add(dbClassifyInfo[info.clsname]);
                    }
                }
                cfnRule.HashBlock = checkedCfnHashBlock.ToArray();
                // A round trip through serialise and deserialise gives a new CFNRule built from
                // the edited blocks.
                string serializedRule = ConfigZip.serializeCFNRule(cfnRule);
                cfnRule = ConfigZip.deserializeCFNRule(serializedRule);
            }
        }

        /// <summary>
        /// updateSSDInfo SSD情報の更新を行う(PasswordタイプSSDの最新のパスワードでパスワード更新)。
        /// </summary>
        /// <param name="ssdInfo">SSD情報</param>
        /// <returns>更新あり：true, 更新なし：false</returns>
        private bool updateSSDInfo(out SSDInfo ssdInfo)
        {
            bool ret = false;
            // ssdInfo is always a new object, even when false is returned, and holds a password
            // only when true is returned.
            ssdInfo = new SSDInfo();

            using (ISettingsManager sm = CreateBaseInstance.CreateSettingsManager(true))
            {
                try
                {
                    DBErrorInfo err = new DBErrorInfo();
                    PasswordHistorySearchParam param = new PasswordHistorySearchParam();
                    param.passwordType = PasswordType.SSD;
                    param.count = 1;
                    PasswordHistorySetting setting = new PasswordHistorySetting();
                    // A failed lookup returns false without logging; exceptions are logged.
                    if (BesErrorUtl.IsSuccess(sm.GetPasswordSetting(param, out setting, out err)))
                    {
                        if (setting.passwordHistoryList.Count > 0)
                        {
                            string status = null;
                            if (this.status != null)
                            {
                                status = this.status.SSDPassword;
                            }
                            // A device with no status counts as different, so the password is
                            // always sent to it.
                            if (!setting.passwordHistoryList[0].passwordDecrypt.Equals(status))
                            {
                                ret = true;
                                // The stored (encrypted) form is sent, not the decrypted one used
                                // for comparison.
                                ssdInfo.SSDPassword = setting.passwordHistoryList[0].password;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputError(ex.Message);
                }
            }

            return ret;
        }

        /// <summary>
        /// Add vehicle id file.
        /// </summary>
        /// <param name="file">update file</param>
        /// <returns>new update file</returns>
        public string AddVehicleID(string file)
        {
            string before = string.Empty, after = string.Empty, packageFolder = string.Empty;
            string newpename = null;
            bool anyerr = false;
            try
            {
                //一時領域1を確保
                before = TempManager.GetUniqTempFolder(System.IO.Path.Combine(TempManager.GetTempPath(), "BES\\Up"));

                //VPUSetting.crgz.zip を解凍
                if (!MGZip.Decompress(file, before))
                {
                    //    補足：解凍失敗
                    throw new Exception("Err UploadUpdateTrans(MGZip.Decompress)");
                }
                //付け替え＆ZIP化処理
                addVehicleID(info.version, ref before, ref after);

                //一時領域2を確保
                packageFolder = TempManager.GetUniqTempFolder(System.IO.Path.Combine(TempManager.GetTempPath(), "BES\\Up"));
                // The output keeps the input's file name inside a new folder; packageFolder
                // survives on success because it holds the result.
                newpename = System.IO.Path.Combine(packageFolder, System.IO.Path.GetFileName(file));

                //一時領域2 に VPUSetting.zip.crgz 出力
                if (!MGZip.Compress(after, newpename))
                {
                    anyerr = true;
                    //    補足：圧縮失敗
                    throw new Exception("Err UploadUpdateTrans(MGZip.Compress)");
                }
            }
            finally
            {
                //⑥無条件に一時領域１と２を削除する
                // 削除はエラー処理のように見えるが、正常な処理でもやることに注意
                try
                {
                    // There is no catch, so an exception from any step reaches the caller after
                    // this cleanup.
                    if (Directory.Exists(before))
                    {
                        Directory.Delete(before, true);
                    }
                    if (Directory.Exists(after))
                    {
                        Directory.Delete(after, true);
                    }
                    if (anyerr)
                    {
                        if (Directory.Exists(packageFolder))
                        {
                            Directory.Delete(packageFolder, true);
                        }
                    }
                }
                catch
                {
                    //  補足：Directory.Delete(before, true); 削除失敗
                    //  補足：Directory.Delete(after, true); 削除失敗
                    //  補足：Directory.Delete(packageFolder, true); 削除失敗
                }
            }
            return newpename;
        }

        /// <summary>
        /// Create VPU setting file containing only the SSD information.
        /// </summary>
        /// <returns>Created file path (null when not created)</returns>
        public string createVPUSettingFile()
        {
            // Only "4.0" devices take an SSD-only package, and only when the password changed.
            if ("4.0" != info.version)
            {
                return null;
            }

            SSDInfo ssdInfo;
            if (!updateSSDInfo(out ssdInfo))
            {
                return null;
            }

            string settingFolder = TempManager.GetUniqTempFolder(Path.Combine(TempManager.GetTempPath(), "BES\\Up"));
            // The package holds only the SSD info.
            if (!ConfigZip.CompressSSDVer40(Path.Combine(settingFolder, "VPUSetting.crgz"), ssdInfo))
            {
                return null;
            }

            string packageFolder = TempManager.GetUniqTempFolder(Path.Combine(TempManager.GetTempPath(), "BES\\Up"));
            // Path.GetTempFileName creates an empty file only to borrow a unique name.
            string tempFile = Path.GetTempFileName();
            // The package name comes from a unique temp file name.
            string packageFile = Path.Combine(packageFolder, Path.GetFileName(tempFile));
            if (!MGZip.Compress(settingFolder, packageFile))
            {
                // A compress failure throws, unlike the earlier steps, which return null.
                throw new Exception("Err UploadUpdateTrans(MGZip.Compress)");
            }

            return packageFile;
        }

        /// <summary>
        /// Change update file.
        /// </summary>
        /// <param name="aModelName">Camera model name</param>
        /// <param name="file">Before file path</param>
        /// <returns>New file path(after file path)</returns>
        public string UpdateBwcSetting(string aModelName, string file)
        {
            // The output folder is created before the try, so an early failure leaves it behind.
            string before = string.Empty, after = string.Empty, packageFolder = TempManager.GetUniqTempFolder(Path.Combine(TempManager.GetTempPath(), "BES\\Up"));
            // Worked out before any step and again, the same way, in finally; the method returns
            // it only when no step threw.
            string rezipfile = Path.Combine(packageFolder, Path.GetFileName(file));
            bool anyerr = false;

            try
            {
                // BWCSetting.zipを解凍
                before = TempManager.GetUniqTempFolder(Path.Combine(TempManager.GetTempPath(), "BES\\Up"));
                if (!MGZip.Decompress(file, before))
                {
                    throw new Exception("Err UploadUpdateTrans(MGZip.Decompress)");
                }

                // rezip対象となるBWCSetting.zip.crgz.zipファイルのパスを取得する。
                string[] tmpPath = Directory.GetFiles(before);

                // The first file of the outer archive is taken as the inner settings archive and
                // unpacked into after.
                after = TempManager.GetUniqTempFolder(Path.Combine(TempManager.GetTempPath(), "BES\\Up"));
                if (!MGZip.Decompress(tmpPath[0], after))
                {
                    throw new Exception("Err UploadUpdateTrans(MGZip.Decompress)");
                }

                // The steps must stay in this order: decrypt, edit the XML files, encrypt, then
                // repack.
                if (!decodeBwcSetttingFiles(aModelName, after))
                {
                    throw new Exception("Err UploadUpdateTrans(Decode)");
                }

                if (!updateBwcFivefieldsSetting(after))
                {
                    throw new Exception("Err UploadUpdateTrans(UpdateFivefield)");
                }

                if (!updateBwcCameraIDSetting(after))
                {
                    throw new Exception("Err UploadUpdateTrans(UpdateCameraID)");
                }

                if (!updateBwcSsidKeySetting(aModelName, after))
                {
                    throw new Exception("Err UploadUpdateTrans(UpdateSSIDKey)");
                }

                if (!updateBwcVideoEncodingSetting(aModelName, after))
                {
                    throw new Exception("Err UploadUpdateTrans(UpdateVideoEncoding)");
                }

                if (!updateBwcServerNWAuthSetting(aModelName, after))
                {
                    throw new Exception("Err UploadUpdateTrans(UpdateServerNWAuth)");
                }

                if (!encodeBwcSetttingFiles(aModelName, after))
                {
                    throw new Exception("Err UploadUpdateTrans(Encode)");
                }

                if (!compressBwcSetttingFiles(file, after, rezipfile))
                {
                    anyerr = true;
                    throw new Exception("Err UploadUpdateTrans(MGZip.Compress)");
                }

            }
            finally
            {
                // add 一時フォルダ削除 start
                if (!(String.IsNullOrEmpty(before)))
                {
                    // DirFileUtil runs first, then Directory.Delete if the folder still exists.
                    DirFileUtil.DeleteDirectory(before);
                }
                // add 一時フォルダ削除 end

                try
                {
                    if (Directory.Exists(before))
                    {
                        Directory.Delete(before, true);
                    }
                    if (Directory.Exists(after))
                    {
                        Directory.Delete(after, true);
                    }
                    rezipfile = Path.Combine(packageFolder, Path.GetFileName(file));
                    if (anyerr)
                    {
                        if (Directory.Exists(packageFolder))
                        {
                            Directory.Delete(packageFolder, true);
                        }
                    }
                }
                catch
                {
                }
            }

            return rezipfile;
        }

        /// <summary>
        /// Change five fields files.
        /// </summary>
        /// <param name="cacheFolder">Cache folder path</param>
        /// <returns>true:success, false:fail</returns>
        private bool decodeBwcSetttingFiles(string aModelName, string cacheFolder)
        {
            // Decode setting files.
            ResultCode result = SettingXmlCrypt.DecryptFiles(aModelName, cacheFolder);
            // Any result other than Succeed stops the repack.
            if (ResultCode.Succeed != result)
            {
                BesOutputLog.OutputError(string.Format("Can not decode BWC setting files.(Result = {0})", result));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Change five fields files.
        /// </summary>
        /// <param name="cacheFolder">Cache folder path</param>
        /// <returns>true:success, false:fail</returns>
        private bool updateBwcFivefieldsSetting(string cacheFolder)
        {
            string[] fileField;
            string sysTag;

            // Get DB field name.
            BesErrorID getResult = DBServerSettingManager.GetFieldName(out fileField, out sysTag);

            if (BesErrorUtl.IsSuccess(getResult) == false)
            {
                BesOutputLog.OutputError(string.Format("Can not update BWC five field setting files.(Result = {0})", getResult.ToString()));
                return false;
            }

            // An empty list of field names is refused rather than writing empty names.
            if (fileField == null || 0 == fileField.Length)
            {
                BesOutputLog.OutputError("Can not update BWC five field setting files.(Result = fileField is null.)");
                return false;
            }

            // Field names are kept in config2.xml for every model.
            string targetFile = Path.Combine(cacheFolder, "config2.xml");

            ResultCode result = new SettingXmlChanger().ChangeFieldName(targetFile, fileField);
            if (ResultCode.Succeed != result)
            {
                BesOutputLog.OutputError(string.Format("Can not update BWC five field setting files.(Result = {0})", result));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Change CameraID files.
        /// </summary>
        /// <param name="cacheFolder">Cache folder path</param>
        /// <returns>true:success, false:fail</returns>
        private bool updateBwcCameraIDSetting(string cacheFolder)
        {
            string targetFile = Path.Combine(cacheFolder, "config2.xml");
            // Precondition: RegistHardwareInfo has run on this instance; otherwise cameraID is
            // still empty.
            ResultCode result = new SettingXmlChanger().ChangeCameraID(targetFile, cameraID);
            if (ResultCode.Succeed != result)
            {
                BesOutputLog.OutputError(string.Format("Can not update BWC CameraID setting files.(Result = {0})", result));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Change SSID KEY
        /// </summary>
        /// <param name="cacheFolder">Cache folder path</param>
        /// <returns>true:success, false:fail</returns>
        private bool updateBwcSsidKeySetting(string aModelName, string cacheFolder)
        {

            // field5 is the vehicle field the device reported, not the DB-chosen vehicleID used
            // elsewhere.
            string ssidKey = Hardware.field5;

            // WV-BWC4000 keeps the SSID key in config2.xml; other models use config7.xml.
            // Hardware.field5 is the value written.
            string fromMakingFile = ("WV-BWC4000".Equals(aModelName) ? "config2.xml" : "config7.xml");
            string targetFile = Path.Combine(cacheFolder, fromMakingFile);
            SettingXmlChanger changer = new SettingXmlChanger();

            // This starting value is always replaced by one of the two calls below.
            ResultCode result = ResultCode.UnexpectedExclusivityID;
            if ("WV-BWC4000".Equals(aModelName))
            {
                result = changer.ChangeSsidKeyBWCmk4(targetFile, ssidKey);
            }
            else
            {
                result = changer.ChangeSsidKey(targetFile, ssidKey);
            }

            if (ResultCode.Succeed != result)
            {
                BesOutputLog.OutputError(string.Format("Can not update BWC SSIDKey setting files.(Result = {0})", result));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Change VideoEncoding
        /// </summary>
        /// <param name="cacheFolder">Cache folder path</param>
        /// <returns>true:success, false:fail</returns>
        private bool updateBwcVideoEncodingSetting(string aModelName, string cacheFolder)
        {
            if (!isNeedUpdateVideoEncoding())
            {
                return true;
            }

            // The model that keeps its settings in config2.xml uses it here too; the others use
            // config3.xml.
            string fromMakingFile = ("WV-BWC4000".Equals(aModelName) ? "config2.xml" : "config3.xml");
            string targetFile = Path.Combine(cacheFolder, fromMakingFile);
            // Always sets H264; there is no path that sets another value.
            ResultCode result = new SettingXmlChanger().ChangeVideoEncoding(targetFile, VideoEncoding.H264);
            if (ResultCode.Succeed != result)
            {
                BesOutputLog.OutputError(string.Format("Can not update BWC VideoEncoding setting files.(Result = {0})", result));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Check If VideoEncoding need changing
        /// </summary>
        /// <returns>true: need changing, false: not need changing</returns>
        private bool isNeedUpdateVideoEncoding()
        {
            // 機種確認
            if (info.modelname != "WV-TW370" && info.modelname != "WV-BWC4000")
            {
                // Only two models are considered. WV-BWC4000 switches to H264 only for product
                // type "E". WV-TW370 switches for type "E" or for versions below "1010" (string
                // compare of the first four characters).
                return false;
            }

            // 製品区分(国内・海外)確認
            if (info.modelname == "WV-BWC4000")
            {
                if ("E" != getBwcProductType(info.recorderVersion))
                {
                    return false;
                }
            }
            else
            {
                // Example: recorderVersion "1005J" gives "1005", which is below "1010", so the
                // switch is needed; "1020J" does not need it unless the fifth character is "E".
                if (getBwcVersionNumber(info.recorderVersion).CompareTo("1010") >= 0 &&
                    "E" != getBwcProductType(info.recorderVersion))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Get BWC version number.
        /// </summary>
        /// <param name="version">recorderVersion</param>
        /// <returns>Version number</returns>
        private string getBwcVersionNumber(string version)
        {
            if (null == version)
            {
                // A null version gives "", which sorts before "1010", so a missing version counts
                // as old.
                return String.Empty;
            }
            // Assumes at least four characters; shorter strings throw.
            return version.Substring(0, 4);
        }

        /// <summary>
        /// Get product type.
        /// </summary>
        /// <param name="recorderVersion">recorderVersion</param>
        /// <returns>product type</returns>
        private string getBwcProductType(string version)
        {
            if (null == version)
            {
                return String.Empty;
            }
            // The fifth character is the product type; strings under five characters throw.
            return version.Substring(4, 1);
        }

        /// <summary>
        /// Change ServerNWAuth files
        /// </summary>
        /// <param name="cacheFolder">Cache folder path</param>
        /// <returns>true:success, false:fail</returns>
        private bool updateBwcServerNWAuthSetting(string aModelName, string cacheFolder)
        {
            // ソフトウエアの機種確認
            if (info.modelname != "WV-TW370" && info.modelname != "WV-BWC4000")
            {
                return true;
            }

            string fromMakingFile = "config0a.xml";
            string targetFile = Path.Combine(cacheFolder, fromMakingFile);
            // Passes the device's own model name, not aModelName.
            ResultCode result = new SettingXmlChanger().ChangeServerNWAuth(targetFile, info.modelname);
            if (ResultCode.Succeed != result)
            {
                BesOutputLog.OutputError(string.Format("Can not update BWC ServerNWAuth setting files.(Result = {0})", result));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Encode setting files.
        /// </summary>
        /// <param name="cacheFolder">Cache folder path</param>
        /// <returns>true:success, false:fail</returns>
        private bool encodeBwcSetttingFiles(string aModelName, string cacheFolder)
        {
            // Encode setting files.
            ResultCode result = SettingXmlCrypt.EncryptFiles(aModelName, cacheFolder);
            // A failed encryption leaves the files decrypted, and the repack stops.
            if (ResultCode.Succeed != result)
            {
                BesOutputLog.OutputError(string.Format("Can not encode BWC setting files.(Result = {0})", result));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Compress setting files.
        /// </summary>
        /// <param name="file">target filepath</param>
        /// <param name="after">cache folder</param>
        /// <param name="sendFile">after file path</param>
        /// <returns>true:success, false:fail</returns>
        private bool compressBwcSetttingFiles(string file, string after, string sendFile)
        {
            // Delete ignore file.
            if (!deleteBwcIgnoreFiles(after))
            {
                BesOutputLog.OutputError("Can not delete BWC ignore setting files");
                return false;
            }

            // Compress changed files.
            if (!MGZip.Compress(after, sendFile))
            {
                // The output name was fixed by UpdateBwcSetting before any step ran.
                BesOutputLog.OutputError("Can not compress BWC setting files");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Delete ignore setting files.
        /// </summary>
        /// <param name="folder">Target folder</param>
        /// <returns>true:success, false:fail</returns>
        private bool deleteBwcIgnoreFiles(string folder)
        {
            List<string> defaultFileNameList = null;
            // The allowed file list depends on the BWC software version. Other IDs fail, which
            // aborts the repack.
            if (softID == SoftwareID.BWCConfig)
            {
                defaultFileNameList = FileDefinition.BWC_SETTINGS_FILENAME_LIST;
            }
            else if (softID == SoftwareID.BWCConfig30)
            {
                defaultFileNameList = FileDefinition.BWC30_SETTINGS_FILENAME_LIST;
            }
            else if (softID == SoftwareID.BWCConfig40)
            {
                defaultFileNameList = FileDefinition.BWC40_SETTINGS_FILENAME_LIST;
            }
            else
            {
                return false;
            }

            try
            {
                // Names are compared without regard to case.
                string[] existFiles = Directory.GetFiles(folder);
                foreach (string fileName in defaultFileNameList)
                {
                    // Missing expected files are only logged. Unexpected files are deleted before
                    // compression.
                    if (!Array.Exists(existFiles.ToArray(), m => string.Compare(fileName, Path.GetFileName(m), true) == 0))
                    {
                        // The MAC and the missing file name go to the upload event log.
                        string[] args = { Hardware.macaddress, fileName };
                        string message = "<RES>BERemoteClass_MngDB.UpdateUpload.NotFileExists";
                        BesOutputLog.OutputUploadEventLog(BesOutputLog.StringFormat(message, args), true);
                    }
                }

                foreach (string fileName in existFiles)
                {
                    if (!Array.Exists(defaultFileNameList.ToArray(), m => string.Compare(m, Path.GetFileName(fileName), true) == 0))
                    {
                        if (!DirFileUtil.DeleteFile(fileName))
                        {
                            // A failed delete stops at once and leaves the folder partly cleaned.
                            return false;
                        }
                    }
                }
            }
            catch (System.Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The reverse of CameraInfoToSoftwareID for the model part; used to match uploaded cameras
        /// to install rows.
        /// </summary>
        public string SoftwareIDToModelName(SoftwareID softid)
        {
            // Maps camera software IDs to model names; "" for anything else, so matches against a
            // real model fail.
            if (softid == SoftwareID.CameraWVVC30FW1)
            {
                return "WV-VC30";
            }
            else if (softid == SoftwareID.CameraWVVC30FW2)
            {
                return "WV-VC30";
            }
            else if (softid == SoftwareID.CameraWVVC31FW1)
            {
                return "WV-VC31";
            }
            else if (softid == SoftwareID.CameraWVVC32FW1)
            {
                return "WV-VC32";
            }
            else if (softid == SoftwareID.CameraWVVC35FW1)
            {
                return "WV-VC35";
            }
            return "";
        }

        /// <summary>
        /// Firmware slot per camera ID: 1 or 2; 0 means not a camera ID and callers skip it.
        /// </summary>
        public int SoftwareIDToFrimNo(SoftwareID softid)
        {
            if (softid == SoftwareID.CameraWVVC30FW1)
            {
                return 1;
            }
            else if (softid == SoftwareID.CameraWVVC30FW2)
            {
                return 2;
            }
            else if (softid == SoftwareID.CameraWVVC31FW1)
            {
                return 1;
            }
            else if (softid == SoftwareID.CameraWVVC32FW1)
            {
                return 1;
            }
            else if (softid == SoftwareID.CameraWVVC35FW1)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Example: slot 2 exists only for the first model; any other model asked for slot 2
        /// returns Nothing.
        /// </summary>
        public SoftwareID CameraInfoToSoftwareID(string modelname, int firmno)
        {
            if (modelname == "WV-VC30" && firmno == 1)
            {
                return SoftwareID.CameraWVVC30FW1;
            }
            else if (modelname == "WV-VC30" && firmno == 2)
            {
                return SoftwareID.CameraWVVC30FW2;
            }
            else if (modelname == "WV-VC31" && firmno == 1)
            {
                return SoftwareID.CameraWVVC31FW1;
            }
            else if (modelname == "WV-VC32" && firmno == 1)
            {
                return SoftwareID.CameraWVVC32FW1;
            }
            else if (modelname == "WV-VC35" && firmno == 1)
            {
                return SoftwareID.CameraWVVC35FW1;
            }
            else
            {
                return SoftwareID.Nothing;
            }
        }

        /// <summary>
        /// Must list the same IDs as CameraSoftwareIDList and the two mapping methods; a new camera
        /// ID has to be added to all four.
        /// </summary>
        public bool IsCameraSoftwareID(SoftwareID softid)
        {
            if (softid == SoftwareID.CameraWVVC30FW1)
            {
                return true;
            }
            else if (softid == SoftwareID.CameraWVVC30FW2)
            {
                return true;
            }
            else if (softid == SoftwareID.CameraWVVC31FW1)
            {
                return true;
            }
            else if (softid == SoftwareID.CameraWVVC32FW1)
            {
                return true;
            }
            else if (softid == SoftwareID.CameraWVVC35FW1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// GetUpdateCameraFile creates one install row for each entry that has no row yet.
        /// </summary>
        public SoftwareID[] CameraSoftwareIDList()
        {
            return new SoftwareID[] {  SoftwareID.CameraWVVC30FW1, SoftwareID.CameraWVVC30FW2,
                                       SoftwareID.CameraWVVC31FW1, SoftwareID.CameraWVVC32FW1,
                                       SoftwareID.CameraWVVC35FW1};
        }

        /// <summary>
        /// Check install_info previous registration.
        /// </summary>
        /// <param name="type">MachineType</param>
        /// <param name="macAddress">mac address</param>
        /// <returns>bool</returns>
        public static bool IsRegister(Nullable<MachineType> type, string macAddress)
        {
            IMachineManager bm = null;
            try
            {
                DBErrorInfo err;
                MachineSearchResult sres;
                MachineSearchParam sprm = new MachineSearchParam();
                sprm.sysID = (Int16)RevisionID.REVISIONID_0;
                // Matches by MAC; a null type is passed to the search as given.
                sprm.address = macAddress;
                sprm.type = type;

                bm = CreateBaseInstance.CreateMachineSetting(true);
                if (!BesErrorUtl.IsSuccess(bm.SearchMachine(sprm, out sres, out err)))
                {
                    throw new Exception("IsRegister Search machine error");
                }

                if (null != sres.info && 0 < sres.info.Count)
                {
                    return true;
                }
                return false;
            }
            catch (System.Exception e)
            {
                BesOutputLog.OutputError(e.Message);
                return false;
            }
            finally
            {
                if (bm != null)
                {
                    bm.Dispose();
                    bm = null;
                }
            }
        }


        /// <summary>
        /// 時刻調整完了フラグの取得
        /// </summary>
        /// <param name="macAddress">MACアドレス</param>
        /// <returns>true=時刻調整完了 false=時刻調整未完了</returns>
        /// <remarks>
        /// BWCの時刻調整完了フラグをMachineInfoのPORTの値で判別している。
        /// </remarks>
        public static bool GetAdjustTimeState(string macAddress)
        {
            IMachineManager bm = null;
            try
            {
                DBErrorInfo err;
                MachineSearchResult sres;
                MachineSearchParam sprm = new MachineSearchParam();
                sprm.sysID = (Int16)RevisionID.REVISIONID_0;
                // No type filter: the first row with this MAC decides, whatever its type.
                sprm.address = macAddress;

                bm = CreateBaseInstance.CreateMachineSetting(true);
                if (!BesErrorUtl.IsSuccess(bm.SearchMachine(sprm, out sres, out err)))
                {
                    throw new Exception("GetAdjustTimeState Search machine error");
                }

                // 検査するのは1件のみ
                if (null != sres.info && 0 < sres.info.Count)
                {
                    // Only the first row with this MAC is checked.
                    if ((MachineType.BWCFirm != sres.info[0].type) && (MachineType.BWCSetting != sres.info[0].type))
                    {
                        // A first row of another type gives false, even if a BWC row with the same
                        // MAC comes later in the result.
                        return false;
                    }

                    // MachineInfoのCameraInfoのPortの値が99になっていれば時刻調整済み
                    if (sres.info[0].CameraHardwareInfo[0].port.HasValue)
                    {
                        // Any other value, including 0 or a real camera port, means not finished.
                        if (FINISHED_ADJUST_TIME_VALUE == sres.info[0].CameraHardwareInfo[0].port.Value)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
            catch (System.Exception e)
            {
                BesOutputLog.OutputError(e.Message);
                return false;
            }
            finally
            {
                if (bm != null)
                {
                    bm.Dispose();
                    bm = null;
                }
            }
        }

        /// <summary>
        /// 時刻調整完了フラグをセットする
        /// </summary>
        /// <param name="macAddress">MACアドレス</param>
        /// <returns>true=成功 false=失敗</returns>
        /// <remarks>
        /// BWCの時刻調整完了フラグをMachineInfoのPORTの値で判別している。
        /// </remarks>
        public static bool SetAdjustTimeState(string macAddress, bool finished)
        {
            // The permission check stays on.
            return SetAdjustTimeState(macAddress, finished, false);
        }

        /// <summary>
        /// Writes the finished or not-finished value into the first camera slot of every BWC row
        /// with this MAC; rows of other types are skipped.
        /// </summary>
        public static bool SetAdjustTimeState(string macAddress, bool finished, bool noPermCheck)
        {
            IMachineManager bm = null;
            try
            {
                // A second instance is created below without disposing this one.
                bm = CreateBaseInstance.CreateMachineSetting(true);

                DBErrorInfo err;
                MachineSearchResult sres;
                MachineSearchParam sprm = new MachineSearchParam();
                sprm.sysID = (Int16)RevisionID.REVISIONID_0;
                sprm.address = macAddress;

                // 同じMACアドレスのデータを探す
                bm = CreateBaseInstance.CreateMachineSetting(true);
                if (!BesErrorUtl.IsSuccess(bm.SearchMachine(sprm, out sres, out err)))
                {
                    throw new Exception("SetAdjustTimeState Search machine error");
                }

                if ((null == sres.info) || (0 >= sres.info.Count))
                {
                    // No row with this MAC counts as failure.
                    return false;
                }

                // 同じMACアドレスの情報すべてに対して
                foreach (MachineDetailInfo info in sres.info)
                {
                    if ((MachineType.BWCFirm == info.type) || (MachineType.BWCSetting == info.type))
                    {
                        MachineChangeInfo chg = new MachineChangeInfo();
                        chg.reqInfo.machineID = info.machineID;

                        // 時刻調整完了/未完了を示す値を入れる
                        chg.optInfo.CameraHardwareInfo[0].port = finished ? FINISHED_ADJUST_TIME_VALUE : NOT_FINISHED_ADJUST_TIME_VALUE;

                        // Asks the DB layer to skip its permission check for this change.
                        if (noPermCheck)
                        {
                            chg.reqInfo.noPermCheck = true;
                        }
                        // A failure stops the loop; rows already changed keep the new value.
                        if (!BesErrorUtl.IsSuccess(bm.ChangeMachineInfo(chg, out err)))
                        {
                            throw new Exception("SetAdjustTimeState Change machine error");
                        }
                    }
                }
                return true; // 全件のMachineInfoの値を変更した
            }
            catch (System.Exception e)
            {
                BesOutputLog.OutputError(e.Message);
                return false;
            }
            finally
            {
                if (bm != null)
                {
                    bm.Dispose();
                    bm = null;
                }
            }
        }

        /// <summary>
        /// SDFormat向けのハードウェアステータス取得を行う。（BWC専用）
        /// </summary>
        /// <param name="macAddress">MACアドレス</param>
        /// <param name="hdStat">ハードウェアステータス</param>
        /// <returns>正常時true、異常時false</returns>
        public static bool GetHardwareStatusForSDFormat(string macAddress, out HardwareStatus hdStat)
        {
            bool ret = false;
            // hdStat stays null on every false return.
            hdStat = null;

            try
            {
                DBErrorInfo err;
                using (IMachineManager bm = CreateBaseInstance.CreateMachineSetting(true))
                {
                    MachineSearchParam param = new MachineSearchParam();
                    param.sysID = (short)RevisionID.REVISIONID_0;
                    param.address = macAddress;
                    // Only BWCSetting rows with this MAC are searched.
                    param.type = MachineType.BWCSetting;
                    // This search returns the SD format data inside the hardware status.
                    param.boWithGetSDFormat = true;

                    MachineSearchResult res;
                    BesErrorID beErrID = bm.SearchMachine(param, out res, out err);
                    if (!BesErrorUtl.IsSuccess(beErrID))
                    {
                        BesOutputLog.OutputUploadEventLog(string.Format(
                            "GetHardwareStatusForSDFormat(mac=[{0}])-SearchMachine : error. besErrID={1}, dbErrID={2}, dbErrMsg={3}",
                            macAddress, beErrID, err.errID, err.err), false);
                        // Failures are written to the upload event log, not the error log.
                        return ret;
                    }
                    else
                    {
                        if (res.info == null || res.info.Count <= 0)
                        {
                            BesOutputLog.OutputUploadEventLog(string.Format(
                                "GetHardwareStatusForSDFormat(mac=[{0}])-SearchMachine : not found.",
                                macAddress), false);
                            return ret;
                        }
                        else
                        {
                            if (res.info[0].hardwareStatus == null)
                            {
                                BesOutputLog.OutputUploadEventLog(string.Format(
                                    "GetHardwareStatusForSDFormat(mac=[{0}])-SearchMachine : hardwareStatus is null.",
                                    macAddress), false);
                                return ret;
                            }
                            else if (res.info[0].hardwareStatus.SdFormat == null)
                            {
                                BesOutputLog.OutputUploadEventLog(string.Format(
                                    "GetHardwareStatusForSDFormat(mac=[{0}])-SearchMachine : hardwareStatus.SdFormat is null.",
                                    macAddress), false);
                                return ret;
                            }
                            else
                            {
                                // Returns the first row's status, whose SdFormat is known to be
                                // non-null here.
                                hdStat = res.info[0].hardwareStatus;
                            }
                        }
                    }
                }
                return true;
            }
            catch (System.Exception e)
            {
                BesOutputLog.OutputUploadEventLog(string.Format(
                    "GetHardwareStatusForSDFormat(mac=[{0}]) error. ex={1}",
                    macAddress, e.Message), false);
                return ret;
            }
        }

        /// <summary>
        /// SDFormat向けのハードウェアステータス更新を行う。（BWC専用）
        /// </summary>
        /// <param name="macAddress">MACアドレス</param>
        /// <param name="hdStat">セットするハードウェアステータス</param>
        /// <returns>正常時true、異常時false</returns>
        public static bool SetHardwareStatusForSDFormat(string macAddress, HardwareStatus hdStat)
        {
            // The permission check stays on.
            return SetHardwareStatusForSDFormat(macAddress, hdStat, false);
        }

        public static bool SetHardwareStatusForSDFormat(string macAddress, HardwareStatus hdStat, bool noPermCheck)
        {
            try
            {
                using (IMachineManager bm = CreateBaseInstance.CreateMachineSetting(true))
                {
                    MachineChangeInfo change = new MachineChangeInfo();
                    // The target machine comes from hdStat.SdFormat, not from the MAC, which is
                    // used only in logs. A null SdFormat throws and yields false.
                    change.reqInfo.machineID = hdStat.SdFormat.MachineID;
                    // The whole status object replaces the row's hardware status.
                    change.optInfo.hardwareStatus = hdStat;
                    if (noPermCheck)
                    {
                        change.reqInfo.noPermCheck = true;
                    }

                    DBErrorInfo err;
                    BesErrorID beErrID = bm.ChangeMachineInfo(change, out err);
                    if (!BesErrorUtl.IsSuccess(beErrID))
                    {
                        BesOutputLog.OutputUploadEventLog(string.Format(
                            "SetHardwareStatusForSDFormat(mac=[{0}])-ChangeMachineInfo : error. fmtInfo=[{1}], besErrID={2}, dbErrID={3}, dbErrMsg={4}",
                            macAddress, hdStat.SdFormat.toDebugString(), beErrID, err.errID, err.err), false);
                        return false;
                    }
                }

                // Reached only when the change succeeded.
                return true;
            }
            catch (System.Exception e)
            {
                BesOutputLog.OutputUploadEventLog(string.Format(
                    "SetHardwareStatusForSDFormat(mac=[{0}]) error. ex={1}",
                    macAddress, e.Message), false);
                return false;
            }
        }
    }
}
