/*
 * Converts Mk2.5 GPI, speed-trigger, PC and officer settings into the Mk3 settings model.
 * createGpiValue sorts each Mk2.5 GPI entry by detection type. Speed-detected entries become a
 * placeholder GPI with every listed action flag off. Other entries have their single Mk2.5 action
 * spread across the Mk3 action flags. createSpeedTriggerSettings looks for the OWNREC and TGTREC
 * entries and builds two fixed speed-trigger slots from them, filling defaults when an entry is
 * missing. The PCSetInfo and officer conversions write into the shared _vpuSetting, directly or
 * through helpers, and return true in every path shown.
 */
using System.Linq;
using System;
using System.Windows.Media.Animation;
using System.Xml.Serialization;
using System.Net.NetworkInformation;
using Microsoft.Win32;
using System.Windows;
using System.Windows.Interop;
using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.Mk25VpuSettingLibrary;
namespace Lorvolin.PRIVATRA.ICV.FESDK {
    /// <summary>
    /// VPU設定ファイルのMk2.5→Mk3の変換クラスです(VideoProcess用)
    /// </summary>
    public partial class VPUSettingConvert {
        /// <summary>
        /// GPI設定変換
        /// </summary>
        /// <param name="gpi">GPI設定(Mk2.5)</param>
        /// <returns>Mk3 GPI設定</returns>
        private GPISetting.GPIValue createGpiValue(GPIInfoVer25.GPIVer25 gpi) {
            // Speed detection carries no direct GPI action here: the Mk2.5 action only feeds
            // RefTrigger. Every other detection type goes through the action-flag mapping.
            if (TriggerDetection.Speed == gpi.Detection) {
                return createSpeedTriggerGpiValue(gpi);
            }
            else {
                return createTriggerGpiValue(gpi);
            }
        }

        /// <summary>
        /// スピード検知GPI初期値作成
        /// </summary>
        /// <param name="gpi">GPI設定(Mk2.5)</param>
        /// <returns>GPI設定(Mk3)</returns>
        private GPISetting.GPIValue createSpeedTriggerGpiValue(GPIInfoVer25.GPIVer25 gpi) {
            // Ev is forced On rather than converted from Detection. RefTrigger is derived from the
            // Mk2.5 action instead of being fixed to Gpi as in createTriggerGpiValue.
            GPISetting.GPIValue ret = new GPISetting.GPIValue() {
                Ev = GpiEv.On,
                RefTrigger = convertRefTrigger(gpi.ActionInfo.Action),
            };
            ret.Name.Value = string.Empty;
            ret.Icon.Value = string.Empty;
            // "micrec" is not assigned in this list, so it keeps whatever default GPIValue gives
            // it.
            ret.Action["rec"].Value = false;
            ret.Action["ctbrec"].Value = false;
            ret.Action["stop"].Value = false;
            ret.Action["ctbstop"].Value = false;
            ret.Action["az"].Value = false;
            ret.Action["c1l1"].Value = false;
            ret.Action["c1l2"].Value = false;
            ret.Action["a3on"].Value = false;
            ret.Action["a3off"].Value = false;
            ret.Action["c1rec"].Value = false;
            ret.Action["c2rec"].Value = false;
            ret.Action["c3rec"].Value = false;
            ret.Action["c4rec"].Value = false;
            ret.Action["c5rec"].Value = false;
            ret.Action["a1rec"].Value = false;
            ret.Action["a2rec"].Value = false;
            ret.Action["a3rec"].Value = false;
            ret.Action["bbualarm"].Value = false;
            ret.Action["bbustop"].Value = false;

            return ret;
        }

