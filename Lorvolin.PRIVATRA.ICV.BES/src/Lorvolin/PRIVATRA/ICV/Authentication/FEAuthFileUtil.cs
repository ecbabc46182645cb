using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;
using Lorvolin.PRIVATRA.ICV.SDK;
using Lorvolin.PRIVATRA.ICV.Utility;
using MGZip = Lorvolin.PRIVATRA.ICV.COMMON.MGZip;
using System;
using System.IO;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

using WindowsInstaller;
using System.Reflection;

namespace Lorvolin.PRIVATRA.ICV.Authentication
{
    /// <summary>
    ///     FE認証情報ファイル用ユティリティクラス。
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "-rename")]
    public static class FEAuthFileUtil
    {
        private static string FEAuthFile_VPU = "VpuFEAuth.xml";   // FE認証情報ファイル名(VPU)
        private static string FEAuthFile_BWC = "BwcFEAuth.xml";   // FE認証情報ファイル名(BWC)

        /// <summary>
        ///     FE認証情報ファイルを削除する。
        /// </summary>
        /// <param name="aTargetDir"></param>
        public static void DeleteFEAuthFiles(string aTargetDir)
        {
            if (string.IsNullOrEmpty(aTargetDir))
            {
                return;
            }

            // FE認証ファイル(VPU)
            DirFileUtil.DeleteFile(Path.Combine(aTargetDir, FEAuthFile_VPU));

            // FE認証ファイル(BWC)
            DirFileUtil.DeleteFile(Path.Combine(aTargetDir, FEAuthFile_BWC));
        }

        /// <summary>
        ///     ----------旧インタフェース---------- [FE認証・ライセンス暗号化]
        ///     <para>
        ///         FE認証情報ファイルを作成する。
        ///     </para>
        /// </summary>
        /// <param name="aOutFolderPath">
        ///     ファイルを出力するフォルダパス
        /// </param>
        /// <param name="vpuFEAuthInfo">
        ///     VPU向けFE情報 (NULL可)
        /// </param>
        /// <param name="bwcFEAuthInfo">
        ///     BWC向けFE情報 (NULL可)
        /// </param>
        /// <returns>処理成否</returns>
        public static bool WriteFEAuthFiles(string aOutFolderPath, VpuFEAuthInfo vpuFEAuthInfo, BwcFEAuthInfo bwcFEAuthInfo)
        {
            string tmpDir = string.Empty;
            try
            {
                // 一時ディレクトリ取得
                tmpDir = TempManager.GetUniqTempFolder();

                return WriteFEAuthFiles(aOutFolderPath, vpuFEAuthInfo, bwcFEAuthInfo, tmpDir);
            }
            finally
            {
                // 一時ディレクトリ削除
                DirFileUtil.DeleteDirectory(tmpDir);
            }
        }

        /// <summary>
        ///     FE認証情報ファイルを作成する。
        /// </summary>
        /// <param name="aOutFolderPath">
        ///     ファイルを出力するフォルダパス
        /// </param>
        /// <param name="vpuFEAuthInfo">
        ///     VPU向けFE情報 (NULL可)
        /// </param>
        /// <param name="bwcFEAuthInfo">
        ///     BWC向けFE情報 (NULL可)
        /// </param>
        /// <param name="tmpDir">
        ///     ワークフォルダ
        /// </param>
        /// <returns>処理成否</returns>
        public static bool WriteFEAuthFiles(string aOutFolderPath, VpuFEAuthInfo vpuFEAuthInfo, BwcFEAuthInfo bwcFEAuthInfo, string tmpDir)
        {
            string vpuFileName = FEAuthFile_VPU;
            string bwcFileName = FEAuthFile_BWC;

            try
            {
                // VPU向け認証情報ファイルを作成する。
                if (vpuFEAuthInfo != null)
                {
                    // ファイル名
                    string targetFilePath = Path.Combine(aOutFolderPath, vpuFileName);

                    // 暗号化情報ファイル名
                    string namePath = Path.Combine(tmpDir, vpuFileName);

                    // XMLファイルを作成する。
                    if (!ObjectToXMLFile<VpuFEAuthInfo>(vpuFEAuthInfo, namePath))
                    {
                        return false;
                    }

                    // XOR暗号化
                    if (!XORCrypt.XOREncrypt(namePath, targetFilePath))
                    {
                        return false;
                    }
                }

                // BWC向け認証情報ファイルを作成する。
                if (bwcFEAuthInfo != null)
                {
                    // ファイル名
                    string targetFilePath = Path.Combine(aOutFolderPath, bwcFileName);

                    // 暗号化情報ファイル名
                    string namePath = Path.Combine(tmpDir, bwcFileName);

                    // XMLファイルを作成する。
                    if (!ObjectToXMLFile<BwcFEAuthInfo>(bwcFEAuthInfo, namePath))
                    {
                        return false;
                    }

                    // XOR暗号化
                    if (!XORCrypt.XOREncrypt(namePath, targetFilePath))
                    {
                        return false;
                    }
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        ///     XMLファイル作成する。
        /// </summary>
        /// <typeparam name="T">
        ///     VPUFEAuthReqData :  VPU向けFE申請情報
        ///     BWCFEAuthReqData :  BWC向けFE申請情報
        /// </typeparam>
        /// <param name="reqInfo">
        ///     保存情報
        /// </param>
        /// <param name="xmlFileName">
        ///     XMLファイルを出力するファイルパス
        /// </param>
        /// <returns>処理成功か</returns>
        private static bool ObjectToXMLFile<T>(T reqInfo, String xmlFileName)
        {
            try
            {
                using (StreamWriter sw = new StreamWriter(xmlFileName, false, new System.Text.UTF8Encoding(false)))
                {
                    // ---------------------------------------------------------------------
                    // ※ xmlns で始まる属性を削除するには以下の処理が必要です。
                    // ---------------------------------------------------------------------
                    XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();
                    namespaces.Add("", "");

                    // ---------------------------------------------------------------------
                    // XMLファイル作成処理
                    // ---------------------------------------------------------------------
                    System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(T));
                    serializer.Serialize(sw, reqInfo, namespaces);
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }


        #region フロントエンドアプリ更新向け

        /// <summary>
        ///     指定のフォルダ配下にあるFEアプリケーションにネットワーク認証情報ファイルを設定をする。
        /// </summary>
        /// <param name="aIncludeFolderPath">
        ///     パス
        /// </param>
        /// <param name="aIncludeVpuFEAuth">
        ///     true:VPU向け認証情報ファイルを埋め込む、false:VPU向け認証情報ファイルを埋め込まない
        /// </param>
        /// <param name="aIncludeBwcFEAuth">
        ///     true:BWC向け認証情報ファイルを埋め込む、false:BWC向け認証情報ファイルを埋め込まない
        /// </param>
        /// <returns>処理成否</returns>
        public static bool WriteNWAuthFileInFEApp(string aIncludeFolderPath, bool aIncludeVpuFEAuth, bool aIncludeBwcFEAuth, PasswordSetting aPwdSetting)
        {
            if (!aIncludeVpuFEAuth && !aIncludeBwcFEAuth)
            {
                return true;
            }

            try
            {
                VpuFEAuthInfo vpuFEAuthInfo = null;
                BwcFEAuthInfo bwcFEAuthInfo = null;
                using (ISettingsManager sm = CreateBaseInstance.CreateSettingsManager(true))
                {
                    if (aIncludeVpuFEAuth)
                    {
                        // VPU認証情報取得
                        IoTAuthInfoCFG cfg = new IoTAuthInfoCFG();
                        cfg._authID = aPwdSetting._vpuFeID;
                        cfg._authPW = aPwdSetting._vpuFePW;
                        if (!cfg.IsEmptyAuth)
                        {
                            vpuFEAuthInfo = new VpuFEAuthInfo();
                            vpuFEAuthInfo._authID = cfg._authID;
                            vpuFEAuthInfo._authPW = cfg._authPW;
                        }
                    }

                    if (aIncludeBwcFEAuth)
                    {
                        // BWC認証情報取得
                        IoTAuthInfoCFG cfg = new IoTAuthInfoCFG();
                        cfg._authID = aPwdSetting._bwcFeID;
                        cfg._authPW = aPwdSetting._bwcFePW;
                        if (!cfg.IsEmptyAuth)
                        {
                            bwcFEAuthInfo = new BwcFEAuthInfo();
                            bwcFEAuthInfo._authID = cfg._authID;
                            bwcFEAuthInfo._authPW = cfg._authPW;
                        }
                    }
                }

                if (vpuFEAuthInfo == null && bwcFEAuthInfo == null)
                {
                    return true;
                }

                // FEApp認証情報ファイル作成
                if (!WriteFEAuthFiles(aIncludeFolderPath, vpuFEAuthInfo, bwcFEAuthInfo))
                {
                    return false;
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        ///     FEアプリケーションにネットワーク認証情報ファイルを埋め込みをする。
        /// </summary>
        /// <param name="aSetInfo">
        ///     BES 設定情報
        /// </param>
        /// <returns>処理成否</returns>
        public static bool IncludeFEAuthFileInFEApp(PasswordSetting aSetInfo)
        {
            NWAuthFileRemoteUpdateSettingInfo setInfo = null;
            using (ISettingsManager settingManager = CreateBaseInstance.CreateSettingsManager(true))
            {
                DBErrorInfo dbErrInfo;
                if (!BesErrorUtl.IsSuccess(
                    settingManager.GetNWAuthFileRemoteUpdateSetting(out setInfo, out dbErrInfo)))
                {
                    return false;
                }
            }

            return includeFEAuthFileInFEApp(aSetInfo, setInfo);
        }

        /// <summary>
        ///     FEアプリケーションにネットワーク認証情報ファイルを埋め込みをする。
        /// </summary>
        /// <param name="aSetInfo">
        ///     BES ネットワーク設定ファイル一括更新 設定情報
        /// </param>
        /// <returns>処理成否</returns>
        public static bool IncludeFEAuthFileInFEApp(NWAuthFileRemoteUpdateSettingInfo aSetInfo)
        {
            PasswordSetting pswdSetInfo = null;
            using (ISettingsManager settingManager = CreateBaseInstance.CreateSettingsManager(true))
            {
                DBErrorInfo dbErrInfo;
                if (!BesErrorUtl.IsSuccess(
                    settingManager.GetPasswordPolicy(out pswdSetInfo, out dbErrInfo)))
                {
                    return false;
                }
            }


            return includeFEAuthFileInFEApp(pswdSetInfo, aSetInfo);
        }


        /// <summary>
        ///     FEアプリケーションにネットワーク認証情報ファイルを埋め込みをする。
        /// </summary>
        /// <param name="aPwdSetInfo">
        ///     VPU/BWC認証情報設定
        /// </param>
        /// <param name="aRmtUpdInfo">
        ///     ネットワーク設定ファイル一括更新 設定情報
        /// </param>
        /// <returns>処理成否</returns>
        private static bool includeFEAuthFileInFEApp(PasswordSetting aPwdSetInfo, NWAuthFileRemoteUpdateSettingInfo aRmtUpdInfo)
        {
            // フロントエンドアプリ情報取得
            SoftwareReleasedSearchResult feAppInfo = null;

            using (IMachineManager mm = CreateBaseInstance.CreateMachineSetting(true))
            {
                SoftwareReleasedSearchParam param = new SoftwareReleasedSearchParam();
                param.softwareID = SoftwareID.FE;
                DBErrorInfo dbErrInfo;
                if (!BesErrorUtl.IsSuccess(mm.SearchSoftwareReleased(param, out feAppInfo, out dbErrInfo)))
                {
                    return false;
                }
            }
            if (feAppInfo == null
                || feAppInfo.info == null
                || feAppInfo.info.Count == 0)
            {
                // 設定情報がないので処理終了
                return true;
            }
            SoftwareReleasedSearchResult.SoftwareReleasedDetailInfo newestFEAppDtlInfo = feAppInfo.info[0];

            string[] solfwarePath = System.IO.Directory.GetFiles(newestFEAppDtlInfo.modulePath);
            if (solfwarePath == null || solfwarePath.Length == 0)
            {
                return false;
            }
            string newestFEAppFilePath = solfwarePath[0];


            // フロントエンドアプリ情報にVPU/BWC認証情報ファイルを埋め込んでいく
            if (!includeFEAuthFileInFEApp(newestFEAppDtlInfo, newestFEAppFilePath, aRmtUpdInfo, aPwdSetInfo))
            {
                // VPU/BWC認証情報ファイル埋め込み失敗
                return false;
            }
            return true;
        }

        /// <summary>
        ///     FEアプリケーションにネットワーク認証情報ファイルを埋め込みをする。
        /// </summary>
        /// <param name="aDtlInfo">
        ///     フロントエンドアプリ情報
        /// </param>
        /// <param name="aSrcFEAppFilePath">
        ///     フロントエンドアプリファイル
        /// </param>
        /// <param name="aRmtUpdInfo">
        ///     ネットワーク設定ファイル一括更新 設定情報
        /// </param>
        /// <param name="aPwdSetting">
        ///     BESパスワードポリシー 設定情報
        /// </param>
        /// <returns>処理成否</returns>
        private static bool includeFEAuthFileInFEApp(SoftwareReleasedSearchResult.SoftwareReleasedDetailInfo aDtlInfo,
            string aSrcFEAppFilePath, NWAuthFileRemoteUpdateSettingInfo aRmtUpdInfo, PasswordSetting aPwdSetting)
        {
            string distWorkPath = null;
            string distFilePath = null;
            try
            {
                bool includeVpuFEAuth = aRmtUpdInfo._EnableVpuFEAuth;
                bool includeBwcFEAuth = aRmtUpdInfo._EnableBwcFEAuth;

                #region Zip解凍
                distWorkPath = TempManager.GetUniqTempFolder(Path.Combine(TempManager.GetTempPath(), "BES\\Up"));
                if (!MGZip.Decompress(aSrcFEAppFilePath, distWorkPath))
                {
                    return false;
                }
                #endregion

                #region 認証情報ファイル削除
                // VPU認証ファイルの削除
                if (!DirFileUtil.DeleteFile(Path.Combine(distWorkPath, FEAuthFile_VPU)))
                {
                    return false;
                }

                // BWC認証ファイルの削除
                if (!DirFileUtil.DeleteFile(Path.Combine(distWorkPath, FEAuthFile_BWC)))
                {
                    return false;
                }
                #endregion

                #region FEApp認証情報の作成
                // MSIを取得
                List<string> msiPaths = FindFEInstaller(distWorkPath, true, false, true);
                if (msiPaths == null || msiPaths.Count == 0)
                {
                    return false;
                }

                // MSIに書き込む
                if (!WriteNWAuthInfoInFEApp(msiPaths[0], includeVpuFEAuth, includeBwcFEAuth, aPwdSetting))
                {
                    return false;
                }

                #endregion

                #region 処理結果ファイル保存

                // ファイルパス抽出
                distFilePath = Path.GetTempFileName();
                if (!DirFileUtil.DeleteFile(distFilePath))
                {
                    return false;
                }

                // FE更新パッケージを一時ファイルにZip圧縮
                if (!MGZip.Compress(distWorkPath, distFilePath))
                {
                    return false;
                }
                DirFileUtil.DeleteFile(aSrcFEAppFilePath);
                File.Move(distFilePath, aSrcFEAppFilePath);

                // フロントエンドアプリのレコードhashを消去する
                DBErrorInfo dbErrInfo;
                if (!BesErrorUtl.IsSuccess(ClearHashInReleasedSoft(aDtlInfo.version, out dbErrInfo)))
                {
                    return false;
                }
                #endregion

                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
            finally
            {
                // フォルダ直下にあるファイル、ディレクトリを消去
                if (!string.IsNullOrEmpty(distWorkPath))
                {
                    DirFileUtil.DeleteDirectory(distWorkPath);
                }
                if (!string.IsNullOrEmpty(distFilePath))
                {
                    DirFileUtil.DeleteFile(distFilePath);
                }
            }
        }

        /// <summary>
        ///     ネットワーク認証情報ファイルを埋め込んだアプリケーションをサーバに更新をする。
        /// </summary>
        /// <param name="aDtlInfo">
        ///     フロントエンドアプリ情報
        /// </param>
        /// <param name="aModulePath">
        ///     更新パス
        /// </param>
        /// <param name="dbErrInfo">
        ///     エラー情報
        /// </param>
        /// <returns>処理成否</returns>
        private static BesErrorID ChangeSoftwareReleasedForFEApp(
            SoftwareReleasedSearchResult.SoftwareReleasedDetailInfo aDtlInfo, string aModulePath, out DBErrorInfo dbErrInfo)
        {
            dbErrInfo = new DBErrorInfo();
            try
            {
                using (IMachineManager mm = CreateBaseInstance.CreateMachineSetting(true))
                {
                    // 書き換えるフロントエンドアプリの 情報
                    SoftwareReleasedChangeInfo change = new SoftwareReleasedChangeInfo();
                    change.reqInfo.softwareID = SoftwareID.FE;
                    change.reqInfo.version = aDtlInfo.version;

                    // 書き換えるフロントエンドアプリの値(ハッシュ以外（クライアント要望）)
                    change.optInfo.comment = aDtlInfo.comment;
                    change.optInfo.modulePath = aModulePath;
                    change.optInfo.newVersion = null;   // バージョンを変えずに更新
                    change.optInfo.updateDate = DateTime.Now;
                    change.optInfo.hash = null;

                    // DB更新処理
                    BesErrorID ret = mm.ChangeSoftwareReleasedInfo(change, null, null, out dbErrInfo);
                    if (!BesErrorUtl.IsSuccess(ret))
                    {
                        return ret;
                    }
                }

                return BesErrorID.ErrorSuccess;
            }
            catch (System.Exception)
            {
                return BesErrorID.ErrorGenericElse;
            }
        }

        /// <summary>
        ///     リリース済みフロントエンドアプリのハッシュを消去する。
        /// </summary>
        /// <param name="aSoftVersion">
        ///     フロントエンドアプリのバージョン
        /// </param>
        /// <param name="dbErrInfo">
        ///     エラー情報
        /// </param>
        /// <returns>処理成否</returns>
        private static BesErrorID ClearHashInReleasedSoft(
            string aSoftVersion, out DBErrorInfo dbErrInfo
            )
        {
            dbErrInfo = new DBErrorInfo();
            try
            {
                using (IMachineManager mm = CreateBaseInstance.CreateMachineSetting(true))
                {
                    // 書き換えるフロントエンドアプリの 情報
                    SoftwareReleasedChangeInfo change = new SoftwareReleasedChangeInfo();
                    change.reqInfo.softwareID = SoftwareID.FE;
                    change.reqInfo.version = aSoftVersion;
                    

                    // 書き換えるフロントエンドアプリの値
                    change.optInfo.hash = null;
                    change.optInfo.updateDate = DateTime.UtcNow;
                    // DB更新処理
                    BesErrorID ret = mm.ChangeSoftwareReleasedInfo(change, null, null, out dbErrInfo);
                    if (!BesErrorUtl.IsSuccess(ret))
                    {
                        return ret;
                    }
                }

                return BesErrorID.ErrorSuccess;
            }
            catch (System.Exception)
            {
                return BesErrorID.ErrorGenericElse;
            }
        }

        /// <summary>
        ///     フロントエンドアプリインストーラにネットワーク認証情報ファイルを埋め込みをする。
        /// </summary>
        /// <param name="aMsiPath">
        ///     インストーラパス
        /// </param>
        /// <param name="aPwdSetting">
        ///     BESパスワードポリシー 設定情報
        /// </param>
        /// <returns>処理成否</returns>
        public static bool WriteNWAuthInfoInFEApp(
            string aMsiPath,
            bool aIncludeVpuFEAuth, bool aIncludeBwcFEAuth,
            PasswordSetting aPwdSetting
            )
        {
            try
            {
                VpuFEAuthInfo vpuFEAuthInfo = null;
                BwcFEAuthInfo bwcFEAuthInfo = null;
                using (ISettingsManager sm = CreateBaseInstance.CreateSettingsManager(true))
                {
                    if (aIncludeVpuFEAuth)
                    {
                        // VPU認証情報取得
                        IoTAuthInfoCFG cfg = new IoTAuthInfoCFG();
                        cfg._authID = aPwdSetting._vpuFeID;
                        cfg._authPW = aPwdSetting._vpuFePW;
                        if (!cfg.IsEmptyAuth)
                        {
                            vpuFEAuthInfo = new VpuFEAuthInfo();
                            vpuFEAuthInfo._authID = cfg._authID;
                            vpuFEAuthInfo._authPW = cfg._authPW;
                        }
                    }

                    if (aIncludeBwcFEAuth)
                    {
                        // BWC認証情報取得
                        IoTAuthInfoCFG cfg = new IoTAuthInfoCFG();
                        cfg._authID = aPwdSetting._bwcFeID;
                        cfg._authPW = aPwdSetting._bwcFePW;
                        if (!cfg.IsEmptyAuth)
                        {
                            bwcFEAuthInfo = new BwcFEAuthInfo();
                            bwcFEAuthInfo._authID = cfg._authID;
                            bwcFEAuthInfo._authPW = cfg._authPW;
                        }
                    }
                }

                if (!WriteFEAuthInfoInMSI(aMsiPath, vpuFEAuthInfo, bwcFEAuthInfo))
                {
                    return false;
                }

                return true;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        ///     フロントエンドアプリ認証情報をMSIファイル（フロントエンドアプリインストーラ）に設定する。
        ///     <para>
        ///         引数に指定した認証情報をMSIのプロパティに設定する。
        ///     </para>
        /// </summary>
        /// <param name="aMsiPath">
        ///     設定先MSIファイルパス
        /// </param>
        /// <param name="vpuFEAuthInfo">
        ///     VPU向けFE情報 (NULL可)
        /// </param>
        /// <param name="bwcFEAuthInfo">
        ///     BWC向けFE情報 (NULL可)
        /// </param>
        /// <returns>処理成否</returns>
        public static bool WriteFEAuthInfoInMSI(string aMsiPath, VpuFEAuthInfo vpuFEAuthInfo, BwcFEAuthInfo bwcFEAuthInfo)
        {
            Installer installer = null;
            Database database = null;

            try
            {
                // Windows Installer に接続。
                installer = new Installer();
                if (installer == null)
                {
                    return false;
                }

                // MSIDataBaseを開く。
                database = installer.OpenDatabase(aMsiPath, MsiOpenDatabaseMode.msiOpenDatabaseModeTransact);

                if (database == null)
                {
                    return false;
                }

                // 以前設定された認証情報プロパティを削除する。
                if (!DeleteMSIProperty(ref database, "VpuFEAuthID"))
                {
                    return false;
                }
                if (!DeleteMSIProperty(ref database, "VpuFEAuthPW"))
                {
                    return false;
                }
                if (!DeleteMSIProperty(ref database, "BwcFEAuthID"))
                {
                    return false;
                }
                if (!DeleteMSIProperty(ref database, "BwcFEAuthPW"))
                {
                    return false;
                }

                // 引数に指定したVPU向け認証情報をMSIファイルに設定する。
                if (vpuFEAuthInfo != null)
                {
                    if (!InsertMSIPropertyValue(ref database, "VpuFEAuthID", vpuFEAuthInfo._authID))
                    {
                        return false;
                    }
                    if (!InsertMSIPropertyValue(ref database, "VpuFEAuthPW", vpuFEAuthInfo._authPW))
                    {
                        return false;
                    }
                }

                // 引数に指定したBWC向け認証情報をMSIファイルに設定する。
                if (bwcFEAuthInfo != null)
                {
                    if (!InsertMSIPropertyValue(ref database, "BwcFEAuthID", bwcFEAuthInfo._authID))
                    {
                        return false;
                    }
                    if (!InsertMSIPropertyValue(ref database, "BwcFEAuthPW", bwcFEAuthInfo._authPW))
                    {
                        return false;
                    }
                }

                // MSIファイルを確定する。
                database.Commit();

                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
            finally
            {
                // 開放を試みるが、処理の成否に影響を与えない。
                if (database != null)
                {
                    try
                    {
                        Marshal.ReleaseComObject(database);
                    }
                    catch
                    {
                    }
                }

                // 開放を試みるが、処理の成否に影響を与えない。
                if (installer != null)
                {
                    try
                    {
                        Marshal.ReleaseComObject(installer);
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        ///     クエリのパラメータを格納したレコードを作成する。
        /// </summary>
        /// <param name="aValues">
        ///     パラメータ値
        /// </param>
        /// <returns>レコード</returns>
        private static Record CreateMSIParamRecord(params string[] aValues)
        {
            Installer installer = new Installer();
            Record record = installer.CreateRecord(aValues.Length);
            for (int i = 0; i < aValues.Length; i++)
            {
                record.set_StringData(i + 1, aValues[i]);
            }
            return record;
        }

        /// <summary>
        ///     Msiデータベースから指定した名前のプロパティを削除する。
        /// </summary>
        /// <param name="aDB">
        ///     MSIデータベース
        /// </param>
        /// <param name="aPropName">
        ///     プロパティ名称
        /// </param>
        /// <returns>処理成否</returns>
        private static bool DeleteMSIProperty(ref Database aDB, string aPropName)
        {
            if (string.IsNullOrEmpty(aPropName))
            {
                throw new System.ArgumentNullException("DeleteMSIProperty() aPropName is null or empty.");
            }

            View view = null;
            Record param = null;

            try
            {
                // プロパティ削除処理を実行する。
                string query = "Delete FROM Property WHERE Property=?";
                param = CreateMSIParamRecord(aPropName);
                view = aDB.OpenView(query);
                view.Execute(param);

                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
            finally
            {
                if (view != null)
                {
                    // 開放を試みるが、処理の成否に影響を与えない。
                    view.Close();
                    try
                    {
                        Marshal.ReleaseComObject(view);
                    }
                    catch
                    {
                    }
                }

                if (param != null)
                {
                    try
                    {
                        Marshal.ReleaseComObject(param);
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        ///     Msiデータベースに指定した名前・値でプロパティを追加する。
        /// </summary>
        /// <param name="aDB">
        ///     MSIデータベース
        /// </param>
        /// <param name="aPropName">
        ///     プロパティ名称
        /// </param>
        /// <param name="aPropValue">
        ///     プロパティ値
        /// </param>
        /// <returns>処理成否</returns>
        private static bool InsertMSIPropertyValue(ref Database aDB, string aPropName, string aPropValue)
        {
            if (string.IsNullOrEmpty(aPropName))
            {
                throw new System.ArgumentNullException("InsertMSIPropertyValue() aPropName is null or empty.");
            }
            if (string.IsNullOrEmpty(aPropValue))
            {
                throw new System.ArgumentNullException("InsertMSIPropertyValue() aPropValue is null or empty.");
            }

            View view = null;
            Record param = null;

            try
            {
                // データ挿入処理を実行する。
                string query = "INSERT INTO Property(Property, Value) VALUES (?, ?)";
                param = CreateMSIParamRecord(aPropName, aPropValue);
                view = aDB.OpenView(query);
                view.Execute(param);

                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
            finally
            {
                if (view != null)
                {
                    // 開放を試みるが、処理の成否に影響を与えない。
                    view.Close();
                    try
                    {
                        Marshal.ReleaseComObject(view);
                    }
                    catch
                    {
                    }
                }

                if (param != null)
                {
                    try
                    {
                        Marshal.ReleaseComObject(param);
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        ///     Msiデータベースに指定した名前のプロパティに値を更新する。
        /// </summary>
        /// <param name="aDB">
        ///     MSIデータベース
        /// </param>
        /// <param name="aPropName">
        ///     プロパティ名称
        /// </param>
        /// <param name="aPropValue">
        ///     プロパティ値
        /// </param>
        /// <returns>処理成否</returns>
        private static bool UpdateMSIPropertyValue(ref Database aDB, string aPropName, string aPropValue)
        {
            if (string.IsNullOrEmpty(aPropName))
            {
                throw new System.ArgumentNullException("UpdateMSIPropertyValue() aPropName is null or empty.");
            }
            if (string.IsNullOrEmpty(aPropValue))
            {
                throw new System.ArgumentNullException("UpdateMSIPropertyValue() aPropValue is null or empty.");
            }

            View view = null;
            Record param = null;

            try
            {
                // プロパティ値更新処理を実行する。
                string query = "Update Property SET Value=? WHERE Property=?";
                param = CreateMSIParamRecord(aPropValue, aPropName);
                view = aDB.OpenView(query);
                view.Execute(param);

                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
            finally
            {
                if (view != null)
                {
                    // 開放を試みるが、処理の成否に影響を与えない。
                    view.Close();
                    try
                    {
                        Marshal.ReleaseComObject(view);
                    }
                    catch
                    {
                    }
                }

                if (param != null)
                {
                    try
                    {
                        Marshal.ReleaseComObject(param);
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        ///     Msiデータベースから指定した名前のプロパティ値を取得する。
        /// </summary>
        /// <param name="aDB">
        ///     Msiデータベース
        /// </param>
        /// <param name="aPropName">
        ///     プロパティ名称
        /// </param>
        /// <returns>処理成否</returns>
        public static string SelectMSIPropertyValue(ref Database aDB, string aPropName)
        {
            if (string.IsNullOrEmpty(aPropName))
            {
                throw new System.ArgumentNullException("SelectMSIPropertyValue() aPropName is null or empty.");
            }

            View view = null;
            Record record = null;
            Record param = null;

            try
            {
                string propValue = string.Empty;

                // プロパティ値取得処理を実行する。
                string query = "SELECT Value FROM Property WHERE Property=?";
                param = CreateMSIParamRecord(aPropName);
                view = aDB.OpenView(query);
                view.Execute(param);

                record = view.Fetch();
                if (record != null)
                {
                    propValue = record.get_StringData(1);
                }

                return propValue;
            }
            catch (System.Exception)
            {
                return null;
            }
            finally
            {
                // recordが残ると後続の処理でMSIファイル削除等で失敗する
                // なのでDispose()は使わず解放を試みる。
                if (record != null)
                {
                    try
                    {
                        Marshal.ReleaseComObject(record);
                    }
                    catch
                    {
                    }
                }

                if (view != null)
                {
                    // 開放を試みるが、処理の成否に影響を与えない。
                    view.Close();
                    try
                    {
                        Marshal.ReleaseComObject(view);
                    }
                    catch
                    {
                    }
                }

                if (param != null)
                {
                    try
                    {
                        Marshal.ReleaseComObject(param);
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        ///     指定のフォルダ配下にあるフロントエンドアプリケーションを検索する。
        /// </summary>
        /// <param name="aBaseDir">
        ///     パス
        /// </param>
        /// <param name="boForRemote">
        ///     遠隔用FEを含める
        /// </param>
        /// <param name="boForNormal">
        ///     通常用FEを含める
        /// </param>
        /// <param name="boForRegist">
        ///     登録用FEを含める
        /// </param>
        /// <returns>検索したFE一覧リスト</returns>
        public static List<string> FindFEInstaller(string aBaseDir, bool boForRemote, bool boForNormal, bool boForRegist)
        {
            if (string.IsNullOrEmpty(aBaseDir))
            {
                throw new System.ArgumentNullException("FindFEInstaller - aBaseDir is null or empty.");
            }

            try
            {
                // フォルダ直下にあるmsiファイルを順番に処理する。
                string[] files = System.IO.Directory.GetFiles(aBaseDir, "*.msi", SearchOption.TopDirectoryOnly);
                if (files == null || files.Length == 0)
                {
                    return null;
                }

#if DEBUG
                foreach (string file in files)
                {
                    string fileName = Path.GetFileName(file);
                    System.Diagnostics.Debug.WriteLine("[DPCC]:" + fileName);
                }
#endif
                List<string> msiPaths = new List<string>();
                foreach (string file in files)
                {
                    string fileName = Path.GetFileName(file);
                    if (boForRemote
                        && fileName.Equals("CC7CFEA18E6E.msi", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // インストーラ(遠隔用)
                        msiPaths.Add(file);
                    }
                    else if (boForNormal
                        && fileName.Equals("FESetup.msi", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // インストーラ(通常用)
                        msiPaths.Add(file);
                    }
                    else if (boForRegist
                        && fileName.StartsWith("FE(", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // インストーラ(登録用)
                        msiPaths.Add(file);
                    }
                }
                return msiPaths;
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        #endregion
    }
}
