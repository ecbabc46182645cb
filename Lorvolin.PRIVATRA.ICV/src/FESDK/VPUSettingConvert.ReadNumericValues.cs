/*
 * Translates single setting values from the Mk25VpuSettingLibrary types into the int, enum and
 * string forms that VPUSettingConvert uses for VPU setting information. Most helpers are a switch
 * from one source enum member to a fixed number or target enum member. Any member they do not
 * list, including out-of-range values cast to the enum, returns the default the caller passes in.
 * So a new member added to a source enum quietly yields that default until a case is added here.
 * Two helpers read several flags of one composite value and return the first match in a fixed
 * priority order. The helpers do not call each other.
 */
using System;
using Lorvolin.PRIVATRA.ICV.Mk25VpuSettingLibrary;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// 設定情報をVPU設定情報に変換する
    /// </summary>
    public partial class VPUSettingConvert
    {
        #region Private Method

        /// <summary>
        /// ActionType変換
        /// </summary>
        /// <param name="setting">ActionSetting</param>
        /// <param name="defaultValue">ActionType</param>
        /// <returns>ActionType</returns>
        private ActionType convertActionType(ActionSetting setting, ActionType defaultValue)
        {
            // A missing action setting is not an error here: the caller's default stands in for
            // it.
            if (setting == null) return defaultValue;

            // Each flag is read through an explicit cast to SettingValue<bool?>, so an entry of
            // another type throws InvalidCastException. The lifted comparison "true == Value"
            // treats both null and false as not set. The branches are tested in order and the
            // first set flag wins. For example, with both rec and stop true the result is REC, and
            // stop is never examined.
            if (true == ((SettingValue<bool?>)setting["rec"]).Value)
            {
                return ActionType.REC;
            }
            else if (true == ((SettingValue<bool?>)setting["ctbrec"]).Value)
            {
                return ActionType.CTBREC;
            }
            else if (true == ((SettingValue<bool?>)setting["micrec"]).Value)
            {
                return ActionType.RECMIC;
            }
            else if (true == ((SettingValue<bool?>)setting["stop"]).Value)
            {
                return ActionType.STOP;
            }
            else if (true == ((SettingValue<bool?>)setting["ctbstop"]).Value)
            {
                return ActionType.CTBSTOP;
            }
            else if (true == ((SettingValue<bool?>)setting["az"]).Value)
            {
                return ActionType.AUTOZOON;
            }
            else if (true == ((SettingValue<bool?>)setting["c1l1"]).Value &&
                     true == ((SettingValue<bool?>)setting["c1l2"]).Value)
            {
                // This combined case must stay ahead of the single c1l1 and c1l2 tests. If both
                // are true the result is CAMFRLED. Moved below them, the pair would be caught by
                // the c1l1 branch and return CAMFLED.
                return ActionType.CAMFRLED;
            }
            else if (true == ((SettingValue<bool?>)setting["c1l1"]).Value)
            {
                return ActionType.CAMFLED;
            }
            else if (true == ((SettingValue<bool?>)setting["c1l2"]).Value)
            {
                return ActionType.CAMRLED;
            }
            else if (true == ((SettingValue<bool?>)setting["a3on"]).Value)
            {
                // The flag named a3on yields A3MUTEOFF, and a3off below yields A3MUTEON. Keep this
                // pairing as written when adding or reordering flags, since callers receive
                // exactly these members.
                return ActionType.A3MUTEOFF;
            }
            else if (true == ((SettingValue<bool?>)setting["a3off"]).Value)
            {
                return ActionType.A3MUTEON;
            }
            else if (true == ((SettingValue<bool?>)setting["bbualarm"]).Value)
            {
                return ActionType.BBUALARM;
            }
            else if (true == ((SettingValue<bool?>)setting["bbustop"]).Value)
            {
                return ActionType.EMER;
            }
            // Reached when the setting is present but none of the listed flags is true, including
            // when every flag is null.
            return defaultValue;
        }

        /// <summary>
        /// SwitchValue変換
        /// </summary>
        /// <param name="value">bool?</param>
        /// <returns>SwitchValue</returns>
        private SwitchValue convertSwitchValue(Nullable<bool> value)
        {
            // Unlike the BoolSettingValue overloads further down, null is not kept distinct here:
            // null and false both give Off, and only an explicit true gives On.
            if (true == value)
            {
                return SwitchValue.On;
            }
            return SwitchValue.Off;
        }

        /// <summary>
        /// TS設定用の変換
        /// </summary>
        /// <param name="ts">StringSettingValue</param>
        /// <returns>TSの時刻を示すDateTime</returns>
        private DateTime? convertTsSetting(StringSettingValue ts)
        {
            // An empty or null text means no time is configured, and the method returns null
            // rather than a DateTime.
            if (string.IsNullOrEmpty(ts.Value))
            {
                return null;
            }
            // The text must match this pattern exactly: date and time separated by a comma, hours
            // in 24-hour form. For example, "2000-01-31,13:05:09" parses to 31 January at
            // 13:05:09.
            string format = "yyyy-MM-dd,HH:mm:ss";
            // ParseExact with a null provider uses the current culture. Any mismatch with the
            // pattern throws FormatException, so this call does not fall back to null or a
            // default.
            return DateTime.ParseExact(ts.ToString(), format, null);
        }

        /// <summary>
        /// RecContinueTime変換
        /// </summary>
        /// <param name="value">RecContinue</param>
        /// <param name="defaultValue">int</param>
        /// <returns>int</returns>
        private int convertRecContinueTime(RecContinue value, int defaultValue)
        {
            // Maps the record-continue choice to a plain number. RecContinueNo gives 0, and the
            // second-based members give their seconds, such as Rec30sec to 30. Rec24hour gives
            // 1440.
            switch (value)
            {
                case RecContinue.RecContinueNo:
                    return 0;
                case RecContinue.Rec10sec:
                    return 10;
                case RecContinue.Rec15sec:
                    return 15;
                case RecContinue.Rec30sec:
                    return 30;
                case RecContinue.Rec60sec:
                    return 60;
                case RecContinue.Rec24hour:
                    return 1440;
                default:
                    return defaultValue;
            }
        }

        /// <summary>
        /// ConvertRecTime Setting Video.
        /// </summary>
        /// <param name="value">Received value</param>
        /// <param name="defaultValue">int</param>
        /// <returns>RecSettingVideo</returns>
        private int convertRecSettingVideo(RecVideo value, int defaultValue)
        {
            // Video members map to the number in their name, from 0 up to 90. Any other member
            // falls back to the default.
            switch (value)
            {
                case RecVideo.Video0sec:
                    return 0;
                case RecVideo.Video10sec:
                    return 10;
                case RecVideo.Video30sec:
                    return 30;
                case RecVideo.Video60sec:
                    return 60;
                case RecVideo.Video90sec:
                    return 90;
                default:
                    return defaultValue;
            }
        }

        /// <summary>
        /// ConvertRecTime Setting Audio.
        /// </summary>
        /// <param name="value">Received value</param>
        /// <param name="defaultValue">int</param>
        /// <returns>RecSettingAudio</returns>
        private int convertRecSettingAudio(RecAudio value, int defaultValue)
        {
            // The audio list has a 3 entry that the video list lacks, so the two mappings are kept
            // apart and cannot share one switch.
            switch (value)
            {
                case RecAudio.Audio0sec:
                    return 0;
                case RecAudio.Audio3sec:
                    return 3;
                case RecAudio.Audio10sec:
                    return 10;
                case RecAudio.Audio30sec:
                    return 30;
                case RecAudio.Audio60sec:
                    return 60;
                case RecAudio.Audio90sec:
                    return 90;
                default:
                    return defaultValue;
            }
        }

        /// <summary>
        /// ConvertDHCPVpuBridge Setting.
        /// </summary>
        /// <param name="value">Received value</param>
        /// <param name="defaultValue">DHCPType</param>
        /// <returns>DHCPType</returns>
        private DHCPType convertDHCPVpuBridgeSetting(VpuBridgeMode value, DHCPType defaultValue)
        {
            // All three bridge modes have a DHCPType counterpart. FIXED_ADDRESS is treated as a
            // DHCP client and DHCP_ON as a DHCP server.
            switch (value)
            {
                case VpuBridgeMode.OFF: // Off
                    return DHCPType.Off;
                case VpuBridgeMode.DHCP_ON: // Server.
                    return DHCPType.Server;
                case VpuBridgeMode.FIXED_ADDRESS: // Client.
                    return DHCPType.Client;
                default:
                    return defaultValue;
            }
        }

        /// <summary>
        /// ConvertDHCPPcLan Setting.
        /// </summary>
        /// <param name="value">Received value</param>
        /// <param name="defaultValue">DHCPType</param>
        /// <returns>DHCPType</returns>
        private DHCPType convertDHCPPcLanSetting(Mk25VpuSettingLibrary.PcLanMode value, DHCPType defaultValue)
        {
            // The PC LAN side only ever yields Server or Off. No PcLanMode member produces Client
            // here.
            switch (value)
            {
                case PcLanMode.DHCPServerON: // Server.
                    return DHCPType.Server;
                case PcLanMode.DHCPServerOFF: // Off
                    return DHCPType.Off;
                default:
                    return defaultValue;
            }
        }

        /// <summary>
        /// ConvertDHCPUpload Setting.
        /// </summary>
        /// <param name="value">Received value</param>
        /// <param name="defaultValue">DHCPType</param>
        /// <returns>DHCPType</returns>
        private DHCPType convertDHCPUploadSetting(Mk25VpuSettingLibrary.LanMode value, DHCPType defaultValue)
        {
            // The upload LAN only ever yields Client or Off. There is no Server case, so any other
            // LanMode member returns the default.
            switch (value)
            {
                case LanMode.FIXED_ADDRESS: // Client
                    return DHCPType.Client;
                case LanMode.OFF: // Off
                    return DHCPType.Off;
                default:
                    return defaultValue;
            }
        }

        /// <summary>
        /// ConvertBaudRate.
        /// </summary>
        /// <param name="value">Received value</param>
        /// <param name="defaultValue">int</param>
        /// <returns>BaudRate</returns>
        private int convertBaudRate(ProtocolBaudrate value, int defaultValue)
        {
            // Each member returns its rate in bits per second. For example, Baudrate_9600 gives
            // 9600. Rates not listed, such as 14400, have no member here and would take the
            // default.
            switch (value)
            {
                case ProtocolBaudrate.Baudrate_1200:
                    return 1200;
                case ProtocolBaudrate.Baudrate_2400:
                    return 2400;
                case ProtocolBaudrate.Baudrate_4800:
                    return 4800;
                case ProtocolBaudrate.Baudrate_9600:
                    return 9600;
                case ProtocolBaudrate.Baudrate_19200:
                    return 19200;
                case ProtocolBaudrate.Baudrate_38400:
                    return 38400;
                case ProtocolBaudrate.Baudrate_57600:
                    return 57600;
                case ProtocolBaudrate.Baudrate_115200:
                    return 115200;
                default:
                    return defaultValue;
            }
        }

        /// <summary>
        /// ConvertBitLength.
        /// </summary>
        /// <param name="value">Received value</param>
        /// <param name="defaultValue">int</param>
        /// <returns>BitLength</returns>
        private int convertBitLength(ProtocolBit_length value, int defaultValue)
        {
            // Only 7- and 8-bit character lengths are recognised. Any other ProtocolBit_length
            // member returns the default.
            switch (value)
            {
                case ProtocolBit_length.Bitlength_7Bit:
                    return 7;
                case ProtocolBit_length.Bitlength_8Bit:
                    return 8;
                default:
                    return defaultValue;
            }
        }

        /// <summary>
        /// ConvertStopBit.
        /// </summary>
        /// <param name="value">Received value</param>
        /// <param name="defaultValue">int</param>
        /// <returns>StopBit</returns>
        private int convertStopBit(ProtocolStop_bit value, int defaultValue)
        {
            // Only one or two stop bits are recognised. A 1.5 stop-bit setting cannot be expressed
            // in this int result.
            switch (value)
            {
                case ProtocolStop_bit.Stopbit_1:
                    return 1;
                case ProtocolStop_bit.Stopbit_2:
                    return 2;
                default:
                    return defaultValue;
            }
        }

        /// <summary>
        /// ConvertWiFiGpsTimeCollection.
        /// </summary>
        /// <param name="value">Received value</param>
        /// <param name="defaultValue">int</param>
        /// <returns>CollectionTimeOfGpsPosition</returns>
        private int convertCollectionTime(GpsPeriod value, int defaultValue)
        {
            // The GPS collection period maps to 1, 2, 5 or 10. The steps are not evenly spaced, so
            // the value cannot be computed from the member's position in the enum.
            switch (value)
            {
                case GpsPeriod.GpsPeriod1:
                    return 1;
                case GpsPeriod.GpsPeriod2:
                    return 2;
                case GpsPeriod.GpsPeriod5:
                    return 5;
                case GpsPeriod.GpsPeriod10:
                    return 10;
                default:
                    return defaultValue;
            }
        }

        /// <summary>
        /// ConvertNightViewIrTime.
        /// </summary>
        /// <param name="value">Received value</param>
        /// <param name="defaultValue">int</param>
        /// <returns>IrTime</returns>
        private int convertIRTime(IrTime value, int defaultValue)
        {
            // The infrared time maps to 10, 30, 60 or 300, taken from the member name. Any other
            // member falls back to the default.
            switch (value)
            {
                case IrTime.IrTime10:
                    return 10;
                case IrTime.IrTime30:
                    return 30;
                case IrTime.IrTime60:
                    return 60;
                case IrTime.IrTime300:
                    return 300;
                default:
                    return defaultValue;
            }
        }

        /// <summary>
        /// ConvertAutoZoomMagnification.
        /// </summary>
        /// <param name="value">Received value</param>
        /// <param name="defaultValue">int</param>
        /// <returns>AutoZoomMagnification</returns>
        private int convertAutoZoomMagnification(AutoZoomMagnification value, int defaultValue)
        {
            // The magnification steps are 1 to 5, then 7, 10, 15 and 30. Values such as 6 or 8
            // have no member and cannot be produced here.
            switch (value)
            {
                case AutoZoomMagnification.Magnification1:    
                    return 1;
                case AutoZoomMagnification.Magnification2:      
                    return 2;
                case AutoZoomMagnification.Magnification3:   
                    return 3;
                case AutoZoomMagnification.Magnification4:
                    return 4;
                case AutoZoomMagnification.Magnification5:
                    return 5;
                case AutoZoomMagnification.Magnification7:
                    return 7;
                case AutoZoomMagnification.Magnification10:
                    return 10;
                case AutoZoomMagnification.Magnification15:
                    return 15;
                case AutoZoomMagnification.Magnification30:
                    return 30;
                default:
                    return defaultValue;
            }
        }

        /// <summary>
        /// ConvertAutoZoomEndPosition.
        /// </summary>
        /// <param name="value">Received value</param>
        /// <param name="defaultValue">int</param>
        /// <returns>EndpositionLast</returns>
        private int convertAutoZoomEndPosition(EndpositionLast value, int defaultValue)
        {
            // The end position follows the same steps as the magnification mapping above, plus an
            // EndPos360 member. Both mappings need the same change when a step is added.
            switch (value)
            {
                case EndpositionLast.EndPos1:
                    return 1;  
                case EndpositionLast.EndPos2:
                    return 2;  
                case EndpositionLast.EndPos3:
                    return 3;  
                case EndpositionLast.EndPos4:
                    return 4;  
                case EndpositionLast.EndPos5:
                    return 5;  
                case EndpositionLast.EndPos7:
                    return 7;  
                case EndpositionLast.EndPos10:
                    return 10;  
                case EndpositionLast.EndPos15:
                    return 15;  
                case EndpositionLast.EndPos30:
                    return 30; 
                case EndpositionLast.EndPos360:
                    // EndPos360 is the one member here whose result is negative, and the literal
                    // is returned unchanged. Code reading this result should not assume it is a
                    // positive step.
                    return -22;  
                default:
                    return defaultValue;
            }
        }

        /// <summary>
        /// ConvertAutoZoomTime.
        /// </summary>
        /// <param name="value">Received value</param>
        /// <param name="defaultValue">int</param>
        /// <returns>AutoZoomTime</returns>
        private int convertAutoZoomTime(AutoZoomTime value, int defaultValue)
        {
            // The auto-zoom duration maps to 3, 5 or 8. Any other member takes the default.
            switch (value)
            {
                case AutoZoomTime.Time_3sec:
                    return 3;
                case AutoZoomTime.Time_5sec:
                    return 5;
                case AutoZoomTime.Time_8sec:
                    return 8;
                default:
                    return defaultValue;
            }
        }

        /// <summary>
        /// ConvertZoomLimit.
        /// </summary>
        /// <param name="value">Received value</param>
        /// <param name="defaultValue">int</param>
        /// <returns>ZoomLimit</returns>
        private int convertZoomLimit(ChZoom value, int defaultValue)
        {
            // The member names do not carry the numbers: Limit0 gives 30 and Limit1 gives 360.
            // Keep these literals tied to the member, not to its ordinal.
            switch (value)
            {
                case ChZoom.Limit0:
                    return 30;
                case ChZoom.Limit1:
                    return 360;
                default:
                    return defaultValue;
            }
        }

        /// <summary>
        /// ConvertAutoPowerOff.
        /// </summary>
        /// <param name="value">Received value</param>
        /// <param name="defaultValue">int</param>
        /// <returns>RecAutoPowerOff</returns>
        private int convertRecAutoPowerOff(RecAutoPowerOff value, int defaultValue)
        {
            // PowerOff0 through PowerOff120 give the number in their name. PowerOff180 returns a
            // negative value, -180, as written below.
            switch (value)
            {
                case RecAutoPowerOff.PowerOff0:
                    return 0;
                case RecAutoPowerOff.PowerOff10:
                    return 10;
                case RecAutoPowerOff.PowerOff30:
                    return 30;
                case RecAutoPowerOff.PowerOff60:
                    return 60;
                case RecAutoPowerOff.PowerOff120:
                    return 120;
                case RecAutoPowerOff.PowerOff180:
                    return -180;
                default:
                    return defaultValue;
            }
        }

        /// <summary>
        /// ConvertSwitchValue.
        /// </summary>
        /// <param name="value">Received value</param>
        /// <param name="defaultValue">SwitchValue</param>
        /// <returns>SwitchValue</returns>
        private InitSwitchValue convertSwitchValue(BoolSettingValue value, InitSwitchValue defaultValue)
        {
            // Three states are kept apart here. A null Value means the setting was not supplied
            // and returns the caller's default, while explicit false gives Off. For example, with
            // default On, null gives On but false gives Off.
            if (value.Value != null)
            {
                if (value.Value == true)
                {
                    return InitSwitchValue.On;
                }
                else
                {
                    return InitSwitchValue.Off;
                }
            }
            return defaultValue;
        }

        /// <summary>
        /// ConvertSwitchValue.
        /// </summary>
        /// <param name="value">Received value</param>
        /// <param name="defaultValue">SwitchValue</param>
        /// <returns>SwitchValue</returns>
        private SwitchValue convertSwitchValue(BoolSettingValue value, SwitchValue defaultValue)
        {
            // Same three-state rule as the InitSwitchValue overload above, but producing
            // SwitchValue. Overload resolution picks between them by the type of the default
            // argument.
            if (value.Value != null)
            {
                if (value.Value == true)
                {
                    return SwitchValue.On;
                }
                else
                {
                    return SwitchValue.Off;
                }
            }
            return defaultValue;
        }
        /// <summary>
        /// ConvertFieldAttribute.
        /// </summary>
        /// <param name="setting">Received value</param>
        /// <param name="defaultValue">defaultValue</param>
        /// <returns>FieldAttribute</returns>

        private string convertFieldAttribute(FieldDefinitionFieldState setting, string defaultValue)
        {
            // Returns the state as an upper-case token spelled like the enum member. Any member
            // not listed returns defaultValue, which may be null if the caller passes null.
            switch (setting)
            {
                case FieldDefinitionFieldState.UNSPECIFIED:
                    return "UNSPECIFIED";
                case FieldDefinitionFieldState.MANDATORY:
                    return "MANDATORY";
                case FieldDefinitionFieldState.PROTECTED:
                    return "PROTECTED";
                case FieldDefinitionFieldState.INVISIBLE:
                    return "INVISIBLE";
                case FieldDefinitionFieldState.VALIDATE:
                    return "VALIDATE";
                default:
                    return defaultValue;
            }
        }

        /// <summary>
        /// ConvertFieldAttributeForUI.
        /// </summary>
        /// <param name="setting">Received value</param>
        /// <param name="defaultValue">defaultValue</param>
        /// <returns>FieldAttribute</returns>

        private string convertFieldAttributeForUI(FieldDefinitionFieldState setting, string defaultValue)
        {
            // Returns the text shown to users for the same FieldDefinitionFieldState members as
            // convertFieldAttribute. A member added to the enum needs a case in both methods, or
            // one of them silently returns the default.
            switch (setting)
            {
                case FieldDefinitionFieldState.UNSPECIFIED:
                    return "Not Specified";
                case FieldDefinitionFieldState.MANDATORY:
                    return "Mandatory";
                case FieldDefinitionFieldState.PROTECTED:
                    return "Protected";
                case FieldDefinitionFieldState.INVISIBLE:
                    return "Invisible";
                case FieldDefinitionFieldState.VALIDATE:
                    return "Validate";
                default:
                    return defaultValue;
            }
        }

        /// <summary>
        /// ConvertGPOSignal.
        /// </summary>
        /// <param name="value">Received value</param>
        /// <param name="defaultValue">GPOSignal</param>
        /// <returns>GPOSignal</returns>
        private GPOSignal convertGPOSignal(GPOSetting.GPOValue value, GPOSignal defaultValue)
        {
            // Every flag is compared as text through ToString against the ON and OFF constants, so
            // a value matching neither constant fails both tests. This first branch requires all
            // six flags to be OFF and returns Off.
            if (OFF == value.Rec.ToString() &&
                OFF == value.Error.ToString() &&
                OFF == value.CtbRec.ToString() &&
                OFF == value.CtbStop.ToString() &&
                OFF == value.CtbRecStop.ToString() &&
                OFF == value.Streaming.ToString())
            {
                return GPOSignal.Off;
            }
            else if (ON == value.Streaming.ToString() &&
                     OFF == value.Rec.ToString())
            {
                // Streaming is checked before the record and error combinations. With Streaming
                // and Rec both ON, the result is RecStreaming whatever Error holds.
                return GPOSignal.Streaming;
            }
            else if (ON == value.Streaming.ToString() &&
                     ON == value.Rec.ToString())
            {
                return GPOSignal.RecStreaming;
            }
            else if (ON == value.Rec.ToString() &&
                     OFF == value.Error.ToString())
            {
                // The three Rec and Error branches cover Rec ON with Error OFF, Rec OFF with Error
                // ON, and both ON. When Rec and Error are both OFF, control falls through to the
                // contribution branches. For example, Rec OFF, Error OFF, Streaming OFF and CtbRec
                // ON gives CTBRecord.
                return GPOSignal.Record;
            }
            else if (OFF == value.Rec.ToString() &&
                     ON == value.Error.ToString())
            {
                return GPOSignal.Error;
            }
            else if (ON == value.Rec.ToString() &&
                     ON == value.Error.ToString())
            {
                return GPOSignal.RecordError;
            }
            else if (ON == value.CtbRec.ToString())
            {
                // Among the CTB flags, CtbRec has priority over CtbStop, and CtbStop over
                // CtbRecStop. If two are ON, only the first in this order is reported.
                return GPOSignal.CTBRecord;
            }
            else if (ON == value.CtbStop.ToString())
            {
                return GPOSignal.CTBStop;
            }
            else if (ON == value.CtbRecStop.ToString())
            {
                return GPOSignal.CTBRecordStop;
            }
            // Reached when no branch matches. For example, Rec and Error are both OFF, Streaming
            // is not ON and no CTB flag is ON, or a flag's text equals neither constant.
            return defaultValue;
        }

        /// <summary>
        /// ConvertNightViewLast.
        /// </summary>
        /// <param name="value">Received value</param>
        /// <param name="defaultValue">InitNightViewMode</param>
        /// <returns>InitNightViewMode</returns>
        private static InitNightViewMode convertInitNightViewMode(NightViewLast value, InitNightViewMode defaultValue)
        {
            // Unlike the other helpers this one is static, so it can be called without an
            // instance. NightViewD maps to SuperD, and NightView1 maps to the member named _1.
            switch (value)
            {
                case NightViewLast.NightViewOff:
                    return InitNightViewMode.Off;
                case NightViewLast.NightView1:
                    return InitNightViewMode._1;
                case NightViewLast.NightViewNight:
                    return InitNightViewMode.Night;
                case NightViewLast.NightViewD:
                    return InitNightViewMode.SuperD;
                case NightViewLast.NightViewLast:
                    return InitNightViewMode.Last;
                default:
                    return defaultValue;
            }
        }

        /// <summary>
        /// ConvertDHCPApLan Setting.
        /// </summary>
        /// <param name="value">Received value</param>
        /// <param name="defaultValue">DHCPType</param>
        /// <returns>DHCPType</returns>
        private DHCPType convertDHCPApLanSetting(ApLanMode value, DHCPType defaultValue)
        {
            // The AP LAN, like the PC LAN, only ever yields Server or Off. Any other ApLanMode
            // member returns the default.
            switch (value)
            {
                case ApLanMode.DHCPServerOn: // Server.
                    return DHCPType.Server;
                case ApLanMode.DHCPServerOff: // Off
                    return DHCPType.Off;
                default:
                    return defaultValue;
            }
        }

        /// <summary>
        /// WLAN2 ApProtocol Setting.
        /// </summary>
        /// <param name="value">Received value</param>
        /// <param name="defaultValue">WLAN2Protocol</param>
        /// <returns>WLAN2Protocol</returns>
        private WLAN2Protocol convertWLAN2ApProtocolSetting(ApProtocol value, WLAN2Protocol defaultValue)
        {
            // Only None, WPA and WPA2 are recognised. Any other ApProtocol member returns the
            // supplied default rather than falling back to NONE.
            switch (value)
            {
                case ApProtocol.None: // None
                    return WLAN2Protocol.NONE;
                case ApProtocol.WPA: // WPA
                    return WLAN2Protocol.WPA;
                case ApProtocol.WPA2: // WPA2
                    return WLAN2Protocol.WPA2;
                default:
                    return defaultValue;
            }
        }

        /// <summary>
        /// WLAN2 ApBand Setting.
        /// </summary>
        /// <param name="value">Received value</param>
        /// <param name="defaultValue">WLAN2Band</param>
        /// <returns>WLAN2Band</returns>
        private WLAN2Band convertWLAN2ApBandSetting(ApBand value, WLAN2Band defaultValue)
        {
            // Maps the two radio bands one to one. A band member not listed here returns the
            // default.
            switch (value)
            {
                case ApBand._24GHz: // Band_24GHz
                    return WLAN2Band.Band_24GHz;
                case ApBand._5GHz: // Band_5GHz
                    return WLAN2Band.Band_5GHz;
                default:
                    return defaultValue;
            }
        }

        /// <summary>
        /// WLAN2 ApBroadcastSSID Setting.
        /// </summary>
        /// <param name="value">Received value</param>
        /// <param name="defaultValue">WLAN2BroadcastSSID</param>
        /// <returns>WLAN2BroadcastSSID</returns>
        private WLAN2BroadcastSSID convertWLAN2ApBroadcastSSIDSetting(ApBroadcastSSID value, WLAN2BroadcastSSID defaultValue)
        {
            // ON and OFF become ENABLE and DISABLE. Any other member of the source enum returns
            // the default.
            switch (value)
            {
                case ApBroadcastSSID.OFF: // OFF
                    return WLAN2BroadcastSSID.DISABLE;
                case ApBroadcastSSID.ON: // ON
                    return WLAN2BroadcastSSID.ENABLE;
                default:
                    return defaultValue;
            }
        }

        /// <summary>
        /// WLAN2 ApBonding Setting.
        /// </summary>
        /// <param name="value">Received value</param>
        /// <param name="defaultValue">WLAN2Bonding</param>
        /// <returns>WLAN2Bonding</returns>
        private WLAN2Bonding convertWLAN2ApBondingSetting(ApBonding value, WLAN2Bonding defaultValue)
        {
            // Same ON and OFF to ENABLE and DISABLE mapping as the broadcast SSID setting, but for
            // channel bonding.
            switch (value)
            {
                case ApBonding.OFF: // OFF
                    return WLAN2Bonding.DISABLE;
                case ApBonding.ON: // ON
                    return WLAN2Bonding.ENABLE;
                default:
                    return defaultValue;
            }
        }

        /// <summary>
        /// Gsensorthreshold設定
        /// </summary>
        /// <param name="value">GsensorThreshold</param>
        /// <param name="defaultValue">defaultValue</param>
        /// <returns>int</returns>
        private int convertGsensorThreshold(GsensorThreshold value,int defaultValue)
        {
            // The result is the threshold index plus one. Threshold0 gives 1 and Threshold9 gives
            // 10, so the result is always in 1 to 10 unless the default is used.
            switch (value)
            {
                case GsensorThreshold.Threshold0:
                    return 1;
                case GsensorThreshold.Threshold1:
                    return 2;
                case GsensorThreshold.Threshold2:
                    return 3;
                case GsensorThreshold.Threshold3:
                    return 4;
                case GsensorThreshold.Threshold4:
                    return 5;
                case GsensorThreshold.Threshold5:
                    return 6;
                case GsensorThreshold.Threshold6:
                    return 7;
                case GsensorThreshold.Threshold7:
                    return 8;
                case GsensorThreshold.Threshold8:
                    return 9;
                case GsensorThreshold.Threshold9:
                    return 10;
                default:
                    return defaultValue;
            }
        }

        /// <summary>
        /// FCamRecAudioIn変換
        /// </summary>
        /// <param name="value">RecFCamRecAudioIn</param>
        /// <param name="defaultValue">int</param>
        /// <returns>int</returns>
        private int convertFCamRecAudioIn(RecFCamRecAudioIn value, int defaultValue)
        {
            // This mapping runs the other way from the threshold one: the result is the input's
            // number minus one. LR1 gives 0 and LR4 gives 3, so the result is a zero-based index
            // from 0 to 3.
            switch (value)
            {
                case RecFCamRecAudioIn.RecFCamRecAudioInLR1:
                    return 0;
                case RecFCamRecAudioIn.RecFCamRecAudioInLR2:
                    return 1;
                case RecFCamRecAudioIn.RecFCamRecAudioInLR3:
                    return 2;
                case RecFCamRecAudioIn.RecFCamRecAudioInLR4:
                    return 3;
                default:
                    return defaultValue;
            }
        }
        #endregion
    }
}
