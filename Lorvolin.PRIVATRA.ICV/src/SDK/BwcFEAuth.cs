/*
 * Stores and loads an authentication ID and password as an encrypted BwcFEAuth.xml in the
 * directory returned by UtilityFE.GetVpuSettingFileDirectory. Both readXmlFile and writeXmlFile
 * work through a temporary folder under the FE subfolder of the temp path. Writing serializes a
 * BwcFEAuthInfo there and then encrypts it into the setting directory. Reading decrypts into that
 * folder and deserializes from the copy. Each method deletes the folder when it finishes and
 * reports failure by logging and returning false instead of throwing.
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
    /// BWC使用認証情報処理
    /// </summary>
    public static class BwcFEAuth {
        /// <summary>
        /// ファイル存在有無確認
        /// </summary>
        /// <returns>true : 存在, false : 存在しない</returns>
        public static bool isExistFileInFESetting() {
            // Only presence is tested, so a file that exists but cannot be decrypted or parsed
            // still gives true here and fails later in readXmlFile.
            string fSettingFileName = Path.Combine(UtilityFE.GetVpuSettingFileDirectory(), "BwcFEAuth.xml");
            return File.Exists(fSettingFileName);
        }

        /// <summary>
        /// BWC用認証情報取得
        /// </summary>
        /// <param name="bInfo">認証情報</param>
        /// <param name="boNoSuccesLog">成功ログかどうか</param>
        /// <returns>判定(true:成功, false:失敗)</returns>
        public static bool readXmlFile(out IoTAuthInfoCFG bInfo, bool boNoSuccesLog = false) {
            // The out value is created first and never replaced, so callers get a non-null object
            // even on a false return. Its ID and password are filled only after a successful
            // parse.
            bInfo = new IoTAuthInfoCFG();
            string fTempFolderName = string.Empty;
            string fFileName = "BwcFEAuth.xml";
            try {
                fTempFolderName = TempManager.GetUniqTempFolder(Path.Combine(TempManager.GetTempPath(),"FE"));
                string fFileNameReal = Path.Combine(UtilityFE.GetVpuSettingFileDirectory(), fFileName);
                string fFileNameTemp = Path.Combine(fTempFolderName,fFileName);

                // A missing file is logged at debug level, not as an error, and returns false
                // before any decryption is attempted.
                if (!File.Exists(fFileNameReal)) {
                    ICVApplication.AppLogger.Debug(string.Format("[AUTH] BwcFEAuth.readXmlFile : [ {0} ] file none.", fFileNameReal));
                    return false;
                }
                //復号化
                if (!XORCrypt.XORDecrypt(fFileNameReal, fFileNameTemp)) {
                    ICVApplication.AppLogger.Error(string.Format("[AUTH] BwcFEAuth.readXmlFile - DEC : [ {0} ] failer. ( {1} )" ,fFileNameReal,fFileNameTemp));
                    return false;
                }
                BwcFEAuthInfo wInfo;
                if (!ICVUtil.XMLFileToObject<BwcFEAuthInfo>(fFileNameTemp, out wInfo)) {
                    ICVApplication.AppLogger.Error(string.Format("[AUTH] BwcFEAuth.readXmlFile - OBJ : [ {0} ] failer." ,fFileNameTemp));
                    return false;
                }
                // Passing true for boNoSuccesLog silences only this debug line; failure and error
                // logs are written either way.
                if (!boNoSuccesLog) {
                    ICVApplication.AppLogger.Debug(string.Format("[AUTH] BwcFEAuth.readXmlFile : [ {0} ] file read success.", fFileNameReal));
                }
                bInfo._authID = wInfo._authID;
                bInfo._authPW = wInfo._authPW;
                // Empty credentials still lead to a true return. The difference shows in
                // IsReadStatus, which is set to true only in the non-empty branch.
                if (bInfo.IsEmptyAuth) {
                    ICVApplication.AppLogger.Debug(string.Format("[AUTH] VpuFEAuth.readXmlFile : [ {0} ] data none.", fFileNameReal));
                }
                else {
                    bInfo.IsReadStatus = true;
                }
            }
            catch(Exception ex) {
                ICVApplication.AppLogger.Error(string.Format("[AUTH] VpuFEAuth.readXmlFile : [ {0} ] file read error. ex={1}", fFileName, ex.Message),ex);
                return false;
            }
            finally {
                // Runs on every exit, including the early false returns and caught exceptions, and
                // removes the folder that held the decrypted XML.
                DirFileUtil.DeleteDirectory(fTempFolderName);
            }
            return true;
        }

        /// <summary>
        /// FE用認証情報ファイル作成
        /// </summary>
        /// <param name="bInfo">認証情報</param>
        /// <returns>判定(true:成功, false:失敗)</returns>
        public static bool writeXmlFile(IoTAuthInfoCFG bInfo) {
            string fTempFolderName = string.Empty;
            string fFileName = "BwcFEAuth.xml";
            try {
                fTempFolderName = TempManager.GetUniqTempFolder(Path.Combine(TempManager.GetTempPath(),"FE"));
                string fFileNameReal = Path.Combine(UtilityFE.GetVpuSettingFileDirectory(), fFileName);
                string fFileNameTemp = Path.Combine(fTempFolderName,fFileName);

                // A null bInfo throws on this access, and the catch block turns that into a false
                // return.
                BwcFEAuthInfo wInfo = new BwcFEAuthInfo();
                wInfo._authID = bInfo._authID;
                wInfo._authPW = bInfo._authPW; 

                //BwcFEAuthIDFile出力
                if (!ICVUtil.ObjectToXMLFile(wInfo, fFileNameTemp)) {
                    ICVApplication.AppLogger.Error(string.Format("[AUTH] BwcFEAuth.writeXmlFile - FILE : [ {0} ] failer." ,fFileNameTemp));
                    return false;
                }

                //暗号化
                if (!XORCrypt.XOREncrypt(fFileNameTemp, fFileNameReal)) {
                    ICVApplication.AppLogger.Error(string.Format("[AUTH] BwcFEAuth.writeXmlFile - ENC : [ {0} ] failer. ( {1} )" ,fFileNameReal,fFileNameTemp));
                    return false;
                }
                ICVApplication.AppLogger.Debug(string.Format("[AUTH] BwcFEAuth.writeXmlFile : [ {0} ] file write success.", fFileNameReal));
            }
            catch(Exception ex) {
                ICVApplication.AppLogger.Error(string.Format("[AUTH] BwcFEAuth.writeXmlFile : [ {0} ] file write error. ex={1}", fFileName, ex.Message),ex);
                return false;
            }
            finally {
                DirFileUtil.DeleteDirectory(fTempFolderName);
            }
            return true;
        }
    }
}
