/*
 * Reads and writes the settings of a VPU recorder for one unit generation, on top of the behaviour
 * inherited from Config_V12. Each setter checks its argument, and most also require ADMIN_MODE.
 * The setter then formats the values as comma-separated "Key,value" lines and sends them with
 * SendCASetData or RequestCommand.CASetData. Each getter asks RequestCommand.CAGetData for a named
 * section, splits the returned lines on commas and reads fields at fixed positions, mapping text
 * to enums with Utility.VPUStringToEnum. Several higher-level operations chain these calls:
 * ForceDisableSetting reads several sections, switches to admin mode, writes changes back and
 * restores the mode. GetRecorderSettingItems collects every getter's result for export, and
 * RegisterConfigData decompresses a .c15 file and applies it.
 */
using System.Reflection;
using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.SDK;
using static Lorvolin.PRIVATRA.ICV.SDK.UpdateVersion_Parser;
using Lorvolin.PRIVATRA.ICV.Utility;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using ConfigType = Lorvolin.PRIVATRA.ICV.SDK.UpdateVersion_Parser.ConfigType;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// Config v19
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "-constants")]
    class Config_V19 : Config_V12
    {
        // Parameter for 3.5 or older
        private const int CLASSIFY_MAXNUM_FOR_VPU = 10;
        // Parameter for 4.0 or later
        private const int CLASSIFY_MAXNUM_FOR_VPU_AFTER7_4 = 25;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="vpu"></param>
        /// <param name="activeX"></param>
        public Config_V19(IVpuControl vpu, IICVActiveXAPI activeX, string actXKey)
            : base(vpu, activeX, actXKey)
        {
        }

        /// <summary>
        /// Set Admin info
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public override ResultCode SetAdminInfo(AdminInfo info)
        {
            // Null Checking
            if (null == info)
            {
                // The null check comes before the mode check, so a null argument is reported as
                // InvalidArgument whatever mode the unit is in.
                return ResultCode.InvalidArgument;
            }

            // Installerモード以外で呼ばれた場合は、エラーを返す
            if (vpuControl.GetMode() != InternalMode.ADMIN_MODE)
            {
                return ResultCode.FailedForNoAdminMode;
            }

            // Admin Setting
            string[] val = new string[CLASSIFY_MAXNUM_FOR_VPU + 1];
            // The array has CLASSIFY_MAXNUM_FOR_VPU + 1 = 11 slots: slot 0 holds the count and
            // slots 1 to 10 hold one admin each. For example, two admins produce "AdminNUM,2",
            // then two filled records and eight blank ones.
            val[0] = "AdminNUM," + info.Count.ToString();
            for (int index = 0; index < info.Count; index++)
            {
                string password;
                // Passwords longer than 12 characters are cut to their first 12; a 15-character
                // password is sent as its first 12 characters, and shorter ones are kept whole.
                password = info[index].Password.Length > 12 ? info[index].Password.Substring(0, 12) : info[index].Password;

                // Each record reads "AdminN,first,middle,last,id,password", with a zero-based N,
                // and is stored one slot after the count line. GetAdminInfo reads the same field
                // order back.
                val[index + 1] = "Admin" + index.ToString() + ",";
                // Every text field is passed through UtilFunc.IncorrectCharacterForVpuToSpace
                // before it is joined, because the fields share one comma-delimited line.
                val[index + 1] += UtilFunc.IncorrectCharacterForVpuToSpace(info[index].FirstName) + ",";
                val[index + 1] += UtilFunc.IncorrectCharacterForVpuToSpace(info[index].MiddleName) + ",";
                val[index + 1] += UtilFunc.IncorrectCharacterForVpuToSpace(info[index].LastName) + ",";
                val[index + 1] += UtilFunc.IncorrectCharacterForVpuToSpace(info[index].Id) + ",";
                val[index + 1] += UtilFunc.IncorrectCharacterForVpuToSpace(password);
            }

            // Slots after the last real admin are padded with blank records up to the tenth. With
            // three admins, Admin3 to Admin9 are sent as "AdminN,,,,," so the unit gets the full
            // set of ten slots.
            for (int index = info.Count; index < CLASSIFY_MAXNUM_FOR_VPU; index++)
            {
                val[index + 1] = "Admin" + index.ToString() + ",,,,,";
            }

            // The whole array goes out in one SendCASetData call, and that call's result is
            // returned unchanged.
            return SendCASetData(val);
        }

        /// <summary>
        /// Get Admin info
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public override ResultCode GetAdminInfo(out AdminInfo info)
        {
            // info stays null if the request to the unit fails. After that point it is always a
            // new object, possibly only partly filled when parsing fails.
            info = null;

            // Get Admin from unit
            string[] val;
            // In the "Admins" reply, val[0] is not read: the admin count is in val[1] and the
            // records begin at val[2].
            ResultCode ret = vpuControl.RequestCommand.CAGetData("Admins", out val);
            if (ResultCode.Success != ret)
            {
                // Error
                log.OutputErrLogging(ret.ToString());
                return ret;
            }

            // Convert parameter
            info = new AdminInfo();
            // Any index or number-format exception raised while parsing is caught below and turned
            // into FatalError. Records added before the failure stay in info.
            try
            {
                info.Clear();

                string[] element;
                // Field 1 of val[1] is the admin count. With a count of 3, records are read from
                // val[2], val[3] and val[4].
                element = val[1].Split(',');
                int adminCount = int.Parse(element[1]);
                for (int count = 0; count < adminCount; count++)
                {
                    OfficerNameInfo item = new OfficerNameInfo();
                    // Field 0 is the record label. Fields 1 to 5 are first, middle and last name,
                    // id and password, in the same order that SetAdminInfo writes them.
                    element = val[count + 2].Split(',');

                    item.FirstName = element[1];
                    item.MiddleName = element[2];
                    item.LastName = element[3];
                    item.Id = element[4];
                    item.Password = element[5];

                    info.Add(item);
                }
            }
            catch
            {
                // This catch logs through FESDK.GetLogging() with an empty message, not through
                // the class's own log field.
                FESDK.GetLogging().OutputErrLogging("");
                return ResultCode.FatalError;
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// Get Admin info from OPT file
        /// </summary>
        /// <param name="info">Admin info</param>
        /// <returns>Process result</returns>
        public override ResultCode GetAdminInfo(string srcFilePath, out AdminInfo adminInfo, out string errMsg)
        {
            // adminInfo is always a new, non-null object; on failure it is returned empty.
            adminInfo = new AdminInfo();
            errMsg = "";

            // Update for Classify tag
            OfficerNameList nameList;
            // The file is parsed by this class's GetOfficerList with a cap of
            // CLASSIFY_MAXNUM_FOR_VPU (10) entries, the same number of admin slots that
            // SetAdminInfo sends.
            ResultCode ret = GetOfficerList(srcFilePath, out nameList, out errMsg, CLASSIFY_MAXNUM_FOR_VPU);
            if (ResultCode.Success != ret)
            {
                // Error
                log.OutputErrLogging(ret.ToString());
                return ret;
            }

            // Every officer name parsed from the file is appended to the admin list as it stands.
            adminInfo.AddRange(nameList);
            
            return ResultCode.Success;
        }

        /// <summary>
        /// Set Time info
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public override ResultCode SetTimeInfo(TimeInfo info)
        {
            // Null Checking
            if (null == info)
            {
                return ResultCode.InvalidArgument;
            }

            // Installerモード以外で呼ばれた場合は、エラーを返す
            if (vpuControl.GetMode() != InternalMode.ADMIN_MODE)
            {
                return ResultCode.FailedForNoAdminMode;
            }

            // Time Setting
            string[] val = new string[2];
            // The time zone and the file-name rule are written as two lines, each converted to
            // unit text by EnumToVPUString.
            val[0] = "TZone," + Utility.EnumToVPUString<TimeZoneValue>(info.TimeZone);
            val[1] = "TimeSelect," + Utility.EnumToVPUString<FilenameRule>(info.TimeSelect);

            // VPU Handle
            ResultCode ret = SendCASetData(val);
            // The local copy in vpuControl is updated only after the unit accepts the lines, so a
            // failed write leaves the local time settings as they were.
            if (ret == ResultCode.Success)
            {
                vpuControl.SetTimeInfo(info);
            }

            return ret;
        }

        /// <summary>
        /// Get Time info
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public override ResultCode GetTimeInfo(out TimeInfo info)
        {
            info = null;

            // Time Setting
            string[] val;
            // The "Time" section is expected to return exactly five lines. Only val[1] (time zone)
            // and val[3] (file-name rule) are read.
            ResultCode ret = vpuControl.RequestCommand.CAGetData("Time", out val);
            if (ResultCode.Success != ret)
            {
                // Error
                log.OutputErrLogging(ret.ToString());
                return ret;
            }

            // Checking return Value
            if (val.Length != 5)
            {
                // Error
                log.OutputErrLogging(val.Length.ToString());
                // Any reply that is not exactly five lines is rejected before parsing, and info is
                // left null.
                return ResultCode.FatalError;
            }

            // Convert parameter
            info = new TimeInfo();
            try
            {
                // The return value of VPUStringToEnum is not checked here. The preset value
                // YukonStandardTime stands whenever the conversion leaves the ref variable
                // untouched; WorldTime plays the same part for the rule below.
                TimeZoneValue timeZoneValue = TimeZoneValue.YukonStandardTime;
                var elements = val[1].Split(',');
                Utility.VPUStringToEnum<TimeZoneValue>(elements[1], ref timeZoneValue);
                info.TimeZone = timeZoneValue;

                FilenameRule timeSelectValue = FilenameRule.WorldTime;
                elements = val[3].Split(',');
                Utility.VPUStringToEnum<FilenameRule>(elements[1], ref timeSelectValue);
                info.TimeSelect = timeSelectValue;
            }
            catch
            {
                log.OutputErrLogging("");
                return ResultCode.FatalError;
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// Set Record info
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public override ResultCode SetRecordInfo(RecordInfo info)
        {
            // Null Checking
            if (null == info)
            {
                return ResultCode.InvalidArgument;
            }

            // Installerモード以外で呼ばれた場合は、エラーを返す
            if (vpuControl.GetMode() != InternalMode.ADMIN_MODE)
            {
                return ResultCode.FailedForNoAdminMode;
            }

            // Record Setting
            string[] val = new string[11];
            // Eleven lines are sent in a fixed order. Enum fields go through EnumToVPUString, and
            // the five time fields are sent as plain integers.
            val[0] = "RecRate," + Utility.EnumToVPUString<RecordQualityValue>(info.RecordQuality);
            val[1] = "P-Rec," + Utility.EnumToVPUString<SwitchValue>(info.PowerOnRecord);
            val[2] = "ELRec," + Utility.EnumToVPUString<SwitchValue>(info.EndlessRecord);
            val[3] = "InterRec," + Utility.EnumToVPUString<SwitchValue>(info.IntermittentRecord);
            val[4] = "RecCont," + info.RecordTime.ToString();
            val[5] = "PreTime," + info.VideoPreRecordTime.ToString();
            val[6] = "PostTime," + info.VideoPostRecordTime.ToString();
            val[7] = "APreRec," + info.AudioPreRecordTime.ToString();
            val[8] = "APstRec," + info.AudioPostRecordTime.ToString();
            val[9] = "Rec-Tally," + Utility.EnumToVPUString<SwitchValue>(info.RecordTally);
            // The index constant CLASSIFY_MAXNUM_FOR_VPU is 10, the last of the eleven slots. It
            // holds the error tally line.
            val[CLASSIFY_MAXNUM_FOR_VPU] = "Error-Tally," + Utility.EnumToVPUString<SwitchValue>(info.ErrorTally);

            return SendCASetData(val);
        }

        /// <summary>
        /// Get Record info
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public override ResultCode GetRecordInfo(out RecordInfo info)
        {
            info = null;

            // Record Setting
            string[] val;
            // The "Rec" reply is laid out differently from what SetRecordInfo sends. Fields are
            // read from val[1] to val[7] and from val[10] to val[14]; val[8] and val[9] are
            // skipped. A reply shorter than 15 lines throws and ends in FatalError.
            ResultCode ret = vpuControl.RequestCommand.CAGetData("Rec", out val);
            if (ResultCode.Success != ret)
            {
                // Error
                log.OutputErrLogging(ret.ToString());
                return ret;
            }

            // Convert parameter
            info = new RecordInfo();
            try
            {
                RecordQualityValue recordQualityValue = RecordQualityValue.VGA_2Mbps;
                var elements = val[1].Split(',');
                Utility.VPUStringToEnum<RecordQualityValue>(elements[1], ref recordQualityValue);
                info.RecordQuality = recordQualityValue;

                // The same local is reused for all five switch fields without being reset. Each
                // field therefore starts from the value parsed for the field before it.
                SwitchValue switchValue = SwitchValue.Off;
                elements = val[2].Split(',');
                Utility.VPUStringToEnum<SwitchValue>(elements[1], ref switchValue);
                info.PowerOnRecord = switchValue;

                elements = val[3].Split(',');
                Utility.VPUStringToEnum<SwitchValue>(elements[1], ref switchValue);
                info.EndlessRecord = switchValue;

                elements = val[4].Split(',');
                Utility.VPUStringToEnum<SwitchValue>(elements[1], ref switchValue);
                info.IntermittentRecord = switchValue;

                elements = val[5].Split(',');
                // int.Parse throws FormatException on non-numeric text, which the catch below
                // turns into FatalError.
                info.RecordTime = int.Parse(elements[1]);

                elements = val[6].Split(',');
                info.VideoPreRecordTime = int.Parse(elements[1]);

                elements = val[7].Split(',');
                info.VideoPostRecordTime = int.Parse(elements[1]);

                AudioInputSource audioInputSource = AudioInputSource.InCarMic;
                // The constant CLASSIFY_MAXNUM_FOR_VPU is used here as index 10, the audio input
                // source line. The setter does not write this line.
                elements = val[CLASSIFY_MAXNUM_FOR_VPU].Split(',');
                Utility.VPUStringToEnum<AudioInputSource>(elements[1], ref audioInputSource);
                info.AudioSelect = audioInputSource;

                elements = val[11].Split(',');
                info.AudioPreRecordTime = int.Parse(elements[1]);

                elements = val[12].Split(',');
                info.AudioPostRecordTime = int.Parse(elements[1]);

                elements = val[13].Split(',');
                Utility.VPUStringToEnum<SwitchValue>(elements[1], ref switchValue);
                info.RecordTally = switchValue;

                elements = val[14].Split(',');
                Utility.VPUStringToEnum<SwitchValue>(elements[1], ref switchValue);
                info.ErrorTally = switchValue;
            }
            catch
            {
                log.OutputErrLogging("");
                return ResultCode.FatalError;
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// Set Admin setting info
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public override ResultCode SetAdminSetInfo(AdminSetInfo info)
        {
            // Null Checking
            if (null == info)
            {
                return ResultCode.InvalidArgument;
            }

            // Installerモード以外で呼ばれた場合は、エラーを返す
            if (vpuControl.GetMode() != InternalMode.ADMIN_MODE)
            {
                return ResultCode.FailedForNoAdminMode;
            }

            // Setting Upload Mode
            bool enable = (info.UploadMode == UploadType.Manual) ? false : true;
            vpuControl.GetBECommunicationInterface().AutoUpload(enable, null, null);

            // Admin Setting
            string[] val = new string[2];
            // Only power-off time and admin lock go to the unit. Upload mode is not part of this
            // write, and GetAdminSetInfo does not read it back.
            val[0] = "P-Off," + info.PowerOffTime.ToString();
            val[1] = "Admin-L," + Utility.EnumToVPUString<KeyLockValue>(info.AdminLock);

            return SendCASetData(val);
        }

        /// <summary>
        /// Get Admin setting info
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public override ResultCode GetAdminSetInfo(out AdminSetInfo info)
        {
            info = null;

            // Get Admin Setting
            string[] val;
            // The "AdminSet" reply carries power-off time in val[1] and the admin lock in val[2];
            // val[0] is not read.
            ResultCode ret = vpuControl.RequestCommand.CAGetData("AdminSet", out val);
            if (ResultCode.Success != ret)
            {
                // Error
                log.OutputErrLogging(ret.ToString());
                return ret;
            }

            // Convert parameter
            info = new AdminSetInfo();
            try
            {
                var elements = val[1].Split(',');
                // A non-numeric power-off time throws here and ends in FatalError.
                info.PowerOffTime = int.Parse(elements[1]);

                KeyLockValue keyLockValue = KeyLockValue.Off;
                elements = val[2].Split(',');
                Utility.VPUStringToEnum<KeyLockValue>(elements[1], ref keyLockValue);
                info.AdminLock = keyLockValue;
            }
            catch
            {
                log.OutputErrLogging("");
                return ResultCode.FatalError;
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// Set Programmed record info
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public override ResultCode SetProgramedRecordInfo(ProgramedRecordInfo info)
        {
            // Null Checking
            if (null == info)
            {
                return ResultCode.InvalidArgument;
            }

            // Installerモード以外で呼ばれた場合は、エラーを返す
            if (vpuControl.GetMode() != InternalMode.ADMIN_MODE)
            {
                return ResultCode.FailedForNoAdminMode;
            }

            // Programmed Record Setting
            string[] val = new string[9];
            // Slot 0 holds the overall programmed-record switch. Slots 1 to 8 hold one line per
            // ProgramRecordDay value, 0 to 7.
            val[0] = info.IsProgramedRecord ? "ProgRecTrig,ON" : "ProgRecTrig,OFF";

            // Set day setting
            for (int index = 1; index <= 8; index++)
            {
                // Retrieve target day info
                bool enabled;
                DateTime startDateTime, stopDateTime;
                // The day is the slot index minus one, so slot 1 maps to ProgramRecordDay value 0
                // and slot 8 to value 7.
                info.GetDateTime((ProgramRecordDay)(index - 1), out enabled, out startDateTime, out stopDateTime);

                if (!enabled)
                {
                    // Start and stop times are sent even for a disabled day, formatted as
                    // HH:mm:ss, so only the time of day is kept. A start at half past eight is
                    // sent as "08:30:00".
                    val[index] = Utility.EnumToVPUString<ProgramRecordDay>((ProgramRecordDay)(index - 1)) + ",OFF," + startDateTime.ToString("HH:mm:ss") + "," + stopDateTime.ToString("HH:mm:ss");
                }
                else
                {
                    // An enabled day has the same layout as a disabled one, with ON in place of
                    // OFF.
                    val[index] = Utility.EnumToVPUString<ProgramRecordDay>((ProgramRecordDay)(index - 1)) + ",ON," + startDateTime.ToString("HH:mm:ss") + "," + stopDateTime.ToString("HH:mm:ss");
                }
            }

            return SendCASetData(val);
        }

        /// <summary>
        /// Get Programmed record info
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public override ResultCode GetProgramedRecordInfo(out ProgramedRecordInfo info)
        {
            info = null;

            // Get Admin Setting
            string[] val;
            // The "ProgRec" reply holds the overall switch in val[1] and the eight day lines in
            // val[2] to val[9].
            ResultCode ret = vpuControl.RequestCommand.CAGetData("ProgRec", out val);
            if (ResultCode.Success != ret)
            {
                // Error
                log.OutputErrLogging(ret.ToString());
                return ret;
            }

            // Convert parameter
            info = new ProgramedRecordInfo();
            try
            {
                string[] elements;

                // Set enable flag
                elements = val[1].Split(',');
                // Only the exact text "ON" counts as enabled; any other value, including
                // lowercase, reads as off.
                info.IsProgramedRecord = elements[1] == "ON";

                // Set day info
                for (int index = 0; index < 8; index++)
                {
                    elements = val[index + 2].Split(',');
                    bool enabled = elements[1] == "ON";
                    // DateTime.Parse of a time-only string such as "08:30:00" gives that time on
                    // the current date. Text it cannot parse throws and ends in FatalError.
                    DateTime startDateTime = DateTime.Parse(elements[2]);
                    DateTime stopDateTime = DateTime.Parse(elements[3]);

                    info.SetDateTime((ProgramRecordDay)index, enabled, startDateTime, stopDateTime);
                }
            }
            catch
            {
                log.OutputErrLogging("");
                return ResultCode.FatalError;
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// Set GPI info
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public override ResultCode SetGPIInfo(GPIInfo info)
        {
            // Installerモード以外で呼ばれた場合は、エラーを返す
            if (vpuControl.GetMode() != InternalMode.ADMIN_MODE)
            {
                // Unlike most setters here, this one checks the mode before checking for null.
                return ResultCode.FailedForNoAdminMode;
            }

            // Null Checking
            if (info == null || (vpuControl.GetVpuVersion() == VpuType.Ver19 && !IsGPIInfoValidate(info)))
            {
                // IsGPIInfoValidate runs only when the VPU version is exactly Ver19. For any other
                // version, only the null test applies.
                return ResultCode.InvalidArgument;
            }

            // default
            ResultCode ret = base.SetGPIInfo(info);
            if (ret != ResultCode.Success)
            {
                // Error
                log.OutputErrLogging(ret.ToString());
                return ret;
            }

            // GPI Action Setting
            string val = "Action";
            // This builds one line with one action per channel. With MaxChannel 8 it has nine
            // comma-separated fields, the MaxChannel + 1 that GetGPIOAction requires when reading
            // back.
            for (int ch = 0; ch < info.MaxChannel; ch++)
            {
                val += ","; // Delimiter
                val += Utility.EnumToVPUString<TriggerAction>(info.GetGPI(ch).Action);
            }

            // The Action line goes out through CASetData directly, not through SendCASetData.
            ret = vpuControl.RequestCommand.CASetData(val);
            if (ResultCode.Success != ret)
            {
                // Error
                log.OutputErrLogging(ret.ToString());
                return ret;
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// Check GPI Info
        /// </summary>
        /// <param name="info">Check Object</param>
        /// <returns>true:execute correctly, false:failure</returns>
        public override bool IsGPIInfoValidate(GPIInfo info)
        {
            // Null Checking
            if (null == info)
            {
                // A null object fails validation and is logged, rather than throwing.
                log.OutputErrLogging("GPIInfo is null.");
                return false;
            }

            // Not check Guaranteed input;
            for (int ch = 0; ch < info.MaxChannel; ch++)
            {
                // Channels are checked in order, and the first failing channel ends the check. Log
                // messages number channels from 1, so channel index 0 is reported as "Trigger:1".
                GPIInfo.GPI gpi = info.GetGPI(ch);
                if (gpi == null)
                {
                    log.OutputErrLogging("Trigger:" + (ch + 1).ToString() + ", GPI is null.");
                    return false;
                }

                // This range test relies on the enum's numeric order: any action below None or
                // above Camera2Record is rejected.
                if (gpi.Action < TriggerAction.None || gpi.Action > TriggerAction.Camera2Record)
                {
                    log.OutputErrLogging("Trigger:" + (ch + 1).ToString() + ", Action:" + gpi.Action.ToString());
                    return false;
                }

                // Action None allows only Low or High detection. The three record actions also
                // allow Both, LevelHigh and LevelLow. Every other action allows Low, High or Both.
                if (gpi.Action == TriggerAction.None)
                {
                    if (gpi.Detection != TriggerDetection.Low && gpi.Detection != TriggerDetection.High)
                    {
                        log.OutputErrLogging("Trigger:" + (ch + 1).ToString() + ", Detection:" + gpi.Detection.ToString());
                        return false;
                    }
                }
                else if (gpi.Action == TriggerAction.RecordStart || gpi.Action == TriggerAction.Camera1Record || gpi.Action == TriggerAction.Camera2Record)
                {
                    if (gpi.Detection != TriggerDetection.Low && gpi.Detection != TriggerDetection.High && gpi.Detection != TriggerDetection.Both
                        && gpi.Detection != TriggerDetection.LevelHigh && gpi.Detection != TriggerDetection.LevelLow)
                    {
                        log.OutputErrLogging("Trigger:" + (ch + 1).ToString() + ", Detection:" + gpi.Detection.ToString());
                        return false;
                    }
                }
                else if (gpi.Detection != TriggerDetection.Low && gpi.Detection != TriggerDetection.High && gpi.Detection != TriggerDetection.Both)
                {
                    log.OutputErrLogging("Trigger:" + (ch + 1).ToString() + ", Detection:" + gpi.Detection.ToString());
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Get GPI
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        private ResultCode GetGPIInfoLocal(out GPIInfo info)
        {
            info = null;

            // GPI Setting
            string[] val;
            // The "GPIO" section must come back as a single line; any other count is FatalError.
            ResultCode ret = vpuControl.RequestCommand.CAGetData("GPIO", out val);
            if (ResultCode.Success != ret)
            {
                // Error
                log.OutputErrLogging(ret.ToString());
                return ret;
            }

            // Checking return value
            if (val.Length != 1)
            {
                // Error
                log.OutputErrLogging(val.Length.ToString());
                return ResultCode.FatalError;
            }

            // Split string
            var elements = val[0].Split(',');
            int max;
            try
            {
                // Field 1 is the enable switch and field 2 the channel count, so fewer than three
                // fields cannot be parsed.
                if (elements.Length < 3)
                {
                    // Error
                    log.OutputErrLogging(elements.Length.ToString());
                    return ResultCode.FatalError;
                }
                // The count is parsed inside the try so that each parse exception type is logged
                // by name and turned into FatalError.
                max = int.Parse(elements[2]);
            }
            catch (System.ArgumentNullException)
            {
                log.OutputErrLogging("ArgumentNullException");
                return ResultCode.FatalError;
            }
            catch (System.FormatException)
            {
                log.OutputErrLogging("FormatException");
                return ResultCode.FatalError;
            }
            catch (System.OverflowException)
            {
                log.OutputErrLogging("OverflowException");
                return ResultCode.FatalError;
            }

            // The line must hold 3 header fields plus 5 per channel. A count of 8 requires 43
            // fields; any other length is FatalError.
            if (max * 5 + 3 != elements.Length)
            {
                // Error
                log.OutputErrLogging(elements.Length.ToString());
                return ResultCode.FatalError;
            }

            // Convert parameter
            info = new GPIInfo(max);
            // Only the exact text "ON" enables GPI input.
            info.Enable = (elements[1] == "ON");

            for (int i = 0; i < max; i++)
            {
                TriggerDetection td = TriggerDetection.High;
                // Channel i's five fields start at 3 + 5i. The first of the five is not read; the
                // next four are detection, name, printable switch and printable text. For i = 1,
                // detection is element 9 and name is element 10.
                if (!Utility.VPUStringToEnum<TriggerDetection>(elements[(i * 5) + 1 + 3], ref td))
                {
                    log.OutputErrLogging("");
                    // A detection text that is not recognised skips the whole channel, so its name
                    // and printable text keep the values GPIInfo gave them at construction.
                    continue;
                }
                info.GetGPI(i).Detection = td;
                info.GetGPI(i).Name = elements[(i * 5) + 2 + 3];
                // The printable text is taken only when its switch field is "ON"; otherwise an
                // empty string is stored.
                info.GetGPI(i).Printable = (elements[(i * 5) + 3 + 3] == "ON") ? elements[(i * 5) + 4 + 3] : "";
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// Get GPI
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public override ResultCode GetGPIInfo(out GPIInfo info)
        {
            // Get from F/W
            ResultCode ret = GetGPIInfoLocal(out info);
            // GetGPIInfoLocal has filled detection, name and printable text but no actions. On
            // success, GetGPIOAction reads the actions from the separate "Action" section, and its
            // result becomes the result of this call.
            if (ret != ResultCode.Success)
            {
                log.OutputErrLogging(ret.ToString());
                return ret;
            }

            // Get Action
            return GetGPIOAction(ref info);
        }

        /// <summary>
        /// Set OSD info
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public override ResultCode SetOSDInfo(OSDInfo info)
        {
            // Null Checking
            if (null == info)
            {
                return ResultCode.InvalidArgument;
            }

            // Installerモード以外で呼ばれた場合は、エラーを返す
            if (vpuControl.GetMode() != InternalMode.ADMIN_MODE)
            {
                return ResultCode.FailedForNoAdminMode;
            }

            // OSD Setting
            string val;
            // The line takes the form "OSD,<main>,<time>,<gpi>,<date style>,<position>", six
            // fields in all, which is exactly the count GetOSDInfo requires.
            string showMainOSD = info.ShowMainOSD ? (",ON") : (",OFF");
            string showTime = info.ShowTime ? (",ON") : (",OFF");
            string showGPI = info.ShowGPI ? (",ON") : (",OFF");
            val = "OSD" + showMainOSD + showTime + showGPI + "," + 
                Utility.EnumToVPUString<DateTimeStyle>(info.DateStyle) + "," +
                Utility.EnumToVPUString<OSDDisplayPosition>(info.MainDisplayPosition);

            // The VID-Area line is sent only if the OSD line was accepted.
            ResultCode ret = vpuControl.RequestCommand.CASetData(val);
            if (ResultCode.Success != ret)
            {
                // Error
                log.OutputErrLogging(ret.ToString());
                return ret;
            }
            // VID-Area Setting
            val = info.ShowVehicleID ? ("VID-Area,ON") : ("VID-Area,OFF");

            // The result of the VID-Area write is returned directly as the result of the whole
            // call.
            ret = vpuControl.RequestCommand.CASetData(val);

            return ret;
        }

        /// <summary>
        /// Get OSD info
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public override ResultCode GetOSDInfo(out OSDInfo info)
        {
            // info is created before the request, so callers always get a non-null object, which
            // may be only partly filled on failure.
            info = new OSDInfo();

            // OSD Setting
            string[] val;
            ResultCode ret = vpuControl.RequestCommand.CAGetData("OSD", out val);
            if (ResultCode.Success != ret)
            {
                // Error
                log.OutputErrLogging(ret.ToString());
                return ret;
            }
            // Checking return value
            if (val.Length != 1)
            {
                // Error
                log.OutputErrLogging(val.Length.ToString());
                return ResultCode.FatalError;
            }
            // Split string
            string[] elements = val[0].Split(',');
            // The reply must have exactly six fields: label, three ON/OFF switches, date style and
            // display position.
            if (elements.Length != 6)
            {
                // Error
                log.OutputErrLogging(elements.Length.ToString());
                return ResultCode.FatalError;
            }
            info.ShowMainOSD = (elements[1] == "ON");
            info.ShowTime = (elements[2] == "ON");
            info.ShowGPI = (elements[3] == "ON");
            DateTimeStyle style = DateTimeStyle.ISO;
            // Unlike several other getters in this class, this one treats unrecognised enum text
            // as FatalError instead of keeping a preset value.
            if (!Utility.VPUStringToEnum<DateTimeStyle>(elements[4], ref style))
            {
                log.OutputErrLogging(elements[4]);
                return ResultCode.FatalError;
            }
            info.DateStyle = style;
            OSDDisplayPosition mainPosition = OSDDisplayPosition._2LinesL_Upper;
            if (!Utility.VPUStringToEnum<OSDDisplayPosition>(elements[5], ref mainPosition))
            {
                log.OutputErrLogging(elements[5]);
                return ResultCode.FatalError;
            }
            info.MainDisplayPosition = mainPosition;

            // VID-Area Setting
            SwitchValue sw = SwitchValue.On;
            // VID-Area is read through the inherited GetConfig. sw starts as On and holds the
            // parsed switch afterwards.
            ret = GetConfig<SwitchValue>("VID-Area", ref sw);
            if (ResultCode.Success != ret)
            {
                // Error
                log.OutputErrLogging(ret.ToString());
                return ret;
            }

            info.ShowVehicleID = (SwitchValue.On == sw);

            return ret;
        }

        /// <summary>
        /// Set Camera info
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public override ResultCode SetCameraInfo(CameraInfo info)
        {
            // Null Checking
            if (null == info)
            {
                return ResultCode.InvalidArgument;
            }

            // Installerモード以外で呼ばれた場合は、エラーを返す
            if (vpuControl.GetMode() != InternalMode.ADMIN_MODE)
            {
                return ResultCode.FailedForNoAdminMode;
            }

            // Camera Setting
            string[] val = new string[7];
            // Auto-Z is the only line with two values: zoom magnification and then zoom time.
            val[0] = "Auto-Z," + info.AutoZoomMagnification.ToString() + "," + info.AutoZoomTime.ToString();
            val[1] = "Z-LIM," + info.ZoomLimit.ToString();
            val[2] = "IR-Level," + Utility.EnumToVPUString<IRLevelValue>(info.IRLevel);
            val[3] = "IR-Time," + info.IRTime.ToString();
            val[4] = "AGC," + Utility.EnumToVPUString<AGCLevelValue>(info.AGCLevel);
            val[5] = "Flip," + Utility.EnumToVPUString<SwitchValue>(info.Flip);
            val[6] = "AutoFocus," + Utility.EnumToVPUString<AutoFocusMode>(info.AutoFocus);

            return SendCASetData(val);
        }

        /// <summary>
        /// Get Camera info
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public override ResultCode GetCameraInfo(out CameraInfo info)
        {
            info = null;

            // Camera Setting
            string[] val;
            ResultCode ret = vpuControl.RequestCommand.CAGetData("Camera", out val);
            if (ResultCode.Success != ret)
            {
                // Error
                log.OutputErrLogging(ret.ToString());
                return ret;
            }

            // Convert parameter
            info = new CameraInfo();
            try
            {
                var elements = val[3].Split(',');
                // Auto-Z carries two integers, magnification in field 1 and time in field 2,
                // matching the order the setter writes.
                info.AutoZoomMagnification = int.Parse(elements[1]);
                info.AutoZoomTime = int.Parse(elements[2]);

                elements = val[4].Split(',');
                info.ZoomLimit = int.Parse(elements[1]);

                IRLevelValue irLevelValue = IRLevelValue.Low;
                elements = val[7].Split(',');
                Utility.VPUStringToEnum<IRLevelValue>(elements[1], ref irLevelValue);
                info.IRLevel = irLevelValue;

                elements = val[8].Split(',');
                info.IRTime = int.Parse(elements[1]);

                AGCLevelValue agcValue = AGCLevelValue.Off;
                elements = val[9].Split(',');
                Utility.VPUStringToEnum<AGCLevelValue>(elements[1], ref agcValue);
                info.AGCLevel = agcValue;

                SwitchValue switchValue = SwitchValue.Off;
                // Index CLASSIFY_MAXNUM_FOR_VPU is 10 here, the Flip line.
                elements = val[CLASSIFY_MAXNUM_FOR_VPU].Split(',');
                Utility.VPUStringToEnum<SwitchValue>(elements[1], ref switchValue);
                info.Flip = switchValue;

                AutoFocusMode mode = AutoFocusMode.Auto;
                elements = val[14].Split(',');
                Utility.VPUStringToEnum<AutoFocusMode>(elements[1], ref mode);
                info.AutoFocus = mode;
            }
            catch
            {
                log.OutputErrLogging("");
                return ResultCode.FatalError;
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// Set RadarGun info
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public override ResultCode SetRadarGunInfo(RadarGunInfo info)
        {
            // Null Checking
            if (null == info)
            {
                return ResultCode.InvalidArgument;
            }

            // Installerモード以外で呼ばれた場合は、エラーを返す
            if (vpuControl.GetMode() != InternalMode.ADMIN_MODE)
            {
                return ResultCode.FailedForNoAdminMode;
            }

            // R-Model(vertically 4b+3b+3b+1b+3)
            string[] val = new string[6];
            // Model is sent as it stands. GetRadarGunInfo rebuilds it by joining two comma fields,
            // so a model read back has the form "a,b".
            val[0] = "R-Model," + info.Model;

            // R-Protocol carries seven values in a fixed order: baud rate, bit length, stop bit,
            // parity, delimiter, buffer size and receive timeout. The getter reads them back at
            // fields 1 to 7.
            val[1] = "R-Protocol," +
                     info.BaudRate + "," + info.BitLength + "," + info.StopBit + "," +
                     Utility.EnumToVPUString<SerialParity>(info.Parity) + "," +
                     info.Delimiter + "," + info.BufferSize + "," + info.ReceiveTimeout;

            val[2] = "S-Unit," + Utility.EnumToVPUString<SpeedUnit>(info.Unit);
            // Target speed and own speed share one line, in that order.
            val[3] = "R-Speed," + info.TargetSpeed + "," + info.OwnSpeed;
            val[4] = "RG-Conect," + Utility.EnumToVPUString<ConnectState>(info.Connect);
            val[5] = "SpeedV-CH," + Utility.EnumToVPUString<CameraSelectionBySpeed>(info.CameraSelection);

            return SendCASetData(val);
        }

        /// <summary>
        /// Get RadarGun info
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public override ResultCode GetRadarGunInfo(out RadarGunInfo info)
        {
            info = null;

            // RadarGun Setting
            string[] val;
            // The "RaderGun" reply is read at val[1], val[2], val[3], val[4], val[6] and val[7];
            // val[5] is skipped.
            ResultCode ret = vpuControl.RequestCommand.CAGetData("RaderGun", out val);
            if (ResultCode.Success != ret)
            {
                // Error
                log.OutputErrLogging(ret.ToString());
                return ret;
            }

            // Convert parameter
            info = new RadarGunInfo();
            try
            {
                string[] elements;
                elements = val[1].Split(',');
                // The model is rebuilt from fields 1 and 2 joined with a comma, the same shape as
                // the entries in ModelList below.
                info.Model = elements[1] + "," + elements[2];

                elements = val[2].Split(',');
                info.BaudRate = int.Parse(elements[1]);
                info.BitLength = int.Parse(elements[2]);
                info.StopBit = int.Parse(elements[3]);

                SerialParity parity = SerialParity.None;
                Utility.VPUStringToEnum<SerialParity>(elements[4], ref parity);
                info.Parity = parity;

                info.Delimiter = elements[5];
                info.BufferSize = int.Parse(elements[6]);
                info.ReceiveTimeout = int.Parse(elements[7]);

                elements = val[3].Split(',');
                SpeedUnit unit = SpeedUnit.MPH;
                Utility.VPUStringToEnum<SpeedUnit>(elements[1], ref unit);
                info.Unit = unit;

                elements = val[4].Split(',');
                info.TargetSpeed = int.Parse(elements[1]);
                info.OwnSpeed = int.Parse(elements[2]);

                ConnectState state = ConnectState.Off;
                elements = val[6].Split(',');
                Utility.VPUStringToEnum<ConnectState>(elements[1], ref state);
                info.Connect = state;

                CameraSelectionBySpeed option = CameraSelectionBySpeed.None;
                elements = val[7].Split(',');
                Utility.VPUStringToEnum<CameraSelectionBySpeed>(elements[1], ref option);
                info.CameraSelection = option;
            }
            catch
            {
                // Here a parse failure is only logged. The method goes on to the "RGSel" request
                // and can still return Success with info only partly filled.
                log.OutputErrLogging("");
            }

            // "RGSel" returns the selectable models. At least three lines are required, and
            // entries are read from val[2] onward.
            ret = vpuControl.RequestCommand.CAGetData("RGSel", out val);
            if (ResultCode.Success != ret)
            {
                // Error
                log.OutputErrLogging(ret.ToString());
                return ret;
            }
            // Checking return value
            if (val.Length < 3)
            {
                // Error
                log.OutputErrLogging(val.Length.ToString());
                return ResultCode.FatalError;
            }
            List<string> modelRetList = new List<string>();
            for (int i = 2; i < val.Length; i++)
            {
                // Any line containing "NULL" is skipped and adds no model.
                if (val[i].Contains("NULL"))
                {
                    continue;
                }
                try
                {
                    // Split string
                    string[] strLine = val[i].Split(',');
                    // Each model entry is "field1,field2". A line with fewer than three fields
                    // throws, and the empty catch drops it.
                    modelRetList.Add(strLine[1] + ',' + strLine[2]);
                }
                catch
                {
                }
            }

            // ModelList is replaced even when no entries were kept, which leaves an empty array.
            info.ModelList = modelRetList.ToArray();

            return ResultCode.Success;
        }

        /// <summary>
        /// Set GPS info
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public override ResultCode SetGPSInfo(GPSInfo info)
        {
            // Null Checking
            if (null == info)
            {
                return ResultCode.InvalidArgument;
            }

            // Installerモード以外で呼ばれた場合は、エラーを返す
            if (vpuControl.GetMode() != InternalMode.ADMIN_MODE)
            {
                return ResultCode.FailedForNoAdminMode;
            }

            // GPS Setting
            string[] val = new string[3];
            // Three lines are sent: collection time as an integer, connection state and geodetic
            // system.
            val[0] = "GPS," + info.CollectionTime.ToString();
            val[1] = "GPS-Conect," + Utility.EnumToVPUString<ConnectState>(info.Connect);
            val[2] = "GS," + Utility.EnumToVPUString<GeodeticSystem>(info.Geodetic);

            return SendCASetData(val);
        }

        /// <summary>
        /// Get GPS info
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public override ResultCode GetGPSInfo(out GPSInfo info)
        {
            info = null;

            // GPS Setting
            string[] val;
            // The "GPSSet" reply is read at val[1], val[2] and val[4]; val[3] is skipped. A
            // shorter reply ends in FatalError.
            ResultCode ret = vpuControl.RequestCommand.CAGetData("GPSSet", out val);
            if (ResultCode.Success != ret)
            {
                // Error
                log.OutputErrLogging(ret.ToString());
                return ret;
            }

            // Convert parameter
            info = new GPSInfo();
            try
            {
                string[] elements;
                elements = val[1].Split(',');
                info.CollectionTime = int.Parse(elements[1]);

                ConnectState state = ConnectState.Off;
                elements = val[2].Split(',');
                Utility.VPUStringToEnum<ConnectState>(elements[1], ref state);
                info.Connect = state;

                GeodeticSystem sys = GeodeticSystem.World;
                elements = val[4].Split(',');
                Utility.VPUStringToEnum<GeodeticSystem>(elements[1], ref sys);
                info.Geodetic = sys;
            }
            catch
            {
                log.OutputErrLogging("");
                return ResultCode.FatalError;
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// Set Recording Hader info
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public override ResultCode SetOfficerInfo(OfficerInfo info)
        {
            // This setter has no admin-mode check, unlike the others in this class.
            if (info == null)
            {
                return ResultCode.InvalidArgument;
            }

            // At least one officer name is required; a missing or empty list is InvalidArgument.
            if (info.NameList == null || info.NameList.Count == 0)
            {
                return ResultCode.InvalidArgument;
            }
            
            string[] val = new string[5];

            // The current OfficerSetup value is read first and sent back unchanged as the first
            // line. This write therefore leaves that setting as it was, but it fails if the value
            // cannot be read.
            ResultCode br = GetConfig("OfficerSetup", ref val[0]);
            if(br != ResultCode.Success)
            {
                log.OutputErrLogging(br.ToString());
                return br;
            }

            val[0] = "OfficerSetup," + val[0];
            // The ID line begins with the officer count and appends ",i,first,middle,last,id" for
            // each officer, numbered from 1. One officer with first name F, no middle name, last
            // name L and no id adds ",1,F,-,L,--------".
            val[1] = "ID," + info.NameList.Count;
            
            for (int i = 1; i <= info.NameList.Count; i++)
            {
                // Empty fields are sent as dash placeholders: "----" for first and last name, "-"
                // for middle name and "--------" for the id. Passwords are not part of this line.
                string firstName = string.IsNullOrEmpty(info.NameList[i - 1].FirstName) ? "----" : info.NameList[i - 1].FirstName;
                string middleName = string.IsNullOrEmpty(info.NameList[i - 1].MiddleName) ? "-" : info.NameList[i - 1].MiddleName;
                string lastName = string.IsNullOrEmpty(info.NameList[i - 1].LastName) ? "----" : info.NameList[i - 1].LastName;
                string Id = string.IsNullOrEmpty(info.NameList[i - 1].Id) ? "--------" : info.NameList[i - 1].Id;     
                
                val[1] += "," + i + "," + firstName + "," + middleName + "," + lastName + "," + Id;
            }

            // en-US is used so that the three-letter day name is English whatever the machine's
            // culture; after ToUpper a Monday becomes "MON".
            System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("en-US");
            
            // The Shift line holds start date (yyyy-MM-dd), day, time (HH:mm), the same three for
            // the end, and then field value 2. A missing date is replaced by dashes of the same
            // width as the formatted value.
            val[2] = "Shift," + 
                (info.ShiftStart == null? "----------" : info.ShiftStart.Value.ToString("yyyy-MM-dd")) + "," +
                (info.ShiftStart == null? "---" : info.ShiftStart.Value.ToString("ddd", culture.DateTimeFormat).ToUpper()) + "," +
                (info.ShiftStart == null? "--:--" : info.ShiftStart.Value.ToString("HH:mm")) + "," +
                (info.ShiftEnd == null ? "----------" : info.ShiftEnd.Value.ToString("yyyy-MM-dd")) + "," +
                (info.ShiftEnd == null ? "---" : info.ShiftEnd.Value.ToString("ddd", culture.DateTimeFormat).ToUpper()) + "," +
                (info.ShiftEnd == null ? "--:--" : info.ShiftEnd.Value.ToString("HH:mm")) + "," +
                (string.IsNullOrEmpty(info.GetFieldValue(2)) ? "----" : info.GetFieldValue(2));

            // Field value 4 is sent as V-ID and field value 3 as Area. GetOfficerInfo stores them
            // back at the same indexes.
            string vId = info.GetFieldValue(4);
            vId = string.IsNullOrEmpty(vId) ? "--------" : vId;
            val[3] = "V-ID," + vId;

            string area = info.GetFieldValue(3);
            area = string.IsNullOrEmpty(area) ? "----" : area;
            val[4] = "Area," + area;

            // All five lines go out in one CASetData call under "Officers". BEComm is told about
            // the new officers only when the write succeeded and BEComm exists.
            ResultCode ret = vpuControl.RequestCommand.CASetData("Officers", val);
            if(ret == ResultCode.Success && vpuControl.BEComm != null)
            {
                vpuControl.BEComm.SetOfficerInfo(info);
            }
            
            return ret;
        }

        /// <summary>
        /// Get Recording Hader info
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public override ResultCode GetOfficerInfo(out OfficerInfo info)
        {
            info = new OfficerInfo();

            //OfficerFieldNames
            string[] names;
            // The five field names come from vpuControl and are copied into positions 0 to 4 of
            // info before any request is made.
            vpuControl.GetFiveFieldName(out names);
            for (int i = 0; i < 5; i++)
            {
                info.SetFieldName(i, names[i]);
            }

            //OfficersSet
            string[] val;
            // The "ID" section must return one line with exactly 12 fields, and the first field
            // must be "ID".
            ResultCode ret = vpuControl.RequestCommand.CAGetData("ID", out val);
            if (ret != ResultCode.Success)
            {
                log.OutputErrLogging(ret.ToString());
                return ret;
            }

            // Check return value
            if (val.Length != 1)
            {
                log.OutputErrLogging(val.Length.ToString());
                return ResultCode.FailedGetOfficer;
            }

            string[] elements = val[0].Split(',');
            if ((elements.Length != 12) || (elements[0] != "ID"))
            {
                log.OutputErrLogging(elements.Length + "," + elements[0]);
                return ResultCode.FailedGetOfficer;
            }

            // Officer records start at field 3 and are five fields apart. A count of 2 reads
            // fields 3 to 6 and then 8 to 11, skipping field 7.
            int startPoint = 3;

            OfficerNameList list = new OfficerNameList();
            // The count in field 1 is parsed on every loop test and is not inside a try block, so
            // non-numeric text reaches the caller as an exception.
            for (int i = 0; i < int.Parse(elements[1]); i++)
            {
                // The constructor receives the fourth record field first, then the first three in
                // order, then an empty string.
                list.Add(new OfficerNameInfo(elements[startPoint + 3], elements[startPoint], elements[startPoint + 1], elements[startPoint + 2], ""));
                // NameList is assigned inside the loop, so a count of zero leaves it as
                // OfficerInfo set it at construction.
                info.NameList = list;
                startPoint += 5;
            }

            ret = vpuControl.RequestCommand.CAGetData("Shift", out val);
            if (ret != ResultCode.Success)
            {
                log.OutputErrLogging(ret.ToString());
                return ret;
            }

            // Check return value
            if (val.Length != 1)
            {
                log.OutputErrLogging(val.Length.ToString());
                return ResultCode.FailedGetOfficer;
            }

            elements = val[0].Split(',');
            // The Shift reply must have eight fields: label, three start fields, three end fields
            // and the value for field 2.
            if ((elements.Length != 8) || (elements[0] != "Shift"))
            {
                log.OutputErrLogging(elements.Length + "," + elements[0]);
                return ResultCode.FailedGetOfficer;
            }

            // Classify
            info.ShiftStart = Utility.ConvertStringToDateTime(elements[1] + elements[2] + elements[3]);
            // Each date is rebuilt by joining its three fields with no separator and passing the
            // result to Utility.ConvertStringToDateTime.
            info.ShiftEnd = Utility.ConvertStringToDateTime(elements[4] + elements[5] + elements[6]);
            info.SetFieldValue(2, elements[7]);

            //VID, Area
            string vId = null;
            // V-ID and Area are read with the inherited GetConfig and stored at field values 4 and
            // 3, matching what SetOfficerInfo sends.
            ret = GetConfig("V-ID", ref vId);
            if(ret != ResultCode.Success)
            {
                log.OutputErrLogging(ret.ToString());
                return ret;
            }
            info.SetFieldValue(4, vId);

            string area = null;
            ret = GetConfig("Area", ref area);
            if (ret != ResultCode.Success)
            {
                log.OutputErrLogging(ret.ToString());
                return ret;
            }
            info.SetFieldValue(3, area);
            return ResultCode.Success;
        }

        /// <summary>
        /// Set Default info
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public override ResultCode SetDefaultInfo(DefaultInfo info)
        {
            // Null Checking
            if (null == info)
            {
                return ResultCode.InvalidArgument;
            }

            // Installerモード以外で呼ばれた場合は、エラーを返す
            if (vpuControl.GetMode() != InternalMode.ADMIN_MODE)
            {
                return ResultCode.FailedForNoAdminMode;
            }

            // Default Setting
            string[] val = new string[8];
            // Eight default lines are sent in a fixed order. GetDefaultInfo reads them back from
            // different reply positions.
            val[0] = "DEF-V-CH," + Utility.EnumToVPUString<InitCameraSelection>(info.CameraSelection);
            val[1] = "DEF-BL," + Utility.EnumToVPUString<InitSwitchValue>(info.Backlight);
            val[2] = "DEF-IR," + Utility.EnumToVPUString<InitIROption>(info.IR);
            val[3] = "DEF-C-LED," + Utility.EnumToVPUString<InitSwitchValue>(info.CameraLED);
            val[4] = "DEF-AE-Shift," + Utility.EnumToVPUString<InitAEShift>(info.AEShift);
            val[5] = "DEF-A-CH2," + Utility.EnumToVPUString<InitAudioInputSource>(info.AudioSelection);
            val[6] = "DEF-A-CH2-REC," + Utility.EnumToVPUString<InitSwitchValue>(info.Audio2Record);
            val[7] = "DEF-LPR-Mode," + Utility.EnumToVPUString<InitLPRMode>(info.LPRMode);

            return SendCASetData(val);
        }

        /// <summary>
        /// Get Default info
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public override ResultCode GetDefaultInfo(out DefaultInfo info)
        {
            info = null;

            // Time Setting
            string[] val;
            // The "Default" reply is read at val[1], val[2], val[3], val[5], val[6], val[8],
            // val[12] and val[14]. A reply shorter than 15 lines ends in FatalError.
            ResultCode ret = vpuControl.RequestCommand.CAGetData("Default", out val);
            if (ResultCode.Success != ret)
            {
                // Error
                log.OutputErrLogging(ret.ToString());
                return ret;
            }

            // Convert parameter
            info = new DefaultInfo();
            try
            {
                InitCameraSelection cameraSelection = InitCameraSelection.Last;
                var elements = val[1].Split(',');
                Utility.VPUStringToEnum<InitCameraSelection>(elements[1], ref cameraSelection);
                info.CameraSelection = cameraSelection;

                InitSwitchValue switchValue = InitSwitchValue.Last;
                elements = val[2].Split(',');
                Utility.VPUStringToEnum<InitSwitchValue>(elements[1], ref switchValue);
                info.Backlight = switchValue;

                InitIROption irValue = InitIROption.Last;
                elements = val[3].Split(',');
                Utility.VPUStringToEnum<InitIROption>(elements[1], ref irValue);
                info.IR = irValue;

                // switchValue is reused from the Backlight step, so CameraLED and Audio2Record
                // each start from the value parsed before them.
                elements = val[5].Split(',');
                Utility.VPUStringToEnum<InitSwitchValue>(elements[1], ref switchValue);
                info.CameraLED = switchValue;

                InitAEShift aeValue = InitAEShift.Last;
                elements = val[6].Split(',');
                Utility.VPUStringToEnum<InitAEShift>(elements[1], ref aeValue);
                info.AEShift = aeValue;

                InitAudioInputSource audioInputSource = InitAudioInputSource.Last;
                elements = val[8].Split(',');
                Utility.VPUStringToEnum<InitAudioInputSource>(elements[1], ref audioInputSource);
                info.AudioSelection = audioInputSource;

                elements = val[12].Split(',');
                Utility.VPUStringToEnum<InitSwitchValue>(elements[1], ref switchValue);
                info.Audio2Record = switchValue;

                InitLPRMode lprMode = InitLPRMode.Last;
                elements = val[14].Split(',');
                Utility.VPUStringToEnum<InitLPRMode>(elements[1], ref lprMode);
                info.LPRMode = lprMode;
            }
            catch
            {
                log.OutputErrLogging("");
                return ResultCode.FatalError;
            }

            return ResultCode.Success;
        }

        public override ResultCode GetOfficerList(string srcFilePath, out OfficerNameList nameList, out string errMsg, int max)
        {
            // Five per-line limits are passed with the entry cap to the inherited ReadOfficerFile,
            // which decides how each limit applies.
            int[] LINE_LIMITS = { 50, 1, 50, 256, 50 };
            return ReadOfficerFile(srcFilePath, out nameList, out errMsg, LINE_LIMITS, max);
        }

        /// <summary>
        /// Synchronize Time
        /// </summary>
        /// <returns></returns>
        public override ResultCode SynchronizeTime(bool ajustTimeZone)
        {
            // The override adds nothing to the inherited time synchronisation.
            return base.SynchronizeTime(ajustTimeZone);
        }

        /// <summary>
        /// Delete all recorded file
        /// </summary>
        /// <returns></returns>
        public override ResultCode DeleteAllFiles()
        {
            // Installerモード以外で呼ばれた場合は、エラーを返す
            if (vpuControl.GetMode() != InternalMode.ADMIN_MODE)
            {
                return ResultCode.FailedForNoAdminMode;
            }

            // The DelAllFile status is set for as long as the delete command runs and is cleared
            // once it returns.
            VpuControl.vpuStatus.SetMode(VPUStatus.Status.DelAllFile);
            var ret = vpuControl.RequestCommand.VSDeleteRecData("-R");
            VpuControl.vpuStatus.ClearMode(VPUStatus.Status.DelAllFile);

            return ret;
        }

        /// <summary>
        /// Format medium
        /// </summary>
        /// <param name="slot"></param>
        /// <returns></returns>
        public override ResultCode FormatMedia(string slot)
        {
            // Installerモード以外で呼ばれた場合は、エラーを返す
            if (vpuControl.GetMode() != InternalMode.ADMIN_MODE)
            {
                return ResultCode.FailedForNoAdminMode;
            }

            // Setting Timeoout (60s)
            int timeout = 60000;
            // Formatting can take longer than a normal command, so the receive timeout is raised
            // to 60000 ms first. If that cannot be set, the format is not attempted.
            bool ret = inCarVideoX.VpuEvControl_SetParam(actXKey, "RecvTimeout", timeout.ToString());
            if (!ret)
            {
                // Mark as Error
                log.OutputErrLogging("");
                return ResultCode.FailedFormat;
            }

            // IsFormatting is true only while VSDoP2Format runs.
            vpuControl.IsFormatting = true;
            ResultCode ret2 = vpuControl.RequestCommand.VSDoP2Format("", "");
            vpuControl.IsFormatting = false;

            // Restore Timeout (30s)
            timeout = 30000;
            // The timeout is set back to a fixed 30000 ms whatever it was before. The result of
            // this call is not checked, and the format result is returned.
            inCarVideoX.VpuEvControl_SetParam(actXKey, "RecvTimeout", timeout.ToString());

            return ret2;
        }

        /// <summary>
        /// Register Radar Gun
        /// </summary>
        /// <param name="srcFilePath"></param>
        /// <returns></returns>
        public override ResultCode RegisterRadarGun(string[] srcFilePath)
        {
            // Installerモード以外で呼ばれた場合は、エラーを返す
            if (vpuControl.GetMode() != InternalMode.ADMIN_MODE)
            {
                return ResultCode.FailedForNoAdminMode;
            }

            // Registration is done entirely by the unit's RGUpdateLibrary command.
            return vpuControl.RequestCommand.RGUpdateLibrary();
        }

        /// <summary>
        /// Update VPU firmware
        /// </summary>
        /// <param name="srcFilePath"></param>
        /// <returns></returns>
        public override ResultCode UpdateVPUFirmware(string srcFilePath)
        {
            // Installerモード以外で呼ばれた場合は、エラーを返す
            if (vpuControl.GetMode() != InternalMode.ADMIN_MODE)
            {
                return ResultCode.FailedForNoAdminMode;
            }

            try
            {
                // IsVersionUp stays true for the whole update; the finally block clears it on
                // every exit path.
                vpuControl.IsVersionUp = true;

                // Check
                if (vpuControl.Callback != null)
                {
                    // The callback first receives StartVPUUpdate. It then receives either
                    // CompleteVPUUpdate with the failure code, or ConfirmeVPUUpdate with the
                    // version info followed later by CompleteVPUUpdate.
                    vpuControl.Callback(NotifyCode.VPUUpdating, ResultCode.StartVPUUpdate);
                }

                VersionUpInfo versionUpInfo;
                // If the module check fails, the update ends here and the failure code is
                // returned.
                ResultCode ret = vpuControl.NotifyCommand.SGCheckVUPModule(null, out versionUpInfo);
                if (ret != ResultCode.Success)
                {
                    // Notify completion with error
                    if (vpuControl.Callback != null)
                    {
                        vpuControl.Callback(NotifyCode.VPUUpdating, ResultCode.CompleteVPUUpdate, ret);
                    }

                    // Outputting Error Log
                    log.OutputErrLogging(ret.ToString());
                    return ret;
                }

                // Notify Version info
                if (vpuControl.Callback != null)
                {
                    object result = vpuControl.Callback(NotifyCode.VPUUpdating, ResultCode.ConfirmeVPUUpdate, versionUpInfo);
                    // Only a boxed true from the callback continues the update. Null, false or any
                    // other object calls SGStopVUP and returns Success. With no callback set, the
                    // update starts without confirmation.
                    if (!(result is bool && (bool)result))
                    {
                        // Quit it
                        vpuControl.NotifyCommand.SGStopVUP();
                        return ResultCode.Success;
                    }
                }

                ret = vpuControl.NotifyCommand.SGStartVUP(null);

                // Complete VPU Update
                if (vpuControl.Callback != null)
                {
                    // CompleteVPUUpdate reports the result of SGStartVUP, which is also what the
                    // method returns.
                    vpuControl.Callback(NotifyCode.VPUUpdating, ResultCode.CompleteVPUUpdate, ret);
                }

                return ret;
            }
            finally
            {
                vpuControl.IsVersionUp = false;
            }
        }

        /// <summary>
        /// Save configuration to USB device
        /// </summary>
        /// <param name="dstFile"></param>
        /// <returns></returns>
        public override ResultCode SaveConfigToUSB(string dstFolder, out string dstFilePath)
        {
            // dstFilePath is left null on every path.
            dstFilePath = null;

            // Installerモード以外で呼ばれた場合は、エラーを返す
            if (vpuControl.GetMode() != InternalMode.ADMIN_MODE)
            {
                return ResultCode.FailedForNoAdminMode;
            }

            // The export is done by the unit's CAExportConf command. Any failure is reported as
            // FailedMenuCopy.
            ResultCode ret = vpuControl.RequestCommand.CAExportConf();
            if (ret != ResultCode.Success)
            {
                return ResultCode.FailedMenuCopy;
            }

            return ret;
        }

        /// <summary>
        /// Restore configuration from USB device
        /// </summary>
        /// <param name="srcFile"></param>
        /// <returns></returns>
        public override ResultCode RestoreConfigFromUSB(string srcFilePath)
        {
            // This generation always reports NoSupport, whatever path is given.
            return ResultCode.NoSupport;
        }

        /// <summary>
        /// Set Factory Defualt
        /// </summary>
        /// <returns></returns>
        public override ResultCode FactoryDefault()
        {
            if (vpuControl.GetMode() != InternalMode.ADMIN_MODE)
            {
                return ResultCode.FailedForNoAdminMode;
            }

            // Recover setting
            ResultCode ret = vpuControl.RequestCommand.CAClrConf();
            if (ret != ResultCode.Success)
            {
                // Error
                log.OutputErrLogging(ret.ToString());
                return ret;
            }

            // Switch off
            return vpuControl.NotifyCommand.SGPowerOff();
        }

        /// <summary>
        /// Export Recorder Setting File for Back Office
        /// </summary>
        /// <param name="items"></param>
        /// <param name="dstFile"></param>
        /// <returns></returns>
        public override ResultCode ExportRecorderSettingForBE(object[] items, string dstFile)
        {
            // Checking Device Setting items
            object[] deviceSetting = null;
            // Device settings are collected first. If any getter fails, the result is
            // FailedExportRecorderSetting and nothing is written.
            ResultCode ret = GetRecorderSettingItems(out deviceSetting);
            if (ret != ResultCode.Success)
            {
                // Error
                log.OutputErrLogging(ret.ToString());
                return ResultCode.FailedExportRecorderSetting;
            }

            try
            {
                // Collect items
                List<object> itemList = new List<object>();
                // The caller's items come first, then the eleven device items in the fixed order
                // GetRecorderSettingItems builds. A null items array makes AddRange throw, which
                // ends in the catch below.
                itemList.AddRange(items);
                itemList.AddRange(deviceSetting);

                // Encryption
                bool ret2 = ConfigZipAttachHash.Compress(dstFile, itemList.ToArray());
                if (!ret2)
                {
                    throw new System.Exception();
                }
            }
            catch (System.Exception e)
            {
                log.OutputErrLogging(e.Message);
                return ResultCode.FailedExportRecorderSettingForNoFolder;
            }

            // Complete
            return ResultCode.Success;
        }

        /// <summary>
        /// Register Admin ID, PW
        /// </summary>
        /// <returns></returns>
        public override ResultCode RegisterAdmin()
        {
            // Installerモード以外で呼ばれた場合は、エラーを返す
            if (vpuControl.GetMode() != InternalMode.ADMIN_MODE)
            {
                return ResultCode.FailedForNoAdminMode;
            }

            // Registration is done entirely by the unit's UILoadAdminPC command.
            return vpuControl.RequestCommand.UILoadAdminPC();
        }

        /// <summary>
        /// Register Classify
        /// </summary>
        /// <param name="tagList"></param>
        /// <returns></returns>
        public override ResultCode RegisterClassify(ClassifyTagList tagList)
        {
            // Installerモード以外で呼ばれた場合は、エラーを返す
            if (vpuControl.GetMode() != InternalMode.ADMIN_MODE)
            {
                return ResultCode.FailedForNoAdminMode;
            }

            // Classify軸仕様変更対応(F:FM → L:LOCATION)
            ResultCode ret = base.RegisterClassifyLtoF(tagList);
            if (ResultCode.Success != ret)
            {
                // Error
                log.OutputErrLogging(ret.ToString());
                return ret;
            }

            SystemInfo systemInfo;
            // The system info supplies the recorder version that decides how many tags can be
            // sent.
            ret = vpuControl.NotifyCommand.SGGetSystemInfo(out systemInfo);
            if (ResultCode.Success != ret)
            {
                // Error
                log.OutputErrLogging(ret.ToString());
                return ret;
            }

            // Set parameter of this version
            int maxItemNum = CLASSIFY_MAXNUM_FOR_VPU;
            string key = "EVType";
            // A VPU of Ver19 or later whose recorder version passes checkVPUVersion with 4, 6, 401
            // takes 25 tags under "EVType25". Any other unit takes 10 under "EVType".
            if (vpuControl.GetVpuVersion() >= VpuType.Ver19 && vpuControl.checkVPUVersion(systemInfo.RecorderVersion, 4, 6, 401))
            {
                maxItemNum = CLASSIFY_MAXNUM_FOR_VPU_AFTER7_4;
                key = "EVType25";
            }

            // The tag count is capped at the limit. With 30 tags and a limit of 25, the first 25
            // are sent; with 3 tags and a limit of 10, the 3 tags are followed by 7 empty strings.
            int sendMaxNum = (tagList.Count > maxItemNum) ? maxItemNum : tagList.Count;
            string[] val = new string[maxItemNum];
            int index = 0;

            for (; index < sendMaxNum; index++)
            {
                val[index] = tagList[index];
            }

            for (; index < maxItemNum; index++)
            {
                val[index] = "";
            }

            // The full array is always sent, so empty slots clear any tags previously held in
            // them.
            return SetConfig(key, val);
        }

        /// <summary>
        /// Get Classify Tag List
        /// </summary>
        /// <param name="tagList"></param>
        /// <returns></returns>
        public override ResultCode GetClassifyTagList(out ClassifyTagList tagList)
        {
            tagList = new ClassifyTagList();

            // Get for file
            string filepath = Path.Combine(GetConfigDirectory(), "classify.txt");
            // Tags from classify.txt in the config folder are loaded first, when that file exists;
            // the check message is ignored.
            if(File.Exists(filepath))
            {
                string chkmsg;
                // This overload assigns tagList through its out parameter, replacing the empty
                // list created above.
                GetClassifyTagList(filepath, out tagList, out chkmsg);
            }
            
            SystemInfo systemInfo;
            ResultCode ret = vpuControl.NotifyCommand.SGGetSystemInfo(out systemInfo);
            if (ResultCode.Success != ret)
            {
                // Error
                log.OutputErrLogging(ret.ToString());
                return ret;
            }

            // Set parameter of this version
            int maxItemNum = CLASSIFY_MAXNUM_FOR_VPU;
            string key = "EVType";
            // The limit and key rule is the same one RegisterClassify uses, so tags are read back
            // from the slot count and key they were written to.
            if (vpuControl.GetVpuVersion() >= VpuType.Ver19 && vpuControl.checkVPUVersion(systemInfo.RecorderVersion, 4, 6, 401))
            {
                maxItemNum = CLASSIFY_MAXNUM_FOR_VPU_AFTER7_4;
                key = "EVType25";
            }
            // Get Classify
            string[] val = new string[maxItemNum];
            ResultCode br = GetConfig(key, ref val);
            if (br != ResultCode.Success)
            {
                log.OutputErrLogging(br.ToString());
                return br;
            }
            // Each unit value is trimmed with TrimAllSpace, and empty slots are dropped. The rest
            // are appended after the file tags.
            for (int i = 0; i < val.Length;i++ )
            {
                string tag = UtilFunc.TrimAllSpace(val[i]);
                if (!string.IsNullOrEmpty(tag))
                    tagList.Add(tag);
            }
            // Remove duplicated tags
            List<string> tags = new List<string>();
            foreach (string s in tagList)
            {
                tags.Add(s);
            }
            // Duplicates are removed case-insensitively across file and unit tags together, so
            // "Stop" and "STOP" leave a single entry.
            var dist = tags.Distinct(StringComparer.InvariantCultureIgnoreCase);
            tagList.Clear();
            foreach (string s in dist)
            {
                tagList.Add(s);
            }

            return ResultCode.Success;
        }
        
        /// <summary>
        /// Change setting to force
        /// </summary>
        /// <returns></returns>
        public override ResultCode ForceDisableSetting(List<string> disableSettings)
        {
            bool isNeedToChange = false;
            // The requested settings are copied before the caller's list is cleared. The same list
            // then reports the names of the settings this call actually changed.
            List<string> cloneSetting = Utility.CloneObject<List<string>>(disableSettings);
            disableSettings.Clear();

            // Check Setting
            // Install menu - Initialize
            // Check Auto mentenance
            string[] val = new string[7];
            // InitTime has seven values. Only val[0] is tested, and the same array is written back
            // later with val[0] set to "OFF", so the other six values are kept.
            ResultCode ret = GetConfig("InitTime", ref val);
            if (ResultCode.Success != ret)
            {
                // Error
                log.OutputErrLogging(ret.ToString());
                return ResultCode.FailedForceSetting;
            }
            if (val[0] == "ON")
            {
                // Setting
                isNeedToChange = true;
            }

            // Check Programmed record
            bool isChangeProgramRecord = false;
            ProgramedRecordInfo programInfo;
            // A single enabled day among the eight is enough to reset programmed recording.
            ret = GetProgramedRecordInfo(out programInfo);
            if (ResultCode.Success != ret)
            {
                // Error
                log.OutputErrLogging(ret.ToString());
                return ResultCode.FailedForceSetting;
            }
            for (int index = 0; index < 8; index++)
            {
                bool enabled;
                DateTime startDateTime, stopDateTime;
                programInfo.GetDateTime((ProgramRecordDay)index, out enabled, out startDateTime, out stopDateTime);

                // Setting
                if (enabled)
                {
                    isNeedToChange = true;
                    isChangeProgramRecord = true;
                    break;
                }
            }

            // Check Rule of file name
            TimeInfo timeInfo;
            ret = GetTimeInfo(out timeInfo);
            if (ResultCode.Success != ret)
            {
                // Error
                log.OutputErrLogging(ret.ToString());
                return ResultCode.FailedForceSetting;
            }
            // A LocalTime file-name rule is switched to WorldTime further down.
            if (FilenameRule.LocalTime == timeInfo.TimeSelect)
            {
                // Setting
                isNeedToChange = true;
            }

            // Check speed pulse
            GPIInfo gpiInfo;
            ret = GetGPIInfo(out gpiInfo);
            if (ResultCode.Success != ret)
            {
                // Error
                log.OutputErrLogging(ret.ToString());
                return ResultCode.FailedForceSetting;
            }
            // Channel index 7, the eighth GPI, is the one checked for Speed detection. GetGPIInfo
            // must therefore return at least eight channels.
            if (TriggerDetection.Speed == gpiInfo.GetGPI(7).Detection)
            {
                // Setting
                isNeedToChange = true;
            }

            if(null != cloneSetting)
            {
                for(int i = 0; i < cloneSetting.Count; i ++)
                {
                    // Post-record times are checked only when the caller asked for "Post Record";
                    // a non-zero audio or video post time marks a change.
                    if("Post Record" == cloneSetting[i])
                    {
                        RecordInfo recordInfo;
                        ret = GetRecordInfo(out recordInfo);
                        if (ResultCode.Success != ret)
                        {
                            // Error
                            log.OutputErrLogging(ret.ToString());
                            return ResultCode.FailedForceSetting;
                        }
                        if (0 != recordInfo.AudioPostRecordTime || 0 != recordInfo.VideoPostRecordTime)
                        {
                            // Setting
                            isNeedToChange = true;
                        }
                    }
                }
            }

            // While the unit is recording, nothing is changed and CannotForceSettingForRecording
            // is returned. The check happens only when a change is actually needed.
            if(isNeedToChange && vpuControl.IsRecording())
            {
                log.OutputErrLogging("");
                return ResultCode.CannotForceSettingForRecording;
            }

            // Is setting to force?
            if (!isNeedToChange)
            {
                // With nothing to change, the call returns Success without switching modes.
                return ResultCode.Success;
            }

            // Check Mode
            InternalMode mode = vpuControl.GetMode();

            // Change mode to Admin
            ret = vpuControl.ChangeMode(InternalMode.ADMIN_MODE);
            // The previous mode was captured so it can be restored at the end. The setters called
            // below each need ADMIN_MODE.
            if (ResultCode.Success != ret)
            {
                // Error
                log.OutputErrLogging(ret.ToString());
                return ResultCode.FailedForceSetting;
            }

            if (val[0] == "ON")
            {
                val[0] = "OFF";

                // InitTime is written back with val[0] set to OFF, and "Auto mentenance" is
                // reported.
                ret = SetConfig("InitTime", val);
                if (ResultCode.Success != ret)
                {
                    // Error
                    log.OutputErrLogging(ret.ToString());
                    return ResultCode.FailedForceSetting;
                }

                if (null != disableSettings)
                {
                    disableSettings.Add("Auto mentenance");
                }
            }

            if (isChangeProgramRecord)
            {
                programInfo.IsProgramedRecord = false;
                for (int index = 0; index < 8; index++)
                {
                    // Every day is disabled with a default DateTime. SetProgramedRecordInfo
                    // therefore sends each day as "OFF,00:00:00,00:00:00".
                    programInfo.SetDateTime((ProgramRecordDay)index, false, new DateTime(), new DateTime());
                }

                ret = SetProgramedRecordInfo(programInfo);
                if (ResultCode.Success != ret)
                {
                    // Error
                    log.OutputErrLogging(ret.ToString());
                    return ResultCode.FailedForceSetting;
                }

                if (null != disableSettings)
                {
                    disableSettings.Add("Programmed record");
                }
            }

            if (FilenameRule.LocalTime == timeInfo.TimeSelect)
            {
                // Only the file-name rule changes; the time zone read earlier is written back as
                // it was.
                timeInfo.TimeSelect = FilenameRule.WorldTime;
                ret = SetTimeInfo(timeInfo);
                if (ResultCode.Success != ret)
                {
                    // Error
                    log.OutputErrLogging(ret.ToString());
                    return ResultCode.FailedForceSetting;
                }

                if (null != disableSettings)
                {
                    disableSettings.Add("Rule of filename");
                }
            }

            if (TriggerDetection.Speed == gpiInfo.GetGPI(7).Detection)
            {
                // Channel 7 is set back to name "----", action None and detection High, a pair
                // that IsGPIInfoValidate accepts.
                gpiInfo.GetGPI(7).Name = "----";
                gpiInfo.GetGPI(7).Action = TriggerAction.None;
                gpiInfo.GetGPI(7).Detection = TriggerDetection.High;
                gpiInfo.GetGPI(7).Printable = "OFF";
                ret = SetGPIInfo(gpiInfo);
                if (ResultCode.Success != ret)
                {
                    // Error
                    log.OutputErrLogging(ret.ToString());
                    return ResultCode.FailedForceSetting;
                }

                if (null != disableSettings)
                {
                    disableSettings.Add("Speed pulse");
                }
            }

            if (null != cloneSetting)
            {
                for (int i = 0; i < cloneSetting.Count; i++)
                {
                    if ("Post Record" == cloneSetting[i])
                    {
                        RecordInfo recordInfo;
                        // The record settings are read again just before they are written, and
                        // only the two post-record times are zeroed.
                        ret = GetRecordInfo(out recordInfo);
                        if (ResultCode.Success != ret)
                        {
                            // Error
                            log.OutputErrLogging(ret.ToString());
                            return ResultCode.FailedForceSetting;
                        }
                        if (0 != recordInfo.AudioPostRecordTime || 0 != recordInfo.VideoPostRecordTime)
                        {
                            recordInfo.AudioPostRecordTime = 0;
                            recordInfo.VideoPostRecordTime = 0;
                            ret = SetRecordInfo(recordInfo);
                            if (ResultCode.Success != ret)
                            {
                                // Error
                                log.OutputErrLogging(ret.ToString());
                                return ResultCode.FailedForceSetting;
                            }

                            if (null != disableSettings)
                            {
                                disableSettings.Add("Post Record");
                            }
                        }
                        
                    }
                }
            }

            // Restore previous mode
            ret = vpuControl.ChangeMode(mode);
            // The mode captured before the switch to ADMIN_MODE is restored. A failure here is
            // still reported as FailedForceSetting, even though the settings were already written.
            if (ResultCode.Success != ret)
            {
                // Error
                log.OutputErrLogging(ret.ToString());
                return ResultCode.FailedForceSetting;
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// Get GPIO action setting value
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        protected ResultCode GetGPIOAction(ref GPIInfo info)
        {
            // GPI Action Setting
            string[] val;
            // The "Action" section must be one line, and it is requested before info is tested for
            // null.
            ResultCode ret = vpuControl.RequestCommand.CAGetData("Action", out val);
            if (ResultCode.Success != ret)
            {
                // Error
                log.OutputErrLogging(ret.ToString());
                return ret;
            }

            // Checking return value
            if (val.Length != 1)
            {
                // Error
                log.OutputErrLogging(val.Length.ToString());
                return ResultCode.FatalError;
            }

            // Null checking
            if (null == info)
            {
                return ResultCode.InvalidArgument;
            }

            // Split string
            var elements = val[0].Split(',');
            // The line must hold a label plus one action per channel. Eight channels require nine
            // fields.
            if (elements.Length != info.MaxChannel + 1)
            {
                // Error
                log.OutputErrLogging(elements.Length.ToString());
                return ResultCode.FatalError;
            }

            for (int ch = 0; ch < info.MaxChannel; ch++)
            {
                TriggerAction action = TriggerAction.None;
                // An unrecognised action leaves that channel's Action as it was and moves on to
                // the next channel.
                if(!Utility.VPUStringToEnum<TriggerAction>(elements[ch + 1], ref action))
                {
                    log.OutputErrLogging("");
                    continue;
                }
                info.GetGPI(ch).Action = action;
            }

            return ResultCode.Success;
        }

        public override ResultCode GetLastErrorLog(out LastErrorLog[] lastError)
        {
            // lastError stays null if the ErrorLog request fails.
            lastError = null;

            // Get for command
            string[] val = new string[CLASSIFY_MAXNUM_FOR_VPU];
            // Up to CLASSIFY_MAXNUM_FOR_VPU (10) entries are read from ErrorLog through the
            // inherited GetConfig.
            ResultCode br = GetConfig("ErrorLog", ref val);
            if (br != ResultCode.Success)
            {
                log.OutputErrLogging(br.ToString());
                return br;
            }

            List<LastErrorLog> list = new List<LastErrorLog>();

            // Entries are read in order, and the first empty entry ends the list.
            for (int i = 0; i < val.Length; i++)
            {
                // Check empty
                if (string.IsNullOrEmpty(val[i]))
                    break;

                // Check format
                var elements = val[i].Split(' ');
                // Each entry must be "<seconds> <code>", separated by a single space. A malformed
                // entry ends the list there.
                if (elements.Length != 2)
                {
                    log.OutputErrLogging(elements.Length.ToString());
                    break;
                }

                // Get eror detail
                string[] val2 = null;
                // The error detail is looked up by code. A failed lookup, or a reply that is not
                // three lines, skips that entry and moves on to the next.
                br = vpuControl.RequestCommand.UDGetErrorMsg(elements[1], out val2);
                if (br != ResultCode.Success)
                {
                    log.OutputErrLogging(br.ToString());
                    continue;
                }
                if (val2.Length != 3)
                {
                    log.OutputErrLogging(val2.Length.ToString());
                    continue;
                }

                // Format Last error log
                double unixTime = double.Parse(elements[0]);
                DateTime oDt = new DateTime(1970, 1, 1, 0, 0, 0);
                list.Add(new LastErrorLog(elements[1], val2[1], val2[2], oDt.AddSeconds(unixTime)));
            }

            // An empty list gives an empty array, not null, together with Success.
            lastError = list.ToArray();

            return ResultCode.Success;
        }

        /// <summary>
        /// Registering Config Data
        /// </summary>
        /// <returns></returns>
        public override ResultCode RegisterConfigData()
        {
            // Check Admin mode
            if (InternalMode.ADMIN_MODE != vpuControl.GetMode())
            {
                // Error
                log.OutputErrLogging("");
                // The admin-mode failure is logged here, unlike in the other mode checks in this
                // class.
                return ResultCode.FailedForNoAdminMode;
            }

            // Check existing config data
            string[] files = Directory.GetFiles(GetConfigDirectory(), "*.c15", SearchOption.TopDirectoryOnly);
            // With no .c15 file in the config folder, nothing is applied and Success is returned.
            // Only the first file returned by Directory.GetFiles is used.
            if (null == files || files.Length == 0 || !File.Exists(files[0]))
            {
                // Treat as success
                return ResultCode.Success;
            }

            // Create tempolary folder
            string tmpFolder = GetTempFolder();

            // The source file is deleted only after decompression, RemoteUpdateSetting and the
            // BEComm notice have all succeeded. On any failure the file is kept.
            try
            {
                // Setting State
                VpuControl.vpuStatus.SetMode(VPUStatus.Status.RegistConfig);

                // Create temp folder
                Directory.CreateDirectory(tmpFolder);

                // Decrypt zip, binary file
                object[] items = null;
                // Decompress unpacks the file into the temporary folder and returns the setting
                // objects. A false result is turned into an exception so that it ends in the
                // catch.
                if (!ConfigZipAttachHash.Decompress(files[0], tmpFolder, out items))
                {
                    throw new Exception();
                }

                if (null != items)
                {
                    // The items are applied with the inherited RemoteUpdateSetting. A null items
                    // array skips this step and still counts as success.
                    if (ResultCode.Success != RemoteUpdateSetting(items))
                    {
                        throw new Exception();
                    }
                }

                if (vpuControl.BEComm != null)
                {
                    // BEComm, when present, is told that V19 configuration data was applied.
                    vpuControl.BEComm.AppliedConfigData(ConfigType.VPUConfigV19);
                }
                

                // Delete config data
                DirFileUtil.DeleteFile(files[0]);
            }
            catch (Exception e)
            {
                // Mark as Error
                log.OutputErrLogging(e.Message);
                // Every failure inside the try, including a thrown Exception, is reported as
                // FailedSetting.
                return ResultCode.FailedSetting;
            }
            finally
            {
                // Delete temporary folder
                DirFileUtil.DeleteDirectory(tmpFolder);

                // Reset flag
                VpuControl.vpuStatus.ClearMode(VPUStatus.Status.RegistConfig);
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// Get Recorder Setting Items
        /// </summary>
        /// <param name="items"></param>
        /// <returns></returns>
        private ResultCode GetRecorderSettingItems(out object[] items)
        {
            // items stays null unless all eleven getters succeed.
            items = null;

            TimeInfo timeInfo = null;
            AdminInfo adminInfo = null;
            CameraInfo cameraInfo = null;
            RecordInfo recordInfo = null;
            AdminSetInfo adminSetInfo = null;
            GPIInfo gpiInfo = null;
            OSDInfo osdInfo = null;
            GPSInfo gpsInfo = null;
            RadarGunInfo radarGunInfo = null;
            DefaultInfo defaultInfo = null;
            ClassifyTagList classifyInfo = null;

            ResultCode ret = ResultCode.Success;

            try
            {
                // The getters run in a fixed order, and the first failure returns its own code.
                // The result array lists the items in this same order.
                ret = GetTimeInfo(out timeInfo);
                if (ret != ResultCode.Success)
                {
                    return ret;
                }

                ret = GetAdminInfo(out adminInfo);
                if (ret != ResultCode.Success)
                {
                    return ret;
                }

                ret = GetCameraInfo(out cameraInfo);
                if (ret != ResultCode.Success)
                {
                    return ret;
                }

                ret = GetRecordInfo(out recordInfo);
                if (ret != ResultCode.Success)
                {
                    return ret;
                }

                ret = GetAdminSetInfo(out adminSetInfo);
                if (ret != ResultCode.Success)
                {
                    return ret;
                }

                ret = GetGPIInfo(out gpiInfo);
                if (ret != ResultCode.Success)
                {
                    return ret;
                }

                ret = GetOSDInfo(out osdInfo);
                if (ret != ResultCode.Success)
                {
                    return ret;
                }

                ret = GetGPSInfo(out gpsInfo);
                if (ret != ResultCode.Success)
                {
                    return ret;
                }

                ret = GetRadarGunInfo(out radarGunInfo);
                if (ret != ResultCode.Success)
                {
                    return ret;
                }

                ret = GetDefaultInfo(out defaultInfo);
                if (ret != ResultCode.Success)
                {
                    return ret;
                }

                ret = GetClassifyTagList(out classifyInfo);
                if (ret != ResultCode.Success)
                {
                    return ret;
                }

                // Set result
                items = new object[] {timeInfo, adminInfo, cameraInfo, recordInfo, adminSetInfo, gpiInfo, osdInfo, gpsInfo, radarGunInfo, defaultInfo, classifyInfo};
            }
            catch
            {
                // An exception from any getter also leaves items null and returns
                // ResultCode.Error.
                items = null;

                return ResultCode.Error;
            }

            return ResultCode.Success;
        }
    }
}
