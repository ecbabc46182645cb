/*
 * Translates VPU settings between the device-side setting library's enums and strings and this
 * SDK's own enums, and builds the sections of the shared _vpuSetting object on demand. Most
 * conversion helpers are plain mappings: they match the input against a fixed set of cases and
 * return the matching SDK value, or the caller's default when nothing matches. convertRecStopEvent
 * throws instead of falling back, and convertEnumStringToInt parses a number. The create* helpers
 * each ensure the root object exists before allocating their section, and only when it is null, so
 * repeated calls keep values already written. clearVpuSetting resets the shared state, after which
 * the create* helpers rebuild sections as they are needed, and convertSSLInfo uses the same
 * pattern to write three SSL switches.
 */
using System;
using Lorvolin.PRIVATRA.ICV.Mk25VpuSettingLibrary;
using Reflection = System.Reflection;

namespace Lorvolin.PRIVATRA.ICV.FESDK {
    /// <summary>
    /// VPU設定データ変換クラス
    /// </summary>
    public partial class VPUSettingConvert {
        #region 切替スイッチ変換メソッド
        /// <summary>
        /// 切替スイッチの値をTriggerStopEvent型からstring型へ変換します
        /// </summary>
        /// <param name="ev">文字列に変換する値</param>
        /// <returns>string型の文字列</returns>
        private string convertRecStopEvent(TriggerStopEvent ev) {
            // Walks an if/else chain and returns the lowercase text for the event, e.g. STOPG10
            // gives "stopg10". The chain covers the general stop, the camera and PC stops, the
            // sixteen numbered STOPG variants, and TIMER, LIDOPEN, TERM, EVROTHERS, EMERSTOP, EXT
            // and STOPBE, so a new enum member needs a branch here.
            if (ev == TriggerStopEvent.STOP) {
                return "stop";
            } else if (ev == TriggerStopEvent.STOPCAM) {
                return "stopcam";
            } else if (ev == TriggerStopEvent.STOPPC) {
                return "stoppc";
            } else if (ev == TriggerStopEvent.STOPG1) {
                return "stopg1";
            } else if (ev == TriggerStopEvent.STOPG2) {
                return "stopg2";
            } else if (ev == TriggerStopEvent.STOPG3) {
                return "stopg3";
            } else if (ev == TriggerStopEvent.STOPG4) {
                return "stopg4";
            } else if (ev == TriggerStopEvent.STOPG5) {
                return "stopg5";
            } else if (ev == TriggerStopEvent.STOPG6) {
                return "stopg6";
            } else if (ev == TriggerStopEvent.STOPG7) {
                return "stopg7";
            } else if (ev == TriggerStopEvent.STOPG8) {
                return "stopg8";
            } else if (ev == TriggerStopEvent.STOPG9) {
                return "stopg9";
            } else if (ev == TriggerStopEvent.STOPG10) {
                return "stopg10";
            } else if (ev == TriggerStopEvent.STOPG11) {
                return "stopg11";
            } else if (ev == TriggerStopEvent.STOPG12) {
                return "stopg12";
            } else if (ev == TriggerStopEvent.STOPG13) {
                return "stopg13";
            } else if (ev == TriggerStopEvent.STOPG14) {
                return "stopg14";
            } else if (ev == TriggerStopEvent.STOPG15) {
                return "stopg15";
            } else if (ev == TriggerStopEvent.STOPG16) {
                return "stopg16";
            } else if (ev == TriggerStopEvent.TIMER) {
                return "timer";
            } else if (ev == TriggerStopEvent.LIDOPEN) {
                return "lidopen";
            } else if (ev == TriggerStopEvent.TERM) {
                return "term";
            } else if (ev == TriggerStopEvent.EVROTHERS) {
                return "evrothers";
            } else if (ev == TriggerStopEvent.EMERSTOP) {
                return "emerstop";
            } else if (ev == TriggerStopEvent.EXT) {
                return "ext";
            } else if (ev == TriggerStopEvent.STOPBE) {
                return "stopbe";
            } else {
                // Unlike the enum-to-enum converters below, an unmatched value has no default
                // fallback here, such as a number cast into the enum that names no member. It
                // raises a general Exception, so callers must catch it or pass only listed
                // members.
                throw new Exception("Invalid input data");
            }
        }
        #endregion 切替スイッチ変換メソッド