        /// <summary>
        /// スピード以外のトリガ検知GPI初期値作成
        /// </summary>
        /// <param name="gpi">GPI設定(Mk2.5)</param>
        /// <returns>GPI設定(Mk3)</returns>
        private GPISetting.GPIValue createTriggerGpiValue(GPIInfoVer25.GPIVer25 gpi) {
            GPISetting.GPIValue ret = new GPISetting.GPIValue() {
                Ev = convertGpiEv(gpi.Detection),
                RefTrigger = RefTrigger.Gpi,
            };

            ret.Name.Value = gpi.Name;
            ret.Icon.Value = gpi.Printable;
            // A Mk2.5 entry holds one action, so each flag is a plain equality test and normally
            // at most one is true. Note the crossed pairs as coded: A3MUTEOFF sets a3on, A3MUTEON
            // sets a3off, and EMER sets bbustop.
            ret.Action["rec"].Value = ActionType.REC == gpi.ActionInfo.Action;
            ret.Action["ctbrec"].Value = ActionType.CTBREC == gpi.ActionInfo.Action;
            ret.Action["micrec"].Value = ActionType.RECMIC == gpi.ActionInfo.Action;
            ret.Action["stop"].Value = ActionType.STOP == gpi.ActionInfo.Action;
            ret.Action["ctbstop"].Value = ActionType.CTBSTOP == gpi.ActionInfo.Action;
            ret.Action["az"].Value = ActionType.AUTOZOON == gpi.ActionInfo.Action;
            // CAMFRLED sets both c1l1 and c1l2. CAMFLED sets only c1l1 and CAMRLED sets only c1l2.
            ret.Action["c1l1"].Value = ActionType.CAMFLED == gpi.ActionInfo.Action || ActionType.CAMFRLED == gpi.ActionInfo.Action;
            ret.Action["c1l2"].Value = ActionType.CAMRLED == gpi.ActionInfo.Action || ActionType.CAMFRLED == gpi.ActionInfo.Action;
            ret.Action["a3on"].Value = ActionType.A3MUTEOFF == gpi.ActionInfo.Action;
            ret.Action["a3off"].Value = ActionType.A3MUTEON == gpi.ActionInfo.Action;
            ret.Action["bbualarm"].Value = ActionType.BBUALARM == gpi.ActionInfo.Action;
            ret.Action["bbustop"].Value = ActionType.EMER == gpi.ActionInfo.Action;
            // Per-channel recording flags below are only set when the action is RECSelect.
            // Otherwise they are all false whatever the channel arrays hold.
            var recSel = ActionType.RECSelect == gpi.ActionInfo.Action;

            // A channel value of 0 marks it as selected. For example, RECSelect with CameraOnOff =
            // [0,1,0,1,1] sets c1rec and c3rec only. CameraOnOff needs at least 5 entries and
            // AudioOnOff at least 3, or indexing fails.
            ret.Action["c1rec"].Value = recSel && (int)gpi.ActionInfo.CameraOnOff[0] == 0;
            ret.Action["c2rec"].Value = recSel && (int)gpi.ActionInfo.CameraOnOff[1] == 0;
            ret.Action["c3rec"].Value = recSel && (int)gpi.ActionInfo.CameraOnOff[2] == 0;
            ret.Action["c4rec"].Value = recSel && (int)gpi.ActionInfo.CameraOnOff[3] == 0;
            ret.Action["c5rec"].Value = recSel && (int)gpi.ActionInfo.CameraOnOff[4] == 0;
            ret.Action["a1rec"].Value = recSel && (int)gpi.ActionInfo.AudioOnOff[0] == 0;
            ret.Action["a2rec"].Value = recSel && (int)gpi.ActionInfo.AudioOnOff[1] == 0;
            ret.Action["a3rec"].Value = recSel && (int)gpi.ActionInfo.AudioOnOff[2] == 0;

            return ret;
        }

        /// <summary>
        ///  スピードトリガ検知設定初期値作成
        /// </summary>
        /// <param name="info">Mk2.5 GPI値</param>
        /// <param name="enable">スピード検知有効状態</param>
        /// <returns>Mk3変換値</returns>
        private SpeedTriggerSettingsSetting createSpeedTriggerSettings(GPIInfoVer25 info, bool enable) {
            var ret = new SpeedTriggerSettingsSetting();
            // Find yields the first matching entry or null. If several entries share OWNREC or
            // TGTREC, only the first is converted.
            var ownGpi = info.Information.ToList().Find(item => ActionType.OWNREC == item.ActionInfo.Action);
            var tgtGpi = info.Information.ToList().Find(item => ActionType.TGTREC == item.ActionInfo.Action);
            // The switch is on only when enable is true and at least one of OWNREC/TGTREC exists.
            // For example, enable = true with only a TGTREC entry gives Sw = true.
            ret.Sw.Value = enable ? (ownGpi != null || tgtGpi != null) : false;
            // Slot 0 is always the OWNREC trigger with id 1 and slot 1 the TGTREC trigger with id
            // 2. Both slots are filled even when the source entry is null.
            ret[0] = createSTriggerSetting(ownGpi, 1);
            ret[1] = createSTriggerSetting(tgtGpi, 2);

            return ret;
        }

