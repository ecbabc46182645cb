using System.Reflection;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.BEC;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// ICV Backend Controller API BWCUploadSvc
    /// </summary>
    [ICVApplicationAPIAttribute()]
    [Obfuscation(Exclude = false, Feature = "-rename")]
    public interface IICVBWCUploadServiceAPI
    {
        /// <summary>
        /// 取得要求
        /// BWC情報の取得依頼
        /// </summary>
        /// <param name="uploadMode">業務モード</param>
        /// <param name="serial">シリアル</param>
        /// <returns>BWC情報</returns>
        [ICVAPIAttribute((int)IICVBWCUploadServiceAPIDef.GetBWCInfos, MsgSyncType.SyncNoResponse)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        BWCInfo4FE[] GetBWCInfos(string uploadMode, string serial);

        /// <summary>
        /// 登録要求
        /// BWC設定変更の依頼
        /// </summary>
        /// <param name="uploadMode">業務モード</param>
        /// <param name="officerInfo">官情報（BEC更新後設定）</param>
        /// <returns>設定成功可否（true:成功、false:失敗）</returns>
        [ICVAPIAttribute((int)IICVBWCUploadServiceAPIDef.SetOfficerInfo, MsgSyncType.SyncNoResponse)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        bool SetOfficerInfo(string uploadMode, UpdateBWCOfficerInfo officerInfo);

        /// <summary>
        /// BWCインポート開始通知
        /// </summary>
        /// <param name="uploadMode">業務モード</param>
        /// <param name="serial">シリアル</param>
        /// <param name="isBWCmk4">MK4かMK5か</param>
        /// <param name="excludedEventFolder">除外対象イベントフォルダ名</param>
        /// <param name="boClassifyCheckEnabled">ClassiFyチェックボックス是非</param>
        /// <param name="boExecFirmwareUpdate">ファームアップデートフラグ</param>
        [ICVAPIAttribute((int)IICVBWCUploadServiceAPIDef.StartImport, MsgSyncType.ASync)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        void StartImport(string uploadMode, string serial, bool isBWCmk4, string excludedEventFolder, bool boClassifyCheckEnabled, bool boExecFirmwareUpdate);

        /// <summary>
        /// BWCインポート途中終了依頼
        /// BWC0001,BWC0002,BWC0102に使用
        /// </summary>
        /// <param name="uploadMode">業務モード</param>
        /// <param name="serial">シリアル</param>
        [ICVAPIAttribute((int)IICVBWCUploadServiceAPIDef.CancelImport, MsgSyncType.ASync)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        void CancelImport(string uploadMode, string serial);

        /// <summary>
        /// バッテリー情報再取得
        /// </summary>
        /// <param name="uploadMode">業務モード</param>
        /// <param name="serial">シリアル</param>
        [ICVAPIAttribute((int)IICVBWCUploadServiceAPIDef.RefreshBWCBattery, MsgSyncType.SyncNoResponse)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        int RefreshBWCBattery(string uploadMode, string serial);

        /// <summary>
        /// Set FiveField Info
        /// </summary>
        /// <param name="uploadMode">業務モード</param>
        /// <param name="officerInfo">官情報（BEC更新後設定）</param>
        /// <returns>設定成功可否（true:成功、false:失敗）</returns>
        [ICVAPIAttribute((int)IICVBWCUploadServiceAPIDef.SetFiveFieldInfo, MsgSyncType.SyncNoResponse)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        bool SetFiveFieldInfo(string uploadMode, UpdateBWCOfficerInfo officerInfo);

        /// <summary>
        /// (BWC)CB165Fファームウェア更新確認メッセージ応答通知
        /// </summary>
        /// <param name="serial">シリアル</param>
        /// <param name="result">応答</param>
        [ICVAPIAttribute((int)IICVBWCUploadServiceAPIDef.BWCFirmwareUdateConfirmResult, MsgSyncType.ASync)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        void BWCFirmwareUdateConfirmResult(string serial, BWCFirmwareUpdateConfirmYesNoResult result);

        /// <summary>
        /// (BWC)CB165Fファームウェア更新確認メッセージチェックボックス応答通知
        /// </summary>
        /// <param name="serial">シリアル</param>
        /// <param name="isChecked">応答</param>
        [ICVAPIAttribute((int)IICVBWCUploadServiceAPIDef.BWCFirmwareUdateCheckBoxCheckedChanged, MsgSyncType.ASync)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        void BWCFirmwareUdateCheckBoxCheckedChanged(string serial, bool isChecked);

        /// <summary>
        /// データ取得可否チェック
        /// データコピー開始可能かチェックする
        /// </summary>
        /// <param name="serial">シリアル</param>
        [ICVAPIAttribute((int)IICVBWCUploadServiceAPIDef.CanStartUpload, MsgSyncType.SyncNoResponse)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        BWCUpSvcStatus CanStartUpload(string serial);

        /// <summary>
        /// 業務モードの設定
        /// </summary>
        /// <param name="uploadMode">設定する業務モード</param>
        /// <param name="serial">シリアル</param>
        [ICVAPIAttribute((int)IICVBWCUploadServiceAPIDef.SetUploadMode, MsgSyncType.ASync)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        void SetUploadMode(string uploadMode, string serial);

        /// <summary>
        /// 取得要求
        /// 進捗更新時BWC情報の取得依頼
        /// </summary>
        /// <returns>BWC情報</returns>
        [ICVAPIAttribute((int)IICVBWCUploadServiceAPIDef.GetBWCInfosForProgress, MsgSyncType.SyncNoResponse)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        BWCInfo4FE[] GetBWCInfosForProgress();

        /// <summary>
        /// サービス情報の取得
        /// </summary>
        /// <returns>サービス情報</returns>
        [ICVAPIAttribute((int)IICVBWCUploadServiceAPIDef.GetServiceInfo, MsgSyncType.SyncNoResponse)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        BWCUploadServiceInfo GetServiceInfo();

        /// <summary>
        /// FEの起動種別を確認
        /// </summary>
        /// <param name="feStartupType">FEの起動種別</param>
        [ICVAPIAttribute((int)IICVBWCUploadServiceAPIDef.NotifyFEStartupType, MsgSyncType.ASync)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        void NotifyFEStartupType(FEStartupType feStartupType);
    }
}