        #region 定期実行ユーティリティ
        /// <summary>
        /// VPU設定管理クラスを解放します
        /// </summary>
        private void clearVpuSetting() {
            // Replaces the root with a new object whose sections are all set to null, rather than
            // setting _vpuSetting to null. The root therefore stays non-null after a clear, so
            // later create* helpers skip building the root and only rebuild the sections they
            // need.
            _vpuSetting = new VPUSetting() {
                LoginInfo = null,
                StreamSettings = null,
                RecordingSettings = null,
                TriggerSettings = null,
                SpeedTriggerSettings = null,
                TimeSettings = null,
                SystemSettings = null,
                DeviceSettings = null,
                DeviceInformation = null,
                NetworkSettings = null,
                WirelessSettings = null,
                ServerSettings = null,
                ProtocolSettings = null,
                CameraSettings = null,
                BodyWornCameraSettings = null,
                BodyWornCameraSettingsVer40 = null,
                TriggerFilterSettings = null,
                UEMS2Settings = null
            };
        }

        /// <summary>
        /// VPU設定情報を作成
        /// </summary>
        private void createVpuSetting() {
            // Lazily builds the root only when it is missing, so every section helper can call
            // this first without losing an existing root and its sections.
            if (this._vpuSetting == null) {
                this._vpuSetting = new VPUSetting();
            }
        }

        /// <summary>
        /// ログイン設定情報を作成
        /// </summary>
        private void createLoginInfoSetting() {
            // Each section helper below follows the same two steps: it ensures the root exists and
            // then allocates its own section only when that section is null. Calling a helper
            // twice is harmless, and a section filled earlier is never overwritten by a fresh
            // empty one.
            this.createVpuSetting();
            if (this._vpuSetting.LoginInfo == null) {
                this._vpuSetting.LoginInfo = new LoginInfoSetting();
            }
        }

        /// <summary>
        /// ストリーム設定情報を作成
        /// </summary>
        private void createStreamSetting() {
            this.createVpuSetting();
            if (this._vpuSetting.StreamSettings == null) {
                this._vpuSetting.StreamSettings = new StreamSettingsSetting();
            }
        }

        /// <summary>
        /// 記録設定情報を作成
        /// </summary>
        private void createRecordingSetting() {
            // The recording section comes into being here, so values written to RecordingSettings
            // elsewhere need this call first on a freshly cleared object.
            this.createVpuSetting();
            if (this._vpuSetting.RecordingSettings == null) {
                this._vpuSetting.RecordingSettings = new RecordingSettingsSetting();
            }
        }

        /// <summary>
        /// 切替スイッチ設定情報を作成
        /// </summary>
        private void createTriggerSetting() {
            this.createVpuSetting();
            if (this._vpuSetting.TriggerSettings == null) {
                this._vpuSetting.TriggerSettings = new TriggerSettingsSetting();
            }
        }

        /// <summary>
        /// スピード連動・早送り再生・巻戻り再生設定情報を作成
        /// </summary>
        private void createSpeedTriggerSetting() {
            this.createVpuSetting();
            if (this._vpuSetting.SpeedTriggerSettings == null) {
                this._vpuSetting.SpeedTriggerSettings = new SpeedTriggerSettingsSetting();
            }
        }

        /// <summary>
        /// タイム情報設定情報を作成
        /// </summary>
        private void createTimeSetting() {
            this.createVpuSetting();
            if (this._vpuSetting.TimeSettings == null) {
                this._vpuSetting.TimeSettings = new TimeSettingsSetting();
            }
        }

        /// <summary>
        /// システム設定情報を作成
        /// </summary>
        private void createSystemSetting() {
            this.createVpuSetting();
            if (this._vpuSetting.SystemSettings == null) {
                this._vpuSetting.SystemSettings = new SystemSettingsSetting();
            }
        }

        /// <summary>
        /// デバイス情報設定情報を作成
        /// </summary>
        private void createDeviceSetting() {
            this.createVpuSetting();
            if (this._vpuSetting.DeviceSettings == null) {
                this._vpuSetting.DeviceSettings = new DeviceSettingsSetting();
            }
        }

        /// <summary>
        /// VPU情報設定情報を作成
        /// </summary>
        private void createDeviceInfo() {
            // Unlike the other helpers, this one fills the DeviceInformation property, not a
            // Settings-named section, so it is separate from createDeviceSetting.
            this.createVpuSetting();
            if (this._vpuSetting.DeviceInformation == null) {
                this._vpuSetting.DeviceInformation = new DeviceInformationSetting();
            }
        }

        /// <summary>
        /// ネットワーク設定情報を作成
        /// </summary>
        private void createNetworkSetting() {
            this.createVpuSetting();
            if (this._vpuSetting.NetworkSettings == null) {
                this._vpuSetting.NetworkSettings = new NetworkSettingsSetting();
            }
        }

        /// <summary>
        /// 無線設定情報を作成
        /// </summary>
        private void createWirelessSetting() {
            this.createVpuSetting();
            if (this._vpuSetting.WirelessSettings == null) {
                this._vpuSetting.WirelessSettings = new WirelessSettingsSetting();
            }
        }

