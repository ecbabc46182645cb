/*
 * Holds cached settings sections and the application configuration, and loads and saves that
 * configuration as an encoded config.xml in the settings directory given by UtilityFE. Each
 * section property passes its backing field to FEUICommonData.dataContainer's GetSettings or
 * SetSettings and keeps what comes back. The admin, PC and record properties also copy values
 * between their section and the configuration, depending on VpuVersion. ApplicationSettings loads
 * the file lazily, falling back to a .bak copy and then to defaults; its setter writes through
 * temporary files, checks that they decode, copies the result into place, refreshes the backup,
 * reports auto upload to the controller and logs field changes. canUseConfigFile is the shared
 * decode-and-deserialize check, and a static lock puts every config.xml and backup access from all
 * instances in turn.
 */
using System;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.SDK;

namespace Lorvolin.PRIVATRA.ICV.FE
{
    using Lorvolin.PRIVATRA.ICV.COMMON;
    using Utility = Lorvolin.PRIVATRA.ICV.Utility;
    /// <summary>
    /// 設定値、情報値を保持するクラス
    /// </summary>
    internal class VPUDataContainer : IDisposable
    {

        /// <summary>
        /// The private section fields are the cache behind the matching properties: each getter
        /// passes its field by ref to GetSettings, and the setters that exist store what
        /// SetSettings returns.
        /// </summary>
        private AdminSetInfo adminSetInfo = null;
        private AudioAllocationInfo audioAllocationInfo = null;
        private CameraInfo cameraInfo = null;
        /// <summary>
        /// In-memory application configuration, null until the ApplicationSettings getter first
        /// loads it or the setter assigns it; the admin, PC and record properties read and write it
        /// directly, and ResetSettings leaves it in place.
        /// </summary>
        protected ConfigApplication configApplication = null;
        private GPIInfo gpiInfo = null;
        private GPOInfo gpoInfo = null;
        private GPSInfo gpsInfo = null;
        private DefaultInfo defaultInfo = null;
        private RecordInfo recordInfo = null;
        private WLANInfo wlanInfo = null;
        private SystemInfo systemInfo = null;
        /// <summary>
        /// Backing value for SoftwareID, starting at 0 and not touched by ResetSettings.
        /// </summary>
        private int _softWareID = default(int);
        private TimeInfo timeInfo = null;
        private VideoAllocationInfo videoAllocationInfo = null;
        private PCSetInfo pcSetInfo = null;
        private ServiceInfo serviceInfo = null;
        private OSDInfo osdInfo = null;
        private RadarGunInfo radarGunInfo = null;
        private ProgramedRecordInfo programedRecordInfo = null;
        private NetworkInfo networkInfo = null;

        /// <summary>
        /// The protected section fields are visible to subclasses and follow the same
        /// GetSettings/SetSettings pattern as the private ones; ResetSettings clears all six.
        /// </summary>
        protected BWCFEInfo bwcInfo = null;
        protected BWCModeInfo bwcModeInfo = null;
        protected TriggerFilterInfo triggerFilterInfo = null;
        protected UDEModeInfo udeModeInfo = null;
        protected SSDInfo ssdInfo = null;
        protected SSLInfo sslInfo = null;
        /// <summary>
        /// コントローラAPIを取得、設定する。
        /// </summary>
        protected IICVFEBaseControllerAPI ctrlApiBase
        {
            // Assigned by the constructor; in this class its only use is the auto upload call made
            // after the configuration file is written.
            get;
            set;
        }
        public VPUDataContainer(IICVFEBaseControllerAPI ctrlApiBase)
        {
            // Only stores the controller; no settings or files are read until a property is used.
            this.ctrlApiBase = ctrlApiBase;
        }
        /// <summary>
        /// 現在のアプリケーション設定を書き込んで破棄する。
        /// </summary>
        public virtual void Dispose()
        {
            // Assigning the field to the property runs the full save path: the setter writes
            // config.xml, refreshes the backup, makes the auto upload call and logs changes. If
            // the copy that CloneObject makes is null, the setter stops before any file work.
            ApplicationSettings = configApplication;
        }

        /// <summary>
        /// 解放
        /// </summary>
        public virtual void ResetSettings()
        {
            // Drops the cached sections so the next getter passes a null field to GetSettings;
            // configApplication, networkInfo, programedRecordInfo and the software ID are not
            // cleared here.
            adminSetInfo = null;
            audioAllocationInfo = null;
            cameraInfo = null;
            gpiInfo = null;
            gpoInfo = null;
            gpsInfo = null;
            defaultInfo = null;
            recordInfo = null;
            wlanInfo = null;
            systemInfo = null;
            timeInfo = null;
            videoAllocationInfo = null;
            pcSetInfo = null;
            serviceInfo = null;
            osdInfo = null;
            radarGunInfo = null;
            bwcInfo = null;
            bwcModeInfo = null;
            triggerFilterInfo = null;
            udeModeInfo = null;
            ssdInfo = null;
            sslInfo = null;
        }

        /// <summary>
        /// ソフトウェア通信障害IDを設定、取得する。
        /// </summary>
        public int SoftwareID
        {
            // Getter and setter only pass the value through; nothing else in this class reads it.
            get
            {
                return this._softWareID;
            }
            set
            {
                this._softWareID = value;
            }
        }

