using System.Reflection;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.BEC;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// ICV Backend Controller API BWCSvc
    /// </summary>
    [ICVApplicationAPIAttribute()]
    [Obfuscation(Exclude = false, Feature = "-rename")]
    public interface IICVBWCServiceAPI
    {
#region BEC→FE, UI共通

        /// <summary>
        /// 取得要求
        /// BWC情報の取得依頼
        /// </summary>
        /// <param name="uploadMode">業務モード</param>
        /// <returns>BWC情報一覧</returns>
        [ICVAPIAttribute((int)IICVBWCServiceAPIDef.GetBWCInfos, MsgSyncType.SyncNoResponse)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        BWCInfo4BEC[] GetBWCInfos(string uploadMode);

        /// <summary>
        /// 登録要求
        /// BWC設定変更の依頼
        /// </summary>
        /// <param name="uploadMode">業務モード</param>
        /// <param name="officerInfo">官情報（BEC更新後設定）</param>
        /// <returns>設定成功可否（true:成功、false:失敗）</returns>
        [ICVAPIAttribute((int)IICVBWCServiceAPIDef.SetOfficerInfo, MsgSyncType.SyncNoResponse)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        bool SetOfficerInfo(string uploadMode, UpdateBWCOfficerInfo officerInfo);

        /// <summary>
        /// BWCのLEDを光らせます
        /// </summary>
        /// <param name="uploadMode">業務モード</param>
        /// <param name="serial">シリアル</param>
        /// <param name="blinkType">ブリンクタイプ</param>
        /// <param name="blinkTime">ブリンク時間</param>
        /// <returns>設定成功可否（true:成功、false:失敗）</returns>
        [ICVAPIAttribute((int)IICVBWCServiceAPIDef.SetLED, MsgSyncType.SyncNoResponse)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        bool SetLED(string uploadMode, string serial, int blinkType, int blinkTime);

#endregion

#region BEC→UI

        /// <summary>
        /// BWCインポート開始・終了依頼
        /// BWC0001、BWC0002およびBWC0102に使用
        /// </summary>
        /// <param name="uploadMode">業務モード</param>
        /// <param name="serial">シリアル</param>
        /// <param name="userId">user id</param>
        /// <param name="password">Password</param>
        /// <param name="encPass">暗号化キー</param>
        /// <param name="boClassifyCheckEnabled">ClassiFyチェックボックス是非</param>
        /// <param name="boExecFirmwareUpdate">ファームアップデートフラグ</param>
        [ICVAPIAttribute((int)IICVBWCServiceAPIDef.StartImport, MsgSyncType.ASync)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        void StartImport(string uploadMode, string serial, string userId, string password, string encPass, bool boClassifyCheckEnabled, bool boExecFirmwareUpdate);

        /// <summary>
        /// BWCインポート途中終了依頼
        /// BWC0001,BWC0002,BWC0102に使用
        /// </summary>
        /// <param name="uploadMode">業務モード</param>
        /// <param name="serial">シリアル</param>
        [ICVAPIAttribute((int)IICVBWCServiceAPIDef.CancelImport, MsgSyncType.ASync)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        void CancelImport(string uploadMode, string serial);

        /// <summary>
        /// (BWC)CB165Fファームウェア更新確認メッセージ応答通知
        /// </summary>
        /// <param name="serial">シリアル</param>
        /// <param name="result">応答</param>
        [ICVAPIAttribute((int)IICVBWCServiceAPIDef.BWCFirmwareUdateConfirmResult, MsgSyncType.ASync)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        void BWCFirmwareUdateConfirmResult(string serial, BWCFirmwareUpdateConfirmYesNoResult result);

        /// <summary>
        /// (BWC)CB165Fファームウェア更新確認メッセージチェックボックス応答通知
        /// </summary>
        /// <param name="serial">シリアル</param>
        /// <param name="isChecked">応答</param>
        [ICVAPIAttribute((int)IICVBWCServiceAPIDef.BWCFirmwareUdateCheckBoxCheckedChanged, MsgSyncType.ASync)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        void BWCFirmwareUdateCheckBoxCheckedChanged(string serial, bool isChecked);


        /// <summary>
        /// BEC操作者のログイン・ログアウトを通知
        /// </summary>
        /// <param name="flag">ログイン状態(true: ログイン, false: ログアウト)</param>
        [ICVAPIAttribute((int)IICVBWCServiceAPIDef.BECLoginLogout, MsgSyncType.ASync)]
        [Obfuscation(Exclude = false, Feature = "-rename")]
        void BECLoginLogout(bool flag);

#endregion

    }
}