        /// <summary>
        /// サーバー設定情報を作成
        /// </summary>
        private void createServerSetting() {
            this.createVpuSetting();
            if (this._vpuSetting.ServerSettings == null) {
                this._vpuSetting.ServerSettings = new ServerSettingsSetting();
            }
        }

        /// <summary>
        /// プロトコル設定情報を作成
        /// </summary>
        private void createProtocolSetting() {
            // convertSSLInfo repeats this same null check inline before it touches the nested SSL
            // object.
            this.createVpuSetting();
            if (this._vpuSetting.ProtocolSettings == null) {
                this._vpuSetting.ProtocolSettings = new ProtocolSettingsSetting();
            }
        }

        /// <summary>
        /// カメラ設定情報を作成
        /// </summary>
        private void createCamereSetting() {
            // Fills CameraSettings; the method name is kept as it stands, so callers must use this
            // spelling.
            this.createVpuSetting();
            if (this._vpuSetting.CameraSettings == null) {
                this._vpuSetting.CameraSettings = new CameraSettingsSetting();
            }
        }

        /// <summary>
        /// ボディカメラ設定情報を作成
        /// </summary>
        private void createBodyWornCameraSetting() {
            this.createVpuSetting();
            if (this._vpuSetting.BodyWornCameraSettings == null) {
                // BodyWornCameraSettings and BodyWornCameraSettingsVer40 are independent
                // properties of different types; creating one does not create the other.
                this._vpuSetting.BodyWornCameraSettings = new BodyWornCameraSettingsSetting();
            }
        }

        /// <summary>
        /// ボディカメラ設定情報を作成
        /// </summary>
        private void createBodyWornCameraSettingVer40() {
            this.createVpuSetting();
            if (this._vpuSetting.BodyWornCameraSettingsVer40 == null) {
                // Only the Ver40 body-worn section is built here; code that writes the other
                // body-worn section needs createBodyWornCameraSetting.
                this._vpuSetting.BodyWornCameraSettingsVer40 = new BodyWornCameraSettingsSettingVer40();
            }
        }

        /// <summary>
        /// トリガーフィルター設定情報を作成
        /// </summary>
        private void createTriggerFilterSetting() {
            this.createVpuSetting();
            if (this._vpuSetting.TriggerFilterSettings == null) {
                this._vpuSetting.TriggerFilterSettings = new TriggerFilterSettingsSetting();
            }
        }

        /// <summary>
        /// UEMS2関連設定情報を作成
        /// </summary>
        private void createUEMS2Settings() {
            // The last section helper. Together with the root helper, these cover the same
            // eighteen sections that clearVpuSetting resets to null.
            this.createVpuSetting();
            if (this._vpuSetting.UEMS2Settings == null) {
                this._vpuSetting.UEMS2Settings = new UEMS2SettingsSetting();
            }
        }

        /// <summary>
        /// SSL周辺の情報を変換し、VPU設定へ設定します
        /// </summary>
        /// <param name="info">SSL情報</param>
        /// <returns>true:正常、false:不正</returns>
        private bool convertSSLInfo(SSLInfo info) {
            // The SSL switches are written only when DataOperation.CmpV30Control() returns 100 or
            // more. Otherwise nothing in _vpuSetting changes and the method still returns true.
            if (DataOperation.CmpV30Control() >= 100) {
                // The root, ProtocolSettings and the nested SSL object are each created only if
                // missing, in that order, because each level is reached through the one before it.
                this.createVpuSetting();
                if (this._vpuSetting.ProtocolSettings == null) {
                    this._vpuSetting.ProtocolSettings = new ProtocolSettingsSetting();
                }
                // The SSL object sits inside ProtocolSettings, so it can be missing even when
                // ProtocolSettings already exists, and needs its own null check.
                if (this._vpuSetting.ProtocolSettings.SSL == null) {
                    this._vpuSetting.ProtocolSettings.SSL = new SSLSetting();
                }
                // Each boolean in info becomes the ON or OFF constant through SetValue. For
                // example, boFqdnVerification true stores ON in SwFqdnVerification. A null info
                // throws here, but only when the gate above passes.
                this._vpuSetting.ProtocolSettings.SSL.SwCertificateVerification.SetValue(info.boCertificateVerification ? ON : OFF);
                this._vpuSetting.ProtocolSettings.SSL.SwFqdnVerification.SetValue(info.boFqdnVerification ? ON : OFF);
                this._vpuSetting.ProtocolSettings.SSL.SwProhibitSelfSignedCertificates.SetValue(info.boProhibitSelfSignedCertificates ? ON : OFF);
            }
            // Both the gated and the skipped path return true, so callers cannot use the result to
            // tell whether the SSL values were written.
            return true;
        }
        #endregion 定期実行ユーティリティ

