/*
 * Declares an abstract receiver with default bodies for the IICVFEConfigControllerAPI
 * configuration calls made from the UI toward FE. These cover firmware locking and updates, list
 * and XML settings, registration of admin, officer, field, classify and rule data, backups, and
 * media formatting. Each virtual member writes an empty trace entry through
 * ICVApplication.AppLogger and then throws NotImplementedException, so none of them returns a
 * ResultCode or assigns its out parameters on this path. The members share no fields and the base
 * checks no call order, such as LockAppFirm before UnLockAppFirm. A derived class supplies the
 * behaviour by overriding the members it serves.
 */
using System;
using System.Collections.Generic;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.FESDK;
using static Lorvolin.PRIVATRA.ICV.FE.Error;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// WPFからのUI制御I/F
    /// </summary>
    public abstract class ICVFEConfigControllerAPIImplBase : ICVAPIReceiver, IICVFEConfigControllerAPI
    {
        ///////////////////////////////////////////////////////////
        // UI to FE                                              //
        ///////////////////////////////////////////////////////////
        #region UI to FE

        /// <summary>
        /// FUNC : エラーログ情報取得
        /// </summary>
        /// <returns></returns>
        public virtual ResultCode VpuControl_ConfigIF_GetLastErrorLog(out FEBase.LastErrorLog[] lastError)
        {
            ICVApplication.AppLogger.Trace("");
            // Throwing satisfies the C# rule for out parameters, so lastError is never assigned
            // here and the caller never sees a partial array.
            throw new NotImplementedException(); 
        }

        /// <summary>
        /// アプリケーションのFW更新(FW配置前の操作)
        /// </summary>
        public virtual ResultCode VpuControl_ConfigIF_LockAppFirm(string clientType)
        {
            ICVApplication.AppLogger.Trace("");
            // clientType is not validated, so a null or empty string fails the same way as any
            // other value.
            throw new NotImplementedException();
        }


        /// <summary>
        /// アプリケーションのFW更新(FW配置後の操作)
        /// </summary>
        public virtual ResultCode VpuControl_ConfigIF_UnLockAppFirm(string clientType)
        {
            ICVApplication.AppLogger.Trace("");
            // This base keeps no lock state, so calling UnLockAppFirm without a prior LockAppFirm
            // behaves exactly like the paired call: trace, then exception.
            throw new NotImplementedException();
        }


        /// <summary>
        /// VPU内に配置済のアプリケーションFWを完全に削除する。
        /// </summary>
        public virtual ResultCode VpuControl_ConfigIF_DeleteAppFirmInVpu()
        {
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// ＣＡＭＥＲＡ用ＦＷダウンロード
        /// </summary>
        /// <param name="filePath">入力ファイルパス</param>
        public virtual void VpuControl_ConfigIF_UpdateCamFirmware(string[] filePath)
        {
            ICVApplication.AppLogger.Trace("");
            // This method returns void, so an override has no ResultCode channel for this update,
            // and with this default the only outcome a caller sees is the exception.
            throw new NotImplementedException();
        }

        /// <summary>
        /// ユーザーデータ復元
        /// </summary>
        /// <param name="srcFilePath">入力ファイルパス</param>
        public virtual ResultCode VpuControl_ConfigIF_RestoreConfigFromUSB(string srcFilePath)
        {
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// imcoming判定リスト/ブラックリスト設定
        /// </summary>
        public virtual ResultCode VpuControl_ConfigIF_SetListFile(string file, AppliName aplName, FileType type, bool keyFlag)
        {
            ICVApplication.AppLogger.Trace("");
            // file, aplName, type and keyFlag are all ignored, and the same aplName, type and
            // keyFlag selection in VpuControl_ConfigIF_GetListFile also ends in the exception.
            throw new NotImplementedException();
        }

        /// <summary>
        /// imcoming判定リスト/ピックアップリスト/ブラックリスト/照会ログリスト/緊急遮断リスト取得
        /// </summary>
        /// <param name="aplName"></param>
        public virtual ResultCode VpuControl_ConfigIF_GetListFile(AppliName aplName, FileType type, bool keyFlag, out string localPath)
        {
            ICVApplication.AppLogger.Trace("");
            // localPath stays unassigned because the method exits by exception, so callers must
            // not rely on a path when catching it.
            throw new NotImplementedException();
        }

        /// <summary>
        /// FE Setting更新
        /// </summary>
        public virtual ResultCode VpuControl_ConfigIF_FESettingUpdate(string path, AppliName aplName)
        {
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// FE、VPUサービスログの保存
        /// </summary>
        /// <param name="dstFolder">入力フォルダパス</param>
        public virtual ResultCode VpuControl_ConfigIF_SaveServiceLog(string dstFolder, out string dstFilePath)
        {
            ICVApplication.AppLogger.Trace("");
            // dstFolder is not checked for existence, and this default never produces dstFilePath.
            throw new NotImplementedException();
        }

        /// <summary>
        /// ビデオ信号検出状態取得
        /// </summary>
        public virtual ResultCode VpuControl_ConfigIF_DetectVideoChannel(out SwitchValue[] on_off)
        {
            ICVApplication.AppLogger.Trace("");
            // on_off is never allocated, so there is no per-channel result to index when this
            // default is reached.
            throw new NotImplementedException();
        }

        /// <summary>
        /// 管理者情報登録
        /// </summary>
        public virtual ResultCode VpuControl_ConfigIF_RegisterAdmin()
        {
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// 管理者情報取得
        /// </summary>
        public virtual ResultCode VpuControl_ConfigIF_GetAdminInfo(string srcFilePath, out AdminInfo info, out string errInfo)
        {
            ICVApplication.AppLogger.Trace("");
            // Three outputs, info, errInfo and the ResultCode, are all skipped by the throw, and
            // only the trace line is left behind.
            throw new NotImplementedException();
        }

        /// <summary>
        /// 捜査官情報登録
        /// </summary>
        public virtual ResultCode VpuControl_ConfigIF_RegisterOfficer(string srcFilePath, out string errInfo)
        {
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// 場所情報登録
        /// </summary>
        public virtual ResultCode VpuControl_ConfigIF_RegisterField(int fieldNo, string srcFilePath, out string errInfo)
        {
            ICVApplication.AppLogger.Trace("");
            // fieldNo is accepted with any value, including zero or negative numbers, since
            // nothing reads it before the throw.
            throw new NotImplementedException();
        }

        /// <summary>
        /// 分類情報取得
        /// </summary>
        public virtual ResultCode VpuControl_ConfigIF_GetClassifyTagList(string srcFilePath, out ClassifyTagList tagList, out DefaultClassifyTag defaultClassify, out string errMsg)
        {
            ICVApplication.AppLogger.Trace("");
            // tagList, defaultClassify and errMsg come back only from an override, and this
            // default gives none of them.
            throw new NotImplementedException();
        }

        /// <summary>
        /// 分類情報登録
        /// </summary>
        public virtual ResultCode VpuControl_ConfigIF_RegisterClassify(string srcFilePath, out string errInfo)
        {
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// 照合Field・Tag情報のマッピング設定情報取得
        /// </summary>
        public virtual ResultCode VpuControl_ConfigIF_GetCFNRuleFile(string srcFilePath, out CFNRule cfnRule, out string errMsg)
        {
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// 照合Tag・Info情報のマッピング設定情報取得
        /// </summary>
        public virtual ResultCode VpuControl_ConfigIF_GetCFNRuleInfo(CFNRule cfnRule, out List<Info> infoList, out string errMsg)
        {
            ICVApplication.AppLogger.Trace("");
            // cfnRule is not read, so a null rule produces the same NotImplementedException rather
            // than a null-reference error.
            throw new NotImplementedException();
        }

        /// <summary>
        /// 照合ルール登録
        /// </summary>
        public virtual ResultCode VpuControl_ConfigIF_RegisterCFNRule(CFNRule cfnRule, out CFNRule outCfnRule)
        {
            ICVApplication.AppLogger.Trace("");
            // outCfnRule cannot echo cfnRule back here because the exception comes before any
            // assignment.
            throw new NotImplementedException();
        }

        /// <summary>
        /// BE用に録画設定をエクスポート
        /// </summary>
        public virtual ResultCode VpuControl_ConfigIF_ExportRecorderSettingForBE(object[] items, string dstFile)
        {
            ICVApplication.AppLogger.Trace("");
            // items may be null or empty and dstFile need not exist, since neither is looked at
            // before the throw.
            throw new NotImplementedException();
        }

        /// <summary>
        /// レーダー記録取得設定
        /// </summary>
        public virtual ResultCode VpuControl_ConfigIF_RegisterRadarGun(string[] rgFile)
        {
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// VPU 機能　ファームウェアダウンロード
        /// </summary>
        public virtual void VpuControl_ConfigIF_UpdateVPUFirmware(string updateFile)
        {
            ICVApplication.AppLogger.Trace("");
            // Like VpuControl_ConfigIF_UpdateCamFirmware this returns void, so the exception is
            // the only signal a caller gets from the default.
            throw new NotImplementedException();
        }

        /// <summary>
        /// ユーザーデータをUSBに保存
        /// </summary>
        public virtual ResultCode VpuControl_ConfigIF_SaveConfigToUSB(string dstFolder, out string dstFilePath)
        {
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// プログラム本体以外の記録メタデータを削除
        /// </summary>
        public virtual ResultCode VpuControl_ConfigIF_DeleteAllFiles()
        {
            ICVApplication.AppLogger.Trace("");
            // No files are touched, and the trace is the only side effect before the exception.
            throw new NotImplementedException();
        }

        /// <summary>
        /// 工場出荷時の状態に戻す
        /// </summary>
        public virtual ResultCode VpuControl_ConfigIF_FactoryDefault()
        {
            ICVApplication.AppLogger.Trace("");
            // As with VpuControl_ConfigIF_DeleteAllFiles, this default leaves the device state
            // untouched.
            throw new NotImplementedException();
        }

        /// <summary>
        /// 個人情報を削除
        /// </summary>
        public virtual ResultCode VpuControl_ConfigIF_ClearPersonalInformation()
        {
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        ///  vpu_format_media	
        /// </summary>
        /// <param name="slot"></param>
        public virtual ResultCode VpuControl_ConfigIF_FormatMedia(string slot)
        {
            ICVApplication.AppLogger.Trace("");
            // slot is passed to nothing, so any string, including one naming no slot, yields the
            // exception.
            throw new NotImplementedException();
        }

        /// <summary>
        /// アプリケーション権限管理ファイルを取得する。
        /// </summary>
        /// <returns></returns>
        public virtual ResultCode VpuControl_ConfigIF_GetPermissionRuleFile(out Permission permission)
        {
            ICVApplication.AppLogger.Trace("");
            // permission is left unassigned, so a caller cannot fall back on an empty permission
            // set from this path.
            throw new NotImplementedException();
        }

        /// <summary>
        /// SSD情報取得
        /// </summary>
        public virtual ResultCode VpuControl_ConfigIF_GetSSDInfo(out SSDInfo ssdInfo)
        {
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// SSD情報登録
        /// </summary>
        public virtual ResultCode VpuControl_ConfigIF_RegisterSSDInfo(SSDInfo ssdInfo)
        {
            ICVApplication.AppLogger.Trace("");
            // ssdInfo is not read, so SSD information given here is not kept for a later
            // VpuControl_ConfigIF_GetSSDInfo call.
            throw new NotImplementedException();
        }

        /// <summary>
        /// フルフォーマットメディア(シュレッダー)
        /// </summary>
        public virtual void VpuControl_ConfigIF_FullFormatMedia(string slot, int timeoutSec)
        {
            ICVApplication.AppLogger.Trace("");
            // timeoutSec is not applied, so zero or negative values fail identically because the
            // method throws before any wait.
            throw new NotImplementedException();
        }

        /// <summary>
        /// config.xmlデータの取得
        /// </summary>
        public virtual ResultCode VpuControl_ConfigIF_GetConfigXML(string tag, out string xmlData)
        {
            ICVApplication.AppLogger.Trace("");
            // tag selects nothing here and xmlData stays unassigned, and the Extra variant below
            // behaves the same.
            throw new NotImplementedException();
        }

        /// <summary>
        /// Extraconfig.xmlデータの取得
        /// </summary>
        public virtual ResultCode VpuControl_ConfigIF_GetExtraConfigXML(string tag, out string xmlData)
        {
            ICVApplication.AppLogger.Trace("");
            throw new NotImplementedException();
        }

        /// <summary>
        /// Config.xmlデータ設定
        /// </summary>
        public virtual ResultCode VpuControl_ConfigIF_SetConfigXML(string xmlData)
        {
            ICVApplication.AppLogger.Trace("");
            // xmlData is not parsed, so malformed and valid XML both end in
            // NotImplementedException.
            throw new NotImplementedException();
        }

        /// <summary>
        /// Extraconfig.xmlデータ設定
        /// </summary>
        public virtual ResultCode VpuControl_ConfigIF_SetExtraConfigXML(string xmlData)
        {
            ICVApplication.AppLogger.Trace("");
            // This base does not link the setter to VpuControl_ConfigIF_GetExtraConfigXML, so no
            // value written here can be read back.
            throw new NotImplementedException();
        }

        #endregion
        //End of ConfigIF
    }
}