        /// <summary>
        /// ApplicationSettingsを取得、設定する。
        /// </summary>
        public virtual ConfigApplication ApplicationSettings
        {
            get
            {
                // Loading runs only when the field is null; later reads go straight to returning a
                // copy, so the checks below run once per load.
                if (configApplication == null)
                {
                    string tmpPath = null;
                    // Everything up to the range checks is inside one try, so an exception in
                    // folder creation, decoding or normalization ends in a default
                    // ConfigApplication instead of propagating.
                    try
                    {
                        // 一時フォルダ作成
                        tmpPath = Utility.TempManager.GetUniqTempFolder(System.IO.Path.Combine(Utility.TempManager.GetTempPath(), "FE"));
                        // The live file and its .bak sibling sit in the settings directory, while
                        // the decoded copy goes into the unique temp folder, so decoding writes
                        // beside neither of them.
                        var currentFile = System.IO.Path.Combine(UtilityFE.GetVpuSettingFileDirectory(), "config.xml");
                        var tmpDecodeFilePath = System.IO.Path.Combine(tmpPath, "config.xml");
                        var backupFile = currentFile + ".bak";
                        ConfigApplication cfgObj = null;

                        // The static lock makes this load wait for any write in the setter,
                        // including one on another instance, so decoding never overlaps a copy
                        // made by this class.
                        lock (lockConfigFileAccessObj)
                        {
                            // canUseConfigFile leaves cfgObj null on failure. The fallback order
                            // is the live file, then .bak, then a fresh default object.
                            if (!canUseConfigFile(currentFile, tmpDecodeFilePath, out cfgObj))
                            {
                                //異常→バックアップから復帰→使えなければ初期化
                                if (canUseConfigFile(backupFile, tmpDecodeFilePath, out cfgObj))
                                {
                                    // A readable backup is also copied over the damaged live file
                                    // so later loads read it directly; a failed copy is only
                                    // logged and the backup's contents are still used.
                                    if (!Utility.DirFileUtil.CopyFile(backupFile, currentFile, true))
                                    {
                                        debugLog(string.Format("CopyFile failer. src={0}, dst={1}", backupFile, currentFile));
                                    }
                                }
                                else
                                {
                                    // Neither file decoded, so defaults are used in memory;
                                    // nothing is written back here, and the file changes only on a
                                    // later set.
                                    cfgObj = new ConfigApplication();
                                    debugLog("Using ApplicationSettings is Default...");
                                }
                            }
                            // Whichever branch ran, the field is now non-null, which the
                            // normalization below depends on.
                            configApplication = cfgObj;
                        }

                        // Keeps the two delete-method fields consistent. Example: DeleteFileMethod
                        // = Confirmation with DeleteFileMethod2 still at its default turns
                        // DeleteFileMethod2 into Confirmation; DeleteFileMethod at its default
                        // with DeleteFileMethod2 = Confirmation turns it into Force. Any other
                        // pair is kept as loaded.
                        if (configApplication.DeleteFileMethod == ConfigApplication.DeleteVideoMethod.Confirmation && configApplication.DeleteFileMethod2 == default(ConfigApplication.DeleteVideoMethod2))
                        {
                            configApplication.DeleteFileMethod2 = ConfigApplication.DeleteVideoMethod2.Confirmation;
                        }
                        else if (configApplication.DeleteFileMethod == default(ConfigApplication.DeleteVideoMethod) && configApplication.DeleteFileMethod2 == ConfigApplication.DeleteVideoMethod2.Confirmation)
                        {
                            configApplication.DeleteFileMethod2 = ConfigApplication.DeleteVideoMethod2.Force;
                        }

                        System.Net.IPAddress ip;
                        // An empty address is kept, but text that IPAddress.TryParse rejects is
                        // replaced with an empty string, so later code sees either nothing or a
                        // parsable address.
                        if (!string.IsNullOrEmpty(configApplication.ServerIPAddress) && !System.Net.IPAddress.TryParse(configApplication.ServerIPAddress, out ip))
                        {
                            configApplication.ServerIPAddress = "";
                        }
                        // Keeps PollServerInterval within 5..60 inclusive by resetting anything
                        // outside to 5: 4 becomes 5, 61 becomes 5, 60 stays 60.
                        if (5 > configApplication.PollServerInterval || 60 < configApplication.PollServerInterval)
                        {
                            configApplication.PollServerInterval = 5;
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure at any step, including after cfgObj was assigned, replaces the
                        // whole configuration with defaults and logs only the message.
                        configApplication = new ConfigApplication();
                        Lorvolin.PRIVATRA.ICV.APFW.Core.ICVApplication.AppLogger.Error(ex.Message);
                    }
                    finally
                    {
                        // 一時フォルダ削除
                        try
                        {
                            // Directory.Delete without the recursive flag removes only an empty
                            // folder; canUseConfigFile has already deleted its decoded file, and
                            // any error here is swallowed so cleanup cannot replace the loaded
                            // result.
                            if (!string.IsNullOrEmpty(tmpPath) && System.IO.Directory.Exists(tmpPath))
                            {
                                System.IO.Directory.Delete(tmpPath);
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                // Callers get what CloneObject returns for the cache, not the field itself; edits
                // reach config.xml only when they are assigned back through the setter.
                return FEUICommonData.dataContainer.CloneObject(configApplication);
            }
            set
            {
                // The result is reset to Success first, and only the outer catch below sets
                // FailedSetting, so SettingLastError reflects just this call.
                FEUICommonData.dataContainer.SettingLastError = ResultCode.Success;
                string tmpPath = null;
                // The previous object serves three purposes: the authentication-server carry-over,
                // the rollback in the catch, and the old side of the change log.
                var oldApplicationSetting = configApplication;
                configApplication = FEUICommonData.dataContainer.CloneObject(value);
                // Returning here skips all file work, but configApplication has already been
                // replaced, so a null copy or a BWC-only connection changes memory only.
                if (configApplication == null || FEUICommonData.bwcConnectInfo.IsConnectBWCOnly)
                {
                    return;
                }

                // 認証用サーバーアドレス保持
                if (configApplication.ServerAddressForAuthentication == null)
                {
                    // A new configuration without ServerAddressForAuthentication inherits the
                    // previous value, so a set that omits it does not clear it.
                    configApplication.ServerAddressForAuthentication = oldApplicationSetting.ServerAddressForAuthentication;
                }

                // File errors inside the lock are caught and logged by the inner catch. This outer
                // try handles the rest, such as temp folder, admin settings, controller or logging
                // errors.
                try
                {
                    // 一時フォルダ作成
                    tmpPath = Utility.TempManager.GetUniqTempFolder(System.IO.Path.Combine(Utility.TempManager.GetTempPath(), "FE"));
                    var currentFile = System.IO.Path.Combine(UtilityFE.GetVpuSettingFileDirectory(), "config.xml");
                    var tmpDecodeFilePath = System.IO.Path.Combine(tmpPath, "config.xml");
                    // There are two scratch names in the temp folder. The .tmp file receives the
                    // plain XML and tmpDecodeFilePath receives what XOREncrypt produces. Both are
                    // then reused as scratch targets during verification.
                    var tmpFilePath = tmpDecodeFilePath + ".tmp";
                    var backupFile = currentFile + ".bak";

                    lock (lockConfigFileAccessObj)
                    {
                        // The object serialized below is a copy made inside the lock, not the
                        // field itself.
                        var cfgObj = FEUICommonData.dataContainer.CloneObject(configApplication);
                        // 上書き前にバックアップをとる
                        if (System.IO.File.Exists(currentFile))
                        {
                            ConfigApplication cf = null;
                            // The live file is copied to .bak only if it still decodes, so an
                            // unreadable file does not replace the backup; the check also deletes
                            // the decoded scratch file it wrote.
                            if (canUseConfigFile(currentFile, tmpDecodeFilePath, out cf) && !Utility.DirFileUtil.CopyFile(currentFile, backupFile, true))
                            {
                                debugLog(string.Format("Copy failer. src={0}, dst={1}", currentFile, backupFile));
                            }
                        }
                        try
                        {
                            var sfile = new System.Security.AccessControl.FileSecurity();
                            var rule = new System.Security.AccessControl.FileSystemAccessRule(
                            //どのユーザーからでも書き込みが行えるようにする
                            new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.WorldSid, null),
                                          System.Security.AccessControl.FileSystemRights.FullControl,
                                          System.Security.AccessControl.AccessControlType.Allow);
                            sfile.AddAccessRule(rule);
                            // The security object is applied as the file is created with a
                            // 4096-byte buffer, and the using block closes the stream before
                            // XOREncrypt reads the file.
                            using (var fs = System.IO.File.Create(tmpFilePath, 4096, System.IO.FileOptions.None, sfile))
                            {
                                var serializer = new System.Xml.Serialization.XmlSerializer(typeof(ConfigApplication));
                                serializer.Serialize(fs, cfgObj);
                            }
                            // 暗号化
                            var ret = Utility.XORCrypt.XOREncrypt(tmpFilePath, tmpDecodeFilePath);
                            // A false result becomes an exception so the inner catch logs it; at
                            // this point no copy has been made, so the live file and backup are
                            // left as they were.
                            if (!ret)
                            {
                                throw new Exception(string.Format("Encrypt failer. src={0}, dst={1}", tmpFilePath, tmpDecodeFilePath));
                            }
                            //書き込み内容の事前チェック
                            ConfigApplication writtenCfgObj = null;
                            // Before the live file is touched, the encoded output is decoded back
                            // into the .tmp path and deserialized, and that call deletes the .tmp
                            // file in its finally. If the check fails, no copy happens and only
                            // canUseConfigFile's own messages are logged.
                            if (canUseConfigFile(tmpDecodeFilePath, tmpFilePath, out writtenCfgObj))
                            {
                                // Overwrites config.xml with the verified encoded file; a failed
                                // copy is only logged, and the read-back below then decides what
                                // follows.
                                if (!Utility.DirFileUtil.CopyFile(tmpDecodeFilePath, currentFile, true))
                                {
                                    debugLog(string.Format("Copy failer. src={0}, dst={1}", tmpDecodeFilePath, currentFile));
                                }

                                // Reads the live file back after the copy, decoding into
                                // tmpDecodeFilePath, which the call deletes again. Success
                                // refreshes .bak from it; failure copies .bak over the live file
                                // when a backup exists.
                                if (canUseConfigFile(currentFile, tmpDecodeFilePath, out writtenCfgObj))
                                {
                                    //書き込み成功
                                    if (!Utility.DirFileUtil.CopyFile(currentFile, backupFile, true))
                                    {
                                        debugLog(string.Format("Copy failer. src={0}, dst={1}", currentFile, backupFile));
                                    }
                                }
                                else if (System.IO.File.Exists(backupFile) && !Utility.DirFileUtil.CopyFile(backupFile, currentFile, true))
                                {
                                    // 書き込み失敗：以前の設定値に戻す
                                    debugLog(string.Format("Copy failer. src={0}, dst={1}", backupFile, currentFile));
                                }
                            }
                        }
                        catch (Exception writeEx)
                        {
                            // Any exception from file creation through the restore is logged here
                            // and not rethrown, so SettingLastError stays Success and the auto
                            // upload call and change log below still run.
                            debugLog(string.Format("Write failer. src={0}, dst={1}, ex={2}", currentFile, backupFile, writeEx.Message));
                        }
                        finally
                        {
                            // Deleting both scratch files again covers paths where an exception
                            // left them behind; this still runs while the lock is held.
                            Lorvolin.PRIVATRA.ICV.Utility.DirFileUtil.DeleteFile(tmpDecodeFilePath);
                            Lorvolin.PRIVATRA.ICV.Utility.DirFileUtil.DeleteFile(tmpFilePath);
                        }
                    }

                    // Reading AdminSetSettings goes through its getter, which for VpuVersion up to
                    // Ver19 takes UploadMode from configApplication.UseAutoUpdate, so the mode
                    // just saved is what gets reported.
                    AdminSetInfo adminSettings = null;
                    if ((adminSettings = AdminSetSettings) != null)
                    {
                        var ipAddress = "";
                        // This is a getter call, but configApplication is non-null here, so no
                        // reload happens and each read returns a CloneObject result of the value
                        // just set.
                        if (!string.IsNullOrEmpty(ApplicationSettings.ServerIPAddress))
                        {
                            ipAddress = ApplicationSettings.ServerIPAddress;
                        }

                        var ipAddressTo = "";

                        // An empty ServerIPAddressTo falls back to the single server address, so
                        // both ends equal ServerIPAddress; if neither is set, both stay empty.
                        if (!string.IsNullOrEmpty(ApplicationSettings.ServerIPAddressTo))
                        {
                            ipAddressTo = ApplicationSettings.ServerIPAddressTo;
                        }
                        else
                        {
                            ipAddressTo = ipAddress;
                        }

                        // Tells the controller whether auto upload is on (UploadMode Auto) and
                        // which server addresses to use; an exception here is handled by the outer
                        // catch as a failed setting.
                        ctrlApiBase.VpuControl_BECommIF_AutoUpload(adminSettings.UploadMode == UploadType.Auto, ipAddress, ipAddressTo);
                    }

                    //ログファイル出力
                    OutputConfigApplicationLog(oldApplicationSetting, ApplicationSettings);
                }
                catch (Exception ex)
                {
                    // Rollback restores only the in-memory field; a config.xml already written
                    // above is not reverted here.
                    configApplication = oldApplicationSetting;
                    Lorvolin.PRIVATRA.ICV.APFW.Core.ICVApplication.AppLogger.Error(ex.Message);
                    // Writes one failed user-log entry for each operation kind registered for
                    // ConfigApplication, then marks the set as FailedSetting.
                    var operationList = FEUICommonData.dataContainer.GetOperationKind(typeof(ConfigApplication).Name);
                    foreach (var opKind in operationList)
                    {
                        FECommon.GetLogging().OutputUserLogging(opKind, "", "", "", false);
                    }
                    FEUICommonData.dataContainer.SettingLastError = ResultCode.FailedSetting;
                }
                finally
                {
                    // 一時フォルダ削除
                    try
                    {
                        // This is the same best-effort cleanup as in the getter: the folder is
                        // removed only when empty, and errors are ignored.
                        if (!string.IsNullOrEmpty(tmpPath) && System.IO.Directory.Exists(tmpPath))
                        {
                            System.IO.Directory.Delete(tmpPath);
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// デバッグログを出力する。
        /// </summary>
        private void debugLog(string msg)
        {
            // Debug messages are dropped when AppLogger is null instead of throwing.
            var logger = Lorvolin.PRIVATRA.ICV.APFW.Core.ICVApplication.AppLogger;
            if (logger != null)
            {
                logger.Debug(msg);
            }
        }

        /// <summary>
        /// 設定ファイルを復号して読み込めるか確認する。
        /// </summary>
        private bool canUseConfigFile(string srcPath, string tmpPath, out ConfigApplication cfgObj)
        {
            // cfgObj is cleared first so every false return leaves the out value null; only the
            // true path hands back an object.
            cfgObj = null;
            try
            {
                // Each early check returns false with its own debug message: missing file, zero
                // length, or content that is empty after trimming.
                if (!System.IO.File.Exists(srcPath))
                {
                    debugLog(string.Format("File not found. src={0}, tmp={1}", srcPath, tmpPath));
                    return false;
                }
                var fileInfo = new System.IO.FileInfo(srcPath);
                // Checking Length first lets a zero-byte file fail without opening it.
                if (fileInfo.Length == 0L)
                {
                    debugLog(string.Format("File size NG. src={0}, tmp={1}", srcPath, tmpPath));
                    return false;
                }
                string text = null;
                // OpenText reads the raw bytes as UTF-8 text only to test for content; the
                // decoding step below works on the file path, not on this string.
                using (var reader = fileInfo.OpenText())
                {
                    text = reader.ReadToEnd();
                    // Trailing NUL and space characters are stripped before the emptiness test, so
                    // a file holding, for example, 512 NUL characters counts as empty even though
                    // its length is not 0.
                    text = text.TrimEnd(new char[] { '\0', ' ' });
                }
                if (string.IsNullOrEmpty(text))
                {
                    debugLog(string.Format("File null NG. src={0}, tmp={1}", srcPath, tmpPath));
                    return false;
                }
                // 読み取り専用属性を解除
                if ((System.IO.File.GetAttributes(srcPath) & System.IO.FileAttributes.ReadOnly) == System.IO.FileAttributes.ReadOnly)
                {
                    // Setting Normal clears read-only and any other attributes, so the copy steps
                    // in the getter and setter can overwrite this file later.
                    System.IO.File.SetAttributes(srcPath, System.IO.FileAttributes.Normal);
                }
                // 復号
                if (!Utility.XORCrypt.XORDecrypt(srcPath, tmpPath))
                {
                    debugLog(string.Format("File restore NG. src={0}, tmp={1}", srcPath, tmpPath));
                    return false;
                }
                using (var fs = System.IO.File.Open(tmpPath, System.IO.FileMode.Open))
                {
                    var serializer = new System.Xml.Serialization.XmlSerializer(typeof(ConfigApplication));
                    // XML that does not match ConfigApplication makes Deserialize throw, and the
                    // catch below turns that into false.
                    cfgObj = serializer.Deserialize(fs) as ConfigApplication;
                }
                if (cfgObj == null)
                {
                    debugLog(string.Format("File object NG. src={0}, tmp={1}", srcPath, tmpPath));
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                debugLog(string.Format("File exception NG. src={0}, tmp={1}, ex={2}", srcPath, tmpPath, ex.Message));
                return false;
            }
            finally
            {
                // The scratch file is deleted on every path, success included, so callers cannot
                // expect tmpPath to exist afterwards; the setter depends on this when it reuses
                // the same names.
                Utility.DirFileUtil.DeleteFile(tmpPath);
            }
        }

        /// <summary>
        /// 管理者設定を取得、設定する。
        /// </summary>
        public virtual AdminSetInfo AdminSetSettings
        {
            get
            {
                // GetSettings receives the field by ref, so it can assign the cache; the overlay
                // below then edits the object it returned.
                AdminSetInfo data = FEUICommonData.dataContainer.GetSettings(ref adminSetInfo);

                //v15
                if (data != null && FEUICommonData.dataContainer.VpuVersion <= VpuType.Ver19)
                {
                    if (configApplication != null)
                    {
                        data.UploadMode = configApplication.UseAutoUpdate ? UploadType.Auto : UploadType.Manual;
                        data.ExportOperation = configApplication.ExportOperation ? SwitchValue.Use : SwitchValue.NotUse;
                    }
                }

                return data;
            }
            set
            {
                // The setter copies the same two values back into configApplication for every
                // version, in memory only; config.xml picks them up on the next
                // ApplicationSettings set, such as the one Dispose makes.
                adminSetInfo = FEUICommonData.dataContainer.SetSettings(value, adminSetInfo);

                //v15
                if (adminSetInfo != null && configApplication != null)
                {
                    configApplication.UseAutoUpdate = adminSetInfo.UploadMode == UploadType.Auto;
                    configApplication.ExportOperation = adminSetInfo.ExportOperation == SwitchValue.Use;
                }
            }
        }

        /// <summary>
        /// ビデオ記録先設定を取得、設定する。
        /// </summary>
        public virtual VideoAllocationInfo VideoAllocationSettings
        {
            get
            {
                // Plain section: the getter returns what GetSettings gives for the by-ref field.
                return FEUICommonData.dataContainer.GetSettings(ref videoAllocationInfo);
            }
            set
            {
                // Both the incoming value and the old field go to SetSettings, and only its return
                // value is kept as the new cache.
                videoAllocationInfo = FEUICommonData.dataContainer.SetSettings(value, videoAllocationInfo);
            }
        }

        /// <summary>
        /// オーディオ記録先設定を取得、設定する。
        /// </summary>
        public virtual AudioAllocationInfo AudioAllocationSettings
        {
            get
            {
                return FEUICommonData.dataContainer.GetSettings(ref audioAllocationInfo);
            }
            set
            {
                audioAllocationInfo = FEUICommonData.dataContainer.SetSettings(value, audioAllocationInfo);
            }
        }

        /// <summary>
        /// 現在時刻情報を取得、設定する。
        /// </summary>
        public virtual TimeInfo TimeSettings
        {
            get
            {
                return FEUICommonData.dataContainer.GetSettings(ref timeInfo);
            }
            set
            {
                timeInfo = FEUICommonData.dataContainer.SetSettings(value, timeInfo);
            }
        }

        /// <summary>
        /// カメラ情報を取得、設定する。
        /// </summary>
        public virtual CameraInfo CameraSettings
        {

            get
            {
                return FEUICommonData.dataContainer.GetSettings(ref cameraInfo);
            }
            set
            {
                cameraInfo = FEUICommonData.dataContainer.SetSettings(value, cameraInfo);
            }

        }

        /// <summary>
        /// カメラ機種情報を取得、設定する。
        /// </summary>
        public virtual CameraInfo CameraModelSettings
        {
            get
            {
                // Shares the cameraInfo field with CameraSettings, so reading model settings
                // returns the same GetSettings result.
                return CameraSettings;
            }
            set
            {
                // Unlike CameraSettings, this setter skips SetSettings and stores only the
                // CloneObject result in the same field that CameraSettings reads.
                cameraInfo = FEUICommonData.dataContainer.CloneObject(value);
            }
        }

        /// <summary>
        /// PC設定を取得、設定する。
        /// </summary>
        public virtual PCSetInfo PCSettings
        {
            get
            {
                // For Ver19 and older with a loaded configuration, a new PCSetInfo is built that
                // holds only GuestLogin; its other members keep their defaults, and pcSetInfo is
                // not consulted.
                if (FEUICommonData.dataContainer.VpuVersion <= VpuType.Ver19)
                {
                    if (configApplication != null)
                    {
                        var ret = new PCSetInfo();
                        ret.GuestLogin = configApplication.GuestLogin ? SwitchValue.Use : SwitchValue.NotUse;
                        return ret;
                    }
                }
                // Newer versions, or an unloaded configuration, use the cached section.
                return FEUICommonData.dataContainer.GetSettings(ref pcSetInfo);
            }
            set
            {
                // The older-version path stores only GuestLogin in configApplication and returns,
                // leaving pcSetInfo untouched; a null value always goes to SetSettings.
                if (FEUICommonData.dataContainer.VpuVersion <= VpuType.Ver19 && value != null && configApplication != null)
                {
                    configApplication.GuestLogin = value.GuestLogin == SwitchValue.Use;
                    return;
                }
                pcSetInfo = FEUICommonData.dataContainer.SetSettings(value, pcSetInfo);
            }
        }

        /// <summary>
        /// 記録関連設定を取得、設定する。
        /// </summary>
        public virtual RecordInfo RecordSettings
        {
            get
            {
                RecordInfo data = FEUICommonData.dataContainer.GetSettings(ref recordInfo);

                //むりやり新記録のパラメータを入れる。暫定対応
                if (data != null && FEUICommonData.dataContainer.VpuVersion == VpuType.Ver19)
                {
                    if (configApplication != null)
                    {
                        data.ForceClassify = configApplication.ForceClassify;
                    }
                }
                return data;
            }
            set
            {
                recordInfo = FEUICommonData.dataContainer.SetSettings(value, recordInfo);

                //暫定対応（旧FEの設定値を更新する）
                if (recordInfo != null && configApplication != null)
                {
                    configApplication.ForceClassify = recordInfo.ForceClassify;
                }
            }
        }

        /// <summary>
        /// オービス設定を取得、設定する。
        /// </summary>
        public virtual RadarGunInfo RadarGunSettings
        {
            get
            {
                return FEUICommonData.dataContainer.GetSettings(ref radarGunInfo);
            }
            set
            {
                radarGunInfo = FEUICommonData.dataContainer.SetSettings(value, radarGunInfo);
            }
        }

        /// <summary>
        /// GPS設定を取得、設定する。
        /// </summary>
        public virtual GPSInfo GPSSettings
        {
            get
            {
                return FEUICommonData.dataContainer.GetSettings(ref gpsInfo);
            }
            set
            {
                gpsInfo = FEUICommonData.dataContainer.SetSettings(value, gpsInfo);
            }
        }

        /// <summary>
        /// GPI設定を取得、設定する。
        /// </summary>
        public virtual GPIInfo GPISettings
        {
            get
            {
                return FEUICommonData.dataContainer.GetSettings(ref gpiInfo);
            }
            set
            {
                gpiInfo = FEUICommonData.dataContainer.SetSettings(value, gpiInfo);
            }
        }

        /// <summary>
        /// GPO設定を取得、設定する。
        /// </summary>
        public virtual GPOInfo GPOSettings
        {
            get
            {
                return FEUICommonData.dataContainer.GetSettings(ref gpoInfo);
            }
            set
            {
                gpoInfo = FEUICommonData.dataContainer.SetSettings(value, gpoInfo);
            }
        }

        /// <summary>
        /// OSD設定を取得、設定する。
        /// </summary>
        public virtual OSDInfo OSDSettings
        {
            get
            {
                return FEUICommonData.dataContainer.GetSettings(ref osdInfo);
            }
            set
            {
                osdInfo = FEUICommonData.dataContainer.SetSettings(value, osdInfo);
            }
        }
        /// <summary>
        /// ConfigApplication転送決定時、ICVLogにSettingLogを書き込む
        /// </summary>
        public void OutputConfigApplicationLog(ConfigApplication oldInfo, ConfigApplication newInfo)
        {
            // オブジェクト取得
            ICVLoggingForFE Logging = FECommon.GetLogging();
            // Without a logger, no entries are written at all.
            if (Logging == null)
            {
                return;
            }
            // With both sides null, there is nothing to compare or report.
            if (oldInfo == null && newInfo == null)
            {
                return;
            }
            else if (oldInfo == null && newInfo != null)
            {
                // 管理者設定：接続先パスワード
                Logging.OutputUserLogging(OperationKind.Fe_Setting_AdminPassword_Change, "Log.Data_AdminPassword", "", "", true);
                // 管理者設定：終了動作：対象
                Logging.OutputUserLogging(OperationKind.Fe_Setting_AdminSet_Change, "Log.Data_AutoPowerOffTarget", "", newInfo.Target.ToString(), true);
                // 管理者設定：終了動作：動作
                Logging.OutputUserLogging(OperationKind.Fe_Setting_AdminSet_Change, "Log.Data_AutoPowerOffAction", "", newInfo.Action.ToString(), true);
                // 管理者設定：終了動作：時間
                Logging.OutputUserLogging(OperationKind.Fe_Setting_AdminSet_Change, "Log.Data_AutoPowerOffTimeout", "", newInfo.Timeout.ToString(), true);
                // 管理者設定：昼夜モード自動切り替え
                Logging.OutputUserLogging(OperationKind.Fe_Setting_AdminSet_Change, "Log.Data_AutoChangeDayNightView", "", newInfo.AutoSwitchDayNightView.ToString(), true);
                // 管理者設定：昼夜モード自動切り替え：「昼」表示時
                Logging.OutputUserLogging(OperationKind.Fe_Setting_AdminSet_Change, "Log.Data_ChangeToDayView", "", newInfo.SwitchDateToDayView.ToString(), true);
                // 管理者設定：昼夜モード自動切り替え：「夜」表示時
                Logging.OutputUserLogging(OperationKind.Fe_Setting_AdminSet_Change, "Log.Data_ChangeToNightView", "", newInfo.SwitchDateToNightView.ToString(), true);
                // データ管理設定：取出し先
                Logging.OutputUserLogging(OperationKind.Fe_Setting_DataManagement_Change, "Log.Data_ExportFolder", "", newInfo.ExportFolder.ToString(), true);
                // データ管理設定：スナップショット記録先
                Logging.OutputUserLogging(OperationKind.Fe_Setting_DataManagement_Change, "Log.Data_SnapshotFolder", "", newInfo.SnapshotFolder.ToString(), true);
                // In the first-time branch every field is logged with an empty old value; the auto
                // upload entry appears only for Ver19 and older, matching where AdminSetSettings
                // reads UseAutoUpdate.
                if (FEUICommonData.dataContainer.VpuVersion <= VpuType.Ver19)
                {
                    // データ管理設定：自動アップロード
                    Logging.OutputUserLogging(OperationKind.Fe_Setting_DataManagement_Change, "Log.Data_AutoUpload", "", newInfo.UseAutoUpdate.ToString(), true);
                }
                // データ管理設定：ファイル削除メソッド
                Logging.OutputUserLogging(OperationKind.Fe_Setting_DataManagement_Change, "Log.Data_FileDeleteMethod", "", newInfo.DeleteFileMethod2.ToString(), true);

                // 通信先：サーバーIP
                Logging.OutputUserLogging(OperationKind.Fe_Setting_DataManagement_Change, "Log.Data_BESIPManualUpload", "", newInfo.ServerIPAddress.ToString(), true);
                // This writes one entry per streaming address in array order; a three-entry array
                // gives three entries with the same label.
                for (int i = 0; i < newInfo.StreamingIPAdderss.Length; i++)
                {
                    // 通信先：ライブ型IP
                    Logging.OutputUserLogging(OperationKind.Fe_Setting_Communication_Change, "Log.Data_BESIPStreaming", "", newInfo.StreamingIPAdderss[i].ToString(), true);
                }
                // 通信先：アラートメッセージ自動送信
                Logging.OutputUserLogging(OperationKind.Fe_Setting_Communication_Change, "Log.Data_AlertStreaming", "", newInfo.AlertStreaming.ToString(), true);

                // アプリケーション設定：警報音鳴動時間
                Logging.OutputUserLogging(OperationKind.Fe_Setting_AdminSet_Change, "Log.Data_WarnSoundRemainingRecTime", "", newInfo.RemainTimeWarning.ToString(), true);
                // アプリケーション設定：警告音
                Logging.OutputUserLogging(OperationKind.Fe_Setting_AdminSet_Change, "Log.Data_WarnSound", "", newInfo.WarningSound.ToString(), true);
                // その他
                // Windowsログインを利用
                Logging.OutputUserLogging(OperationKind.Fe_Setting_Other_Change, "Log.Data_loginUsingOS", "", newInfo.TrustWindowsLogin.ToString(), true);
                // シンプル操作方法のみ
                Logging.OutputUserLogging(OperationKind.Fe_Setting_Other_Change, "Log.Data_SimpleOperationModeOnly", "", newInfo.SimpleOperationMode.ToString(), true);
            }
            else if (oldInfo != null && newInfo == null)
            {
                // 管理者設定：接続先パスワード
                Logging.OutputUserLogging(OperationKind.Fe_Setting_AdminPassword_Change, "Log.Data_AdminPassword", "", "", true);
                // 管理者設定：終了動作：対象
                Logging.OutputUserLogging(OperationKind.Fe_Setting_AdminSet_Change, "Log.Data_AutoPowerOffTarget", oldInfo.Target.ToString(), "", true);
                // 管理者設定：終了動作：動作
                Logging.OutputUserLogging(OperationKind.Fe_Setting_AdminSet_Change, "Log.Data_AutoPowerOffAction", oldInfo.Action.ToString(), "", true);
                // 管理者設定：終了動作：時間
                Logging.OutputUserLogging(OperationKind.Fe_Setting_AdminSet_Change, "Log.Data_AutoPowerOffTimeout", oldInfo.Timeout.ToString(), "", true);
                // 管理者設定：昼夜モード自動切り替え
                Logging.OutputUserLogging(OperationKind.Fe_Setting_AdminSet_Change, "Log.Data_AutoChangeDayNightView", oldInfo.AutoSwitchDayNightView.ToString(), "", true);
                // 管理者設定：昼夜モード自動切り替え：「昼」表示時
                Logging.OutputUserLogging(OperationKind.Fe_Setting_AdminSet_Change, "Log.Data_ChangeToDayView", oldInfo.SwitchDateToDayView.ToString(), "", true);
                // 管理者設定：昼夜モード自動切り替え：「夜」表示時
                Logging.OutputUserLogging(OperationKind.Fe_Setting_AdminSet_Change, "Log.Data_ChangeToNightView", oldInfo.SwitchDateToNightView.ToString(), "", true);
                // データ管理設定：取出し先
                Logging.OutputUserLogging(OperationKind.Fe_Setting_DataManagement_Change, "Log.Data_ExportFolder", oldInfo.ExportFolder.ToString(), "", true);
                // データ管理設定：スナップショット記録先
                Logging.OutputUserLogging(OperationKind.Fe_Setting_DataManagement_Change, "Log.Data_SnapshotFolder", oldInfo.SnapshotFolder.ToString(), "", true);
                // The removal branch mirrors the first-time one, with values on the old side and
                // the new side empty.
                if (FEUICommonData.dataContainer.VpuVersion <= VpuType.Ver19)
                {
                    // データ管理設定：自動アップロード
                    Logging.OutputUserLogging(OperationKind.Fe_Setting_DataManagement_Change, "Log.Data_AutoUpload", oldInfo.UseAutoUpdate.ToString(), "", true);
                }
                // データ管理設定：ファイル削除メソッド
                Logging.OutputUserLogging(OperationKind.Fe_Setting_DataManagement_Change, "Log.Data_FileDeleteMethod", oldInfo.DeleteFileMethod2.ToString(), "", true);

                // 通信先：サーバーIP
                Logging.OutputUserLogging(OperationKind.Fe_Setting_DataManagement_Change, "Log.Data_BESIPManualUpload", oldInfo.ServerIPAddress.ToString(), "", true);
                // The old array is iterated because there is no new one to compare against.
                for (int i = 0; i < oldInfo.StreamingIPAdderss.Length; i++)
                {
                    // 通信先：ライブ型IP
                    Logging.OutputUserLogging(OperationKind.Fe_Setting_Communication_Change, "Log.Data_BESIPStreaming", oldInfo.StreamingIPAdderss[i].ToString(), "", true);
                }
                // 通信先：アラートメッセージ自動送信
                Logging.OutputUserLogging(OperationKind.Fe_Setting_Communication_Change, "Log.Data_AlertStreaming", oldInfo.AlertStreaming.ToString(), "", true);
                // アプリケーション設定：警報音鳴動時間
                Logging.OutputUserLogging(OperationKind.Fe_Setting_AdminSet_Change, "Log.Data_WarnSoundRemainingRecTime", oldInfo.RemainTimeWarning.ToString(), "", true);
                // アプリケーション設定：警告音
                Logging.OutputUserLogging(OperationKind.Fe_Setting_AdminSet_Change, "Log.Data_WarnSound", oldInfo.WarningSound.ToString(), "", true);

                // その他
                // Windowsログインを利用
                Logging.OutputUserLogging(OperationKind.Fe_Setting_Other_Change, "Log.Data_loginUsingOS", oldInfo.TrustWindowsLogin.ToString(), "", true);
                // シンプル操作方法のみ
                Logging.OutputUserLogging(OperationKind.Fe_Setting_Other_Change, "Log.Data_SimpleOperationModeOnly", oldInfo.SimpleOperationMode.ToString(), "", true);
            }
            else
            {
                // Only the fact that the password changed is logged; both value arguments are
                // empty strings, so the password text is not written to the user log.
                if (oldInfo.GetAdminPassword() != newInfo.GetAdminPassword())
                {
                    // 管理者設定：接続先パスワード
                    Logging.OutputUserLogging(OperationKind.Fe_Setting_AdminPassword_Change, "Log.Data_AdminPassword", "", "", true);
                }
                // From here on, each field is compared and logged only when it differs, with its
                // old and new text; unchanged fields produce no entry.
                if (oldInfo.Target != newInfo.Target)
                {
                    // 管理者設定：終了動作：対象
                    Logging.OutputUserLogging(OperationKind.Fe_Setting_AdminSet_Change, "Log.Data_AutoPowerOffTarget", oldInfo.Target.ToString(), newInfo.Target.ToString(), true);
                }
                if (oldInfo.Action != newInfo.Action)
                {
                    // 管理者設定：終了動作：動作
                    Logging.OutputUserLogging(OperationKind.Fe_Setting_AdminSet_Change, "Log.Data_AutoPowerOffAction", oldInfo.Action.ToString(), newInfo.Action.ToString(), true);
                }
                if (oldInfo.Timeout != newInfo.Timeout)
                {
                    // 管理者設定：終了動作：時間
                    Logging.OutputUserLogging(OperationKind.Fe_Setting_AdminSet_Change, "Log.Data_AutoPowerOffTimeout", oldInfo.Timeout.ToString(), newInfo.Timeout.ToString(), true);
                }
                if (oldInfo.AutoSwitchDayNightView != newInfo.AutoSwitchDayNightView)
                {
                    // 管理者設定：昼夜モード自動切り替え
                    Logging.OutputUserLogging(OperationKind.Fe_Setting_AdminSet_Change, "Log.Data_AutoChangeDayNightView", oldInfo.AutoSwitchDayNightView.ToString(), newInfo.AutoSwitchDayNightView.ToString(), true);
                }
                if (oldInfo.SwitchDateToDayView != newInfo.SwitchDateToDayView)
                {
                    // 管理者設定：昼夜モード自動切り替え：「昼」表示時
                    Logging.OutputUserLogging(OperationKind.Fe_Setting_AdminSet_Change, "Log.Data_ChangeToDayView", oldInfo.SwitchDateToDayView.ToString(), newInfo.SwitchDateToDayView.ToString(), true);
                }
                if (oldInfo.SwitchDateToNightView != newInfo.SwitchDateToNightView)
                {
                    // 管理者設定：昼夜モード自動切り替え：「夜」表示時
                    Logging.OutputUserLogging(OperationKind.Fe_Setting_AdminSet_Change, "Log.Data_ChangeToNightView", oldInfo.SwitchDateToNightView.ToString(), newInfo.SwitchDateToNightView.ToString(), true);
                }
                if (oldInfo.ExportFolder != newInfo.ExportFolder)
                {
                    // データ管理設定：取出し先
                    Logging.OutputUserLogging(OperationKind.Fe_Setting_DataManagement_Change, "Log.Data_ExportFolder", oldInfo.ExportFolder.ToString(), newInfo.ExportFolder.ToString(), true);
                }
                if (oldInfo.SnapshotFolder != newInfo.SnapshotFolder)
                {
                    // データ管理設定：スナップショット記録先
                    Logging.OutputUserLogging(OperationKind.Fe_Setting_DataManagement_Change, "Log.Data_SnapshotFolder", oldInfo.SnapshotFolder.ToString(), newInfo.SnapshotFolder.ToString(), true);
                }

                // Above Ver19 the auto upload comparison is skipped entirely.
                if (FEUICommonData.dataContainer.VpuVersion <= VpuType.Ver19)
                {
                    // データ管理設定：自動アップロード
                    if (oldInfo.UseAutoUpdate != newInfo.UseAutoUpdate)
                    {
                        Logging.OutputUserLogging(OperationKind.Fe_Setting_DataManagement_Change, "Log.Data_AutoUpload", oldInfo.UseAutoUpdate.ToString(), newInfo.UseAutoUpdate.ToString(), true);
                    }
                }

                // データ管理設定：ファイル削除メソッド
                if (oldInfo.DeleteFileMethod2 != newInfo.DeleteFileMethod2)
                {
                    Logging.OutputUserLogging(OperationKind.Fe_Setting_DataManagement_Change, "Log.Data_FileDeleteMethod", oldInfo.DeleteFileMethod2.ToString(), newInfo.DeleteFileMethod2.ToString(), true);
                }

                // 通信先：サーバーIP
                if (oldInfo.ServerIPAddress != newInfo.ServerIPAddress)
                {
                    Logging.OutputUserLogging(OperationKind.Fe_Setting_DataManagement_Change, "Log.Data_BESIPManualUpload", oldInfo.ServerIPAddress.ToString(), newInfo.ServerIPAddress.ToString(), true);
                }
                // Both arrays are indexed by the new array's length, so the old array needs at
                // least as many entries. Positions are compared pairwise, so swapping two
                // addresses logs both slots.
                for (int i = 0; i < newInfo.StreamingIPAdderss.Length; i++)
                {
                    // 通信先：ライブ型IP
                    if (oldInfo.StreamingIPAdderss[i] != newInfo.StreamingIPAdderss[i])
                    {
                        Logging.OutputUserLogging(OperationKind.Fe_Setting_Communication_Change, "Log.Data_BESIPStreaming", oldInfo.StreamingIPAdderss[i].ToString(), newInfo.StreamingIPAdderss[i].ToString(), true);
                    }
                }
                // 通信先：アラートメッセージ自動送信
                if (oldInfo.AlertStreaming != newInfo.AlertStreaming)
                {
                    Logging.OutputUserLogging(OperationKind.Fe_Setting_Communication_Change, "Log.Data_AlertStreaming", oldInfo.AlertStreaming.ToString(), newInfo.AlertStreaming.ToString(), true);
                }

                // アプリケーション設定：警報音鳴動時間
                if (oldInfo.RemainTimeWarning != newInfo.RemainTimeWarning)
                {
                    Logging.OutputUserLogging(OperationKind.Fe_Setting_AdminSet_Change, "Log.Data_WarnSoundRemainingRecTime", oldInfo.RemainTimeWarning.ToString(), newInfo.RemainTimeWarning.ToString(), true);
                }
                // アプリケーション設定：警告音
                if (oldInfo.WarningSound != newInfo.WarningSound)
                {
                    Logging.OutputUserLogging(OperationKind.Fe_Setting_AdminSet_Change, "Log.Data_WarnSound", oldInfo.WarningSound.ToString(), newInfo.WarningSound.ToString(), true);
                }
                // その他
                // Windowsログインを利用
                if (oldInfo.TrustWindowsLogin != newInfo.TrustWindowsLogin)
                {
                    Logging.OutputUserLogging(OperationKind.Fe_Setting_Other_Change, "Log.Data_loginUsingOS", oldInfo.TrustWindowsLogin.ToString(), newInfo.TrustWindowsLogin.ToString(), true);
                }
                // シンプル操作方法のみ
                if (oldInfo.SimpleOperationMode != newInfo.SimpleOperationMode)
                {
                    Logging.OutputUserLogging(OperationKind.Fe_Setting_Other_Change, "Log.Data_SimpleOperationModeOnly", oldInfo.SimpleOperationMode.ToString(), newInfo.SimpleOperationMode.ToString(), true);
                }
            }
        }

        /// <summary>
        /// WLAN設定を取得、設定する。
        /// </summary>
        public virtual WLANInfo WLANSettings
        {
            get
            {
                return FEUICommonData.dataContainer.GetSettings(ref wlanInfo);
            }
            set
            {
                wlanInfo = FEUICommonData.dataContainer.SetSettings(value, wlanInfo);
            }
        }

        /// <summary>
        /// システム設定を取得する。
        /// </summary>
        public virtual SystemInfo SystemInformation
        {
            get
            {
                // There is no setter, so this cache changes only through GetSettings,
                // ClearSystemInfo or ResetSettings.
                return FEUICommonData.dataContainer.GetSettings(ref systemInfo);
            }
        }

        /// <summary>
        /// デフォルト設定を取得、設定する。
        /// </summary>
        public virtual DefaultInfo DefaultSettings
        {
            get
            {
                return FEUICommonData.dataContainer.GetSettings(ref defaultInfo);
            }
            set
            {
                defaultInfo = FEUICommonData.dataContainer.SetSettings(value, defaultInfo);
            }
        }

        /// <summary>
        /// ネットワーク設定を取得、設定する。
        /// </summary>
        public virtual NetworkInfo NetworkSettings
        {
            get
            {
                return FEUICommonData.dataContainer.GetSettings(ref networkInfo);
            }
            set
            {
                networkInfo = FEUICommonData.dataContainer.SetSettings(value, networkInfo);
            }
        }

        /// <summary>
        /// サービス更新情報を取得する。
        /// </summary>
        public virtual ServiceInfo ServiceInfomation
        {
            get
            {
                // There is no setter; ResetSettings clears this cache along with the other
                // sections.
                return FEUICommonData.dataContainer.GetSettings(ref serviceInfo);
            }
        }
        /// <summary>
        /// 予約録画設定を取得、設定する。
        /// </summary>
        public virtual ProgramedRecordInfo ProgramedRecordInfo
        {
            get
            {
                return FEUICommonData.dataContainer.GetSettings(ref programedRecordInfo);
            }
            set
            {
                programedRecordInfo = FEUICommonData.dataContainer.SetSettings(value, programedRecordInfo);
            }
        }

        /// <summary>
        /// システム設定情報を破棄する。
        /// </summary>
        public virtual void ClearSystemInfo()
        {
            // Unlike ResetSettings, this drops only systemInfo and leaves every other section and
            // the configuration in place.
            systemInfo = null;
        }

        /// <summary>
        /// BWC-FE情報を取得、設定する。
        /// </summary>
        public virtual BWCFEInfo BWCSettings
        {
            get
            {
                return FEUICommonData.dataContainer.GetSettings(ref bwcInfo);
            }
            set
            {
                bwcInfo = FEUICommonData.dataContainer.SetSettings(value, bwcInfo);
            }
        }
        /// <summary>
        /// BWCモードを取得、設定する。
        /// </summary>
        public virtual BWCModeInfo BWCModeSettings
        {
            get
            {
                return FEUICommonData.dataContainer.GetSettings(ref bwcModeInfo);
            }
            set
            {
                bwcModeInfo = FEUICommonData.dataContainer.SetSettings(value, bwcModeInfo);
            }
        }
        ///<summary>
        ///トリガーフィルター情報を取得、設定する。
        /// </summary>
        public virtual TriggerFilterInfo TrigerFilterSettings
        {
            get
            {
                return FEUICommonData.dataContainer.GetSettings(ref triggerFilterInfo);
            }
            set
            {
                triggerFilterInfo = FEUICommonData.dataContainer.SetSettings(value, triggerFilterInfo);
            }
        }

        /// <summary>
        /// UDEモードを取得、設定する。
        /// </summary>
        public virtual UDEModeInfo UDEModeSettings
        {
            get
            {
                return FEUICommonData.dataContainer.GetSettings(ref udeModeInfo);
            }
            set
            {
                udeModeInfo = FEUICommonData.dataContainer.SetSettings(value, udeModeInfo);
            }
        }

        /// <summary>
        /// SSD設定を取得、設定する。
        /// </summary>
        public virtual SSDInfo SSDSettings
        {
            get
            {
                return FEUICommonData.dataContainer.GetSettings(ref ssdInfo);
            }
            set
            {
                ssdInfo = FEUICommonData.dataContainer.SetSettings(value, ssdInfo);
            }
        }

        /// <summary>
        /// SSL設定を取得、設定する。
        /// </summary>
        public virtual SSLInfo SSLSettings
        {
            get
            {
                return FEUICommonData.dataContainer.GetSettings(ref sslInfo);
            }
            set
            {
                sslInfo = FEUICommonData.dataContainer.SetSettings(value, sslInfo);
            }
        }
        /// <summary>
        /// Static, so one lock object is shared by every instance; every canUseConfigFile call and
        /// every copy of config.xml or its backup in this class happens while it is held.
        /// </summary>
        private static object lockConfigFileAccessObj = new object();
    }
}