        #region 共通メソッド
        /// <summary>
        /// 文字列を列挙型へキャストした際に使用される値へ変更する
        /// </summary>
        /// <param name="valString">文字列</param>
        /// <returns>列挙型へキャストした際に使用される値</returns>
        private int convertEnumStringToInt(String valString) {
            // Every "val_" occurrence is removed, wherever it appears, and the rest must be plain
            // integer text. For example, "val_12" becomes "12" and then 12. A null argument throws
            // on Replace.
            valString = valString.Replace("val_", "");
            // int.Parse throws FormatException on text that is not a number, such as "val_12x"
            // which leaves "12x", and OverflowException beyond the int range. The result is the
            // numeric value an enum cast would use.
            return int.Parse(valString);
        }
        #endregion 共通メソッド

        #region データ変換メソッド

        /// <summary>
        /// 解像度の値をint型から列挙型へ変換します
        /// </summary>
        /// <param name="recResolution">解像度</param>
        /// <param name="defaultValue">VPU設定値が不正と判定した場合のデフォルト値</param>
        /// <returns>解像度の列挙型</returns>
        private Lorvolin.PRIVATRA.ICV.FESDK.Resolution convertResolution(RecResolution recResolution, Resolution defaultValue) {
            // Each device resolution maps to the SDK member with the same dimensions; the
            // dual-width sizes 3840x1080 and 2560x720 are included.
            switch (recResolution) {
                case RecResolution.Resolution_1920x1080:
                    return Resolution.Resolution_1920x1080;
                case RecResolution.Resolution_1280x720:
                    return Resolution.Resolution_1280x720;
                case RecResolution.Resolution_640x360:
                    return Resolution.Resolution_640x360;
                case RecResolution.Resolution_320x180:
                    return Resolution.Resolution_320x180;
                case RecResolution.Resolution_3840x1080:
                    return Resolution.Resolution_3840x1080;
                case RecResolution.Resolution_2560x720:
                    return Resolution.Resolution_2560x720;
                // Any value outside the six cases, including a number cast into the enum that
                // names no member, yields the caller's default instead of throwing.
                default: return defaultValue;
            }
        }

        /// <summary>
        /// ビットレートの値をint型から列挙型へ変換します
        /// </summary>
        /// <param name="recBps">ビットレート</param>
        /// <param name="defaultValue">VPU設定値が不正と判定した場合のデフォルト値</param>
        /// <returns>ビットレートの列挙型</returns>
        private BitRate convertBitRate(RecordingBps recBps, BitRate defaultValue) {
            // The device values count in kilobits and the SDK values in megabits, using 1024 as
            // the divisor. For example, val_1536Kps maps to BitRate_1_5Mps because 1536 ÷ 1024 =
            // 1.5, and val_14336Kps maps to 14 Mbps.
            switch (recBps) {
                case RecordingBps.val_256Kps: return BitRate.BitRate_0_25Mps;
                case RecordingBps.val_512Kps: return BitRate.BitRate_0_5Mps;
                case RecordingBps.val_768Kps: return BitRate.BitRate_0_75Mps;
                case RecordingBps.val_1024Kps: return BitRate.BitRate_1Mps;
                case RecordingBps.val_1536Kps: return BitRate.BitRate_1_5Mps;
                case RecordingBps.val_2048Kps: return BitRate.BitRate_2Mps;
                case RecordingBps.val_3072Kps: return BitRate.BitRate_3Mps;
                case RecordingBps.val_4096Kps: return BitRate.BitRate_4Mps;
                case RecordingBps.val_5120Kps: return BitRate.BitRate_5Mps;
                case RecordingBps.val_6144Kps: return BitRate.BitRate_6Mps;
                case RecordingBps.val_8192Kps: return BitRate.BitRate_8Mps;
                case RecordingBps.val_10240Kps: return BitRate.BitRate_10Mps;
                case RecordingBps.val_12288Kps: return BitRate.BitRate_12Mps;
                case RecordingBps.val_14336Kps: return BitRate.BitRate_14Mps;
                // Device rates not in this list, such as a value between two listed rates, fall
                // back to the default and are not rounded to the nearest rate.
                default: return defaultValue;
            }
        }