        /// <summary>
        /// スピードトリガ検知設定初期化
        /// </summary>
        /// <param name="gpi">MK2.5 スピードトリガ設定</param>
        /// <param name="id">初期化対象</param>
        /// <returns>MK3スピードトリガ設定</returns>
        private STriggerSetting createSTriggerSetting(GPIInfoVer25.GPIVer25 gpi, int id) {
            var ret = new STriggerSetting();
            ret.Id.Value = id;
            // A null gpi yields an empty name and icon, a limit speed of 0 and all channel flags
            // false. This lets the missing-trigger case from createSpeedTriggerSettings still
            // produce a complete slot.
            ret.Name.Value = gpi != null ? gpi.Name : string.Empty;
            ret.Icon.Value = gpi != null ? gpi.Printable : string.Empty;
            ret.LimitSpeed.Value = gpi != null ? gpi.DetectionSpeed : 0;
            // Same convention as createTriggerGpiValue: a 0 in the Mk2.5 on/off array selects that
            // channel. No RECSelect check applies here.
            ret.Action["c1rec"].Value = gpi != null ? (int)gpi.ActionInfo.CameraOnOff[0] == 0 : false;
            ret.Action["c2rec"].Value = gpi != null ? (int)gpi.ActionInfo.CameraOnOff[1] == 0 : false;
            ret.Action["c3rec"].Value = gpi != null ? (int)gpi.ActionInfo.CameraOnOff[2] == 0 : false;
            ret.Action["c4rec"].Value = gpi != null ? (int)gpi.ActionInfo.CameraOnOff[3] == 0 : false;
            ret.Action["c5rec"].Value = gpi != null ? (int)gpi.ActionInfo.CameraOnOff[4] == 0 : false;
            ret.Action["a1rec"].Value = gpi != null ? (int)gpi.ActionInfo.AudioOnOff[0] == 0 : false;
            ret.Action["a2rec"].Value = gpi != null ? (int)gpi.ActionInfo.AudioOnOff[1] == 0 : false;
            ret.Action["a3rec"].Value = gpi != null ? (int)gpi.ActionInfo.AudioOnOff[2] == 0 : false;

            return ret;
        }


        #region PCSetInfo
        /// <summary>
        /// PCSetInfoファイル変換
        /// </summary>
        /// <param name="info">Mk2.5 PCSetInfo</param>
        /// <returns>成功/失敗</returns>
        private bool convertPCSetInfoVer25(PCSetInfoVer25 info) {
            // createSystemSetting is called before _vpuSetting.SystemSettings is dereferenced.
            // AutoClear is then created only if absent, so an existing AutoClear object is reused
            // rather than replaced.
            createSystemSetting();
            if ((_vpuSetting.SystemSettings.AutoClear == null)) {
                _vpuSetting.SystemSettings.AutoClear = new AutoClearSetting();
            }
            // ClearUserInfo is converted by convertOnOff into the value stored on the auto-clear
            // switch.
            _vpuSetting.SystemSettings.AutoClear.Sw.SetValue(convertOnOff(info.ClearUserInfo));

            // Returns true unconditionally. Failures can only surface as exceptions from the calls
            // above.
            return true;
        }
        #endregion

        #region 職員情報取得
        /// <summary>
        /// 職員情報変換
        /// </summary>
        /// <param name="info">Lorvolin.PRIVATRA.ICV.COMMON.OfficerInfo</param>
        /// <returns>成功/失敗</returns>
        private bool convertOfficerInfo(OfficerInfo info) {
            // The same OfficerInfo feeds both the login and stream conversions, login first.
            // Neither result is checked, so this method reports success regardless.
            convertOfficerInfoToLoginInfo(info);
            convertOfficerInfoToStreamSettings(info);

            return true;
        }
        #endregion
    }
}
