/*
 * Converts VPU settings between the FE interface enums and the Mk25VpuSettingLibrary types used
 * for KING, with one small switch per setting. Most helpers are static and map an FE value forward
 * to a library enum, an int or the class's ON/OFF string. The enum mappers throw ArgumentException
 * for any value they do not list, so a new FE enum member must be added to its switch before it
 * can be converted. Two instance helpers go the other way, from library values back to FE values,
 * and return a default that the caller supplies instead of throwing. The class also holds a
 * library VPUSetting and an FE VPUSettingData, both created with each instance and available to
 * every member of the class. The WLAN security conversion also calls the library to choose between
 * two tables.
 */
using System;

using GPIInfoVer25 = Lorvolin.PRIVATRA.ICV.FESDK.GPIInfoVer25;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// FE APIのVPU設定をKINGに渡すための変換クラス
    /// </summary>
    public partial class VPUSettingConvert
    {
        /// <summary>
        /// VpuSettingConvertクラスのコンストラクタ
        /// </summary>
        public VPUSettingConvert()
        {
        }

        /// <summary>
        /// Private two-value enum with explicit values, so FILE and TEXT keep 0 and 1 even if the
        /// members are reordered.
        /// </summary>
        enum ConvertType
        {
            FILE = 0,
            TEXT = 1
        }

        #region private class object

        /// <summary>
        /// VPU設定クラス(MK2.5)
        /// </summary>
        private Lorvolin.PRIVATRA.ICV.Mk25VpuSettingLibrary.VPUSetting _vpuSetting = new Lorvolin.PRIVATRA.ICV.Mk25VpuSettingLibrary.VPUSetting();

        /// <summary>
        /// VPU(共通側)設定クラス(FE I/F)
        /// </summary>
        private VPUSettingData _vpuSettingData = new VPUSettingData();

        #endregion

        #region Convert common value

        /// <summary>指定されるデジタルカメラのDHCP設定を変更する。</summary>
        private DHCPType convertPdLanMode(Lorvolin.PRIVATRA.ICV.Mk25VpuSettingLibrary.PdLanMode value, DHCPType defaultValue)
        {
            // Runs in the reverse direction, from a library PdLanMode to the FE DHCPType. Only
            // Server and Off have counterparts here. Any other PdLanMode member returns
            // defaultValue, so the caller chooses the fallback instead of getting an exception.
            switch (value)
            {
                case Mk25VpuSettingLibrary.PdLanMode.Server:
                    return DHCPType.Server;
                case Mk25VpuSettingLibrary.PdLanMode.Off:
                    return DHCPType.Off;
                default:
                    return defaultValue;
            }
        }

        /// <summary>指定される保存ペア情報保持時間を変更する。</summary>
        private int convertBleRetentionOfPairingData(Lorvolin.PRIVATRA.ICV.Mk25VpuSettingLibrary.BleRetentionOfPairingData value, int defaultValue)
        {
            // Also runs in reverse, from the library enum to a plain int. Off gives 0 and the four
            // durations give 8, 10, 12 and 24. For example, twoHours returns 8, not 2. The results
            // are fixed values from this table rather than being computed from the member names,
            // so a new duration needs its own case. Any unlisted value returns defaultValue.
            switch (value)
            {
                case Mk25VpuSettingLibrary.BleRetentionOfPairingData.OFF:
                    return 0;

                case Mk25VpuSettingLibrary.BleRetentionOfPairingData.twoHours:
                    return 8;

                case Mk25VpuSettingLibrary.BleRetentionOfPairingData.fourHours:
                    return 10;

                case Mk25VpuSettingLibrary.BleRetentionOfPairingData.twelveHours:
                    return 12;

                case Mk25VpuSettingLibrary.BleRetentionOfPairingData.twentyFourHours:
                    return 24;


                default:
                    return defaultValue;
            }
        }
        #endregion

        #region Convert common enum value to int string

        /// <summary>
        /// Builds a token by putting "val_" in front of the decimal text of the int. For example, 5
        /// becomes "val_5". The method is static and reads no state, so its result depends only on
        /// the argument.
        /// </summary>
        private static string convertEnumString(int intdata)
        {
            return "val_" + intdata.ToString();
        }

        #endregion

        #region 個別のconvert処理

        private static Lorvolin.PRIVATRA.ICV.Mk25VpuSettingLibrary.RecResolution convertRecResolution(Lorvolin.PRIVATRA.ICV.FESDK.Resolution resolution)
        {
            // Maps FE resolutions to library RecResolution members. The two wide sizes, 3840x1080
            // and 2560x720, get their own FULLHD_WIDE and HD_WIDE members instead of sharing
            // FULLHD or HD with 1920x1080 and 1280x720.
            switch (resolution)
            {
                case Resolution.Resolution_1920x1080:
                    return Mk25VpuSettingLibrary.RecResolution.FULLHD;
                case Resolution.Resolution_1280x720:
                    return Mk25VpuSettingLibrary.RecResolution.HD;
                case Resolution.Resolution_640x360:
                    return Mk25VpuSettingLibrary.RecResolution.NHD;
                case Resolution.Resolution_320x180:
                    return Mk25VpuSettingLibrary.RecResolution.QNHD;
                case Resolution.Resolution_3840x1080:
                    return Mk25VpuSettingLibrary.RecResolution.FULLHD_WIDE;
                case Resolution.Resolution_2560x720:
                    return Mk25VpuSettingLibrary.RecResolution.HD_WIDE;
                default:
                    // Any Resolution value not listed above reaches this default, including an int
                    // cast to the enum. The ArgumentException has no message or parameter name, so
                    // the caller learns only the exception type. Every forward mapper in this
                    // class ends the same way.
                    throw new ArgumentException();
            }
        }

        private static Lorvolin.PRIVATRA.ICV.Mk25VpuSettingLibrary.RecordingBps convertRecordingBps(Lorvolin.PRIVATRA.ICV.FESDK.BitRate bitrate)
        {
            // Each FE bitrate maps to the RecordingBps member whose number is the megabit figure
            // times 1024. For example, BitRate_1_5Mps gives BPS1536 (1.5 × 1024), BitRate_14Mps
            // gives BPS14336 (14 × 1024), and BitRate_0_25Mps gives BPS256 (0.25 × 1024). A new
            // bitrate needs a matching library member and its own case.
            switch (bitrate)
            {
                case BitRate.BitRate_14Mps:
                    return Mk25VpuSettingLibrary.RecordingBps.BPS14336;
                case BitRate.BitRate_12Mps:
                    return Mk25VpuSettingLibrary.RecordingBps.BPS12288;
                case BitRate.BitRate_10Mps:
                    return Mk25VpuSettingLibrary.RecordingBps.BPS10240;
                case BitRate.BitRate_8Mps:
                    return Mk25VpuSettingLibrary.RecordingBps.BPS8192;
                case BitRate.BitRate_6Mps:
                    return Mk25VpuSettingLibrary.RecordingBps.BPS6144;
                case BitRate.BitRate_5Mps:
                    return Mk25VpuSettingLibrary.RecordingBps.BPS5120;
                case BitRate.BitRate_4Mps:
                    return Mk25VpuSettingLibrary.RecordingBps.BPS4096;
                case BitRate.BitRate_3Mps:
                    return Mk25VpuSettingLibrary.RecordingBps.BPS3072;
                case BitRate.BitRate_2Mps:
                    return Mk25VpuSettingLibrary.RecordingBps.BPS2048;
                case BitRate.BitRate_1_5Mps:
                    return Mk25VpuSettingLibrary.RecordingBps.BPS1536;
                case BitRate.BitRate_1Mps:
                    return Mk25VpuSettingLibrary.RecordingBps.BPS1024;
                case BitRate.BitRate_0_75Mps:
                    return Mk25VpuSettingLibrary.RecordingBps.BPS768;
                case BitRate.BitRate_0_5Mps:
                    return Mk25VpuSettingLibrary.RecordingBps.BPS512;
                case BitRate.BitRate_0_25Mps:
                    return Mk25VpuSettingLibrary.RecordingBps.BPS256;
                default:
                    throw new ArgumentException();
            }
        }

        private static string convertOnOff(Lorvolin.PRIVATRA.ICV.FESDK.SwitchValue switchValue)
        {
            // Returns the class's ON or OFF string constant instead of a library enum. Only
            // SwitchValue.On and SwitchValue.Off are accepted, and any other value throws.
            switch (switchValue)
            {
                case SwitchValue.On:
                    return ON;
                case SwitchValue.Off:
                    return OFF;
                default:
                    throw new ArgumentException();
            }
        }

        private static Lorvolin.PRIVATRA.ICV.Mk25VpuSettingLibrary.OnOffLast convertOnOffLast(Lorvolin.PRIVATRA.ICV.FESDK.InitSwitchValue initSwitchValue)
        {
            // Three-way mapping of startup switch values: Off, On and Last go to OFF, ON and LAST.
            // Last is kept as its own member rather than folded into On or Off.
            switch (initSwitchValue)
            {
                case InitSwitchValue.Off:
                    return Mk25VpuSettingLibrary.OnOffLast.OFF;
                case InitSwitchValue.On:
                    return Mk25VpuSettingLibrary.OnOffLast.ON;
                case InitSwitchValue.Last:
                    return Mk25VpuSettingLibrary.OnOffLast.LAST;
                default:
                    throw new ArgumentException();
            }
        }

        private static Lorvolin.PRIVATRA.ICV.Mk25VpuSettingLibrary.NightViewLast convertNightViewLast(Lorvolin.PRIVATRA.ICV.FESDK.InitNightViewMode initNightView)
        {
            // InitNightViewMode._1 maps to NightViewLast.T1_0. The other four members, Off, Night,
            // SuperD and Last, map to library members with matching names.
            switch (initNightView)
            {
                case InitNightViewMode.Off:
                    return Mk25VpuSettingLibrary.NightViewLast.OFF;
                case InitNightViewMode._1:
                    return Mk25VpuSettingLibrary.NightViewLast.T1_0;
                case InitNightViewMode.Night:
                    return Mk25VpuSettingLibrary.NightViewLast.Night;
                case InitNightViewMode.SuperD:
                    return Mk25VpuSettingLibrary.NightViewLast.SuperD;
                case InitNightViewMode.Last:
                    return Mk25VpuSettingLibrary.NightViewLast.LAST;
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// 起動時のIRモードの設定値をFE(共通I/F)の定義値から、KINGの定義値に変換する
        /// </summary>
        /// <param name="initIROption">設定値(FE定義値)</param>
        /// <returns>設定値(KING定義値)→ enum値</returns>
        private static Lorvolin.PRIVATRA.ICV.Mk25VpuSettingLibrary.ModeLast convertModeLast(Lorvolin.PRIVATRA.ICV.FESDK.InitIROption initIROption)
        {
            // The order of the cases does not matter, because each case returns at once. Auto maps
            // to AUTO alongside Off, On and Last.
            switch (initIROption)
            {
                case InitIROption.Off:
                    return Mk25VpuSettingLibrary.ModeLast.OFF;
                case InitIROption.On:
                    return Mk25VpuSettingLibrary.ModeLast.ON;
                case InitIROption.Last:
                    return Mk25VpuSettingLibrary.ModeLast.LAST;
                case InitIROption.Auto:
                    return Mk25VpuSettingLibrary.ModeLast.AUTO;
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// 起動時のAEシフトの設定値をFE(共通I/F)の定義値から、KINGの定義値に変換する
        /// </summary>
        /// <param name="initAEShift">設定値(FE定義値)</param>
        /// <returns>設定値(KING定義値)→ enum値</returns>
        private static Lorvolin.PRIVATRA.ICV.Mk25VpuSettingLibrary.AeLast convertAeLast(Lorvolin.PRIVATRA.ICV.FESDK.InitAEShift initAEShift)
        {
            // The six AE shift steps map one to one. Minus1, Minus2, Plus1 and Plus2 become the
            // library's MINUS_1_0, MINUS_2_0, PLUS_1_0 and PLUS_2_0, and Zero becomes ZERO.
            switch (initAEShift)
            {
                case InitAEShift.Last:
                    return Mk25VpuSettingLibrary.AeLast.LAST;
                case InitAEShift.Minus1:
                    return Mk25VpuSettingLibrary.AeLast.MINUS_1_0;
                case InitAEShift.Minus2:
                    return Mk25VpuSettingLibrary.AeLast.MINUS_2_0;
                case InitAEShift.Plus1:
                    return Mk25VpuSettingLibrary.AeLast.PLUS_1_0;
                case InitAEShift.Plus2:
                    return Mk25VpuSettingLibrary.AeLast.PLUS_2_0;
                case InitAEShift.Zero:
                    return Mk25VpuSettingLibrary.AeLast.ZERO;
                default:
                    throw new ArgumentException();
            }
        }

        private static Lorvolin.PRIVATRA.ICV.Mk25VpuSettingLibrary.IrLevel convertIrLevel(Lorvolin.PRIVATRA.ICV.FESDK.IRLevelValue irLevelValue)
        {
            // Only Low and High are accepted. Any other IRLevelValue throws instead of falling
            // back to a level.
            switch (irLevelValue)
            {
                case IRLevelValue.Low:
                    return Mk25VpuSettingLibrary.IrLevel.LOW;
                case IRLevelValue.High:
                    return Mk25VpuSettingLibrary.IrLevel.HIGH;
                default:
                    throw new ArgumentException();
            }
        }

        private static Lorvolin.PRIVATRA.ICV.Mk25VpuSettingLibrary.ChAgc convertChAgc(Lorvolin.PRIVATRA.ICV.FESDK.AGCLevelValue aGCLevelValue)
        {
            // The four AGC levels, Off, Low, Middle and High, map one to one to the ChAgc members
            // with matching names.
            switch (aGCLevelValue)
            {
                case AGCLevelValue.Off:
                    return Mk25VpuSettingLibrary.ChAgc.OFF;
                case AGCLevelValue.Low:
                    return Mk25VpuSettingLibrary.ChAgc.LOW;
                case AGCLevelValue.Middle:
                    return Mk25VpuSettingLibrary.ChAgc.MIDDLE;
                case AGCLevelValue.High:
                    return Mk25VpuSettingLibrary.ChAgc.HIGH;
                default:
                    throw new ArgumentException();
            }
        }

        private static Lorvolin.PRIVATRA.ICV.Mk25VpuSettingLibrary.DateStyleType convertDateStyle(Lorvolin.PRIVATRA.ICV.FESDK.DateTimeStyle dateTimeStyle)
        {
            // Only the ISO and USA date styles are handled, and any other DateTimeStyle throws.
            switch (dateTimeStyle)
            {
                case DateTimeStyle.ISO:
                    return Mk25VpuSettingLibrary.DateStyleType.ISO;
                case DateTimeStyle.USA:
                    return Mk25VpuSettingLibrary.DateStyleType.USA;
                default:
                    throw new ArgumentException();
            }
        }

        private static Lorvolin.PRIVATRA.ICV.Mk25VpuSettingLibrary.OsdPos convertOsdPos(Lorvolin.PRIVATRA.ICV.FESDK.DisplayPosition osdDisplayPosition)
        {
            // The long FE corner names shorten to the library's UL, UR, BL and BR. Bottom maps to
            // B, so BottomLeft becomes BL.
            switch (osdDisplayPosition)
            {
                case DisplayPosition.UpperLeft:
                    return Mk25VpuSettingLibrary.OsdPos.UL;
                case DisplayPosition.UpperRight:
                    return Mk25VpuSettingLibrary.OsdPos.UR;
                case DisplayPosition.BottomLeft:
                    return Mk25VpuSettingLibrary.OsdPos.BL;
                case DisplayPosition.BottomRight:
                    return Mk25VpuSettingLibrary.OsdPos.BR;
                default:
                    throw new ArgumentException();
            }
        }

        private static Lorvolin.PRIVATRA.ICV.Mk25VpuSettingLibrary.SystemUploadMode convertSystemUploadMode(Lorvolin.PRIVATRA.ICV.FESDK.UploadType uploadType)
        {
            // Auto and Manual map to AUTO and MANUAL. There is no default upload mode.
            switch (uploadType)
            {
                case UploadType.Auto:
                    return Mk25VpuSettingLibrary.SystemUploadMode.AUTO;
                case UploadType.Manual:
                    return Mk25VpuSettingLibrary.SystemUploadMode.MANUAL;
                default:
                    throw new ArgumentException();
            }
        }

        private static Lorvolin.PRIVATRA.ICV.Mk25VpuSettingLibrary.SystemKeyLock convertSystemKeyLock(Lorvolin.PRIVATRA.ICV.FESDK.KeyLockValue keyLockValue)
        {
            // This table has only Off and Stop, which map to OFF and STOP. Any other KeyLockValue
            // throws.
            switch (keyLockValue)
            {
                case KeyLockValue.Off:
                    return Mk25VpuSettingLibrary.SystemKeyLock.OFF;
                case KeyLockValue.Stop:
                    return Mk25VpuSettingLibrary.SystemKeyLock.STOP;
                default:
                    throw new ArgumentException();
            }
        }

        private static Lorvolin.PRIVATRA.ICV.Mk25VpuSettingLibrary.StationPriority convertStationPriority(Lorvolin.PRIVATRA.ICV.FESDK.WLANConnectionOrder wLANConnectionOrder)
        {
            // Order and Random map to the library's ORDER and RANDOM station priorities.
            switch (wLANConnectionOrder)
            {
                case WLANConnectionOrder.Order:
                    return Mk25VpuSettingLibrary.StationPriority.ORDER;
                case WLANConnectionOrder.Random:
                    return Mk25VpuSettingLibrary.StationPriority.RANDOM;
                default:
                    throw new ArgumentException();
            }
        }

        private static string convertConnectStateOnOff(Lorvolin.PRIVATRA.ICV.FESDK.ConnectState connectState)
        {
            // Reduces ConnectState to the ON/OFF string: VPU counts as ON and Off as OFF. Any
            // other state throws rather than defaulting to OFF.
            switch (connectState)
            {
                case ConnectState.Off:
                    return OFF;
                case ConnectState.VPU:
                    return ON;
                default:
                    throw new ArgumentException();
            }
        }

        private static Lorvolin.PRIVATRA.ICV.Mk25VpuSettingLibrary.ProtocolParity convertProtocolParity(Lorvolin.PRIVATRA.ICV.FESDK.SerialParity serialParity)
        {
            // Even, None and Odd each map to the parity member with the same name. The cases are
            // not in alphabetical order, but each one returns, so their order has no effect.
            switch (serialParity)
            {
                case SerialParity.Even:
                    return Mk25VpuSettingLibrary.ProtocolParity.EVEN;
                case SerialParity.None:
                    return Mk25VpuSettingLibrary.ProtocolParity.NONE;
                case SerialParity.Odd:
                    return Mk25VpuSettingLibrary.ProtocolParity.ODD;
                default:
                    throw new ArgumentException();
            }
        }

        private static Lorvolin.PRIVATRA.ICV.Mk25VpuSettingLibrary.MphKph convertMphKph(Lorvolin.PRIVATRA.ICV.FESDK.SpeedUnit speedUnit)
        {
            // MPH and KPH pass through to the library members with the same names.
            switch (speedUnit)
            {
                case SpeedUnit.MPH:
                    return Mk25VpuSettingLibrary.MphKph.MPH;
                case SpeedUnit.KPH:
                    return Mk25VpuSettingLibrary.MphKph.KPH;
                default:
                    throw new ArgumentException();
            }
        }

        private static Lorvolin.PRIVATRA.ICV.Mk25VpuSettingLibrary.DevOwnSelect convertDevOwnSelect(Lorvolin.PRIVATRA.ICV.FESDK.SpeedSource speedSource)
        {
            // GPS maps to GPS, but Radar maps to the library member CINEMA_RADAR, whose name
            // differs.
            switch (speedSource)
            {
                case SpeedSource.GPS:
                    return Mk25VpuSettingLibrary.DevOwnSelect.GPS;
                case SpeedSource.Radar:
                    return Mk25VpuSettingLibrary.DevOwnSelect.CINEMA_RADAR;
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// 記録モードの設定値をFE(共通I/F)の定義値からスロット指定
        /// </summary>
        /// <param name="recMode">設定値(FE定義値)</param>
        /// <returns>スロット番号(KING定義値)</returns>
        private static int convertRecSlot(RecMode recMode)
        {
            // Many FE modes share a result, so the mapping cannot be reversed. The two slot cases
            // return one less than the slot named in their comments: EventEvent gives 3 for slot
            // 4. NormalRec returns 0, which its comment marks as no write.
            switch (recMode)
            {
                case RecMode.NormalRec:
                    //書き込みなし
                    return 0;
                // These seven modes fall through to one return. A new background variant must be
                // added to this group, or it will reach the default and throw.
                case RecMode.IntermittentRec:
                case RecMode.BackgroundSlot4:
                case RecMode.BackgroundSlot34:
                case RecMode.BackgroundSlot234:
                case RecMode.Background1fpsSlot4:
                case RecMode.Background1fpsSlot34:
                case RecMode.Background1fpsSlot234:
                    //スロット3
                    return 2;
                case RecMode.EventEvent:
                    //スロット4
                    return 3;
                default:
                    throw new ArgumentException();
            }
        }

        private static Lorvolin.PRIVATRA.ICV.Mk25VpuSettingLibrary.RecClassify convertRecClassify(Lorvolin.PRIVATRA.ICV.FESDK.ForceClassifyType forceClassifyType)
        {
            // Disable, Enable and Force map one to one to the library's RecClassify members.
            switch (forceClassifyType)
            {
                case ForceClassifyType.Disable:
                    return Mk25VpuSettingLibrary.RecClassify.DISABLE;
                case ForceClassifyType.Enable:
                    return Mk25VpuSettingLibrary.RecClassify.ENABLE;
                case ForceClassifyType.Force:
                    return Mk25VpuSettingLibrary.RecClassify.FORCE;
                default:
                    throw new ArgumentException();
            }
        }

        private static Lorvolin.PRIVATRA.ICV.Mk25VpuSettingLibrary.GpiEv convertGpiEv(Lorvolin.PRIVATRA.ICV.FESDK.TriggerDetection triggerDetection)
        {
            // The five trigger kinds each keep their own library member. High and LevelHigh stay
            // separate, and so do Low and LevelLow.
            switch (triggerDetection)
            {
                case TriggerDetection.Both:
                    return Mk25VpuSettingLibrary.GpiEv.BOTH;
                case TriggerDetection.High:
                    return Mk25VpuSettingLibrary.GpiEv.HIGH;
                case TriggerDetection.LevelHigh:
                    return Mk25VpuSettingLibrary.GpiEv.LEVEL_HIGH;
                case TriggerDetection.Low:
                    return Mk25VpuSettingLibrary.GpiEv.LOW;
                case TriggerDetection.LevelLow:
                    return Mk25VpuSettingLibrary.GpiEv.LEVEL_LOW; ;
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// WLANのセキュリティタイプの設定値をFE(共通I/F)の定義値から、KINGの定義値に変換
        /// </summary>
        /// <param name="encryptionType">設定値(FE定義値)</param>
        /// <returns>設定値(KING定義値) ⇒ enum値</returns>
        private static Lorvolin.PRIVATRA.ICV.Mk25VpuSettingLibrary.StationSecurity convertSecurity(Lorvolin.PRIVATRA.ICV.FESDK.WLANEncryptionType encryptionType)
        {
            // The table is chosen on every call by comparing the result of the library's
            // DataOperation.CmpV30Control() with 100. The same encryptionType can therefore give
            // different StationSecurity values depending on what that call returns at the time.
            if (Mk25VpuSettingLibrary.DataOperation.CmpV30Control() >= 100)
            {
                // In this table Off, None and WEP all collapse to NONE. WPA maps to TKIP, and
                // WPA2_Personal and WPA2_Enterprise map to CCMP. The recorder cannot tell these inputs
                // apart once they share a result, so the conversion cannot be reversed.
                switch (encryptionType)
                {
                    case WLANEncryptionType.Off:
                        return Mk25VpuSettingLibrary.StationSecurity.NONE;
                    case WLANEncryptionType.None:
                        return Mk25VpuSettingLibrary.StationSecurity.NONE;
                    case WLANEncryptionType.WEP:
                        return Mk25VpuSettingLibrary.StationSecurity.NONE;    //WEPはサポートしない
                    case WLANEncryptionType.WPA:
                        return Mk25VpuSettingLibrary.StationSecurity.TKIP;
                    case WLANEncryptionType.WPA2_Personal:
                        return Mk25VpuSettingLibrary.StationSecurity.CCMP;
                    case WLANEncryptionType.WPA2_Enterprise:
                        return Mk25VpuSettingLibrary.StationSecurity.CCMP;
                    default:
                        throw new ArgumentException();
                }
            }
            else
            {
                // When the comparison result is below 100, a different table applies. WEP keeps
                // WEP and WPA still gives TKIP, but Off, None and both WPA2 types all give RESERV.
                // So a WPA2 input becomes RESERV here, not CCMP as in the other branch.
                switch (encryptionType)
                {
                    case WLANEncryptionType.Off:
                        return Mk25VpuSettingLibrary.StationSecurity.RESERV;
                    case WLANEncryptionType.None:
                        return Mk25VpuSettingLibrary.StationSecurity.RESERV;
                    case WLANEncryptionType.WEP:
                        return Mk25VpuSettingLibrary.StationSecurity.WEP;
                    case WLANEncryptionType.WPA:
                        return Mk25VpuSettingLibrary.StationSecurity.TKIP;
                    case WLANEncryptionType.WPA2_Personal:
                        return Mk25VpuSettingLibrary.StationSecurity.RESERV;
                    case WLANEncryptionType.WPA2_Enterprise:
                        return Mk25VpuSettingLibrary.StationSecurity.RESERV;
                    default:
                        throw new ArgumentException();
                }
            }
        }

        /// <summary>
        /// インフォメーションデータのフィールドのステート
        /// </summary>
        /// <param name="state">設定値(FE定義値)</param>
        /// <returns>設定値(KING定義値) ⇒ enum値</returns>
        private static Lorvolin.PRIVATRA.ICV.Mk25VpuSettingLibrary.FieldDefinitionFieldState convertFieldState(string state)
        {
            // Compares the state text ordinally and ignores case, so "mandatory" and "Mandatory"
            // both give MANDATORY. A null state throws NullReferenceException from this first
            // Equals call. Any text that matches no branch throws ArgumentException.
            if (state.Equals("Not Specified", StringComparison.OrdinalIgnoreCase))
            {
                return Mk25VpuSettingLibrary.FieldDefinitionFieldState.UNSPECIFIED;
            }
            else if (state.Equals("UNSPECIFIED", StringComparison.OrdinalIgnoreCase))
            {
                return Mk25VpuSettingLibrary.FieldDefinitionFieldState.UNSPECIFIED;
            }
            else if (state.Equals("MANDATORY", StringComparison.OrdinalIgnoreCase))
            {
                return Mk25VpuSettingLibrary.FieldDefinitionFieldState.MANDATORY;
            }
            else if (state.Equals("PROTECTED", StringComparison.OrdinalIgnoreCase))
            {
                return Mk25VpuSettingLibrary.FieldDefinitionFieldState.PROTECTED;
            }
            else if (state.Equals("INVISIBLE", StringComparison.OrdinalIgnoreCase))
            {
                return Mk25VpuSettingLibrary.FieldDefinitionFieldState.INVISIBLE;
            }
            else if (state.Equals("VALIDATE", StringComparison.OrdinalIgnoreCase))
            {
                return Mk25VpuSettingLibrary.FieldDefinitionFieldState.VALIDATE;
            }
            else if (state.Equals("VALIDATED", StringComparison.OrdinalIgnoreCase))
            {
                return Mk25VpuSettingLibrary.FieldDefinitionFieldState.VALIDATE;
            }
            else
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// 特定の要因(プレトリガー等)に参照する記録モード
        /// </summary>
        /// <param name="type">設定値(FE定義値)</param>
        /// <returns>設定値(KING定義値) ⇒ enum値</returns>
        private static Lorvolin.PRIVATRA.ICV.Mk25VpuSettingLibrary.RefTrigger convertRefTrigger(ActionType type)
        {
            // Only TGTREC and OWNREC are accepted, and the FE and library member names match.
            switch (type)
            {
                case ActionType.TGTREC:
                    return Mk25VpuSettingLibrary.RefTrigger.TGTREC;
                case ActionType.OWNREC:
                    return Mk25VpuSettingLibrary.RefTrigger.OWNREC;
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// カメラ出力画像の設定値をFE(共通I/F)の定義値から、ミラーのON/OFFに変換
        /// </summary>
        /// <param name="cameraOutImage">設定値(FE定義値)</param>
        /// <returns>ON/OFF文字列</returns>
        private static string convertMirrorOnOff(CameraOutputImage cameraOutImage)
        {
            // Mirroring and flipping are returned by separate methods. This one gives ON for
            // Mirror and Flip_Mirror, and OFF for Normal and Flip. Together with convertFlipOnOff,
            // each of the four CameraOutputImage values becomes one ON/OFF pair. For example,
            // Flip_Mirror gives ON/ON and Flip gives OFF/ON.
            switch (cameraOutImage)
            {

                case CameraOutputImage.Mirror:
                    return ON;
                case CameraOutputImage.Flip_Mirror:
                    return ON;
                case CameraOutputImage.Normal:
                    return OFF;
                case CameraOutputImage.Flip:
                    return OFF;
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// カメラ出力画像の設定値をFE(共通I/F)の定義値から、フリップのON/OFFに変換
        /// </summary>
        /// <param name="cameraOutImage">設定値(FE定義値)</param>
        /// <returns>ON/OFF文字列</returns>
        private static string convertFlipOnOff(CameraOutputImage cameraOutImage)
        {
            // Counterpart of convertMirrorOnOff: ON for Flip and Flip_Mirror, OFF for Normal and
            // Mirror. Both methods list the same four cases, so a new CameraOutputImage value has
            // to be added to both, or one of them will throw.
            switch (cameraOutImage)
            {

                case CameraOutputImage.Mirror:
                    return OFF;
                case CameraOutputImage.Flip_Mirror:
                    return ON;
                case CameraOutputImage.Normal:
                    return OFF;
                case CameraOutputImage.Flip:
                    return ON;
                default:
                    throw new ArgumentException();
            }
        }

        private static Lorvolin.PRIVATRA.ICV.Mk25VpuSettingLibrary.ChAngle convertAngleValue(CameraFOV fov)
        {
            // _150 maps to U_ANGLE_W150 and _180 maps to U_ANGLE_W180. No other field of view is
            // accepted.
            switch (fov)
            {
                case CameraFOV._150:
                    return Mk25VpuSettingLibrary.ChAngle.U_ANGLE_W150;
                case CameraFOV._180:
                    return Mk25VpuSettingLibrary.ChAngle.U_ANGLE_W180;
                default:
                    throw new ArgumentException();
            }
        }
        #endregion

        #region converter WLAN2 AP Setting(BW-PZ30E)

        /// <summary>
        /// WLAN(BW-PZ30E)のSecurity Typeの設定値を共通I/FからKINGの定義値に変換.
        /// </summary>
        /// <param name="value">Security Type設定値(共通I/F).</param>
        /// <returns>Security Type設定値(KING).</returns>
        private Mk25VpuSettingLibrary.ApProtocol convertWLAN2ApProtocolSetting(Lorvolin.PRIVATRA.ICV.FESDK.WLAN2Protocol value)
        {
            // NONE, WPA and WPA2 pass through by matching name. Unlike convertSecurity, this table
            // does not depend on CmpV30Control, so the same input always gives the same protocol.
            switch (value)
            {
                case WLAN2Protocol.NONE:
                    return Mk25VpuSettingLibrary.ApProtocol.NONE;

                case WLAN2Protocol.WPA:
                    return Mk25VpuSettingLibrary.ApProtocol.WPA;

                case WLAN2Protocol.WPA2:
                    return Mk25VpuSettingLibrary.ApProtocol.WPA2;

                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// WLAN(BW-PZ30E)のBandの設定値を共通I/FからKINGの定義値に変換.
        /// </summary>
        /// <param name="value">Band設定値(共通I/F).</param>
        /// <returns>Band設定値(KING).</returns>
        private Mk25VpuSettingLibrary.ApBand convertWLAN2ApBandSetting(Lorvolin.PRIVATRA.ICV.FESDK.WLAN2Band value)
        {
            // The FE Band_24GHz and Band_5GHz map to the library's band_24GHz and band_5GHz. Only
            // the capitalisation of the member names differs.
            switch (value)
            {
                case WLAN2Band.Band_24GHz:
                    return Mk25VpuSettingLibrary.ApBand.band_24GHz;

                case WLAN2Band.Band_5GHz:
                    return Mk25VpuSettingLibrary.ApBand.band_5GHz;

                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// WLAN(BW-PZ30E)のBroadcast SSIDの設定値を共通I/FからKINGの定義値に変換.
        /// </summary>
        /// <param name="value">Broadcast SSID設定値(共通I/F).</param>
        /// <returns>Broadcast SSID設定値(KING).</returns>
        private Mk25VpuSettingLibrary.ApBroadcastSSID convertWLAN2ApBroadcastSSIDSetting(Lorvolin.PRIVATRA.ICV.FESDK.WLAN2BroadcastSSID value)
        {
            // DISABLE and ENABLE map straight across, and any other WLAN2BroadcastSSID value
            // throws.
            switch (value)
            {
                case WLAN2BroadcastSSID.DISABLE:
                    return Mk25VpuSettingLibrary.ApBroadcastSSID.DISABLE;

                case WLAN2BroadcastSSID.ENABLE:
                    return Mk25VpuSettingLibrary.ApBroadcastSSID.ENABLE;

                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// WLAN(BW-PZ30E)のBondingの設定値を共通I/FからKINGの定義値に変換.
        /// </summary>
        /// <param name="value">Bonding設定値(共通I/F).</param>
        /// <returns>Bonding設定値(KING).</returns>
        private Mk25VpuSettingLibrary.ApBonding convertWLAN2ApBondingSetting(Lorvolin.PRIVATRA.ICV.FESDK.WLAN2Bonding value)
        {
            // DISABLE and ENABLE map straight across to ApBonding, and any other WLAN2Bonding
            // value throws.
            switch (value)
            {
                case WLAN2Bonding.DISABLE:
                    return Mk25VpuSettingLibrary.ApBonding.DISABLE;

                case WLAN2Bonding.ENABLE:
                    return Mk25VpuSettingLibrary.ApBonding.ENABLE;

                default:
                    throw new ArgumentException();
            }
        }

        #endregion
    }
}