        /// <summary>
        /// on/offの値をstring型から列挙型へ変換します
        /// </summary>
        /// <param name="onOff">on/offの値</param>
        /// <param name="defaultValue">VPU設定値が不正と判定した場合のデフォルト値</param>
        /// <returns>on/offの列挙型</returns>
        private SwitchValue convertSwitchValue(String onOff, SwitchValue defaultValue) {
            // A null string yields the default; otherwise the text is compared with the ON and OFF
            // constants, ignoring case.
            if (onOff == null) { return defaultValue; }
            // OrdinalIgnoreCase means "ON", "on" and "On" all give SwitchValue.On. The match is
            // exact apart from case, so " on" with a leading space does not match.
            if (onOff.Equals(ON, StringComparison.OrdinalIgnoreCase)) { return SwitchValue.On; }
            if (onOff.Equals(OFF, StringComparison.OrdinalIgnoreCase)) { return SwitchValue.Off; }
            // Any other text, such as an empty string, keeps the caller's default.
            return defaultValue;
        }

        /// <summary>
        /// on/offの値をBool型から列挙型へ変換します
        /// </summary>
        /// <param name="onOff">on/offの値</param>
        /// <param name="defaultValue">VPU設定値が不正と判定した場合のデフォルト値</param>
        /// <returns>on/offの列挙型</returns>
        private SwitchValue convertSwitchValue(Boolean? onOff, SwitchValue defaultValue) {
            // The nullable overload checks HasValue first, so a missing value yields the default;
            // true gives On and false gives Off.
            if (!onOff.HasValue) { return defaultValue; }
            if (true == onOff) { return SwitchValue.On; }
            if (false == onOff) { return SwitchValue.Off; }
            return defaultValue;
        }

        /// <summary>
        /// カメラ撮影角度の値をint型から列挙型へ変換します
        /// </summary>
        /// <param name="angle">カメラ撮影角度</param>
        /// <param name="defaultValue">VPU設定値が不正と判定した場合のデフォルト値</param>
        /// <returns>カメラ撮影角度の列挙型</returns>
        private CameraFOV convertCameraFOV(ChAngle angle, CameraFOV defaultValue) {
            // Only the two listed device angles are mapped; any other angle value returns the
            // default.
            switch (angle) {
                case ChAngle._120: return CameraFOV._150;
                case ChAngle._180: return CameraFOV._180;
                default: return defaultValue;
            }
        }

        /// <summary>
        /// ライブ出力画像の左右反転、上下反転の各ON/OFF状態から出力画像の値に相当する列挙型へ変換します
        /// </summary>
        /// <param name="mirrorOnOff">ライブ出力画像の左右反転ON/OFF</param>
        /// <param name="flipOnOff">ライブ出力画像の上下反転ON/OFF</param>
        /// <param name="defaultValue">VPU設定値が不正と判定した場合のデフォルト値</param>
        /// <returns>出力画像の列挙型</returns>
        private CameraOutputImage convertCameraOutImg(String mirrorOnOff, String flipOnOff, CameraOutputImage defaultValue) {
            // If either flag is null, the default is returned, because both flags are needed to
            // pick one of the four combined values.
            if (mirrorOnOff == null || flipOnOff == null) { return defaultValue; }
            // Only text equal to ON, ignoring case, counts as on. Any other non-null text, such as
            // "x", counts as off. For example, mirror "on" with flip "off" gives Mirror, and both
            // "ON" give Flip_Mirror.
            if (mirrorOnOff.Equals(ON, StringComparison.OrdinalIgnoreCase)) {
                if (flipOnOff.Equals(ON, StringComparison.OrdinalIgnoreCase)) {
                    return CameraOutputImage.Flip_Mirror;
                } else {
                    return CameraOutputImage.Mirror;
                }
            } else {
                // In the mirror-off branch, flip alone gives Flip, and neither flag gives Normal,
                // so the default is never returned once both inputs are non-null.
                if (flipOnOff.Equals(ON, StringComparison.OrdinalIgnoreCase)) {
                    return CameraOutputImage.Flip;
                } else {
                    return CameraOutputImage.Normal;
                }
            }
        }

        /// <summary>
        /// 起動時スイッチの値をOnOffLast型からint型へ変換します
        /// </summary>
        /// <param name="onofflast">起動時スイッチ</param>
        /// <param name="defaultValue">VPU設定値が不正と判定した場合のデフォルト値</param>
        /// <returns>起動時スイッチ </returns>
        private InitSwitchValue convertInitSwitchValue(OnOffLast onofflast, InitSwitchValue defaultValue) {
            // This is a one-to-one mapping of the three start-up choices, Off, On and Last;
            // anything else returns the default.
            switch (onofflast) {
                case OnOffLast.Off: return InitSwitchValue.Off;
                case OnOffLast.On: return InitSwitchValue.On;
                case OnOffLast.Last: return InitSwitchValue.Last;
                default: return defaultValue;
            }
        }

