/*
 * Keeps an authentication ID and password in an encrypted VpuFEAuth.xml under the directory
 * returned by UtilityFE.GetVpuSettingFileDirectory. Reading decrypts the stored file into a fresh
 * temp folder below the FE subfolder of the temp path and deserializes a VpuFEAuthInfo from that
 * copy. Writing serializes into the temp folder first and then encrypts the result to the setting
 * path. Both paths delete the temp folder in a finally block, and failures appear as logged false
 * returns.
 */
namespace Lorvolin.PRIVATRA.ICV.SDK {
    using System;
    using System.IO;

    using Lorvolin.PRIVATRA.ICV.APFW.Core;
    using Lorvolin.PRIVATRA.ICV.APFW.Util;
    using Lorvolin.PRIVATRA.ICV.FE;
    using Lorvolin.PRIVATRA.ICV.Authentication;
    using Lorvolin.PRIVATRA.ICV.Utility;

    /// <summary>
    /// アドレスVPU検索パスワード認証情報処理
    /// </summary>
    public static class VpuFEAuth {
        /// <summary>
        /// ファイル存在有無確認
        /// </summary>
        /// <returns>true : 存在, false : 存在しない</returns>
        public static bool isExistFileInFESetting() {
            // Existence alone decides the result; a corrupt or undecryptable file still reports
            // true.
            string fSettingFileName = Path.Combine(UtilityFE.GetVpuSettingFileDirectory(), "VpuFEAuth.xml");
            return File.Exists(fSettingFileName);
        }

        /// <summary>
        /// FE用認証情報取得
        /// </summary>
        /// <param name="aInfo">認証情報</param>
        /// <param name="boNoSuccesLog">成功ログかどうか</param>
        /// <returns>判定(true:成功, false:失敗)</returns>
        public static bool readXmlFile(out IoTAuthInfoCFG aInfo, bool boNoSuccesLog = false) {
            // Assigned before the try block, so aInfo is never null after the call, even when
            // false is returned.
            aInfo = new IoTAuthInfoCFG();
            string fTempFolderName = string.Empty;
            string fFileName = "VpuFEAuth.xml";
            try {
                fTempFolderName = TempManager.GetUniqTempFolder(Path.Combine(TempManager.GetTempPath(),"FE"));
                string fFileNameReal = Path.Combine(UtilityFE.GetVpuSettingFileDirectory(), fFileName);
                string fFileNameTemp = Path.Combine(fTempFolderName,fFileName);

                // A missing file counts as a debug-level condition rather than an error, but it
                // still ends the read with false.
                if (!File.Exists(fFileNameReal)) {
                    ICVApplication.AppLogger.Debug(string.Format("[AUTH] VpuFEAuth.readXmlFile : [ {0} ] file none.", fFileNameReal));
                    return false;
                }
                //復号化
                if (!XORCrypt.XORDecrypt(fFileNameReal, fFileNameTemp)) {
                    ICVApplication.AppLogger.Error(string.Format("[AUTH] VpuFEAuth.readXmlFile - DEC : [ {0} ] failer. ( {1} )" ,fFileNameReal,fFileNameTemp));
                    return false;
                }
                VpuFEAuthInfo wInfo;
                if (!ICVUtil.XMLFileToObject<VpuFEAuthInfo>(fFileNameTemp, out wInfo)) {
                    ICVApplication.AppLogger.Error(string.Format("[AUTH] VpuFEAuth.readXmlFile - OBJ : [ {0} ] failer." ,fFileNameTemp));
                    return false;
                }
                // Only the success message depends on boNoSuccesLog; error logging is
                // unconditional.
                if (!boNoSuccesLog) {
                    ICVApplication.AppLogger.Debug(string.Format("[AUTH] VpuFEAuth.readXmlFile : [ {0} ] file read success.", fFileNameReal));
                }
                aInfo._authID = wInfo._authID;
                aInfo._authPW = wInfo._authPW;
                // When the copied ID and password count as empty, the method still returns true
                // but leaves IsReadStatus unset. Only non-empty credentials mark the result as
                // read.
                if (aInfo.IsEmptyAuth) {
                    ICVApplication.AppLogger.Debug(string.Format("[AUTH] VpuFEAuth.readXmlFile : [ {0} ] data none.", fFileNameReal));
                }
                else {
                    aInfo.IsReadStatus = true;
                }
            }
            catch(Exception ex) {
                ICVApplication.AppLogger.Error(string.Format("[AUTH] VpuFEAuth.readXmlFile : [ {0} ] file read error. ex={1}", fFileName, ex.Message),ex);
                return false;
            }
            finally {
                // Executes after the early false returns, the exception path and normal completion
                // alike, deleting the decrypted temp copy.
                DirFileUtil.DeleteDirectory(fTempFolderName);
            }
            return true;
        }

        /// <summary>
        /// FE用認証情報ファイル作成
        /// </summary>
        /// <param name="aInfo">認証情報</param>
        /// <returns>判定(true:成功, false:失敗)</returns>
        public static bool writeXmlFile(IoTAuthInfoCFG aInfo) {
            string fTempFolderName = string.Empty;
            string fFileName = "VpuFEAuth.xml";
            try {
                fTempFolderName = TempManager.GetUniqTempFolder(Path.Combine(TempManager.GetTempPath(),"FE"));
                string fFileNameReal = Path.Combine(UtilityFE.GetVpuSettingFileDirectory(), fFileName);
                string fFileNameTemp = Path.Combine(fTempFolderName,fFileName);

                // A null aInfo fails on this access, and the resulting exception becomes a false
                // return in the catch block.
                VpuFEAuthInfo wInfo = new VpuFEAuthInfo();
                wInfo._authID = aInfo._authID;
                wInfo._authPW = aInfo._authPW;

                //VpuFEAuthIDFile出力
                if (!ICVUtil.ObjectToXMLFile(wInfo, fFileNameTemp)) {
                    ICVApplication.AppLogger.Error(string.Format("[AUTH] VpuFEAuth.writeXmlFile - FILE : [ {0} ] failer." ,fFileNameTemp));
                    return false;
                }

                //暗号化
                if (!XORCrypt.XOREncrypt(fFileNameTemp, fFileNameReal)) {
                    ICVApplication.AppLogger.Error(string.Format("[AUTH] VpuFEAuth.writeXmlFile - ENC : [ {0} ] failer. ( {1} )" ,fFileNameReal,fFileNameTemp));
                    return false;
                }
                ICVApplication.AppLogger.Debug(string.Format("[AUTH] VpuFEAuth.writeXmlFile : [ {0} ] file write success.", fFileNameReal));
            }
            catch(Exception ex) {
                ICVApplication.AppLogger.Error(string.Format("[AUTH] VpuFEAuth.writeXmlFile : [ {0} ] file write error. ex={1}", fFileName, ex.Message),ex);
                return false;
            }
            finally {
                DirFileUtil.DeleteDirectory(fTempFolderName);
            }
            return true;
        }
    }
}