        /// <summary>
        /// 起動時IRの値をModeLast型からint型へ変換します
        /// </summary>
        /// <param name="modeLast">起動時IR</param>
        /// <param name="defaultValue">VPU設定値が不正と判定した場合のデフォルト値</param>
        /// <returns>起動時IR </returns>
        private InitIROption convertInitIROption(ModeLast modeLast, InitIROption defaultValue) {
            // This works like the switch conversion but adds Auto as a fourth start-up IR choice.
            switch (modeLast) {
                case ModeLast.Off: return InitIROption.Off;
                case ModeLast.On: return InitIROption.On;
                case ModeLast.Last: return InitIROption.Last;
                case ModeLast.Auto: return InitIROption.Auto;
                default: return defaultValue;
            }
        }

        /// <summary>
        /// 起動時AEシフト量の値をAeLast型からint型へ変換します
        /// </summary>
        /// <param name="aeLast">起動時AEシフト量</param>
        /// <param name="defaultValue">VPU設定値が不正と判定した場合のデフォルト値</param>
        /// <returns>起動時AEシフト量 </returns>
        private InitAEShift convertInitAEShift(AeLast aeLast, InitAEShift defaultValue) {
            // Each device shift from Minus2 to Plus2 maps to the SDK member with the same name,
            // and Last keeps its own member; other values return the default.
            switch (aeLast) {
                case AeLast.Last: return InitAEShift.Last;
                case AeLast.Minus1: return InitAEShift.Minus1;
                case AeLast.Minus2: return InitAEShift.Minus2;
                case AeLast.Plus1: return InitAEShift.Plus1;
                case AeLast.Plus2: return InitAEShift.Plus2;
                case AeLast.Zero: return InitAEShift.Zero;
                default: return defaultValue;
            }
        }

        /// <summary>
        /// 赤外線照射光量レベルの値をIrLevel型からint型へ変換します
        /// </summary>
        /// <param name="irLevel">赤外線照射光量レベル</param>
        /// <param name="defaultValue">VPU設定値が不正と判定した場合のデフォルト値</param>
        /// <returns>赤外線照射光量レベル </returns>
        private IRLevelValue convertIRLevelValue(IrLevel irLevel, IRLevelValue defaultValue) {
            // Only Low and High are mapped; any other IR level returns the default.
            switch (irLevel) {
                case IrLevel.Low: return IRLevelValue.Low;
                case IrLevel.High: return IRLevelValue.High;
                default: return defaultValue;
            }
        }

        /// <summary>
        /// AGCレベルの値をChAgc型からint型へ変換します
        /// </summary>
        /// <param name="chAgc">AGCレベル</param>
        /// <param name="defaultValue">VPU設定値が不正と判定した場合のデフォルト値</param>
        /// <returns>AGCレベル</returns>
        private AGCLevelValue convertAGCLevelValue(ChAgc chAgc, AGCLevelValue defaultValue) {
            // The four AGC steps, Off, Low, Middle and High, map by name.
            switch (chAgc) {
                case ChAgc.Off: return AGCLevelValue.Off;
                case ChAgc.Low: return AGCLevelValue.Low;
                case ChAgc.Middle: return AGCLevelValue.Middle;
                case ChAgc.High: return AGCLevelValue.High;
                default: return defaultValue;
            }
        }

        /// <summary>
        /// 表示する日時形式の値をDateStyleType型からint型へ変換します
        /// </summary>
        /// <param name="dateStyle">表示する日時形式</param>
        /// <param name="defaultValue">VPU設定値が不正と判定した場合のデフォルト値</param>
        /// <returns>表示する日時形式</returns>
        private DateTimeStyle convertDateTimeStyle(DateStyleType dateStyle, DateTimeStyle defaultValue) {
            // Only the ISO and USA date formats are recognised.
            switch (dateStyle) {
                case DateStyleType.ISO: return DateTimeStyle.ISO;
                case DateStyleType.USA: return DateTimeStyle.USA;
                default: return defaultValue;
            }
        }

        /// <summary>
        /// 表示位置の値をOsdPos型からint型へ変換します
        /// </summary>
        /// <param name="osdPos">表示位置</param>
        /// <param name="defaultValue">VPU設定値が不正と判定した場合のデフォルト値</param>
        /// <returns>表示位置</returns>
        private DisplayPosition convertDisplayPosition(OsdPos osdPos, DisplayPosition defaultValue) {
            // The four corner positions map by name; any other position returns the default.
            switch (osdPos) {
                case OsdPos.UpperLeft: return DisplayPosition.UpperLeft;
                case OsdPos.UpperRight: return DisplayPosition.UpperRight;
                case OsdPos.BottomLeft: return DisplayPosition.BottomLeft;
                case OsdPos.BottomRight: return DisplayPosition.BottomRight;
                default: return defaultValue;
            }
        }

        /// <summary>
        /// アップロード方式の値をSystemUploadMode型からint型へ変換します
        /// </summary>
        /// <param name="systemUploadMode">アップロード方式</param>
        /// <param name="defaultValue">VPU設定値が不正と判定した場合のデフォルト値</param>
        /// <returns>アップロード方式</returns>
        private UploadType convertUploadType(SystemUploadMode systemUploadMode, UploadType defaultValue) {
            // Auto and Manual upload map directly; any other value returns the default.
            switch (systemUploadMode) {
                case SystemUploadMode.Auto: return UploadType.Auto;
                case SystemUploadMode.Manual: return UploadType.Manual;
                default: return defaultValue;
            }
        }

        /// <summary>
        /// キーロック動作の値をSystemKeyLock型からint型へ変換します
        /// </summary>
        /// <param name="systemKeyLock">キーロック動作</param>
        /// <param name="defaultValue">VPU設定値が不正と判定した場合のデフォルト値</param>
        /// <returns>キーロック動作</returns>
        private KeyLockValue convertKeyLockValue(SystemKeyLock systemKeyLock, KeyLockValue defaultValue) {
            // Only the Off and Stop key-lock behaviours are recognised.
            switch (systemKeyLock) {
                case SystemKeyLock.Off: return KeyLockValue.Off;
                case SystemKeyLock.Stop: return KeyLockValue.Stop;
                default: return defaultValue;
            }
        }

        /// <summary>
        /// アクセスポイント検索順の値をStationPriority型からint型へ変換します
        /// </summary>
        /// <param name="stationPriority">アクセスポイント検索順</param>
        /// <param name="defaultValue">VPU設定値が不正と判定した場合のデフォルト値</param>
        /// <returns>アクセスポイント検索順</returns>
        private WLANConnectionOrder convertWLANConnectionOrder(StationPriority stationPriority, WLANConnectionOrder defaultValue) {
            // Order and Random map to the SDK members with the same names.
            switch (stationPriority) {
                case StationPriority.Order: return WLANConnectionOrder.Order;
                case StationPriority.Random: return WLANConnectionOrder.Random;
                default: return defaultValue;
            }
        }

        /// <summary>
        /// 暗号化方式の値をBoolSettingValue型とStationSecurity型からint型へ変換します
        /// </summary>
        /// <param name="sw">WLAN-Hostへ接続する際の暗号化設定</param>
        /// <param name="stationSecurity">暗号化方式</param>
        /// <param name="defaultValue">VPU設定値が不正と判定した場合のデフォルト値</param>
        /// <returns>暗号化方式</returns>
        private WLANEncryptionType convertWLANSettingEncryption(BoolSettingValue sw, StationSecurity stationSecurity, WLANEncryptionType defaultValue) {
            // The switch is checked before the security type, so when it reads OFF the result is
            // Off whatever stationSecurity holds. This comparison is ordinal and case-sensitive,
            // unlike the OrdinalIgnoreCase checks above.
            if (OFF == sw.ToString()) {
                return WLANEncryptionType.Off;
            }
            // Once encryption is on, the device security type picks the SDK value; for example,
            // WPA_PSK gives WPA and WPA2_EAP gives WPA2_Enterprise. None is a separate result from
            // the Off returned above.
            switch (stationSecurity) {
                case StationSecurity.WEP: return WLANEncryptionType.WEP;
                case StationSecurity.WPA_PSK: return WLANEncryptionType.WPA;
                case StationSecurity.None: return WLANEncryptionType.None;
                case StationSecurity.WPA2_PSK: return WLANEncryptionType.WPA2_Personal;
                case StationSecurity.WPA2_EAP: return WLANEncryptionType.WPA2_Enterprise;
                default: return defaultValue;
            }
        }

        /// <summary>
        /// 通信状態の値をint型から列挙型へ変換します
        /// </summary>
        /// <param name="onOff">通信状態の値</param>
        /// <param name="defaultValue">VPU設定値が不正と判定した場合のデフォルト値</param>
        /// <returns>通信状態の列挙型</returns>
        private ConnectState convertConnectState(String onOff, ConnectState defaultValue) {
            // This has no null check, unlike convertSwitchValue, so a null argument throws
            // NullReferenceException. ON, ignoring case, gives ConnectState.VPU, OFF gives Off,
            // and any other text gives the default.
            if (onOff.Equals(ON, StringComparison.OrdinalIgnoreCase)) { return ConnectState.VPU; }
            if (onOff.Equals(OFF, StringComparison.OrdinalIgnoreCase)) { return ConnectState.Off; }
            return defaultValue;
        }

        /// <summary>
        /// パリティの値をProtocolParity型からint型へ変換します
        /// </summary>
        /// <param name="protocolParity">パリティ</param>
        /// <param name="defaultValue">VPU設定値が不正と判定した場合のデフォルト値</param>
        /// <returns>パリティ</returns>
        private SerialParity convertSerialParity(ProtocolParity protocolParity, SerialParity defaultValue) {
            // Even, None and Odd parity map by name.
            switch (protocolParity) {
                case ProtocolParity.Even: return SerialParity.Even;
                case ProtocolParity.None: return SerialParity.None;
                case ProtocolParity.Odd: return SerialParity.Odd;
                default: return defaultValue;
            }
        }

        /// <summary>
        /// 速度単位の値をMphKph型からint型へ変換します
        /// </summary>
        /// <param name="mphKph">速度単位</param>
        /// <param name="defaultValue">VPU設定値が不正と判定した場合のデフォルト値</param>
        /// <returns>速度単位</returns>
        private SpeedUnit convertSpeedUnit(MphKph mphKph, SpeedUnit defaultValue) {
            // MPH and KPH map directly; any other unit returns the default.
            switch (mphKph) {
                case MphKph.MPH: return SpeedUnit.MPH;
                case MphKph.KPH: return SpeedUnit.KPH;
                default: return defaultValue;
            }
        }

        /// <summary>
        /// 速度取得元の値をDevOwnSelect型からint型へ変換します
        /// </summary>
        /// <param name="ownSelect">速度取得元</param>
        /// <param name="defaultValue">VPU設定値が不正と判定した場合のデフォルト値</param>
        /// <returns>速度取得元</returns>
        private SpeedSource convertSpeedSource(DevOwnSelect ownSelect, SpeedSource defaultValue) {
            // The device's RADAR member maps to the SDK's Radar member, and GPS maps to GPS.
            switch (ownSelect) {
                case DevOwnSelect.GPS: return SpeedSource.GPS;
                case DevOwnSelect.RADAR: return SpeedSource.Radar;
                default: return defaultValue;
            }
        }

        /// <summary>
        /// 再生モードの値をRecModeString型からint型へ変換します
        /// </summary>
        /// <param name="val">再生モード</param>
        /// <param name="defaultValue">VPU設定値が不正と判定した場合のデフォルト値</param>
        /// <returns>再生モード</returns>
        private RecMode convertRecMode(string val, RecMode defaultValue) {
            // Only the exact strings "0", "2" and "3" are mapped. "1", padded text such as " 0",
            // and null all reach the default branch, because a switch on a null string takes the
            // default case.
            switch (val) {
                case "0": return RecMode.NormalRec;
                case "2": return RecMode.BackgroundSlot4;
                case "3": return RecMode.EventEvent;
                default: return defaultValue;
            }
        }

        /// <summary>
        /// 自動分類判定の値をRecClassify型からint型へ変換します
        /// </summary>
        /// <param name="recClassify">自動分類判定</param>
        /// <param name="defaultValue">VPU設定値が不正と判定した場合のデフォルト値</param>
        /// <returns>自動分類判定</returns>
        private ForceClassifyType convertForceClassifyType(RecClassify recClassify, ForceClassifyType defaultValue) {
            // OFF, ON and FORCE map to Disable, Enable and Force.
            switch (recClassify) {
                case RecClassify.OFF: return ForceClassifyType.Disable;
                case RecClassify.ON: return ForceClassifyType.Enable;
                case RecClassify.FORCE: return ForceClassifyType.Force;
                default: return defaultValue;
            }
        }

        /// <summary>
        /// 検出方式の値をGpiEv型からint型へ変換します
        /// </summary>
        /// <param name="gpiEv">検出方式</param>
        /// <param name="defaultValue">VPU設定値が不正と判定した場合のデフォルト値</param>
        /// <returns>検出方式</returns>
        private TriggerDetection convertTriggerDetection(GpiEv gpiEv, TriggerDetection defaultValue) {
            // The edge choices BOTH, HIGH and LOW and the level choices LEVEL_H and LEVEL_L each
            // map to their own SDK member; any other value returns the default.
            switch (gpiEv) {
                case GpiEv.BOTH: return TriggerDetection.Both;
                case GpiEv.HIGH: return TriggerDetection.High;
                case GpiEv.LEVEL_H: return TriggerDetection.LevelHigh;
                case GpiEv.LOW: return TriggerDetection.Low;
                case GpiEv.LEVEL_L: return TriggerDetection.LevelLow;
                default: return defaultValue;
            }
        }
        #endregion データ変換メソッド
    }
}
